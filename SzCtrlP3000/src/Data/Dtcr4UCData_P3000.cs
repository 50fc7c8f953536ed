/*
 * Holds the settings of a four-wavelength detector and turns them into the text shown in an
 * information panel. The constructor fills the choice lists, Default resets the values, and Load
 * copies another instance's values, rebuilding the timed wavelength program as new
 * Dtcr4ProgData_P3000 entries. LoadUCData ties these together: ctrlService turns stored tables
 * into an instance, Load copies it in, and UpdateInfoStr then rebuilds infoStr from the new
 * values. UpdateInfoStr reads the WavesShow and ProgWavesShow arrays by fixed index, so both must
 * hold at least four flags.
 */
using log4net;

using SzIDataService.Data;
using SzIDataService.Service;

using SzUtil;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 检测器数据 - P3000
    /// </summary>
    public class Dtcr4UCData_P3000 : DtcrUCData
    {
        /// <summary>
        /// One logger for the class, created from the declaring type of the code that runs this
        /// initializer.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 检测器数据 - P3000
        /// </summary>
        /// <param name="ctrlService">控件集合服务</param>
        /// <param name="name">名称</param>
        public Dtcr4UCData_P3000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            List<float> vs = new List<float>();

            // Builds the response-time choices in steps of 0.1. Repeated addition of 0.1f drifts,
            // and the sum near 10 can come out slightly above 10, so the bound is 10.1 rather than
            // 10.0 to keep that last step in the list.
            for (float v = 0.1f; v < 10.1; v += 0.1f)
            {
                // Rounding to one decimal removes the drift from each stored value, so a sum such
                // as 0.3000000x is kept as 0.3.
                vs.Add((float)Math.Round(v, 1));
            }

            this.RistTimes = vs.ToArray();
            // The only frequency choice is 10 Hz, and all four wavelengths start shown in both the
            // panel lines and the program table.
            this.Freqs = new int[] { 10 };
            this.WavesShow = new bool[] { true, true, true, true };
            this.ProgWavesShow = new bool[] { true, true, true, true };
        }

        /// <summary>
        /// 波长2
        /// </summary>
        public float? Wave1 { get; set; }

        /// <summary>
        /// 波长3
        /// </summary>
        public float? Wave2 { get; set; }

        /// <summary>
        /// 波长4
        /// </summary>
        public float? Wave3 { get; set; }

        /// <summary>
        /// 波长5
        /// </summary>
        public float? Wave4 { get; set; }

        /// <summary>
        /// 检测器波长显示隐藏
        /// </summary>
        public bool[] WavesShow { get; set; }

        /// <summary>
        /// 检测器程序波长显示隐藏
        /// </summary>
        public bool[] ProgWavesShow { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default()
        {
            // Base defaults are applied first so the values set below win over any the base also
            // sets. Freq 10 is the single entry of Freqs, and RistTime 1 is one of the RistTimes
            // choices.
            base.Default();

            this.Prog = new List<DtcrProgData>();
            this.Wave1 = 254;
            this.Wave2 = 254;
            this.Wave3 = 254;
            this.Freq = 10;
            this.RistTime = 1;
            this.WavesShow = new bool[] { true, true, true, true };
            this.ProgWavesShow = new bool[] { true, true, true, true };
        }

        /// <summary>
        /// 更新信息栏字符串
        /// </summary>
        /// <returns>原始字符串集</returns>
        public override string UpdateInfoStr()
        {
            string result = "";

            result += "【" + this.infoTitle + "】\r\n";

            // A wavelength line is written only when its value is set and its WavesShow flag is
            // on; WavesShow index i pairs with the wavelength numbered i+1. For example Wave1 =
            // 254 with WavesShow[1] true gives a line labelled 2 with value "254 nm".
            if (this.Wave != null && this.WavesShow[0])
                result += Lang.PS("波长") + "1|" + this.Wave + " nm\r\n";

            if (this.Wave1 != null && this.WavesShow[1])
                result += Lang.PS("波长") + "2|" + this.Wave1 + " nm\r\n";

            if (this.Wave2 != null && this.WavesShow[2])
                result += Lang.PS("波长") + "3|" + this.Wave2 + " nm\r\n";

            if (this.Wave3 != null && this.WavesShow[3])
                result += Lang.PS("波长") + "4|" + this.Wave3 + " nm\r\n";

            if (this.RistTime != null)
                result += Lang.PS("响应时间") + "|" + this.RistTime + "\r\n";

            if (this.Freq != null)
                result += Lang.PS("频率") + "|" + this.Freq + " Hz\r\n";

            // The nullable bool is cast only after the null check, so an unset flag writes no line
            // at all.
            if (this.IsEndOffLamp != null)
                result += Lang.PS("结束后关灯") + "|" + (((bool)IsEndOffLamp) ? Lang.PS("是") : Lang.PS("否")) + "\r\n";

            if (this.IsSampleZero != null)
                result += Lang.PS("进样时调零") + "|" + (((bool)this.IsSampleZero) ? Lang.PS("是") : Lang.PS("否")) + "\r\n";

            // The program section appears only for a non-empty program; ProgEnd 0 shows as hold
            // and any other value as initial.
            if (this.Prog != null && Prog.Count > 0)
            {
                result += "<" + Lang.PS("程序波长") + ">\r\n";
                result += Lang.PS("程序结束") + "|" + ((ProgEnd == 0) ? Lang.PS("保持") : Lang.PS("初始")) + "\r\n";

                // Table markers: [lgTable.Name] names the table, [lgTable.Title] lists the
                // "|"-separated column heads, each [lgTable.Row] is one row and [lgTable.End]
                // closes it.
                result += "[lgTable.Name]icProgWave|" + Lang.PS("程序波长") + "|\r\n";     //表格
                result += "[lgTable.Title]" + Lang.PS("时长") + "[min]";     //表格列头

                if (this.ProgWavesShow[0])
                    result += "|" + Lang.PS("波长") + "1[nm]";

                if (this.ProgWavesShow[1])
                    result += "|" + Lang.PS("波长") + "2[nm]";

                if (this.ProgWavesShow[2])
                    result += "|" + Lang.PS("波长") + "3[nm]";

                if (this.ProgWavesShow[3])
                    result += "|" + Lang.PS("波长") + "4[nm]";

                result += "\r\n";

                for (int n = 0; n < Prog.Count; n++)
                {
                    // Each row writes the time, Wave and the three extra wavelengths of the entry.
                    // The entry is read through an "as" cast, so every Prog item must be a
                    // Dtcr4ProgData_P3000; any other type yields null and the member access
                    // throws.
                    result += "[lgTable.Row]" + Prog[n].Time + "|" + Prog[n].Wave + "|" +
                        (Prog[n] as Dtcr4ProgData_P3000).Wave1 + "|" + (Prog[n] as Dtcr4ProgData_P3000).Wave2 + "|" + (Prog[n] as Dtcr4ProgData_P3000).Wave3 + "\r\n";    //表格行
                }

                result += "[lgTable.End]\r\n";   //结束表格
            }

            return result;
        }

        /// <summary>
        /// 载入 XML 配置数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // A converted object of another type becomes null through "as", and Load then receives
            // null. infoStr is rebuilt only after Load so it shows the loaded values.
            Dtcr4UCData_P3000 dtcr = this.ctrlService.ConvertDataTableToUCData(ds.Tables, this.name) as Dtcr4UCData_P3000;
            this.Load(dtcr);

            this.infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 载入控件数据
        /// </summary>
        /// <param name="ucData">控件数据对象</param>
        public override void Load(BaseUCData ucData)
        {
            // Base fields are copied first; the four-wavelength fields follow only when the source
            // is this same type.
            base.Load(ucData);
            Dtcr4UCData_P3000 dtcr = ucData as Dtcr4UCData_P3000;

            if (dtcr != null)
            {
                this.Wave1 = dtcr.Wave1;
                this.Wave2 = dtcr.Wave2;
                this.Wave3 = dtcr.Wave3;
                // The flag arrays are assigned by reference, so this instance and the source then
                // share the same arrays.
                this.WavesShow = dtcr.WavesShow;
                this.ProgWavesShow = dtcr.ProgWavesShow;

                // Unlike the flag arrays, the program list is rebuilt with new entries, so later
                // edits to this program leave the source's entries unchanged. Each source entry
                // must be a Dtcr4ProgData_P3000 for its extra wavelengths to be read.
                this.Prog = new List<DtcrProgData>();
                if (dtcr.Prog.Count > 0)
                {
                    for (int i = 0; i < dtcr.Prog.Count; i++)
                        this.Prog.Add(new Dtcr4ProgData_P3000(dtcr.Prog[i].Time, dtcr.Prog[i].Wave, (dtcr.Prog[i] as Dtcr4ProgData_P3000).Wave1,
                            (dtcr.Prog[i] as Dtcr4ProgData_P3000).Wave2, (dtcr.Prog[i] as Dtcr4ProgData_P3000).Wave3));
                }
            }
        }
    }
}
