/*
 * Lists the USB products known to a UsbCom and lets the user pick one to connect to, or ask to
 * disconnect. A scan starts UsbCom.scanUsbs on a new thread, disables the controls and starts a
 * one-second timer. The timer's tick copies Products into the combo box, selects the first entry,
 * re-enables the controls only when the connection is closed, and then stops itself. Load runs a
 * scan at once, and Connect puts the selected text in CurrProduct with DialogResult OK.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace SelbeRo.Communicate {
    public partial class UsbComDlg : BaseComDlg {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public string CurrProduct{get;set;}
        public UsbComDlg() {
            InitializeComponent();
        }
        public UsbComDlg(UsbCom usbCom,string note):base(usbCom) {
            InitializeComponent();
            this.Text = SzUtil.Lang.PS("设置USB");
            // A Windows Forms timer ticks on the UI thread, so scanTmr_Tick can update the
            // controls directly.
            scanTmr = new Timer();
            scanTmr.Interval = 1000;
            scanTmr.Tick += new EventHandler(scanTmr_Tick);
            this.lbInfo.Text = "";
            lbNote.Text = note;

            this.Text = SzUtil.Lang.PS("通讯设置");
            this.btnDiscon.Text = SzUtil.Lang.PS("断开");
            this.btnOk.Text = SzUtil.Lang.PS("连接");
            this.btnScan.Text = SzUtil.Lang.PS("扫描");
        }

        private void UsbComDlg_Load(object sender, EventArgs e) {
                btnScan_Click(null, null);
        }
        private void scanTmr_Tick(object sender, EventArgs e) {
            cbUsbs.Items.Clear();
            for (int i = 0; i < (com as UsbCom).Products.Count; i++) {
                cbUsbs.Items.Add((com as UsbCom).Products[i]);
            }
            if (cbUsbs.Items.Count > 0) cbUsbs.SelectedIndex = 0;
            // While the connection is open, the combo box, Connect and Scan stay disabled, leaving
            // only Disconnect usable.
            cbUsbs.Enabled = btnOk.Enabled = btnScan.Enabled = !(com as UsbCom).IsOpen;
            // Stopping the timer here makes each scan produce a single tick.
            scanTmr.Enabled = false;
        }

        /// <summary>
        /// With no selection or empty text, DialogResult stays unset, and Close then ends a modal
        /// dialog with Cancel.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            try {
                if (cbUsbs.SelectedItem != null
                    && !cbUsbs.SelectedItem.ToString().Equals(string.Empty)) {
                    CurrProduct = cbUsbs.SelectedItem.ToString();
                    this.DialogResult = DialogResult.OK;
                }
                this.Close();
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDiscon_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.No;
        }

        private void btnScan_Click(object sender, EventArgs e) {
            // scanUsbs runs on its own thread while the UI stays responsive, and the timer later
            // reads the Products it fills.
            System.Threading.Thread th_search = new System.Threading.Thread((com as UsbCom).scanUsbs);
            th_search.Start();
            lbInfo.Text = SzUtil.Lang.PS("正在扫描可连接的usb");
            cbUsbs.Items.Clear();
            cbUsbs.Enabled = false;
            btnOk.Enabled = false;
            btnScan.Enabled = false;
            scanTmr.Enabled = true;
        }
    }
}
