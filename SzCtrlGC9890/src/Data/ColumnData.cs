/*
 * Holds the column oven settings: set and maximum temperature, balance time, heating and
 * programming switches, the initial program point and the list of program steps. Default() gives
 * fixed starting values and three blank ColumnProgTemp steps. UpdateInfoStr turns the settings
 * into "label|value" text lines, and adds an lgTable block with one row per step only while
 * IsProgTemp is true.
 */
using System.Collections.Generic;
using SzIDataService.Data;
using SzUtil;

namespace SzCtrlGC9890.Data
{
    /// <summary>
    /// 柱箱参数数据类
    /// </summary>
    public class ColumnData
    {
        /// <summary>
        /// 设置柱温
        /// </summary>
        public float Temp { get; set; }

        /// <summary>
        /// 最大温度
        /// </summary>
        public float MaxTemp { get; set; }

        /// <summary>
        /// 平衡时间
        /// </summary>
        public float BalanceTime { get; set; }

        /// <summary>
        /// 程序升温起始温度
        /// </summary>
        public float ProgInitTemp { get; set; }

        /// <summary>
        /// 程序升温起始时间
        /// </summary>
        public float ProgInitTime { get; set; }

        public bool IsProgTemp { get; set; }
        public bool IsTempOpen { get; set; }

        /// <summary>
        /// Stays null until Default() or a caller sets it, and UpdateInfoStr with IsProgTemp true
        /// would then throw; GCXmlService_GC9890 reads entries 0 to 2, so the list needs at least
        /// three steps.
        /// </summary>
        public List<ColumnProgTemp> ProgList { get; set; }

        public void Default()
        {
            Temp = 80;
            MaxTemp = 200;
            BalanceTime = 5;
            ProgInitTemp = 50;
            ProgInitTime = 1;

            IsTempOpen = true;
            IsProgTemp = false;

            // A new list replaces any earlier one, so calling Default() again drops existing steps
            // rather than adding three more.
            ProgList = new List<ColumnProgTemp>();
            for (int i = 0; i < 3; i++)
                ProgList.Add(new ColumnProgTemp());
        }

        public string UpdateInfoStr()
        {
            string infos = "【" + Lang.PS("柱室") + "】\r\n";
            infos = infos + Lang.PS("柱温") + "|" + Temp + " ℃\r\n";
            infos = infos + Lang.PS("最高柱温") + "|" + MaxTemp +  " ℃\r\n";
            infos = infos + Lang.PS("柱温平衡时间") + "|" + BalanceTime + " min\r\n";
            infos = infos + Lang.PS("初始数值") + "|" + ProgInitTemp + " ℃\r\n";
            infos = infos + Lang.PS("初始时间") + "|" + ProgInitTime + " min\r\n";
            infos = infos + Lang.PS("柱温状态") + "|" + (IsTempOpen == true ? Lang.PS("开") : Lang.PS("关")) + " \r\n";
            // The initial value and time are written once above and again inside this block, so a
            // programmed oven shows them twice.
            if (IsProgTemp)
            {
                infos = infos + "<" + Lang.PS("程升参数") + ">\r\n";
                infos = infos + Lang.PS("初始数值") + "|" + ProgInitTemp + " ℃\r\n";
                infos = infos + Lang.PS("初始时间") + "|" + ProgInitTime + " min\r\n";
                infos = infos + "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
                // The title row has three cells, matching the three values per step in the row
                // lines below.
                infos = infos + "[lgTable.Title]" + Lang.PS("升温速率") + "[℃/min]|" + Lang.PS("终止数值") + "[℃]|" + Lang.PS("终止时间") + "[min]\r\n";

                foreach (var item in ProgList)
                {
                    infos = infos + "[lgTable.Row]" + item.Rate + "|" + item.EndTemp + "|" + item.EndTime + "\r\n";
                }

                infos += "[lgTable.End]\r\n";
            }

            return infos;
        }
    }
}
