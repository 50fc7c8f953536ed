/*
 * Turns autosampler operations into ASCII command strings and turns the reply byte stream back
 * into calls on handler delegates. SmplResolve gathers bytes from each ';' up to the next '\r' and
 * passes the finished frame to SmplResolveData. SmplResolveData splits the frame on commas and
 * picks a handler by the command field. The converter methods turn the text fields into
 * SmplStatusBean, SmplParamBean, an error message or a vial/count pair. The start flag and the
 * collected bytes persist between SmplResolve calls, so bytes from two different streams fed into
 * one instance would be merged into the same frame.
 */
using System;
using System.Linq;
using System.Text;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;
using log4net;
using System.Reflection;

namespace SzCtrlSkas
{
    /// <summary>
    /// Builds the autosampler's ASCII command frames (";01,&lt;cmd&gt;,...\r\n") and parses
    /// replies, routing each one to a delegate by its command field.
    /// </summary>
    public class Protocol_Skas : Protocol
    {
        private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public enum SmplStatus
        {
            /// <summary>
            /// These are internal states. The device's numeric codes are mapped to them in
            /// ConvertToSmplStatusBean; for example, device 8 becomes Overflow (6).
            /// </summary>
            None = 0, Init = 1, Standby = 2, Sampling = 3, Stopsample = 4, Washing = 5, Overflow = 6, Error = 7
        }

        /// <summary>
        /// Each property holds at most one handler. When a handler is null, the matching reply is
        /// skipped before any conversion, so its fields are never parsed or checked.
        /// </summary>
        public DelegateResolveSmplMode OnResolveSmplMode { get; set; }
        public DelegateResolveSmplStatus OnResolveSmplStatus { get; set; }
        public DelegateResolveSmplInjSet OnResolveSmplInjSet { get; set; }
        public DelegateResolveSmplInjMode OnResolveSmplInjMode { get; set; }
        public DelegateResolveSmplOk OnResolveSmplOk { get; set; }
        public DelegateResolveSmplError OnResolveSmplError { get; set; }
        public DelegateResolveSmplInjection OnResolveSmplInjection { get; set; }
        public DelegateResolveSmplEndSeq OnResolveSmplEndSeq { get; set; }
        public DelegateResolveSmplF3 OnResolveSmplF3 { get; set; }


        /// <summary>
        /// True from a ';' until the closing '\r'. While it is false, incoming bytes are dropped.
        /// </summary>
        private bool start = false;
        /// <summary>
        /// Holds the frame being collected. It persists across calls because a reply can span
        /// several serial reads.
        /// </summary>
        private byte[] validBytes = new byte[] { };
        /// <summary>
        /// ASampler_Skas passes this string to its model handler as the simulated model reply in
        /// test mode.
        /// </summary>
        public String Version = "AS-210,000,V104";
        public String Version1 = "AS-210,000,V103";

        public Protocol_Skas() : base() { }

        public String SmplInject(int operate)
        {
            // G1 operates injection: 0 stops, 1 resumes, 2 pauses.
            return ";01,G1," + operate + "\r\n";
        }

        public string SmplWash(int num)
        {
            // 0 is allowed here because G2,0 stops washing.
            if (num > 9 || num < 0)
                throw new Exception(Lang.PS("清洗次数必须{0}", "0-9"));
            // For example, 3 gives ";01,G2,3" followed by CR LF.
            return ";01,G2," + num + "\r\n";
        }

