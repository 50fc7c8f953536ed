namespace FenreLia.Win
{
    partial class PumpGLPUC_LC680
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
            this.lbBootTime = new System.Windows.Forms.Label();
            this.lbSerialNo = new System.Windows.Forms.Label();
            this.lbVSerialNo = new System.Windows.Forms.Label();
            this.lbVBootTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbBootTime
            // 
            this.lbBootTime.AutoSize = true;
            this.lbBootTime.Location = new System.Drawing.Point(41, 90);
            this.lbBootTime.Name = "lbBootTime";
            this.lbBootTime.Size = new System.Drawing.Size(79, 15);
            this.lbBootTime.TabIndex = 0;
            this.lbBootTime.Text = "Boot Time";
            // 
            // lbSerialNo
            // 
            this.lbSerialNo.AutoSize = true;
            this.lbSerialNo.Location = new System.Drawing.Point(41, 43);
            this.lbSerialNo.Name = "lbSerialNo";
            this.lbSerialNo.Size = new System.Drawing.Size(79, 15);
            this.lbSerialNo.TabIndex = 0;
            this.lbSerialNo.Text = "Serial No";
            // 
            // lbVSerialNo
            // 
            this.lbVSerialNo.AutoSize = true;
            this.lbVSerialNo.Location = new System.Drawing.Point(200, 43);
            this.lbVSerialNo.Name = "lbVSerialNo";
            this.lbVSerialNo.Size = new System.Drawing.Size(55, 15);
            this.lbVSerialNo.TabIndex = 1;
            this.lbVSerialNo.Text = "label1";
            // 
            // lbVBootTime
            // 
            this.lbVBootTime.AutoSize = true;
            this.lbVBootTime.Location = new System.Drawing.Point(200, 90);
            this.lbVBootTime.Name = "lbVBootTime";
            this.lbVBootTime.Size = new System.Drawing.Size(55, 15);
            this.lbVBootTime.TabIndex = 1;
            this.lbVBootTime.Text = "label1";
            // 
            // PumpGLPUC_LC680
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbVBootTime);
            this.Controls.Add(this.lbVSerialNo);
            this.Controls.Add(this.lbSerialNo);
            this.Controls.Add(this.lbBootTime);
            this.Name = "PumpGLPUC_LC680";
            this.Size = new System.Drawing.Size(396, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbBootTime;
        private System.Windows.Forms.Label lbSerialNo;
        private System.Windows.Forms.Label lbVSerialNo;
        private System.Windows.Forms.Label lbVBootTime;
    }
}
