using SzCtrlP3000.Data;
using SzUtil;
using log4net;

namespace SzCtrlP3000.Win
{
    partial class PumpUC_P3000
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGradUpdate = new System.Windows.Forms.Button();
            this.btnGradHold = new System.Windows.Forms.Button();
            this.btnGradPause = new System.Windows.Forms.Button();
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.plSv.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGPInit
            // 
            this.btnGPInit.Location = new System.Drawing.Point(1231, 129);
            // 
            // btnGradGraph
            // 
            this.btnGradGraph.Location = new System.Drawing.Point(1231, 90);
            // 
            // btnGPRun
            // 
            this.btnGPRun.Location = new System.Drawing.Point(1231, 169);
            // 
            // cbGPEnd
            // 
            this.cbGPEnd.Location = new System.Drawing.Point(1231, 58);
            // 
            // gbGP
            // 
            this.gbGP.Controls.Add(this.btnGradPause);
            this.gbGP.Controls.Add(this.btnGradHold);
            this.gbGP.Controls.Add(this.btnGradUpdate);
            this.gbGP.Controls.SetChildIndex(this.plGrad, 0);
            this.gbGP.Controls.SetChildIndex(this.cbGPEnd, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGPRun, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGradGraph, 0);
            this.gbGP.Controls.SetChildIndex(this.lbEnd, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGPInit, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGradUpdate, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGradHold, 0);
            this.gbGP.Controls.SetChildIndex(this.btnGradPause, 0);
            // 
            // lbEnd
            // 
            this.lbEnd.Location = new System.Drawing.Point(1228, 23);
            // 
            // btnGradUpdate
            // 
            this.btnGradUpdate.Location = new System.Drawing.Point(1231, 208);
            this.btnGradUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btnGradUpdate.Name = "btnGradUpdate";
            this.btnGradUpdate.Size = new System.Drawing.Size(100, 29);
            this.btnGradUpdate.TabIndex = 40;
            this.btnGradUpdate.Text = "GradUpdate";
            this.btnGradUpdate.UseVisualStyleBackColor = true;
            this.btnGradUpdate.Click += new System.EventHandler(this.btnGradUpdate_Click);
            // 
            // btnGradHold
            // 
            this.btnGradHold.Location = new System.Drawing.Point(1231, 247);
            this.btnGradHold.Margin = new System.Windows.Forms.Padding(4);
            this.btnGradHold.Name = "btnGradHold";
            this.btnGradHold.Size = new System.Drawing.Size(100, 29);
            this.btnGradHold.TabIndex = 40;
            this.btnGradHold.Text = "GradHold";
            this.btnGradHold.UseVisualStyleBackColor = true;
            this.btnGradHold.Click += new System.EventHandler(this.btnGradHold_Click);
            // 
            // btnGradPause
            // 
            this.btnGradPause.Location = new System.Drawing.Point(1231, 285);
            this.btnGradPause.Margin = new System.Windows.Forms.Padding(4);
            this.btnGradPause.Name = "btnGradPause";
            this.btnGradPause.Size = new System.Drawing.Size(100, 29);
            this.btnGradPause.TabIndex = 40;
            this.btnGradPause.Text = "GradPause";
            this.btnGradPause.UseVisualStyleBackColor = true;
            this.btnGradPause.Click += new System.EventHandler(this.btnGradPause_Click);
            // 
            // PumpUC_P3000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PumpUC_P3000";
            this.Controls.SetChildIndex(this.coordinate1, 0);
            this.Controls.SetChildIndex(this.gbGP, 0);
            this.Controls.SetChildIndex(this.plSet, 0);
            this.Controls.SetChildIndex(this.plSv, 0);
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.plSv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnGradUpdate;
        private System.Windows.Forms.Button btnGradHold;
        private System.Windows.Forms.Button btnGradPause;
    }
}
