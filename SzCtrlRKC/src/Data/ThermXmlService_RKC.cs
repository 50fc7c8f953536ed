/*
 * Saves and restores a column oven's set temperature as a one-row DataTable named after the UC
 * data plus " Therm-Params", with one float column "temp". Loading starts from defaults and
 * overwrites Temp only when that table exists and has a row, so missing data leaves the default
 * value in place.
 */
using System;
using System.Data;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlRKC.Data
{
    /// <summary>
    /// 柱温箱Xml: "[name] Therm-Params" (one row: temp). It follows the generic one-table ctrl
    /// services of SzDataService.Base over ThermUCData, because this part's own code did not come
    /// with the tree.
    /// </summary>
    public class ThermXmlService_RKC : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            ThermUCData data = ucdata as ThermUCData;
            // Any input that is not ThermUCData yields null rather than an empty array.
            if (data == null) return null;
            DataTable paramsTable = new DataTable(ucdata.Name + " Therm-Params");
            paramsTable.Columns.Add("temp", typeof(float));
            paramsTable.Rows.Add(new object[] { data.Temp });
            return new DataTable[] { paramsTable };
        }

        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ThermUCData data = new ThermUCData(this, name);
                data.Default();
                // The DataTableCollection name indexer returns null for a missing table, which the
                // next line checks.
                DataTable paramsTable = dts[name + " Therm-Params"];
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                    data.Temp = (float)CommUtil.ConvertRowToData(paramsTable.Rows[0], "temp", typeof(float), data.Temp);
                return data;
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the method returns null rather than the defaulted
                // data.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }
    }
}
