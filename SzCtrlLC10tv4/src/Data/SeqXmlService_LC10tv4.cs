/*
 * Extends the base sequence serialization with three extra columns. On save, the base builds the
 * "<name> Seqs" table and the flush and cleaning values are added row by row. On load, the base
 * parses the common fields, and each item is rebuilt as a SeqData_LC10tv4 from the matching row.
 * Errors are logged, not thrown.
 */
using System;
using System.Data;
using System.Linq;
using log4net;
using SzDataService.Base;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlLC10tv4.Data
{
    /// <summary>
    /// 流路服务基类
    /// </summary>
    public class SeqXmlService_LC10tv4 : SeqXmlService
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造方法
        /// </summary>
        public SeqXmlService_LC10tv4()
            : base()
        {
        }

        /// <summary>
        /// 将数据转换为DataTable[]
        /// </summary>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            if (!(ucdata is SeqUCData data))
                return null;

            var basetables = base.ConvertUCDataToDataTable(ucdata);
            // First throws if the base produced no table with this name.
            var table = basetables.First(u => u.TableName == data.Name + " Seqs");
            table.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("flushvolume", typeof(float)),
                new DataColumn("beforecleantimes", typeof(int)),
                new DataColumn("aftercleantimes", typeof(int)),
            });
            // Row i is assumed to belong to SeqList[i], and each item must be a SeqData_LC10tv4
            // for its values to be read.
            for (var i = 0; i < data.SeqList.Count; i++)
            {
                table.Rows[i]["flushvolume"] = (data.SeqList[i] as SeqData_LC10tv4).FlushVolume;
                table.Rows[i]["beforecleantimes"] = (data.SeqList[i] as SeqData_LC10tv4).BeforeCleanTimes;
                table.Rows[i]["aftercleantimes"] = (data.SeqList[i] as SeqData_LC10tv4).AfterCleanTimes;
            }
            // Only the sequence table is returned, even if the base produced other tables.
            return new DataTable[] { table };
        }

        /// <summary>
        /// 将DataTable转换为数据
        /// </summary>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                var data = new SeqUCData_LC10tv4(this, name);
                data.Default();

                var ucdata = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                // The base result holds the common fields, which are copied before the list is
                // rebuilt.
                data.Load(ucdata);

                // The list is replaced, so when the table is missing the returned list is empty.
                data.SeqList = new System.Collections.Generic.List<SeqData>();
                var table = dts[data.Name + " Seqs"];
                if (table != null)
                {
                    // The item count comes from the base list while the values come from the
                    // table's row i. An item that fails is logged and skipped, so the returned
                    // list can be shorter.
                    for (var i = 0; i < ucdata.SeqList.Count; i++)
                    {
                        try
                        {
                            var item = new SeqData_LC10tv4();
                            item.Default();
                            item.LoadFrom(ucdata.SeqList[i]);
                            // Each item is reset to defaults, takes the base fields, and then
                            // reads the three extra columns.
                            item.FlushVolume = (float)CommUtil.ConvertRowToData(table.Rows[i], "flushvolume", typeof(float), item.FlushVolume);
                            item.BeforeCleanTimes = (int)CommUtil.ConvertRowToData(table.Rows[i], "beforecleantimes", typeof(int), item.BeforeCleanTimes);
                            item.AfterCleanTimes = (int)CommUtil.ConvertRowToData(table.Rows[i], "aftercleantimes", typeof(int), item.AfterCleanTimes);
                            data.SeqList.Add(item);
                        }
                        catch (Exception e)
                        {
                            log.Error(e.Message);
                            log.Error(e.StackTrace);
                        }
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }
    }
}
