/*
 * Converts the autosampler settings to and from one DataTable named "<control name>
 * Sampler-Params". The table has one row and eight typed columns. Writing fills that row in column
 * order. Reading starts from defaults and overwrites each value found in the first row, so a
 * missing table keeps every default. Errors are logged through log4net rather than thrown.
 */
using System;
using System.Data;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzCtrlLC10tv4.Data
{
    /// <summary>
    /// 进样器服务类
    /// </summary>
    public class ASmplXmlService_LC10tv4 : ICtrlService
    {
        /// <summary>
        /// One logger is shared by all instances of this service.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造方法
        /// </summary>
        public ASmplXmlService_LC10tv4()
        {
        }

        /// <summary>
        /// 将数据转换为DataTable[]
        /// </summary>
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Any other data type yields null and no table.
            if (!(ucdata is ASmplUCData_LC10tv4 data))
                return null;

            var params_table = CreateParamsTable($"{ucdata.Name} Sampler-Params");
            // Rows.Add places the values by position, so this order must match the column order in
            // CreateParamsTable exactly.
            params_table.Rows.Add(new object[]
            {
                data.AirSeparation,
                data.NeedleDown,
                data.SynSignal,
                data.SyringVolume,
                data.LoopVolume,
                data.CheckAirSeparation,
                data.CheckNeedleDown,
                data.TakeMode
            });
            return new DataTable[] { params_table };
        }

        /// <summary>
        /// 将DataTable[]转换为数据
        /// </summary>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // Defaults are applied before reading, so any value that is not read keeps its
                // default.
                var data = new ASmplUCData_LC10tv4(this, name);
                data.Default();

                // The DataTableCollection string indexer returns null when no table has that name,
                // and the defaults are then returned unchanged.
                var params_table = dts[$"{name} Sampler-Params"];
                if (params_table != null)
                {
                    try
                    {
                        // Only the first row is read. The current value of each property is passed
                        // as the last argument of each conversion.
                        data.AirSeparation = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "airseparation", typeof(int), data.AirSeparation);
                        data.NeedleDown = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "needledown", typeof(int), data.NeedleDown);
                        data.SynSignal = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "synsignal", typeof(int), data.SynSignal);
                        data.SyringVolume = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "syringvolume", typeof(int), data.SyringVolume);
                        data.LoopVolume = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "loopvolume", typeof(int), data.LoopVolume);
                        data.CheckAirSeparation = (bool)CommUtil.ConvertRowToData(params_table.Rows[0], "checkairseparation", typeof(bool), data.CheckAirSeparation);
                        data.CheckNeedleDown = (bool)CommUtil.ConvertRowToData(params_table.Rows[0], "checkneedledown", typeof(bool), data.CheckNeedleDown);
                        data.TakeMode = (int)CommUtil.ConvertRowToData(params_table.Rows[0], "takemode", typeof(int), data.TakeMode);
                    }
                    catch (Exception e)
                    {
                        // A failure partway through is logged, and the object is still returned:
                        // values read before the failure are kept and the rest stay at their
                        // defaults.
                        log.Error(e.Message);
                        log.Error(e.StackTrace);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                // When construction itself fails, the error is logged and the method returns null.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// 创建参数表
        /// </summary>
        private DataTable CreateParamsTable(string name)
        {
            // These lowercase column names are the same keys that ConvertDataTableToUCData reads.
            var table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("airseparation", typeof(int)),
                new DataColumn("needledown", typeof(int)),
                new DataColumn("synsignal", typeof (int)),
                new DataColumn("syringvolume", typeof(int)),
                new DataColumn("loopvolume", typeof(int)),
                new DataColumn("checkairseparation", typeof(bool)),
                new DataColumn("checkneedledown", typeof(bool)),
                new DataColumn("takemode", typeof(int)),
            });
            return table;
        }
    }
}
