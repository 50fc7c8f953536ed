/*
 * Adds three sequence-table columns to the shared sequence grid: flush volume, and clean counts
 * before and after. These columns stay in step with the SeqData_LC10tv4 object stored in each
 * row's Tag. ConvertToRow copies the object into the cells after the base columns are filled, and
 * ConvertToSeq reads the cells back. The validating handler writes a single edited cell into the
 * Tag object as soon as it is accepted. The click handler locks rows whose sequence is no longer
 * waiting or has started injecting, so edits only reach sequences that are still pending.
 */
using System;
using System.Windows.Forms;
using SzCtrlLC10tv4.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SzCtrlLC10tv4.Win
{
    public class ASeqUC_LC10tv4 : SeqManyUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private DataGridViewTextBoxColumn clmSeqFlushVolume;
        private DataGridViewTextBoxColumn clmSeqBeforeCleanTimes;
        private DataGridViewTextBoxColumn clmSeqAfterCleanTimes;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The extra columns are created here rather than in InitializeComponent and appended after
        /// whatever columns dgvSeq already holds. A column's Index stays -1 until the Add calls
        /// below run, and the row conversions depend on those indexes.
        /// </summary>
        public ASeqUC_LC10tv4(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {

            //
            // SeqUC_LC10tv4
            //           
            this.clmSeqFlushVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeqBeforeCleanTimes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeqAfterCleanTimes= new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.components = null;
            this.InitializeComponent();

            ucData = new SeqUCData_LC10tv4(ctrlService, id);
            // 
            // clmFlushVolume
            // 
            this.clmSeqFlushVolume.HeaderText = Lang.PS("清洗量") + "[ul]";
            // 
            // clmBeforeCleanTimes
            // 
            this.clmSeqBeforeCleanTimes.HeaderText = Lang.PS("前清洗次数");
            // 
            // clmAfterCleanTimes
            // 
            this.clmSeqAfterCleanTimes.HeaderText = Lang.PS("后清洗次数");

            // NotSortable stops clicks on these headers from reordering the grid rows.
            this.clmSeqFlushVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSeqBeforeCleanTimes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSeqAfterCleanTimes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvSeq.Columns.Add(this.clmSeqFlushVolume);
            this.dgvSeq.Columns.Add(this.clmSeqBeforeCleanTimes);
            this.dgvSeq.Columns.Add(this.clmSeqAfterCleanTimes);
         }

        /// <summary>
        /// Relies on seq being a SeqData_LC10tv4. The base call fills the common columns first,
        /// then the three extra cells are set from the same object.
        /// </summary>
        protected override void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            base.ConvertToRow(row, seq);
            row.Cells[clmSeqFlushVolume.Index].Value = (seq as SeqData_LC10tv4).FlushVolume;
            row.Cells[clmSeqBeforeCleanTimes.Index].Value = (seq as SeqData_LC10tv4).BeforeCleanTimes;
            row.Cells[clmSeqAfterCleanTimes.Index].Value = (seq as SeqData_LC10tv4).AfterCleanTimes;
        }

        /// <summary>
        /// Prefixing with "" turns a null cell value into an empty string, which Int32.Parse
        /// rejects with a FormatException, so an empty cell stops the conversion; a cell holding
        /// "12" becomes 12.
        /// </summary>
        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);
            SeqData_LC10tv4 seq = row.Tag as SeqData_LC10tv4;
            seq.FlushVolume = Int32.Parse("" + row.Cells[clmSeqFlushVolume.Index].Value);
            seq.BeforeCleanTimes = Int32.Parse("" + row.Cells[clmSeqBeforeCleanTimes.Index].Value);
            seq.AfterCleanTimes = Int32.Parse("" + row.Cells[clmSeqAfterCleanTimes.Index].Value);
        }

        /// <summary>
        /// Runs before a cell commits. The formatted text is parsed and written straight into the
        /// row's SeqData_LC10tv4 before the base validator runs. Any exception, whether from
        /// parsing, the vial range or the base, cancels the edit, is logged and is shown to the
        /// user.
        /// </summary>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                SeqData_LC10tv4 seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData_LC10tv4;

                object value = e.FormattedValue;

                // At most one of these branches matches per event, and other columns fall through
                // untouched. Text such as "abc" or "" throws here and goes to the catch.
                if (e.ColumnIndex == clmSeqFlushVolume.Index) seq.FlushVolume = Int32.Parse(value.ToString());
                else if (e.ColumnIndex == clmSeqBeforeCleanTimes.Index) seq.BeforeCleanTimes = Int32.Parse(value.ToString());
                else if (e.ColumnIndex == clmSeqAfterCleanTimes.Index) seq.AfterCleanTimes = Int32.Parse(value.ToString());

                // Vial numbers are checked against 1–50 before the base validator sees them. A
                // value of 0 or 51 throws and the edit is cancelled, while 12 is stored in
                // seq.VialNo.
                if (e.ColumnIndex == clmVialNo.Index)
                {
                    int vialNo = Int32.Parse(value.ToString());
                    if (vialNo < 1 || vialNo > 50)
                        throw new Exception(Lang.PS("瓶号必须{0}", "1-50"));
                    seq.VialNo = vialNo;
                }

                dgvSeq.Rows[e.RowIndex].Tag = seq;

                base.dgvSeq_CellValidating(sender, e);

                // Reached only when nothing above threw, so earlier error marks on the row and
                // cell are cleared only after a successful validation.
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            }
            catch (Exception ex)
            {
                // Cancel keeps the grid in the edited cell until an acceptable value is entered.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Header clicks (RowIndex -1) are ignored. A row becomes read-only when its status is not
        /// Wait or it already has an injection; for example, Status Wait with InjCurrNum 1 stays
        /// locked. Only pending rows are unlocked and passed on to the base click handler.
        /// </summary>
        protected override void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
            if (seq.Status != (int)SeqData.StatusList.Wait || seq.InjCurrNum > 0)
            {
                dgvSeq.Rows[e.RowIndex].ReadOnly = true;
            }
            else
            {
                if (dgvSeq.Rows[e.RowIndex].ReadOnly)
                    dgvSeq.Rows[e.RowIndex].ReadOnly = false;
                base.dgvSeq_CellClick(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Only sizes the base panel and this control; the three extra columns are built in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(858, 332);
            // 
            // ASeqUC_LC10tv4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ASeqUC_LC10tv4";
            this.Size = new System.Drawing.Size(861, 365);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
