/*
 * Builds valve command frames and parses valve replies. ValveResolve cuts incoming bytes into
 * frames between 0x28 and 0x29, keeping a partial frame in a buffer across calls under a lock.
 * ValveResolveData checks each frame's length and XOR checksum and matches its valve number to the
 * command flag. It then hands the status to the OnValveResolveOperate callback.
 */
using log4net;
using SelbeRo.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using SzUtil;

namespace SzCtrlMSPV
{

    public class Protocol_MSPV : Protocol
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public DelegateValveResolveOperate OnValveResolveOperate { get; set; }

        private List<byte> validBytes = new List<byte>();
        private bool isStart = false;
        private object thisLock = new object();

        public byte[] ValveOperate(int valveNo, bool read, int ope)//阀操作
        {
            byte R = (byte)(read ? 0x01 : 0x00);
            byte AC = (byte)(ope == 1 ? 0x41 : 0x42);
            // The frame is 0x28, 0x01, valve, read flag, then action (0x41 when ope is 1,
            // otherwise 0x42) and three zeros, followed by the checksum and 0x29. For example,
            // valve 1, write, ope 1 gives a checksum of 0x28^0x01^0x01^0x41 = 0x69.
            byte[] bw = new byte[] { 0x28, 0x01, (byte)valveNo, R, AC, 0x00, 0x00, 0x00 };
            bw = Util.Append(bw, new byte[] { BCC(bw), 0x29 });
            return bw;
        }

        //阀门解析 datas:通讯接收到的数据;(ope以flag传入 el:"1-1","3-1","3-0")
        public bool ValveResolve(byte[] datas, string flag)
        {
            bool isValid = false;
            try
            {
                lock (thisLock)
                {
                    foreach (byte data in datas)
                    {
                        validBytes.Add(data);

                        // A start byte discards whatever is buffered, so bytes outside a frame
                        // never reach the decoder.
                        if (data == 0x28) 
                        { isStart = true; validBytes.Clear(); validBytes.Add(data); }
                        if (isStart)
                        {
                            if (data == 0x29)
                            {
                                byte[] vdata = validBytes.ToArray();
                                isStart = false;

                                ValveResolveData(vdata, flag);
                                // This is set even when ValveResolveData rejects the frame,
                                // because that method logs and swallows its own errors.
                                isValid = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("解析失败：" + Util.GetBytesToX2Str(datas, true) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }

            return isValid;
        }

        private void ValveResolveData(byte[] datas, string flag)
        {
            string logStr = "";
            try
            {
                bool resolve_success = true;
                // In a reply, index 2 is the valve number, index 3 the status, index 4 the
                // checksum and index 5 the end byte.
                if (datas.Length != 6) throw new Exception("data length is not 6");//长度不等于6

                if (BCC(Util.Sub(datas, 0, datas.Length - 2)) != datas[4]) throw new Exception("checkcode is error");//校验码错误
                byte d = datas[2];
                byte ope = datas[3];
                if (ope == 0xFF || ope == 0x41 || ope == 0x42)
                {
                    // A single byte converts to two hex digits, so AB is "FF", "41" or "42".
                    string AB = BitConverter.ToString(new byte[] { ope });
                    logStr += "valveNo=" + d + ",AB=" + AB;
                    if (OnValveResolveOperate != null)
                    {
                        // A flag of "3-1" yields valve 3 and ope 1. The callback receives the
                        // flag's values only after the reply's valve number matches.
                        string[] datas2 = flag.Split('-');
                        if (d != int.Parse(datas2[0])) throw new Exception("return valveNo is error(flag valveNo is " + datas2[0] + ")");
                        logStr += OnValveResolveOperate(int.Parse(datas2[0]), int.Parse(datas2[1]), AB);
                    }
                }
                else throw new Exception(Lang.PS("无法解析"));

                if (resolve_success) log.Debug("解析成功：" + ResolveStr(datas, logStr));
            }
            catch (Exception e)
            {
                log.Error("解析失败：" + ResolveStr(datas, logStr) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        public byte BCC(byte[] data)//异或校验
        {
            byte bcc = 0;
            for (int i = 0; i < data.Length; i++)
            {
                bcc ^= data[i];
            }
            return bcc;
        }
    }
}
