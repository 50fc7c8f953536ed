/*
 * Edits the server endpoint of a SocketClientCom held by the BaseComDlg base as com. The
 * constructor creates the controls, clears the placeholder labels and puts translated captions
 * over the designer ones. ConvertToPage then copies the connection's open flag and server address
 * onto the buttons and text box. Check lists the host's addresses and an address read from a web
 * page, then opens the connection. Connect validates "address:port", hands the endpoint to
 * SetServerIp and ends the dialog with OK, while Disconnect ends it with No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using log4net;
using SzIDataService;
using CyroDor;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// Same dialog as TcpClientComDlg, but it drives a SocketClientCom.
    /// </summary>
    public class SocketClientComDlg : BaseComDlg
    {
        protected static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Parameterless constructor leaves the base without a connection, so ConvertToPage and the
        /// button handlers would fail on a null com.
        /// </summary>
        public SocketClientComDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The connection goes to the base. InitializeComponent must run first, because every later
        /// line writes to controls it creates.
        /// </summary>
        public SocketClientComDlg(SocketClientCom tcpCom, string note)
            : base(tcpCom)
        {
            InitializeComponent();
            lbLIp.Text = "";
            lbWIp.Text = "";

            lbNote.Text = note;
            ConnIp = null;
            //****multi language****
            this.Text = SzUtil.Lang.PS("通讯设置");
            gbIP.Text = SzUtil.Lang.PS("本地IP");
            lbWideIp.Text = SzUtil.Lang.PS("广域网");
            lbLocalIp.Text = SzUtil.Lang.PS("局域网");
            btnCheck.Text = SzUtil.Lang.PS("查询");
            btnConn.Text = SzUtil.Lang.PS("连接");
            btnDiscon.Text = SzUtil.Lang.PS("断开");
            gbServer.Text = SzUtil.Lang.PS("服务器");
        }

        public IPEndPoint ConnIp { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Refreshes the page from the live connection, so Connect and Disconnect are never both
        /// enabled.
        /// </summary>
        public override void ConvertToPage()
        {
            // The as cast gives null when com is not a SocketClientCom, and reading IsOpen then
            // throws; nothing in this method catches it.
            btnConn.Enabled = !(this.com as SocketClientCom).IsOpen;
            btnDiscon.Enabled = (this.com as SocketClientCom).IsOpen;
            // Concatenating with an empty string shows a null ServerIp as blank text instead of
            // throwing.
            tbServer.Text = "" + (this.com as SocketClientCom).ServerIp;
        }

        /// <summary>
        /// Fills in the local addresses and the public address, then opens the connection; any
        /// failure is shown and logged and leaves the labels partly filled.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so a failure below never leaves values from an earlier Check on
                // screen.
                lbLIp.Text = "";
                lbWIp.Text = "";
                IPAddress[] addrs = GetServerIP();
                // Addresses are joined with commas; with none the label stays empty.
                if (addrs.Length > 0) lbLIp.Text = "" + addrs[0].ToString();
                for (int i = 1; i < addrs.Length; i++)
                {
                    lbLIp.Text += "," + addrs[i].ToString();
                }
                // The page is fetched synchronously inside the click handler, so the dialog waits
                // for the response, and a failure here skips Open.
                lbWIp.Text = GetWIPAddress();

                (this.com as SocketClientCom).Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void btnConn_Click(object sender, EventArgs e)
        {
            try
            {
                // Expects "a.b.c.d:port"; without a colon, iport[1] throws and lands in the catch
                // below.
                string[] iport = tbServer.Text.Split(':');
                // Each octet must be 0 to 255 with no leading zeros.
                bool ipright = Regex.IsMatch(iport[0], @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
                int port = 0;
                // Port range is checked only by the IPEndPoint constructor, which throws outside 0
                // to 65535.
                bool pkright = int.TryParse(iport[1], out port);
                if (!ipright || !pkright)
                    throw new Exception(SzUtil.Lang.PS("格式错误"));
                (this.com as SocketClientCom).SetServerIp(new IPEndPoint(IPAddress.Parse(iport[0]), port));
                // Setting DialogResult closes the modal dialog, and only after SetServerIp
                // succeeds.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The dialog stays open with the entered text, because DialogResult is set only on
                // success.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only ends the dialog and leaves the connection untouched; any closing of it is left to
        /// the caller.
        /// </summary>
        private void btnDiscon_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private IPAddress[] GetServerIP()
        {
            // The list comes from resolving the machine's own host name, in resolver order, and
            // can hold IPv6 as well as IPv4 entries.
            IPHostEntry ipHost = Dns.GetHostEntry(Dns.GetHostName());
            return ipHost.AddressList;
        }

        /// <summary>
        /// Returns the first dotted four-number group in the fetched page, or an empty string when
        /// none is found.
        /// </summary>
        private string GetWIPAddress()
        {
            string showip = string.Empty;
            Uri url = new System.Uri("http://iframe.ip138.com/ic.asp");
            WebRequest wr = WebRequest.Create(url);
            Stream s = wr.GetResponse().GetResponseStream();
            StreamReader sr = new StreamReader(s, System.Text.Encoding.Default);
            string all = sr.ReadToEnd();

            string strip = "(\\d+)\\.(\\d+)\\.(\\d+)\\.(\\d+)";
            Match match;

            match = Regex.Match(all, strip, RegexOptions.IgnoreCase);
            // Match.ToString returns the matched text, which is an empty string when nothing
            // matched.
            showip = match.ToString();
            return showip;
        }

        #region 释放资源

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbIP = new System.Windows.Forms.GroupBox();
            this.lbWIp = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lbLIp = new System.Windows.Forms.Label();
            this.lbWideIp = new System.Windows.Forms.Label();
            this.lbLocalIp = new System.Windows.Forms.Label();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.btnDiscon = new System.Windows.Forms.Button();
            this.btnConn = new System.Windows.Forms.Button();
            this.lbNote = new System.Windows.Forms.Label();
            this.gbIP.SuspendLayout();
            this.gbServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // llbShowComListener
            // 
            this.llbShowComListener.Location = new System.Drawing.Point(228, 214);
            // 
            // gbIP
            // 
            this.gbIP.Controls.Add(this.lbWIp);
            this.gbIP.Controls.Add(this.btnCheck);
            this.gbIP.Controls.Add(this.lbLIp);
            this.gbIP.Controls.Add(this.lbWideIp);
            this.gbIP.Controls.Add(this.lbLocalIp);
            this.gbIP.Location = new System.Drawing.Point(7, 12);
            this.gbIP.Name = "gbIP";
            this.gbIP.Size = new System.Drawing.Size(324, 100);
            this.gbIP.TabIndex = 10;
            this.gbIP.TabStop = false;
            this.gbIP.Text = "IPAddress";
            // 
            // lbWIp
            // 
            this.lbWIp.AutoSize = true;
            this.lbWIp.Location = new System.Drawing.Point(63, 60);
            this.lbWIp.Name = "lbWIp";
            this.lbWIp.Size = new System.Drawing.Size(41, 12);
            this.lbWIp.TabIndex = 3;
            this.lbWIp.Text = "label2";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(253, 55);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(63, 23);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Text = "Check";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lbLIp
            // 
            this.lbLIp.AutoSize = true;
            this.lbLIp.Location = new System.Drawing.Point(63, 21);
            this.lbLIp.Name = "lbLIp";
            this.lbLIp.Size = new System.Drawing.Size(41, 12);
            this.lbLIp.TabIndex = 2;
            this.lbLIp.Text = "label1";
            // 
            // lbWideIp
            // 
            this.lbWideIp.AutoSize = true;
            this.lbWideIp.Location = new System.Drawing.Point(7, 60);
            this.lbWideIp.Name = "lbWideIp";
            this.lbWideIp.Size = new System.Drawing.Size(41, 12);
            this.lbWideIp.TabIndex = 1;
            this.lbWideIp.Text = "WideIp";
            // 
            // lbLocalIp
            // 
            this.lbLocalIp.AutoSize = true;
            this.lbLocalIp.Location = new System.Drawing.Point(7, 21);
            this.lbLocalIp.Name = "lbLocalIp";
            this.lbLocalIp.Size = new System.Drawing.Size(47, 12);
            this.lbLocalIp.TabIndex = 0;
            this.lbLocalIp.Text = "LocalIp";
            // 
            // gbServer
            // 
            this.gbServer.Controls.Add(this.tbServer);
            this.gbServer.Controls.Add(this.btnDiscon);
            this.gbServer.Controls.Add(this.btnConn);
            this.gbServer.Location = new System.Drawing.Point(7, 118);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(324, 84);
            this.gbServer.TabIndex = 12;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Server";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(9, 22);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(189, 21);
            this.tbServer.TabIndex = 89;
            // 
            // btnDiscon
            // 
            this.btnDiscon.Location = new System.Drawing.Point(255, 49);
            this.btnDiscon.Name = "btnDiscon";
            this.btnDiscon.Size = new System.Drawing.Size(62, 23);
            this.btnDiscon.TabIndex = 88;
            this.btnDiscon.Text = "Discon";
            this.btnDiscon.UseVisualStyleBackColor = true;
            this.btnDiscon.Click += new System.EventHandler(this.btnDiscon_Click);
            // 
            // btnConn
            // 
            this.btnConn.Location = new System.Drawing.Point(255, 20);
            this.btnConn.Name = "btnConn";
            this.btnConn.Size = new System.Drawing.Size(61, 23);
            this.btnConn.TabIndex = 87;
            this.btnConn.Text = "Connect";
            this.btnConn.UseVisualStyleBackColor = true;
            this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
            // 
            // lbNote
            // 
            this.lbNote.AutoSize = true;
            this.lbNote.ForeColor = System.Drawing.Color.Black;
            this.lbNote.Location = new System.Drawing.Point(14, 214);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(29, 12);
            this.lbNote.TabIndex = 13;
            this.lbNote.Text = "Note";
            // 
            // SocketClientComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 247);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.gbIP);
            this.Controls.Add(this.gbServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SocketClientComDlg";
            this.Text = "TcpClientComDlg";
            this.Controls.SetChildIndex(this.gbServer, 0);
            this.Controls.SetChildIndex(this.gbIP, 0);
            this.Controls.SetChildIndex(this.llbShowComListener, 0);
            this.Controls.SetChildIndex(this.lbNote, 0);
            this.gbIP.ResumeLayout(false);
            this.gbIP.PerformLayout();
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbIP;
        private System.Windows.Forms.Label lbWIp;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lbLIp;
        private System.Windows.Forms.Label lbWideIp;
        private System.Windows.Forms.Label lbLocalIp;
        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Label lbNote;
        private System.Windows.Forms.Button btnDiscon;
        private System.Windows.Forms.Button btnConn;
        private System.Windows.Forms.TextBox tbServer;

        #endregion
    }
}
