namespace SzCtrlWelratra.Win
{
    partial class ASmplUC_Welratra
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
            this.btnSView = new System.Windows.Forms.Button();
            this.btnSDefault = new System.Windows.Forms.Button();
            this.btnSSet = new System.Windows.Forms.Button();
            this.lbTSegment = new System.Windows.Forms.Label();
            this.lbEVolume = new System.Windows.Forms.Label();
            this.lbSLVolume = new System.Windows.Forms.Label();
            this.lbUVSensor = new System.Windows.Forms.Label();
            this.lbASegment = new System.Windows.Forms.Label();
            this.cbUVSensor = new System.Windows.Forms.CheckBox();
            this.nudSLVolume = new System.Windows.Forms.NumericUpDown();
            this.nudASegment = new System.Windows.Forms.NumericUpDown();
            this.nudEVolume = new System.Windows.Forms.NumericUpDown();
            this.nudTSegment = new System.Windows.Forms.NumericUpDown();
            this.lbSpec = new System.Windows.Forms.Label();
            this.cbSpec = new System.Windows.Forms.ComboBox();
            this.gbSysSet = new System.Windows.Forms.GroupBox();
            this.btnSAdvance = new System.Windows.Forms.Button();
            this.nudVSDepth = new System.Windows.Forms.NumericUpDown();
            this.nudILength = new System.Windows.Forms.NumericUpDown();
            this.nudLWTime = new System.Windows.Forms.NumericUpDown();
            this.cbSType = new System.Windows.Forms.ComboBox();
            this.lbVSDepth = new System.Windows.Forms.Label();
            this.lbSType = new System.Windows.Forms.Label();
            this.lbILength = new System.Windows.Forms.Label();
            this.lbLWTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudASegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSegment)).BeginInit();
            this.gbSysSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVSDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLWTime)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSView
            // 
            this.btnSView.Location = new System.Drawing.Point(475, 92);
            this.btnSView.Name = "btnSView";
            this.btnSView.Size = new System.Drawing.Size(75, 23);
            this.btnSView.TabIndex = 10;
            this.btnSView.Text = "View";
            this.btnSView.UseVisualStyleBackColor = true;
            this.btnSView.Click += new System.EventHandler(this.btnSView_Click);
            // 
            // btnSDefault
            // 
            this.btnSDefault.Location = new System.Drawing.Point(475, 63);
            this.btnSDefault.Name = "btnSDefault";
            this.btnSDefault.Size = new System.Drawing.Size(75, 23);
            this.btnSDefault.TabIndex = 9;
            this.btnSDefault.Text = "Default";
            this.btnSDefault.UseVisualStyleBackColor = true;
            this.btnSDefault.Click += new System.EventHandler(this.btnSDefault_Click);
            // 
            // btnSSet
            // 
            this.btnSSet.Location = new System.Drawing.Point(475, 34);
            this.btnSSet.Name = "btnSSet";
            this.btnSSet.Size = new System.Drawing.Size(75, 23);
            this.btnSSet.TabIndex = 8;
            this.btnSSet.Text = "Set";
            this.btnSSet.UseVisualStyleBackColor = true;
            this.btnSSet.Click += new System.EventHandler(this.btnSSet_Click);
            // 
            // lbTSegment
            // 
            this.lbTSegment.AutoSize = true;
            this.lbTSegment.Location = new System.Drawing.Point(24, 79);
            this.lbTSegment.Name = "lbTSegment";
            this.lbTSegment.Size = new System.Drawing.Size(101, 12);
            this.lbTSegment.TabIndex = 15;
            this.lbTSegment.Text = "Transfer Segment";
            // 
            // lbEVolume
            // 
            this.lbEVolume.AutoSize = true;
            this.lbEVolume.Location = new System.Drawing.Point(24, 103);
            this.lbEVolume.Name = "lbEVolume";
            this.lbEVolume.Size = new System.Drawing.Size(77, 12);
            this.lbEVolume.TabIndex = 12;
            this.lbEVolume.Text = "Extra Volume";
            // 
            // lbSLVolume
            // 
            this.lbSLVolume.AutoSize = true;
            this.lbSLVolume.Location = new System.Drawing.Point(24, 127);
            this.lbSLVolume.Name = "lbSLVolume";
            this.lbSLVolume.Size = new System.Drawing.Size(113, 12);
            this.lbSLVolume.TabIndex = 18;
            this.lbSLVolume.Text = "Sample Loop Volume";
            // 
            // lbUVSensor
            // 
            this.lbUVSensor.AutoSize = true;
            this.lbUVSensor.Location = new System.Drawing.Point(24, 151);
            this.lbUVSensor.Name = "lbUVSensor";
            this.lbUVSensor.Size = new System.Drawing.Size(95, 12);
            this.lbUVSensor.TabIndex = 16;
            this.lbUVSensor.Text = "Use Vial Sensor";
            // 
            // lbASegment
            // 
            this.lbASegment.AutoSize = true;
            this.lbASegment.Location = new System.Drawing.Point(24, 55);
            this.lbASegment.Name = "lbASegment";
            this.lbASegment.Size = new System.Drawing.Size(71, 12);
            this.lbASegment.TabIndex = 17;
            this.lbASegment.Text = "Air Segment";
            // 
            // cbUVSensor
            // 
            this.cbUVSensor.AutoSize = true;
            this.cbUVSensor.Location = new System.Drawing.Point(203, 155);
            this.cbUVSensor.Name = "cbUVSensor";
            this.cbUVSensor.Size = new System.Drawing.Size(15, 14);
            this.cbUVSensor.TabIndex = 20;
            this.cbUVSensor.UseVisualStyleBackColor = true;
            // 
            // nudSLVolume
            // 
            this.nudSLVolume.Location = new System.Drawing.Point(156, 127);
            this.nudSLVolume.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudSLVolume.Name = "nudSLVolume";
            this.nudSLVolume.Size = new System.Drawing.Size(62, 21);
            this.nudSLVolume.TabIndex = 24;
            // 
            // nudASegment
            // 
            this.nudASegment.DecimalPlaces = 1;
            this.nudASegment.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudASegment.Location = new System.Drawing.Point(156, 52);
            this.nudASegment.Name = "nudASegment";
            this.nudASegment.Size = new System.Drawing.Size(62, 21);
            this.nudASegment.TabIndex = 28;
            // 
            // nudEVolume
            // 
            this.nudEVolume.DecimalPlaces = 1;
            this.nudEVolume.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudEVolume.Location = new System.Drawing.Point(156, 102);
            this.nudEVolume.Name = "nudEVolume";
            this.nudEVolume.Size = new System.Drawing.Size(62, 21);
            this.nudEVolume.TabIndex = 25;
            // 
            // nudTSegment
            // 
            this.nudTSegment.DecimalPlaces = 1;
            this.nudTSegment.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudTSegment.Location = new System.Drawing.Point(156, 77);
            this.nudTSegment.Name = "nudTSegment";
            this.nudTSegment.Size = new System.Drawing.Size(62, 21);
            this.nudTSegment.TabIndex = 26;
            // 
            // lbSpec
            // 
            this.lbSpec.AutoSize = true;
            this.lbSpec.Location = new System.Drawing.Point(24, 31);
            this.lbSpec.Name = "lbSpec";
            this.lbSpec.Size = new System.Drawing.Size(83, 12);
            this.lbSpec.TabIndex = 29;
            this.lbSpec.Text = "Specification";
            // 
            // cbSpec
            // 
            this.cbSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpec.FormattingEnabled = true;
            this.cbSpec.Location = new System.Drawing.Point(156, 28);
            this.cbSpec.Name = "cbSpec";
            this.cbSpec.Size = new System.Drawing.Size(62, 20);
            this.cbSpec.TabIndex = 30;
            // 
            // gbSysSet
            // 
            this.gbSysSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbSysSet.Controls.Add(this.btnSAdvance);
            this.gbSysSet.Controls.Add(this.nudVSDepth);
            this.gbSysSet.Controls.Add(this.nudILength);
            this.gbSysSet.Controls.Add(this.nudLWTime);
            this.gbSysSet.Controls.Add(this.cbSType);
            this.gbSysSet.Controls.Add(this.lbVSDepth);
            this.gbSysSet.Controls.Add(this.lbSType);
            this.gbSysSet.Controls.Add(this.lbILength);
            this.gbSysSet.Controls.Add(this.lbLWTime);
            this.gbSysSet.Controls.Add(this.cbSpec);
            this.gbSysSet.Controls.Add(this.lbSpec);
            this.gbSysSet.Controls.Add(this.nudTSegment);
            this.gbSysSet.Controls.Add(this.nudEVolume);
            this.gbSysSet.Controls.Add(this.nudASegment);
            this.gbSysSet.Controls.Add(this.nudSLVolume);
            this.gbSysSet.Controls.Add(this.cbUVSensor);
            this.gbSysSet.Controls.Add(this.lbASegment);
            this.gbSysSet.Controls.Add(this.lbUVSensor);
            this.gbSysSet.Controls.Add(this.lbSLVolume);
            this.gbSysSet.Controls.Add(this.lbEVolume);
            this.gbSysSet.Controls.Add(this.lbTSegment);
            this.gbSysSet.Controls.Add(this.btnSSet);
            this.gbSysSet.Controls.Add(this.btnSDefault);
            this.gbSysSet.Controls.Add(this.btnSView);
            this.gbSysSet.Location = new System.Drawing.Point(3, 13);
            this.gbSysSet.Name = "gbSysSet";
            this.gbSysSet.Size = new System.Drawing.Size(558, 176);
            this.gbSysSet.TabIndex = 14;
            this.gbSysSet.TabStop = false;
            this.gbSysSet.Text = "System Setting";
            // 
            // btnSAdvance
            // 
            this.btnSAdvance.Location = new System.Drawing.Point(475, 146);
            this.btnSAdvance.Name = "btnSAdvance";
            this.btnSAdvance.Size = new System.Drawing.Size(75, 23);
            this.btnSAdvance.TabIndex = 53;
            this.btnSAdvance.Text = "Advance";
            this.btnSAdvance.UseVisualStyleBackColor = true;
            this.btnSAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
            // 
            // nudVSDepth
            // 
            this.nudVSDepth.Location = new System.Drawing.Point(391, 29);
            this.nudVSDepth.Name = "nudVSDepth";
            this.nudVSDepth.Size = new System.Drawing.Size(60, 21);
            this.nudVSDepth.TabIndex = 52;
            // 
            // nudILength
            // 
            this.nudILength.Location = new System.Drawing.Point(391, 82);
            this.nudILength.Name = "nudILength";
            this.nudILength.Size = new System.Drawing.Size(60, 21);
            this.nudILength.TabIndex = 50;
            // 
            // nudLWTime
            // 
            this.nudLWTime.Location = new System.Drawing.Point(391, 56);
            this.nudLWTime.Name = "nudLWTime";
            this.nudLWTime.Size = new System.Drawing.Size(60, 21);
            this.nudLWTime.TabIndex = 51;
            // 
            // cbSType
            // 
            this.cbSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSType.FormattingEnabled = true;
            this.cbSType.Location = new System.Drawing.Point(363, 109);
            this.cbSType.Name = "cbSType";
            this.cbSType.Size = new System.Drawing.Size(88, 20);
            this.cbSType.TabIndex = 49;
            // 
            // lbVSDepth
            // 
            this.lbVSDepth.AutoSize = true;
            this.lbVSDepth.Location = new System.Drawing.Point(248, 31);
            this.lbVSDepth.Name = "lbVSDepth";
            this.lbVSDepth.Size = new System.Drawing.Size(107, 12);
            this.lbVSDepth.TabIndex = 45;
            this.lbVSDepth.Text = "Vial Sensor Depth";
            // 
            // lbSType
            // 
            this.lbSType.AutoSize = true;
            this.lbSType.Location = new System.Drawing.Point(248, 111);
            this.lbSType.Name = "lbSType";
            this.lbSType.Size = new System.Drawing.Size(71, 12);
            this.lbSType.TabIndex = 48;
            this.lbSType.Text = "Syring Type";
            // 
            // lbILength
            // 
            this.lbILength.AutoSize = true;
            this.lbILength.Location = new System.Drawing.Point(248, 85);
            this.lbILength.Name = "lbILength";
            this.lbILength.Size = new System.Drawing.Size(89, 12);
            this.lbILength.TabIndex = 46;
            this.lbILength.Text = "Impulse Length";
            // 
            // lbLWTime
            // 
            this.lbLWTime.AutoSize = true;
            this.lbLWTime.Location = new System.Drawing.Point(248, 59);
            this.lbLWTime.Name = "lbLWTime";
            this.lbLWTime.Size = new System.Drawing.Size(101, 12);
            this.lbLWTime.TabIndex = 47;
            this.lbLWTime.Text = "Liquid Wait Time";
            // 
            // ASmplUC_Welratra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSysSet);
            this.Name = "ASmplUC_Welratra";
            this.Size = new System.Drawing.Size(576, 239);
            ((System.ComponentModel.ISupportInitialize)(this.nudSLVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudASegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSegment)).EndInit();
            this.gbSysSet.ResumeLayout(false);
            this.gbSysSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVSDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudILength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLWTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSView;
        private System.Windows.Forms.Button btnSDefault;
        private System.Windows.Forms.Button btnSSet;
        private System.Windows.Forms.Label lbTSegment;
        private System.Windows.Forms.Label lbEVolume;
        private System.Windows.Forms.Label lbSLVolume;
        private System.Windows.Forms.Label lbUVSensor;
        private System.Windows.Forms.Label lbASegment;
        private System.Windows.Forms.CheckBox cbUVSensor;
        private System.Windows.Forms.NumericUpDown nudSLVolume;
        private System.Windows.Forms.NumericUpDown nudASegment;
        private System.Windows.Forms.NumericUpDown nudEVolume;
        private System.Windows.Forms.NumericUpDown nudTSegment;
        private System.Windows.Forms.Label lbSpec;
        private System.Windows.Forms.ComboBox cbSpec;
        private System.Windows.Forms.GroupBox gbSysSet;
        private System.Windows.Forms.NumericUpDown nudVSDepth;
        private System.Windows.Forms.NumericUpDown nudILength;
        private System.Windows.Forms.NumericUpDown nudLWTime;
        private System.Windows.Forms.ComboBox cbSType;
        private System.Windows.Forms.Label lbVSDepth;
        private System.Windows.Forms.Label lbSType;
        private System.Windows.Forms.Label lbILength;
        private System.Windows.Forms.Label lbLWTime;
        private System.Windows.Forms.Button btnSAdvance;

    }
}