        public string SmplSet(SmplParamBean bean)
        {
            // WashCycle must be 1-9, although the message text says 0-9.
            if (bean.WashCycle > 9 || bean.WashCycle < 1)
                throw new Exception(Lang.PS("清洗次数必须{0}", "0-9"));
            if (bean.InjVolume > 1000 || bean.InjVolume < 1)
                throw new Exception(Lang.PS("进样量必须{0}", "1-1000 ul"));
            // Together with the rounding below, this range keeps the tenths value between 1 and
            // 9999, so the padded field stays four characters. A volume of 1000 also fits its
            // four-character field.
            if (bean.Interval > 999.9 || bean.Interval < 0.1)
                throw new Exception(Lang.PS("分析时间必须{0}", "0.1-999.9 min"));
            if (bean.InjCount > 9 || bean.InjCount < 1)
                throw new Exception(Lang.PS("重复次数必须1-9"));
            // Interval is sent in tenths of a minute, padded to 4 characters. For example, 12.5
            // min gives "0125", and volume 50 gives "0050".
            return ";01,S3," + bean.WashCycle + "," + bean.InjVolume.ToString().PadLeft(4, '0') + "," + ((int)Math.Round(bean.Interval * 10)).ToString().PadLeft(4, '0') + "," + bean.InjCount + "\r\n";
        }

        /// <summary>
        /// ASampler_Skas labels 1 as partial and 2 as full-loop injection. The mode is written as
        /// given, with no range check.
        /// </summary>
        public string SmplInjMode(int mode)
        {
            return ";01,S7," + mode + "\r\n";
        }

        public String SmplGo(int vialNo)
        {
            // The vial number is zero-padded to 3 digits; for example, vial 7 gives "007".
            return ";01,G0,1," + vialNo.ToString().PadLeft(3, '0') + "\r\n";
        }

        /// <summary>
        /// Each query is answered by a frame with the same command field. SmplResolveData routes Q1
        /// to the model handler, Q2 to status, Q3 to the injection settings and Q7 to the injection
        /// mode.
        /// </summary>
        public String SmplQMode()
        {
            return ";01,Q1\r\n";
        }

        public String SmplQStatus()
        {
            return ";01,Q2\r\n";
        }

        public String SmplQInjSet()
        {
            return ";01,Q3\r\n";
        }

        public String SmplQInjMode()
        {
            return ";01,Q7\r\n";
        }

        public String SmplOK()
        {
            // ASampler_Skas sends this acknowledgement after IN, F1 and F3 replies.
            return ";01,OK\r\n";
        }

        /// <summary>
        /// Expects field 2 to hold the status code, field 3 the vial, field 4 the inject count and
        /// field 5 the remaining time. A short array or a non-numeric field throws, and
        /// SmplResolveData catches and logs it.
        /// </summary>
        public SmplStatusBean ConvertToSmplStatusBean(String[] data)
        {
            Protocol_Skas.SmplStatus status = SmplStatus.None;
            // Codes not listed here leave the status as None.
            switch (int.Parse(data[2]))
            {
                case 0:
                    status = Protocol_Skas.SmplStatus.Init;
                    break;
                case 1:
                    status = Protocol_Skas.SmplStatus.Standby;
                    break;
                case 2:
                    status = Protocol_Skas.SmplStatus.Sampling;
                    break;
                case 3:
                    status = Protocol_Skas.SmplStatus.Stopsample;
                    break;
                case 4:
                    status = Protocol_Skas.SmplStatus.Washing;
                    break;
                case 8:
                    status = Protocol_Skas.SmplStatus.Overflow;
                    break;
                case 9:
                    status = Protocol_Skas.SmplStatus.Error;
                    break;
            }
            int sampleNum = int.Parse(data[3]);
            int injNum = int.Parse(data[4]);
            // The remaining time comes in tenths of a minute; for example, 125 becomes 12.5.
            float time = int.Parse(data[5]) / 10f;
            return new SmplStatusBean(status, sampleNum, injNum, time);
        }

        /// <summary>
        /// Reads fields 2 to 5 in the same order SmplSet writes them. For example, an interval
        /// field of "0125" becomes 12.5 min.
        /// </summary>
        public SmplParamBean ConvertToSmplParamBean(String[] data)
        {
            int washCycle = int.Parse(data[2]);
            int injVolume = int.Parse(data[3]);
            // The interval reply comes in tenths of a minute, the same scaling SmplSet uses.
            float interval = float.Parse(data[4]) / 10;
            int injCount = int.Parse(data[5]);
            return new SmplParamBean(washCycle, injVolume, interval, injCount);
        }

