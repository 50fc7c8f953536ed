/*
 * Shows project groups as a lazily filled tree under a single root and lets the user create,
 * delete, rename and move them. Every change is written through MainForm.ProjectManage. Init must
 * run after CmsEnable and SelectedGroup are set. It builds the root, a no-group entry at index 0
 * and the top-level groups, and, if a group was preset, the path down to that group. Nodes with
 * sub-groups get an empty placeholder child so they show an expander, and BeforeExpand replaces
 * the placeholders with real sub-groups. Cut only remembers a node in the cut menu item's Tag;
 * Paste performs the move and then clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using CyroDor;
using log4net;

namespace TalteDor.Project
{
    public partial class GroupTreeUC : UserControl
    {
        /// <summary>
        /// 节点双击代理
        /// </summary>
        /// <param name="group"></param>
        public delegate void NodeDoubleClick(WinProjectGroup group);

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region 属性

        /// <summary>
        /// 当前项目组
        /// </summary>
        public WinProjectGroup SelectedGroup
        {
            // Reads the tree's current selection, not the field the setter writes; the setter only
            // seeds Init. Returns null for the root and the no-group node because their Tag is not
            // a group.
            get { return tvGroup.SelectedNode == null ? null : tvGroup.SelectedNode.Tag as WinProjectGroup; }
            set { selectedGroup = value; }
        }

        /// <summary>
        /// 是否允许使用右键菜单
        /// </summary>
        public Boolean CmsEnable { get; set; }

        /// <summary>
        /// 节点双击代理
        /// </summary>
        public NodeDoubleClick OnNodeDoubleClick { get; set; }
        
        /// <summary>
        /// 当前选择节点
        /// </summary>
        public TreeNode SelectedNode
        {
            get { return tvGroup.SelectedNode; }
        }

		#endregion		
		
		#region 变量
        
        /// <summary>
        /// 项目组
        /// </summary>
        WinProjectGroup selectedGroup;
        /// <summary>
        /// 组树根节点
        /// </summary>
        TreeNode root;

		#endregion		
		
		#region 操作

		public GroupTreeUC()
		{
			InitializeComponent();

            newToolStripMenuItem.Text = SzUtil.Lang.PS("新建");
            deleteToolStripMenuItem.Text = SzUtil.Lang.PS("删除");
            cutToolStripMenuItem.Text = SzUtil.Lang.PS("剪切");
            pasteToolStripMenuItem.Text = SzUtil.Lang.PS("粘贴");
		}

        public void Init()
        {
            // Index 0 is the closed icon and index 1 the open icon. BeforeCollapse and
            // BeforeExpand switch a node between them.
            ImageList imageList = new ImageList();
            imageList.Images.Add(Image.FromFile(SzUtil.Constant.IMAGE_ICON_CLOSE_FILE));
            imageList.Images.Add(Image.FromFile(SzUtil.Constant.IMAGE_ICON_OPEN_FILE));
            tvGroup.ImageList = imageList;

            tvGroup.LabelEdit = true;
            tvGroup.Nodes.Clear();
            root = tvGroup.Nodes.Add(SzUtil.Lang.PS("项目管理"));
            // The context menu is attached only when CmsEnable is set, and the no-group node never
            // gets one. This is why right-clicking it offers no actions.
            root.ContextMenuStrip = CmsEnable ? cms : null;
            tvGroup.SelectedNode = root;
            TreeNode nullGroup = new TreeNode(SzUtil.Lang.PS("无项目组"));
            root.Nodes.Add(nullGroup);

            System.Collections.Generic.List<WinProjectGroup> list = MainForm.ProjectManage.GetProjectGroups(null);
            foreach (WinProjectGroup group in list)
            {
                TreeNode node = new TreeNode(group.Name);
                node.Tag = group;
                node.ContextMenuStrip = CmsEnable ? cms : null;
                // The empty placeholder child only makes the expander appear; BeforeExpand
                // discards it.
                if (group.ChildCount > 0)
                    node.Nodes.Add(new TreeNode(""));
                root.Nodes.Add(node);
            }

            // Builds a separate chain of nodes from the preset group up to its top-level ancestor,
            // so that the preset group's branch can be shown opened.
            if (selectedGroup != null)
            {
                TreeNode node = new TreeNode(selectedGroup.Name);
                node.Tag = selectedGroup;
                node.ContextMenuStrip = CmsEnable ? cms : null;
                tvGroup.SelectedNode = node;
                if (selectedGroup.ChildCount > 0)
                    node.Nodes.Add(new TreeNode(""));
                WinProjectGroup lastGroup = selectedGroup;
                WinProjectGroup parentGroup = selectedGroup.ParentGroup;

                // Wraps the current node in a new node for each ancestor, reloading each ancestor
                // by Id and relinking ParentGroup to the reloaded object. For C under B under A,
                // the loop ends with node A holding B, which holds C, and lastGroup set to A.
                while (parentGroup != null)
                {
                    parentGroup = MainForm.ProjectManage.GetProjectGroup(parentGroup.Id);
                    TreeNode parentNode = new TreeNode(parentGroup.Name);
                    parentNode.ContextMenuStrip = CmsEnable ? cms : null;
                    parentNode.Tag = parentGroup;
                    lastGroup.ParentGroup = parentGroup;
                    parentNode.Nodes.Add(node);
                    lastGroup = parentGroup;
                    node = parentNode;
                    parentGroup = parentGroup.ParentGroup;
                }

                // Swaps the top-level node whose group Id matches the outermost ancestor for the
                // built chain, then expands it.
                for (int i = 0; i < root.Nodes.Count; i++)
                {
                    if (root.Nodes[i].Tag != null&&((WinProjectGroup)root.Nodes[i].Tag).Id == lastGroup.Id)
                    {
                        root.Nodes[i].Tag = lastGroup;
                        root.Nodes[i] = node;
                        root.Nodes[i].Expand();
                    }
                }
            }
            root.Expand();
        }

        /// <summary>
        /// 新增项目组
        /// </summary>
        public void New()
        {
            // With the root selected, the tag is null and the new group is created at top level.
            WinProjectGroup parentGroup = tvGroup.SelectedNode.Tag as WinProjectGroup;

            int i = 0;
            string name = SzUtil.Lang.PS("新项目");
            // Finds a name not yet used under the parent. If the base name and base name "(1)"
            // both exist, the loop settles on base name "(2)".
            while (MainForm.ProjectManage.GetProjectGroup(parentGroup == null ? null : parentGroup.Id, name) != null)
                name = SzUtil.Lang.PS("新项目") + "(" + (++i) + ")";

            WinProjectGroup group = MainForm.ProjectManage.NewProjectGroup(name, parentGroup);
            TreeNode node = new TreeNode(group.Name);
            node.Tag = group;
            node.ContextMenuStrip = cms;
            tvGroup.SelectedNode.Nodes.Add(node);
            tvGroup.SelectedNode.Expand();
        }

        /// <summary>
        /// 删除项目组
        /// </summary>
        public void Delete()
        {
            // The checks below read stored data before the user is asked. The thrown messages
            // reach the user through the calling handler's catch.
            if (tvGroup.SelectedNode == null)
                return;

            WinProjectGroup group = tvGroup.SelectedNode.Tag as WinProjectGroup;

            if (MainForm.ProjectManage.GetProjectGroupsCount(group.Id)>0)
                throw new Exception(SzUtil.Lang.PS("有子目录,不能删除"));

            if (MainForm.ProjectManage.GetProjectsCount(group.Id) > 0)
                throw new Exception(SzUtil.Lang.PS("有项目,不能删除"));

                
            // On Cancel, both the data and the tree are left unchanged.
            if (MessageBox.Show(SzUtil.Lang.PS("确认删除") + "?",
                SzUtil.Lang.PS("提示"),MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                MainForm.ProjectManage.DeleteProjectGroup(group.Id);
                MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE,
                    SzUtil.Lang.PS("无"), SzUtil.Lang.PS("删除项目组[{0}]", group.FullPath)));

                tvGroup.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// 剪切项目组
        /// </summary>
        public void Cut()
        {
            // Nothing moves yet. A later Cut replaces the remembered node, and it stays remembered
            // until a Paste succeeds.
            cutToolStripMenuItem.Tag = tvGroup.SelectedNode;
        }

        /// <summary>
        /// 粘贴项目组
        /// </summary>
        public void Paste()
        {
            if (cutToolStripMenuItem.Tag == null)
                return;

            TreeNode cutNode = cutToolStripMenuItem.Tag as TreeNode;
            TreeNode cutParentNode = cutNode.Parent;
            WinProjectGroup cutGroup = cutNode.Tag as WinProjectGroup;
            WinProjectGroup selGroup = tvGroup.SelectedNode.Tag as WinProjectGroup;

            // Walks from the target up to the root and refuses to paste a group into itself or
            // into one of its descendants. Moving A under its child B would find A among B's
            // ancestors.
            for (TreeNode n = tvGroup.SelectedNode; n != null; n = n.Parent)
            {
                if (n.Tag is WinProjectGroup && ((WinProjectGroup)n.Tag).Id == cutGroup.Id)
                    throw new Exception(SzUtil.Lang.PS("移动出错"));
            }

            // Refuses the move if the target parent already has a group with the same name; a null
            // selGroup means top level.
            if (MainForm.ProjectManage.GetProjectGroup(selGroup == null ? null : selGroup.Id,cutGroup.Name) != null)
                throw new Exception(SzUtil.Lang.PS("项目组名已存在,请重新命名"));

            // The node is detached before it is re-added. The old parent switches back to the
            // closed icon once it has no children left.
            cutNode.Parent.Nodes.Remove(cutNode);
            if (cutParentNode.Nodes.Count == 0)
                cutParentNode.ImageIndex = 0;

            // Persists the new parent before the tree is updated. If the update throws, the node
            // stays detached from the tree.
            cutGroup.ParentGroup = selGroup;
            MainForm.ProjectManage.UpdateProjectGroup(cutGroup);

            tvGroup.SelectedNode.Nodes.Add(cutNode);
            tvGroup.SelectedNode.Expand();
            cutToolStripMenuItem.Tag = null;
        }

        #region 事件操作
        
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                New();
            }
            catch (Exception ex)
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
                Delete();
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
            Cut();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Paste();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The icon changes for every node, but only group nodes load children; the root keeps the
        /// nodes Init gave it.
        /// </summary>
        private void tvGroup_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            tvGroup.BeginUpdate();
            e.Node.ImageIndex = e.Node.SelectedImageIndex = 1;
            tvGroup.EndUpdate();

            if (e.Node == root)
                return;

            System.Collections.Generic.List<WinProjectGroup> list =
                MainForm.ProjectManage.GetProjectGroups((e.Node.Tag as WinProjectGroup).Id);

            // Clears the placeholder or the previously loaded children, so every expansion reloads
            // from ProjectManage. Each child gets a placeholder whether or not it has sub-groups,
            // so expanding one that has none just removes the placeholder.
            e.Node.Nodes.Clear();
			foreach (WinProjectGroup group in list)
			{
                TreeNode node = new TreeNode(group.Name);
                node.Tag = group;
                node.ContextMenuStrip = CmsEnable ? cms : null;
                // Links each loaded child to its parent object, which the rename check later uses
                // to find the sibling scope.
                group.ParentGroup = e.Node.Tag as WinProjectGroup;
				node.Nodes.Add(new TreeNode(""));
				e.Node.Nodes.Add(node);
			}
        }

        private void tvGroup_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            tvGroup.BeginUpdate();
            e.Node.ImageIndex = e.Node.SelectedImageIndex = 0;
            tvGroup.EndUpdate();
        }

        /// <summary>
        /// A null Label means the edit was cancelled or the text did not change. A null Tag means
        /// the root or the no-group node. Both cases discard the edit without saving.
        /// </summary>
        private void tvGroup_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
			try
			{
                if (e.Node.Tag == null || e.Label == null)
                {
                    e.CancelEdit = true;
                    return;
                }
                if (e.Label != null && e.Label.Trim() == "")
                    throw new Exception(SzUtil.Lang.PS("不能为空"));

                WinProjectGroup grp = e.Node.Tag as WinProjectGroup;
                // Checks for a duplicate only among groups with the same parent, or among
                // top-level groups when ParentGroup is null. Any exception here cancels the edit
                // and is shown, not logged.
                if (MainForm.ProjectManage.GetProjectGroup(grp.ParentGroup != null ? grp.ParentGroup.Id : null, e.Label) != null)
                    throw new Exception("文件名已存在,请重命名");

                (e.Node.Tag as WinProjectGroup).Name = e.Label;
                e.Node.Text = e.Label;
                MainForm.ProjectManage.UpdateProjectGroup(e.Node.Tag as WinProjectGroup);
			}
			catch(Exception ex)
			{
				e.CancelEdit = true;
				MessageBox.Show(ex.Message);
			}
        }

        private void tvGroup_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a right-click changes the selection here, so the menu actions apply to the node
            // that was clicked.
            if (e.Button != MouseButtons.Right)
                return;
            
            tvGroup.SelectedNode = e.Node;

            // On the root only New and Paste stay usable. On other nodes everything is enabled
            // again. New is never disabled in either branch.
            if (e.Node == root && CmsEnable)
            {
                foreach (ToolStripItem item in cms.Items)
                {
                    if (item != newToolStripMenuItem && item != pasteToolStripMenuItem)
                        item.Enabled = false;
                }
            }
            else
            {
                if (CmsEnable)
                {
                    foreach (ToolStripItem item in cms.Items)
                    {
                        if (item != newToolStripMenuItem)
                            item.Enabled = true;
                    }
                }
            }
        }

        private void tvGroup_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Ignores double-clicks on the root. A double-click on the no-group node passes null.
            if (OnNodeDoubleClick != null && e.Node != root)
                OnNodeDoubleClick(e.Node.Tag as WinProjectGroup);
        }

        private void tvGroup_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Index 0 is the no-group node that Init adds first, so neither it nor the root can be
            // renamed.
            if (e.Node == root || e.Node == root.Nodes[0])
                e.CancelEdit = true;
        }

        #endregion

        #endregion
    }
}
