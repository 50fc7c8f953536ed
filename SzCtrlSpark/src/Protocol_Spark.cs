/*
 * Builds and parses the fixed-length ASCII frames of an instrument's serial protocol. Each
 * ASmplSend method checks some of its arguments, formats a value field and passes it with a
 * command code to TrimData, which wraps everything into a byte frame for the caller to send.
 * Incoming bytes go to ASmplResolve, which keeps a buffer and a start flag across calls and cuts
 * out 16-byte frames. Each frame goes to ASmplResolveData, which splits it, dispatches on its
 * four-character code to whichever On... handler is set, and logs the outcome. Parse errors are
 * logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SzCtrlSpark
{
    public class Protocol_Spark : SelbeRo.Common.Protocol
    {
        #region Resolve
        /// <summary>
        /// Callbacks for parsed frames, one per code. When a callback is null, its branch in
        /// ASmplResolveData skips parsing entirely, so a malformed value for that code raises no
        /// error. A non-null callback's return value is appended to the text logged for the frame.
        /// </summary>
        public DelegateASmplResolveConfiguration OnASmplResolveConfiguration { get; set; }
        public DelegateASmplResolveUsePrepMode OnASmplResolveUsePrepMode { get; set; }
        public DelegateASmplResolveLoopVolume OnASmplResolveLoopVolume { get; set; }
        public DelegateASmplResolveSyringeVolume OnASmplResolveSyringeVolume { get; set; }
        public DelegateASmplResolveSyringeSpeed OnASmplResolveSyringeSpeed { get; set; }
        public DelegateASmplResolveTraySegmentSettings OnASmplResolveTraySegmentSettings { get; set; }
        public DelegateASmplResolveSampleNeedleHeight OnASmplResolveSampleNeedleHeight { get; set; }
        public DelegateASmplResolveInjectionMode OnASmplResolveInjectionMode { get; set; }
        public DelegateASmplResolveTrayCoolingHeaterOnOff OnASmplResolveTrayCoolingHeaterOnOff { get; set; }
        public DelegateASmplResolveAirSegment OnASmplResolveAirSegment { get; set; }
        public DelegateASmplResolveHeadSpacePressure OnASmplResolveHeadSpacePressure { get; set; }
        /// <summary>
        /// The callbacks from here to the end of the region fire only for frames whose flag equals
        /// "1001". The ones above fire whatever the flag is.
        /// </summary>
        public DelegateASmplResolveASErrorCode OnASmplResolveASErrorCode { get; set; }
        public DelegateASmplResolveASStatus OnASmplResolveASStatus { get; set; }
        public DelegateASmplResolveASTrayTemperature OnASmplResolveASTrayTemperature { get; set; }
        public DelegateASmplResolveASAnalysisTime OnASmplResolveASAnalysisTime { get; set; }
        public DelegateASmplResolveASNumberOfInjections OnASmplResolveASNumberOfInjections { get; set; }
        public DelegateASmplResolveASActualSampleNumber OnASmplResolveASActualSampleNumber { get; set; }
        #endregion


        /// <summary>
        /// Bytes of the frame being assembled. The list survives between ASmplResolve calls, so a
        /// frame split over several reads is joined back together. It is cleared only when a new
        /// 0x02 start byte arrives.
        /// </summary>
        List<byte> validBytes = new List<byte>();
        /// <summary>
        /// True between a 0x02 start byte and a completed 16-byte frame. While false, arriving
        /// bytes still collect in validBytes, but no frame can be dispatched.
        /// </summary>
        bool isStart = false;
        #region Construction and Destruction

        public Protocol_Spark()
        {

        }

        /// <summary>
        /// Encodes a time as a leading space, one hour digit, then two-digit minutes and seconds,
        /// e.g. (1, 5, 30) gives " 10530". Only the hour is range-checked; minutes and seconds are
        /// padded to at least two digits.
        /// </summary>
        public byte[] ASmplSendPAnalyTime(int hour, int min, int sec)
        {
            if (hour > 9 || hour < 0)
                throw new Exception(SzUtil.Lang.PS("时间必须为{0}-{1} min", 0, 600));
            string str = " " + hour + min.ToString("00") + sec.ToString("00");
            return TrimData("01", "0100", str);
        }

        /// <summary>
        /// Sends two spaces and four digits, e.g. 250 gives "  0250". The 0–5000 limit matches
        /// ValidateLoopVolume.
        /// </summary>
        public byte[] ASmplSendPLoopVolume(int volumeUL)
        {
            if (volumeUL > 5000 || volumeUL < 0)
                throw new Exception(SzUtil.Lang.PS("注射量必须为{0}-{1} ul", 0, 5000));
            string str = "  " + volumeUL.ToString("0000");
            return TrimData("01", "0107", str);
        }

        /// <summary>
        /// The field layout depends on the plate number. Plates 1 and 2 use a two-digit column and
        /// row, e.g. (2, 3, 7, any) gives " 20307". Plate 3 uses a four-digit vial number, e.g. (3,
        /// any, any, 12) gives " 30012". Any other plate number leaves the field as a single space,
        /// giving an 11-byte frame.
        /// </summary>
        public byte[] ASmplSendPFirstSamplePosition(int plateNo, int columnNo, int rowNo, int vialNo)
        {
            string str = " ";
            if (plateNo == 1 || plateNo == 2)
                str += plateNo + columnNo.ToString("00") + rowNo.ToString("00");
            if (plateNo == 3)
                str += plateNo + vialNo.ToString("0000");
            return TrimData("01", "0108", str);
        }

        /// <summary>
        /// Same field layout as ASmplSendPFirstSamplePosition, sent under code 0109.
        /// </summary>
        public byte[] ASmplSendPLastSamplePosition(int plateNo, int columnNo, int rowNo, int vialNo)
        {
            string str = " ";
            if (plateNo == 1 || plateNo == 2)
                str += plateNo + columnNo.ToString("00") + rowNo.ToString("00");
            if (plateNo == 3)
                str += plateNo + vialNo.ToString("0000");
            return TrimData("01", "0109", str);
        }

        /// <summary>
        /// Same six-character layout as the loop volume, with a 0–9000 limit and code 0111.
        /// </summary>
        public byte[] ASmplSendPFlushVolume(int volumeUL)
        {
            if (volumeUL > 9000 || volumeUL < 0)
                throw new Exception(SzUtil.Lang.PS("冲洗量必须为{0}-{1} ul", 0, 9000));
            string str = "  " + volumeUL.ToString("0000");
            return TrimData("01", "0111", str);
        }

        /// <summary>
        /// The count is one digit after five spaces; the 1–9 check keeps it to exactly one digit.
        /// </summary>
        public byte[] ASmplSendPNumberOfInjections(int num)
        {
            if (num > 9 || num < 1)
                throw new Exception(SzUtil.Lang.PS("进样次数必须为{0}-{1} ul", 1, 9));
            string str = "     " + num;
            return TrimData("01", "0112", str);
        }

        /// <summary>
        /// This and the other single-flag setters send five spaces followed by "1" for true or "0"
        /// for false.
        /// </summary>
        public byte[] ASmplSendPTrayCoolingHeaterOnOff(bool on)
        {
            string str = "     " + (on ? "1" : "0");
            return TrimData("01", "0122", str);
        }

        /// <summary>
        /// The mode is appended unchecked after five spaces. Only a single-digit mode keeps the
        /// field at six characters and the frame at 16 bytes.
        /// </summary>
        public byte[] ASmplSendPInjectionMode(int mode)
        {
            string str = "     " + mode;
            return TrimData("01", "0124", str);
        }

        /// <summary>
        /// Five zero-padded digits after one space, e.g. 500 gives " 00500". There is no range
        /// check here.
        /// </summary>
        public byte[] ASmplSendPSyringeVolume(int volumeUL)
        {
            string str = " " + volumeUL.ToString("00000");
            return TrimData("01", "0125", str);
        }

        /// <summary>
        /// Sends tenths of a millimetre: 2.5 mm becomes 25, giving the field "    25". The
        /// two-digit format rounds the float, so 2.54 also gives 25. ASmplResolveData divides by 10
        /// to reverse the encoding.
        /// </summary>
        public byte[] ASmplSendPSampleNeedleHeight(float mm)
        {
            string str = "    " + (mm * 10).ToString("00");
            return TrimData("01", "0130", str);
        }

        /// <summary>
        /// Speed is sent as one unchecked digit after five spaces, like the injection mode.
        /// </summary>
        public byte[] ASmplSendPSyringeSpeed(int mode)
        {
            string str = "     " + mode;
            return TrimData("01", "0131", str);
        }

        /// <summary>
        /// Two zero-padded digits after four spaces, e.g. 4 gives "    04".
        /// </summary>
        public byte[] ASmplSendPTrayTemperature(int temp)
        {
            string str = "    " + temp.ToString("00");
            return TrimData("01", "0151", str);
        }

        public byte[] ASmplSendPAirSegment(bool useAirSegment)
        {
            string str = "     " + (useAirSegment ? "1" : "0");
            return TrimData("01", "0192", str);
        }

        public byte[] ASmplSendPSkipMissingSamplePosition(bool skip)
        {
            string str = "     " + (skip ? "1" : "0");
            return TrimData("01", "0193", str);
        }

        public byte[] ASmplSendPHeadSpacePressure(bool head)
        {
            string str = "     " + (head ? "1" : "0");
            return TrimData("01", "0194", str);
        }

        /// <summary>
        /// The four settings are joined without padding after two spaces, so each must be a single
        /// digit to keep the field at six characters. For example, (1, 2, 0, 1) gives "  1201".
        /// </summary>
        public byte[] ASmplSendPTraySegmentSettings(int trayTypeSetLeft, int trayTypeSetRight, int leftType, int rightType)
        {
            string str = "  " + trayTypeSetLeft + trayTypeSetRight + leftType + rightType;
            return TrimData("01", "0200", str);
        }

        /// <summary>
        /// Same layout as the syringe volume, sent under code 0210.
        /// </summary>
        public byte[] ASmplSendPInjectionVolume(int volumeUL)
        {
            string str = " " + volumeUL.ToString("00000");
            return TrimData("01", "0210", str);
        }

        public byte[] ASmplSendPUsePrepMode(bool use)
        {
            string str = "     " + (use ? "1" : "0");
            return TrimData("01", "0198", str);
        }

        /// <summary>
        /// Start and stop use fixed six-character fields instead of a flag digit: start is "100001"
        /// and stop is "000000".
        /// </summary>
        public byte[] ASmplSendCStartStop(bool start)
        {
            string str = "";
            if (start)
            {
                str = "100001";
            }
            else
            {
                str = "000000";
            }
            return TrimData("01", "5100", str);
        }

        /// <summary>
        /// Hold sends "1" and continue sends "0", after five spaces, under code 5101.
        /// </summary>
        public byte[] ASmplSendCHoldContinue(bool hold)
        {
            string str = hold ? "     1" : "     0";
            return TrimData("01", "5101", str);
        }

        /// <summary>
        /// Wraps another code as the value: two spaces plus a four-character code such as
        /// PFC.TrayTemperature, sent under 1001. A code of any other length changes the frame
        /// length.
        /// </summary>
        public byte[] ASmplSendSA(string pfc)
        {
            return TrimData("01", "1001", "  " + pfc);
        }

        /// <summary>
        /// Same wrapping as ASmplSendSA, sent under code 1000.
        /// </summary>
        public byte[] ASmplSendSP(string pfc)
        {
            return TrimData("01", "1000", "  " + pfc);
        }
        /// <summary>
        /// Throws for volumes outside 0–5000 without building a frame, so a value can be checked
        /// before anything is sent.
        /// </summary>
        public void ValidateLoopVolume(int volume)
        {
            if (volume < 0 || volume > 5000)
                throw new Exception(SzUtil.Lang.PS("进样环体积必须{0}-{1}", 0, 5000));
        }

        #endregion

        #region Resolve
        /// <summary>
        /// Runs received bytes through a small state machine. A 0x02 starts a new frame, every byte
        /// is then buffered, and a 0x03 arriving as exactly the 16th byte completes the frame. A
        /// 0x03 at any other position neither ends nor resets the frame; assembly continues until
        /// the next 0x02. The flag argument is passed unchanged to ASmplResolveData.
        /// </summary>
        public void ASmplResolve(string flag, byte[] datas)
        {
            foreach (byte data in datas)
            {
                if (data == 0x02)
                {
                    isStart = true;
                    // Clearing here drops any bytes that arrived before this start byte, including
                    // leftovers after an earlier dispatched frame.
                    validBytes.Clear();
                }
                // The start byte is added after the clear, so index 0 of a dispatched frame is
                // always 0x02.
                validBytes.Add(data);
                if (isStart)
                {
                    if (data == 0x03 && validBytes.Count == 16)
                    {
                        // The frame is copied before dispatch. validBytes is not cleared here, so
                        // bytes after the end byte collect until the next 0x02.
                        byte[] resolveData = validBytes.ToArray();
                        isStart = false;
                        ASmplResolveData(flag, resolveData);
                    }
                }
            }
        }
        /// <summary>
        /// Parses one 16-byte frame and calls at most one handler. Positions follow the layout
        /// TrimData writes: index 0 is the start byte, 1–2 the fixed prefix, 3–4 the instrument
        /// index, 5–8 the code, 9–14 the six-character value and 15 the end byte. The first
        /// matching branch wins. A code with no branch, or a status code without flag "1001", calls
        /// nothing but is still logged as a success.
        /// </summary>
        void ASmplResolveData(string flag, byte[] datas)
        {
            // Collects handler return values, so both the success and the failure log lines show
            // what was produced before any error.
            string resolveResult = "";
            try
            {
                bool hasValid = true;
                //STX 1 1FC1 _ VALUE1 VALUE2 VALUE3 EXT
                //   02 31 30 30 31 5F 30 30 30 35 30 30 38 33 30 33
                byte[] instrumentIndex = SzUtil.Util.Sub(datas, 3, 2);
                byte[] PFC = SzUtil.Util.Sub(datas, 5, 4);
                byte[] Value = SzUtil.Util.Sub(datas, 9, 6);
                string strInstrumentIndex = Encoding.ASCII.GetString(instrumentIndex);
                string strPFC = Encoding.ASCII.GetString(PFC);
                string strValue = Encoding.ASCII.GetString(Value);

                //解析
                string SA = "1001";
                // SA is the code ASmplSendSA sends. The later branches dispatch only when the
                // incoming flag equals it.
                if (strPFC == "0158")
                {//配置
                    if (OnASmplResolveConfiguration != null)
                    {
                        // Value characters 4 down to 1 become the first four flags, where '1'
                        // means true. Character 0 yields two more flags, true for '3' and for '1'
                        // respectively. For example, "310100" gives false, true, false, true,
                        // true, false.
                        resolveResult += OnASmplResolveConfiguration(strValue[4] == '1', strValue[3] == '1', strValue[2] == '1', strValue[1] == '1', strValue[0] == '3', strValue[0] == '1');
                    }
                }
                else if (strPFC == "0198")
                {//样品预处理
                    if (OnASmplResolveUsePrepMode != null)
                    {
                        // Reads only the last character, the same position ASmplSendPUsePrepMode
                        // sets.
                        resolveResult += OnASmplResolveUsePrepMode(strValue[5] == '1');
                    }
                }
                else if (strPFC == "0107")
                {//注射量
                    if (OnASmplResolveLoopVolume != null)
                    {
                        // Trim removes the padding spaces, so "  0250" parses to 250. A
                        // non-numeric value throws and is caught below.
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveLoopVolume(i);
                    }
                }
                else if (strPFC == "0130")
                {//浓缩管针高
                    if (OnASmplResolveSampleNeedleHeight != null)
                    {
                        // Reverses the tenths encoding of ASmplSendPSampleNeedleHeight, so "
                        // 25" becomes 2.5.
                        float temp = ((float)int.Parse(strValue.Trim())) / 10;
                        resolveResult += OnASmplResolveSampleNeedleHeight(temp);
                    }
                }
                else if (strPFC == "0125")
                {//注射量
                    if (OnASmplResolveSyringeVolume != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveSyringeVolume(i);
                    }
                }
                else if (strPFC == "0131")
                {//浓缩速度
                    if (OnASmplResolveSyringeSpeed != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveSyringeSpeed(i);
                    }
                }
                else if (strPFC == "0124")
                {//Injection Mode
                    if (OnASmplResolveInjectionMode != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveInjectionMode(i);
                    }
                }
                else if (strPFC == "0122")
                {//托盘冷却
                    if (OnASmplResolveTrayCoolingHeaterOnOff != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        // Any value other than 1 counts as off, including 0 and unexpected
                        // numbers; the other on/off branches below work the same way.
                        resolveResult += OnASmplResolveTrayCoolingHeaterOnOff(i == 1);
                    }
                }
                else if (strPFC == "0192")
                {//Air Segment
                    if (OnASmplResolveAirSegment != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveAirSegment(i == 1);
                    }
                }
                else if (strPFC == "0194")
                {//加压气体导入
                    if (OnASmplResolveHeadSpacePressure != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveHeadSpacePressure(i == 1);
                    }
                }
                else if (strPFC == "0200")
                {//Tray Segment Settings
                    if (OnASmplResolveTraySegmentSettings != null)
                    {
                        // Passes the first four characters of the value as raw chars, not as
                        // parsed digits.
                        resolveResult += OnASmplResolveTraySegmentSettings(strValue[0], strValue[1], strValue[2], strValue[3]);
                    }
                }
                else if (flag == SA && strPFC == "0155")
                {//0x0155 Error flag
                    if (OnASmplResolveASErrorCode != null)
                    {
                        // Keeps the last three characters as text, e.g. "   042" gives "042". No
                        // numeric conversion is done.
                        string errCode = strValue.Substring(3, 3);
                        resolveResult += OnASmplResolveASErrorCode(errCode);
                    }
                }
                else if (flag == SA && strPFC == "0152")
                {////0x0152 unit status 
                    if (OnASmplResolveASStatus != null)
                    {
                        int intStatus = int.Parse(strValue.Trim());
                        // Codes not listed in Convert2StatusStr reach the handler as an empty
                        // string.
                        string strStatus = Convert2StatusStr(intStatus);
                        resolveResult += OnASmplResolveASStatus(strStatus);
                    }
                }
                else if (flag == SA && strPFC == "0151")
                {//0x0151 tray temperature
                    if (OnASmplResolveASTrayTemperature != null)
                    {
                        int i = int.Parse(strValue.Trim());
                        resolveResult += OnASmplResolveASTrayTemperature(i);
                    }
                }
                else if (flag == SA && strPFC == "0100")
                {//0x0100 实际分析时间
                    if (OnASmplResolveASAnalysisTime != null)
                    {
                        // Character 0 is a space. The hour comes from character 1, minutes from
                        // 2-3 and seconds from 4-5.
                        int hour = int.Parse(strValue.Substring(1, 1));
                        int min = int.Parse(strValue.Substring(2, 2));
                        int sec = int.Parse(strValue.Substring(4, 2));
                        // Example: " 10530" yields 1 h 5 min 30 s, the same layout
                        // ASmplSendPAnalyTime writes.
                        resolveResult += OnASmplResolveASAnalysisTime(hour, min, sec);
                    }
                }
                else if (flag == SA && strPFC == "0112")
                {//0x0112 进样次数
                    if (OnASmplResolveASNumberOfInjections != null)
                    {
                        // Unlike the other branches there is no Trim, but int.Parse accepts
                        // leading and trailing whitespace by default, so "     3" still gives 3.
                        int num = int.Parse(strValue);
                        resolveResult += OnASmplResolveASNumberOfInjections(num);
                    }
                }
                else if (flag == SA && strPFC == "0150")
                {//0x0150 方法位置
                    if (OnASmplResolveASActualSampleNumber != null)
                    {
                        // Both plate readings are built from the same six characters. vialNo is
                        // parsed from the four characters after the plate digit.
                        int plateNo = int.Parse(strValue.Substring(1, 1));
                        int col = int.Parse(strValue.Substring(2, 2));
                        int row = int.Parse(strValue.Substring(4, 2));
                        // Example: " 30012" gives plate 3, col 0, row 12 and vial 12. This matches
                        // the two layouts ASmplSendPFirstSamplePosition writes for plates 1–2 and
                        // for plate 3.
                        int vialNo = int.Parse(strValue.Substring(2, 4));
                        resolveResult += OnASmplResolveASActualSampleNumber(plateNo, col, row, vialNo);
                    }
                }

                if (hasValid)
                    log.Debug("解析成功：" + ResolveStr(datas, resolveResult));
            }
            catch (Exception ex)
            {
                // An exception from slicing, parsing or a handler stops processing of this frame
                // only. It is logged with the partial result and not rethrown, so the loop in
                // ASmplResolve keeps reading.
                log.Error("解析失败：" + ResolveStr(datas, resolveResult) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Maps a numeric status from code 0152 to an English description, e.g. 40 gives "Analysis
        /// time running". Any unlisted code, including gaps such as 190, returns an empty string.
        /// </summary>
        string Convert2StatusStr(int code)
        {
            switch (code)
            {
                case 0:
                    return "Not running";
                case 10:
                    return "Running";
                case 20:
                    return "Searching vial";
                case 30:
                    return "Flushing";
                case 40:
                    return "Analysis time running";
                case 50:
                    return "Filling sample loop";
                case 51:
                    return "Freeze active";
                case 55:
                    return "SparkLink inject marker";
                case 60:
                    return "Washing";
                case 80:
                    return "Missing vial";
                case 90:
                    return "Rinsing, µL pick-up";
                case 110:
                    return "Withdraw transport solvent, µL pick-up";
                case 111:
                    return "Fill transport";
                case 120:
                    return "Rinse buffer";
                case 130:
                    return "Dispensing, in mix";
                case 140:
                    return "Aspirating, in mix";
                case 150:
                    return "Pulling air before aspirate sample in mix";
                case 151:
                    return "Waiting for Prospekt-2 Load command";
                case 152:
                    return "Waiting for next inject command";
                case 153:
                    return "Waiting for Next Inject Sync command";
                case 154:
                    return "Waiting for Load Sync command";
                case 155:
                    return "Waiting for Inject Sync command";
                case 156:
                    return "Waiting for Valve Wash Sync command";
                case 157:
                    return "Waiting for door to close";
                case 159:
                    return "Waiting time during mix";
                case 160:
                    return "Mixing";
                case 170:
                    return "Injector valve to INJECT, Userprog";
                case 171:
                    return "Injector valve to LOAD, Userprog";
                case 172:
                    return "Syringe valve to NEEDLE, WASTE or WASH, Userprog";
                case 173:
                    return "Syringe LOAD, Userprog";
                case 174:
                    return "Syringe UNLOAD, Userprog";
                case 175:
                    return "Syringe HOME, Userprog";
                case 176:
                    return "Move Tray, Userprog";
                case 177:
                    return "Move Needle Horizontal, Userprog";
                case 178:
                    return "Move Needle Vertical, Userprog";
                case 180:
                    return "Wait for input, Userprog";
                case 181:
                    return "Wait for event 1, Userprog";
                case 182:
                    return "Wait for event 2, Userprog";
                case 183:
                    return "Wait for event 3, Userprog";
                case 184:
                    return "Wait for event 4, Userprog";
                case 185:
                    return "Wait for event 5, Userprog";
                case 186:
                    return "Wait for event 6, Userprog";
                case 187:
                    return "Wait for event 7, Userprog";
                case 188:
                    return "Wait for event 8, Userprog";
                case 189:
                    return "Wait for event 9, Userprog";
                case 191:
                    return "Wait for event 10, Userprog";
                case 192:
                    return "Wait for event 11, Userprog";
                case 193:
                    return "Wait for event 12, Userprog";
                case 194:
                    return "Wait for event 13, Userprog";
                case 195:
                    return "Wait for event 14, Userprog";
                case 196:
                    return "Wait for event 15, Userprog";
                case 200:
                    return "Tray running";
                case 201:
                    return "Syringe or Syringe Valve running";
                case 202:
                    return "Needle running";
                case 203:
                    return "Injection Valve running";
                case 204:
                    return "ISS-A running";
                case 310:
                    return "Initializing motors";
                case 900:
                    return "Processing stop";
                case 910:
                    return "Initial wash from ready";
                case 920:
                    return "Prime solvent selection valve";
                case 921:
                    return "Moving syringe to home position";
                case 922:
                    return "Moving syringe to end position";
                case 928:
                    return "Moving syringe to exchange position";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Assembles a frame: start byte 0x02, the fixed two-byte prefix, then ai, pfc and value as
        /// ASCII, then end byte 0x03. A two-character ai, four-character pfc and six-character
        /// value give 1 + 2 + 2 + 4 + 6 + 1 = 16 bytes, the only length ASmplResolve dispatches.
        /// Other value lengths still produce a frame, just of a different size.
        /// </summary>
        byte[] TrimData(string ai, string pfc, string value)
        {
            byte STX = 0x02;
            byte ETX = 0x03;
            byte[] _ = new byte[2] { 0x36, 0x31 };

            byte[] datas = new byte[1] { STX };
            datas = SzUtil.Util.Append(datas, _);
            datas = SzUtil.Util.Append(datas, Encoding.ASCII.GetBytes(ai));
            datas = SzUtil.Util.Append(datas, Encoding.ASCII.GetBytes(pfc));
            datas = SzUtil.Util.Append(datas, Encoding.ASCII.GetBytes(value));
            datas = SzUtil.Util.Append(datas, new byte[1] { ETX });
            return datas;
        }

        /// <summary>
        /// One logger shared by all instances, used for the parse success and failure lines.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region  PFC 
        /// <summary>
        /// Names for the four-character codes. The send and resolve methods above write the same
        /// codes as string literals, so editing a constant here changes nothing that is sent or
        /// matched.
        /// </summary>
        public class PFC
        {
            /// <summary>
            /// 实际分析时间
            /// </summary>
            public const string AnalysisTime = "0100";
            /// <summary>
            /// 注射量
            /// </summary>
            public const string LoopVolume = "0107";
            /// <summary>
            /// 进样次数
            /// </summary>
            public const string NumberOfInjections = "0112";
            /// <summary>
            /// 托盘冷却
            /// </summary>
            public const string TrayCoolingHeaterOnOff = "0122";

            /// <summary>
            /// 压样阀
            /// </summary>
            public const string InjectionMode = "0124";

            /// <summary>
            /// 注射量
            /// </summary>
            public const string SyringeVolume = "0125";
            /// <summary>
            /// 浓缩主针高
            /// </summary>
            public const string SampleNeedleHeight = "0130";
            /// <summary>
            /// 浓缩速度
            /// </summary>
            public const string SyringeSpeed = "0131";
            /// <summary>
            /// 实际样本编号
            /// </summary>
            public const string ActualSampleNumber = "0150";
            /// <summary>
            /// 托盘温度
            /// </summary>
            public const string TrayTemperature = "0151";
            /// <summary>
            /// 状态
            /// </summary>
            public const string Status = "0152";
            /// <summary>
            /// 版本
            /// </summary>
            public const string SoftwareRevision = "0154";
            /// <summary>
            /// 状态描述
            /// </summary>
            public const string ErrorCode = "0155";
            /// <summary>
            /// 配置
            /// </summary>
            public const string Configuration = "0158";
            /// <summary>
            /// 配置2
            /// </summary>
            public const string Configuration2 = "0159";
            /// <summary>
            /// The codes from here through InstrumentType have no sender or resolver branch in this
            /// class.
            /// </summary>
            public const string MultipleAuxiliaryCommand = "0160";
            public const string Auxiliary1DirectControl = "0161";
            public const string ExternalIOInputs = "0169";
            public const string SystemBootIdPartNumber = "0182";
            public const string SoftwarePartNumber = "0183";
            public const string SystemBootId = "0184";
            public const string SoftwareRevisionXl = "0185";
            public const string InstrumentType = "0186";
            /// <summary>
            /// Air Segment
            /// </summary>
            public const string AirSegment = "0192";
            public const string HeadSpacePressure = "0194";
            /// <summary>
            /// 样品预处理
            /// </summary>
            public const string UsePrepMode = "0198";
            public const string TraySegmentSettings = "0200";

            public PFC()
            {

            }
        }
        #endregion
    }
}
