/*
 * Holds four groups of instrument settings: signals, the auxiliary heater, the run table and the
 * GC options. Each class has Default(), which resets its fields, and UpdateInfoStr(), which builds
 * a localized text block from the current values. Each block starts with a header in 【】 and writes
 * one "label|value" line per setting, each ending in "\r\n". List data is wrapped in
 * [lgTable.Name], [lgTable.Title], [lgTable.Row] and [lgTable.End] markers. Call Default() on
 * AuxData and RunData before UpdateInfoStr(), because their lists stay null until Default()
 * creates them.
 */
using System.Collections.Generic;
using SzUtil;

namespace SzCtrlTest.Data
{
    //信号
    public class SignalData
    {
        //信号1
        public string Source0 { get; set; } //信号源
        public string Freq0 { get; set; } //数据采集频率
        public string MinWidth0 { get; set; } //最小峰宽
        public bool IsAutoSave0 { get; set; } //自动保存数据
        public bool IsChangeToBase0 { get; set; } //换算到基本单位
        public int AllPart0 { get; set; } //0：全部；其他：部分
        public string Deduct0 { get; set; } //衰减倍数

        //信号2
        public string Source1 { get; set; } //信号源
        public string Freq1 { get; set; } //数据采集频率
        public string MinWidth1 { get; set; } //最小峰宽
        public bool IsAutoSave1 { get; set; } //自动保存数据
        public bool IsChangeToBase1 { get; set; } //换算到基本单位
        public int AllPart1 { get; set; } //0：全部；其他：部分
        public string Deduct1 { get; set; } //衰减倍数

        //默认值
        public void Default()
        {
            // Both signal groups are reset to identical values: empty text, switches off and
            // AllPart set to 0, which prints as "all".
            Source0 = "";
            Freq0 = "";
            MinWidth0 = "";
            IsAutoSave0 = false;
            IsChangeToBase0 = false;
            AllPart0 = 0;
            Deduct0 = "";

            Source1 = "";
            Freq1 = "";
            MinWidth1 = "";
            IsAutoSave1 = false;
            IsChangeToBase1 = false;
            AllPart1 = 0;
            Deduct1 = "";
        }

        //更新信息
        public string UpdateInfoStr()
        {
            // Labels pass through Lang.PS, but the yes/no values 是 and 否 are written as literals,
            // so they are never translated.
            string ret = "【" + Lang.PS("信号") + "】\r\n";

            //信号1
            ret += Lang.PS("信号1") + ":|\r\n";
            ret += Lang.PS("信号源") + "|" + Source0 + "\r\n";
            ret += Lang.PS("数据采集频率") + "|" + Freq0 + "\r\n";
            ret += Lang.PS("最小峰宽") + "|" + MinWidth0 + "\r\n";
            ret += Lang.PS("自动保存数据") + "|" + (IsAutoSave0 ? "是" : "否") + "\r\n";
            ret += Lang.PS("换算到基本单位") + "|" + (IsChangeToBase0 ? "是" : "否") + "\r\n";
            // Unlike the other lines, this one has no "|" separator. Any nonzero AllPart0 value,
            // for example 3, prints as 部分 (partial).
            ret += (AllPart0 == 0 ? Lang.PS("全部") : Lang.PS("部分")) + "\r\n";
            ret += Lang.PS("衰减倍数") + "|" + Deduct0 + "\r\n";

            //信号2
            ret += Lang.PS("信号2") + ":|\r\n";
            ret += Lang.PS("信号源") + "|" + Source1 + "\r\n";
            ret += Lang.PS("数据采集频率") + "|" + Freq1 + "\r\n";
            ret += Lang.PS("最小峰宽") + "|" + MinWidth1 + "\r\n";
            ret += Lang.PS("自动保存数据") + "|" + (IsAutoSave1 ? "是" : "否") + "\r\n";
            ret += Lang.PS("换算到基本单位") + "|" + (IsChangeToBase1 ? "是" : "否") + "\r\n";
            ret += (AllPart1 == 0 ? Lang.PS("全部") : Lang.PS("部分")) + "\r\n";
            ret += Lang.PS("衰减倍数") + "|" + Deduct1 + "\r\n";

            return ret;
        }
    }

    //辅助
    public class AuxData
    {
        public bool HeaterIsStart { get; set; } //启动
        public string HeaterSet { get; set; } //设定值
        /// <summary>
        /// UpdateInfoStr reads indices 0 to 4 of every row, so each array needs at least five
        /// entries: temperature, rate, next temperature, hold time and run time. A shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public List<string[]> Temps { get; set; } //温度设定

        //默认值
        public void Default()
        {
            HeaterIsStart = false;
            HeaterSet = "";
            // A fresh empty list replaces any earlier rows. Before this runs, Temps is null and
            // UpdateInfoStr would throw on Temps.Count.
            Temps = new List<string[]>();
        }

