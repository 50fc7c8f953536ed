namespace TalteDor.Project
{
    partial class ViewProjectForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.dgvPublic = new System.Windows.Forms.DataGridView();
            this.clmPublicUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPublicUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lbCreator = new System.Windows.Forms.Label();
            this.lbCreatorLabel = new System.Windows.Forms.Label();
            this.lbDescrip = new System.Windows.Forms.Label();
            this.lbGroupName = new System.Windows.Forms.Label();
            this.lboxAudit = new System.Windows.Forms.ListBox();
            this.lbAudit = new System.Windows.Forms.Label();
            this.lbAuditLabel = new System.Windows.Forms.Label();
            this.lbPublic = new System.Windows.Forms.Label();
            this.lbPublicLabel = new System.Windows.Forms.Label();
            this.lbDescripLabel = new System.Windows.Forms.Label();
            this.lbGroupNameLabel = new System.Windows.Forms.Label();
            this.tvMethod = new System.Windows.Forms.TreeView();
            this.cmsMethod = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOk = new System.Windows.Forms.Button();
            this.dgvOperate = new System.Windows.Forms.DataGridView();
            this.clmOpeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOpeContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOpeOperator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOpeComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbDetail = new System.Windows.Forms.GroupBox();
            this.gbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublic)).BeginInit();
            this.cmsMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperate)).BeginInit();
            this.gbDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            this.gbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInfo.Controls.Add(this.dgvPublic);
            this.gbInfo.Controls.Add(this.lbCreator);
            this.gbInfo.Controls.Add(this.lbCreatorLabel);
            this.gbInfo.Controls.Add(this.lbDescrip);
            this.gbInfo.Controls.Add(this.lbGroupName);
            this.gbInfo.Controls.Add(this.lboxAudit);
            this.gbInfo.Controls.Add(this.lbAudit);
            this.gbInfo.Controls.Add(this.lbAuditLabel);
            this.gbInfo.Controls.Add(this.lbPublic);
            this.gbInfo.Controls.Add(this.lbPublicLabel);
            this.gbInfo.Controls.Add(this.lbDescripLabel);
            this.gbInfo.Controls.Add(this.lbGroupNameLabel);
            this.gbInfo.Location = new System.Drawing.Point(12, 12);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(629, 257);
            this.gbInfo.TabIndex = 0;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Info";
            // 
            // dgvPublic
            // 
            this.dgvPublic.AllowUserToAddRows = false;
            this.dgvPublic.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPublic.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPublic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPublic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPublic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmPublicUser,
            this.clmPublicUpdate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPublic.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPublic.Location = new System.Drawing.Point(268, 49);
            this.dgvPublic.Name = "dgvPublic";
            this.dgvPublic.RowHeadersVisible = false;
            this.dgvPublic.RowTemplate.Height = 23;
            this.dgvPublic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPublic.Size = new System.Drawing.Size(167, 193);
            this.dgvPublic.TabIndex = 12;
            // 
            // clmPublicUser
            // 
            this.clmPublicUser.FillWeight = 78.33235F;
            this.clmPublicUser.HeaderText = "User";
            this.clmPublicUser.Name = "clmPublicUser";
            this.clmPublicUser.ReadOnly = true;
            // 
            // clmPublicUpdate
            // 
            this.clmPublicUpdate.FillWeight = 75.98238F;
            this.clmPublicUpdate.HeaderText = "Update";
            this.clmPublicUpdate.Name = "clmPublicUpdate";
            this.clmPublicUpdate.ReadOnly = true;
            // 
            // lbCreator
            // 
            this.lbCreator.AutoSize = true;
            this.lbCreator.Location = new System.Drawing.Point(95, 49);
            this.lbCreator.Name = "lbCreator";
            this.lbCreator.Size = new System.Drawing.Size(41, 12);
            this.lbCreator.TabIndex = 11;
            this.lbCreator.Text = "label1";
            // 
            // lbCreatorLabel
            // 
            this.lbCreatorLabel.AutoSize = true;
            this.lbCreatorLabel.Location = new System.Drawing.Point(11, 49);
            this.lbCreatorLabel.Name = "lbCreatorLabel";
            this.lbCreatorLabel.Size = new System.Drawing.Size(47, 12);
            this.lbCreatorLabel.TabIndex = 10;
            this.lbCreatorLabel.Text = "Creator";
            // 
            // lbDescrip
            // 
            this.lbDescrip.Location = new System.Drawing.Point(11, 110);
            this.lbDescrip.Name = "lbDescrip";
            this.lbDescrip.Size = new System.Drawing.Size(233, 132);
            this.lbDescrip.TabIndex = 9;
            this.lbDescrip.Text = "label8";
            // 
            // lbGroupName
            // 
            this.lbGroupName.AutoSize = true;
            this.lbGroupName.Location = new System.Drawing.Point(95, 22);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Size = new System.Drawing.Size(41, 12);
            this.lbGroupName.TabIndex = 8;
            this.lbGroupName.Text = "label1";
            // 
            // lboxAudit
            // 
            this.lboxAudit.BackColor = System.Drawing.SystemColors.Control;
            this.lboxAudit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lboxAudit.FormattingEnabled = true;
            this.lboxAudit.ItemHeight = 12;
            this.lboxAudit.Location = new System.Drawing.Point(450, 46);
            this.lboxAudit.Margin = new System.Windows.Forms.Padding(5);
            this.lboxAudit.Name = "lboxAudit";
            this.lboxAudit.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lboxAudit.Size = new System.Drawing.Size(164, 196);
            this.lboxAudit.TabIndex = 7;
            // 
            // lbAudit
            // 
            this.lbAudit.AutoSize = true;
            this.lbAudit.Location = new System.Drawing.Point(521, 22);
            this.lbAudit.Name = "lbAudit";
            this.lbAudit.Size = new System.Drawing.Size(41, 12);
            this.lbAudit.TabIndex = 6;
            this.lbAudit.Text = "label6";
            // 
            // lbAuditLabel
            // 
            this.lbAuditLabel.AutoSize = true;
            this.lbAuditLabel.Location = new System.Drawing.Point(448, 22);
            this.lbAuditLabel.Name = "lbAuditLabel";
            this.lbAuditLabel.Size = new System.Drawing.Size(35, 12);
            this.lbAuditLabel.TabIndex = 5;
            this.lbAuditLabel.Text = "Audit";
            // 
            // lbPublic
            // 
            this.lbPublic.AutoSize = true;
            this.lbPublic.Location = new System.Drawing.Point(350, 22);
            this.lbPublic.Name = "lbPublic";
            this.lbPublic.Size = new System.Drawing.Size(41, 12);
            this.lbPublic.TabIndex = 3;
            this.lbPublic.Text = "label4";
            // 
            // lbPublicLabel
            // 
            this.lbPublicLabel.AutoSize = true;
            this.lbPublicLabel.Location = new System.Drawing.Point(266, 22);
            this.lbPublicLabel.Name = "lbPublicLabel";
            this.lbPublicLabel.Size = new System.Drawing.Size(41, 12);
            this.lbPublicLabel.TabIndex = 2;
            this.lbPublicLabel.Text = "Public";
            // 
            // lbDescripLabel
            // 
            this.lbDescripLabel.AutoSize = true;
            this.lbDescripLabel.Location = new System.Drawing.Point(11, 78);
            this.lbDescripLabel.Name = "lbDescripLabel";
            this.lbDescripLabel.Size = new System.Drawing.Size(47, 12);
            this.lbDescripLabel.TabIndex = 1;
            this.lbDescripLabel.Text = "Descrip";
            // 
            // lbGroupNameLabel
            // 
            this.lbGroupNameLabel.AutoSize = true;
            this.lbGroupNameLabel.Location = new System.Drawing.Point(11, 22);
            this.lbGroupNameLabel.Name = "lbGroupNameLabel";
            this.lbGroupNameLabel.Size = new System.Drawing.Size(59, 12);
            this.lbGroupNameLabel.TabIndex = 0;
            this.lbGroupNameLabel.Text = "GroupName";
            // 
            // tvMethod
            // 
            this.tvMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMethod.CheckBoxes = true;
            this.tvMethod.ContextMenuStrip = this.cmsMethod;
            this.tvMethod.LabelEdit = true;
            this.tvMethod.Location = new System.Drawing.Point(317, 20);
            this.tvMethod.Name = "tvMethod";
            this.tvMethod.ShowNodeToolTips = true;
            this.tvMethod.Size = new System.Drawing.Size(297, 270);
            this.tvMethod.TabIndex = 1;
            this.tvMethod.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMethod_NodeMouseDoubleClick);
            this.tvMethod.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMethod_AfterLabelEdit);
            this.tvMethod.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMethod_BeforeExpand);
            this.tvMethod.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMethod_NodeMouseClick);
            this.tvMethod.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMethod_BeforeLabelEdit);
            // 
            // cmsMethod
            // 
            this.cmsMethod.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.cmsMethod.Name = "cmsMethod";
            this.cmsMethod.Size = new System.Drawing.Size(113, 70);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(289, 602);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dgvOperate
            // 
            this.dgvOperate.AllowUserToAddRows = false;
            this.dgvOperate.AllowUserToResizeRows = false;
            this.dgvOperate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOperate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvOperate.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvOperate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOperate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmOpeTime,
            this.clmOpeContent,
            this.clmOpeOperator,
            this.clmOpeComment});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOperate.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOperate.Location = new System.Drawing.Point(13, 20);
            this.dgvOperate.Name = "dgvOperate";
            this.dgvOperate.ReadOnly = true;
            this.dgvOperate.RowHeadersVisible = false;
            this.dgvOperate.RowTemplate.Height = 23;
            this.dgvOperate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOperate.Size = new System.Drawing.Size(287, 270);
            this.dgvOperate.TabIndex = 6;
            // 
            // clmOpeTime
            // 
            this.clmOpeTime.HeaderText = "OpeTime";
            this.clmOpeTime.Name = "clmOpeTime";
            this.clmOpeTime.ReadOnly = true;
            this.clmOpeTime.Width = 72;
            // 
            // clmOpeContent
            // 
            this.clmOpeContent.HeaderText = "Content";
            this.clmOpeContent.Name = "clmOpeContent";
            this.clmOpeContent.ReadOnly = true;
            this.clmOpeContent.Width = 72;
            // 
            // clmOpeOperator
            // 
            this.clmOpeOperator.HeaderText = "Operator";
            this.clmOpeOperator.Name = "clmOpeOperator";
            this.clmOpeOperator.ReadOnly = true;
            this.clmOpeOperator.Width = 78;
            // 
            // clmOpeComment
            // 
            this.clmOpeComment.HeaderText = "Comment";
            this.clmOpeComment.Name = "clmOpeComment";
            this.clmOpeComment.ReadOnly = true;
            this.clmOpeComment.Width = 72;
            // 
            // gbDetail
            // 
            this.gbDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDetail.Controls.Add(this.tvMethod);
            this.gbDetail.Controls.Add(this.dgvOperate);
            this.gbDetail.Location = new System.Drawing.Point(12, 275);
            this.gbDetail.Name = "gbDetail";
            this.gbDetail.Size = new System.Drawing.Size(629, 304);
            this.gbDetail.TabIndex = 9;
            this.gbDetail.TabStop = false;
            this.gbDetail.Text = "groupBox1";
            // 
            // ViewProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 632);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbInfo);
            this.Controls.Add(this.gbDetail);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewProjectForm";
            this.Text = "ViewProjectForm";
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublic)).EndInit();
            this.cmsMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperate)).EndInit();
            this.gbDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbInfo;
        private System.Windows.Forms.ListBox lboxAudit;
        private System.Windows.Forms.Label lbAudit;
        private System.Windows.Forms.Label lbAuditLabel;
        private System.Windows.Forms.Label lbPublic;
        private System.Windows.Forms.Label lbPublicLabel;
        private System.Windows.Forms.Label lbDescripLabel;
        private System.Windows.Forms.Label lbGroupNameLabel;
        private System.Windows.Forms.TreeView tvMethod;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lbDescrip;
        private System.Windows.Forms.Label lbGroupName;
        private System.Windows.Forms.DataGridView dgvOperate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOpeTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOpeContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOpeOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOpeComment;
        private System.Windows.Forms.ContextMenuStrip cmsMethod;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.Label lbCreatorLabel;
        private System.Windows.Forms.Label lbCreator;
        private System.Windows.Forms.DataGridView dgvPublic;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPublicUser;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmPublicUpdate;
        private System.Windows.Forms.GroupBox gbDetail;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
    }
}
