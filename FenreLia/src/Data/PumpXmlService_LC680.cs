/*
 * Extends the base pump table conversion so that the leak-sensor switch and flow compensation of
 * PumpUCData_LC680 are stored as two extra columns in the base "<Name> Pump-Params" table and read
 * back from it. Both directions run the base class first and then handle the two values on top of
 * its result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SzDataService.Base;
using SzIDataService.Data;
using Util = SzDataService.Util;

namespace FenreLia.Data
{
    /// <summary>
    /// 泵配置Xml
    /// </summary>
    public class PumpXmlService_LC680 : PumpXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PumpXmlService_LC680()
            : base()
        {
        }

        /// <summary>
        /// 转换UCData为DataTable
        /// </summary>	
        /// <param name="ucdata">方法数据</param>	
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // The type is checked before the base class runs, so any other model returns null
            // without building tables.
            var data = ucdata as PumpUCData_LC680;

            if (data == null)
                return null;

            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);

            // First throws InvalidOperationException if the base result has no table of that name,
            // and nothing in this method catches it.
            DataTable dt = dts.First(u => u.TableName == data.Name + " Pump-Params");
            DataColumn col1 = new DataColumn("pumpleakon", typeof(bool));
            DataColumn col2 = new DataColumn("pumpflowcomp", typeof(float));
            dt.Columns.AddRange(new[] { col1, col2 });

            // The base table must already hold a row, because both values go into its first row.
            dt.Rows[0][col1] = data.PumpLeakOn;
            dt.Rows[0][col2] = data.PumpFlowComp;

            return dts;
        }

        /// <summary>
        /// 转换为数据model
        /// </summary>
        /// <param name="dts">数据表集合</param>
        /// <param name="name">文件名称</param>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                PumpUCData_LC680 ucData = new PumpUCData_LC680(this, name);
                ucData.Default();

                // Base fields come from the base conversion and are copied in by Load before the
                // two extra values are read.
                BaseUCData data = base.ConvertDataTableToUCData(dts, name);
                ucData.Load(data);

                DataTable dt = dts[ucData.Name + " Pump-Params"];
                if (dt != null)
                {
                    try
                    {
                        // Both values come from the first row. An empty table throws here, and the
                        // error is logged while the defaults stay in place.
                        ucData.PumpLeakOn = (bool)Util.CommUtil.ConvertRowToData(dt.Rows[0], "pumpleakon", typeof(bool), ucData.PumpLeakOn);
                        ucData.PumpFlowComp = (float)Util.CommUtil.ConvertRowToData(dt.Rows[0], "pumpflowcomp", typeof(float), ucData.PumpFlowComp);
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        log.Error(e.StackTrace);
                    }
                }

                return ucData;
            }
            catch (Exception e)
            {
                // Failures elsewhere, including ones in the base conversion, make the method
                // return null.
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
            return null;
        }
    }
}