        //更新信息
        public string UpdateInfoStr()
        {
            string ret = "【" + Lang.PS("辅助") + "】\r\n";
            ret += Lang.PS("加热器") + ":|\r\n";
            ret += Lang.PS("启动") + "|" + (HeaterIsStart ? "是" : "否") + "\r\n";
            ret += Lang.PS("设定值") + "|" + HeaterSet + "\r\n";

            //温度设定
            ret += "[lgTable.Name]|" + Lang.PS("温度设定") + "|\r\n";
            ret += "[lgTable.Title]" + Lang.PS("温度") + "|" + Lang.PS("速率") + "(C/min)|" + Lang.PS("下一温度") + "|" + Lang.PS("保持时间") + "|" + Lang.PS("运行时间") + "\r\n";
            // When the list is empty, the output holds only the name, title and end markers with
            // no rows.
            for (int i = 0; i < Temps.Count; i++)
                ret += "[lgTable.Row]" + Temps[i][0] + "|" + Temps[i][1] + "|" + Temps[i][2] + "|" + Temps[i][3] + "|" + Temps[i][4] + "\r\n";
            ret += "[lgTable.End]\r\n";

            return ret;
        }
    }

    //运行
    public class RunData
    {
        /// <summary>
        /// Each row needs five entries, read as indices 0 to 4: sequence number, time, event,
        /// parameter and set value.
        /// </summary>
        public List<string[]> Events { get; set; } //事项设定

        //默认值
        public void Default()
        {
            // Until this runs, Events is null and UpdateInfoStr would throw when it reads
            // Events.Count.
            Events = new List<string[]>();
        }

        //更新信息
        public string UpdateInfoStr()
        {
            string ret = "【" + Lang.PS("运行表") + "】\r\n";

            //事项设定
            ret += "[lgTable.Name]|" + Lang.PS("事项设定") + "|\r\n";
            ret += "[lgTable.Title]" + Lang.PS("序号") + "|" + Lang.PS("时间") + "|" + Lang.PS("指定事项") + "|" + Lang.PS("参数") + "|" + Lang.PS("设定值") + "\r\n";
            // Rows are written in list order. The code does not sort them by sequence number or
            // time.
            for (int i = 0; i < Events.Count; i++)
                ret += "[lgTable.Row]" + Events[i][0] + "|" + Events[i][1] + "|" + Events[i][2] + "|" + Events[i][3] + "|" + Events[i][4] + "\r\n";
            ret += "[lgTable.End]" + "\r\n";

            return ret;
        }
    }

    /// <summary>
    /// GC选项
    /// </summary>
    public class GCItemData
    {
        /// <summary>
        /// 压力单位
        /// 0：psi
        /// 1：bar
        /// 2：kPa
        /// </summary>
        public int Unit { get; set; }

        /// <summary>
        /// 调用方法后是否仍然锁定键盘
        /// </summary>
        public bool UseLock { get; set; }

        /// <summary>
        /// 曲线1使用的检测器
        /// 0：前
        /// 1：后
        /// 2：无
        /// </summary>
        public int Makeup0 { get; set; }

        /// <summary>
        /// 曲线2使用的检测器
        /// 同Makeup0
        /// </summary>
        public int Makeup1 { get; set; }

        /// <summary>
        /// 锁定键盘
        /// </summary>
        public bool LockKeyboard { get; set; }

        /// <summary>
        /// 锁定参数
        /// </summary>
        public bool LockParams { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public void Default()
        {
            Unit = 0;
            UseLock = false;
            // A value of 2 means no detector, so both curves start without an assigned detector.
            Makeup0 = 2;
            Makeup1 = 2;
            LockKeyboard = false;
            LockParams = false;
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        public string UpdateInfoStr()
        {
            string ret = "【" + Lang.PS("GC选项") + "】\r\n";
            // Only 0 and 1 map to psi and bar. Any other value, for example 5, prints as kPa.
            ret += Lang.PS("压力单位") + "|" + (Unit == 0 ? "psi" : (Unit == 1 ? "bar" : "kPa")) + "\r\n";
            ret += Lang.PS("调用方法后是否仍然锁定键盘?") + "|" + (UseLock ? "是" : "否") + "\r\n";
            // Any value other than 0 or 1 prints 无 (none), which includes the default of 2.
            ret += Lang.PS("曲线1使用的检测器") + "|" + (Makeup0 == 0 ? "前" : (Makeup0 == 1 ? "后" : "无")) + "\r\n";
            ret += Lang.PS("曲线2使用的检测器") + "|" + (Makeup1 == 0 ? "前" : (Makeup1 == 1 ? "后" : "无")) + "\r\n";
            ret += Lang.PS("锁定键盘") + "|" + (LockKeyboard ? "是" : "否") + "\r\n";
            ret += Lang.PS("锁定参数") + "|" + (LockParams ? "是" : "否") + "\r\n";

            return ret;
        }

    }
}
