namespace FenreLia.Win
{
    partial class WashDlg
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
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbWashVolume = new System.Windows.Forms.Label();
            this.nudWashVolume = new System.Windows.Forms.NumericUpDown();
            this.lbPumpSec = new System.Windows.Forms.Label();
            this.nudPumpSec = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPumpSec)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(76, 237);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(204, 237);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 28);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbWashVolume
            // 
            this.lbWashVolume.AutoSize = true;
            this.lbWashVolume.Location = new System.Drawing.Point(63, 78);
            this.lbWashVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWashVolume.Name = "lbWashVolume";
            this.lbWashVolume.Size = new System.Drawing.Size(95, 15);
            this.lbWashVolume.TabIndex = 0;
            this.lbWashVolume.Text = "Wash Volume";
            // 
            // nudWashVolume
            // 
            this.nudWashVolume.Location = new System.Drawing.Point(215, 77);
            this.nudWashVolume.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudWashVolume.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudWashVolume.Name = "nudWashVolume";
            this.nudWashVolume.Size = new System.Drawing.Size(105, 25);
            this.nudWashVolume.TabIndex = 1;
            // 
            // lbPumpSec
            // 
            this.lbPumpSec.AutoSize = true;
            this.lbPumpSec.Location = new System.Drawing.Point(63, 119);
            this.lbPumpSec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPumpSec.Name = "lbPumpSec";
            this.lbPumpSec.Size = new System.Drawing.Size(63, 15);
            this.lbPumpSec.TabIndex = 0;
            this.lbPumpSec.Text = "PumpSec";
            // 
            // nudPumpSec
            // 
            this.nudPumpSec.Location = new System.Drawing.Point(215, 117);
            this.nudPumpSec.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudPumpSec.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPumpSec.Name = "nudPumpSec";
            this.nudPumpSec.Size = new System.Drawing.Size(105, 25);
            this.nudPumpSec.TabIndex = 1;
            // 
            // WashDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 277);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.nudPumpSec);
            this.Controls.Add(this.nudWashVolume);
            this.Controls.Add(this.lbPumpSec);
            this.Controls.Add(this.lbWashVolume);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "WashDlg";
            this.Text = "WashDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudWashVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPumpSec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbWashVolume;
        private System.Windows.Forms.NumericUpDown nudWashVolume;
        private System.Windows.Forms.Label lbPumpSec;
        private System.Windows.Forms.NumericUpDown nudPumpSec;
    }
}
