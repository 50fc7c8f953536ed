namespace SzCtrlFC.Win
{
    partial class FCollectParamDlg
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.lbTime = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            this.cbCondition = new System.Windows.Forms.ComboBox();
            this.nudSlope = new System.Windows.Forms.NumericUpDown();
            this.nudEndThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudStartThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudVolume = new System.Windows.Forms.NumericUpDown();
            this.gbChannel = new System.Windows.Forms.GroupBox();
            this.lboxChannel = new System.Windows.Forms.ListBox();
            this.lbEndThreadshold = new System.Windows.Forms.Label();
            this.lbStartThreshold = new System.Windows.Forms.Label();
            this.lbSlope = new System.Windows.Forms.Label();
            this.lbCondition = new System.Windows.Forms.Label();
            this.lbVolume = new System.Windows.Forms.Label();
            this.rbPeak = new System.Windows.Forms.RadioButton();
            this.rbVolume = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            this.gbChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Location = new System.Drawing.Point(16, 38);
            this.rbTime.Margin = new System.Windows.Forms.Padding(4);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(60, 19);
            this.rbTime.TabIndex = 0;
            this.rbTime.Text = "Time";
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(131, 42);
            this.lbTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(39, 15);
            this.lbTime.TabIndex = 1;
            this.lbTime.Text = "Time";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(329, 455);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(194, 455);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 29);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // nudTime
            // 
            this.nudTime.DecimalPlaces = 2;
            this.nudTime.Location = new System.Drawing.Point(278, 38);
            this.nudTime.Margin = new System.Windows.Forms.Padding(4);
            this.nudTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(105, 25);
            this.nudTime.TabIndex = 5;
            this.nudTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // cbCondition
            // 
            this.cbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCondition.FormattingEnabled = true;
            this.cbCondition.Location = new System.Drawing.Point(279, 122);
            this.cbCondition.Margin = new System.Windows.Forms.Padding(4);
            this.cbCondition.Name = "cbCondition";
            this.cbCondition.Size = new System.Drawing.Size(104, 23);
            this.cbCondition.TabIndex = 22;
            this.cbCondition.SelectedIndexChanged += new System.EventHandler(this.cbCondition_SelectedIndexChanged);
            // 
            // nudSlope
            // 
            this.nudSlope.DecimalPlaces = 2;
            this.nudSlope.Location = new System.Drawing.Point(279, 160);
            this.nudSlope.Margin = new System.Windows.Forms.Padding(4);
            this.nudSlope.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudSlope.Name = "nudSlope";
            this.nudSlope.Size = new System.Drawing.Size(105, 25);
            this.nudSlope.TabIndex = 17;
            // 
            // nudEndThreshold
            // 
            this.nudEndThreshold.DecimalPlaces = 2;
            this.nudEndThreshold.Location = new System.Drawing.Point(519, 160);
            this.nudEndThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.nudEndThreshold.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudEndThreshold.Name = "nudEndThreshold";
            this.nudEndThreshold.Size = new System.Drawing.Size(105, 25);
            this.nudEndThreshold.TabIndex = 18;
            // 
            // nudStartThreshold
            // 
            this.nudStartThreshold.DecimalPlaces = 2;
            this.nudStartThreshold.Location = new System.Drawing.Point(519, 118);
            this.nudStartThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.nudStartThreshold.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudStartThreshold.Name = "nudStartThreshold";
            this.nudStartThreshold.Size = new System.Drawing.Size(105, 25);
            this.nudStartThreshold.TabIndex = 20;
            // 
            // nudVolume
            // 
            this.nudVolume.DecimalPlaces = 2;
            this.nudVolume.Location = new System.Drawing.Point(279, 81);
            this.nudVolume.Margin = new System.Windows.Forms.Padding(4);
            this.nudVolume.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudVolume.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new System.Drawing.Size(105, 25);
            this.nudVolume.TabIndex = 21;
            this.nudVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // gbChannel
            // 
            this.gbChannel.Controls.Add(this.lboxChannel);
            this.gbChannel.Location = new System.Drawing.Point(134, 232);
            this.gbChannel.Margin = new System.Windows.Forms.Padding(4);
            this.gbChannel.Name = "gbChannel";
            this.gbChannel.Padding = new System.Windows.Forms.Padding(4);
            this.gbChannel.Size = new System.Drawing.Size(423, 152);
            this.gbChannel.TabIndex = 16;
            this.gbChannel.TabStop = false;
            this.gbChannel.Text = "Channel";
            // 
            // lboxChannel
            // 
            this.lboxChannel.FormattingEnabled = true;
            this.lboxChannel.ItemHeight = 15;
            this.lboxChannel.Location = new System.Drawing.Point(8, 25);
            this.lboxChannel.Margin = new System.Windows.Forms.Padding(4);
            this.lboxChannel.Name = "lboxChannel";
            this.lboxChannel.Size = new System.Drawing.Size(405, 109);
            this.lboxChannel.TabIndex = 0;
            // 
            // lbEndThreadshold
            // 
            this.lbEndThreadshold.AutoSize = true;
            this.lbEndThreadshold.Location = new System.Drawing.Point(392, 163);
            this.lbEndThreadshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEndThreadshold.Name = "lbEndThreadshold";
            this.lbEndThreadshold.Size = new System.Drawing.Size(119, 15);
            this.lbEndThreadshold.TabIndex = 9;
            this.lbEndThreadshold.Text = "EndThreadshold";
            // 
            // lbStartThreshold
            // 
            this.lbStartThreshold.AutoSize = true;
            this.lbStartThreshold.Location = new System.Drawing.Point(392, 124);
            this.lbStartThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStartThreshold.Name = "lbStartThreshold";
            this.lbStartThreshold.Size = new System.Drawing.Size(119, 15);
            this.lbStartThreshold.TabIndex = 10;
            this.lbStartThreshold.Text = "StartThreshold";
            // 
            // lbSlope
            // 
            this.lbSlope.AutoSize = true;
            this.lbSlope.Location = new System.Drawing.Point(131, 163);
            this.lbSlope.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSlope.Name = "lbSlope";
            this.lbSlope.Size = new System.Drawing.Size(47, 15);
            this.lbSlope.TabIndex = 11;
            this.lbSlope.Text = "Slope";
            // 
            // lbCondition
            // 
            this.lbCondition.AutoSize = true;
            this.lbCondition.Location = new System.Drawing.Point(131, 124);
            this.lbCondition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCondition.Name = "lbCondition";
            this.lbCondition.Size = new System.Drawing.Size(79, 15);
            this.lbCondition.TabIndex = 12;
            this.lbCondition.Text = "Condition";
            // 
            // lbVolume
            // 
            this.lbVolume.AutoSize = true;
            this.lbVolume.Location = new System.Drawing.Point(131, 83);
            this.lbVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVolume.Name = "lbVolume";
            this.lbVolume.Size = new System.Drawing.Size(55, 15);
            this.lbVolume.TabIndex = 13;
            this.lbVolume.Text = "Volume";
            // 
            // rbPeak
            // 
            this.rbPeak.AutoSize = true;
            this.rbPeak.Location = new System.Drawing.Point(16, 122);
            this.rbPeak.Margin = new System.Windows.Forms.Padding(4);
            this.rbPeak.Name = "rbPeak";
            this.rbPeak.Size = new System.Drawing.Size(60, 19);
            this.rbPeak.TabIndex = 7;
            this.rbPeak.Text = "Peak";
            this.rbPeak.UseVisualStyleBackColor = true;
            this.rbPeak.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // rbVolume
            // 
            this.rbVolume.AutoSize = true;
            this.rbVolume.Location = new System.Drawing.Point(16, 79);
            this.rbVolume.Margin = new System.Windows.Forms.Padding(4);
            this.rbVolume.Name = "rbVolume";
            this.rbVolume.Size = new System.Drawing.Size(76, 19);
            this.rbVolume.TabIndex = 8;
            this.rbVolume.Text = "Volume";
            this.rbVolume.UseVisualStyleBackColor = true;
            this.rbVolume.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // FCollectParamDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 506);
            this.Controls.Add(this.cbCondition);
            this.Controls.Add(this.nudSlope);
            this.Controls.Add(this.nudEndThreshold);
            this.Controls.Add(this.nudStartThreshold);
            this.Controls.Add(this.nudVolume);
            this.Controls.Add(this.gbChannel);
            this.Controls.Add(this.lbEndThreadshold);
            this.Controls.Add(this.lbStartThreshold);
            this.Controls.Add(this.lbSlope);
            this.Controls.Add(this.lbCondition);
            this.Controls.Add(this.lbVolume);
            this.Controls.Add(this.rbPeak);
            this.Controls.Add(this.rbVolume);
            this.Controls.Add(this.nudTime);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.rbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FCollectParamDlg";
            this.Text = "FCollectParamDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            this.gbChannel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.NumericUpDown nudTime;
        private System.Windows.Forms.ComboBox cbCondition;
        private System.Windows.Forms.NumericUpDown nudSlope;
        private System.Windows.Forms.NumericUpDown nudEndThreshold;
        private System.Windows.Forms.NumericUpDown nudStartThreshold;
        private System.Windows.Forms.NumericUpDown nudVolume;
        private System.Windows.Forms.GroupBox gbChannel;
        private System.Windows.Forms.ListBox lboxChannel;
        private System.Windows.Forms.Label lbEndThreadshold;
        private System.Windows.Forms.Label lbStartThreshold;
        private System.Windows.Forms.Label lbSlope;
        private System.Windows.Forms.Label lbCondition;
        private System.Windows.Forms.Label lbVolume;
        private System.Windows.Forms.RadioButton rbPeak;
        private System.Windows.Forms.RadioButton rbVolume;
    }
}
