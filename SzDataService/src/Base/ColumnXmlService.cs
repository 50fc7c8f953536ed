/*
 * Converts a ColumnUCData panel to and from one table named after the panel. Its single row uses
 * the COLUMN table's layout and the row helpers of ConfigXmlService. Loading starts from defaults
 * and replaces Column only when that table has a row.
 */
using System;
using System.Data;
using System.Reflection;
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 色谱柱Xml: "[name] Column-Params" (one row, the ColumnData fields as in the COLUMN table)
    /// </summary>
    public class ColumnXmlService : ICtrlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            ColumnUCData data = ucdata as ColumnUCData;
            // Any other panel type gives null rather than an empty array.
            if (data == null) return null;
            DataTable paramsTable = new TableXmlService().GetTBColumn(false);
            // The load side looks up the same name, so a panel named "C1" reads back "C1
            // Column-Params".
            paramsTable.TableName = ucdata.Name + " Column-Params";
            if (data.Column != null)
                ConfigXmlService.AddColumnRow(paramsTable, data.Column);
            return new DataTable[] { paramsTable };
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ColumnUCData data = new ColumnUCData(this, name);
                data.Default();
                DataTable paramsTable = dts[data.Name + " Column-Params"];
                // A missing table or an empty one keeps the default Column.
                if (paramsTable != null && paramsTable.Rows.Count > 0)
                    data.Column = ConfigXmlService.ConvertColumnData(paramsTable.Rows[0]);
                return data;
            }
            catch (Exception ex)
            {
                // Any error while loading is logged and null is returned instead of a partly
                // filled object.
                log.Error(ex.Message); log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
