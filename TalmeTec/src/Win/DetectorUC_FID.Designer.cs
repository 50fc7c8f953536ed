namespace TalmeTec.Win
{
    partial class DetectorUC_FID
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbDetAutozeroOn = new System.Windows.Forms.CheckBox();
            this.cbDetRange = new System.Windows.Forms.ComboBox();
            this.cbDetTimeConstant = new System.Windows.Forms.ComboBox();
            this.nudDetTemp = new System.Windows.Forms.NumericUpDown();
            this.gbDetINT = new System.Windows.Forms.GroupBox();
            this.nudDetOffset = new System.Windows.Forms.NumericUpDown();
            this.lbDetAttenuation = new System.Windows.Forms.Label();
            this.lbDetOffset = new System.Windows.Forms.Label();
            this.cbDetAttenuation = new System.Windows.Forms.ComboBox();
            this.gbDetGases = new System.Windows.Forms.GroupBox();
            this.nudDetAir = new System.Windows.Forms.NumericUpDown();
            this.nudDetH2 = new System.Windows.Forms.NumericUpDown();
            this.lbDetAir = new System.Windows.Forms.Label();
            this.lbDetH2 = new System.Windows.Forms.Label();
            this.lbDetAutozero = new System.Windows.Forms.Label();
            this.lbDetTimeConstant = new System.Windows.Forms.Label();
            this.lbDetRange = new System.Windows.Forms.Label();
            this.lbDetTemp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetTemp)).BeginInit();
            this.gbDetINT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetOffset)).BeginInit();
            this.gbDetGases.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetAir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetH2)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDetAutozeroOn
            // 
            this.cbDetAutozeroOn.AutoSize = true;
            this.cbDetAutozeroOn.Location = new System.Drawing.Point(329, 49);
            this.cbDetAutozeroOn.Name = "cbDetAutozeroOn";
            this.cbDetAutozeroOn.Size = new System.Drawing.Size(45, 19);
            this.cbDetAutozeroOn.TabIndex = 21;
            this.cbDetAutozeroOn.Text = "On";
            this.cbDetAutozeroOn.UseVisualStyleBackColor = true;
            // 
            // cbDetRange
            // 
            this.cbDetRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDetRange.FormattingEnabled = true;
            this.cbDetRange.Location = new System.Drawing.Point(329, 14);
            this.cbDetRange.Name = "cbDetRange";
            this.cbDetRange.Size = new System.Drawing.Size(82, 23);
            this.cbDetRange.TabIndex = 20;
            // 
            // cbDetTimeConstant
            // 
            this.cbDetTimeConstant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDetTimeConstant.FormattingEnabled = true;
            this.cbDetTimeConstant.Location = new System.Drawing.Point(118, 46);
            this.cbDetTimeConstant.Name = "cbDetTimeConstant";
            this.cbDetTimeConstant.Size = new System.Drawing.Size(82, 23);
            this.cbDetTimeConstant.TabIndex = 19;
            // 
            // nudDetTemp
            // 
            this.nudDetTemp.Location = new System.Drawing.Point(118, 15);
            this.nudDetTemp.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDetTemp.Name = "nudDetTemp";
            this.nudDetTemp.Size = new System.Drawing.Size(82, 25);
            this.nudDetTemp.TabIndex = 16;
            this.nudDetTemp.Validating += new System.ComponentModel.CancelEventHandler(this.nudDetector_Validating);
            // 
            // gbDetINT
            // 
            this.gbDetINT.Controls.Add(this.nudDetOffset);
            this.gbDetINT.Controls.Add(this.lbDetAttenuation);
            this.gbDetINT.Controls.Add(this.lbDetOffset);
            this.gbDetINT.Controls.Add(this.cbDetAttenuation);
            this.gbDetINT.Location = new System.Drawing.Point(12, 212);
            this.gbDetINT.Name = "gbDetINT";
            this.gbDetINT.Size = new System.Drawing.Size(328, 91);
            this.gbDetINT.TabIndex = 15;
            this.gbDetINT.TabStop = false;
            this.gbDetINT.Text = "INT";
            // 
            // nudDetOffset
            // 
            this.nudDetOffset.DecimalPlaces = 1;
            this.nudDetOffset.Location = new System.Drawing.Point(185, 50);
            this.nudDetOffset.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDetOffset.Name = "nudDetOffset";
            this.nudDetOffset.Size = new System.Drawing.Size(93, 25);
            this.nudDetOffset.TabIndex = 2;
            this.nudDetOffset.Validating += new System.ComponentModel.CancelEventHandler(this.nudDetector_Validating);
            // 
            // lbDetAttenuation
            // 
            this.lbDetAttenuation.AutoSize = true;
            this.lbDetAttenuation.Location = new System.Drawing.Point(22, 27);
            this.lbDetAttenuation.Name = "lbDetAttenuation";
            this.lbDetAttenuation.Size = new System.Drawing.Size(95, 15);
            this.lbDetAttenuation.TabIndex = 0;
            this.lbDetAttenuation.Text = "Attenuation";
            // 
            // lbDetOffset
            // 
            this.lbDetOffset.AutoSize = true;
            this.lbDetOffset.Location = new System.Drawing.Point(22, 57);
            this.lbDetOffset.Name = "lbDetOffset";
            this.lbDetOffset.Size = new System.Drawing.Size(55, 15);
            this.lbDetOffset.TabIndex = 0;
            this.lbDetOffset.Text = "Offset";
            // 
            // cbDetAttenuation
            // 
            this.cbDetAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDetAttenuation.FormattingEnabled = true;
            this.cbDetAttenuation.Location = new System.Drawing.Point(186, 19);
            this.cbDetAttenuation.Name = "cbDetAttenuation";
            this.cbDetAttenuation.Size = new System.Drawing.Size(92, 23);
            this.cbDetAttenuation.TabIndex = 19;
            // 
            // gbDetGases
            // 
            this.gbDetGases.Controls.Add(this.nudDetAir);
            this.gbDetGases.Controls.Add(this.nudDetH2);
            this.gbDetGases.Controls.Add(this.lbDetAir);
            this.gbDetGases.Controls.Add(this.lbDetH2);
            this.gbDetGases.Location = new System.Drawing.Point(12, 88);
            this.gbDetGases.Name = "gbDetGases";
            this.gbDetGases.Size = new System.Drawing.Size(328, 118);
            this.gbDetGases.TabIndex = 14;
            this.gbDetGases.TabStop = false;
            this.gbDetGases.Text = "Gases";
            // 
            // nudDetAir
            // 
            this.nudDetAir.DecimalPlaces = 1;
            this.nudDetAir.Location = new System.Drawing.Point(186, 56);
            this.nudDetAir.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDetAir.Name = "nudDetAir";
            this.nudDetAir.Size = new System.Drawing.Size(93, 25);
            this.nudDetAir.TabIndex = 2;
            this.nudDetAir.Validating += new System.ComponentModel.CancelEventHandler(this.nudDetector_Validating);
            // 
            // nudDetH2
            // 
            this.nudDetH2.DecimalPlaces = 1;
            this.nudDetH2.Location = new System.Drawing.Point(186, 24);
            this.nudDetH2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDetH2.Name = "nudDetH2";
            this.nudDetH2.Size = new System.Drawing.Size(93, 25);
            this.nudDetH2.TabIndex = 2;
            this.nudDetH2.Validating += new System.ComponentModel.CancelEventHandler(this.nudDetector_Validating);
            // 
            // lbDetAir
            // 
            this.lbDetAir.AutoSize = true;
            this.lbDetAir.Location = new System.Drawing.Point(22, 59);
            this.lbDetAir.Name = "lbDetAir";
            this.lbDetAir.Size = new System.Drawing.Size(31, 15);
            this.lbDetAir.TabIndex = 0;
            this.lbDetAir.Text = "Air";
            // 
            // lbDetH2
            // 
            this.lbDetH2.AutoSize = true;
            this.lbDetH2.Location = new System.Drawing.Point(22, 29);
            this.lbDetH2.Name = "lbDetH2";
            this.lbDetH2.Size = new System.Drawing.Size(23, 15);
            this.lbDetH2.TabIndex = 0;
            this.lbDetH2.Text = "H2";
            // 
            // lbDetAutozero
            // 
            this.lbDetAutozero.AutoSize = true;
            this.lbDetAutozero.Location = new System.Drawing.Point(220, 50);
            this.lbDetAutozero.Name = "lbDetAutozero";
            this.lbDetAutozero.Size = new System.Drawing.Size(71, 15);
            this.lbDetAutozero.TabIndex = 10;
            this.lbDetAutozero.Text = "Autozero";
            // 
            // lbDetTimeConstant
            // 
            this.lbDetTimeConstant.AutoSize = true;
            this.lbDetTimeConstant.Location = new System.Drawing.Point(9, 49);
            this.lbDetTimeConstant.Name = "lbDetTimeConstant";
            this.lbDetTimeConstant.Size = new System.Drawing.Size(111, 15);
            this.lbDetTimeConstant.TabIndex = 9;
            this.lbDetTimeConstant.Text = "Time Constant";
            // 
            // lbDetRange
            // 
            this.lbDetRange.AutoSize = true;
            this.lbDetRange.Location = new System.Drawing.Point(220, 17);
            this.lbDetRange.Name = "lbDetRange";
            this.lbDetRange.Size = new System.Drawing.Size(47, 15);
            this.lbDetRange.TabIndex = 13;
            this.lbDetRange.Text = "Range";
            // 
            // lbDetTemp
            // 
            this.lbDetTemp.AutoSize = true;
            this.lbDetTemp.Location = new System.Drawing.Point(9, 17);
            this.lbDetTemp.Name = "lbDetTemp";
            this.lbDetTemp.Size = new System.Drawing.Size(39, 15);
            this.lbDetTemp.TabIndex = 6;
            this.lbDetTemp.Text = "Temp";
            // 
            // DetectorUC_FID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbDetTimeConstant);
            this.Controls.Add(this.cbDetAutozeroOn);
            this.Controls.Add(this.cbDetRange);
            this.Controls.Add(this.nudDetTemp);
            this.Controls.Add(this.gbDetINT);
            this.Controls.Add(this.gbDetGases);
            this.Controls.Add(this.lbDetAutozero);
            this.Controls.Add(this.lbDetTimeConstant);
            this.Controls.Add(this.lbDetRange);
            this.Controls.Add(this.lbDetTemp);
            this.Name = "DetectorUC_FID";
            this.Size = new System.Drawing.Size(421, 407);
            ((System.ComponentModel.ISupportInitialize)(this.nudDetTemp)).EndInit();
            this.gbDetINT.ResumeLayout(false);
            this.gbDetINT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetOffset)).EndInit();
            this.gbDetGases.ResumeLayout(false);
            this.gbDetGases.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetAir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetH2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbDetAutozeroOn;
        private System.Windows.Forms.ComboBox cbDetRange;
        private System.Windows.Forms.ComboBox cbDetTimeConstant;
        private System.Windows.Forms.NumericUpDown nudDetTemp;
        private System.Windows.Forms.GroupBox gbDetINT;
        private System.Windows.Forms.NumericUpDown nudDetOffset;
        private System.Windows.Forms.Label lbDetAttenuation;
        private System.Windows.Forms.Label lbDetOffset;
        private System.Windows.Forms.GroupBox gbDetGases;
        private System.Windows.Forms.NumericUpDown nudDetAir;
        private System.Windows.Forms.NumericUpDown nudDetH2;
        private System.Windows.Forms.Label lbDetAir;
        private System.Windows.Forms.Label lbDetH2;
        private System.Windows.Forms.Label lbDetAutozero;
        private System.Windows.Forms.Label lbDetTimeConstant;
        private System.Windows.Forms.Label lbDetRange;
        private System.Windows.Forms.Label lbDetTemp;
        private System.Windows.Forms.ComboBox cbDetAttenuation;
    }
}