        /// <summary>
        /// Field 2 is the error code. With an unlisted code such as 7, the frame ";01,E,7" splits
        /// into three fields and the message becomes ";01,E,7," with a trailing comma.
        /// </summary>
        public string ConvertToSmplError(string[] data)
        {
            string returnStr = "";
            // The raw fields joined with commas are the message for codes that are not listed.
            foreach (string str in data)
                returnStr += str + ",";
            switch (int.Parse(data[2]))
            {
                case 1: returnStr = Lang.PS("X轴出错"); break;
                case 2: returnStr = Lang.PS("Y轴出错"); break;
                case 3: returnStr = Lang.PS("Z轴出错"); break;
                case 4: returnStr = Lang.PS("注射泵出错"); break;
                case 5: returnStr = Lang.PS("6路阀出错"); break;
                case 9: returnStr = Lang.PS("溢出"); break;
                case 10: returnStr = Lang.PS("无效指令"); break;
                case 20: returnStr = Lang.PS("设定值以外的指令"); break;
                case 35: returnStr = Lang.PS("无效动作的指令"); break;
            }
            return returnStr;
        }

        public int[] ConvertToSmplInjection(string[] data)
        {
            // Index 0 is the vial number and index 1 is the inject count. ASampler_Skas compares
            // index 0 with the current row's vial.
            return new int[] { int.Parse(data[2]), int.Parse(data[3]) };
        }

        public void SmplResolve(byte[] datas)
        {
            // After a '\r' closes a frame, start is false, so the following '\n' and any bytes
            // before the next ';' are ignored. A frame cut off at the end of one call continues in
            // the next.
            for (int i = 0; i < datas.Length; i++)
            {
                byte b = datas[i];
                // A ';' always begins a new frame, discarding any partial bytes already collected.
                if (b == Encoding.ASCII.GetBytes(";")[0])
                {
                    start = true;
                    validBytes = new byte[] { };
                }
                if (start)
                {
                    validBytes = Util.Append(validBytes, new byte[] { b });
                    string dataStr = Encoding.ASCII.GetString(validBytes);
                    // The check is > 0 rather than >= 0, but validBytes always starts with ';', so
                    // '\r' cannot be at index 0.
                    if (dataStr.IndexOf("\r") > 0)
                    {//读到结束指令
                        start = false;
                        // The frame passed on still holds the leading ';' and the '\r', so the
                        // first split field is ";01".
                        SmplResolveData(dataStr);
                    }
                }
            }
        }

