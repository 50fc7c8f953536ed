using System;
using System.Collections.Generic;
using SelbeRo.Common;

namespace SzCtrlBCT
{
    /// <summary>
    /// BCT 检测器通讯协议: the device pushes 9-byte frames
    /// 01 03 02 sigLo sigHi trigLo trigHi crcLo crcHi (CRC-16/Modbus over bytes 0-6).
    /// </summary>
    public class Protocol_BCT_Detector : Protocol
    {
        private const int FRAME_LEN = 9;

        /// <summary>
        /// 采集数据委托
        /// </summary>
        public DelegateDtcrResolveSmplData OnDtcrResolveSmplData { get; set; }

        /// <summary>
        /// bytes received but not yet framed
        /// </summary>
        private List<byte> validBytes = new List<byte>();

        /// <summary>
        /// 解析接收数据; frames may be split over several reads. True when at least one frame was decoded.
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
            bool resolved = false;
            validBytes.AddRange(datas);
            while (validBytes.Count >= FRAME_LEN)
            {
                byte[] bs = validBytes.GetRange(0, FRAME_LEN).ToArray();
                ushort crc = GetCRC(bs, 0, FRAME_LEN - 2);
                if (bs[0] != 0x01 || bs[1] != 0x03 || bs[2] != 0x02 || bs[7] != (byte)crc || bs[8] != (byte)(crc >> 8))
                {
                    // not at a frame start: drop one byte and look again
                    validBytes.RemoveAt(0);
                    continue;
                }
                validBytes.RemoveRange(0, FRAME_LEN);
                resolved = true;
                ushort signal = BitConverter.ToUInt16(bs, 3);
                bool trigger = BitConverter.ToUInt16(bs, 5) != 0;
                if (OnDtcrResolveSmplData != null) OnDtcrResolveSmplData(signal, trigger);
                if (OnResolveDataStr != null) OnResolveDataStr(ResolveStr(bs, "获得采集信号=" + signal + "," + trigger));
            }
            return resolved;
        }

        /// <summary>
        /// CRC-16/Modbus (init FFFF, poly A001)
        /// </summary>
        private ushort GetCRC(byte[] buffer, int begin, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = begin; i < begin + length; i++)
            {
                crc ^= buffer[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
