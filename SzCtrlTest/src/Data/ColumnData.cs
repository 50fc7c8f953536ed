/*
 * Holds one column's settings as strings plus a list of pressure-program rows, and turns them into
 * a marked-up text block. Default must run before UpdateInfoStr, because only Default creates the
 * Presses list that the loop walks. The block is a heading line, key|value lines, then two tables,
 * each framed by [lgTable.Name] and [lgTable.End] markers.
 */
using System.Collections.Generic;
using SzUtil;

namespace SzCtrlTest.Data
{
    public class ColumnData
    {
        public int No { get; set; }
        public string Mode { get; set; }
        public string InjPort { get; set; }
        public string Detector { get; set; }
        public string Press { get; set; }
        public string HePressSet { get; set; }
        public string HeFlowSet { get; set; }
        public string HeRateSet { get; set; }
        /// <summary>
        /// Pressure-program steps. Each row is read at indexes 0 to 4, so a row shorter than five
        /// cells throws IndexOutOfRangeException and any extra cells are ignored.
        /// </summary>
        public List<string[]> Presses { get; set; }

        public void Default()
        {
            No = 0;
            Mode = "";
            InjPort = "";
            Detector = "";
            Press = "";
            HePressSet = "";
            HeFlowSet = "";
            HeRateSet = "";
            Presses = new List<string[]>();
        }

        public string UpdateInfoStr()
        {
            string info = "【" + Lang.PS("色谱柱", new object[0]) + "】\r\n";
            info += Lang.PS("柱子", new object[0]) + "|" + No + "\r\n";
            info += Lang.PS("模式", new object[0]) + "|" + Mode + "\r\n";
            info += Lang.PS("进样口", new object[0]) + "|" + InjPort + "\r\n";
            info += Lang.PS("检测器", new object[0]) + "|" + Detector + "\r\n";
            info += Lang.PS("出口压力", new object[0]) + "|" + Press + "\r\n";
            // This table always has three rows. Units are appended as literal text, so an empty
            // setting still prints its unit, e.g. '|psi'.
            info += "[lgTable.Name]|" + Lang.PS("He流量", new object[0]) + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("名称", new object[0]) + "|" + Lang.PS("设定值", new object[0]) + "|" + Lang.PS("单位", new object[0]) + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("压力", new object[0]) + "|" + HePressSet + "|psi\r\n";
            info += "[lgTable.Row]" + Lang.PS("流量", new object[0]) + "|" + HeFlowSet + "|mL/min\r\n";
            info += "[lgTable.Row]" + Lang.PS("平均线速度", new object[0]) + "|" + HeRateSet + "|cm/sec\r\n";
            info += "[lgTable.End]\r\n";
            info += "[lgTable.Name]|" + Lang.PS("压力", new object[0]) + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("压力", new object[0]) + "|" + Lang.PS("速度", new object[0]) + " psi/min|" + Lang.PS("下一压力", new object[0]) + "|" + Lang.PS("保持时间", new object[0]) + " min|" + Lang.PS("运行时间", new object[0]) + "\r\n";
            // An empty list yields a table with a name and title but no rows.
            foreach (string[] row in Presses)
            {
                info += "[lgTable.Row]" + row[0] + "|" + row[1] + "|" + row[2] + "|" + row[3] + "|" + row[4] + "\r\n";
            }
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
