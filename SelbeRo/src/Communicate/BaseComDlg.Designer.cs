using System.Windows.Forms;

namespace SelbeRo.Communicate
{
    public partial class BaseComDlg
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.llbShowComListener = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // llbShowComListener
            // 
            this.llbShowComListener.AutoSize = true;
            this.llbShowComListener.Location = new System.Drawing.Point(206, 243);
            this.llbShowComListener.Name = "llbShowComListener";
            this.llbShowComListener.Size = new System.Drawing.Size(95, 12);
            this.llbShowComListener.TabIndex = 0;
            this.llbShowComListener.TabStop = true;
            this.llbShowComListener.Text = "ShowComListener";
            this.llbShowComListener.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbShowComListener_LinkClicked);
            // 
            // BaseComDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 264);
            this.Controls.Add(this.llbShowComListener);
            this.Name = "BaseComDlg";
            this.Text = "BaseComDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        protected System.Windows.Forms.LinkLabel llbShowComListener;

        #endregion
    }
}
