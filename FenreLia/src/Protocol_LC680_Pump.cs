/*
 * Builds command frames for a pump and decodes the pump's replies into typed callbacks. Each Pump*
 * builder returns a ready-to-send frame from DataTrim: 0x28, total length, command, 0x81 for a
 * read or 0x80 for a write, payload, XOR checksum, 0x29. Incoming bytes go to Resolve, which keeps
 * a partial frame in validBytes, start and len between calls and hands each complete frame to
 * PumpResolveData. That method checks the checksum, reports errors or acknowledgements, decodes
 * values by command code and passes a text summary to OnResolveDataStr. The Validate methods check
 * user values before encoding.
 */
using log4net;
using SelbeRo.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using SzUtil;

namespace FenreLia
{
    public class Protocol_LC680_Pump : Protocol
    {
        /// <summary>
        /// Each callback is optional; PumpResolveData checks it for null and calls it only when a
        /// reply with the matching command code arrives.
        /// </summary>
        public DelegatePumpResolveMachineId OnPumpResolveMachineId { set; get; }
        public DelegatePumpResolveSoftId OnPumpResolveSoftId { set; get; }
        public DelegatePumpResolveHardId OnPumpResolveHardId { set; get; }
        public DelegatePumpResolveSnId OnPumpResolveSnId { set; get; }
        public DelegatePumpResolveOpTime OnPumpResolveOpTime { set; get; }
        public DelegatePumpResolveSwCnt OnPumpResolveSwCnt { set; get; }
      
       
        public DelegatePumpResolveFlow OnPumpResolveFlow { set; get; }
        public DelegatePumpResolvePressKpa OnPumpResolvePressKpa { set; get; }
        public DelegatePumpResolveUnit OnPumpResolveUnit { set; get; }
        public DelegatePumpResolveLowGrad OnPumpResolveLowGrad { set; get; }

       

        /// <summary>
        /// OnPumpResolveError receives the command code and a text for the error code.
        /// OnPumpResolveOk fires for every reply that is not an error, including write
        /// acknowledgements, and it fires before any value callback.
        /// </summary>
        public DelegatePumpResolveError OnPumpResolveError { set; get; }
        public DelegatePumpResolveOk OnPumpResolveOk { set; get; }

        public Protocol_LC680_Pump() : base()
        {
        }

        /// <summary>
        /// Bytes of the frame being collected. They are kept across Resolve calls, so a frame split
        /// over several reads is joined.
        /// </summary>
        private List<byte> validBytes = new List<byte>();

        /// <summary>
        /// start is true while inside a frame; len is set from the frame's length byte once at
        /// least two bytes are held.
        /// </summary>
        private bool start = false;
        private int len = 0;

        /// <summary>
        /// Returns true if at least one complete frame was dispatched; bytes after a frame in this
        /// buffer are read on. A 0x29 byte only closes the frame when the count equals the length
        /// byte, so 0x29 inside a payload is kept.
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
            bool result = false;
            for (var i = 0; i < datas.Length; i++)
            {
                var b = datas[i];
                // A 0x28 opens a frame only when no frame is open; inside a frame it is kept as
                // ordinary data.
                if (b == 0x28 && start == false)
                {
                    start = true;
                    validBytes.Clear();
                }

                if (start == true)
                {
                    validBytes.Add(b);
                    if (validBytes.Count >= 2)
                    {
                        // The second byte is the frame's total length, counted from 0x28 through
                        // 0x29, which is the same value DataTrim writes.
                        len = validBytes[1];
                    }
                    // Example: for a frame of length 7, such as 28 07 20 81 04 8A 29, dispatch
                    // happens at the seventh byte, where 0x29 arrives and the count equals 7.
                    if (b == 0x29 && len == validBytes.Count)
                    {
                        start = false;
                        PumpResolveData(validBytes.ToArray());
                        result = true;
                    }
                    // Once the count reaches the length, the frame is closed whether or not it was
                    // dispatched. A frame whose byte at that position is not 0x29 is dropped, and
                    // a length byte of 0, 1 or 2 drops the frame at its second byte.
                    if (validBytes.Count >= 2 && validBytes.Count >= len)
                    {
                        start = false;
                        // This applies only to a dropped frame: a 0x28 at the closing position is
                        // taken as the start of the next frame.
                        if (b == 0x28)
                        {
                            start = true;
                            validBytes.Clear();
                            validBytes.Add(b);
                        }
                    }
                }
            }
            return result;
        }

