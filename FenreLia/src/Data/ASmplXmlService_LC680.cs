/*
 * Converts an autosampler configuration model, ASmplUCData_LC680, into two DataTables and back.
 * ConvertUCDataToDataTable builds both tables through the two private factory methods. One table
 * holds a single row of system and advanced settings, the other one row per move/mix step, and
 * each is named after the model's Name plus a fixed suffix. ConvertDataTableToUCData finds the
 * tables by those same names and column keys, starts from a defaulted model and overwrites only
 * what the tables supply. The suffixes and column keys are shared by both directions and must be
 * changed together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SzDataService.Base;
using SzIDataService.Data;
using SzIDataService.Service;
using Util = SzDataService.Util;

namespace FenreLia.Data
{
    /// <summary>
    /// 自动进样器配置Xml
    /// </summary>
    public class ASmplXmlService_LC680 : ICtrlService
    {
        /// <summary>
        /// Class-wide logger; every failure in the reading path is written here as message plus
        /// stack trace and is not rethrown.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplXmlService_LC680()
            : base()
        {
        }

        /// <summary>
        /// 转换UCData为DataTable
        /// </summary>	
        /// <param name="ucdata">方法数据</param>	
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Any other model type, and null, yields null rather than an exception, so callers
            // must check the result.
            var data = ucdata as ASmplUCData_LC680;

            if (data == null)
                return null;

            // Both suffixes must match the lookups in ConvertDataTableToUCData; a model named "A"
            // produces the tables "A Sampler-Params" and "A Sampler-MoveMixList".
            var smplTable = CreateParamsTable(ucdata.Name + " Sampler-Params");
            var mixTable = CreateMoveMixListTable(ucdata.Name + " Sampler-MoveMixList");

            // Values are matched to columns by position, so this order must follow
            // CreateParamsTable exactly: three system values, then ten advanced values. The table
            // always holds this single row.
            smplTable.Rows.Add(new object[] {
            data.Sys.RingSpec,
            data.Sys.PumpSpec,
            data.Sys.CleanNum,

            data.Adv.XSpeed,
            data.Adv.YSpeed,
            data.Adv.ZSpeed,
            data.Adv.Delay,
            data.Adv.AirGap,
            data.Adv.BC,
            data.Adv.BDis,
            data.Adv.Wash,
            data.Adv.Inject,
            data.Adv.Drain,
            });

            // One row per step, in list order; an empty list yields a table with its columns and
            // no rows.
            for (int i = 0; i < data.MoveMixList.Count; i++)
            {
                var mvmix = data.MoveMixList[i];
                // Rows.Add() with no arguments creates and appends an empty row whose cells are
                // then set by key. The order of the assignments below does not matter, but each
                // key must exist in CreateMoveMixListTable.
                var row = mixTable.Rows.Add();
                row["type"] = mvmix.Type;
                row["mvcur"] = mvmix.MvCur;
                row["mvcurwashp"] = mvmix.MvCurWashP;
                row["mvinliquidvolume"] = mvmix.MvInLiquidVolume;
                // The key "mvinlliquidspeed" is spelled the same way here, in the schema and in
                // the reader; renaming it in only one place breaks the match for this value.
                row["mvinlliquidspeed"] = mvmix.MvInLiquidSpeed;
                row["mvtar"] = mvmix.MvTar;
                row["mvoutliquidvolume"] = mvmix.MvOutLiquidVolume;
                row["mvoutliquidspeed"] = mvmix.MvOutLiquidSpeed;
                row["mvneedwash"] = mvmix.MvNeedWash;
                row["mvwashvolume"] = mvmix.MvWashVolume;
                row["mvpump"] = mvmix.MvPump;
                row["mvairgap"] = mvmix.MvAirGap;
                row["mvdelaytime"] = mvmix.MvDelayTime;
                row["mxtar"] = mvmix.MxTar;
                row["mxinliquidvolume"] = mvmix.MxInLiquidVolume;
                row["mxinliquidspeed"] = mvmix.MxInLiquidSpeed;
                row["mxoutliquidspeed"] = mvmix.MxOutLiquidSpeed;
                row["mxneedwash"] = mvmix.MxNeedWash;
                row["mxwashvolume"] = mvmix.MxWashVolume;
                row["mxpump"] = mvmix.MxPump;
                row["mxdelaytime"] = mvmix.MxDelayTime;
                row["mxcount"] = mvmix.MxCount;
                row["mxairgap"] = mvmix.MxAirGap;
                row["wtwaittimemin"] = mvmix.WtWaitTimeMin;
            }

            // Params table first and step table second, although the reader finds them by name and
            // not by position.
            return new DataTable[] { smplTable, mixTable };
        }

        /// <summary>
        /// 转换为数据model
        /// </summary>
        /// <param name="dts">数据表集合</param>
        /// <param name="name">文件名称</param>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // The model is defaulted first, so any part whose table is missing comes back with
                // its default values.
                ASmplUCData_LC680 ucData = new ASmplUCData_LC680(this, name);
                ucData.Default();

                // The string indexer of DataTableCollection returns null when no table has that
                // name, which the null checks below rely on.
                var smplTable = dts[name + " Sampler-Params"];
                var mixTable = dts[name + " Sampler-MoveMixList"];

                if (smplTable != null)
                {
                    try
                    {
                        // When the params table exists, Sys and Adv are replaced by fresh beans
                        // instead of the defaulted ones. Each read passes the bean's current value
                        // as the last argument of ConvertRowToData.
                        ucData.Sys = new SysBean();
                        ucData.Adv = new AdvBean();

                        // All settings come from the first row only. An empty table throws on
                        // Rows[0], which lands in the catch below, and a failure part-way keeps
                        // the properties already read.
                        ucData.Sys.RingSpec = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "sysringspec", typeof(int), ucData.Sys.RingSpec);
                        ucData.Sys.PumpSpec = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "syspumpspec", typeof(int), ucData.Sys.PumpSpec);
                        ucData.Sys.CleanNum = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "syscleannum", typeof(int), ucData.Sys.CleanNum);

                        ucData.Adv.XSpeed = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advxspeed", typeof(int), ucData.Adv.XSpeed);
                        ucData.Adv.YSpeed = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advyspeed", typeof(int), ucData.Adv.YSpeed);
                        ucData.Adv.ZSpeed = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advzspeed", typeof(int), ucData.Adv.ZSpeed);
                        ucData.Adv.Delay = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advdelay", typeof(int), ucData.Adv.Delay);
                        ucData.Adv.AirGap = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advairgap", typeof(int), ucData.Adv.AirGap);
                        ucData.Adv.BC = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advbc", typeof(int), ucData.Adv.BC);
                        ucData.Adv.BDis = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advbdis", typeof(int), ucData.Adv.BDis);
                        ucData.Adv.Wash = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advwash", typeof(int), ucData.Adv.Wash);
                        ucData.Adv.Inject = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advinject", typeof(int), ucData.Adv.Inject);
                        ucData.Adv.Drain = (int)Util.CommUtil.ConvertRowToData(smplTable.Rows[0], "advdrain", typeof(int), ucData.Adv.Drain);
                    }
                    catch (Exception e)
                    {
                        // The error is only logged, and the partly filled model is still returned.
                        log.Error(e.Message);
                        log.Error(e.StackTrace);
                    }
                }

                if (mixTable != null)
                {
                    try
                    {
                        // The list is replaced rather than appended to, so steps left by Default()
                        // are dropped whenever the step table exists.
                        ucData.MoveMixList = new List<MoveMixBean>();

                        // The try wraps the whole loop, so the first failing row stops reading.
                        // With five rows and a failure in the third, the list ends with the first
                        // two steps.
                        for (int j = 0; j < mixTable.Rows.Count; j++)
                        {
                            MoveMixBean mvmix = new MoveMixBean();
                            // Each step starts from its own defaults before its row is read.
                            mvmix.Default();

                            var row = mixTable.Rows[j];
                            mvmix.Type = (int)Util.CommUtil.ConvertRowToData(row, "type", typeof(int), mvmix.Type);
                            mvmix.MvCur = (string)Util.CommUtil.ConvertRowToData(row, "mvcur", typeof(string), mvmix.MvCur);
                            mvmix.MvCurWashP = (bool)Util.CommUtil.ConvertRowToData(row, "mvcurwashp", typeof(bool), mvmix.MvCurWashP);
                            mvmix.MvInLiquidVolume = (int)Util.CommUtil.ConvertRowToData(row, "mvinliquidvolume", typeof(int), mvmix.MvInLiquidVolume);
                            mvmix.MvInLiquidSpeed = (int)Util.CommUtil.ConvertRowToData(row, "mvinlliquidspeed", typeof(int), mvmix.MvInLiquidSpeed);
                            mvmix.MvTar = (string)Util.CommUtil.ConvertRowToData(row, "mvtar", typeof(string), mvmix.MvTar);
                            mvmix.MvOutLiquidVolume = (int)Util.CommUtil.ConvertRowToData(row, "mvoutliquidvolume", typeof(int), mvmix.MvOutLiquidVolume);
                            mvmix.MvOutLiquidSpeed = (int)Util.CommUtil.ConvertRowToData(row, "mvoutliquidspeed", typeof(int), mvmix.MvOutLiquidSpeed);
                            mvmix.MvNeedWash = (bool)Util.CommUtil.ConvertRowToData(row, "mvneedwash", typeof(bool), mvmix.MvNeedWash);
                            mvmix.MvWashVolume = (int)Util.CommUtil.ConvertRowToData(row, "mvwashvolume", typeof(int), mvmix.MvWashVolume);
                            mvmix.MvPump = (int)Util.CommUtil.ConvertRowToData(row, "mvpump", typeof(int), mvmix.MvPump);
                            mvmix.MvAirGap = (int)Util.CommUtil.ConvertRowToData(row, "mvairgap", typeof(int), mvmix.MvAirGap);
                            mvmix.MvDelayTime = (int)Util.CommUtil.ConvertRowToData(row, "mvdelaytime", typeof(int), mvmix.MvDelayTime);
                            mvmix.MxTar = (string)Util.CommUtil.ConvertRowToData(row, "mxtar", typeof(string), mvmix.MxTar);
                            mvmix.MxInLiquidVolume = (int)Util.CommUtil.ConvertRowToData(row, "mxinliquidvolume", typeof(int), mvmix.MxInLiquidVolume);
                            mvmix.MxInLiquidSpeed = (int)Util.CommUtil.ConvertRowToData(row, "mxinliquidspeed", typeof(int), mvmix.MxInLiquidSpeed);
                            mvmix.MxOutLiquidSpeed = (int)Util.CommUtil.ConvertRowToData(row, "mxoutliquidspeed", typeof(int), mvmix.MxOutLiquidSpeed);
                            mvmix.MxNeedWash = (bool)Util.CommUtil.ConvertRowToData(row, "mxneedwash", typeof(bool), mvmix.MxNeedWash);
                            mvmix.MxWashVolume = (int)Util.CommUtil.ConvertRowToData(row, "mxwashvolume", typeof(int), mvmix.MxWashVolume);
                            mvmix.MxPump = (int)Util.CommUtil.ConvertRowToData(row, "mxpump", typeof(int), mvmix.MxPump);
                            mvmix.MxDelayTime = (int)Util.CommUtil.ConvertRowToData(row, "mxdelaytime", typeof(int), mvmix.MxDelayTime);
                            mvmix.MxCount = (int)Util.CommUtil.ConvertRowToData(row, "mxcount", typeof(int), mvmix.MxCount);
                            mvmix.MxAirGap = (int)Util.CommUtil.ConvertRowToData(row, "mxairgap", typeof(int), mvmix.MxAirGap);
                            // wtwaittimemin is the only float column and is read as float to match
                            // its schema type.
                            mvmix.WtWaitTimeMin = (float)Util.CommUtil.ConvertRowToData(row, "wtwaittimemin", typeof(float), mvmix.WtWaitTimeMin);

                            ucData.MoveMixList.Add(mvmix);
                        }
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
                // Reached only when something outside the inner blocks fails, such as building or
                // defaulting the model; the caller then gets null.
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
            return null;
        }

        private DataTable CreateParamsTable(string name)
        {
            // Columns are added in the positional order that ConvertUCDataToDataTable relies on
            // when it adds the params row as an object array; all thirteen are int.
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("sysringspec", typeof(int)),
                new DataColumn("syspumpspec", typeof(int)),
                new DataColumn("syscleannum", typeof(int)),
                new DataColumn("advxspeed", typeof(int)),
                new DataColumn("advyspeed", typeof(int)),
                new DataColumn("advzspeed", typeof(int)),
                new DataColumn("advdelay", typeof(int)),
                new DataColumn("advairgap", typeof(int)),
                new DataColumn("advbc", typeof(int)),
                new DataColumn("advbdis", typeof(int)),
                new DataColumn("advwash", typeof(int)),
                new DataColumn("advinject", typeof(int)),
                new DataColumn("advdrain", typeof(int)),
            });

            return dt;
        }

        private DataTable CreateMoveMixListTable(string name)
        {
            // Twenty-four columns. The writer and reader both address cells by these keys, so each
            // key here must appear unchanged in both.
            DataTable dt = new DataTable(name);
            dt.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("type", typeof(int)),
                new DataColumn("mvcur", typeof(string)),
                new DataColumn("mvcurwashp", typeof(bool)),
                new DataColumn("mvinliquidvolume", typeof(int)),
                new DataColumn("mvinlliquidspeed", typeof(int)),
                new DataColumn("mvtar", typeof(string)),
                new DataColumn("mvoutliquidvolume", typeof(int)),
                new DataColumn("mvoutliquidspeed", typeof(int)),
                new DataColumn("mvneedwash", typeof(bool)),
                new DataColumn("mvwashvolume", typeof(int)),
                new DataColumn("mvpump", typeof(int)),
                new DataColumn("mvairgap", typeof(int)),
                new DataColumn("mvdelaytime", typeof(int)),
                new DataColumn("mxtar", typeof(string)),
                new DataColumn("mxinliquidvolume", typeof(int)),
                new DataColumn("mxinliquidspeed", typeof(int)),
                new DataColumn("mxoutliquidspeed", typeof(int)),
                new DataColumn("mxneedwash", typeof(bool)),
                new DataColumn("mxwashvolume", typeof(int)),
                new DataColumn("mxpump", typeof(int)),
                new DataColumn("mxdelaytime", typeof(int)),
                new DataColumn("mxcount", typeof(int)),
                new DataColumn("mxairgap", typeof(int)),
                new DataColumn("wtwaittimemin", typeof(float)),
            });

            return dt;
        }
    }
}
