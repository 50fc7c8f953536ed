/*
 * A dialog for picking one of four WinTriggerExt trigger modes with radio buttons. The constructor
 * checks the button that matches the passed value and localizes the captions. OK maps the checked
 * button back into Trigger and closes the dialog with OK, and the caller reads Trigger after that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    public class TriggerDlg : Form
    {
        private Button btnOk;
        private RadioButton rbStart;
        private RadioButton rbStartStart;
        private RadioButton rbStartStop;
        private RadioButton rbNone;
        private IContainer components = null;

        /// <summary>
        /// Set only by btnOk_Click, not from the constructor argument.
        /// </summary>
        public CyroDor.WinTriggerExt Trigger { get; set; }

        public TriggerDlg(CyroDor.WinTriggerExt trigger)
        {
            InitializeComponent();
            
            this.Text = SzUtil.Lang.PS("触发设置");
            rbNone.Text = SzUtil.Lang.PS("无");
            rbStart.Text = SzUtil.Lang.PS("仅开始");
            rbStartStart.Text = SzUtil.Lang.PS("开始开始");
            rbStartStop.Text = SzUtil.Lang.PS("开始停止");
            btnOk.Text = SzUtil.Lang.PS("确定");

            // A StartStart value checks a button that is hidden, so the user cannot select it
            // again.
            rbNone.Checked = (trigger == CyroDor.WinTriggerExt.None);
            rbStart.Checked = (trigger == CyroDor.WinTriggerExt.Start);
            rbStartStart.Checked = (trigger == CyroDor.WinTriggerExt.StartStart);
            rbStartStop.Checked = (trigger == CyroDor.WinTriggerExt.StartStop);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Any case other than the first three, including no checked button, yields StartStop.
            if (rbNone.Checked) Trigger = CyroDor.WinTriggerExt.None;
            else if (rbStart.Checked) Trigger = CyroDor.WinTriggerExt.Start;
            else if (rbStartStart.Checked) Trigger = CyroDor.WinTriggerExt.StartStart;
            else Trigger = CyroDor.WinTriggerExt.StartStop;

            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the four radio buttons and OK; rbStartStart is created invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.rbStart = new RadioButton();
            this.rbStartStart = new RadioButton();
            this.rbStartStop = new RadioButton();
            this.rbNone = new RadioButton();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(91, 175);
            this.btnOk.Margin = new Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 29);
            this.btnOk.TabIndex = 57;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // rbStart
            // 
            this.rbStart.AutoSize = true;
            this.rbStart.Location = new Point(72, 71);
            this.rbStart.Margin = new Padding(4);
            this.rbStart.Name = "rbStart";
            this.rbStart.Size = new Size(68, 19);
            this.rbStart.TabIndex = 58;
            this.rbStart.TabStop = true;
            this.rbStart.Text = "Start";
            this.rbStart.UseVisualStyleBackColor = true;
            // 
            // rbStartStart
            // 
            this.rbStartStart.AutoSize = true;
            this.rbStartStart.Location = new Point(72, 127);
            this.rbStartStart.Margin = new Padding(4);
            this.rbStartStart.Name = "rbStartStart";
            this.rbStartStart.Size = new Size(108, 19);
            this.rbStartStart.TabIndex = 59;
            this.rbStartStart.TabStop = true;
            this.rbStartStart.Text = "StartStart";
            this.rbStartStart.UseVisualStyleBackColor = true;
            this.rbStartStart.Visible = false;
            // 
            // rbStartStop
            // 
            this.rbStartStop.AutoSize = true;
            this.rbStartStop.Location = new Point(72, 100);
            this.rbStartStop.Margin = new Padding(4);
            this.rbStartStop.Name = "rbStartStop";
            this.rbStartStop.Size = new Size(100, 19);
            this.rbStartStop.TabIndex = 60;
            this.rbStartStop.Text = "StartStop";
            this.rbStartStop.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new Point(72, 44);
            this.rbNone.Margin = new Padding(4);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new Size(60, 19);
            this.rbNone.TabIndex = 61;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // TriggerDlg
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(295, 232);
            this.Controls.Add(this.rbNone);
            this.Controls.Add(this.rbStartStop);
            this.Controls.Add(this.rbStartStart);
            this.Controls.Add(this.rbStart);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerDlg";
            this.Text = "TriggerDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
