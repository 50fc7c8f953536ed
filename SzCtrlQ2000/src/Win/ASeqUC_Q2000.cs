/*
 * Extends the generic sequence grid with a combo column for the sample place, six reagent-hole
 * columns, combo columns for sample type and container type, and a toolbar button for the
 * injection counter. ConvertToRow copies a SeqData_Q2000 into these cells, and ConvertToSeq parses
 * them back into the row's Tag. Sample and container types are stored as indices into
 * SeqData_Q2000's name arrays and shown as names. Cell validation checks each reagent hole against
 * the hole count of the first controller before the base validation runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SzCtrlQ2000.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SzCtrlQ2000.Win
{
    /// <summary>
    /// Sequence grid of the Q2000: adds the sample place, the reagent holes R1-R6 and the sample and
    /// container types; each row's Tag holds a SeqData_Q2000. The toolbar opens the injection counter.
    /// </summary>
    public class ASeqUC_Q2000 : SeqManyUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private DataGridViewComboBoxColumn clmSeqSPosi = new DataGridViewComboBoxColumn();
        /// <summary>
        /// One combo column per reagent hole, where array index i holds R(i+1). Both conversion
        /// methods rely on this order.
        /// </summary>
        private DataGridViewComboBoxColumn[] clmSeqRPosi = new DataGridViewComboBoxColumn[6];
        private DataGridViewComboBoxColumn clmSeqSampleType = new DataGridViewComboBoxColumn();
        private DataGridViewComboBoxColumn clmSeqContainType = new DataGridViewComboBoxColumn();
        private ToolStripButton tsbtnInjectNum = new ToolStripButton();

        public ASeqUC_Q2000(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // Q2000 sequences live in SeqUCData_Q2000. ConvertToRow and ConvertToSeq cast each
            // sequence and each row Tag to SeqData_Q2000.
            ucData = new SeqUCData_Q2000(ctrlService, id);

            clmSeqSPosi.HeaderText = "S" + Lang.PS("位置");
            clmSeqSPosi.Items.AddRange(SeqData_Q2000.SPosiNames);
            // These columns are added after the base grid's own columns, so the code reads each
            // position through Column.Index and never through a fixed number.
            dgvSeq.Columns.Add(clmSeqSPosi);
            // Holes 1-20 cover both reagent racks; the 6-hole rack is checked when a value is entered.
            for (int i = 0; i < clmSeqRPosi.Length; i++)
            {
                clmSeqRPosi[i] = new DataGridViewComboBoxColumn();
                clmSeqRPosi[i].HeaderText = "R" + (i + 1) + Lang.PS("位置");
                // The items are the strings "1" to "20", so ConvertToRow writes hole numbers as
                // strings to match them.
                clmSeqRPosi[i].Items.AddRange(Enumerable.Range(1, 20).Select(u => u.ToString()).ToArray());
                dgvSeq.Columns.Add(clmSeqRPosi[i]);
            }
            clmSeqSampleType.HeaderText = Lang.PS("样本类型");
            clmSeqSampleType.Items.AddRange(SeqData_Q2000.SampleTypes);
            dgvSeq.Columns.Add(clmSeqSampleType);
            clmSeqContainType.HeaderText = Lang.PS("容器类型");
            clmSeqContainType.Items.AddRange(SeqData_Q2000.ContainTypes);
            dgvSeq.Columns.Add(clmSeqContainType);

            tsbtnInjectNum.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbtnInjectNum.Text = Lang.PS("注射计数");
            tsbtnInjectNum.Click += tsbtnInjectNum_Click;
            toolStrip1.Items.Add(tsbtnInjectNum);
        }

        protected override void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            base.ConvertToRow(row, seq);
            SeqData_Q2000 q = seq as SeqData_Q2000;
            // The order matches clmSeqRPosi, so rs[0] (R1Posi) lands in the R1 column.
            int[] rs = { q.R1Posi, q.R2Posi, q.R3Posi, q.R4Posi, q.R5Posi, q.R6Posi };
            row.Cells[clmSeqSPosi.Index].Value = q.SPosi;
            for (int i = 0; i < rs.Length; i++)
                row.Cells[clmSeqRPosi[i].Index].Value = rs[i].ToString();
            // SampleType and ContainType are indices, so they must lie within their arrays. For
            // example, SampleType 0 shows SampleTypes[0].
            row.Cells[clmSeqSampleType.Index].Value = SeqData_Q2000.SampleTypes[q.SampleType];
            row.Cells[clmSeqContainType.Index].Value = SeqData_Q2000.ContainTypes[q.ContainType];
        }

        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);
            SeqData_Q2000 q = row.Tag as SeqData_Q2000;
            q.SPosi = row.Cells[clmSeqSPosi.Index].Value + "";
            // Appending "" turns a null cell into an empty string, and int.Parse then throws
            // FormatException to the caller. A cell holding "7" gives 7.
            int[] rs = clmSeqRPosi.Select(u => int.Parse(row.Cells[u.Index].Value + "")).ToArray();
            q.R1Posi = rs[0]; q.R2Posi = rs[1]; q.R3Posi = rs[2]; q.R4Posi = rs[3]; q.R5Posi = rs[4]; q.R6Posi = rs[5];
            // IndexOf maps the shown name back to its index. A text that is not in the array gives
            // -1.
            q.SampleType = Array.IndexOf(SeqData_Q2000.SampleTypes, row.Cells[clmSeqSampleType.Index].Value + "");
            q.ContainType = Array.IndexOf(SeqData_Q2000.ContainTypes, row.Cells[clmSeqContainType.Index].Value + "");
        }

        /// <summary>
        /// A reagent hole must exist on the rack type set on the sampler.
        /// </summary>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Only reagent columns are checked, and only when a controller exists. Any other
                // cell goes straight to the base validation.
                if (clmSeqRPosi.Any(u => u.Index == e.ColumnIndex) && Ctrls.Count > 0)
                {
                    // The first controller's HoleNumRD is the upper limit. With 6, choosing "8"
                    // throws, and the message shows "1-6".
                    int num = (Ctrls[0] as IUCASeq_Q2000).HoleNumRD;
                    if (int.Parse(e.FormattedValue + "") > num)
                        throw new Exception(Lang.PS("位置必须{0}", "1-" + num));
                }
                base.dgvSeq_CellValidating(sender, e);
            }
            catch (Exception ex)
            {
                // Cancelling keeps the cell in edit mode so the rejected value is not committed.
                // Exceptions from the base validation are handled the same way.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnInjectNum_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the first controller only. An empty Ctrls throws here, and the catch below
                // reports it.
                IUCASeq_Q2000 ctrl = Ctrls[0] as IUCASeq_Q2000;
                InjectNumDlg dlg = new InjectNumDlg();
                dlg.Ctrl = ctrl;
                // The dialog starts with the count returned for null bounds. Its time fields run
                // from midnight today to now, for example "… 00:00:00" to the current time.
                dlg.Count = ctrl.SearchInjectCount(null, null);
                dlg.StartTime = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
                dlg.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
