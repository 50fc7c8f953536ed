/*
 * Saves and loads P3000 detector settings that have one extra wave per program row, and holds the
 * static helpers the four-wave service also uses. Saving takes the base tables, adds per-row wave
 * columns to "[name] Detector-Progs" with AddProgWaves, and appends a one-row "[name]
 * Detector-P3000" table. Loading runs Default, then loads the base values, rebuilds program rows
 * from ReadProgWaves, and finally overrides fields from the P3000 table when it has a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SzDataService.Base;
using SzIDataService.Data;
using Util = SzDataService.Util;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 检测器配置Xml - P3000: the base tables, the second wave of each program row in
    /// "Detector-Progs" and the P3000 values in "[name] Detector-P3000".
    /// </summary>
    public class DtcrXmlService_P3000 : DtcrXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrXmlService_P3000()
            : base()
        {
        }

        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            DtcrUCData_P3000 data = ucdata as DtcrUCData_P3000;
            if (data == null)
                return null;
            List<DataTable> dts = base.ConvertUCDataToDataTable(ucdata).ToList();
            // There is one float per program row, so AddProgWaves adds a single column, wave1.
            AddProgWaves(dts, ucdata.Name, data.Prog.Select(u => new float[] { (u as DtcrProgData_P3000).Wave1 }).ToList());

            DataTable dt = NewTable(ucdata.Name + " Detector-P3000", "wave1", "outputrange", "wavesshow", "progwavesshow");
            dt.Rows.Add(new object[] { data.Wave1, data.OutputRange, ShowToStr(data.WavesShow), ShowToStr(data.ProgWavesShow) });
            dts.Add(dt);
            return dts.ToArray();
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                DtcrUCData_P3000 ucData = new DtcrUCData_P3000(this, name);
                ucData.Default();
                ucData.Load(base.ConvertDataTableToUCData(dts, name));

                // The program rows are rebuilt with their second wave.
                List<float[]> waves = ReadProgWaves(dts, name, 1);
                // Each base row becomes a DtcrProgData_P3000 that keeps its Time and Wave;
                // waves[i] assumes the table rows come in Prog order.
                ucData.Prog = ucData.Prog.Select((u, i) => (DtcrProgData)new DtcrProgData_P3000(u.Time, u.Wave, waves[i][0])).ToList();

                // The indexer returns null for a missing table, so data without this table keeps
                // its defaults.
                DataTable dt = dts[name + " Detector-P3000"];
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    ucData.Wave1 = (float?)Util.CommUtil.ConvertRowToData(row, "wave1", typeof(float?), ucData.Wave1);
                    ucData.OutputRange = (float?)Util.CommUtil.ConvertRowToData(row, "outputrange", typeof(float?), ucData.OutputRange);
                    ucData.WavesShow = StrToShow((string)Util.CommUtil.ConvertRowToData(row, "wavesshow", typeof(string), null), ucData.WavesShow);
                    ucData.ProgWavesShow = StrToShow((string)Util.CommUtil.ConvertRowToData(row, "progwavesshow", typeof(string), null), ucData.ProgWavesShow);
                }
                return ucData;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
            return null;
        }

        #region shared with Dtcr4XmlService_P3000
        /// <summary>
        /// Columns "wave1".. of the extra program waves, added to the base "Detector-Progs" table
        /// (one float[] per program row).
        /// </summary>
        internal static void AddProgWaves(List<DataTable> dts, string name, List<float[]> waves)
        {
            // First throws if the base tables contain no progs table for this name.
            DataTable progs = dts.First(u => u.TableName == name + " Detector-Progs");
            // The column count comes from the first array, and with no program rows nothing is
            // added. For example, three-element arrays add wave1, wave2 and wave3.
            for (int j = 0; waves.Count > 0 && j < waves[0].Length; j++)
                progs.Columns.Add("wave" + (j + 1), typeof(float));
            // Row i of the table is written from waves[i], so the table must have at least as many
            // rows as the list.
            for (int i = 0; i < waves.Count; i++)
                for (int j = 0; j < waves[i].Length; j++)
                    progs.Rows[i]["wave" + (j + 1)] = waves[i][j];
        }

        internal static List<float[]> ReadProgWaves(DataTableCollection dts, string name, int count)
        {
            List<float[]> list = new List<float[]>();
            DataTable progs = dts[name + " Detector-Progs"];
            if (progs != null)
                foreach (DataRow row in progs.Rows)
                {
                    float[] waves = new float[count];
                    for (int j = 0; j < count; j++)
                        waves[j] = (float)Util.CommUtil.ConvertRowToData(row, "wave" + (j + 1), typeof(float), 254f);
                    list.Add(waves);
                }
            return list;
        }

        /// <summary>
        /// A table of float columns except the *show columns, which hold "1,0,..." texts.
        /// </summary>
        internal static DataTable NewTable(string name, params string[] columns)
        {
            DataTable dt = new DataTable(name);
            foreach (string c in columns)
                dt.Columns.Add(c, c.EndsWith("show") ? typeof(string) : typeof(float));
            return dt;
        }

        internal static string ShowToStr(bool[] show)
        {
            // For example, { true, false, true } becomes "1,0,1".
            return string.Join(",", show.Select(u => u ? "1" : "0"));
        }

        internal static bool[] StrToShow(string str, bool[] def)
        {
            // Null is read as empty text, which splits into one empty entry. A length mismatch
            // returns def unchanged, for example "1,0" against three flags. Any entry other than
            // "1", such as "true", counts as false.
            string[] s = (str ?? "").Split(',');
            return s.Length == def.Length ? s.Select(u => u == "1").ToArray() : def;
        }
        #endregion
    }
}
