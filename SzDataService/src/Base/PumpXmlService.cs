/*
 * Converts a pump control's settings between a PumpUCData object and five DataTables, each named
 * after the control so they can sit together in one DataSet. ConvertUCDataToDataTable builds the
 * tables through TableXmlService.NewTable. It fills one params row and one row per set, gradient
 * step, solvent entry and program step. ConvertDataTableToUCData does the reverse, looking each
 * table up by the same name and reading cells by column name. The writer fills rows by position,
 * so column order in each NewTable call must match its row array.
 */
using System;
using System.Data;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzDataService.Base
{
    /// <summary>
    /// 泵Xml: "[name] Pump-Params" (one row), Pump-Sets, Pump-Grads, Pump-Svs and Pump-Progs
    /// </summary>
    public class PumpXmlService : ICtrlService
    {
        /// <summary>
        /// One static logger for the class, named after it; used only to record exceptions raised
        /// while loading.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        /// <summary>
        /// Every table name is the control's Name plus a space and a suffix, e.g. a control named
        /// "Pump1" yields "Pump1 Pump-Params", "Pump1 Pump-Sets" and so on, so tables of different
        /// controls stay apart as long as their names differ.
        /// </summary>
        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            PumpUCData data = ucdata as PumpUCData;
            // A null or non-pump input gives null rather than an empty array, so callers must
            // null-check the result.
            if (data == null) return null;
            // Arguments after the table name are column-name/type pairs; the params table has the
            // single int column gpend and receives exactly one row.
            DataTable paramsTable = TableXmlService.NewTable(ucdata.Name + " Pump-Params", "gpend", typeof(int));
            DataTable setsTable = TableXmlService.NewTable(ucdata.Name + " Pump-Sets", "check", typeof(bool), "minpress", typeof(float), "maxpress", typeof(float),
                "flow", typeof(float), "unit", typeof(int), "endstop", typeof(bool));
            // Gradient steps carry six solvent columns sv0..sv5 plus flow; the program table below
            // has the same solvent layout without flow.
            DataTable gradsTable = TableXmlService.NewTable(ucdata.Name + " Pump-Grads", "time", typeof(float), "sv0", typeof(float), "sv1", typeof(float),
                "sv2", typeof(float), "sv3", typeof(float), "sv4", typeof(float), "sv5", typeof(float), "flow", typeof(float));
            DataTable svsTable = TableXmlService.NewTable(ucdata.Name + " Pump-Svs", "name", typeof(string), "use", typeof(bool), "comment", typeof(string),
                "percent", typeof(float), "haspercent", typeof(bool), "ope", typeof(int));
            DataTable progsTable = TableXmlService.NewTable(ucdata.Name + " Pump-Progs", "time", typeof(float), "sv0", typeof(float), "sv1", typeof(float),
                "sv2", typeof(float), "sv3", typeof(float), "sv4", typeof(float), "sv5", typeof(float));
            // Rows.Add with values fills columns by position, so each object array must list
            // fields in the order the columns were declared above.
            paramsTable.Rows.Add(data.GPEnd);
            foreach (PumpSetData set in data.PumpSets)
                setsTable.Rows.Add(new object[] { set.Check, set.MinPress, set.MaxPress, set.Flow, (int)set.Unit, set.EndStop });
            foreach (PumpGradData grad in data.PumpGrads)
                gradsTable.Rows.Add(new object[] { grad.Time, grad.Sv0, grad.Sv1, grad.Sv2, grad.Sv3, grad.Sv4, grad.Sv5, grad.Flow });
            foreach (PumpSvData sv in data.PumpSvs)
                svsTable.Rows.Add(new object[] { sv.Name, sv.Use, sv.Comment, sv.Percent, sv.HasPercent, sv.Ope });
            foreach (PumpProgData prog in data.PumpProgs)
                progsTable.Rows.Add(new object[] { prog.Time, prog.Sv0, prog.Sv1, prog.Sv2, prog.Sv3, prog.Sv4, prog.Sv5 });
            // Array order is params, sets, grads, svs, progs; the reader does not depend on it
            // because it finds tables by name.
            return new DataTable[] { paramsTable, setsTable, gradsTable, svsTable, progsTable };
        }

        /// <summary>
        /// Any table missing from dts leaves the matching part of the result at its Default()
        /// state.
        /// </summary>
        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // Default() runs first so every field has a value; each ConvertRowToData call
                // receives that current value as its last argument.
                PumpUCData data = new PumpUCData(this, name);
                data.Default();
                // The DataTableCollection string indexer returns null for an unknown name, which
                // is why every table is null-checked below.
                DataTable paramsTable = dts[data.Name + " Pump-Params"];
                DataTable setsTable = dts[data.Name + " Pump-Sets"];
                DataTable gradsTable = dts[data.Name + " Pump-Grads"];
                DataTable svsTable = dts[data.Name + " Pump-Svs"];
                DataTable progsTable = dts[data.Name + " Pump-Progs"];
                // Only the first params row is read; an empty params table keeps the default
                // GPEnd.
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                    data.GPEnd = (int)CommUtil.ConvertRowToData(paramsTable.Rows[0], "gpend", typeof(int), data.GPEnd);
                if (setsTable != null)
                {
                    // Items are appended to the lists as Default() left them; nothing is cleared
                    // first.
                    foreach (DataRow row in setsTable.Rows)
                    {
                        PumpSetData set = new PumpSetData();
                        set.Default();
                        set.Check = (bool)CommUtil.ConvertRowToData(row, "check", typeof(bool), set.Check);
                        set.MinPress = (float)CommUtil.ConvertRowToData(row, "minpress", typeof(float), set.MinPress);
                        set.MaxPress = (float)CommUtil.ConvertRowToData(row, "maxpress", typeof(float), set.MaxPress);
                        set.Flow = (float)CommUtil.ConvertRowToData(row, "flow", typeof(float), set.Flow);
                        // Read as int and cast to PressUnit, mirroring the int column written by
                        // ConvertUCDataToDataTable.
                        set.Unit = (PressUnit)(int)CommUtil.ConvertRowToData(row, "unit", typeof(int), (int)set.Unit);
                        set.EndStop = (bool)CommUtil.ConvertRowToData(row, "endstop", typeof(bool), set.EndStop);
                        data.PumpSets.Add(set);
                    }
                }
                if (gradsTable != null)
                {
                    foreach (DataRow row in gradsTable.Rows)
                    {
                        PumpGradData grad = new PumpGradData();
                        grad.Default();
                        grad.Time = (float)CommUtil.ConvertRowToData(row, "time", typeof(float), grad.Time);
                        grad.Sv0 = (float)CommUtil.ConvertRowToData(row, "sv0", typeof(float), grad.Sv0);
                        grad.Sv1 = (float)CommUtil.ConvertRowToData(row, "sv1", typeof(float), grad.Sv1);
                        grad.Sv2 = (float)CommUtil.ConvertRowToData(row, "sv2", typeof(float), grad.Sv2);
                        grad.Sv3 = (float)CommUtil.ConvertRowToData(row, "sv3", typeof(float), grad.Sv3);
                        grad.Sv4 = (float)CommUtil.ConvertRowToData(row, "sv4", typeof(float), grad.Sv4);
                        grad.Sv5 = (float)CommUtil.ConvertRowToData(row, "sv5", typeof(float), grad.Sv5);
                        grad.Flow = (float)CommUtil.ConvertRowToData(row, "flow", typeof(float), grad.Flow);
                        data.PumpGrads.Add(grad);
                    }
                }
                if (svsTable != null)
                {
                    foreach (DataRow row in svsTable.Rows)
                    {
                        PumpSvData sv = new PumpSvData();
                        sv.Default();
                        sv.Name = (string)CommUtil.ConvertRowToData(row, "name", typeof(string), sv.Name);
                        sv.Use = (bool)CommUtil.ConvertRowToData(row, "use", typeof(bool), sv.Use);
                        sv.Comment = (string)CommUtil.ConvertRowToData(row, "comment", typeof(string), sv.Comment);
                        sv.Percent = (float)CommUtil.ConvertRowToData(row, "percent", typeof(float), sv.Percent);
                        sv.HasPercent = (bool)CommUtil.ConvertRowToData(row, "haspercent", typeof(bool), sv.HasPercent);
                        sv.Ope = (int)CommUtil.ConvertRowToData(row, "ope", typeof(int), sv.Ope);
                        data.PumpSvs.Add(sv);
                    }
                }
                if (progsTable != null)
                {
                    foreach (DataRow row in progsTable.Rows)
                    {
                        PumpProgData prog = new PumpProgData();
                        prog.Default();
                        prog.Time = (float)CommUtil.ConvertRowToData(row, "time", typeof(float), prog.Time);
                        prog.Sv0 = (float)CommUtil.ConvertRowToData(row, "sv0", typeof(float), prog.Sv0);
                        prog.Sv1 = (float)CommUtil.ConvertRowToData(row, "sv1", typeof(float), prog.Sv1);
                        prog.Sv2 = (float)CommUtil.ConvertRowToData(row, "sv2", typeof(float), prog.Sv2);
                        prog.Sv3 = (float)CommUtil.ConvertRowToData(row, "sv3", typeof(float), prog.Sv3);
                        prog.Sv4 = (float)CommUtil.ConvertRowToData(row, "sv4", typeof(float), prog.Sv4);
                        prog.Sv5 = (float)CommUtil.ConvertRowToData(row, "sv5", typeof(float), prog.Sv5);
                        data.PumpProgs.Add(prog);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                // An exception anywhere in the conversion is logged as message then stack trace
                // and the method returns null, so one bad cell loses the whole control's data.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
