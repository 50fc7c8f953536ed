/*
 * Shows one project read-only: its group, creator, description, who it is shared with, audit
 * settings, operation history, and a tree of method folders and files for each method type. Only
 * the constructor that takes a project stores it in the project field and fills the page through
 * ConvertToPage. Tree children are loaded lazily: each expandable node carries a blank placeholder
 * child, and BeforeExpand replaces it with the folders and files from MainForm.ProjectManage. Each
 * node's Tag holds one of three things: an EnumWinProjectMethodType for a root, a
 * WinProjectMethodGroup for a folder, or a WinProjectMethod for a file. The rename, export, view
 * and refresh handlers all branch on that Tag.
 */
using log4net;
using CyroDor;
using CyroDor.Win;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalteDor.Project
{
    /// <summary>
    /// 项目信息窗口
    /// </summary> 
    public partial class ViewProjectForm : Form
    {      
        /// <summary>
        /// 构造函数
        /// </summary>
        public ViewProjectForm()
        {
            // Builds the controls only. The project field stays null and no page data is loaded.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ViewProjectForm(WinProject project)
        {
            InitializeComponent();
            
            // The icon name comes from the INI key "app_ico" and is appended to the icon
            // directory. The string that Util.ConvertParseValue returns for it, with
            // Constant.IMAGE_ICON_VI as its second argument, is the bitmap file turned into the
            // window icon.
            string icon = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            string iconPath = Constant.FILE_DIR_ICON + icon; 

            string icoPath = (string)Util.ConvertParseValue(iconPath, Constant.IMAGE_ICON_VI, typeof(string));
            this.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(icoPath).GetHicon());
           
            //图片列表
            ImageList imgsList = new ImageList();
            // Image order is relied on elsewhere: index 0 is a folder, 1 is a file, 2 is the
            // selected image. Folder and file nodes set their own selected index to 0 or 1, so
            // index 2 only shows for root type nodes.
            imgsList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_CLOSE_FILE)); //方法文件夹
            imgsList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_FILE));       //方法文件
            imgsList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_SELECT));    //选择图标
            tvMethod.ImageList = imgsList;
            tvMethod.SelectedImageIndex = 2;

            // Replaces the designer's placeholder captions with strings translated through
            // Lang.PS.
            gbDetail.Text = "";
            gbInfo.Text = Lang.PS("项目信息");
            lbGroupNameLabel.Text = Lang.PS("项目组") + ":";
            lbCreatorLabel.Text = Lang.PS("创建者") + ":";
            lbAuditLabel.Text = Lang.PS("审计追踪") + ":";
            lbDescripLabel.Text = Lang.PS("项目描述") + ":";
            lbPublicLabel.Text = Lang.PS("项目公开") + ":"; 
            clmOpeComment.HeaderText =  Lang.PS("备注"); 
            clmOpeContent.HeaderText =  Lang.PS("内容");
            clmOpeOperator.HeaderText =  Lang.PS("操作者");
            clmOpeTime.HeaderText = Lang.PS("操作时间");
            clmPublicUpdate.HeaderText = Lang.PS("修改谱图"); 
            clmPublicUser.HeaderText =  Lang.PS("用户"); 
            btnOk.Text = Lang.PS("确定");
            exportToolStripMenuItem.Text = Lang.PS("导出");
            viewToolStripMenuItem.Text = Lang.PS("查看");
            refreshToolStripMenuItem.Text = Lang.PS("刷新");

            // Stored before ConvertToPage so the tree, rename, export and view handlers all work
            // on this same project instance.
            this.project = project; 
            ConvertToPage(project);
        }

        #region  用户定义

        /// <summary>
        /// 项目
        /// </summary>
        private WinProject project = null;
        
        /// <summary>
        /// 日志记录管理
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region  用户函数

        /// <summary>
        /// 对象转换为页面
        /// </summary>
        private void ConvertToPage(WinProject project)
        {
            // A null project throws here, so the constructor fails before the form can be shown.
            if (project == null)  throw new Exception(Lang.PS("项目为空"));
            
            this.Text = Lang.PS("项目")+":" + project.Name;
            // A missing group shows as blank text, but Creator is dereferenced without a check.
            this.lbGroupName.Text = project.Group == null ? "" : project.Group.Name;
            this.lbCreator.Text = project.Creator.UserName; 
            this.lbDescrip.Text = project.Descrip ;
            this.lbPublic.Text = "" ;
            this.lbAudit.Text = "";
            // A fully public project lists every user except the creator, each with the update box
            // ticked. For example, users A (creator), B and C give the rows (B, true) and (C,
            // true).
            if (project.IsPublic)
            {
                this.lbPublic.Text = Lang.PS("完全");
                List<WinUser> users = MainForm.UserManage.GetUserList().Where(u => u.Id != project.Creator.Id).ToList();
                dgvPublic.Rows.Clear();
                for (int i = 0; i < users.Count; i ++)
                { 
                    dgvPublic.Rows.Add(
                        users[i].UserName,
                        true
                        );
                }
            }
            else
            {
                this.lbPublic.Text = Lang.PS("不完全");
                // The array is sized to all public roles but filled only for roles that contain
                // Public. With 3 roles, 2 of them Public, ids is [u1, u2, null], and only users
                // whose Id appears in it are kept.
                string[]  ids = new string[project.PublicRoles.Count];
                List<WinProjectPublicRole> roles =project.PublicRoles.Where(u => u.Roles.Contains (EnumWinProjectPublicRole.Public)).ToList();
                for (int i = 0; i < roles.Count ; i++) ids[i] = roles[i].UserId  ;
                string userId = project != null ? project.Creator.Id : MainForm.ProjectManage.User.Id;
                List<WinUser> users = MainForm.UserManage.GetUserList().Where(u => ids.Contains(u.Id)).ToList();
                // One row per Public role. A role whose user is not found in the user list is
                // skipped. The update column is ticked only when that role also holds UpdateCdf.
                for (int i = 0; i < roles.Count; i++)
                {
                    WinUser[] us = users.Where(u => u.Id == roles[i].UserId).ToArray();
                    if (us.Length == 0) continue;
                    dgvPublic.Rows.Add(                         
                            users.Where(u => u.Id == roles[i].UserId).ToArray()[0].UserName,
                            roles[i].Roles.Contains (EnumWinProjectPublicRole.UpdateCdf)
                        ); 
                } 
            }
            //审计状态
            if (project.IsAudit)
            {
                // Each audit item is turned into display text by CommUtil.ConvertToAuditItemStr. A
                // null AuditItems array leaves the list empty.
                this.lbAudit.Text = Lang.PS("是");
                if (project.AuditItems != null)
                {
                    for (int i = 0; i < project.AuditItems.Length; i++)
                        this.lboxAudit.Items.Add(CommUtil.ConvertToAuditItemStr(project.AuditItems[i]));
                }
            }
            else
            {
                this.lbAudit.Text = Lang.PS("否");
                this.lboxAudit.Items.Clear();
            }
             
            // Builds seven root nodes, one per method type, with the type in Tag. The blank child
            // on each only makes the expand glyph appear. The first expansion reaches
            // tvMethod_BeforeExpand, which swaps it for real content.
            tvMethod.Nodes.Clear();
            TreeNode node0 = new TreeNode("IC"), node1 = new TreeNode("SS"), node2 = new TreeNode("MTD"), node3 = new TreeNode("CDF"), node4 = new TreeNode("SST"), node5 = new TreeNode("WS"), node6 = new TreeNode("CAL");
            node0.Nodes.Add(""); node1.Nodes.Add(""); node2.Nodes.Add(""); node3.Nodes.Add(""); node4.Nodes.Add(""); node5.Nodes.Add(""); node6.Nodes.Add("");
            node0.Tag = EnumWinProjectMethodType.IC;
            node1.Tag = EnumWinProjectMethodType.SS;
            node2.Tag = EnumWinProjectMethodType.MTD;
            node3.Tag = EnumWinProjectMethodType.CDF;
            node4.Tag = EnumWinProjectMethodType.SST;
            node5.Tag = EnumWinProjectMethodType.WS;
            node6.Tag = EnumWinProjectMethodType.CAL;
            
            tvMethod.Nodes.AddRange(new TreeNode[] { node0, node1, node2, node3, node4, node5, node6 });

            //审计历史
            dgvOperate.Rows.Clear();
            // Cells are addressed by each column's Index, so the columns can be reordered in the
            // designer without breaking this fill.
            List<WinProjectOperate> opes = MainForm.ProjectManage.GetProjectOperates(project);
            foreach (WinProjectOperate ope in opes)
            {
                int index = dgvOperate.Rows.Add();
                dgvOperate.Rows[index].Cells[clmOpeTime.Index].Value = ope.OpeTime;
                dgvOperate.Rows[index].Cells[clmOpeOperator.Index].Value = ope.Operator;
                dgvOperate.Rows[index].Cells[clmOpeContent.Index].Value = ope.Content;
                dgvOperate.Rows[index].Cells[clmOpeComment.Index].Value = ope.Comment;
            } 
        }

        /// <summary>
        /// 获取选中节点的子节点
        /// </summary>
        private List<TreeNode> GetCheckedNodes(TreeNode rnode)
        {
            // Returns the node itself if it is checked. Otherwise it recurses into the children,
            // so a checked folder is taken whole and its descendants are not visited. For example,
            // an unchecked root holding checked folder F (which contains checked file x) and
            // checked file y yields [F, y].
            List<TreeNode> nds = new List<TreeNode>();
            if (rnode.Checked) nds.Add(rnode);
            else
            {
                for (int i = 0; i < rnode.Nodes.Count; i++)
                { 
                    nds.AddRange(GetCheckedNodes( rnode.Nodes[i]));
                }
            }
            return nds;
        }
        #endregion

        #region  事件支持

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK; 
        }

        private void tvMethod_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                // Only file nodes open on double-click. Root and folder nodes are ignored here.
                if (!(node.Tag is WinProjectMethod))
                    return;

                FileView(node.Tag as WinProjectMethod ,node);
            }
            catch (Exception exp)
            {   
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                MessageBox.Show(exp.Message); 
            }
        }

        private void tvMethod_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A root node yields its enum type and no group id. A folder node yields its group id
            // and the group's own Type. Any other tag falls back to IC with no group.
            WinProjectMethodGroup group = e.Node.Tag is EnumWinProjectMethodType ? null : e.Node.Tag as WinProjectMethodGroup;
            string gpid = group != null ? group.Id : null;
            //节点类型：文件夹，方法IC,SST等
            EnumWinProjectMethodType methodType = e.Node.Tag is EnumWinProjectMethodType  ? (EnumWinProjectMethodType)e.Node.Tag : group != null ? group.Type : EnumWinProjectMethodType.IC;
            //扩展节点树
            TreeNode parentNode = e.Node;
            // Clearing first removes the placeholder and any earlier children, so every expansion
            // reloads from ProjectManage rather than appending.
            parentNode.Nodes.Clear();
            List<object> objs = MainForm.ProjectManage.GetValidProjectMethodFoldersOrFiles(this.project, methodType,   gpid);
            foreach (object obj in objs)
            {
                TreeNode node = new TreeNode();
                node.Tag = obj;
                if (obj is WinProjectMethodGroup)//文件夹
                {
                    WinProjectMethodGroup gp  = obj as WinProjectMethodGroup;
                    // The folder label is the last segment of GroupPath, so "x\\y\\" shows as "y".
                    // Folders get a placeholder child so they can be expanded in turn; files get
                    // none.
                    node.Text = new System.IO.DirectoryInfo(gp.GroupPath).Name;
                    node.ImageIndex =   node.SelectedImageIndex = 0;
                    //临时添加一个子节点为了显示文件夹可以展开
                    node.Nodes.Add("");
                }
                else
                {
                    WinProjectMethod method = obj as WinProjectMethod;
                    node.Text = method.FileName;
                    node.ImageIndex =  node.SelectedImageIndex = 1;                    
                }
                parentNode.Nodes.Add(node);
            }                  
        }

        /// <summary>
        /// Blocks editing of root type nodes and of placeholders (null Tag), so only folders and
        /// files can be renamed.
        /// </summary>
        private void tvMethod_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.Tag == null || e.Node.Tag is EnumWinProjectMethodType ) 
                e.CancelEdit = true;            
        }

        private void tvMethod_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // e.Label is null when the edit ends without a change. A name equal to the old
                // text after trimming also returns early, so "abc " over "abc" does nothing.
                string newName = e.Label;
                string oldName = e.Node.Text; 
                if (e.Node.Tag == null || newName == null || oldName == newName.Trim())  return ; 
                // The thrown message is caught below, which also sets CancelEdit so the node keeps
                // its old text.
                if (newName.Trim() == string.Empty) throw new Exception(Lang.PS("文件名不能为空"));

                if (e.Node.Tag is WinProjectMethod)
                {
                    WinProjectMethod method = (e.Node.Tag as WinProjectMethod);
                    // A file rename first checks that the file still exists. It then rejects a
                    // name already used by another method of the same type in the same group. Only
                    // then does it set FileName and persist through UpdateProjectMethod.
                    if (method != null && !MainForm.ProjectManage.IsExistProjectMethod(method))
                        throw new Exception(Lang.PS("文件[{0}]不存在", method.FileFullName));
                    string oldFilefullname = method.FileFullName;
                    if (MainForm.ProjectManage.GetProjectMethod(this.project, method.Type, method.MethodGroup != null ? method.MethodGroup.Id : null, newName) != null) 
                        throw new Exception(Lang.PS("文件已存在,请重新命名"));
                    method.FileName = newName; 
                    MainForm.ProjectManage.UpdateProjectMethod(method, MainForm.ProjectManage);
                }
                else
                {
                    // Under a root node the parent Tag is an enum, so parentGroup is null and the
                    // new path is just the name plus a backslash. Under folder "A\\", renaming to
                    // "B" gives "A\\B\\". The same path is used for the duplicate check and the
                    // update.
                    WinProjectMethodGroup parentGroup = e.Node.Parent.Tag as WinProjectMethodGroup;
                    WinProjectMethodGroup group = e.Node.Tag as WinProjectMethodGroup;
                    if (group != null && MainForm.ProjectManage.GetProjectMethodGroup(group.Id) == null)
                        throw new Exception(Lang.PS("文件夹[{0}]不存在", System.IO.Path.GetDirectoryName(group.GroupPath)));
                    string oldPath = group.GroupPath;
                    if (MainForm.ProjectManage.GetProjectMethodGroup(this.project, group.Type, (parentGroup != null ? parentGroup.GroupPath : "") + newName + "\\") != null)
                        throw new Exception(Lang.PS("文件夹已存在,请重新命名"));
                    string newPath = (parentGroup != null ? parentGroup.GroupPath : "") + newName + "\\";
                    MainForm.ProjectManage.UpdateProjectMethodGroup(group, newPath, MainForm.ProjectManage); 
                    // The local GroupPath changes only after UpdateProjectMethodGroup returns, so
                    // a thrown update leaves the node's group object as it was.
                    group.GroupPath = newPath;                   
                } 
            }
            catch (Exception exp)
            {
                // Any failure cancels the edit, which restores the previous label in the tree.
                MessageBox.Show(exp.Message);
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                e.CancelEdit = true;
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A selected file is exported alone. Otherwise the checked nodes at or under the
                // selection are gathered. If none are checked, the list is empty and the summary
                // box shows no lines.
                TreeNode selNode = this.tvMethod.SelectedNode;
                if (selNode == null) return;

                List<TreeNode> nds = new List<TreeNode>();
                if (selNode.Tag != null && selNode.Tag is WinProjectMethod) nds.Add(selNode);
                else nds = this.GetCheckedNodes(selNode);

                FolderBrowserDialog fd = new FolderBrowserDialog();
                fd.SelectedPath = MainForm.ProjectManage.ExportMethodDir;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is saved with a trailing backslash. It becomes the start
                    // folder for the next export, and the target paths below are built by plain
                    // concatenation.
                    MainForm.ProjectManage.ExportMethodDir = fd.SelectedPath + "\\";
                    string msg = "";
                    foreach (TreeNode nd in nds)
                    {
                        string ipath = "";
                        // Each node has its own try, so one failed export does not stop the rest.
                        // Every node adds one success or failure line to the summary. ipath stays
                        // empty if the failure happens before it is assigned.
                        try
                        {
                            if (nd.Tag is WinProjectMethodGroup)
                            {
                                WinProjectMethodGroup gp = nd.Tag as WinProjectMethodGroup; 
                                MainForm.ProjectManage.ExportProjectMethodGroup(MainForm.ProjectManage.ExportMethodDir, project, gp, gp.Type, "" + gp.Type);
                                ipath = MainForm.ProjectManage.ExportMethodDir + new System.IO.DirectoryInfo(gp.GroupPath).Name;
                            }
                            else if (nd.Tag is WinProjectMethod)
                            {
                                WinProjectMethod meth = nd.Tag as WinProjectMethod;
                                string dir = MainForm.ProjectManage.GetFileDirByType(meth.Type);
                                // The source is the type's directory plus FilePath plus "." plus
                                // the type name; ("").ToLower() appends nothing. For type CDF and
                                // FilePath "x\\m" this is dir + "x\\m.CDF", copied over any
                                // existing ExportMethodDir + FileName + ".CDF". A missing source
                                // copies nothing.
                                string spath = dir + meth.FilePath + "." + meth.Type + ("").ToLower();
                                if (File.Exists(spath))
                                {
                                    ipath = MainForm.ProjectManage.ExportMethodDir + meth.FileName + "." + meth.Type + ("").ToLower();
                                    File.Copy(spath, ipath, true);
                                }
                            }
                            else
                            {
                                // The remaining case is a root node. Its whole method type is
                                // exported with no group, into a folder named after the type.
                                EnumWinProjectMethodType type = (EnumWinProjectMethodType)nd.Tag;
                                MainForm.ProjectManage.ExportProjectMethodGroup(MainForm.ProjectManage.ExportMethodDir, project, null, type, "" + type);
                                ipath = MainForm.ProjectManage.ExportMethodDir + type;
                            }
                            msg += Lang.PS("导出[{0}]成功", ipath);
                        }
                        catch (Exception exp)
                        {
                            log.Error(exp.Message);
                            log.Error(exp.StackTrace);
                            msg += Lang.PS("导出[{0}]失败", ipath);
                        }
                        msg += "\n";
                    }
                    MessageBox.Show(msg);
                }
            }
            catch (Exception exp)
            {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                MessageBox.Show(exp.Message);
            }
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only file nodes are opened. Other selections return without action.
                TreeNode node = tvMethod.SelectedNode; 
                if (!(node.Tag is WinProjectMethod))
                    return;

                FileView(node.Tag as WinProjectMethod,node);
            }
            catch (Exception exp)
            {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                MessageBox.Show(exp.Message);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Replacing the children with one placeholder and then collapsing and expanding
                // forces BeforeExpand to reload this node from ProjectManage.
                TreeNode node = tvMethod.SelectedNode; 
                node.Nodes.Clear();
                node.Nodes.Add("");
                node.Collapse();
                node.Expand(); 
            }
            catch (Exception exp)
            {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                MessageBox.Show(exp.Message);
            }
        }

        private void tvMethod_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on right-click by itself. Selecting here makes the
            // context menu act on the clicked node. View is offered for files and Refresh for
            // roots and folders.
            tvMethod.SelectedNode = e.Node;
            this.viewToolStripMenuItem.Visible = e.Node.Tag is WinProjectMethod;
            this.refreshToolStripMenuItem.Visible = !(e.Node.Tag is WinProjectMethod);
        }
        #endregion

        #region  功能函数

        /// <summary>
        /// If the file is gone, the user may delete its record, and the tree node is removed with
        /// it. An existing IC method opens a controls form, SS opens a sequence form, and any other
        /// type goes through CommUtil.ViewProjectMethod.
        /// </summary>
        private void FileView(WinProjectMethod method, TreeNode node)
        {
            try
            {
                if (method == null) return;
                if (!MainForm.ProjectManage.IsExistProjectMethod(method))
                {
                    if (MessageBox.Show(Lang.PS("文件不存在，是否删除?"), Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        MainForm.ProjectManage.DeleteProjectMethod(method, MainForm.ProjectManage);
                        node.Remove();
                    }
                    return;
                }
                if (method.Type == EnumWinProjectMethodType.IC)
                {
                    Form frmCtrls = MainForm.ConfigManage.NewCtrlsForm(method, this.project, MainForm.ProjectManage.User, null) as Form;
                    // Setting TopMost to true and back to false brings the new window to the front
                    // without leaving it always on top.
                    frmCtrls.Show(); frmCtrls.TopMost = true; frmCtrls.TopMost = false;
                }
                else if (method.Type == EnumWinProjectMethodType.SS)
                {
                    Form frmSeq = MainForm.ConfigManage.NewSeqForm(method, this.project, MainForm.ProjectManage.User, null) as Form;
                    frmSeq.Show(); frmSeq.TopMost = true; frmSeq.TopMost = false;
                }
                else 
                    CommUtil.ViewProjectMethod(method, MainForm.ProjectManage.User);
            }
            catch (Exception exp)
            {  
                MessageBox.Show(exp.Message);
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
            }
        }
        #endregion 
    }
}