        #region control
        /// <summary>
        /// Read requests carry one payload byte holding the expected reply value length, taken from
        /// the size of the dummy array passed in; for example, PumpGetHardId asks for 2 bytes.
        /// </summary>
        public byte[] PumpGetMachineId()
        {
            return DataTrim(0x00, true, new byte[1]);
        }
        public byte[] PumpGetSoftId()
        {
            return DataTrim(0x01, true, new byte[1]);
        }
        public byte[] PumpGetHardId()
        {
            return DataTrim(0x02, true, new byte[2]);
        }
        public byte[] PumpGetSnId()
        {
            return DataTrim(0x04, true, new byte[4]);
        }
        public byte[] PumpGetOpTime()
        {
            return DataTrim(0x08, true, new byte[4]);
        }

        public byte[] PumpGetSwCnt()
        {
            return DataTrim(0x14, true, new byte[4]);
        }

    
      

        public byte[] PumpGetFlow()
        {
            return DataTrim(0x20, true, new byte[4]);
        }

        /// <summary>
        /// The float is sent as its 4 bytes in BitConverter order, the same order in which the 0x20
        /// reply is decoded by BitConverter.ToSingle.
        /// </summary>
        public byte[] PumpSetFlow(float flow)
        {
            byte[] bs = BitConverter.GetBytes(flow);
            byte[] data = new byte[4] { bs[0], bs[1], bs[2], bs[3] };
            return DataTrim(0x20, false, data);
        }
        public byte[] PumpSetFlowComp(float comp)
        {
            byte[] bs = BitConverter.GetBytes(comp);
            byte[] data = new byte[4] { bs[0], bs[1], bs[2], bs[3] };
            return DataTrim(0x24, false, data);
        }
  
        public byte[] PumpGetPressKpa()
        {
            //压力值1kpa=0.001MPa
            return DataTrim(0x28, true, new byte[4]);
        }

        /// <summary>
        /// The value goes low byte first, padded to 4 bytes; for example, 300 kPa is 0x012C and is
        /// sent as 2C 01 00 00.
        /// </summary>
        public byte[] PumpSetPressMaxKpa(ushort press)
        {
            return DataTrim(0x30, false, new byte[] { (byte)press, (byte)(press >> 8), 0, 0 });
        }

        public byte[] PumpSetPressMinKpa(ushort press)
        {
            return DataTrim(0x34, false, new byte[] { (byte)press, (byte)(press >> 8), 0, 0 });
        }
        public byte[] PumpSetPumpState(byte ope)
        {
            return DataTrim(0x38, false, new byte[] { ope });
        }
        /// <summary>
        /// Only the low 8 bits of min are sent, so values above 255 wrap; ValidatePumpPurgeTime
        /// limits input to 1-50.
        /// </summary>
        public byte[] PumpSetPurgeTime(uint min)
        {
            return DataTrim(0x42, false, new byte[] { (byte)min });
        }

        public byte[] PumpSetPurgeFlow(float flow)
        {
            //5 ml/min 先乘10  再修正 
            byte[] value = new byte[] { (byte)Math.Round(flow * 10) };
            // The flow is sent in tenths of ml/min in one byte. For example, 5 ml/min becomes 50,
            // and the 0.1-10 range accepted by ValidatePumpPurgeFlow maps to 1-100.
            return DataTrim(0x43, false, value);
        }


