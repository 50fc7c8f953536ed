namespace SelbeRo.Communicate {
    partial class UsbComDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.btnDiscon = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.cbUsbs = new System.Windows.Forms.ComboBox();
            this.lbNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // llbShowComListener
            // 
            this.llbShowComListener.Location = new System.Drawing.Point(203, 139);
            // 
            // btnDiscon
            // 
            this.btnDiscon.Location = new System.Drawing.Point(206, 66);
            this.btnDiscon.Name = "btnDiscon";
            this.btnDiscon.Size = new System.Drawing.Size(74, 23);
            this.btnDiscon.TabIndex = 83;
            this.btnDiscon.Text = "Discon";
            this.btnDiscon.UseVisualStyleBackColor = true;
            this.btnDiscon.Click += new System.EventHandler(this.btnDiscon_Click);
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(205, 95);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(75, 23);
            this.btnScan.TabIndex = 82;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(206, 37);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 81;
            this.btnOk.Text = "Connect";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(23, 20);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(41, 12);
            this.lbInfo.TabIndex = 80;
            this.lbInfo.Text = "label1";
            // 
            // cbUsbs
            // 
            this.cbUsbs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsbs.FormattingEnabled = true;
            this.cbUsbs.Location = new System.Drawing.Point(23, 41);
            this.cbUsbs.Name = "cbUsbs";
            this.cbUsbs.Size = new System.Drawing.Size(121, 20);
            this.cbUsbs.TabIndex = 79;
            // 
            // lbNote
            // 
            this.lbNote.AutoSize = true;
            this.lbNote.Location = new System.Drawing.Point(23, 90);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(29, 12);
            this.lbNote.TabIndex = 84;
            this.lbNote.Text = "Note";
            // 
            // UsbComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 170);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.btnDiscon);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.cbUsbs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UsbComDlg";
            this.Text = "UsbComDlg";
            this.Load += new System.EventHandler(this.UsbComDlg_Load);
            this.Controls.SetChildIndex(this.llbShowComListener, 0);
            this.Controls.SetChildIndex(this.cbUsbs, 0);
            this.Controls.SetChildIndex(this.lbInfo, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnScan, 0);
            this.Controls.SetChildIndex(this.btnDiscon, 0);
            this.Controls.SetChildIndex(this.lbNote, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer scanTmr;
        private System.Windows.Forms.Button btnDiscon;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.ComboBox cbUsbs;
        private System.Windows.Forms.Label lbNote;
    }
}
