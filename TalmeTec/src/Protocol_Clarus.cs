/*
 * Builds ASCII command lines for the instrument and turns its replies into typed callbacks. Every
 * request goes through a DataTrim helper, so each line is the current prefix, the uppercased
 * command and CR LF. Resolve scans raw bytes for reply headers in a six-byte window, collects each
 * frame up to LF CR and passes it to ResolveData. ResolveData picks a Resolve_ parser by the
 * frame's leading text and, for OK replies, by parameter name. Those names must match the request
 * keys, including the methodId and autoSampId indexes, and sample data is scaled only once rate is
 * positive.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using SelbeRo.Common;
using CyroDor;
using SzUtil;

namespace TalmeTec
{
    /// <summary>
    /// Clarus协议
    /// </summary>
    public class Protocol_Clarus : Protocol
    {
        /// <summary>
        /// 数据换算 转化
        /// </summary>
        private const double SCALE_FACTOR = 54.01791;

        #region  事件
        /// <summary>
        /// 错误委托
        /// </summary>
        public DelegateGCResolveError OnGCResolveError { get; set; }
        /// <summary>
        /// 仪器序列号委托
        /// </summary>
        public DelegateGCResolveGscn OnGCResolveGscn { get; set; }
        /// <summary>
        /// 配置制冷参数委托
        /// </summary>
        public DelegateGCResolveConfigCryo OnGCResolveConfigCryo { get; set; }
        /// <summary>
        /// 配置参数委托
        /// </summary>
        public DelegateGCResolveConfig OnGCResolveConfig { get; set; }
        /// <summary>
        /// 方法参数委托
        /// </summary>
        public DelegateGCResolveMethod OnGCResolveMethod { get; set; }
        /// <summary>
        /// 当前参数委托
        /// </summary>
        public DelegateGCResolveCurr OnGCResolveCurr { get; set; }
        /// <summary>
        /// 方法参数委托
        /// </summary>
        public DelegateGCResolveMethExt OnGCResolveMethExt { get; set; }
        /// <summary>
        /// 配置PPC参数
        /// </summary>
        public DelegateGCResolveConfigPpc OnGCResolveConfigPpc { get; set; }
        /// <summary>
        /// 温度数值委托
        /// </summary>
        public DelegateGCResolveAmp OnGCResolveAmp { get; set; }
        /// <summary>
        /// 仪器状态委托
        /// </summary>
        public DelegateGCResolveStatus OnGCResolveStatus { get; set; }
        /// <summary>
        /// 配件安装情况委托
        /// </summary>
        public DelegateGCResolveAsInstalled OnGCResolveAsInstalled { get; set; }
        /// <summary>
        /// 自动取样器返回
        /// </summary>
        public DelegateGCResolveAutoSamp OnGCResolveAutoSamp { get; set; }
        /// <summary>
        /// 仪器控制委托
        /// </summary>
        public DelegateGCResolveControl OnGCResolveControl { get; set; }
        /// <summary>
        /// 速率
        /// </summary>
        public DelegateGCResolveRate OnGCResolveRate { get; set; }
        /// <summary>
        /// 辅助阀信息
        /// </summary>
        public DelegateGCResolveValve OnGCResolveValve { get; set; }
        /// <summary>
        /// PPC配置参数
        /// </summary>
        public DelegateGCResolveConfigExt OnGCResolveConfigExt { get; set; }
        /// <summary>
        /// PPC安装状态
        /// </summary>
        public DelegateGCResolvePpcInstalled OnGCResolvePpcInstalled { get; set; }
        /// <summary>
        /// 方法参数PPC
        /// </summary>
        public DelegateGCResolveMethPpc OnGCResolveMethPpc { get; set; }
        /// <summary>
        /// 外部信号状态
        /// </summary>
        public DelegateGCResolveExtCommMultiChan OnGCResolveExtCommMultiChan { get; set; }
        /// <summary>
        /// 数据解析
        /// </summary>
        public DelegateGCResolveSmplData OnGCResolveSmplData { get; set; }
        #endregion

        /// <summary>
        /// Bytes of the reply frame being collected; it starts as a copy of the header window and
        /// grows until its last two bytes are LF CR, then the whole buffer is handed to
        /// ResolveData.
        /// </summary>
        private List<byte> validBytes = new List<byte>();
        /// <summary>
        /// Sliding window over the newest received bytes, used only to recognise the start of a
        /// reply; it is cleared after each finished frame so the terminator bytes cannot become
        /// part of the next header.
        /// </summary>
        private List<byte> reqBytes = new List<byte>();
        /// <summary>
        /// True while a frame is open and every incoming byte is also appended to validBytes.
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// Method slot used in the METHOD, METH_EXT, METH_PPC and SETUP keys; the OK-reply dispatch
        /// compares names against the same value, so a reply for another slot does not reach its
        /// parser. Nothing in this class reassigns it.
        /// </summary>
        private int methodId = 4;
        /// <summary>
        /// AutoSamp slot read and written first; ParamsSetAutoSamp also writes the other of slots 0
        /// and 1. Nothing in this class reassigns it.
        /// </summary>
        private int autoSampId = 0;
        /// <summary>
        /// Last rate set with ParamsSetRate or read from a RATE reply; while it is zero or
        /// negative, Resolve_SmplData refuses to scale sample data.
        /// </summary>
        private float rate = 0f;
        /// <summary>
        /// Text put in front of every outgoing line; CmdRelease and CmdSeize reset it to empty and
        /// ParamsSetExtCommMulti sets it to "0".
        /// </summary>
        private string prefix = "";
        /// <summary>
        /// First field of the previous DATA frame, kept so Resolve_SmplData can detect a drop from
        /// a positive count to zero.
        /// </summary>
        private int sumPreSmplData = 0;

        public string SerialNo = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public Protocol_Clarus() { }

        #region 父类
        /// <summary>
        /// 解析参数
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public override bool Resolve(byte[] datas)
        {
            // Returns true when at least one complete frame ended inside this chunk; a partial
            // frame stays in the fields and continues on the next call.
            bool isReturn = false;

            // Each byte is handled once: it always feeds the header window and, while a frame is
            // open, also the frame buffer.
            for (int i = 0; i < datas.Length; i++)
            {
                reqBytes.Add(datas[i]);
                // Keeps only the newest six bytes, the length of the longest header compared
                // below.
                if (reqBytes.Count > 6) reqBytes.RemoveRange(0, reqBytes.Count - 6);
                if (isStart)
                {
                    validBytes.Add(datas[i]);
                    // The frame holds at least a three-byte header plus the new byte, so taking
                    // the last two entries is always in range.
                    List<byte> trueData = validBytes.GetRange(validBytes.Count - 2, 2);
                    string name = Encoding.ASCII.GetString(trueData.ToArray());
                    // Replies end with LF followed by CR, the reverse of the CR LF that the
                    // DataTrim helpers append to outgoing lines.
                    if (name == "\n\r")
                    {
                        isStart = false;
                        // Clearing the window stops the terminator and the bytes before it from
                        // being matched as a header on the next byte.
                        reqBytes.Clear();
                        // The frame, header and terminator included, is parsed synchronously, so
                        // every typed callback has run before Resolve returns.
                        ResolveData(validBytes.ToArray());
                        isReturn = true;
                    }
                }
                // Checked on every byte, even while a frame is open; a new header match discards
                // the open frame and starts collecting again from the window.
                string ss = Encoding.ASCII.GetString(reqBytes.ToArray());
                // Headers are compared as ASCII text: OK and ERROR replies with or without a
                // leading 0, plus the six-character forms DDATA=, SSTATU and CCURR=. For example,
                // after the bytes 0OK:CO the window starts with 0OK: and collection begins.
                if (ss.StartsWith("0OK:") || ss.StartsWith("OK:") || ss.StartsWith("0OK\n\r0") || ss.StartsWith("OK\n\rOK") ||
                    ss == "0ERROR" || ss == "ERROR:" || ss == "DDATA=" || ss == @"SSTATU" || ss == @"CCURR=")
                {
                    validBytes.Clear();
                    // The frame begins with the header bytes themselves, which is why ResolveData
                    // tests the same prefixes on the frame text.
                    validBytes.AddRange(reqBytes.ToArray());
                    isStart = true;
                }
            }
            return isReturn;
        }

        /// <summary>
        /// Resetting prefix here means this line and all later ones go out without the leading 0
        /// until ParamsSetExtCommMulti sets it again.
        /// </summary>
        public byte[] CmdRelease()
        {
            prefix = "";
            return DataTrimCmd("RELEASE");
        }

        /// <summary>
        /// Like CmdRelease, clears the prefix before building the line, giving SEIZE followed by CR
        /// LF.
        /// </summary>
        public byte[] CmdSeize()
        {
            prefix = "";
            return DataTrimCmd("SEIZE");
        }

        /// <summary>
        /// Bare RUN line carrying the current prefix.
        /// </summary>
        public byte[] CmdRun()
        {
            return DataTrimCmd("RUN");
        }

        /// <summary>
        /// true sends START and false sends STOP; like every Cmd method the text passes through
        /// DataTrimCmd.
        /// </summary>
        public byte[] CmdStartStop(bool start)
        {
            if (start)
                return DataTrimCmd("START");
            else
                return DataTrimCmd("STOP");
        }

        /// <summary>
        /// true sends INHIBIT, false sends UNINHIBIT.
        /// </summary>
        public byte[] CmdInhibit(bool start)
        {
            if (start)
                return DataTrimCmd("INHIBIT");
            else
                return DataTrimCmd("UNINHIBIT");
        }

        /// <summary>
        /// The step number is appended after a space, so CmdStep(3) yields STEP 3 followed by CR
        /// LF.
        /// </summary>
        public byte[] CmdStep(int n)
        {
            return DataTrimCmd("STEP " + n);
        }

        /// <summary>
        /// Sends STATUS as a bare command; StatusStatus asks for the same name with a GN request.
        /// </summary>
        public byte[] CmdStatus()
        {
            return DataTrimCmd("STATUS");
        }

        /// <summary>
        /// Uses methodId, so with its initial value this sends SETUP 4.
        /// </summary>
        public byte[] CmdSetUp()
        {
            return DataTrimCmd("SETUP " + this.methodId);
        }

        /// <summary>
        /// false sends STOPAUTO.
        /// </summary>
        public byte[] CmdAuto(bool start)
        {
            if (start)
                return DataTrimCmd("AUTO");
            else
                return DataTrimCmd("STOPAUTO");
        }

        /// <summary>
        /// The stop branch sends the same STOPAUTO line as CmdAuto(false).
        /// </summary>
        public byte[] CmdClean(bool start)
        {
            if (start)
                return DataTrimCmd("CLEAN");
            else
                return DataTrimCmd("STOPAUTO");
        }

        /// <summary>
        /// true sends OVEN_ON, false sends OVEN_OFF.
        /// </summary>
        public byte[] CmdOvenOnOff(bool run)
        {
            if (run)
                return DataTrimCmd("OVEN_ON");
            else
                return DataTrimCmd("OVEN_OFF");
        }

        /// <summary>
        /// id is inserted as given and DataTrimCmd uppercases the whole line, so an id of ab1 goes
        /// out as ADDCHAN TYPE=1,ID=AB1.
        /// </summary>
        public byte[] CmdAddChan(string id)
        {
            return DataTrimCmd("ADDCHAN TYPE=1,ID="+id);
        }
        #endregion

        #region I 数据采集
        /// <summary>
        /// GN request for CURR; an OK:CURR reply is parsed by Resolve_Curr and kept out of the
        /// debug log.
        /// </summary>
        public byte[] StatusCurr()
        {
            return DataTrimStatus("CURR");
        }

        /// <summary>
        /// GN request whose OK:STATUS reply is split into integers by Resolve_Status.
        /// </summary>
        public byte[] StatusStatus()
        {
            return DataTrimStatus("STATUS");
        }
        #endregion

        #region II 参数设置 只设置数据 不取数据
        #region 1 物理参数设置 5个
        /// <summary>
        /// Reads slot autoSampId; the reply name AUTOSAMP[n] must equal the same slot for
        /// ResolveData to call Resolve_AutoSamp.
        /// </summary>
        public byte[] ParamsGetAutoSamp()
        {
            return DataTrimParamsGet("AUTOSAMP[" + this.autoSampId + "]");
        }

        /// <summary>
        /// Returns four lines in send order: SET and ENABLE for slot autoSampId, then SET and
        /// ENABLE for the other slot. With autoSampId 0 they are SET AUTOSAMP[0]=..., ENABLE
        /// AUTOSAMP[0], SET AUTOSAMP[1]=... and ENABLE AUTOSAMP[1]. A null value gives an empty
        /// list.
        /// </summary>
        public List<byte[]> ParamsSetAutoSamp(ReturnAutoSamp value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("AUTOSAMP[" + this.autoSampId + "]");
            // ToParams is taken before Meth is changed below, so the first slot keeps the caller's
            // Meth.
            byte[] paramsSet = this.DataTrimParamsSet("AUTOSAMP[" + this.autoSampId + "]", value.ToParams());
            //修改后 默认将配置设置进另一套参数
            int otherAutoSampId = this.autoSampId == 0 ? 1 : 0;
            // This writes to the caller's object, so after the call value.Meth is 0.
            value.Meth = 0;
            byte[] paramsEnable2 = this.DataTrimEnable("AUTOSAMP[" + otherAutoSampId + "]");
            byte[] paramsSet2 = this.DataTrimParamsSet("AUTOSAMP[" + otherAutoSampId + "]", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            // Each SET line is placed before its ENABLE line in the list.
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            paramsSetLis.Add(paramsSet2);
            paramsSetLis.Add(paramsEnable2);
            return paramsSetLis;
        }

        /// <summary>
        /// Its OK:CONFIG reply is parsed by Resolve_Config.
        /// </summary>
        public byte[] ParamsGetConfig()
        {
            return DataTrimParamsGet("CONFIG");
        }

        /// <summary>
        /// Returns SET CONFIG=... followed by ENABLE CONFIG; the parameter text comes from
        /// ReturnConfig.ToParams and is uppercased by DataTrimParamsSet. A null value gives an
        /// empty list.
        /// </summary>
        public List<byte[]> ParamsSetConfig(ReturnConfig value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONFIG");
            byte[] paramsSet = this.DataTrimParamsSet("CONFIG", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// Its OK:CONFIG_CRYO reply is parsed by Resolve_ConfigCryo.
        /// </summary>
        public byte[] ParamsGetConfigCryo()
        {
            return DataTrimParamsGet("CONFIG_CRYO");
        }

        /// <summary>
        /// Same SET then ENABLE pattern as ParamsSetConfig, carrying ReturnConfigCryo's two fields.
        /// </summary>
        public List<byte[]> ParamsSetConfigCryo(ReturnConfigCryo value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONFIG_CRYO");
            byte[] paramsSet = this.DataTrimParamsSet("CONFIG_CRYO", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// Its OK:CONFIG_EXT reply is parsed by Resolve_ConfigExt.
        /// </summary>
        public byte[] ParamsGetConfigExt()
        {
            return DataTrimParamsGet("CONFIG_EXT");
        }

        /// <summary>
        /// Same SET then ENABLE pattern; value is used without a null test, so it must be non-null.
        /// </summary>
        public List<byte[]> ParamsSetConfigExt(ReturnConfigExt value)
        {
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONFIG_EXT");
            byte[] paramsSet = this.DataTrimParamsSet("CONFIG_EXT", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// The GCSN reply goes to Resolve_Gcsn, which keeps only its first comma field.
        /// </summary>
        public byte[] ParamsGetGcsn()
        {
            return DataTrimParamsGet("GCSN");
        }

        /// <summary>
        /// Its OK:CONTROL reply is parsed by Resolve_Control.
        /// </summary>
        public byte[] ParamsGetControl()
        {
            return DataTrimParamsGet("CONTROL");
        }

        /// <summary>
        /// Sends the six ReturnControl fields with SET CONTROL, then ENABLE CONTROL; null gives an
        /// empty list.
        /// </summary>
        public List<byte[]> ParamsSetControl(ReturnControl value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONTROL");
            byte[] paramsSet = this.DataTrimParamsSet("CONTROL", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// on becomes ON or OFF in SET CONTROL_EXT, followed by ENABLE CONTROL_EXT.
        /// </summary>
        public List<byte[]> ParamsSetControlExt(bool on)
        {
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONTROL_EXT");
            byte[] paramsSet = this.DataTrimParamsSet("CONTROL_EXT", on?"ON":"OFF");
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// Indexed by methodId, so with its initial value this sends GN METH_EXT[4].
        /// </summary>
        public byte[] ParamsGetMethExt()
        {
            return DataTrimParamsGet("METH_EXT[" + this.methodId + "]");
        }

        /// <summary>
        /// The SET key carries the methodId index while the ENABLE line uses the bare name
        /// METH_EXT; null gives an empty list.
        /// </summary>
        public List<byte[]> ParamsSetMethExt(ReturnMethExt value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("METH_EXT");
            byte[] paramsSet = this.DataTrimParamsSet("METH_EXT[" + this.methodId + "]", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// Indexed by methodId like the other method requests.
        /// </summary>
        public byte[] ParamsGetMethPpc()
        {
            return DataTrimParamsGet("METH_PPC[" + this.methodId + "]");
        }

        /// <summary>
        /// As in ParamsSetMethExt, SET uses METH_PPC[methodId] and ENABLE uses METH_PPC without an
        /// index.
        /// </summary>
        public List<byte[]> ParamsSetMethPpc(ReturnMethPpc value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("METH_PPC");
            byte[] paramsSet = this.DataTrimParamsSet("METH_PPC[" + this.methodId + "]", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// The reply name METHOD[n] must equal the current methodId to reach Resolve_Method.
        /// </summary>
        public byte[] ParamsGetMethod()
        {
            return DataTrimParamsGet("METHOD[" + this.methodId + "]");
        }

        /// <summary>
        /// Sends the method text from ReturnMethod.ToParams, 126 fields when TimeEvs holds 32
        /// entries, as SET METHOD[methodId], then ENABLE METHOD.
        /// </summary>
        public List<byte[]> ParamsSetMethod(ReturnMethod value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("METHOD");
            byte[] paramsSet = this.DataTrimParamsSet("METHOD[" + this.methodId + "]", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }

        /// <summary>
        /// Its reply updates the stored rate through Resolve_Rate.
        /// </summary>
        public byte[] ParamsGetRate()
        {
            return DataTrimParamsGet("RATE");
        }

        /// <summary>
        /// rate is stored as soon as the line is built, so Resolve_SmplData uses the new value from
        /// this point on, whether or not a reply confirms it.
        /// </summary>
        public byte[] ParamsSetRate(float value)
        {
            // float.ToString follows the current culture, so the decimal separator in the sent
            // text depends on the thread's culture settings.
            byte[] paramsSet = this.DataTrimParamsSet("RATE", value.ToString());
            this.rate = value;
            return paramsSet;
        }

        /// <summary>
        /// Its reply is split into six valve entries by Resolve_Valve.
        /// </summary>
        public byte[] ParamsGetValve()
        {
            return DataTrimParamsGet("VALVE");
        }

        /// <summary>
        /// Joins the entries with commas: each is prefixed with a comma and the first character is
        /// then removed, so {"ON","OFF"} becomes ON,OFF. An empty array leaves an empty string, and
        /// Remove(0,1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        public byte[] ParamsSetValve(string[] valves)
        {
            string str = "";
            for(int i = 0; i < valves.Length; i++)
            {
                str += "," + valves[i];
            }
            byte[] paramsSet = this.DataTrimParamsSet("VALVE", str.Remove(0,1));
            return paramsSet;
        }
        #endregion

        #region 2 PPC参数 3个
        /// <summary>
        /// Its OK:CONFIG_PPC reply is parsed by Resolve_ConfigPpc.
        /// </summary>
        public byte[] ParamsGetConfigPpc()
        {
            return DataTrimParamsGet("CONFIG_PPC");
        }

        /// <summary>
        /// SET CONFIG_PPC followed by ENABLE CONFIG_PPC; null gives an empty list.
        /// </summary>
        public List<byte[]> ParamsSetConfigPpc(ReturnConfigPpc value)
        {
            if (value == null) return new List<byte[]>();
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("CONFIG_PPC");
            byte[] paramsSet = this.DataTrimParamsSet("CONFIG_PPC", value.ToParams());
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }
        #endregion

        #region 3 PPC参数
        /// <summary>
        /// The key contains a dot; the reply name EXTCOMM.MULTICHAN routes to
        /// Resolve_ExtCommMultiChan.
        /// </summary>
        public byte[] ParamsGetExtCommMultiChan()
        {
            return DataTrimParamsGet("EXTCOMM.MULTICHAN");
        }

        /// <summary>
        /// The SET key is EXTCOMM.MULTICHAN while the ENABLE line names only EXTCOMM.
        /// </summary>
        public List<byte[]> ParamsSetExtCommMulti(bool on)
        {
            //生成协议
            byte[] paramsEnable = this.DataTrimEnable("EXTCOMM");
            byte[] paramsSet = this.DataTrimParamsSet("EXTCOMM.MULTICHAN", on?"ON":"OFF");
            // prefix changes only after both lines are built, so these two lines go out without it
            // and every later line starts with 0 until CmdRelease or CmdSeize clears it.
            this.prefix = "0";
            List<byte[]> paramsSetLis = new List<byte[]>();
            paramsSetLis.Add(paramsSet);
            paramsSetLis.Add(paramsEnable);
            return paramsSetLis;
        }
        #endregion
        #endregion

        #region 读取硬件信息 3个
        /// <summary>
        /// GN ASINSTALLED; Resolve_AsInstalled turns the reply's first field into a bool.
        /// </summary>
        public byte[] HardwareAsInstalled()
        {
            return DataTrimHardware("ASINSTALLED");
        }

        /// <summary>
        /// GN AMP; Resolve_Amp passes the reply's first two fields on as strings.
        /// </summary>
        public byte[] HardwareAmp()
        {
            return DataTrimHardware("AMP");
        }

        /// <summary>
        /// GN PPCINSTALLED; Resolve_PpcInstalled turns the reply's first field into a bool.
        /// </summary>
        public byte[] HardwarePpcInstalled()
        {
            return DataTrimHardware("PPCINSTALLED");
        }
        #endregion

        #region 获取日志
        /// <summary>
        /// Always asks for entry 0; no branch in ResolveData matches AUTOLOG, so an OK reply is
        /// passed on as its raw value text.
        /// </summary>
        public byte[] LogsAutoLog()
        {
            return DataTrimLogGet("AUTOLOG[0]");
        }
        #endregion

        #region 设置参数时的检查器件
        /// <summary>
        /// 配置制冷介入温度验证编辑框
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigCryoCutInTemp(float value)
        {
            // Bounds are inclusive: 35 and 110 pass, 34.9 throws an Exception whose message names
            // the field and the range.
            if (value < 35.0f || value > 110.0f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("介入温度"), "35 - 110"));
        }
        /// <summary>
        /// 配置制冷保持时间验证编辑框
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigCryoTimeout(float value)
        {
            // Accepts 5 through 999 inclusive.
            if (value < 5f || value > 999f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("时间延迟"), "5 - 999"));
        }
        /// <summary>
        /// 配置参数最高温度输入验证编辑框
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigMaxTemp(float value)
        {
            // Accepts 50 through 450, the same upper bound that Validate_MethodInjTemp applies.
            if (value < 50.0f || value > 450.0f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("最高温度"), "50 - 450"));
        }
        /// <summary>
        /// 配置参数平衡时间输入验证编辑框
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigEquilTime(float value)
        {
            if (value < 0.0 || value > 99.9)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("平衡时间"), "0.0 - 99.9"));
        }

        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        public void Validate_MethodOvenTemp(float value, float max)
        {
            // The upper bound comes from the caller; with max 450, values from -99 to 450 pass and
            // the message shows -99 - 450.
            if (value < -99f || value > max)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度"), "-99 - " + max));
        }
        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethodOvenTime(float value)
        {
            // Accepts 0 through 999 inclusive.
            if (value < 0f || value > 999f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("保持"), "0 - 999"));
        }
        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethodOvenRate(float value)
        {
            // Accepts 0 through 45; 0 itself is allowed.
            if (value < 0 || value > 45f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("速率"), "0 - 45"));
        }

        /// <summary>
        /// PPC直径编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigPpcColdia(float value)
        {
            // Accepts 50 through 1000 inclusive.
            if (value < 50f || value > 1000f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("直径"), "50 - 1000"));
        }
        /// <summary>
        /// PPC长度编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigPpcCollen(float value)
        {
            // Accepts 1 through 200 inclusive.
            if (value < 1f || value > 200f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("长度"), "1 - 200"));
        }

        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethPpcInjPress(float value)
        {
            if (value < 0 || value > 99.9)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("设定点"), "0 - 99.9"));
        }
        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethPpcInjPTime(float value)
        {
            // Accepts 0 through 999 inclusive.
            if (value < 0 || value > 999)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("保持"), "0 - 999"));
        }
        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethPpcInjPRate(float value)
        {
            if (value < 0 || value > 99.9)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("速率"), "0 - 99.9"));
        }
        /// <summary>
        /// 方法分流比流速编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        /// <param name="mode"></param>
        public void Validate_MethPpcSplit(float value, int mode)
        {
            // mode 0 checks the range 0 to 500 and mode 1 the range 1 to 6000; any other mode
            // accepts every value. For example mode 1 with 0.5 throws, while mode 0 with 0.5
            // passes.
            if (mode == 0 && (value < 0f || value > 500f))
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("比例"), "0 - 500"));
            if (mode == 1 && (value < 1f || value > 6000f))
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("流速"), "1 - 6000"));
        }
        /// <summary>
        /// 方法参数编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethodInjTemp(float value)
        {
            // Accepts 100 through 450 inclusive.
            if (value < 100f || value > 450f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度"), "100 - 450"));
        }
        /// <summary>
        /// 扩展辅助阀 ANY制冷设置
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethExtInjTemp(float value)
        {
            // Allows negative targets down to -99 and up to 500.
            if (value < -99f || value > 500f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度"), "-99 - 500"));
        }
        /// <summary>
        /// 扩展辅助阀 ANY制冷设置
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethExtInjTime(float value)
        {
            if (value < 0f || value > 999f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("保持"), "0 - 999"));
        }
        /// <summary>
        /// 扩展辅助阀 ANY制冷设置
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethExtInjRate(float value)
        {
            // 999 is accepted as a single value outside the 0 to 200 range, so 999 passes while
            // 250 throws.
            if ((value < 0f || value > 200f) && value != 999f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("速率"), "0 - 200,999"));
        }

        /// <summary>
        /// 方法参数检测器编辑框输入验证
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void Validate_MethodDetTemp(string type, float value)
        {
            // The checks stack: TCD and PID must lie in 100 to 350, FPD in 250 to 450, and every
            // type, those included, must then lie in the general 100 to 450 range. So FPD at 200
            // fails the FPD rule, TCD at 400 fails the first rule, and an unlisted type at 400
            // passes.
            if ((type == "TCD" || type == "PID") && (value < 100f || value > 350f))
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度") + "(" + type + ")", "100 - 350"));
            if ((type == "FPD") && (value < 250f || value > 450f))
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度") + "(" + type + ")", "250 - 450"));
            if (value < 100f || value > 450f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("温度") + "(" + type + ")", "100 - 450"));
        }

        /// <summary>
        /// PPC检测器流速编辑框输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigPpcDetFlow(float value)
        {
            // Accepts 0 through 500 inclusive.
            if (value < 0.0f || value > 500.0f)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("流速"), "0 - 500"));
        }

        /// <summary>
        /// 配置参数暗电流补偿输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigAZOff(float value)
        {
            // The lower bound is negative: -5 up to 10000.
            if (value < -5.0f || value > 10000)
                throw new Exception(Lang.PS("{0}必须为{1}", Lang.PS("补偿"), "-5 - 10000"));
        }
        /// <summary>
        /// 配置扩展参数PMT输入验证
        /// </summary>
        /// <param name="value"></param>
        public void Validate_ConfigExtPMT(float value)
        {
            if (value < 0.0f || value > 1000)
                throw new Exception(Lang.PS("{0}必须为{1}", "PMT", "0 - 1000"));
        }
        /// <summary>
        /// 方法时间和事件时间编辑框输入验证 
        /// </summary>
        /// <param name="value"></param>
        public void Validate_MethodTimeEVTime(float value)
        {
            // Negative times down to -99.9 pass.
            if (value < -99.9 || value > 999)
                throw new Exception(Lang.PS("{0}必须为{1}", "时间", "-99.9 - 999"));
        }
        /// <summary>
        /// 方法时间和事件参数编辑框输入验证 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        public void Validate_MethodTimeEVValue(string item, float value)
        {
            // Items not listed here pass without checks; RNG values span -4 to 4, so RNG1 at -5
            // throws while ATT1 at 64 passes.
            if ((item == "ATT1" || item == "ATT2") && (value < 1f || value > 64f))
                throw new Exception(Lang.PS("{0}必须为{1}", item, "1 - 64"));
            if ((item == "SPL1" || item == "SPL2") && (value < 0f || value > 500f))
                throw new Exception(Lang.PS("{0}必须为{1}", item, "0 - 500"));
            if ((item == "RNG1" || item == "RNG2") && (value < -4f || value > 4f))
                throw new Exception(Lang.PS("{0}必须为{1}", item, "-4 - 4"));
        }
        #endregion

        /// <summary>
        /// 返回数据解析
        /// </summary>
        /// <param name="datas"></param>
        private void ResolveData(byte[] datas)
        {
            // Cleared only for OK:CURR replies, so periodic current readings do not fill the debug
            // log.
            bool isPrint = true;

            // Text passed to OnResolveDataStr and to the log, built up by whichever branch
            // matches.
            string str = "";
            // Real CR and LF characters are replaced by the two-character texts backslash-n and
            // backslash-r, so the frame terminator becomes the literal text that the branches
            // strip with Replace.
            string str1 = Encoding.ASCII.GetString(datas).Replace("\n", @"\n").Replace("\r", @"\r");

            try
            {
                // Branches are tested in order on the frame text, which still begins with the
                // header bytes Resolve matched; ERROR frames are passed on whole.
                if (str1.StartsWith("0ERROR:")|| str1.StartsWith("ERROR:"))
                {
                    str += Resolve_Error(str1);
                }
                else if (str1.StartsWith("DDATA"))
                {
                    // After the terminator text is removed, the data is the part after the first
                    // '=' and before any second one; for DDATA=3,2,100,200,1,300 that is
                    // 3,2,100,200,1,300.
                    string str1_2 = str1.Replace(@"\n\r","");
                    string[] strs2 = str1_2.Split('=');
                    string name = strs2[0].Trim();
                    string error = strs2[1].Trim();
                   
                    str += Resolve_SmplData(error);
                }
                else if (str1.StartsWith("SSTATUS"))
                {
                    // SSTATUS frames carry their values after '=' just like DDATA.
                    string str1_2 = str1.Replace(@"\n\r", "");
                    string[] strs2 = str1_2.Split('=');
                    string name = strs2[0].Trim();
                    string status = strs2[1].Trim();
                    str += Resolve_Status(status);
                }
                else if (str1.StartsWith("CCURR"))
                {
                    // CCURR frames are split the same way and parsed by Resolve_Curr, which is
                    // also used for OK:CURR replies.
                    string str1_2 = str1.Replace(@"\n\r", "");
                    string[] strs2 = str1_2.Split('=');
                    string name = strs2[0].Trim();
                    string curr = strs2[1].Trim();
                    str += Resolve_Curr(curr);
                }
                else if (str1.StartsWith("OK:") || str1.StartsWith("0OK:"))
                {
                    // Removes both OK forms and the terminator text; Replace acts on every
                    // occurrence, not only at the start.
                    string str1_2 = str1.Replace("0OK:", "").Replace("OK:", "").Replace(@"\n\r", "");
                    // name is the parameter key, e.g. METHOD[4], and ok_result is everything after
                    // the first '=' up to any second one. A reply without '=' makes strs2[1]
                    // throw, which the catch below reports.
                    string[] strs2 = str1_2.Split('=');
                    string name = strs2[0].Trim();
                    string ok_result = strs2[1].Trim();

                    str += name + ":";
                    // Dispatch is by key: indexed keys are compared with the current methodId and
                    // autoSampId, so METHOD[3] while methodId is 4 falls through to the last
                    // branch, which passes the value text on unparsed.
                    if (name == "CURR")
                    {
                        isPrint = false;
                        str += Resolve_Curr(ok_result);
                    }
                    else if (name == "STATUS") str += Resolve_Status(ok_result);
                    else if (name == "AMP") str += Resolve_Amp(ok_result);
                    else if (name == "ASINSTALLED") str += Resolve_AsInstalled(ok_result);
                    else if (name == "PPCINSTALLED") str += Resolve_PpcInstalled(ok_result);
                    else if (name == "AUTOSAMP[" + autoSampId + "]") str += Resolve_AutoSamp(ok_result);
                    else if (name == "CONFIG") str += Resolve_Config(ok_result);
                    else if (name == "CONFIG_CRYO") str += Resolve_ConfigCryo(ok_result);
                    else if (name == "CONFIG_EXT") str += Resolve_ConfigExt(ok_result);
                    else if (name == "CONFIG_PPC") str += Resolve_ConfigPpc(ok_result);
                    else if (name == "CONTROL") str += Resolve_Control(ok_result);
                    else if (name == "GCSN") str += Resolve_Gcsn(ok_result);
                    else if (name == "METH_EXT[" + methodId + "]") str += Resolve_MethExt(ok_result);
                    else if (name == "METH_PPC[" + methodId + "]") str += Resolve_MethPpc(ok_result);
                    else if (name == "METHOD[" + methodId + "]") str += Resolve_Method(ok_result);
                    else if (name == "RATE") str += Resolve_Rate(ok_result);
                    else if (name == "VALVE") str += Resolve_Valve(ok_result);
                    else if (name == "EXTCOMM.MULTICHAN") str += Resolve_ExtCommMultiChan(ok_result);
                    else str += ok_result;
                }
                else//实时数据
                {
                    // Frames matching none of the prefixes, such as the 0OK and OK frames without
                    // a colon, are passed on as their escaped text.
                    str += str1;
                }

                if (isPrint) log.Debug("解析成功：" + ResolveStr(datas, str));
                // OnResolveDataStr receives the summary text after the typed callback inside the
                // chosen parser has already run.
                if (OnResolveDataStr != null) OnResolveDataStr(str);
            }
            catch (Exception exp) 
            {
                // Any parse failure, such as too few comma fields or a non-numeric value, ends
                // here; a typed callback is not raised if its parser threw before reaching it, and
                // OnResolveDataStr receives the failure text instead.
                string re = "解析失败：" + ResolveStr(datas, str)+"["+exp.Message+"]";
                log.Error(re);
                log.Error(exp.StackTrace);
                if (OnResolveDataStr != null) OnResolveDataStr(re);
            }
        }

        private string Resolve_Error(string value)
        {
            // Passes the whole escaped frame text, header included, to OnGCResolveError.
            if (OnGCResolveError != null) OnGCResolveError(value);
            return value;
        }

        private string Resolve_Gcsn(string value)
        {
            // Only the first comma field is kept as the serial number.
            string[] results = value.Split(',');
            string sn = results[0];
            if (OnGCResolveGscn != null) OnGCResolveGscn(sn);
            return sn;
        }

        /// <summary>
        /// 解析参数返回函数 
        /// </summary>
        /// <param name="value">返回参数</param>
        private string Resolve_ConfigCryo(string value)
        {
            // Expects at least two comma fields: a float temperature and a time kept as text.
            ReturnConfigCryo conCryo = new ReturnConfigCryo();
            string[] temps = value.Split(',');
            conCryo.CryoTemp = float.Parse(temps[0]);
            conCryo.CryoTime = temps[1];
            if (this.OnGCResolveConfigCryo != null) OnGCResolveConfigCryo(conCryo);
            return conCryo.ToString();
        }

        /// <summary>
        /// 解析参数返回函数 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string Resolve_Config(string value)
        {
            // Reads fields 0 to 25 by position, so a reply with fewer than 26 fields throws
            // IndexOutOfRangeException and extra fields are ignored. Fields 0, 1, 13, 14 and 25
            // must parse as floats.
            ReturnConfig con = new ReturnConfig();
            string[] results = value.Split(',');

            con.OvenEquil = float.Parse(results[0]);
            con.OvenMax = float.Parse(results[1]);
            con.OvenCry = results[2];
            con.Injectors = new string[] { results[3], results[4] };
            // Four valve fields; ToParams writes back as many as Valve holds.
            con.Valve = new string[] { results[5], results[6], results[7], results[8] };
            con.Detector = new string[] { results[9], results[10] };
            con.NpMode = new string[] { results[11], results[12] };

            con.TimeC = new float[] { float.Parse(results[13]), float.Parse(results[14]) };

            con.AuxType = results[15];
            con.Output = new string[] { results[16], results[17] };

            con.AZOff = new string[] { results[18], results[19] };
            con.Pressure = new string[] { results[20], results[21] };

            con.Gas = new string[] { results[22], results[23] };

            con.Automation = results[24];
            con.Cap = float.Parse(results[25]);

            if (OnGCResolveConfig != null) OnGCResolveConfig(con);
            return con.ToString();

        }

        /// <summary>
        /// Expects 30 fixed fields followed by 32 time events of three fields each, 126 fields in
        /// all; only one method record is built, at offset 0.
        /// </summary>
        private string Resolve_Method(string value)
        {
            string str = "";
            ReturnMethod[] conMeth = new ReturnMethod[1];
            string[] results = value.Split(',');
            for (int i = 0; i < conMeth.Length; i++)
            {
                int st = 0;
                conMeth[i] = new ReturnMethod();
                conMeth[i].OvenTemp = new float[] { float.Parse(results[st]), float.Parse(results[st + 1]), float.Parse(results[st + 2]), float.Parse(results[st + 3]) };
                conMeth[i].OvenTime = new float[] { float.Parse(results[st + 4]), float.Parse(results[st + 5]), float.Parse(results[st + 6]), float.Parse(results[st + 7]) };
                conMeth[i].OvenRate = new float[] { float.Parse(results[st + 8]), float.Parse(results[st + 9]), float.Parse(results[st + 10]) };
                conMeth[i].InjTemp = new string[] { results[st + 11], results[st + 12] };
                conMeth[i].DetTemp = new string[] { results[st + 13], results[st + 14] };
                conMeth[i].AuxTemp = results[st + 15];
                conMeth[i].Range = new int[] { int.Parse(results[st + 16]), int.Parse(results[st + 17]) };
                conMeth[i].Atten = new int[] { int.Parse(results[st + 18]), int.Parse(results[st + 19]) };
                conMeth[i].AutoZero = new string[] { results[st + 20], results[st + 21] };
                conMeth[i].Pressure = new float[] { float.Parse(results[st + 22]), float.Parse(results[st + 23]) };
                conMeth[i].Valve = new string[] { results[st + 24], results[st + 25], results[st + 26], results[st + 27] };
                conMeth[i].Output = new string[] { results[st + 28], results[st + 29] };
                conMeth[i].TimeEvs = new List<string[]>();
                // Event j uses fields 30+3j to 32+3j, so the last event, j = 31, reads fields 123
                // to 125.
                for (int j = 0; j < 32; j++)
                {
                    string[] t = new string[] { results[st + 30 + 3 * j], results[st + 31 + 3 * j], results[st + 32 + 3 * j] };
                    conMeth[i].TimeEvs.Add(t);
                }
                str = str + " Method[" + this.methodId + "]:" + conMeth[i]; 
            }
            // Only the first record reaches the callback.
            if (OnGCResolveMethod != null) OnGCResolveMethod(conMeth[0]);
            return str;
        }

        private string Resolve_Curr(string value)
        {
            // Nine float fields by position: time, oven, two injector, two detector, aux and two
            // pressures.
            ReturnCurr curr = new ReturnCurr();
            string[] results = value.Split(',');

            curr.Time = float.Parse(results[0]);
            curr.Oven = float.Parse(results[1]);

            curr.Inj = new float[] { float.Parse(results[2]), float.Parse(results[3]) };
            curr.Det = new float[] { float.Parse(results[4]), float.Parse(results[5]) };
            curr.Aux = float.Parse(results[6]);
            curr.Pressure = new float[] { float.Parse(results[7]), float.Parse(results[8]) };

            if (OnGCResolveCurr != null) OnGCResolveCurr(curr);
            return curr.ToString();
        }

        private string Resolve_MethExt(string value)
        {
            string str = "";
            ReturnMethExt[] conMeth = new ReturnMethExt[1];
            // Reads 18 fields, positions 0 to 17; with a single record, st is always 0.
            string[] results = value.Split(',');
            for (int i = 0; i < conMeth.Length; i++)
            {
                int st = i * 19;
                conMeth[i] = new ReturnMethExt();
               
                conMeth[i].Valve = new string[] { results[st], results[st + 1]};
                conMeth[i].InjTemp1 = new float[] { float.Parse(results[st + 2]), float.Parse(results[st + 3]), float.Parse(results[st + 4]) };
                conMeth[i].InjTime1 = new float[] { float.Parse(results[st + 5]), float.Parse(results[st + 6]), float.Parse(results[st + 7]) };
                conMeth[i].InjRate1 = new float[] { float.Parse(results[st + 8]), float.Parse(results[st + 9]) };
                conMeth[i].InjTemp2 = new float[] { float.Parse(results[st + 10]), float.Parse(results[st + 11]), float.Parse(results[st + 12]) };
                conMeth[i].InjTime2 = new float[] { float.Parse(results[st + 13]), float.Parse(results[st + 14]), float.Parse(results[st + 15]) };
                conMeth[i].InjRate2 = new float[] { float.Parse(results[st + 16]), float.Parse(results[st + 17]) };
                str = str + " MethExt[" + i + "]:" + conMeth[i];
            }
            if (OnGCResolveMethExt != null) OnGCResolveMethExt(conMeth[0]);
            return str;
        }

        private string Resolve_MethPpc(string value)
        {
            string str = "";
            ReturnMethPpc[] conMeth = new ReturnMethPpc[1];
            // Reads 28 fields, positions 0 to 27, with st 0 for the single record.
            string[] results = value.Split(',');
            for (int i = 0; i < conMeth.Length; i++)
            {
                int st = i * 28;
                conMeth[i] = new ReturnMethPpc();

                conMeth[i].InjPress1 = new float[] { float.Parse(results[st + 0]), float.Parse(results[st + 1]), float.Parse(results[st + 2]), float.Parse(results[st + 3]) };
                conMeth[i].InjPTime1 = new float[] { float.Parse(results[st + 4]), float.Parse(results[st + 5]), float.Parse(results[st + 6]), float.Parse(results[st + 7]) };
                conMeth[i].InjPRate1 = new float[] { float.Parse(results[st + 8]), float.Parse(results[st + 9]), float.Parse(results[st + 10]) };
                conMeth[i].InjPress2 = new float[] { float.Parse(results[st + 11]), float.Parse(results[st + 12]), float.Parse(results[st + 13]), float.Parse(results[st + 14]) };
                conMeth[i].InjPTime2 = new float[] { float.Parse(results[st + 15]), float.Parse(results[st + 16]), float.Parse(results[st + 17]), float.Parse(results[st + 18]) };
                conMeth[i].InjPRate2 = new float[] { float.Parse(results[st + 19]), float.Parse(results[st + 20]), float.Parse(results[st + 21]) };
                conMeth[i].Split = new string[] { results[st + 22], results[st + 23] };
                conMeth[i].AuxGas = new string[] { results[st + 24], results[st + 25], results[st + 26], results[st + 27] };
                str = str + " MethPpc[" + i + "]:" + conMeth[i];
            }
            if (OnGCResolveMethPpc != null) OnGCResolveMethPpc(conMeth[0]);
            return str;
        }

        private string Resolve_ConfigPpc(string value)
        {
            ReturnConfigPpc conPpc = new ReturnConfigPpc();
            // Reads 34 fields by position, 0 to 33; diameters, lengths, detector flows and purge
            // flows are parsed as floats and the rest stays text.
            string[] results = value.Split(',');

            conPpc.CapCtrl = new string[] { results[0], results[1] };
            conPpc.Carrier = new string[] { results[2], results[3] };
            conPpc.Punits = results[4];
            conPpc.ColDia = new float[] { float.Parse(results[5]), float.Parse(results[6]) };
            conPpc.Collen = new float[] { float.Parse(results[7]), float.Parse(results[8]) };
            conPpc.Split = new string[] { results[9], results[10] };
            conPpc.Vaccomp = new string[] { results[11], results[12] };
            conPpc.DetFlow = new float[] { float.Parse(results[13]), float.Parse(results[14]), float.Parse(results[15]), float.Parse(results[16]) };
            conPpc.DetGas = new string[] { results[17], results[18], results[19], results[20] };
            conPpc.AuxType = new string[] { results[21], results[22], results[23], results[24] };
            conPpc.AuxGas = new string[] { results[25], results[26], results[27], results[28] };
            conPpc.Alarm = results[29];
            conPpc.PurMode = new string[] { results[30], results[31] };
            conPpc.PurFlow = new float[] { float.Parse(results[32]), float.Parse(results[33]) };


            if (OnGCResolveConfigPpc != null) OnGCResolveConfigPpc(conPpc);
            return conPpc.ToString();
        }

        /// <summary>
        /// 解析实际温度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string Resolve_Amp(string value)
        {
            // Needs at least two comma fields; they are passed on as text without parsing.
            string[] results = value.Split(',');
            string TemperatureA = results[0];
            string TemperatureB = results[1];

            if (OnGCResolveAmp != null) OnGCResolveAmp(TemperatureA, TemperatureB);
            return "detA=" + TemperatureA + " detB=" + TemperatureB;

        }

        private string Resolve_Status(string value)
        {
            ReturnStatus con = new ReturnStatus();
            // Needs eleven integer fields: three single values, five zones from fields 3 to 7, two
            // pressures from 8 and 9 and automation from 10. A field with a decimal point makes
            // int.Parse throw.
            string[] results = value.Split(',');

            con.GC = int.Parse(results[0]);
            con.Oven = int.Parse(results[1]);
            con.Ramp = int.Parse(results[2]);
            int[] zones = new int[5];
            for (int i = 0; i < zones.Length; i++) zones[i] = int.Parse(results[i + 3]);
            con.Zones = zones;
            con.Pressures = new int[] { int.Parse(results[8]), int.Parse(results[9]) };
            con.Automation = int.Parse(results[10]);

            if (OnGCResolveStatus != null) OnGCResolveStatus(con);
            return con.ToString();

        }

        private string Resolve_AsInstalled(string value)
        {
            string[] results = value.Split(',');
            string str = results[0];
            // The flag is true only when the first field is exactly YES, so yes or Yes give false.
            if (OnGCResolveAsInstalled != null) OnGCResolveAsInstalled(str == "YES");
            return str;
        }

        private string Resolve_AutoSamp(string value)
        {
            string str = "";
            ReturnAutoSamp poll = new ReturnAutoSamp();
            // Six fields in the order ReturnAutoSamp.ToParams writes them, so a record read here
            // can be sent back unchanged; only Size is a float.
            string[] results = value.Split(',');
            poll = new ReturnAutoSamp();
            poll.Meth = int.Parse(results[0]);
            poll.Start = int.Parse(results[1]);
            poll.Stop = int.Parse(results[2]);
            poll.Inj = int.Parse(results[3]);
            poll.Size = float.Parse(results[4]);
            poll.Num = int.Parse(results[5]);

            str = str + " AutoSamp[" + this.autoSampId + "]:" + poll;
            if (OnGCResolveAutoSamp != null) OnGCResolveAutoSamp(poll);
            return str;
        }

        /// <summary>
        /// 仪器控制返回解析
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string Resolve_Control(string value)
        {
            ReturnControl con = new ReturnControl();
            // Mode stays text; the other five fields must be integers.
            string[] results = value.Split(',');

            con.Mode = results[0];
            con.Pre = int.Parse(results[1]);
            con.Pumps = int.Parse(results[2]);
            con.Post = int.Parse(results[3]);
            con.Sol = int.Parse(results[4]);
            con.Visc = int.Parse(results[5]);

            if (OnGCResolveControl != null) OnGCResolveControl(con);
            return con.ToString();
        }

        /// <summary>
        /// 速率
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string Resolve_Rate(string value)
        {
            string[] results = value.Split(',');
            // A RATE reply overwrites the stored rate, so it sets the scaling of every later DATA
            // frame; the returned text is the unparsed value.
            this.rate = float.Parse(results[0]);
            if (OnGCResolveRate != null) OnGCResolveRate(this.rate);
            return value;
        }

        private string Resolve_Valve(string value)
        {
            string[] results = value.Split(',');
            // Copies the first six fields; fewer than six throws and further fields are dropped.
            string[] valves=new string[6];
            for(int i=0;i<valves.Length;i++){
                valves[i] = results[i];
            }
            if (OnGCResolveValve != null) OnGCResolveValve(valves);
            return value;
        }

        /// <summary>
        /// 正规化参数设置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string Resolve_ConfigExt(string value)
        {
            ReturnConfigExt con = new ReturnConfigExt();
            // Four fields: two valve entries, then two PMT entries.
            string[] temps = value.Split(',');
            con.Valve = new string[] { temps[0], temps[1] };
            con.Pmt = new string[] { temps[2], temps[3] };
            if (this.OnGCResolveConfigExt != null) OnGCResolveConfigExt(con);
            return con.ToString();
        }

        private string Resolve_PpcInstalled(string value)
        {
            string[] results = value.Split(',');
            string PpcInstalled = results[0];
            // Same exact YES test as Resolve_AsInstalled.
            if (OnGCResolvePpcInstalled != null) OnGCResolvePpcInstalled(PpcInstalled == "YES");

            return PpcInstalled;

        }

        private string Resolve_ExtCommMultiChan(string value)
        {
            string[] results = value.Split(',');
            string ExtCommMultiChan = results[0];
            // Same exact YES test as Resolve_AsInstalled.
            if (OnGCResolveExtCommMultiChan != null) OnGCResolveExtCommMultiChan(ExtCommMultiChan == "YES");

            return ExtCommMultiChan;

        }

        private string Resolve_SmplData(string value)
        {
            // Without a positive rate no scaling is possible; the frame is reported as failed, no
            // callback runs and sumPreSmplData keeps its old value.
            if (rate <= 0) return "rate=" + rate + " 解析失败";

            bool startTrigger = false;
            // Computed in double: with rate 10 the factor is 10 / 1,350,447.75, about 7.405e-6, so
            // a raw reading of 1,000,000 becomes about 7.405.
            double factor = ((double)this.rate / (25000 * SCALE_FACTOR));
            string[] results = value.Split(',');
            // Layout is count, then n1 and n1 values for channel 1, then n2 and n2 values for
            // channel 2; for 3,2,100,200,1,300 this gives sum 3, channel 1 = 100 and 200, channel
            // 2 = 300, each multiplied by the factor.
            int sum = int.Parse(results[0]);
            // The trigger fires on the first zero after a positive count: counts 5 then 0 give
            // true, while 0 then 0 give false.
            if (sum == 0 && sumPreSmplData > 0) startTrigger = true;
            sumPreSmplData = sum;
            int max1 = int.Parse(results[1]);
            float[] data1 = new float[max1];
            string str1 = "";
            for (int i = 0; i < max1; i++)
            {
                data1[i] =(float) (double.Parse(results[2 + i]) * factor);
                str1 = str1 + data1[i] + ",";
            }
            // Channel 2's count sits right after channel 1's values, at index 2 + n1.
            int st = max1 + 2;
            int max2 = int.Parse(results[st]);
            float[] data2 = new float[max2];
            string str2 = "";
            for (int i = 0; i < max2; i++)
            {
                data2[i] =(float)( double.Parse(results[st + 1 + i]) * factor);
                str2 = str2 + data2[i] + ",";
            }


            // Both arrays are scaled before the callback; a channel count of 0 gives an empty
            // array.
            if (OnGCResolveSmplData != null) OnGCResolveSmplData(startTrigger, data1, data2);
            return "rate=" + this.rate + ",trigger=" + startTrigger + ",sum=" + sum + ",maxget=" + max2 + ",channel1=" + str1 + " channel2=" + str2;
        }
       
        #region Protocol

        /// <summary>
        /// Status, hardware, parameter-read and log requests all share this GN form: prefix, GN, a
        /// space, the uppercased name and CR LF, e.g. GN CURR.
        /// </summary>
        private byte[] DataTrimStatus(string cmdName)
        {
            string str = this.prefix + "GN " + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimCmd(string cmdName)
        {
            // Bare commands carry no verb: prefix, uppercased name, CR LF.
            string str = this.prefix  + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimHardware(string cmdName)
        {
            string str = this.prefix + "GN " + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimParamsGet(string cmdName)
        {
            string str = this.prefix + "GN " + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimLogGet(string cmdName)
        {
            string str = this.prefix + "GN " + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimParamsSet(string key, string value)
        {
            // Both key and value are uppercased, so parameter text from ToParams such as npFID or
            // off is sent as NPFID and OFF.
            string str = this.prefix + "SET " + key.ToUpper() + "=" + value.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }

        private byte[] DataTrimEnable(string cmdName)
        {
            // In every list built above, the ENABLE line follows its SET line.
            string str = this.prefix + "ENABLE " + cmdName.ToUpper() + "\r\n";
            return Encoding.ASCII.GetBytes(str);
        }
        
        #endregion

        /// <summary>
        /// Shared by all instances; ResolveData logs successes at debug level and failures with
        /// message and stack trace at error level.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
