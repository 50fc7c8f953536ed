/*
 * Extends the detector settings with a second wavelength, an output range and a single/dual
 * wavelength switch. The constructor fills the choice arrays and Default sets the starting values.
 * LoadUCData converts a DataSet through ctrlService and passes the result to Load, which copies
 * the base fields and then the three added ones. UpdateInfoStr renders the result as label|value
 * lines, plus lgTable marker lines for the program wavelength table.
 */
using System.Collections.Generic;

using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace FenreLia.Data
{
    public class DtcrUCData_LC680 : DtcrUCData
    {
        public DtcrUCData_LC680(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            RistTimes = new float[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            OutputRanges = new float[] { 0.0001f, 0.0002f, 0.0005f, 0.001f, 0.002f, 0.005f, 0.01f, 0.02f, 0.05f, 0.1f, 0.2f, 0.5f, 1, 2, 3, 4 };
            Freqs = new int[] { 10 };
            IsSingleWave = true;
        }

        public float? Wave1 { get; set; }

        public float? OutputRange { get; set; }

        public float[] OutputRanges { get; set; }

        public bool IsSingleWave { get; set; }

        /// <summary>
        /// OutputRange starts at 1/10000, which equals the first entry of OutputRanges. RistTime 2
        /// is one of the RistTimes choices.
        /// </summary>
        public override void Default()
        {
            base.Default();

            Prog = new List<DtcrProgData>();

            Wave1 = 254;
            RistTime = 2;
            OutputRange = 1 / 10000f;
            Freq = 10;

            IsSingleWave = true;
        }

        /// <summary>
        /// In single-wavelength mode only Wave is shown; Wave1 is kept but hidden. Null settings
        /// are skipped. A non-empty Prog becomes a table: a name line, a title row with time [min]
        /// and wavelength [nm], one row per entry, and an end marker. ProgEnd 0 gets one label and
        /// every other value the other.
        /// </summary>
        public override string UpdateInfoStr()
        {
            string s = "【" + infoTitle + "】\r\n";

            if (IsSingleWave)
            {
                s += Lang.PS("单波长") + "|" + Wave + " nm\r\n";
            }
            else
            {
                s += Lang.PS("波长") + "1|" + Wave + " nm " + Lang.PS("波长") + "2|" + Wave1 + " nm\r\n";
            }

            if (RistTime != null)
            {
                s += Lang.PS("时间常数") + "|" + RistTime + "\r\n";
            }
            if (OutputRange != null)
            {
                s += Lang.PS("输出范围") + "|" + OutputRange + "\r\n";
            }
            if (Freq != null)
            {
                s += Lang.PS("频率") + "|" + Freq + " Hz\r\n";
            }
            if (IsEndOffLamp != null)
            {
                s += Lang.PS("结束后关灯") + "|" + (IsEndOffLamp.Value ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            }
            if (IsSampleZero != null)
            {
                s += Lang.PS("进样时调零") + "|" + (IsSampleZero.Value ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            }

            if (Prog != null && Prog.Count > 0)
            {
                s += "<" + Lang.PS("程序波长") + ">\r\n";
                s += Lang.PS("程序结束") + "|" + (ProgEnd == 0 ? Lang.PS("保持") : Lang.PS("初始")) + "\r\n";
                s += "[lgTable.Name]icProgWave|" + Lang.PS("程序波长") + "|\r\n";
                s += "[lgTable.Title]" + Lang.PS("时长") + "[min]";
                s += "|" + Lang.PS("波长") + "[nm]";
                s += "\r\n";
                for (int i = 0; i < Prog.Count; i++)
                {
                    s += "[lgTable.Row]" + Prog[i].Time;
                    s += "|" + Prog[i].Wave;
                    s += "\r\n";
                }
                s += "[lgTable.End]\r\n";
            }

            return s;
        }

        public override void LoadUCData(System.Data.DataSet ds)
        {
            DtcrUCData_LC680 chro = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as DtcrUCData_LC680;
            Load(chro);

            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// The three added fields are copied only when ucData is a DtcrUCData_LC680; for any other
        /// type only the base part loads.
        /// </summary>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);

            DtcrUCData_LC680 u = ucData as DtcrUCData_LC680;
            if (u != null)
            {
                Wave1 = u.Wave1;
                OutputRange = u.OutputRange;
                IsSingleWave = u.IsSingleWave;
            }
        }
    }
}
