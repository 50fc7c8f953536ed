/*
 * Converts fraction collector data to and from DataTables for storage. ConvertUCDataToDataTable
 * adds two tables to the base output: one row of collector parameters and one row per collection
 * sequence. ConvertDataTableToUCData reverses this: it builds a defaulted FCollectUCData_P3000,
 * loads the base fields, then overwrites the parameters and rebuilds the sequence list from the
 * two tables found by name. Both directions rely on the same table names, made from the control
 * name plus " FCollector-Params" or " FCollector-Seqs", and on the lowercase column names created
 * by CreateParamsTable and CreateSeqsTable.
 */
using log4net;

using SzDataService.Base;

using SzUtil;

using SzIDataService.Data;
using SzIDataService.Data.CtrlDatas;

using SzDataService.Util;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 馏分收集器对象集服务 - P3000
    /// </summary>
    public class FCollectXmlService_P3000 : CollectXmlService
    {
        /// <summary>
        /// Used by ConvertDataTableToUCData to record the message and stack trace of each caught
        /// exception.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 馏分收集器对象集服务 - P3000
        /// </summary>
        public FCollectXmlService_P3000()
        {

        }

        #region DataTable 转 UC

        /// <summary>
        /// 控件数据转 DataTable
        /// </summary>
        /// <param name="ucdata">控件数据对象</param>
        /// <returns>DataTable 集合</returns>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // The base tables come first, and the collector tables are appended to them.
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            FCollectUCData_P3000 fc = ucdata as FCollectUCData_P3000;

            if (fc != null)
            {
                // The name prefix must match what ConvertDataTableToUCData looks up; a control
                // named FC1 gives the tables "FC1 FCollector-Params" and "FC1 FCollector-Seqs".
                DataTable paramsTable = CreateParamsTable(ucdata.Name + " FCollector-Params");      // 馏分收集器参数
                DataTable seqsTable = CreateSeqsTable(ucdata.Name + " FCollector-Seqs");            // 馏分收集器时序

                // Values are passed by position in the column order of CreateParamsTable; changing
                // either order alone puts values in the wrong columns or fails the type
                // conversion.
                paramsTable.Rows.Add(fc.StartVialNo, fc.EndVialNo, fc.Volume, fc.Length, fc.Diameter, fc.Flow, fc.TrayType, fc.BackToStartVial, fc.StopAfterEnd);

                if (fc.Seqs != null)
                {
                    
                    // One row per sequence, in list order, with columns as in CreateSeqsTable;
                    // each sequence's Param must be non-null. A null Seqs leaves the table with
                    // columns and no rows.
                    foreach (FCollectSeqData st in fc.Seqs)
                    {
                        seqsTable.Rows.Add(st.StartTime, st.EndTime, st.Param.Mode, st.Param.TimeMin, st.Param.Volume,
                            st.Param.Condition, st.Param.StartThreshold, st.Param.EndThreshold, st.Param.Slope,
                            st.Param.IsOverPeak, st.Param.OverPeak, st.Param.IsFullCollect, st.Param.Channel);
                    }
                }

                // Each new table is appended only when no table of the same name came from the
                // base conversion.
                List<DataTable> dtlst = dts.ToList();

                DataTable dtx = dtlst.Find((u) => u.TableName == paramsTable.TableName);
                if (dtx == null)
                    dtlst.Add(paramsTable);
                else
                    dtx = paramsTable;

                DataTable dty = dtlst.Find((u) => u.TableName == seqsTable.TableName);
                if (dty == null)
                    dtlst.Add(seqsTable);
                else
                    dty = seqsTable;

                return dtlst.ToArray();
            }
            
            // Data of any other type returns null instead of the base tables.
            return null;
        }

        /// <summary>
        /// DataTableCollection 转 UC
        /// </summary>
        /// <param name="dts">DataTable 集合</param>
        /// <param name="name">名称</param>
        /// <returns>控件数据对象</returns>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // Default runs first so trays, the sequence list and every field hold values
                // before any stored value is read; each current value is handed to
                // CommUtil.ConvertRowToData as its last argument.
                FCollectUCData_P3000 fc = new FCollectUCData_P3000(this, name);
                fc.Default();

                // The base conversion handles the shared fields and Load copies them into fc; the
                // collector tables are read afterwards, so their values overwrite any that Load
                // copied.
                BaseUCData result = base.ConvertDataTableToUCData(dts, name);
                fc.Load(result);

                // DataTableCollection returns null for a missing name, so data without collector
                // tables keeps the defaults.
                DataTable paramsTable = dts[fc.Name + " FCollector-Params"];
                DataTable seqsTable = dts[fc.Name + " FCollector-Seqs"];

                if (paramsTable != null)
                {
                    try
                    {
                        // Only the first row is read. An empty table throws here, the catch logs
                        // it and all fields keep their defaults; a failure midway keeps the fields
                        // already assigned above it.
                        fc.StartVialNo = (int)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "startvialno", typeof(int), fc.StartVialNo));
                        fc.EndVialNo = (int)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "endvialno", typeof(int), fc.EndVialNo));
                        fc.Volume = (float)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "volume", typeof(float), fc.Volume));
                        fc.Length = (float)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "length", typeof(float), fc.Length));
                        fc.Diameter = (float)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "diameter", typeof(float), fc.Diameter));
                        fc.Flow = (float)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "flow", typeof(float), fc.Flow));
                        fc.TrayType = (int)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "traytype", typeof(int), fc.TrayType));
                        fc.BackToStartVial = (bool)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "backtostartvial", typeof(bool), fc.BackToStartVial));
                        fc.StopAfterEnd = (bool)(CommUtil.ConvertRowToData(paramsTable.Rows[0], "stopafterend", typeof(bool), fc.StopAfterEnd));

                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }

                if (seqsTable != null)
                {
                    // 重建时序
                    fc.Seqs.Clear();

                    // Each row has its own try, and i advances after the catch, so a bad row is
                    // logged and skipped without stopping the loop; with three rows where the
                    // second fails, Seqs ends with the first and third.
                    int i = 0;
                    while (i < seqsTable.Rows.Count)
                    {
                        try
                        {
                            FCollectSeqData st = new FCollectSeqData();
                            // Default gives the sequence a Param, which is replaced by sp below.
                            st.Default();

                            st.StartTime = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "starttime", typeof(float), st.StartTime));
                            st.EndTime = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "endtime", typeof(float), st.EndTime));

                            FCollectSeqParam sp = new FCollectSeqParam();
                            sp.Default();

                            sp.Mode = (int)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_mode", typeof(int), sp.Mode));
                            sp.TimeMin = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_timemin", typeof(float), sp.TimeMin));
                            sp.Volume = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_volume", typeof(float), sp.Volume));
                            sp.Condition = (int)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_condition", typeof(int), sp.Condition));
                            sp.StartThreshold = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_startthreshold", typeof(float), sp.StartThreshold));
                            sp.EndThreshold = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_endthreshold", typeof(float), sp.EndThreshold));
                            sp.Slope = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_slope", typeof(float), sp.Slope));
                            sp.IsOverPeak = (bool)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_isoverpeak", typeof(bool), sp.IsOverPeak));
                            sp.OverPeak = (float)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_overpeak", typeof(float), sp.OverPeak));
                            sp.IsFullCollect = (bool)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_isfullcollect", typeof(bool), sp.IsFullCollect));
                            // Channel is read as a string; the other param_ columns follow the
                            // types in CreateSeqsTable.
                            sp.Channel = (string)(CommUtil.ConvertRowToData(seqsTable.Rows[i], "param_channel", typeof(string), sp.Channel));

                            st.Param = sp;

                            fc.Seqs.Add(st);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }

                        i++;
                    }
                }

                return fc;
            }
            catch (Exception ex)
            {
                // A failure outside the inner handlers, for example in the base conversion, is
                // logged and the method returns null rather than a partly filled object.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }

            return null;
        }

        #endregion

        #region 创建表

        /// <summary>
        /// 创建馏分收集器参数表
        /// </summary>
        /// <param name="name">表名</param>
        /// <returns>参数表</returns>
        private DataTable CreateParamsTable(string name)
        {
            DataTable table = new DataTable(name);

            // Column names and types must match the keys and types read in
            // ConvertDataTableToUCData and the value order in ConvertUCDataToDataTable.
            table.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("startvialno", typeof(int)),
                new DataColumn("endvialno", typeof(int)),
                new DataColumn("volume", typeof(float)),
                new DataColumn("length", typeof(float)),
                new DataColumn("diameter", typeof(float)),
                new DataColumn("flow", typeof(float)),
                new DataColumn("traytype", typeof(int)),
                new DataColumn("backtostartvial", typeof(bool)),
                new DataColumn("stopafterend", typeof(bool))
            });

            return table;
        }

        /// <summary>
        /// 创建馏分收集器时序表
        /// </summary>
        /// <param name="name">表名</param>
        /// <returns>时序表</returns>
        private DataTable CreateSeqsTable(string name)
        {
            DataTable table = new DataTable(name);

            // The param_ prefix marks fields of FCollectSeqParam; a new sequence parameter needs a
            // column here, a value in the Rows.Add call and a read in ConvertDataTableToUCData.
            table.Columns.AddRange(new DataColumn[]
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
                new DataColumn("param_isoverpeak", typeof(bool)),
                new DataColumn("param_overpeak", typeof(float)),
                new DataColumn("param_isfullcollect", typeof(bool)),
                new DataColumn("param_channel", typeof(string))
            });

            return table;
        }

        #endregion
    }
}
