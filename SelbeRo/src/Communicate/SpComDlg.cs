/*
 * Lets the user pick the serial port, baud rate and parity for a SpCom connection and hands the
 * choice back through the Port, Baud and Parity properties and the DialogResult. The constructor
 * fills the fixed baud and parity lists and the localized captions. ConvertToPage loads the
 * available ports and the connection's current settings into the controls, and locks them while
 * the port is open. Connect copies the selections into the properties and returns OK. Discon
 * returns No, and the caller decides what to open or close.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace SelbeRo.Communicate
{
    public partial class SpComDlg : BaseComDlg
    {
        protected static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Property
        public int Baud { get; set; }

        public Parity Parity { get; set; }

        public string Port { get; set; }
        #endregion

        #region Create
        public SpComDlg()
        {
            InitializeComponent();
        }

        public SpComDlg(SpCom spCom,string note)
            : base(spCom)
        {
            InitializeComponent();
            lbInfo.Text = "";
            lbNote.Text = note;
            cbBaud.Items.Clear();
            cbBaud.Items.Add(9600);
            cbBaud.Items.Add(19200);
            cbBaud.Items.Add(115200);
            cbParity.Items.Clear();
            cbParity.Items.Add(SzUtil.Lang.PS("无"));
            cbParity.Items.Add(SzUtil.Lang.PS("奇校验"));
            cbParity.Items.Add(SzUtil.Lang.PS("偶校验"));
            Text = SzUtil.Lang.PS("通讯设置");
            lbBaud.Text = SzUtil.Lang.PS("波特率");
            lbParity.Text = SzUtil.Lang.PS("校验位");
            lbPort.Text = SzUtil.Lang.PS("串口号");
            btnDiscon.Text = SzUtil.Lang.PS("断开");
            btnOk.Text = SzUtil.Lang.PS("连接");
        }
        #endregion

        #region Event
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With no port selected nothing is stored and DialogResult stays unset, so the
                // dialog stays open.
                if (cbPort.SelectedIndex >= 0)
                {
                    this.Port = cbPort.SelectedItem as string;
                    // The baud items are boxed ints, so the cast unboxes them; if nothing is
                    // selected the cast of null throws and the catch below reports it.
                    this.Baud = (int)cbBaud.SelectedItem;
                    // Maps by position, matching the order the constructor adds the items: index 1
                    // gives Odd, 2 gives Even, and 0 or -1 gives None.
                    this.Parity = cbParity.SelectedIndex == 1 ? Parity.Odd : (cbParity.SelectedIndex == 2 ? Parity.Even : Parity.None);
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

        private void btnDiscon_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }
        #endregion

        #region Function
        public override void ConvertToPage()
        {
            cbPort.Items.Clear();
            cbPort.Items.AddRange((com as SpCom).GetComList().ToArray());
            // Selecting by value leaves SelectedItem null when the stored port is not in the
            // current list, which the next line turns into the first entry.
            if (cbPort.Items.Count>0)cbPort.SelectedItem = (com as SpCom).Port;
            if (cbPort.SelectedItem == null&&cbPort.Items.Count>0) cbPort.SelectedIndex = 0;
            // Matches by value against the boxed ints; a stored baud such as 38400 finds no item
            // and falls back to index 0, which is 9600.
            cbBaud.SelectedItem = (com as SpCom).Baud;
            if (cbBaud.SelectedItem == null) cbBaud.SelectedIndex = 0;
            cbParity.SelectedIndex = (com as SpCom).Parity == Parity.Odd ? 1 :
                (com as SpCom).Parity == Parity.Even ? 2 : 0;
            // While the port is open only disconnect is offered and the settings cannot be edited.
            btnOk.Enabled = !(com as SpCom).IsOpen;
            btnDiscon.Enabled = (com as SpCom).IsOpen;
            cbBaud.Enabled = cbParity.Enabled =
                cbPort.Enabled = !(com as SpCom).IsOpen;
        }
        #endregion
    }
}