        public byte[] PumpSetComMode(byte mode)
        {
            return DataTrim(0x51, false, new byte[] { mode });
        }
        public byte[] PumpGetUnit()
        {
            return DataTrim(0x54, true, new byte[1]);
        }
        /// <summary>
        /// Command 0x54 is both read and written; the unit codes match the ones PumpResolveData
        /// decodes (0 Mpa, 1 Kpa, 2 Psi, 3 Bar, 4 Mmhg).
        /// </summary>
        public byte[] PumpSetUnit(byte unit)
        {
            return DataTrim(0x54, false, new byte[] { unit });
        }

        public byte[] PumpSetLeakState(bool open)
        {
            return DataTrim(0x56, false, new byte[] { (byte)(open ? 1 : 0) });
        }

        public byte[] PumpSetCtrl(byte ope)
        {
            return DataTrim(0x60, false, new byte[] { ope });
        }
        /// <summary>
        /// Each percentage is multiplied by 10, truncated to an unsigned 16-bit value and sent in
        /// BitConverter order. For example, B = 12.5 gives 125, sent as bytes 7D 00, and the whole
        /// frame has length 12.
        /// </summary>
        public byte[] PumpSetLowGrad(float BPercent,float CPercent,float DPercent)
        {
            byte[] B = BitConverter.GetBytes((ushort)(BPercent * 10));
            byte[] C = BitConverter.GetBytes((ushort)(CPercent * 10));
            byte[] D = BitConverter.GetBytes((ushort)(DPercent * 10));
         
            return DataTrim(0xEf, false, new byte[] { B[0], B[1],C[0],C[1],D[0],D[1] });
        }

        /// <summary>
        /// The reply to this read is decoded from its first value byte only, minus 0x40.
        /// </summary>
        public byte[] PumpGetLowGrad()
        {
            return DataTrim(0xEf, true, new byte[1]);
        }
        #endregion

