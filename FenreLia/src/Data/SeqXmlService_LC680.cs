/*
 * Extends the base sequence table conversion with per-sequence settings held by SeqData_LC680
 * items. Writing takes the base "<Name> Seqs" table, adds nine columns and fills them row by row
 * from the sequence list. Reading lets the base class rebuild the list, then turns each base item
 * into a SeqData_LC680 and reads its extra values from the matching row. In both directions, row i
 * of the table and item i of the list must describe the same sequence.
 */
using System;
using System.Linq;
using SzDataService.Base;
using SzIDataService.Data;
using Util = SzDataService.Util;

namespace FenreLia.Data
{
    /// <summary>
    /// 方法序列Xml
    /// </summary>
    public class SeqXmlService_LC680 : SeqXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造
        /// </summary>
        public SeqXmlService_LC680()
            : base()
        {
        }

        /// <summary>
        /// 转换UCData为DataTable
        /// </summary>	
        /// <param name="ucdata">方法数据</param>	
        public override System.Data.DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {

            // The cast is to SeqUCData and not to the LC680 model, so any sequence model passes
            // here as long as its items are SeqData_LC680.
            SeqUCData data = ucdata as SeqUCData;

            if (data == null)
                return null;

            // First throws InvalidOperationException when the base result lacks a "<Name> Seqs"
            // table.
            var dt = base.ConvertUCDataToDataTable(ucdata)
                .First(u => u.TableName == data.Name + " Seqs");

            dt.Columns.AddRange(new System.Data.DataColumn[]
            {
                new System.Data.DataColumn("paramsname",typeof(string)),
                new System.Data.DataColumn("injmode",typeof(int)),
                new System.Data.DataColumn("prepumpsec",typeof(int)),
                new System.Data.DataColumn("prewashvolume",typeof(int)),
                new System.Data.DataColumn("aftpumpsec",typeof(int)),
                new System.Data.DataColumn("aftwashvolume",typeof(int)),
                new System.Data.DataColumn("smpwashvolume",typeof(int)),
                new System.Data.DataColumn("pos",typeof(string)),
                 new System.Data.DataColumn("id",typeof(int)),
            });

            // Row i is filled from list item i, so the table needs at least as many rows as the
            // list has items. An item that is not SeqData_LC680 becomes null from the cast and
            // throws NullReferenceException, which this method does not catch.
            for (int i = 0; i < data.SeqList.Count; i++)
            {
                dt.Rows[i]["paramsname"] = (data.SeqList[i] as SeqData_LC680).ParamsName;
                dt.Rows[i]["injmode"] = (data.SeqList[i] as SeqData_LC680).InjMode;
                dt.Rows[i]["prepumpsec"] = (data.SeqList[i] as SeqData_LC680).PrePumpSec;
                dt.Rows[i]["prewashvolume"] = (data.SeqList[i] as SeqData_LC680).PreWashVolume;
                dt.Rows[i]["aftpumpsec"] = (data.SeqList[i] as SeqData_LC680).AftPumpSec;
                dt.Rows[i]["aftwashvolume"] = (data.SeqList[i] as SeqData_LC680).AftWashVolume;
                dt.Rows[i]["smpwashvolume"] = (data.SeqList[i] as SeqData_LC680).SmpWashVolume;
                dt.Rows[i]["pos"] = (data.SeqList[i] as SeqData_LC680).Pos;
            }

            // Only the Seqs table is returned; any other table in the base result is left out.
            return new System.Data.DataTable[] { dt };
        }

        /// <summary>
        /// 转换为数据model
        /// </summary>
        /// <param name="dts">数据表集合</param>
        /// <param name="name">文件名称</param>
        public override BaseUCData ConvertDataTableToUCData(System.Data.DataTableCollection dts, string name)
        {
            try
            {
                SeqUCData_LC680 ucData = new SeqUCData_LC680(this, name);
                ucData.Default();

                // If the base result is not a SeqUCData, data is null and the loop below throws,
                // so the outer catch returns null.
                SeqUCData data = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                ucData.Load(data);

                // The list copied by Load is replaced and is refilled only when the Seqs table
                // exists; without that table the model comes back with an empty list.
                ucData.SeqList = new System.Collections.Generic.List<SeqData>();
                var dt = dts[ucData.Name + " Seqs"];

                if (dt != null)
                {
                    // The count comes from the base model's list, while each pass also reads
                    // dt.Rows[i]. With three base items but only two rows, the third read throws.
                    for (int i = 0; i < data.SeqList.Count; i++)
                    {
                        // The try sits inside the loop, so a failing row is logged and skipped
                        // while later rows still load; in the example above the list ends with two
                        // items.
                        try
                        {
                            SeqData_LC680 seq = new SeqData_LC680();
                            seq.Default();
                            // Base fields are copied from the base item first, and then the extra
                            // values are read over the defaults.
                            seq.LoadFrom(data.SeqList[i]);
                            seq.ParamsName = (string)Util.CommUtil.ConvertRowToData(dt.Rows[i], "paramsname", typeof(string), seq.ParamsName);
                            seq.InjMode = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "injmode", typeof(int), seq.InjMode);
                            seq.PrePumpSec = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "prepumpsec", typeof(int), seq.PrePumpSec);
                            seq.PreWashVolume = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "prewashvolume", typeof(int), seq.PreWashVolume);
                            seq.AftPumpSec = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "aftpumpsec", typeof(int), seq.AftPumpSec);
                            seq.AftWashVolume = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "aftwashvolume", typeof(int), seq.AftWashVolume);
                            seq.SmpWashVolume = (int)Util.CommUtil.ConvertRowToData(dt.Rows[i], "smpwashvolume", typeof(int), seq.SmpWashVolume);
                            seq.Pos = (string)Util.CommUtil.ConvertRowToData(dt.Rows[i], "pos", typeof(string), seq.Pos);

                            ucData.SeqList.Add(seq);
                        }
                        catch (Exception e)
                        {
                            log.Error(e.Message);
                            log.Error(e.StackTrace);
                        }
                    }
                }
                return ucData;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
            return null;
        }

    }
}
