/*
 * Converts fraction collector control data to and from DataTables, adding two tables per data
 * object to what the base CollectXmlService produces: a one-row parameter table, and a step table
 * with one row per collection step. Both tables are named from the data object's Name plus a fixed
 * suffix. The reading side looks them up by the same table and column names, so the two directions
 * must be changed together. Reading starts from defaults and overwrites the fields one by one.
 * Exceptions are logged and then drop one step row, leave the remaining parameter fields at their
 * defaults, or make the whole conversion return null.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace SzCtrlFC.Data
{
    /// <summary>
    /// 控制数据处理类
    /// </summary>
    public class FCollectXmlService_FC : SzDataService.Base.CollectXmlService
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造函数
        /// </summary>
        public FCollectXmlService_FC() : base()
        {
        }

        #region 转换

        /// <summary>
        /// 控制数据转为DataTable
        /// </summary>
        public override DataTable[] ConvertUCDataToDataTable(SzIDataService.Data.BaseUCData ucdata)
        {
            //DataTable数组
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            //转换
            FCollectUCData_FC ucdataReal = ucdata as FCollectUCData_FC;
            // Any ucdata that is not FCollectUCData_FC makes the method return null, even though
            // the base tables were already built.
            if (ucdataReal != null)
            {
                //创建参数DataTable
                DataTable paramsTable = this.CreateParamsTable(ucdataReal.Name + " FCollector-Params");
                // Rows.Add maps values by position, so this order must match CreateParamsTable's
                // columns, where volume comes before flow.
                paramsTable.Rows.Add(ucdataReal.StartVialNo,
                                    ucdataReal.StartVialRow,
                                    ucdataReal.StartVialCol,
                                    ucdataReal.EndVialNo,
                                    ucdataReal.EndVialRow,
                                    ucdataReal.EndVialCol,
                                    ucdataReal.Volume,
                                    ucdataReal.Flow,
                                    ucdataReal.DelayVolume,
                                    ucdataReal.DelayOffset);

                //Seqs的DataTable
                DataTable seqsTable = this.CreateSeqsTable(ucdataReal.Name + " FCollector-Seqs");
                // A null Seqs produces a step table with columns but no rows. Each step's Param
                // must be non-null, or the loop throws.
                if (ucdataReal.Seqs != null)
                {
                    foreach (FCollectSeqData seqData in ucdataReal.Seqs)
                    {
                        // Param fields are flattened into param_-prefixed columns, in
                        // CreateSeqsTable's order.
                        seqsTable.Rows.Add(seqData.StartTime,
                                           seqData.EndTime,
                                           seqData.Param.Mode,
                                           seqData.Param.TimeMin,
                                           seqData.Param.Volume,
                                           seqData.Param.Condition,
                                           seqData.Param.StartThreshold,
                                           seqData.Param.EndThreshold,
                                           seqData.Param.Slope,
                                           seqData.Param.Channel);
                    }
                }
                //存储数组
                List<DataTable> dtsList = dts.ToList();
                //Xml保存时统一再处理
                var rePeates1 = dtsList.Find(u => u.TableName == paramsTable.TableName);
                // Each new table is added only when no table of that name is already in the list.
                // Otherwise the list keeps the table it already holds.
                if (rePeates1 == null) dtsList.Add(paramsTable);
                else rePeates1 = paramsTable;
                var rePeates2 = dtsList.Find(u => u.TableName == seqsTable.TableName);
                if (rePeates2 == null) dtsList.Add(seqsTable);
                else rePeates2 = seqsTable;
                // The returned array holds the base tables followed by any FC tables that were
                // added.
                return dtsList.ToArray();
            }

            //返回
            return null;
        }

        /// <summary>
        /// DataTable集合转为控制数据
        /// </summary>
        public override SzIDataService.Data.BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            //转换
            try
            {
                // The result is built from defaults and overwritten piece by piece, so fields
                // whose table is absent keep their Default value.
                FCollectUCData_FC ucData = new FCollectUCData_FC(this, name);
                ucData.Default();

                // The base conversion fills the shared fields, and Load copies them in through
                // base.Load before the FC tables are read.
                SzIDataService.Data.BaseUCData baseData = base.ConvertDataTableToUCData(dts, name);
                ucData.Load(baseData);

                // DataTableCollection's string indexer returns null for an absent name, so a
                // missing table skips its block instead of throwing.
                DataTable paramsTable = dts[ucData.Name + " FCollector-Params"];
                DataTable seqsTable = dts[ucData.Name + " FCollector-Seqs"];
                if (paramsTable != null)
                {
                    try
                    {
                        // Only the first row is read. An empty table throws on Rows[0], which the
                        // inner catch logs, leaving all parameter fields at their defaults. A
                        // failure part way keeps the fields already read. Each call passes the
                        // field's current default as the last argument.
                        ucData.StartVialNo = (int)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "startvialno", typeof(int), ucData.StartVialNo);
                        ucData.StartVialRow = (int)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "startvialrow", typeof(int), ucData.StartVialRow);
                        ucData.StartVialCol = (string)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "startvialcol", typeof(string), ucData.StartVialCol);
                        ucData.EndVialNo = (int)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "endvialno", typeof(int), ucData.EndVialNo);
                        ucData.EndVialRow = (int)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "endvialrow", typeof(int), ucData.EndVialRow);
                        ucData.EndVialCol = (string)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "endvialcol", typeof(string), ucData.EndVialCol);
                        ucData.Volume = (float)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "volume", typeof(float), ucData.Volume);
                        ucData.Flow = (float)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "flow", typeof(float), ucData.Flow);
                        ucData.DelayVolume = (float)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "delayvolume", typeof(float), ucData.DelayVolume);
                        ucData.DelayOffset = (bool)SzDataService.Util.CommUtil.ConvertRowToData(paramsTable.Rows[0], "delayoffset", typeof(bool), ucData.DelayOffset);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
                //Data
                if (seqsTable != null)
                {
                    // Clear relies on Default having created Seqs. The default list is emptied
                    // even if every row then fails.
                    ucData.Seqs.Clear();
                    for (int i = 0; i < seqsTable.Rows.Count; i++)
                    {
                        try
                        {
                            // Each row builds a new defaulted step and a new defaulted parameter
                            // object, and passes their default values to every read.
                            FCollectSeqData seqData = new FCollectSeqData();
                            seqData.Default();

                            seqData.StartTime = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "starttime", typeof(float), seqData.StartTime);
                            seqData.EndTime = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "endtime", typeof(float), seqData.EndTime);

                            FCollectSeqParam param = new FCollectSeqParam();
                            param.Default();
                            param.Mode = (int)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_mode", typeof(int), param.Mode);
                            param.TimeMin = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_timemin", typeof(float), param.TimeMin);
                            param.Volume = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_volume", typeof(float), param.Volume);
                            param.Condition = (int)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_condition", typeof(int), param.Condition);
                            param.StartThreshold = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_startthreshold", typeof(float), param.StartThreshold);
                            param.EndThreshold = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_endthreshold", typeof(float), param.EndThreshold);
                            param.Slope = (float)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_slope", typeof(float), param.Slope);
                            param.Channel = (string)SzDataService.Util.CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_channel", typeof(string), param.Channel);

                            // Param replaces the object that seqData.Default created.
                            seqData.Param = param;
                            ucData.Seqs.Add(seqData);
                        }
                        catch (Exception ex)
                        {
                            // A failing row is logged and skipped while later rows are still read,
                            // so Seqs can end up shorter than the table.
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }

                return ucData;
            }
            catch (Exception ex)
            {
                // Any other failure, such as an exception from the base conversion, is logged and
                // the method returns null.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// 建立参数表
        /// </summary>
        private DataTable CreateParamsTable(string name)
        {
            var dt = new DataTable(name);
            // Column names are read back literally in ConvertDataTableToUCData, and their order
            // sets where the positional values in Rows.Add land, so the columns, the writes and
            // the reads must be kept in step.
            dt.Columns.AddRange(new[]
            {
                new DataColumn("startvialno", typeof(int)),
                new DataColumn("startvialrow", typeof(int)),
                new DataColumn("startvialcol", typeof(string)),
                new DataColumn("endvialno", typeof(int)),
                new DataColumn("endvialrow", typeof(int)),
                new DataColumn("endvialcol", typeof(string)),
                new DataColumn("volume", typeof(float)),
                new DataColumn("flow", typeof(float)),
                new DataColumn("delayvolume", typeof(float)),
                new DataColumn("delayoffset", typeof(bool)),
            });
            return dt;
        }

        /// <summary>
        /// 建立序列表
        /// </summary>
        private DataTable CreateSeqsTable(string name)
        {
            var dt = new DataTable(name);
            // Columns for FCollectSeqParam fields carry the param_ prefix. Their order must match
            // the Rows.Add call, and their names must match the reads.
            dt.Columns.AddRange(new[]
            {
                new DataColumn("starttime", typeof(float)),
                new DataColumn("endtime", typeof(float)),
                new DataColumn("param_mode", typeof(int)),
                new DataColumn("param_timemin", typeof(float)),
                new DataColumn("param_volume", typeof(float)),
                new DataColumn("param_condition", typeof(int)),
                new DataColumn("param_startthreshold", typeof(float)),
                new DataColumn("param_endthreshold", typeof(float)),
                new DataColumn("param_slope", typeof(float)),
                new DataColumn("param_channel", typeof(string))
            });
            return dt;
        }

        #endregion
    }
}
