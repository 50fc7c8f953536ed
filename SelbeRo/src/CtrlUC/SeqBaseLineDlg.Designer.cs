namespace SelbeRo.CtrlUC
{
    partial class SeqBaseLineDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvBaseLine = new System.Windows.Forms.DataGridView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.clmCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmChnl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBaseLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBaseLine)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBaseLine
            // 
            this.dgvBaseLine.AllowUserToAddRows = false;
            this.dgvBaseLine.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBaseLine.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBaseLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBaseLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCheck,
            this.clmChnl,
            this.clmBaseLine});
            this.dgvBaseLine.Location = new System.Drawing.Point(12, 12);
            this.dgvBaseLine.Name = "dgvBaseLine";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBaseLine.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBaseLine.RowHeadersVisible = false;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvBaseLine.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBaseLine.RowTemplate.Height = 23;
            this.dgvBaseLine.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBaseLine.Size = new System.Drawing.Size(388, 160);
            this.dgvBaseLine.TabIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(408, 47);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(408, 85);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // clmCheck
            // 
            this.clmCheck.FillWeight = 30F;
            this.clmCheck.HeaderText = "Check";
            this.clmCheck.Name = "clmCheck";
            // 
            // clmChnl
            // 
            this.clmChnl.FillWeight = 50F;
            this.clmChnl.HeaderText = "Chnl";
            this.clmChnl.Name = "clmChnl";
            this.clmChnl.ReadOnly = true;
            this.clmChnl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmChnl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmBaseLine
            // 
            this.clmBaseLine.FillWeight = 111.9289F;
            this.clmBaseLine.HeaderText = "BaseLine";
            this.clmBaseLine.Name = "clmBaseLine";
            this.clmBaseLine.ReadOnly = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(406, 12);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // SeqBaseLineDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 188);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.dgvBaseLine);
            this.Name = "SeqBaseLineDlg";
            this.Text = "SeqBaseLineDlg";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBaseLine)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvBaseLine;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmChnl;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBaseLine;
        private System.Windows.Forms.Button btnClear;
    }
}
