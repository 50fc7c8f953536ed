namespace SzCtrlTest.Win
{
    partial class PumpPbUC_Test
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GCPbUC_Test";
            this.Size = new System.Drawing.Size(156, 153);
            this.ResumeLayout(false);
        }
    }
}
