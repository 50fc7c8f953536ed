/*
 * Lets the user set a purge flow in ml/min and a time in minutes for a list of pumps. The caller
 * sets Flow, Time and the two enabled flags before showing the dialog, and Load copies them into
 * the text boxes. Ok runs validation, parses both boxes back into Flow and Time, and sets
 * DialogResult.OK, which closes the modal dialog. Flow limits come from each pump, while the time
 * limits are fixed here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public partial class PumpPurgeDlg : Form
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected List<IUCPump> pumps;
        public float Flow { get; set; }
        public float Time { get; set; }
        public bool FlowEnabled { get; set; }
        public bool TimeEnabled { get; set; }

        #region method
        public PumpPurgeDlg()
        {
            InitializeComponent();
        }
        public PumpPurgeDlg(List<IUCPump> pumps)
        {
            InitializeComponent();
            this.pumps = pumps;
            FlowEnabled = true;
            TimeEnabled = true;
            Text = Lang.PS("清洗设置");
            lbFlow.Text = Lang.PS("流速")+"[ml/min]";
            lbTime.Text = Lang.PS("时间")+"[min]";
            btnOk.Text = Lang.PS("确定");
        }

        /// <summary>
        /// Runs after the constructor and after any properties the caller sets, so values set
        /// between construction and showing appear in the boxes.
        /// </summary>
        private void PumpPurgeDlg_Load(object sender, EventArgs e)
        {
            tbFlow.Enabled = FlowEnabled;
            tbTime.Enabled = TimeEnabled;
            tbFlow.Text = Flow.ToString();
            tbTime.Text = Time.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // False when any Validating handler cancels, which leaves the dialog open and Flow
                // and Time unchanged.
                if (ValidateChildren())
                {

                    Flow = float.Parse(tbFlow.Text.Trim());
                    Time = float.Parse(tbTime.Text.Trim());
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tbFlow_Validating(object sender, CancelEventArgs e)
        {
            float flow = 0;
            try
            {
                flow = float.Parse(tbFlow.Text.Trim());
                // A pump rejects the value by throwing, and its message is then shown while Cancel
                // keeps focus on the box. With an empty list, any number passes.
                for (int i = 0; i < pumps.Count; i++)
                    pumps[i].ValidateFlow(flow);
            }
            catch (FormatException )
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbFlow.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }

        private void tbTime_Validating(object sender, CancelEventArgs e)
        {
            float time = 0;
            try
            {
                time = float.Parse(tbTime.Text.Trim());
                // Accepts values above 0 up to and including 10000, so 0 and 10000.5 are rejected
                // and 10000 passes.
                if (time > 10000 || time <= 0)
                    throw new Exception(Lang.PS("时间必须{0}","0-10000 min"));
            }
            catch (FormatException )
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbTime.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }

        #endregion
    }
}
