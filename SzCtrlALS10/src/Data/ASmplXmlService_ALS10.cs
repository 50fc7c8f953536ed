/*
 * Converts the autosampler speeds to and from a one-row DataTable named after the data's Name plus
 * " ASampler-SysParam", with integer columns speedstart, speedkeep and speedstop. Saving writes
 * the three SysParam speeds into that row. Loading starts from the default speeds and overwrites
 * each one from the row when the table is present. Load errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using log4net;
using System.Reflection;
using SzIDataService.Data;
using SzIDataService.Service;
using SzDataService.Util;

namespace SzCtrlALS10.Data
{
    public class ASmplXmlService_ALS10 : ICtrlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplXmlService_ALS10()
        {
        }

        /// <summary>
        /// 转换到存储格式
        /// </summary>
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            ASmplUCData_ALS10 aSmplUCData = ucdata as ASmplUCData_ALS10;
            // Any other data type gets null instead of tables.
            if (aSmplUCData == null) return null;

            // This name must match the one ConvertDataTableToUCData looks up, or saved speeds are
            // not found on load.
            DataTable dt = CreateParamsTable(ucdata.Name + " ASampler-SysParam");
            dt.Rows.Add(new object[] 
            { 
                aSmplUCData.sysParam.SpeedStart, aSmplUCData.sysParam.SpeedKeep, aSmplUCData.sysParam.SpeedStop, 
            });

            return new DataTable[] { dt };
        }

        /// <summary>
        /// 转换到应用格式 
        /// </summary>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ASmplUCData_ALS10 aSmplUCData = new ASmplUCData_ALS10(this, name);
                // Defaults are set first, so a missing table leaves 50/150/800 in place.
                aSmplUCData.Default();

                //SysParam
                DataTable dt = dts[name + " ASampler-SysParam"];
                if (dt != null)
                {
                    try
                    {
                        // Only the first row is read, and the current value is passed as the
                        // fallback to ConvertRowToData.
                        aSmplUCData.sysParam.SpeedStart = (int)CommUtil.ConvertRowToData(dt.Rows[0], "speedstart", typeof(int), aSmplUCData.sysParam.SpeedStart);
                        aSmplUCData.sysParam.SpeedKeep = (int)CommUtil.ConvertRowToData(dt.Rows[0], "speedkeep", typeof(int), aSmplUCData.sysParam.SpeedKeep);
                        aSmplUCData.sysParam.SpeedStop = (int)CommUtil.ConvertRowToData(dt.Rows[0], "speedstop", typeof(int), aSmplUCData.sysParam.SpeedStop);
                    }
                    catch (Exception ee)
                    {
                        // The error is logged and the partly loaded object is still returned.
                        log.Error(ee.Message);
                        log.Error(ee.StackTrace);
                    }
                }

                return aSmplUCData;
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }

            // Reached only after an exception outside the row-reading block has been logged.
            return null;
        }

        private DataTable CreateParamsTable(string name)
        {
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            { 
                new DataColumn("speedstart", typeof(System.Int32)), new DataColumn("speedkeep", typeof(System.Int32)), new DataColumn("speedstop", typeof(System.Int32)),
            });
            return dt;
        }
    }
}
