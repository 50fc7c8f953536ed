/*
 * Encodes commands for a pump and a wavelength detector into framed byte messages and decodes
 * their replies. Each command builder packs its parameters into 4-byte little-endian groups.
 * getSendBytes then adds a four-byte header with a checksum, pads the body to 16 bytes, doubles
 * every DLE and wraps it in DLE STX ... DLE ETX. Resolve runs the reverse path: it strips the
 * framing and escapes, keeping its progress in fields across calls. It passes each 16-byte frame
 * whose checksum matches to resolve, which routes on byte 1 to PumpResolve or DtcrResolve. Those
 * decode fields and hand them to the assigned delegate properties, whose returned text is logged.
 */
using log4net;
using SelbeRo.Common;
using SelbeRo.CtrlUC;
using SzUtil;
using System;
using System.Collections;
using System.Reflection;

namespace SzCtrlWelnoVel
{
    /// <summary>
    /// The parser fields belong to the instance, so bytes from one stream must reach Resolve in
    /// order, and two streams fed into one object would mix their frames.
    /// </summary>
    public class Protocol_WelnoVel : Protocol
    {
        //泵 指令6字节 满16字节  有效数据 4个字节
        //温控 指令6字节 1个字节计数器 数据9个字节
        //DTCRB阀 指令6字节 满16字节  有效数据 4个字节
        //一 泵
        public DelegateResolvePumpStatus OnResolvePumpAStatus { get; set; }
        /// <summary>
        /// Same as pump A, for frames whose byte 1 is 0xC1.
        /// </summary>
        public DelegateResolvePumpStatus OnResolvePumpBStatus { get; set; }

