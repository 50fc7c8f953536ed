/*
 * Converts autosampler settings between an ASmplUCData_Clarus and one DataTable named "<module
 * name> ASampler-Params". That table holds a single row with four typed columns. Reading starts
 * from defaults and overwrites them from row 0, so a missing or unreadable table still gives a
 * fully defaulted object. Writing builds the table with CreateParamsTable and adds one row in that
 * column order. Each object read here gets this service as its ctrlService, and its LoadUCData
 * calls back into ConvertDataTableToUCData.
 */
using System;
using System.Reflection;
using System.Data;
using log4net;
using SzIDataService.Data;
using SzUtil;
using SzIDataService.Service;
using SzDataService;
using SzDataService.Util;
using System.Collections.Generic;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/ASmplClarus/ASmplConfigXmlService
 * 创建日期: 20190620
 * 功能描述: 自动进样器模块配置文件处理（适用Asmpl）
 */

namespace TalmeTec.Data
{
    public class ASmplXmlService_Clarus : ICtrlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplXmlService_Clarus() { }

        /// <summary>
        /// Returns a new object and never changes dts. It returns null only if something outside
        /// the inner try throws, such as the constructor or Default.
        /// </summary>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name) {
            try {
                ASmplUCData_Clarus baseucdata = new ASmplUCData_Clarus(this, name);
                baseucdata.Default();
                // The DataTableCollection string indexer returns null when no table has this name.
                // That case skips straight to returning the defaulted object.
                DataTable paramstable = dts[name + " ASampler-Params"];
                if (paramstable != null)
                {
                    try
                    {
                        var sysinfo = new SysInfo();
                        // The read goes into a separate SysInfo that is assigned only after all
                        // four columns are read. A failure partway through leaves the defaults on
                        // baseucdata in place, with no mix of read and default values.
                        sysinfo.Default();

                        // Only row 0 is read, and an empty table throws here into the inner catch.
                        // Each call gets the field's value from Default() as its last argument,
                        // and the result is cast straight to the property's type.
                        sysinfo.SyringCapacity  = (float)CommUtil.ConvertRowToData(paramstable.Rows[0], "syringcapacity", typeof(float), sysinfo.SyringCapacity);
                        sysinfo.InjectionSpeed  = (int)CommUtil.ConvertRowToData(paramstable.Rows[0], "injectionspeed", typeof(int), sysinfo.InjectionSpeed);
                        sysinfo.SamplePumps     = (int)CommUtil.ConvertRowToData(paramstable.Rows[0], "samplepumps", typeof(int), sysinfo.SamplePumps);
                        sysinfo.ViscosityDelay  = (int)CommUtil.ConvertRowToData(paramstable.Rows[0], "viscositydelay", typeof(int), sysinfo.ViscosityDelay);

                        baseucdata.SysInfo = sysinfo;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
                return baseucdata;
            }
            catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Returns null for any object that is not an ASmplUCData_Clarus. Otherwise it returns a
        /// one-element array.
        /// </summary>
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata) {
            ASmplUCData_Clarus baseucData = ucdata as ASmplUCData_Clarus;
            if (baseucData == null) return null;

            DataTable paramsTable = CreateParamsTable(ucdata.Name + " ASampler-Params");
            var v = baseucData.SysInfo;
            // Rows.Add fills columns by position, so this order must match the column order in
            // CreateParamsTable.
            paramsTable.Rows.Add(v.SyringCapacity, v.InjectionSpeed, v.SamplePumps, v.ViscosityDelay);
            return new DataTable[] { paramsTable };
        }

        /// <summary>
        /// 创建表（形式参数）
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private DataTable CreateParamsTable(string name)
        {
            // The column names must match those read in ConvertDataTableToUCData, which looks them
            // up by these lowercase strings.
            DataTable dataTable = new DataTable(name);
            dataTable.Columns.AddRange(new DataColumn[]{
                new DataColumn("syringcapacity",typeof(float)),
                new DataColumn("injectionspeed",typeof(int)),
                new DataColumn("samplepumps",typeof(int)),
                new DataColumn("viscositydelay",typeof(int))
            });
            return dataTable;
        }
    }
}
