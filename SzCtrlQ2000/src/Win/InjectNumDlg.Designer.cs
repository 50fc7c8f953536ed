namespace SzCtrlQ2000.Win
{
    partial class InjectNumDlg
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.mtbTimeEnd = new System.Windows.Forms.MaskedTextBox();
            this.mtbTimeStart = new System.Windows.Forms.MaskedTextBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbResult = new System.Windows.Forms.Label();
            this.lbValue = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(266, 34);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "-";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(459, 28);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(97, 29);
            this.btnSearch.TabIndex = 11;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // mtbTimeEnd
            // 
            this.mtbTimeEnd.Location = new System.Drawing.Point(284, 28);
            this.mtbTimeEnd.Margin = new System.Windows.Forms.Padding(4);
            this.mtbTimeEnd.Mask = "0000-00-00 90:00:00";
            this.mtbTimeEnd.Name = "mtbTimeEnd";
            this.mtbTimeEnd.Size = new System.Drawing.Size(167, 25);
            this.mtbTimeEnd.TabIndex = 10;
            this.mtbTimeEnd.ValidatingType = typeof(System.DateTime);
            // 
            // mtbTimeStart
            // 
            this.mtbTimeStart.Location = new System.Drawing.Point(94, 28);
            this.mtbTimeStart.Margin = new System.Windows.Forms.Padding(4);
            this.mtbTimeStart.Mask = "0000-00-00 90:00:00";
            this.mtbTimeStart.Name = "mtbTimeStart";
            this.mtbTimeStart.Size = new System.Drawing.Size(164, 25);
            this.mtbTimeStart.TabIndex = 9;
            this.mtbTimeStart.ValidatingType = typeof(System.DateTime);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(25, 31);
            this.lbTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(39, 15);
            this.lbTime.TabIndex = 8;
            this.lbTime.Text = "Time";
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Location = new System.Drawing.Point(25, 108);
            this.lbResult.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(55, 15);
            this.lbResult.TabIndex = 8;
            this.lbResult.Text = "Result";
            // 
            // lbValue
            // 
            this.lbValue.AutoSize = true;
            this.lbValue.Location = new System.Drawing.Point(161, 108);
            this.lbValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(47, 15);
            this.lbValue.TabIndex = 8;
            this.lbValue.Text = "Value";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(459, 94);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(97, 29);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // InjectNumDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 177);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.mtbTimeEnd);
            this.Controls.Add(this.mtbTimeStart);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.lbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InjectNumDlg";
            this.Text = "InjectNumDlg";
            this.Load += new System.EventHandler(this.InjectNumDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.MaskedTextBox mtbTimeEnd;
        private System.Windows.Forms.MaskedTextBox mtbTimeStart;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Label lbResult;
        private System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.Button btnClear;
    }
}
