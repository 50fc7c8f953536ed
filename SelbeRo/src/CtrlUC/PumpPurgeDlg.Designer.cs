namespace SelbeRo.CtrlUC
{
    partial class PumpPurgeDlg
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
            this.lbFlow = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.tbFlow = new System.Windows.Forms.TextBox();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(29, 60);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(29, 12);
            this.lbTime.TabIndex = 1;
            this.lbTime.Text = "Time";
            // 
            // lbFlow
            // 
            this.lbFlow.AutoSize = true;
            this.lbFlow.Location = new System.Drawing.Point(29, 27);
            this.lbFlow.Name = "lbFlow";
            this.lbFlow.Size = new System.Drawing.Size(29, 12);
            this.lbFlow.TabIndex = 1;
            this.lbFlow.Text = "Flow";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(98, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbFlow
            // 
            this.tbFlow.Location = new System.Drawing.Point(125, 24);
            this.tbFlow.Name = "tbFlow";
            this.tbFlow.Size = new System.Drawing.Size(100, 21);
            this.tbFlow.TabIndex = 5;
            this.tbFlow.Validating += new System.ComponentModel.CancelEventHandler(this.tbFlow_Validating);
            // 
            // tbTime
            // 
            this.tbTime.Location = new System.Drawing.Point(125, 57);
            this.tbTime.Name = "tbTime";
            this.tbTime.Size = new System.Drawing.Size(100, 21);
            this.tbTime.TabIndex = 5;
            this.tbTime.Validating += new System.ComponentModel.CancelEventHandler(this.tbTime_Validating);
            // 
            // PumpPurgeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 150);
            this.Controls.Add(this.tbTime);
            this.Controls.Add(this.tbFlow);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbFlow);
            this.Controls.Add(this.lbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PumpPurgeDlg";
            this.Text = "PumpPurgeSet";
            this.Load += new System.EventHandler(this.PumpPurgeDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label lbTime;
        protected System.Windows.Forms.Label lbFlow;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.TextBox tbFlow;
        protected System.Windows.Forms.TextBox tbTime;
    }
}
