namespace SzCtrlFC.Win
{
    partial class FCollectUC_FC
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
            this.cmsSeq = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.cbEndVialCol = new System.Windows.Forms.ComboBox();
            this.cbEndVialRow = new System.Windows.Forms.ComboBox();
            this.cbStartVialCol = new System.Windows.Forms.ComboBox();
            this.cbEndVialRack = new System.Windows.Forms.ComboBox();
            this.cbStartVialRow = new System.Windows.Forms.ComboBox();
            this.cbStartVialRack = new System.Windows.Forms.ComboBox();
            this.dgvSeq = new System.Windows.Forms.DataGridView();
            this.nudFlow = new System.Windows.Forms.NumericUpDown();
            this.lbFlow = new System.Windows.Forms.Label();
            this.lbEndVial = new System.Windows.Forms.Label();
            this.lbStartVial = new System.Windows.Forms.Label();
            this.btnSetLocat = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.nudVolume = new System.Windows.Forms.NumericUpDown();
            this.lbVolume = new System.Windows.Forms.Label();
            this.lbVialCol = new System.Windows.Forms.Label();
            this.lbVialRow = new System.Windows.Forms.Label();
            this.lbVialRack = new System.Windows.Forms.Label();
            this.lbDelayVolume = new System.Windows.Forms.Label();
            this.nudDelayVolume = new System.Windows.Forms.NumericUpDown();
            this.cbDelayOffset = new System.Windows.Forms.CheckBox();
            this.clmNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsSeq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsSeq
            // 
            this.cmsSeq.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsSeq.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiDelete,
            this.tsmiInsert});
            this.cmsSeq.Name = "cmsSeq";
            this.cmsSeq.Size = new System.Drawing.Size(127, 76);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(126, 24);
            this.tsmiAdd.Text = "Add";
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(126, 24);
            this.tsmiDelete.Text = "Delete";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // tsmiInsert
            // 
            this.tsmiInsert.Name = "tsmiInsert";
            this.tsmiInsert.Size = new System.Drawing.Size(126, 24);
            this.tsmiInsert.Text = "Insert";
            this.tsmiInsert.Click += new System.EventHandler(this.tsmiInsert_Click);
            // 
            // cbEndVialCol
            // 
            this.cbEndVialCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndVialCol.FormattingEnabled = true;
            this.cbEndVialCol.Location = new System.Drawing.Point(223, 75);
            this.cbEndVialCol.Name = "cbEndVialCol";
            this.cbEndVialCol.Size = new System.Drawing.Size(57, 23);
            this.cbEndVialCol.TabIndex = 13;
            // 
            // cbEndVialRow
            // 
            this.cbEndVialRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndVialRow.FormattingEnabled = true;
            this.cbEndVialRow.Location = new System.Drawing.Point(296, 75);
            this.cbEndVialRow.Name = "cbEndVialRow";
            this.cbEndVialRow.Size = new System.Drawing.Size(57, 23);
            this.cbEndVialRow.TabIndex = 13;
            // 
            // cbStartVialCol
            // 
            this.cbStartVialCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartVialCol.FormattingEnabled = true;
            this.cbStartVialCol.Location = new System.Drawing.Point(223, 35);
            this.cbStartVialCol.Name = "cbStartVialCol";
            this.cbStartVialCol.Size = new System.Drawing.Size(57, 23);
            this.cbStartVialCol.TabIndex = 13;
            // 
            // cbEndVialRack
            // 
            this.cbEndVialRack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndVialRack.FormattingEnabled = true;
            this.cbEndVialRack.Location = new System.Drawing.Point(149, 75);
            this.cbEndVialRack.Name = "cbEndVialRack";
            this.cbEndVialRack.Size = new System.Drawing.Size(57, 23);
            this.cbEndVialRack.TabIndex = 13;
            this.cbEndVialRack.SelectedIndexChanged += new System.EventHandler(this.cbStartEndVialNo_SelectedIndexChanged);
            // 
            // cbStartVialRow
            // 
            this.cbStartVialRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartVialRow.FormattingEnabled = true;
            this.cbStartVialRow.Location = new System.Drawing.Point(296, 35);
            this.cbStartVialRow.Name = "cbStartVialRow";
            this.cbStartVialRow.Size = new System.Drawing.Size(57, 23);
            this.cbStartVialRow.TabIndex = 13;
            // 
            // cbStartVialRack
            // 
            this.cbStartVialRack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartVialRack.FormattingEnabled = true;
            this.cbStartVialRack.Location = new System.Drawing.Point(149, 35);
            this.cbStartVialRack.Name = "cbStartVialRack";
            this.cbStartVialRack.Size = new System.Drawing.Size(57, 23);
            this.cbStartVialRack.TabIndex = 13;
            this.cbStartVialRack.SelectedIndexChanged += new System.EventHandler(this.cbStartEndVialNo_SelectedIndexChanged);
            // 
            // dgvSeq
            // 
            this.dgvSeq.AllowUserToAddRows = false;
            this.dgvSeq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSeq.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSeq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSeq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNo,
            this.clmStartTime,
            this.clmEndTime,
            this.clmParam});
            this.dgvSeq.ContextMenuStrip = this.cmsSeq;
            this.dgvSeq.Location = new System.Drawing.Point(390, 75);
            this.dgvSeq.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSeq.Name = "dgvSeq";
            this.dgvSeq.RowHeadersVisible = false;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSeq.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSeq.RowTemplate.Height = 23;
            this.dgvSeq.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSeq.Size = new System.Drawing.Size(440, 234);
            this.dgvSeq.TabIndex = 12;
            this.dgvSeq.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeq_CellDoubleClick);
            this.dgvSeq.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSeq_CellValidating);
            // 
            // nudFlow
            // 
            this.nudFlow.DecimalPlaces = 2;
            this.nudFlow.Location = new System.Drawing.Point(223, 123);
            this.nudFlow.Margin = new System.Windows.Forms.Padding(4);
            this.nudFlow.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudFlow.Name = "nudFlow";
            this.nudFlow.Size = new System.Drawing.Size(108, 25);
            this.nudFlow.TabIndex = 11;
            this.nudFlow.Validating += new System.ComponentModel.CancelEventHandler(this.nudFlow_Validating);
            // 
            // lbFlow
            // 
            this.lbFlow.AutoSize = true;
            this.lbFlow.Location = new System.Drawing.Point(49, 125);
            this.lbFlow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbFlow.Name = "lbFlow";
            this.lbFlow.Size = new System.Drawing.Size(39, 15);
            this.lbFlow.TabIndex = 10;
            this.lbFlow.Text = "Flow";
            // 
            // lbEndVial
            // 
            this.lbEndVial.AutoSize = true;
            this.lbEndVial.Location = new System.Drawing.Point(49, 78);
            this.lbEndVial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEndVial.Name = "lbEndVial";
            this.lbEndVial.Size = new System.Drawing.Size(63, 15);
            this.lbEndVial.TabIndex = 5;
            this.lbEndVial.Text = "EndVial";
            // 
            // lbStartVial
            // 
            this.lbStartVial.AutoSize = true;
            this.lbStartVial.Location = new System.Drawing.Point(49, 36);
            this.lbStartVial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStartVial.Name = "lbStartVial";
            this.lbStartVial.Size = new System.Drawing.Size(79, 15);
            this.lbStartVial.TabIndex = 6;
            this.lbStartVial.Text = "StartVial";
            // 
            // btnSetLocat
            // 
            this.btnSetLocat.Location = new System.Drawing.Point(390, 17);
            this.btnSetLocat.Name = "btnSetLocat";
            this.btnSetLocat.Size = new System.Drawing.Size(90, 34);
            this.btnSetLocat.TabIndex = 0;
            this.btnSetLocat.Text = "SetLocat";
            this.btnSetLocat.UseVisualStyleBackColor = true;
            this.btnSetLocat.Click += new System.EventHandler(this.btnSetLocat_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(535, 17);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(90, 34);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "Update";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // nudVolume
            // 
            this.nudVolume.DecimalPlaces = 2;
            this.nudVolume.Location = new System.Drawing.Point(223, 163);
            this.nudVolume.Margin = new System.Windows.Forms.Padding(4);
            this.nudVolume.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new System.Drawing.Size(108, 25);
            this.nudVolume.TabIndex = 17;
            this.nudVolume.Validating += new System.ComponentModel.CancelEventHandler(this.nudVolume_Validating);
            // 
            // lbVolume
            // 
            this.lbVolume.AutoSize = true;
            this.lbVolume.Location = new System.Drawing.Point(49, 167);
            this.lbVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVolume.Name = "lbVolume";
            this.lbVolume.Size = new System.Drawing.Size(55, 15);
            this.lbVolume.TabIndex = 16;
            this.lbVolume.Text = "Volume";
            // 
            // lbVialCol
            // 
            this.lbVialCol.AutoSize = true;
            this.lbVialCol.Location = new System.Drawing.Point(235, 17);
            this.lbVialCol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVialCol.Name = "lbVialCol";
            this.lbVialCol.Size = new System.Drawing.Size(31, 15);
            this.lbVialCol.TabIndex = 6;
            this.lbVialCol.Text = "Col";
            // 
            // lbVialRow
            // 
            this.lbVialRow.AutoSize = true;
            this.lbVialRow.Location = new System.Drawing.Point(310, 17);
            this.lbVialRow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVialRow.Name = "lbVialRow";
            this.lbVialRow.Size = new System.Drawing.Size(31, 15);
            this.lbVialRow.TabIndex = 6;
            this.lbVialRow.Text = "Row";
            // 
            // lbVialRack
            // 
            this.lbVialRack.AutoSize = true;
            this.lbVialRack.Location = new System.Drawing.Point(157, 17);
            this.lbVialRack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVialRack.Name = "lbVialRack";
            this.lbVialRack.Size = new System.Drawing.Size(39, 15);
            this.lbVialRack.TabIndex = 6;
            this.lbVialRack.Text = "Rack";
            // 
            // lbDelayVolume
            // 
            this.lbDelayVolume.AutoSize = true;
            this.lbDelayVolume.Location = new System.Drawing.Point(49, 208);
            this.lbDelayVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDelayVolume.Name = "lbDelayVolume";
            this.lbDelayVolume.Size = new System.Drawing.Size(95, 15);
            this.lbDelayVolume.TabIndex = 16;
            this.lbDelayVolume.Text = "DelayVolume";
            // 
            // nudDelayVolume
            // 
            this.nudDelayVolume.DecimalPlaces = 2;
            this.nudDelayVolume.Location = new System.Drawing.Point(223, 204);
            this.nudDelayVolume.Margin = new System.Windows.Forms.Padding(4);
            this.nudDelayVolume.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudDelayVolume.Name = "nudDelayVolume";
            this.nudDelayVolume.Size = new System.Drawing.Size(108, 25);
            this.nudDelayVolume.TabIndex = 17;
            this.nudDelayVolume.Validating += new System.ComponentModel.CancelEventHandler(this.nudDelayVolume_Validating);
            // 
            // cbDelayOffset
            // 
            this.cbDelayOffset.AutoSize = true;
            this.cbDelayOffset.Location = new System.Drawing.Point(214, 249);
            this.cbDelayOffset.Margin = new System.Windows.Forms.Padding(4);
            this.cbDelayOffset.Name = "cbDelayOffset";
            this.cbDelayOffset.Size = new System.Drawing.Size(117, 19);
            this.cbDelayOffset.TabIndex = 14;
            this.cbDelayOffset.Text = "DelayOffset";
            this.cbDelayOffset.UseVisualStyleBackColor = true;
            // 
            // clmNo
            // 
            this.clmNo.FillWeight = 9.957002F;
            this.clmNo.HeaderText = "No";
            this.clmNo.Name = "clmNo";
            this.clmNo.Width = 52;
            // 
            // clmStartTime
            // 
            this.clmStartTime.FillWeight = 157.6241F;
            this.clmStartTime.HeaderText = "StartTme";
            this.clmStartTime.Name = "clmStartTime";
            this.clmStartTime.Width = 120;
            // 
            // clmEndTime
            // 
            this.clmEndTime.FillWeight = 203.0457F;
            this.clmEndTime.HeaderText = "EndTime";
            this.clmEndTime.Name = "clmEndTime";
            this.clmEndTime.Width = 120;
            // 
            // clmParam
            // 
            this.clmParam.FillWeight = 29.37315F;
            this.clmParam.HeaderText = "Param";
            this.clmParam.Name = "clmParam";
            this.clmParam.ReadOnly = true;
            this.clmParam.Width = 120;
            // 
            // FCollectUC_FC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudDelayVolume);
            this.Controls.Add(this.nudVolume);
            this.Controls.Add(this.lbDelayVolume);
            this.Controls.Add(this.lbVolume);
            this.Controls.Add(this.cbDelayOffset);
            this.Controls.Add(this.cbEndVialCol);
            this.Controls.Add(this.cbEndVialRow);
            this.Controls.Add(this.cbStartVialCol);
            this.Controls.Add(this.cbEndVialRack);
            this.Controls.Add(this.cbStartVialRow);
            this.Controls.Add(this.cbStartVialRack);
            this.Controls.Add(this.dgvSeq);
            this.Controls.Add(this.nudFlow);
            this.Controls.Add(this.lbFlow);
            this.Controls.Add(this.lbEndVial);
            this.Controls.Add(this.lbVialRow);
            this.Controls.Add(this.lbVialCol);
            this.Controls.Add(this.lbVialRack);
            this.Controls.Add(this.lbStartVial);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnSetLocat);
            this.Name = "FCollectUC_FC";
            this.cmsSeq.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSetLocat;
        private System.Windows.Forms.Label lbEndVial;
        private System.Windows.Forms.Label lbStartVial;
        private System.Windows.Forms.NumericUpDown nudFlow;
        private System.Windows.Forms.Label lbFlow;
        private System.Windows.Forms.DataGridView dgvSeq;
        private System.Windows.Forms.ContextMenuStrip cmsSeq;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiInsert;
        private System.Windows.Forms.ComboBox cbStartVialRack;
        private System.Windows.Forms.ComboBox cbStartVialRow;
        private System.Windows.Forms.ComboBox cbStartVialCol;
        private System.Windows.Forms.ComboBox cbEndVialRack;
        private System.Windows.Forms.ComboBox cbEndVialRow;
        private System.Windows.Forms.ComboBox cbEndVialCol;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.NumericUpDown nudVolume;
        private System.Windows.Forms.Label lbVolume;
        private System.Windows.Forms.Label lbVialCol;
        private System.Windows.Forms.Label lbVialRow;
        private System.Windows.Forms.Label lbVialRack;
        private System.Windows.Forms.Label lbDelayVolume;
        private System.Windows.Forms.NumericUpDown nudDelayVolume;
        private System.Windows.Forms.CheckBox cbDelayOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmParam;
    }
}
