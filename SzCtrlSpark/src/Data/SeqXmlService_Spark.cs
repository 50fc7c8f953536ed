/*
 * Extends the base sequence service with a washvolume column in the "<Name> Seqs" table. When
 * writing, the base tables are built first, then the column is appended and filled row by row from
 * SeqList. When reading, the base rebuilds generic rows. Each row is copied into a SeqData_Spark,
 * and its WashVolume comes from the table row at the same index.
 */
using log4net;
using SzDataService.Base;
using SzDataService.Util;
using SzIDataService.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace SzCtrlSpark.Data
{
    public class SeqXmlService_Spark : SeqXmlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SeqXmlService_Spark() { }

        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            SeqUCData ucData;
            if ((ucData = ucdata as SeqUCData) == null)
                return null;
            // Several tables may come back here, but only the Seqs table is returned at the end.
            DataTable[] dataTableArray = base.ConvertUCDataToDataTable(ucdata);
            
            //添加序列列表信息表
            DataTable lstTable;
            // First throws if no table has this name.
            lstTable = dataTableArray.First(u => u.TableName == ucdata.Name + " Seqs");
            //表格增加加标准品所用的清洗量
            lstTable.Columns.AddRange(new DataColumn[]
            { new DataColumn("washvolume", typeof (System.Int32))});

            // Row i must belong to SeqList[i]. Every entry must be a SeqData_Spark, and the table
            // needs at least as many rows as the list.
            for (int i = 0; i < ucData.SeqList.Count; ++i)
            {
                lstTable.Rows[i]["washvolume"] = (ucData.SeqList[i] as SeqData_Spark).WashVolume;
            }
            // Any other tables built by the base are not returned.
            return new[] { lstTable };
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, String name)
        {
            try
            {
                SeqUCData_Spark seqUCData = new SeqUCData_Spark(this, name);
                seqUCData.Default();

                // If the base gives back null or another type, reading _ucdata.SeqList throws and
                // the outer catch returns null.
                SeqUCData _ucdata = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                seqUCData.Load(_ucdata);
                // The list is cleared after Load, so rows come only from the loop below. Without a
                // Seqs table the list stays empty.
                seqUCData.SeqList = new List<SeqData>();
                DataTable lstTable = dts[seqUCData.Name + " Seqs"];
                if (lstTable != null)
                {
                    for (int i = 0; i < _ucdata.SeqList.Count; i++)
                    {
                        try
                        {
                            SeqData_Spark seqData = new SeqData_Spark();
                            seqData.Default();
                            // LoadFrom copies the base fields. WashVolume stays 100 unless the
                            // column gives another value.
                            seqData.LoadFrom(_ucdata.SeqList[i]);                             
                            seqData.WashVolume = (System.Int32)CommUtil.ConvertRowToData(lstTable.Rows[i], "washvolume", typeof(System.Int32), seqData.WashVolume);
                            seqUCData.SeqList.Add(seqData);
                        }
                        catch (Exception exception)
                        {
                            log.Error(exception.Message);
                            log.Error(exception.StackTrace);
                        }
                    }
                }
                return seqUCData;
            }
            catch (Exception exception)
            {
                log.Error(exception.Message);
                log.Error(exception.StackTrace);
                return null;
            }
        }
    }
}
