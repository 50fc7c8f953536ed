/*
 * Builds a checklist of every audit item and returns the ticked ones through SelectedItems when OK
 * is pressed; Cancel leaves SelectedItems null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace TalteDor.Project
{
    /// <summary>
    /// Chooses the audit items the audit trail shows; with no earlier choice every item is ticked.
    /// </summary>
    public class AuditFilterDlg : Form
    {
        private CheckedListBox clbItem;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// The ticked items, set by OK.
        /// </summary>
        public EnumWinAuditItem[] SelectedItems { get; private set; }

        public AuditFilterDlg(EnumWinAuditItem[] selectedItems)
        {
            InitializeComponent();
            foreach (EnumWinAuditItem item in CommUtil.AuditItemList)
                clbItem.Items.Add(CommUtil.ConvertToAuditItemStr(item), selectedItems == null || selectedItems.Contains(item));
            Text = Lang.PS("筛选");
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<EnumWinAuditItem> items = CommUtil.AuditItemList;
            // Checked indices map back through the same AuditItemList order used to fill the box:
            // ticked rows 0 and 2 give that list's items 0 and 2.
            SelectedItems = clbItem.CheckedIndices.Cast<int>().Select(i => items[i]).ToArray();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.clbItem = new CheckedListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.clbItem.CheckOnClick = true;
            this.clbItem.Location = new Point(12, 12);
            this.clbItem.Name = "clbItem";
            this.clbItem.Size = new Size(200, 130);
            this.btnOk.Location = new Point(12, 152);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(95, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(117, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(95, 25);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 189);
            this.Controls.AddRange(new Control[] { this.clbItem, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuditFilterDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
