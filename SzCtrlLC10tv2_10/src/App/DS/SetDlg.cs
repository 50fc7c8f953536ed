/*
 * Modal dialog that edits one integer setting. The constructor loads the current value into a
 * spinner limited to 0–999999, and Ok copies the spinner value into StableSignal and sets
 * DialogResult to OK. StableSignal is written only by the Ok handler, so it holds the entered
 * value only when the dialog returned OK.
 */
namespace SzCtrlLC10tv2_10.App.DS
{
    public class SetDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudStableSignal;
        private System.Windows.Forms.Button btnOk;

        public int StableSignal { get; set; }

        /// <summary>
        /// Leaves the designer title and a spinner value of 0, and StableSignal stays 0 until Ok is
        /// pressed.
        /// </summary>
        public SetDlg()
        {
            InitializeComponent();
        }
        public SetDlg(int stableSignal)
        {
            InitializeComponent();
            // The title is translated through Lang.PS, so it follows whatever Lang.LangID was set
            // before the dialog is built.
            this.Text = SzUtil.Lang.PS("设置");
            // NumericUpDown rejects values outside 0–999999 with ArgumentOutOfRangeException, so
            // callers must pass a value in that range.
            nudStableSignal.Value = (decimal)stableSignal;
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The spinner has no decimal places, so the decimal prints as a plain integer string
            // (e.g. "1500") that int.Parse accepts.
            StableSignal = int.Parse(nudStableSignal.Value + "");
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.nudStableSignal = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudStableSignal)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Stable Signal";
            // 
            // nudStableSignal
            // 
            this.nudStableSignal.Location = new System.Drawing.Point(180, 53);
            this.nudStableSignal.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudStableSignal.Name = "nudStableSignal";
            this.nudStableSignal.Size = new System.Drawing.Size(120, 25);
            this.nudStableSignal.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(127, 164);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 34);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 237);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.nudStableSignal);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetDlg";
            this.Text = "SetDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudStableSignal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
