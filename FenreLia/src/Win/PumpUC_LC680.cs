/*
 * Adds leak-sensor, pressure-zeroing and flow-compensation controls to the generic pump panel, for
 * pumps that implement IUCPump_LC680. Each action gathers the pumps whose row in dgvSet is
 * checked, pairing row i with Ctrls[i], and sends the same command to each one. ConvertToPage and
 * ConvertToData move the leak flag and the compensation value between the widgets and the
 * PumpUCData_LC680 object made in the constructor. Sample reads that stored leak flag again when
 * sampling starts. Handlers log any exception and show it in a message box instead of passing it
 * on.
 */
using log4net;
using Dalvanix;
using Dalvanix.Ctrl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using SzUtil;
using SelbeRo;
using SelbeRo.UserCtrls;
using SelbeRo.Ctrl;
using FenreLia.Data;
using SzIDataService;
using SelbeRo.CtrlUC;

namespace FenreLia.Win
{
    public partial class PumpUC_LC680 : PumpUC
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The constructor replaces ucData with the LC680 data object, so the casts in
        /// ConvertToPage, ConvertToData and Sample can reach its leak and compensation fields.
        /// </summary>
        public PumpUC_LC680(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucData = new PumpUCData_LC680(ctrlService, id);

            // The unit list is PumpUC's own (plain text items).

            btnFlowComp.Text = SzUtil.Lang.PS("流量补偿");
            btnLeak.Text = SzUtil.Lang.PS("开");
            btnPressZero.Text = SzUtil.Lang.PS("压力清零");
            cbLeak.Text = SzUtil.Lang.PS("漏液传感器");
        }

        public override void Sample(bool start)
        {
            base.Sample(start);

            // This runs only when sampling starts. Each checked pump is first pressure-zeroed and
            // then given the leak flag stored in ucData, not the live checkbox state. Stopping
            // does nothing beyond the base call.
            if(start)
            {
                PumpUCData_LC680 data = ucData as PumpUCData_LC680;

                List<IUCPump_LC680> pumps = new List<IUCPump_LC680>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump_LC680);
                    }
                }
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].PumpPressZero();
                    pumps[i].PumpLeak(data.PumpLeakOn);
                }
            }
        }

        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            // The designer hides btnFlowComp, but its Enabled state still follows canCtrl along
            // with the other command buttons.
            btnLeak.Enabled = btnPressZero.Enabled = btnFlowComp.Enabled = canCtrl;
        }

        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            PumpUCData_LC680 data = ucData as PumpUCData_LC680;

            cbLeak.Checked = data.PumpLeakOn;
            btnLeak.Text = data.PumpLeakOn ? SzUtil.Lang.PS("开"): SzUtil.Lang.PS("关");
            // The float is turned into a decimal through its string form, so 0.125f becomes
            // "0.125" and then 0.125m. A value outside the box's Minimum..Maximum range makes the
            // Value setter throw.
            nudFlowComp.Value = decimal.Parse("" + data.PumpFlowComp);
        }
        public override void ConvertToData()
        {
            base.ConvertToData();
            PumpUCData_LC680 data = ucData as PumpUCData_LC680;

            // The reverse conversion also goes through the decimal's string form before it is
            // stored back into the data object.
            data.PumpFlowComp = float.Parse("" + nudFlowComp.Value);
            data.PumpLeakOn = cbLeak.Checked;
        }

        /// <summary>
        /// Opens PumpPurgeDlg for the checked pumps, preset to a flow of 9 and a time of 5. Purging
        /// starts only on OK, and every selected pump receives the flow and time the dialog holds
        /// when it closes.
        /// </summary>
        protected override void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);

                List<IUCPump> pumps = new List<IUCPump>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump);
                    }
                }

                PumpPurgeDlg dlg = new PumpPurgeDlg(pumps);
                dlg.Flow = 9;
                dlg.Time = 5;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < pumps.Count; i++)
                    {
                        pumps[i].PurgeStart(dlg.Flow, dlg.Time);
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

        /// <summary>
        /// Base validation runs first; if it cancels, the row stays cancelled. Next, each pump's
        /// share of the row's total flow is checked. Column i+1 holds pump i's percentage, so a
        /// flow of 2.0 and 30 in pump 0's column validates 30 * 2.0 / 100 = 0.6 against pump 0.
        /// Hidden columns are skipped. An empty visible cell or an exception from ValidateFlow
        /// cancels the row and shows the message.
        /// </summary>
        protected override void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                base.dgvGrad_RowValidating(sender, e);
                if (e.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // The new-row placeholder has no values yet, so nothing is checked for it.
                if (dgvGrad.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                // Cells are cast straight to float, so they must already hold float values and not
                // text.
                float flow = (float)dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value;
                // The loop stops at the smaller of Ctrls.Count and pumpNum.
                for (int i = 0; i < Ctrls.Count && i < pumpNum; i++)
                {
                    if (dgvGrad.Columns[i + 1].Visible)
                    {
                        if (dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value == null)
                        {
                            throw new Exception(SzUtil.Lang.PS("比例不能为空"));
                        }

                        float f = (float)dgvGrad.Rows[e.RowIndex].Cells[i+1].Value;
                        (Ctrls[i] as IUCPump).ValidateFlow(f * flow / 100f);
                    }
                }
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
        /// This handler only relabels btnLeak to match the box. No command reaches the pumps until
        /// btnLeak is clicked.
        /// </summary>
        private void cbLeak_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnLeak.Text = cbLeak.Checked ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the checkbox's current state, not the flag stored in ucData, to each checked pump.
        /// </summary>
        private void btnLeak_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                bool leakon = cbLeak.Checked;

                List<IUCPump_LC680> pumps = new List<IUCPump_LC680>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump_LC680);
                    }
                }
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].PumpLeak(leakon);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Pressure is zeroed at once on each checked pump.
        /// </summary>
        private void btnPressZero_Click(object sender, EventArgs e)
        {
            try
            {
                List<IUCPump_LC680> pumps = new List<IUCPump_LC680>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump_LC680);
                    }
                }
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].PumpPressZero();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the spin box's current value to each checked pump as flow compensation.
        /// </summary>
        private void btnFlowComp_Click(object sender, EventArgs e)
        {
            try
            {
                float comp = float.Parse("" + nudFlowComp.Value);

                List<IUCPump_LC680> pumps = new List<IUCPump_LC680>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump_LC680);
                    }
                }
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].PumpFlowComp(comp);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each checked pump is asked to validate the new value. If any check throws, e.Cancel is
        /// set, which keeps focus in the box until an accepted value is entered.
        /// </summary>
        private void nudFlowComp_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                float comp = float.Parse("" + nudFlowComp.Value);

                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        (Ctrls[i] as IUCPump_LC680).ValidFlowComp(comp);
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
