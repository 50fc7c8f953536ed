namespace SelbeRo.CtrlUC
{
    partial class QPumpValveDlg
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
            this.rbValveD = new System.Windows.Forms.RadioButton();
            this.rbValveB = new System.Windows.Forms.RadioButton();
            this.btnValveSet = new System.Windows.Forms.Button();
            this.rbValveC = new System.Windows.Forms.RadioButton();
            this.rbValveA = new System.Windows.Forms.RadioButton();
            this.pbA = new System.Windows.Forms.PictureBox();
            this.pbB = new System.Windows.Forms.PictureBox();
            this.pbC = new System.Windows.Forms.PictureBox();
            this.pbD = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbD)).BeginInit();
            this.SuspendLayout();
            // 
            // rbValveD
            // 
            this.rbValveD.AutoSize = true;
            this.rbValveD.Location = new System.Drawing.Point(56, 141);
            this.rbValveD.Name = "rbValveD";
            this.rbValveD.Size = new System.Drawing.Size(36, 19);
            this.rbValveD.TabIndex = 47;
            this.rbValveD.Text = "D";
            this.rbValveD.UseVisualStyleBackColor = true;
            // 
            // rbValveB
            // 
            this.rbValveB.AutoSize = true;
            this.rbValveB.Location = new System.Drawing.Point(56, 91);
            this.rbValveB.Name = "rbValveB";
            this.rbValveB.Size = new System.Drawing.Size(36, 19);
            this.rbValveB.TabIndex = 49;
            this.rbValveB.Text = "B";
            this.rbValveB.UseVisualStyleBackColor = true;
            // 
            // btnValveSet
            // 
            this.btnValveSet.Location = new System.Drawing.Point(169, 98);
            this.btnValveSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnValveSet.Name = "btnValveSet";
            this.btnValveSet.Size = new System.Drawing.Size(74, 29);
            this.btnValveSet.TabIndex = 45;
            this.btnValveSet.Text = "Set";
            this.btnValveSet.UseVisualStyleBackColor = true;
            this.btnValveSet.Click += new System.EventHandler(this.btnValveSet_Click);
            // 
            // rbValveC
            // 
            this.rbValveC.AutoSize = true;
            this.rbValveC.Location = new System.Drawing.Point(56, 116);
            this.rbValveC.Name = "rbValveC";
            this.rbValveC.Size = new System.Drawing.Size(36, 19);
            this.rbValveC.TabIndex = 48;
            this.rbValveC.Text = "C";
            this.rbValveC.UseVisualStyleBackColor = true;
            // 
            // rbValveA
            // 
            this.rbValveA.AutoSize = true;
            this.rbValveA.Checked = true;
            this.rbValveA.Location = new System.Drawing.Point(56, 66);
            this.rbValveA.Name = "rbValveA";
            this.rbValveA.Size = new System.Drawing.Size(36, 19);
            this.rbValveA.TabIndex = 50;
            this.rbValveA.TabStop = true;
            this.rbValveA.Text = "A";
            this.rbValveA.UseVisualStyleBackColor = true;
            // 
            // pbA
            // 
            this.pbA.Location = new System.Drawing.Point(105, 68);
            this.pbA.Name = "pbA";
            this.pbA.Size = new System.Drawing.Size(19, 19);
            this.pbA.TabIndex = 51;
            this.pbA.TabStop = false;
            // 
            // pbB
            // 
            this.pbB.Location = new System.Drawing.Point(105, 93);
            this.pbB.Name = "pbB";
            this.pbB.Size = new System.Drawing.Size(19, 19);
            this.pbB.TabIndex = 51;
            this.pbB.TabStop = false;
            // 
            // pbC
            // 
            this.pbC.Location = new System.Drawing.Point(105, 118);
            this.pbC.Name = "pbC";
            this.pbC.Size = new System.Drawing.Size(19, 19);
            this.pbC.TabIndex = 51;
            this.pbC.TabStop = false;
            // 
            // pbD
            // 
            this.pbD.Location = new System.Drawing.Point(105, 143);
            this.pbD.Name = "pbD";
            this.pbD.Size = new System.Drawing.Size(19, 19);
            this.pbD.TabIndex = 51;
            this.pbD.TabStop = false;
            // 
            // QPumpValveDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 253);
            this.Controls.Add(this.pbD);
            this.Controls.Add(this.pbC);
            this.Controls.Add(this.pbB);
            this.Controls.Add(this.pbA);
            this.Controls.Add(this.rbValveD);
            this.Controls.Add(this.rbValveB);
            this.Controls.Add(this.btnValveSet);
            this.Controls.Add(this.rbValveC);
            this.Controls.Add(this.rbValveA);
            this.Name = "QPumpValveDlg";
            this.Text = "QPumpValveDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbValveD;
        private System.Windows.Forms.RadioButton rbValveB;
        protected System.Windows.Forms.Button btnValveSet;
        private System.Windows.Forms.RadioButton rbValveC;
        private System.Windows.Forms.RadioButton rbValveA;
        private System.Windows.Forms.PictureBox pbA;
        private System.Windows.Forms.PictureBox pbB;
        private System.Windows.Forms.PictureBox pbC;
        private System.Windows.Forms.PictureBox pbD;
    }
}
