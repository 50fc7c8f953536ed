/*
 * Builds command frames for the LC501 pump and decodes the detector's sample stream. Each pump
 * command is a 10-byte frame with two check bytes, and the PumpSet* methods pick the command code
 * and value. Incoming bytes go to DtcrResolve, which keeps partial-frame state in fields across
 * calls and assembles 4-byte frames. Each frame goes to DtcrResolveSmplData and then
 * OnResolveSmplData, and the combined result is logged. The Validate* methods check values in the
 * units the device takes before callers build commands.
 */
using System;
using System.Linq;
using System.Text;
using log4net;
using SzUtil;

namespace SzCtrlLC501
{
    public delegate string DelegateResolveSmplData(SmplData data);

    public class Protocol_LC501 : SelbeRo.Common.Protocol
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private bool isStart = false;
        private int receivedNum = 0;
        private byte[] validDatas = new byte[4];

        public DelegateResolveSmplData OnResolveSmplData { get; set; }

        public Protocol_LC501()
            : base()
        {
        }

        private byte[] DataTrimPump(byte hwc, byte cmd, byte wr, uint value)
        {
            // Zero gives four zero bytes; otherwise the uint is written most significant byte
            // first on a little-endian host, e.g. 1500 becomes 00 00 05 DC.
            byte[] vals = value == 0 ? new byte[4] : Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();

            byte[] datas = new byte[] { 0x28 };
            datas = Util.Append(datas, new byte[] { cmd, wr });
            datas = Util.Append(datas, vals);

            // The frame is 0x28, cmd, wr and four value bytes, then a byte sum of those seven
            // bytes (wrapping at 256), their XOR, and 0x29.
            byte val1 = 0;
            foreach (byte aByte in datas)
                val1 += aByte;

            byte val2 = 0;
            foreach (byte aByte in datas)
                val2 ^= aByte;

            datas = Util.Append(datas, new byte[] { val1, val2, 0x29 });
            return datas;
        }

        public byte[] PumpSetMinPress(byte hwc, uint press)
        {
            return DataTrimPump(hwc, 0x04, 0, press);
        }

        public byte[] PumpSetMaxPress(byte hwc, uint press)
        {
            return DataTrimPump(hwc, 0x03, 0, press);
        }

        public byte[] PumpSetRun(byte hwc, bool start)
        {
            return DataTrimPump(hwc, start ? (byte)0x07 : (byte)0x06, 0, 0);
        }

        public byte[] PumpSetPurge(byte hwc)
        {
            return DataTrimPump(hwc, 0x05, 0, 0);
        }

        public byte[] PumpSetFlow(byte hwc, float flow)
        {
            // Flow in ml/min goes out in thousandths, truncated: 1.5 becomes 1500.
            uint val = (uint)(flow * 1000);
            return DataTrimPump(hwc, 0x08, 0, val);
        }

        public void ValidatePumpPressLimit(float minPress, float maxPress, PressUnit unit)
        {
            float minVal = Util.ConvertPressUnit(minPress, unit, PressUnit.Psi);
            float maxVal = Util.ConvertPressUnit(maxPress, unit, PressUnit.Psi);
            // Limits are checked in Psi against 0–5400, but min > max is compared in the caller's
            // unit; that case fails both checks, and the minimum error is raised first.
            if (minVal < 0 || minVal > 5400 || minPress > maxPress)
                throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", minVal + " " + unit, "0-5400 Psi"));
            if (maxVal < 0 || maxVal > 5400 || minPress > maxPress)
                throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", maxVal + " " + unit, "0-5400 Psi"));
        }

        public void ValidatePumpFlow(float flow)
        {
            // The maximum flow comes from the lc501_pump_flow_max INI value, with 9.9 passed as
            // the default; 0 and the maximum itself are allowed.
            float val = (float)Util.ConvertParseValue(SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("lc501_pump_flow_max"), 9.9f, typeof(float));
            if (flow < 0 || flow > val)
                throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow, "0-" + val));
        }

        //分解数据并触发分解数据处理，不会在同次数据接受时交差处理数据
        public void DtcrResolve(byte[] datas)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                byte val = datas[i];
                ++receivedNum;
                // 0xC0 or 0xE0 starts a frame and restarts one already in progress; bytes before
                // any start byte are dropped.
                if (val == 0xC0 || val == 0xE0)
                {
                    validDatas = new byte[4];
                    receivedNum = 1;
                    isStart = true;
                }
                if (isStart)
                {
                    validDatas[receivedNum - 1] = val;
                    // State lives in fields, so a frame split across two reads completes on the
                    // second call.
                    if (receivedNum == 4)
                    {
                        isStart = false;
                        DtcrResolveDatas(validDatas);
                    }
                }
            }
        }

        private void DtcrResolveDatas(byte[] datas)
        {
            bool isSuccess = true;
            string strLog = "";
            try
            {
                if (OnResolveSmplData != null)
                {
                    SmplData data = DtcrResolveSmplData(datas);
                    strLog += OnResolveSmplData(data);
                }
                if (isSuccess)
                    log.Debug("解析成功：" + ResolveStr(datas, strLog));
            }
            catch (Exception e)
            {
                log.Error("解析失败：" + ResolveStr(datas, strLog) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        public SmplData DtcrResolveSmplData(byte[] datas)
        {
            if (datas.Length != 4)
                return null;
            bool trigger = datas[0] == 0xE0;
            // Bytes 1–3 are joined in 7-bit steps, e.g. 00 00 01 gives 1, which scales to 0.00284.
            long val1 = (datas[1] << 14) + (datas[2] << 7) + datas[3];
            if ((val1 & (1 << 19)) > 0)//符号位是19
            {
                // Bit 19 set means negative: OR-ing 0xFFF80000 sign-extends, so 3F 7F 7F gives
                // 0xFFFFFFFF, int -1, and -0.00284.
                val1 |= 0xFFF80000L;
            }

            float data = (int)val1 * 0.00284f;
            SmplData smpdata = new SmplData(trigger, data);
            return smpdata;
        }
    }
}
