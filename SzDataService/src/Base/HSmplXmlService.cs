/*
 * Converts the manual-sampler data to and from a single table "[name] HSmpl-Params", which has one
 * int column "loopvolume" and one row. Reading starts from Default values, so a missing table or
 * an empty one leaves them unchanged. Any exception while reading is logged and turned into a null
 * result.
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
    /// 手动进样器Xml: "[name] HSmpl-Params" (one row)
    /// </summary>
    public class HSmplXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            HSmplUCData data = ucdata as HSmplUCData;
            // Any other BaseUCData type gives null rather than a table.
            if (data == null) return null;
            DataTable paramsTable = TableXmlService.NewTable(ucdata.Name + " HSmpl-Params", "loopvolume", typeof(int));
            paramsTable.Rows.Add(data.LoopVolume);
            return new DataTable[] { paramsTable };
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                HSmplUCData data = new HSmplUCData(this, name);
                data.Default();
                DataTable paramsTable = dts[data.Name + " HSmpl-Params"];
                // The table name is built from the same Name as in ConvertUCDataToDataTable, so
                // both directions must agree on it; only row 0 is read.
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                    data.LoopVolume = (int)CommUtil.ConvertRowToData(paramsTable.Rows[0], "loopvolume", typeof(int), data.LoopVolume);
                return data;
            }
            catch (Exception ex)
            {
                // Message and stack trace are logged as two separate entries, and the caller then
                // receives null.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
