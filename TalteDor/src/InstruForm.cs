/*
 * Runs one instrument's main window, which is built in two steps. The constructor sets icons and
 * localized captions. ShowInit fills seven lazily loaded method-file trees, and Init creates the
 * docked panels (DC objects), restores their layout and applies capability and permission flags.
 * Each tab page's Tag holds its tree, and every context-menu handler reads the tree and its
 * SelectedNode from there, so clicks select the node first. Tree nodes carry WinProjectMethodGroup
 * (folder), WinProjectMethod (file) or null (root or placeholder) in Tag, and the handlers branch
 * on that. A timer polls the manager to keep sampling and base-test buttons in step, and closing
 * hides the window unless MainForm.Restart is set.
 */
using BSE.Windows.Forms;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalraLia;
using SzUtil;
using TalteDor.DC;
using TalteDor.Dlg;
using CyroDor;
using WeifenLuo.WinFormsUI.Docking;

namespace TalteDor
{
    public partial class InstruForm : Form
    {
        /// <summary>
        /// Class-wide logger; every handler's catch block writes the exception message and stack
        /// trace through it before showing the message.
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void OnClose();

        /// <summary>
        /// Set to true only by the lock-user command, just before the window is asked to close. It
        /// stays public so code outside the form can read it.
        /// </summary>
        public bool UserLocked;

        /// <summary>
        /// Forwards to the manager passed to the constructor, so it throws a NullReferenceException
        /// on a form made with the parameterless constructor.
        /// </summary>
        public WinInstru Instru { get { return winInstruManage.Instru; } }
        public IWinInstruManage InstruManage { get { return winInstruManage; } }
        public DockPanel MyDockPanel { get { return dockPanel; } }

        /// <summary>
        /// The manager for this instrument. Every command, capability flag, config value and user
        /// check goes through it, and it must be set before Init or ShowInit run.
        /// </summary>
        private IWinInstruManage winInstruManage;

        /// <summary>
        /// Docked panels, one per view. They stay null until Init, or the matching View menu item,
        /// creates them; ScanDC is created only when the instrument can scan. Layout code checks
        /// each one for null.
        /// </summary>
        private CtrlDC ctrlDC;
        private DataDC dataDC;
        private InfoDC infoDC;
        private MsgDC msgDC;
        private SampleDC sampleDC;
        private ScanDC scanDC;
        /// <summary>
        /// Nodes held by Cut until a successful Paste clears them. It is null when nothing is
        /// pending, and right-click uses it to enable Paste.
        /// </summary>
        private List<TreeNode> cutTreeNodes;

        public InstruForm()
        {
            // Builds the controls declared in the designer half of the class, so the overload
            // below can touch them after calling this().
            InitializeComponent();
        }

        public InstruForm(IWinInstruManage instruManage)
            : this()
        {
            // The app icon file name comes from the INI key app_ico and is joined to the icon
            // folder. Util.ConvertParseValue returns the default icon path when the value cannot
            // be used.
            var fileUrl = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            fileUrl = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + fileUrl, Constant.IMAGE_ICON_VI, typeof(string));
            // Turns the bitmap into a native icon handle, because Form.Icon needs an Icon rather
            // than an Image.
            Icon = Icon.FromHandle(new Bitmap(fileUrl).GetHicon());

            winInstruManage = instruManage;

