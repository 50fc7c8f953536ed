/*
 * Describes the carrier gas setup for up to two carriers, A and B, and renders it as text.
 * CarrierData holds the PPC flag, static lookup arrays, and two CarrierSetData slots that start as
 * null, meaning no carrier. CarrierSetData holds column size, split control, pressure control mode
 * and a program table. Its UpdateInfoStr turns integer mode fields into labels by indexing the
 * static arrays of CarrierData. It emits "<...>" group headings, "label|value" lines and an
 * "[lgTable.*]" block with one row per ProgList entry.
 */
using SzIDataService.Data;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/GCClarus
 * 创建日期: 20190606
 * 功能描述: 气相模块载气参数界面数据处理
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 载气数据类
    /// </summary>
    public class CarrierData
    {
        /// <summary>
        /// 是否已安装PPC
        /// </summary>
        public bool IsPPCInstalled { get; set; }

        /// <summary>
        /// Each "V" array lines up by index with the display array after it, so one stored int
        /// selects both an instrument code and a label. For example, SplitControlMode 2 is "RATIO"
        /// and the split-ratio label.
        /// </summary>
        public static string[] SplitControlModesV = new string[] { "NONE", "FLOW", "RATIO" };
        public static string[] SplitControlModes = new string[] { Lang.PS("无"), Lang.PS("分流流量"), Lang.PS("分流比") };
        public static string[] ModeControlsV = new string[] { "OFF", "CFLOW", "PFLOW", "PVEL", "PRESS" };
        public static string[] ModeControls = new string[] { Lang.PS("关"), "CFLOW", "PFLOW", "PVEL", "PRESS" };
        /// <summary>
        /// Holds the OFF/ON labels for the two states of ColumnVacuumComp, which is stored as a
        /// bool.
        /// </summary>
        public static string[] ColumnVacuumComps = new string[] { "OFF", "ON" };

        /// <summary>
        /// 载气A数据
        /// </summary>
        public CarrierSetData CarrierA { get; set; }

        /// <summary>
        /// 载气B数据
        /// </summary>
        public CarrierSetData CarrierB { get; set; }

        public void Default()
        {
            IsPPCInstalled =  false;
            // Default leaves both carriers null, and UpdateInfoStr prints the "none" label for a
            // null slot. A CarrierSetData must be created and given its own Default before it is
            // used.
            this.CarrierA = null;
            this.CarrierB = null;
        }

        public string UpdateInfoStr()
        {
            var info = "【" + Lang.PS("载气") + "A】\r\n";
            // Each null slot is checked on its own, so A and B can be present or absent
            // independently.
            if (CarrierA == null) info += Lang.PS("无") + "\r\n";
            else info += CarrierA.UpdateInfoStr();
            info += info = "【" + Lang.PS("载气") + "B】\r\n";
            if (CarrierB == null) info += Lang.PS("无") + "\r\n";
            else info += CarrierB.UpdateInfoStr();
            return info;
        }
    }

    /// <summary>
    /// 载气 基本数据类
    /// </summary>
    public class CarrierSetData
    {
        /// <summary>
        /// 长度
        /// 值-m
        /// </summary>
        public float ColumnLength { get; set; }

        /// <summary>
        /// 直径
        /// 值-um
        /// </summary>
        public float ColumnDiameter { get; set; }

        /// <summary>
        /// 真空补偿
        /// </summary>
        public bool ColumnVacuumComp { get; set; }

        /// <summary>
        /// 分流比
        /// </summary>
        public float SplitControlRatio { get; set; }

        /// <summary>
        /// 流量
        /// </summary>
        public float SplitControlFlow { get; set; }

        /// <summary>
        /// 控制方式
        /// </summary>
        public int SplitControlMode { get; set; }

        /// <summary>
        /// 控制压力方式
        /// </summary>
        public int ModeControl { get; set; }

        /// <summary>
        /// Each ProgTemp supplies Rate, Temp and Hold, printed in that order as one table row.
        /// Default makes it an empty list, never null.
        /// </summary>
        public System.Collections.Generic.List<ProgTemp> ProgList { get; set; }

        public void Default()
        {
            this.ColumnLength = 1f;
            this.ColumnDiameter = 50f;
            this.ColumnVacuumComp = false;

            this.SplitControlRatio = 10f;
            this.SplitControlFlow = 10f;
            // Mode 1 selects split flow, so after Default the summary shows the 10 mL/min flow,
            // not the ratio.
            this.SplitControlMode = 1;
            // Index 2 in ModeControls is "PFLOW".
            this.ModeControl = 2;
            this.ProgList = new System.Collections.Generic.List<ProgTemp>();
        }

        public string UpdateInfoStr()
        {
            var info = "<" + Lang.PS("柱") + ">\r\n"; ;
            info += Lang.PS("长度") + "|" + this.ColumnLength + " m\r\n";
            info += Lang.PS("直径") + "|" + this.ColumnDiameter + " um\r\n";
            info += Lang.PS("真空补偿") + "|" + (this.ColumnVacuumComp ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            info += "<" + Lang.PS("分流控制") + ">\r\n";
            // SplitControlMode must stay within 0..2 and ModeControl within 0..4, the lengths of
            // the two display arrays, or the lookups throw IndexOutOfRangeException.
            info += Lang.PS("模式") + "|" + CarrierData.SplitControlModes[this.SplitControlMode] + "\r\n";
            // Only the value that belongs to the chosen mode is shown. Mode 0 shows neither the
            // flow nor the ratio, though both fields keep their values.
            if (this.SplitControlMode == 1) info += Lang.PS("流速") + "|" + this.SplitControlFlow + " mL/min\r\n";
            else if (this.SplitControlMode == 2) info += Lang.PS("比例") + "|" + this.SplitControlRatio + " [n:1]\r\n";
            info += "<" + Lang.PS("模式") + ">\r\n";
            info += Lang.PS("载气控制模式") + "|" + CarrierData.ModeControls[this.ModeControl] + "\r\n";
            // The marker lines bracket a table: a name line, a title line with three column
            // headings, one "[lgTable.Row]" per entry, then "[lgTable.End]". An empty ProgList
            // still writes the name, title and end lines.
            info += "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("速率") + "[mL/min]|"
                + Lang.PS("设定点") + "[mL]|"
                + Lang.PS("保持") + "[min]\r\n";
            for (int i = 0; i < this.ProgList.Count; ++i)
                info += "[lgTable.Row]" + ProgList[i].Rate + "|" + ProgList[i].Temp + "|" + ProgList[i].Hold + "\r\n";
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
