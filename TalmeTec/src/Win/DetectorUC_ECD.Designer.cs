namespace TalmeTec.Win
{
    partial class DetectorUC_ECD
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbDetAutozeroOn = new System.Windows.Forms.CheckBox();
            this.cbDetRange = new System.Windows.Forms.ComboBox();
            this.cbDetTimeConstant = new System.Windows.Forms.ComboBox();
            this.nudDetTemp = new System.Windows.Forms.NumericUpDown();
            this.gbDetINT = new System.Windows.Forms.GroupBox();
            this.cbDetAttenuation = new System.Windows.Forms.ComboBox();
            this.nudDetOffset = new System.Windows.Forms.NumericUpDown();
            this.lbDetAttenuation = new System.Windows.Forms.Label();
            this.lbDetOffset = new System.Windows.Forms.Label();
            this.lbDetAutozero = new System.Windows.Forms.Label();
            this.lbDetTimeConstant = new System.Windows.Forms.Label();
            this.lbDetRange = new System.Windows.Forms.Label();
            this.lbDetTemp = new System.Windows.Forms.Label();
            this.nudDetMakUp = new System.Windows.Forms.NumericUpDown();
            this.lbDetMakeUp = new System.Windows.Forms.Label();
            this.gbDetGases = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetTemp)).BeginInit();
            this.gbDetINT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetMakUp)).BeginInit();
            this.gbDetGases.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDetAutozeroOn
            // 
            this.cbDetAutozeroOn.AutoSize = true;
            this.cbDetAutozeroOn.Location = new System.Drawing.Point(329, 48);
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
            this.gbDetINT.Controls.Add(this.cbDetAttenuation);
            this.gbDetINT.Controls.Add(this.nudDetOffset);
            this.gbDetINT.Controls.Add(this.lbDetAttenuation);
            this.gbDetINT.Controls.Add(this.lbDetOffset);
            this.gbDetINT.Location = new System.Drawing.Point(12, 214);
            this.gbDetINT.Name = "gbDetINT";
            this.gbDetINT.Size = new System.Drawing.Size(328, 91);
            this.gbDetINT.TabIndex = 15;
            this.gbDetINT.TabStop = false;
            this.gbDetINT.Text = "INT";
            // 
            // cbDetAttenuation
            // 
            this.cbDetAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDetAttenuation.FormattingEnabled = true;
            this.cbDetAttenuation.Location = new System.Drawing.Point(186, 24);
            this.cbDetAttenuation.Name = "cbDetAttenuation";
            this.cbDetAttenuation.Size = new System.Drawing.Size(92, 23);
            this.cbDetAttenuation.TabIndex = 20;
            // 
            // nudDetOffset
            // 
            this.nudDetOffset.DecimalPlaces = 1;
            this.nudDetOffset.Location = new System.Drawing.Point(185, 55);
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
            // lbDetAutozero
            // 
            this.lbDetAutozero.AutoSize = true;
            this.lbDetAutozero.Location = new System.Drawing.Point(220, 49);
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
            // nudDetMakUp
            // 
            this.nudDetMakUp.DecimalPlaces = 1;
            this.nudDetMakUp.Location = new System.Drawing.Point(186, 24);
            this.nudDetMakUp.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDetMakUp.Name = "nudDetMakUp";
            this.nudDetMakUp.Size = new System.Drawing.Size(93, 25);
            this.nudDetMakUp.TabIndex = 7;
            this.nudDetMakUp.Validating += new System.ComponentModel.CancelEventHandler(this.nudDetector_Validating);
            // 
            // lbDetMakeUp
            // 
            this.lbDetMakeUp.AutoSize = true;
            this.lbDetMakeUp.Location = new System.Drawing.Point(23, 32);
            this.lbDetMakeUp.Name = "lbDetMakeUp";
            this.lbDetMakeUp.Size = new System.Drawing.Size(63, 15);
            this.lbDetMakeUp.TabIndex = 4;
            this.lbDetMakeUp.Text = "Make up";
            // 
            // gbDetGases
            // 
            this.gbDetGases.Controls.Add(this.nudDetMakUp);
            this.gbDetGases.Controls.Add(this.lbDetMakeUp);
            this.gbDetGases.Location = new System.Drawing.Point(12, 90);
            this.gbDetGases.Name = "gbDetGases";
            this.gbDetGases.Size = new System.Drawing.Size(328, 118);
            this.gbDetGases.TabIndex = 14;
            this.gbDetGases.TabStop = false;
            this.gbDetGases.Text = "Gases";
            // 
            // DetectorUC_ECD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbDetAutozeroOn);
            this.Controls.Add(this.cbDetRange);
            this.Controls.Add(this.cbDetTimeConstant);
            this.Controls.Add(this.nudDetTemp);
            this.Controls.Add(this.gbDetINT);
            this.Controls.Add(this.gbDetGases);
            this.Controls.Add(this.lbDetAutozero);
            this.Controls.Add(this.lbDetTimeConstant);
            this.Controls.Add(this.lbDetRange);
            this.Controls.Add(this.lbDetTemp);
            this.Name = "DetectorUC_ECD";
            this.Size = new System.Drawing.Size(421, 407);
            ((System.ComponentModel.ISupportInitialize)(this.nudDetTemp)).EndInit();
            this.gbDetINT.ResumeLayout(false);
            this.gbDetINT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDetMakUp)).EndInit();
            this.gbDetGases.ResumeLayout(false);
            this.gbDetGases.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
