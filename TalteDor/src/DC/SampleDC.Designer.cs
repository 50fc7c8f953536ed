namespace TalteDor.DC
{
    partial class SampleDC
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pbSeq = new System.Windows.Forms.PictureBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbSsFile = new System.Windows.Forms.Label();
            this.dgvSeq = new System.Windows.Forms.DataGridView();
            this.clmKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pbStart = new System.Windows.Forms.PictureBox();
            this.pbStop = new System.Windows.Forms.PictureBox();
            this.pbAbandom = new System.Windows.Forms.PictureBox();
            this.lbHoldTime = new System.Windows.Forms.Label();
            this.lbTriggerSet = new System.Windows.Forms.Label();
            this.llbTriggerSet = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbandom)).BeginInit();
            this.SuspendLayout();
            // 
            // pbSeq
            // 
            this.pbSeq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbSeq.Location = new System.Drawing.Point(16, 145);
            this.pbSeq.Margin = new System.Windows.Forms.Padding(4);
            this.pbSeq.Name = "pbSeq";
            this.pbSeq.Size = new System.Drawing.Size(307, 176);
            this.pbSeq.TabIndex = 0;
            this.pbSeq.TabStop = false;
            this.pbSeq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbSeq_MouseClick);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(16, 92);
            this.lbTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(55, 15);
            this.lbTime.TabIndex = 2;
            this.lbTime.Text = "label1";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbSsFile
            // 
            this.lbSsFile.AutoSize = true;
            this.lbSsFile.Location = new System.Drawing.Point(21, 334);
            this.lbSsFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSsFile.Name = "lbSsFile";
            this.lbSsFile.Size = new System.Drawing.Size(55, 15);
            this.lbSsFile.TabIndex = 4;
            this.lbSsFile.Text = "label1";
            // 
            // dgvSeq
            // 
            this.dgvSeq.AllowUserToAddRows = false;
            this.dgvSeq.AllowUserToDeleteRows = false;
            this.dgvSeq.AllowUserToResizeColumns = false;
            this.dgvSeq.AllowUserToResizeRows = false;
            this.dgvSeq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSeq.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSeq.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSeq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSeq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSeq.ColumnHeadersVisible = false;
            this.dgvSeq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmKey,
            this.clmValue});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSeq.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSeq.GridColor = System.Drawing.SystemColors.Control;
            this.dgvSeq.Location = new System.Drawing.Point(16, 340);
            this.dgvSeq.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSeq.Name = "dgvSeq";
            this.dgvSeq.RowHeadersVisible = false;
            this.dgvSeq.RowTemplate.Height = 23;
            this.dgvSeq.Size = new System.Drawing.Size(308, 185);
            this.dgvSeq.TabIndex = 5;
            // 
            // clmKey
            // 
            this.clmKey.HeaderText = "Key";
            this.clmKey.Name = "clmKey";
            this.clmKey.ReadOnly = true;
            this.clmKey.Width = 5;
            // 
            // clmValue
            // 
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            this.clmValue.ReadOnly = true;
            this.clmValue.Width = 5;
            // 
            // pbStart
            // 
            this.pbStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbStart.Location = new System.Drawing.Point(19, 15);
            this.pbStart.Margin = new System.Windows.Forms.Padding(4);
            this.pbStart.Name = "pbStart";
            this.pbStart.Size = new System.Drawing.Size(87, 30);
            this.pbStart.TabIndex = 6;
            this.pbStart.TabStop = false;
            this.pbStart.Paint += new System.Windows.Forms.PaintEventHandler(this.pbOpe_Paint);
            this.pbStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbOpe_MouseClick);
            // 
            // pbStop
            // 
            this.pbStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbStop.Location = new System.Drawing.Point(128, 15);
            this.pbStop.Margin = new System.Windows.Forms.Padding(4);
            this.pbStop.Name = "pbStop";
            this.pbStop.Size = new System.Drawing.Size(87, 30);
            this.pbStop.TabIndex = 7;
            this.pbStop.TabStop = false;
            this.pbStop.Paint += new System.Windows.Forms.PaintEventHandler(this.pbOpe_Paint);
            this.pbStop.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbOpe_MouseClick);
            // 
            // pbAbandom
            // 
            this.pbAbandom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbAbandom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbAbandom.Location = new System.Drawing.Point(237, 15);
            this.pbAbandom.Margin = new System.Windows.Forms.Padding(4);
            this.pbAbandom.Name = "pbAbandom";
            this.pbAbandom.Size = new System.Drawing.Size(87, 30);
            this.pbAbandom.TabIndex = 8;
            this.pbAbandom.TabStop = false;
            this.pbAbandom.Paint += new System.Windows.Forms.PaintEventHandler(this.pbOpe_Paint);
            this.pbAbandom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbOpe_MouseClick);
            // 
            // lbHoldTime
            // 
            this.lbHoldTime.AutoSize = true;
            this.lbHoldTime.Location = new System.Drawing.Point(16, 115);
            this.lbHoldTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbHoldTime.Name = "lbHoldTime";
            this.lbHoldTime.Size = new System.Drawing.Size(55, 15);
            this.lbHoldTime.TabIndex = 2;
            this.lbHoldTime.Text = "label1";
            // 
            // lbTriggerSet
            // 
            this.lbTriggerSet.AutoSize = true;
            this.lbTriggerSet.Location = new System.Drawing.Point(16, 61);
            this.lbTriggerSet.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTriggerSet.Name = "lbTriggerSet";
            this.lbTriggerSet.Size = new System.Drawing.Size(87, 15);
            this.lbTriggerSet.TabIndex = 2;
            this.lbTriggerSet.Text = "TriggerSet";
            // 
            // llbTriggerSet
            // 
            this.llbTriggerSet.AutoSize = true;
            this.llbTriggerSet.Location = new System.Drawing.Point(128, 61);
            this.llbTriggerSet.Name = "llbTriggerSet";
            this.llbTriggerSet.Size = new System.Drawing.Size(63, 15);
            this.llbTriggerSet.TabIndex = 9;
            this.llbTriggerSet.TabStop = true;
            this.llbTriggerSet.Text = "Trigger";
            this.llbTriggerSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbTriggerSet_LinkClicked);
            // 
            // SampleDC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(343, 570);
            this.Controls.Add(this.llbTriggerSet);
            this.Controls.Add(this.pbAbandom);
            this.Controls.Add(this.pbStop);
            this.Controls.Add(this.pbStart);
            this.Controls.Add(this.dgvSeq);
            this.Controls.Add(this.lbSsFile);
            this.Controls.Add(this.pbSeq);
            this.Controls.Add(this.lbHoldTime);
            this.Controls.Add(this.lbTriggerSet);
            this.Controls.Add(this.lbTime);
            this.HideOnClose = true;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SampleDC";
            this.Text = "SampleDC";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SampleDC_FormClosed);
            this.Load += new System.EventHandler(this.SampleDC_Load);
            this.SizeChanged += new System.EventHandler(this.SampleDC_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbandom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> currSeq;
        bool isSampling;
        bool isBaseTest;
        bool abandomDel;
        private System.Windows.Forms.PictureBox pbSeq;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label lbSsFile;
        private System.Windows.Forms.DataGridView dgvSeq;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        private System.Windows.Forms.PictureBox pbStart;
        private System.Windows.Forms.PictureBox pbStop;
        private System.Windows.Forms.PictureBox pbAbandom;
        private System.Windows.Forms.Label lbHoldTime;
        private System.Windows.Forms.Label lbTriggerSet;
        private System.Windows.Forms.LinkLabel llbTriggerSet;
    }
}
