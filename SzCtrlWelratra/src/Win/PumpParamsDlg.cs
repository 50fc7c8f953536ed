/*
 * Shows four correction boxes, A-D, and moves them to and from the pump's QPumpParams. The
 * constructor shows the current PumpParams. View asks the pump to read them, with a callback that
 * posts UpdateParams to the UI thread. Set sends a new QPumpParams built from the boxes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzUtil;

namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// 四元泵参数: views and sets the valve correction levels A-D [%].
    /// </summary>
    public class PumpParamsDlg : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IUCPump_Welratra pump;
        /// <summary>
        /// Index 0-3 maps to A-D and to CorrA-CorrD in both directions.
        /// </summary>
        private NumericUpDown[] nudCorrs = new NumericUpDown[4];

        public PumpParamsDlg(IUCPump_Welratra pump)
        {
            this.pump = pump;
            Text = Lang.PS("四元泵参数");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 200);

            string[] names = { "A", "B", "C", "D" };
            for (int i = 0; i < 4; i++)
            {
                // Rows are 33 pixels apart, with the label 3 pixels below its box, which sits at y
                // 20, 53, 86 and 119.
                Controls.Add(new Label { Text = Lang.PS(names[i] + "校正") + "[%]", AutoSize = true, Location = new System.Drawing.Point(20, 23 + i * 33) });
                // Each box allows -100.0 to 100.0 in steps of 0.1.
                nudCorrs[i] = new NumericUpDown { DecimalPlaces = 1, Increment = 0.1M, Minimum = -100, Maximum = 100, Location = new System.Drawing.Point(130, 20 + i * 33), Width = 100 };
                Controls.Add(nudCorrs[i]);
            }
            Button btnView = new Button { Text = Lang.PS("查看"), Location = new System.Drawing.Point(40, 160) };
            Button btnSet = new Button { Text = Lang.PS("设置"), Location = new System.Drawing.Point(140, 160) };
            btnView.Click += btnView_Click;
            btnSet.Click += btnSet_Click;
            Controls.Add(btnView);
            Controls.Add(btnSet);
            UpdateParams();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                pump.ViewPumpParams(UpdateParamsInvoke);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Each decimal box value is converted to float for the matching CorrA-CorrD.
                pump.SetPumpParams(new QPumpParams { CorrA = (float)nudCorrs[0].Value, CorrB = (float)nudCorrs[1].Value,
                    CorrC = (float)nudCorrs[2].Value, CorrD = (float)nudCorrs[3].Value });
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Callback of ViewPumpParams; replies arrive on the port's thread.
        /// </summary>
        private void UpdateParamsInvoke()
        {
            // Drops the reply if the dialog is closed or has no handle, since BeginInvoke needs a
            // live handle.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(UpdateParams));
        }

        private void UpdateParams()
        {
            QPumpParams p = pump.PumpParams;
            float[] corrs = { p.CorrA, p.CorrB, p.CorrC, p.CorrD };
            for (int i = 0; i < 4; i++)
                nudCorrs[i].Value = Math.Max(nudCorrs[i].Minimum, Math.Min(nudCorrs[i].Maximum, (decimal)corrs[i]));
        }
    }
}
