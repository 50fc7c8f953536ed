/*
 * A modal dialog for picking where to save, or which items to open, within a folder tree held by
 * SysConfig.ProjectManage for one project and method type, with search, rename, new folder, delete
 * and cut-and-paste. ShowDlg loads the context (project, type, managing object, storage
 * directory); UpdateDir then fills the list from the current group, and double-click or Back
 * change that group. The OK button is wired at construction to either the save or the open
 * handler, which leave their result in SaveProjectMethod or OpenProjectMethod. Every change to the
 * tree is written through ProjectManage and reported to the caller through OnUpdateMethodFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using System.Windows.Forms;
using GalraLia;
using SzUtil;
using CyroDor;
using CyroDor.Win;
using System.Linq;
using System.IO;
namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Each list item's Tag holds the folder or method object it shows, and the handlers act on
    /// these tags rather than on item text. Icon index 0 is the folder image and 1 the file image.
    /// </summary>
    public class MyFileSaveOpenDialog : Form
    { 

        /// <summary>
        /// Copied to the list view only in the Load handler, so it must be set before the dialog is
        /// first shown.
        /// </summary>
        public bool MultiSelect { get; set; }
      
		#region Log
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

        #region 成员变量
        /// <summary>
        /// Storage directory for the current type, used only to find file modification times.
        /// </summary>
        private string dir; 
        private bool save;
        public bool IsSave
        {
            get { return save; }
        }
        /// <summary>
        /// Called after new-folder, rename, delete and paste with the type and a group, so the
        /// caller can refresh its own view.
        /// </summary>
        public DelegateUpdateMethodFile OnUpdateMethodFile { set; get; }
        /// <summary>
        /// Folder whose contents are listed; null means the root of the type. Back, double-click,
        /// SetCurrMethod and ShowDlg change it.
        /// </summary>
        private WinProjectMethodGroup currMethodGroup; 
         
        /// <summary>
        /// When true, saving over an existing name asks for confirmation first; when false, the
        /// existing method is returned silently.
        /// </summary>
        public bool IsOverlapAlert { set; get; }
        private WinProject project;
        private EnumWinProjectMethodType type = EnumWinProjectMethodType.IC;
        /// <summary>
        /// Items marked by Cut and waiting for Paste; cleared after a paste and on each ShowDlg.
        /// </summary>
        private ListViewItem[] cutItems;
        private IWinManage fromManage;
        /// <summary>
        /// When false, ShowDlg resets the dialog to the root folder; when true, the folder from the
        /// previous show or from SetCurrMethod is kept.
        /// </summary>
        public bool RestoreDir { set; get; }
        #endregion

        #region 返回值
        /// <summary>
        /// Filled by the save handler: either the existing method to overwrite or a new, not yet
        /// stored method for the entered name.
        /// </summary>
        public WinProjectMethod SaveProjectMethod;
        /// <summary>
        /// Filled by the open handler with only the selected methods; selected folders are left
        /// out.
        /// </summary>
        public WinProjectMethod[] OpenProjectMethod; 
        #endregion

        #region  控件

        private System.Windows.Forms.ListView lvFile;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.ImageList ilSmall;
        private System.Windows.Forms.ContextMenuStrip cmsOpe;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.ColumnHeader clmName;  
        private System.Windows.Forms.ColumnHeader clmCreateTime;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.ColumnHeader clmType;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.StatusStrip ssFileDir;
        private System.Windows.Forms.ToolStripStatusLabel tsslFileDir;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parseToolStripMenuItem;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.TextBox tbName;
        private System.ComponentModel.IContainer components = null; 
		#endregion 

        #region  构造

        public MyFileSaveOpenDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The column Tags set here hold the next sort direction, which the column-click handler
        /// unboxes as bool. Each column starts ascending.
        /// </summary>
        public MyFileSaveOpenDialog(bool save)
        {
            InitializeComponent();

            this.clmCreateTime.Tag = true;
            this.clmName.Tag = true;
            this.clmType.Tag = true;
            this.IsOverlapAlert = true;
            this.save = save;

            try
            {
                // Save mode enables OK at once, since a name can be typed; open mode waits until
                // the selection holds at least one file.
                this.btnOk.Click += save ? btnSave_Click : new EventHandler(btnOpen_Click);
                this.btnBack.Enabled = false;
                this.tbName.ReadOnly = !save;
                btnOk.Enabled = save;
                btnOk.Text = save ? Lang.PS("保存") : Lang.PS("打开");

                clmCreateTime.Text = Lang.PS("最后修改时间");
                clmType.Text = Lang.PS("类型");
                clmName.Text = Lang.PS("文件名");
                lbName.Text = Lang.PS("文件");
                lbSearch.Text = Lang.PS("搜索");
                btnNewFolder.Text = Lang.PS("新建文件夹");
                btnBack.Text = Lang.PS("返回");
                tsslFileDir.Text = "";
                deleteToolStripMenuItem.Text = Lang.PS("删除");
                cutToolStripMenuItem.Text = Lang.PS("剪切");
                parseToolStripMenuItem.Text = Lang.PS("粘贴");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region  公共方法
        /// <summary>
        /// Moves to the method's folder and pre-fills its name; a null method leaves everything
        /// unchanged. The listing here uses whatever project and type the fields hold, and ShowDlg
        /// afterwards drops this folder unless RestoreDir is true.
        /// </summary>
        public void SetCurrMethod(WinProjectMethod method)
        {
            if (method == null) return;
            currMethodGroup = method.MethodGroup;
            tbName.Text = method.FileName;
            UpdateDir(null);
            tsslFileDir.Text = currMethodGroup == null ? "" : currMethodGroup.GroupPath;
            btnBack.Enabled = currMethodGroup == null ? false : true;
        }
        /// <summary>
        /// Stores the context that every later listing and ProjectManage call relies on, then shows
        /// the form modally. The result is OK only when a save or open handler set it.
        /// </summary>
        public virtual DialogResult ShowDlg(EnumWinProjectMethodType type, WinProject project, IWinManage fromManage)
        {
            if (!RestoreDir) currMethodGroup = null;
            btnBack.Enabled = currMethodGroup != null;
            this.Text = (save ? Lang.PS("保存文件") : Lang.PS("打开文件")) + "[" + type + "]";
            this.dir = SysConfig.ProjectManage.GetFileDirByType(type);
            this.project = project;
            this.type = type;
            this.fromManage = fromManage;
            this.cutItems = null;

            // For CDF methods the Delete entry is visible only when the INI key cdf_can_delete is
            // exactly "1".
            if (this.type == EnumWinProjectMethodType.CDF) deleteToolStripMenuItem.Visible = SysConfig.ConfigManage.GetINIConfigValue("cdf_can_delete") == "1" ? true : false;

                // Delete is enabled from the user's role only for these three managing types; for
                // any other type it keeps its previous state.
                if (fromManage is SelbeRo.Manage.InstruManage)
                    deleteToolStripMenuItem.Enabled = fromManage.User.Role.HasAuth(WinUserRoleAuth.InstruManage_DelFile);
                if (fromManage is SelbeRo.Manage.ChromManage)
                    deleteToolStripMenuItem.Enabled = fromManage.User.Role.HasAuth(WinUserRoleAuth.Chrom_DelFile);
                if (fromManage is SelbeRo.Manage.CalibManage)
                    deleteToolStripMenuItem.Enabled = fromManage.User.Role.HasAuth(WinUserRoleAuth.Calib_DelFile);

            return ShowDialog();
        }
        
        #endregion 

        #region  私有方法
        /// <summary>
        /// Lists the current folder and applies MultiSelect when the form first loads.
        /// </summary>
        private void FileSaveOpenDialog_Load(object sender, EventArgs e)
        {
            UpdateDir(null);
            lvFile.MultiSelect = this.MultiSelect;
        }
        private void FileSaveOpenDialog_Activated(object sender, EventArgs e)
        {
            this.tbName.Focus();
        }
        

        /// <summary>
        /// 更新目录
        /// </summary>
        private void UpdateDir(string filter)
        {
            lvFile.Items.Clear();

            List<Object> files = SysConfig.ProjectManage.GetValidProjectMethodFoldersOrFiles(project, type, currMethodGroup == null ? null : currMethodGroup.Id);
            for (int i = 0; i < files.Count; i++)
            {
                string str = "";
                // Folders show the last segment of their path: a GroupPath of "A\B\" shows as "B".
                if (files[i] is WinProjectMethodGroup) { str = new DirectoryInfo((files[i] as WinProjectMethodGroup).GroupPath).Name; } else if (files[i] is WinProjectMethod) { str = (files[i] as WinProjectMethod).FileName; }
                if (filter != null && filter != "" && str.ToLower().IndexOf(filter) < 0) continue;
                
                ListViewItem item = new ListViewItem(str, files[i] is WinProjectMethodGroup ?0 : 1);
                item.Tag = files[i];
                item.SubItems.Add(files[i] is WinProjectMethod ? Lang.PS("文件") :Lang.PS("文件夹"));
                // Only methods get a third column, the modification time of the file at dir +
                // FilePath + "." + lower-case type; a method of type IC with FilePath "x" reads
                // "x.ic" under dir.
                if (files[i] is WinProjectMethod) { WinProjectMethod m = files[i] as WinProjectMethod; item.SubItems.Add(new FileInfo(dir + m.FilePath + "." + m.Type.ToString().ToLower()).LastWriteTime + ""); }
                
                lvFile.Items.Add(item);
            }

            // Sorted descending by the type column. With the untranslated labels, "文件" is a prefix
            // of "文件夹" and sorts lower, so folders appear above files.
            lvFile.ListViewItemSorter = new ListViewSorter(this.clmType.Index, false);
        }
        #endregion

        #region  事件
        /// <summary>
        /// Validates the typed name and looks for a method with that name in the current folder. If
        /// the user cancels the overwrite prompt, neither branch runs and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = tbName.Text.Trim(); if (fileName == string.Empty) throw new Exception(Lang.PS("文件名不能为空"));
                WinProjectMethod exist = SysConfig.ProjectManage.GetProjectMethod(project, type, currMethodGroup == null ? null : currMethodGroup.Id, fileName);
                if (exist != null && (!IsOverlapAlert || MessageBox.Show(Lang.PS("文件名已存在,是否覆盖?"), "", MessageBoxButtons.OKCancel) == DialogResult.OK))
                {
                    SaveProjectMethod = exist;
                    // Setting DialogResult on a modal form closes it and returns this value from
                    // ShowDialog.
                    DialogResult = DialogResult.OK;
                }
                else if (exist == null)
                {
                    SaveProjectMethod = new WinProjectMethod();
                    SaveProjectMethod.FileName = tbName.Text.Trim();
                    SaveProjectMethod.ProjectId = project == null ? null : project.Id;
                    SaveProjectMethod.MethodGroup = currMethodGroup;
                    SaveProjectMethod.Type = type;

                    DialogResult = DialogResult.OK;
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Keeps only selected items tagged as methods, so a selection of folders alone gives an
        /// empty array with an OK result.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                List<WinProjectMethod> mths = new List<WinProjectMethod>();
                for (int i = 0; i < lvFile.SelectedItems.Count; i++) { if (lvFile.SelectedItems[i].Tag is WinProjectMethod) mths.Add(lvFile.SelectedItems[i].Tag as WinProjectMethod); }
                OpenProjectMethod = mths.ToArray();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex) { log.Error(ex.Message); log.Error(ex.StackTrace); MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Picks the first free name in the current folder: "新建文件夹\", then "新建文件夹(1)\", "(2)" and
        /// so on, each checked against ProjectManage. The new item is appended to the list without
        /// a full refresh.
        /// </summary>
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            string neworiName = Lang.PS("新建文件夹");
            string newGrop = (currMethodGroup != null?currMethodGroup.GroupPath :"") + neworiName + "\\";
            int i = 1;
            while (SysConfig.ProjectManage.GetProjectMethodGroup(project, type, newGrop) != null)
            {
                newGrop = (currMethodGroup != null ? currMethodGroup.GroupPath : "") + neworiName + "(" + i++ + ")" + "\\";
            }
            WinProjectMethodGroup mth = SysConfig.ProjectManage.NewProjectMethodGroup(project, type, newGrop, fromManage);
            ListViewItem newActItem = new ListViewItem(new DirectoryInfo(newGrop).Name, 0);
            newActItem.Tag = mth;
            newActItem.SubItems.Add(Lang.PS("文件夹"));
            lvFile.Items.Add(newActItem);

            if (OnUpdateMethodFile != null) OnUpdateMethodFile(type, currMethodGroup);
        }
        /// <summary>
        /// Moves to the parent folder by cutting GroupPath at its second-to-last backslash. For
        /// "A\B\", dropping the trailing backslash gives "A\B", whose last backslash is at 1, so
        /// the parent is "A\". For "A\" no backslash remains, the index is -1 and the root (null)
        /// is chosen.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            int index = currMethodGroup.GroupPath.Remove(currMethodGroup.GroupPath.LastIndexOf('\\'), 1).LastIndexOf('\\');
            string fPath = index > 0 ? currMethodGroup.GroupPath.Substring(0, index + 1) : null;
            currMethodGroup = fPath == null ? null : SysConfig.ProjectManage.GetProjectMethodGroup(project, type, fPath);
            tsslFileDir.Text = currMethodGroup == null ? "" : currMethodGroup.GroupPath;
            // Back stays enabled only while the folder reached still has a path containing a
            // backslash; at the root it is disabled.
            if (currMethodGroup == null || currMethodGroup.GroupPath.IndexOf('\\') < 0) btnBack.Enabled = false;
            UpdateDir(null);
        }
        /// <summary>
        /// Save mode copies the first selected file name into the name box, leaving it untouched
        /// when only folders are selected. Open mode joins all selected file names with "|", for
        /// example "a|b", and enables OK only when at least one file is selected.
        /// </summary>
        private void lvFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> sel = new List<string>();
            for (int i = 0; i < lvFile.SelectedItems.Count; i++) { if (lvFile.SelectedItems[i].Tag is WinProjectMethod) sel.Add(lvFile.SelectedItems[i].Text.Trim()); }

            if (save)
            {
                if (sel.Count > 0) tbName.Text = sel[0];
            }
            else
            {
                tbName.Text = "";
                btnOk.Enabled = sel.Count > 0;

                if (sel.Count > 0)
                {
                    tbName.Text = sel[0];
                    for (int i = 1; i < sel.Count; i++) tbName.Text += "|" + sel[i];
                }
            }
            
            
        }
        /// <summary>
        /// Sorts by the clicked column in the direction stored in its Tag, then flips the Tag, so
        /// repeated clicks alternate ascending and descending.
        /// </summary>
        private void lvFile_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader ch = lvFile.Columns[e.Column];
            lvFile.ListViewItemSorter = new ListViewSorter(e.Column, (bool)ch.Tag);
            ch.Tag = !(bool)ch.Tag;
        }
        /// <summary>
        /// Only a single selected folder opens; double-clicking a file or a multiple selection does
        /// nothing.
        /// </summary>
        private void lvFile_DoubleClick(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count == 1)
            {
                if (lvFile.SelectedItems[0].Tag is WinProjectMethodGroup)
                {
                    currMethodGroup = lvFile.SelectedItems[0].Tag as WinProjectMethodGroup;
                    tsslFileDir.Text = currMethodGroup.GroupPath;
                    UpdateDir(null);
                    btnBack.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Writes a rename through ProjectManage. A null label means the edit ended without a new
        /// value. Any failure, including an empty or taken name, shows the message and cancels the
        /// edit so the old text returns.
        /// </summary>
        private void lvFile_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                string oriNmae = lvFile.Items[e.Item].Text;
                string newName = e.Label;
                if (newName == null || oriNmae == newName.Trim()) return;
                if (newName.Trim() == String.Empty) throw new Exception(Lang.PS("文件名不能为空"));
                if (lvFile.Items[e.Item].Tag is WinProjectMethod)
                {
                    WinProjectMethod mth = lvFile.Items[e.Item].Tag as WinProjectMethod;
                    string oriFPath = mth.FileFullName;

                    // A renamed method is checked for clashes in its own folder.
                    WinProjectMethod exist = SysConfig.ProjectManage.GetProjectMethod(project, mth.Type, mth.MethodGroup == null ? null : mth.MethodGroup.Id, newName);
                    if (exist != null) throw new Exception(Lang.PS("文件已存在,请重新命名"));

                    mth.FileName = newName;
                    SysConfig.ProjectManage.UpdateProjectMethod(mth, fromManage);
                }
                else
                {
                    WinProjectMethodGroup group = lvFile.Items[e.Item].Tag as WinProjectMethodGroup;
                    string oriPath = group.GroupPath;

                    // A renamed folder keeps its place under the current folder: its new path is
                    // the current path + new name + "\".
                    WinProjectMethodGroup exist = SysConfig.ProjectManage.GetProjectMethodGroup(project, type, (currMethodGroup != null ? currMethodGroup.GroupPath : "") + newName + "\\");
                    if (exist != null) throw new Exception(Lang.PS("文件夹已存在,请重新命名"));

                    string newPath = (currMethodGroup != null ? currMethodGroup.GroupPath : "") + newName + "\\";
                    SysConfig.ProjectManage.UpdateProjectMethodGroup(group, newPath, fromManage);
                    // The path is stored on the object only after ProjectManage has been given the
                    // group with its old path.
                    group.GroupPath = newPath;
                }
                if (OnUpdateMethodFile != null) OnUpdateMethodFile(type, currMethodGroup);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                e.CancelEdit = true;
            }
        }
        /// <summary>
        /// Refilters on each keystroke, using the trimmed, lower-cased text.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            string filter = tbSearch.Text.Trim().ToLower();
            UpdateDir(filter);
        }
        /// <summary>
        /// After confirmation, deletes every selected item through ProjectManage. Each removal
        /// drops the item from SelectedItems, so the loop always handles index 0 until none are
        /// left. Items not tagged as folders are handled as methods.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count > 0 && MessageBox.Show(Lang.PS("若是文件夹,删除后,文件夹下所有文件将被删除,确认删除?"), Lang.PS("提示"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int c = lvFile.SelectedItems.Count;
                while (lvFile.SelectedItems.Count>0)
                {
                    if (lvFile.SelectedItems[0].Tag is WinProjectMethodGroup)
                    {
                        WinProjectMethodGroup group = lvFile.SelectedItems[0].Tag as WinProjectMethodGroup;
                        SysConfig.ProjectManage.DeleteProjectMethodGroup(group, fromManage);
                        lvFile.SelectedItems[0].Remove();
                    }
                    else
                    {
                        WinProjectMethod mth = lvFile.SelectedItems[0].Tag as WinProjectMethod;
                        SysConfig.ProjectManage.DeleteProjectMethod(mth, fromManage);
                        lvFile.SelectedItems[0].Remove();
                    }
                }
                




                if (OnUpdateMethodFile != null) OnUpdateMethodFile(type, currMethodGroup);

            }
        }
        /// <summary>
        /// Only remembers the selected items; nothing moves until Paste.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count < 1) return;
            cutItems = new ListViewItem[lvFile.SelectedItems.Count];
            for (int i = 0; i < lvFile.SelectedItems.Count; i++ ) cutItems[i] = lvFile.SelectedItems[i];
        }
        /// <summary>
        /// Moves each cut item into the current folder and adds it to the list. An item is skipped
        /// without a message when a method or folder of the same name already exists there, or when
        /// the current folder lies inside the folder being moved (path prefix test, ignoring case).
        /// </summary>
        private void parseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cutItems == null) return;
            string newName = "";
            for (int i = 0; i < cutItems.Length; i++)
            {
                ListViewItem cutItem = cutItems[i];
                if (cutItem.Tag is WinProjectMethod)
                {
                    WinProjectMethod mth = cutItem.Tag as WinProjectMethod;
                    string oriPath = mth.FileFullName;

                    WinProjectMethod exist = SysConfig.ProjectManage.GetProjectMethod(project, type, currMethodGroup == null ? null : currMethodGroup.Id, mth.FileName);
                    if (exist != null) continue;

                    // Assigning the group before UpdateProjectMethod is what moves the method.
                    mth.MethodGroup = currMethodGroup;
                    SysConfig.ProjectManage.UpdateProjectMethod(mth, fromManage);
                    string newPath = mth.FileFullName;

                    newName = mth.FileName;
                }
                else
                {
                    WinProjectMethodGroup group = cutItem.Tag as WinProjectMethodGroup;
                    string oriPath = group == null ? "" : group.GroupPath;

                    if (currMethodGroup != null && currMethodGroup.GroupPath.StartsWith(group.GroupPath, StringComparison.OrdinalIgnoreCase)) continue;
                    WinProjectMethodGroup exist = SysConfig.ProjectManage.GetProjectMethodGroup(project, type, (currMethodGroup != null ? currMethodGroup.GroupPath : "") + new DirectoryInfo(group.GroupPath).Name + "\\");
                    if (exist != null) continue;

                    string oriName = new DirectoryInfo(group.GroupPath).Name;
                    string newPath = (currMethodGroup != null ? currMethodGroup.GroupPath : "") + oriName + "\\";
                    SysConfig.ProjectManage.UpdateProjectMethodGroup(group, newPath, fromManage);
                    group.GroupPath = newPath;

                    newName = oriName;
                }

                ListViewItem newItem = new ListViewItem(newName, cutItem.Tag is WinProjectMethodGroup ? 0 : 1);
                newItem.Tag = cutItem.Tag;
                newItem.SubItems.Add(cutItem.Tag is WinProjectMethod ? Lang.PS("文件") : Lang.PS("文件夹"));
                if (cutItem.Tag is WinProjectMethod) { WinProjectMethod m = cutItem.Tag as WinProjectMethod; newItem.SubItems.Add(new FileInfo(dir + m.FilePath + "." + m.Type.ToString().ToLower()).LastWriteTime + ""); }
                lvFile.Items.Add(newItem);

                // The callback runs twice for each pasted item: once for the target folder and
                // once for a group worked out from the moved item.
                if (OnUpdateMethodFile != null)
                {
                    OnUpdateMethodFile(type, currMethodGroup);
                    WinProjectMethodGroup mGroup = null;
                    if (cutItem.Tag is WinProjectMethod) mGroup = (cutItem.Tag as WinProjectMethod).MethodGroup;
                    else if (cutItem.Tag is WinProjectMethodGroup)
                    {
                        int d = (cutItem.Tag as WinProjectMethodGroup).GroupPath.LastIndexOf('\\');
                        mGroup = d < 0 ? null : SysConfig.ProjectManage.GetProjectMethodGroup(project, type, (cutItem.Tag as WinProjectMethodGroup).GroupPath.Substring(0, d));
                    }
                    OnUpdateMethodFile(type, mGroup);
                }
            }

            cutItems = null;
        }
        /// <summary>
        /// Rejects names that change when an extension or directory part is stripped: "abc.ic"
        /// becomes "abc" and fails, "abc" passes. Cancelling keeps the focus in the name box.
        /// </summary>
        private void tbName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if ( !Path.GetFileNameWithoutExtension(this.tbName.Text.Trim()).Equals(this.tbName.Text.Trim())) throw new Exception(Lang.PS("命名不正确,请重新命名")); 
            }
            catch (Exception ex)
            {
                e.Cancel =true;
                MessageBox.Show(ex.Message);
            }
        }
		#endregion 


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyFileSaveOpenDialog));
            this.lvFile = new System.Windows.Forms.ListView();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmType = new System.Windows.Forms.ColumnHeader();
            this.clmCreateTime = new System.Windows.Forms.ColumnHeader();
            this.cmsOpe = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lbName = new System.Windows.Forms.Label();
            this.lbSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.ssFileDir = new System.Windows.Forms.StatusStrip();
            this.tsslFileDir = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmsOpe.SuspendLayout();
            this.ssFileDir.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvFile
            // 
            this.lvFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmName,
            this.clmType,
            this.clmCreateTime});
            this.lvFile.ContextMenuStrip = this.cmsOpe;
            this.lvFile.FullRowSelect = true;
            this.lvFile.LabelEdit = true;
            this.lvFile.Location = new System.Drawing.Point(27, 45);
            this.lvFile.MultiSelect = false;
            this.lvFile.Name = "lvFile";
            this.lvFile.Size = new System.Drawing.Size(381, 183);
            this.lvFile.SmallImageList = this.ilSmall;
            this.lvFile.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvFile.TabIndex = 0;
            this.lvFile.UseCompatibleStateImageBehavior = false;
            this.lvFile.View = System.Windows.Forms.View.Details;
            this.lvFile.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvFile_AfterLabelEdit);
            this.lvFile.SelectedIndexChanged += new System.EventHandler(this.lvFile_SelectedIndexChanged);
            this.lvFile.DoubleClick += new System.EventHandler(this.lvFile_DoubleClick);
            this.lvFile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFile_ColumnClick);
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            this.clmName.Width = 100;
            // 
            // clmType
            // 
            this.clmType.Text = "Type";
            this.clmType.Width = 105;
            // 
            // clmCreateTime
            // 
            this.clmCreateTime.Text = "CreateTime";
            this.clmCreateTime.Width = 100;
            // 
            // cmsOpe
            // 
            this.cmsOpe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.parseToolStripMenuItem});
            this.cmsOpe.Name = "cmsOpe";
            this.cmsOpe.Size = new System.Drawing.Size(114, 70);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // parseToolStripMenuItem
            // 
            this.parseToolStripMenuItem.Name = "parseToolStripMenuItem";
            this.parseToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.parseToolStripMenuItem.Text = "Parse";
            this.parseToolStripMenuItem.Click += new System.EventHandler(this.parseToolStripMenuItem_Click);
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSmall.Images.SetKeyName(0, "closedFolder.ico");
            this.ilSmall.Images.SetKeyName(1, "file.ico");
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(109, 253);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(203, 21);
            this.tbName.TabIndex = 1;
            this.tbName.Validating += new System.ComponentModel.CancelEventHandler(this.tbName_Validating);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(333, 251);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(25, 256);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(29, 12);
            this.lbName.TabIndex = 3;
            this.lbName.Text = "Name";
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(25, 21);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(41, 12);
            this.lbSearch.TabIndex = 5;
            this.lbSearch.Text = "Search";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(84, 18);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(161, 21);
            this.tbSearch.TabIndex = 8;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.Location = new System.Drawing.Point(316, 16);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(92, 23);
            this.btnNewFolder.TabIndex = 9;
            this.btnNewFolder.Text = "NewFolder";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(263, 16);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(47, 23);
            this.btnBack.TabIndex = 10;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // ssFileDir
            // 
            this.ssFileDir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslFileDir});
            this.ssFileDir.Location = new System.Drawing.Point(0, 281);
            this.ssFileDir.Name = "ssFileDir";
            this.ssFileDir.Size = new System.Drawing.Size(432, 22);
            this.ssFileDir.TabIndex = 11;
            this.ssFileDir.Text = "statusStrip1";
            // 
            // tsslFileDir
            // 
            this.tsslFileDir.Name = "tsslFileDir";
            this.tsslFileDir.Size = new System.Drawing.Size(44, 17);
            this.tsslFileDir.Text = "FileDir";
            // 
            // MyFileSaveOpenDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 303);
            this.Controls.Add(this.ssFileDir);
            this.Controls.Add(this.lbSearch);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lvFile);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyFileSaveOpenDialog";
            this.Text = "FileSaveOpenDialog";
            this.Load += new System.EventHandler(this.FileSaveOpenDialog_Load);
            this.Activated += new System.EventHandler(this.FileSaveOpenDialog_Activated);
            this.cmsOpe.ResumeLayout(false);
            this.ssFileDir.ResumeLayout(false);
            this.ssFileDir.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 
    }
    /// <summary>
    /// ListView Items Sorter
    /// </summary>
    public class ListViewSorter : IComparer
    {
        /// <summary>
        /// Column index to compare; items with fewer sub-items compare as an empty string.
        /// </summary>
        private int sortIndex;
        private bool sortAsc;

        public ListViewSorter(int p_SortIndex, bool asc)
        {
            sortIndex = p_SortIndex;
            sortAsc = asc;
        }

        /// <summary>
        /// Culture-aware string comparison of the chosen sub-items' ToString() text, with the sign
        /// reversed when descending. An empty value, such as a folder's missing time column, sorts
        /// first ascending and last descending.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            string oA = sortIndex < a.SubItems.Count ? a.SubItems[sortIndex].ToString() : "";
            string oB = sortIndex < b.SubItems.Count ? b.SubItems[sortIndex].ToString() : "";

            if (sortAsc)
            {
                if (string.Compare(oA, oB) < 0) 
                {
                    return -1;
                }
                else if (string.Compare(oA, oB) == 0)
                {
                    return 0;
                }
                return 1;
            }
            else
            {
                if (string.Compare(oA, oB) < 0)
                {
                    return 1;
                }
                else if (string.Compare(oA, oB) == 0)
                {
                    return 0;
                }
                return -1;
            }
        }
    }
}
