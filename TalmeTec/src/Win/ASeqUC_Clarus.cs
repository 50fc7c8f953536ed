/*
 * Extends the shared sequence grid with the Clarus per-run fields: injection inlet and three wash
 * counts. The constructor appends four extra columns to dgvSeq after the base columns. The
 * ConvertToRow and ConvertToSeq overrides let the base class handle the shared fields first, then
 * move these values between each row's cells and the SeqData_Clarus object in the row's Tag. Cell
 * validation writes a typed count into that object and has the first entry of Ctrls check all
 * three counts before the base checks run; any failure cancels the edit and is shown in a message
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzIDataService.Service;
using TalmeTec.Data;

namespace TalmeTec.Win
{
    public class ASeqUC_Clarus : SeqManyUC
    {
        private DataGridViewComboBoxColumn clmSeqInj = new DataGridViewComboBoxColumn();
        private DataGridViewTextBoxColumn clmSeqPreSolventWashes = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqPreSampleWashes = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmSeqPostSolventWashes = new DataGridViewTextBoxColumn();
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private System.ComponentModel.IContainer components = null;

        public ASeqUC_Clarus(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // The overrides below cast each seq and each row Tag to SeqData_Clarus, so the rows
            // must be built from Clarus data.
            this.ucData = new SeqUCData_Clarus(ctrlService, id);

            clmDilute.Visible = clmWeight.Visible = clmAnalyTimeByPumpGradTime.Visible = clmConstantVolume.Visible = false;
            clmSeqInj.HeaderText = SzUtil.Lang.PS("进样口");
            clmSeqPreSolventWashes.HeaderText = SzUtil.Lang.PS("前清洗") + "(Solv)";
            clmSeqPreSampleWashes.HeaderText = SzUtil.Lang.PS("前清洗") + "(Samp)";
            clmSeqPostSolventWashes.HeaderText = SzUtil.Lang.PS("后清洗") + "(Solv)";

            // ConvertToRow maps Inlet 0 to "A" and every other value to "B"; ConvertToSeq maps "A"
            // to 0 and anything else to 1, so a stored 2 comes back as 1.
            clmSeqInj.Items.Clear();
            clmSeqInj.Items.Add("A");
            clmSeqInj.Items.Add("B");

            // A column's Index is -1 until it is added here after the base columns; the converters
            // and the validator address cells through these indexes.
            this.dgvSeq.Columns.Add(clmSeqInj);
            this.dgvSeq.Columns.Add(clmSeqPreSolventWashes);
            this.dgvSeq.Columns.Add(clmSeqPreSampleWashes);
            this.dgvSeq.Columns.Add(clmSeqPostSolventWashes);
        }

        protected override void ConvertToRow(DataGridViewRow row, SzIDataService.Data.SeqData seq)
        {
            base.ConvertToRow(row, seq);
            row.Cells[clmSeqInj.Index].Value = ((seq as SeqData_Clarus).Inlet == 0) ? "A" : "B";
            row.Cells[clmSeqPreSolventWashes.Index].Value = (seq as SeqData_Clarus).PreSolventWashes;
            row.Cells[clmSeqPreSampleWashes.Index].Value = (seq as SeqData_Clarus).PreSampleWashes;
            row.Cells[clmSeqPostSolventWashes.Index].Value = (seq as SeqData_Clarus).PostSolventWashes;
        }

        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);
            SeqData_Clarus seqData = row.Tag as SeqData_Clarus;
            // Appending "" turns a null cell value into an empty string, so an empty inlet cell
            // becomes 1 and an empty wash cell makes int.Parse throw FormatException.
            seqData.Inlet = (row.Cells[clmSeqInj.Index].Value + "" == "A") ? 0 : 1;
            seqData.PreSolventWashes = int.Parse(row.Cells[clmSeqPreSolventWashes.Index].Value + "");
            seqData.PreSampleWashes = int.Parse(row.Cells[clmSeqPreSampleWashes.Index].Value + "");
            seqData.PostSolventWashes = int.Parse(row.Cells[clmSeqPostSolventWashes.Index].Value + "");
        }

        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Only the edited column's count is parsed, but all three stored counts are
                // re-checked on every column, so editing the inlet cell still validates the row's
                // existing washes.
                SeqData_Clarus seqData = dgvSeq.Rows[e.RowIndex].Tag as SeqData_Clarus;
                var val = e.FormattedValue;
                if (e.ColumnIndex == clmSeqPreSolventWashes.Index) seqData.PreSolventWashes = int.Parse(val.ToString());
                else if (e.ColumnIndex == clmSeqPreSampleWashes.Index) seqData.PreSampleWashes = int.Parse(val.ToString());
                else if (e.ColumnIndex == clmSeqPostSolventWashes.Index) seqData.PostSolventWashes = int.Parse(val.ToString());
                (Ctrls[0] as IUCSequen_Clarus).ValidateWashs(seqData.PreSolventWashes);
                (Ctrls[0] as IUCSequen_Clarus).ValidateWashs(seqData.PreSampleWashes);
                (Ctrls[0] as IUCSequen_Clarus).ValidateWashs(seqData.PostSolventWashes);
                dgvSeq.Rows[e.RowIndex].Tag = seqData;
                // The base checks run only after all three counts pass, and the error texts are
                // cleared only when both stages finish without throwing.
                base.dgvSeq_CellValidating(sender, e);
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            }
            catch (Exception ex)
            {
                // Cancelling keeps the focus in the cell, so the user must correct the value
                // before leaving it.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the component container and the font scaling; the grid columns are added in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
