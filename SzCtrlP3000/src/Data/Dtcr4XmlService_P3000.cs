/*
 * Saves and loads the four-wave P3000 detector settings as XML data tables, reusing the static
 * helpers of DtcrXmlService_P3000. Saving appends three wave columns to the base program table and
 * adds a one-row table of the detector's own waves and show flags. Loading reverses this, starting
 * from defaults and base values before overriding them from the tables.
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
    /// 四波长检测器配置Xml - P3000: the base tables, waves 2-4 of each program row in
    /// "Detector-Progs" and the P3000 values in "[name] Detector-P3000".
    /// </summary>
    public class Dtcr4XmlService_P3000 : DtcrXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Dtcr4XmlService_P3000()
            : base()
        {
        }

        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            Dtcr4UCData_P3000 data = ucdata as Dtcr4UCData_P3000;
            // Any other data type gives null instead of the base tables.
            if (data == null)
                return null;
            List<DataTable> dts = base.ConvertUCDataToDataTable(ucdata).ToList();
            // Each Prog item is cast to Dtcr4ProgData_P3000, so every row yields three floats
            // stored in columns wave1-wave3.
            DtcrXmlService_P3000.AddProgWaves(dts, ucdata.Name, data.Prog.Select(u => u as Dtcr4ProgData_P3000)
                .Select(u => new float[] { u.Wave1, u.Wave2, u.Wave3 }).ToList());

            DataTable dt = DtcrXmlService_P3000.NewTable(ucdata.Name + " Detector-P3000", "wave1", "wave2", "wave3", "wavesshow", "progwavesshow");
            dt.Rows.Add(new object[] { data.Wave1, data.Wave2, data.Wave3,
                DtcrXmlService_P3000.ShowToStr(data.WavesShow), DtcrXmlService_P3000.ShowToStr(data.ProgWavesShow) });
            dts.Add(dt);
            return dts.ToArray();
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                Dtcr4UCData_P3000 ucData = new Dtcr4UCData_P3000(this, name);
                ucData.Default();
                ucData.Load(base.ConvertDataTableToUCData(dts, name));

                // The program rows are rebuilt with waves 2-4.
                List<float[]> waves = DtcrXmlService_P3000.ReadProgWaves(dts, name, 3);
                // Rows are matched to the progs table by index, and a missing wave column reads as
                // 254f. If the table has fewer rows than Prog, this throws, and the catch turns
                // that into null.
                ucData.Prog = ucData.Prog.Select((u, i) => (DtcrProgData)new Dtcr4ProgData_P3000(u.Time, u.Wave, waves[i][0], waves[i][1], waves[i][2])).ToList();

                DataTable dt = dts[name + " Detector-P3000"];
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    // The current value, set by Default and Load, is passed as the fallback
                    // argument.
                    ucData.Wave1 = (float?)Util.CommUtil.ConvertRowToData(row, "wave1", typeof(float?), ucData.Wave1);
                    ucData.Wave2 = (float?)Util.CommUtil.ConvertRowToData(row, "wave2", typeof(float?), ucData.Wave2);
                    ucData.Wave3 = (float?)Util.CommUtil.ConvertRowToData(row, "wave3", typeof(float?), ucData.Wave3);
                    // Show flags are replaced only when the stored text has as many entries as the
                    // current array.
                    ucData.WavesShow = DtcrXmlService_P3000.StrToShow((string)Util.CommUtil.ConvertRowToData(row, "wavesshow", typeof(string), null), ucData.WavesShow);
                    ucData.ProgWavesShow = DtcrXmlService_P3000.StrToShow((string)Util.CommUtil.ConvertRowToData(row, "progwavesshow", typeof(string), null), ucData.ProgWavesShow);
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
    }
}
