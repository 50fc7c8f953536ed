/*
 * Builds command frames for a UV detector and turns its reply bytes back into values. Each request
 * method passes a cmd, a read or write flag and a payload to DataTrim, which wraps them in the
 * 0x28 … 0x29 frame with an XOR checksum and returns the bytes for the caller to send. Incoming
 * bytes go to Resolve, which joins them into frames using validBytes, start and len; these fields
 * keep their values between calls. Each complete frame goes to DtcrResolveData, which checks the
 * checksum, picks a callback property by send type and cmd, and passes a text summary to
 * OnResolveDataStr. ValidateDtcrWave checks wavelengths and throws if they are out of range.
 */
using log4net;
using SelbeRo.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using SzUtil;

namespace FenreLia
{
    /// <summary>
    /// Frames UV detector commands and parses its replies, using the same frame layout and XOR
    /// checksum as the pump protocol.
    /// </summary>
    public class Protocol_LC680_Dtcr : Protocol
    {
      
        /// <summary>
        /// The identity callbacks receive strings: 0x00 and 0x01 send a decimal byte, 0x02 a
        /// decoded Int16 and 0x04 a decoded Int32. DtcrResolveData skips any callback left null.
        /// </summary>
        public DelegateDtcrResolveMachineId OnDtcrResolveMachineId { set; get; }
        public DelegateDtcrResolveSoftId OnDtcrResolveSoftId { set; get; }
        public DelegateDtcrResolveHardId OnDtcrResolveHardId { set; get; }
        public DelegateDtcrResolveSnId OnDtcrResolveSnId { set; get; }
        public DelegateDtcrResolveOpTime OnDtcrResolveOpTime { set; get; }
        public DelegateDtcrResolveSwCnt OnDtcrResolveSwCnt { set; get; }
        
        /// <summary>
        /// Both lamp-use callbacks receive the signed 16-bit value exactly as decoded.
        /// </summary>
        public DelegateDtcrResolveD2Use OnDtcrResolveD2Use { set; get; }
        public DelegateDtcrResolveWUse OnDtcrResolveWUse { set; get; }
      
        /// <summary>
        /// Both wavelength callbacks share one delegate type. Cmd 0x20 goes to the first and 0x24
        /// to the second; the AU pair below splits the same way on 0x28 and 0x2C.
        /// </summary>
        public DelegateDtcrResolveLambda OnDtcrResolveLambda1 { set; get; }
        public DelegateDtcrResolveLambda OnDtcrResolveLambda2 { set; get; }
        public DelegateDtcrResolveLambdaMode OnDtcrResolveLambdaMode { set; get; }
        public DelegateDtcrResolveAU OnDtcrResolveAU1 { set; get; }
        public DelegateDtcrResolveAU OnDtcrResolveAU2 { set; get; }
        /// <summary>
        /// Range receives the float from cmd 0x30, and Response receives the raw byte from cmd
        /// 0x35.
        /// </summary>
        public DelegateDtcrResolveRange OnDtcrResolveRange { set; get; }
        public DelegateDtcrResolveResponse OnDtcrResolveResponse { set; get; }
       

        
        /// <summary>
        /// Error receives the cmd and message text of a 0xFF reply. Ok fires for every other reply
        /// before it is decoded. Input receives the byte carried by cmd 0x70.
        /// </summary>
        public DelegateDtcrResolveError OnDtcrResolveError { set; get; }
        public DelegateDtcrResolveOk OnDtcrResolveOk { set; get; }
        public DelegateDtcrResolveInput OnDtcrResolveInput { set; get; }


        public Protocol_LC680_Dtcr()
            : base()
        {
        }

        /// <summary>
        /// Holds the bytes of the open frame. It is kept between Resolve calls, so a frame split
        /// over several reads is still joined.
        /// </summary>
        private List<byte> validBytes = new List<byte>();

        /// <summary>
        /// start is true while a frame is open. len is taken from the second byte and can be stale
        /// from the previous frame until that byte arrives.
        /// </summary>
        private bool start = false;
        private int len = 0;

