/*
 * Edits a multi-line filter text and a reverse check box, then passes both to a callback each time
 * Ok is clicked.
 */
using System;
using System.Windows.Forms;

namespace SelbeRo
{
    public partial class TextDlg : Form
    {
        string filter;
        bool reverse;
        OnOk onOk;

        public delegate void OnOk(string filter,bool reverse);

        public TextDlg()
        {
            InitializeComponent();
        }

        public TextDlg(string filter,bool reverse,OnOk onOk)
        {
            InitializeComponent();
            textBox1.Text = filter;
            this.onOk = onOk;
            this.ckbReverse.Checked = reverse;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            filter = textBox1.Text;
            reverse = ckbReverse.Checked;
            // The callback is optional, and the form stays open, so Ok can apply several filters
            // in turn.
            if (onOk != null) onOk(filter, reverse);
        }
    }
}
