/*
 * Extends the sequence conversion with one "auto" flag. Writing adds an "auto" column to the first
 * table the base class produces and copies the flag into every row. Reading takes the flag back
 * from row 0 of "[name] Seqs". NewUCData is overridden to create HSeqUCData objects.
 */
using System.Data;
using SzDataService.Util;
using SzIDataService.Data;

namespace SzDataService.Base
{
    /// <summary>
    /// 进样序列Xml(手动/自动): the Seqs table plus an "auto" column; a plain SeqUCData is saved
    /// as well
    /// </summary>
    public class HSeqXmlService : SeqXmlService
    {
        public override DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            DataTable[] dts = base.ConvertUCDataToDataTable(ucdata);
            // When the base conversion yields nothing there is no table to extend, so null is
            // passed on.
            if (dts == null) return null;
            HSeqUCData data = ucdata as HSeqUCData;
            dts[0].Columns.Add("auto", typeof(bool));
            foreach (DataRow row in dts[0].Rows)
                row["auto"] = data != null && data.Auto;
            return dts;
        }

        public override BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            HSeqUCData data = base.ConvertDataTableToUCData(dts, name) as HSeqUCData;
            DataTable seqsTable = dts[name + " Seqs"];
            // If the base result is not an HSeqUCData, data is null and null is returned; an empty
            // or missing Seqs table leaves Auto at its current value.
            if (data != null && seqsTable != null && seqsTable.Rows.Count > 0)
                data.Auto = (bool)CommUtil.ConvertRowToData(seqsTable.Rows[0], "auto", typeof(bool), data.Auto);
            return data;
        }

        protected override SeqUCData NewUCData(string name)
        {
            return new HSeqUCData(this, name);
        }
    }
}
