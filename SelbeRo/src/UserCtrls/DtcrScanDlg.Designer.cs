namespace SelbeRo.UserCtrls
{
    partial class DtcrScanDlg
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnStart = new System.Windows.Forms.Button();
            this.dgvScan = new System.Windows.Forms.DataGridView();
            this.clmScanWave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmScanValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsScan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveScanBlankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadScanBlankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbStep = new System.Windows.Forms.ComboBox();
            this.btnScanBlank = new System.Windows.Forms.Button();
            this.lbStep = new System.Windows.Forms.Label();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.rbPower = new System.Windows.Forms.RadioButton();
            this.lbEnd = new System.Windows.Forms.Label();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.rbLight = new System.Windows.Forms.RadioButton();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btnSetPath = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScan)).BeginInit();
            this.cmsScan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(201, 194);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 25;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // dgvScan
            // 
            this.dgvScan.AllowUserToAddRows = false;
            this.dgvScan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvScan.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvScan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvScan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmScanWave,
            this.clmScanValue});
            this.dgvScan.ContextMenuStrip = this.cmsScan;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvScan.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvScan.Location = new System.Drawing.Point(8, 12);
            this.dgvScan.Name = "dgvScan";
            this.dgvScan.ReadOnly = true;
            this.dgvScan.RowTemplate.Height = 23;
            this.dgvScan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScan.Size = new System.Drawing.Size(174, 235);
            this.dgvScan.TabIndex = 23;
            // 
            // clmScanWave
            // 
            this.clmScanWave.FillWeight = 119.5432F;
            this.clmScanWave.HeaderText = "Wave";
            this.clmScanWave.Name = "clmScanWave";
            this.clmScanWave.ReadOnly = true;
            this.clmScanWave.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmScanValue
            // 
            this.clmScanValue.FillWeight = 119.5432F;
            this.clmScanValue.HeaderText = "Value";
            this.clmScanValue.Name = "clmScanValue";
            this.clmScanValue.ReadOnly = true;
            this.clmScanValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmsScan
            // 
            this.cmsScan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveScanBlankToolStripMenuItem,
            this.loadScanBlankToolStripMenuItem});
            this.cmsScan.Name = "cmsScan";
            this.cmsScan.Size = new System.Drawing.Size(95, 48);
            // 
            // saveScanBlankToolStripMenuItem
            // 
            this.saveScanBlankToolStripMenuItem.Name = "saveScanBlankToolStripMenuItem";
            this.saveScanBlankToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.saveScanBlankToolStripMenuItem.Text = "Save";
            this.saveScanBlankToolStripMenuItem.Click += new System.EventHandler(this.saveScanBlankToolStripMenuItem_Click);
            // 
            // loadScanBlankToolStripMenuItem
            // 
            this.loadScanBlankToolStripMenuItem.Name = "loadScanBlankToolStripMenuItem";
            this.loadScanBlankToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.loadScanBlankToolStripMenuItem.Text = "Load";
            this.loadScanBlankToolStripMenuItem.Click += new System.EventHandler(this.loadScanBlankToolStripMenuItem_Click);
            // 
            // cbStep
            // 
            this.cbStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStep.FormattingEnabled = true;
            this.cbStep.Items.AddRange(new object[] {
            "0.25",
            "0.5",
            "1",
            "2"});
            this.cbStep.Location = new System.Drawing.Point(258, 68);
            this.cbStep.Name = "cbStep";
            this.cbStep.Size = new System.Drawing.Size(57, 20);
            this.cbStep.TabIndex = 17;
            // 
            // btnScanBlank
            // 
            this.btnScanBlank.Location = new System.Drawing.Point(201, 165);
            this.btnScanBlank.Name = "btnScanBlank";
            this.btnScanBlank.Size = new System.Drawing.Size(75, 23);
            this.btnScanBlank.TabIndex = 24;
            this.btnScanBlank.Text = "Blank";
            this.btnScanBlank.UseVisualStyleBackColor = true;
            this.btnScanBlank.Click += new System.EventHandler(this.btnScanBlank_Click);
            // 
            // lbStep
            // 
            this.lbStep.AutoSize = true;
            this.lbStep.Location = new System.Drawing.Point(199, 71);
            this.lbStep.Name = "lbStep";
            this.lbStep.Size = new System.Drawing.Size(29, 12);
            this.lbStep.TabIndex = 19;
            this.lbStep.Text = "Step";
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(258, 40);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(57, 21);
            this.tbEnd.TabIndex = 16;
            this.tbEnd.Validating += new System.ComponentModel.CancelEventHandler(this.tbEnd_Validating);
            // 
            // rbPower
            // 
            this.rbPower.AutoSize = true;
            this.rbPower.Location = new System.Drawing.Point(201, 129);
            this.rbPower.Name = "rbPower";
            this.rbPower.Size = new System.Drawing.Size(53, 16);
            this.rbPower.TabIndex = 21;
            this.rbPower.Text = "Power";
            this.rbPower.UseVisualStyleBackColor = true;
            this.rbPower.CheckedChanged += new System.EventHandler(this.rbPower_CheckedChanged);
            // 
            // lbEnd
            // 
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(199, 43);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(23, 12);
            this.lbEnd.TabIndex = 18;
            this.lbEnd.Text = "End";
            // 
            // tbStart
            // 
            this.tbStart.Location = new System.Drawing.Point(258, 12);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(57, 21);
            this.tbStart.TabIndex = 15;
            this.tbStart.Validating += new System.ComponentModel.CancelEventHandler(this.tbStart_Validating);
            // 
            // lbStart
            // 
            this.lbStart.AutoSize = true;
            this.lbStart.Location = new System.Drawing.Point(199, 16);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(35, 12);
            this.lbStart.TabIndex = 20;
            this.lbStart.Text = "Start";
            // 
            // rbLight
            // 
            this.rbLight.AutoSize = true;
            this.rbLight.Checked = true;
            this.rbLight.Location = new System.Drawing.Point(201, 103);
            this.rbLight.Name = "rbLight";
            this.rbLight.Size = new System.Drawing.Size(53, 16);
            this.rbLight.TabIndex = 22;
            this.rbLight.TabStop = true;
            this.rbLight.Text = "Light";
            this.rbLight.UseVisualStyleBackColor = true;
            // 
            // btnSetPath
            // 
            this.btnSetPath.Location = new System.Drawing.Point(201, 223);
            this.btnSetPath.Name = "btnSetPath";
            this.btnSetPath.Size = new System.Drawing.Size(75, 23);
            this.btnSetPath.TabIndex = 26;
            this.btnSetPath.Text = "SetPath";
            this.btnSetPath.UseVisualStyleBackColor = true;
            this.btnSetPath.Click += new System.EventHandler(this.btnSetPath_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DtcrScanDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 259);
            this.Controls.Add(this.btnSetPath);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.dgvScan);
            this.Controls.Add(this.cbStep);
            this.Controls.Add(this.btnScanBlank);
            this.Controls.Add(this.lbStep);
            this.Controls.Add(this.tbEnd);
            this.Controls.Add(this.rbPower);
            this.Controls.Add(this.lbEnd);
            this.Controls.Add(this.tbStart);
            this.Controls.Add(this.lbStart);
            this.Controls.Add(this.rbLight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DtcrScanDlg";
            this.Text = "DtcrWaveScanDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DtcrScanDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScan)).EndInit();
            this.cmsScan.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.DataGridView dgvScan;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmScanWave;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmScanValue;
        private System.Windows.Forms.ComboBox cbStep;
        private System.Windows.Forms.Button btnScanBlank;
        private System.Windows.Forms.Label lbStep;
        private System.Windows.Forms.TextBox tbEnd;
        private System.Windows.Forms.RadioButton rbPower;
        private System.Windows.Forms.Label lbEnd;
        private System.Windows.Forms.TextBox tbStart;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.RadioButton rbLight;
        protected System.Windows.Forms.ContextMenuStrip cmsScan;
        private System.Windows.Forms.ToolStripMenuItem saveScanBlankToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadScanBlankToolStripMenuItem;
        protected System.Windows.Forms.OpenFileDialog openDlg;
        protected System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Button btnSetPath;
        private System.Windows.Forms.Timer timer1;
    }
}
