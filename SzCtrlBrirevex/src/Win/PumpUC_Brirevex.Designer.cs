namespace SzCtrlBrirevex.Win
{
    partial class PumpUC_Brirevex
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbPulseOn = new System.Windows.Forms.RadioButton();
            this.rbPulseOff = new System.Windows.Forms.RadioButton();
            this.btnPulseSet = new System.Windows.Forms.Button();
            this.btnCirculate = new System.Windows.Forms.Button();
            this.tbCirculate = new System.Windows.Forms.TextBox();
            this.gbPulse = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.clbReset = new System.Windows.Forms.CheckedListBox();
            this.gbReset = new System.Windows.Forms.GroupBox();
            this.btnPulseView = new System.Windows.Forms.Button();
            this.tbPulse = new System.Windows.Forms.TextBox();
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.gbPulse.SuspendLayout();
            this.gbReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbPulseOn
            // 
            this.rbPulseOn.AutoSize = true;
            this.rbPulseOn.Location = new System.Drawing.Point(81, 20);
            this.rbPulseOn.Name = "rbPulseOn";
            this.rbPulseOn.Size = new System.Drawing.Size(35, 16);
            this.rbPulseOn.TabIndex = 0;
            this.rbPulseOn.TabStop = true;
            this.rbPulseOn.Text = "On";
            this.rbPulseOn.UseVisualStyleBackColor = true;
            // 
            // rbPulseOff
            // 
            this.rbPulseOff.AutoSize = true;
            this.rbPulseOff.Location = new System.Drawing.Point(81, 42);
            this.rbPulseOff.Name = "rbPulseOff";
            this.rbPulseOff.Size = new System.Drawing.Size(41, 16);
            this.rbPulseOff.TabIndex = 1;
            this.rbPulseOff.TabStop = true;
            this.rbPulseOff.Text = "Off";
            this.rbPulseOff.UseVisualStyleBackColor = true;
            // 
            // btnPulseSet
            // 
            this.btnPulseSet.Location = new System.Drawing.Point(81, 81);
            this.btnPulseSet.Name = "btnPulseSet";
            this.btnPulseSet.Size = new System.Drawing.Size(45, 23);
            this.btnPulseSet.TabIndex = 2;
            this.btnPulseSet.Text = "Set";
            this.btnPulseSet.UseVisualStyleBackColor = true;
            this.btnPulseSet.Click += new System.EventHandler(this.btnPulseSet_Click);
            // 
            // btnCirculate
            // 
            this.btnCirculate.Location = new System.Drawing.Point(758, 365);
            this.btnCirculate.Name = "btnCirculate";
            this.btnCirculate.Size = new System.Drawing.Size(68, 23);
            this.btnCirculate.TabIndex = 39;
            this.btnCirculate.Text = "Circulate";
            this.btnCirculate.UseVisualStyleBackColor = true;
            this.btnCirculate.Click += new System.EventHandler(this.btnCirculate_Click);
            // 
            // tbCirculate
            // 
            this.tbCirculate.Location = new System.Drawing.Point(732, 301);
            this.tbCirculate.Multiline = true;
            this.tbCirculate.Name = "tbCirculate";
            this.tbCirculate.ReadOnly = true;
            this.tbCirculate.Size = new System.Drawing.Size(120, 58);
            this.tbCirculate.TabIndex = 40;
            // 
            // gbPulse
            // 
            this.gbPulse.Controls.Add(this.tbPulse);
            this.gbPulse.Controls.Add(this.btnPulseView);
            this.gbPulse.Controls.Add(this.btnPulseSet);
            this.gbPulse.Controls.Add(this.rbPulseOff);
            this.gbPulse.Controls.Add(this.rbPulseOn);
            this.gbPulse.Location = new System.Drawing.Point(720, 24);
            this.gbPulse.Name = "gbPulse";
            this.gbPulse.Size = new System.Drawing.Size(147, 110);
            this.gbPulse.TabIndex = 42;
            this.gbPulse.TabStop = false;
            this.gbPulse.Text = "Pulse";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(38, 117);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(68, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Set";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // clbReset
            // 
            this.clbReset.CheckOnClick = true;
            this.clbReset.FormattingEnabled = true;
            this.clbReset.HorizontalScrollbar = true;
            this.clbReset.Location = new System.Drawing.Point(12, 20);
            this.clbReset.Name = "clbReset";
            this.clbReset.Size = new System.Drawing.Size(120, 84);
            this.clbReset.TabIndex = 43;
            // 
            // gbReset
            // 
            this.gbReset.Controls.Add(this.clbReset);
            this.gbReset.Controls.Add(this.btnReset);
            this.gbReset.Location = new System.Drawing.Point(720, 140);
            this.gbReset.Name = "gbReset";
            this.gbReset.Size = new System.Drawing.Size(147, 146);
            this.gbReset.TabIndex = 44;
            this.gbReset.TabStop = false;
            this.gbReset.Text = "Reset";
            // 
            // btnPulseView
            // 
            this.btnPulseView.Location = new System.Drawing.Point(12, 81);
            this.btnPulseView.Name = "btnPulseView";
            this.btnPulseView.Size = new System.Drawing.Size(51, 23);
            this.btnPulseView.TabIndex = 3;
            this.btnPulseView.Text = "View";
            this.btnPulseView.UseVisualStyleBackColor = true;
            this.btnPulseView.Click += new System.EventHandler(this.btnPulseView_Click);
            // 
            // tbPulse
            // 
            this.tbPulse.Location = new System.Drawing.Point(12, 20);
            this.tbPulse.Multiline = true;
            this.tbPulse.Name = "tbPulse";
            this.tbPulse.ReadOnly = true;
            this.tbPulse.Size = new System.Drawing.Size(63, 58);
            this.tbPulse.TabIndex = 45;
            // 
            // PumpUC_Brirevex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbPulse);
            this.Controls.Add(this.gbReset);
            this.Controls.Add(this.tbCirculate);
            this.Controls.Add(this.btnCirculate);
            this.Name = "PumpUC_Brirevex";
            this.Size = new System.Drawing.Size(884, 503);
            this.Controls.SetChildIndex(this.btnCirculate, 0);
            this.Controls.SetChildIndex(this.tbCirculate, 0);
            this.Controls.SetChildIndex(this.gbReset, 0);
            this.Controls.SetChildIndex(this.gbPulse, 0);
            this.Controls.SetChildIndex(this.gbGP, 0);
            this.Controls.SetChildIndex(this.plSet, 0);
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.gbPulse.ResumeLayout(false);
            this.gbPulse.PerformLayout();
            this.gbReset.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnPulseSet;
        private System.Windows.Forms.RadioButton rbPulseOff;
        private System.Windows.Forms.RadioButton rbPulseOn;
        private System.Windows.Forms.Button btnCirculate;
        private System.Windows.Forms.TextBox tbCirculate;
        private System.Windows.Forms.GroupBox gbPulse;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.CheckedListBox clbReset;
        private System.Windows.Forms.GroupBox gbReset;
        private System.Windows.Forms.Button btnPulseView;
        private System.Windows.Forms.TextBox tbPulse;
    }
}
