/*
 * Extends a sequence grid control with an extra wash-volume column in microlitres. The constructor
 * appends the column and replaces ucData with a SeqUCData_Spark. ConvertToRow and ConvertToSeq
 * copy WashVolume between the grid cell and the SeqData_Spark kept in each row's Tag. Cell
 * validation writes an edited wash volume into that Tag before the base validation runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.Common;
using SelbeRo.Ctrl;

using log4net;
using System.Reflection;

namespace SzCtrlSpark.Win
{
    public class ASeqUC_Spark : SelbeRo.CtrlUC.SeqManyUC
    {
        DataGridViewTextBoxColumn clmSeqWashVolume;
        private System.ComponentModel.IContainer components = null;
        #region 构造和析构
        public ASeqUC_Spark(string id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // The column is created before InitializeComponent and added to dgvSeq only after
            // ucData is replaced, which places it after the columns already in the grid.
            clmSeqWashVolume = new DataGridViewTextBoxColumn();
            InitializeComponent();
            this.ucData = new Data.SeqUCData_Spark(ctrlService, id);
            clmSeqWashVolume.HeaderText = SzUtil.Lang.PS("清洗量") + "[ul]";
            dgvSeq.Columns.Add(clmSeqWashVolume);
        }

        protected override void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            base.ConvertToRow(row, seq);
            row.Cells[clmSeqWashVolume.Index].Value = (seq as Data.SeqData_Spark).WashVolume;
        }

        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);
            Data.SeqData_Spark seqData = row.Tag as Data.SeqData_Spark;
            // An empty or non-numeric cell makes int.Parse throw here.
            seqData.WashVolume = int.Parse(row.Cells[clmSeqWashVolume.Index].Value + "");
        }

        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                SzCtrlSpark.Data.SeqData_Spark sc = dgvSeq.Rows[e.RowIndex].Tag as SzCtrlSpark.Data.SeqData_Spark;

                object ov = e.FormattedValue;
                // Only the wash-volume column is parsed here. A non-numeric entry, or an error
                // from the base validation, cancels the edit, is logged and is shown in a message
                // box.
                if (e.ColumnIndex == clmSeqWashVolume.Index) sc.WashVolume = int.Parse(ov + "");

                dgvSeq.Rows[e.RowIndex].Tag = sc;

                base.dgvSeq_CellValidating(sender, e);


                // Error text is cleared only after both the wash-volume parse and the base
                // validation succeed.
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }


}
