namespace FenreLia.Win
{
    partial class QPumpGradInfoForm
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
            this.btnRefresh = new System.Windows.Forms.Button();
            this.coordinate1 = new Dalvanix.Ctrl.Coordinate();
            this.lbInfo = new System.Windows.Forms.Label();
            this.dgvGrad = new System.Windows.Forms.DataGridView();
            this.clmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSv0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSv1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSv2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSv3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(867, 383);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 29);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // coordinate1
            // 
            this.coordinate1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coordinate1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.coordinate1.ClrLineByX = System.Drawing.Color.Red;
            this.coordinate1.Curves = null;
            this.coordinate1.DrawLineByX = false;
            this.coordinate1.DrawVLine = true;
            this.coordinate1.Fill = false;
            this.coordinate1.LineByX = 0F;
            this.coordinate1.Location = new System.Drawing.Point(520, 45);
            this.coordinate1.Margin = new System.Windows.Forms.Padding(5);
            this.coordinate1.Name = "coordinate1";
            this.coordinate1.Size = new System.Drawing.Size(445, 321);
            this.coordinate1.TabIndex = 5;
            this.coordinate1.TextX = null;
            this.coordinate1.TextY = null;
            this.coordinate1.Title = null;
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(520, 390);
            this.lbInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(55, 15);
            this.lbInfo.TabIndex = 6;
            this.lbInfo.Text = "label1";
            // 
            // dgvGrad
            // 
            this.dgvGrad.AllowUserToAddRows = false;
            this.dgvGrad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvGrad.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGrad.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGrad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGrad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrad.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTime,
            this.clmSv0,
            this.clmSv1,
            this.clmSv2,
            this.clmSv3});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrad.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGrad.Location = new System.Drawing.Point(23, 45);
            this.dgvGrad.Margin = new System.Windows.Forms.Padding(4);
            this.dgvGrad.Name = "dgvGrad";
            this.dgvGrad.RowHeadersWidth = 30;
            this.dgvGrad.RowTemplate.Height = 23;
            this.dgvGrad.Size = new System.Drawing.Size(489, 375);
            this.dgvGrad.TabIndex = 4;
            // 
            // clmTime
            // 
            this.clmTime.HeaderText = "Time";
            this.clmTime.Name = "clmTime";
            this.clmTime.ReadOnly = true;
            // 
            // clmSv0
            // 
            this.clmSv0.HeaderText = "Sv0";
            this.clmSv0.Name = "clmSv0";
            this.clmSv0.ReadOnly = true;
            // 
            // clmSv1
            // 
            this.clmSv1.HeaderText = "Sv1";
            this.clmSv1.Name = "clmSv1";
            this.clmSv1.ReadOnly = true;
            // 
            // clmSv2
            // 
            this.clmSv2.HeaderText = "Sv2";
            this.clmSv2.Name = "clmSv2";
            this.clmSv2.ReadOnly = true;
            // 
            // clmSv3
            // 
            this.clmSv3.HeaderText = "Sv3";
            this.clmSv3.Name = "clmSv3";
            this.clmSv3.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // QPumpGradInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 464);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.coordinate1);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.dgvGrad);
            this.Name = "QPumpGradInfoForm";
            this.Text = "QPumpGradInfoForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PumpInfoForm_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QPumpGradInfoForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnRefresh;
        private Dalvanix.Ctrl.Coordinate coordinate1;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.DataGridView dgvGrad;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSv0;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSv1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSv2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSv3;
    }
}
