/*
 * Converts worksite controller data to and from its tables: one parameter row with the sampling
 * settings and the GC texts, a program-temperature texts table, and the signal tables handled by
 * DtcrXmlService. GC_KEYS sets the order of the text columns on write and of the indexes on read,
 * so the two directions must list the fields in the same order. Reading starts from defaults,
 * loads the signals, then overwrites values from the first parameter row. Any exception while
 * reading is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 工作站Xml: "[name] Worksite-Params" (one row, with the GC texts), Worksite-ProgTemps, plus
    /// the signal tables
    /// </summary>
    public class WorksiteXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sixteen keys; their order must match the GC values in the row written below and the
        /// indexes 0 to 15 read back into gc.
        /// </summary>
        private static readonly string[] GC_KEYS = { "model", "no", "columntype", "columnspec", "gastype", "gasflow", "sensitivity",
            "attenuation", "hydrogen", "air", "tempdtcr", "tempinjector", "tempcolumn", "proginittemp", "proginittime", "gclabcomment" };

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            WorksiteUCData data = ucdata as WorksiteUCData;
            if (data == null) return null;
            // Freq and IsSampleZero take the first two columns, and the GC text columns follow in
            // GC_KEYS order.
            DataTable paramsTable = TableXmlService.NewTable(ucdata.Name + " Worksite-Params", "freq", typeof(int), "issamplezero", typeof(bool));
            foreach (string key in GC_KEYS)
                paramsTable.Columns.Add(key, typeof(string));
            // A missing GC object is written as blank texts rather than failing.
            WsGCUCData gc = data.GCData ?? new WsGCUCData();
            paramsTable.Rows.Add(new object[] { data.Freq, data.IsSampleZero, gc.Model, gc.No, gc.ColumnType, gc.ColumnSpec, gc.GasType, gc.GasFlow,
                gc.Sensitivity, gc.Attenuation, gc.Hydrogen, gc.Air, gc.TempDtcr, gc.TempInjector, gc.TempColumn, gc.ProgInitTemp, gc.ProgInitTime, gc.LabComment });
            // The program temperatures go through DtcrXmlService.NewTextsTable with 3, the same
            // value ReadTextsTable gets when reading.
            List<DataTable> list = new List<DataTable>() { paramsTable, DtcrXmlService.NewTextsTable(ucdata.Name + " Worksite-ProgTemps", 3, gc.ProgTemps) };
            // The signal tables are appended after the two worksite tables.
            list.AddRange(DtcrXmlService.ConvertSignalToDataTable(data));
            return list.ToArray();
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                WorksiteUCData data = new WorksiteUCData(this, name);
                data.Default();
                // Signals are loaded before the parameters, on top of the defaults.
                DtcrXmlService.LoadSignal(data, dts);
                DataTable paramsTable = dts[data.Name + " Worksite-Params"];
                // Only the first row is read; a missing or empty table keeps the defaults.
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                {
                    DataRow row = paramsTable.Rows[0];
                    // The current value is the fallback, so a missing column keeps the default.
                    data.Freq = (int)CommUtil.ConvertRowToData(row, "freq", typeof(int), data.Freq);
                    data.IsSampleZero = (bool)CommUtil.ConvertRowToData(row, "issamplezero", typeof(bool), data.IsSampleZero);
                    WsGCUCData gc = data.GCData;
                    string[] texts = new string[GC_KEYS.Length];
                    for (int i = 0; i < GC_KEYS.Length; i++)
                        texts[i] = (string)CommUtil.ConvertRowToData(row, GC_KEYS[i], typeof(string), "");
                    gc.Model = texts[0]; gc.No = texts[1]; gc.ColumnType = texts[2]; gc.ColumnSpec = texts[3];
                    gc.GasType = texts[4]; gc.GasFlow = texts[5]; gc.Sensitivity = texts[6]; gc.Attenuation = texts[7];
                    gc.Hydrogen = texts[8]; gc.Air = texts[9]; gc.TempDtcr = texts[10]; gc.TempInjector = texts[11];
                    gc.TempColumn = texts[12]; gc.ProgInitTemp = texts[13]; gc.ProgInitTime = texts[14]; gc.LabComment = texts[15];
                }
                // Runs even when the parameter table is missing, with the current ProgTemps passed
                // along with the possibly null table.
                data.GCData.ProgTemps = DtcrXmlService.ReadTextsTable(dts[data.Name + " Worksite-ProgTemps"], 3, data.GCData.ProgTemps);
                return data;
            }
            catch (Exception ex)
            {
                // Logged on two lines, and the method then returns null.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
