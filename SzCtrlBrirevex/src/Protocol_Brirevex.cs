/*
 * Encodes commands and decodes replies for a sampler (frames prefixed "AS") and a pump (prefixed
 * "P1") as comma-separated ASCII text ending in Enter. Outgoing methods return command strings and
 * throw an Exception before encoding when a value is out of range. Incoming bytes go through
 * SmplResolve or PumpResolve, which collect a frame in the shared start and validBytes fields.
 * SmplResolveData or PumpResolveData then split the frame on commas, pick a parser by field 1,
 * pass the parsed bean or value to the matching delegate if one is set, and log the outcome.
 */
using log4net;
using SelbeRo.Common;
using SzUtil;
using System;
using System.Linq;
using System.Text;
using System.Reflection;

namespace SzCtrlBrirevex
{
    /// <summary>
    /// 公司SampBrirevex 与 公司Med40 的通信协议
    /// </summary>
    public class Protocol_Brirevex : Protocol
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 进样器 与 Sampler


        /// <summary>
        /// Each handler is invoked from SmplResolveData only when it is non-null and only after its
        /// frame parsed without error. Whatever it returns is appended to the text that is logged.
        /// </summary>
        public DelegateResolveSmplCurrentStatus OnResolveSmplCurrentStatus { get; set; }    //解析进样器状态数据委托实例
        public DelegateResolveSmplParamValue OnResolveSmplParamValue { get; set; }    //解析进样器参数数据委托实例
        public DelegateResolveSmplOk OnResolveSmplOk { get; set; }                 //解析进样器正确数据委托实例
        public DelegateResolveSmplError OnResolveSmplError { get; set; }               //解析进样器错误数据委托实例
        public DelegateResolveSmplInjection OnResolveSmplInjection { get; set; }      //解析进样器即将进样数据委托实例
        public DelegateResolveSmplEndSeq OnResolveSmplEndSeq { get; set; }             //解析进样器结束进样序列数据委托实例
        public DelegateResolveSmplNoVial OnResolveSmplNoVial { get; set; }             //解析进样器找不到设定瓶子数据委托实例

        /// <summary>
        /// True between a start byte and the terminator. SmplResolve and PumpResolve both use it,
        /// and it persists between calls, so one frame may arrive over several buffers.
        /// </summary>
        private bool start = false;
        /// <summary>
        /// Holds the bytes of the frame in progress, beginning with its start byte. It is replaced
        /// with an empty array whenever a start byte arrives.
        /// </summary>
        private byte[] validBytes = new byte[0];    // 接收缓冲区

        /// <summary>
        /// These enum values differ from the codes on the wire. SmplCurrentStatus maps wire codes
        /// 1–5 and 9 onto these members.
        /// </summary>
        public enum SmplStatus {
            ReturnStartPoint = 0, // 返回原点
            RunSeq = 1,           // 进样序列中
            Pause = 2,            // 暂停序列
            WashCycle = 3,        // 清洗序列中
            ErrorGenerate = 4,    // 错误发生
            Waiting = 5           // 暂停等待中
        }

        /// <summary>
        /// Sampler进样（公司Sampler <- 公司Med40）
        /// </summary>
        /// <param name="operate">1：进样；2：进样并开始循环；4：循环开始/停止</param>
        /// <returns>返回书面传输数据</returns>
        public string SmplInject(int operate) {
            // operate is not range-checked; 2 gives "AS,G1,2" followed by Enter.
            return "AS,G1," + operate + Enter;
        }

        /// <summary>
        /// 清洗(公司Sampler <- 公司Med40) 开始/结束 循环清洗
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public string SmplWash(bool start) {
            // true sends "AS,G2,1" and false sends "AS,G2,0".
            return "AS,G2," + (start ? 1 : 0) + Enter;
        }

