namespace SzCtrlALS10.Win
{
    partial class ASmplUC_ALS10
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
            this.lbSpeedStart = new System.Windows.Forms.Label();
            this.lbSpeedKeep = new System.Windows.Forms.Label();
            this.lbSpeedStop = new System.Windows.Forms.Label();
            this.nudSpeedStart = new System.Windows.Forms.NumericUpDown();
            this.nudSpeedKeep = new System.Windows.Forms.NumericUpDown();
            this.nudSpeedStop = new System.Windows.Forms.NumericUpDown();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.lbSpeedStartV = new System.Windows.Forms.Label();
            this.lbSpeedKeepV = new System.Windows.Forms.Label();
            this.lbSpeedStopV = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedKeep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedStop)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSpeedStart
            // 
            this.lbSpeedStart.AutoSize = true;
            this.lbSpeedStart.Location = new System.Drawing.Point(55, 51);
            this.lbSpeedStart.Name = "lbSpeedStart";
            this.lbSpeedStart.Size = new System.Drawing.Size(87, 15);
            this.lbSpeedStart.TabIndex = 0;
            this.lbSpeedStart.Text = "SpeedStart";
            // 
            // lbSpeedKeep
            // 
            this.lbSpeedKeep.AutoSize = true;
            this.lbSpeedKeep.Location = new System.Drawing.Point(55, 91);
            this.lbSpeedKeep.Name = "lbSpeedKeep";
            this.lbSpeedKeep.Size = new System.Drawing.Size(79, 15);
            this.lbSpeedKeep.TabIndex = 1;
            this.lbSpeedKeep.Text = "SpeedKeep";
            // 
            // lbSpeedStop
            // 
            this.lbSpeedStop.AutoSize = true;
            this.lbSpeedStop.Location = new System.Drawing.Point(55, 130);
            this.lbSpeedStop.Name = "lbSpeedStop";
            this.lbSpeedStop.Size = new System.Drawing.Size(79, 15);
            this.lbSpeedStop.TabIndex = 2;
            this.lbSpeedStop.Text = "SpeedStop";
            // 
            // nudSpeedStart
            // 
            this.nudSpeedStart.Location = new System.Drawing.Point(177, 49);
            this.nudSpeedStart.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSpeedStart.Name = "nudSpeedStart";
            this.nudSpeedStart.Size = new System.Drawing.Size(120, 25);
            this.nudSpeedStart.TabIndex = 3;
            // 
            // nudSpeedKeep
            // 
            this.nudSpeedKeep.Location = new System.Drawing.Point(177, 90);
            this.nudSpeedKeep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSpeedKeep.Name = "nudSpeedKeep";
            this.nudSpeedKeep.Size = new System.Drawing.Size(120, 25);
            this.nudSpeedKeep.TabIndex = 3;
            // 
            // nudSpeedStop
            // 
            this.nudSpeedStop.Location = new System.Drawing.Point(177, 128);
            this.nudSpeedStop.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudSpeedStop.Name = "nudSpeedStop";
            this.nudSpeedStop.Size = new System.Drawing.Size(120, 25);
            this.nudSpeedStop.TabIndex = 3;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(163, 261);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(88, 35);
            this.btnSet.TabIndex = 4;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(306, 261);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(88, 36);
            this.btnView.TabIndex = 4;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // lbSpeedStartV
            // 
            this.lbSpeedStartV.AutoSize = true;
            this.lbSpeedStartV.Location = new System.Drawing.Point(307, 51);
            this.lbSpeedStartV.Name = "lbSpeedStartV";
            this.lbSpeedStartV.Size = new System.Drawing.Size(95, 15);
            this.lbSpeedStartV.TabIndex = 0;
            this.lbSpeedStartV.Text = "SpeedStartV";
            // 
            // lbSpeedKeepV
            // 
            this.lbSpeedKeepV.AutoSize = true;
            this.lbSpeedKeepV.Location = new System.Drawing.Point(307, 92);
            this.lbSpeedKeepV.Name = "lbSpeedKeepV";
            this.lbSpeedKeepV.Size = new System.Drawing.Size(87, 15);
            this.lbSpeedKeepV.TabIndex = 0;
            this.lbSpeedKeepV.Text = "SpeedKeepV";
            // 
            // lbSpeedStopV
            // 
            this.lbSpeedStopV.AutoSize = true;
            this.lbSpeedStopV.Location = new System.Drawing.Point(307, 130);
            this.lbSpeedStopV.Name = "lbSpeedStopV";
            this.lbSpeedStopV.Size = new System.Drawing.Size(87, 15);
            this.lbSpeedStopV.TabIndex = 0;
            this.lbSpeedStopV.Text = "SpeedStopV";
            // 
            // ASmplUC_ALS10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.nudSpeedStop);
            this.Controls.Add(this.nudSpeedKeep);
            this.Controls.Add(this.nudSpeedStart);
            this.Controls.Add(this.lbSpeedStop);
            this.Controls.Add(this.lbSpeedKeep);
            this.Controls.Add(this.lbSpeedStopV);
            this.Controls.Add(this.lbSpeedKeepV);
            this.Controls.Add(this.lbSpeedStartV);
            this.Controls.Add(this.lbSpeedStart);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ASmplUC_ALS10";
            this.Size = new System.Drawing.Size(615, 395);
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedKeep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeedStop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbSpeedStart;
        private System.Windows.Forms.Label lbSpeedKeep;
        private System.Windows.Forms.Label lbSpeedStop;
        private System.Windows.Forms.NumericUpDown nudSpeedStart;
        private System.Windows.Forms.NumericUpDown nudSpeedKeep;
        private System.Windows.Forms.NumericUpDown nudSpeedStop;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label lbSpeedStartV;
        private System.Windows.Forms.Label lbSpeedKeepV;
        private System.Windows.Forms.Label lbSpeedStopV;
    }
}
