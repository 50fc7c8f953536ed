/*
 * Lets the user choose between two reagent layouts for the sampler in Ctrl, which must be set
 * before the form loads. Load checks the radio button that matches Ctrl.RDType. Set sends the
 * chosen type back through Ctrl.SetRDType and leaves the dialog open.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlQ2000.Win
{
    public class ReagentDlg : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IUCASampler_Q2000 Ctrl { get; set; }

        private IContainer components = null;
        private RadioButton rbRD1;
        private RadioButton rbRD2;
        private Button btnSet;

        public ReagentDlg()
        {
            InitializeComponent();

            this.Text = SzUtil.Lang.PS("试剂设置");
            rbRD1.Text = SzUtil.Lang.PS("6孔");
            rbRD2.Text = SzUtil.Lang.PS("20孔");
            btnSet.Text = SzUtil.Lang.PS("设置");
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // If neither button is checked, RD2_20 is sent.
            Ctrl.SetRDType(rbRD1.Checked ? ASampler_Q2000.RD.RD1_6 : ASampler_Q2000.RD.RD2_20);
        }

        private void ReagentDlg_Load(object sender, EventArgs e)
        {
            // If RDType matches neither value, both buttons stay unchecked.
            rbRD1.Checked = Ctrl.RDType == ASampler_Q2000.RD.RD1_6;
            rbRD2.Checked = Ctrl.RDType == ASampler_Q2000.RD.RD2_20;
        }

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
            this.rbRD1 = new RadioButton();
            this.rbRD2 = new RadioButton();
            this.btnSet = new Button();
            this.SuspendLayout();
            // 
            // rbRD1
            // 
            this.rbRD1.AutoSize = true;
            this.rbRD1.Location = new Point(80, 57);
            this.rbRD1.Margin = new Padding(3, 2, 3, 2);
            this.rbRD1.Name = "rbRD1";
            this.rbRD1.Size = new Size(52, 19);
            this.rbRD1.TabIndex = 0;
            this.rbRD1.TabStop = true;
            this.rbRD1.Text = "RD1";
            this.rbRD1.UseVisualStyleBackColor = true;
            // 
            // rbRD2
            // 
            this.rbRD2.AutoSize = true;
            this.rbRD2.Location = new Point(80, 103);
            this.rbRD2.Margin = new Padding(3, 2, 3, 2);
            this.rbRD2.Name = "rbRD2";
            this.rbRD2.Size = new Size(52, 19);
            this.rbRD2.TabIndex = 0;
            this.rbRD2.TabStop = true;
            this.rbRD2.Text = "RD2";
            this.rbRD2.UseVisualStyleBackColor = true;
            // 
            // btnSet
            // 
            this.btnSet.Location = new Point(109, 173);
            this.btnSet.Margin = new Padding(3, 2, 3, 2);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(82, 31);
            this.btnSet.TabIndex = 1;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // ReagentDlg
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(303, 248);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.rbRD2);
            this.Controls.Add(this.rbRD1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "ReagentDlg";
            this.Text = "ReagentDlg";
            this.Load += new EventHandler(this.ReagentDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
