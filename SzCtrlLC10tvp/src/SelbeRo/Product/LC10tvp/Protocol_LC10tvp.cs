/*
 * Builds and parses the 10-byte frames exchanged with the LC10tvp detector, pump and worksite.
 * Every command builder goes through DataTrim, which packs a hardware address, a command code and
 * a 32-bit value. The validators check wavelength, flow and pressure ranges before those values
 * are encoded. On the receive side, WorksiteResolve cuts the incoming byte stream into 10-byte
 * frames. WorksiteResolveSmplData turns each frame into two channel samples, and
 * WorksiteResolveData passes them to the OnWorksiteResolveSmplData delegate, which the owner must
 * set or the frames are dropped. The validBytes buffer carries a partial frame from one call to
 * the next.
 */
using log4net;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SelbeRo.Product.LC10tvp
{
    public class Protocol_LC10tvp:Common.Protocol
    {
        /// <summary>
        /// Pressure-unit codes that PumpSetUnit sends with command 53. The integer value itself
        /// goes into the frame, so the numbering must match what the pump expects.
        /// </summary>
        public enum PressUnit 
        {
            Mpa = 0,
            Kfg = 1,
            Bar = 2,
            Psi = 3
        }
        #region 变量和属性
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 解析数据委托代理
        /// </summary>
        public DelegateWorksiteResolveSmplData OnWorksiteResolveSmplData { get; set; }
        #endregion
        #region 构造函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public Protocol_LC10tvp() 
        {
            
        }

        /// <summary>
        /// 生成10字节数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <param name="command">命令参数</param>
        /// <param name="value32">值(4字节)</param>
        /// <returns>返回结果</returns>
        public byte[] DataTrim(byte hwc, byte command, int value32)
        {
            // The third byte of every frame built here is fixed at zero.
            byte reg = 0;
            // BitConverter uses host byte order, which puts the low byte first on little-endian
            // machines; for example, 254 gives FE 00 00 00.
            byte[] vbytes = BitConverter.GetBytes(value32);
            byte[] data = new byte[] { hwc, command, reg };
            data = SzUtil.Util.Append(data, vbytes);
            // Array.Resize fixes the length at 10. It zero-fills a missing tail and truncates any
            // extra bytes, so every outgoing frame is exactly 10 bytes long.
            Array.Resize<byte>(ref data, 10);
            return data;
        }
        /// <summary>
        /// 生成DTCR波长数据
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="wave"></param>
        /// <returns></returns>
        public byte[] DtcrSetWave(byte hwc, int wave)
        {
            // Command 2 carries the wavelength as an integer. Callers truncate fractional
            // wavelengths before this point.
            return DataTrim(hwc, 2, wave);
        }
        /// <summary>
        /// 生成DTCR响应时间数据
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="rist"></param>
        /// <returns></returns>
        public byte[] DtcrSetRistTime(byte hwc, int rist)
        {
            // Command 3 carries the response time as an integer.
            return DataTrim(hwc, 3, rist);
        }
        /// <summary>
        /// 生成DTCR灯开/关数据
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public byte[] DtcrSetLampD(byte hwc, byte cmd)
        {
            // Command 4. The cmd byte widens to int, so the lamp state sits in the lowest value
            // byte and the other value bytes are zero.
            return DataTrim(hwc, 4, cmd);
        }
        /// <summary>
        /// 生成DTCR清除信号漂移数据
        /// </summary>
        /// <returns></returns>
        public byte[] DtcrSetZero(byte hwc)
        {
            // Command 15 is always sent with the fixed value 1.
            return DataTrim(hwc, 15, 1);
        }
        /// <summary>
        /// Dtcr解析采样数据
        /// </summary>
        /// <param name="data">接收数据10字节</param>
        /// <returns>解析结果</returns>
        public SmplData DtcrResolveSmplData(byte[] data)
        {
            // Bytes 1 to 4 are reversed because the float arrives most-significant byte first,
            // while BitConverter.ToSingle reads host order (little-endian on common hosts). The
            // data must hold at least 5 bytes.
            byte[] vbytes = new byte[] { data[4], data[3], data[2], data[1] };
            // The trigger flag is true only when the first byte is exactly 0xE0.
            return new SmplData(data[0] == 0xe0, BitConverter.ToSingle(vbytes, 0));
        }
        /// <summary>
        /// 验证波长
        /// </summary>
        /// <param name="wave"></param>
        public void ValidateDtcrWave(int wave)
        {
            // The check is inclusive: 190 and 720 pass, while 189 and 721 throw.
            if (wave < 190 || wave > 720)
                throw new Exception(Lang.PS("波长:{0} nm 错误，必须{1} nm", wave, "190-720"));
        }
        //////////////泵////////////////////////////
        /// <summary>
        /// 生成PUMP启动/停止数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <param name="start">true启动,flase停止</param>
        /// <returns>返回结果</returns>
        public byte[] PumpSetRun(byte hwc, bool start)
        {
            // Start and stop share command 52, with value 1 or 0. Purge uses the same command with
            // value 2, so sending 0 also ends a purge.
            return start ? DataTrim(hwc, 52, 1) : DataTrim(hwc, 52, 0);
        }
        /// <summary>
        /// 生成PUMP启动注射器数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <returns>返回结果</returns>
        public byte[] PumpSetPurge(byte hwc)
        {
            return DataTrim(hwc, 52, 2);
        }
        /// <summary>
        /// 生成PUMP最小压力数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <param name="press">PSI</param>
        /// <returns>返回结果</returns>
        public byte[] PumpSetMinPress(byte hwc, ushort press)
        {
            // Command 51 sets the minimum. The ushort psi value widens to int, so only the two low
            // value bytes can be non-zero.
            return DataTrim(hwc, 51, press);
        }
        /// <summary>
        /// 生成PUMP最大压力数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <param name="press">PSI</param>
        /// <returns>返回结果</returns>
        public byte[] PumpSetMaxPress(byte hwc, ushort press)
        {
            // Command 50 sets the maximum, using the same psi encoding as the minimum.
            return DataTrim(hwc, 50, press);
        }
        /// <summary>
        /// 生成PUMP流速数据
        /// </summary>
        /// <param name="hwc">硬件地址</param>
        /// <param name="flow">单位:ml/min</param>
        /// <returns>返回结果</returns>
        public byte[] PumpSetFlow(byte hwc, ushort flow)
        {
            // Flow here is the scaled integer (ml/min times 1000).
            ValidatePumpFlow(flow / 1000f);
            // Command 48. Because the check divides the value back by 1000, the largest scaled
            // value accepted is 9999; for example, 1.5 ml/min arrives here as 1500.
            return DataTrim(hwc, 48, flow);
        }
        /// <summary>
        /// SET THE MEASUREMENT UNIT FOR THE PRESSURE VALUE
        /// </summary>
        /// <param name="hwc"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public byte[] PumpSetUnit(byte hwc, PressUnit unit)
        {
            // Command 53 carries the enum's integer code.
            return DataTrim(hwc, 53, (int)unit);
        }
        /// <summary>
        /// 验证压力
        /// </summary>
        /// <param name="minPress"></param>
        /// <param name="maxPress"></param>
        public void ValidatePumpPressLimit(ushort minPress, ushort maxPress)
        {
            // Both checks also fire when min is greater than max, and the minimum check runs
            // first. So min 3000 with max 2000 throws with the minimum-pressure message. The range
            // is 0 to 5400 psi inclusive.
            if (minPress < 0 || minPress > 5400 || minPress > maxPress)
                throw new Exception(
                    Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", minPress + " psi", "0-5400 psi"));
            if (maxPress < 0 || maxPress > 5400 || minPress > maxPress)
                throw new Exception(
                    Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", maxPress + " psi", "0-5400 psi"));
        }
        /// <summary>
        /// 验证流速
        /// </summary>
        /// <param name="flow"></param>
        public void ValidatePumpFlow(float flow)
        {
            // The range is 0 to 9.999 ml/min inclusive; for example, 10 is rejected.
            if (flow < 0 || flow > 9.999)
                throw new Exception(
                        Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow, "0-9.999"));
        }
        ///////////////工位////////////////
        /// <summary>
        /// 生成采样数据
        /// </summary>
        /// <returns>数据</returns>
        public void WorksiteResolve(byte[] datas)
        {
            // Bytes from one call can complete a frame that an earlier call started. Bytes left
            // over after the last full frame wait in validBytes.
            int count = datas.Length;
            for (int i = 0; i < count; i++)
            {
                byte val = datas[i];
                if (validBytes.Count < 10)
                    validBytes.Add(val);
                // Frames are cut purely by byte count, with no header or checksum check, so frame
                // alignment follows the order in which bytes arrive. For example, 25 buffered
                // bytes yield two frames and leave 5 bytes waiting.
                if (validBytes.Count == 10)
                {
                    // The buffer is copied before it is cleared, so the parser gets its own array
                    // and the buffer is empty for the next byte.
                    var frame = validBytes.ToArray();
                    validBytes.Clear();
                    WorksiteResolveData(frame);
                }
            }
        }
        /// <summary>
        /// Holds at most 10 bytes, the partial frame still being collected.
        /// </summary>
        private List<byte> validBytes = new List<byte>();//专门用来正确解析的序列
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="datas"></param>
        private void WorksiteResolveData(byte[] datas)
        {
            // A successful parse is logged only when some sample carries a trigger, so frames
            // without a trigger leave no debug line.
            bool trigger = false;
            string text = "";
            try
            {
                // With no delegate set, the frame is discarded silently.
                if (OnWorksiteResolveSmplData != null)
                {
                    SmplData[] smpl = WorksiteResolveSmplData(datas);
                    int count = smpl.Length;
                    for (int i = 0; i < count; i++)
                    {
                        if (smpl[i].Trigger)
                        {
                            trigger = true;
                            break;
                        }
                    }
                    // Keeps the handler's returned text for the debug or error log line.
                    text += OnWorksiteResolveSmplData(smpl);
                }
                if (trigger)
                    log.Debug("解析成功：" + ResolveStr(datas, text));
            }
            catch (Exception er)
            {
                // Exceptions from parsing or from the handler stop here and are logged. Because
                // they don't propagate, the framing loop in WorksiteResolve goes on with the next
                // frame.
                log.Error("解析失败：" + ResolveStr(datas, text) + "[" + er.Message + "]");
                log.Error(er.StackTrace);
            }
        }

        /// <summary>
        /// 生成工位信号数据
        /// </summary>
        /// <param name="data">接收数据</param>
        /// <returns>解析结果</returns>
        public SmplData[] WorksiteResolveSmplData(byte[] data)
        {
            // Each frame yields two samples, one per channel. The data must hold at least 7 bytes.
            SmplData[] smpl = new SmplData[2]; ;
            float mV = 0.00029802325f;
            // Moving byte 0 to the top and shifting right arithmetically by 8 sign-extends it, so
            // bytes 0 to 2 form a signed 24-bit most-significant-first count. For example, 00 01
            // 00 gives 256 and FF FF FF gives -1.
            int vol = (data[0] << 24) >> 8;
            vol += (data[1] << 8);
            vol += data[2];
            // The signed count times the mV factor is the value stored in the sample.
            float data12 = Convert.ToSingle(vol * mV);

            // Channel 2's count is decoded the same way from bytes 3 to 5.
            vol = (data[3] << 24) >> 8;
            vol += (data[4] << 8);
            vol += data[5];
            float data34 = Convert.ToSingle(vol * mV);

            // Bit 0 of byte 6 flags channel 1 and bit 1 flags channel 2; bytes 7 to 9 are not
            // read.
            bool trigger1 = (data[6] & 0x01) != 0;
            bool trigger2 = (data[6] & 0x02) != 0;

            smpl[0] = new SmplData(trigger1, data12);
            smpl[1] = new SmplData(trigger2, data34);

            return smpl;
        }
        #endregion
    }


    /// <summary>
    /// 委托,工位解析采样数据
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public delegate string DelegateWorksiteResolveSmplData(SmplData[] bean);

    /// <summary>
    /// 采样数据
    /// </summary>
    public class SmplData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="trigger"></param>
        /// <param name="data"></param>
        public SmplData(bool trigger, float data)
        {
            Trigger = trigger;
            Data = data;
        }
        /// <summary>
        /// 采样到数据触发，开始积分
        /// </summary>
        public bool Trigger { get; set; }
        /// <summary>
        /// 采样数据(电压 V)
        /// </summary>
        public float Data { get; set; }
    }
}
