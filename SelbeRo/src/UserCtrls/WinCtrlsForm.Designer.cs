namespace SelbeRo.UserCtrls
{
    partial class WinCtrlsForm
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
            this.tcCtrls = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(245, 432);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(372, 431);
            this.btnSaveAs.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // llbLoad
            // 
            this.llbLoad.Location = new System.Drawing.Point(532, 438);
            this.llbLoad.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // llbDefault
            // 
            this.llbDefault.Location = new System.Drawing.Point(640, 438);
            this.llbDefault.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // tcCtrls
            // 
            this.tcCtrls.Location = new System.Drawing.Point(1, 1);
            this.tcCtrls.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tcCtrls.Name = "tcCtrls";
            this.tcCtrls.SelectedIndex = 0;
            this.tcCtrls.Size = new System.Drawing.Size(712, 421);
            this.tcCtrls.TabIndex = 0;
            // 
            // WinCtrlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 468);
            this.Controls.Add(this.tcCtrls);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "WinCtrlsForm";
            this.Text = "CtrlsDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WinCtrlsForm_FormClosing);
            this.Load += new System.EventHandler(this.WinCtrlsForm_Load);
            this.Controls.SetChildIndex(this.llbDefault, 0);
            this.Controls.SetChildIndex(this.llbLoad, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnSaveAs, 0);
            this.Controls.SetChildIndex(this.tcCtrls, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tcCtrls;
    }
}
