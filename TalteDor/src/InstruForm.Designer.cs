namespace TalteDor
{
    partial class InstruForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstruForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.tsInsWin = new System.Windows.Forms.ToolStrip();
            this.tsbtnNewIc = new System.Windows.Forms.ToolStripButton();
            this.tsbtnNewSsOne = new System.Windows.Forms.ToolStripButton();
            this.tsbtnNewSs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSampleStart = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleStopInj = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleStopRow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleStopSeq = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleAbandomInj = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleAbandomRow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSampleAbandomSeq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnColumns = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSolventAlarm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDtcrZero = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWSiteZero = new System.Windows.Forms.ToolStripButton();
            this.tsbtnScan = new System.Windows.Forms.ToolStripButton();
            this.tsbtnBaseTestStart = new System.Windows.Forms.ToolStripButton();
            this.tsbtnBaseTestStop = new System.Windows.Forms.ToolStripButton();
            this.msInswin = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewICToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewSSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileNewSSOneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruSwitchUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruLockUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruConnectCtrlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruClearUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMsgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleStopInjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleStopRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleStopSeqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleAbandomInjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleAbandomRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sampleAbandomSeqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTriggerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSnapshotFileDirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSolventAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opeScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opeDtcrZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opeWSiteZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opeBaseTestStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opeBaseTestStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pMenu = new BSE.Windows.Forms.Panel();
            this.xpplMenu = new BSE.Windows.Forms.XPanderPanelList();
            this.xpplFile = new BSE.Windows.Forms.XPanderPanel();
            this.tabControlFile = new System.Windows.Forms.TabControl();
            this.tpIC = new System.Windows.Forms.TabPage();
            this.tvIC = new System.Windows.Forms.TreeView();
            this.tpSS = new System.Windows.Forms.TabPage();
            this.tvSS = new System.Windows.Forms.TreeView();
            this.tpMTD = new System.Windows.Forms.TabPage();
            this.tvMTD = new System.Windows.Forms.TreeView();
            this.tpCDF = new System.Windows.Forms.TabPage();
            this.tvCDF = new System.Windows.Forms.TreeView();
            this.tpCAL = new System.Windows.Forms.TabPage();
            this.tvCAL = new System.Windows.Forms.TreeView();
            this.tpSST = new System.Windows.Forms.TabPage();
            this.tvSST = new System.Windows.Forms.TreeView();
            this.tpWS = new System.Windows.Forms.TabPage();
            this.tvWS = new System.Windows.Forms.TreeView();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslbCom = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmsMethodNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gLPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInsWin.SuspendLayout();
            this.msInswin.SuspendLayout();
            this.pMenu.SuspendLayout();
            this.xpplMenu.SuspendLayout();
            this.xpplFile.SuspendLayout();
            this.tabControlFile.SuspendLayout();
            this.tpIC.SuspendLayout();
            this.tpSS.SuspendLayout();
            this.tpMTD.SuspendLayout();
            this.tpCDF.SuspendLayout();
            this.tpCAL.SuspendLayout();
            this.tpSST.SuspendLayout();
            this.tpWS.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsMethodNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsInsWin
            // 
            this.tsInsWin.AutoSize = false;
            this.tsInsWin.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsInsWin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNewIc,
            this.tsbtnNewSsOne,
            this.tsbtnNewSs,
            this.toolStripSeparator2,
            this.tsbtnSampleStart,
            this.tsbtnSampleStopInj,
            this.tsbtnSampleStopRow,
            this.tsbtnSampleStopSeq,
            this.tsbtnSampleAbandomInj,
            this.tsbtnSampleAbandomRow,
            this.tsbtnSampleAbandomSeq,
            this.toolStripSeparator1,
            this.tsbtnColumns,
            this.tsbtnSolventAlarm,
            this.toolStripSeparator3,
            this.tsbtnDtcrZero,
            this.tsbtnWSiteZero,
            this.tsbtnScan,
            this.tsbtnBaseTestStart,
            this.tsbtnBaseTestStop});
            this.tsInsWin.Location = new System.Drawing.Point(0, 28);
            this.tsInsWin.Name = "tsInsWin";
            this.tsInsWin.Size = new System.Drawing.Size(1208, 50);
            this.tsInsWin.TabIndex = 9;
            this.tsInsWin.Text = "toolStrip1";
            // 
            // tsbtnNewIc
            // 
            this.tsbtnNewIc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNewIc.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNewIc.Image")));
            this.tsbtnNewIc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNewIc.Name = "tsbtnNewIc";
            this.tsbtnNewIc.Size = new System.Drawing.Size(24, 47);
            this.tsbtnNewIc.Text = "New IC";
            this.tsbtnNewIc.Click += new System.EventHandler(this.tsbtnFile_Click);
            // 
            // tsbtnNewSsOne
            // 
            this.tsbtnNewSsOne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNewSsOne.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNewSsOne.Image")));
            this.tsbtnNewSsOne.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNewSsOne.Name = "tsbtnNewSsOne";
            this.tsbtnNewSsOne.Size = new System.Drawing.Size(24, 47);
            this.tsbtnNewSsOne.Text = "toolStripButton1";
            this.tsbtnNewSsOne.Click += new System.EventHandler(this.tsbtnFile_Click);
            // 
            // tsbtnNewSs
            // 
            this.tsbtnNewSs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNewSs.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNewSs.Image")));
            this.tsbtnNewSs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNewSs.Name = "tsbtnNewSs";
            this.tsbtnNewSs.Size = new System.Drawing.Size(24, 47);
            this.tsbtnNewSs.Text = "New SS";
            this.tsbtnNewSs.Click += new System.EventHandler(this.tsbtnFile_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // tsbtnSampleStart
            // 
            this.tsbtnSampleStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleStart.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleStart.Image")));
            this.tsbtnSampleStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleStart.Name = "tsbtnSampleStart";
            this.tsbtnSampleStart.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleStart.Text = "SampleStart";
            this.tsbtnSampleStart.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleStopInj
            // 
            this.tsbtnSampleStopInj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleStopInj.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleStopInj.Image")));
            this.tsbtnSampleStopInj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleStopInj.Name = "tsbtnSampleStopInj";
            this.tsbtnSampleStopInj.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleStopInj.Text = "SampleStopInj";
            this.tsbtnSampleStopInj.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleStopRow
            // 
            this.tsbtnSampleStopRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleStopRow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleStopRow.Image")));
            this.tsbtnSampleStopRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleStopRow.Name = "tsbtnSampleStopRow";
            this.tsbtnSampleStopRow.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleStopRow.Text = "SampleStopRow";
            this.tsbtnSampleStopRow.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleStopSeq
            // 
            this.tsbtnSampleStopSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleStopSeq.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleStopSeq.Image")));
            this.tsbtnSampleStopSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleStopSeq.Name = "tsbtnSampleStopSeq";
            this.tsbtnSampleStopSeq.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleStopSeq.Text = "SampleStopSeq";
            this.tsbtnSampleStopSeq.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleAbandomInj
            // 
            this.tsbtnSampleAbandomInj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleAbandomInj.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleAbandomInj.Image")));
            this.tsbtnSampleAbandomInj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleAbandomInj.Name = "tsbtnSampleAbandomInj";
            this.tsbtnSampleAbandomInj.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleAbandomInj.Text = "SampleAbandomInj";
            this.tsbtnSampleAbandomInj.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleAbandomRow
            // 
            this.tsbtnSampleAbandomRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleAbandomRow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleAbandomRow.Image")));
            this.tsbtnSampleAbandomRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleAbandomRow.Name = "tsbtnSampleAbandomRow";
            this.tsbtnSampleAbandomRow.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleAbandomRow.Text = "SampleAbandomRow";
            this.tsbtnSampleAbandomRow.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // tsbtnSampleAbandomSeq
            // 
            this.tsbtnSampleAbandomSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSampleAbandomSeq.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSampleAbandomSeq.Image")));
            this.tsbtnSampleAbandomSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSampleAbandomSeq.Name = "tsbtnSampleAbandomSeq";
            this.tsbtnSampleAbandomSeq.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSampleAbandomSeq.Text = "toolStripButton1";
            this.tsbtnSampleAbandomSeq.Click += new System.EventHandler(this.tsbtnSample_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // tsbtnColumns
            // 
            this.tsbtnColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnColumns.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnColumns.Image")));
            this.tsbtnColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnColumns.Name = "tsbtnColumns";
            this.tsbtnColumns.Size = new System.Drawing.Size(24, 47);
            this.tsbtnColumns.Text = "toolStripButton1";
            this.tsbtnColumns.Click += new System.EventHandler(this.tsbtnSet_Click);
            // 
            // tsbtnSolventAlarm
            // 
            this.tsbtnSolventAlarm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSolventAlarm.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSolventAlarm.Image")));
            this.tsbtnSolventAlarm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSolventAlarm.Name = "tsbtnSolventAlarm";
            this.tsbtnSolventAlarm.Size = new System.Drawing.Size(24, 47);
            this.tsbtnSolventAlarm.Text = "SolventAlarm";
            this.tsbtnSolventAlarm.Click += new System.EventHandler(this.tsbtnSet_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // tsbtnDtcrZero
            // 
            this.tsbtnDtcrZero.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDtcrZero.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDtcrZero.Image")));
            this.tsbtnDtcrZero.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDtcrZero.Name = "tsbtnDtcrZero";
            this.tsbtnDtcrZero.Size = new System.Drawing.Size(24, 47);
            this.tsbtnDtcrZero.Text = "DtcrZero";
            this.tsbtnDtcrZero.Click += new System.EventHandler(this.tsbtnOperate_Click);
            // 
            // tsbtnWSiteZero
            // 
            this.tsbtnWSiteZero.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnWSiteZero.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnWSiteZero.Image")));
            this.tsbtnWSiteZero.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnWSiteZero.Name = "tsbtnWSiteZero";
            this.tsbtnWSiteZero.Size = new System.Drawing.Size(24, 47);
            this.tsbtnWSiteZero.Text = "WSiteZero";
            this.tsbtnWSiteZero.Click += new System.EventHandler(this.tsbtnOperate_Click);
            // 
            // tsbtnScan
            // 
            this.tsbtnScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnScan.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnScan.Image")));
            this.tsbtnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnScan.Name = "tsbtnScan";
            this.tsbtnScan.Size = new System.Drawing.Size(24, 47);
            this.tsbtnScan.Text = "Scan";
            this.tsbtnScan.Click += new System.EventHandler(this.tsbtnOperate_Click);
            // 
            // tsbtnBaseTestStart
            // 
            this.tsbtnBaseTestStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnBaseTestStart.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnBaseTestStart.Image")));
            this.tsbtnBaseTestStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBaseTestStart.Name = "tsbtnBaseTestStart";
            this.tsbtnBaseTestStart.Size = new System.Drawing.Size(24, 47);
            this.tsbtnBaseTestStart.Text = "toolStripButton1";
            this.tsbtnBaseTestStart.Click += new System.EventHandler(this.tsbtnOperate_Click);
            // 
            // tsbtnBaseTestStop
            // 
            this.tsbtnBaseTestStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnBaseTestStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnBaseTestStop.Image")));
            this.tsbtnBaseTestStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBaseTestStop.Name = "tsbtnBaseTestStop";
            this.tsbtnBaseTestStop.Size = new System.Drawing.Size(24, 47);
            this.tsbtnBaseTestStop.Text = "toolStripButton1";
            this.tsbtnBaseTestStop.Click += new System.EventHandler(this.tsbtnOperate_Click);
            // 
            // msInswin
            // 
            this.msInswin.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msInswin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.instruToolStripMenuItem,
            this.tsmiView,
            this.sampleToolStripMenuItem,
            this.setToolStripMenuItem,
            this.operateToolStripMenuItem,
            this.gLPToolStripMenuItem});
            this.msInswin.Location = new System.Drawing.Point(0, 0);
            this.msInswin.Name = "msInswin";
            this.msInswin.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.msInswin.Size = new System.Drawing.Size(1208, 28);
            this.msInswin.TabIndex = 8;
            this.msInswin.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileNewICToolStripMenuItem,
            this.fileNewSSToolStripMenuItem,
            this.fileNewSSOneToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 24);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // fileNewICToolStripMenuItem
            // 
            this.fileNewICToolStripMenuItem.Name = "fileNewICToolStripMenuItem";
            this.fileNewICToolStripMenuItem.Size = new System.Drawing.Size(165, 26);
            this.fileNewICToolStripMenuItem.Text = "New IC";
            this.fileNewICToolStripMenuItem.Click += new System.EventHandler(this.fileNewICToolStripMenuItem_Click);
            // 
            // fileNewSSToolStripMenuItem
            // 
            this.fileNewSSToolStripMenuItem.Name = "fileNewSSToolStripMenuItem";
            this.fileNewSSToolStripMenuItem.Size = new System.Drawing.Size(165, 26);
            this.fileNewSSToolStripMenuItem.Text = "New SS";
            this.fileNewSSToolStripMenuItem.Click += new System.EventHandler(this.fileNewSSToolStripMenuItem_Click);
            // 
            // fileNewSSOneToolStripMenuItem
            // 
            this.fileNewSSOneToolStripMenuItem.Name = "fileNewSSOneToolStripMenuItem";
            this.fileNewSSOneToolStripMenuItem.Size = new System.Drawing.Size(165, 26);
            this.fileNewSSOneToolStripMenuItem.Text = "NewSSOne";
            this.fileNewSSOneToolStripMenuItem.Click += new System.EventHandler(this.fileNewSSOneToolStripMenuItem_Click);
            // 
            // instruToolStripMenuItem
            // 
            this.instruToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.instruExitToolStripMenuItem,
            this.instruSwitchUserToolStripMenuItem,
            this.instruLockUserToolStripMenuItem,
            this.instruConnectCtrlsToolStripMenuItem,
            this.instruClearUpToolStripMenuItem});
            this.instruToolStripMenuItem.Name = "instruToolStripMenuItem";
            this.instruToolStripMenuItem.Size = new System.Drawing.Size(62, 24);
            this.instruToolStripMenuItem.Text = "Instru";
            // 
            // instruExitToolStripMenuItem
            // 
            this.instruExitToolStripMenuItem.Name = "instruExitToolStripMenuItem";
            this.instruExitToolStripMenuItem.Size = new System.Drawing.Size(178, 26);
            this.instruExitToolStripMenuItem.Text = "Exit";
            this.instruExitToolStripMenuItem.Click += new System.EventHandler(this.instruExitToolStripMenuItem_Click);
            // 
            // instruSwitchUserToolStripMenuItem
            // 
            this.instruSwitchUserToolStripMenuItem.Name = "instruSwitchUserToolStripMenuItem";
            this.instruSwitchUserToolStripMenuItem.Size = new System.Drawing.Size(178, 26);
            this.instruSwitchUserToolStripMenuItem.Text = "SwitchUser";
            this.instruSwitchUserToolStripMenuItem.Click += new System.EventHandler(this.instruSwitchUserToolStripMenuItem_Click);
            // 
            // instruLockUserToolStripMenuItem
            // 
            this.instruLockUserToolStripMenuItem.Name = "instruLockUserToolStripMenuItem";
            this.instruLockUserToolStripMenuItem.Size = new System.Drawing.Size(178, 26);
            this.instruLockUserToolStripMenuItem.Text = "LockUser";
            this.instruLockUserToolStripMenuItem.Click += new System.EventHandler(this.instruLockUserToolStripMenuItem_Click);
            // 
            // instruConnectCtrlsToolStripMenuItem
            // 
            this.instruConnectCtrlsToolStripMenuItem.Name = "instruConnectCtrlsToolStripMenuItem";
            this.instruConnectCtrlsToolStripMenuItem.Size = new System.Drawing.Size(178, 26);
            this.instruConnectCtrlsToolStripMenuItem.Text = "ConnectCtrls";
            this.instruConnectCtrlsToolStripMenuItem.Click += new System.EventHandler(this.instruConnectCtrlsToolStripMenuItem_Click);
            // 
            // instruClearUpToolStripMenuItem
            // 
            this.instruClearUpToolStripMenuItem.Name = "instruClearUpToolStripMenuItem";
            this.instruClearUpToolStripMenuItem.Size = new System.Drawing.Size(178, 26);
            this.instruClearUpToolStripMenuItem.Text = "ClearUp";
            this.instruClearUpToolStripMenuItem.Click += new System.EventHandler(this.instruClearUpToolStripMenuItem_Click);
            // 
            // gLPToolStripMenuItem
            // 
            this.gLPToolStripMenuItem.Name = "gLPToolStripMenuItem";
            this.gLPToolStripMenuItem.Size = new System.Drawing.Size(50, 24);
            this.gLPToolStripMenuItem.Text = "GLP";
            this.gLPToolStripMenuItem.Click += new System.EventHandler(this.gLPToolStripMenuItem_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDefaultToolStripMenuItem,
            this.viewSampleToolStripMenuItem,
            this.viewCtrlToolStripMenuItem,
            this.viewInfoToolStripMenuItem,
            this.viewMsgToolStripMenuItem,
            this.viewDataToolStripMenuItem,
            this.viewScanToolStripMenuItem});
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Size = new System.Drawing.Size(56, 24);
            this.tsmiView.Text = "View";
            // 
            // viewDefaultToolStripMenuItem
            // 
            this.viewDefaultToolStripMenuItem.Name = "viewDefaultToolStripMenuItem";
            this.viewDefaultToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewDefaultToolStripMenuItem.Text = "Default";
            this.viewDefaultToolStripMenuItem.Click += new System.EventHandler(this.viewDefaultToolStripMenuItem_Click);
            // 
            // viewSampleToolStripMenuItem
            // 
            this.viewSampleToolStripMenuItem.Name = "viewSampleToolStripMenuItem";
            this.viewSampleToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewSampleToolStripMenuItem.Text = "Sample";
            this.viewSampleToolStripMenuItem.Click += new System.EventHandler(this.viewSampleToolStripMenuItem_Click);
            // 
            // viewCtrlToolStripMenuItem
            // 
            this.viewCtrlToolStripMenuItem.Name = "viewCtrlToolStripMenuItem";
            this.viewCtrlToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewCtrlToolStripMenuItem.Text = "Ctrl";
            this.viewCtrlToolStripMenuItem.Click += new System.EventHandler(this.viewCtrlToolStripMenuItem_Click);
            // 
            // viewInfoToolStripMenuItem
            // 
            this.viewInfoToolStripMenuItem.Name = "viewInfoToolStripMenuItem";
            this.viewInfoToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewInfoToolStripMenuItem.Text = "Info";
            this.viewInfoToolStripMenuItem.Click += new System.EventHandler(this.viewInfoToolStripMenuItem_Click);
            // 
            // viewMsgToolStripMenuItem
            // 
            this.viewMsgToolStripMenuItem.Name = "viewMsgToolStripMenuItem";
            this.viewMsgToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewMsgToolStripMenuItem.Text = "Msg";
            this.viewMsgToolStripMenuItem.Click += new System.EventHandler(this.viewMsgToolStripMenuItem_Click);
            // 
            // viewDataToolStripMenuItem
            // 
            this.viewDataToolStripMenuItem.Name = "viewDataToolStripMenuItem";
            this.viewDataToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewDataToolStripMenuItem.Text = "Data";
            this.viewDataToolStripMenuItem.Click += new System.EventHandler(this.viewDataToolStripMenuItem_Click);
            // 
            // viewScanToolStripMenuItem
            // 
            this.viewScanToolStripMenuItem.Name = "viewScanToolStripMenuItem";
            this.viewScanToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.viewScanToolStripMenuItem.Text = "Scan";
            this.viewScanToolStripMenuItem.Click += new System.EventHandler(this.viewScanToolStripMenuItem_Click);
            // 
            // sampleToolStripMenuItem
            // 
            this.sampleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sampleStartToolStripMenuItem,
            this.sampleStopInjToolStripMenuItem,
            this.sampleStopRowToolStripMenuItem,
            this.sampleStopSeqToolStripMenuItem,
            this.sampleAbandomInjToolStripMenuItem,
            this.sampleAbandomRowToolStripMenuItem,
            this.sampleAbandomSeqToolStripMenuItem});
            this.sampleToolStripMenuItem.Name = "sampleToolStripMenuItem";
            this.sampleToolStripMenuItem.Size = new System.Drawing.Size(75, 24);
            this.sampleToolStripMenuItem.Text = "Sample";
            this.sampleToolStripMenuItem.DropDownOpening += new System.EventHandler(this.sampleToolStripMenuItem_DropDownOpening);
            // 
            // sampleStartToolStripMenuItem
            // 
            this.sampleStartToolStripMenuItem.Name = "sampleStartToolStripMenuItem";
            this.sampleStartToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleStartToolStripMenuItem.Text = "SampleStart";
            this.sampleStartToolStripMenuItem.Click += new System.EventHandler(this.sampleStartToolStripMenuItem_Click);
            // 
            // sampleStopInjToolStripMenuItem
            // 
            this.sampleStopInjToolStripMenuItem.Name = "sampleStopInjToolStripMenuItem";
            this.sampleStopInjToolStripMenuItem.ShowShortcutKeys = false;
            this.sampleStopInjToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleStopInjToolStripMenuItem.Text = "SampleStopInj";
            this.sampleStopInjToolStripMenuItem.Click += new System.EventHandler(this.sampleStopToolStripMenuItem_Click);
            // 
            // sampleStopRowToolStripMenuItem
            // 
            this.sampleStopRowToolStripMenuItem.Name = "sampleStopRowToolStripMenuItem";
            this.sampleStopRowToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleStopRowToolStripMenuItem.Text = "SampleStopRow";
            this.sampleStopRowToolStripMenuItem.Click += new System.EventHandler(this.sampleStopToolStripMenuItem_Click);
            // 
            // sampleStopSeqToolStripMenuItem
            // 
            this.sampleStopSeqToolStripMenuItem.Name = "sampleStopSeqToolStripMenuItem";
            this.sampleStopSeqToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleStopSeqToolStripMenuItem.Text = "SampleStopSeq";
            this.sampleStopSeqToolStripMenuItem.Click += new System.EventHandler(this.sampleStopToolStripMenuItem_Click);
            // 
            // sampleAbandomInjToolStripMenuItem
            // 
            this.sampleAbandomInjToolStripMenuItem.Name = "sampleAbandomInjToolStripMenuItem";
            this.sampleAbandomInjToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleAbandomInjToolStripMenuItem.Text = "SampleAbandomInj";
            this.sampleAbandomInjToolStripMenuItem.Click += new System.EventHandler(this.sampleAbandomToolStripMenuItem_Click);
            // 
            // sampleAbandomRowToolStripMenuItem
            // 
            this.sampleAbandomRowToolStripMenuItem.Name = "sampleAbandomRowToolStripMenuItem";
            this.sampleAbandomRowToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleAbandomRowToolStripMenuItem.Text = "SampleAbandomRow";
            this.sampleAbandomRowToolStripMenuItem.Click += new System.EventHandler(this.sampleAbandomToolStripMenuItem_Click);
            // 
            // sampleAbandomSeqToolStripMenuItem
            // 
            this.sampleAbandomSeqToolStripMenuItem.Name = "sampleAbandomSeqToolStripMenuItem";
            this.sampleAbandomSeqToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.sampleAbandomSeqToolStripMenuItem.Text = "SampleAbandomSeq";
            this.sampleAbandomSeqToolStripMenuItem.Click += new System.EventHandler(this.sampleAbandomToolStripMenuItem_Click);
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setTriggerToolStripMenuItem,
            this.setSnapshotFileDirToolStripMenuItem,
            this.setColumnsToolStripMenuItem,
            this.setSolventAlarmToolStripMenuItem});
            this.setToolStripMenuItem.Name = "setToolStripMenuItem";
            this.setToolStripMenuItem.Size = new System.Drawing.Size(45, 24);
            this.setToolStripMenuItem.Text = "Set";
            // 
            // setTriggerToolStripMenuItem
            // 
            this.setTriggerToolStripMenuItem.Name = "setTriggerToolStripMenuItem";
            this.setTriggerToolStripMenuItem.Size = new System.Drawing.Size(198, 26);
            this.setTriggerToolStripMenuItem.Text = "Trigger";
            this.setTriggerToolStripMenuItem.Click += new System.EventHandler(this.setTriggerToolStripMenuItem_Click);
            // 
            // setSnapshotFileDirToolStripMenuItem
            // 
            this.setSnapshotFileDirToolStripMenuItem.Name = "setSnapshotFileDirToolStripMenuItem";
            this.setSnapshotFileDirToolStripMenuItem.Size = new System.Drawing.Size(198, 26);
            this.setSnapshotFileDirToolStripMenuItem.Text = "SnapshotFileDir";
            this.setSnapshotFileDirToolStripMenuItem.Click += new System.EventHandler(this.setSnapshotFileDirToolStripMenuItem_Click);
            // 
            // setColumnsToolStripMenuItem
            // 
            this.setColumnsToolStripMenuItem.Name = "setColumnsToolStripMenuItem";
            this.setColumnsToolStripMenuItem.ShowShortcutKeys = false;
            this.setColumnsToolStripMenuItem.Size = new System.Drawing.Size(198, 26);
            this.setColumnsToolStripMenuItem.Text = "Columns";
            this.setColumnsToolStripMenuItem.Click += new System.EventHandler(this.setColumnsToolStripMenuItem_Click);
            // 
            // setSolventAlarmToolStripMenuItem
            // 
            this.setSolventAlarmToolStripMenuItem.Name = "setSolventAlarmToolStripMenuItem";
            this.setSolventAlarmToolStripMenuItem.Size = new System.Drawing.Size(198, 26);
            this.setSolventAlarmToolStripMenuItem.Text = "SolventAlarm";
            this.setSolventAlarmToolStripMenuItem.Click += new System.EventHandler(this.setSolventAlarmToolStripMenuItem_Click);
            // 
            // operateToolStripMenuItem
            // 
            this.operateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opeScanToolStripMenuItem,
            this.opeDtcrZeroToolStripMenuItem,
            this.opeWSiteZeroToolStripMenuItem,
            this.opeBaseTestStartToolStripMenuItem,
            this.opeBaseTestStopToolStripMenuItem});
            this.operateToolStripMenuItem.Name = "operateToolStripMenuItem";
            this.operateToolStripMenuItem.Size = new System.Drawing.Size(81, 24);
            this.operateToolStripMenuItem.Text = "Operate";
            this.operateToolStripMenuItem.DropDownOpening += new System.EventHandler(this.operateToolStripMenuItem_DropDownOpening);
            // 
            // opeScanToolStripMenuItem
            // 
            this.opeScanToolStripMenuItem.Name = "opeScanToolStripMenuItem";
            this.opeScanToolStripMenuItem.Size = new System.Drawing.Size(183, 26);
            this.opeScanToolStripMenuItem.Text = "Scan";
            this.opeScanToolStripMenuItem.Click += new System.EventHandler(this.opeScanToolStripMenuItem_Click);
            // 
            // opeDtcrZeroToolStripMenuItem
            // 
            this.opeDtcrZeroToolStripMenuItem.Name = "opeDtcrZeroToolStripMenuItem";
            this.opeDtcrZeroToolStripMenuItem.Size = new System.Drawing.Size(183, 26);
            this.opeDtcrZeroToolStripMenuItem.Text = "DtcrZero";
            this.opeDtcrZeroToolStripMenuItem.Click += new System.EventHandler(this.opeDtcrZeroToolStripMenuItem_Click);
            // 
            // opeWSiteZeroToolStripMenuItem
            // 
            this.opeWSiteZeroToolStripMenuItem.Name = "opeWSiteZeroToolStripMenuItem";
            this.opeWSiteZeroToolStripMenuItem.Size = new System.Drawing.Size(183, 26);
            this.opeWSiteZeroToolStripMenuItem.Text = "WSiteZero";
            this.opeWSiteZeroToolStripMenuItem.Click += new System.EventHandler(this.opeWSiteZeroToolStripMenuItem_Click);
            // 
            // opeBaseTestStartToolStripMenuItem
            // 
            this.opeBaseTestStartToolStripMenuItem.Name = "opeBaseTestStartToolStripMenuItem";
            this.opeBaseTestStartToolStripMenuItem.Size = new System.Drawing.Size(183, 26);
            this.opeBaseTestStartToolStripMenuItem.Text = "BaseTestStart";
            this.opeBaseTestStartToolStripMenuItem.Click += new System.EventHandler(this.opeBaseTestStartToolStripMenuItem_Click);
            // 
            // opeBaseTestStopToolStripMenuItem
            // 
            this.opeBaseTestStopToolStripMenuItem.Name = "opeBaseTestStopToolStripMenuItem";
            this.opeBaseTestStopToolStripMenuItem.Size = new System.Drawing.Size(183, 26);
            this.opeBaseTestStopToolStripMenuItem.Text = "BaseTestStop";
            this.opeBaseTestStopToolStripMenuItem.Click += new System.EventHandler(this.opeBaseTestStopToolStripMenuItem_Click);
            // 
            // pMenu
            // 
            this.pMenu.AssociatedSplitter = null;
            this.pMenu.BackColor = System.Drawing.Color.Transparent;
            this.pMenu.CaptionFont = new System.Drawing.Font("宋体", 12.5F, System.Drawing.FontStyle.Bold);
            this.pMenu.CaptionHeight = 27;
            this.pMenu.Controls.Add(this.xpplMenu);
            this.pMenu.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(65)))), ((int)(((byte)(118)))));
            this.pMenu.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.pMenu.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.pMenu.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.pMenu.CustomColors.CaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            this.pMenu.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.pMenu.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(222)))));
            this.pMenu.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(136)))));
            this.pMenu.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.pMenu.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.pMenu.CustomColors.ContentGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this.pMenu.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(218)))), ((int)(((byte)(250)))));
            this.pMenu.CustomColors.InnerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pMenu.Image = null;
            this.pMenu.Location = new System.Drawing.Point(0, 78);
            this.pMenu.Margin = new System.Windows.Forms.Padding(4);
            this.pMenu.MinimumSize = new System.Drawing.Size(27, 27);
            this.pMenu.Name = "pMenu";
            this.pMenu.ShowExpandIcon = true;
            this.pMenu.Size = new System.Drawing.Size(267, 455);
            this.pMenu.TabIndex = 11;
            this.pMenu.Text = "panel1";
            this.pMenu.ToolTipTextCloseIcon = null;
            this.pMenu.ToolTipTextExpandIconPanelCollapsed = null;
            this.pMenu.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // xpplMenu
            // 
            this.xpplMenu.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.xpplMenu.Controls.Add(this.xpplFile);
            this.xpplMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpplMenu.GradientBackground = System.Drawing.Color.Empty;
            this.xpplMenu.Location = new System.Drawing.Point(0, 28);
            this.xpplMenu.Margin = new System.Windows.Forms.Padding(4);
            this.xpplMenu.Name = "xpplMenu";
            this.xpplMenu.PanelColors = null;
            this.xpplMenu.ShowExpandIcon = true;
            this.xpplMenu.Size = new System.Drawing.Size(267, 426);
            this.xpplMenu.TabIndex = 0;
            this.xpplMenu.Text = "xPanderPanelList1";
            // 
            // xpplFile
            // 
            this.xpplFile.CaptionFont = new System.Drawing.Font("宋体", 8.75F, System.Drawing.FontStyle.Bold);
            this.xpplFile.Controls.Add(this.tabControlFile);
            this.xpplFile.CustomColors.BackColor = System.Drawing.SystemColors.Control;
            this.xpplFile.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(65)))), ((int)(((byte)(118)))));
            this.xpplFile.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(154)))));
            this.xpplFile.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(166)))), ((int)(((byte)(76)))));
            this.xpplFile.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(116)))));
            this.xpplFile.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.xpplFile.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.xpplFile.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.xpplFile.CustomColors.CaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            this.xpplFile.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.xpplFile.CustomColors.CaptionPressedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(128)))), ((int)(((byte)(62)))));
            this.xpplFile.CustomColors.CaptionPressedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(154)))));
            this.xpplFile.CustomColors.CaptionPressedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(177)))), ((int)(((byte)(109)))));
            this.xpplFile.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(222)))));
            this.xpplFile.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(136)))));
            this.xpplFile.CustomColors.CaptionSelectedGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(172)))));
            this.xpplFile.CustomColors.CaptionSelectedText = System.Drawing.SystemColors.ControlText;
            this.xpplFile.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.xpplFile.CustomColors.FlatCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.xpplFile.CustomColors.FlatCaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.xpplFile.CustomColors.InnerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xpplFile.Expand = true;
            this.xpplFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xpplFile.Image = null;
            this.xpplFile.Margin = new System.Windows.Forms.Padding(4);
            this.xpplFile.Name = "xpplFile";
            this.xpplFile.Size = new System.Drawing.Size(267, 426);
            this.xpplFile.TabIndex = 0;
            this.xpplFile.Text = "File";
            this.xpplFile.ToolTipTextCloseIcon = null;
            this.xpplFile.ToolTipTextExpandIconPanelCollapsed = null;
            this.xpplFile.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // tabControlFile
            // 
            this.tabControlFile.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFile.Controls.Add(this.tpIC);
            this.tabControlFile.Controls.Add(this.tpSS);
            this.tabControlFile.Controls.Add(this.tpMTD);
            this.tabControlFile.Controls.Add(this.tpCDF);
            this.tabControlFile.Controls.Add(this.tpCAL);
            this.tabControlFile.Controls.Add(this.tpSST);
            this.tabControlFile.Controls.Add(this.tpWS);
            this.tabControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlFile.ItemSize = new System.Drawing.Size(60, 17);
            this.tabControlFile.Location = new System.Drawing.Point(1, 25);
            this.tabControlFile.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlFile.Name = "tabControlFile";
            this.tabControlFile.SelectedIndex = 0;
            this.tabControlFile.ShowToolTips = true;
            this.tabControlFile.Size = new System.Drawing.Size(265, 401);
            this.tabControlFile.TabIndex = 0;
            // 
            // tpIC
            // 
            this.tpIC.Controls.Add(this.tvIC);
            this.tpIC.Location = new System.Drawing.Point(4, 4);
            this.tpIC.Margin = new System.Windows.Forms.Padding(4);
            this.tpIC.Name = "tpIC";
            this.tpIC.Padding = new System.Windows.Forms.Padding(4);
            this.tpIC.Size = new System.Drawing.Size(257, 376);
            this.tpIC.TabIndex = 2;
            this.tpIC.Text = "IC";
            this.tpIC.UseVisualStyleBackColor = true;
            // 
            // tvIC
            // 
            this.tvIC.CheckBoxes = true;
            this.tvIC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIC.LabelEdit = true;
            this.tvIC.Location = new System.Drawing.Point(4, 4);
            this.tvIC.Margin = new System.Windows.Forms.Padding(4);
            this.tvIC.Name = "tvIC";
            this.tvIC.ShowNodeToolTips = true;
            this.tvIC.Size = new System.Drawing.Size(249, 368);
            this.tvIC.TabIndex = 0;
            this.tvIC.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvIC.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvIC.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvIC.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvIC.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpSS
            // 
            this.tpSS.Controls.Add(this.tvSS);
            this.tpSS.Location = new System.Drawing.Point(4, 4);
            this.tpSS.Margin = new System.Windows.Forms.Padding(4);
            this.tpSS.Name = "tpSS";
            this.tpSS.Padding = new System.Windows.Forms.Padding(4);
            this.tpSS.Size = new System.Drawing.Size(257, 376);
            this.tpSS.TabIndex = 3;
            this.tpSS.Text = "SS";
            this.tpSS.UseVisualStyleBackColor = true;
            // 
            // tvSS
            // 
            this.tvSS.CheckBoxes = true;
            this.tvSS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSS.LabelEdit = true;
            this.tvSS.Location = new System.Drawing.Point(4, 4);
            this.tvSS.Margin = new System.Windows.Forms.Padding(4);
            this.tvSS.Name = "tvSS";
            this.tvSS.ShowNodeToolTips = true;
            this.tvSS.Size = new System.Drawing.Size(249, 368);
            this.tvSS.TabIndex = 1;
            this.tvSS.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvSS.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvSS.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvSS.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvSS.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpMTD
            // 
            this.tpMTD.Controls.Add(this.tvMTD);
            this.tpMTD.Location = new System.Drawing.Point(4, 4);
            this.tpMTD.Margin = new System.Windows.Forms.Padding(4);
            this.tpMTD.Name = "tpMTD";
            this.tpMTD.Padding = new System.Windows.Forms.Padding(4);
            this.tpMTD.Size = new System.Drawing.Size(257, 376);
            this.tpMTD.TabIndex = 4;
            this.tpMTD.Text = "MTD";
            this.tpMTD.UseVisualStyleBackColor = true;
            // 
            // tvMTD
            // 
            this.tvMTD.CheckBoxes = true;
            this.tvMTD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMTD.LabelEdit = true;
            this.tvMTD.Location = new System.Drawing.Point(4, 4);
            this.tvMTD.Margin = new System.Windows.Forms.Padding(4);
            this.tvMTD.Name = "tvMTD";
            this.tvMTD.ShowNodeToolTips = true;
            this.tvMTD.Size = new System.Drawing.Size(249, 368);
            this.tvMTD.TabIndex = 2;
            this.tvMTD.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvMTD.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvMTD.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvMTD.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvMTD.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpCDF
            // 
            this.tpCDF.Controls.Add(this.tvCDF);
            this.tpCDF.Location = new System.Drawing.Point(4, 4);
            this.tpCDF.Margin = new System.Windows.Forms.Padding(4);
            this.tpCDF.Name = "tpCDF";
            this.tpCDF.Padding = new System.Windows.Forms.Padding(4);
            this.tpCDF.Size = new System.Drawing.Size(257, 376);
            this.tpCDF.TabIndex = 5;
            this.tpCDF.Text = "CDF";
            this.tpCDF.UseVisualStyleBackColor = true;
            // 
            // tvCDF
            // 
            this.tvCDF.CheckBoxes = true;
            this.tvCDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCDF.LabelEdit = true;
            this.tvCDF.Location = new System.Drawing.Point(4, 4);
            this.tvCDF.Margin = new System.Windows.Forms.Padding(4);
            this.tvCDF.Name = "tvCDF";
            this.tvCDF.ShowNodeToolTips = true;
            this.tvCDF.Size = new System.Drawing.Size(249, 368);
            this.tvCDF.TabIndex = 3;
            this.tvCDF.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvCDF.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvCDF.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvCDF.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvCDF.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpCAL
            // 
            this.tpCAL.Controls.Add(this.tvCAL);
            this.tpCAL.Location = new System.Drawing.Point(4, 4);
            this.tpCAL.Margin = new System.Windows.Forms.Padding(4);
            this.tpCAL.Name = "tpCAL";
            this.tpCAL.Padding = new System.Windows.Forms.Padding(4);
            this.tpCAL.Size = new System.Drawing.Size(257, 376);
            this.tpCAL.TabIndex = 8;
            this.tpCAL.Text = "CAL";
            this.tpCAL.UseVisualStyleBackColor = true;
            // 
            // tvCAL
            // 
            this.tvCAL.CheckBoxes = true;
            this.tvCAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCAL.LabelEdit = true;
            this.tvCAL.Location = new System.Drawing.Point(4, 4);
            this.tvCAL.Margin = new System.Windows.Forms.Padding(4);
            this.tvCAL.Name = "tvCAL";
            this.tvCAL.ShowNodeToolTips = true;
            this.tvCAL.Size = new System.Drawing.Size(249, 368);
            this.tvCAL.TabIndex = 4;
            this.tvCAL.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvCAL.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvCAL.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvCAL.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvCAL.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpSST
            // 
            this.tpSST.Controls.Add(this.tvSST);
            this.tpSST.Location = new System.Drawing.Point(4, 4);
            this.tpSST.Margin = new System.Windows.Forms.Padding(4);
            this.tpSST.Name = "tpSST";
            this.tpSST.Padding = new System.Windows.Forms.Padding(4);
            this.tpSST.Size = new System.Drawing.Size(257, 376);
            this.tpSST.TabIndex = 7;
            this.tpSST.Text = "SST";
            this.tpSST.UseVisualStyleBackColor = true;
            // 
            // tvSST
            // 
            this.tvSST.CheckBoxes = true;
            this.tvSST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSST.LabelEdit = true;
            this.tvSST.Location = new System.Drawing.Point(4, 4);
            this.tvSST.Margin = new System.Windows.Forms.Padding(4);
            this.tvSST.Name = "tvSST";
            this.tvSST.ShowNodeToolTips = true;
            this.tvSST.Size = new System.Drawing.Size(249, 368);
            this.tvSST.TabIndex = 5;
            this.tvSST.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvSST.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvSST.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvSST.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvSST.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // tpWS
            // 
            this.tpWS.Controls.Add(this.tvWS);
            this.tpWS.Location = new System.Drawing.Point(4, 4);
            this.tpWS.Margin = new System.Windows.Forms.Padding(4);
            this.tpWS.Name = "tpWS";
            this.tpWS.Padding = new System.Windows.Forms.Padding(4);
            this.tpWS.Size = new System.Drawing.Size(257, 376);
            this.tpWS.TabIndex = 6;
            this.tpWS.Text = "WS";
            this.tpWS.UseVisualStyleBackColor = true;
            // 
            // tvWS
            // 
            this.tvWS.CheckBoxes = true;
            this.tvWS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvWS.LabelEdit = true;
            this.tvWS.Location = new System.Drawing.Point(4, 4);
            this.tvWS.Margin = new System.Windows.Forms.Padding(4);
            this.tvWS.Name = "tvWS";
            this.tvWS.ShowNodeToolTips = true;
            this.tvWS.Size = new System.Drawing.Size(249, 368);
            this.tvWS.TabIndex = 6;
            this.tvWS.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tvWS.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tvWS.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
            this.tvWS.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            this.tvWS.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseDoubleClick);
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanel.Location = new System.Drawing.Point(270, 78);
            this.dockPanel.Margin = new System.Windows.Forms.Padding(4);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(938, 455);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("宋体", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("宋体", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Theme = new DockPanelTheme.PlainDockTheme(dockPanelSkin1);
            this.dockPanel.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(267, 78);
            this.splitter1.Margin = new System.Windows.Forms.Padding(4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 455);
            this.splitter1.TabIndex = 14;
            this.splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslbCom});
            this.statusStrip1.Location = new System.Drawing.Point(0, 533);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1208, 25);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslbCom
            // 
            this.tsslbCom.Name = "tsslbCom";
            this.tsslbCom.Size = new System.Drawing.Size(77, 20);
            this.tsslbCom.Text = "tsslbCom";
            // 
            // cmsMethodNode
            // 
            this.cmsMethodNode.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMethodNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.parseToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.newFolderToolStripMenuItem,
            this.loadToolStripMenuItem});
            this.cmsMethodNode.Name = "cmsICFile";
            this.cmsMethodNode.Size = new System.Drawing.Size(159, 244);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // parseToolStripMenuItem
            // 
            this.parseToolStripMenuItem.Name = "parseToolStripMenuItem";
            this.parseToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.parseToolStripMenuItem.Text = "Parse";
            this.parseToolStripMenuItem.Click += new System.EventHandler(this.parseToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.importToolStripMenuItem.Text = "Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // newFolderToolStripMenuItem
            // 
            this.newFolderToolStripMenuItem.Name = "newFolderToolStripMenuItem";
            this.newFolderToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.newFolderToolStripMenuItem.Text = "NewFolder";
            this.newFolderToolStripMenuItem.Click += new System.EventHandler(this.newFolderToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.loadToolStripMenuItem.Text = "Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // InstruForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 558);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pMenu);
            this.Controls.Add(this.tsInsWin);
            this.Controls.Add(this.msInswin);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.msInswin;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "InstruForm";
            this.Text = "InstruWin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InstruForm_FormClosing);
            this.Load += new System.EventHandler(this.InstruForm_Load);
            this.tsInsWin.ResumeLayout(false);
            this.tsInsWin.PerformLayout();
            this.msInswin.ResumeLayout(false);
            this.msInswin.PerformLayout();
            this.pMenu.ResumeLayout(false);
            this.xpplMenu.ResumeLayout(false);
            this.xpplFile.ResumeLayout(false);
            this.tabControlFile.ResumeLayout(false);
            this.tpIC.ResumeLayout(false);
            this.tpSS.ResumeLayout(false);
            this.tpMTD.ResumeLayout(false);
            this.tpCDF.ResumeLayout(false);
            this.tpCAL.ResumeLayout(false);
            this.tpSST.ResumeLayout(false);
            this.tpWS.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsMethodNode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStrip tsInsWin;
        private System.Windows.Forms.MenuStrip msInswin;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        private BSE.Windows.Forms.Panel pMenu;
        private BSE.Windows.Forms.XPanderPanelList xpplMenu;
        private BSE.Windows.Forms.XPanderPanel xpplFile;
        private System.Windows.Forms.ToolStripMenuItem viewDefaultToolStripMenuItem;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbtnNewIc;
        private System.Windows.Forms.ToolStripButton tsbtnNewSs;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewSampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMsgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tsslbCom;
        private System.Windows.Forms.ContextMenuStrip cmsMethodNode;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setTriggerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newFolderToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlFile;
        private System.Windows.Forms.TabPage tpIC;
        private System.Windows.Forms.TreeView tvIC;
        private System.Windows.Forms.TabPage tpSS;
        private System.Windows.Forms.TreeView tvSS;
        private System.Windows.Forms.TabPage tpMTD;
        private System.Windows.Forms.TreeView tvMTD;
        private System.Windows.Forms.TabPage tpCDF;
        private System.Windows.Forms.TreeView tvCDF;
        private System.Windows.Forms.TabPage tpWS;
        private System.Windows.Forms.TreeView tvWS;
        private System.Windows.Forms.TabPage tpSST;
        private System.Windows.Forms.TreeView tvSST;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSnapshotFileDirToolStripMenuItem;
        private System.Windows.Forms.TabPage tpCAL;
        private System.Windows.Forms.TreeView tvCAL;
        private System.Windows.Forms.ToolStripMenuItem instruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instruExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instruSwitchUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instruLockUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewCtrlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnSampleStart;
        private System.Windows.Forms.ToolStripButton tsbtnSampleStopInj;
        private System.Windows.Forms.ToolStripButton tsbtnSampleStopRow;
        private System.Windows.Forms.ToolStripButton tsbtnSampleStopSeq;
        private System.Windows.Forms.ToolStripButton tsbtnSampleAbandomInj;
        private System.Windows.Forms.ToolStripButton tsbtnSampleAbandomRow;
        private System.Windows.Forms.ToolStripButton tsbtnSampleAbandomSeq;
        private System.Windows.Forms.ToolStripMenuItem sampleStopInjToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleStopRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleStopSeqToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleAbandomInjToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleAbandomRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sampleAbandomSeqToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opeScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opeDtcrZeroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileNewICToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileNewSSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opeWSiteZeroToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnDtcrZero;
        private System.Windows.Forms.ToolStripButton tsbtnWSiteZero;
        private System.Windows.Forms.ToolStripButton tsbtnScan;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnBaseTestStart;
        private System.Windows.Forms.ToolStripMenuItem opeBaseTestStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnBaseTestStop;
        private System.Windows.Forms.ToolStripMenuItem opeBaseTestStopToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnColumns;
        private System.Windows.Forms.ToolStripMenuItem setColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSolventAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnSolventAlarm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem instruConnectCtrlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbtnNewSsOne;
        private System.Windows.Forms.ToolStripMenuItem fileNewSSOneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gLPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instruClearUpToolStripMenuItem;
    }
}
