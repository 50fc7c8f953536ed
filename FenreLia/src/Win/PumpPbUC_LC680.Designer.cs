namespace FenreLia.Win
{
    partial class PumpPbUC_LC680
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).BeginInit();
            this.SuspendLayout();
            // 
            // PumpPbUC_LC680
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "PumpPbUC_LC680";
            this.Controls.SetChildIndex(this.pbCmd0, 0);
            this.Controls.SetChildIndex(this.pbCmd1, 0);
            this.Controls.SetChildIndex(this.pbCmd2, 0);
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
