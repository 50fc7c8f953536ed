/*
 * Converts valve controller data to and from three named tables: operations with their texts,
 * valve sets, and timed programs whose operation lists are stored as comma-separated text. Writing
 * builds the tables from a ValveUCData and returns null for any other data type. Reading starts
 * from the data's defaults and replaces only the parts whose tables are present. Any exception
 * while reading is logged and turns the result into null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Data.CtrlDatas;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 阀Xml: "[name] Valve-Opes", Valve-Sets and Valve-Progs (the valve operations comma separated)
    /// </summary>
    public class ValveXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            ValveUCData data = ucdata as ValveUCData;
            // Any other controller data type yields null rather than an exception.
            if (data == null) return null;
            // Table names carry the controller name as prefix, so several controllers can share
            // one table collection.
            DataTable opesTable = TableXmlService.NewTable(ucdata.Name + " Valve-Opes", "ope", typeof(int), "opestr", typeof(string));
            DataTable setsTable = TableXmlService.NewTable(ucdata.Name + " Valve-Sets", "id", typeof(int), "use", typeof(bool));
            DataTable progsTable = TableXmlService.NewTable(ucdata.Name + " Valve-Progs", "time", typeof(float), "valveopes", typeof(string));
            for (int i = 0; i < data.Opes.Count; i++)
                opesTable.Rows.Add(new object[] { data.Opes[i], i < data.OpeStrs.Count ? data.OpeStrs[i] : null });
            foreach (ValveSetData set in data.ValveSets)
                setsTable.Rows.Add(new object[] { set.Id, set.Use });
            foreach (ValveProgData prog in data.ValveProgs)
                progsTable.Rows.Add(new object[] { prog.Time, prog.ValveOpes == null ? null : string.Join(",", prog.ValveOpes) });
            return new DataTable[] { opesTable, setsTable, progsTable };
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ValveUCData data = new ValveUCData(this, name);
                // Defaults come first, so any table missing from dts leaves that part at its
                // default.
                data.Default();
                // The collection's name indexer gives null for a missing table, which the checks
                // below rely on.
                DataTable opesTable = dts[data.Name + " Valve-Opes"];
                DataTable setsTable = dts[data.Name + " Valve-Sets"];
                DataTable progsTable = dts[data.Name + " Valve-Progs"];
                if (opesTable != null)
                {
                    // Both lists are replaced, not appended to, and are filled row by row so they
                    // stay parallel.
                    data.Opes = new List<int>();
                    data.OpeStrs = new List<string>();
                    foreach (DataRow row in opesTable.Rows)
                    {
                        data.Opes.Add((int)CommUtil.ConvertRowToData(row, "ope", typeof(int), 0));
                        data.OpeStrs.Add((string)CommUtil.ConvertRowToData(row, "opestr", typeof(string), null));
                    }
                }
                if (setsTable != null)
                {
                    data.ValveSets = new List<ValveSetData>();
                    foreach (DataRow row in setsTable.Rows)
                        data.ValveSets.Add(new ValveSetData((int)CommUtil.ConvertRowToData(row, "id", typeof(int), data.ValveSets.Count + 1),
                            (bool)CommUtil.ConvertRowToData(row, "use", typeof(bool), false)));
                }
                if (progsTable != null)
                {
                    // Program rows are appended to whatever ValveProgs holds after Default(); the
                    // list is not cleared first.
                    foreach (DataRow row in progsTable.Rows)
                    {
                        ValveProgData prog = new ValveProgData();
                        prog.Time = (float)CommUtil.ConvertRowToData(row, "time", typeof(float), 0f);
                        string opes = (string)CommUtil.ConvertRowToData(row, "valveopes", typeof(string), null);
                        // "1,3,4" becomes [1, 3, 4] and an empty or null text an empty list; a
                        // non-numeric item throws FormatException, so the whole read returns null.
                        prog.ValveOpes = string.IsNullOrEmpty(opes) ? new List<int>() : opes.Split(',').Select(int.Parse).ToList();
                        data.ValveProgs.Add(prog);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                // Message and stack trace are logged on two lines, and the method falls through to
                // return null.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
