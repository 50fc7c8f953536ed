namespace SelbeRo.CtrlUC
{
    partial class ValveUC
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsProg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvProg = new System.Windows.Forms.DataGridView();
            this.clmProgTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plSet = new System.Windows.Forms.Panel();
            this.dgvSet = new System.Windows.Forms.DataGridView();
            this.clmSetCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmSetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOpe = new System.Windows.Forms.Button();
            this.operateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).BeginInit();
            this.plSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsProg
            // 
            this.cmsProg.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsProg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.operateToolStripMenuItem});
            this.cmsProg.Name = "cmsProg";
            this.cmsProg.Size = new System.Drawing.Size(176, 128);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // dgvProg
            // 
            this.dgvProg.AllowUserToAddRows = false;
            this.dgvProg.AllowUserToResizeColumns = false;
            this.dgvProg.AllowUserToResizeRows = false;
            this.dgvProg.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmProgTime});
            this.dgvProg.ContextMenuStrip = this.cmsProg;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvProg.Location = new System.Drawing.Point(259, 20);
            this.dgvProg.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProg.Name = "dgvProg";
            this.dgvProg.RowTemplate.Height = 23;
            this.dgvProg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProg.Size = new System.Drawing.Size(690, 320);
            this.dgvProg.TabIndex = 39;
            this.dgvProg.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProg_CellValidated);
            this.dgvProg.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProg_CellValidating);
            this.dgvProg.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProg_RowValidating);
            // 
            // clmProgTime
            // 
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Format = "N1";
            this.clmProgTime.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmProgTime.HeaderText = "Time";
            this.clmProgTime.Name = "clmProgTime";
            this.clmProgTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmProgTime.Width = 45;
            // 
            // plSet
            // 
            this.plSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plSet.Controls.Add(this.dgvSet);
            this.plSet.Controls.Add(this.btnSet);
            this.plSet.Location = new System.Drawing.Point(20, 20);
            this.plSet.Margin = new System.Windows.Forms.Padding(4);
            this.plSet.Name = "plSet";
            this.plSet.Size = new System.Drawing.Size(231, 320);
            this.plSet.TabIndex = 38;
            // 
            // dgvSet
            // 
            this.dgvSet.AllowUserToAddRows = false;
            this.dgvSet.AllowUserToResizeRows = false;
            this.dgvSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSetCheck,
            this.clmSetName,
            this.clmSetId});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSet.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSet.Location = new System.Drawing.Point(-3, -2);
            this.dgvSet.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSet.Name = "dgvSet";
            this.dgvSet.RowHeadersVisible = false;
            this.dgvSet.RowTemplate.Height = 23;
            this.dgvSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSet.Size = new System.Drawing.Size(225, 260);
            this.dgvSet.TabIndex = 23;
            // 
            // clmSetCheck
            // 
            this.clmSetCheck.HeaderText = "Check";
            this.clmSetCheck.Name = "clmSetCheck";
            this.clmSetCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmSetCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // clmSetName
            // 
            this.clmSetName.HeaderText = "Name";
            this.clmSetName.Name = "clmSetName";
            this.clmSetName.ReadOnly = true;
            // 
            // clmSetId
            // 
            this.clmSetId.HeaderText = "Id";
            this.clmSetId.Name = "clmSetId";
            this.clmSetId.ReadOnly = true;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(73, 266);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(68, 29);
            this.btnSet.TabIndex = 33;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(961, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(68, 29);
            this.btnAdd.TabIndex = 40;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(961, 71);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(68, 29);
            this.btnInsert.TabIndex = 40;
            this.btnInsert.Text = "Insert";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(961, 112);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(68, 29);
            this.btnDelete.TabIndex = 40;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOpe
            // 
            this.btnOpe.Location = new System.Drawing.Point(961, 156);
            this.btnOpe.Name = "btnOpe";
            this.btnOpe.Size = new System.Drawing.Size(68, 29);
            this.btnOpe.TabIndex = 40;
            this.btnOpe.Text = "Ope";
            this.btnOpe.UseVisualStyleBackColor = true;
            this.btnOpe.Click += new System.EventHandler(this.btnOpe_Click);
            // 
            // operateToolStripMenuItem
            // 
            this.operateToolStripMenuItem.Name = "operateToolStripMenuItem";
            this.operateToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.operateToolStripMenuItem.Text = "Operate";
            this.operateToolStripMenuItem.Click += new System.EventHandler(this.operateToolStripMenuItem_Click);
            // 
            // ValveUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpe);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvProg);
            this.Controls.Add(this.plSet);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ValveUC";
            this.Size = new System.Drawing.Size(1061, 371);
            this.cmsProg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).EndInit();
            this.plSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).EndInit();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.Panel plSet;
        protected System.Windows.Forms.DataGridView dgvSet;
        protected System.Windows.Forms.Button btnSet;
        protected System.Windows.Forms.DataGridView dgvProg;
        private System.Windows.Forms.ContextMenuStrip cmsProg;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmSetCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSetId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmProgTime;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOpe;
        private System.Windows.Forms.ToolStripMenuItem operateToolStripMenuItem;
    }
}
