/*
 * Modal dialog that asks for a wash count from 1 to 99; the buttons set DialogResult, and
 * WashCount reads the spinner.
 */
using System.Windows.Forms;
using SzUtil;

namespace SzCtrlLC10tv4.Win
{
    /// <summary>
    /// Asks for the wash count; the caller sends it on OK.
    /// </summary>
    public class WashDlg : Form
    {
        private Label lbWashCount;
        private NumericUpDown nudWashCount;
        private Button btnOk;
        private Button btnCancel;

        public WashDlg()
        {
            this.InitializeComponent();

            this.Text = Lang.PS("清洗");
            lbWashCount.Text = Lang.PS("清洗次数");
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");
        }

        /// <summary>
        /// The decimal spinner value is cast to int, and its 1-99 range keeps it above zero.
        /// </summary>
        public int WashCount { get { return (int)nudWashCount.Value; } }

        private void InitializeComponent()
        {
            this.lbWashCount = new Label();
            this.nudWashCount = new NumericUpDown();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWashCount)).BeginInit();
            this.SuspendLayout();
            this.lbWashCount.AutoSize = true;
            this.lbWashCount.Location = new System.Drawing.Point(30, 32);
            this.lbWashCount.Name = "lbWashCount";
            this.nudWashCount.Location = new System.Drawing.Point(140, 30);
            this.nudWashCount.Minimum = 1;
            this.nudWashCount.Maximum = 99;
            this.nudWashCount.Value = 1;
            this.nudWashCount.Name = "nudWashCount";
            this.nudWashCount.Size = new System.Drawing.Size(80, 21);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(40, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(140, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 125);
            this.Controls.Add(this.lbWashCount);
            this.Controls.Add(this.nudWashCount);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "WashDlg";
            ((System.ComponentModel.ISupportInitialize)(this.nudWashCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