        //四 DTCRB阀
        public DelegateResolveDtcrStatus OnResolveDtcrStatus { get; set; }
        /// <summary>
        /// Receives the three 4-byte fields as floats in the order third, first, second.
        /// </summary>
        public DelegateResolveDtcrSampleData OnResolveDtcrSampleData { get; set; }
        /// <summary>
        /// Receives the same three fields in the same reordered layout as the sample data.
        /// </summary>
        public DelegateResolveDtcrProgBlank OnResolveDtcrProgBlank { get; set; }
        /// <summary>
        /// Receives only the first two 4-byte fields.
        /// </summary>
        public DelegateResolveDtcrScanBlank OnResolveDtcrScanBlank { get; set; }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// DLE STX opens a frame, DLE ETX closes it, and a data byte equal to DLE travels doubled.
        /// </summary>
        public const byte DLE = 0x10;
        public const byte STX = 0x02;
        public const byte ETX = 0x03;

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="datas"></param>
        public void Resolve(byte[] datas)
        {
            // A thrown exception abandons the rest of this buffer, but the parser fields keep
            // their values for the next call.
            try
            {
                for (int i = 0; i < datas.Length; i++)
                {
                    // is10 is true when the previous byte was an unpaired DLE, so this byte is
                    // read as a control code rather than plain data.
                    byte b = datas[i];
                    //010处理双16
                    if (is10)
                    {
                        //start
                        if (b == STX)
                        {
                            //清除旧数据
                            isStart = true;
                            // The frame restarts here: everything gathered before, including the
                            // DLE just appended, is discarded.
                            validBytes = new byte[] { };
                            continue;
                        }
                        //END
                        else if (isStart && b == ETX)
                        {
                            // The ETX is still appended below and is trimmed together with its DLE
                            // once the frame is handled in this same iteration.
                            isEnd = true;
                        }
                        else if (b == DLE)
                        {
                            // DLE DLE is an escaped data 0x10: the first copy is kept and this one
                            // dropped, so the pair does not arm DLE again.
                            is10 = false;
                            continue;
                        }
                        // Any other byte after a DLE clears the flag and is kept as ordinary data.
                        is10 = false;
                    }

                    // The DLE itself is still appended below; the next byte decides whether it was
                    // an escape, a frame marker or data.
                    if (b == DLE) is10 = true;

                    //扩充数组加入当前数据
                    Array.Resize<byte>(ref validBytes, validBytes.Length + 1);
                    validBytes[validBytes.Length - 1] = b;

                    //解析数据
                    if (isEnd)
                    {
                        // Example: a 16-byte body ends with DLE ETX, so 18 bytes are held and
                        // trimming two leaves 16.
                        isEnd = false;
                        //减少最后的010 和 03
                        Array.Resize<byte>(ref validBytes, validBytes.Length - 2);

                        // checkSum reads index 3, so the length test must run first to avoid an
                        // index exception on short frames.
                        if (validBytes.Length == 16 && checkSum(validBytes))
                        {
                            // resolve runs synchronously, so every handler is called on the thread
                            // that called Resolve.
                            resolve(validBytes);
                        }
                        else log.Error("无效数据，校验码不正确或有效长度不为16个字节(" + validBytes.Length + "字节)：" + Util.GetBytesToX2Str(datas, true));
                        //清空有效数据
                        validBytes = new byte[] { };
                    }//end if
                }
            }
            catch (Exception e)
            {
                // The log shows the whole input buffer, not the partly collected frame.
                log.Error(e.Message + " " + Util.GetBytesToX2Str(datas, true));
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Kept across calls, so a DLE at the end of one buffer is paired with the first byte of
        /// the next.
        /// </summary>
        private bool is10 = false;

        /// <summary>
        /// Set by DLE ETX and cleared as soon as that frame is processed in the same iteration.
        /// </summary>
        private bool isEnd = false;

        /// <summary>
        /// Set by the first DLE STX and never reset, so it only ignores a DLE ETX that arrives
        /// before any frame has started.
        /// </summary>
        private bool isStart = false;

        /// <summary>
        /// Bytes of the frame being collected, still holding the closing DLE ETX until it is
        /// trimmed.
        /// </summary>
        private byte[] validBytes = new byte[] { };

        /// <summary>
        /// 解释泵报文信息
        /// </summary>
        /// <param name="validBytes">完整的泵报文信息</param>
        private void resolve(byte[] validBytes)
        {
            bool ok = true;
            string resolveStr = "";
            // Stays -1 when byte 1 matches none of the codes below.
            int dtcr = -1; //DTCRB阀
            try
            {
                //无需考虑HWC
                //地址
                byte id = validBytes[0];
                //分段，发送指令或查询数据
                switch (validBytes[1])
                {
                    case 0xD0: dtcr = 0; break;//DTCRB阀 设置
                    case 0xC0: dtcr = 1; break;//DTCRB阀 工作
                    case 0xC1: dtcr = 2; break;//DTCRB阀 采样
                    case 0xC2: dtcr = 3; break;//DTCRB阀 报告
                    case 0xA0: dtcr = 4; break;//DTCRB阀 清空
                    case 0x01: dtcr = 5; break;//DTCRB阀 密码
                    case 0x70: dtcr = 6; break;//DTCRB阀 恢复出厂设置
                }
                //处理
                switch (dtcr)
                {
                    // Codes 1 and 2 are pumps A and B. Codes 0, 3, 4, 5 and unmatched bytes get no
                    // decoding, and the empty result is still logged as a success.
                    case 1: resolveStr = PumpResolve(1, validBytes); break;
                    case 2: resolveStr = PumpResolve(2, validBytes); break;
                    // Code 6 goes to the detector decoder, which then selects by byte 2.
                    case 6: resolveStr = DtcrResolve(6, validBytes); break;
                }
                if (ok) log.Debug("解析成功：" + ResolveStr(validBytes, resolveStr));
            }
            catch (Exception e)
            {
                log.Error("解析失败：" + ResolveStr(validBytes, resolveStr) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Checks the one's-complement checksum in byte 3: sum every byte modulo 256 with byte 3
        /// counted as 0, invert, and compare. Example: bytes summing to 0x1234 keep 0x34, and
        /// inverted that is 0xCB, which byte 3 must hold.
        /// </summary>
        private bool checkSum(byte[] validBytes)
        {
            byte sourceB3 = validBytes[3];

            // Byte 3 is zeroed in the caller's array for the sum and restored before returning, so
            // validBytes ends unchanged.
            validBytes[3] = (byte)(0);
            //求和
            byte sum = 0;
            // byte addition wraps, keeping only the low 8 bits of the total.
            foreach (byte b in validBytes) { sum += b; }
            //求反
            validBytes[3] = sourceB3;
            int bs = sum ^ 0xFF;
            //验证
            return (sourceB3 == bs);
        }

        /// <summary>
        /// Builds a complete outgoing frame from address p, function code func and the parameter
        /// bytes in list. list is changed in place: the header goes in at its front, then it is
        /// padded and escaped. A body longer than 16 bytes is neither padded nor cut.
        /// </summary>
        private byte[] getSendBytes(byte p, byte func, ArrayList list)
        {
            //加入固定信息
            ArrayList headList = new ArrayList();
            // Header: a fixed 0x20, the address, the function code, then the checksum slot, which
            // is zero while summing.
            headList.Add((byte)(0x20));
            headList.Add(p);
            headList.Add(func);
            headList.Add((byte)(0x00));
            list.InsertRange(0, headList);
            //加入填充字符
            if (list.Count < 16) { for (int i = list.Count; i < 16; i++) { list.Add((byte)(0xFF)); } }
            //求和 (over the unescaped bytes, as the receiver checks it)
            int sum = 0;
            // Padding is added before summing, so it is covered. After the XOR, the int's low byte
            // follows checkSum's rule: 0x1234 becomes 0x12CB and is stored as 0xCB.
            for (int i = 0; i < list.Count; i++) sum += (byte)list[i];
            //求反
            sum ^= 0xFF;
            list[3] = (byte)sum;
            //加入转义字符
            for (int i = 0; i < list.Count; i++)
            {
                // Each DLE gets a second DLE before it, and the index then skips both copies, so
                // one 0x10 becomes exactly 0x10 0x10.
                if ((byte)list[i] == DLE)
                {
                    list.Insert(i, DLE);
                    //重扫描
                    i++;
                }
            }
            //加入起止序列
            byte[] bytes = new byte[list.Count + 4];
            // Final length is the escaped body plus 4: a 16-byte body holding one 0x10 gives 17 +
            // 4 = 21 bytes.
            bytes[0] = DLE;
            bytes[1] = STX;
            bytes[list.Count + 2] = DLE;
            bytes[list.Count + 3] = ETX;
            //复制数组
            for (int i = 0; i < list.Count; i++) { bytes[i + 2] = (byte)list[i]; }
            return bytes;
        }

        /// <summary>
        /// Turns decimal text into 4 little-endian bytes. null gives four zero bytes for unused
        /// slots, and blank text throws. int.Parse throws on a decimal point or a value beyond the
        /// int range. Example: "90000" is 0x00015F90, sent as 90 5F 01 00.
        /// </summary>
        private ArrayList getDByString(string str)
        {
            if (str == null)
            {
                ArrayList arr = new ArrayList();
                arr.Add((byte)(0));
                arr.Add((byte)(0));
                arr.Add((byte)(0));
                arr.Add((byte)(0));
                return arr;
            }
            if (str.Trim().Equals("")) throw new Exception(Lang.PS("输入信息不得为空"));
            ArrayList bytes = new ArrayList();
            // Negative values go out in two's complement: -1 gives FF FF FF FF.
            int value = int.Parse(str);
            bytes.Add((byte)(0xFF & value));
            bytes.Add((byte)((0xFF00 & value) >> 8));
            bytes.Add((byte)((0xFF0000 & value) >> 16));
            bytes.Add((byte)((0xFF000000 & value) >> 24));
            return bytes;
        }

        /// <summary>
        /// Reverses getDByString: little-endian bytes become an int, so 90 5F 01 00 gives 90000.
        /// Every caller passes four bytes; an empty array throws.
        /// </summary>
        private int getBytesToInt(byte[] bytes)
        {
            int len = bytes.Length;
            if (len < 1)
            {
                throw new Exception(Lang.PS("byte数组长度小于1"));
            }
            int value = bytes[0] & 0xFF;
            if (len > 1)
            {
                value |= (bytes[1] << 8) & 0xFF00;
            }
            if (len > 2)
            {
                value |= (bytes[2] << 16) & 0xFF0000;
                // Cast back to int, a top byte of 0x80 or more gives a negative value.
                value |= (int)((bytes[3] << 24) & 0xFF000000);
            }
            return value;
        }
        //----------------------------------------------------------------------------------------------------
        #region DTCR

        /// <summary>
        /// 解释DTCR报文信息
        /// </summary>
        /// <param name="datas">完整的DTCR报文信息</param>
        /// <returns>报文解释结果</returns>
        public string DtcrResolve(int id, byte[] datas)
        {
            try
            {
                string resolveStr = "";
                byte B2 = datas[2];
                //
                if (B2 == 0x80 && OnResolveDtcrStatus != null) resolveStr += OnResolveDtcrStatus(GetDtcrStatus(datas));
                else if (B2 == 0xA0 && OnResolveDtcrSampleData != null) resolveStr += OnResolveDtcrSampleData(GetDtcrSampleData(datas));
                else if (B2 == 0xA1 && OnResolveDtcrProgBlank != null) resolveStr += OnResolveDtcrProgBlank(GetDtcrProgBlank(datas));
                else if (B2 == 0xA2 && OnResolveDtcrScanBlank != null) resolveStr += OnResolveDtcrScanBlank(GetDtcrScanBlank(datas));

                return resolveStr;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                return e.Message;
            }
        }

        /// <summary>
        /// 设置程序的波长/时间参数
        /// </summary>
        /// <param name="hwc">DTCR的地址</param>
        /// <param name="wave">波长 nm</param>
        /// <param name="time">时间 min</param>
        /// <returns>带地址数据串</returns>
        public byte[] SetDtcrProgWaveTime(byte hwc, float wave, float time)
        {
            byte cmd = 0x01;
            // Time is sent in whole milliseconds: 1.5 min gives "90000".
            ArrayList dataTime = getDByString((time * 60000f).ToString("0"));
            // The wave is sent rounded to whole nm.
            ArrayList dataWave = getDByString(wave.ToString("0"));
            // Command 0x21: the body opens with sub-command 0x01 and three zeros, then the time in
            // milliseconds and the wavelength, 12 bytes in all.
            ArrayList reserve = new ArrayList { cmd, (byte)(0), (byte)(0), (byte)(0) };
            reserve.AddRange(dataTime);
            reserve.AddRange(dataWave);
            return getSendBytes(hwc, (byte)0x21, reserve);
        }

        /// <summary>
        /// 设置设置波长
        /// </summary>
        /// <param name="hwc">DTCR的地址</param>
        /// <param name="wave">波长 nm</param>
        /// <returns>带地址数据串</returns>
        public byte[] SetDtcrWave(byte hwc, float wave)
        {
            // Command 0x22: the wavelength rounded to whole nm, 254.6 becoming 255, followed by
            // eight zero bytes.
            ArrayList dataWave = getDByString(wave.ToString("0"));
            ArrayList noUse1 = getDByString(null);
            ArrayList noUse2 = getDByString(null);
            ArrayList allBData = new ArrayList();
            allBData.AddRange(dataWave);
            allBData.AddRange(noUse1);
            allBData.AddRange(noUse2);
            return getSendBytes(hwc, (byte)0x22, allBData);
        }
        /// <summary>
        /// 设置波长扫描参数
        /// </summary>
        /// <param name="hwc">DTCR的地址</param>
        /// <param name="step">波长间隔 单位nm</param>
        /// <param name="begin">波长下限 单位nm</param>
        /// <param name="end">波长上限 单位nm</param>
        /// <returns>带地址数据串</returns>
        public byte[] SetDtcrScanWave(byte hwc, float begin, float end, float step)
        {
            // The step is sent in hundredths of a nm: 0.5 nm gives 50. begin and end are sent
            // rounded to whole nm.
            ArrayList dataTime = getDByString((step * 100f).ToString("0"));
            ArrayList dataBegin = getDByString(begin.ToString("0"));
            ArrayList dataEnd = getDByString(end.ToString("0"));
            // The body order is step, begin, end, unlike the parameter order begin, end, step;
            // sent as command 0x23.
            ArrayList allBData = new ArrayList();
            allBData.AddRange(dataTime);
            allBData.AddRange(dataBegin);
            allBData.AddRange(dataEnd);
            return getSendBytes(hwc, (byte)0x23, allBData);
        }

        /// <summary>
        /// Command 0x24 with an all-zero 12-byte body.
        /// </summary>
        public byte[] QueryDtcrSpecialWave(byte hwc)
        {
            ArrayList arr0 = getDByString(null);
            ArrayList arr1 = getDByString(null);
            ArrayList arr2 = getDByString(null);
            ArrayList allBData = new ArrayList();
            allBData.AddRange(arr0);
            allBData.AddRange(arr1);
            allBData.AddRange(arr2);
            return getSendBytes(hwc, (byte)0x24, allBData);
        }
        /// <summary>
        /// 设置频率
        /// </summary>
        /// <param name="hwc">DTCR的地址</param>
        /// <param name="freq">频率 单位Hz</param>
        /// <returns>带地址数据串</returns>
        public byte[] SetDtcrFreq(byte hwc, int freq)
        {
            // Command 0x25: the frequency as a 4-byte integer, then eight zero bytes;
            // freq.ToString() has no decimal point, so it parses as is.
            ArrayList arr0 = getDByString(freq.ToString());
            ArrayList arr1 = getDByString(null);
            ArrayList arr2 = getDByString(null);
            ArrayList allBData = new ArrayList();
            allBData.AddRange(arr0);
            allBData.AddRange(arr1);
            allBData.AddRange(arr2);
            return getSendBytes(hwc, (byte)0x25, allBData);
        }

        /// <summary>
        /// 控制灯光
        /// </summary>
        /// <param name="hwc">DTCR的地址</param>
        /// <param name="cmd">0表示灯管关闭 1表示灯管预热3分钟 2表示灯管打开</param>
        /// <returns>带地址数据串</returns>
        public byte[] SetDtcrLamp(byte hwc, byte cmd)
        {
            // Command 0x28: cmd goes in the first body byte and the other eleven are zero.
            ArrayList arr0 = getDByString(null);
            ArrayList arr1 = getDByString(null);
            ArrayList dataBSource = new ArrayList { cmd, (byte)(0), (byte)(0), (byte)(0) };
            dataBSource.AddRange(arr0);
            dataBSource.AddRange(arr1);
            return getSendBytes(hwc, (byte)0x28, dataBSource);
        }

        /// <summary>
        /// Sends command 0x81 with a first body byte chosen by cmd. Values 0 to 4 map to 0x21,
        /// 0x22, 0x24, 0x25 and 0x26, both 5 and 6 map to 0x30, and any other cmd sends 0. The
        /// remaining eleven body bytes are zero.
        /// </summary>
        public byte[] DtcrActivity(byte hwc, byte cmd)
        {
            byte B0 = cmd == 0 ? (byte)0x21 :
                cmd == 1 ? (byte)0x22 :
                cmd == 2 ? (byte)0x24 :
                cmd == 3 ? (byte)0x25 :
                cmd == 4 ? (byte)0x26 :
                cmd == 5 ? (byte)0x30 :
                cmd == 6 ? (byte)0x30 : (byte)0;
            byte[] noUse = new byte[] { 0x00, 0x00, 0x00 };
            ArrayList arr0 = getDByString(null);
            ArrayList arr1 = getDByString(null);
            ArrayList dataB = new ArrayList { B0, noUse[0], noUse[1], noUse[2] };
            dataB.AddRange(arr0);
            dataB.AddRange(arr1);
            return getSendBytes(hwc, (byte)0x81, dataB);
        }

        /// <summary>
        /// Produces the same frame as DtcrActivity with cmd 0: command 0x81 with body 0x21 then
        /// eleven zeros.
        /// </summary>
        public byte[] SetDtcrWaveScanRun(byte hwc)
        {
            ArrayList arr0 = getDByString(null);
            ArrayList dataB = new ArrayList { (byte)0x21, (byte)(0), (byte)(0), (byte)(0) };
            dataB.AddRange(arr0);
            // Adding the same list twice appends its four zero bytes twice.
            dataB.AddRange(arr0);
            return getSendBytes(hwc, (byte)0x81, dataB);
        }

        /// <summary>
        /// Only bytes 8-11 are used, and their low 10 bits become Wave: raw 0x000004FE gives 0x0FE
        /// = 254. LampRunTime and RunTimes stay 0.
        /// </summary>
        private DtcrStatus GetDtcrStatus(byte[] data)
        {
            byte[] arr0 = new byte[] { data[4], data[5], data[6], data[7] };
            byte[] arr1 = new byte[] { data[8], data[9], data[10], data[11] };
            byte[] arr2 = new byte[] { data[12], data[13], data[14], data[15] };
            int B1 = getBytesToInt(arr1);
            int wave = B1 & 0X3FF;
            var bean = new DtcrStatus();
            bean.Wave = wave;

            return bean;
        }
        /// <summary>
        /// Reads bytes 4-7, 8-11 and 12-15 as integers and returns them as floats in the order
        /// third, first, second.
        /// </summary>
        private float[] GetDtcrSampleData(byte[] data)
        {
            byte[] arr0 = new byte[] { data[4], data[5], data[6], data[7] };
            byte[] arr1 = new byte[] { data[8], data[9], data[10], data[11] };
            byte[] arr2 = new byte[] { data[12], data[13], data[14], data[15] };
            // Integers above 16777216 can lose precision when stored as float.
            float f0 = getBytesToInt(arr0);
            float f1 = getBytesToInt(arr1);
            float f2 = getBytesToInt(arr2);
            return new float[] { f2, f0, f1 };
        }
        /// <summary>
        /// Same layout and reordering as the sample data.
        /// </summary>
        private float[] GetDtcrProgBlank(byte[] data)
        {
            byte[] arr0 = new byte[] { data[4], data[5], data[6], data[7] };
            byte[] arr1 = new byte[] { data[8], data[9], data[10], data[11] };
            byte[] arr2 = new byte[] { data[12], data[13], data[14], data[15] };
            float f0 = getBytesToInt(arr0);
            float f1 = getBytesToInt(arr1);
            float f2 = getBytesToInt(arr2);
            return new float[] { f2, f0, f1 };
        }
        /// <summary>
        /// Returns only the integers from bytes 4-7 and 8-11; bytes 12-15 are not part of the
        /// result.
        /// </summary>
        private float[] GetDtcrScanBlank(byte[] data)
        {
            byte[] arr0 = new byte[] { data[4], data[5], data[6], data[7] };
            byte[] arr1 = new byte[] { data[8], data[9], data[10], data[11] };
            byte[] arr2 = new byte[] { data[12], data[13], data[14], data[15] };
            float f0 = getBytesToInt(arr0);
            float f1 = getBytesToInt(arr1);
            return new float[] { f0, f1 };
        }
        #endregion
        //----------------------------------------------------------------------------------------------------
        #region Pump
        /// <summary>
        /// 解释泵报文信息
        /// </summary>
        /// <param name="datas">完整的泵报文信息</param>
        /// <returns>报文解释结果</returns>
        public string PumpResolve(int id, byte[] datas)
        {
            try
            {
                string resolveStr = "";
                byte B2 = datas[2];
                // Only byte 2 = 0x80, the status reply, is decoded. id 1 reports to pump A's
                // handler and id 2 to pump B's. Any other byte 2 returns text ending in it as hex,
                // so 0x81 ends in "81".
                switch (B2)
                {
                    case 0x80:
                        if (id == 1 && OnResolvePumpAStatus != null) resolveStr += OnResolvePumpAStatus(GetPumpStatus(datas));
                        else if (id == 2 && OnResolvePumpBStatus != null) resolveStr += OnResolvePumpBStatus(GetPumpStatus(datas));
                        break;//状态（泵状态，流速，压力） 
                    default: resolveStr += "无法解析的操作:" + B2.ToString("X2"); break;
                }

                return resolveStr;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                // As in DtcrResolve, errors come back as the result text rather than propagating.
                return e.Message;
            }
        }
        /// <summary>
        /// 设置压力和流量
        /// </summary>
        /// <param name="pumpHwc"></param>
        /// <param name="B0">1设置流速 3设置最大最小压力</param>
        /// <param name="minPressKpa">kpa</param>
        /// <param name="maxPressKpa">kpa</param>
        /// <param name="flow">流速 ml/min</param>
        /// <returns></returns>
        public byte[] SetPumpPressLimitFlow(byte pumpHwc, byte B0, float minPressKpa, float maxPressKpa, float flow)
        {
            // Command 0x20; the first body byte B0 picks the layout and is followed by three
            // zeros.
            ArrayList sendDatas = new ArrayList();
            sendDatas.Add(B0);
            sendDatas.Add((byte)(0x00));
            sendDatas.Add((byte)(0x00));
            sendDatas.Add((byte)(0x00));
            switch (B0)
            {
                // B0 = 1: flow in ml/min is sent as ul/min, 1.25 becoming 1250, followed by four
                // zeros; the pressures are ignored.
                case 1:
                    //ul/min
                    ArrayList arrFlow = getDByString((flow * 1000f).ToString("0"));
                    sendDatas.AddRange(arrFlow);//流速
                    sendDatas.AddRange(getDByString(null));
                    break;
                // B0 = 3: minimum then maximum pressure, rounded to whole kPa; flow is ignored.
                case 3:
                    ArrayList arrMinP = getDByString(minPressKpa.ToString("0"));
                    ArrayList arrMaxP = getDByString(maxPressKpa.ToString("0"));
                    sendDatas.AddRange(arrMinP);//最小压力
                    sendDatas.AddRange(arrMaxP);//最大压力
                    break;
                // Any other B0 throws before a frame is built.
                default: throw new Exception(Lang.PS("压力/流量设定 发送错误 B0=" + B0));
            }
            return getSendBytes(pumpHwc, (byte)0x20, sendDatas);
        }


        /// <summary>
        /// 泵活动
        /// </summary>
        /// <param name="pumpHwc"></param>
        /// <param name="cmd"></param>
        /// <param name="p">flow-ml/min, times-min</param>
        /// <returns></returns>
        public byte[] PumpActivity(byte pumpHwc, byte cmd, params float[] p)
        {
            // cmd is the first body byte and param1 the second; without a matching case below,
            // both data groups stay zero and p is ignored.
            byte param1 = 0x00;
            ArrayList dataA = getDByString(null);//2-5
            ArrayList dataB = getDByString(null);//6-9
            switch (cmd)
            {
                // Wash needs exactly two values: flow in ml/min sent as ul/min, and time in
                // minutes sent as ms, so 2 min gives 120000.
                case 0x03://清洗 参数1为 流速 参数3为 时间 后面都不用了
                    if (p == null || p.Length != 2) throw new Exception(Lang.PS("清洗命令错误，流量或时间为空"));
                    dataA = getDByString((p[0] * 1000f).ToString("0"));
                    dataB = getDByString((p[1] * 60000f).ToString("0"));
                    break;
                case 0x30://中文。参数1为0时表示为 汉语 为1时表示 英语
                    if (p == null || p.Length != 1) throw new Exception(Lang.PS("中英文切换命令错误，不确定中文还是英文"));
                    // p[0] is rounded and must fall in 0..255, or Convert.ToByte throws.
                    param1 = Convert.ToByte(p[0].ToString("0"), 10);
                    break;
            }
            ArrayList dataBSource = new ArrayList { cmd, param1, (byte)(0), (byte)(0) };//参数1-4
            dataBSource.AddRange(dataA);
            dataBSource.AddRange(dataB);
            return getSendBytes(pumpHwc, (byte)0x81, dataBSource);
        }

        /// <summary>
        /// Reads the status code from byte 4, flow from bytes 8-11 and pressure from bytes 12-15,
        /// each integer divided by 1000: raw 1250 becomes 1.25.
        /// </summary>
        private PumpStatus GetPumpStatus(byte[] data)
        {
            byte goilStatus = data[4];
            byte hvAlert = data[5];
            byte rampingCounter = data[6];
            byte[] arr1 = new byte[] { data[8], data[9], data[10], data[11] };
            byte[] arr2 = new byte[] { data[12], data[13], data[14], data[15] };
            PumpStatus bean = new PumpStatus();
            bean.Flow = getBytesToInt(arr1) / 1000f;
            bean.Press = getBytesToInt(arr2) / 1000f;
            bean.Status = goilStatus;
            return bean;
        }
        #endregion

        //----------------------------------------------------------------------------------------------------
        #region Validate

        /// <summary>
        /// 验证最大最小压力是否在45Mpa内
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="unit"></param>
        public void ValidatePress(float min, float max, PressUnit unit)
        {
            //验证压力，必须是0-45Mpa之间
            min = (float)(Util.ConvertPressUnit(min, unit, PressUnit.Mpa));
            max = (float)(Util.ConvertPressUnit(max, unit, PressUnit.Mpa));
            // Both bounds are converted to MPa first, so the 0-45 limit holds in any unit. A min
            // above max fails this first check and reports the minimum.
            if ((min < 0.0 || min > 45.0) || min > max) throw new Exception(Lang.PS("最小压力:{0} 错误,必须{1},并且小于最大压力", min + " " + unit, "0-45 Mpa"));
            if ((max < 0.0 || max > 45.0) || min > max) throw new Exception(Lang.PS("最大压力:{0} 错误,必须{1},并且大于最小压力", max + " " + unit, "0-45 Mpa"));
        }
        /// <summary>
        /// 验证最大最小流速是否在9.999内
        /// </summary>
        /// <param name="flow"></param>
        public void ValidateFlow(float flow)
        {
            //验证流速别超过9.999
            float max = (float)(SzUtil.Util.ConvertParseValue(SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("welnovel_pump_flow_max"), 9.999f, typeof(float)));
            // The upper limit comes from the INI key welnovel_pump_flow_max, with 9.999 passed
            // alongside; 0 and the limit itself pass.
            if (flow < 0 || flow > max) throw new Exception(Lang.PS("流速:{0} ml/min 错误,必须{1} ml/min", flow + "", "0-" + max));
        }
        #endregion
    }

    /// <summary>
    /// Decoded detector status; GetDtcrStatus fills only Wave.
    /// </summary>
    public class DtcrStatus
    {
        #region 扫描
        public float LampRunTime { get; set; }
        #endregion
        #region 时间程序

        /// <summary>
        /// 波长
        /// </summary>
        public float Wave { get; set; }
        #endregion

        public int RunTimes { get; set; }//扫描次数

    }


    /// <summary>
    /// Decoded pump status built by GetPumpStatus; Flow and Press hold the raw integers divided by
    /// 1000.
    /// </summary>
    public class PumpStatus
    {
        public float Press { get; set; }//当前压力值 单位kpa
        public float Flow { get; set; }//当前流速 单位ul/min
        public byte Status { get; set; }//当前泵状态
        /// <summary>
        /// Maps the status code to a localized name; codes not listed give an empty string.
        /// </summary>
        public string StatusName
        {
            get
            {
                string name = "";
                switch (Status)
                {
                    case 0x00: name = Lang.PS("停止"); break;
                    case 0x01: name = Lang.PS("准备中"); break;
                    case 0x02: name = Lang.PS("准备好"); break;
                    case 0x03: name = Lang.PS("运行中"); break;
                    case 0x04: name = Lang.PS("清洗"); break;
                    case 0x05: name = Lang.PS("程序"); break;
                    case 0x06: name = Lang.PS("调整中"); break;
                    case (byte)0x80: name = Lang.PS("泵过压"); break;
                    case (byte)0x81: name = Lang.PS("泵欠压"); break;
                }
                return name;
            }
        }
        public override string ToString()
        {
            return "状态:" + StatusName + " 流速:" + Flow + " ul/min 压力:" + Press + " Mpa";
        }
    }
}
