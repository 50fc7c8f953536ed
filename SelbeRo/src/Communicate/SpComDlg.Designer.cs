namespace SelbeRo.Communicate
{
    partial class SpComDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnDiscon;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Label lbBaud;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbNote;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDiscon = new System.Windows.Forms.Button();
            this.lbParity = new System.Windows.Forms.Label();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.lbBaud = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // llbShowComListener
            // 
            this.llbShowComListener.Location = new System.Drawing.Point(197, 246);
            // 
            // btnDiscon
            // 
            this.btnDiscon.Location = new System.Drawing.Point(169, 204);
            this.btnDiscon.Name = "btnDiscon";
            this.btnDiscon.Size = new System.Drawing.Size(62, 23);
            this.btnDiscon.TabIndex = 86;
            this.btnDiscon.Text = "Discon";
            this.btnDiscon.UseVisualStyleBackColor = true;
            this.btnDiscon.Click += new System.EventHandler(this.btnDiscon_Click);
            // 
            // lbParity
            // 
            this.lbParity.AutoSize = true;
            this.lbParity.Location = new System.Drawing.Point(52, 111);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(41, 12);
            this.lbParity.TabIndex = 85;
            this.lbParity.Text = "Parity";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.FormattingEnabled = true;
            this.cbParity.Location = new System.Drawing.Point(142, 108);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(89, 20);
            this.cbParity.TabIndex = 83;
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Location = new System.Drawing.Point(142, 73);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(89, 20);
            this.cbBaud.TabIndex = 84;
            // 
            // lbBaud
            // 
            this.lbBaud.AutoSize = true;
            this.lbBaud.Location = new System.Drawing.Point(52, 73);
            this.lbBaud.Name = "lbBaud";
            this.lbBaud.Size = new System.Drawing.Size(29, 12);
            this.lbBaud.TabIndex = 82;
            this.lbBaud.Text = "Baud";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(52, 42);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(29, 12);
            this.lbPort.TabIndex = 81;
            this.lbPort.Text = "Port";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(54, 204);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(61, 23);
            this.btnOk.TabIndex = 80;
            this.btnOk.Text = "Connect";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(142, 39);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(89, 20);
            this.cbPort.TabIndex = 79;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(52, 9);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(41, 12);
            this.lbInfo.TabIndex = 78;
            this.lbInfo.Text = "label1";
            // 
            // lbNote
            // 
            this.lbNote.Location = new System.Drawing.Point(52, 131);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(179, 70);
            this.lbNote.TabIndex = 87;
            this.lbNote.Text = "Note";
            // 
            // SpComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 267);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.btnDiscon);
            this.Controls.Add(this.cbParity);
            this.Controls.Add(this.cbBaud);
            this.Controls.Add(this.lbBaud);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpComDlg";
            this.Text = "SpComDlg";
            this.Controls.SetChildIndex(this.llbShowComListener, 0);
            this.Controls.SetChildIndex(this.lbInfo, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.cbPort, 0);
            this.Controls.SetChildIndex(this.lbPort, 0);
            this.Controls.SetChildIndex(this.lbBaud, 0);
            this.Controls.SetChildIndex(this.cbBaud, 0);
            this.Controls.SetChildIndex(this.cbParity, 0);
            this.Controls.SetChildIndex(this.btnDiscon, 0);
            this.Controls.SetChildIndex(this.lbParity, 0);
            this.Controls.SetChildIndex(this.lbNote, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
