/*
 * Lets the user run a TcpServerCom and pick which connected client to talk to. Check shows this
 * host's addresses and the public address, then opens the server. While the server is not open,
 * ConvertToPage starts clientTmr, which polls the server's Clients list until at least one appears
 * and then enables the client list and Connect. Connect stores the chosen endpoint in ConnIp and
 * returns OK. Discon returns No, and the caller acts on it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SelbeRo.Communicate
{
    public partial class TcpServerComDlg : BaseComDlg
    {
        protected static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Property
        /// <summary>
        /// 连接IP
        /// </summary>
        public IPEndPoint ConnIp { get; set; }
        #endregion

        #region Create
        public TcpServerComDlg()
        {
            InitializeComponent();
        }

        public TcpServerComDlg(TcpServerCom tcpCom,string note)
            : base(tcpCom)
        {
            InitializeComponent();
            lbLIp.Text = "";
            lbWIp.Text="";
            lbInfo.Text = "";
            lbNote.Text = note;
            // Null means no client has been chosen yet; only btnConn_Click sets it.
            ConnIp = null;
            Text = SzUtil.Lang.PS("通讯设置");
            gbIP.Text = SzUtil.Lang.PS("本地IP");
            lbWideIp.Text = SzUtil.Lang.PS("广域网");
            lbLocalIp.Text = SzUtil.Lang.PS("局域网");
            btnCheck.Text = SzUtil.Lang.PS("查询");
            btnConn.Text = SzUtil.Lang.PS("连接");
            gbClient.Text = SzUtil.Lang.PS("客户端");
            btnDiscon.Text = SzUtil.Lang.PS("断开");
        }
        #endregion

        #region Function
        public override void ConvertToPage()
        {
            // A closed server needs polling for clients, while an open one already has a connected
            // endpoint, so the list shows only that endpoint.
            if (!(com as TcpServerCom).IsOpen)
                clientTmr.Enabled = true;
            else
            {
                cbClient.Items.Clear();
                cbClient.Items.Add((com as TcpServerCom).ConnIp);
                cbClient.SelectedIndex = 0;
            }
            // Both stay disabled until clientTmr_Tick finds at least one client, so an open
            // server's entry can't be re-chosen here.
            cbClient.Enabled
                = btnConn.Enabled = false;
            btnDiscon.Enabled = (com as TcpServerCom).IsOpen;
        }
        #endregion

        #region Event
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                lbLIp.Text = "";
                lbWIp.Text = "";
                // Addresses are joined with commas, e.g. two addresses a and b show as "a,b"; an
                // empty list leaves the label blank.
                var ips =
                    GetServerIP();
                if (ips.Length > 0)
                    lbLIp.Text = ips[0].ToString();
                for (int i = 1; i < ips.Length; i++)
                    lbLIp.Text += "," + ips[i].ToString();
                // Open runs only after the public lookup returns, so a failed web request leaves
                // the server unopened and shows the error in lbInfo.
                lbWIp.Text = GetWIPAddress();
                (com as TcpServerCom).Open();
            }
            catch (Exception ex)
            {
                lbInfo.Text = ex.Message;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void btnConn_Click(object sender, EventArgs e)
        {
            try
            {
                // The as-cast yields null when nothing is selected, and the throw reuses the catch
                // below to show the message while the dialog stays open.
                IPEndPoint ip = cbClient.SelectedItem as IPEndPoint;
                if (ip == null) throw new Exception(SzUtil.Lang.PS("请选择一个客户端IP"));
                ConnIp = ip;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error (ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDiscon_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private System.Net.IPAddress[] GetServerIP()
        {
            // The list comes from resolving this host's own name and may mix IPv4 and IPv6
            // addresses.
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            return hostEntry.AddressList;
        }

        private string GetWIPAddress()
        {
            // Downloads a page from a public web service, reads the whole body with the system
            // default encoding, and returns the first run of four dot-separated digit groups. If
            // nothing matches, the failed Match gives an empty string. The groups are not checked
            // against the 0 to 255 range.
            string WIP = string.Empty;
            //从网站上获取信息
            string url = "http://iframe.ip138.com/ic.asp";
            Uri uri = new Uri(url);
            WebRequest webreq = WebRequest.Create(uri);
            Stream s = webreq.GetResponse().GetResponseStream();
            StreamReader sr = new StreamReader(s, System.Text.Encoding.Default);
            string all = sr.ReadToEnd(); //读取网站的数据

            Match m;
            string p = @"(\d+)\.(\d+)\.(\d+)\.(\d+)";  //匹配IP地址的正则表达式
            m = Regex.Match(all, p, RegexOptions.IgnoreCase);

            return m.ToString();
        }
        #endregion

        private void clientTmr_Tick(object sender, EventArgs e)
        {
            try
            {
                // The list is rebuilt on every tick, so it always mirrors the current Clients
                // list.
                cbClient.Items.Clear();
                if ((com as TcpServerCom).Clients.Count > 0)
                {
                    cbClient.Items.AddRange((com as TcpServerCom).Clients.ToArray());
                    // Polling stops at the first non-empty result, so clients that connect later
                    // appear only when the timer is started again.
                    clientTmr.Enabled = false;
                    cbClient.Enabled=btnConn.Enabled = true;
                    lbInfo.Text = SzUtil.Lang.PS("查询到{0}个客户端IP",(com as TcpServerCom).Clients.Count);
                }
                else
                {
                    lbInfo.Text = SzUtil.Lang.PS("正在扫描可连接的客户端IP");
                }
                // Reselects the previously chosen endpoint if it is still listed; otherwise the
                // first client is selected.
                if ((com as TcpServerCom).ConnIp != null)
                    cbClient.SelectedItem = (com as TcpServerCom).ConnIp;
                else if ((com as TcpServerCom).Clients.Count > 0)
                    cbClient.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Errors are only logged, and if the timer was still enabled it keeps polling.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
    }
}
