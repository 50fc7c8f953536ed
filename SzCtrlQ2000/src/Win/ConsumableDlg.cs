/*
 * Shows where the SPE and TIP consumables will start, read from the sampler in Ctrl, and lets the
 * user reset either start hole to 1. Ctrl must be set before the form is shown, because the Load
 * handler and both buttons read it without a null check. Every path ends in UpdateTIPAndSPE, which
 * re-reads both counters from Ctrl and writes them to the labels.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlQ2000.Win
{
    public partial class ConsumableDlg : Form
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IUCASampler_Q2000 Ctrl { get; set; }
        public ConsumableDlg()
        {
            InitializeComponent();

            // These localized texts replace the placeholder captions set in InitializeComponent,
            // so this must run after it.
            this.Text = SzUtil.Lang.PS("耗材设置");
            lbSPE.Text = "SPE" + SzUtil.Lang.PS("开始孔号");
            lbTIP.Text = "TIP" + SzUtil.Lang.PS("开始孔号");
            btnRefreshSPE.Text = btnRefreshTIP.Text = SzUtil.Lang.PS("刷新");
        }

        private void btnRefreshSPE_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the controller first, then reloads both labels from it; if the reset
                // throws, the labels keep their old values and the error is logged and shown.
                this.Ctrl.SetCurrHoleNoSPE(1);
                this.UpdateTIPAndSPE();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnRefreshTIP_Click(object sender, EventArgs e)
        {
            try
            {
                this.Ctrl.SetCurrHoleNoTIP(1);
                this.UpdateTIPAndSPE();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void UpdateTIPAndSPE()
        {
            // Each label reads "current/total"; for example, CurrHoleNoSPE 5 and HoleNumSPE 96
            // give "5/96".
            this.lbHoleNoSPE.Text = Ctrl.CurrHoleNoSPE + "/" + Ctrl.HoleNumSPE;
            this.lbHoleNoTIP.Text = Ctrl.CurrHoleNoTIP + "/" + Ctrl.HoleNumTIP;
        }

        private void ConsumableDlg_Load(object sender, EventArgs e)
        {
            UpdateTIPAndSPE();
        }
    }
}
