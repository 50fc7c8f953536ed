namespace FenreLia.Win
{
    partial class ASmplAdvSetDlg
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
            this.btnSet = new System.Windows.Forms.Button();
            this.nudBDis = new System.Windows.Forms.NumericUpDown();
            this.lbBDis = new System.Windows.Forms.Label();
            this.nudBC = new System.Windows.Forms.NumericUpDown();
            this.nudAirGap = new System.Windows.Forms.NumericUpDown();
            this.nudDelay = new System.Windows.Forms.NumericUpDown();
            this.cbDrain = new System.Windows.Forms.ComboBox();
            this.cbInject = new System.Windows.Forms.ComboBox();
            this.cbWash = new System.Windows.Forms.ComboBox();
            this.cbZSpeed = new System.Windows.Forms.ComboBox();
            this.cbXSpeed = new System.Windows.Forms.ComboBox();
            this.cbYSpeed = new System.Windows.Forms.ComboBox();
            this.lbBC = new System.Windows.Forms.Label();
            this.lbDrain = new System.Windows.Forms.Label();
            this.lbAirGap = new System.Windows.Forms.Label();
            this.lbInject = new System.Windows.Forms.Label();
            this.lbWash = new System.Windows.Forms.Label();
            this.lbDelay = new System.Windows.Forms.Label();
            this.lbXSpeed = new System.Windows.Forms.Label();
            this.lbZSpeed = new System.Windows.Forms.Label();
            this.lbYSpeed = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudBDis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAirGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(202, 271);
            this.btnSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(89, 35);
            this.btnSet.TabIndex = 24;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // nudBDis
            // 
            this.nudBDis.Location = new System.Drawing.Point(464, 82);
            this.nudBDis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudBDis.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBDis.Name = "nudBDis";
            this.nudBDis.Size = new System.Drawing.Size(107, 25);
            this.nudBDis.TabIndex = 25;
            // 
            // lbBDis
            // 
            this.lbBDis.AutoSize = true;
            this.lbBDis.Location = new System.Drawing.Point(306, 83);
            this.lbBDis.Name = "lbBDis";
            this.lbBDis.Size = new System.Drawing.Size(39, 15);
            this.lbBDis.TabIndex = 23;
            this.lbBDis.Text = "BDis";
            // 
            // nudBC
            // 
            this.nudBC.Location = new System.Drawing.Point(465, 36);
            this.nudBC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudBC.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudBC.Name = "nudBC";
            this.nudBC.Size = new System.Drawing.Size(107, 25);
            this.nudBC.TabIndex = 22;
            // 
            // nudAirGap
            // 
            this.nudAirGap.Location = new System.Drawing.Point(169, 219);
            this.nudAirGap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAirGap.Name = "nudAirGap";
            this.nudAirGap.Size = new System.Drawing.Size(107, 25);
            this.nudAirGap.TabIndex = 21;
            // 
            // nudDelay
            // 
            this.nudDelay.Location = new System.Drawing.Point(169, 173);
            this.nudDelay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudDelay.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDelay.Name = "nudDelay";
            this.nudDelay.Size = new System.Drawing.Size(107, 25);
            this.nudDelay.TabIndex = 20;
            // 
            // cbDrain
            // 
            this.cbDrain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDrain.FormattingEnabled = true;
            this.cbDrain.Location = new System.Drawing.Point(463, 218);
            this.cbDrain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbDrain.Name = "cbDrain";
            this.cbDrain.Size = new System.Drawing.Size(108, 23);
            this.cbDrain.TabIndex = 18;
            // 
            // cbInject
            // 
            this.cbInject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInject.FormattingEnabled = true;
            this.cbInject.Location = new System.Drawing.Point(464, 175);
            this.cbInject.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbInject.Name = "cbInject";
            this.cbInject.Size = new System.Drawing.Size(108, 23);
            this.cbInject.TabIndex = 17;
            // 
            // cbWash
            // 
            this.cbWash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWash.FormattingEnabled = true;
            this.cbWash.Location = new System.Drawing.Point(463, 127);
            this.cbWash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbWash.Name = "cbWash";
            this.cbWash.Size = new System.Drawing.Size(108, 23);
            this.cbWash.TabIndex = 16;
            // 
            // cbZSpeed
            // 
            this.cbZSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZSpeed.FormattingEnabled = true;
            this.cbZSpeed.Location = new System.Drawing.Point(169, 123);
            this.cbZSpeed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbZSpeed.Name = "cbZSpeed";
            this.cbZSpeed.Size = new System.Drawing.Size(108, 23);
            this.cbZSpeed.TabIndex = 19;
            // 
            // cbXSpeed
            // 
            this.cbXSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbXSpeed.FormattingEnabled = true;
            this.cbXSpeed.Location = new System.Drawing.Point(170, 38);
            this.cbXSpeed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbXSpeed.Name = "cbXSpeed";
            this.cbXSpeed.Size = new System.Drawing.Size(108, 23);
            this.cbXSpeed.TabIndex = 15;
            // 
            // cbYSpeed
            // 
            this.cbYSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYSpeed.FormattingEnabled = true;
            this.cbYSpeed.Location = new System.Drawing.Point(169, 78);
            this.cbYSpeed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbYSpeed.Name = "cbYSpeed";
            this.cbYSpeed.Size = new System.Drawing.Size(108, 23);
            this.cbYSpeed.TabIndex = 14;
            // 
            // lbBC
            // 
            this.lbBC.AutoSize = true;
            this.lbBC.Location = new System.Drawing.Point(307, 38);
            this.lbBC.Name = "lbBC";
            this.lbBC.Size = new System.Drawing.Size(23, 15);
            this.lbBC.TabIndex = 12;
            this.lbBC.Text = "BC";
            // 
            // lbDrain
            // 
            this.lbDrain.AutoSize = true;
            this.lbDrain.Location = new System.Drawing.Point(305, 221);
            this.lbDrain.Name = "lbDrain";
            this.lbDrain.Size = new System.Drawing.Size(47, 15);
            this.lbDrain.TabIndex = 11;
            this.lbDrain.Text = "Drain";
            // 
            // lbAirGap
            // 
            this.lbAirGap.AutoSize = true;
            this.lbAirGap.Location = new System.Drawing.Point(39, 222);
            this.lbAirGap.Name = "lbAirGap";
            this.lbAirGap.Size = new System.Drawing.Size(55, 15);
            this.lbAirGap.TabIndex = 10;
            this.lbAirGap.Text = "AirGap";
            // 
            // lbInject
            // 
            this.lbInject.AutoSize = true;
            this.lbInject.Location = new System.Drawing.Point(306, 178);
            this.lbInject.Name = "lbInject";
            this.lbInject.Size = new System.Drawing.Size(55, 15);
            this.lbInject.TabIndex = 9;
            this.lbInject.Text = "Inject";
            // 
            // lbWash
            // 
            this.lbWash.AutoSize = true;
            this.lbWash.Location = new System.Drawing.Point(305, 129);
            this.lbWash.Name = "lbWash";
            this.lbWash.Size = new System.Drawing.Size(39, 15);
            this.lbWash.TabIndex = 8;
            this.lbWash.Text = "Wash";
            // 
            // lbDelay
            // 
            this.lbDelay.AutoSize = true;
            this.lbDelay.Location = new System.Drawing.Point(39, 175);
            this.lbDelay.Name = "lbDelay";
            this.lbDelay.Size = new System.Drawing.Size(47, 15);
            this.lbDelay.TabIndex = 7;
            this.lbDelay.Text = "Delay";
            // 
            // lbXSpeed
            // 
            this.lbXSpeed.AutoSize = true;
            this.lbXSpeed.Location = new System.Drawing.Point(40, 41);
            this.lbXSpeed.Name = "lbXSpeed";
            this.lbXSpeed.Size = new System.Drawing.Size(55, 15);
            this.lbXSpeed.TabIndex = 6;
            this.lbXSpeed.Text = "XSpeed";
            // 
            // lbZSpeed
            // 
            this.lbZSpeed.AutoSize = true;
            this.lbZSpeed.Location = new System.Drawing.Point(39, 127);
            this.lbZSpeed.Name = "lbZSpeed";
            this.lbZSpeed.Size = new System.Drawing.Size(71, 15);
            this.lbZSpeed.TabIndex = 13;
            this.lbZSpeed.Text = "PumpSpec";
            // 
            // lbYSpeed
            // 
            this.lbYSpeed.AutoSize = true;
            this.lbYSpeed.Location = new System.Drawing.Point(39, 82);
            this.lbYSpeed.Name = "lbYSpeed";
            this.lbYSpeed.Size = new System.Drawing.Size(55, 15);
            this.lbYSpeed.TabIndex = 5;
            this.lbYSpeed.Text = "YSpeed";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(310, 271);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(89, 35);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ASmplAdvSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 335);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.nudBDis);
            this.Controls.Add(this.lbBDis);
            this.Controls.Add(this.nudBC);
            this.Controls.Add(this.nudAirGap);
            this.Controls.Add(this.nudDelay);
            this.Controls.Add(this.cbDrain);
            this.Controls.Add(this.cbInject);
            this.Controls.Add(this.cbWash);
            this.Controls.Add(this.cbZSpeed);
            this.Controls.Add(this.cbXSpeed);
            this.Controls.Add(this.cbYSpeed);
            this.Controls.Add(this.lbBC);
            this.Controls.Add(this.lbDrain);
            this.Controls.Add(this.lbAirGap);
            this.Controls.Add(this.lbInject);
            this.Controls.Add(this.lbWash);
            this.Controls.Add(this.lbDelay);
            this.Controls.Add(this.lbXSpeed);
            this.Controls.Add(this.lbZSpeed);
            this.Controls.Add(this.lbYSpeed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ASmplAdvSetDlg";
            this.Text = "ASmplSysSetDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudBDis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAirGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.NumericUpDown nudBDis;
        private System.Windows.Forms.Label lbBDis;
        private System.Windows.Forms.NumericUpDown nudBC;
        private System.Windows.Forms.NumericUpDown nudAirGap;
        private System.Windows.Forms.NumericUpDown nudDelay;
        private System.Windows.Forms.ComboBox cbDrain;
        private System.Windows.Forms.ComboBox cbInject;
        private System.Windows.Forms.ComboBox cbWash;
        private System.Windows.Forms.ComboBox cbZSpeed;
        private System.Windows.Forms.ComboBox cbXSpeed;
        private System.Windows.Forms.ComboBox cbYSpeed;
        private System.Windows.Forms.Label lbBC;
        private System.Windows.Forms.Label lbDrain;
        private System.Windows.Forms.Label lbAirGap;
        private System.Windows.Forms.Label lbInject;
        private System.Windows.Forms.Label lbWash;
        private System.Windows.Forms.Label lbDelay;
        private System.Windows.Forms.Label lbXSpeed;
        private System.Windows.Forms.Label lbZSpeed;
        private System.Windows.Forms.Label lbYSpeed;
        private System.Windows.Forms.Button btnSave;
    }
}
