/*
 * Extends the base sequence conversion with Q2000 position, sample-type and container-type fields.
 * Writing lets the base class build its tables, then adds nine columns to the " Seqs" table and
 * fills them row by row. Reading lets the base parse first and copies that result into a
 * SeqUCData_Q2000. It then rebuilds each list entry as SeqData_Q2000, with the extra columns read
 * from the matching row. Both directions pair SeqList entries with table rows by index, so row i
 * must belong to entry i.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using SzUtil;
using SzDataService.Base;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlQ2000.Data
{
    public class SeqXmlService_Q2000 : SeqXmlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null for data that is not SeqUCData. Only the sequence table is returned; any
        /// other table the base produced is left out.
        /// </summary>
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            var data = ucdata as SeqUCData;
            if (data == null)
                return null;

            DataTable[] tables = base.ConvertUCDataToDataTable(ucdata);
            // First throws if the base produced no table with this name.
            var seqtable = tables.First(u => u.TableName == data.Name + " Seqs");

            seqtable.Columns.AddRange(new DataColumn[] { 
                        new DataColumn("sposi", typeof(string)),
                        new DataColumn("r1posi", typeof(int)),
                        new DataColumn("r2posi", typeof(int)),
                        new DataColumn("r3posi", typeof(int)),
                        new DataColumn("r4posi", typeof(int)),
                        new DataColumn("r5posi", typeof(int)),
                        new DataColumn("r6posi", typeof(int)),
                        new DataColumn("sampletype", typeof(int)),
                        new DataColumn("containtype", typeof(int)) });
            // Assumes the base wrote one row per SeqList entry, in list order. Each entry is read
            // as SeqData_Q2000, so other SeqData types cannot supply these fields.
            for (int i = 0; i < data.SeqList.Count; i++)
            {
                seqtable.Rows[i]["sposi"] = (data.SeqList[i] as SeqData_Q2000).SPosi;
                seqtable.Rows[i]["r1posi"] = (data.SeqList[i] as SeqData_Q2000).R1Posi;
                seqtable.Rows[i]["r2posi"] = (data.SeqList[i] as SeqData_Q2000).R2Posi;
                seqtable.Rows[i]["r3posi"] = (data.SeqList[i] as SeqData_Q2000).R3Posi;
                seqtable.Rows[i]["r4posi"] = (data.SeqList[i] as SeqData_Q2000).R4Posi;
                seqtable.Rows[i]["r5posi"] = (data.SeqList[i] as SeqData_Q2000).R5Posi;
                seqtable.Rows[i]["r6posi"] = (data.SeqList[i] as SeqData_Q2000).R6Posi;
                seqtable.Rows[i]["sampletype"] = (data.SeqList[i] as SeqData_Q2000).SampleType;
                seqtable.Rows[i]["containtype"] = (data.SeqList[i] as SeqData_Q2000).ContainType;
            }
            return new DataTable[] { seqtable };
        }

        /// <summary>
        /// Returns null if anything outside the per-entry loop throws. An entry that fails to
        /// convert is logged and omitted.
        /// </summary>
        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                SeqUCData_Q2000 ucdata = new SeqUCData_Q2000(this, name);
                ucdata.Default();

                // The base result supplies the shared fields and the entries that are rebuilt
                // below.
                var tmpdata = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                ucdata.Load(tmpdata);

                // SeqList is replaced, so without a " Seqs" table the result has an empty list.
                ucdata.SeqList = new List<SeqData>();
                DataTable table = dts[ucdata.Name + " Seqs"];
                if (table != null)
                {
                    // Iterates the base entries, not the table rows, and reads row i for entry i.
                    // Each entry is defaulted, loaded from the base entry, and then overwritten by
                    // the row's extra columns.
                    for (int i = 0; i < tmpdata.SeqList.Count; i++)
                    {
                        try
                        {
                            SeqData_Q2000 parm = new SeqData_Q2000();
                            parm.Default();
                            parm.LoadFrom(tmpdata.SeqList[i]);

                            parm.SPosi = CommUtil.ConvertRowToData(table.Rows[i], "sposi", typeof(string), parm.SPosi) as string;
                            parm.R1Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r1posi", typeof(int), parm.R1Posi);
                            parm.R2Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r2posi", typeof(int), parm.R2Posi);
                            parm.R3Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r3posi", typeof(int), parm.R3Posi);
                            parm.R4Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r4posi", typeof(int), parm.R4Posi);
                            parm.R5Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r5posi", typeof(int), parm.R5Posi);
                            parm.R6Posi = (int)CommUtil.ConvertRowToData(table.Rows[i], "r6posi", typeof(int), parm.R6Posi);
                            parm.SampleType = (int)CommUtil.ConvertRowToData(table.Rows[i], "sampletype", typeof(int), parm.SampleType);
                            parm.ContainType = (int)CommUtil.ConvertRowToData(table.Rows[i], "containtype", typeof(int), parm.ContainType);
                            ucdata.SeqList.Add(parm);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }
                return ucdata;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                return null;
            }
        }
    }
}
