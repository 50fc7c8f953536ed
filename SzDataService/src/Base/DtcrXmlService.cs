/*
 * Converts a DtcrUCData panel to and from tables named after the panel: one parameter row, one row
 * per programme step, and three signal tables handled by the internal helpers below. Saving puts
 * the signal tables after the two detector tables. Loading starts from defaults, reads the signal
 * tables first, then replaces fields only where a table and column are present. Any load error is
 * logged and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Data.CtrlDatas;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 检测器Xml: "[name] Detector-Params" (one row), Detector-Progs, plus the signal tables
    /// </summary>
    public class DtcrXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Any other panel type gives null.
            DtcrUCData data = ucdata as DtcrUCData;
            if (data == null) return null;
            DataTable paramsTable = TableXmlService.NewTable(ucdata.Name + " Detector-Params", "wave", typeof(float), "risttime", typeof(float),
                "freq", typeof(int), "isendofflamp", typeof(bool), "issamplezero", typeof(bool), "progend", typeof(int), "progblankfiles", typeof(string));
            DataTable progsTable = TableXmlService.NewTable(ucdata.Name + " Detector-Progs", "time", typeof(float), "wave", typeof(float));
            // Null nullable values go into the row as null, which the row stores as DBNull;
            // ConvertNullable turns them back into null on load.
            paramsTable.Rows.Add(new object[] { data.Wave, data.RistTime, data.Freq, data.IsEndOffLamp, data.IsSampleZero, data.ProgEnd, data.ProgBlankFiles });
            // A null Prog leaves the progs table empty, but the table is still saved.
            if (data.Prog != null)
                foreach (DtcrProgData prog in data.Prog)
                    progsTable.Rows.Add(new object[] { prog.Time, prog.Wave });
            List<DataTable> list = new List<DataTable>() { paramsTable, progsTable };
            list.AddRange(ConvertSignalToDataTable(data));
            return list.ToArray();
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                DtcrUCData data = new DtcrUCData(this, name);
                data.Default();
                // LoadSignal fills the fields of the SignalCtrlUCData base before the detector
                // fields are read.
                LoadSignal(data, dts);
                DataTable paramsTable = dts[data.Name + " Detector-Params"];
                DataTable progsTable = dts[data.Name + " Detector-Progs"];
                // Without the params table, or with a table that has no rows, every field keeps
                // its Default() value.
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                {
                    DataRow row = paramsTable.Rows[0];
                    data.Wave = (float?)CommUtil.ConvertRowToData(row, "wave", typeof(float?), data.Wave);
                    data.RistTime = (float?)CommUtil.ConvertRowToData(row, "risttime", typeof(float?), data.RistTime);
                    // Freq and the two flags go through ConvertNullable, so a stored DBNull gives
                    // null instead of the default.
                    data.Freq = (int?)ConvertNullable(row, "freq", typeof(int), data.Freq);
                    data.IsEndOffLamp = (bool?)ConvertNullable(row, "isendofflamp", typeof(bool), data.IsEndOffLamp);
                    data.IsSampleZero = (bool?)ConvertNullable(row, "issamplezero", typeof(bool), data.IsSampleZero);
                    data.ProgEnd = (int)CommUtil.ConvertRowToData(row, "progend", typeof(int), data.ProgEnd);
                    data.ProgBlankFiles = (string)CommUtil.ConvertRowToData(row, "progblankfiles", typeof(string), data.ProgBlankFiles);
                }
                // Each row becomes a step that starts at DtcrProgData defaults and is appended to
                // the Prog list left by Default().
                if (progsTable != null)
                {
                    foreach (DataRow row in progsTable.Rows)
                    {
                        DtcrProgData prog = new DtcrProgData();
                        prog.Default();
                        prog.Time = (float)CommUtil.ConvertRowToData(row, "time", typeof(float), prog.Time);
                        prog.Wave = (float)CommUtil.ConvertRowToData(row, "wave", typeof(float), prog.Wave);
                        data.Prog.Add(prog);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// As CommUtil.ConvertRowToData, with a stored null read as null.
        /// </summary>
        private static object ConvertNullable(DataRow row, string key, Type type, object def)
        {
            // Only a column that exists and holds DBNull gives null; a missing column falls
            // through to the default.
            if (row.Table.Columns.Contains(key) && row[key] is DBNull)
                return null;
            return CommUtil.ConvertRowToData(row, key, type, def);
        }

        #region 信号控制(SignalCtrlUCData)
        /// <summary>
        /// "[name] Signal-Params" (one row), Signal-PumpSets (5 texts a row), Signal-PumpGrads (4)
        /// </summary>
        internal static DataTable[] ConvertSignalToDataTable(SignalCtrlUCData data)
        {
            // The row values below are positional against the six columns declared here.
            DataTable paramsTable = TableXmlService.NewTable(data.Name + " Signal-Params", "haspumps", typeof(bool), "hasdetector", typeof(bool),
                "dtcrmodel", typeof(string), "dtcrtype", typeof(string), "dtcrwave", typeof(string), "labcomment", typeof(string));
            paramsTable.Rows.Add(new object[] { data.HasPumps, data.HasDetector, data.DtcrModel, data.DtcrType, data.DtcrWave, data.LabComment });
            // PumpSets rows carry 5 texts and PumpGrads rows carry 4; these counts must match the
            // ReadTextsTable calls in LoadSignal.
            return new DataTable[] { paramsTable, NewTextsTable(data.Name + " Signal-PumpSets", 5, data.PumpSets),
                NewTextsTable(data.Name + " Signal-PumpGrads", 4, data.PumpGrads) };
        }

        internal static void LoadSignal(SignalCtrlUCData data, DataTableCollection dts)
        {
            DataTable paramsTable = dts[data.Name + " Signal-Params"];
            // Only a table that has a row changes the fields; otherwise they keep their current
            // values.
            if (paramsTable != null && paramsTable.Rows.Count > 0)
            {
                DataRow row = paramsTable.Rows[0];
                data.HasPumps = (bool)CommUtil.ConvertRowToData(row, "haspumps", typeof(bool), data.HasPumps);
                data.HasDetector = (bool)CommUtil.ConvertRowToData(row, "hasdetector", typeof(bool), data.HasDetector);
                data.DtcrModel = (string)CommUtil.ConvertRowToData(row, "dtcrmodel", typeof(string), data.DtcrModel);
                data.DtcrType = (string)CommUtil.ConvertRowToData(row, "dtcrtype", typeof(string), data.DtcrType);
                data.DtcrWave = (string)CommUtil.ConvertRowToData(row, "dtcrwave", typeof(string), data.DtcrWave);
                data.LabComment = (string)CommUtil.ConvertRowToData(row, "labcomment", typeof(string), data.LabComment);
            }
            // A missing table keeps the current list, while a present table, even an empty one,
            // replaces it.
            data.PumpSets = ReadTextsTable(dts[data.Name + " Signal-PumpSets"], 5, data.PumpSets);
            data.PumpGrads = ReadTextsTable(dts[data.Name + " Signal-PumpGrads"], 4, data.PumpGrads);
        }

        /// <summary>
        /// Rows of count texts in columns c0, c1, ...
        /// </summary>
        internal static DataTable NewTextsTable(string name, int count, List<string[]> rows)
        {
            DataTable table = new DataTable(name);
            // Columns are named c0 to c(count-1), so count 4 gives c0, c1, c2 and c3.
            for (int i = 0; i < count; i++)
                table.Columns.Add("c" + i, typeof(string));
            if (rows != null)
                foreach (string[] texts in rows)
                    table.Rows.Add(texts);
            return table;
        }

        internal static List<string[]> ReadTextsTable(DataTable table, int count, List<string[]> def)
        {
            // Only a missing table returns def; an empty table gives an empty list.
            if (table == null) return def;
            List<string[]> rows = new List<string[]>();
            foreach (DataRow row in table.Rows)
            {
                // Each row yields exactly count texts, and a column the row lacks gives the null
                // fallback.
                string[] texts = new string[count];
                for (int i = 0; i < count; i++)
                    texts[i] = (string)CommUtil.ConvertRowToData(row, "c" + i, typeof(string), null);
                rows.Add(texts);
            }
            return rows;
        }
        #endregion
    }
}
