/*
 * Builds ASCII text commands for a fraction collector and parses its line-based replies. DataTrim
 * writes "!", the fixed ID "97", a one-character type "0", a two-digit function code, a
 * six-character space-padded value, a decimal checksum and a line feed. Resolve gathers bytes from
 * "!" to the line feed, using validBytes and isStart as state that persists across calls. It
 * passes each finished line to ResolveData, which reads fields by character position and raises
 * callbacks for function codes 01, 04, 90 and 93.
 */
using log4net;
using SelbeRo.Common;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SzCtrlP3000
{
    /// <summary>
    /// P3000EⅡ 馏分收集器通讯协议类
    /// </summary>
    public class Protocol_P3000_FCollector : Protocol
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 回调-解析运行状态
        /// </summary>
        public DelegateFCollecrResolveStatus OnFCollecrResolveStatus { get; set; }

        /// <summary>
        /// 回调-解析压力值
        /// </summary>
        public DelegateFCollecrResolvePressMpa OnFCollecrResolvePressMpa { get; set; }

        /// <summary>
        /// 回调-解析产品ID
        /// </summary>
        public DelegateFCollecrResolveProductID OnFCollecrResolveProductID { get; set; }

        public DelegateFCollecrResolveErrorId OnFCollecrResolveErrorId { get; set; }

        /// <summary>
        /// Placed as two ASCII characters after "!" in every outgoing frame.
        /// </summary>
        public string ProductID { get { return "97"; } }

        /// <summary>
        /// 构造
        /// </summary>
        public Protocol_P3000_FCollector() { }


        public byte[] GetProductID()
        {
            // An empty value is padded to six spaces by DataTrim.
            return DataTrim("01", "");
        }

        public byte[] GetSerialNoH()
        {
            return DataTrim("02", "");
        }
        public byte[] GetSerialNoL()
        {
            return DataTrim("03", "");
        }

        public byte[] GetStatus()
        {
            return DataTrim("04", "");
        }

        public byte[] SetCollectVialNo(int vialNo)
        {
            // For example, 5 becomes "     5". PadLeft does not shorten values longer than six
            // characters.
            return DataTrim("10", "" + vialNo);
        }

        public byte[] SetNoMode(int mode)
        {
            return DataTrim("19", "" + mode);
        }

        public byte[] StartCollectNextVial()
        {
            return DataTrim("11", "");
        }

        public byte[] StartCollect()
        {
            return DataTrim("15", "");
        }

        public byte[] StopCollect()
        {
            return DataTrim("16", "");
        }

        /// <summary>
        /// 缓存协议
        /// </summary>
        private List<byte> validBytes = new List<byte>();
        /// <summary>
        /// 上位机协议
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// 数据初步解析:初步的
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
            bool bResolved = false;
            try
            {
                for (int i = 0; i < datas.Length; i++)
                {
                    byte data = datas[i];
                    // "!" throws away any partial line and starts capturing, so bytes before it
                    // are ignored.
                    if (data == 0x21) //字符 "!"
                    {
                        validBytes.Clear();
                        isStart = true;
                    }

                    // The line feed is captured too, because it is added before the end check.
                    if (isStart) validBytes.Add(data);
                    if (data == 0x0A)
                    {
                        isStart = false;
                        // A line split across several calls is finished here, because the buffer
                        // and flag are fields.
                        ResolveData(validBytes.ToArray());
                        bResolved = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(datas, "") + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }

            return bResolved;
        }

        private void ResolveData(byte[] datas)
        {
            string dataStr = Encoding.ASCII.GetString(datas);
            bool bResolved = true;
            string logStr = "";

            // Character positions: 0 is "!", 1-2 the ID, 3 the type, 4-5 the function code, 6-11
            // the value. These Substring calls sit outside the try, so a line shorter than 12
            // characters throws into Resolve's handler, which drops the rest of that chunk.
            string PT = dataStr.Substring(3, 1);
            string PFC = dataStr.Substring(4, 2);
            string value = dataStr.Substring(6, 6);

            try
            {
                if (PFC == "01")
                {
                    string productId = value.Trim();
                    if (null != OnFCollecrResolveProductID) OnFCollecrResolveProductID(productId);
                    logStr = "产品ID为:" + productId;
                }
                else if (PFC == "04")
                {
                    // The first value character '1' means collecting. The remaining five
                    // characters are the vial number, so "100012" gives true and vial 12.
                    bool workStatus = value[0] == '1';
                    int vialNo = int.Parse(value.Substring(1));
                    if (null != OnFCollecrResolveStatus) OnFCollecrResolveStatus(workStatus, vialNo);
                    logStr = "收集器运行状态:" + (workStatus ? "开始收集" : "停止") + ",瓶号:" + vialNo;
                }
                else if (PFC == "90")
                {
                    // The integer is read as hundredths. For example, "  1234" gives 12.34.
                    float press = (float)int.Parse(value) / 100;
                    if (null != OnFCollecrResolvePressMpa) OnFCollecrResolvePressMpa(press);
                    logStr = "当前压力值(Mpa):" + press;
                }
                else if (PFC == "93")
                {
                    // int.Parse allows the leading spaces of the padded field, but throws on
                    // non-numeric text, which the catch below logs.
                    int id = int.Parse(value);
                    if (null != OnFCollecrResolveErrorId) OnFCollecrResolveErrorId(id);
                    logStr = "系统故障编号:" + id;
                }
                else log.Debug("无法解析的PFC：PFC=" + PFC);

                if (bResolved) log.Debug("解析成功：" + ResolveStr(datas, logStr));

                // Raised for every line that parses, including lines with an unrecognized function
                // code.
                if(null != OnResolveDataStr)
                    OnResolveDataStr(ResolveStr(datas, logStr));
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(datas, logStr) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }

        private byte[] DataTrim(string PFC, string value)
        {
            byte Id = 0x21;//开始
            byte End = 0x0A;//结束
            string PT = "0";
            string ID = ProductID;
            // Right-aligns the value in six characters, padding with spaces.
            value = value.PadLeft(6, ' ');
            byte[] bytes = new byte[] { Id };

            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes(ID));

            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes(PT));

            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes(PFC));

            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes(value));

            // The checksum covers everything before it. For SetCollectVialNo(5) the bytes sum to
            // 503, and 503 % 256 gives "247", so the frame is "!97010     5247" plus the line
            // feed.
            bytes = Util.Append(bytes, Encoding.ASCII.GetBytes(GetCRC(bytes)));

            bytes = Util.Append(bytes, new byte[] { End });

            return bytes;
        }

        private string GetCRC(byte[] value)
        {
            int A = 0;
            foreach (byte a in value)
                A += a;

            // Decimal text without padding, so the checksum is one to three characters long.
            return "" + (A % 256);
        }

    }
}
