/*
 * Holds one detector's switches and set values and writes them as a heading, a position line and
 * one four-column settings table. Default fills every field, setting the position to a fixed
 * non-empty label and turning all switches off. UpdateInfoStr only reads fields, so each call
 * reflects the current property values.
 */
using SzUtil;

namespace SzCtrlTest.Data
{
    public class DetectorData
    {
        /// <summary>
        /// Position label, written on its own line followed by ':|'.
        /// </summary>
        public string Posi { get; set; }
        public bool IsHeaterOpen { get; set; }
        public bool IsH2Open { get; set; }
        public bool IsAirOpen { get; set; }
        public bool IsBlowOpen { get; set; }
        public bool IsColBlowOpen { get; set; }
        public string HeaterSet { get; set; }
        public string H2Set { get; set; }
        public string AirSet { get; set; }
        public string BlowSet { get; set; }
        public string ColBlowSet { get; set; }
        /// <summary>
        /// Only the heater row uses the fourth column, and this value goes there.
        /// </summary>
        public string HeaterMakupSet { get; set; }
        public bool IsFire { get; set; }
        public bool IsNeg { get; set; }
        public bool IsRuzu { get; set; }
        public bool IsElec { get; set; }
        public bool IsLamp { get; set; }

        public void Default()
        {
            Posi = "前";
            IsHeaterOpen = false;
            IsH2Open = false;
            IsAirOpen = false;
            IsBlowOpen = false;
            IsColBlowOpen = false;
            HeaterSet = "";
            H2Set = "";
            AirSet = "";
            BlowSet = "";
            ColBlowSet = "";
            HeaterMakupSet = "";
            IsFire = false;
            IsNeg = false;
            IsRuzu = false;
            IsElec = false;
            IsLamp = false;
        }

        public string UpdateInfoStr()
        {
            string info = "【" + Lang.PS("检测器", new object[0]) + "】\r\n";
            info += Posi + ":|\r\n";
            info += "[lgTable.Name]|" + Lang.PS("设置", new object[0]) + "|\r\n";
            // Every row below keeps four cells to match this title. Rows without a set value or
            // fourth value leave those cells empty, which is why several end in '||' or '|'.
            info += "[lgTable.Title]" + Lang.PS("名称", new object[0]) + "|" + Lang.PS("打开", new object[0]) + "|" + Lang.PS("设定值", new object[0]) + "|" + Lang.PS("点火补偿设定值", new object[0]) + "\r\n";
            // Booleans are written as the fixed strings 是 and 否 directly, not through Lang.PS as
            // the labels are.
            info += "[lgTable.Row]" + Lang.PS("加热器", new object[0]) + "|" + (IsHeaterOpen ? "是" : "否") + "|" + HeaterSet + "|" + HeaterMakupSet + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("H2流量", new object[0]) + "(mL/min)|" + (IsH2Open ? "是" : "否") + "|" + H2Set + "|\r\n";
            info += "[lgTable.Row]" + Lang.PS("空气流量", new object[0]) + "(mL/min)|" + (IsAirOpen ? "是" : "否") + "|" + AirSet + "|\r\n";
            info += "[lgTable.Row]" + Lang.PS("尾吹气流量", new object[0]) + "(mL/min)|" + (IsBlowOpen ? "是" : "否") + "|" + BlowSet + "|\r\n";
            info += "[lgTable.Row]" + Lang.PS("恒定柱流量+尾吹气流量", new object[0]) + "(mL/min)|" + (IsColBlowOpen ? "是" : "否") + "|" + ColBlowSet + "|\r\n";
            // From here on the rows are plain flags with no set value. For example, IsFire false
            // prints the flag label, 否 and two empty cells.
            info += "[lgTable.Row]" + Lang.PS("火焰", new object[0]) + "|" + (IsFire ? "是" : "否") + "||\r\n";
            info += "[lgTable.Row]" + Lang.PS("负极性", new object[0]) + "|" + (IsNeg ? "是" : "否") + "||\r\n";
            info += "[lgTable.Row]" + Lang.PS("铷珠", new object[0]) + "|" + (IsRuzu ? "是" : "否") + "||\r\n";
            info += "[lgTable.Row]" + Lang.PS("电位计", new object[0]) + "|" + (IsElec ? "是" : "否") + "||\r\n";
            info += "[lgTable.Row]" + Lang.PS("灯丝", new object[0]) + "|" + (IsLamp ? "是" : "否") + "||\r\n";
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
