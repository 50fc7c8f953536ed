namespace SzCtrlP3000.Win
{
    partial class FCollectUC_P3000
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.lbStartVialNo = new System.Windows.Forms.Label();
			this.lbEndVialNo = new System.Windows.Forms.Label();
			this.lbVolume = new System.Windows.Forms.Label();
			this.lbLength = new System.Windows.Forms.Label();
			this.lbDiameter = new System.Windows.Forms.Label();
			this.lbFlow = new System.Windows.Forms.Label();
			this.lbTrayType = new System.Windows.Forms.Label();
			this.lbDelayVolume = new System.Windows.Forms.Label();
			this.cbStopAfterEnd = new System.Windows.Forms.CheckBox();
			this.cbBackToStartVial = new System.Windows.Forms.CheckBox();
			this.nudStartVialNo = new System.Windows.Forms.NumericUpDown();
			this.nudEndVialNo = new System.Windows.Forms.NumericUpDown();
			this.nudVolume = new System.Windows.Forms.NumericUpDown();
			this.nudLength = new System.Windows.Forms.NumericUpDown();
			this.nudDiameter = new System.Windows.Forms.NumericUpDown();
			this.nudFlow = new System.Windows.Forms.NumericUpDown();
			this.lbDelayVolumeValue = new System.Windows.Forms.Label();
			this.cboxTrayType = new System.Windows.Forms.ComboBox();
			this.dgvSeq = new System.Windows.Forms.DataGridView();
			this.clmNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmsSeq = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.gbOperate = new System.Windows.Forms.GroupBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCollect = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnManual = new System.Windows.Forms.Button();
			this.plVial = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.nudStartVialNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudEndVialNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDiameter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFlow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).BeginInit();
			this.cmsSeq.SuspendLayout();
			this.gbOperate.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbStartVialNo
			// 
			this.lbStartVialNo.AutoSize = true;
			this.lbStartVialNo.Location = new System.Drawing.Point(48, 26);
			this.lbStartVialNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbStartVialNo.Name = "lbStartVialNo";
			this.lbStartVialNo.Size = new System.Drawing.Size(95, 15);
			this.lbStartVialNo.TabIndex = 0;
			this.lbStartVialNo.Text = "StartVialNo";
			// 
			// lbEndVialNo
			// 
			this.lbEndVialNo.AutoSize = true;
			this.lbEndVialNo.Location = new System.Drawing.Point(48, 69);
			this.lbEndVialNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbEndVialNo.Name = "lbEndVialNo";
			this.lbEndVialNo.Size = new System.Drawing.Size(79, 15);
			this.lbEndVialNo.TabIndex = 0;
			this.lbEndVialNo.Text = "EndVialNo";
			// 
			// lbVolume
			// 
			this.lbVolume.AutoSize = true;
			this.lbVolume.Location = new System.Drawing.Point(48, 118);
			this.lbVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbVolume.Name = "lbVolume";
			this.lbVolume.Size = new System.Drawing.Size(55, 15);
			this.lbVolume.TabIndex = 0;
			this.lbVolume.Text = "Volume";
			// 
			// lbLength
			// 
			this.lbLength.AutoSize = true;
			this.lbLength.Location = new System.Drawing.Point(335, 26);
			this.lbLength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbLength.Name = "lbLength";
			this.lbLength.Size = new System.Drawing.Size(55, 15);
			this.lbLength.TabIndex = 0;
			this.lbLength.Text = "Length";
			// 
			// lbDiameter
			// 
			this.lbDiameter.AutoSize = true;
			this.lbDiameter.Location = new System.Drawing.Point(335, 69);
			this.lbDiameter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbDiameter.Name = "lbDiameter";
			this.lbDiameter.Size = new System.Drawing.Size(71, 15);
			this.lbDiameter.TabIndex = 0;
			this.lbDiameter.Text = "Diameter";
			// 
			// lbFlow
			// 
			this.lbFlow.AutoSize = true;
			this.lbFlow.Location = new System.Drawing.Point(335, 118);
			this.lbFlow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbFlow.Name = "lbFlow";
			this.lbFlow.Size = new System.Drawing.Size(39, 15);
			this.lbFlow.TabIndex = 0;
			this.lbFlow.Text = "Flow";
			// 
			// lbTrayType
			// 
			this.lbTrayType.AutoSize = true;
			this.lbTrayType.Location = new System.Drawing.Point(599, 69);
			this.lbTrayType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbTrayType.Name = "lbTrayType";
			this.lbTrayType.Size = new System.Drawing.Size(71, 15);
			this.lbTrayType.TabIndex = 0;
			this.lbTrayType.Text = "TrayType";
			// 
			// lbDelayVolume
			// 
			this.lbDelayVolume.AutoSize = true;
			this.lbDelayVolume.Location = new System.Drawing.Point(599, 26);
			this.lbDelayVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbDelayVolume.Name = "lbDelayVolume";
			this.lbDelayVolume.Size = new System.Drawing.Size(95, 15);
			this.lbDelayVolume.TabIndex = 0;
			this.lbDelayVolume.Text = "DelayVolume";
			// 
			// cbStopAfterEnd
			// 
			this.cbStopAfterEnd.AutoSize = true;
			this.cbStopAfterEnd.Location = new System.Drawing.Point(817, 111);
			this.cbStopAfterEnd.Margin = new System.Windows.Forms.Padding(4);
			this.cbStopAfterEnd.Name = "cbStopAfterEnd";
			this.cbStopAfterEnd.Size = new System.Drawing.Size(125, 19);
			this.cbStopAfterEnd.TabIndex = 1;
			this.cbStopAfterEnd.Text = "StopAfterEnd";
			this.cbStopAfterEnd.UseVisualStyleBackColor = true;
			// 
			// cbBackToStartVial
			// 
			this.cbBackToStartVial.AutoSize = true;
			this.cbBackToStartVial.Location = new System.Drawing.Point(601, 112);
			this.cbBackToStartVial.Margin = new System.Windows.Forms.Padding(4);
			this.cbBackToStartVial.Name = "cbBackToStartVial";
			this.cbBackToStartVial.Size = new System.Drawing.Size(149, 19);
			this.cbBackToStartVial.TabIndex = 2;
			this.cbBackToStartVial.Text = "BackToStartVial";
			this.cbBackToStartVial.UseVisualStyleBackColor = true;
			// 
			// nudStartVialNo
			// 
			this.nudStartVialNo.Location = new System.Drawing.Point(169, 24);
			this.nudStartVialNo.Margin = new System.Windows.Forms.Padding(4);
			this.nudStartVialNo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudStartVialNo.Name = "nudStartVialNo";
			this.nudStartVialNo.Size = new System.Drawing.Size(108, 25);
			this.nudStartVialNo.TabIndex = 3;
			this.nudStartVialNo.Validating += new System.ComponentModel.CancelEventHandler(this.nudVialNo_Validating);
			// 
			// nudEndVialNo
			// 
			this.nudEndVialNo.Location = new System.Drawing.Point(169, 66);
			this.nudEndVialNo.Margin = new System.Windows.Forms.Padding(4);
			this.nudEndVialNo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudEndVialNo.Name = "nudEndVialNo";
			this.nudEndVialNo.Size = new System.Drawing.Size(108, 25);
			this.nudEndVialNo.TabIndex = 3;
			this.nudEndVialNo.Validating += new System.ComponentModel.CancelEventHandler(this.nudVialNo_Validating);
			// 
			// nudVolume
			// 
			this.nudVolume.DecimalPlaces = 2;
			this.nudVolume.Location = new System.Drawing.Point(169, 111);
			this.nudVolume.Margin = new System.Windows.Forms.Padding(4);
			this.nudVolume.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.nudVolume.Name = "nudVolume";
			this.nudVolume.Size = new System.Drawing.Size(108, 25);
			this.nudVolume.TabIndex = 3;
			// 
			// nudLength
			// 
			this.nudLength.DecimalPlaces = 2;
			this.nudLength.Location = new System.Drawing.Point(437, 24);
			this.nudLength.Margin = new System.Windows.Forms.Padding(4);
			this.nudLength.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.nudLength.Name = "nudLength";
			this.nudLength.Size = new System.Drawing.Size(108, 25);
			this.nudLength.TabIndex = 3;
			// 
			// nudDiameter
			// 
			this.nudDiameter.DecimalPlaces = 2;
			this.nudDiameter.Location = new System.Drawing.Point(437, 66);
			this.nudDiameter.Margin = new System.Windows.Forms.Padding(4);
			this.nudDiameter.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.nudDiameter.Name = "nudDiameter";
			this.nudDiameter.Size = new System.Drawing.Size(108, 25);
			this.nudDiameter.TabIndex = 3;
			// 
			// nudFlow
			// 
			this.nudFlow.DecimalPlaces = 2;
			this.nudFlow.Location = new System.Drawing.Point(437, 111);
			this.nudFlow.Margin = new System.Windows.Forms.Padding(4);
			this.nudFlow.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.nudFlow.Name = "nudFlow";
			this.nudFlow.Size = new System.Drawing.Size(108, 25);
			this.nudFlow.TabIndex = 3;
			// 
			// lbDelayVolumeValue
			// 
			this.lbDelayVolumeValue.AutoSize = true;
			this.lbDelayVolumeValue.Location = new System.Drawing.Point(741, 26);
			this.lbDelayVolumeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbDelayVolumeValue.Name = "lbDelayVolumeValue";
			this.lbDelayVolumeValue.Size = new System.Drawing.Size(135, 15);
			this.lbDelayVolumeValue.TabIndex = 4;
			this.lbDelayVolumeValue.Text = "DelayVolumeValue";
			// 
			// cboxTrayType
			// 
			this.cboxTrayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboxTrayType.FormattingEnabled = true;
			this.cboxTrayType.Location = new System.Drawing.Point(744, 66);
			this.cboxTrayType.Margin = new System.Windows.Forms.Padding(4);
			this.cboxTrayType.Name = "cboxTrayType";
			this.cboxTrayType.Size = new System.Drawing.Size(204, 23);
			this.cboxTrayType.TabIndex = 5;
			this.cboxTrayType.SelectedIndexChanged += new System.EventHandler(this.cboxTrayType_SelectedIndexChanged);
			// 
			// dgvSeq
			// 
			this.dgvSeq.AllowUserToAddRows = false;
			this.dgvSeq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvSeq.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSeq.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvSeq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSeq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNo,
            this.clmStartTime,
            this.clmEndTime,
            this.clmParam});
			this.dgvSeq.ContextMenuStrip = this.cmsSeq;
			this.dgvSeq.Location = new System.Drawing.Point(51, 160);
			this.dgvSeq.Margin = new System.Windows.Forms.Padding(4);
			this.dgvSeq.Name = "dgvSeq";
			this.dgvSeq.RowHeadersVisible = false;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgvSeq.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvSeq.RowTemplate.Height = 23;
			this.dgvSeq.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSeq.Size = new System.Drawing.Size(745, 231);
			this.dgvSeq.TabIndex = 6;
			this.dgvSeq.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeq_CellDoubleClick);
			this.dgvSeq.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSeq_CellValidating);
			// 
			// clmNo
			// 
			this.clmNo.FillWeight = 10F;
			this.clmNo.HeaderText = "No";
			this.clmNo.Name = "clmNo";
			// 
			// clmStartTime
			// 
			this.clmStartTime.FillWeight = 40F;
			this.clmStartTime.HeaderText = "StartTme";
			this.clmStartTime.Name = "clmStartTime";
			// 
			// clmEndTime
			// 
			this.clmEndTime.FillWeight = 40F;
			this.clmEndTime.HeaderText = "EndTime";
			this.clmEndTime.Name = "clmEndTime";
			// 
			// clmParam
			// 
			this.clmParam.HeaderText = "Param";
			this.clmParam.Name = "clmParam";
			this.clmParam.ReadOnly = true;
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
			// gbOperate
			// 
			this.gbOperate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbOperate.Controls.Add(this.btnNext);
			this.gbOperate.Controls.Add(this.btnCollect);
			this.gbOperate.Controls.Add(this.btnReset);
			this.gbOperate.Controls.Add(this.btnManual);
			this.gbOperate.Location = new System.Drawing.Point(804, 160);
			this.gbOperate.Margin = new System.Windows.Forms.Padding(4);
			this.gbOperate.Name = "gbOperate";
			this.gbOperate.Padding = new System.Windows.Forms.Padding(4);
			this.gbOperate.Size = new System.Drawing.Size(145, 231);
			this.gbOperate.TabIndex = 7;
			this.gbOperate.TabStop = false;
			this.gbOperate.Text = "Operate";
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(25, 130);
			this.btnNext.Margin = new System.Windows.Forms.Padding(4);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(100, 29);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Next";
			this.btnNext.UseVisualStyleBackColor = true;
			// 
			// btnCollect
			// 
			this.btnCollect.Location = new System.Drawing.Point(25, 180);
			this.btnCollect.Margin = new System.Windows.Forms.Padding(4);
			this.btnCollect.Name = "btnCollect";
			this.btnCollect.Size = new System.Drawing.Size(100, 29);
			this.btnCollect.TabIndex = 0;
			this.btnCollect.Text = "Collect";
			this.btnCollect.UseVisualStyleBackColor = true;
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(25, 79);
			this.btnReset.Margin = new System.Windows.Forms.Padding(4);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(100, 29);
			this.btnReset.TabIndex = 0;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			// 
			// btnManual
			// 
			this.btnManual.Location = new System.Drawing.Point(25, 31);
			this.btnManual.Margin = new System.Windows.Forms.Padding(4);
			this.btnManual.Name = "btnManual";
			this.btnManual.Size = new System.Drawing.Size(100, 29);
			this.btnManual.TabIndex = 0;
			this.btnManual.Text = "Manual";
			this.btnManual.UseVisualStyleBackColor = true;
			// 
			// plVial
			// 
			this.plVial.Location = new System.Drawing.Point(51, 398);
			this.plVial.Name = "plVial";
			this.plVial.Size = new System.Drawing.Size(745, 162);
			this.plVial.TabIndex = 8;
			this.plVial.Paint += new System.Windows.Forms.PaintEventHandler(this.plVial_Paint);
			// 
			// FCollectUC_P3000
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.plVial);
			this.Controls.Add(this.dgvSeq);
			this.Controls.Add(this.gbOperate);
			this.Controls.Add(this.cboxTrayType);
			this.Controls.Add(this.lbDelayVolumeValue);
			this.Controls.Add(this.nudFlow);
			this.Controls.Add(this.nudDiameter);
			this.Controls.Add(this.nudLength);
			this.Controls.Add(this.nudVolume);
			this.Controls.Add(this.nudEndVialNo);
			this.Controls.Add(this.nudStartVialNo);
			this.Controls.Add(this.cbBackToStartVial);
			this.Controls.Add(this.lbTrayType);
			this.Controls.Add(this.lbFlow);
			this.Controls.Add(this.cbStopAfterEnd);
			this.Controls.Add(this.lbDiameter);
			this.Controls.Add(this.lbDelayVolume);
			this.Controls.Add(this.lbLength);
			this.Controls.Add(this.lbVolume);
			this.Controls.Add(this.lbEndVialNo);
			this.Controls.Add(this.lbStartVialNo);
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.Name = "FCollectUC_P3000";
			this.Size = new System.Drawing.Size(995, 587);
			((System.ComponentModel.ISupportInitialize)(this.nudStartVialNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudEndVialNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDiameter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFlow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).EndInit();
			this.cmsSeq.ResumeLayout(false);
			this.gbOperate.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbStartVialNo;
        private System.Windows.Forms.Label lbEndVialNo;
        private System.Windows.Forms.Label lbVolume;
        private System.Windows.Forms.Label lbLength;
        private System.Windows.Forms.Label lbDiameter;
        private System.Windows.Forms.Label lbFlow;
        private System.Windows.Forms.Label lbTrayType;
        private System.Windows.Forms.Label lbDelayVolume;
        private System.Windows.Forms.CheckBox cbStopAfterEnd;
        private System.Windows.Forms.CheckBox cbBackToStartVial;
        private System.Windows.Forms.NumericUpDown nudStartVialNo;
        private System.Windows.Forms.NumericUpDown nudEndVialNo;
        private System.Windows.Forms.NumericUpDown nudVolume;
        private System.Windows.Forms.NumericUpDown nudLength;
        private System.Windows.Forms.NumericUpDown nudDiameter;
        private System.Windows.Forms.NumericUpDown nudFlow;
        private System.Windows.Forms.Label lbDelayVolumeValue;
        private System.Windows.Forms.ComboBox cboxTrayType;
        private System.Windows.Forms.DataGridView dgvSeq;
        private System.Windows.Forms.GroupBox gbOperate;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCollect;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.ContextMenuStrip cmsSeq;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiInsert;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmParam;
        private System.Windows.Forms.Panel plVial;
    }
}
