/*
 * Pump control panel for the LC501, built on PumpUC. Purge opens a dialog for the pumps ticked in
 * the settings grid and starts a purge on each. Gradient rows are checked so that each pump's
 * share of the total flow stays within that pump's flow limit. Errors are logged and shown in a
 * message box instead of being passed up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using SzUtil;
using CyroDor;
using SzIDataService.Service;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;

namespace SzCtrlLC501.Win
{
    public class PumpUC_LC501 : PumpUC
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PumpUC_LC501(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            ucData = new PumpUCData(ctrlService, id);

            clmSvOpe.ReadOnly = true;
        }

        protected override void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                List<IUCPump> ctrls = new List<IUCPump>();
                // Row i of dgvSet is taken to be Ctrls[i].
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        ctrls.Add(Ctrls[i] as IUCPump);
                    }
                }
                PumpPurgeDlg dlg = new PumpPurgeDlg(ctrls);
                dlg.Flow = 10;
                dlg.Time = 5;
                // The flow field shows 10 but is disabled; only the time, 5 min by default, is
                // chosen.
                dlg.FlowEnabled = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < ctrls.Count; i++)
                    {
                        ctrls[i].PurgeStart(dlg.Flow, dlg.Time);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                base.dgvGrad_RowValidating(sender, e);
                // Returns early if base validation already rejected the row.
                if (e.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (dgvGrad.Rows[e.RowIndex].IsNewRow)
                    return;
                float gFlow = (float)dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value;
                // Columns 1 to 4 hold the percentages of up to four pumps, and only visible ones
                // are checked. For example, 60% of 2 ml/min checks 1.2 against that pump's limit.
                for (int i = 0; i < Ctrls.Count && i < 4; i++)
                {
                    if (dgvGrad.Columns[i + 1].Visible)
                    {
                        if (dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value == null)
                            throw new Exception(Lang.PS("比例不能为空"));
                        float gPercent = (float)dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value;
                        (Ctrls[i] as IUCPump).ValidateFlow(gPercent * gFlow / 100f);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, including an empty percentage, cancels validation so the row stays in
                // edit.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, then lets the base
            // release its own.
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
    }
}
