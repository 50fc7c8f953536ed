namespace SelbeRo.UserCtrls
{
    partial class BaseTestDlg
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
            this.lbTime = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            this.cbFile = new System.Windows.Forms.CheckBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.lbFilePath = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(39, 49);
            this.lbTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(39, 15);
            this.lbTime.TabIndex = 0;
            this.lbTime.Text = "Time";
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(182, 172);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 29);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // nudTime
            // 
            this.nudTime.DecimalPlaces = 1;
            this.nudTime.Location = new System.Drawing.Point(182, 47);
            this.nudTime.Margin = new System.Windows.Forms.Padding(4);
            this.nudTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(95, 25);
            this.nudTime.TabIndex = 0;
            // 
            // cbFile
            // 
            this.cbFile.AutoSize = true;
            this.cbFile.Location = new System.Drawing.Point(42, 101);
            this.cbFile.Name = "cbFile";
            this.cbFile.Size = new System.Drawing.Size(101, 19);
            this.cbFile.TabIndex = 2;
            this.cbFile.Text = "Save File";
            this.cbFile.UseVisualStyleBackColor = true;
            this.cbFile.CheckedChanged += new System.EventHandler(this.cbFile_CheckedChanged);
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(182, 95);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(95, 29);
            this.btnFile.TabIndex = 3;
            this.btnFile.Text = "FilePath";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // lbFilePath
            // 
            this.lbFilePath.Location = new System.Drawing.Point(305, 101);
            this.lbFilePath.Name = "lbFilePath";
            this.lbFilePath.Size = new System.Drawing.Size(158, 60);
            this.lbFilePath.TabIndex = 4;
            this.lbFilePath.Text = "FilePath";
            // 
            // BaseTestDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 228);
            this.Controls.Add(this.lbFilePath);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.cbFile);
            this.Controls.Add(this.nudTime);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseTestDlg";
            this.Text = "BaseTestDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.NumericUpDown nudTime;
        private System.Windows.Forms.CheckBox cbFile;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Label lbFilePath;
    }
}
