/*
 * Converts an injection sequence between SeqUCData and one DataTable named "[name] Seqs" with 26
 * columns and one row per SeqList entry. CreateSeqsTable defines the columns and
 * ConvertUCDataToDataTable fills them by position, so both must keep the same order.
 * ConvertDataTableToUCData reads the values back by column name. Reading clears SeqList and
 * tolerates bad rows: a row that throws is logged and skipped while the rest still load. The
 * virtual NewUCData decides which SeqUCData type reading creates.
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
    /// 进样序列Xml: one row per SeqList item in "[name] Seqs"; Mode is kept in every row
    /// </summary>
    public class SeqXmlService : ICtrlService
    {
        /// <summary>
        /// Static logger for the class; each skipped row and each failed conversion writes two
        /// entries, message then stack trace.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            SeqUCData data = ucdata as SeqUCData;
            // A non-sequence input gives null instead of an array.
            if (data == null) return null;
            // An empty SeqList still yields a table with every column but no rows, so Mode is not
            // saved in that case.
            DataTable seqsTable = CreateSeqsTable(ucdata.Name + " Seqs");
            foreach (SeqData seq in data.SeqList)
            {
                // Values match columns by position: data.Mode goes to "mode", then the SeqData
                // fields follow in the order declared in CreateSeqsTable.
                seqsTable.Rows.Add(new object[] { data.Mode, seq.Status, seq.VialNo, seq.FileFullName, seq.InjNum, seq.InjCurrNum,
                    seq.InjVolume, seq.AnalyTime, seq.IcFile, seq.MtdFile, seq.Use, seq.Weight, seq.Dilute, seq.Print,
                    seq.PrintStyle, seq.BaseLine, seq.IsAnalyTimeSetByPumpGradTime, seq.IsAnalyTimeSetByOvenRampTime, seq.ConstantVolume,
                    seq.ShowVialNo, seq.ShowIcFile, seq.ShowIsAnalyTimeSetByPumpGradTime, seq.ShowIsAnalyTimeSetByOvenRampTime,
                    seq.ShowWeight, seq.ShowDilute, seq.ShowConstantVolume });
            }
            return new DataTable[] { seqsTable };
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // Created through the virtual NewUCData so a derived service can supply its own
                // SeqUCData subtype and reuse this loading code.
                SeqUCData data = NewUCData(name);
                data.Default();
                DataTable seqsTable = dts[data.Name + " Seqs"];
                // If the table is absent, SeqList keeps what Default() put in it; if present, the
                // list is cleared, so a table with zero rows gives an empty sequence.
                if (seqsTable != null)
                {
                    data.SeqList.Clear();
                    for (int i = 0; i < seqsTable.Rows.Count; i++)
                    {
                        // Per-row guard: an exception skips only this row, e.g. a bad value in row
                        // 3 of 10 leaves 9 entries in SeqList.
                        try
                        {
                            DataRow row = seqsTable.Rows[i];
                            // Mode is taken from the first row only; if that conversion throws,
                            // Mode keeps its default because no later row is consulted.
                            if (i == 0)
                                data.Mode = (int)CommUtil.ConvertRowToData(row, "mode", typeof(int), data.Mode);
                            // Each entry is created by the UC data object and reset with
                            // Default(), whose values act as fallbacks for the conversions below.
                            SeqData seq = data.NewSeqData(null);
                            seq.Default();
                            seq.Status = (int)CommUtil.ConvertRowToData(row, "status", typeof(int), seq.Status);
                            seq.VialNo = (int)CommUtil.ConvertRowToData(row, "vialno", typeof(int), seq.VialNo);
                            seq.FileFullName = (string)CommUtil.ConvertRowToData(row, "filefullname", typeof(string), seq.FileFullName);
                            seq.InjNum = (int)CommUtil.ConvertRowToData(row, "injnum", typeof(int), seq.InjNum);
                            seq.InjCurrNum = (int)CommUtil.ConvertRowToData(row, "injcurrnum", typeof(int), seq.InjCurrNum);
                            seq.InjVolume = (float)CommUtil.ConvertRowToData(row, "injvolume", typeof(float), seq.InjVolume);
                            seq.AnalyTime = (float)CommUtil.ConvertRowToData(row, "analytime", typeof(float), seq.AnalyTime);
                            seq.IcFile = (string)CommUtil.ConvertRowToData(row, "icfile", typeof(string), seq.IcFile);
                            seq.MtdFile = (string)CommUtil.ConvertRowToData(row, "mtdfile", typeof(string), seq.MtdFile);
                            seq.Use = (bool)CommUtil.ConvertRowToData(row, "use", typeof(bool), seq.Use);
                            // Weight, Dilute and ConstantVolume are requested as float? although
                            // their columns are declared float.
                            seq.Weight = (float?)CommUtil.ConvertRowToData(row, "weight", typeof(float?), seq.Weight);
                            seq.Dilute = (float?)CommUtil.ConvertRowToData(row, "dilute", typeof(float?), seq.Dilute);
                            seq.Print = (bool)CommUtil.ConvertRowToData(row, "print", typeof(bool), seq.Print);
                            seq.PrintStyle = (string)CommUtil.ConvertRowToData(row, "printstyle", typeof(string), seq.PrintStyle);
                            seq.BaseLine = (string)CommUtil.ConvertRowToData(row, "baseline", typeof(string), seq.BaseLine);
                            seq.IsAnalyTimeSetByPumpGradTime = (bool)CommUtil.ConvertRowToData(row, "isanalytimesetbypumpgradtime", typeof(bool), seq.IsAnalyTimeSetByPumpGradTime);
                            seq.IsAnalyTimeSetByOvenRampTime = (bool)CommUtil.ConvertRowToData(row, "isanalytimesetbyovenramptime", typeof(bool), seq.IsAnalyTimeSetByOvenRampTime);
                            seq.ConstantVolume = (float?)CommUtil.ConvertRowToData(row, "constantvolume", typeof(float?), seq.ConstantVolume);
                            seq.ShowVialNo = (bool)CommUtil.ConvertRowToData(row, "showvialno", typeof(bool), seq.ShowVialNo);
                            seq.ShowIcFile = (bool)CommUtil.ConvertRowToData(row, "showicfile", typeof(bool), seq.ShowIcFile);
                            seq.ShowIsAnalyTimeSetByPumpGradTime = (bool)CommUtil.ConvertRowToData(row, "showisanalytimesetbypumpgradtime", typeof(bool), seq.ShowIsAnalyTimeSetByPumpGradTime);
                            seq.ShowIsAnalyTimeSetByOvenRampTime = (bool)CommUtil.ConvertRowToData(row, "showisanalytimesetbyovenramptime", typeof(bool), seq.ShowIsAnalyTimeSetByOvenRampTime);
                            seq.ShowWeight = (bool)CommUtil.ConvertRowToData(row, "showweight", typeof(bool), seq.ShowWeight);
                            seq.ShowDilute = (bool)CommUtil.ConvertRowToData(row, "showdilute", typeof(bool), seq.ShowDilute);
                            seq.ShowConstantVolume = (bool)CommUtil.ConvertRowToData(row, "showconstantvolume", typeof(bool), seq.ShowConstantVolume);
                            // Added only after every field has converted, so a partly read row
                            // never reaches the list.
                            data.SeqList.Add(seq);
                        }
                        catch (Exception ex) { log.Error(ex.Message); log.Error(ex.StackTrace); }
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                // Failures outside the row loop, such as in NewUCData or Default(), make the whole
                // call return null.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 新建对应的序列数据
        /// </summary>
        protected virtual SeqUCData NewUCData(string name)
        {
            // The base version returns a plain SeqUCData bound to this service.
            return new SeqUCData(this, name);
        }

        #region CreateTable

        /// <summary>
        /// Column order here must match the object array in ConvertUCDataToDataTable, and names
        /// must match the strings used when reading.
        /// </summary>
        private DataTable CreateSeqsTable(string name)
        {
            DataTable table = new DataTable(name);
            // Mode comes first, then the SeqData fields; adding a column means updating the row
            // array and the reader as well.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("mode", typeof(int)),
                new DataColumn("status", typeof(int)),
                new DataColumn("vialno", typeof(int)),
                new DataColumn("filefullname", typeof(string)),
                new DataColumn("injnum", typeof(int)),
                new DataColumn("injcurrnum", typeof(int)),
                new DataColumn("injvolume", typeof(float)),
                new DataColumn("analytime", typeof(float)),
                new DataColumn("icfile", typeof(string)),
                new DataColumn("mtdfile", typeof(string)),
                new DataColumn("use", typeof(bool)),
                new DataColumn("weight", typeof(float)),
                new DataColumn("dilute", typeof(float)),
                new DataColumn("print", typeof(bool)),
                new DataColumn("printstyle", typeof(string)),
                new DataColumn("baseline", typeof(string)),
                new DataColumn("isanalytimesetbypumpgradtime", typeof(bool)),
                new DataColumn("isanalytimesetbyovenramptime", typeof(bool)),
                new DataColumn("constantvolume", typeof(float)),
                new DataColumn("showvialno", typeof(bool)),
                new DataColumn("showicfile", typeof(bool)),
                new DataColumn("showisanalytimesetbypumpgradtime", typeof(bool)),
                new DataColumn("showisanalytimesetbyovenramptime", typeof(bool)),
                new DataColumn("showweight", typeof(bool)),
                new DataColumn("showdilute", typeof(bool)),
                new DataColumn("showconstantvolume", typeof(bool))});
            return table;
        }

        #endregion
    }
}
