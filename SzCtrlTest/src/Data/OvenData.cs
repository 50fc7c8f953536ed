/*
 * Holds the oven switch and set temperature, configuration limits, cooling options and a list of
 * temperature-program rows. It writes them as key|value lines grouped under sub-headers ending in
 * ':|', followed by one five-column table. Default creates the Temps list and clears everything
 * else, and it has to run before UpdateInfoStr, which iterates that list.
 */
using System.Collections.Generic;
using SzUtil;

namespace SzCtrlTest.Data
{
    public class OvenData
    {
        public bool BoxIsOpen { get; set; }
        public string BoxTempSet { get; set; }
        public string ConfigMaxTemp { get; set; }
        public string ConfigBalanceTime { get; set; }
        public bool CoolIsStart { get; set; }
        public bool CoolIsFastStart { get; set; }
        public string CoolTemp { get; set; }
        public bool CoolIsTimeTest { get; set; }
        public string CoolTime { get; set; }
        public bool CoolIsErrorTest { get; set; }
        /// <summary>
        /// Temperature-program rows. Each row is read at indexes 0 to 4, so a row with fewer than
        /// five cells throws IndexOutOfRangeException.
        /// </summary>
        public List<string[]> Temps { get; set; }

        public void Default()
        {
            BoxIsOpen = false;
            BoxTempSet = "";
            ConfigMaxTemp = "";
            ConfigBalanceTime = "";
            CoolIsStart = false;
            CoolIsFastStart = false;
            CoolTemp = "";
            CoolIsTimeTest = false;
            CoolTime = "";
            CoolIsErrorTest = false;
            Temps = new List<string[]>();
        }

        public string UpdateInfoStr()
        {
            string info = "【" + Lang.PS("柱箱", new object[0]) + "】\r\n";
            info += Lang.PS("柱箱", new object[0]) + ":|\r\n";
            // Booleans print as the fixed strings 是 and 否 directly, not through Lang.PS.
            info += Lang.PS("打开", new object[0]) + "|" + (BoxIsOpen ? "是" : "否") + "\r\n";
            info += Lang.PS("设定温度", new object[0]) + "|" + BoxTempSet + "\r\n";
            info += Lang.PS("柱箱配置", new object[0]) + ":|\r\n";
            info += Lang.PS("最高温度", new object[0]) + "|" + ConfigMaxTemp + "\r\n";
            info += Lang.PS("平衡时间", new object[0]) + "|" + ConfigBalanceTime + "\r\n";
            info += Lang.PS("冷阱配置", new object[0]) + ":|\r\n";
            info += Lang.PS("启动冷却", new object[0]) + "|" + (CoolIsStart ? "是" : "否") + "\r\n";
            info += Lang.PS("启动快速冷却", new object[0]) + "|" + (CoolIsFastStart ? "是" : "否") + "\r\n";
            info += Lang.PS("冷却温度", new object[0]) + "|" + CoolTemp + "\r\n";
            info += Lang.PS("启动超时检测", new object[0]) + "|" + (CoolIsTimeTest ? "是" : "否") + "\r\n";
            // Only this line gets a unit suffix (' min'); the temperature and balance-time values
            // are printed exactly as stored.
            info += Lang.PS("超时", new object[0]) + "|" + CoolTime + " min\r\n";
            info += Lang.PS("启动故障检测", new object[0]) + "|" + (CoolIsErrorTest ? "是" : "否") + "\r\n";
            info += "[lgTable.Name]|" + Lang.PS("温度设定", new object[0]) + "|\r\n";
            // The five title cells line up with row[0] through row[4] below. For example, a row
            // {"50","0","10","200","2"} prints as 50|0|10|200|2.
            info += "[lgTable.Title]" + Lang.PS("温度程升", new object[0]) + "|" + Lang.PS("运行时间", new object[0]) + "|" + Lang.PS("速率", new object[0]) + "(C/min)|" + Lang.PS("下一温度", new object[0]) + "|" + Lang.PS("保持时间", new object[0]) + "(min)\r\n";
            foreach (string[] row in Temps)
            {
                info += "[lgTable.Row]" + row[0] + "|" + row[1] + "|" + row[2] + "|" + row[3] + "|" + row[4] + "\r\n";
            }
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
