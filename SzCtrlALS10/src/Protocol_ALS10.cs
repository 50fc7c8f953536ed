/*
 * Builds ASCII command strings for the sampler and parses its replies. Commands are plain strings
 * returned to the caller, which encodes and queues them. Incoming bytes go to SmplResolve, which
 * collects a frame from an 'A' up to a carriage return and passes it to SmplResolveData. That
 * method splits the frame on commas, picks the case by the second field and calls the matching
 * delegate, logging the text the delegate returns. The frame buffer and its start flag persist
 * between calls, so one instance must see one device's bytes in order.
 */
using log4net;
using SelbeRo.Common;
using SzUtil;
using SzCtrlALS10.Data;
using System;
using System.Text;
using System.Reflection;

namespace SzCtrlALS10
{
    /// <summary>
    /// ALS10 自动进样器通信协议 ("AS,..." + Enter; a reply ends at its first '\r')
    /// </summary>
    public class Protocol_ALS10 : Protocol
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each delegate may be null; with no handler, a reply of that kind is not decoded, only
        /// logged.
        /// </summary>
        public DelegateResolveSmplCurrentStatus OnResolveSmplCurrentStatus { get; set; }    //解析进样器状态数据委托实例
        public DelegateResolveSmplParamValue OnResolveSmplParamValue { get; set; }    //解析进样器参数数据委托实例
        public DelegateResolveSmplOk OnResolveSmplOk { get; set; }                 //解析进样器正确数据委托实例
        public DelegateResolveSmplError OnResolveSmplError { get; set; }               //解析进样器错误数据委托实例
        public DelegateResolveSmplInjection OnResolveSmplInjection { get; set; }      //解析进样器即将进样数据委托实例
        public DelegateResolveSmplEndSeq OnResolveSmplEndSeq { get; set; }             //解析进样器结束进样序列数据委托实例
        public DelegateResolveSmplNoVial OnResolveSmplNoVial { get; set; }             //解析进样器找不到设定瓶子数据委托实例
        public DelegateResolveSmplSpeedPump OnResolveSmplSpeedPump { get; set; }       //解析进样器泵速度数据委托实例

        /// <summary>
        /// Reassembly state; frames arrive in arbitrary chunks.
        /// </summary>
        private bool start = false;
        /// <summary>
        /// Grown one byte at a time and reset to empty whenever an 'A' arrives.
        /// </summary>
        private byte[] validBytes = new byte[0];    // 接收缓冲区

        /// <summary>
        /// Not the wire codes: reply code 1 maps to ReturnStartPoint, 2 to RunSeq ... 9 to Waiting.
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
        /// 进样操作
        /// </summary>
        /// <param name="operate">0：停止；1：恢复；2：暂停</param>
        public string SmplInject(int operate) {
            // Example: SmplInject(2) gives "AS,G1,2" followed by Enter.
            return "AS,G1," + operate + Enter;
        }

        /// <summary>
        /// 设置参数: wash and repeat counts 1-9 (one digit), volume and interval×10 padded to 3 digits
        /// </summary>
        public string SmplSet(SmplParamBean bean) {
            if (bean.WashCycle > 9 || bean.WashCycle < 1)
                throw new Exception(Lang.PS("清洗次数必须1-9"));
            if (bean.InjCount > 9 || bean.InjCount < 1)
                throw new Exception(Lang.PS("重复次数必须1-9"));
            // Example: wash 2, volume 20, interval 5.5, count 1 gives "AS,S3,2,020,055,1".
            return "AS,S3," + bean.WashCycle + "," + ((bean.InjVolume).ToString().PadLeft(3, '0')) + "," + (bean.Interval * 10).ToString().PadLeft(3, '0') + "," + bean.InjCount + Enter;
        }

