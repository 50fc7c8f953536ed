namespace FenreLia.Win
{
    partial class SeqParamsDlg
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
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbPrePumpSec = new System.Windows.Forms.Label();
            this.nudPrePumpSec = new System.Windows.Forms.NumericUpDown();
            this.lbPreWashVolume = new System.Windows.Forms.Label();
            this.nudPreWashVolume = new System.Windows.Forms.NumericUpDown();
            this.lbAftPumpSec = new System.Windows.Forms.Label();
            this.lbAftWashVolume = new System.Windows.Forms.Label();
            this.nudAftPumpSec = new System.Windows.Forms.NumericUpDown();
            this.nudAftWashVolume = new System.Windows.Forms.NumericUpDown();
            this.lbInjMode = new System.Windows.Forms.Label();
            this.cbInjMode = new System.Windows.Forms.ComboBox();
            this.lbSmpWashVolume = new System.Windows.Forms.Label();
            this.nudSmpWashVolume = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrePumpSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreWashVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAftPumpSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAftWashVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmpWashVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(42, 25);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(39, 15);
            this.lbName.TabIndex = 2;
            this.lbName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(120, 22);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(199, 25);
            this.tbName.TabIndex = 3;
            this.tbName.Validating += new System.ComponentModel.CancelEventHandler(this.tbName_Validating);
            // 
            // lbPrePumpSec
            // 
            this.lbPrePumpSec.AutoSize = true;
            this.lbPrePumpSec.Location = new System.Drawing.Point(36, 113);
            this.lbPrePumpSec.Name = "lbPrePumpSec";
            this.lbPrePumpSec.Size = new System.Drawing.Size(87, 15);
            this.lbPrePumpSec.TabIndex = 2;
            this.lbPrePumpSec.Text = "PrePumpSec";
            // 
            // nudPrePumpSec
            // 
            this.nudPrePumpSec.Location = new System.Drawing.Point(212, 113);
            this.nudPrePumpSec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudPrePumpSec.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPrePumpSec.Name = "nudPrePumpSec";
            this.nudPrePumpSec.Size = new System.Drawing.Size(107, 25);
            this.nudPrePumpSec.TabIndex = 4;
            // 
            // lbPreWashVolume
            // 
            this.lbPreWashVolume.AutoSize = true;
            this.lbPreWashVolume.Location = new System.Drawing.Point(36, 158);
            this.lbPreWashVolume.Name = "lbPreWashVolume";
            this.lbPreWashVolume.Size = new System.Drawing.Size(111, 15);
            this.lbPreWashVolume.TabIndex = 2;
            this.lbPreWashVolume.Text = "PreWashVolume";
            // 
            // nudPreWashVolume
            // 
            this.nudPreWashVolume.Location = new System.Drawing.Point(212, 158);
            this.nudPreWashVolume.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudPreWashVolume.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPreWashVolume.Name = "nudPreWashVolume";
            this.nudPreWashVolume.Size = new System.Drawing.Size(107, 25);
            this.nudPreWashVolume.TabIndex = 4;
            // 
            // lbAftPumpSec
            // 
            this.lbAftPumpSec.AutoSize = true;
            this.lbAftPumpSec.Location = new System.Drawing.Point(342, 118);
            this.lbAftPumpSec.Name = "lbAftPumpSec";
            this.lbAftPumpSec.Size = new System.Drawing.Size(87, 15);
            this.lbAftPumpSec.TabIndex = 2;
            this.lbAftPumpSec.Text = "AftPumpSec";
            // 
            // lbAftWashVolume
            // 
            this.lbAftWashVolume.AutoSize = true;
            this.lbAftWashVolume.Location = new System.Drawing.Point(342, 160);
            this.lbAftWashVolume.Name = "lbAftWashVolume";
            this.lbAftWashVolume.Size = new System.Drawing.Size(111, 15);
            this.lbAftWashVolume.TabIndex = 2;
            this.lbAftWashVolume.Text = "AftWashVolume";
            // 
            // nudAftPumpSec
            // 
            this.nudAftPumpSec.Location = new System.Drawing.Point(528, 116);
            this.nudAftPumpSec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAftPumpSec.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudAftPumpSec.Name = "nudAftPumpSec";
            this.nudAftPumpSec.Size = new System.Drawing.Size(107, 25);
            this.nudAftPumpSec.TabIndex = 4;
            // 
            // nudAftWashVolume
            // 
            this.nudAftWashVolume.Location = new System.Drawing.Point(528, 158);
            this.nudAftWashVolume.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAftWashVolume.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudAftWashVolume.Name = "nudAftWashVolume";
            this.nudAftWashVolume.Size = new System.Drawing.Size(107, 25);
            this.nudAftWashVolume.TabIndex = 4;
            // 
            // lbInjMode
            // 
            this.lbInjMode.AutoSize = true;
            this.lbInjMode.Location = new System.Drawing.Point(35, 77);
            this.lbInjMode.Name = "lbInjMode";
            this.lbInjMode.Size = new System.Drawing.Size(63, 15);
            this.lbInjMode.TabIndex = 5;
            this.lbInjMode.Text = "InjMode";
            // 
            // cbInjMode
            // 
            this.cbInjMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInjMode.FormattingEnabled = true;
            this.cbInjMode.Location = new System.Drawing.Point(211, 72);
            this.cbInjMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbInjMode.Name = "cbInjMode";
            this.cbInjMode.Size = new System.Drawing.Size(108, 23);
            this.cbInjMode.TabIndex = 6;
            // 
            // lbSmpWashVolume
            // 
            this.lbSmpWashVolume.AutoSize = true;
            this.lbSmpWashVolume.Location = new System.Drawing.Point(338, 79);
            this.lbSmpWashVolume.Name = "lbSmpWashVolume";
            this.lbSmpWashVolume.Size = new System.Drawing.Size(111, 15);
            this.lbSmpWashVolume.TabIndex = 2;
            this.lbSmpWashVolume.Text = "SmpWashVolume";
            // 
            // nudSmpWashVolume
            // 
            this.nudSmpWashVolume.Location = new System.Drawing.Point(528, 75);
            this.nudSmpWashVolume.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudSmpWashVolume.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudSmpWashVolume.Name = "nudSmpWashVolume";
            this.nudSmpWashVolume.Size = new System.Drawing.Size(107, 25);
            this.nudSmpWashVolume.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(293, 235);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(99, 35);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SeqParamsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 310);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbInjMode);
            this.Controls.Add(this.lbInjMode);
            this.Controls.Add(this.nudAftWashVolume);
            this.Controls.Add(this.nudSmpWashVolume);
            this.Controls.Add(this.nudAftPumpSec);
            this.Controls.Add(this.nudPreWashVolume);
            this.Controls.Add(this.nudPrePumpSec);
            this.Controls.Add(this.lbAftWashVolume);
            this.Controls.Add(this.lbSmpWashVolume);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbAftPumpSec);
            this.Controls.Add(this.lbPreWashVolume);
            this.Controls.Add(this.lbPrePumpSec);
            this.Controls.Add(this.lbName);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "SeqParamsDlg";
            this.Text = "SeqParamsDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudPrePumpSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreWashVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAftPumpSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAftWashVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmpWashVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbPrePumpSec;
        private System.Windows.Forms.NumericUpDown nudPrePumpSec;
        private System.Windows.Forms.Label lbPreWashVolume;
        private System.Windows.Forms.NumericUpDown nudPreWashVolume;
        private System.Windows.Forms.Label lbAftPumpSec;
        private System.Windows.Forms.Label lbAftWashVolume;
        private System.Windows.Forms.NumericUpDown nudAftPumpSec;
        private System.Windows.Forms.NumericUpDown nudAftWashVolume;
        private System.Windows.Forms.Label lbInjMode;
        private System.Windows.Forms.ComboBox cbInjMode;
        private System.Windows.Forms.Label lbSmpWashVolume;
        private System.Windows.Forms.NumericUpDown nudSmpWashVolume;
        private System.Windows.Forms.Button btnOk;
    }
}
