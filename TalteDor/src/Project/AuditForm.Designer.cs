namespace TalteDor.Project
{
    partial class AuditForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAuditRefresh = new System.Windows.Forms.Button();
            this.dgvAudit = new System.Windows.Forms.DataGridView();
            this.clmAuditSeq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditOpetime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditOperator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAuditOperate = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnAuditFilter = new System.Windows.Forms.Button();
            this.btnAuditSave = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbProject = new System.Windows.Forms.Label();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.lbOperateObj = new System.Windows.Forms.Label();
            this.tbOperateObj = new System.Windows.Forms.TextBox();
            this.btnAuditPrint = new System.Windows.Forms.Button();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAudit)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAuditRefresh
            // 
            this.btnAuditRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAuditRefresh.Location = new System.Drawing.Point(562, 12);
            this.btnAuditRefresh.Name = "btnAuditRefresh";
            this.btnAuditRefresh.Size = new System.Drawing.Size(59, 23);
            this.btnAuditRefresh.TabIndex = 15;
            this.btnAuditRefresh.Text = "Refresh";
            this.btnAuditRefresh.UseVisualStyleBackColor = true;
            this.btnAuditRefresh.Click += new System.EventHandler(this.btnAuditRefresh_Click);
            // 
            // dgvAudit
            // 
            this.dgvAudit.AllowUserToAddRows = false;
            this.dgvAudit.AllowUserToDeleteRows = false;
            this.dgvAudit.AllowUserToResizeRows = false;
            this.dgvAudit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAudit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAudit.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAudit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAudit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAudit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmAuditSeq,
            this.clmAuditVersion,
            this.clmAuditOpetime,
            this.clmAuditItem,
            this.clmAuditContent,
            this.clmAuditOperator,
            this.clmAuditComment,
            this.clmAuditFileName,
            this.clmAuditOperate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAudit.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAudit.Location = new System.Drawing.Point(0, 74);
            this.dgvAudit.Name = "dgvAudit";
            this.dgvAudit.ReadOnly = true;
            this.dgvAudit.RowHeadersWidth = 30;
            this.dgvAudit.RowTemplate.Height = 23;
            this.dgvAudit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAudit.Size = new System.Drawing.Size(633, 353);
            this.dgvAudit.TabIndex = 12;
            this.dgvAudit.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvAudit_SortCompare);
            this.dgvAudit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAudit_CellClick);
            // 
            // clmAuditSeq
            // 
            this.clmAuditSeq.HeaderText = "Seq";
            this.clmAuditSeq.Name = "clmAuditSeq";
            this.clmAuditSeq.ReadOnly = true;
            // 
            // clmAuditVersion
            // 
            this.clmAuditVersion.HeaderText = "Version";
            this.clmAuditVersion.Name = "clmAuditVersion";
            this.clmAuditVersion.ReadOnly = true;
            // 
            // clmAuditOpetime
            // 
            this.clmAuditOpetime.HeaderText = "OpeTime";
            this.clmAuditOpetime.Name = "clmAuditOpetime";
            this.clmAuditOpetime.ReadOnly = true;
            // 
            // clmAuditItem
            // 
            this.clmAuditItem.HeaderText = "Item";
            this.clmAuditItem.Name = "clmAuditItem";
            this.clmAuditItem.ReadOnly = true;
            // 
            // clmAuditContent
            // 
            this.clmAuditContent.HeaderText = "Content";
            this.clmAuditContent.Name = "clmAuditContent";
            this.clmAuditContent.ReadOnly = true;
            // 
            // clmAuditOperator
            // 
            this.clmAuditOperator.HeaderText = "Operator";
            this.clmAuditOperator.Name = "clmAuditOperator";
            this.clmAuditOperator.ReadOnly = true;
            // 
            // clmAuditComment
            // 
            this.clmAuditComment.HeaderText = "Comment";
            this.clmAuditComment.Name = "clmAuditComment";
            this.clmAuditComment.ReadOnly = true;
            // 
            // clmAuditFileName
            // 
            this.clmAuditFileName.HeaderText = "FileName";
            this.clmAuditFileName.Name = "clmAuditFileName";
            this.clmAuditFileName.ReadOnly = true;
            // 
            // clmAuditOperate
            // 
            this.clmAuditOperate.HeaderText = "Operate";
            this.clmAuditOperate.Name = "clmAuditOperate";
            this.clmAuditOperate.ReadOnly = true;
            this.clmAuditOperate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // btnAuditFilter
            // 
            this.btnAuditFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAuditFilter.Location = new System.Drawing.Point(432, 12);
            this.btnAuditFilter.Name = "btnAuditFilter";
            this.btnAuditFilter.Size = new System.Drawing.Size(59, 23);
            this.btnAuditFilter.TabIndex = 13;
            this.btnAuditFilter.Text = "Filter";
            this.btnAuditFilter.UseVisualStyleBackColor = true;
            this.btnAuditFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnAuditSave
            // 
            this.btnAuditSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAuditSave.Location = new System.Drawing.Point(497, 12);
            this.btnAuditSave.Name = "btnAuditSave";
            this.btnAuditSave.Size = new System.Drawing.Size(59, 23);
            this.btnAuditSave.TabIndex = 14;
            this.btnAuditSave.Text = "Save";
            this.btnAuditSave.UseVisualStyleBackColor = true;
            this.btnAuditSave.Click += new System.EventHandler(this.btnAuditSave_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslbStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 430);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(633, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslbStatus
            // 
            this.tsslbStatus.Name = "tsslbStatus";
            this.tsslbStatus.Size = new System.Drawing.Size(43, 17);
            this.tsslbStatus.Text = "Status";
            // 
            // lbProject
            // 
            this.lbProject.AutoSize = true;
            this.lbProject.Location = new System.Drawing.Point(13, 22);
            this.lbProject.Name = "lbProject";
            this.lbProject.Size = new System.Drawing.Size(47, 12);
            this.lbProject.TabIndex = 17;
            this.lbProject.Text = "Project";
            // 
            // lbOperateObj
            // 
            this.lbOperateObj.AutoSize = true;
            this.lbOperateObj.Location = new System.Drawing.Point(13, 47);
            this.lbOperateObj.Name = "lbOperateObj";
            this.lbOperateObj.Size = new System.Drawing.Size(65, 12);
            this.lbOperateObj.TabIndex = 18;
            this.lbOperateObj.Text = "OperateObj";
            // 
            // tbOperateObj
            // 
            this.tbOperateObj.Location = new System.Drawing.Point(85, 44);
            this.tbOperateObj.Name = "tbOperateObj";
            this.tbOperateObj.Size = new System.Drawing.Size(131, 21);
            this.tbOperateObj.TabIndex = 19;
            // 
            // btnAuditPrint
            // 
            this.btnAuditPrint.Location = new System.Drawing.Point(432, 44);
            this.btnAuditPrint.Name = "btnAuditPrint";
            this.btnAuditPrint.Size = new System.Drawing.Size(59, 23);
            this.btnAuditPrint.TabIndex = 20;
            this.btnAuditPrint.Text = "Print";
            this.btnAuditPrint.UseVisualStyleBackColor = true;
            this.btnAuditPrint.Click += new System.EventHandler(this.btnAuditPrint_Click);
            // 
            // printDoc
            // 
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // AuditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 452);
            this.Controls.Add(this.btnAuditPrint);
            this.Controls.Add(this.tbOperateObj);
            this.Controls.Add(this.lbOperateObj);
            this.Controls.Add(this.lbProject);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnAuditRefresh);
            this.Controls.Add(this.dgvAudit);
            this.Controls.Add(this.btnAuditFilter);
            this.Controls.Add(this.btnAuditSave);
            this.Name = "AuditForm";
            this.Text = "AuditForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAudit)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnAuditRefresh;
        private System.Windows.Forms.DataGridView dgvAudit;
        private System.Windows.Forms.Button btnAuditFilter;
        private System.Windows.Forms.Button btnAuditSave;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslbStatus;
        private System.Windows.Forms.Label lbProject;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditSeq;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditOpetime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditOperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAuditFileName;
        private System.Windows.Forms.DataGridViewLinkColumn clmAuditOperate;
        private System.Windows.Forms.Label lbOperateObj;
        private System.Windows.Forms.TextBox tbOperateObj;
        private System.Windows.Forms.Button btnAuditPrint;
        private System.Drawing.Printing.PrintDocument printDoc;
    }
}