        /// <summary>
        /// Sampler设置参数（ 公司Sampler <- 公司Med40）
        /// </summary>
        /// <param name="bean"></param>
        /// <returns></returns>
        public string SmplSet(SmplParamBean bean) {
            // Wash and repeat counts must each be 1–9. An out-of-range value throws before any
            // text is built.
            if (bean.WashCycle > 9 || bean.WashCycle < 1)
                throw new Exception(Lang.PS("清洗次数必须1-9"));
            if (bean.InjCount > 9 || bean.InjCount < 1)
                throw new Exception(Lang.PS("重复次数必须1-9"));
            // Volume and tenths of interval are zero-padded to three digits: wash 2, volume 20,
            // interval 1.5 and count 1 give "AS,S3,2,020,015,1" plus Enter.
            return "AS,S3," + bean.WashCycle + "," + ((bean.InjVolume).ToString().PadLeft(3, '0')) + "," + (bean.Interval * 10).ToString().PadLeft(3, '0') + "," + bean.InjCount + Enter;
        }

        /// <summary>
        /// Sampler当前状态（公司Sampler <- 公司Med40）
        /// </summary>
        /// <returns></returns>
        public string SmplCurrentStatus() {
            // The sampler answers with a Q2 frame, which is decoded by the SmplCurrentStatus
            // overload that takes fields.
            return "AS,Q2" + Enter;
        }

        /// <summary>
        /// Sampler确认命令（公司Sampler <- 公司Med40）
        /// </summary>
        /// <returns></returns>
        public string SmplOk() {
            return "AS,OK" + Enter;
        }

        /// <summary>
        /// Sampler当前状态（公司Sampler -> 公司Med40）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public SmplStatusBean SmplCurrentStatus(string[] data) {
            //data = {"AS", "Q2", "1", "000", "000", "000"},
            SmplStatus status = SmplStatus.ReturnStartPoint;
            // Field 2 is a wire code: 1 gives ReturnStartPoint, 2 RunSeq, 3 Pause, 4 WashCycle, 5
            // ErrorGenerate and 9 Waiting. Any other number keeps ReturnStartPoint, and a
            // non-numeric field throws, which SmplResolveData catches and logs.
            if (int.Parse(data[2]) == 1)   // 返回原点
                status = SmplStatus.ReturnStartPoint;
            else if (int.Parse(data[2]) == 2) // 进样序列中
                status = SmplStatus.RunSeq;
            else if (int.Parse(data[2]) == 3) // 暂停序列
                status = SmplStatus.Pause;
            else if (int.Parse(data[2]) == 4) // 清洗序列中
                status = SmplStatus.WashCycle;
            else if (int.Parse(data[2]) == 5) // 错误发生
                status = SmplStatus.ErrorGenerate;
            else if (int.Parse(data[2]) == 9) // 暂停等待中
                status = SmplStatus.Waiting;
            // Fields 3 and 4 are the vial number and the injection count; "000" parses to 0.
            int smplNum = int.Parse(data[3]);
            int injNum = int.Parse(data[4]);
            // Remaining time arrives in tenths, e.g. "125" becomes 12.5.
            float remindTime = ((float)int.Parse(data[5])) / 10f;

            SmplStatusBean bean = new SmplStatusBean(status, smplNum, injNum, remindTime);

