/*
 * Extends the base sequence grid with five extra columns, four wash counts and a wait time, and
 * keeps them in step with SeqData_Welratra rows. The constructor creates the columns, replaces
 * ucData with a SeqUCData_Welratra so that new rows are SeqData_Welratra, and appends the columns
 * to dgvSeq after the base columns. ConvertToRow writes the five values into cells, and
 * ConvertToSeq parses them back into the row's Tag. CellValidating parses one edited cell into the
 * Tag before handing over to the base check, and cancels the edit on any exception.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using SelbeRo;
using SelbeRo.UserCtrls;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

using SzDataService;
using SzIDataService.Service;
using SzIDataService.Data;

using SzCtrlWelratra.Data;

using log4net;

namespace SzCtrlWelratra.Win
{
    public class ASeqUC_Welratra : SeqManyUC
    {
        /// <summary>
        /// One logger for the type, written to when cell validation fails.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 清洗
        /// <summary>
        /// A column's Index is -1 until the column is added to dgvSeq, so these columns can address
        /// cells only after the constructor has added them.
        /// </summary>
        DataGridViewTextBoxColumn clmSeqBeforeWP;
        DataGridViewTextBoxColumn clmSeqBeforeIP;
        DataGridViewTextBoxColumn clmSeqAfterWP;
        DataGridViewTextBoxColumn clmSeqAfterIP;
        #endregion

        #region 等待时间
        DataGridViewTextBoxColumn clmSeqWaitTime;
        #endregion

        public ASeqUC_Welratra(string id,MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm,ctrlService)
        {
            #region 清洗
            clmSeqBeforeWP = new DataGridViewTextBoxColumn();
            clmSeqBeforeIP = new DataGridViewTextBoxColumn();
            clmSeqAfterWP = new DataGridViewTextBoxColumn();
            clmSeqAfterIP = new DataGridViewTextBoxColumn();
            #endregion

            #region 等待时间
            clmSeqWaitTime = new DataGridViewTextBoxColumn();
            #endregion

            InitializeComponent();

            // The base data is replaced so that the sequence list is a SeqUCData_Welratra.
            ucData = new SzCtrlWelratra.Data.SeqUCData_Welratra(ctrlService, id);

            #region 清洗
            clmSeqBeforeWP.HeaderText = SzUtil.Lang.PS("前清洗") + "(WP)";
            clmSeqBeforeIP.HeaderText = SzUtil.Lang.PS("前清洗") + "(IP)";
            clmSeqAfterWP.HeaderText = SzUtil.Lang.PS("后清洗") + "(WP)";
            clmSeqAfterIP.HeaderText = SzUtil.Lang.PS("后清洗") + "(IP)";
            #endregion

            #region 等待时间
            clmSeqWaitTime.HeaderText = SzUtil.Lang.PS("等待时间") + "[min]";
            #endregion

            #region 清洗
            // Added after the columns the base created, so the five columns come last, in the same
            // order as the wash and wait entries in SeqData_Welratra.UpdateTitleList.
            dgvSeq.Columns.Add(clmSeqBeforeWP);
            dgvSeq.Columns.Add(clmSeqBeforeIP);
            dgvSeq.Columns.Add(clmSeqAfterWP);
            dgvSeq.Columns.Add(clmSeqAfterIP);
            #endregion

            #region 等待时间
            dgvSeq.Columns.Add(clmSeqWaitTime);
            #endregion
        }

        protected override void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            // The base fills the common cells first. If seq is not a SeqData_Welratra, the `as` cast
            // gives null and the next line throws.
            base.ConvertToRow(row, seq);

            #region 清洗
            row.Cells[clmSeqBeforeWP.Index].Value = (seq as SeqData_Welratra).BeforeWashNumWP;
            row.Cells[clmSeqBeforeIP.Index].Value = (seq as SeqData_Welratra).BeforeWashNumIP;
            row.Cells[clmSeqAfterWP.Index].Value = (seq as SeqData_Welratra).AfterWashNumWP;
            row.Cells[clmSeqAfterIP.Index].Value = (seq as SeqData_Welratra).AfterWashNumIP;
            #endregion

            #region 等待时间
            row.Cells[clmSeqWaitTime.Index].Value = (seq as SeqData_Welratra).WaitTime;
            #endregion
        }

        protected override void ConvertToSeq(DataGridViewRow row)
        {
            // After the base step, row.Tag must hold a SeqData_Welratra. An empty cell becomes ""
            // through `+ ""`, and int.Parse or float.Parse then throws FormatException.
            base.ConvertToSeq(row);

            SeqData_Welratra seq = row.Tag as SeqData_Welratra;

            #region 清洗
            seq.BeforeWashNumWP = int.Parse(row.Cells[clmSeqBeforeWP.Index].Value + "");
            seq.BeforeWashNumIP = int.Parse(row.Cells[clmSeqBeforeIP.Index].Value + "");
            seq.AfterWashNumWP = int.Parse(row.Cells[clmSeqAfterWP.Index].Value + "");
            seq.AfterWashNumIP = int.Parse(row.Cells[clmSeqAfterIP.Index].Value + "");
            #endregion

            #region 等待时间
            // float.Parse follows the current culture, so "1.5" is read as 1.5 only where the
            // decimal separator is a dot.
            seq.WaitTime = float.Parse(row.Cells[clmSeqWaitTime.Index].Value + "");
            #endregion
        }

        /// <summary>
        /// Runs for every cell edit: the five extra columns are parsed into the row's Tag, and
        /// other columns pass straight to the base check. The value lands in the Tag before base
        /// validation, so it stays stored even if the base check then fails. For example, typing
        /// "x" in the after-wash (IP) cell throws FormatException, which is caught, cancels the
        /// edit and shows the message.
        /// </summary>
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                SeqData_Welratra seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData_Welratra;
                object newValue = e.FormattedValue;
                if (e.ColumnIndex == this.clmSeqAfterIP.Index)
                    seq.AfterWashNumIP = int.Parse(newValue.ToString());
                else if (e.ColumnIndex == this.clmSeqAfterWP.Index)
                    seq.AfterWashNumWP = int.Parse(newValue.ToString());
                else if (e.ColumnIndex == this.clmSeqBeforeWP.Index)
                    seq.BeforeWashNumWP = int.Parse(newValue.ToString());
                else if (e.ColumnIndex == this.clmSeqBeforeIP.Index)
                    seq.BeforeWashNumIP = int.Parse(newValue.ToString());
                else if (e.ColumnIndex == this.clmSeqWaitTime.Index)
                    seq.WaitTime = float.Parse(newValue.ToString());

                dgvSeq.Rows[e.RowIndex].Tag = seq;

                base.dgvSeq_CellValidating(sender, e);

                // Reached only when parsing and base validation both succeed; it clears error
                // marks set earlier on the row and the cell.
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            }
            catch (Exception ex)
            {
                // Cancel keeps the cell current, so the user must enter a parsable value or abort
                // the edit.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #region "Component Designer generated code "

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never creates components, so it stays null and only the
            // base dispose runs.
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Component Designer.
        // It can be modified using the Component Designer.  Do not modify it
        // using the code editor.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets font-based scaling and the size between SuspendLayout and ResumeLayout, so layout
        /// runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //ASeqUC_
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ASeqUC_Welratra";
            this.Size = new System.Drawing.Size(657, 297);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
