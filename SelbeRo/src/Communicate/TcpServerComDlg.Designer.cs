namespace SelbeRo.Communicate
{
    partial class TcpServerComDlg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.GroupBox gbIP;
        private System.Windows.Forms.Label lbWIp;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lbLIp;
        private System.Windows.Forms.Label lbWideIp;
        private System.Windows.Forms.Label lbLocalIp;
        private System.Windows.Forms.GroupBox gbClient;
        private System.Windows.Forms.ComboBox cbClient;
        private System.Windows.Forms.Timer clientTmr;
        private System.Windows.Forms.Label lbNote;
        private System.Windows.Forms.Button btnDiscon;
        private System.Windows.Forms.Button btnConn;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.components = new System.ComponentModel.Container();
            this.lbInfo = new System.Windows.Forms.Label();
            this.gbIP = new System.Windows.Forms.GroupBox();
            this.lbWIp = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lbLIp = new System.Windows.Forms.Label();
            this.lbWideIp = new System.Windows.Forms.Label();
            this.lbLocalIp = new System.Windows.Forms.Label();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.btnDiscon = new System.Windows.Forms.Button();
            this.cbClient = new System.Windows.Forms.ComboBox();
            this.btnConn = new System.Windows.Forms.Button();
            this.clientTmr = new System.Windows.Forms.Timer(this.components);
            this.lbNote = new System.Windows.Forms.Label();
            this.gbIP.SuspendLayout();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // llbShowComListener
            // 
            this.llbShowComListener.Location = new System.Drawing.Point(205, 238);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(12, 9);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(41, 12);
            this.lbInfo.TabIndex = 11;
            this.lbInfo.Text = "label1";
            // 
            // gbIP
            // 
            this.gbIP.Controls.Add(this.lbWIp);
            this.gbIP.Controls.Add(this.btnCheck);
            this.gbIP.Controls.Add(this.lbLIp);
            this.gbIP.Controls.Add(this.lbWideIp);
            this.gbIP.Controls.Add(this.lbLocalIp);
            this.gbIP.Location = new System.Drawing.Point(5, 36);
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
            // gbClient
            // 
            this.gbClient.Controls.Add(this.btnDiscon);
            this.gbClient.Controls.Add(this.cbClient);
            this.gbClient.Controls.Add(this.btnConn);
            this.gbClient.Location = new System.Drawing.Point(5, 142);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(324, 84);
            this.gbClient.TabIndex = 12;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "Client";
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
            // cbClient
            // 
            this.cbClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClient.FormattingEnabled = true;
            this.cbClient.Location = new System.Drawing.Point(9, 20);
            this.cbClient.Name = "cbClient";
            this.cbClient.Size = new System.Drawing.Size(151, 20);
            this.cbClient.TabIndex = 8;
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
            // clientTmr
            // 
            this.clientTmr.Interval = 2000;
            this.clientTmr.Tick += new System.EventHandler(this.clientTmr_Tick);
            // 
            // lbNote
            // 
            this.lbNote.AutoSize = true;
            this.lbNote.ForeColor = System.Drawing.Color.Black;
            this.lbNote.Location = new System.Drawing.Point(12, 238);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(29, 12);
            this.lbNote.TabIndex = 13;
            this.lbNote.Text = "Note";
            // 
            // TcpServerComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 273);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.gbIP);
            this.Controls.Add(this.gbClient);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TcpServerComDlg";
            this.Text = "TcpComDlg";
            this.Controls.SetChildIndex(this.gbClient, 0);
            this.Controls.SetChildIndex(this.gbIP, 0);
            this.Controls.SetChildIndex(this.lbInfo, 0);
            this.Controls.SetChildIndex(this.llbShowComListener, 0);
            this.Controls.SetChildIndex(this.lbNote, 0);
            this.gbIP.ResumeLayout(false);
            this.gbIP.PerformLayout();
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
