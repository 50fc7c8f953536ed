/*
 * Converts autosampler settings between ASmplUCData_Spark and a one-row DataTable named "<name>
 * ASampler-SysParam". Writing puts the eight SysParam values into one row in column order. Reading
 * starts from Default values and overwrites each field from its column. If the table is missing,
 * the defaults come back unchanged. The table name and the column names must be the same on both
 * sides.
 */
using log4net;
using log4net.Repository.Hierarchy;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;
using System;
using System.Data;
using System.Reflection;

namespace SzCtrlSpark.Data
{
    public class ASmplXmlService_Spark : ICtrlService
    {
        /// <summary>
        /// This static logger is shared by all instances and is used only by the reading path.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplXmlService_Spark() { }

        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            ASmplUCData_Spark ucData;
            // Any other BaseUCData type gives null instead of throwing.
            if ((ucData = ucdata as ASmplUCData_Spark) == null)
                return null;

            //参数信息表
            DataTable tableParams;
            // This name is the key ConvertDataTableToUCData looks up, so both methods must build
            // it the same way.
            tableParams = CreateParamsTable(ucdata.Name + " ASampler-SysParam");

            // The values are positional and follow CreateParamsTable's column order: loopvolume,
            // sampleneedleheight, syringevolume, syringespeed, injectionmode, the two bool flags,
            // then istraycoolingheateron.
            tableParams.Rows.Add(new object[] { ucData.sysParam.LoopVolume, ucData.sysParam.SampleNeedleHeight, ucData.sysParam.SyringeVolume, ucData.sysParam.SyringeSpeed, ucData.sysParam.InjectionMode, ucData.sysParam.UseAirSegment, ucData.sysParam.UseHeadSpacePressure, ucData.sysParam.IsTrayCoolingHeaterOn});

            // The array holds just this one table.
            return new DataTable[] { tableParams };
        }

        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts,String name)
        {
            try
            {
                ASmplUCData_Spark ucData = new ASmplUCData_Spark(this, name);
                // Default runs first, so any field that is not read back keeps its default value,
                // for example LoopVolume 100.
                ucData.Default();

                // ASampler Info 表
                DataTable tableASmplInfo = dts[name + " ASampler-SysParam"];
                // With no matching table, the object is returned with default values only.
                if (tableASmplInfo != null)
                {
                    try
                    {
                        // Only Rows[0] is read. An empty table throws at the first read, and the
                        // inner catch then leaves every field at its default. The current value is
                        // passed as the last argument of each conversion.
                        ucData.sysParam.LoopVolume = (Int32)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "loopvolume", typeof(Int32), ucData.sysParam.LoopVolume);
                        ucData.sysParam.SampleNeedleHeight = (Single)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "sampleneedleheight", typeof(Single), ucData.sysParam.SampleNeedleHeight);
                        ucData.sysParam.SyringeSpeed = (Int32)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "syringespeed", typeof(Int32), ucData.sysParam.SyringeSpeed);
                        ucData.sysParam.SyringeVolume = (Int32)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "syringevolume", typeof(Int32), ucData.sysParam.SyringeVolume);
                        ucData.sysParam.InjectionMode = (Int32)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "injectionmode", typeof(Int32), ucData.sysParam.InjectionMode);
                        ucData.sysParam.IsTrayCoolingHeaterOn = (Boolean)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "istraycoolingheateron", typeof(bool), ucData.sysParam.IsTrayCoolingHeaterOn);
                        ucData.sysParam.UseAirSegment = (Boolean)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "useairsegment", typeof(bool), ucData.sysParam.UseAirSegment);
                        ucData.sysParam.UseHeadSpacePressure = (Boolean)CommUtil.ConvertRowToData(tableASmplInfo.Rows[0], "useheadspacepressure", typeof(bool), ucData.sysParam.UseHeadSpacePressure);

                    }
                    catch (Exception ex)
                    {
                        // The inner catch only logs. Fields assigned before the failure keep their
                        // read values, the rest keep their defaults, and the object is still
                        // returned.
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }

                return ucData;
            }
            catch (Exception exception)
            {
                log.Error(exception.Message);
                log.Error(exception.StackTrace);
                // Null comes back only if creating or defaulting the object throws.
                return null;
            }
        }

        // Make parameters table
        private DataTable CreateParamsTable(String name)
        {
            // The table gets the name passed in, which the caller builds as "<Name>
            // ASampler-SysParam".
            DataTable table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("loopvolume", typeof (System.Int32)),
                new DataColumn("sampleneedleheight", typeof (System.Single)),
                new DataColumn("syringevolume", typeof (System.Int32)),
                new DataColumn("syringespeed", typeof (System.Int32)),
                new DataColumn("injectionmode", typeof (System.Int32)),
                new DataColumn("useairsegment", typeof(bool)),
                new DataColumn("useheadspacepressure", typeof(bool)),
                new DataColumn("istraycoolingheateron", typeof(bool))
            });
            return table;

        }
    }
}
