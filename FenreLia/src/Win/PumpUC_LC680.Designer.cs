namespace FenreLia.Win
{
    partial class PumpUC_LC680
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
            this.btnPressZero = new System.Windows.Forms.Button();
            this.btnLeak = new System.Windows.Forms.Button();
            this.btnFlowComp = new System.Windows.Forms.Button();
            this.cbLeak = new System.Windows.Forms.CheckBox();
            this.nudFlowComp = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.plSv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowComp)).BeginInit();
            this.SuspendLayout();
            // 
            // coordinate1
            // 
            this.coordinate1.Size = new System.Drawing.Size(391, 277);
            // 
            // gbGP
            // 
            this.gbGP.Location = new System.Drawing.Point(15, 307);
            // 
            // btnPurge
            // 
            this.btnPurge.Location = new System.Drawing.Point(390, 232);
            this.btnPurge.Size = new System.Drawing.Size(68, 29);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(390, 195);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(466, 195);
            this.btnRun.Size = new System.Drawing.Size(68, 29);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(466, 232);
            // 
            // plSet
            // 
            this.plSet.Controls.Add(this.label1);
            this.plSet.Controls.Add(this.nudFlowComp);
            this.plSet.Controls.Add(this.cbLeak);
            this.plSet.Controls.Add(this.btnLeak);
            this.plSet.Controls.Add(this.btnFlowComp);
            this.plSet.Controls.Add(this.btnPressZero);
            this.plSet.Size = new System.Drawing.Size(563, 275);
            this.plSet.Controls.SetChildIndex(this.btnStop, 0);
            this.plSet.Controls.SetChildIndex(this.btnRun, 0);
            this.plSet.Controls.SetChildIndex(this.btnSet, 0);
            this.plSet.Controls.SetChildIndex(this.btnPurge, 0);
            this.plSet.Controls.SetChildIndex(this.btnPressZero, 0);
            this.plSet.Controls.SetChildIndex(this.btnFlowComp, 0);
            this.plSet.Controls.SetChildIndex(this.btnLeak, 0);
            this.plSet.Controls.SetChildIndex(this.cbLeak, 0);
            this.plSet.Controls.SetChildIndex(this.nudFlowComp, 0);
            this.plSet.Controls.SetChildIndex(this.label1, 0);
            // 
            // plSv
            // 
            this.plSv.Size = new System.Drawing.Size(392, 275);
            // 
            // btnSvSet
            // 
            this.btnSvSet.Location = new System.Drawing.Point(169, 227);
            // 
            // btnSvAlert
            // 
            this.btnSvAlert.Location = new System.Drawing.Point(279, 226);
            // 
            // btnSvOk
            // 
            this.btnSvOk.Location = new System.Drawing.Point(53, 227);
            // 
            // btnPressZero
            // 
            this.btnPressZero.Location = new System.Drawing.Point(223, 196);
            this.btnPressZero.Name = "btnPressZero";
            this.btnPressZero.Size = new System.Drawing.Size(84, 29);
            this.btnPressZero.TabIndex = 36;
            this.btnPressZero.Text = "PrZero";
            this.btnPressZero.UseVisualStyleBackColor = true;
            this.btnPressZero.Click += new System.EventHandler(this.btnPressZero_Click);
            // 
            // btnLeak
            // 
            this.btnLeak.Location = new System.Drawing.Point(118, 196);
            this.btnLeak.Name = "btnLeak";
            this.btnLeak.Size = new System.Drawing.Size(89, 29);
            this.btnLeak.TabIndex = 36;
            this.btnLeak.Text = "Leak";
            this.btnLeak.UseVisualStyleBackColor = true;
            this.btnLeak.Click += new System.EventHandler(this.btnLeak_Click);
            // 
            // btnFlowComp
            // 
            this.btnFlowComp.Location = new System.Drawing.Point(118, 232);
            this.btnFlowComp.Name = "btnFlowComp";
            this.btnFlowComp.Size = new System.Drawing.Size(89, 29);
            this.btnFlowComp.TabIndex = 36;
            this.btnFlowComp.Text = "FlComp";
            this.btnFlowComp.UseVisualStyleBackColor = true;
            this.btnFlowComp.Visible = false;
            this.btnFlowComp.Click += new System.EventHandler(this.btnFlowComp_Click);
            // 
            // cbLeak
            // 
            this.cbLeak.AutoSize = true;
            this.cbLeak.Location = new System.Drawing.Point(5, 202);
            this.cbLeak.Name = "cbLeak";
            this.cbLeak.Size = new System.Drawing.Size(61, 19);
            this.cbLeak.TabIndex = 37;
            this.cbLeak.Text = "Leak";
            this.cbLeak.UseVisualStyleBackColor = true;
            this.cbLeak.CheckedChanged += new System.EventHandler(this.cbLeak_CheckedChanged);
            // 
            // nudFlowComp
            // 
            this.nudFlowComp.DecimalPlaces = 3;
            this.nudFlowComp.Location = new System.Drawing.Point(5, 231);
            this.nudFlowComp.Name = "nudFlowComp";
            this.nudFlowComp.Size = new System.Drawing.Size(75, 25);
            this.nudFlowComp.TabIndex = 38;
            this.nudFlowComp.Visible = false;
            this.nudFlowComp.Validating += new System.ComponentModel.CancelEventHandler(this.nudFlowComp_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 237);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 15);
            this.label1.TabIndex = 39;
            this.label1.Text = "mL";
            this.label1.Visible = false;
            // 
            // PumpUC_LC680
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "PumpUC_LC680";
            this.Size = new System.Drawing.Size(1399, 665);
            this.Controls.SetChildIndex(this.coordinate1, 0);
            this.Controls.SetChildIndex(this.gbGP, 0);
            this.Controls.SetChildIndex(this.plSet, 0);
            this.Controls.SetChildIndex(this.plSv, 0);
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.plSet.PerformLayout();
            this.plSv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudFlowComp)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnPressZero;
        private System.Windows.Forms.Button btnLeak;
        private System.Windows.Forms.CheckBox cbLeak;
        private System.Windows.Forms.Button btnFlowComp;
        private System.Windows.Forms.NumericUpDown nudFlowComp;
        private System.Windows.Forms.Label label1;
    }
}
