/*
 * Creates, edits or shows a project in a modal dialog. Init takes the mode and fills the controls
 * through ConvertToPage, either from Project or, when Project is null, from ProjectGroup and the
 * current user. The public-access panel moves users between a list of valid non-creator users and
 * a grid whose rows each carry a WinProjectPublicRole in their Tag. btnOk_Click reads those tags,
 * the checked audit items and the text fields back into Project and sets DialogResult. The master
 * audit box and the audit item list update each other, and invockFrom keeps their handlers from
 * feeding back into each other.
 */
using log4net;
using CyroDor;
using CyroDor.Win;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalteDor.Project
{
    public partial class ProjectForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Mode given to Init; btnOk_Click reads it to decide whether to build a new project, how
        /// to apply the creator and how to judge a duplicate name.
        /// </summary>
        private WinOpe ope;
        /// <summary>
        /// Holds the audit control whose handler is currently changing the other one, or null; each
        /// handler returns at once when the other is the source.
        /// </summary>
        private Object invockFrom;

        /// <summary>
        /// Must be set before Init in Edit and View modes; in New mode btnOk_Click replaces it once
        /// every input check has passed.
        /// </summary>
        public WinProject Project { get; set; }
        /// <summary>
        /// Read only when Project is null, as the initial parent group.
        /// </summary>
        public WinProjectGroup ProjectGroup { get; set; }

        public ProjectForm()
        {
            InitializeComponent();

            // cbCreator stays hidden until the first click on btnCreator.
            lbGroupName.Text = "";
            cbCreator.Visible = false;
            lbGroupLabel.Text = Lang.PS("父项目") + ":";
            lbCreatorLabel.Text = Lang.PS("创建者") + ":";
            lbNameLabel.Text = Lang.PS("项目名") + ":";
            lbDescripLabel.Text = Lang.PS("项目描述") + ":";
            cbAudit.Text = Lang.PS("审计追踪");
            cbAuditComment.Text = Lang.PS("需备注");
            cbPublic.Text = Lang.PS("公开");
            clmPublicUpdate.HeaderText = Lang.PS("修改谱图");
            clmPublicUser.HeaderText = Lang.PS("用户");
            btnCreator.Text = Lang.PS("设置");
            btnGroup.Text = Lang.PS("设置");
        }

        public void Init(WinOpe ope)
        {
            this.ope = ope;
            if (ope == WinOpe.New)
            {
                this.Text = Lang.PS("新建项目");
                btnOk.Text = Lang.PS("确定并开始");
            }
            else if (ope == WinOpe.Edit)
            {
                // Edit and View both need an existing project; New does not.
                if (Project == null) throw new Exception(Lang.PS("没有项目"));
                this.Text = Lang.PS("编辑项目");
                btnOk.Text = Lang.PS("确定");
            }
            else if (ope == WinOpe.View)
            {
                if (Project == null) throw new Exception(Lang.PS("没有项目"));
                this.Text = Lang.PS("查看项目");
                btnOk.Visible = false;
            }
            // Once a project has audit turned on, its audit settings are locked in this dialog.
            if (this.Project != null && Project.IsAudit)
                cbAudit.Enabled = cbAuditComment.Enabled = clbAudit.Enabled = false;
            ConvertToPage();
        }

        private void ConvertToPage()
        {
            if (this.Project != null)
            {
                // 页面显示  Project==>界面显示
                this.ConvertGroupToolTip(Project.Group);
                // The creator can only be set here when the project has none, so the button shows
                // only for a null creator.
                lbCreator.Text = (Project.Creator != null) ? Project.Creator.UserName : "";
                lbCreator.Tag = Project.Creator;
                btnCreator.Visible = lbCreator.Tag == null;
                tbName.Text = this.Project.Name;
                tbDescrip.Text = this.Project.Descrip;

                // Must run after lbCreator.Tag is set, because the list leaves out the creator.
                List<WinUser> userList = this.UpdateLvPublicSource();
                dgvPublicTarget.Rows.Clear();
                // Only roles that include Public are listed. A user who is not in the valid,
                // non-creator list is skipped, so that role is lost when the project is saved.
                WinProjectPublicRole[] userIds = Project.PublicRoles.Where(u => u.Roles.Contains(EnumWinProjectPublicRole.Public)).ToArray();
                // Example: roles for users A and B where only A is still valid; A gets a grid row
                // and is removed from the list by its name key, B is dropped.
                for (int i = 0; i < userIds.Length; i++)
                {
                    WinUser[] userArr = userList.Where(u => u.Id == userIds[i].UserId).ToArray();
                    if (userArr.Length > 0)
                    {
                        // The second cell is the update checkbox, ticked when the role includes
                        // UpdateCdf.
                        int index = dgvPublicTarget.Rows.Add(userArr[0].UserName, userIds[i].Roles.Contains(EnumWinProjectPublicRole.UpdateCdf));
                        dgvPublicTarget.Rows[index].Tag = userIds[i];
                        lvPublicSource.Items.RemoveByKey(userArr[0].UserName);
                    }
                }

                // With null AuditItems every item is added unchecked.
                for (int i = 0; i < CommUtil.AuditItemList.Count; i++)
                    clbAudit.Items.Add(CommUtil.ConvertToAuditItemStr(CommUtil.AuditItemList[i]), Project.AuditItems != null && Project.AuditItems.Contains(CommUtil.AuditItemList[i]));

                // Marked as coming from the items, so setting the master box keeps the project's
                // items instead of copying its state to all of them.
                invockFrom = clbAudit;
                cbAudit.Checked = cbAuditComment.Visible = Project.IsAudit;
                cbAuditComment.Checked = Project.IsAuditComment;

                // The master box takes a three-way state from the item count: with three items and
                // one checked it becomes Indeterminate. This fires cbAudit_CheckStateChanged,
                // which resets the comment box visibility.
                cbAudit.CheckState = (clbAudit.CheckedIndices.Count == clbAudit.Items.Count) ? CheckState.Checked :
                    ((clbAudit.CheckedIndices.Count == 0) ? CheckState.Unchecked : CheckState.Indeterminate);
                invockFrom = null;

                // Fires cbPublic_CheckedChanged; when the project has no creator and is not
                // public, that handler forces the box back on and shows a message.
                cbPublic.Checked = this.Project.IsPublic;
            }
            else
            {
                // 页面显示  Project==>界面显示
                this.ConvertGroupToolTip(ProjectGroup);
                // A new project's creator is the logged-in user, so the set-creator button stays
                // hidden while that user is present.
                lbCreator.Text = MainForm.ProjectManage.User.UserName;
                lbCreator.Tag = MainForm.ProjectManage.User;
                btnCreator.Visible = lbCreator.Tag == null;
                this.UpdateLvPublicSource();
                // Only the text "1" counts as on; a missing or different value means off.
                String bNew = MainForm.ConfigManage.GetINIConfigValue("project_new_auditcheck");
                String bEnable = MainForm.ConfigManage.GetINIConfigValue("project_new_auditenable");

                // Fires cbPublic_CheckedChanged, which disables the access panel.
                cbPublic.Checked = true;
                for (int i = 0; i < CommUtil.AuditItemList.Count; i++)
                    clbAudit.Items.Add(CommUtil.ConvertToAuditItemStr(CommUtil.AuditItemList[i]));
                // invockFrom is null here, so setting the master box copies its state to every
                // audit item.
                cbAudit.Checked = cbAuditComment.Checked = (bNew == "1");
                // This locks the master box and item list, but not the comment box.
                cbAudit.Enabled = clbAudit.Enabled = (bEnable == "1");
            }
        }

        /// <summary>
        /// Rebuilds the list from valid users other than the creator, keying items by user name so
        /// ConvertToPage can remove them by name. With no creator the list is left empty and an
        /// empty list is returned. The grid rows are not touched.
        /// </summary>
        private List<WinUser> UpdateLvPublicSource()
        {
            WinUser creator = lbCreator.Tag as WinUser;
            lvPublicSource.Items.Clear();
            if (creator == null) return new List<WinUser>();
            List<WinUser> users = MainForm.UserManage.GetUserList().Where(u => u.Valid && u.Id != creator.Id).ToList();
            foreach (WinUser user in users)
            {
                ListViewItem item = new ListViewItem(user.UserName);
                item.Name = user.UserName;
                item.Tag = user;
                lvPublicSource.Items.Add(item);
            }
            return users;
        }


        /// <summary>
        /// Shows the group name and sets a tooltip with the full path, built by adding ancestors in
        /// front: group C under B under A gives "A\B\C". A null group gives an empty label and a
        /// null tooltip.
        /// </summary>
        private void ConvertGroupToolTip(WinProjectGroup projectgroup)
        {
            lbGroupName.Text = (projectgroup != null) ? projectgroup.Name : "";
            lbGroupName.Tag = projectgroup;
            String s = projectgroup != null ? projectgroup.Name : null;
            WinProjectGroup parent = projectgroup != null ? projectgroup.ParentGroup : null;
            while (parent != null)
            {
                s = parent.Name + "\\" + s;
                parent = parent.ParentGroup;
            }
            ttGroup.SetToolTip(lbGroupName, s);
        }

        /// <summary>
        /// Each failed check throws and is caught, logged and shown, leaving DialogResult unset so
        /// the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                String name = tbName.Text;
                if (name.Trim() == string.Empty) throw new Exception(Lang.PS("项目名不能为空"));
                if (lbCreator.Tag == null) throw new Exception(Lang.PS("创建者不能为空"));
                WinProjectGroup parent = lbGroupName.Tag as WinProjectGroup;
                String descrip = tbDescrip.Text;
                WinUser user = lbCreator.Tag as WinUser;
                Boolean isPublic = cbPublic.Checked;
                List<WinProjectPublicRole> publicroles = new List<WinProjectPublicRole>();
                // Each grid row's Tag becomes a saved role; the update checkbox has already edited
                // these roles in place.
                for (int i = 0; i < dgvPublicTarget.Rows.Count; i++)
                {
                    publicroles.Add(dgvPublicTarget.Rows[i].Tag as WinProjectPublicRole);
                }
                bool bAudit = cbAudit.Checked;
                // Each checked item's display text is matched against ConvertToAuditItemStr for
                // each known value; text that matches none maps to None.
                EnumWinAuditItem[] auditItems = new EnumWinAuditItem[clbAudit.CheckedItems.Count];
                for (int i = 0; i < clbAudit.CheckedItems.Count; i++)
                {
                    if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.InstruOperate)))
                        auditItems[i] = EnumWinAuditItem.InstruOperate;
                    else if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.ICAddDeleteUpdate)))
                        auditItems[i] = EnumWinAuditItem.ICAddDeleteUpdate;
                    else if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.ProjectUpdate)))
                        auditItems[i] = EnumWinAuditItem.ProjectUpdate;
                    else if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.SSAddDeleteUpdate)))
                        auditItems[i] = EnumWinAuditItem.SSAddDeleteUpdate;
                    else if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.MTDAddDeleteUpdate)))
                        auditItems[i] = EnumWinAuditItem.MTDAddDeleteUpdate;
                    else if (clbAudit.CheckedItems[i].Equals(CommUtil.ConvertToAuditItemStr(EnumWinAuditItem.CDFAddDeleteUpdate)))
                        auditItems[i] = EnumWinAuditItem.CDFAddDeleteUpdate;
                    else auditItems[i] = EnumWinAuditItem.None;
                }
                // A comment is required only while the comment box is visible, that is, while
                // audit is not fully unchecked.
                bool bAuditComment = cbAuditComment.Visible && cbAuditComment.Checked;
                //检查项目重复性
                WinProject chkProject = MainForm.ProjectManage.GetProject((parent != null) ? parent.Id : null, name);
                // In New mode any match is rejected; in Edit mode only a match with a different Id
                // is, so keeping the same name passes.
                if (chkProject != null && (ope == WinOpe.New || Project == null || chkProject.Id != Project.Id))
                    throw new Exception(Lang.PS("项目名已存在,请重命名"));
                // All throws happen above this point, so a rejected save leaves Project unchanged.
                if (ope == WinOpe.New)
                {
                    Project = new WinProject();
                    Project.Creator = MainForm.ProjectManage.User;
                    Project.Status = EnumWinProjectStatus.Start;
                }
                else if (ope == WinOpe.Edit)
                {
                    // Logs the moment an edit gives a creatorless project its first creator.
                    if (Project.Creator == null && user != null)
                        MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("项目[{0}]编辑创建者为{1}", Project.Name, user.UserName)));
                    Project.Creator = user;
                }

                Project.Name = name;
                Project.Group = parent;
                Project.Descrip = descrip;
                Project.IsPublic = isPublic;
                Project.PublicRoles = publicroles;
                Project.IsAudit = bAudit;
                Project.IsAuditComment = bAuditComment;
                Project.AuditItems = auditItems;
                // Setting DialogResult closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnGroup_Click(object sender, EventArgs e)
        {
            // Looks up the project's current group by Id to preselect it in the tree.
            WinProjectGroup defaultParent = MainForm.ProjectManage.GetProjectGroup(!(this.Project == null || this.Project.Group == null) ? this.Project.Group.Id : null);
            GroupTreeDlg dlg = new GroupTreeDlg(defaultParent);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                lbGroupName.Text = dlg.Group != null ? dlg.Group.Name : "";
                lbGroupName.Tag = dlg.Group;
                // The tooltip is built the same way as in ConvertGroupToolTip.
                if (dlg.Group != null)
                {
                    String s = dlg.Group.Name;
                    WinProjectGroup parent = dlg.Group.ParentGroup;
                    while (parent != null)
                    {
                        s = parent.Name + "\\" + s;
                        parent = parent.ParentGroup;
                    }
                    ttGroup.SetToolTip(lbGroupName, s);
                }
            }
        }

        /// <summary>
        /// Each pass reads SelectedItems[0], because removing the item shrinks the selection until
        /// the loop ends. A new row gets both Public and UpdateCdf, and its checkbox starts ticked.
        /// </summary>
        private void btnPublicTo_Click(object sender, EventArgs e)
        {
            while (lvPublicSource.SelectedItems.Count > 0)
            {
                ListViewItem item = lvPublicSource.SelectedItems[0];
                WinProjectPublicRole publicrole = new WinProjectPublicRole();
                publicrole.UserId = (item.Tag as WinUser).Id;
                publicrole.Roles = new List<EnumWinProjectPublicRole>() { EnumWinProjectPublicRole.Public, EnumWinProjectPublicRole.UpdateCdf };
                // A project that has not been saved yet has no Id, so the role's ProjectId stays
                // null.
                publicrole.ProjectId = this.Project != null ? this.Project.Id : null;
                lvPublicSource.Items.Remove(item);
                int index = dgvPublicTarget.Rows.Add((item.Tag as WinUser).UserName, true);
                dgvPublicTarget.Rows[index].Tag = publicrole;
            }
        }

        /// <summary>
        /// Moves the selected grid rows back to the list. Row indices are removed highest first so
        /// earlier removals don't shift later ones: selected rows 1 and 3 remove 3, then 1. A row
        /// whose user is no longer valid is removed without going back to the list.
        /// </summary>
        private void btnPublicBack_Click(object sender, EventArgs e)
        {
            String creatorId = (lbCreator.Tag as WinUser).Id;
            List<WinUser> users = MainForm.UserManage.GetUserList().Where(u => u.Valid && u.Id != creatorId).ToList();
            int[] rowIds = new int[dgvPublicTarget.SelectedRows.Count];
            for (int i = 0; i < dgvPublicTarget.SelectedRows.Count; i++) rowIds[i] = dgvPublicTarget.SelectedRows[i].Index;
            Array.Sort(rowIds);
            Array.Reverse(rowIds);
            for (int i = 0; i < rowIds.Length; i++)
            {
                WinUser[] userArr = users.Where(u => u.Id == (dgvPublicTarget.Rows[rowIds[i]].Tag as WinProjectPublicRole).UserId).ToArray();
                WinUser user = userArr.Length == 0 ? null : userArr[0];
                dgvPublicTarget.Rows.RemoveAt(rowIds[i]);
                if (user == null) continue;
                ListViewItem item = lvPublicSource.Items.Add(user.UserName);
                item.Tag = user;
            }
        }

        /// <summary>
        /// Takes two clicks. The first fills the combo with valid users, selects the first and
        /// relabels the button. The second takes the selection as creator, hides both controls and
        /// rebuilds the user list without the new creator.
        /// </summary>
        private void btnCreator_Click(object sender, EventArgs e)
        {
            if (!cbCreator.Visible)
            {
                //不可见时
                List<WinUser> users = MainForm.UserManage.GetUserList().Where(u => u.Valid).ToList();
                cbCreator.DataSource = users;
                cbCreator.DisplayMember = "UserName";
                cbCreator.ValueMember = "Id";
                cbCreator.SelectedIndex = 0;
                cbCreator.Visible = true;
                btnCreator.Text = Lang.PS("确定");
            }
            else
            {
                //可见时
                WinUser user = cbCreator.SelectedItem as WinUser;
                this.lbCreator.Text = user.UserName;
                this.lbCreator.Tag = user;
                this.cbCreator.Visible = false;
                btnCreator.Visible = false;
                UpdateLvPublicSource();
            }
        }

        /// <summary>
        /// The access list holds users other than the creator, so turning public off needs a
        /// creator first. Setting Checked back inside the handler runs this handler again with
        /// Checked true before the message shows. The panel is enabled only for non-public
        /// projects.
        /// </summary>
        private void cbPublic_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (lbCreator.Tag == null && !cbPublic.Checked)
                {
                    cbPublic.Checked = true;
                    throw new Exception(Lang.PS("请先设置创建者"));
                }
                gbPublic.Enabled = !cbPublic.Checked;
                lvPublicSource.BackColor = dgvPublicTarget.BackgroundColor = cbPublic.Checked ? SystemColors.Control : SystemColors.Window;
            }
            catch (Exception X)
            {
                log.Error(X.Message);
                log.Error(X.StackTrace);
                MessageBox.Show(X.Message);
            }
        }

        /// <summary>
        /// Copies the master's state to every item; each SetItemCheckState fires
        /// clbAudit_ItemCheck, which returns because invockFrom is cbAudit.
        /// </summary>
        private void cbAudit_CheckedChanged(object sender, EventArgs e)
        {
            if (invockFrom == clbAudit) return;
            invockFrom = cbAudit;
            for (int i = 0; i < clbAudit.Items.Count; i++) clbAudit.SetItemCheckState(i, cbAudit.CheckState);
            invockFrom = null;
        }

        private void dgvPublicTarget_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row index -1.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == clmPublicUpdate.Index)
            {
                // Adds or removes UpdateCdf in the row's role object, which btnOk_Click later
                // saves.
                if ((Boolean)dgvPublicTarget.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                    (dgvPublicTarget.Rows[e.RowIndex].Tag as WinProjectPublicRole).Roles.Add(EnumWinProjectPublicRole.UpdateCdf);
                else
                    (dgvPublicTarget.Rows[e.RowIndex].Tag as WinProjectPublicRole).Roles.Remove(EnumWinProjectPublicRole.UpdateCdf);

                String roles = "";
                for (int i = 0; i < (dgvPublicTarget.Rows[e.RowIndex].Tag as WinProjectPublicRole).Roles.Count; i++)
                    roles += (dgvPublicTarget.Rows[e.RowIndex].Tag as WinProjectPublicRole).Roles[i] + ",";
                log.Debug(roles);

            }
        }

        /// <summary>
        /// ItemCheck fires before the item changes, so CheckedIndices still holds the old count and
        /// is adjusted by one. Example: with 5 of 6 items checked, checking one more gives 6, so
        /// the master becomes Checked.
        /// </summary>
        private void clbAudit_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (invockFrom == cbAudit) return;
            invockFrom = clbAudit;
            int cNum = clbAudit.CheckedIndices.Count + ((e.NewValue == CheckState.Checked) ? 1 : -1);
            cbAudit.CheckState = (cNum == clbAudit.Items.Count) ? CheckState.Checked :
                    ((cNum == 0) ? CheckState.Unchecked : CheckState.Indeterminate);
            invockFrom = null;
        }

        private void cbAudit_CheckStateChanged(object sender, EventArgs e)
        {
            // The comment option is offered while audit is fully or partly on.
            cbAuditComment.Visible = (cbAudit.CheckState != CheckState.Unchecked);
        }
    }
}
