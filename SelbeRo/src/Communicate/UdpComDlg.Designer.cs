namespace SelbeRo.Communicate {
    partial class UdpComDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lbNote = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.gbIP = new System.Windows.Forms.GroupBox();
            this.lbWIp = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lbLIp = new System.Windows.Forms.Label();
            this.lbWideIp = new System.Windows.Forms.Label();
            this.lbLocalIp = new System.Windows.Forms.Label();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.lbIP = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.tbIp = new System.Windows.Forms.TextBox();
            this.btnDiscon = new System.Windows.Forms.Button();
            this.btnConn = new System.Windows.Forms.Button();
            this.gbIP.SuspendLayout();
            this.gbServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNote
            // 
            this.lbNote.AutoSize = true;
            this.lbNote.ForeColor = System.Drawing.Color.Black;
            this.lbNote.Location = new System.Drawing.Point(12, 238);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(29, 12);
            this.lbNote.TabIndex = 17;
            this.lbNote.Text = "Note";
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(12, 9);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(41, 12);
            this.lbInfo.TabIndex = 15;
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
            this.gbIP.TabIndex = 14;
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
            this.gbServer.Controls.Add(this.lbPort);
            this.gbServer.Controls.Add(this.lbIP);
            this.gbServer.Controls.Add(this.tbPort);
            this.gbServer.Controls.Add(this.tbIp);
            this.gbServer.Controls.Add(this.btnDiscon);
            this.gbServer.Controls.Add(this.btnConn);
            this.gbServer.Location = new System.Drawing.Point(5, 142);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(324, 84);
            this.gbServer.TabIndex = 16;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Server";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(7, 54);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(29, 12);
            this.lbPort.TabIndex = 92;
            this.lbPort.Text = "Port";
            // 
            // lbIP
            // 
            this.lbIP.AutoSize = true;
            this.lbIP.Location = new System.Drawing.Point(6, 25);
            this.lbIP.Name = "lbIP";
            this.lbIP.Size = new System.Drawing.Size(17, 12);
            this.lbIP.TabIndex = 91;
            this.lbIP.Text = "IP";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(65, 51);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(61, 21);
            this.tbPort.TabIndex = 90;
            this.tbPort.Validating += new System.ComponentModel.CancelEventHandler(this.tbPort_Validating);
            // 
            // tbIp
            // 
            this.tbIp.Location = new System.Drawing.Point(65, 22);
            this.tbIp.Name = "tbIp";
            this.tbIp.Size = new System.Drawing.Size(116, 21);
            this.tbIp.TabIndex = 89;
            this.tbIp.Validating += new System.ComponentModel.CancelEventHandler(this.tbIp_Validating);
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
            // UdpComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 275);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.gbIP);
            this.Controls.Add(this.gbServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UdpComDlg";
            this.Text = "UdpComDlg";
            this.gbIP.ResumeLayout(false);
            this.gbIP.PerformLayout();
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbNote;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.GroupBox gbIP;
        private System.Windows.Forms.Label lbWIp;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lbLIp;
        private System.Windows.Forms.Label lbWideIp;
        private System.Windows.Forms.Label lbLocalIp;
        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Button btnDiscon;
        private System.Windows.Forms.Button btnConn;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Label lbIP;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.TextBox tbIp;
    }
}
