/*
 * Shows the machine's local and public addresses, lets the user enter a server IP and port, and
 * reports the choice back through DialogResult. ConvertToPage fills the two text boxes from the
 * UdpCom's ServerIEP and enables Connect or Disconnect according to IsOpen. Connect stores the
 * trimmed IP and the parsed port in the IP and Port properties and sets DialogResult to OK, while
 * Disconnect sets No; the caller reads these after the dialog closes. Validating handlers keep
 * focus in a text box until its text matches its pattern.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SelbeRo.Communicate {
    public partial class UdpComDlg : BaseComDlg {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public string IP { get; set; }
        public int Port { get; set; }
        public UdpComDlg() {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the placeholder label text, shows the caller's note and replaces each visible
        /// caption with its SzUtil.Lang.PS form.
        /// </summary>
        public UdpComDlg(UdpCom udpCom, string note)
            : base(udpCom) {
            InitializeComponent();
            lbInfo.Text = "";
            lbLIp.Text = "";
            lbWIp.Text = "";
            lbNote.Text = note;


            this.Text = SzUtil.Lang.PS("通讯设置");

            this.gbIP.Text = SzUtil.Lang.PS("本地IP");
            this.lbWideIp.Text = SzUtil.Lang.PS("广域网");
            this.lbLocalIp.Text = SzUtil.Lang.PS("局域网");
            this.btnCheck.Text = SzUtil.Lang.PS("查询");
            this.btnConn.Text = SzUtil.Lang.PS("连接");
            this.btnDiscon.Text = SzUtil.Lang.PS("断开");
            this.gbServer.Text = SzUtil.Lang.PS("服务端");
            this.lbPort.Text = SzUtil.Lang.PS("端口号");
        }
        /// <summary>
        /// Requires com to be a UdpCom with a non-null ServerIEP. The two Enabled values are
        /// opposites, so only the action that changes the current state is offered.
        /// </summary>
        public override void ConvertToPage() {
            this.tbIp.Text = (this.com as UdpCom).ServerIEP.Address.ToString();
            this.tbPort.Text = (this.com as UdpCom).ServerIEP.Port.ToString();
            this.btnConn.Enabled = !(this.com as UdpCom).IsOpen;
            this.btnDiscon.Enabled = (this.com as UdpCom).IsOpen;
        }

        /// <summary>
        /// Joins the addresses with commas, so A, B and C give "A,B,C", and an empty list leaves
        /// the label blank. Any failure is shown in lbInfo and logged, and labels already filled
        /// keep their text.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e) {
            try {
                lbLIp.Text = "";
                lbWIp.Text = "";
                IPAddress[] addressList = GetServerIP();
                if (addressList.Length>0) {
                    lbLIp.Text = addressList[0].ToString();
                }
                for (int i = 1; i < addressList.Length; i++) {
                    lbLIp.Text = lbLIp.Text + "," + addressList[i].ToString();
                }
                // The web request runs on the UI thread, so the dialog waits until the response
                // arrives.
                lbWIp.Text = GetWIPAddress();
            } catch (Exception ex) {
                lbInfo.Text = ex.Message;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Empty fields throw a localized message. A non-numeric port makes int.Parse throw, and
        /// because IP is assigned first it keeps the new value while Port does not change. On any
        /// error DialogResult is not set, so the dialog stays open.
        /// </summary>
        private void btnConn_Click(object sender, EventArgs e) {
            try {
                string ip = tbIp.Text.Trim();
                string port = tbPort.Text.Trim();
                if (ip == string.Empty || port == string.Empty) throw new Exception(SzUtil.Lang.PS("IP或端口不能为空"));
                IP = ip;
                Port = int.Parse(port);
                this.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                lbInfo.Text = ex.Message;
            }
        }

        /// <summary>
        /// The caller tells a disconnect request apart from a connect request by DialogResult.No.
        /// </summary>
        private void btnDiscon_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.No;
        }
        //获取局域网（本机）地址
        IPAddress[] GetServerIP() {
            // Resolves the machine's own host name, so the list holds whatever addresses DNS
            // reports for it, IPv6 ones included.
            IPHostEntry ieep = Dns.GetHostEntry(Dns.GetHostName());
            return ieep.AddressList;
        }
        //获得广域网地址
        string GetWIPAddress() {
            string WIP = string.Empty;
            string url = "http://iframe.ip138.com/ic.asp";
            Uri uri = new Uri(url);
            System.Net.WebRequest wr = System.Net.WebRequest.Create(uri);
            // Reads the whole response and returns the first run of four dot-separated numbers. If
            // none is found, Match.ToString returns an empty string.
            Stream ns = wr.GetResponse().GetResponseStream();
            StreamReader sr = new StreamReader(ns, Encoding.Default);
            string all = sr.ReadToEnd();
            Match mtch;
            string IPRegex = @"(\d+)\.(\d+)\.(\d+)\.(\d+)";
            mtch = Regex.Match(all, IPRegex, RegexOptions.IgnoreCase);
            return mtch.ToString();
        }

        /// <summary>
        /// Each group accepts 0 to 255. Setting e.Cancel keeps focus in the box, so the user can't
        /// leave the field until the text matches.
        /// </summary>
        private void tbIp_Validating(object sender, CancelEventArgs e) {
            try {
                string ip = tbIp.Text.Trim();
                Regex reg = new Regex(@"(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\b");
                if (!reg.IsMatch(ip)) throw new Exception(SzUtil.Lang.PS("IP格式错误"));
            } catch (Exception ex) {
                e.Cancel =true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the digit count only, not the range, so "8080" and "99999" pass while "-1" and
        /// "123456" fail.
        /// </summary>
        private void tbPort_Validating(object sender, CancelEventArgs e) {
            try {
                string port = tbPort.Text.Trim();
                Regex reg = new Regex(@"^\d{1,5}$");
                if (!reg.IsMatch(port)) throw new Exception(SzUtil.Lang.PS("端口号格式错误"));
            } catch (Exception ex) {
                e.Cancel = true;
                MessageBox.Show(ex.Message);
            }
        }
    }
}