            return bean;
        }


        /// <summary>
        /// Sampler当前设置参数值（公司Sampler <- 公司Med40）
        /// </summary>
        /// <returns></returns>
        public string SmplParamValue() {
            // Answered by a Q3 frame, which is decoded by the overload below.
            return "AS,Q3" + Enter;
        }

        /// <summary>
        /// Sampler当前设置参数值（公司Sampler -> 公司Med40）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public SmplParamBean SmplParamValue(string[] data) {
            //Q3"AS,Q3,005,200,2,1\r\n",	// Sampler返回值(公司Sampler -> 公司Med40)
            int washCycle = int.Parse(data[2]);
            // For "AS,Q3,005,200,2,1" this gives wash 5, volume 200, interval "2" / 10 = 0.2 and
            // count 1.
            int injVolume = int.Parse(data[3]);
            float interval = float.Parse(data[4]) / 10f;
            int injCount = int.Parse(data[5]);
            SmplParamBean bean = new SmplParamBean(washCycle, injVolume, interval, injCount);
            return bean;
        }

        /// <summary>
        /// Sampler错误信息（公司Sampler -> 公司Med40）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public string SmplError(string[] data)  //AS,E,1
        {
            // Starts as every field joined with a trailing comma, e.g. "AS,E,7,". That text is
            // returned unchanged only when the code in field 2 matches no case below.
            string result = "";
            foreach (string part in data)
                result += part + ",";
            // The hex labels equal decimal 1 to 6, and int.Parse also reads "01" as 1.
            switch (int.Parse(data[2])) {
                case 0x01:
                    result = Lang.PS("X轴出错");
                    break;
                case 0x02:
                    result = Lang.PS("Y轴出错");
                    break;
                case 0x03:
                    result = Lang.PS("Z轴出错");
                    break;
                case 0x04:
                    result = Lang.PS("注射泵出错");
                    break;

                case 0x05:
                    result = Lang.PS("6路阀出错");
                    break;
                case 0x06:
                    result = Lang.PS("1-2路阀出错");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sampler准备注入时发送信息（公司Sampler -> 公司Med40）Q IN,XX,YYY
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public int[] SmplInjection(string[] data) {
            // For "AS,IN,12,3" this returns {12, 3}: the vial number first, then the injection
            // count.
            int vialNo = int.Parse(data[2]);    // 瓶号
            int injCount = int.Parse(data[3]);  // 注入次数
            return new int[] { vialNo, injCount };
        }


        /// <summary>
        /// Sampler执行序列启动进样
        /// </summary>
        /// <param name="no"></param>
        public string SmplInjectStart(int no) {
            //AS,G0,No This command moves the sampler 
            //needle to inlet A0. The integer specifies the vial number. 
            //AS G0 13 - Move to vial 13, which is located in the sample tray situated in the third position partway along the track. 			



            if (no > 50 || no < 0)  // 瓶子编号范围1到50
                throw new Exception(Lang.PS("瓶号错误:" + no));

            // Vial numbers below 10 are zero-padded to two digits, e.g. 7 gives "AS,G0,07" plus
            // Enter.
            return "AS,G0," + no.ToString().PadLeft(2, '0') + Enter;

        }


        /// <summary>
        /// 解析由进样器 和 计算机 传输来的 数据
        /// </summary>
        /// <param name="datas"></param>
        public void SmplResolve(byte[] datas) {
            // Bytes seen while start is false are ignored, so anything before the first 'A' is
            // dropped.
            for (int i = 0; i < datas.Length; i++) {
                byte data = datas[i];
                //收到命令开始头，那么开始接收数据
                if (data == Encoding.ASCII.GetBytes("A")[0]) {
                    // Every 'A' byte, even one inside a frame, discards the buffered bytes and
                    // begins a new frame.
                    start = true;
                    validBytes = new byte[] { };
                }
                if (start) {
                    validBytes = Util.Append(validBytes, new byte[] { data });
                    // The whole buffer is decoded again after each byte to look for the
                    // terminator.
                    string mStr = Encoding.ASCII.GetString(validBytes);
                    // Index 0 holds the 'A', so a found '\r' is at index 1 or later, and the frame
                    // passed on ends with that '\r'.
                    if (mStr.IndexOf("\r") > 0)   //接收完毕，开始解析
                    {
                        // Clearing start before parsing drops bytes that follow the '\r', such as
                        // a '\n', until the next 'A'.
                        start = false;
                        SmplResolveData(mStr);
                    }
                }
            }
        }

        #region 进样器解析数据和命令


        /// <summary>
        /// 解析从Sampler中传递过来的数据
        /// </summary>
        /// <param name="data"></param>
        private void SmplResolveData(string data) {
            // After splitting, element 0 is the device prefix, element 1 the command, and the rest
            // its fields. A frame with no comma makes parts[1] throw, which the catch below logs.
            string[] parts = data.Replace("\r", "").Replace("\n", "").Split(new char[] { ',' });

            // 是否打印log
            bool printLog = true;
            // Collects handler output for the log line. On an exception, the failure log shows
            // whatever it held so far.
            string result = "";
            try {
                //AS Q2 1 000 000 000 Sampler Current status
                if (parts[1].Equals("Q2")) {
                    // 如果存在句柄, 进行解析	
                    if (OnResolveSmplCurrentStatus != null)
                        result += OnResolveSmplCurrentStatus(SmplCurrentStatus(parts));

                }// AS Q3 005 200 2 1	//The current flow settings
                else if (parts[1].Equals("Q3")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplParamValue != null)
                        result += OnResolveSmplParamValue(SmplParamValue(parts));
                }// AS OK	//The current settings have been accepted
                else if (parts[1].Equals("OK")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplOk != null)
                        result += OnResolveSmplOk();

                } // AS E 1 X Contact Service
                else if (parts[1].Equals("E")) {
                    //data的值：AS,E,1
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplError != null)
                        result += OnResolveSmplError(SmplError(parts));
                } // AS IN,XX,YY
                else if (parts[1].Equals("IN")) {
                    //data的值：AS,IN,XX,YY	
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplInjection != null)
                        result += OnResolveSmplInjection(SmplInjection(parts));
                } // F1
                else if (parts[1].Equals("F1")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplEndSeq != null)
                        result += OnResolveSmplEndSeq();
                } // F2
                else if (parts[1].Equals("F2")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolveSmplNoVial != null)
                        result += OnResolveSmplNoVial();
                } // 其他
                else {
                    // Unrecognized commands reach no handler, and only the command name is logged.
                    result += parts[1];
                }

                if (printLog)
                    log.Debug("解析成功：" + ResolveStr(data, result));
            } catch (Exception ex) {
                // Parse errors, missing fields and exceptions thrown by handlers all end here,
                // where the frame is logged and not rethrown.
                log.Error("解析失败：" + ResolveStr(data, result) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }

        #endregion

        #endregion

        #region 泵 与 Pump

        /// <summary>
        /// Invoked from PumpResolveData only when non-null, with the value its parser returned.
        /// </summary>
        public DelegateResolvePumpStatusReturn OnResolvePumpStatusReturn { get; set; }    //解析泵状态数据委托实例
        public DelegateResolvePumpSetValueReturn OnResolvePumpSetValueReturn { get; set; }    //解析泵参数数据委托实例
        public DelegateResolvePumpCirculatCounterReturn OnResolvePumpCirculatCounterReturn { get; set; }    //解析泵循环次数数据委托实例
        public DelegateResolvePumpOk OnResolvePumpOk { get; set; }                 //解析泵正确数据委托实例
        public DelegateResolvePumpErrorReply OnResolvePumpErrorReply { get; set; }               //解析泵错误数据委托实例

        /// <summary>
        /// PumpStatusReturn uses None for any status field other than "0", "1", "9" or "D".
        /// </summary>
        public enum PumpStatus {
            Suspend = 0,      // 暂停(PumpStop状态)
            ConstantFlow = 1, // 恒流运行
            Error = 2,        // Pump机产生错误
            FlowStop = 3,     // 流量停止
            None = 4
        }

        /// <summary>
        /// These values are not the wire codes; PumpReset sends 2, 3 and 4 for them.
        /// </summary>
        public enum PumpResetCode {
            ClearErrorStatus = 0,  // 错误状态清空
            PressZero = 1,  // 压力清零
            CirculateCountZero = 2 // 循环次数清零
        }

        /// <summary>
        /// 泵重设代码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ConvertToPumpResetCodeStr(PumpResetCode code) {
            // An int cast to PumpResetCode outside the three members falls through to null.
            switch (code) {
                case PumpResetCode.CirculateCountZero:
                    return Lang.PS("循环次数清零");
                case PumpResetCode.ClearErrorStatus:
                    return Lang.PS("错误状态清空");
                case PumpResetCode.PressZero:
                    return Lang.PS("压力清零");
            }
            return null;
        }

        /// <summary>
        /// 泵状态
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ConvertToPumpStatusStr(PumpStatus code) {
            // Values outside the five members return null.
            switch (code) {
                case PumpStatus.ConstantFlow:
                    return Lang.PS("恒流");
                case PumpStatus.Error:
                    return Lang.PS("错误");
                case PumpStatus.FlowStop:
                    return Lang.PS("流速停止");
                case PumpStatus.Suspend:
                    return Lang.PS("暂停");
                case PumpStatus.None:
                    return Lang.PS("无");
            }
            return null;
        }

        /// <summary>
        /// Pump确认命令（公司Med40 <- 公司Sampler）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool PumpOkReply(string[] data) {
            // True when the command field is "OK", as in "P1,OK".
            return data[1] == "OK";
        }

        /// <summary>
        /// Pump确认命令（公司Med40 <- 公司Sampler）
        /// 错误代码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string PumpErrorReply(string[] data) {
            // Starts as every field joined with a trailing comma, e.g. "P1,E,99,", and stays that
            // way when field 2 matches no case below.
            string result = "";
            foreach (string part in data)
                result += part + ",";

            // Error codes here are decimal: 10, 20–22, 33, 35, 61, 62, 66 and 67.
            switch (int.Parse(data[2])) {
                case 10:
                    result = Lang.PS("命令格式错误");
                    break;
                case 20:
                    result = Lang.PS("值越界");
                    break;
                case 21:
                    result = Lang.PS("低于设置值");
                    break;
                case 22:
                    result = Lang.PS("高于设置值");
                    break;
                case 33:
                    result = Lang.PS("运行中(不可接收的条件)");
                    break;
                case 35:
                    result = Lang.PS("命令禁止(操作命令冲突)");
                    break;
                case 61:
                    result = Lang.PS("高于最大压力");
                    break;
                case 62:
                    result = Lang.PS("低于最低压力");
                    break;
                case 66:
                    result = Lang.PS("电机/驱动过热");
                    break;
                case 67:
                    result = Lang.PS("电机旋转出错");
                    break;
            }

            return result;
        }

        /// <summary>
        /// 泵开始 和 停止(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <returns></returns>
        public string PumpRun(bool start) {
            // true sends "P1,G1,1" and false sends "P1,G1,0".
            return "P1,G1," + ((start) ? "1" : "0") + Enter;
        }


        /// <summary>
        /// 启动降低脉冲模式 和 关闭降低脉冲模式(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <returns></returns>
        public string PumpPulseReductionModeSet(bool on) {
            // On is encoded as 2 and off as 1, and PumpSetValueReturn reads "2" back as on.
            return "P1,S2," + ((on) ? "2" : "1") + Enter;
        }

        /// <summary>
        /// 泵流速设置(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <param name="ul">0 - 10000 ul/min, 0-10 ml/min</param>
        /// <returns></returns>
        public string PumpFlowSet(int ul) {
            // Throws for values outside 0–10000 before any text is built.
            ValidPumpFlow(ul);
            // Padded to five digits, e.g. 1500 gives "P1,S3,01500", and 10000 fills all five.
            return "P1,S3," + ul.ToString().PadLeft(5, '0') + Enter;
        }

        /// <summary>
        /// 泵压力上下限(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <param name="minMpa">0 - 20 Mpa</param>
        /// <param name="maxMpa">0 - 20 Mpa</param>
        /// <returns></returns>
        public string PumpPressLimitSet(float minMpa, float maxMpa) {
            // Checks both limits in the same tenths the command uses, and throws before encoding.
            ValidPumpPressLimit(minMpa, maxMpa);
            // Math.Round uses banker's rounding at midpoints, so 0.25 Mpa becomes 2.5 and then 2
            // tenths.
            int MinMpa = (int)Math.Round(minMpa * 10, 0);
            int MaxMpa = (int)Math.Round(maxMpa * 10, 0);
            // The maximum comes before the minimum: min 0.5 and max 15 give "P1,S6,150,005" plus
            // Enter.
            return "P1,S6," + MaxMpa.ToString().PadLeft(3, '0') + "," + MinMpa.ToString().PadLeft(3, '0') + Enter;
        }

        /// <summary>
        /// 泵查询当前泵状态(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <returns></returns>
        public string PumpStatusRequest() {
            // The Q2 reply is decoded by PumpStatusReturn.
            return "P1,Q2" + Enter;
        }

        /// <summary>
        /// 泵当前状态返回（公司Med40 -> 公司Sampler）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public PumpStatusBean PumpStatusReturn(string[] data) {
            PumpStatusBean bean = new PumpStatusBean();

            // Status codes are compared as text, which is how the letter code "D" is matched.
            if (data[2] == "0")
                bean.Status = PumpStatus.Suspend;
            else if (data[2] == "1")
                bean.Status = PumpStatus.ConstantFlow;
            else if (data[2] == "9")
                bean.Status = PumpStatus.Error;
            else if (data[2] == "D")
                bean.Status = PumpStatus.FlowStop;
            else
                bean.Status = PumpStatus.None;
            // Flow is field 4 and pressure is field 5 in tenths, e.g. "125" becomes 12.5.
            bean.Flow = int.Parse(data[4]);
            bean.Press = ((float)int.Parse(data[5])) / 10f;

            return bean;
        }

        /// <summary>
        /// 泵当前参数值请求（公司Med40 <- 公司Sampler）
        /// </summary>
        /// <returns></returns>
        public string PumpSetValueRequest() {
            // The Q3 reply is decoded by PumpSetValueReturn.
            return "P1,Q3" + Enter;
        }

        /// <summary>
        /// 泵当前参数值返回（公司Med40 -> 公司Sampler）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public PumpParamBean PumpSetValueReturn(string[] data) {
            PumpParamBean bean = new PumpParamBean();
            // Only "2" means on, matching what PumpPulseReductionModeSet sends.
            bean.PulseReductModeOn = (data[2] == "2") ? true : false;
            bean.Flow = int.Parse(data[3]);
            // The maximum is field 6 and the minimum is field 7, both in tenths: "150" becomes 15,
            // the reverse of PumpPressLimitSet's encoding.
            bean.MaxPressLimit = int.Parse(data[6]) / 10f;
            bean.MinPressLimit = int.Parse(data[7]) / 10f;
            return bean;
        }

        /// <summary>
        /// 泵循环次数请求（公司Med40 <- 公司Sampler）
        /// </summary>
        /// <returns></returns>
        public string PumpCirculatCounterRequest() {
            // The Q5 reply is decoded by PumpCirculatCounterReturn.
            return "P1,Q5" + Enter;
        }

        /// <summary>
        /// 泵循环次数返回 （公司Med40 -> 公司Sampler）
        /// </summary>
        /// <param name="data">传入得解析命令</param>
        /// <returns></returns>
        public long PumpCirculatCounterReturn(string[] data) {
            // Parsed as long, so counts beyond the int range are kept.
            return long.Parse(data[2]);
        }

        /// <summary>
        /// 泵重设(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <returns></returns>
        public string PumpReset(PumpResetCode code) {
            string mode = "0";
            // ClearErrorStatus sends 2, PressZero sends 3, and any other code, CirculateCountZero
            // included, sends 4.
            if (code == PumpResetCode.ClearErrorStatus)
                mode = "2";
            else if (code == PumpResetCode.PressZero)
                mode = "3";
            else
                mode = "4";
            // For PressZero this gives "P1,R,3" plus Enter.
            return "P1,R," + mode + Enter;
        }

        /// <summary>
        /// 使用错误提示(公司Med40 <- 公司Sampler)
        /// </summary>
        /// <param name="on"></param>
        /// <returns></returns>
        public string PumpActivateErrorPutout(bool on) {
            // true sends "P1,SE,1" and false sends "P1,SE,0".
            return "P1,SE," + ((on) ? "1" : "0") + Enter;
        }




        /// <summary>
        /// 验证泵流速范围数据是否正确
        /// </summary>
        /// <param name="ul"></param>
        /// <returns></returns>
        public void ValidPumpFlow(int ul) {
            // The range is inclusive and in ul/min. The message divides by 1000 to show ml/min, so
            // 12000 is reported as 12.
            if (ul < 0 || ul > 10000) {
                throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", ul / 1000f + "", "0-10"));
            }
        }

        /// <summary>
        /// 验证泵压力范围数据是否正确
        /// </summary>
        /// <param name="minMpa"></param>
        /// <param name="maxMpa"></param>
        /// <returns></returns>
        public void ValidPumpPressLimit(float minMpa, float maxMpa) {
            // Rounded to tenths exactly as PumpPressLimitSet does, so the checked values equal the
            // encoded ones.
            int MinMpa = (int)Math.Round(minMpa * 10, 0);
            int MaxMpa = (int)Math.Round(maxMpa * 10, 0);

            // The minimum must be 0–199 tenths, and a maximum below the minimum is reported here
            // first. For example, min 5 and max 3 give 50 and 30 and throw the minimum message.
            if (!(MinMpa <= 199 && MinMpa >= 0) || MaxMpa < MinMpa) {
                throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", minMpa + " Mpa", "0-19.9 Mpa"));
            }

            // The maximum must be 1–200 tenths; equal minimum and maximum pass both checks.
            if (!(MaxMpa <= 200 && MaxMpa >= 1) || MaxMpa < MinMpa) {
                throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", maxMpa + " Mpa", "1-20.0 Mpa"));
            }
        }
        #region 泵解析数据和命令

        /// <summary>
        /// 解析由泵 和 计算机 传输来的 数据
        /// </summary>
        /// <param name="datas"></param>
        public void PumpResolve(byte[] datas) {
            // Same framing as SmplResolve, but a frame starts at a 'P' byte and ends when Enter
            // appears. It shares the start flag and buffer with SmplResolve.
            for (int i = 0; i < datas.Length; i++) {
                byte data = datas[i];
                //收到命令开始头，那么开始接收数据
                if (data == Encoding.ASCII.GetBytes("P")[0]) {
                    // Every 'P' byte restarts the frame and discards what was buffered.
                    start = true;
                    validBytes = new byte[] { };
                }
                if (start) {
                    validBytes = Util.Append(validBytes, new byte[] { data });
                    string mStr = Encoding.ASCII.GetString(validBytes);
                    // The terminator is the whole Enter string rather than a lone '\r'.
                    if (mStr.IndexOf(Enter) > 0)   //接收完毕，开始解析
                    {
                        // Bytes after the terminator are ignored until the next 'P'.
                        start = false;
                        PumpResolveData(mStr);
                    }
                }
            }

        }


        /// <summary>
        /// 解析从Pump中传递过来的数据
        /// </summary>
        /// <param name="data"></param>
        private void PumpResolveData(string data) {
            // Enter is removed before splitting, so the last field has no line ending.
            string[] parts = data.Replace(Enter, "").Split(new char[] { ',' });

            // 是否打印log
            bool printLog = true;
            string result = "";
            try {
                //P1 Q2 Pump Current status
                if (parts[1].Equals("Q2")) {
                    // 如果存在句柄, 进行解析	
                    if (OnResolvePumpStatusReturn != null)
                        result += OnResolvePumpStatusReturn(PumpStatusReturn(parts));

                } else if (parts[1].Equals("Q3")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolvePumpSetValueReturn != null)
                        result += OnResolvePumpSetValueReturn(PumpSetValueReturn(parts));
                }
                else if (parts[1].Equals("Q5")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolvePumpCirculatCounterReturn != null)
                        result += OnResolvePumpCirculatCounterReturn(PumpCirculatCounterReturn(parts));

                } else if (parts[1].Equals("OK")) {
                    // 如果存在句柄, 进行解析		
                    if (OnResolvePumpOk != null)
                        result += OnResolvePumpOk();
                     // The OK handler's output is replaced, so the log records only "OK" for this
                     // command.
                     result = "OK";
                }
                else if (parts[1].Equals("E")) {
                    //data的值：P1,E,XX
                    // 如果存在句柄, 进行解析		
                    if (OnResolvePumpErrorReply != null)
                        result += OnResolvePumpErrorReply(PumpErrorReply(parts));
                }
                // Commands other than Q2, Q3, Q5, OK and E reach no handler and log an empty
                // result.
                if (printLog)
                    log.Debug("解析成功：" + ResolveStr(data, result));
            } catch (Exception ex) {
                // Parser and handler exceptions are logged with the raw frame and not rethrown.
                log.Error("解析失败：" + ResolveStr(data, result) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }

        #endregion

        #endregion  

    }
}
