/*
 * Hosts a GroupTreeUC under a menu bar for creating, deleting, cutting and pasting project groups,
 * and reports the group chosen when Ok is pressed. The constructor that takes a group first turns
 * on the tree's context menu and sets its SelectedGroup, then calls Init. This order matters
 * because Init reads both values when it builds the tree. Each menu handler checks the tree's
 * current selection before handing the action to the control, and logs and shows any exception the
 * control throws.
 */
using System;
using System.Windows.Forms;
using CyroDor;
using log4net;

namespace TalteDor.Project
{
    public partial class GroupTreeDlg : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region 属性
        
        /// <summary>
        /// Stays null unless Ok was pressed while a node carrying a group was selected. Pressing Ok
        /// on the root or on the no-group node keeps any earlier value.
        /// </summary>
        public WinProjectGroup Group { 
            get { return selectedGroup; }
        }

		#endregion		
		
		#region 变量

		/// <summary>
		/// 项目组
		/// </summary>
		WinProjectGroup selectedGroup;

		#endregion		
		
		#region 操作

		/// <summary>
		/// Leaves the tree empty: Init is never called, and CmsEnable keeps the false value set in
		/// the designer.
		/// </summary>
		public GroupTreeDlg()
		{
			InitializeComponent();
		}
		
		public GroupTreeDlg(WinProjectGroup selectedGroup)
		{
			InitializeComponent();
            groupTreeUC2.CmsEnable = true;
            groupTreeUC2.SelectedGroup = selectedGroup;
            groupTreeUC2.Init();

            Text = SzUtil.Lang.PS("项目组");
            btnOk.Text = SzUtil.Lang.PS("确定");
            newToolStripMenuItem.Text = SzUtil.Lang.PS("新建");
            deleteToolStripMenuItem.Text = SzUtil.Lang.PS("删除");
            cutToolStripMenuItem.Text = SzUtil.Lang.PS("剪切");
            pasteToolStripMenuItem.Text = SzUtil.Lang.PS("粘贴");
		}

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (groupTreeUC2.SelectedGroup != null)
                selectedGroup = groupTreeUC2.SelectedGroup;
            // Closes a modal dialog with OK even when no group was picked, so callers must still
            // check Group for null.
            DialogResult = DialogResult.OK;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
			{
                // Needs a selected node. Below the root, that node must carry a group, which rules
                // out the no-group node. The root itself is accepted and means a new top-level
                // group.
                if (groupTreeUC2.SelectedNode == null)
                    return;
                if (groupTreeUC2.SelectedNode.Parent != null)
                    if (groupTreeUC2.SelectedGroup == null)
                        return;

                groupTreeUC2.New();
			}
			catch(Exception ex)
			{
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
				MessageBox.Show(ex.Message);
			}
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only nodes carrying a group can be deleted; the root and the no-group node are
                // ignored.
                if (groupTreeUC2.SelectedGroup != null)
                    groupTreeUC2.Delete();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (groupTreeUC2.SelectedGroup != null)
                    groupTreeUC2.Cut();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same rule as New: the root is a valid target and means top level, but
                // the no-group node is not.
                if (groupTreeUC2.SelectedNode == null)
                    return;
                if (groupTreeUC2.SelectedNode.Parent != null)
                    if (groupTreeUC2.SelectedGroup == null)
                        return;

                groupTreeUC2.Paste();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
