using log4net;
using SelbeRo.Common;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SzCtrlP3000
{
    /// <summary>
    /// P3000 泵和检测器通讯协议类. Same ASCII frame as the fraction collector:
    /// '!' ID(2) PT PFC(2) value(6, right-aligned) sum(decimal, byte sum mod 256) LF.
    /// ID is the pump address ("01".."04") or, for the detector (address 0xFF), its product id "51".
    /// PT is 0 for a single command or read; a two-step write goes out as PT 1 (take the value)
    /// then PT 2 (carry it out). Reads carry an empty value; the device answers with the same
    /// ID and PFC and the value.
    /// Pump PFC: 01 product id, 10 flow ml/min (two-step), 11 max pressure bar, 12 current flow,
    /// 13 current pressure bar, 14/15/16 run time h/m/s, 20 run 0/stop 1 (two-step), 21 gradient on,
    /// 22 gradient hold, 23 gradient pause, 40 gradient point no., 41 its time min, 42 its percent,
    /// 43 its flow, 44 gradient point count.
    /// Detector PFC: 01 product id, 30 waves (w1 3 digits + w2 3 digits, 0 = channel off),
    /// 31 rise time s, 32 output range AU, 33 read rise time and output range (answered by a 31 and
    /// a 32 frame), 34 lamp 1/0, 35 lamp status and wave (status digit + wave nm), 36 zero,
    /// 37 wave init, 38 AU sending 1/0, 80/81 AU of channel 1/2 in mAU (sent by the device),
    /// 93 error number, 94 input event number.
    /// </summary>
    public class Protocol_P3000 : Protocol
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DelegatePumpResolveGetProductId OnPumpResolveGetProductId { get; set; }
        public DelegatePumpResolveGetCurrFlow OnPumpResolveGetCurrFlow { get; set; }
        public DelegatePumpResolveGetCurrPress OnPumpResolveGetCurrPress { get; set; }
        public DelegatePumpResolveGetCurrRunTime OnPumpResolveGetCurrRunTime { get; set; }

        public DelegateDtcrResolveSetWave OnDtcrResolveSetWave { get; set; }
        public DelegateDtcrResolveRistTimeAndOutputRange OnDtcrResolveRistTimeAndOutputRange { get; set; }
        public DelegateDtcrResolveLampStatusAndWave OnDtcrResolveLampStatusAndWave { get; set; }
        public DelegateDtcrResolveProductId OnDtcrResolveProductId { get; set; }
        public DelegateDtcrResolveError OnDtcrResolveError { get; set; }
        public DelegateDtcrResolveAu OnDtcrResolveAu { get; set; }
        public DelegateDtcrResolveInputEvent OnDtcrResolveInputEvent { get; set; }

        /// <summary>
        /// 检测器产品ID
        /// </summary>
        public string DtcrProductId { get { return "51"; } }

        private string id;
        private List<byte> validBytes = new List<byte>();
        private bool isStart = false;
        private float ristTime;
        private float outputRange;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="addr">泵地址1-4, 检测器0xFF</param>
        public Protocol_P3000(byte addr)
        {
            id = addr == 0xFF ? DtcrProductId : addr.ToString("00");
        }

        #region 泵
        public byte[] PumpGetProductId() { return DataTrim("0", "01", ""); }

        /// <summary>
        /// 运行/停止, stop: 0运行 1停止; first: 两步中的第一步
        /// </summary>
        public byte[] PumpRun(int stop, bool first) { return DataTrim(first ? "1" : "2", "20", "" + stop); }

        public byte[] PumpGradOn(bool on) { return DataTrim("0", "21", on ? "1" : "0"); }

        public byte[] PumpGradHold(bool hold) { return DataTrim("0", "22", hold ? "1" : "0"); }

        public byte[] PumpGradPause(bool pause) { return DataTrim("0", "23", pause ? "1" : "0"); }

        public byte[] PumpSetFlow(float flow, bool first) { return DataTrim(first ? "1" : "2", "10", Num(Math.Round(flow, 3))); }

        public byte[] PumpSetMaxPress(float bar) { return DataTrim("0", "11", Num(Math.Round(bar, 1))); }

        public byte[] PumpGetCurrFlow() { return DataTrim("0", "12", ""); }

        public byte[] PumpGetCurrPress() { return DataTrim("0", "13", ""); }

        /// <summary>
        /// 运行时间, hms: 0时 1分 2秒
        /// </summary>
        public byte[] PumpGetRunTime(int hms) { return DataTrim("0", (14 + hms).ToString(), ""); }

        /// <summary>
        /// 梯度点 start 起的 len 个(超出的不发): 每点发点号、时间、百分比、流速; 从0开始时先发点数
        /// </summary>
        public byte[] PumpGradSetTimePercentFlow(List<GradParam> list, int start, int len)
        {
            byte[] bytes = new byte[0];
            if (start == 0) bytes = Util.Append(bytes, DataTrim("0", "44", "" + list.Count));
            for (int i = start; i < start + len && i < list.Count; i++)
            {
                bytes = Util.Append(bytes, DataTrim("0", "40", "" + i));
                bytes = Util.Append(bytes, DataTrim("0", "41", Num(Math.Round(list[i].Time, 2))));
                bytes = Util.Append(bytes, DataTrim("0", "42", Num(Math.Round(list[i].Percent, 1))));
                bytes = Util.Append(bytes, DataTrim("0", "43", Num(Math.Round(list[i].Flow, 3))));
            }
            return bytes;
        }

        public void PumpValidateFlow(float flow)
        {
            if (flow < 0 || flow > 99.999f)
                throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow + "", "0-99.999"));
        }

        public void PumpValidatePressLimit(float minBar, float maxBar)
        {
            if (maxBar < 0 || maxBar > 400 || minBar > maxBar)
                throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", maxBar + " bar", "0-400 bar"));
        }

        /// <summary>
        /// 解析泵回复; 只接收本地址的帧, 收到完整的本地址帧时返回true. flag不参与: 回复按PFC分派
        /// </summary>
        public bool PumpResolve(byte[] datas, string flag)
        {
            bool resolved = false;
            foreach (string[] f in Frames(datas))
            {
                if (f[0] != id) continue;
                resolved = true;
                string value = f[3].Trim();
                string logStr = "";
                switch (f[2])
                {
                    case "01":
                        if (OnPumpResolveGetProductId != null) OnPumpResolveGetProductId(value);
                        logStr = "产品ID为:" + value;
                        break;
                    case "12":
                        if (OnPumpResolveGetCurrFlow != null) OnPumpResolveGetCurrFlow(Parse(value));
                        logStr = "当前流量:" + value;
                        break;
                    case "13":
                        if (OnPumpResolveGetCurrPress != null) OnPumpResolveGetCurrPress(Parse(value));
                        logStr = "当前压力(Bar):" + value;
                        break;
                    case "14":
                    case "15":
                    case "16":
                        if (OnPumpResolveGetCurrRunTime != null) OnPumpResolveGetCurrRunTime(int.Parse(f[2]) - 14, ushort.Parse(value));
                        logStr = "运行时间(" + f[2] + "):" + value;
                        break;
                    default:
                        logStr = "回复PFC=" + f[2];
                        break;
                }
                Log(f, logStr);
            }
            return resolved;
        }
        #endregion

        #region 检测器
        public byte[] DtcrGetProductId() { return DataTrim("0", "01", ""); }

        public byte[] DtcrOpenLamp(bool open) { return DataTrim("0", "34", open ? "1" : "0"); }

        public byte[] DtcrSetWave(int wave1, int wave2) { return DataTrim("0", "30", wave1.ToString("000") + wave2.ToString("000")); }

        public byte[] DtcrGetSetWave() { return DataTrim("0", "30", ""); }

        public byte[] DtcrSetRistTime(float rist) { return DataTrim("0", "31", Num(Math.Round(rist, 1))); }

        public byte[] DtcrSetOutputRange(float outputRange) { return DataTrim("0", "32", Num(Math.Round(outputRange, 4))); }

        public byte[] DtcrGetRistTimeAndOutputRange() { return DataTrim("0", "33", ""); }

        public byte[] DtcrGetLampStatusAndWave() { return DataTrim("0", "35", ""); }

        public byte[] DtcrSetZero() { return DataTrim("0", "36", ""); }

        public byte[] DtcrInitWave() { return DataTrim("0", "37", ""); }

        /// <summary>
        /// Au值发送: 0关 1开
        /// </summary>
        public byte[] DtcrSetAuSendFreq(int on) { return DataTrim("0", "38", "" + on); }

        public void ValidateDtcrWave(int wave)
        {
            if (wave < 190 || wave > 720)
                throw new Exception(Lang.PS("波长:{0} nm 错误，必须{1} nm", wave, "190-720"));
        }

        /// <summary>
        /// 解析检测器回复
        /// </summary>
        public void DtcrResolve(byte[] datas)
        {
            foreach (string[] f in Frames(datas))
            {
                if (f[0] != id) continue;
                string value = f[3].Trim();
                string logStr = "";
                switch (f[2])
                {
                    case "01":
                        if (OnDtcrResolveProductId != null) OnDtcrResolveProductId(value);
                        logStr = "产品ID为:" + value;
                        break;
                    case "30":
                        int w1 = int.Parse(f[3].Substring(0, 3)), w2 = int.Parse(f[3].Substring(3, 3));
                        if (OnDtcrResolveSetWave != null) OnDtcrResolveSetWave(w1, w2);
                        logStr = "设定波长:" + w1 + "," + w2;
                        break;
                    case "31":
                    case "32":
                        // The two values come in separate frames; each frame reports both with the last known other one.
                        if (f[2] == "31") ristTime = Parse(value); else outputRange = Parse(value);
                        if (OnDtcrResolveRistTimeAndOutputRange != null) OnDtcrResolveRistTimeAndOutputRange(ristTime, outputRange);
                        logStr = "时间常数:" + ristTime + " 输出范围:" + outputRange;
                        break;
                    case "35":
                        int status = int.Parse(value.Substring(0, 1));
                        float wave = Parse(value.Substring(1));
                        if (OnDtcrResolveLampStatusAndWave != null) OnDtcrResolveLampStatusAndWave(status, wave);
                        logStr = "灯状态:" + status + " 当前波长:" + wave;
                        break;
                    case "80":
                    case "81":
                        float au = Parse(value);
                        if (OnDtcrResolveAu != null) OnDtcrResolveAu(f[2] == "80" ? 0 : 1, au);
                        logStr = "Au" + (f[2] == "80" ? 1 : 2) + ":" + au;
                        break;
                    case "93":
                        if (OnDtcrResolveError != null) OnDtcrResolveError(value);
                        logStr = "系统故障编号:" + value;
                        break;
                    case "94":
                        int eventNo = int.Parse(value);
                        if (OnDtcrResolveInputEvent != null) OnDtcrResolveInputEvent(eventNo);
                        logStr = "输入事件:" + eventNo;
                        break;
                    default:
                        logStr = "回复PFC=" + f[2];
                        break;
                }
                Log(f, logStr);
            }
        }
        #endregion

        #region 组帧与拆帧
        /// <summary>
        /// 把收到的字节拼成帧, 返回本次完成的帧: {ID, PT, PFC, value}
        /// </summary>
        private List<string[]> Frames(byte[] datas)
        {
            List<string[]> frames = new List<string[]>();
            for (int i = 0; i < datas.Length; i++)
            {
                byte data = datas[i];
                if (data == 0x21) //字符 "!"
                {
                    validBytes.Clear();
                    isStart = true;
                }
                if (!isStart) continue;
                validBytes.Add(data);
                if (data == 0x0A)
                {
                    isStart = false;
                    string s = Encoding.ASCII.GetString(validBytes.ToArray());
                    if (s.Length >= 13)
                        frames.Add(new string[] { s.Substring(1, 2), s.Substring(3, 1), s.Substring(4, 2), s.Substring(6, 6) });
                    else
                        log.Error("解析失败：" + ResolveStr(validBytes.ToArray(), "帧太短"));
                }
            }
            return frames;
        }

        private void Log(string[] f, string logStr)
        {
            string str = ResolveStr("!" + string.Join("", f), logStr);
            log.Debug("解析成功：" + str);
            if (null != OnResolveDataStr) OnResolveDataStr(str);
        }

        private byte[] DataTrim(string PT, string PFC, string value)
        {
            // Values are right-aligned in 6 characters, e.g. flow 2.5 is sent as "   2.5".
            byte[] bytes = Encoding.ASCII.GetBytes("!" + id + PT + PFC + value.PadLeft(6, ' '));
            int sum = 0;
            foreach (byte b in bytes) sum += b;
            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes("" + (sum % 256)));
            return Util.Append(bytes, new byte[] { 0x0A });
        }

        private static string Num(double v) { return v.ToString(CultureInfo.InvariantCulture); }

        private static float Parse(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
        #endregion
    }
}
