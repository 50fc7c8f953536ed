namespace SzCtrlP3000.Win
{
    partial class DtcrUC_P3000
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
            this.btnViewWave = new System.Windows.Forms.Button();
            this.tbWave1 = new System.Windows.Forms.TextBox();
            this.lbOutput = new System.Windows.Forms.Label();
            this.btnViewRistOutput = new System.Windows.Forms.Button();
            this.cbOutput = new System.Windows.Forms.ComboBox();
            this.btnSetOutput = new System.Windows.Forms.Button();
            this.lbSetWaveV = new System.Windows.Forms.Label();
            this.lbSetWave1V = new System.Windows.Forms.Label();
            this.lbRistV = new System.Windows.Forms.Label();
            this.lbOutputV = new System.Windows.Forms.Label();
            this.btnInitWave = new System.Windows.Forms.Button();
            this.clbWaves = new System.Windows.Forms.CheckedListBox();
            this.cbWave1 = new System.Windows.Forms.CheckBox();
            this.cbWave2 = new System.Windows.Forms.CheckBox();
            this.gbProg.SuspendLayout();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(209, 203);
            this.btnSetFreq.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(209, 104);
            this.btnSetRist.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(209, 28);
            this.btnSetWave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(8, 295);
            this.btnZero.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // cbFreq
            // 
            this.cbFreq.Location = new System.Drawing.Point(90, 203);
            this.cbFreq.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbFreq.Size = new System.Drawing.Size(66, 20);
            // 
            // gbProg
            // 
            this.gbProg.Controls.Add(this.clbWaves);
            this.gbProg.Location = new System.Drawing.Point(297, 18);
            this.gbProg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbProg.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbProg.Size = new System.Drawing.Size(407, 342);
            this.gbProg.Controls.SetChildIndex(this.clbWaves, 0);
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(6, 208);
            this.lbFreq.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(90, 104);
            this.cbRistTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbRistTime.Size = new System.Drawing.Size(67, 20);
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(90, 28);
            this.tbWave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbWave.Size = new System.Drawing.Size(67, 21);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(6, 109);
            this.lbRistTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(30, 17);
            this.lbWave.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWave.Visible = false;
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.cbWave2);
            this.gbSet.Controls.Add(this.cbWave1);
            this.gbSet.Controls.Add(this.tbWave1);
            this.gbSet.Controls.Add(this.cbOutput);
            this.gbSet.Controls.Add(this.lbOutput);
            this.gbSet.Controls.Add(this.btnSetOutput);
            this.gbSet.Controls.Add(this.lbSetWaveV);
            this.gbSet.Controls.Add(this.lbSetWave1V);
            this.gbSet.Controls.Add(this.lbRistV);
            this.gbSet.Controls.Add(this.lbOutputV);
            this.gbSet.Controls.Add(this.btnInitWave);
            this.gbSet.Controls.Add(this.btnViewWave);
            this.gbSet.Controls.Add(this.btnViewRistOutput);
            this.gbSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbSet.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbSet.Size = new System.Drawing.Size(275, 342);
            this.gbSet.Controls.SetChildIndex(this.btnViewRistOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.btnViewWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnInitWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbOutputV, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistV, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWave1V, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWaveV, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.lbOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.cbOutput, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave2, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(8, 242);
            this.cbEndOffLamp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(8, 264);
            this.cbSampleZero.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // tabPage1
            // 
            this.tabPage1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // tabPage2
            // 
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Size = new System.Drawing.Size(710, 399);
            // 
            // btnViewWave
            // 
            this.btnViewWave.Location = new System.Drawing.Point(209, 57);
            this.btnViewWave.Name = "btnViewWave";
            this.btnViewWave.Size = new System.Drawing.Size(51, 23);
            this.btnViewWave.TabIndex = 54;
            this.btnViewWave.Text = "View";
            this.btnViewWave.UseVisualStyleBackColor = true;
            this.btnViewWave.Click += new System.EventHandler(this.btnViewWave_Click);
            // 
            // tbWave1
            // 
            this.tbWave1.Location = new System.Drawing.Point(90, 59);
            this.tbWave1.Name = "tbWave1";
            this.tbWave1.Size = new System.Drawing.Size(66, 21);
            this.tbWave1.TabIndex = 55;
            this.tbWave1.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave_Validating);
            // 
            // lbOutput
            // 
            this.lbOutput.AutoSize = true;
            this.lbOutput.Location = new System.Drawing.Point(6, 136);
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.Size = new System.Drawing.Size(71, 12);
            this.lbOutput.TabIndex = 57;
            this.lbOutput.Text = "OutputRange";
            // 
            // btnViewRistOutput
            // 
            this.btnViewRistOutput.Location = new System.Drawing.Point(209, 162);
            this.btnViewRistOutput.Name = "btnViewRistOutput";
            this.btnViewRistOutput.Size = new System.Drawing.Size(52, 23);
            this.btnViewRistOutput.TabIndex = 58;
            this.btnViewRistOutput.Text = "View";
            this.btnViewRistOutput.UseVisualStyleBackColor = true;
            this.btnViewRistOutput.Click += new System.EventHandler(this.btnViewRistOutput_Click);
            // 
            // cbOutput
            // 
            this.cbOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutput.FormattingEnabled = true;
            this.cbOutput.Location = new System.Drawing.Point(90, 135);
            this.cbOutput.Name = "cbOutput";
            this.cbOutput.Size = new System.Drawing.Size(67, 20);
            this.cbOutput.TabIndex = 59;
            // 
            // btnSetOutput
            // 
            this.btnSetOutput.Location = new System.Drawing.Point(209, 133);
            this.btnSetOutput.Name = "btnSetOutput";
            this.btnSetOutput.Size = new System.Drawing.Size(51, 23);
            this.btnSetOutput.TabIndex = 60;
            this.btnSetOutput.Text = "Set";
            this.btnSetOutput.UseVisualStyleBackColor = true;
            this.btnSetOutput.Click += new System.EventHandler(this.btnSetOutput_Click);
            // 
            // lbSetWaveV
            // 
            this.lbSetWaveV.AutoSize = true;
            this.lbSetWaveV.Location = new System.Drawing.Point(163, 32);
            this.lbSetWaveV.Name = "lbSetWaveV";
            this.lbSetWaveV.Size = new System.Drawing.Size(35, 12);
            this.lbSetWaveV.TabIndex = 61;
            this.lbSetWaveV.Text = "WaveV";
            // 
            // lbSetWave1V
            // 
            this.lbSetWave1V.AutoSize = true;
            this.lbSetWave1V.Location = new System.Drawing.Point(162, 62);
            this.lbSetWave1V.Name = "lbSetWave1V";
            this.lbSetWave1V.Size = new System.Drawing.Size(41, 12);
            this.lbSetWave1V.TabIndex = 61;
            this.lbSetWave1V.Text = "Wave1V";
            // 
            // lbRistV
            // 
            this.lbRistV.AutoSize = true;
            this.lbRistV.Location = new System.Drawing.Point(162, 109);
            this.lbRistV.Name = "lbRistV";
            this.lbRistV.Size = new System.Drawing.Size(35, 12);
            this.lbRistV.TabIndex = 62;
            this.lbRistV.Text = "RistV";
            // 
            // lbOutputV
            // 
            this.lbOutputV.AutoSize = true;
            this.lbOutputV.Location = new System.Drawing.Point(162, 138);
            this.lbOutputV.Name = "lbOutputV";
            this.lbOutputV.Size = new System.Drawing.Size(47, 12);
            this.lbOutputV.TabIndex = 62;
            this.lbOutputV.Text = "OutputV";
            // 
            // btnInitWave
            // 
            this.btnInitWave.Location = new System.Drawing.Point(99, 295);
            this.btnInitWave.Name = "btnInitWave";
            this.btnInitWave.Size = new System.Drawing.Size(75, 23);
            this.btnInitWave.TabIndex = 63;
            this.btnInitWave.Text = "InitWave";
            this.btnInitWave.UseVisualStyleBackColor = true;
            this.btnInitWave.Click += new System.EventHandler(this.btnInitWave_Click);
            // 
            // clbWaves
            // 
            this.clbWaves.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbWaves.CheckOnClick = true;
            this.clbWaves.FormattingEnabled = true;
            this.clbWaves.Location = new System.Drawing.Point(300, 86);
            this.clbWaves.Name = "clbWaves";
            this.clbWaves.Size = new System.Drawing.Size(97, 80);
            this.clbWaves.TabIndex = 34;
            this.clbWaves.SelectedIndexChanged += new System.EventHandler(this.clbWaves_SelectedIndexChanged);
            // 
            // cbWave1
            // 
            this.cbWave1.AutoSize = true;
            this.cbWave1.Location = new System.Drawing.Point(8, 30);
            this.cbWave1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbWave1.Name = "cbWave1";
            this.cbWave1.Size = new System.Drawing.Size(54, 16);
            this.cbWave1.TabIndex = 64;
            this.cbWave1.Text = "Wave1";
            this.cbWave1.UseVisualStyleBackColor = true;
            this.cbWave1.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // cbWave2
            // 
            this.cbWave2.AutoSize = true;
            this.cbWave2.Location = new System.Drawing.Point(8, 59);
            this.cbWave2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbWave2.Name = "cbWave2";
            this.cbWave2.Size = new System.Drawing.Size(54, 16);
            this.cbWave2.TabIndex = 64;
            this.cbWave2.Text = "Wave2";
            this.cbWave2.UseVisualStyleBackColor = true;
            this.cbWave2.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // DtcrUC_P3000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "DtcrUC_P3000";
            this.gbProg.ResumeLayout(false);
            this.gbProg.PerformLayout();
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnViewWave;
        private System.Windows.Forms.TextBox tbWave1;
        private System.Windows.Forms.Label lbOutput;
        private System.Windows.Forms.Button btnViewRistOutput;
        private System.Windows.Forms.ComboBox cbOutput;
        private System.Windows.Forms.Button btnSetOutput;
        private System.Windows.Forms.Label lbSetWaveV;
        private System.Windows.Forms.Label lbSetWave1V;
        private System.Windows.Forms.Label lbRistV;
        private System.Windows.Forms.Label lbOutputV;
        private System.Windows.Forms.Button btnInitWave;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmProgWave1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.CheckedListBox clbWaves;
        private System.Windows.Forms.CheckBox cbWave2;
        private System.Windows.Forms.CheckBox cbWave1;
    }
}
