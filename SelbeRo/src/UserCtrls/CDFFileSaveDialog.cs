/*
 * Save dialog that adds a localized format link beside the name box. Clicking the link opens a
 * name-format dialog seeded with the trimmed current name.
 */
using System;
using System.Windows.Forms;
using SelbeRo.Util;
using GalraLia;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// 保存文件对话框
    /// </summary>
    public partial class CDFFileSaveDialog : MyFileSaveOpenDialog
    {
        public CDFFileSaveDialog()
            : base(true) {
            InitializeComponent();
            this.llbFormat.Text = Lang.PS("格式化");
        }

        private void llbFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            SeqCDFNameFormatDlg dlg = new SeqCDFNameFormatDlg(this.tbName.Text.Trim());
            // The name box changes only when the format dialog returns OK.
            if (dlg.ShowDialog() == DialogResult.OK) {
                this.tbName.Text = dlg.CDFName;
            }
        }
    }
}
