/*
 * Builds fixed-size command frames for a detector and rebuilds its replies from a raw byte stream.
 * Each command method passes a mode byte (0x80 to read, 0x01 to write), a function byte and a
 * float value to DtcrDataTrim, which adds a constant five-byte header and gives an 11-byte frame.
 * Resolve collects incoming bytes under a lock into candidate buffers, starting a new one at each
 * 0x6F byte. It passes finished 11-byte and 23-byte frames to DtcrResolveData, which decodes them
 * and raises the matching callback. Candidates with a bad header, or that grow past 23 bytes, are
 * dropped.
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
    /// P3000EⅡ UV检测器通讯协议类
    /// </summary>
    public class Protocol_P3000_Detector4 : Protocol
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 回调-解析到自动采集结果
        /// </summary>
        public DelegateDtcrResolve4Au OnDtcrResolve4Au { get; set; }

        /// <summary>
        /// 回调-解析到灯状态
        /// </summary>
        public DelegateDtcrResolveLampStatus OnDtcrResolveLampStatus { get; set; }

        /// <summary>
        /// 回调-解析当前波长
        /// </summary>
        public DelegateDtcrResolveWave OnDtcrResolveWave { get; set; }

        /// <summary>
        /// 回调-解析到当前上升时间
        /// </summary>
        public DelegateDtcrResolveRistTime OnDtcrResolveRistTime { get; set; }

        /// <summary>
        /// Serializes Resolve, because its candidate buffers persist across calls and would be
        /// corrupted by two chunks processed at once.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// 构造
        /// </summary>
        public Protocol_P3000_Detector4() { validBytes = new List<List<byte>>(); dtcrValidBytes = new List<byte>(); }

        /// <summary>
        /// 归零
        /// </summary>
        public byte[] DtcrSetZero()
        {
            // Integer arguments such as 1 are converted to 1.0f, so the value field always carries
            // float bytes, not integer bytes.
            return DtcrDataTrim(0x01, 0x0E, 1);
        }

        /// <summary>
        /// 打开灯源
        /// </summary>
        public byte[] DtcrOpenLamp(bool open)
        {
            // Sends 1.0f to switch on and 0.0f to switch off.
            return DtcrDataTrim(0x01, 0x0C, open ? 1 : 0);
        }

        /// <summary>
        /// 设定波长
        /// </summary>
        /// <param name="wave"></param>
        public byte[] DtcrSetWave(int id, float wave)
        {
            // Maps channel ids to function codes: 1 gives 0, 2 gives 60, 3 gives 61, and any other
            // id, including 4, 0 or negatives, gives 62. DtcrResolveData reverses this mapping.
            byte pfc = (byte)(id == 1 ? 0 : (id == 2 ? 60 : (id == 3 ? 61 : 62)));

            return DtcrDataTrim(0x01, pfc, wave);
        }

        /// <summary>
        /// 设置上升时间
        /// </summary>
        public byte[] DtcrSetRistTime(float ristTime)
        {
            return DtcrDataTrim(0x01, 0x02, ristTime);
        }

        /// <summary>
        /// The int becomes a float parameter, so the serial number is sent as float bytes.
        /// </summary>
        public byte[] DtcrSetSerialNo(int no)
        {
            return DtcrDataTrim(0x01, 0x13, no);
        }

        public byte[] DtcrSetLampCount(int no)
        {
            return DtcrDataTrim(0x01, 0x1C, no);
        }

        public byte[] DtcrSetLampTime(int hour)
        {
            return DtcrDataTrim(0x01, 0x1D, hour);
        }

        public byte[] DtcrSetAuCoef(float coef)
        {
            return DtcrDataTrim(0x01, 0x06, coef);
        }

        public byte[] DtcrSetWaveCoef(float coef)
        {
            return DtcrDataTrim(0x01, 0x05, coef);
        }

        public byte[] DtcrSetWaveCheck()
        {
            return DtcrDataTrim(0x01, 0x0F, 1);
        }

        /// <summary>
        /// 查询灯状态
        /// </summary>
        public byte[] DtcrGetLampStatus()
        {
            // A read request still carries a four-byte value field, here 0.0f.
            return DtcrDataTrim(0x80, 0x0D, 0);
        }

        /// <summary>
        /// 获取当前波长
        /// </summary>
        public byte[] DtcrGetWave(int id)
        {
            byte pfc = (byte)(id == 1 ? 0 : (id == 2 ? 60 : (id == 3 ? 61 : 62)));
            return DtcrDataTrim(0x80, pfc, 1);
        }

        public byte[] DtcrGetRistTime()
        {
            return DtcrDataTrim(0x80, 0x02, 1);
        }

        public byte[] DtcrGetStep()
        {
            return DtcrDataTrim(0x80, 0x08, 1);
        }

        public byte[] DtcrGetRefEnergy()
        {
            return DtcrDataTrim(0x80, 0x0A, 1);
        }

        public byte[] DtcrGetSampleEnergy()
        {
            return DtcrDataTrim(0x80, 0x0B, 1);
        }

        public byte[] DtcrGetZeroEnergy()
        {
            return DtcrDataTrim(0x80, 0x17, 1);
        }

        public byte[] DtcrGetSampleBEnergy()
        {
            return DtcrDataTrim(0x80, 0x18, 1);
        }

        public byte[] DtcrGetRefBEnergy()
        {
            return DtcrDataTrim(0x80, 0x19, 1);
        }

        /// <summary>
        /// 获取波长1的AU值,即实时在采集过程中
        /// </summary>
        public byte[] DtcrGetWave1Au()
        {
            return DtcrDataTrim(0x80, 0xFD, 0);
        }

        /// <summary>
        /// 波长1的信息。
        /// </summary>
        public byte[] DtcrGetWave1CurrAu()
        {
            return DtcrDataTrim(0x80, 0xFE, 0);
        }

        /// <summary>
        /// 波长1的AU值
        /// </summary>
        public byte[] DtcrGetWave1Aus()
        {
            return DtcrDataTrim(0x80, 0xFF, 0);
        }

        /// <summary>
        /// 依次查询各个波长的状态
        /// </summary>
        public byte[] DtcrGet4Au()
        {
            return DtcrDataTrim(0x80, 0xFC, 0);
        }

        /// <summary>
        /// P3000产品数据转发命令头
        /// 0x80表示读数据,0x01表示写数据
        /// </summary>
        private byte[] DtcrDataTrim(byte A, byte B, float C)
        {
            // Each frame is these five bytes, then mode, function and four value bytes: 11 bytes
            // in all.
            byte[] bytes = new byte[] { 0x6F, 0x70, 0x6E, 0x80, 0x04 };

            bytes = Util.Append(bytes, new byte[] { A, B });

            // Float bytes come in machine byte order. For example, DtcrSetWave(2, 254) on a
            // little-endian machine gives 6F 70 6E 80 04 01 3C 00 00 7E 43.
            bytes = Util.Append(bytes, BitConverter.GetBytes(C));

            return bytes;
        }

        /// <summary>
        /// 四波长采集返回数据
        /// </summary>
        public string DtcrResolve4SmplData(byte[] data)
        {
            // Reads four floats at offsets 7, 11, 15 and 19, so data needs at least 23 bytes, or
            // BitConverter throws. The callback receives them in this order.
            float r190 = BitConverter.ToSingle(data, 7);
            float r214 = BitConverter.ToSingle(data, 11);
            float r254 = BitConverter.ToSingle(data, 15);
            float r280 = BitConverter.ToSingle(data, 19);
            if (null != OnDtcrResolve4Au) this.OnDtcrResolve4Au(r190, r214, r254, r280);

            return "采集数据:" + r190 + "," + r214 + "," + r254 + "," + r280;
        }


        /// <summary>
        /// 缓存协议用
        /// </summary>
        private List<List<byte>> validBytes = new List<List<byte>>();

        private List<byte> dtcrValidBytes = new List<byte>();
        /// <summary>
        /// 数据初步解析:初步的
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
            // True when this call completed at least one frame. Frames that are still partial stay
            // buffered for the next call.
            bool bResolved = false;

            object _lock = thisLock;
            try
            {
                // The lock is taken inside try so that the finally block releases it even when
                // decoding throws.
                System.Threading.Monitor.Enter(_lock);
                {
                    foreach (byte data in datas)
                    {
                        // Any 0x6F byte, even one inside a frame, opens a new candidate. Every
                        // candidate sees every later byte, so a frame whose payload holds 0x6F is
                        // still found by its earlier candidate.
                        if (data == 0x6F)/*检测器:用于和上位机和检测器之间的信息传输*/
                        {
                            validBytes.Add(new List<byte>());
                        }

                        // Indices are gathered first and removed afterwards, so removals do not
                        // shift the loop over validBytes.
                        var removeIndex = new List<int>();
                        for (int i = 0; i < validBytes.Count; i++)
                        {
                            validBytes[i].Add(data);

                            //帧头不符
                            if ((validBytes[i].Count == 5) && //长度达到额定长度
                                ((validBytes[i][1] != 0x70) || (validBytes[i][2] != 0x6E)
                                || (validBytes[i][3] != 0x80 && validBytes[i][4] != 0x04)))
                            {
                                // Checked only at exactly five bytes. A candidate whose second and
                                // third bytes are not 0x70, 0x6E is discarded here.
                                removeIndex.Add(i);
                            }
                            else//检测器返回数据:解析完成的
                            if ((validBytes[i].Count == 11) && //长度达到额定长度
                                (validBytes[i][6] != 0xFF))
                            {
                                // An 11-byte candidate is complete unless byte 6 is 0xFF. If byte
                                // 6 is 0xFF, the candidate keeps growing toward 23 bytes.
                                DtcrResolveData(validBytes[i].ToArray());
                                removeIndex.Add(i);
                                bResolved = true;
                            }
                            else
                            if ((validBytes[i].Count == 23) //长度达到额定长度
                                && (validBytes[i][6] == 0xFF)) //采集
                            {
                                // A 23-byte candidate with 0xFF at byte 6 is a four-value sample
                                // frame.
                                DtcrResolveData(validBytes[i].ToArray());
                                removeIndex.Add(i);
                                bResolved = true;
                            }
                            else if (validBytes[i].Count > 23) //有用异常经过的情况
                            {
                                // Past 23 bytes, no frame length can match, so the candidate is
                                // abandoned.
                                removeIndex.Add(i);
                            }
                        }

                        // Removes from the highest index down so the lower stored indices stay
                        // valid.
                        for (int i = removeIndex.Count - 1; i >= 0; --i)
                            validBytes.RemoveAt(removeIndex[i]);
                        removeIndex.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips the rest of this chunk, but the candidates collected so far
                // remain for later calls.
                log.Error("解析失败：" + ResolveStr(datas, "") + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
            finally
            {
                System.Threading.Monitor.Exit(_lock);//释放对象
            }

            return bResolved;
        }

        private void DtcrResolveData(byte[] datas)
        {
            bool bResolved = true;
            string logStr = "";
            try
            {
                // Dispatches on length only: 23 bytes is a sample frame and 11 bytes is a
                // single-value reply.
                if (23 == datas.Length)
                {
                    logStr = DtcrResolve4SmplData(datas);
                }
                else if (11 == datas.Length)
                {
                    // Byte 6 is the function code and bytes 7 to 10 are the float value, matching
                    // the command layout.
                    int A = datas[5];
                    int B = datas[6];
                    float C = BitConverter.ToSingle(datas, 7);
                    switch (B)
                    {
                        // The lamp counts as on only when the value is exactly 1.0f.
                        case 0x0D: if (null != OnDtcrResolveLampStatus) this.OnDtcrResolveLampStatus(C == 1 ? true : false); logStr = "灯状态(1亮,0灭):" + C; break;
                        // Codes 0, 60, 61 and 62 map back to channels 1 to 4, mirroring
                        // DtcrSetWave.
                        case 0x00: if (null != OnDtcrResolveWave) this.OnDtcrResolveWave(1, C); logStr = "波长1:" + C; break;
                        case 60: if (null != OnDtcrResolveWave) this.OnDtcrResolveWave(2, C); logStr = "波长2:" + C; break;
                        case 61: if (null != OnDtcrResolveWave) this.OnDtcrResolveWave(3, C); logStr = "波长3:" + C; break;
                        case 62: if (null != OnDtcrResolveWave) this.OnDtcrResolveWave(4, C); logStr = "波长4:" + C; break;
                        case 0x02: if (null != OnDtcrResolveRistTime) this.OnDtcrResolveRistTime(C); logStr = "时间常数:" + C; break;
                        // Unknown function codes are logged and produce no callback.
                        default: log.Debug("解析失败：无法识别的B(" + B + ")"); break;
                    }
                }
                else log.Debug("解析失败：数据长度不对(" + datas.Length + ")" + ResolveStr(datas, logStr));
                if (bResolved) log.Debug("解析成功：" + ResolveStr(datas, logStr));
            }
            catch (Exception ex)
            {
                log.Error("解析失败：" + ResolveStr(datas, logStr) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Accepts 190 to 740 inclusive. For example, 189.9 throws and 190 passes.
        /// </summary>
        public void ValidateDtcrWave(float wave) { if (wave < 190 || wave > 740) throw new Exception(Lang.PS("波长:{0}错误,必须{1}", "" + wave + " nm", "190-740 nm")); }
    }
}
