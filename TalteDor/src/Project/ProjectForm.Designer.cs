namespace TalteDor.Project
{
    partial class ProjectForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbGroupLabel = new System.Windows.Forms.Label();
            this.lbNameLabel = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbDescripLabel = new System.Windows.Forms.Label();
            this.tbDescrip = new System.Windows.Forms.TextBox();
            this.cbPublic = new System.Windows.Forms.CheckBox();
            this.cbAudit = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.clbAudit = new System.Windows.Forms.CheckedListBox();
            this.lbGroupName = new System.Windows.Forms.Label();
            this.ttGroup = new System.Windows.Forms.ToolTip(this.components);
            this.lbCreatorLabel = new System.Windows.Forms.Label();
            this.lbCreator = new System.Windows.Forms.Label();
            this.lvPublicSource = new System.Windows.Forms.ListView();
            this.gbPublic = new System.Windows.Forms.GroupBox();
            this.dgvPublicTarget = new System.Windows.Forms.DataGridView();
            this.clmPublicUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPublicUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnPublicBack = new System.Windows.Forms.Button();
            this.btnPublicTo = new System.Windows.Forms.Button();
            this.btnGroup = new System.Windows.Forms.Button();
            this.btnCreator = new System.Windows.Forms.Button();
            this.cbCreator = new System.Windows.Forms.ComboBox();
            this.cbAuditComment = new System.Windows.Forms.CheckBox();
            this.gbPublic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublicTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // lbGroupLabel
            // 
            this.lbGroupLabel.AutoSize = true;
            this.lbGroupLabel.Location = new System.Drawing.Point(29, 31);
            this.lbGroupLabel.Name = "lbGroupLabel";
            this.lbGroupLabel.Size = new System.Drawing.Size(35, 12);
            this.lbGroupLabel.TabIndex = 0;
            this.lbGroupLabel.Text = "Group";
            // 
            // lbNameLabel
            // 
            this.lbNameLabel.AutoSize = true;
            this.lbNameLabel.Location = new System.Drawing.Point(29, 116);
            this.lbNameLabel.Name = "lbNameLabel";
            this.lbNameLabel.Size = new System.Drawing.Size(29, 12);
            this.lbNameLabel.TabIndex = 2;
            this.lbNameLabel.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(118, 113);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(247, 21);
            this.tbName.TabIndex = 3;
            // 
            // lbDescripLabel
            // 
            this.lbDescripLabel.AutoSize = true;
            this.lbDescripLabel.Location = new System.Drawing.Point(29, 151);
            this.lbDescripLabel.Name = "lbDescripLabel";
            this.lbDescripLabel.Size = new System.Drawing.Size(71, 12);
            this.lbDescripLabel.TabIndex = 4;
            this.lbDescripLabel.Text = "Description";
            // 
            // tbDescrip
            // 
            this.tbDescrip.Location = new System.Drawing.Point(118, 151);
            this.tbDescrip.Multiline = true;
            this.tbDescrip.Name = "tbDescrip";
            this.tbDescrip.Size = new System.Drawing.Size(247, 56);
            this.tbDescrip.TabIndex = 5;
            // 
            // cbPublic
            // 
            this.cbPublic.AutoSize = true;
            this.cbPublic.Location = new System.Drawing.Point(31, 225);
            this.cbPublic.Name = "cbPublic";
            this.cbPublic.Size = new System.Drawing.Size(60, 16);
            this.cbPublic.TabIndex = 6;
            this.cbPublic.Text = "Public";
            this.cbPublic.UseVisualStyleBackColor = true;
            this.cbPublic.CheckedChanged += new System.EventHandler(this.cbPublic_CheckedChanged);
            // 
            // cbAudit
            // 
            this.cbAudit.AutoSize = true;
            this.cbAudit.Location = new System.Drawing.Point(31, 428);
            this.cbAudit.Name = "cbAudit";
            this.cbAudit.Size = new System.Drawing.Size(54, 16);
            this.cbAudit.TabIndex = 8;
            this.cbAudit.Text = "Audit";
            this.cbAudit.UseVisualStyleBackColor = true;
            this.cbAudit.CheckStateChanged += new System.EventHandler(this.cbAudit_CheckStateChanged);
            this.cbAudit.CheckedChanged += new System.EventHandler(this.cbAudit_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(141, 588);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OkAndStart";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // clbAudit
            // 
            this.clbAudit.BackColor = System.Drawing.SystemColors.Window;
            this.clbAudit.CheckOnClick = true;
            this.clbAudit.FormattingEnabled = true;
            this.clbAudit.Location = new System.Drawing.Point(31, 450);
            this.clbAudit.Name = "clbAudit";
            this.clbAudit.Size = new System.Drawing.Size(334, 132);
            this.clbAudit.TabIndex = 0;
            this.clbAudit.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbAudit_ItemCheck);
            // 
            // lbGroupName
            // 
            this.lbGroupName.AutoSize = true;
            this.lbGroupName.Location = new System.Drawing.Point(116, 31);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Size = new System.Drawing.Size(59, 12);
            this.lbGroupName.TabIndex = 11;
            this.lbGroupName.Text = "GroupName";
            // 
            // lbCreatorLabel
            // 
            this.lbCreatorLabel.AutoSize = true;
            this.lbCreatorLabel.Location = new System.Drawing.Point(29, 71);
            this.lbCreatorLabel.Name = "lbCreatorLabel";
            this.lbCreatorLabel.Size = new System.Drawing.Size(47, 12);
            this.lbCreatorLabel.TabIndex = 12;
            this.lbCreatorLabel.Text = "Creator";
            // 
            // lbCreator
            // 
            this.lbCreator.AutoSize = true;
            this.lbCreator.Location = new System.Drawing.Point(116, 71);
            this.lbCreator.Name = "lbCreator";
            this.lbCreator.Size = new System.Drawing.Size(47, 12);
            this.lbCreator.TabIndex = 13;
            this.lbCreator.Text = "Creator";
            // 
            // lvPublicSource
            // 
            this.lvPublicSource.BackColor = System.Drawing.SystemColors.Window;
            this.lvPublicSource.Location = new System.Drawing.Point(6, 20);
            this.lvPublicSource.Name = "lvPublicSource";
            this.lvPublicSource.Size = new System.Drawing.Size(105, 137);
            this.lvPublicSource.TabIndex = 4;
            this.lvPublicSource.UseCompatibleStateImageBehavior = false;
            this.lvPublicSource.View = System.Windows.Forms.View.List;
            // 
            // gbPublic
            // 
            this.gbPublic.Controls.Add(this.dgvPublicTarget);
            this.gbPublic.Controls.Add(this.lvPublicSource);
            this.gbPublic.Controls.Add(this.btnPublicBack);
            this.gbPublic.Controls.Add(this.btnPublicTo);
            this.gbPublic.Location = new System.Drawing.Point(31, 247);
            this.gbPublic.Name = "gbPublic";
            this.gbPublic.Size = new System.Drawing.Size(334, 163);
            this.gbPublic.TabIndex = 7;
            this.gbPublic.TabStop = false;
            // 
            // dgvPublicTarget
            // 
            this.dgvPublicTarget.AllowUserToAddRows = false;
            this.dgvPublicTarget.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPublicTarget.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPublicTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPublicTarget.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPublicTarget.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmPublicUser,
            this.clmPublicUpdate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPublicTarget.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPublicTarget.Location = new System.Drawing.Point(179, 20);
            this.dgvPublicTarget.Name = "dgvPublicTarget";
            this.dgvPublicTarget.RowHeadersVisible = false;
            this.dgvPublicTarget.RowTemplate.Height = 23;
            this.dgvPublicTarget.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPublicTarget.Size = new System.Drawing.Size(143, 137);
            this.dgvPublicTarget.TabIndex = 5;
            this.dgvPublicTarget.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPublicTarget_CellValueChanged);
            // 
            // clmPublicUser
            // 
            this.clmPublicUser.FillWeight = 120F;
            this.clmPublicUser.HeaderText = "User";
            this.clmPublicUser.Name = "clmPublicUser";
            this.clmPublicUser.ReadOnly = true;
            // 
            // clmPublicUpdate
            // 
            this.clmPublicUpdate.FillWeight = 98.47716F;
            this.clmPublicUpdate.HeaderText = "Update";
            this.clmPublicUpdate.Name = "clmPublicUpdate";
            // 
            // btnPublicBack
            // 
            this.btnPublicBack.Location = new System.Drawing.Point(127, 99);
            this.btnPublicBack.Name = "btnPublicBack";
            this.btnPublicBack.Size = new System.Drawing.Size(37, 26);
            this.btnPublicBack.TabIndex = 3;
            this.btnPublicBack.Text = "<";
            this.btnPublicBack.UseVisualStyleBackColor = true;
            this.btnPublicBack.Click += new System.EventHandler(this.btnPublicBack_Click);
            // 
            // btnPublicTo
            // 
            this.btnPublicTo.Location = new System.Drawing.Point(127, 49);
            this.btnPublicTo.Name = "btnPublicTo";
            this.btnPublicTo.Size = new System.Drawing.Size(37, 29);
            this.btnPublicTo.TabIndex = 2;
            this.btnPublicTo.Text = ">";
            this.btnPublicTo.UseVisualStyleBackColor = true;
            this.btnPublicTo.Click += new System.EventHandler(this.btnPublicTo_Click);
            // 
            // btnGroup
            // 
            this.btnGroup.Location = new System.Drawing.Point(306, 26);
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Size = new System.Drawing.Size(59, 23);
            this.btnGroup.TabIndex = 14;
            this.btnGroup.Text = "Group";
            this.btnGroup.UseVisualStyleBackColor = true;
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // btnCreator
            // 
            this.btnCreator.Location = new System.Drawing.Point(306, 66);
            this.btnCreator.Name = "btnCreator";
            this.btnCreator.Size = new System.Drawing.Size(59, 23);
            this.btnCreator.TabIndex = 15;
            this.btnCreator.Text = "Creator";
            this.btnCreator.UseVisualStyleBackColor = true;
            this.btnCreator.Click += new System.EventHandler(this.btnCreator_Click);
            // 
            // cbCreator
            // 
            this.cbCreator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCreator.FormattingEnabled = true;
            this.cbCreator.Location = new System.Drawing.Point(210, 68);
            this.cbCreator.Name = "cbCreator";
            this.cbCreator.Size = new System.Drawing.Size(90, 20);
            this.cbCreator.TabIndex = 16;
            // 
            // cbAuditComment
            // 
            this.cbAuditComment.AutoSize = true;
            this.cbAuditComment.Location = new System.Drawing.Point(109, 428);
            this.cbAuditComment.Name = "cbAuditComment";
            this.cbAuditComment.Size = new System.Drawing.Size(66, 16);
            this.cbAuditComment.TabIndex = 8;
            this.cbAuditComment.Text = "Comment";
            this.cbAuditComment.UseVisualStyleBackColor = true;
            // 
            // ProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 623);
            this.Controls.Add(this.cbCreator);
            this.Controls.Add(this.btnCreator);
            this.Controls.Add(this.btnGroup);
            this.Controls.Add(this.lbCreator);
            this.Controls.Add(this.lbCreatorLabel);
            this.Controls.Add(this.lbGroupName);
            this.Controls.Add(this.clbAudit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbAuditComment);
            this.Controls.Add(this.cbAudit);
            this.Controls.Add(this.gbPublic);
            this.Controls.Add(this.cbPublic);
            this.Controls.Add(this.tbDescrip);
            this.Controls.Add(this.lbDescripLabel);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbNameLabel);
            this.Controls.Add(this.lbGroupLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectForm";
            this.Text = "ProjectForm";
            this.gbPublic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublicTarget)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbGroupLabel;
        private System.Windows.Forms.Label lbNameLabel;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbDescripLabel;
        private System.Windows.Forms.TextBox tbDescrip;
        private System.Windows.Forms.CheckBox cbPublic;
        private System.Windows.Forms.CheckBox cbAudit;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckedListBox clbAudit;
        private System.Windows.Forms.Label lbGroupName;
        private System.Windows.Forms.ToolTip ttGroup;
        private System.Windows.Forms.Label lbCreatorLabel;
        private System.Windows.Forms.Label lbCreator;
        private System.Windows.Forms.ListView lvPublicSource;
        private System.Windows.Forms.GroupBox gbPublic;
        private System.Windows.Forms.Button btnPublicBack;
        private System.Windows.Forms.Button btnPublicTo;
        private System.Windows.Forms.DataGridView dgvPublicTarget;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPublicUser;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmPublicUpdate;
        private System.Windows.Forms.Button btnGroup;
        private System.Windows.Forms.Button btnCreator;
        private System.Windows.Forms.ComboBox cbCreator;
        private System.Windows.Forms.CheckBox cbAuditComment;
    }
}
