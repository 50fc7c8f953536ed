namespace SzCtrlQ2000.Win
{
    partial class ConsumableDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRefreshSPE = new System.Windows.Forms.Button();
            this.btnRefreshTIP = new System.Windows.Forms.Button();
            this.lbHoleNoSPE = new System.Windows.Forms.Label();
            this.lbHoleNoTIP = new System.Windows.Forms.Label();
            this.lbSPE = new System.Windows.Forms.Label();
            this.lbTIP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnRefreshSPE
            // 
            this.btnRefreshSPE.Location = new System.Drawing.Point(196, 37);
            this.btnRefreshSPE.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefreshSPE.Name = "btnRefreshSPE";
            this.btnRefreshSPE.Size = new System.Drawing.Size(79, 27);
            this.btnRefreshSPE.TabIndex = 1;
            this.btnRefreshSPE.Text = "Refresh";
            this.btnRefreshSPE.UseVisualStyleBackColor = true;
            this.btnRefreshSPE.Click += new System.EventHandler(this.btnRefreshSPE_Click);
            // 
            // btnRefreshTIP
            // 
            this.btnRefreshTIP.Location = new System.Drawing.Point(196, 95);
            this.btnRefreshTIP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefreshTIP.Name = "btnRefreshTIP";
            this.btnRefreshTIP.Size = new System.Drawing.Size(79, 27);
            this.btnRefreshTIP.TabIndex = 1;
            this.btnRefreshTIP.Text = "Refresh";
            this.btnRefreshTIP.UseVisualStyleBackColor = true;
            this.btnRefreshTIP.Click += new System.EventHandler(this.btnRefreshTIP_Click);
            // 
            // lbHoleNoSPE
            // 
            this.lbHoleNoSPE.AutoSize = true;
            this.lbHoleNoSPE.Location = new System.Drawing.Point(128, 43);
            this.lbHoleNoSPE.Name = "lbHoleNoSPE";
            this.lbHoleNoSPE.Size = new System.Drawing.Size(15, 15);
            this.lbHoleNoSPE.TabIndex = 2;
            this.lbHoleNoSPE.Text = "0";
            // 
            // lbHoleNoTIP
            // 
            this.lbHoleNoTIP.AutoSize = true;
            this.lbHoleNoTIP.Location = new System.Drawing.Point(128, 101);
            this.lbHoleNoTIP.Name = "lbHoleNoTIP";
            this.lbHoleNoTIP.Size = new System.Drawing.Size(15, 15);
            this.lbHoleNoTIP.TabIndex = 2;
            this.lbHoleNoTIP.Text = "0";
            // 
            // lbSPE
            // 
            this.lbSPE.AutoSize = true;
            this.lbSPE.Location = new System.Drawing.Point(20, 43);
            this.lbSPE.Name = "lbSPE";
            this.lbSPE.Size = new System.Drawing.Size(31, 15);
            this.lbSPE.TabIndex = 3;
            this.lbSPE.Text = "SPE";
            // 
            // lbTIP
            // 
            this.lbTIP.AutoSize = true;
            this.lbTIP.Location = new System.Drawing.Point(20, 101);
            this.lbTIP.Name = "lbTIP";
            this.lbTIP.Size = new System.Drawing.Size(31, 15);
            this.lbTIP.TabIndex = 3;
            this.lbTIP.Text = "TIP";
            // 
            // ConsumableDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 173);
            this.Controls.Add(this.lbTIP);
            this.Controls.Add(this.lbSPE);
            this.Controls.Add(this.lbHoleNoTIP);
            this.Controls.Add(this.lbHoleNoSPE);
            this.Controls.Add(this.btnRefreshTIP);
            this.Controls.Add(this.btnRefreshSPE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ConsumableDlg";
            this.Text = "ConsumableDlg";
            this.Load += new System.EventHandler(this.ConsumableDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnRefreshSPE;
        private System.Windows.Forms.Button btnRefreshTIP;
        private System.Windows.Forms.Label lbHoleNoSPE;
        private System.Windows.Forms.Label lbHoleNoTIP;
        private System.Windows.Forms.Label lbSPE;
        private System.Windows.Forms.Label lbTIP;
    }
}
