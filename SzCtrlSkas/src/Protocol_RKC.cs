using System;
using System.Text;
using SelbeRo.Common;
using SzUtil;
using log4net;

namespace SzCtrlSkas
{
    /// <summary>
    /// Protocol of the column oven that goes with the sampler: its controller's polling/selecting
    /// host communication. Polling is EOT, address, identifier, ENQ, answered STX, identifier, data,
    /// ETX, BCC; selecting is EOT, address, STX, identifier, data, ETX, BCC, answered ACK or NAK.
    /// BCC is the XOR of every byte after STX up to and including ETX.
    /// </summary>
    public class Protocol_RKC : Protocol
    {
        private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, NAK = 0x15;

        public DelegateResolveThermTemp OnResolveThermTemp { get; set; }

        /// <summary>
        /// Device address (2 digits); 00 is the controller's factory setting.
        /// </summary>
        public String Address = "00";

        private bool start = false;
        /// <summary>
        /// The reply text after STX. It persists across calls because a reply can span several
        /// serial reads.
        /// </summary>
        private byte[] validBytes = new byte[] { };

        public Protocol_RKC() : base() { }

        /// <summary>
        /// Set value (S1), sent with one decimal; for example, 35.5 gives "S135.5".
        /// </summary>
        public byte[] ThermSetTemp(float temp)
        {
            return ThermSelect("S1", temp.ToString("0.0"));
        }

        /// <summary>
        /// RUN/STOP (SR): 0 runs, 1 stops.
        /// </summary>
        public byte[] ThermRun(bool run)
        {
            return ThermSelect("SR", run ? "0" : "1");
        }

        /// <summary>
        /// Polls the measured value (M1).
        /// </summary>
        public byte[] ThermQTemp()
        {
            return Encoding.ASCII.GetBytes((char)EOT + Address + "M1" + (char)ENQ);
        }

        private byte[] ThermSelect(string id, string data)
        {
            byte[] text = Encoding.ASCII.GetBytes(id + data + (char)ETX);
            return Util.Append(Util.Append(Encoding.ASCII.GetBytes((char)EOT + Address + (char)STX), text), new byte[] { BCC(text) });
        }

        public byte BCC(byte[] data)//异或校验
        {
            byte bcc = 0;
            foreach (byte b in data)
                bcc ^= b;
            return bcc;
        }

        public void ValidateTemp(float temp)
        {
            // The range the oven's panel offers.
            if (temp < 0 || temp > 100)
                throw new Exception(Lang.PS("温度:{0} ℃ 错误,必须{1}", temp, "0-100 ℃"));
        }

        public void ThermResolve(byte[] datas)
        {
            foreach (byte b in datas)
            {
                // STX always begins a new reply, discarding any partial bytes already collected.
                if (b == STX)
                {
                    start = true;
                    validBytes = new byte[] { };
                }
                else if (start)
                {
                    validBytes = Util.Append(validBytes, new byte[] { b });
                    // The text ends with the BCC, the byte after ETX.
                    if (validBytes.Length > 1 && validBytes[validBytes.Length - 2] == ETX)
                    {
                        start = false;
                        ThermResolveData(validBytes);
                    }
                }
                else if (b == NAK)
                    log.Error("解析：" + ResolveStr(datas, "NAK"));
            }
        }

        private void ThermResolveData(byte[] text)
        {
            string returnStr = "";
            try
            {
                if (BCC(Util.Sub(text, 0, text.Length - 1)) != text[text.Length - 1]) throw new Exception("checkcode is error");//校验码错误
                string str = Encoding.ASCII.GetString(text, 0, text.Length - 2);
                if (str.StartsWith("M1") && OnResolveThermTemp != null)
                    returnStr += OnResolveThermTemp(float.Parse(str.Substring(2).Trim()));
                log.Debug("解析成功：" + ResolveStr(text, returnStr));
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(text, returnStr) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
    }

    public delegate String DelegateResolveThermTemp(float temp);
}
