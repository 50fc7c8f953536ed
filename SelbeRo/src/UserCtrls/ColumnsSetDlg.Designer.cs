namespace SelbeRo.UserCtrls
{
    partial class ColumnsSetDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsSetDlg));
            this.dgvColumn = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAddCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.clmSelect = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInradium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFiller = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmParticalSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAperture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumn)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvColumn
            // 
            this.dgvColumn.AllowUserToAddRows = false;
            this.dgvColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvColumn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvColumn.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvColumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvColumn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvColumn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSelect,
            this.clmName,
            this.clmModel,
            this.clmLength,
            this.clmInradium,
            this.clmFiller,
            this.clmTemp,
            this.clmParticalSize,
            this.clmAperture});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvColumn.Location = new System.Drawing.Point(1, 28);
            this.dgvColumn.Name = "dgvColumn";
            this.dgvColumn.RowTemplate.Height = 23;
            this.dgvColumn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvColumn.Size = new System.Drawing.Size(718, 205);
            this.dgvColumn.TabIndex = 0;
            this.dgvColumn.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvColumn_CellValidating);
            this.dgvColumn.SelectionChanged += new System.EventHandler(this.dgvColumn_SelectionChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAdd,
            this.tsbtnAddCopy,
            this.tsbtnDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(722, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnAdd
            // 
            this.tsbtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAdd.Image")));
            this.tsbtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAdd.Name = "tsbtnAdd";
            this.tsbtnAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAdd.Text = "toolStripButton1";
            this.tsbtnAdd.Click += new System.EventHandler(this.tsbtnAdd_Click);
            // 
            // tsbtnAddCopy
            // 
            this.tsbtnAddCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAddCopy.Image")));
            this.tsbtnAddCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddCopy.Name = "tsbtnAddCopy";
            this.tsbtnAddCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAddCopy.Text = "toolStripButton1";
            this.tsbtnAddCopy.Click += new System.EventHandler(this.btnAddCopy_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDelete.Text = "toolStripButton1";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(324, 239);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // clmSelect
            // 
            this.clmSelect.HeaderText = "Select";
            this.clmSelect.Name = "clmSelect";
            this.clmSelect.ReadOnly = true;
            this.clmSelect.Width = 66;
            // 
            // clmName
            // 
            this.clmName.HeaderText = "Name";
            this.clmName.Name = "clmName";
            this.clmName.Width = 54;
            // 
            // clmModel
            // 
            this.clmModel.HeaderText = "Model";
            this.clmModel.Name = "clmModel";
            this.clmModel.Width = 60;
            // 
            // clmLength
            // 
            this.clmLength.HeaderText = "Length";
            this.clmLength.Name = "clmLength";
            this.clmLength.Width = 66;
            // 
            // clmInradium
            // 
            this.clmInradium.HeaderText = "Inradium";
            this.clmInradium.Name = "clmInradium";
            this.clmInradium.Width = 78;
            // 
            // clmFiller
            // 
            this.clmFiller.HeaderText = "Filler";
            this.clmFiller.Name = "clmFiller";
            this.clmFiller.Width = 66;
            // 
            // clmTemp
            // 
            this.clmTemp.HeaderText = "Temp";
            this.clmTemp.Name = "clmTemp";
            this.clmTemp.Width = 54;
            // 
            // clmParticalSize
            // 
            this.clmParticalSize.HeaderText = "ParticalSize";
            this.clmParticalSize.Name = "clmParticalSize";
            this.clmParticalSize.Width = 102;
            // 
            // clmAperture
            // 
            this.clmAperture.HeaderText = "Aperture";
            this.clmAperture.Name = "clmAperture";
            this.clmAperture.Width = 78;
            // 
            // ColumnsSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 266);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvColumn);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ColumnsSetDlg";
            this.Text = "ColumnsSetDlg";
            this.Load += new System.EventHandler(this.ColumnsSetDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColumnsSetDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumn)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvColumn;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnAdd;
        private System.Windows.Forms.ToolStripButton tsbtnAddCopy;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInradium;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFiller;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmParticalSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAperture;
    }
}