        /// <summary>
        /// Like the pump parser, this keeps scanning after a complete frame, so several frames in
        /// one buffer are all dispatched; it returns true if at least one was.
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
            bool result = false;
            for (var i = 0; i < datas.Length; i++)
            {
                var b = datas[i];
                // A 0x28 byte opens a frame only when none is open; inside a frame it is stored as
                // data.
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
                        // The length byte counts the whole frame, delimiters included. Example: a
                        // one-byte read reply is 7 bytes long.
                        len = validBytes[1];
                    }
                    // A 0x29 byte closes the frame only when the count matches the length byte. A
                    // 0x29 that appears in the payload or checksum therefore does not end the
                    // frame early.
                    if (b == 0x29 && len == validBytes.Count)
                    {
                        start = false;
                        // Decoding and all callbacks run synchronously inside this loop, on the
                        // thread that called Resolve, before the next byte is read.
                        DtcrResolveData(validBytes.ToArray());
                        result = true;
                    }
                    else if (validBytes.Count >= 2 && validBytes.Count >= len)
                    {
                        start = false;
                        validBytes.Clear();
                        if (b == 0x28)
                        {
                            start = true;
                            validBytes.Add(b);
                        }
                    }
                }
            }
            return result;
        }

        #region control
        /// <summary>
        /// These builders only return bytes and send nothing. For a read, the array length is the
        /// expected reply size, and only that size is sent. Example: 28^07^00^81^01 = AF, so this
        /// returns 28 07 00 81 01 AF 29.
        /// </summary>
        public byte[] DtcrGetMachineId()
        {
            return DataTrim(0x00, true, new byte[1]);
        }
        public byte[] DtcrGetSoftId()
        {
            return DataTrim(0x01, true, new byte[1]);
        }
        public byte[] DtcrGetHardId()
        {
            // The reply is expected to carry 2 bytes, which are decoded as an Int16 and passed on
            // as a string.
            return DataTrim(0x02, true, new byte[2]);
        }
        public byte[] DtcrGetSnId()
        {
            return DataTrim(0x04, true, new byte[4]);
        }
        public byte[] DtcrGetOpTime()
        {
            return DataTrim(0x08, true, new byte[4]);
        }
        public byte[] DtcrGetSwCnt()
        {
            // The 4-byte reply is decoded as an Int32 count and passed to OnDtcrResolveSwCnt.
            return DataTrim(0x14, true, new byte[4]);
        }
        public byte[] DtcrGetD2Use()
        {
            // Lamp-use reads expect 2 bytes, decoded as signed 16-bit minutes, so values above
            // 32767 read as negative.
            return DataTrim(0x0C, true, new byte[2]);
        }
        public byte[] DtcrGetWUse()
        {
            // Uses the same 2-byte signed layout as DtcrGetD2Use, on cmd 0x0E.
            return DataTrim(0x0E, true, new byte[2]);
        }
        public byte[] DtcrGetLambda1()
        {
            // Reads use cmd 0x20 with send type 0x81, and DtcrSetLambda1 writes the same cmd with
            // 0x80. The reply is decoded as an Int32 wavelength.
            return DataTrim(0x20, true, new byte[4]);
        }
        public byte[] DtcrGetLambda2()
        {
            return DataTrim(0x24, true, new byte[4]);
        }
        public byte[] DtcrSetLambda1(int wave)
        {
            // Wavelength in nm is sent as a 32-bit little-endian integer. Example: 254 becomes FE
            // 00 00 00.
            byte[] bs = BitConverter.GetBytes(wave);
            // A 4-byte write gives a frame length of 6 + 4 = 10.
            byte[] data = new byte[4] { bs[0], bs[1], bs[2], bs[3] };
            return DataTrim(0x20, false, data);
        }
        public byte[] DtcrSetLambda2(int wave)
        {
            byte[] bs = BitConverter.GetBytes(wave);
            byte[] data = new byte[4] { bs[0], bs[1], bs[2], bs[3] };
            // Encoded the same way as wavelength 1, but on cmd 0x24.
            return DataTrim(0x24, false, data);
        }
        public byte[] DtcrSetAU1(bool auto)
        {
            // AU1 write sends one byte, 1 for auto; the AU1 read on the same cmd expects a 4-byte
            // float.
            return DataTrim(0x28, false, new byte[1] { auto ?(byte)0x01:(byte)0x00});
        }

        public byte[] DtcrGetAU1()
        {
            // The same cmd as DtcrSetAU1; a read reply is decoded as a 4-byte float absorbance.
            return DataTrim(0x28, true, new byte[4]);
        }

        public byte[] DtcrGetAU2()
        {
            return DataTrim(0x2C, true, new byte[4]);
        }
        public byte[] DtcrGetRange()
        {
            return DataTrim(0x30, true, new byte[4]);
        }

        public byte[] DtcrSetRange(float range)
        {
            // A float is sent in its IEEE 754 byte form. Example: on a little-endian machine 1.0
            // goes out as 00 00 80 3F.
            byte[] bs = BitConverter.GetBytes(range);
            byte[] data = new byte[4] { bs[0], bs[1], bs[2], bs[3] };
            return DataTrim(0x30, false, data);
        }

        public byte[] DtcrSetLamp(int ope)
        {
            // Only the low byte of ope is sent.
            return DataTrim(0x34, false, new byte[1] { (byte)ope });
        }

        public byte[] DtcrGetResponse()
        {
            // The log label calls this value a filter time constant; it is read and written as one
            // raw byte.
            return DataTrim(0x35, true, new byte[1]);
        }

        public byte[] DtcrSetResponse(byte value)
        {
            return DataTrim(0x35, false, new byte[1] { value });
        }
        /// <summary>
        /// Beep, leak and control writes send one byte. Their acknowledgements reach only
        /// OnDtcrResolveOk and the write-success text.
        /// </summary>
        public byte[] DtcrSetBeepState(byte ope)
        {
            return DataTrim(0x55, false, new byte[1] { ope });
        }
        
        public byte[] DtcrSetLeakState(byte ope)
        {
            return DataTrim(0x56, false, new byte[1] { ope });
        }

        public byte[] DtcrSetCtrl(byte ope)
        {
            return DataTrim(0x60, false, new byte[1] { ope });
        }
        
        public byte[] DtcrGetLambdaMode()
        {
            return DataTrim(0x36, true, new byte[1]);
        }
        public byte[] DtcrSetLambdaMode(int mode)
        {
            // Only the low byte of mode is sent. Per the decode label, 1 means single wavelength
            // and 2 means dual.
            return DataTrim(0x36, false, new byte[1] { (byte)mode });
        }
        #endregion

        #region resolve
        /// <summary>
        /// Same decoding as the pump, but a parse failure is also passed to OnResolveDataStr so
        /// listeners see it.
        /// </summary>
        private void DtcrResolveData(byte[] datas)
        {
            // isDebug stays true in this method, so every successful parse is written to the debug
            // log.
            bool isDebug = true;
            // info builds up the readable summary. If an exception is thrown partway, whatever was
            // built so far goes into the failure text.
            string info = "";
            try
            {
                //校验数据合法性
                byte crc_d = datas[datas.Length - 2];
                // The XOR covers every byte before the checksum, including 0x28, just as DataTrim
                // builds it. On a mismatch the throw skips every callback.
                byte crc_v = GetCRC(datas, 0, datas.Length - 2);

                if (crc_d != crc_v)
                {
                    throw new Exception("crc is error");
                }

                //开始解析
                byte cmd = datas[2];
                byte sendtype = datas[3];
                // The payload is the length byte minus six framing bytes. Example: a length byte
                // of 10 gives 4 payload bytes starting at index 4.
                int valuelen = datas[1] - 6;
                byte[] value = Util.Sub(datas, 4, valuelen);

                // Send type 0xFF is an error reply, 0x80 acknowledges a write, and any other value
                // is treated as read data.
                if (sendtype == 0xff)
                {
                    //错误返回
                    byte retype = value[0];
                    // An error code other than 1, 2 or 3 keeps its decimal number as the message.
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
                    if (OnDtcrResolveError != null)
                    {
                        OnDtcrResolveError(cmd, retypeStr);
                    }
                }
                else
                {
                    //正确返回
                    if (OnDtcrResolveOk != null)
                    {
                        // Ok fires before the cmd branches, so it also runs for read replies whose
                        // cmd has no branch below.
                        OnDtcrResolveOk(cmd);
                    }
                    if (sendtype == 0x80)
                    {
                        info += "写返回成功：cmd is " + cmd.ToString("X2");
                    }
                    else
                    {
                        // A read reply whose cmd has no branch leaves info empty, so
                        // OnResolveDataStr receives an empty string.
                        if (cmd == 0x00)
                        {
                            string id = value[0]+"";
                            info += "获得机器识别码：" + id;
                            OnDtcrResolveMachineId?.Invoke(id);
                        }
                        else if (cmd == 0x01)
                        {
                            string id = value[0]+"";
                            info += "获得软件id号：" + id;
                            log.Debug("OnDtcrResolveSoftId="+OnDtcrResolveSoftId);
                            OnDtcrResolveSoftId?.Invoke(id);
                        }
                        else if (cmd == 0x02)
                        {
                            // If the payload is shorter than the type being read, BitConverter
                            // throws. The catch below logs that failure and reports it.
                            string id = BitConverter.ToInt16(value, 0)+"";
                            info += "获得硬件id号：" + id;
                            OnDtcrResolveHardId?.Invoke(id);
                        }
                        else if (cmd == 0x04)
                        {
                            string id = BitConverter.ToInt32(value, 0) + "";
                            info += "获得机器串行码：" + id;
                            OnDtcrResolveSnId?.Invoke(id);
                        }
                        else if (cmd == 0x08)
                        {
                            // Run time arrives in tenths of a minute. Example: 600 becomes 60
                            // minutes.
                            float min = (BitConverter.ToInt32(value, 0) / 10f);
                            info += "获得仪器总运行分钟数：" + min;
                            OnDtcrResolveOpTime?.Invoke(min);
                        }
                        else if (cmd == 0x14)
                        {
                            int cnt = BitConverter.ToInt32(value, 0);
                            info += "获得开机次数："+ cnt;
                           
                            log.Debug("OnDtcrResolveSwCnt="+OnDtcrResolveSwCnt);
                            OnDtcrResolveSwCnt?.Invoke(cnt);
                        }
                        else if (cmd == 0x0c)
                        {
                            short d2use = BitConverter.ToInt16(value, 0);
                            info += "获得氘灯使用时长（min）：" + d2use;
                            OnDtcrResolveD2Use?.Invoke(d2use);
                        }
                        else if (cmd == 0x0e)
                        {
                            short wUse = BitConverter.ToInt16(value, 0);
                            info += "获得钨灯使用时长（min）：" + wUse;
                            OnDtcrResolveWUse?.Invoke(wUse);
                        }
                        else if (cmd == 0x20)
                        {
                            // This is the same 32-bit integer layout that DtcrSetLambda1 writes.
                            int lambda1 = BitConverter.ToInt32(value, 0);
                            info += "获得波长1：" + lambda1;

                            log.Debug("OnDtcrResolveLambda1=" + OnDtcrResolveLambda1);
                            OnDtcrResolveLambda1?.Invoke(lambda1);
                        }
                        else if (cmd == 0x24)
                        {
                            int lambda2 = BitConverter.ToInt32(value, 0);
                            info += "获得波长2：" + lambda2;
                            OnDtcrResolveLambda2?.Invoke(lambda2);
                        }
                        else if (cmd == 0x28)
                        {
                            // A write acknowledgement on 0x28 goes through the 0x80 branch
                            // instead, so this float decode only sees read replies.
                            float au1 = BitConverter.ToSingle(value, 0);
                            info += "获得吸光度1：" + au1;
                            OnDtcrResolveAU1?.Invoke(au1);
                        }
                        else if (cmd == 0x2c)
                        {
                            float au2 = BitConverter.ToSingle(value, 0);
                            info += "获得吸光度2：" + au2;
                            OnDtcrResolveAU2?.Invoke(au2);
                        }
                        else if (cmd == 0x30)
                        {
                            float range = BitConverter.ToSingle(value, 0);
                            info += "获得电压输出范围：" + range;
                            OnDtcrResolveRange?.Invoke(range);
                        }
                        else if (cmd == 0x35)
                        {
                            byte value1 = value[0];
                            info += "获得过滤时间常数："+value1;
                            OnDtcrResolveResponse?.Invoke(value1);
                        }
                        else if (cmd == 0x36)
                        {
                            byte value1 = value[0];
                            info += "获得波长模式(1单波长2双波长)："+value1;
                            OnDtcrResolveLambdaMode?.Invoke(value1);
                        }
                        else if (cmd == 0x70)
                        {
                            // Cmd 0x70 has no request builder here, so these frames come
                            // unrequested from the detector.
                            byte value1 = value[0]; 
                            info += "获得阀触发输入(0无 1触发)："+value1;
                            OnDtcrResolveInput?.Invoke(value1);
                        }
                    }
                }

                if (isDebug)
                {
                    log.Debug("解析成功：" + ResolveStr(datas, info));
                }

                // On success OnResolveDataStr receives info; on failure the catch sends the error
                // text instead.
                if (OnResolveDataStr != null)
                {
                    OnResolveDataStr(info);
                }
            }
            catch (Exception e)
            {
                // The error text joins the frame as ResolveStr renders it, the partial info and
                // the exception message.
                string errs = "解析失败：" + ResolveStr(datas, info) + "[" + e.Message + "]";
                log.Error(errs);
                log.Error(e.StackTrace);
                if (OnResolveDataStr != null)
                {
                    OnResolveDataStr(errs);
                }
            }
        }
        #endregion

        #region validate
        //波长验证
        public void ValidateDtcrWave(bool single, int wave, int wave1)
        {
            // Each wavelength must be within 190 to 690 nm. In dual mode the second may equal the
            // first but not be lower.
            if (single)
            {
                // In single mode wave1 is not checked at all.
                if (wave < 190 || wave > 690)
                {
                    throw new Exception(Lang.PS("波长:{0}错误,必须{1}", new object[] { wave + " nm", "190-690 nm" }));
                }
            }
            else
            {
                if (wave < 190 || wave > 690)
                {
                    throw new Exception(Lang.PS("波长:{0}错误,必须{1}", new object[] { wave + " nm", "190-690 nm" }));
                }
                if (wave1 < 190 || wave1 > 690)
                {
                    throw new Exception(Lang.PS("波长:{0}错误,必须{1}", new object[] { wave1 + " nm", "190-690 nm" }));
                }
                // Two equal wavelengths pass this check.
                if (wave1 < wave)
                {
                    throw new Exception(Lang.PS("波长2必须大于波长1", new object[] {}));
                }
            }
        }

      
        #endregion

        #region util
        /// <summary>
        /// One static logger is shared by all instances; it is named after this class.
        /// </summary>
        private static log4net.ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Same framing as the pump: 0x28, len = 6 + payload, cmd, 0x81 read or 0x80 write,
        /// payload, XOR of all prior bytes, 0x29.
        /// </summary>
        private byte[] DataTrim(byte cmd, bool read, byte[] value)
        {
            // For a read, only value.Length is sent and the contents of value are ignored.
            // Example: new byte[4] sends the single byte 04.
            byte[] valueNew = read ? new byte[1] { (byte)(value.Length) } : value;
            // The six framing bytes are start, length, cmd, type, checksum and end. The total is
            // cast to a byte, so it has to stay below 256.
            int len = 6 + valueNew.Length;
            byte sendType = read ? (byte)0x81 : (byte)0x80;
            byte[] result = new byte[4] { (byte)0x28, (byte)len, cmd, sendType };
            result = Util.Append(result, valueNew);
            // The checksum is computed over the header and payload before the checksum and end
            // bytes are appended.
            byte crc = GetCRC(result, 0, result.Length);
            result = Util.Append(result, new byte[2] { crc, (byte)0x29 });
            return result;
        }

        private byte GetCRC(byte[] buffer, int begin, int length)
        {
            byte result = 0;

            // The loop XORs indexes begin through begin + length − 1. A length of 0 returns 0.
            for (int i = begin; i < (length + begin); i++)
            {
                result ^= buffer[i];
            }
            return (byte)(result & 0xff);
        }
       
        #endregion
    }
}