        #region resolve
        private void PumpResolveData(byte[] datas)
        {
            bool isDebug = true;
            string info = "";
            try
            {
                //校验数据合法性
                byte crc_d = datas[datas.Length - 2];
                // The checksum byte sits just before the closing 0x29 and is the XOR of every byte
                // before it, matching DataTrim. A mismatch is thrown into the catch below, so no
                // callback fires for that frame.
                byte crc_v = GetCRC(datas, 0, datas.Length - 2);

                if (crc_d != crc_v)
                {
                    throw new Exception("crc is error");
                }

                //开始解析
                byte cmd = datas[2];
                byte sendtype = datas[3];
                // The length byte includes the 4 header bytes and the checksum and end bytes, so
                // the value is whatever lies between them; a 7-byte frame carries 1 value byte.
                int valuelen = datas[1] - 6;
                byte[] value = Util.Sub(datas, 4, valuelen);

                // 0xFF marks an error reply whose first value byte is an error code; codes other
                // than 1, 2 and 3 are reported as their decimal number.
                if (sendtype == 0xff)
                {
                    //错误返回
                    byte retype = value[0];
                    string retypeStr = retype + "";
                    switch (retype)
                    {
                        case 0x01:
                            {
                                 retypeStr = "cmd is " + cmd.ToString("X2") + " crc error";
                                 break;
                            }
                        case 0x02:
                            {
                                retypeStr = "cmd is " + cmd.ToString("X2") + " valid cmd";
                                break;
                            }
                        case 0x03:
                            {
                                retypeStr = "cmd is " + cmd.ToString("X2") + " valid params";
                                break;
                            }
                    }
                    info += "读/写返回错误：" + retypeStr;
                    if (OnPumpResolveError != null)
                    {
                        OnPumpResolveError(cmd, retypeStr);
                    }
                }
                else
                {
                    //正确返回
                    if (OnPumpResolveOk != null)
                    {
                        OnPumpResolveOk(cmd);
                    }
                    // 0x80 is a write acknowledgement and carries no value to decode; every other
                    // type is decoded by command code below.
                    if (sendtype == 0x80)
                    {
                        info += "写返回成功：cmd is " + cmd.ToString("X2");
                    }
                    else
                    {
                        if (cmd == 0x00)
                        {
                            string id = value[0]+"";
                            info += "获得机器识别码：" + id;
                            if (OnPumpResolveMachineId != null)
                            {
                                OnPumpResolveMachineId(id);
                            }
                        }
                        else if (cmd == 0x01)
                        {
                            string id = value[0]+"";
                            info += "获得软件id号：" + id;
                            if (OnPumpResolveSoftId != null)
                            {
                                OnPumpResolveSoftId(id);
                            }
                        }
                        else if (cmd == 0x02)
                        {
                            // The hard id is read as a signed 16-bit value and needs at least 2
                            // value bytes. With fewer, BitConverter throws and the catch logs the
                            // frame.
                            string id = BitConverter.ToInt16(value, 0)+"";
                            info += "获得硬件id号：" + id;
                            if (OnPumpResolveHardId != null)
                            {
                                OnPumpResolveHardId(id);
                            }
                        }
                        else if (cmd == 0x04)
                        {
                            string id = BitConverter.ToInt32(value, 0) + "";
                            info += "获得机器串行码：" + id;
                            if (OnPumpResolveSnId != null)
                            {
                                OnPumpResolveSnId(id);
                            }
                        }
                        else if (cmd == 0x08)
                        {
                            // The run time arrives in tenths of a minute: a raw 1234 is reported
                            // as 123.4.
                            float min = (BitConverter.ToInt32(value, 0) / 10f);
                            info += "获得仪器总运行分钟数：" + min;
                            if (OnPumpResolveOpTime != null)
                            {
                                OnPumpResolveOpTime(min);
                            }
                        }
                        else if (cmd == 0x14)
                        {
                            int cnt = BitConverter.ToInt32(value, 0);
                            info += "获得开机次数：" + cnt;
                            if (OnPumpResolveSwCnt != null)
                            {
                                OnPumpResolveSwCnt(cnt);
                            }
                        }
                       
                       
                        else if (cmd == 0x20)
                        {
                            float flow = BitConverter.ToSingle(value, 0);
                            info += "获得流量：" + flow;
                            if (OnPumpResolveFlow != null)
                            {
                                OnPumpResolveFlow(flow);
                            }
                        }
                        else if (cmd == 0x28)
                        {
                            int press = BitConverter.ToInt32(value, 0);
                            info += "获得压力：" + press + " kpa";
                            // Pressure replies skip the debug log below, but OnResolveDataStr
                            // still receives their text.
                            isDebug = false;
                            if (OnPumpResolvePressKpa != null)
                            {
                                OnPumpResolvePressKpa(press);
                            }
                        }
                       
                        else if (cmd == 0x54)
                        {
                            // Unknown unit codes keep this Mmhg default.
                            PressUnit unit = PressUnit.Mmhg;
                            switch (value[0])
                            {
                                case 0x00:
                                    {
                                        unit = PressUnit.Mpa;
                                        break;
                                    }
                                case 0x01:
                                    {
                                        unit = PressUnit.Kpa;
                                        break;
                                    }
                                case 0x02:
                                    {
                                        unit = PressUnit.Psi;
                                        break;
                                    }
                                case 0x03:
                                    {
                                        unit = PressUnit.Bar;
                                        break;
                                    }
                                case 0x04:
                                    {
                                        unit = PressUnit.Mmhg;
                                        break;
                                    }
                            }
                            info += "获得压力单位：" + unit;
                            if (OnPumpResolveUnit != null)
                            {
                                OnPumpResolveUnit(unit);
                            }
                        }
                        //阀1
                        else if (cmd == 0xef)
                        {
                            // The first value byte is offset by 0x40; for example, 0x41 yields 1.
                            int value1 = value[0] - 0x40;
                            info += "获得阀(1A,2B,3C,4D)：" + value1;
                            if (OnPumpResolveLowGrad != null)
                            {
                                OnPumpResolveLowGrad(value1);
                            }
                        }
                        
                    }
                }

                if (isDebug)
                {
                    log.Debug("解析成功：" + ResolveStr(datas, info));
                }

                // Runs for every frame that passes the checksum and decoding. For a command that
                // matched no branch, info is still empty here.
                if (OnResolveDataStr != null)
                {
                    OnResolveDataStr(info);
                }
            }
            catch (Exception e)
            {
                // info holds whatever text was built before the failure, so the log shows how far
                // decoding got.
                log.Error("解析失败：" + ResolveStr(datas, info) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }
        #endregion

        #region validate
        public void ValidatePumpFlowComp(float flow)
        {
           
        }

        public void ValidatePumpPressComp(float flow)
        {

        }
        //流速验证
        public void ValidatePumpFlow(float flow)
        {
            // Accepts 0 to 9.9 ml/min inclusive.
            if (flow < 0 || flow > 9.9)
            {
                throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", new object[] { flow + "", "0-9.9" }));
            }
        }

        //压力验证
        //0-40
        public void ValidatePumpPressLimit(float minPress,float maxPress, PressUnit unit)
        {
            // Both limits are converted to Mpa for the 0-40 range check, while min <= max is
            // compared in the caller's unit, which both values share.
            float minMpa = Util.ConvertPressUnit(minPress, unit, PressUnit.Mpa);
            float maxMpa = Util.ConvertPressUnit(maxPress, unit, PressUnit.Mpa);
      
            if (minMpa < 0 || minMpa > 40||minPress>maxPress)
            {
                throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", new object[] { (minMpa+" "+unit), "0-40 Mpa" }));
            }
            if(maxMpa < 0 || maxMpa > 40 || minPress > maxPress)
            {
                throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", new object[] { (maxMpa + " " + unit), "0-40 Mpa" }));
            }
        }

        public void ValidatePumpPurgeTime(uint min)
        {
            // Accepts 1 to 50 minutes inclusive, which keeps the value inside the single byte
            // PumpSetPurgeTime sends.
            if (min < 1 || min > 50)
            {
                throw new Exception(Lang.PS("清洗时间:{0} min错误,必须{1}", new object[] {  "0-50 min" }));
            }
        }

        public void ValidatePumpPurgeFlow(float flow)
        {
            // Accepts 0.1 to 10 ml/min inclusive, which after multiplying by 10 fits in the one
            // byte PumpSetPurgeFlow sends.
            if (flow < 0.1 || flow > 10)
            {
                throw new Exception(Lang.PS("清洗流量:{0} ml/min错误,必须{1}", new object[] {  "0.1-10 ml/min" }));
            }
        }
        #endregion

        #region util
        private static log4net.ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private byte[] DataTrim(byte cmd, bool read, byte[] value)
        {
            // For a read, the payload is replaced by one byte holding the requested value length;
            // for a write, the value bytes are sent as given.
            byte[] valueNew = read ? new byte[1] { (byte)(value.Length) } : value;
            // The length counts start, length, command, type, checksum and end bytes plus the
            // payload. For PumpGetFlow it is 7, giving 28 07 20 81 04 8A 29, where 8A =
            // 28^07^20^81^04.
            int len = 6 + valueNew.Length;
            byte sendType = read ? (byte)0x81 : (byte)0x80;
            byte[] result = new byte[4] { (byte)0x28, (byte)len, cmd, sendType };
            result = Util.Append(result, valueNew);
            byte crc = GetCRC(result, 0, result.Length);
            result = Util.Append(result, new byte[2] { crc, (byte)0x29 });
            return result;
        }

        private byte GetCRC(byte[] buffer, int begin, int length)
        {
            byte result = 0;

            // XORs length bytes starting at begin; a zero length yields 0.
            for (int i = begin; i < (length + begin); i++)
            {
                result ^= buffer[i];
            }

            return (byte)(result & 0xff);
        }

        
        #endregion
    }
}
