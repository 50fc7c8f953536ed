namespace SelbeRo.UserCtrls
{
    partial class CDFFileSaveDialog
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
            this.llbFormat = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(271, 251);
            this.btnOk.Size = new System.Drawing.Size(66, 23);
            // 
            // tbName
            // 
            this.tbName.Size = new System.Drawing.Size(147, 21);
            // 
            // llbFormat
            // 
            this.llbFormat.AutoSize = true;
            this.llbFormat.Location = new System.Drawing.Point(363, 256);
            this.llbFormat.Name = "llbFormat";
            this.llbFormat.Size = new System.Drawing.Size(41, 12);
            this.llbFormat.TabIndex = 12;
            this.llbFormat.TabStop = true;
            this.llbFormat.Text = "Format";
            this.llbFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbFormat_LinkClicked);
            // 
            // CDFFileSaveDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 303);
            this.Controls.Add(this.llbFormat);
            this.Name = "CDFFileSaveDialog";
            this.Text = "PreFileSaveOpenDialog";
            this.Controls.SetChildIndex(this.llbFormat, 0);
            this.Controls.SetChildIndex(this.tbName, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel llbFormat;
    }
}
