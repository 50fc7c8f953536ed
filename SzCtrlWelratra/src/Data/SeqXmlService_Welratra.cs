/*
 * Extends SeqXmlService so that five extra per-sequence run parameters survive conversion to and
 * from DataTables: wash counts before and after at the WP and IP positions, and a wait time. On
 * the way out, the base tables are built first, and the table named after the data plus " Seqs"
 * gets five new columns. Those columns are filled by index from SeqData_Welratra items, and only
 * that table is returned. On the way in, the base parser runs first. Each sequence is then rebuilt
 * as SeqData_Welratra and filled from the matching row, with the item's defaults as fallbacks. A
 * failure on one item is logged and that item is dropped, while any other failure is logged and
 * turns into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SzDataService.Base;
using System.Xml.Xsl;
using System.Xml.Serialization;
using SzUtil;
using SelbeRo.Common;
using SzIDataService.Data;
using SzDataService.Util;

namespace SzCtrlWelratra.Data
{
    public class SeqXmlService_Welratra : SeqXmlService
    {
        /// <summary>
        /// This logger is named after the declaring type. ConvertDataTableToUCData uses it to log
        /// both message and stack trace.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public SeqXmlService_Welratra()
        {
        }

        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            // Input that is not a SeqUCData produces null rather than an empty array.
            SeqUCData pumpData = ucdata as SeqUCData;
            if (pumpData == null)
                return null;

            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            // First throws if the base output contains no table named exactly Name + " Seqs".
            DataTable seqsDT = dts.First(u => u.TableName==ucdata.Name+" Seqs");

            //增加运行参数
            seqsDT.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("washbeforewp", typeof(int)),
                new DataColumn("washbeforeip", typeof(int)),
                new DataColumn("washafterwp", typeof(int)),
                new DataColumn("washafterip", typeof(int)),
                new DataColumn("waittime", typeof(float))
            });

            // Rows are matched to SeqList by index, so the base table must have one row per
            // sequence in the same order; an item that is not SeqData_Welratra throws here.
            for(int i=0;  i<pumpData.SeqList.Count;  i++)
            {
                seqsDT.Rows[i]["washbeforewp"]  = (pumpData.SeqList[i] as SeqData_Welratra).BeforeWashNumWP;
                seqsDT.Rows[i]["washbeforeip"]  = (pumpData.SeqList[i] as SeqData_Welratra).BeforeWashNumIP;
                seqsDT.Rows[i]["washafterwp"]  = (pumpData.SeqList[i] as SeqData_Welratra).AfterWashNumWP;
                seqsDT.Rows[i]["washafterip"]  = (pumpData.SeqList[i] as SeqData_Welratra).AfterWashNumIP;
                seqsDT.Rows[i]["waittime"]  = (pumpData.SeqList[i] as SeqData_Welratra).WaitTime;
            }

            // Any other tables built by the base conversion are left out of the result.
            return new DataTable[]{seqsDT};
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // Default runs before Load, so any member that Load does not set keeps its default
                // value.
                SeqUCData_Welratra sData = new SeqUCData_Welratra(this, name);
                sData.Default();
                //从基类解析出常规数据
                SeqUCData dts2 = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                sData.Load(dts2);

                //从表中解析出仪器数据
                sData.SeqList = new List<SeqData>();

                // The string indexer of DataTableCollection returns null for a missing name, which
                // is why the null check follows.
                DataTable sdt = dts[sData.Name + " Seqs"];
                if (sdt != null)
                {
                    // Row i is read for sequence i. If the table has fewer rows than there are
                    // sequences, the extra items throw inside the inner try and are skipped.
                    for (int i = 0; i < dts2.SeqList.Count; i++)
                    {
                        try
                        {
                            SeqData_Welratra sd = new SeqData_Welratra();
                            sd.Default();
                            sd.LoadFrom(dts2.SeqList[i]);

                            //解析并赋值
                            sd.AfterWashNumIP = (int)CommUtil.ConvertRowToData(sdt.Rows[i], "washafterip", typeof(int), sd.AfterWashNumIP);
                            sd.AfterWashNumWP = (int)CommUtil.ConvertRowToData(sdt.Rows[i], "washafterwp", typeof(int), sd.AfterWashNumWP);
                            sd.BeforeWashNumIP = (int)CommUtil.ConvertRowToData(sdt.Rows[i], "washbeforeip", typeof(int), sd.BeforeWashNumIP);
                            sd.BeforeWashNumWP = (int)CommUtil.ConvertRowToData(sdt.Rows[i], "washbeforewp", typeof(int), sd.BeforeWashNumWP);
                            sd.WaitTime = (float)CommUtil.ConvertRowToData(sdt.Rows[i], "waittime", typeof(float), sd.WaitTime);

                            sData.SeqList.Add(sd);
                        }
                        catch (Exception ex)
                        {
                            // Only this item is lost. The loop goes on, so later items move up one
                            // place in SeqList.
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }

                return sData; 
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }

            // This is reached only after the outer catch has logged an error.
            return null;
        }

    }
}
