/*
 * Extends the base pump conversion with the four valve percentages. Saving first runs the base
 * conversion, then joins Percents as comma-separated text into a new "percents" column of the
 * base's "<name> Pump-Params" row. Loading starts from Default, copies in the base result through
 * LoadForm, then splits that column back into a float array. Failures are logged and not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Xsl;
using System.Xml.Serialization;
using SzUtil;
using SelbeRo.Common;
using SzDataService.Base;
using SzIDataService.Data;
using SzDataService.Util;

namespace SzCtrlWelratra.Data
{
    /// <summary>
    /// Adds the four valve percentages as a comma-joined string in "&lt;name&gt; Pump-Params".
    /// </summary>
    public class QPumpXmlService_Welratra :  PumpXmlService
    {
        /// <summary>
        /// Shared logger named after the declaring type.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public QPumpXmlService_Welratra()
        {
        }

        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Data that is not QPumpUCData_Welratra returns null before any base conversion runs.
            QPumpUCData_Welratra pumpData = ucdata as QPumpUCData_Welratra;
            if (pumpData == null)
                return null;

            // The base result must contain a "<name> Pump-Params" table with at least one row;
            // otherwise First or Rows[0] throws.
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            DataTable params2 = CreateParamsTable(ucdata.Name+" Pump-Params");
            // Percentages are saved only when exactly four are set; otherwise no row is added.
            if (pumpData.Percents != null && pumpData.Percents.Length == 4)
            {
                // Example: Percents {25, 25, 50, 0} produces the string "25,25,50,0".
                string percent = "" + pumpData.Percents[0];
                for (int i = 1; i < pumpData.Percents.Length; i++)
                    percent += "," + pumpData.Percents[i];
                
                // Stored in a "percents" column of the base table's single row, where loading reads it.
                DataTable paramsTable = dts.First(u => u.TableName.Equals(ucdata.Name+" Pump-Params"));
                // The base table must not already have a percents column, because adding a
                // duplicate column name throws.
                paramsTable.Columns.Add("percents", typeof(string));
                paramsTable.Rows[0]["percents"] = percent;
            }

            return dts;
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                QPumpUCData_Welratra qUCdata = new QPumpUCData_Welratra(this, name);
                qUCdata.Default();
                // The base result is cast with "as", so a result that is not PumpUCData reaches
                // LoadForm as null.
                qUCdata.LoadForm(base.ConvertDataTableToUCData(dts, name) as PumpUCData);

                // The lookup uses the loaded object's Name rather than the name argument.
                DataTable params2 = dts[qUCdata.Name+" Pump-Params"];
                if (params2 != null)
                {
                    try
                    {
                        // With null passed as the last argument, a null result skips parsing, and
                        // Percents keeps its earlier value.
                        string percent = (string)CommUtil.ConvertRowToData(params2.Rows[0], "percents", typeof(string), null);
                        // Anything but exactly four comma-separated values leaves Percents null.
                        if (percent != null && percent.Split(',').Length == 4)
                        {
                            string[] percents = percent.Split(',');
                            // The array is assigned before parsing begins, so a part that
                            // float.Parse rejects (for example "10,x,30,40") leaves Percents
                            // partly filled; the error is then logged.
                            qUCdata.Percents = new float[percents.Length];
                            for (int i = 0; i < percents.Length; i++)
                                qUCdata.Percents[i] = float.Parse(percents[i]);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }

                }

                return qUCdata;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }

            return null;
        }


        private DataTable CreateParamsTable(string name)
        {
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("end", typeof(int)),
                new DataColumn("percents", typeof(string))
            });
            return dt;
        }
    }
}
