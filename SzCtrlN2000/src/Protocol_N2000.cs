/*
 * Reassembles 4-byte frames from a serial byte stream and decodes each into one absorbance sample.
 * WSiteResolve buffers bytes across calls and passes each complete frame to WSiteResolveData,
 * which decodes it, hands the result to the OnWSiteResolveRSmplData callback, and logs either the
 * callback's text or any exception.
 */
using log4net;
using SelbeRo.Common;
using SzUtil;
using System;
using System.Collections.Generic;
namespace SzCtrlN2000
{
    public class Protocol_N2000 : Protocol
    {
        static ILog log = LogManager.GetLogger(System.Reflection.MethodBase
            .GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the partial frame between WSiteResolve calls, so one frame may span several reads.
        /// </summary>
        List<byte> validBytes = new List<byte>();
        bool isStart = false;
        bool isEnd = false;
        int dataLen = 4;

        public DelegateWSiteResolveRSmplData OnWSiteResolveRSmplData { get; set; }

        /// <summary>
        /// Bytes before a header are dropped, and a header byte starts a frame only when the buffer
        /// is empty, so C0 12 C1 05 forms one frame with C1 read as data.
        /// </summary>
        public void WSiteResolve(byte[] datas)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                byte data = datas[i];

                switch (data)
                {
                    case 0xC0: case 0XC1: case 0xE0: case 0xE1:
                        if (validBytes.Count == 0) isStart = true;
                        break;
                    default: break;
                }

                if (isStart)
                {
                    if (validBytes.Count < dataLen) validBytes.Add(data);
                    if (validBytes.Count >= dataLen) isEnd = true;
                }

                if (isEnd)
                {
                    byte[] validData = validBytes.ToArray();
                    isStart = false;
                    isEnd = false;
                    validBytes.Clear();
                    WSiteResolveData(validData);
                }
            }
        }

        private void WSiteResolveData(byte[] datas)
        {
            string msg = "";
            try
            {
                bool logDebug = true;
                SmplData[] bean = WSiteResolveSmplDatas(datas);
                if (OnWSiteResolveRSmplData != null)
                    msg += OnWSiteResolveRSmplData(bean);

                if (logDebug) log.Debug("解析成功：" + ResolveStr(datas, msg));
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(datas, msg) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }

        public SmplData[] WSiteResolveSmplDatas(byte[] datas)
        {
            // Three 7-bit fields form a 21-bit value with bit 19 as the sign; 00 01 00 gives 128,
            // which scales to 0.36352.
            long mV = (datas[1] << 14) + (datas[2] << 7) + datas[3];
            //处理mV为负值时数据合成
            if ((mV & 0x80000) > 0)
            {
                // The (int) cast below keeps the low 32 bits, so 3F 7F 7F (0xFFFFF) becomes -1,
                // which scales to -0.00284.
                mV |= 0xFFF80000;
            }
            //N2000一定是c0 c1 e0 e1这样的输入，通道号指的就是C0这个数
            float Absorbance = (int)mV * 0.00284f;
            // Only the slot for the header's channel is filled and the other stays null; E0 and E1
            // set Trigger.
            SmplData[] bean = new SmplData[2];
            if (datas[0] == 0xC0 || datas[0] == 0xE0)
            {
                bean[0] = new SmplData(datas[0] == 0xE0, Absorbance);
            }
            else if (datas[0] == 0xC1 || datas[0] == 0xE1)
            {
                bean[1] = new SmplData(datas[0] == 0xE1, Absorbance);
            }
            return bean;
        }
    }

    public class SmplData
    {
        public SmplData(bool trigger, float data)
        {
            Trigger = trigger;
            Data = data;
        }

        public bool Trigger { get; set; }
        public float Data { get; set; }
    }

    /// <summary>
    /// 返回值为显示内容 
    /// </summary>
    public delegate string DelegateWSiteResolveRSmplData(SmplData[] bean);
}
