/*
 * Reads and writes the autosampler sequence table, layering four per-entry columns on top of the
 * base sequence handling. Writing lets the base build its tables, picks the "<name> Seqs" table,
 * adds the inlet and wash columns, and fills them row by row from SeqList. Reading lets the base
 * parse the shared fields, copies each entry into a defaulted SeqData_Clarus, and then reads the
 * four extra columns from the matching row. Errors on a single entry are logged, and that entry is
 * dropped.
 */
using System;
using System.Reflection;
using System.Data;
using log4net;
using SzIDataService.Data;
using SzDataService.Base;
using System.Linq;
using SzDataService.Util;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/ASmplClarus/SeqConfigXmlService
 * 创建日期: 20190606
 * 功能描述: 自动进样器序列文件处理
 */

namespace TalmeTec.Data
{
    public class SeqXmlService_Clarus: SeqXmlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Returns null for anything that is not a SeqUCData.
        /// </summary>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata) {
            SeqUCData baseucData = ucdata as SeqUCData;
            if (baseucData == null) return null;
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);

            // Enumerable.First throws InvalidOperationException if the base produced no table with
            // this name.
            DataTable seqCfg = dts.First(u => u.TableName == $"{ucdata.Name} Seqs");
            seqCfg.Columns.AddRange(new DataColumn[] {
                new DataColumn("inlet", typeof(int)),
                new DataColumn("presolventwashes", typeof(int)),
                new DataColumn("presamplewashes", typeof(int)),
                new DataColumn("postsolventwashes", typeof(int))
            });
            // Row i is taken to belong to SeqList[i], so the base must write one row per entry, in
            // order. Every entry must be a SeqData_Clarus, because the as-cast gives null for
            // other types.
            for(int i = 0; i < baseucData.SeqList.Count; i++){
                seqCfg.Rows[i]["inlet"] = (baseucData.SeqList[i] as SeqData_Clarus).Inlet;
                seqCfg.Rows[i]["presolventwashes"] = (baseucData.SeqList[i] as SeqData_Clarus).PreSolventWashes;
                seqCfg.Rows[i]["presamplewashes"] = (baseucData.SeqList[i] as SeqData_Clarus).PreSampleWashes;
                seqCfg.Rows[i]["postsolventwashes"] = (baseucData.SeqList[i] as SeqData_Clarus).PostSolventWashes;
            }
            // Only the sequence table is returned. Any other table the base produced is left out.
            return new DataTable[] { seqCfg };
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name) {
            try {
                // The result is built as the Clarus subclass, so callers can cast it to
                // SeqUCData_Clarus.
                SeqUCData_Clarus baseucdata = new SeqUCData_Clarus(this, name);
                (baseucdata as BaseUCData).Default();
                // The base reads the shared sequence fields from the same tables. If it returns
                // null, the loop header below throws into the outer catch, and the method returns
                // null.
                var baseucdata1 = base.ConvertDataTableToUCData(dts, name) as SeqUCData;

                (baseucdata as BaseUCData).Load(baseucdata1);
                // The list is replaced after Load so that it holds only the converted
                // SeqData_Clarus entries built below.
                baseucdata.SeqList = new System.Collections.Generic.List<SeqData>();
                DataTable seqCfg = dts[(baseucdata as BaseUCData).Name + " Seqs"];
                // If the sequence table is missing, the list stays empty even when the base parsed
                // entries.
                if (seqCfg != null) {
                    for (int i = 0; i < baseucdata1.SeqList.Count; i++) {
                        try {
                            var seqData = new SeqData_Clarus();
                            seqData.Default();
                            // Each entry starts from defaults and then takes the base entry's
                            // shared values. The Clarus fields keep their defaults unless a column
                            // supplies them.
                            seqData.LoadFrom(baseucdata1.SeqList[i]);
                            // When there are fewer rows than entries, the extra entries reuse row
                            // 0. For example, with 3 entries and 1 row, all three take row 0's
                            // values. With no rows, Rows[0] throws, and every entry is skipped.
                            DataRow row = i < seqCfg.Rows.Count ? seqCfg.Rows[i] : seqCfg.Rows[0];
                            // Each call gets the value from Default() as its last argument, and
                            // the result is cast straight to int.
                            seqData.Inlet = (int)CommUtil.ConvertRowToData(row, "inlet", typeof(int), seqData.Inlet);
                            seqData.PreSolventWashes = (int)CommUtil.ConvertRowToData(row, "presolventwashes", typeof(int), seqData.PreSolventWashes);
                            seqData.PreSampleWashes = (int)CommUtil.ConvertRowToData(row, "presamplewashes", typeof(int), seqData.PreSampleWashes);
                            seqData.PostSolventWashes = (int)CommUtil.ConvertRowToData(row, "postsolventwashes", typeof(int), seqData.PostSolventWashes);
                            // Added only after all four reads succeed, so a failing entry is left
                            // out, and later entries move up one index.
                            baseucdata.SeqList.Add(seqData);
                        }
                        catch (Exception ex) {
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }
                return baseucdata;
            }
            catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            // Reached only when the outer try fails. Entry-level failures are caught inside the
            // loop and still return an object.
            return null;
        }
    }
}
