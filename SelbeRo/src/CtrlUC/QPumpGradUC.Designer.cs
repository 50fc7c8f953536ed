namespace SelbeRo.CtrlUC
{
    partial class QPumpGradUC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsGrad = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plGrad = new System.Windows.Forms.Panel();
            this.dgvGrad = new System.Windows.Forms.DataGridView();
            this.clmGradTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbEnd = new System.Windows.Forms.Label();
            this.cbEnd = new System.Windows.Forms.ComboBox();
            this.btnSvSet = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnInit = new System.Windows.Forms.Button();
            this.btnGradGraph = new System.Windows.Forms.Button();
            this.dgvSv = new System.Windows.Forms.DataGridView();
            this.clmSvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSvComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coordinate1 = new Dalvanix.Ctrl.Coordinate();
            this.cmsGrad.SuspendLayout();
            this.plGrad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsGrad
            // 
            this.cmsGrad.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsGrad.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsGrad.Name = "cmsGrad";
            this.cmsGrad.Size = new System.Drawing.Size(127, 52);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(126, 24);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(126, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // plGrad
            // 
            this.plGrad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plGrad.Controls.Add(this.dgvGrad);
            this.plGrad.Location = new System.Drawing.Point(36, 44);
            this.plGrad.Margin = new System.Windows.Forms.Padding(4);
            this.plGrad.Name = "plGrad";
            this.plGrad.Size = new System.Drawing.Size(409, 278);
            this.plGrad.TabIndex = 37;
            // 
            // dgvGrad
            // 
            this.dgvGrad.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGrad.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGrad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGrad.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGrad.ColumnHeadersHeight = 41;
            this.dgvGrad.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmGradTime,
            this.clmGradSv0,
            this.clmGradSv1,
            this.clmGradSv2,
            this.clmGradSv3});
            this.dgvGrad.ContextMenuStrip = this.cmsGrad;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrad.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGrad.Location = new System.Drawing.Point(1, 0);
            this.dgvGrad.Margin = new System.Windows.Forms.Padding(4);
            this.dgvGrad.Name = "dgvGrad";
            this.dgvGrad.RowTemplate.Height = 23;
            this.dgvGrad.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrad.Size = new System.Drawing.Size(402, 301);
            this.dgvGrad.TabIndex = 26;
            this.dgvGrad.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrad_CellValidated);
            this.dgvGrad.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvGrad_CellValidating);
            this.dgvGrad.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGrad_RowValidating);
            // 
            // clmGradTime
            // 
            dataGridViewCellStyle3.Format = "N1";
            this.clmGradTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmGradTime.HeaderText = "Time";
            this.clmGradTime.Name = "clmGradTime";
            this.clmGradTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv0
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.Format = "N1";
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.clmGradSv0.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmGradSv0.HeaderText = "Sv0";
            this.clmGradSv0.Name = "clmGradSv0";
            this.clmGradSv0.ReadOnly = true;
            this.clmGradSv0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv1
            // 
            dataGridViewCellStyle5.Format = "N1";
            this.clmGradSv1.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmGradSv1.HeaderText = "Sv1";
            this.clmGradSv1.Name = "clmGradSv1";
            this.clmGradSv1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv2
            // 
            dataGridViewCellStyle6.Format = "N1";
            this.clmGradSv2.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmGradSv2.HeaderText = "Sv2";
            this.clmGradSv2.Name = "clmGradSv2";
            this.clmGradSv2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv3
            // 
            dataGridViewCellStyle7.Format = "N1";
            this.clmGradSv3.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmGradSv3.HeaderText = "Sv3";
            this.clmGradSv3.Name = "clmGradSv3";
            this.clmGradSv3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbEnd
            // 
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(13, 217);
            this.lbEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(31, 15);
            this.lbEnd.TabIndex = 43;
            this.lbEnd.Text = "End";
            // 
            // cbEnd
            // 
            this.cbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnd.FormattingEnabled = true;
            this.cbEnd.Location = new System.Drawing.Point(107, 214);
            this.cbEnd.Margin = new System.Windows.Forms.Padding(4);
            this.cbEnd.Name = "cbEnd";
            this.cbEnd.Size = new System.Drawing.Size(115, 23);
            this.cbEnd.TabIndex = 42;
            // 
            // btnSvSet
            // 
            this.btnSvSet.Location = new System.Drawing.Point(464, 293);
            this.btnSvSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSvSet.Name = "btnSvSet";
            this.btnSvSet.Size = new System.Drawing.Size(95, 29);
            this.btnSvSet.TabIndex = 45;
            this.btnSvSet.Text = "Set";
            this.btnSvSet.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnInit);
            this.panel1.Controls.Add(this.btnGradGraph);
            this.panel1.Controls.Add(this.dgvSv);
            this.panel1.Controls.Add(this.lbEnd);
            this.panel1.Controls.Add(this.cbEnd);
            this.panel1.Location = new System.Drawing.Point(458, 44);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 303);
            this.panel1.TabIndex = 46;
            // 
            // btnInit
            // 
            this.btnInit.Location = new System.Drawing.Point(16, 257);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(83, 28);
            this.btnInit.TabIndex = 49;
            this.btnInit.Text = "Init";
            this.btnInit.UseVisualStyleBackColor = true;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnGradGraph
            // 
            this.btnGradGraph.Location = new System.Drawing.Point(122, 256);
            this.btnGradGraph.Margin = new System.Windows.Forms.Padding(4);
            this.btnGradGraph.Name = "btnGradGraph";
            this.btnGradGraph.Size = new System.Drawing.Size(100, 29);
            this.btnGradGraph.TabIndex = 48;
            this.btnGradGraph.Text = "Graph";
            this.btnGradGraph.UseVisualStyleBackColor = true;
            this.btnGradGraph.Click += new System.EventHandler(this.btnGradGraph_Click);
            // 
            // dgvSv
            // 
            this.dgvSv.AllowUserToAddRows = false;
            this.dgvSv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSvName,
            this.clmSvComment});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSv.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSv.Location = new System.Drawing.Point(4, 4);
            this.dgvSv.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSv.Name = "dgvSv";
            this.dgvSv.RowTemplate.Height = 23;
            this.dgvSv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSv.Size = new System.Drawing.Size(218, 196);
            this.dgvSv.TabIndex = 47;
            // 
            // clmSvName
            // 
            this.clmSvName.FillWeight = 53.59101F;
            this.clmSvName.HeaderText = "Name";
            this.clmSvName.Name = "clmSvName";
            this.clmSvName.ReadOnly = true;
            this.clmSvName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSvComment
            // 
            this.clmSvComment.FillWeight = 84.20298F;
            this.clmSvComment.HeaderText = "Comment";
            this.clmSvComment.Name = "clmSvComment";
            // 
            // coordinate1
            // 
            this.coordinate1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.coordinate1.ClrLineByX = System.Drawing.Color.Red;
            this.coordinate1.Curves = null;
            this.coordinate1.DrawLineByX = false;
            this.coordinate1.DrawVLine = true;
            this.coordinate1.Fill = false;
            this.coordinate1.LineByX = 0F;
            this.coordinate1.Location = new System.Drawing.Point(703, 44);
            this.coordinate1.Margin = new System.Windows.Forms.Padding(5);
            this.coordinate1.Name = "coordinate1";
            this.coordinate1.Size = new System.Drawing.Size(399, 303);
            this.coordinate1.TabIndex = 47;
            this.coordinate1.TextX = null;
            this.coordinate1.TextY = null;
            this.coordinate1.Title = null;
            // 
            // QPumpGradUC
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coordinate1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSvSet);
            this.Controls.Add(this.plGrad);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "QPumpGradUC";
            this.Size = new System.Drawing.Size(1138, 420);
            this.cmsGrad.ResumeLayout(false);
            this.plGrad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsGrad;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        protected System.Windows.Forms.Panel plGrad;
        protected System.Windows.Forms.DataGridView dgvGrad;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGradTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv0;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv3;
        protected System.Windows.Forms.Label lbEnd;
        protected System.Windows.Forms.ComboBox cbEnd;
        protected System.Windows.Forms.Button btnSvSet;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.DataGridView dgvSv;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSvName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSvComment;
        private System.Windows.Forms.Button btnInit;
        protected System.Windows.Forms.Button btnGradGraph;
        protected Dalvanix.Ctrl.Coordinate coordinate1;
    }
}