        private void SmplResolveData(string data)
        {
            // Field 0 is the ";01" address and field 1 is the command. Short or malformed frames
            // throw here and are logged below.
            String[] datas = data.Replace("\r", "").Replace("\n", "").Split(',');
            bool isSuccess = true;
            String returnStr = "";
            try
            {
                // A command field that matches none of these branches calls no handler and leaves
                // returnStr empty.
                if (datas[1].Equals("Q1"))
                {
                    if (OnResolveSmplMode != null)
                    {
                        // Fields 2 to 4 are joined back into one string, such as
                        // "AS-210,000,V107", which ASampler_Skas compares as a whole.
                        String mode = datas[2] + "," + datas[3] + "," + datas[4];
                        returnStr += OnResolveSmplMode(mode);
                    }
                }
                else if (datas[1].Equals("Q2"))
                {
                    if (OnResolveSmplStatus != null)
                        returnStr += OnResolveSmplStatus(ConvertToSmplStatusBean(datas));
                }
                else if (datas[1].Equals("Q3"))
                {
                    if (OnResolveSmplInjSet != null)
                        returnStr += OnResolveSmplInjSet(ConvertToSmplParamBean(datas));
                }
                else if (datas[1].Equals("Q7"))
                {
                    if (OnResolveSmplInjMode != null)
                    {
                        int injMode = int.Parse(datas[2]); 
                        returnStr += OnResolveSmplInjMode(injMode);
                    }
                }
                else if (datas[1].Equals("OK"))
                {
                    if (OnResolveSmplOk != null)
                        returnStr += OnResolveSmplOk();
                }
                else if (datas[1].Equals("E"))
                {
                    if (OnResolveSmplError != null)
                        returnStr += OnResolveSmplError(int.Parse(datas[2]), ConvertToSmplError(datas));
                }
                else if (datas[1].Equals("IN"))
                {
                    if (OnResolveSmplInjection != null)
                        returnStr += OnResolveSmplInjection(ConvertToSmplInjection(datas));
                }
                else if (datas[1].Equals("F1"))
                {
                    if (OnResolveSmplEndSeq != null)
                        returnStr += OnResolveSmplEndSeq();
                }
                else if (datas[1].Equals("F3"))
                {
                    if (OnResolveSmplF3 != null)
                        returnStr += OnResolveSmplF3();
                }
                // isSuccess is never set to false, so every frame that does not throw is logged as
                // a success.
                if (isSuccess)
                    log.Debug("解析成功：" + ResolveStr(data, returnStr));
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside a handler also land here, so they do not reach the
                // caller of SmplResolve. returnStr holds only what earlier steps returned before
                // the failure.
                log.Error("解析失败：" + ResolveStr(data, returnStr) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
    }

    /// <summary>
    /// Holds one decoded Q2 reply. ASampler_Skas keeps the latest one and, in test mode, changes
    /// Status on it directly.
    /// </summary>
    public class SmplStatusBean
    {
        public SmplStatusBean(Protocol_Skas.SmplStatus status, int sampleNum, int injNum, float remainIntervalTime)
        {
            this.Status = status;
            this.SampleNum = sampleNum;
            this.InjNum = injNum;
            this.RemainIntervalTime = remainIntervalTime;
        }
        public Protocol_Skas.SmplStatus Status { get; set; }
        public int SampleNum { get; set; }
        public int InjNum { get; set; }
        public float RemainIntervalTime { get; set; }

        public override string ToString()
        {
            return "状态:" + Status + " 进样瓶号:" + SampleNum + " 进样次数:" + InjNum + " 剩余时间:" + RemainIntervalTime;
        }
    }

    /// <summary>
    /// The settings sent with S3 and read back with Q3: wash cycles, volume in ul, interval in
    /// minutes and repeat count. The parameterless constructor leaves every field at zero, which
    /// SmplSet refuses because WashCycle must be at least 1.
    /// </summary>
    public class SmplParamBean
    {
        public SmplParamBean(int washCycle, int injVolume, float interval, int injCount)
        {
            this.WashCycle = washCycle;
            this.InjVolume = injVolume;
            this.Interval = interval;
            this.InjCount = injCount;
        }
        public SmplParamBean() { }
        public int WashCycle { get; set; }
        public int InjVolume { get; set; }
        public float Interval { get; set; }
        public int InjCount { get; set; }

        public override string ToString()
        {
            return "清洗次数:" + WashCycle + " 进样体积:" + InjVolume + " 分析时间:" + Interval + " 进样次数:" + InjCount;
        }
    }

    /// <summary>
    /// Each handler returns a text that SmplResolveData appends to its success or failure log line.
    /// </summary>
    public delegate String DelegateResolveSmplMode(String mode);
    public delegate String DelegateResolveSmplStatus(SmplStatusBean bean);
    public delegate String DelegateResolveSmplInjSet(SmplParamBean bean);
    public delegate String DelegateResolveSmplInjMode(int injMode);
    public delegate String DelegateResolveSmplOk();
    public delegate String DelegateResolveSmplError(int code, string error);
    public delegate String DelegateResolveSmplInjection(int[] siBean);
    public delegate String DelegateResolveSmplEndSeq();
    public delegate String DelegateResolveSmplF3();
}
