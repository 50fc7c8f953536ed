namespace SelbeRo.CtrlUC
{
    partial class PumpUC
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsGrad = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProgInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProgDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvProg = new System.Windows.Forms.DataGridView();
            this.plSv = new System.Windows.Forms.Panel();
            this.btnSvSet = new System.Windows.Forms.Button();
            this.btnSvOk = new System.Windows.Forms.Button();
            this.dgvSv = new System.Windows.Forms.DataGridView();
            this.clmSvUse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmSvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSvComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSvPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSvOpe = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnSvAlert = new System.Windows.Forms.Button();
            this.plSet = new System.Windows.Forms.Panel();
            this.dgvSet = new System.Windows.Forms.DataGridView();
            this.clmSetCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmSetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSetFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSetEndStop = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmSetUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmSetMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSetMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPurge = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.gbGP = new System.Windows.Forms.GroupBox();
            this.btnGPInit = new System.Windows.Forms.Button();
            this.lbEnd = new System.Windows.Forms.Label();
            this.btnGradGraph = new System.Windows.Forms.Button();
            this.btnGPRun = new System.Windows.Forms.Button();
            this.cbGPEnd = new System.Windows.Forms.ComboBox();
            this.plGrad = new System.Windows.Forms.Panel();
            this.dgvGrad = new System.Windows.Forms.DataGridView();
            this.coordinate1 = new Dalvanix.Ctrl.Coordinate();
            this.clmProgTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgSv5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradSv5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGradFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsGrad.SuspendLayout();
            this.cmsProg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).BeginInit();
            this.plSv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).BeginInit();
            this.plSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).BeginInit();
            this.gbGP.SuspendLayout();
            this.plGrad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).BeginInit();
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
            // cmsProg
            // 
            this.cmsProg.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsProg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProgInsert,
            this.tsmiProgDelete});
            this.cmsProg.Name = "cmsProg";
            this.cmsProg.Size = new System.Drawing.Size(127, 52);
            // 
            // tsmiProgInsert
            // 
            this.tsmiProgInsert.Name = "tsmiProgInsert";
            this.tsmiProgInsert.Size = new System.Drawing.Size(126, 24);
            this.tsmiProgInsert.Text = "Insert";
            this.tsmiProgInsert.Click += new System.EventHandler(this.tsmiProgInsert_Click);
            // 
            // tsmiProgDelete
            // 
            this.tsmiProgDelete.Name = "tsmiProgDelete";
            this.tsmiProgDelete.Size = new System.Drawing.Size(126, 24);
            this.tsmiProgDelete.Text = "Delete";
            this.tsmiProgDelete.Click += new System.EventHandler(this.tsmiProgDelete_Click);
            // 
            // dgvProg
            // 
            this.dgvProg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProg.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProg.ColumnHeadersHeight = 41;
            this.dgvProg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmProgTime,
            this.clmProgSv0,
            this.clmProgSv1,
            this.clmProgSv2,
            this.clmProgSv3,
            this.clmProgSv4,
            this.clmProgSv5});
            this.dgvProg.ContextMenuStrip = this.cmsProg;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProg.Location = new System.Drawing.Point(8, 32);
            this.dgvProg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvProg.Name = "dgvProg";
            this.dgvProg.RowTemplate.Height = 27;
            this.dgvProg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProg.Size = new System.Drawing.Size(564, 300);
            this.dgvProg.TabIndex = 39;
            this.dgvProg.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProg_CellValidated);
            this.dgvProg.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProg_CellValidating);
            this.dgvProg.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProg_RowsAdded);
            this.dgvProg.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProg_RowValidating);
            // 
            // plSv
            // 
            this.plSv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plSv.Controls.Add(this.btnSvSet);
            this.plSv.Controls.Add(this.btnSvOk);
            this.plSv.Controls.Add(this.dgvSv);
            this.plSv.Controls.Add(this.btnSvAlert);
            this.plSv.Location = new System.Drawing.Point(588, 24);
            this.plSv.Margin = new System.Windows.Forms.Padding(4);
            this.plSv.Name = "plSv";
            this.plSv.Size = new System.Drawing.Size(392, 236);
            this.plSv.TabIndex = 38;
            // 
            // btnSvSet
            // 
            this.btnSvSet.Location = new System.Drawing.Point(183, 199);
            this.btnSvSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSvSet.Name = "btnSvSet";
            this.btnSvSet.Size = new System.Drawing.Size(95, 29);
            this.btnSvSet.TabIndex = 39;
            this.btnSvSet.Text = "Set";
            this.btnSvSet.UseVisualStyleBackColor = true;
            this.btnSvSet.Click += new System.EventHandler(this.btnSvSet_Click);
            // 
            // btnSvOk
            // 
            this.btnSvOk.Location = new System.Drawing.Point(67, 199);
            this.btnSvOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnSvOk.Name = "btnSvOk";
            this.btnSvOk.Size = new System.Drawing.Size(95, 29);
            this.btnSvOk.TabIndex = 38;
            this.btnSvOk.Text = "Ok";
            this.btnSvOk.UseVisualStyleBackColor = true;
            this.btnSvOk.Click += new System.EventHandler(this.btnSvOk_Click);
            // 
            // dgvSv
            // 
            this.dgvSv.AllowUserToAddRows = false;
            this.dgvSv.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgvSv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSvUse,
            this.clmSvName,
            this.clmSvComment,
            this.clmSvPercent,
            this.clmSvOpe});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSv.Location = new System.Drawing.Point(1, 0);
            this.dgvSv.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSv.Name = "dgvSv";
            this.dgvSv.RowTemplate.Height = 23;
            this.dgvSv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSv.Size = new System.Drawing.Size(388, 190);
            this.dgvSv.TabIndex = 37;
            this.dgvSv.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSv_CellValidated);
            // 
            // clmSvUse
            // 
            this.clmSvUse.FillWeight = 53.04969F;
            this.clmSvUse.HeaderText = "Use";
            this.clmSvUse.Name = "clmSvUse";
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
            // clmSvPercent
            // 
            this.clmSvPercent.FillWeight = 84.20298F;
            this.clmSvPercent.HeaderText = "Percent";
            this.clmSvPercent.Name = "clmSvPercent";
            // 
            // clmSvOpe
            // 
            this.clmSvOpe.FillWeight = 151.6005F;
            this.clmSvOpe.HeaderText = "Ope";
            this.clmSvOpe.Name = "clmSvOpe";
            // 
            // btnSvAlert
            // 
            this.btnSvAlert.Location = new System.Drawing.Point(293, 198);
            this.btnSvAlert.Margin = new System.Windows.Forms.Padding(4);
            this.btnSvAlert.Name = "btnSvAlert";
            this.btnSvAlert.Size = new System.Drawing.Size(95, 30);
            this.btnSvAlert.TabIndex = 35;
            this.btnSvAlert.Text = "Alert";
            this.btnSvAlert.UseVisualStyleBackColor = true;
            this.btnSvAlert.Click += new System.EventHandler(this.btnSvAlert_Click);
            // 
            // plSet
            // 
            this.plSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plSet.Controls.Add(this.dgvSet);
            this.plSet.Controls.Add(this.btnPurge);
            this.plSet.Controls.Add(this.btnSet);
            this.plSet.Controls.Add(this.btnRun);
            this.plSet.Controls.Add(this.btnStop);
            this.plSet.Location = new System.Drawing.Point(16, 24);
            this.plSet.Margin = new System.Windows.Forms.Padding(4);
            this.plSet.Name = "plSet";
            this.plSet.Size = new System.Drawing.Size(563, 236);
            this.plSet.TabIndex = 37;
            // 
            // dgvSet
            // 
            this.dgvSet.AllowUserToAddRows = false;
            this.dgvSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSetCheck,
            this.clmSetName,
            this.clmSetFlow,
            this.clmSetEndStop,
            this.clmSetUnit,
            this.clmSetMin,
            this.clmSetMax});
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
            this.dgvSet.Size = new System.Drawing.Size(549, 190);
            this.dgvSet.TabIndex = 23;
            this.dgvSet.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSet_CellValidated);
            this.dgvSet.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSet_CellValidating);
            this.dgvSet.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSet_CellValueChanged);
            this.dgvSet.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvSet_RowValidating);
            // 
            // clmSetCheck
            // 
            this.clmSetCheck.HeaderText = "Check";
            this.clmSetCheck.Name = "clmSetCheck";
            this.clmSetCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmSetCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmSetCheck.Width = 76;
            // 
            // clmSetName
            // 
            this.clmSetName.HeaderText = "Name";
            this.clmSetName.Name = "clmSetName";
            this.clmSetName.ReadOnly = true;
            this.clmSetName.Width = 68;
            // 
            // clmSetFlow
            // 
            this.clmSetFlow.HeaderText = "Flow";
            this.clmSetFlow.Name = "clmSetFlow";
            this.clmSetFlow.Width = 68;
            // 
            // clmSetEndStop
            // 
            this.clmSetEndStop.HeaderText = "EndStop";
            this.clmSetEndStop.Name = "clmSetEndStop";
            this.clmSetEndStop.Width = 69;
            // 
            // clmSetUnit
            // 
            this.clmSetUnit.HeaderText = "Unit";
            this.clmSetUnit.Name = "clmSetUnit";
            this.clmSetUnit.Width = 45;
            // 
            // clmSetMin
            // 
            this.clmSetMin.HeaderText = "PumpMin";
            this.clmSetMin.Name = "clmSetMin";
            this.clmSetMin.Width = 92;
            // 
            // clmSetMax
            // 
            this.clmSetMax.HeaderText = "PumpMax";
            this.clmSetMax.Name = "clmSetMax";
            this.clmSetMax.Width = 92;
            // 
            // btnPurge
            // 
            this.btnPurge.Location = new System.Drawing.Point(485, 195);
            this.btnPurge.Margin = new System.Windows.Forms.Padding(4);
            this.btnPurge.Name = "btnPurge";
            this.btnPurge.Size = new System.Drawing.Size(64, 29);
            this.btnPurge.TabIndex = 35;
            this.btnPurge.Text = "Purge";
            this.btnPurge.UseVisualStyleBackColor = true;
            this.btnPurge.Click += new System.EventHandler(this.btnPurge_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(261, 195);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(68, 29);
            this.btnSet.TabIndex = 33;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(337, 195);
            this.btnRun.Margin = new System.Windows.Forms.Padding(4);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(64, 29);
            this.btnRun.TabIndex = 35;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(409, 195);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(68, 29);
            this.btnStop.TabIndex = 35;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // gbGP
            // 
            this.gbGP.Controls.Add(this.btnGPInit);
            this.gbGP.Controls.Add(this.lbEnd);
            this.gbGP.Controls.Add(this.dgvProg);
            this.gbGP.Controls.Add(this.btnGradGraph);
            this.gbGP.Controls.Add(this.btnGPRun);
            this.gbGP.Controls.Add(this.cbGPEnd);
            this.gbGP.Controls.Add(this.plGrad);
            this.gbGP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gbGP.Location = new System.Drawing.Point(8, 268);
            this.gbGP.Margin = new System.Windows.Forms.Padding(4);
            this.gbGP.Name = "gbGP";
            this.gbGP.Padding = new System.Windows.Forms.Padding(4);
            this.gbGP.Size = new System.Drawing.Size(1375, 341);
            this.gbGP.TabIndex = 35;
            this.gbGP.TabStop = false;
            this.gbGP.Text = "Grad";
            // 
            // btnGPInit
            // 
            this.btnGPInit.Location = new System.Drawing.Point(1231, 180);
            this.btnGPInit.Margin = new System.Windows.Forms.Padding(4);
            this.btnGPInit.Name = "btnGPInit";
            this.btnGPInit.Size = new System.Drawing.Size(100, 29);
            this.btnGPInit.TabIndex = 29;
            this.btnGPInit.Text = "Init";
            this.btnGPInit.UseVisualStyleBackColor = true;
            this.btnGPInit.Click += new System.EventHandler(this.btnGPInit_Click);
            // 
            // lbEnd
            // 
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(1228, 49);
            this.lbEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(31, 15);
            this.lbEnd.TabIndex = 32;
            this.lbEnd.Text = "End";
            // 
            // btnGradGraph
            // 
            this.btnGradGraph.Location = new System.Drawing.Point(1231, 131);
            this.btnGradGraph.Margin = new System.Windows.Forms.Padding(4);
            this.btnGradGraph.Name = "btnGradGraph";
            this.btnGradGraph.Size = new System.Drawing.Size(100, 29);
            this.btnGradGraph.TabIndex = 29;
            this.btnGradGraph.Text = "Graph";
            this.btnGradGraph.UseVisualStyleBackColor = true;
            this.btnGradGraph.Click += new System.EventHandler(this.btnGradGraph_Click);
            // 
            // btnGPRun
            // 
            this.btnGPRun.Location = new System.Drawing.Point(1231, 229);
            this.btnGPRun.Margin = new System.Windows.Forms.Padding(4);
            this.btnGPRun.Name = "btnGPRun";
            this.btnGPRun.Size = new System.Drawing.Size(100, 29);
            this.btnGPRun.TabIndex = 29;
            this.btnGPRun.Text = "Run";
            this.btnGPRun.UseVisualStyleBackColor = true;
            this.btnGPRun.Click += new System.EventHandler(this.btnGPRun_Click);
            // 
            // cbGPEnd
            // 
            this.cbGPEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPEnd.FormattingEnabled = true;
            this.cbGPEnd.Location = new System.Drawing.Point(1231, 84);
            this.cbGPEnd.Margin = new System.Windows.Forms.Padding(4);
            this.cbGPEnd.Name = "cbGPEnd";
            this.cbGPEnd.Size = new System.Drawing.Size(99, 23);
            this.cbGPEnd.TabIndex = 31;
            // 
            // plGrad
            // 
            this.plGrad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.plGrad.Controls.Add(this.dgvGrad);
            this.plGrad.Location = new System.Drawing.Point(584, 32);
            this.plGrad.Margin = new System.Windows.Forms.Padding(4);
            this.plGrad.Name = "plGrad";
            this.plGrad.Size = new System.Drawing.Size(617, 305);
            this.plGrad.TabIndex = 35;
            // 
            // dgvGrad
            // 
            this.dgvGrad.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGrad.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGrad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGrad.ColumnHeadersHeight = 41;
            this.dgvGrad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGrad.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmGradTime,
            this.clmGradSv0,
            this.clmGradSv1,
            this.clmGradSv2,
            this.clmGradSv3,
            this.clmGradSv4,
            this.clmGradSv5,
            this.clmGradFlow});
            this.dgvGrad.ContextMenuStrip = this.cmsGrad;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrad.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvGrad.Location = new System.Drawing.Point(4, 0);
            this.dgvGrad.Margin = new System.Windows.Forms.Padding(4);
            this.dgvGrad.Name = "dgvGrad";
            this.dgvGrad.RowTemplate.Height = 23;
            this.dgvGrad.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrad.Size = new System.Drawing.Size(605, 298);
            this.dgvGrad.TabIndex = 26;
            this.dgvGrad.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrad_CellValidated);
            this.dgvGrad.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvGrad_CellValidating);
            this.dgvGrad.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGrad_RowsAdded);
            this.dgvGrad.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGrad_RowValidating);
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
            this.coordinate1.Location = new System.Drawing.Point(991, 21);
            this.coordinate1.Margin = new System.Windows.Forms.Padding(5);
            this.coordinate1.Name = "coordinate1";
            this.coordinate1.Size = new System.Drawing.Size(391, 236);
            this.coordinate1.TabIndex = 36;
            this.coordinate1.TextX = null;
            this.coordinate1.TextY = null;
            this.coordinate1.Title = null;
            // 
            // clmProgTime
            // 
            this.clmProgTime.HeaderText = "Time";
            this.clmProgTime.Name = "clmProgTime";
            // 
            // clmProgSv0
            // 
            this.clmProgSv0.HeaderText = "Sv0";
            this.clmProgSv0.Name = "clmProgSv0";
            // 
            // clmProgSv1
            // 
            this.clmProgSv1.HeaderText = "Sv1";
            this.clmProgSv1.Name = "clmProgSv1";
            // 
            // clmProgSv2
            // 
            this.clmProgSv2.HeaderText = "Sv2";
            this.clmProgSv2.Name = "clmProgSv2";
            // 
            // clmProgSv3
            // 
            this.clmProgSv3.HeaderText = "Sv3";
            this.clmProgSv3.Name = "clmProgSv3";
            // 
            // clmProgSv4
            // 
            this.clmProgSv4.HeaderText = "Sv4";
            this.clmProgSv4.Name = "clmProgSv4";
            // 
            // clmProgSv5
            // 
            this.clmProgSv5.HeaderText = "Sv5";
            this.clmProgSv5.Name = "clmProgSv5";
            // 
            // clmGradTime
            // 
            dataGridViewCellStyle4.Format = "N1";
            this.clmGradTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmGradTime.HeaderText = "Time";
            this.clmGradTime.Name = "clmGradTime";
            this.clmGradTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv0
            // 
            dataGridViewCellStyle5.Format = "N1";
            this.clmGradSv0.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmGradSv0.HeaderText = "Sv0";
            this.clmGradSv0.Name = "clmGradSv0";
            this.clmGradSv0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv1
            // 
            dataGridViewCellStyle6.Format = "N1";
            this.clmGradSv1.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmGradSv1.HeaderText = "Sv1";
            this.clmGradSv1.Name = "clmGradSv1";
            this.clmGradSv1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv2
            // 
            dataGridViewCellStyle7.Format = "N1";
            this.clmGradSv2.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmGradSv2.HeaderText = "Sv2";
            this.clmGradSv2.Name = "clmGradSv2";
            this.clmGradSv2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv3
            // 
            dataGridViewCellStyle8.Format = "N1";
            this.clmGradSv3.DefaultCellStyle = dataGridViewCellStyle8;
            this.clmGradSv3.HeaderText = "Sv3";
            this.clmGradSv3.Name = "clmGradSv3";
            this.clmGradSv3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv4
            // 
            this.clmGradSv4.HeaderText = "Sv4";
            this.clmGradSv4.Name = "clmGradSv4";
            // 
            // clmGradSv5
            // 
            this.clmGradSv5.HeaderText = "Sv5";
            this.clmGradSv5.Name = "clmGradSv5";
            // 
            // clmGradFlow
            // 
            dataGridViewCellStyle10.Format = "N3";
            this.clmGradFlow.DefaultCellStyle = dataGridViewCellStyle10;
            this.clmGradFlow.HeaderText = "Flow";
            this.clmGradFlow.Name = "clmGradFlow";
            this.clmGradFlow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PumpUC
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plSv);
            this.Controls.Add(this.plSet);
            this.Controls.Add(this.gbGP);
            this.Controls.Add(this.coordinate1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PumpUC";
            this.Size = new System.Drawing.Size(1399, 621);
            this.cmsGrad.ResumeLayout(false);
            this.cmsProg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).EndInit();
            this.plSv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).EndInit();
            this.plSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).EndInit();
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plGrad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected Dalvanix.Ctrl.Coordinate coordinate1;

        protected System.Windows.Forms.ContextMenuStrip cmsGrad;
        protected System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;

        #region 组件设计器生成的代码

        protected System.Windows.Forms.Button btnGPInit;
        protected System.Windows.Forms.Button btnGradGraph;
        protected System.Windows.Forms.Button btnGPRun;
        protected System.Windows.Forms.ComboBox cbGPEnd;
        protected System.Windows.Forms.GroupBox gbGP;
        protected System.Windows.Forms.DataGridView dgvSet;
        protected System.Windows.Forms.Button btnPurge;
        protected System.Windows.Forms.Button btnSet;
        protected System.Windows.Forms.Button btnRun;
        protected System.Windows.Forms.Button btnStop;
        protected System.Windows.Forms.Panel plSet;

        protected System.Windows.Forms.DataGridViewCheckBoxColumn clmSetCheck;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSetName;

        #endregion

        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSetFlow;
        protected System.Windows.Forms.DataGridViewCheckBoxColumn clmSetEndStop;
        protected System.Windows.Forms.DataGridViewComboBoxColumn clmSetUnit;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSetMin;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSetMax;

        #region 组件设计器生成的代码

        protected System.Windows.Forms.Panel plSv;
        protected System.Windows.Forms.DataGridView dgvSv;
        protected System.Windows.Forms.Button btnSvSet;
        protected System.Windows.Forms.Button btnSvAlert;
        protected System.Windows.Forms.Button btnSvOk;
        protected System.Windows.Forms.Label lbEnd;
        protected System.Windows.Forms.DataGridView dgvProg;
        protected System.Windows.Forms.ContextMenuStrip cmsProg;

        #endregion

        protected System.Windows.Forms.ToolStripMenuItem tsmiProgInsert;
        protected System.Windows.Forms.ToolStripMenuItem tsmiProgDelete;
        protected System.Windows.Forms.DataGridViewCheckBoxColumn clmSvUse;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSvName;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSvComment;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmSvPercent;
        protected System.Windows.Forms.DataGridViewComboBoxColumn clmSvOpe;
        protected System.Windows.Forms.Panel plGrad;
        protected System.Windows.Forms.DataGridView dgvGrad;

        #region 组件设计器生成的代码

        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgTime;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv0;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv2;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv3;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv4;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgSv5;

        #endregion

        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradTime;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv0;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv2;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv3;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv4;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradSv5;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmGradFlow;
    }
}