        /// <summary>
        /// 当前状态
        /// </summary>
        public string SmplCurrentStatus() {
            return "AS,Q2" + Enter;
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        public string SmplOk() {
            return "AS,OK" + Enter;
        }

        /// <summary>
        /// 当前设置参数值
        /// </summary>
        public string SmplParamValue() {
            return "AS,Q3" + Enter;
        }

        /// <summary>
        /// 设置泵速度 (启动/保持/停止, 0-999 each)
        /// </summary>
        public string SmplSpeedSet(SysParam sysParam) {
            foreach (int speed in new int[] { sysParam.SpeedStart, sysParam.SpeedKeep, sysParam.SpeedStop })
                if (speed < 0 || speed > 999)
                    throw new Exception(Lang.PS("速度必须0-999"));
            // Example: 100, 50, 5 gives "AS,S4,100,050,005".
            return "AS,S4," + sysParam.SpeedStart.ToString().PadLeft(3, '0') + "," + sysParam.SpeedKeep.ToString().PadLeft(3, '0') + "," + sysParam.SpeedStop.ToString().PadLeft(3, '0') + Enter;
        }

        /// <summary>
        /// 查看泵速度
        /// </summary>
        public string SmplSpeedValue() {
            return "AS,Q4" + Enter;
        }

        /// <summary>
        /// 执行序列启动进样: move to vial no (1-100)
        /// </summary>
        public string SmplInjectStart(int no) {
            if (no > 100 || no < 1)  // 瓶子编号范围1到100
                throw new Exception(Lang.PS("瓶号错误:" + no));
            // Padded to two digits: vial 7 gives "AS,G0,07", and vial 100 keeps three digits.
            return "AS,G0," + no.ToString().PadLeft(2, '0') + Enter;
        }

        /// <summary>
        /// AS,Q2,status,vial,inj,remain×10
        /// </summary>
        private SmplStatusBean SmplCurrentStatus(string[] data) {
            // An unlisted code reads as ReturnStartPoint.
            SmplStatus status = SmplStatus.ReturnStartPoint;
            switch (int.Parse(data[2])) {
                case 2: status = SmplStatus.RunSeq; break;
                case 3: status = SmplStatus.Pause; break;
                case 4: status = SmplStatus.WashCycle; break;
                case 5: status = SmplStatus.ErrorGenerate; break;
                case 9: status = SmplStatus.Waiting; break;
            }
            // Example: "AS,Q2,3,05,1,125" gives Pause, vial 5, injection 1 and 12.5 minutes
            // remaining.
            return new SmplStatusBean(status, int.Parse(data[3]), int.Parse(data[4]), ((float)int.Parse(data[5])) / 10f);
        }

        /// <summary>
        /// AS,Q3,wash,volume,interval×10,count
        /// </summary>
        private SmplParamBean SmplParamValue(string[] data) {
            // Example: "AS,Q3,2,020,055,1" gives wash 2, volume 20, interval 5.5 min and count 1;
            // float.Parse uses the current culture.
            return new SmplParamBean(int.Parse(data[2]), int.Parse(data[3]), float.Parse(data[4]) / 10f, int.Parse(data[5]));
        }

        /// <summary>
        /// AS,E,code; an unknown code gives the raw reply
        /// </summary>
        private string SmplError(string[] data) {
            // The default text is the fields joined again with a trailing comma, e.g. "AS,E,7,".
            string result = string.Join(",", data) + ",";
            // A non-numeric code makes int.Parse throw, which SmplResolveData catches and logs.
            switch (int.Parse(data[2])) {
                case 0x01: result = Lang.PS("X轴出错"); break;
                case 0x02: result = Lang.PS("Y轴出错"); break;
                case 0x03: result = Lang.PS("Z轴出错"); break;
                case 0x04: result = Lang.PS("注射泵出错"); break;
                case 0x05: result = Lang.PS("6路阀出错"); break;
                case 0x06: result = Lang.PS("1-2路阀出错"); break;
            }
            return result;
        }

        /// <summary>
        /// 解析由进样器传输来的数据
        /// </summary>
        public void SmplResolve(byte[] datas) {
            // Bytes that arrive while start is false, before an 'A', are dropped.
            for (int i = 0; i < datas.Length; i++) {
                byte data = datas[i];
                //收到命令开始头，那么开始接收数据
                if (data == (byte)'A') {
                    start = true;
                    validBytes = new byte[] { };
                }
                if (start) {
                    validBytes = Util.Append(validBytes, new byte[] { data });
                    // The whole buffer is decoded again for every byte added.
                    string mStr = Encoding.ASCII.GetString(validBytes);
                    // The test is > 0, which is enough because the buffer always begins with 'A',
                    // so a '\r' can never be at index 0.
                    if (mStr.IndexOf("\r") > 0)   //接收完毕，开始解析
                    {
                        // Clearing start means the bytes up to the next 'A', such as a trailing
                        // '\n', are ignored.
                        start = false;
                        SmplResolveData(mStr);
                    }
                }
            }
        }

        /// <summary>
        /// 解析从进样器中传递过来的数据
        /// </summary>
        private void SmplResolveData(string data) {
            // parts[0] is "AS", parts[1] the reply code, and the values follow.
            string[] parts = data.Replace("\r", "").Replace("\n", "").Split(new char[] { ',' });
            string result = "";
            // A short reply (index out of range), a bad number or a handler error is caught and
            // logged here, so SmplResolve carries on with the next byte.
            try {
                if (parts[1].Equals("Q2")) {
                    if (OnResolveSmplCurrentStatus != null)
                        result += OnResolveSmplCurrentStatus(SmplCurrentStatus(parts));
                } else if (parts[1].Equals("Q3")) {
                    if (OnResolveSmplParamValue != null)
                        result += OnResolveSmplParamValue(SmplParamValue(parts));
                } else if (parts[1].Equals("Q4")) {
                    if (OnResolveSmplSpeedPump != null)
                        result += OnResolveSmplSpeedPump(int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]));
                } else if (parts[1].Equals("OK")) {
                    if (OnResolveSmplOk != null)
                        result += OnResolveSmplOk();
                } else if (parts[1].Equals("E")) {
                    if (OnResolveSmplError != null)
                        result += OnResolveSmplError(SmplError(parts));
                } else if (parts[1].Equals("IN")) {
                    // AS,IN,vial,inj
                    if (OnResolveSmplInjection != null)
                        result += OnResolveSmplInjection(new int[] { int.Parse(parts[2]), int.Parse(parts[3]) });
                } else if (parts[1].Equals("F1")) {
                    if (OnResolveSmplEndSeq != null)
                        result += OnResolveSmplEndSeq();
                } else if (parts[1].Equals("F2")) {
                    if (OnResolveSmplNoVial != null)
                        result += OnResolveSmplNoVial();
                } else {
                    // An unknown code is only logged.
                    result += parts[1];
                }
                log.Debug("解析成功：" + ResolveStr(data, result));
            } catch (Exception ex) {
                log.Error("解析失败：" + ResolveStr(data, result) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
    }
}
