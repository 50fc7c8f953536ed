namespace FenreLia.Win
{
    partial class DtcrUC_LC680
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
            this.tbWave1 = new System.Windows.Forms.TextBox();
            this.cbOutput = new System.Windows.Forms.ComboBox();
            this.lbOutput = new System.Windows.Forms.Label();
            this.btnSetOutput = new System.Windows.Forms.Button();
            this.rbWaveSingle = new System.Windows.Forms.RadioButton();
            this.rbWaveDouble = new System.Windows.Forms.RadioButton();
            this.lbWave1 = new System.Windows.Forms.Label();
            this.lbWave2 = new System.Windows.Forms.Label();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(266, 429);
            this.btnSetFreq.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSetFreq.Visible = false;
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(266, 164);
            this.btnSetRist.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(266, 119);
            this.btnSetWave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(36, 349);
            this.btnZero.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // cbFreq
            // 
            this.cbFreq.Location = new System.Drawing.Point(162, 434);
            this.cbFreq.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbFreq.Size = new System.Drawing.Size(94, 26);
            this.cbFreq.Visible = false;
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(36, 437);
            this.lbFreq.Visible = false;
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(161, 168);
            this.cbRistTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbRistTime.Size = new System.Drawing.Size(95, 26);
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(161, 74);
            this.tbWave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbWave.Size = new System.Drawing.Size(95, 28);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(33, 172);
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(9, 25);
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.lbWave2);
            this.gbSet.Controls.Add(this.lbWave1);
            this.gbSet.Controls.Add(this.rbWaveDouble);
            this.gbSet.Controls.Add(this.rbWaveSingle);
            this.gbSet.Controls.Add(this.cbOutput);
            this.gbSet.Controls.Add(this.lbOutput);
            this.gbSet.Controls.Add(this.btnSetOutput);
            this.gbSet.Controls.Add(this.tbWave1);
            this.gbSet.Controls.SetChildIndex(this.tbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.lbOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.cbOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.rbWaveSingle, 0);
            this.gbSet.Controls.SetChildIndex(this.rbWaveDouble, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave2, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(36, 270);
            this.cbEndOffLamp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(36, 302);
            this.cbSampleZero.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(7);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(7);
            this.tabPage1.Size = new System.Drawing.Size(1069, 606);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage2.Size = new System.Drawing.Size(1069, 606);
            // 
            // tbWave1
            // 
            this.tbWave1.Location = new System.Drawing.Point(161, 120);
            this.tbWave1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbWave1.Name = "tbWave1";
            this.tbWave1.Size = new System.Drawing.Size(95, 28);
            this.tbWave1.TabIndex = 55;
            this.tbWave1.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave1_Validating);
            // 
            // cbOutput
            // 
            this.cbOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutput.FormattingEnabled = true;
            this.cbOutput.Location = new System.Drawing.Point(161, 216);
            this.cbOutput.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbOutput.Name = "cbOutput";
            this.cbOutput.Size = new System.Drawing.Size(95, 26);
            this.cbOutput.TabIndex = 62;
            // 
            // lbOutput
            // 
            this.lbOutput.AutoSize = true;
            this.lbOutput.Location = new System.Drawing.Point(33, 220);
            this.lbOutput.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.Size = new System.Drawing.Size(107, 18);
            this.lbOutput.TabIndex = 61;
            this.lbOutput.Text = "OutputRange";
            // 
            // btnSetOutput
            // 
            this.btnSetOutput.Location = new System.Drawing.Point(266, 211);
            this.btnSetOutput.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSetOutput.Name = "btnSetOutput";
            this.btnSetOutput.Size = new System.Drawing.Size(76, 35);
            this.btnSetOutput.TabIndex = 63;
            this.btnSetOutput.Text = "Set";
            this.btnSetOutput.UseVisualStyleBackColor = true;
            this.btnSetOutput.Click += new System.EventHandler(this.btnSetOutput_Click);
            // 
            // rbWaveSingle
            // 
            this.rbWaveSingle.AutoSize = true;
            this.rbWaveSingle.Location = new System.Drawing.Point(36, 31);
            this.rbWaveSingle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbWaveSingle.Name = "rbWaveSingle";
            this.rbWaveSingle.Size = new System.Drawing.Size(87, 22);
            this.rbWaveSingle.TabIndex = 67;
            this.rbWaveSingle.TabStop = true;
            this.rbWaveSingle.Text = "Single";
            this.rbWaveSingle.UseVisualStyleBackColor = true;
            this.rbWaveSingle.CheckedChanged += new System.EventHandler(this.rbWaveSingle_CheckedChanged);
            // 
            // rbWaveDouble
            // 
            this.rbWaveDouble.AutoSize = true;
            this.rbWaveDouble.Location = new System.Drawing.Point(161, 31);
            this.rbWaveDouble.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbWaveDouble.Name = "rbWaveDouble";
            this.rbWaveDouble.Size = new System.Drawing.Size(87, 22);
            this.rbWaveDouble.TabIndex = 67;
            this.rbWaveDouble.TabStop = true;
            this.rbWaveDouble.Text = "Double";
            this.rbWaveDouble.UseVisualStyleBackColor = true;
            // 
            // lbWave1
            // 
            this.lbWave1.AutoSize = true;
            this.lbWave1.Location = new System.Drawing.Point(36, 83);
            this.lbWave1.Name = "lbWave1";
            this.lbWave1.Size = new System.Drawing.Size(53, 18);
            this.lbWave1.TabIndex = 68;
            this.lbWave1.Text = "Wave1";
            // 
            // lbWave2
            // 
            this.lbWave2.AutoSize = true;
            this.lbWave2.Location = new System.Drawing.Point(36, 127);
            this.lbWave2.Name = "lbWave2";
            this.lbWave2.Size = new System.Drawing.Size(53, 18);
            this.lbWave2.TabIndex = 69;
            this.lbWave2.Text = "Wave2";
            // 
            // DtcrUC_LC680
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(10, 11, 10, 11);
            this.Name = "DtcrUC_LC680";
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox tbWave1;
        private System.Windows.Forms.ComboBox cbOutput;
        private System.Windows.Forms.Label lbOutput;
        private System.Windows.Forms.Button btnSetOutput;
        private System.Windows.Forms.RadioButton rbWaveDouble;
        private System.Windows.Forms.RadioButton rbWaveSingle;
        private System.Windows.Forms.Label lbWave2;
        private System.Windows.Forms.Label lbWave1;
    }
}
