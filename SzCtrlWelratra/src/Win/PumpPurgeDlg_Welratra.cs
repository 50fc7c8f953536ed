/*
 * Builds a fixed-size modal form in code with three labelled inputs (purge time, valve A-D, purge
 * pressure limit) and an OK button, all seeded from the constructor's defaults. Time, Valve and
 * MaxPress keep those defaults until OK passes validation, so a caller reads them only after
 * ShowDialog returns OK, as PumpPbUC_Welratra does. Validation parses both texts, checks the time
 * range and has each pump in the list check the pressure, and any failure leaves the form open
 * with a message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SelbeRo.CtrlUC;
using SzUtil;

namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// 四元泵清洗设置: purge time, purge valve (A-D) and the purge pressure limit.
    /// </summary>
    public class PumpPurgeDlg_Welratra : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private List<IUCPump> pumps;
        private TextBox tbTime;
        private ComboBox cbValve;
        private TextBox tbMaxPress;
        private Button btnOk;

        public float Time { get; set; }
        /// <summary>Valve 0..3 = A..D.</summary>
        public int Valve { get; set; }
        public float MaxPress { get; set; }

        public PumpPurgeDlg_Welratra(List<IUCPump> pumps, float defTime, int defValve, float defMaxPress)
        {
            this.pumps = pumps;
            Time = defTime;
            Valve = defValve;
            MaxPress = defMaxPress;

            Text = Lang.PS("清洗设置");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(292, 170);

            // defTime.ToString() and the later float.Parse both use the current culture, so the
            // default text parses back to the same value.
            tbTime = new TextBox { Text = defTime.ToString() };
            cbValve = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cbValve.Items.AddRange(new object[] { "A", "B", "C", "D" });
            // defValve must be 0..3, because ComboBox throws ArgumentOutOfRangeException for any
            // other index here, before the form is shown.
            cbValve.SelectedIndex = defValve;
            tbMaxPress = new TextBox { Text = defMaxPress.ToString() };
            AddRow(0, Lang.PS("时间") + "[min]", tbTime);
            AddRow(1, Lang.PS("清洗阀"), cbValve);
            AddRow(2, Lang.PS("最大清洗压力") + "[bar]", tbMaxPress);

            btnOk = new Button { Text = Lang.PS("确定"), Location = new System.Drawing.Point(108, 130) };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            // With AcceptButton set, Enter runs btnOk_Click; the button has no DialogResult of its
            // own, so the form closes only when that handler sets one.
            AcceptButton = btnOk;
        }

        /// <summary>
        /// Row n puts its label at y = 23 + 33n and its control 3 pixels higher at x 150, so rows
        /// 0, 1 and 2 put their controls at y 20, 53 and 86, above the OK button at y 130.
        /// </summary>
        private void AddRow(int row, string text, Control c)
        {
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new System.Drawing.Point(20, 23 + row * 33) });
            c.Location = new System.Drawing.Point(150, 20 + row * 33);
            c.Width = 110;
            Controls.Add(c);
        }

        /// <summary>
        /// Time must be 0-10000 min and every selected pump must accept the purge pressure; the
        /// properties and OK are set only when all pass.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                float time = float.Parse(tbTime.Text.Trim());
                // Zero and negative times fail and 10000 passes; for example, 0.5 is accepted but
                // 10000.1 is not.
                if (time > 10000 || time <= 0)
                    throw new Exception(Lang.PS("时间必须{0}", "0-10000 min"));
                float maxPress = float.Parse(tbMaxPress.Text.Trim());
                // This runs before any property changes, so an exception from any one pump leaves
                // all three properties at their previous values.
                foreach (IUCPump pump in pumps)
                    (pump as IUCPump_Welratra).ValidPurgeMaxPress(maxPress);
                Time = time;
                Valve = cbValve.SelectedIndex;
                MaxPress = maxPress;
                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                DialogResult = DialogResult.OK;
            }
            catch (FormatException)
            {
                // Both texts are shown because either float.Parse may have failed.
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbTime.Text + " " + tbMaxPress.Text));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
