/*
 * Holds an injection port's gas and mode, heater, pressure and flow switches with their set
 * values, timing and gas-save values, and a list of temperature steps, and renders them as text.
 * Default clears every field and creates the Temps list, which UpdateInfoStr iterates, so Default
 * has to run first. The output is a three-row settings table, key|value lines with units, then a
 * three-column table with one row per Temps entry.
 */
using System.Collections.Generic;
using SzUtil;

namespace SzCtrlTest.Data
{
    public class InjPortData
    {
        public string Gas { get; set; }
        public string Mode { get; set; }
        public bool HeaterIsOpen { get; set; }
        public string HeaterSet { get; set; }
        public bool PressIsOpen { get; set; }
        public string PressSet { get; set; }
        public bool FlowIsOpen { get; set; }
        public string FlowSet { get; set; }
        public string PulsePress { get; set; }
        public string DurationTime { get; set; }
        public string BlowFlow { get; set; }
        public string BlowTime { get; set; }
        public bool IsGasSave { get; set; }
        public string GasSave { get; set; }
        public string GasSaveTime { get; set; }
        public string Posi { get; set; }
        /// <summary>
        /// Temperature steps. Each row is read at indexes 0 to 2, so it needs at least three cells;
        /// any cells past the third are dropped.
        /// </summary>
        public List<string[]> Temps { get; set; }

        public void Default()
        {
            Gas = "";
            Mode = "";
            HeaterIsOpen = false;
            HeaterSet = "";
            PressIsOpen = false;
            PressSet = "";
            FlowIsOpen = false;
            FlowSet = "";
            PulsePress = "";
            DurationTime = "";
            BlowFlow = "";
            BlowTime = "";
            IsGasSave = false;
            GasSave = "";
            GasSaveTime = "";
            Posi = "";
            Temps = new List<string[]>();
        }

        public string UpdateInfoStr()
        {
            // The yes/no strings go through Lang.PS once and are reused for every boolean cell
            // below.
            string yes = Lang.PS("是", new object[0]);
            string no = Lang.PS("否", new object[0]);
            string info = "【" + Lang.PS("进样口", new object[0]) + "】\r\n";
            info += Lang.PS("载气", new object[0]) + "|" + Gas + "\r\n";
            info += Lang.PS("模式", new object[0]) + "|" + Mode + "\r\n";
            info += "[lgTable.Name]|" + Lang.PS("设置", new object[0]) + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("名称", new object[0]) + "|" + Lang.PS("打开", new object[0]) + "|" + Lang.PS("设定值", new object[0]) + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("加热器", new object[0]) + "|" + (HeaterIsOpen ? yes : no) + "|" + HeaterSet + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("压力", new object[0]) + "|" + (PressIsOpen ? yes : no) + "|" + PressSet + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("总流量", new object[0]) + "|" + (FlowIsOpen ? yes : no) + "|" + FlowSet + "\r\n";
            info += "[lgTable.End]\r\n";
            // Units are appended in every case, so an empty value prints just the unit, e.g. '
            // psi'.
            info += Lang.PS("进样脉冲压力", new object[0]) + "|" + PulsePress + " psi\r\n";
            info += Lang.PS("持续时间", new object[0]) + "|" + DurationTime + " min\r\n";
            info += Lang.PS("进样口吹扫流量", new object[0]) + "|" + BlowFlow + " mL/min\r\n";
            info += Lang.PS("吹扫时间", new object[0]) + "|" + BlowTime + " min\r\n";
            // The IsGasSave flag and the GasSave value are written separately; the value line
            // appears whether or not the flag is true.
            info += Lang.PS("是否载气节省", new object[0]) + "|" + (IsGasSave ? yes : no) + "\r\n";
            info += Lang.PS("载气节省", new object[0]) + "|" + GasSave + " mL/min\r\n";
            info += Lang.PS("省气时间", new object[0]) + "|" + GasSaveTime + " min\r\n";
            info += Lang.PS("位置", new object[0]) + "|" + Posi + "\r\n";
            info += "[lgTable.Name]|" + Lang.PS("冷阱配置", new object[0]) + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("温度", new object[0]) + "|" + Lang.PS("速度", new object[0]) + " C/min|" + Lang.PS("下一温度", new object[0]) + "\r\n";
            // With no rows, the table keeps its name and title but has no body before the end
            // marker.
            foreach (string[] row in Temps)
            {
                info += "[lgTable.Row]" + row[0] + "|" + row[1] + "|" + row[2] + "\r\n";
            }
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
