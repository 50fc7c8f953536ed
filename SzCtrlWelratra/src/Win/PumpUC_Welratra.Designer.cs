namespace SzCtrlWelratra.Win
{
    partial class PumpUC_Welratra
    {
        private System.Windows.Forms.Button btnParam;

        private void InitializeComponent()
        {
            this.btnParam = new System.Windows.Forms.Button();
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.plSv.SuspendLayout();
            this.SuspendLayout();
            // 
            // plSet
            // 
            this.plSet.Controls.Add(this.btnParam);
            this.plSet.Controls.SetChildIndex(this.btnStop, 0);
            this.plSet.Controls.SetChildIndex(this.btnRun, 0);
            this.plSet.Controls.SetChildIndex(this.btnSet, 0);
            this.plSet.Controls.SetChildIndex(this.btnPurge, 0);
            this.plSet.Controls.SetChildIndex(this.btnParam, 0);
            // 
            // btnParam
            // 
            this.btnParam.Location = new System.Drawing.Point(27, 195);
            this.btnParam.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnParam.Name = "btnParam";
            this.btnParam.Size = new System.Drawing.Size(63, 29);
            this.btnParam.TabIndex = 39;
            this.btnParam.Text = "Param";
            this.btnParam.UseVisualStyleBackColor = true;
            this.btnParam.Click += new System.EventHandler(this.btnParam_Click);
            // 
            // PumpUC_Welratra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "PumpUC_Welratra";
            this.Size = new System.Drawing.Size(1392, 629);
            this.Controls.SetChildIndex(this.gbGP, 0);
            this.Controls.SetChildIndex(this.plSet, 0);
            this.Controls.SetChildIndex(this.plSv, 0);
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.plSv.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
