/*
 * Adds an int "washnum" column to the base sequence table on save and reads it back on load.
 * Saving lets the base service build its tables, takes the "<name> Seqs" table, adds the column
 * and fills row i from SeqList[i]. Loading builds the base UC data and copies it into a defaulted
 * SeqUCData_Skas. It then rebuilds the list as SeqData_Skas items, each taking its base fields
 * from the base list and its WashNum from the row with the same index.
 */
using log4net;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using SzDataService.Util;
using SzDataService.Base;

namespace SzCtrlSkas.Data
{
    /// <summary>
    /// 序列进样器服务
    /// </summary>
    public class SeqXmlService_Skas:SeqXmlService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        #region 共用方法
         
        /// <summary>
        /// 子类数据转换
        /// </summary>
        /// <param name="ucdata"></param>
        /// <returns></returns>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata) {
            SeqUCData seqUCData = ucdata as SeqUCData;
            if (seqUCData == null)
                return null;

            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            // First throws InvalidOperationException if the base output has no table with this
            // name.
            DataTable seqTb = dts.First( u=>u.TableName == ucdata.Name + " Seqs");           
            seqTb.Columns.AddRange(new DataColumn[] {
                new DataColumn("washnum",typeof(int)),
            });
            // Row i must match SeqList[i]. Each item must be a SeqData_Skas, or the cast yields
            // null and throws.
            for (int i = 0; i < seqUCData.SeqList.Count; i++) {
                seqTb.Rows[i]["washnum"] = (seqUCData.SeqList[i] as SeqData_Skas).WashNum;
            }
            // Only the sequence table is returned; any other table the base produced is not part
            // of the result.
            return new DataTable[] { seqTb };
        }

       

        /// <summary>
        /// 子类数据转换
        /// </summary>
        /// <param name="dts"></param>
        /// <param name="name"></param>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name) {
            try {
                SeqUCData_Skas seqUCData = new SeqUCData_Skas(this,name);
                seqUCData.Default();
                // The base service parses the common sequence fields. Its list supplies both the
                // item count and the base values for each SeqData_Skas.
                SeqUCData seqUCData1 = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                seqUCData.Load(seqUCData1);

                // 清洗次数
                seqUCData.SeqList = new List<SeqData>();
                DataTable seqTb = dts[seqUCData.Name + " Seqs"];
                if (seqTb != null)
                    for (int i = 0; i < seqUCData1.SeqList.Count; i++) {
                        try {
                            SeqData_Skas data = new SeqData_Skas();
                            data.Default();
                            //从底层数据库获得uc层数据，填入信息
                            data.LoadFrom(seqUCData1.SeqList[i]);
                            //从表格上获得信息
                            data.WashNum = (int)CommUtil.ConvertRowToData(seqTb.Rows[i], "washnum", typeof(int), data.WashNum);
                            seqUCData.SeqList.Add(data);
                        } catch (Exception ex) {
                            // A failure here drops only the current item, and the rest of the list
                            // still loads. If the Seqs table is missing, the list stays empty.
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }

                    }

                return seqUCData;
            } catch (Exception ex) {
                // A failure outside the per-item loop, for example when the base conversion
                // returns null, makes the method return null.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }

        #endregion
    }
}
