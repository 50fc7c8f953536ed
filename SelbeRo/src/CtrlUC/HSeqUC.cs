/*
 * Manages a sequence table for a manually fed injector. It adds a toolbar choice between automatic
 * and manual injection on top of the inherited multi-sequence panel. The chosen mode is pushed to
 * the first device in Ctrls as IUCHSeq at once when the choice changes. ConvertToData saves the
 * mode into HSeqUCData.Auto, and ConvertToPage restores the combo box from the saved data and
 * pushes the mode to the device again. Cell clicks decide per row whether the row may be edited,
 * based on its status and injection count, before the base handling runs.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SelbeRo.UserCtrls;
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SzIDataService;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public class HSeqUC : SeqManyUC
    {

        /// <summary>
        /// Index 0 means automatic and index 1 means manual. The rest of the class relies on this
        /// order.
        /// </summary>
        private ToolStripComboBox tscbSmpl = null;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public HSeqUC(String id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            ucName = Lang.PS("手动进样器");
            // Replaces the base data object with HSeqUCData, which ConvertToPage and ConvertToData
            // cast back to.
            ucData = new HSeqUCData(ctrlService, id);

            tscbSmpl = new System.Windows.Forms.ToolStripComboBox();
            tscbSmpl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;//禁止编辑
            tscbSmpl.Items.Add(Lang.PS("自动"));
            tscbSmpl.Items.Add(Lang.PS("手动"));
            // The default is set before the handler is attached, so choosing manual at
            // construction does not yet push a mode to the device.
            tscbSmpl.SelectedIndex = 1;
            tscbSmpl.SelectedIndexChanged += new EventHandler(tscbSmpl_SelectedIndexChanged);
            toolStrip1.Items.Add(tscbSmpl);
            tscbSmpl.Text = Lang.PS("进样方式");
        }
        /// <summary>
        /// Decides editability on each click. A row with status Running or Ready and at most one
        /// injection stays editable, but only in the analysis-time column. Any other row that is
        /// not Wait, or that has injections counted, becomes read-only, and the base handler is
        /// skipped. For example, a Running row with InjCurrNum 1 can be edited in the analysis-time
        /// column, but clicking another column locks it. A Wait row with InjCurrNum 0 is unlocked
        /// and handled by the base.
        /// </summary>
        protected override void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no SeqData tag.
            if (e.RowIndex < 0) return;
            // Every data row's Tag must hold a SeqData. Otherwise the status checks below throw.
            var seqData = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
            if ((seqData.Status == (int)SeqData.StatusList.Running || seqData.Status == (int)SeqData.StatusList.Ready) &&
                seqData.InjCurrNum <= 1 && e.ColumnIndex == this.clmAnalyTime.Index)
            {
                //可编辑 
            }
            else if (seqData.Status != (int)SeqData.StatusList.Wait || seqData.InjCurrNum > 0)//不可以编辑
            {
                //不可编辑
                dgvSeq.Rows[e.RowIndex].ReadOnly = true;
                return;
            }
            // Clears a lock left by an earlier click so that a row that is editable again can be
            // edited.
            if (dgvSeq.Rows[e.RowIndex].ReadOnly) dgvSeq.Rows[e.RowIndex].ReadOnly = false;
            base.dgvSeq_CellClick(sender, e);
        }
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            var data = ucData as HSeqUCData;
            // Changing the selection also fires tscbSmpl_SelectedIndexChanged. The explicit push
            // below covers the case where the index is unchanged and no event fires.
            tscbSmpl.SelectedIndex = data.Auto ? 0 : 1;
            (Ctrls[0] as IUCHSeq).Auto = data.Auto;
        }
        public override void ConvertToData()
        {
            // The base conversion runs first, then the mode is added to the same data object.
            base.ConvertToData();
            var data = ucData as HSeqUCData;
            data.Auto = tscbSmpl.SelectedIndex == 0;
        }

        /// <summary>
        /// Only the first controller receives the mode. Automatic is index 0.
        /// </summary>
        private void tscbSmpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            (Ctrls[0] as IUCHSeq).Auto = tscbSmpl.SelectedIndex == 0;
        }


        #region 代码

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。 
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HSeqUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "HSeqUC";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
