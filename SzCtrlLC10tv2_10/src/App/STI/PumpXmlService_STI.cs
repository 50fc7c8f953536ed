/*
 * Converts pump settings held as PumpUCData_STI into three DataTables and back. Each table is
 * named from the data's Name plus a fixed suffix, and ConvertDataTableToUCData looks the tables up
 * by the same names, so the two directions match only while the name and suffixes agree. Reading
 * back starts from defaulted objects. A missing table or column, or an unreadable row, therefore
 * leaves default values in place, and the error is logged rather than thrown.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;
using System.Reflection;
using System.Data;
using SzDataService.Util;

namespace SzCtrlLC10tv2_10.App.STI
{
    public class PumpXmlService_STI : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        /// <summary>
        /// Returns null for any other data type. The params table gets one row from Solvents, and
        /// the sets and grads tables get one row per list entry, in list order.
        /// </summary>
        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            PumpUCData_STI data = ucdata as PumpUCData_STI;
            if (data == null) return null;
            DataTable paramsTable = CreateParamsTable(ucdata.Name + " Pump-Params");
            DataTable setsTable = CreateSetsTable(ucdata.Name + " Pump-Sets");
            DataTable gradsTable = CreateGradsTable(ucdata.Name + " Pump-Grads");
            // The solvent values are passed as the row's values, so they fill solvent_a and
            // solvent_b in order.
            paramsTable.Rows.Add(data.Solvents);
            foreach (PumpSetData_STI set in data.PumpSets)
            {
                setsTable.Rows.Add(new object[] { set.MinPress, set.MaxPress, set.Flow, set.Unit });
            }
            foreach (PumpGradData_STI grad in data.PumpGrads)
            {
                gradsTable.Rows.Add(new object[] { grad.Time, grad.Sv0, grad.Sv1, grad.Flow });
            }
            return new DataTable[] { paramsTable, setsTable, gradsTable };
        }

        /// <summary>
        /// Returns null only when an error escapes the per-section handlers, such as a failing
        /// constructor or Default call.
        /// </summary>
        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                PumpUCData_STI data = new PumpUCData_STI(this,name);
                data.Default();
                DataTable paramsTable = dts[data.Name + " Pump-Params"];
                DataTable setsTable = dts[data.Name + " Pump-Sets"];
                DataTable gradsTable = dts[data.Name + " Pump-Grads"];
                #region params
                if (paramsTable != null)
                {
                    try
                    {
                        // Only the first row is read. With no rows the index throws, the error is
                        // logged and the default solvents stay.
                        data.Solvents[0] = (string)CommUtil.ConvertRowToData(paramsTable.Rows[0], "solvent_a", typeof(string), (object)0);
                        data.Solvents[1] = (string)CommUtil.ConvertRowToData(paramsTable.Rows[0], "solvent_b", typeof(string), (object)0);
                    }
                    catch (Exception ex) { log.Error(ex.Message); log.Error(ex.StackTrace); }
                }
                #endregion params
                #region sets
                if (setsTable != null)
                {
                    // Default sets are replaced only when a sets table is present. A row that
                    // fails to convert is logged and skipped.
                    data.PumpSets.Clear();
                    for (int i = 0; i < setsTable.Rows.Count; i++)
                    {
                        try
                        {
                            PumpSetData_STI set = new PumpSetData_STI();
                            set.Default();

                            set.MinPress = (float)CommUtil.ConvertRowToData(setsTable.Rows[i], "minpress", typeof(float), set.MinPress);
                            set.MaxPress = (float)CommUtil.ConvertRowToData(setsTable.Rows[i], "maxpress", typeof(float), set.MaxPress);
                            set.Flow = (float)CommUtil.ConvertRowToData(setsTable.Rows[i], "flow", typeof(float), set.Flow);
                            int unit = (int)CommUtil.ConvertRowToData(setsTable.Rows[i], "unit", typeof(int), set.Unit);
                            // Maps the stored code: 0 is Bar, 1 Psi, 2 Kpsi, 3 Mpa, and any other
                            // value, such as 4 or -1, becomes Kpa.
                            set.Unit = unit == 0 ? PressUnit.Bar : unit == 1 ? PressUnit.Psi : unit == 2 ? PressUnit.Kpsi : unit == 3 ? PressUnit.Mpa : PressUnit.Kpa;
                            data.PumpSets.Add(set);
                        }
                        catch (Exception ex) { log.Error(ex.Message); log.Error(ex.StackTrace); }
                    }
                }
                #endregion sets
                #region grads
                // Unlike the sets, PumpGrads is not cleared first, so rows are appended after
                // whatever Default left in it.
                if (gradsTable != null)
                {
                    for (int i = 0; i < gradsTable.Rows.Count; i++)
                    {
                        try
                        {
                            PumpGradData_STI grads = new PumpGradData_STI();
                            grads.Default();

                            grads.Time = (float)CommUtil.ConvertRowToData(gradsTable.Rows[i], "time", typeof(float), grads.Time);
                            grads.Sv0 = (float)CommUtil.ConvertRowToData(gradsTable.Rows[i], "sv0", typeof(float), grads.Sv0);
                            grads.Sv1 = (float)CommUtil.ConvertRowToData(gradsTable.Rows[i], "sv1", typeof(float), grads.Sv1);
                            grads.Flow = (float)CommUtil.ConvertRowToData(gradsTable.Rows[i], "flow", typeof(float), grads.Flow);
                            data.PumpGrads.Add(grads);
                        }
                        catch (Exception ex) { log.Error(ex.Message); log.Error(ex.StackTrace); }
                    }
                }
                #endregion grads
                return data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion

        #region CreateTable

        /// <summary>
        /// Column names and types here must match the names read back in ConvertDataTableToUCData.
        /// </summary>
        private DataTable CreateSetsTable(string name)
        {
            DataTable table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[] {
				new DataColumn("minpress", typeof(float)),
				new DataColumn("maxpress", typeof(float)),
				new DataColumn("flow", typeof(float)),
				new DataColumn("unit", typeof(int))});
            return table;
        }

        private DataTable CreateGradsTable(string name)
        {
            DataTable table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[] {
				new DataColumn("time", typeof(float)),
				new DataColumn("sv0", typeof(float)),
				new DataColumn("sv1", typeof(float)),
				new DataColumn("flow", typeof(float))});
            return table;
        }

        private DataTable CreateParamsTable(string name)
        {
            DataTable table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[] {
				new DataColumn("solvent_a", typeof(string)),
				new DataColumn("solvent_b", typeof(string))});
            return table;
        }

        #endregion
    }
}
