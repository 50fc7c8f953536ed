namespace TalteDor
{
    partial class InstruUC
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true;否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbInstru = new System.Windows.Forms.PictureBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbUser = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmsInstru = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstru)).BeginInit();
            this.cmsInstru.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbInstru
            // 
            this.pbInstru.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbInstru.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbInstru.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbInstru.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbInstru.Location = new System.Drawing.Point(0, 45);
            this.pbInstru.Name = "pbInstru";
            this.pbInstru.Size = new System.Drawing.Size(129, 138);
            this.pbInstru.TabIndex = 0;
            this.pbInstru.TabStop = false;
            this.pbInstru.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbInstru_MouseClick);
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbName.Location = new System.Drawing.Point(3, 8);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(123, 34);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "label1";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbUser
            // 
            this.lbUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbUser.Location = new System.Drawing.Point(3, 187);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(123, 18);
            this.lbUser.TabIndex = 2;
            this.lbUser.Text = "label2";
            this.lbUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmsInstru
            // 
            this.cmsInstru.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logoutToolStripMenuItem});
            this.cmsInstru.Name = "cmsInstru";
            this.cmsInstru.Size = new System.Drawing.Size(107, 26);
            this.cmsInstru.Opening += new System.ComponentModel.CancelEventHandler(this.cmsInstru_Opening);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // InstruUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ContextMenuStrip = this.cmsInstru;
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.pbInstru);
            this.Name = "InstruUC";
            this.Size = new System.Drawing.Size(129, 210);
            ((System.ComponentModel.ISupportInitialize)(this.pbInstru)).EndInit();
            this.cmsInstru.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbInstru;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cmsInstru;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
    }
}
