/*
 * Builds the byte frames sent to an LC10tv2.10 pump and detector, and splits the detector's
 * incoming byte stream into frames that it decodes. Pump frames have a fixed 10-byte layout with
 * an XOR checksum. Detector frames are a command byte plus a payload, resized to a length fixed
 * per command. Incoming bytes go through DtcrResolve, which keeps partial-frame state in instance
 * fields between calls, so each byte stream needs its own instance. Each complete frame goes to
 * DtcrResolveData, which picks a parser by its first byte, passes the result to the matching
 * delegate and logs the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Reflection;

using log4net;
using log4net.Config;
using log4net.Repository;

using SelbeRo;
using SelbeRo.Common;

using SzUtil;

namespace SzCtrlLC10tv2_10
{
    /// <summary>
    /// LC10tv2.10 通讯协议 检测器、泵
    /// </summary>
    public class Protocol_LC10tv2_10 : Protocol
    {
        #region 属性 -- hostOnDtcrResolveSmplData
        /// <summary>
        /// 委托 
        /// </summary>
        public DelegateDtcrResolveSmplData OnDtcrResolveSmplData { get; set; }
        #endregion

        #region 属性 -- OnDtcrResolveWave
        /// <summary>
        /// 委托 
        /// </summary>
        public DelegateDtcrResolveWave OnDtcrResolveWave { get; set; }
        #endregion

        #region 属性 -- OnDtcrResolveWaveScan
        /// <summary>
        /// 委托
        /// </summary>
        public DelegateDtcrResolveWaveScan OnDtcrResolveWaveScan { get; set; }
        #endregion

        #region 字段 -- validBytes 临时变量
        /// <summary>
        /// 临时变量，用于接收完整的帧数据
        /// </summary>
        private List<byte> validBytes = new List<byte>();
        /// <summary>
        /// 临时变量，用于标识接收数据是否开始
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// 临时变量，用于标识接收数据是否结束
        /// </summary>
        private bool isEnd = false;
        /// <summary>
        /// 临时变量，用于标识接收数据起始和结束
        /// </summary>
        private int dataLen = 0;
        /// <summary>
        /// 是否记录信号日志
        /// </summary>
        private bool logSignal = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Protocol_LC10tv2_10()
        {
            // The "log_signal" INI value turns on logging of sample frames (0xc0/0xe0); any value
            // other than "true" in any letter case, including null, leaves it off.
            string val = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("log_signal");
            logSignal = (val != null && val.ToLower().Equals("true"));
        }
        #endregion

        #region 方法 -- 数据处理相关
        /// <summary>
        /// byte[]数据头尾处理 泵
        /// </summary>
        /// <param name="hwc">硬件</param>
        /// <param name="cmd">命令</param>
        /// <param name="wr">读写</param>
        /// <param name="value">数据，4字节</param>
        /// <returns></returns>
        private byte[] DataTrimPump(byte hwc, byte cmd, byte wr, byte[] value)
        {
            //组装算法, 头尾含有起始停止
            byte[] newValue = new byte[] {
                0x28,       //起始
                hwc,        //硬件
                cmd,        //命令
                wr,         //读写
            };
            //追加实测数据
            newValue = Util.Append(newValue, value);
            //校验
            byte crc = GetCRC(newValue, 0, 7);

            // The checksum covers the first seven bytes: 0x28, hwc, cmd, wr and the first three
            // value bytes. Appending it and the stop byte 0x29 gives a 10-byte frame when value
            // has 4 bytes; a value shorter than 3 bytes makes GetCRC index past the end.
            newValue = Util.Append(newValue, new byte[] { crc, 0x29 });
            return newValue;
        }

        /// <summary>
        /// byte[]数据头尾处理 检测器
        /// </summary>
        /// <param name="btaInput"></param>
        /// <returns></returns>
        private byte[] DataTrimDtcr(byte hwc, byte cmd, byte[] value, int size)
        {
            // Detector frames begin with the command byte itself; hwc does not appear in the
            // bytes.
            byte[] newValue = new byte[] {
                cmd,       //命令
            };
            //追加实测数据
            newValue = Util.Append(newValue, value);
            // Array.Resize pads with zero bytes or truncates to size. For example, DtcrSetWave's 1
            // + 4 bytes become 10 bytes with five trailing zeros.
            Array.Resize(ref newValue, size);
            return newValue;
        }

        /// <summary>
        /// 校验
        /// 亦或异或
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="begin"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private byte GetCRC(byte[] buffer, int begin, int length)
        {
            // XOR-folds buffer[begin] through buffer[begin + length - 1]; with length 0 the result
            // is 0.
            byte crc = 0;
            for (int i = begin; i < (length + begin); i++)
            {
                crc ^= buffer[i];
            }
            return (byte)(crc & 0xFF);
        }
        #endregion

        #region 方法 -- Dtcr 协议组装
        /// <summary>
        /// 协议组装 检测器 设置波长
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="wave">波长</param>
        /// <returns></returns>
        public byte[] DtcrSetWave(byte hwc, float wave)
        {
            // BitConverter gives the float's four IEEE 754 bytes in host order; reversing them
            // gives big-endian on a little-endian host. The resize to 4 leaves the array as it is.
            byte[] bWave = BitConverter.GetBytes(wave);
            Array.Resize(ref bWave, 4);
            Array.Reverse(bWave, 0, bWave.Length);
            // Frame is 0xF4, the four wavelength bytes, then five zero bytes.
            return DataTrimDtcr(hwc, 0xF4, bWave, 10);
        }

        /// <summary>
        /// 获取波长
        /// </summary>
        /// <param name="hwc"></param>
        /// <returns></returns>
        public byte[] DtcrGetWave(byte hwc)
        {
            // Query frame is two bytes: 0xF2 followed by one zero.
            return DataTrimDtcr(hwc, 0xF2, new byte[] { }, 2);
        }
        
        /// <summary>
        /// 设置LampD
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="cmd">1：开；0：关</param>
        /// <returns></returns>
        public byte[] DtcrSetLampD(byte hwc, byte cmd)
        {
            // Payload is two 4-byte big-endian integers, 1 then the on/off flag; any cmd other
            // than 1 sends 0.
            byte[] bLampD = new byte[] { 0x00, 0x00, 0x00, 0x01 };
            byte[] bCmd = new byte[] { 0x00, 0x00, 0x00, cmd == 0x01 ? (byte)1 : (byte)0 };
            byte[] value = Util.Append(bLampD, bCmd);
            return DataTrimDtcr(hwc, 0xF6, value, 10);
        }

        /// <summary>
        /// 设置非样品
        /// </summary>
        /// <param name="hwc"></param>
        /// <returns></returns>
        public byte[] DtcrSetZero(byte hwc)
        {
            // Size 1 keeps only the 0xF5 command byte.
            return DataTrimDtcr(hwc, 0xF5, new byte[] { }, 1);
        }
        
        //6-11 扫描波长命令
        //样品:0x00; 空白:0x01
        //起始波长，结束波长，步长

        /// <summary>
        /// 设置扫描波长
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="start">样品还是空白</param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public byte[] DtcrSetScanBlank(byte hwc, bool start, float begin, float end, float step)
        {
            // true maps to 0x00 and false to 0x01.
            byte bStart = start ? (byte)0x00 : (byte)0x01;
            byte[] bBegin = BitConverter.GetBytes(begin);
            Array.Resize(ref bBegin, 4);
            Array.Reverse(bBegin, 0, bBegin.Length);
            byte[] bEnd = BitConverter.GetBytes(end);
            Array.Resize(ref bEnd, 4);
            Array.Reverse(bEnd, 0, bEnd.Length);
            byte[] bStep = BitConverter.GetBytes(step);
            Array.Resize(ref bStep, 4);
            Array.Reverse(bStep, 0, bStep.Length);
            // Payload is 1 flag byte plus three big-endian floats, 13 bytes in all. With the
            // command byte that makes exactly 14, so the resize adds no padding.
            byte[] value = Util.Append(new byte[] { bStart }, bBegin);
            value = Util.Append(value, bEnd);
            value = Util.Append(value, bStep);

            return DataTrimDtcr(hwc, 0xF8, value, 14);
        }

        /// <summary>
        /// 设置扫描波长
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="mau"></param>
        /// <param name="start">开始、停止</param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public byte[] DtcrSetScanWave(byte hwc, bool mau, bool start, float begin, float end, float step)
        {
            byte bStart = start ? (byte)0x00 : (byte)0x01;
            byte[] bBegin = BitConverter.GetBytes(begin);
            Array.Resize(ref bBegin, 4);
            Array.Reverse(bBegin, 0, bBegin.Length);
            byte[] bEnd = BitConverter.GetBytes(end);
            Array.Resize(ref bEnd, 4);
            Array.Reverse(bEnd, 0, bEnd.Length);
            byte[] bStep = BitConverter.GetBytes(step);
            Array.Resize(ref bStep, 4);
            Array.Reverse(bStep, 0, bStep.Length);
            byte[] value = Util.Append(new byte[] { bStart }, bBegin);
            value = Util.Append(value, bEnd);
            value = Util.Append(value, bStep);

            // mau picks 0xF8 or 0xF0. DtcrResolve reads the reply to both as a 9-byte frame.
            return DataTrimDtcr(hwc, mau ? (byte)0xF8 : (byte)0xF0, value, 14);
        }
        
        #endregion

        #region 方法 -- Dtcr 协议解析
        /// <summary>
        /// 协议解析 检测器
        /// </summary>
        public SmplData DtcrResolveSmplData(byte[] datas)
        {
            // Bit 7 of byte 1 is the sign. The remaining 23 bits of bytes 1–3 form a big-endian
            // magnitude in thousandths.
            int sign = 1;
            if ((datas[1] & 0x80) > 0)
            {
                sign = -1;
            }
            // Example: bytes 0x80 0x01 0xF4 give magnitude 0x0001F4 = 500, which becomes 0.5,
            // negated to -0.5.
            float r = ((datas[1] & 0x7f) * 0x10000) + (datas[2] * 0x100) + (datas[3]);
            r /= 1000;
            float data = r * sign;
            // Trigger is true only for frames starting with 0xe0; 0xc0 frames give false.
            return new SmplData(datas[0] == 0xe0, data);
        }

        /// <summary>
        /// 协议解析，波长设置
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public float DtcrResolveWave(byte[] datas)
        {
            // Bytes 1–4 hold a big-endian float; reversing them gives host order on a
            // little-endian host. The rest of the 10-byte frame is ignored.
            byte[] bWave = Util.Sub(datas, 1, 4);
            Array.Reverse(bWave, 0, bWave.Length);
            float wave = BitConverter.ToSingle(bWave, 0);
            return wave;
        }

        /// <summary>
        /// 协议解析，扫描
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public float[] DtcrResolveWaveScan(byte[] datas)
        {
            // Bytes 1–4 and 5–8 of the 9-byte frame are the start and end wavelengths, each a
            // big-endian float.
            byte[] bStart = Util.Sub(datas, 1, 4);
            byte[] bEnd = Util.Sub(datas, 5, 4);
            Array.Reverse(bStart, 0, bStart.Length);
            Array.Reverse(bEnd, 0, bEnd.Length);
            float start = BitConverter.ToSingle(bStart, 0);
            float end = BitConverter.ToSingle(bEnd, 0);
            return new float[] { start, end };
        }

        /// <summary>
        /// 协议解析 检测器
        /// 
        /// </summary>
        /// <param name="datas"></param>
        /// 
        /// <returns>返回</returns>
        public void DtcrResolve(byte[] datas)
        {
            // Handles one byte at a time. A frame split across calls completes on a later call
            // because validBytes, isStart and dataLen are fields.
            for (int i = 0; i < datas.Length; i++)
            {
                // A frame can start only when nothing is buffered. Header values met inside a
                // frame are kept as data, and bytes arriving before any header are dropped.
                if ((datas[i] == 0xc0 || datas[i] == 0xe0 || datas[i] == 0xf0 || datas[i] == 0xf8 || datas[i] == 0xf2) && validBytes.Count == 0)
                {
                    switch (datas[i])
                    {
                        // dataLen counts the header byte: sample frames are 1 + 3 bytes, scan
                        // replies 1 + 8, wavelength replies 1 + 9.
                        case 0xc0:
                        case 0xe0:
                            dataLen = 4;
                            break;
                        case 0xf0:
                        case 0xf8:
                            dataLen = 9;
                            break;
                        case 0xf2:
                            dataLen = 10;
                            break;
                        default:
                            dataLen = 3;
                            break;
                    }
                    isStart = true;
                }
                if (isStart)
                {
                    // Example: 0xe0 sets dataLen to 4, so this byte and the next three are
                    // buffered, and the fourth sets isEnd.
                    if (validBytes.Count < dataLen) { validBytes.Add(datas[i]); }
                    if (validBytes.Count >= dataLen) { isEnd = true; }
                }
                if (isEnd)
                {
                    // The frame is copied and the state reset before dispatch, so the next byte
                    // can start a new frame. Clear would otherwise empty the list the parser
                    // reads.
                    byte[] bs = validBytes.ToArray();

                    isStart = false;
                    isEnd = false;
                    validBytes.Clear();
                    DtcrResolveData(bs);
                }
            }
        }

        /// <summary>
        /// 确定数据类型，并解析数据
        /// </summary>
        /// <param name="tmp"></param>
        private void DtcrResolveData(byte[] datas)
        {
            // logData stays true except for sample frames, which follow logSignal. data gathers
            // the string each delegate returns, for the log line.
            bool logData = true;
            string data = "";
            try
            {
                // With no delegate assigned, the frame is not parsed, but it is still logged with
                // empty data.
                switch (datas[0])
                {
                    case 0xc0:
                    case 0xe0:
                        logData = logSignal;
                        if (OnDtcrResolveSmplData != null) data += OnDtcrResolveSmplData(DtcrResolveSmplData(datas));
                        break;
                    case 0xf2:
                        if (OnDtcrResolveWave != null) data += OnDtcrResolveWave(DtcrResolveWave(datas));
                        break;
                    case 0xf0:
                    case 0xf8:
                        if (OnDtcrResolveWaveScan != null) data += OnDtcrResolveWaveScan(DtcrResolveWaveScan(datas));
                        break;
                }
                // Exceptions from a parser or a delegate are caught and logged here, so
                // DtcrResolve goes on with the next byte.
                if (logData) log.Debug("解析成功：" + ResolveStr(datas, data));
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(datas, data) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
        #endregion

        #region 方法 -- Dtcr 验证数据
        /// <summary>
        /// Accepts 190 to 690 inclusive; anything else throws with a localized message.
        /// </summary>
        public void ValidateDtcrWave(int wave)
        {
            if (wave < 190 || wave > 690) throw new Exception(Lang.PS("波长:{0}错误,必须{1}", wave + " nm", "190-690 nm"));
        }
        #endregion

        #region 方法 -- Pump 协议组装
        /// <summary>
        /// 协议组装 泵 启动、停止
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="start">启动、停止</param>
        /// <returns></returns>
        public byte[] PumpSetRun(byte hwc, bool start)
        {
            // Start sends 1 in the first value byte; stop sends four zeros. wr is 0x00 for every
            // pump command here.
            return DataTrimPump(hwc, 0x20, 0x00, start ? new byte[] { 0x01, 0x00, 0x00, 0x00 } : new byte[4]);
        }

        /// <summary>
        /// 协议组装 泵 冲洗
        /// </summary>
        /// <param name="hwc"></param>
        /// <returns></returns>
        public byte[] PumpSetPurge(byte hwc)
        {
            // Purge command 0x34 carries the value 2 in the first byte.
            return DataTrimPump(hwc, 0x34, 0x00, new byte[] { 0x02, 0x00, 0x00, 0x00 });
        }

        /// <summary>
        /// 协议组装 泵 最小压力
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="press">压力</param>
        /// <returns></returns>
        public byte[] PumpSetMinPress(byte hwc, ushort press)
        {
            // Pressure goes low byte first. Example: 300 = 0x012C is sent as 0x2C 0x01 0x00 0x00.
            return DataTrimPump(hwc, 0x33, 0x00, new byte[] { (byte)press, (byte)(press >> 8), 0x00, 0x00 });
        }

        /// <summary>
        /// 协议组装 泵 最大压力
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="press">压力</param>
        /// <returns></returns>
        public byte[] PumpSetMaxPress(byte hwc, ushort press)
        {
            // Same little-endian encoding as the minimum-pressure command, under command 0x32.
            return DataTrimPump(hwc, 0x32, 0x00, new byte[] { (byte)press, (byte)(press >> 8), 0x00, 0x00 });
        }

        /// <summary>
        /// 协议组装 泵 流速
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="flow">流速</param>
        /// <returns></returns>
        public byte[] PumpSetFlow(byte hwc, float flow)
        {
            // Validation runs first, so an out-of-range flow throws before any frame is built.
            ValidatePumpFlow(flow);
            byte[] bFlow = BitConverter.GetBytes(flow);
            // Unlike the pressure values, the flow float is sent with its bytes reversed, which is
            // big-endian on a little-endian host.
            byte[] value = new byte[] { bFlow[3], bFlow[2], bFlow[1], bFlow[0] };
            return DataTrimPump(hwc, 0x21, 0x00, value);
        }

        /// <summary>
        /// 协议组装 泵 压力单位
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="pressUnit">压力单位</param>
        /// <returns></returns>
        public byte[] PumpSetUnit(byte hwc, PressUnit pressUnit)
        {
            // Codes are Mpa 0, Kgf 1, Bar 2, Psi 3; any other enum value keeps 0.
            int unit = 0;
            switch (pressUnit)
            {
                case PressUnit.Mpa:
                    unit = 0;
                    break;
                case PressUnit.Kgf:
                    unit = 1;
                    break;
                case PressUnit.Bar:
                    unit = 2;
                    break;
                case PressUnit.Psi:
                    unit = 3;
                    break;
            }
            // BitConverter gives the int in host order, which is {unit, 0, 0, 0} on a
            // little-endian host.
            byte[] value = BitConverter.GetBytes(unit);
            return DataTrimPump(hwc, 0x35, 0x00, value);
        }
        #endregion

        #region 方法 -- Pump 验证数据
        public void ValidatePumpPressLimit(float minPress, float maxPress, PressUnit unit)
        {
            // Both limits are converted to Mpa and checked against 0–40 inclusive. The min/max
            // order is compared in the caller's unit. When min exceeds max, the first check throws
            // first.
            float min = Util.ConvertPressUnit(minPress, unit, PressUnit.Mpa);
            float max = Util.ConvertPressUnit(maxPress, unit, PressUnit.Mpa);
            if (min < 0 || min > 40 || minPress > maxPress) throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", min + " " + unit, "0-40 Mpa"));
            if (max < 0 || max > 40 || minPress > maxPress) throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", max + " " + unit, "0-40 Mpa"));
        }

        public virtual void ValidatePumpFlow(float flow)
        {
            // The ceiling defaults to 9.9 ml/min and is replaced by the "lc10tv2.10_pump_flow_max"
            // INI value when a config manager exists. Flow must lie between 0 and the ceiling
            // inclusive.
            float maxFlow = 9.9f;
            if (SelbeRo.SysConfig.ConfigManage != null) maxFlow = (float)Util.ConvertParseValue(SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("lc10tv2.10_pump_flow_max"), 9.9f, typeof(float));
            if (flow < 0 || flow > maxFlow) throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow.ToString(), "0-" + maxFlow));
        }
        #endregion

        /// <summary>
        /// One static log4net logger shared by every instance of the class.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

    #region SmplData
    /// <summary>
    /// 信号数据
    /// </summary>
    public class SmplData
    {
        /// <summary>
        /// Holds one decoded sample: trigger is true when the frame header was 0xe0, and data is
        /// the signed value in units after dividing by 1000.
        /// </summary>
        public SmplData(bool trigger, float data)
        {
            Trigger = trigger;
            Data = data;
        }

        /// <summary>
        /// 是否是触发信号
        /// </summary>
        public bool Trigger { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public float Data { get; set; }
    }
    #endregion
}
