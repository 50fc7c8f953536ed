/*
 * Pump panel built on PumpUC that adds pulse-reduction, reset and circulation-counter controls,
 * each applied to every pump in Ctrls. Each button handler loops over Ctrls, casts each entry to
 * IUCPump_Brirevex and issues the command. The view buttons pass UpdateCirculateCounter or
 * UpdatePulseReductMode as callbacks, and these rebuild a text box on the UI thread from each
 * pump's current property. Any exception is logged with its stack trace and shown in a message
 * box. Gradient row validation also checks each visible pump's effective flow.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SzCtrlBrirevex.Win
{
    public partial class PumpUC_Brirevex : PumpUC
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PumpUC_Brirevex(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // The order of these items matters: btnReset_Click maps checked index 0, 1 and 2 back
            // to these three codes in this order.
            this.clbReset.Items.Add(Protocol_Brirevex.ConvertToPumpResetCodeStr(Protocol_Brirevex.PumpResetCode.CirculateCountZero));
            this.clbReset.Items.Add(Protocol_Brirevex.ConvertToPumpResetCodeStr(Protocol_Brirevex.PumpResetCode.ClearErrorStatus));
            this.clbReset.Items.Add(Protocol_Brirevex.ConvertToPumpResetCodeStr(Protocol_Brirevex.PumpResetCode.PressZero));
            // N2 shows flows with two decimals, for example 1.5 becomes 1.50.
            this.clmSetFlow.DefaultCellStyle.Format = this.clmSetMin.DefaultCellStyle.Format = this.clmSetMax.DefaultCellStyle.Format = "N2";
            this.clmGradFlow.DefaultCellStyle.Format = "N2";
            // With Off preselected, the Set button sends false unless the user picks On.
            this.rbPulseOff.Checked = true;

            this.btnCirculate.Text = SzUtil.Lang.PS("循环计数");
            this.btnPulseSet.Text = SzUtil.Lang.PS("设置");
            this.btnPulseView.Text = SzUtil.Lang.PS("查看");
            this.btnReset.Text = SzUtil.Lang.PS("重置");

            this.gbPulse.Text = SzUtil.Lang.PS("降低脉冲模式");
            this.gbReset.Text = SzUtil.Lang.PS("重置");
            rbPulseOn.Text = SzUtil.Lang.PS("开");
            rbPulseOff.Text = SzUtil.Lang.PS("关");
            this.clmSvOpe.ReadOnly = true;
        }

        private void btnPulseSet_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception from one pump ends the loop, so later pumps in Ctrls get no
                // command.
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    (Ctrls[i] as IUCPump_Brirevex).SetPulseReductMode(rbPulseOn.Checked);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPulseView_Click(object sender, EventArgs e)
        {
            try
            {
                // Every pump gets the same callback, and each call rewrites the whole box, so the
                // latest reply shows all pumps.
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    (Ctrls[i] as IUCPump_Brirevex).ViewPulseReductMode(UpdatePulseReductMode);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    // For each pump, every checked reset is sent in ascending index order; with
                    // nothing checked, no reset is sent.
                    for (int j = 0; j < clbReset.CheckedIndices.Count; j++)
                    {
                        switch (clbReset.CheckedIndices[j])
                        {
                            case 0:
                                (Ctrls[i] as IUCPump_Brirevex).Reset(Protocol_Brirevex.PumpResetCode.CirculateCountZero);
                                break;
                            case 1:
                                (Ctrls[i] as IUCPump_Brirevex).Reset(Protocol_Brirevex.PumpResetCode.ClearErrorStatus);
                                break;
                            case 2:
                                (Ctrls[i] as IUCPump_Brirevex).Reset(Protocol_Brirevex.PumpResetCode.PressZero);
                                break;
                        }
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

        private void btnCirculate_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    // The counter is requested only when the pump has no port object or its port
                    // is open; pumps with a closed port are skipped without a message.
                    if (((IUCCtrl)(Ctrls[i] as IUCPump_Brirevex)).Com == null || ((IUCCtrl)(Ctrls[i] as IUCPump_Brirevex)).Com.IsOpen)
                    {
                        (Ctrls[i] as IUCPump_Brirevex).ViewCirculateCounter(UpdateCirculateCounter);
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

        private void UpdateCirculateCounter()
        {
            // Control.Invoke runs the delegate on the thread that owns the text box and blocks the
            // caller until it finishes.
            tbCirculate.Invoke((EventHandler)delegate
            {
                tbCirculate.Text = "";
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    // A pump named A with a counter of 120 adds the line "A:120".
                    tbCirculate.Text += Ctrls[i].Name + ":" + (Ctrls[i] as IUCPump_Brirevex).CirculateCounter + "\r\n";
                }
            });
        }

        private void UpdatePulseReductMode()
        {
            tbPulse.Invoke((EventHandler)delegate
            {
                tbPulse.Text = "";
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    // Each line shows the localized On or Off word for that pump's mode.
                    tbPulse.Text += Ctrls[i].Name + ":" + ((Ctrls[i] as IUCPump_Brirevex).PulseReductModeOn ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
                }
            });
        }

        protected override void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Base validation runs first; if it throws, the catch below cancels the row the
                // same way.
                base.dgvGrad_RowValidating(sender, e);
                // The empty new-row placeholder has no values to check.
                if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;
                // Unboxing to float only works if the cell holds a float; any other value throws
                // and cancels the row.
                float gradFlow = (float)dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value;
                // Columns 1 to 4 hold pump i's share, so only the first four pumps are checked and
                // hidden columns are skipped. For example, a share of 80 with a gradient flow of
                // 2.0 validates 80 * 2.0 / 100 = 1.6.
                for (int i = 0; i < Ctrls.Count && i < 4; i++)
                {
                    if (dgvGrad.Columns[i + 1].Visible)
                    {
                        if (dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value == null) throw new Exception(SzUtil.Lang.PS("流速不能为空"));

                        float setFlow = (float)dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value;
                        (Ctrls[i] as IUCPump).ValidateFlow(setFlow * gradFlow / 100);
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the user on the invalid row until it is corrected.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