            // Replaces the designer's resource images with files from the icon folder.
            // Image.FromFile throws if a file is missing, so a missing icon stops the form from
            // being built.
            tsbtnNewIc.Image = Image.FromFile(Constant.IMAGE_ICON_IC_NEW);
            tsbtnNewSs.Image = Image.FromFile(Constant.IMAGE_ICON_SS_NEW);
            tsbtnNewSsOne.Image = Image.FromFile(Constant.IMAGE_ICON_SS_ONE_NEW);
            tsbtnSampleStart.Image = Image.FromFile(Constant.IMAGE_ICON_START);
            tsbtnSampleStopInj.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_INJ);
            tsbtnSampleStopRow.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_ROW);
            tsbtnSampleStopSeq.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_SEQ);
            tsbtnSampleAbandomInj.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_INJ);
            tsbtnSampleAbandomRow.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_ROW);
            tsbtnSampleAbandomSeq.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_SEQ);
            tsbtnScan.Image = Image.FromFile(Constant.IMAGE_ICON_SCAN);
            tsbtnDtcrZero.Image = Image.FromFile(Constant.IMAGE_ICON_ZERO);
            // Both zero buttons deliberately share one icon file.
            tsbtnWSiteZero.Image = Image.FromFile(Constant.IMAGE_ICON_ZERO);
            tsbtnBaseTestStart.Image = Image.FromFile(Constant.IMAGE_ICON_BASETEST_START);
            tsbtnBaseTestStop.Image = Image.FromFile(Constant.IMAGE_ICON_BASETEST_STOP);
            tsbtnColumns.Image = Image.FromFile(Constant.IMAGE_ICON_COLUMN);
            tsbtnSolventAlarm.Image = Image.FromFile(Constant.IMAGE_ICON_SOLVENTALARM);

            // The shared image list sets the tree image indexes used elsewhere: 0 is the
            // closed-folder icon (roots and folders), 1 the file icon (method files), 2 the select
            // icon.
            ImageList imageList = new ImageList();
            imageList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_CLOSE_FILE));
            imageList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_FILE));
            imageList.Images.Add(Image.FromFile(Constant.IMAGE_ICON_SELECT));
            // All seven trees share this one ImageList instance.
            tvIC.ImageList = tvSS.ImageList = tvMTD.ImageList = tvCDF.ImageList = tvWS.ImageList = tvSST.ImageList = tvCAL.ImageList = imageList;
            tsslbCom.Text = "";
            UserLocked = false;
            // The panels start null here and are created in Init; timer, layout and view code all
            // test them for null first.
            ctrlDC = null;
            scanDC = null;
            dataDC = null;
            msgDC = null;
            infoDC = null;
            sampleDC = null;
            // Captions go through Lang.PS, so the same Chinese keys serve as lookup keys for every
            // UI language.
            pMenu.Text = Lang.PS("菜单");
            xpplFile.Text = Lang.PS("文件");
            tpIC.Text = Lang.PS("IC");
            tpSS.Text = Lang.PS("SS");
            tpMTD.Text = Lang.PS("MTD");
            tpCDF.Text = Lang.PS("CDF");
            tpSST.Text = Lang.PS("SST");
            tpWS.Text = Lang.PS("WS");
            tpCAL.Text = Lang.PS("CAL");

            tpIC.ToolTipText = Lang.PS("仪器配置");
            tpSS.ToolTipText = Lang.PS("序列");
            tpMTD.ToolTipText = Lang.PS("谱图处理方法");
            tpCDF.ToolTipText = Lang.PS("谱图");
            tpSST.ToolTipText = Lang.PS("系统适应性");
            tpWS.ToolTipText = Lang.PS("光谱");
            tpCAL.ToolTipText = Lang.PS("谱图校正");

            viewToolStripMenuItem.Text = Lang.PS("查看");
            deleteToolStripMenuItem.Text = Lang.PS("删除");
            clearToolStripMenuItem.Text = Lang.PS("清除");
            cutToolStripMenuItem.Text = Lang.PS("剪切");
            parseToolStripMenuItem.Text = Lang.PS("粘贴");
            exportToolStripMenuItem.Text = Lang.PS("导出");
            importToolStripMenuItem.Text = Lang.PS("导入");
            newFolderToolStripMenuItem.Text = Lang.PS("新建文件夹");
            loadToolStripMenuItem.Text = Lang.PS("载入当前");
            refreshToolStripMenuItem.Text = Lang.PS("刷新");

            instruToolStripMenuItem.Text = Lang.PS("仪器");
            instruExitToolStripMenuItem.Text = Lang.PS("退出");
            instruSwitchUserToolStripMenuItem.Text = Lang.PS("切换用户");
            instruLockUserToolStripMenuItem.Text = Lang.PS("锁定用户");
            instruConnectCtrlsToolStripMenuItem.Text = Lang.PS("设备连接");
            instruClearUpToolStripMenuItem.Text = Lang.PS("方法清理");

            tsmiView.Text = Lang.PS("视图");
            viewDefaultToolStripMenuItem.Text = Lang.PS("默认视图");
            viewSampleToolStripMenuItem.Text = Lang.PS("进样序列");
            viewInfoToolStripMenuItem.Text = Lang.PS("信息窗口");
            viewMsgToolStripMenuItem.Text = Lang.PS("消息窗口");
            viewDataToolStripMenuItem.Text = Lang.PS("数据采集");
            viewScanToolStripMenuItem.Text = Lang.PS("扫描窗口");
            viewCtrlToolStripMenuItem.Text = Lang.PS("仪器配置");

            sampleToolStripMenuItem.Text = Lang.PS("进样");
            // Menu item and toolbar button share one caption through chained assignment, so each
            // pair always shows the same text.
            sampleStartToolStripMenuItem.Text = tsbtnSampleStart.Text = Lang.PS("开始运行");
            sampleStopInjToolStripMenuItem.Text = tsbtnSampleStopInj.Text = Lang.PS("结束针");
            sampleStopRowToolStripMenuItem.Text = tsbtnSampleStopRow.Text = Lang.PS("结束行");
            sampleStopSeqToolStripMenuItem.Text = tsbtnSampleStopSeq.Text = Lang.PS("结束序列");
            sampleAbandomInjToolStripMenuItem.Text = tsbtnSampleAbandomInj.Text = Lang.PS("放弃针");
            sampleAbandomRowToolStripMenuItem.Text = tsbtnSampleAbandomRow.Text = Lang.PS("放弃行");
            sampleAbandomSeqToolStripMenuItem.Text = tsbtnSampleAbandomSeq.Text = Lang.PS("放弃序列");

            setToolStripMenuItem.Text = Lang.PS("设置");
            setTriggerToolStripMenuItem.Text = Lang.PS("触发设置");
            setSnapshotFileDirToolStripMenuItem.Text = Lang.PS("快照保存路径");
            setColumnsToolStripMenuItem.Text = tsbtnColumns.Text = Lang.PS("色谱柱");
            setSolventAlarmToolStripMenuItem.Text = tsbtnSolventAlarm.Text = Lang.PS("溶剂警报");

            operateToolStripMenuItem.Text = Lang.PS("操作");
            opeScanToolStripMenuItem.Text = tsbtnScan.Text = Lang.PS("波长扫描");
            opeDtcrZeroToolStripMenuItem.Text = tsbtnDtcrZero.Text = Lang.PS("调零");
            opeWSiteZeroToolStripMenuItem.Text = tsbtnWSiteZero.Text = Lang.PS("零点校正");

            opeBaseTestStartToolStripMenuItem.Text = tsbtnBaseTestStart.Text = Lang.PS("开始基线测试");
            opeBaseTestStopToolStripMenuItem.Text = tsbtnBaseTestStop.Text = Lang.PS("停止基线测试");

            fileToolStripMenuItem.Text = Lang.PS("文件");
            fileNewICToolStripMenuItem.Text = tsbtnNewIc.Text = Lang.PS("新建配置方法");
            fileNewSSToolStripMenuItem.Text = tsbtnNewSs.Text = Lang.PS("新建进样序列");
            fileNewSSOneToolStripMenuItem.Text = tsbtnNewSsOne.Text = Lang.PS("新建进样单针");

            // The three abandon buttons are hidden only when the INI value seq_abandom_del is
            // exactly "1"; a missing or other value leaves them visible.
            tsbtnSampleAbandomInj.Visible = tsbtnSampleAbandomRow.Visible = tsbtnSampleAbandomSeq.Visible = winInstruManage.ConfigManage.GetINIConfigValue("seq_abandom_del") != "1";
        }

        /// <summary>
        /// Call after the constructor and before the user works with the trees. It sets the title,
        /// builds all seven roots, and stores each tree in its tab's Tag, which the context-menu
        /// handlers depend on.
        /// </summary>
        public void ShowInit()
        {
            UpdateText();
            // Each call replaces that tree's contents with a single root node. The root's
            // placeholder child is loaded lazily when the root expands.
            InitTvMethod(EnumWinProjectMethodType.IC);
            InitTvMethod(EnumWinProjectMethodType.SS);
            InitTvMethod(EnumWinProjectMethodType.MTD);
            InitTvMethod(EnumWinProjectMethodType.CDF);
            InitTvMethod(EnumWinProjectMethodType.CAL);
            InitTvMethod(EnumWinProjectMethodType.SST);
            InitTvMethod(EnumWinProjectMethodType.WS);

            // The WS tab is still filled first and only then removed when method_ws_del is "1".
            // Its tree still exists, so GetProjectMethodType and GetTreeViewByProjectMethodType
            // keep working.
            if (winInstruManage.ConfigManage.GetINIConfigValue("method_ws_del") == "1")
                tabControlFile.TabPages.Remove(tpWS);
        }

        /// <summary>
        /// Second startup step. It hands InitTvMethodGroup to the manager as a refresh callback,
        /// creates the panels, restores the saved layout or the default one, then sets controls
        /// from capability flags and user rights.
        /// </summary>
        public void Init()
        {
            log.Debug("winInstruManage.Init 开始");
            // The manager calls InitTvMethodGroup back whenever a folder's contents change,
            // possibly from another thread.
            winInstruManage.Init(InitTvMethodGroup);
            // The list is created here and not at declaration, so OpenMethodForm and FormClosing
            // expect Init to have run first.
            openedMethodForms = new List<IWinMethodForm>();

            log.Debug("DC new 开始");

            ctrlDC = new CtrlDC(winInstruManage.WinCtrlDC, this);
            sampleDC = new SampleDC(winInstruManage.WinSampleDC, this);
            infoDC = new InfoDC(winInstruManage.WinInfoDC, this);
            msgDC = new MsgDC(winInstruManage.WinMsgDC, this);
            dataDC = new DataDC(winInstruManage.WinDataDC, this);
            // Scanning is optional: without CanDtcrScan, scanDC stays null and the Scan view item
            // is hidden.
            if (winInstruManage.CanDtcrScan)
                scanDC = new ScanDC(winInstruManage.WinScanDC, this);
            viewScanToolStripMenuItem.Visible = winInstruManage.CanDtcrScan;
            setTriggerToolStripMenuItem.Visible = winInstruManage.CanTrigger;
            // The callback maps each type name saved in the layout file back to the panel objects
            // already created above.
            DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // The user layout is kept next to the executable and is written back in FormClosing.
            string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
            if (File.Exists(filePath))
            {
                try
                {
                    dockPanel.LoadFromXml(filePath, deserializeDockContent);
                    // If the saved layout lacks any panel that now exists, for example ScanDC
                    // after the instrument gained scanning, the whole view falls back to the
                    // default layout instead of leaving that panel undocked.
                    BaseDC[] dcs = new BaseDC[] { ctrlDC, sampleDC, infoDC, msgDC, dataDC, scanDC };
                    for (int i = 0; i < dcs.Length; i++)
                        if (dcs[i] != null && dockPanel.Contents.Count(u => u != null && u.GetType() == dcs[i].GetType()) == 0)
                        {
                            viewDefaultToolStripMenuItem_Click(null, null);
                            break;
                        }
                }
                catch { }
            }
            else viewDefaultToolStripMenuItem_Click(null, null);

            // With no controllers configured the whole window is disabled and polling never
            // starts.
            timer1.Enabled = this.Enabled = winInstruManage.Ctrls.Count != 0;
            // Scan and zero features follow the capability flags; a feature the instrument lacks
            // is hidden rather than merely disabled.
            opeScanToolStripMenuItem.Visible = tsbtnScan.Enabled = winInstruManage.CanDtcrScan;
            opeDtcrZeroToolStripMenuItem.Visible = tsbtnDtcrZero.Visible = winInstruManage.CanDtcrZero;
            opeWSiteZeroToolStripMenuItem.Visible = tsbtnWSiteZero.Visible = winInstruManage.CanWsiteZero;

            // All sampling buttons start enabled or disabled together by HasSmpler. timer1_Tick
            // then splits start from stop/abandon by sampling state.
            tsbtnSampleStart.Enabled = tsbtnSampleStopInj.Enabled = tsbtnSampleStopRow.Enabled = tsbtnSampleStopSeq.Enabled = tsbtnSampleAbandomInj.Enabled = tsbtnSampleAbandomRow.Enabled = tsbtnSampleAbandomSeq.Enabled = winInstruManage.HasSmpler;
            tsbtnBaseTestStart.Visible = tsbtnBaseTestStop.Visible = winInstruManage.HasSmpler;
            setColumnsToolStripMenuItem.Visible = tsbtnColumns.Enabled = winInstruManage.HasColumn;
            setSolventAlarmToolStripMenuItem.Visible = tsbtnSolventAlarm.Enabled = winInstruManage.HasPump;

            // Delete appears only when cdf_can_delete is "1", and even then is clickable only for
            // users with the delete right.
            deleteToolStripMenuItem.Visible = winInstruManage.ConfigManage.GetINIConfigValue("cdf_can_delete") == "1";

            deleteToolStripMenuItem.Enabled = this.InstruManage.User.Role.HasAuth(WinUserRoleAuth.InstruManage_DelFile);
            fileNewICToolStripMenuItem.Enabled = this.InstruManage.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditICFile);
            fileNewSSToolStripMenuItem.Enabled = this.InstruManage.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);
        }

        public void Exit()
        {
            // Exit is refused unless the instrument is UnUse; the message asks the user to
            // disconnect or stop sampling first.
            if (winInstruManage.Status != WinInstruStatus.UnUse)
                throw new Exception(Lang.PS("请先断开仪器或停止进样"));
            // The form closes before the logout entry is logged and the manager exits. FormClosing
            // may cancel the close and only hide the window, but these two steps still run.
            this.Close();
            winInstruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]退出", winInstruManage.User.UserName)));
            winInstruManage.Exit();
        }

        /// <summary>
        /// Rebuilds one tree with a single unexpanded root, named after the enum value, that has a
        /// placeholder child. Expanding it fires tv_BeforeExpand, which loads the real top-level
        /// folders and files.
        /// </summary>
        private void InitTvMethod(EnumWinProjectMethodType type)
        {
            try
            {
                TreeView tv = null;
                switch (type)
                {
                    case EnumWinProjectMethodType.IC:
                        tpIC.Tag = tv = tvIC;
                        break;

                    case EnumWinProjectMethodType.SS:
                        tpSS.Tag = tv = tvSS;
                        break;

                    case EnumWinProjectMethodType.MTD:
                        tpMTD.Tag = tv = tvMTD;
                        break;

                    case EnumWinProjectMethodType.CDF:
                        tpCDF.Tag = tv = tvCDF;
                        break;

                    case EnumWinProjectMethodType.SST:
                        tpSST.Tag = tv = tvSST;
                        break;

                    case EnumWinProjectMethodType.WS:
                        tpWS.Tag = tv = tvWS;
                        break;

                    case EnumWinProjectMethodType.CAL:
                        tpCAL.Tag = tv = tvCAL;
                        break;
                }
                TreeNode root = new TreeNode(type.ToString());
                // The empty Name lets InitTvMethodGroup find the root with Nodes.Find("", false)
                // when a top-level refresh is requested.
                root.Name = "";
                // The empty child only makes the expand glyph appear; tv_BeforeExpand clears it
                // before adding real entries.
                root.Nodes.Add("");
                root.SelectedImageIndex = root.ImageIndex = 0;
                root.ContextMenuStrip = cmsMethodNode;
                // Marshals onto the tree's thread, because timer and manager callbacks may reach
                // this method while the tree is being used.
                tv.Invoke(new EventHandler(delegate
                {
                    tv.Nodes.Clear();
                    tv.Nodes.Add(root);
                    tv.Nodes[0].Expand();
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens a method file in the editor for its type. If the stored file is gone, it looks up
        /// a fresh record by type, folder and name, and offers to delete the record and its node
        /// when that fails too.
        /// </summary>
        private void FileView(WinProjectMethod file, TreeNode node)
        {
            if (file == null)
                return;
            if (!MainForm.ProjectManage.IsExistProjectMethod(file))
            {
                // The node's record may be stale after a rename or move, so it is looked up again
                // by project, type, folder Id and file name.
                file = MainForm.ProjectManage.GetProjectMethod(InstruManage.Project, file.Type, file.MethodGroup == null ? null : file.MethodGroup.Id, file.FileName);
                if (!MainForm.ProjectManage.IsExistProjectMethod(file))
                {
                    if (MessageBox.Show(Lang.PS("文件不存在，是否删除?"), Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        MainForm.ProjectManage.DeleteProjectMethod(file, InstruManage);
                        node.Remove();
                    }
                    // Returns whether or not the user agreed to the delete, so nothing is opened
                    // for a missing file.
                    return;
                }
            }
            log.Debug("查看文件 " + file.FileFullName);
            switch (file.Type)
            {
                // IC and SS files get instrument-specific editor windows that are tracked in
                // openedMethodForms. CAL goes to the calibration manager, and every other type
                // (MTD, CDF, SST, WS) to the chromatogram manager.
                case EnumWinProjectMethodType.IC:
                    var ctrlsForm = winInstruManage.NewCtrlsForm(file) as Form;
                    OpenMethodForm(ctrlsForm as IWinMethodForm);
                    break;

                case EnumWinProjectMethodType.SS:
                    var seqForm = winInstruManage.NewSeqForm(file) as Form;
                    OpenMethodForm(seqForm as IWinMethodForm);
                    break;

                case EnumWinProjectMethodType.CAL:
                    var sstForm = MainForm.CalibManage.GetWinChrcalByUser(InstruManage.User);
                    sstForm.Show(file);
                    break;

                default:
                    log.Debug("打开谱图文件");
                    var chromForm = MainForm.ChromManage.GetWinChrcalByUser(InstruManage.User);
                    log.Debug("已获得chrom");
                    chromForm.Show(file);
                    log.Debug("已显示谱图");
                    break;
            }
        }

        /// <summary>
        /// Deletes the given file and folder nodes from the project and the tree, then shows one
        /// success message after the loop.
        /// </summary>
        private void FileDelete(List<TreeNode> treeNodes)
        {
            foreach (TreeNode treeNode in treeNodes)
            {
                // Null entries and nodes whose Tag is neither file nor folder, such as roots and
                // placeholders, are skipped and stay in the tree.
                if (treeNode == null)
                    continue;
                if (treeNode.Tag is WinProjectMethod)
                {
                    WinProjectMethod file = treeNode.Tag as WinProjectMethod;
                    WinProjectMethodGroup folder = file.MethodGroup;
                    // A record already gone from the project is not deleted again, but its node is
                    // still removed below, so stale entries vanish from the view.
                    if (MainForm.ProjectManage.IsExistProjectMethod(file))
                    {
                        MainForm.ProjectManage.DeleteProjectMethod(file, InstruManage);
                    }
                }
                else if (treeNode.Tag is WinProjectMethodGroup)
                {
                    WinProjectMethodGroup folder = treeNode.Tag as WinProjectMethodGroup;
                    if (MainForm.ProjectManage.GetProjectMethodGroup(folder.Id) != null)
                    {
                        MainForm.ProjectManage.DeleteProjectMethodGroup(folder, InstruManage);
                    }
                }
                else
                    continue;
                treeNode.Remove();
            }
            MessageBox.Show(Lang.PS("删除成功"), Lang.PS("消息"));
        }

        /// <summary>
        /// Maps a tree back to its method type by identity. Any tree not matched, including null,
        /// gives SST.
        /// </summary>
        private EnumWinProjectMethodType GetProjectMethodType(TreeView tv)
        {
            return
                tv == tvIC ? EnumWinProjectMethodType.IC :
                tv == tvSS ? EnumWinProjectMethodType.SS :
                tv == tvMTD ? EnumWinProjectMethodType.MTD :
                tv == tvCDF ? EnumWinProjectMethodType.CDF :
                tv == tvWS ? EnumWinProjectMethodType.WS :
                tv == tvCAL ? EnumWinProjectMethodType.CAL :
                EnumWinProjectMethodType.SST;
        }

        /// <summary>
        /// Inverse of GetProjectMethodType; any type not listed, which is WS, falls through to
        /// tvWS.
        /// </summary>
        private TreeView GetTreeViewByProjectMethodType(EnumWinProjectMethodType type)
        {
            return type == EnumWinProjectMethodType.IC ? tvIC :
             type == EnumWinProjectMethodType.SS ? tvSS :
             type == EnumWinProjectMethodType.MTD ? tvMTD :
             type == EnumWinProjectMethodType.CDF ? tvCDF :
             type == EnumWinProjectMethodType.SST ? tvSST :
             type == EnumWinProjectMethodType.CAL ? tvCAL :
             tvWS;
        }

        /// <summary>
        /// Callback given to the manager in Init. It marks the node for the given folder, or the
        /// root when group is null, as needing a reload, and reloads it now if it is open.
        /// </summary>
        private void InitTvMethodGroup(EnumWinProjectMethodType type, WinProjectMethodGroup group)
        {
            var tv = GetTreeViewByProjectMethodType(type);
            // The callback may come from a non-UI thread, so the tree is changed through the
            // window's Invoke: a tree on a tab not yet shown has no handle of its own, and Mono
            // would run the delegate on the calling thread and create the handle there.
            Invoke(new EventHandler(delegate
            {
                // Folder nodes use the group Id as their Name (see NewTreeNode), so a deep search
                // by Id finds them. With group null, the top-level search for Name "" finds the
                // root.
                TreeNode[] nodes = group != null ? tv.Nodes.Find(group.Id, true) : tv.Nodes.Find("", false);
                foreach (var node in nodes)
                {
                    // Only the root (Tag null) or a folder with the same Id is accepted, which
                    // skips any file node whose FilePath Name happens to match. The group.Id
                    // access is never reached for the root because Tag == null short-circuits.
                    if (node.Tag == null || (node.Tag is WinProjectMethodGroup && (node.Tag as WinProjectMethodGroup).Id == group.Id))
                    {
                        // A collapsed node with no children gets a placeholder so it can still be
                        // expanded and loaded later.
                        if (node.Nodes.Count == 0)
                        {
                            node.Nodes.Add("");
                        }
                        // Collapsing and re-expanding an open node fires tv_BeforeExpand again,
                        // which clears and reloads its children from the project.
                        if (node.IsExpanded)
                        {
                            node.Collapse();
                            node.Expand();
                        }
                        break;
                    }
                }
            }));
        }

        /// <summary>
        /// Context-menu View: opens the selected node only when it is a file. Folder and root
        /// selections do nothing.
        /// </summary>
        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)tabControlFile.SelectedTab.Tag;
                TreeNode node = tv.SelectedNode;
                if (node != null && node.Tag != null)
                {
                    if (node.Tag is WinProjectMethod)
                    {
                        WinProjectMethod file = node.Tag as WinProjectMethod;
                        FileView(file, node);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Chooses what to delete in three ways: a file node alone; a checked root, meaning all its
        /// direct children; otherwise every checked node in the selected subtree, found through
        /// GetCheckedNodes.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)tabControlFile.SelectedTab.Tag;
                TreeNode node = tv.SelectedNode;
                if (node == null)
                    return;
                List<TreeNode> nodes = new List<TreeNode>();
                if (node.Tag != null && node.Tag is WinProjectMethod)
                {
                    nodes.Add(node);
                }
                else if (node.Parent == null && node.Checked)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                        nodes.Add(node.Nodes[i]);
                }
                else
                {
                    nodes = GetCheckedNodes(node);
                }
                // These counts feed the confirmation text. For example, one checked folder and two
                // checked files under an unchecked root give folders = 1 and files = 2.
                int files = nodes.Count(u => u.Tag is WinProjectMethod);
                int folders = nodes.Count(u => u.Tag is WinProjectMethodGroup);
                if (nodes.Count > 0 && MessageBox.Show(Lang.PS("确认删除{0}个文件夹(及其文件),{1}个文件?", folders, files), Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    FileDelete(nodes);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clear deletes every direct child of the selected node after one confirmation.
        /// Right-click shows it only for checked non-file nodes.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)tabControlFile.SelectedTab.Tag;
                TreeNode node = tv.SelectedNode;
                if (node == null)
                    return;
                List<TreeNode> nodes = new List<TreeNode>();
                for (int i = 0; i < node.Nodes.Count; i++)
                    nodes.Add(node.Nodes[i]);
                if (nodes.Count > 0 && MessageBox.Show(Lang.PS("确认清除该文件夹下所有内容?"), Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    FileDelete(nodes);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same three-way selection as Delete, but only remembers the nodes; nothing moves
        /// until Paste.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)tabControlFile.SelectedTab.Tag;
                TreeNode node = tv.SelectedNode;
                if (node == null)
                    return;
                List<TreeNode> nodes = new List<TreeNode>();
                if (node.Tag != null && node.Tag is WinProjectMethod)
                {
                    nodes.Add(node);
                }
                else if (node.Parent == null && node.Checked)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                        nodes.Add(node.Nodes[i]);
                }
                else
                {
                    nodes = GetCheckedNodes(node);
                }
                // An empty selection stores null so Paste and the right-click enable test see that
                // nothing is pending.
                cutTreeNodes = nodes.Count == 0 ? null : nodes;
                parseToolStripMenuItem.Enabled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Moves the cut nodes under the selected folder or root of the same tree. All nodes are
        /// checked first and only then moved, so one failing check means nothing is moved.
        /// </summary>
        private void parseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = tabControlFile.SelectedTab.Tag as TreeView;
                // Refuses when nothing is cut, the cut came from another tab's tree, nothing is
                // selected, or the target is a file (not a folder and not the root).
                if (cutTreeNodes == null || (cutTreeNodes.Count > 0 && cutTreeNodes[0].TreeView != tv) || tv.SelectedNode == null || (!(tv.SelectedNode.Tag is WinProjectMethodGroup) && tv.SelectedNode.Parent != null))
                    return;
                WinProjectMethodGroup group = tv.SelectedNode.Tag as WinProjectMethodGroup;
                if (group == null && tv.SelectedNode.Parent != null)
                    return;
                foreach (var node in cutTreeNodes)
                {
                    if (node.Tag is WinProjectMethod)
                    {
                        var file = node.Tag as WinProjectMethod;
                        if (!MainForm.ProjectManage.IsExistProjectMethod(file))
                            throw new Exception(Lang.PS("文件[{0}]不存在", file.FileFullName));
                        // A file of the same name already in the target folder blocks the move
                        // rather than overwriting it.
                        if (MainForm.ProjectManage.GetProjectMethod(InstruManage.Project, file.Type, group != null ? group.Id : null, file.FileName) != null)
                            throw new Exception(Lang.PS("文件名[{0}]已存在,请重命名", file.FileFullName));
                    }
                    else
                    {
                        var file = node.Tag as WinProjectMethodGroup;
                        if (MainForm.ProjectManage.GetProjectMethodGroup(file.Id) == null)
                            throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(file.GroupPath)));
                        // Blocks moving a folder into itself or into its own subfolder. For
                        // example, moving "A\" into "A\B\" fails because "A\B\".StartsWith("A\")
                        // is true.
                        if (group != null && group.GroupPath.StartsWith(file.GroupPath))
                            throw new Exception(Lang.PS("文件夹[{0}]移动出错", Path.GetDirectoryName(file.GroupPath)));
                        // The new path is the target's path plus the moved folder's last segment.
                        // Moving "X\C\" into "A\" gives "A\" + "C" + "\" = "A\C\"; at the root it
                        // gives "C\".
                        string newGroupPath = (group != null ? group.GroupPath : "") + new DirectoryInfo(file.GroupPath).Name + "\\";
                        if (MainForm.ProjectManage.GetProjectMethodGroup(InstruManage.Project, file.Type, newGroupPath) != null)
                            throw new Exception(Lang.PS("文件夹[{0}]已存在,请重命名", Path.GetDirectoryName(file.GroupPath)));
                    }
                }
                //更新文件
                foreach (var node in cutTreeNodes)
                {
                    if (node.Tag is WinProjectMethod)
                    {
                        var file = node.Tag as WinProjectMethod;
                        string oldFilePath = file.FileFullName;
                        // Reassigning the group (null means root) and then updating lets the
                        // project manager relocate the file; FileFullName reflects the new place
                        // afterwards.
                        file.MethodGroup = group;
                        MainForm.ProjectManage.UpdateProjectMethod(file, winInstruManage);
                        string newFilePath = file.FileFullName;
                    }
                    else
                    {
                        var file = node.Tag as WinProjectMethodGroup;
                        string newFolderPath = (group != null ? group.GroupPath : "") + new DirectoryInfo(file.GroupPath).Name + "\\";
                        // The manager receives the folder object while it still holds its old
                        // path, and only then is GroupPath set to the new path.
                        MainForm.ProjectManage.UpdateProjectMethodGroup(file, newFolderPath, winInstruManage);
                        file.GroupPath = newFolderPath;
                    }

                    //把node移动到指定位置
                    node.Remove();
                    // The same node objects are re-parented, so their Tags and any expanded
                    // subtrees move with them.
                    tv.SelectedNode.Nodes.Add(node);

                }
                // Pending cut state ends only after a full successful paste. After an exception
                // the list stays set, so the user can retry.
                cutTreeNodes = null;
                parseToolStripMenuItem.Enabled = false;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Export copies the selected file, or every checked node in the selected subtree, into a
        /// folder chosen by the user. Each item succeeds or fails on its own, and one summary lists
        /// all results.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = tabControlFile.SelectedTab.Tag as TreeView;
                TreeNode node = tv.SelectedNode;
                if (node == null)
                    return;
                List<TreeNode> nodes = new List<TreeNode>();
                if (node.Tag != null && node.Tag is WinProjectMethod)
                {
                    nodes.Add(node);
                }
                else
                {
                    nodes = GetCheckedNodes(node);
                }
                if (nodes.Count == 0)
                    throw new Exception(Lang.PS("请选择要导出的文件或文件夹"));
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.SelectedPath = MainForm.ProjectManage.ExportMethodDir;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // The chosen folder is remembered with a trailing backslash, so the paths below
                // can be built by plain concatenation.
                MainForm.ProjectManage.ExportMethodDir = dialog.SelectedPath + "\\";

                EnumWinProjectMethodType type = GetProjectMethodType(tv);
                string message = "";
                foreach (var listFile in nodes)
                {
                    string fileExportTip = "";
                    string fileExport = "";
                    // The per-item try lets the remaining items export after one fails; the
                    // failure goes to the message log and the summary.
                    try
                    {
                        // A checked root (Tag null) exports the whole type with no folder, under a
                        // directory named after the type.
                        if (listFile.Tag == null)
                        {
                            fileExport = type.ToString();
                            MainForm.ProjectManage.ExportProjectMethodGroup(MainForm.ProjectManage.ExportMethodDir, InstruManage.Project, null, type, type.ToString());
                            fileExportTip = MainForm.ProjectManage.ExportMethodDir + type.ToString() + "";

                        }
                        else if (listFile.Tag is WinProjectMethodGroup)
                        {
                            WinProjectMethodGroup folder = listFile.Tag as WinProjectMethodGroup;
                            fileExport = Path.GetDirectoryName(folder.GroupPath);
                            if (MainForm.ProjectManage.GetProjectMethodGroup(folder.Id) == null)
                                throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(folder.GroupPath)));
                            MainForm.ProjectManage.ExportProjectMethodGroup(MainForm.ProjectManage.ExportMethodDir, InstruManage.Project, folder, type, type.ToString());
                            fileExportTip = MainForm.ProjectManage.ExportMethodDir + new DirectoryInfo(folder.GroupPath).Name + "";
                        }
                        else
                        {
                            WinProjectMethod file = listFile.Tag as WinProjectMethod;
                            fileExport = file.FileFullName;
                            if (!MainForm.ProjectManage.IsExistProjectMethod(file))
                                throw new Exception(Lang.PS("文件[{0}]不存在", file.FileFullName));
                            // Files are copied directly from the type's storage folder,
                            // overwriting any copy of the same name in the target folder. A
                            // missing source file is skipped silently.
                            string methodDir = MainForm.ProjectManage.GetFileDirByType(file.Type);
                            string methodPath = methodDir + file.FilePath + "." + file.Type + "".ToLower();
                            if (File.Exists(methodPath))
                            {
                                fileExportTip = MainForm.ProjectManage.ExportMethodDir + file.FileName + "." + file.Type + "".ToLower();
                                File.Copy(methodPath, fileExportTip, true);
                            }
                        }
                        winInstruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("导出[{0}]成功", fileExportTip)));
                        message += Lang.PS("导出[{0}]成功", fileExportTip);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                        winInstruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("导出[{0}]失败:" + ex.Message, fileExport)));
                        message += ((Lang.PS("导出[{0}]失败", fileExport) + ":" + ex.Message) + "");
                    }
                    // Ends each item's result with a line break, so every item gets its own line
                    // in the summary box.
                    if (!message.EndsWith("\n"))
                        message += "\r\n";
                }
                MessageBox.Show(message);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Import copies user-chosen files of the current tree's type into the selected folder or
        /// root, creating project records first and then overwriting storage files of the same
        /// name.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = tabControlFile.SelectedTab.Tag as TreeView;

                TreeNode node = tv.SelectedNode;
                // Files cannot be import targets; only folders or the root can.
                if (node == null || node.Tag is WinProjectMethod)
                    return;


                WinProjectMethodGroup group = tv.SelectedNode.Tag as WinProjectMethodGroup;
                if (group != null && MainForm.ProjectManage.GetProjectMethodGroup(group.Id) == null)
                    throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(group.GroupPath)));

                EnumWinProjectMethodType type = GetProjectMethodType(tv);
                // Preset to the IC folder; the switch below replaces it with the folder for the
                // tree's actual type.
                string fileTargetDir = MainForm.ProjectManage.IcFileDir;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = MainForm.ProjectManage.ExportMethodDir;
                dialog.Multiselect = true;
                switch (type)
                {
                    case EnumWinProjectMethodType.IC:
                        dialog.Filter = "IC " + Lang.PS("文件") + "(*.IC)|*.IC";
                        fileTargetDir = MainForm.ProjectManage.IcFileDir;
                        break;
                    case EnumWinProjectMethodType.SS:
                        dialog.Filter = "SS " + Lang.PS("文件") + "(*.SS)|*.SS";
                        fileTargetDir = MainForm.ProjectManage.SsFileDir;
                        break;
                    case EnumWinProjectMethodType.MTD:
                        dialog.Filter = "MTD " + Lang.PS("文件") + "(*.MTD)|*.MTD";
                        fileTargetDir = MainForm.ProjectManage.MtdFileDir;
                        break;
                    case EnumWinProjectMethodType.CDF:
                        dialog.Filter = "CDF " + Lang.PS("文件") + "(*.CDF)|*.CDF";
                        fileTargetDir = MainForm.ProjectManage.CdfFileDir;
                        break;
                    case EnumWinProjectMethodType.SST:
                        dialog.Filter = "SST " + Lang.PS("文件") + "(*.SST)|*.SST";
                        fileTargetDir = MainForm.ProjectManage.SstFileDir;
                        break;
                    case EnumWinProjectMethodType.CAL:
                        dialog.Filter = "CAL " + Lang.PS("文件") + "(*.CAL)|*.CAL";
                        fileTargetDir = MainForm.ProjectManage.CalFileDir;
                        break;
                    case EnumWinProjectMethodType.WS:
                        dialog.Filter = "WS " + Lang.PS("文件") + "(*.WS)|*.WS";
                        fileTargetDir = MainForm.ProjectManage.WsFileDir;
                        break;
                }
                // Two gates: the file dialog must return OK and the user must accept the overwrite
                // warning.
                if (dialog.ShowDialog() != DialogResult.OK ||
                    MessageBox.Show(Lang.PS("导入后将覆盖同名文件,是否继续?"), Lang.PS("警告"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                string strTip = "";
                List<WinProjectMethod> files = new List<WinProjectMethod>();

                // Only names without extensions go to the project manager. For example,
                // "D:\x\run1.SS" becomes "run1".
                string[] fileNames = new string[dialog.FileNames.Length];
                for (int i = 0; i < fileNames.Length; i++)
                    fileNames[i] = Path.GetFileNameWithoutExtension(dialog.FileNames[i]);
                // Records are made in bulk for the chosen folder (null for root). The copy loop
                // below relies on the returned list matching the dialog's file order, with the
                // i-th record taking the i-th chosen file.
                files = MainForm.ProjectManage.NewProjectMethodFiles(InstruManage.Project, type, group, fileNames, "", InstruManage);

                for (int i = 0; i < files.Count; i++)
                {
                    // The storage path is the type folder plus the record's FilePath plus the type
                    // name as extension, such as IcFileDir + FilePath + ".IC".
                    string fileTarget = fileTargetDir + files[i].FilePath + "." + type;
                    File.Copy(dialog.FileNames[i], fileTarget, true);
                }
                // Resetting to a placeholder and then collapsing and expanding forces
                // tv_BeforeExpand to reload the folder so the new files appear.
                node.Nodes.Clear();
                node.Nodes.Add("");
                node.Collapse();
                node.Expand();
                winInstruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("文件导入结束")));
                MessageBox.Show(Lang.PS("文件导入结束") + strTip);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Makes a subfolder under the selected folder or root, using the localized default name
        /// with a counter suffix when needed.
        /// </summary>
        private void newFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = tabControlFile.SelectedTab.Tag as TreeView;
                if (tv.SelectedNode == null || tv.SelectedNode.Tag is WinProjectMethod)
                    return;

                WinProjectMethodGroup parent = tv.SelectedNode.Tag as WinProjectMethodGroup;
                if (parent != null && MainForm.ProjectManage.GetProjectMethodGroup(parent.Id) == null)
                    throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(parent.GroupPath)));
                string srcName = Lang.PS("新建文件夹");
                string folderPath = (parent != null ? parent.GroupPath : "") + srcName + "\\";
                int  j = 1;
                // Probes for a free name: if "N\" is taken it tries "N(1)\", then "N(2)\", and so
                // on. Under parent "A\" the first try is "A\N\".
                while (MainForm.ProjectManage.GetProjectMethodGroup(InstruManage.Project,GetProjectMethodType(tv), folderPath) != null)
                    folderPath = (parent != null ? parent.GroupPath : "") + srcName + "(" + (j++) + ")\\";

                WinProjectMethodGroup group = MainForm.ProjectManage.NewProjectMethodGroup(InstruManage.Project, GetProjectMethodType(tv), folderPath, InstruManage);
                // The new node is added directly rather than by reloading the folder, so the rest
                // of the expanded subtree keeps its state.
                tv.SelectedNode.Nodes.Add(NewTreeNode(group));

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Load Current, offered only on the SS and IC tabs for file nodes, opens the file's editor
        /// after LoadCurrent fills it.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControlFile.SelectedTab == tpSS)
                {
                    // The cast assumes a file node is selected, which tv_NodeMouseClick guarantees
                    // by showing Load only for file Tags.
                    WinProjectMethod sfile = (WinProjectMethod)tvSS.SelectedNode.Tag;
                    if (!MainForm.ProjectManage.IsExistProjectMethod(sfile))
                        throw new Exception(Lang.PS("文件[{0}]不存在", sfile.FileFullName));


                    IWinMethodForm seqForm = winInstruManage.NewSeqForm(sfile);
                    seqForm.LoadCurrent();
                    OpenMethodForm(seqForm);
                }
                else if (tabControlFile.SelectedTab == tpIC)
                {
                    WinProjectMethod cfile = (WinProjectMethod)tvIC.SelectedNode.Tag;
                    if (!MainForm.ProjectManage.IsExistProjectMethod(cfile))
                        throw new Exception(Lang.PS("文件[{0}]不存在", cfile.FileFullName));
                    IWinMethodForm ctrlsForm = winInstruManage.NewCtrlsForm(cfile);
                    ctrlsForm.LoadCurrent();
                    OpenMethodForm(ctrlsForm);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refresh reloads one folder or the root from the project through the placeholder reset
        /// followed by collapse and expand.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = tabControlFile.SelectedTab.Tag as TreeView;
                if (tv.SelectedNode == null || tv.SelectedNode.Tag is WinProjectMethod)
                    return;
                WinProjectMethodGroup parent = tv.SelectedNode.Tag as WinProjectMethodGroup;
                if (parent != null && MainForm.ProjectManage.GetProjectMethodGroup(parent.Id) == null)
                    throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(parent.GroupPath)));
                tv.SelectedNode.Nodes.Clear();
                tv.SelectedNode.Nodes.Add("");
                tv.SelectedNode.Collapse();
                tv.SelectedNode.Expand();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Selects the clicked node on every button, because all context-menu handlers act on
        /// SelectedNode instead of the node under the mouse.
        /// </summary>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            (sender as TreeView).SelectedNode = e.Node;
            // On right-click the shared menu is trimmed to fit the node. Files get View and Load,
            // while folders and roots get Clear, Paste, Import, NewFolder and Refresh. Import is
            // never offered on the CDF or WS tabs, and Clear appears only for checked nodes.
            if (e.Button == MouseButtons.Right)
            {
                viewToolStripMenuItem.Visible = e.Node.Tag is WinProjectMethod;
                clearToolStripMenuItem.Visible = !(e.Node.Tag is WinProjectMethod) && e.Node.Checked;
                parseToolStripMenuItem.Visible = !(e.Node.Tag is WinProjectMethod);
                importToolStripMenuItem.Visible = tabControlFile.SelectedTab != tpCDF && tabControlFile.SelectedTab != tpWS && !(e.Node.Tag is WinProjectMethod);
                newFolderToolStripMenuItem.Visible = !(e.Node.Tag is WinProjectMethod);
                loadToolStripMenuItem.Visible = e.Node.Tag is WinProjectMethod && (tabControlFile.SelectedTab == tpSS || tabControlFile.SelectedTab == tpIC);
                parseToolStripMenuItem.Enabled = cutTreeNodes != null && cutTreeNodes.Count > 0;
                refreshToolStripMenuItem.Visible = !(e.Node.Tag is WinProjectMethod);
            }
        }
        /// <summary>
        /// Lazy loading: when a folder or root opens, its children (placeholder or old entries) are
        /// replaced by the project's current folders and files at that level.
        /// </summary>
        private void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Leaves nodes alone that are neither a folder nor the root (Parent null), so file
            // nodes and placeholders never trigger a load.
            if (!(e.Node.Tag is WinProjectMethodGroup) && e.Node.Parent != null)
                return;
            WinProjectMethodGroup group = e.Node.Tag as WinProjectMethodGroup;
            EnumWinProjectMethodType type = GetProjectMethodType(e.Node.TreeView);

            e.Node.Nodes.Clear();
            // The root maps to a null group Id, which asks for top-level entries of the tree's
            // type.
            var folders = MainForm.ProjectManage.GetValidProjectMethodFoldersOrFiles(InstruManage.Project, type, group != null ? group.Id : null);
            foreach (var folder in folders)
            {
                e.Node.Nodes.Add(NewTreeNode(folder));
            }
        }

        /// <summary>
        /// Applies an in-place rename to the project. Any failure shows the message and sets
        /// CancelEdit, so the node keeps its old text.
        /// </summary>
        private void tv_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                string label = e.Label;
                string text = e.Node.Text;
                // Label is null when the edit is abandoned. Unchanged text, compared after
                // trimming, does nothing, and nodes without a Tag are ignored.
                if (e.Node.Tag != null && label != null && (text != label.Trim()))
                {
                    if (label.Trim() == string.Empty)
                        throw new Exception(Lang.PS("文件名不能为空"));
                    if (e.Node.Tag is WinProjectMethod)
                    {
                        var file = e.Node.Tag as WinProjectMethod;
                        if (file != null && !MainForm.ProjectManage.IsExistProjectMethod(file))
                            throw new Exception(Lang.PS("文件[{0}]不存在", file.FileFullName));
                        string fileFullName = file.FileFullName;
                        // A file with the new name in the same folder blocks the rename; file
                        // names are compared only within their own folder.
                        if (MainForm.ProjectManage.GetProjectMethod(InstruManage.Project, file.Type, file.MethodGroup!=null?file.MethodGroup.Id:null, label) != null)
                            throw new Exception(Lang.PS("文件已存在,请重新命名"));
                        file.FileName = label;
                        MainForm.ProjectManage.UpdateProjectMethod(file, winInstruManage);
                    }
                    else
                    {
                        // The new folder path is built under the parent's path (root gives "").
                        // Renaming "A\B\" to C gives "A\C\".
                        var group = e.Node.Parent.Tag as WinProjectMethodGroup;
                        var file = e.Node.Tag as WinProjectMethodGroup;
                        if (file != null && MainForm.ProjectManage.GetProjectMethodGroup(file.Id) == null)
                            throw new Exception(Lang.PS("文件夹[{0}]不存在", Path.GetDirectoryName(file.GroupPath)));
                        string folderPath = file.GroupPath;
                        if (MainForm.ProjectManage.GetProjectMethodGroup(InstruManage.Project, file.Type, (group != null ? group.GroupPath : "") + label + "\\") != null)
                            throw new Exception(Lang.PS("文件夹已存在,请重新命名"));
                        string newFolderPath = (group != null ? group.GroupPath : "") + label + "\\";
                        MainForm.ProjectManage.UpdateProjectMethodGroup(file, newFolderPath, winInstruManage);
                        file.GroupPath = newFolderPath;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                e.CancelEdit = true;
            }
        }

        private void tv_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Roots and placeholders carry no Tag and may never be renamed; only folder and file
            // nodes enter edit mode.
            if (e.Node.Tag == null)
                e.CancelEdit = true;
        }

        /// <summary>
        /// A double-click on a file node opens it just as View does; double-clicks on folders are
        /// left to the tree's own expand behaviour.
        /// </summary>
        private void tv_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                if (node.Tag == null || !(node.Tag is WinProjectMethod))
                    return;
                WinProjectMethod file = node.Tag as WinProjectMethod;
                FileView(file, node);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Forwards toolbar buttons to the matching File menu handlers, so each action has one
        /// implementation.
        /// </summary>
        private void tsbtnFile_Click(object sender, EventArgs e)
        {
            if (sender == tsbtnNewIc)
                fileNewICToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnNewSs)
                fileNewSSToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnNewSsOne)
                fileNewSSOneToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Unlike the other toolbar routers, this one calls the manager directly. The numbers
        /// passed are scope levels: 0 for the current injection, 1 for the row, 2 for the whole
        /// sequence.
        /// </summary>
        private void tsbtnSample_Click(object sender, EventArgs e)
        {
            try
            {
                log.Debug("用户点击tsbtnSample：" + sender);
                if (sender == tsbtnSampleStart)
                    winInstruManage.StartSample(true, false);
                else if (sender == tsbtnSampleStopInj)
                    winInstruManage.StopSample(0);
                else if (sender == tsbtnSampleStopRow)
                    winInstruManage.StopSample(1);
                else if (sender == tsbtnSampleStopSeq)
                    winInstruManage.StopSample(2);
                else if (sender == tsbtnSampleAbandomInj)
                    winInstruManage.AbandomSample(0);
                else if (sender == tsbtnSampleAbandomRow)
                    winInstruManage.AbandomSample(1);
                else if (sender == tsbtnSampleAbandomSeq)
                    winInstruManage.AbandomSample(2);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Forwards each operate toolbar button to its menu handler, which already wraps the call
        /// in error reporting.
        /// </summary>
        private void tsbtnOperate_Click(object sender, EventArgs e)
        {
            if (sender == tsbtnDtcrZero)
                opeDtcrZeroToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnWSiteZero)
                opeWSiteZeroToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnScan)
                opeScanToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnBaseTestStart)
                opeBaseTestStartToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnBaseTestStop)
                opeBaseTestStopToolStripMenuItem_Click(sender, e);
        }

        private void tsbtnSet_Click(object sender, EventArgs e)
        {
            if (sender == tsbtnColumns)
                setColumnsToolStripMenuItem_Click(sender, e);
            else if (sender == tsbtnSolventAlarm)
                setSolventAlarmToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Resets the dock layout to the default file, or to a built-in arrangement when that file
        /// is missing.
        /// </summary>
        private void viewDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IDockContent[] documents = dockPanel.DocumentsToArray();
            // Each panel is detached first, because the docking library loads a layout only into a
            // dock panel with no content.
            if (ctrlDC != null) ctrlDC.DockPanel = null;
            if (sampleDC != null) sampleDC.DockPanel = null;
            if (dataDC != null) dataDC.DockPanel = null;
            if (infoDC != null) infoDC.DockPanel = null;
            if (msgDC != null) msgDC.DockPanel = null;
            if (scanDC != null) scanDC.DockPanel = null;

            DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // DockPanelOrig.config is the factory layout, kept apart from the user's
            // DockPanel.config, which is saved when the window closes.
            string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanelOrig.config");
            if (File.Exists(filePath))
                dockPanel.LoadFromXml(filePath, deserializeDockContent);
            else
            {
                // Fallback sizes as fractions of the panel: the top dock gets 40% of the height
                // and the right dock 15% of the width.
                dockPanel.DockTopPortion = 0.4;
                dockPanel.DockRightPortion = 0.15;
                // Scan and data share the document area as tabs. Info docks right, controls top,
                // messages bottom and the sample list left, and any panel still null is skipped.
                if (scanDC != null) scanDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                if (dataDC != null) dataDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                if (infoDC != null) infoDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
                if (ctrlDC != null) ctrlDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockTop);
                if (msgDC != null) msgDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
                if (sampleDC != null) sampleDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
            }
        }

        private void viewSampleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each View item creates its panel on first use, so a view missing after Init, such as
            // scan, can still be opened later.
            if (sampleDC == null) sampleDC = new SampleDC(winInstruManage.WinSampleDC, this);
            sampleDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
        }

        private void viewInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (infoDC == null) infoDC = new InfoDC(winInstruManage.WinInfoDC, this);
            infoDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
        }

        private void viewMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (msgDC == null) msgDC = new MsgDC(winInstruManage.WinMsgDC, this);
            msgDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
        }

        private void viewDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataDC == null) dataDC = new DataDC(winInstruManage.WinDataDC, this);
            dataDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
        }

        private void viewScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scanDC == null) scanDC = new ScanDC(winInstruManage.WinScanDC, this);
            scanDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
        }

        private void viewCtrlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctrlDC == null) ctrlDC = new CtrlDC(winInstruManage.WinCtrlDC, this);
            ctrlDC.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockTop);
        }

        private void instruExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit throws while the instrument is in use; the message then tells the user to
                // disconnect or stop sampling first.
                Exit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Swaps the window's user after a fresh login. The new user needs the instrument-manage
        /// right and, when a project is open, must be its creator, or the project must be public,
        /// or the user must be listed in its PublicRoles.
        /// </summary>
        private void instruSwitchUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                WinUser oldUser = winInstruManage.User;
                TalteDor.Dlg.LoginDlg loginForm = new TalteDor.Dlg.LoginDlg();
                if (loginForm.ShowDialog() != DialogResult.OK)
                    return;
                if (loginForm.User.Role == null || !loginForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage))
                    throw new Exception(Lang.PS("没有权限"));
                if (winInstruManage.Project != null)
                {
                    WinProject proj = MainForm.ProjectManage.GetProject(winInstruManage.Project.Id);
                    if (proj.Creator.Id != loginForm.User.Id &&
                        !proj.IsPublic && proj.PublicRoles.Find(u => u.UserId == loginForm.User.Id) == null)
                        throw new Exception(Lang.PS("对该用户不公开"));
                }

                // Logging in as the current user again changes nothing and shows no success
                // message.
                if (oldUser.Id == loginForm.User.Id)
                    return;
                // Only after every check passes does the manager get the new user, and the title
                // then shows the new name.
                winInstruManage.SwitchUser(loginForm.User);
                UpdateText();
                MessageBox.Show(Lang.PS("用户切换成功"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void instruLockUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set before the confirmation box, so it is already true even if that box
            // returns something other than OK and the window stays open.
            UserLocked = true;
            if (MessageBox.Show(Lang.PS("锁定用户成功,将关闭仪器窗口"), Lang.PS("提示")) == DialogResult.OK)
                this.Close();
        }

        private void instruConnectCtrlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.ShowConnectCtrlsDlg();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void instruClearUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal cleanup dialog bound to this instrument's manager.
            new ClearUpDlg(winInstruManage).ShowDialog();
        }

        /// <summary>
        /// The GLP records of the devices in a dialog.
        /// </summary>
        private void gLPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The control is docked to fill a plain modal form centred on this window, sized
                // 800 by 500 and reusing this window's icon.
                TalteDor.UC.GLPUC uc = new TalteDor.UC.GLPUC { Dock = DockStyle.Fill };
                uc.Init();
                Form form = new Form { Text = "GLP", Icon = Icon, Size = new Size(800, 500), StartPosition = FormStartPosition.CenterParent };
                form.Controls.Add(uc);
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void setToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            setColumnsToolStripMenuItem.Enabled = winInstruManage.HasColumn;
            setSolventAlarmToolStripMenuItem.Enabled = winInstruManage.HasPump;
        }

        private void setTriggerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            winInstruManage.ShowTriggerDlg();
        }

        private void setSnapshotFileDirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            winInstruManage.SetSnapshotFileDir();
        }

        private void setColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            winInstruManage.ShowSetColumnsDlg();
        }

        private void setSolventAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            winInstruManage.ShowSolventAlarmDlg();
        }

        /// <summary>
        /// Refreshed on each opening: stop and abandon items need an active sampling run, and Start
        /// needs a sampler that is not running.
        /// </summary>
        private void sampleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            sampleStopInjToolStripMenuItem.Enabled = sampleStopRowToolStripMenuItem.Enabled = sampleStopSeqToolStripMenuItem.Enabled = sampleAbandomInjToolStripMenuItem.Enabled = sampleAbandomRowToolStripMenuItem.Enabled = sampleAbandomSeqToolStripMenuItem.Enabled = winInstruManage.HasSmpler && winInstruManage.IsSampling;
            sampleStartToolStripMenuItem.Enabled = winInstruManage.HasSmpler && !winInstruManage.IsSampling;
        }

        /// <summary>
        /// Same call as the toolbar start button, with the same two flags.
        /// </summary>
        private void sampleStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.StartSample(true, false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void sampleStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                log.Debug("用户点击：" + sender);
                // Maps the clicked item to a scope level: Inj gives 0, Row gives 1, and anything
                // else, including the Seq item, gives 2.
                int level = (sender == sampleStopInjToolStripMenuItem) ? 0 : (sender == sampleStopRowToolStripMenuItem) ? 1 : 2;
                winInstruManage.StopSample(level);

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void sampleAbandomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same 0/1/2 mapping as Stop, applied to abandoning instead of stopping.
                int level = (sender == sampleAbandomInjToolStripMenuItem) ? 0 : (sender == sampleAbandomRowToolStripMenuItem) ? 1 : 2;
                winInstruManage.AbandomSample(level);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Zero and scan operations are blocked during sampling. Base-test start and stop exclude
        /// each other through IsBaseTest, and both need a sampler.
        /// </summary>
        private void operateToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            opeScanToolStripMenuItem.Enabled = winInstruManage.CanDtcrScan && !winInstruManage.IsSampling;
            opeDtcrZeroToolStripMenuItem.Enabled = winInstruManage.CanDtcrZero && !winInstruManage.IsSampling;
            opeWSiteZeroToolStripMenuItem.Enabled = winInstruManage.CanWsiteZero && !winInstruManage.IsSampling;
            opeBaseTestStartToolStripMenuItem.Enabled = winInstruManage.HasSmpler && !winInstruManage.IsSampling && !winInstruManage.IsBaseTest;
            opeBaseTestStopToolStripMenuItem.Enabled = winInstruManage.HasSmpler && !winInstruManage.IsSampling && winInstruManage.IsBaseTest;
        }

        private void opeScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.ShowScanDlg();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void opeDtcrZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.DtcrZero();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void opeWSiteZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.WSiteZero();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void opeBaseTestStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.BaseTest(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void opeBaseTestStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                winInstruManage.BaseTest(false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void fileNewICToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A null file asks the manager for an empty IC editor. This window does not track
                // it in openedMethodForms because it has no file yet.
                Form gpcEditForm = winInstruManage.NewCtrlsForm(null) as Form;
                gpcEditForm.Show();
                // Toggling TopMost on and off brings the new window to the front without leaving
                // it pinned above others.
                gpcEditForm.TopMost = true; gpcEditForm.TopMost = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void fileNewSSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The second argument picks the new sequence's kind: 0 here for a full sequence, 1
                // in the single-injection handler below.
                Form seqEditForm = winInstruManage.NewSeqForm(null, 0) as Form;
                seqEditForm.Show();
                seqEditForm.TopMost = true; seqEditForm.TopMost = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void fileNewSSOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Form seqEditForm = winInstruManage.NewSeqForm(null, 1) as Form;
                seqEditForm.Show();
                seqEditForm.TopMost = true; seqEditForm.TopMost = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Polled UI sync: it shows the connection status, rebuilds the CDF tree when the data
        /// panel reports new files, and brings sampling and base-test controls in line with the
        /// manager's state.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            tsslbCom.Text = winInstruManage.ComStatus;
            // The data panel sets this flag when it has produced data files, and the flag is
            // cleared only after the CDF tree has been reset to an unexpanded root.
            if (dataDC.NeedUpdateCDFFile)
            {
                InitTvMethod(EnumWinProjectMethodType.CDF);
                dataDC.NeedUpdateCDFFile = false;
            }

            // Reassigns only when the buttons disagree with the state: Start should be enabled
            // exactly when idle (not sampling, not base-testing), and StopInj exactly when not
            // idle.
            if (winInstruManage.HasSmpler && ((!winInstruManage.IsSampling && !winInstruManage.IsBaseTest) != tsbtnSampleStart.Enabled
                    || (!winInstruManage.IsSampling && !winInstruManage.IsBaseTest) == tsbtnSampleStopInj.Enabled))
            {
                // Toolbar and menu state are set together so both stay in step between
                // DropDownOpening refreshes.
                tsbtnSampleStart.Enabled = sampleStartToolStripMenuItem.Enabled = !winInstruManage.IsSampling && !winInstruManage.IsBaseTest;
                tsbtnSampleStopInj.Enabled =
                tsbtnSampleStopRow.Enabled =
                tsbtnSampleStopSeq.Enabled =
                tsbtnSampleAbandomInj.Enabled =
                tsbtnSampleAbandomRow.Enabled =
                tsbtnSampleAbandomSeq.Enabled =
                sampleStopInjToolStripMenuItem.Enabled =
                sampleStopRowToolStripMenuItem.Enabled =
                sampleStopSeqToolStripMenuItem.Enabled =
                sampleAbandomInjToolStripMenuItem.Enabled =
                sampleAbandomRowToolStripMenuItem.Enabled =
                sampleAbandomSeqToolStripMenuItem.Enabled = winInstruManage.IsSampling && !winInstruManage.IsBaseTest;
            }
            // Runs when the Stop button's visibility differs from IsBaseTest, when Start and Stop
            // are both visible or both hidden, or when Start's enabled state equals IsSampling.
            if (winInstruManage.HasSmpler && (!(winInstruManage.IsBaseTest == tsbtnBaseTestStop.Visible && tsbtnBaseTestStop.Visible != tsbtnBaseTestStart.Visible)
                || tsbtnBaseTestStart.Enabled == winInstruManage.IsSampling))
            {
                // During a base test the Stop button shows; Start's visibility is then flipped and
                // it is enabled only while not sampling.
                opeBaseTestStartToolStripMenuItem.Enabled = tsbtnBaseTestStop.Visible = winInstruManage.IsBaseTest;

                tsbtnBaseTestStart.Visible = !tsbtnBaseTestStart.Visible;
                tsbtnBaseTestStart.Enabled = !winInstruManage.IsSampling;
            }
        }

        /// <summary>
        /// On close, open method editors are listed; the user may cancel the close or let them all
        /// close. The manager is told the window is closed and the layout is saved before the form
        /// hides.
        /// </summary>
        private void InstruForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Pruning first means editors the user has already closed or hidden do not trigger
                // the confirmation.
                UpdateOpenedMethodForm();
                if (openedMethodForms.Count > 0)
                {
                    if (MessageBox.Show(Lang.PS("该仪器窗口下方法文件将被关闭"), Lang.PS("提示"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        foreach (IWinMethodForm u in openedMethodForms)
                            (u as Form).Close();
                        openedMethodForms.Clear();
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                if (winInstruManage.IsInstruFormOpen)
                {
                    winInstruManage.FormOpen(false);
                }
                string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DockPanel.config");
                dockPanel.SaveAsXml(filePath);
                (sender as Form).Hide();
                // Closing is cancelled unless the app is restarting, so the window is kept alive
                // and only hidden.
                e.Cancel = !MainForm.Restart;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // An error during shutdown keeps the window open instead of leaving it
                // half-closed.
                e.Cancel = true;
            }
        }

        #region 面板视图相关
        /// <summary>
        /// Layout callback: maps each type name saved in the layout back to the panel instance this
        /// window already holds. It returns null, possibly a panel not yet created, for names it
        /// does not know.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(CtrlDC).ToString())
            {
                return ctrlDC;
            }
            else if (persistString == typeof(SampleDC).ToString())
            {
                return sampleDC;
            }
            else if (persistString == typeof(InfoDC).ToString())
            {
                return infoDC;
            }
            else if (persistString == typeof(MsgDC).ToString())
            {
                return msgDC;
            }
            else if (persistString == typeof(DataDC).ToString())
            {
                return dataDC;
            }
            else if (persistString == typeof(ScanDC).ToString())
            {
                return scanDC;
            }

            else return null;
        }
        #endregion

        private void CloseControls(Control control)
        {
            bool hasForm = false;
            foreach (Control c in control.Controls)
            {
                if (c is Form && c.Visible)
                {
                    hasForm = true;
                    break;
                }
            }
            if (control.Controls.Count > 0 & hasForm)
            {
                foreach (Control c in control.Controls)
                    CloseControls(c);
            }

            if (control is Form)
            {
                log.Debug(control.Name);
                (control as Form).Close();
            }
        }

        /// <summary>
        /// Title is style, instrument name, optional project and user. An LC instrument "A1" with
        /// project "P" and user "u" gives "LC A1-P(u)"; any style other than LC shows GC.
        /// </summary>
        private void UpdateText()
        {
            this.Text = ((EnumWinInstruStyle)winInstruManage.Instru.Style == EnumWinInstruStyle.LC ? "LC" : "GC")
                + " " + winInstruManage.Instru.Name + ((winInstruManage.Project == null) ? "" : ("-" + winInstruManage.Project.Name))
                + "(" + winInstruManage.User.UserName + ")";
        }

        /// <summary>
        /// Collects the highest checked nodes: a checked node is returned whole without visiting
        /// its children, while an unchecked one is searched recursively. A checked folder F and a
        /// checked file G under an unchecked folder H give [F, G].
        /// </summary>
        private List<TreeNode> GetCheckedNodes(TreeNode rnode)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            if (rnode.Checked)
                nodes.Add(rnode);
            else
                for (int i = 0; i < rnode.Nodes.Count; i++)
                {
                    nodes.AddRange(GetCheckedNodes(rnode.Nodes[i]));
                }
            return nodes;
        }

        /// <summary>
        /// Builds a tree node for a folder or file. Name holds the lookup key (folder Id or file
        /// path), Tag holds the object, and anything else returns null.
        /// </summary>
        private TreeNode NewTreeNode(object folderOrFile)
        {
            TreeNode node = new TreeNode();
            if (folderOrFile is WinProjectMethodGroup)
            {
                WinProjectMethodGroup folder = folderOrFile as WinProjectMethodGroup;
                node.Name = folder.Id;
                // Shows only the folder's last path segment, so "A\B\" shows as "B".
                node.Text = new DirectoryInfo(folder.GroupPath).Name + "";
                node.SelectedImageIndex = node.ImageIndex = 0;
                // Folders get a placeholder child so they can be expanded; tv_BeforeExpand loads
                // the real contents on first opening.
                node.Nodes.Add("");
            }
            else if (folderOrFile is WinProjectMethod)
            {
                WinProjectMethod file = folderOrFile as WinProjectMethod;
                node.Name = file.FilePath;
                node.Text = file.FileName + "";
                node.SelectedImageIndex = node.ImageIndex = 1;
                // The tooltip reads the storage file's last write time from disk, so building each
                // node costs one file-system query.
                node.ToolTipText = Lang.PS("修改时间") + ":" + new FileInfo(MainForm.ProjectManage.GetFileDirByType(file.Type) + file.FilePath + "." + file.Type).LastWriteTime + "";
            }
            else return null;
            node.ContextMenuStrip = cmsMethodNode;
            node.Tag = folderOrFile;
            return node;
        }

        private void InstruForm_Load(object sender, EventArgs e)
        {
            // Starts the manager's run once the form has loaded and its handles exist.
            winInstruManage.InitStart();
        }

        /// <summary>
        /// Editor windows opened from this form. It is created in Init and pruned of hidden or
        /// disposed forms before lookups and on close.
        /// </summary>
        private List<IWinMethodForm> openedMethodForms;
        /// <summary>
        /// Shows an editor for a method file, reusing one already open for the same FilePath and
        /// bringing it to the front instead of opening a second.
        /// </summary>
        public void OpenMethodForm(IWinMethodForm mform)
        {
            IWinMethodForm shownForm = FindAndUpdateOpenedMethodForm(mform);
            if (shownForm == null)
            {
                // Editors with no file, such as brand-new ones, are never shown or tracked here.
                if (mform == null || mform.FileMethod == null)
                    return;
                // Added only if no tracked editor has the same FilePath, so the list holds at most
                // one editor per file.
                if (openedMethodForms == null || openedMethodForms.Find(u => u.FileMethod.FilePath == mform.FileMethod.FilePath) == null)
                {
                    openedMethodForms.Add(mform);
                }
                shownForm = mform;
                (shownForm as Form).Show();
            }
            (shownForm as Form).TopMost = true;
            (shownForm as Form).TopMost = false;
        }

        /// <summary>
        /// Prunes the tracked list, then returns the editor already open for the same FilePath, or
        /// null. Errors are reported and give null.
        /// </summary>
        private IWinMethodForm FindAndUpdateOpenedMethodForm(IWinMethodForm mform)
        {
            try
            {
                if (mform == null || mform.FileMethod == null)
                    return null;
                if (openedMethodForms != null)
                {
                    UpdateOpenedMethodForm();
                    log.Debug(openedMethodForms.Count);
                    return openedMethodForms.Find(u => u.FileMethod.FilePath == mform.FileMethod.FilePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Drops tracked editors that are null, have no file, are hidden or are disposed. Removals
        /// are gathered first and applied afterwards, because removing inside the indexed loop
        /// would shift indices and skip entries.
        /// </summary>
        private void UpdateOpenedMethodForm()
        {
            List<IWinMethodForm> needRemoveForms = new List<IWinMethodForm>();
            for (int i = 0; i < openedMethodForms.Count; i++)
            {
                IWinMethodForm mform = openedMethodForms[i];
                if ((mform == null || mform.FileMethod == null || !(mform as Form).Visible) ||
                    (mform as Form).IsDisposed)
                    needRemoveForms.Add(mform);
            }
            for (int i = 0; i < needRemoveForms.Count; i++)
                openedMethodForms.Remove(needRemoveForms[i]);
        }
    }
}
