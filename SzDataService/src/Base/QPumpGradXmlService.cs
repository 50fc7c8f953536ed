/*
 * Converts a four-solvent gradient control between QPumpGradUCData and two DataTables named after
 * the control. One is a single params row holding the end value and up to four solvent names; the
 * other has one row per gradient step with time and sv0..sv3. Writing and reading must use the
 * same table and column names, and a failure while reading is logged and yields null.
 */
using System;
using System.Data;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 四元梯度Xml: "[name] QPumpGrad-Params" (end and the four solvents) and QPumpGrad-Grads
    /// </summary>
    public class QPumpGradXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            QPumpGradUCData data = ucdata as QPumpGradUCData;
            if (data == null) return null;
            // Exactly four solvent columns are created, so at most four solvent names can be
            // stored.
            DataTable paramsTable = TableXmlService.NewTable(ucdata.Name + " QPumpGrad-Params", "end", typeof(int),
                "solvent0", typeof(string), "solvent1", typeof(string), "solvent2", typeof(string), "solvent3", typeof(string));
            DataTable gradsTable = TableXmlService.NewTable(ucdata.Name + " QPumpGrad-Grads", "time", typeof(float),
                "sv0", typeof(float), "sv1", typeof(float), "sv2", typeof(float), "sv3", typeof(float));
            // Rows.Add returns the new row so the solvent cells can be set by name afterwards;
            // unset cells stay empty, e.g. a two-element Solvents array fills only solvent0 and
            // solvent1.
            DataRow paramsRow = paramsTable.Rows.Add(data.End);
            // Both bounds apply: a shorter array stops early and a longer one is cut after index
            // 3.
            for (int i = 0; i < data.Solvents.Length && i < 4; i++)
                paramsRow["solvent" + i] = data.Solvents[i];
            foreach (QPumpGradData grad in data.PumpGrads)
                gradsTable.Rows.Add(new object[] { grad.Time, grad.Sv0, grad.Sv1, grad.Sv2, grad.Sv3 });
            return new DataTable[] { paramsTable, gradsTable };
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                QPumpGradUCData data = new QPumpGradUCData(this, name);
                data.Default();
                DataTable paramsTable = dts[data.Name + " QPumpGrad-Params"];
                DataTable gradsTable = dts[data.Name + " QPumpGrad-Grads"];
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                {
                    data.End = (int)CommUtil.ConvertRowToData(paramsTable.Rows[0], "end", typeof(int), data.End);
                    // The loop length comes from the Solvents array that Default() set up, and
                    // null is passed as the fallback instead of the current entry.
                    for (int i = 0; i < data.Solvents.Length; i++)
                        data.Solvents[i] = (string)CommUtil.ConvertRowToData(paramsTable.Rows[0], "solvent" + i, typeof(string), null);
                }
                // A missing grads table leaves PumpGrads as Default() produced it; otherwise rows
                // are appended to it.
                if (gradsTable != null)
                {
                    foreach (DataRow row in gradsTable.Rows)
                    {
                        QPumpGradData grad = new QPumpGradData();
                        grad.Default();
                        grad.Time = (float)CommUtil.ConvertRowToData(row, "time", typeof(float), grad.Time);
                        grad.Sv0 = (float)CommUtil.ConvertRowToData(row, "sv0", typeof(float), grad.Sv0);
                        grad.Sv1 = (float)CommUtil.ConvertRowToData(row, "sv1", typeof(float), grad.Sv1);
                        grad.Sv2 = (float)CommUtil.ConvertRowToData(row, "sv2", typeof(float), grad.Sv2);
                        grad.Sv3 = (float)CommUtil.ConvertRowToData(row, "sv3", typeof(float), grad.Sv3);
                        data.PumpGrads.Add(grad);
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
    }
}
