/*
 * Adds a washnum column to the sequence table built by the base SeqXmlService and reads it back.
 * Saving takes the base tables, finds the one named Name + " Seqs", fills washnum row by row in
 * SeqList order and returns that table alone. Loading lets the base build generic sequences, then
 * wraps each in SeqData_ALS10 and adds the wash count from the row at the same index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SzDataService.Util;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using log4net;
using SzIDataService.Data;
using SzDataService.Base;

namespace SzCtrlALS10.Data
{
    public class SeqXmlService_ALS10 : SeqXmlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SeqXmlService_ALS10()
        {
        }

        /// <summary>
        /// 转换到存储格式
        /// </summary>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            SeqUCData seqUCData = ucdata as SeqUCData;
            if (seqUCData == null) return null;

            DataTable[] list = base.ConvertUCDataToDataTable(ucdata);
            // First throws if the base produced no " Seqs" table.
            DataTable dt = list.First(u => u.TableName == ucdata.Name + " Seqs");
            dt.Columns.AddRange(new DataColumn[]
            { 
                new DataColumn("washnum", typeof(System.Int32)),
            });

            for (int i = 0; i < seqUCData.SeqList.Count; i++)
            {
                // Row i is written for SeqList[i], so the rows and list items must match in order
                // and count.
                dt.Rows[i]["washnum"] = (seqUCData.SeqList[i] as SeqData_ALS10).WashNum;                
            }

            return new DataTable[] { dt };
        }
        /// <summary>
        /// 转换到应用格式 
        /// </summary>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                SeqUCData_ALS10 seqUCData = new SeqUCData_ALS10(this, name);                
                seqUCData.Default();

                // The base converter reads the shared columns, and its SeqList supplies the items
                // to wrap.
                SeqUCData defData = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                seqUCData.Load(defData);               

                // The list set by Load is replaced. Only items that convert without error end up
                // in it, and it stays empty when the Seqs table is absent.
                seqUCData.SeqList = new List<SeqData>();
                DataTable dt = dts[seqUCData.Name + " Seqs"];
                if (dt != null)
                {
                    for (int i = 0; i < defData.SeqList.Count; i++)
                    {
                        try
                        {
                            SeqData_ALS10 item = new SeqData_ALS10();
                            item.Default();
                            item.LoadFrom(defData.SeqList[i]);

                            // The current WashNum (1, from Default) is the fallback passed for
                            // this row's washnum.
                            item.WashNum = (int)CommUtil.ConvertRowToData(dt.Rows[i], "washnum", typeof(int), item.WashNum);
                            
                            seqUCData.SeqList.Add(item);
                        }
                        catch (Exception ee)
                        {
                            // A failing row is logged and skipped, so later rows still load.
                            log.Error(ee.Message);
                            log.Error(ee.StackTrace);
                        }
                    }
                }

                return seqUCData;
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }
            return null;
        }
    }
}
