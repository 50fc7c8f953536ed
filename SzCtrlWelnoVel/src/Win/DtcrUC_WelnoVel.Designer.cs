namespace SzCtrlWelnoVel.Win
{
    partial class DtcrUC_WelnoVel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSpecialWave;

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
            this.btnSpecialWave = new System.Windows.Forms.Button();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Enabled = false;
            this.btnSetFreq.Location = new System.Drawing.Point(123, 98);
            this.btnSetFreq.Visible = false;
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(123, 239);
            this.btnSetRist.Visible = false;
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(123, 25);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(8, 196);
            // 
            // cbFreq
            // 
            this.cbFreq.Enabled = false;
            this.cbFreq.Location = new System.Drawing.Point(64, 99);
            // 
            // lbFreq
            // 
            this.lbFreq.AutoSize = true;
            this.lbFreq.Location = new System.Drawing.Point(6, 102);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(64, 241);
            this.cbRistTime.Visible = false;
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(64, 25);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(6, 244);
            this.lbRistTime.Visible = false;
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(6, 28);
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.btnSpecialWave);
            this.gbSet.Controls.SetChildIndex(this.btnSpecialWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(8, 143);
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(8, 165);
            // 
            // tabControl1
            // 
            this.tabControl1.Size = new System.Drawing.Size(934, 425);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(926, 399);
            // 
            // tabPage2
            // 
            this.tabPage2.Size = new System.Drawing.Size(710, 399);
            // 
            // btnSpecialWave
            // 
            this.btnSpecialWave.Location = new System.Drawing.Point(6, 52);
            this.btnSpecialWave.Name = "btnSpecialWave";
            this.btnSpecialWave.Size = new System.Drawing.Size(90, 23);
            this.btnSpecialWave.TabIndex = 54;
            this.btnSpecialWave.Text = "SpecialWave";
            this.btnSpecialWave.UseVisualStyleBackColor = true;
            this.btnSpecialWave.Click += new System.EventHandler(this.btnSpecialWave_Click);
            // 
            // DtcrUC_WelnoVel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrUC_WelnoVel";
            this.Size = new System.Drawing.Size(934, 425);
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
