/*
 * A modal dialog that collects a language index and a version string. The caller sets
 * PublishVersionNo before ShowDialog, and it fills the version box on load. "Ok" returns
 * DialogResult.OK with Lang set. "Publish" returns DialogResult.Yes with Lang and the trimmed
 * version text.
 */
using System;
using System.Windows.Forms;

namespace ZenbeDor
{
    public partial class EditionDlg : Form
    {
        public int Lang { get; set; }
        public string PublishVersionNo { get; set; }
        /// <summary>
        /// With this constructor no language is selected, so SelectedIndex is still -1 when "Ok"
        /// copies it to Lang.
        /// </summary>
        public EditionDlg()
        {
            InitializeComponent();
        }
        public EditionDlg(string edition)
        {
            InitializeComponent();
            cbLanguage.SelectedIndex = 0;
            lbEdition.Text = edition;
        }

        private void EditionDlg_Load(object sender, EventArgs e)
        {
            // Load runs inside ShowDialog, after the caller has set PublishVersionNo.
            tbVersion.Text = PublishVersionNo;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Lang = cbLanguage.SelectedIndex;
            // Setting DialogResult closes the modal form. PublishVersionNo keeps the value the
            // caller gave.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            try
            {
                Lang = cbLanguage.SelectedIndex;
                PublishVersionNo = tbVersion.Text.Trim();
                DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
