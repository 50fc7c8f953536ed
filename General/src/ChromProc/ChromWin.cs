/*
 * Builds the chromatogram window's layout (menus, toolbars, tabbed grids and plot panels) and
 * wires control events to the form's handlers.
 */
namespace General.ChromProc
{
    using prinolio;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using General;

    /// <summary>
    /// Chromatogram main window
    /// </summary>
    public partial class ChromWin : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Layout is suspended and grids are held in BeginInit until all properties are set, so
        /// docking and sizing are applied once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromWin));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle58 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle63 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle64 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle65 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle66 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle71 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle72 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle73 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle74 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOverlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miFiChmBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOpenCDF = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOpenDAT = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOpenWS = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiOpenTXT = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.miFiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miFiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miFiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.miExpSignalText = new System.Windows.Forms.ToolStripMenuItem();
            this.miExpFinger = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miExpGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.miExpResultPath = new System.Windows.Forms.ToolStripMenuItem();
            this.miExpToResultTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miFiPrintSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miFiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miVwTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.miVwLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.miLgChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.miLgEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.miLgJapan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.miVwVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.miVerGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.miVerTVOC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.miVwOption = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnOverlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChmBrowser = new System.Windows.Forms.ToolStripButton();
            this.btnOpenCDF = new System.Windows.Forms.ToolStripButton();
            this.btnCloseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCalcuStyle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenWS = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslbUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslbExplain = new System.Windows.Forms.ToolStripStatusLabel();
            this.spltChrom = new System.Windows.Forms.Splitter();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpChroms = new System.Windows.Forms.TabPage();
            this.cpChroms = new CdfPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tcChrom = new System.Windows.Forms.TabControl();
            this.tpMethod = new System.Windows.Forms.TabPage();
            this.btnManagerSign = new System.Windows.Forms.Button();
            this.cbCombRlt = new System.Windows.Forms.CheckBox();
            this.gbCurrent = new System.Windows.Forms.GroupBox();
            this.btnMtdDefault = new System.Windows.Forms.Button();
            this.btnMtdExport = new System.Windows.Forms.Button();
            this.btnMtdImport = new System.Windows.Forms.Button();
            this.btnMtdApply = new System.Windows.Forms.Button();
            this.btnMtdApplyOther = new System.Windows.Forms.Button();
            this.tcMethod = new System.Windows.Forms.TabControl();
            this.tpItgGlobal = new System.Windows.Forms.TabPage();
            this.btnDeleteR = new System.Windows.Forms.Button();
            this.btnAppendR = new System.Windows.Forms.Button();
            this.gvItgTimePP = new prinolio.myGridView();
            this.ctppTimeA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppTimeB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppSlope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppMinHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppMinArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppDrift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctppShoulder = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ctppNegtive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ctppLock = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ctppTail = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ctppHold = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gvItgGlobal = new prinolio.myGridView();
            this.cgblWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblSlope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblSampleAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblMinHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblMinArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblLockTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblAutoWidthT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblDrift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgblShoulder = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cgblNegtive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpItgManual = new System.Windows.Forms.TabPage();
            this.tbGrpName = new System.Windows.Forms.TextBox();
            this.lbGrpName = new System.Windows.Forms.Label();
            this.gvItgManuls = new prinolio.myGridView();
            this.cmulStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmulTime1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmulTime2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmulResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsManual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mimulDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManual1 = new System.Windows.Forms.ToolStrip();
            this.btnMuAddPosi = new System.Windows.Forms.ToolStripButton();
            this.btnMuAddNeg = new System.Windows.Forms.ToolStripButton();
            this.btnMuDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMuSplit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMuMoveV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMuSinglePeak = new System.Windows.Forms.ToolStripButton();
            this.btnMuHoldBase = new System.Windows.Forms.ToolStripButton();
            this.btnMuTgntHead = new System.Windows.Forms.ToolStripButton();
            this.btnMuTgntTail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMuForwH = new System.Windows.Forms.ToolStripButton();
            this.btnMuBackH = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMuGroup = new System.Windows.Forms.ToolStripButton();
            this.btnMuDrift = new System.Windows.Forms.ToolStripButton();
            this.btnMuNoise = new System.Windows.Forms.ToolStripButton();
            this.tpResultSets = new System.Windows.Forms.TabPage();
            this.cbUseScaleF = new System.Windows.Forms.CheckBox();
            this.gbPerformance = new System.Windows.Forms.GroupBox();
            this.tbpfmClmLength = new System.Windows.Forms.TextBox();
            this.tbpfmClmUT = new System.Windows.Forms.TextBox();
            this.lbpfmClmLength = new System.Windows.Forms.Label();
            this.lbpfmClmUT = new System.Windows.Forms.Label();
            this.lbCalibFile2 = new System.Windows.Forms.Label();
            this.gbpfmClmCalcu = new System.Windows.Forms.GroupBox();
            this.rbpfmFrom50per = new System.Windows.Forms.RadioButton();
            this.rbpfmStatistical = new System.Windows.Forms.RadioButton();
            this.btnClearCalibFile = new System.Windows.Forms.Button();
            this.gbUnidentPeak = new System.Windows.Forms.GroupBox();
            this.tbupFactor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbupFactor = new System.Windows.Forms.Label();
            this.lbupRespStyle = new System.Windows.Forms.Label();
            this.cbupRespStyle = new System.Windows.Forms.ComboBox();
            this.gbUseScaleF = new System.Windows.Forms.GroupBox();
            this.tbsfUnit = new System.Windows.Forms.TextBox();
            this.tbsfScaleF = new System.Windows.Forms.TextBox();
            this.lbsfUnit = new System.Windows.Forms.Label();
            this.lbsfScaleF = new System.Windows.Forms.Label();
            this.gbRltStyle = new System.Windows.Forms.GroupBox();
            this.rbrsCalibPeak = new System.Windows.Forms.RadioButton();
            this.rbrsIdentPeak = new System.Windows.Forms.RadioButton();
            this.rbrsDtecPeak = new System.Windows.Forms.RadioButton();
            this.cbrsHideInternal = new System.Windows.Forms.CheckBox();
            this.cbCalcu = new System.Windows.Forms.ComboBox();
            this.tbCalibFile = new System.Windows.Forms.TextBox();
            this.lbCalcu = new System.Windows.Forms.Label();
            this.lbCalibFile = new System.Windows.Forms.Label();
            this.gvIstdManu = new prinolio.myGridView();
            this.cimName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cimAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.gvResult = new prinolio.myGridView();
            this.crltCmpdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltPeakStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltRetainT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltHalfW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltAreaPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltHeightPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltS_N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltAmountPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltCustom0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltCustom1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltCustom2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crltCustom3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsColumnSet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miColumnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miDefaultClmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.lbNoiseDrift = new System.Windows.Forms.Label();
            this.tpPerformance = new System.Windows.Forms.TabPage();
            this.gvPerform = new prinolio.myGridView();
            this.cpfmCmpdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmRetainT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmHalfW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmTail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmEfficiency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmEffRelative = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmHETP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpfmResolution = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpInformation = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tpAttribute = new System.Windows.Forms.TabPage();
            this.gvCdfAttrib = new prinolio.myGridView();
            this.clmCdfAttrItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCdfAttrValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpInsConfig = new System.Windows.Forms.TabPage();
            this.pbIC = new System.Windows.Forms.PictureBox();
            this.tsGraph = new System.Windows.Forms.ToolStrip();
            this.lbTimeFrom = new System.Windows.Forms.ToolStripLabel();
            this.tbTimeFrom = new System.Windows.Forms.ToolStripTextBox();
            this.lbTimeTo = new System.Windows.Forms.ToolStripLabel();
            this.tbTimeTo = new System.Windows.Forms.ToolStripTextBox();
            this.lbSignalFrom = new System.Windows.Forms.ToolStripLabel();
            this.tbSignalFrom = new System.Windows.Forms.ToolStripTextBox();
            this.lbSignalTo = new System.Windows.Forms.ToolStripLabel();
            this.tbSignalTo = new System.Windows.Forms.ToolStripTextBox();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnChmInfo = new System.Windows.Forms.ToolStripButton();
            this.lbAuxStyle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.btnWS = new System.Windows.Forms.ToolStripButton();
            this.btnND = new System.Windows.Forms.ToolStripButton();
            this.tpSummary = new System.Windows.Forms.TabPage();
            this.gvSummary = new prinolio.myGridView();
            this.csmyChmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csmyInjAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csmySampleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csmyNoise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csmyDrift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsSummary = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mismyComColumnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mismyRltColumnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mismyDefaultClmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.mismyCmpdResult = new System.Windows.Forms.ToolStripMenuItem();
            this.mismyResultCmpd = new System.Windows.Forms.ToolStripMenuItem();
            this.tpSST = new System.Windows.Forms.TabPage();
            this.gvSstCmpd = new prinolio.myGridView();
            this.cstRlt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cstChromName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsSstCmpd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mistColumnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.mistClearRPs = new System.Windows.Forms.ToolStripMenuItem();
            this.gvSstCmpds = new prinolio.myGridView();
            this.cscUse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cscRlt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cscCmpdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cscRetainT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsSstCmpds = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mistNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mistOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mistSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mistSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.mistUpdateCmpds = new System.Windows.Forms.ToolStripMenuItem();
            this.tpSpectrum = new System.Windows.Forms.TabPage();
            this.cpSpectrum = new CdfPanel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.tcSpectrum = new System.Windows.Forms.TabControl();
            this.tsSpectrum = new System.Windows.Forms.ToolStrip();
            this.lbWaveFrom = new System.Windows.Forms.ToolStripLabel();
            this.tbWaveFrom = new System.Windows.Forms.ToolStripTextBox();
            this.lbWaveTo = new System.Windows.Forms.ToolStripLabel();
            this.tbWaveTo = new System.Windows.Forms.ToolStripTextBox();
            this.lbSglFrom = new System.Windows.Forms.ToolStripLabel();
            this.tbSglFrom = new System.Windows.Forms.ToolStripTextBox();
            this.lbSglTo = new System.Windows.Forms.ToolStripLabel();
            this.tbSglTo = new System.Windows.Forms.ToolStripTextBox();
            this.btnspecBack = new System.Windows.Forms.ToolStripButton();
            this.btnspecNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.lbspecSensor = new System.Windows.Forms.ToolStripLabel();
            this.btnCloseAllSpec = new System.Windows.Forms.ToolStripButton();
            this.fbdResultPath = new System.Windows.Forms.FolderBrowserDialog();
            this.fbChrom = new prinolio.fileBrowser();
            this.sfdResultTxt = new System.Windows.Forms.SaveFileDialog();
            this.tpSpecAttrib = new System.Windows.Forms.TabPage();
            this.gvSpecAttrib = new prinolio.myGridView();
            this.clmSpecAttrItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSpecAttrVlaue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpSpecInsConfig = new System.Windows.Forms.TabPage();
            this.miN2kDAT = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpChroms.SuspendLayout();
            this.tcChrom.SuspendLayout();
            this.tpMethod.SuspendLayout();
            this.gbCurrent.SuspendLayout();
            this.tcMethod.SuspendLayout();
            this.tpItgGlobal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvItgTimePP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItgGlobal)).BeginInit();
            this.tpItgManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvItgManuls)).BeginInit();
            this.cmsManual.SuspendLayout();
            this.tsManual1.SuspendLayout();
            this.tpResultSets.SuspendLayout();
            this.gbPerformance.SuspendLayout();
            this.gbpfmClmCalcu.SuspendLayout();
            this.gbUnidentPeak.SuspendLayout();
            this.gbUseScaleF.SuspendLayout();
            this.gbRltStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvIstdManu)).BeginInit();
            this.tpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).BeginInit();
            this.cmsColumnSet.SuspendLayout();
            this.tpPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPerform)).BeginInit();
            this.tpInformation.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tpAttribute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvCdfAttrib)).BeginInit();
            this.tpInsConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIC)).BeginInit();
            this.tsGraph.SuspendLayout();
            this.tpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
            this.cmsSummary.SuspendLayout();
            this.tpSST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSstCmpd)).BeginInit();
            this.cmsSstCmpd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSstCmpds)).BeginInit();
            this.cmsSstCmpds.SuspendLayout();
            this.tpSpectrum.SuspendLayout();
            this.tcSpectrum.SuspendLayout();
            this.tpSpecAttrib.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSpecAttrib)).BeginInit();
            this.tsSpectrum.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miView,
            this.miHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1043, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFiOverlay,
            this.toolStripSeparator2,
            this.miFiChmBrowser,
            this.miFiOpen,
            this.miFiCloseAll,
            this.toolStripSeparator14,
            this.miFiSave,
            this.miFiSaveAs,
            this.toolStripSeparator3,
            this.miFiExport,
            this.toolStripSeparator6,
            this.miFiPrintSet,
            this.toolStripSeparator4,
            this.miFiExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(39, 21);
            this.miFile.Text = "File";
            // 
            // miFiOverlay
            // 
            this.miFiOverlay.Image = ((System.Drawing.Image)(resources.GetObject("miFiOverlay.Image")));
            this.miFiOverlay.Name = "miFiOverlay";
            this.miFiOverlay.Size = new System.Drawing.Size(152, 22);
            this.miFiOverlay.Text = "Overlay";
            this.miFiOverlay.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // miFiChmBrowser
            // 
            this.miFiChmBrowser.Image = ((System.Drawing.Image)(resources.GetObject("miFiChmBrowser.Image")));
            this.miFiChmBrowser.Name = "miFiChmBrowser";
            this.miFiChmBrowser.Size = new System.Drawing.Size(152, 22);
            this.miFiChmBrowser.Text = "ChmBrowser";
            this.miFiChmBrowser.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiOpen
            // 
            this.miFiOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFiOpenCDF,
            this.miFiOpenDAT,
            this.miFiOpenWS,
            this.miFiOpenTXT});
            this.miFiOpen.Image = ((System.Drawing.Image)(resources.GetObject("miFiOpen.Image")));
            this.miFiOpen.Name = "miFiOpen";
            this.miFiOpen.Size = new System.Drawing.Size(152, 22);
            this.miFiOpen.Text = "Open";
            // 
            // miFiOpenCDF
            // 
            this.miFiOpenCDF.Name = "miFiOpenCDF";
            this.miFiOpenCDF.Size = new System.Drawing.Size(132, 22);
            this.miFiOpenCDF.Text = "OpenCDF";
            this.miFiOpenCDF.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiOpenDAT
            // 
            this.miFiOpenDAT.Name = "miFiOpenDAT";
            this.miFiOpenDAT.Size = new System.Drawing.Size(132, 22);
            this.miFiOpenDAT.Text = "OpenDAT";
            this.miFiOpenDAT.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiOpenWS
            // 
            this.miFiOpenWS.Name = "miFiOpenWS";
            this.miFiOpenWS.Size = new System.Drawing.Size(132, 22);
            this.miFiOpenWS.Text = "OpenWS";
            this.miFiOpenWS.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiOpenTXT
            // 
            this.miFiOpenTXT.Name = "miFiOpenTXT";
            this.miFiOpenTXT.Size = new System.Drawing.Size(132, 22);
            this.miFiOpenTXT.Text = "OpenTXT";
            this.miFiOpenTXT.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiCloseAll
            // 
            this.miFiCloseAll.Image = ((System.Drawing.Image)(resources.GetObject("miFiCloseAll.Image")));
            this.miFiCloseAll.Name = "miFiCloseAll";
            this.miFiCloseAll.Size = new System.Drawing.Size(152, 22);
            this.miFiCloseAll.Text = "CloseAll";
            this.miFiCloseAll.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(149, 6);
            // 
            // miFiSave
            // 
            this.miFiSave.Image = ((System.Drawing.Image)(resources.GetObject("miFiSave.Image")));
            this.miFiSave.Name = "miFiSave";
            this.miFiSave.Size = new System.Drawing.Size(152, 22);
            this.miFiSave.Text = "Save";
            this.miFiSave.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miFiSaveAs
            // 
            this.miFiSaveAs.Name = "miFiSaveAs";
            this.miFiSaveAs.Size = new System.Drawing.Size(152, 22);
            this.miFiSaveAs.Text = "SaveAs";
            this.miFiSaveAs.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // miFiExport
            // 
            this.miFiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miN2kDAT,
            this.miExpSignalText,
            this.miExpFinger,
            this.toolStripSeparator5,
            this.miExpGraph,
            this.toolStripSeparator26,
            this.miExpResultPath,
            this.miExpToResultTxt});
            this.miFiExport.Name = "miFiExport";
            this.miFiExport.Size = new System.Drawing.Size(152, 22);
            this.miFiExport.Text = "Export";
            // 
            // miExpSignalText
            // 
            this.miExpSignalText.Name = "miExpSignalText";
            this.miExpSignalText.Size = new System.Drawing.Size(152, 22);
            this.miExpSignalText.Text = "SignalText";
            this.miExpSignalText.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miExpFinger
            // 
            this.miExpFinger.Name = "miExpFinger";
            this.miExpFinger.Size = new System.Drawing.Size(152, 22);
            this.miExpFinger.Text = "Finger";
            this.miExpFinger.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // miExpGraph
            // 
            this.miExpGraph.Name = "miExpGraph";
            this.miExpGraph.Size = new System.Drawing.Size(152, 22);
            this.miExpGraph.Text = "Graph";
            this.miExpGraph.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(149, 6);
            // 
            // miExpResultPath
            // 
            this.miExpResultPath.Name = "miExpResultPath";
            this.miExpResultPath.Size = new System.Drawing.Size(152, 22);
            this.miExpResultPath.Text = "ResultPath...";
            this.miExpResultPath.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miExpToResultTxt
            // 
            this.miExpToResultTxt.Name = "miExpToResultTxt";
            this.miExpToResultTxt.Size = new System.Drawing.Size(152, 22);
            this.miExpToResultTxt.Text = "ToResultTxt";
            this.miExpToResultTxt.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            // 
            // miFiPrintSet
            // 
            this.miFiPrintSet.Name = "miFiPrintSet";
            this.miFiPrintSet.Size = new System.Drawing.Size(152, 22);
            this.miFiPrintSet.Text = "PrintSet";
            this.miFiPrintSet.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // miFiExit
            // 
            this.miFiExit.Name = "miFiExit";
            this.miFiExit.Size = new System.Drawing.Size(152, 22);
            this.miFiExit.Text = "Exit";
            this.miFiExit.Click += new System.EventHandler(this.miFile_Click);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miVwTopMost,
            this.toolStripSeparator10,
            this.miVwLanguage,
            this.toolStripSeparator17,
            this.miVwVersion,
            this.toolStripSeparator18,
            this.miVwOption});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(47, 21);
            this.miView.Text = "View";
            // 
            // miVwTopMost
            // 
            this.miVwTopMost.Name = "miVwTopMost";
            this.miVwTopMost.Size = new System.Drawing.Size(133, 22);
            this.miVwTopMost.Text = "TopMost";
            this.miVwTopMost.Click += new System.EventHandler(this.miView_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(130, 6);
            // 
            // miVwLanguage
            // 
            this.miVwLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLgChinese,
            this.miLgEnglish,
            this.miLgJapan});
            this.miVwLanguage.Name = "miVwLanguage";
            this.miVwLanguage.Size = new System.Drawing.Size(133, 22);
            this.miVwLanguage.Text = "Language";
            // 
            // miLgChinese
            // 
            this.miLgChinese.Name = "miLgChinese";
            this.miLgChinese.Size = new System.Drawing.Size(117, 22);
            this.miLgChinese.Text = "中文";
            this.miLgChinese.Click += new System.EventHandler(this.miView_Click);
            // 
            // miLgEnglish
            // 
            this.miLgEnglish.Name = "miLgEnglish";
            this.miLgEnglish.Size = new System.Drawing.Size(117, 22);
            this.miLgEnglish.Text = "English";
            this.miLgEnglish.Click += new System.EventHandler(this.miView_Click);
            // 
            // miLgJapan
            // 
            this.miLgJapan.Name = "miLgJapan";
            this.miLgJapan.Size = new System.Drawing.Size(117, 22);
            this.miLgJapan.Text = "Japan";
            this.miLgJapan.Click += new System.EventHandler(this.miView_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(130, 6);
            // 
            // miVwVersion
            // 
            this.miVwVersion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miVerGeneral,
            this.miVerTVOC});
            this.miVwVersion.Name = "miVwVersion";
            this.miVwVersion.Size = new System.Drawing.Size(133, 22);
            this.miVwVersion.Text = "Version";
            // 
            // miVerGeneral
            // 
            this.miVerGeneral.Checked = true;
            this.miVerGeneral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miVerGeneral.Name = "miVerGeneral";
            this.miVerGeneral.Size = new System.Drawing.Size(121, 22);
            this.miVerGeneral.Text = "General";
            this.miVerGeneral.Click += new System.EventHandler(this.miView_Click);
            // 
            // miVerTVOC
            // 
            this.miVerTVOC.Name = "miVerTVOC";
            this.miVerTVOC.Size = new System.Drawing.Size(121, 22);
            this.miVerTVOC.Text = "TVOC";
            this.miVerTVOC.Click += new System.EventHandler(this.miView_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(130, 6);
            // 
            // miVwOption
            // 
            this.miVwOption.Image = ((System.Drawing.Image)(resources.GetObject("miVwOption.Image")));
            this.miVwOption.Name = "miVwOption";
            this.miVwOption.Size = new System.Drawing.Size(133, 22);
            this.miVwOption.Text = "Option";
            this.miVwOption.Click += new System.EventHandler(this.miView_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHpHelp});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(47, 21);
            this.miHelp.Text = "Help";
            // 
            // miHpHelp
            // 
            this.miHpHelp.Name = "miHpHelp";
            this.miHpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miHpHelp.Size = new System.Drawing.Size(124, 22);
            this.miHpHelp.Text = "Help";
            this.miHpHelp.Click += new System.EventHandler(this.miHelp_Click);
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOverlay,
            this.toolStripSeparator1,
            this.btnChmBrowser,
            this.btnOpenCDF,
            this.btnCloseAll,
            this.toolStripSeparator11,
            this.toolStripSeparator7,
            this.btnOption,
            this.toolStripSeparator9,
            this.btnSave,
            this.btnPreview,
            this.btnPrint,
            this.toolStripSeparator15,
            this.btnCalcuStyle,
            this.toolStripSeparator24,
            this.btnOpenWS});
            this.tsMain.Location = new System.Drawing.Point(0, 25);
            this.tsMain.Name = "tsMain";
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(1043, 39);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            this.tsMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsMain_ItemClicked);
            // 
            // btnOverlay
            // 
            this.btnOverlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOverlay.Image = ((System.Drawing.Image)(resources.GetObject("btnOverlay.Image")));
            this.btnOverlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOverlay.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.btnOverlay.Name = "btnOverlay";
            this.btnOverlay.Size = new System.Drawing.Size(36, 36);
            this.btnOverlay.Text = "toolStripButton1";
            this.btnOverlay.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // btnChmBrowser
            // 
            this.btnChmBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChmBrowser.Image = ((System.Drawing.Image)(resources.GetObject("btnChmBrowser.Image")));
            this.btnChmBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChmBrowser.Name = "btnChmBrowser";
            this.btnChmBrowser.Size = new System.Drawing.Size(36, 36);
            this.btnChmBrowser.Text = "toolStripButton5";
            this.btnChmBrowser.Click += new System.EventHandler(this.miFile_Click);
            // 
            // btnOpenCDF
            // 
            this.btnOpenCDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenCDF.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenCDF.Image")));
            this.btnOpenCDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenCDF.Name = "btnOpenCDF";
            this.btnOpenCDF.Size = new System.Drawing.Size(36, 36);
            this.btnOpenCDF.Text = "toolStripButton2";
            this.btnOpenCDF.Click += new System.EventHandler(this.miFile_Click);
            // 
            // btnCloseAll
            // 
            this.btnCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCloseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseAll.Image")));
            this.btnCloseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCloseAll.Name = "btnCloseAll";
            this.btnCloseAll.Size = new System.Drawing.Size(36, 36);
            this.btnCloseAll.Text = "toolStripButton4";
            this.btnCloseAll.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // btnOption
            // 
            this.btnOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOption.Image = ((System.Drawing.Image)(resources.GetObject("btnOption.Image")));
            this.btnOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(36, 36);
            this.btnOption.Text = "toolStripButton1";
            this.btnOption.Click += new System.EventHandler(this.miView_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 39);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(36, 36);
            this.btnSave.Text = "toolStripButton3";
            this.btnSave.Click += new System.EventHandler(this.miFile_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(36, 36);
            this.btnPreview.Text = "toolStripButton2";
            this.btnPreview.Click += new System.EventHandler(this.miFile_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(36, 36);
            this.btnPrint.Text = "toolStripButton3";
            this.btnPrint.Click += new System.EventHandler(this.miFile_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 39);
            // 
            // btnCalcuStyle
            // 
            this.btnCalcuStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCalcuStyle.Image = ((System.Drawing.Image)(resources.GetObject("btnCalcuStyle.Image")));
            this.btnCalcuStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalcuStyle.Name = "btnCalcuStyle";
            this.btnCalcuStyle.Size = new System.Drawing.Size(36, 36);
            this.btnCalcuStyle.Text = "toolStripButton1";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(6, 39);
            // 
            // btnOpenWS
            // 
            this.btnOpenWS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenWS.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenWS.Image")));
            this.btnOpenWS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenWS.Name = "btnOpenWS";
            this.btnOpenWS.Size = new System.Drawing.Size(36, 36);
            this.btnOpenWS.Text = "toolStripButton1";
            this.btnOpenWS.Click += new System.EventHandler(this.miFile_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslbUser,
            this.tslbExplain});
            this.statusStrip1.Location = new System.Drawing.Point(0, 669);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1043, 25);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslbUser
            // 
            this.tslbUser.Name = "tslbUser";
            this.tslbUser.Size = new System.Drawing.Size(35, 20);
            this.tslbUser.Text = "User";
            // 
            // tslbExplain
            // 
            this.tslbExplain.AutoSize = false;
            this.tslbExplain.Name = "tslbExplain";
            this.tslbExplain.Size = new System.Drawing.Size(200, 20);
            this.tslbExplain.Text = "Explain";
            // 
            // spltChrom
            // 
            this.spltChrom.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.spltChrom.Location = new System.Drawing.Point(47, 64);
            this.spltChrom.Name = "spltChrom";
            this.spltChrom.Size = new System.Drawing.Size(3, 605);
            this.spltChrom.TabIndex = 4;
            this.spltChrom.TabStop = false;
            this.spltChrom.Visible = false;
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMain.Controls.Add(this.tpChroms);
            this.tcMain.Controls.Add(this.tpSummary);
            this.tcMain.Controls.Add(this.tpSST);
            this.tcMain.Controls.Add(this.tpSpectrum);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(50, 64);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(0, 0);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(993, 605);
            this.tcMain.TabIndex = 5;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpChroms
            // 
            this.tpChroms.Controls.Add(this.cpChroms);
            this.tpChroms.Controls.Add(this.splitter1);
            this.tpChroms.Controls.Add(this.tcChrom);
            this.tpChroms.Controls.Add(this.tsGraph);
            this.tpChroms.Location = new System.Drawing.Point(4, 26);
            this.tpChroms.Margin = new System.Windows.Forms.Padding(0);
            this.tpChroms.Name = "tpChroms";
            this.tpChroms.Size = new System.Drawing.Size(985, 575);
            this.tpChroms.TabIndex = 0;
            this.tpChroms.Text = "Chroms";
            this.tpChroms.UseVisualStyleBackColor = true;
            // 
            // cpChroms
            // 
            this.cpChroms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpChroms.Location = new System.Drawing.Point(0, 25);
            this.cpChroms.Margin = new System.Windows.Forms.Padding(0);
            this.cpChroms.Name = "cpChroms";
            this.cpChroms.Size = new System.Drawing.Size(985, 229);
            this.cpChroms.TabIndex = 10;
            this.cpChroms.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cpChroms_MouseClick);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 254);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(985, 3);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // tcChrom
            // 
            this.tcChrom.Controls.Add(this.tpMethod);
            this.tcChrom.Controls.Add(this.tpResult);
            this.tcChrom.Controls.Add(this.tpPerformance);
            this.tcChrom.Controls.Add(this.tpInformation);
            this.tcChrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcChrom.Location = new System.Drawing.Point(0, 257);
            this.tcChrom.Margin = new System.Windows.Forms.Padding(0);
            this.tcChrom.Name = "tcChrom";
            this.tcChrom.Padding = new System.Drawing.Point(0, 0);
            this.tcChrom.SelectedIndex = 0;
            this.tcChrom.Size = new System.Drawing.Size(985, 318);
            this.tcChrom.TabIndex = 8;
            this.tcChrom.Resize += new System.EventHandler(this.tcChrom_Resize);
            this.tcChrom.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpMethod
            // 
            this.tpMethod.Controls.Add(this.btnManagerSign);
            this.tpMethod.Controls.Add(this.cbCombRlt);
            this.tpMethod.Controls.Add(this.gbCurrent);
            this.tpMethod.Controls.Add(this.btnMtdApply);
            this.tpMethod.Controls.Add(this.btnMtdApplyOther);
            this.tpMethod.Controls.Add(this.tcMethod);
            this.tpMethod.Location = new System.Drawing.Point(4, 23);
            this.tpMethod.Name = "tpMethod";
            this.tpMethod.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tpMethod.Size = new System.Drawing.Size(977, 291);
            this.tpMethod.TabIndex = 0;
            this.tpMethod.Text = "Method";
            this.tpMethod.UseVisualStyleBackColor = true;
            // 
            // btnManagerSign
            // 
            this.btnManagerSign.Location = new System.Drawing.Point(708, 235);
            this.btnManagerSign.Name = "btnManagerSign";
            this.btnManagerSign.Size = new System.Drawing.Size(143, 35);
            this.btnManagerSign.TabIndex = 7;
            this.btnManagerSign.Text = "ManagerSign";
            this.btnManagerSign.UseVisualStyleBackColor = true;
            this.btnManagerSign.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // cbCombRlt
            // 
            this.cbCombRlt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbCombRlt.AutoSize = true;
            this.cbCombRlt.Location = new System.Drawing.Point(863, -845);
            this.cbCombRlt.Name = "cbCombRlt";
            this.cbCombRlt.Size = new System.Drawing.Size(71, 18);
            this.cbCombRlt.TabIndex = 6;
            this.cbCombRlt.Text = "CombRlt";
            this.cbCombRlt.UseVisualStyleBackColor = true;
            this.cbCombRlt.Click += new System.EventHandler(this.cbCombRlt_Click);
            // 
            // gbCurrent
            // 
            this.gbCurrent.Controls.Add(this.btnMtdDefault);
            this.gbCurrent.Controls.Add(this.btnMtdExport);
            this.gbCurrent.Controls.Add(this.btnMtdImport);
            this.gbCurrent.Location = new System.Drawing.Point(678, 18);
            this.gbCurrent.Name = "gbCurrent";
            this.gbCurrent.Size = new System.Drawing.Size(203, 110);
            this.gbCurrent.TabIndex = 5;
            this.gbCurrent.TabStop = false;
            this.gbCurrent.Text = "Current";
            // 
            // btnMtdDefault
            // 
            this.btnMtdDefault.Location = new System.Drawing.Point(48, 21);
            this.btnMtdDefault.Name = "btnMtdDefault";
            this.btnMtdDefault.Size = new System.Drawing.Size(105, 23);
            this.btnMtdDefault.TabIndex = 4;
            this.btnMtdDefault.Text = "Default";
            this.btnMtdDefault.UseVisualStyleBackColor = true;
            this.btnMtdDefault.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // btnMtdExport
            // 
            this.btnMtdExport.Location = new System.Drawing.Point(48, 79);
            this.btnMtdExport.Name = "btnMtdExport";
            this.btnMtdExport.Size = new System.Drawing.Size(105, 23);
            this.btnMtdExport.TabIndex = 4;
            this.btnMtdExport.Text = "Export";
            this.btnMtdExport.UseVisualStyleBackColor = true;
            this.btnMtdExport.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // btnMtdImport
            // 
            this.btnMtdImport.Location = new System.Drawing.Point(48, 50);
            this.btnMtdImport.Name = "btnMtdImport";
            this.btnMtdImport.Size = new System.Drawing.Size(105, 23);
            this.btnMtdImport.TabIndex = 4;
            this.btnMtdImport.Text = "Import";
            this.btnMtdImport.UseVisualStyleBackColor = true;
            this.btnMtdImport.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // btnMtdApply
            // 
            this.btnMtdApply.Location = new System.Drawing.Point(708, 139);
            this.btnMtdApply.Name = "btnMtdApply";
            this.btnMtdApply.Size = new System.Drawing.Size(143, 42);
            this.btnMtdApply.TabIndex = 4;
            this.btnMtdApply.Text = "Apply";
            this.btnMtdApply.UseVisualStyleBackColor = true;
            this.btnMtdApply.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // btnMtdApplyOther
            // 
            this.btnMtdApplyOther.Location = new System.Drawing.Point(708, 187);
            this.btnMtdApplyOther.Name = "btnMtdApplyOther";
            this.btnMtdApplyOther.Size = new System.Drawing.Size(143, 42);
            this.btnMtdApplyOther.TabIndex = 4;
            this.btnMtdApplyOther.Text = "Apply Other";
            this.btnMtdApplyOther.UseVisualStyleBackColor = true;
            this.btnMtdApplyOther.Click += new System.EventHandler(this.btnMethods_Click);
            // 
            // tcMethod
            // 
            this.tcMethod.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMethod.Controls.Add(this.tpItgGlobal);
            this.tcMethod.Controls.Add(this.tpItgManual);
            this.tcMethod.Controls.Add(this.tpResultSets);
            this.tcMethod.Dock = System.Windows.Forms.DockStyle.Left;
            this.tcMethod.Location = new System.Drawing.Point(0, 2);
            this.tcMethod.Margin = new System.Windows.Forms.Padding(0);
            this.tcMethod.Name = "tcMethod";
            this.tcMethod.Padding = new System.Drawing.Point(0, 0);
            this.tcMethod.SelectedIndex = 0;
            this.tcMethod.Size = new System.Drawing.Size(671, 289);
            this.tcMethod.TabIndex = 3;
            // 
            // tpItgGlobal
            // 
            this.tpItgGlobal.Controls.Add(this.btnDeleteR);
            this.tpItgGlobal.Controls.Add(this.btnAppendR);
            this.tpItgGlobal.Controls.Add(this.gvItgTimePP);
            this.tpItgGlobal.Controls.Add(this.gvItgGlobal);
            this.tpItgGlobal.Location = new System.Drawing.Point(4, 26);
            this.tpItgGlobal.Name = "tpItgGlobal";
            this.tpItgGlobal.Size = new System.Drawing.Size(663, 259);
            this.tpItgGlobal.TabIndex = 0;
            this.tpItgGlobal.Text = "Global";
            this.tpItgGlobal.UseVisualStyleBackColor = true;
            // 
            // btnDeleteR
            // 
            this.btnDeleteR.Location = new System.Drawing.Point(0, 80);
            this.btnDeleteR.Name = "btnDeleteR";
            this.btnDeleteR.Size = new System.Drawing.Size(34, 20);
            this.btnDeleteR.TabIndex = 7;
            this.btnDeleteR.Text = "-";
            this.btnDeleteR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDeleteR.UseVisualStyleBackColor = true;
            this.btnDeleteR.Click += new System.EventHandler(this.btnDeleteR_Click);
            // 
            // btnAppendR
            // 
            this.btnAppendR.Location = new System.Drawing.Point(0, 61);
            this.btnAppendR.Name = "btnAppendR";
            this.btnAppendR.Size = new System.Drawing.Size(34, 20);
            this.btnAppendR.TabIndex = 7;
            this.btnAppendR.Text = "+";
            this.btnAppendR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAppendR.UseVisualStyleBackColor = true;
            this.btnAppendR.Click += new System.EventHandler(this.btnAppendR_Click);
            // 
            // gvItgTimePP
            // 
            this.gvItgTimePP.AllowUserToAddRows = false;
            this.gvItgTimePP.AllowUserToDeleteRows = false;
            this.gvItgTimePP.AllowUserToResizeRows = false;
            this.gvItgTimePP.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvItgTimePP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgTimePP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvItgTimePP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvItgTimePP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ctppTimeA,
            this.ctppTimeB,
            this.ctppWidth,
            this.ctppSlope,
            this.ctppMinHeight,
            this.ctppMinArea,
            this.ctppDrift,
            this.ctppShoulder,
            this.ctppNegtive,
            this.ctppLock,
            this.ctppTail,
            this.ctppHold});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvItgTimePP.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvItgTimePP.DefaultCI = null;
            this.gvItgTimePP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvItgTimePP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvItgTimePP.Location = new System.Drawing.Point(0, 62);
            this.gvItgTimePP.Margin = new System.Windows.Forms.Padding(0);
            this.gvItgTimePP.Name = "gvItgTimePP";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgTimePP.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvItgTimePP.RowHeadersWidth = 30;
            this.gvItgTimePP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvItgTimePP.RowTemplate.Height = 18;
            this.gvItgTimePP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvItgTimePP.ShowCellToolTips = false;
            this.gvItgTimePP.Size = new System.Drawing.Size(663, 197);
            this.gvItgTimePP.TabIndex = 2;
            this.gvItgTimePP.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gvItgTimePP_RowsAdded);
            // 
            // ctppTimeA
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "0.00";
            this.ctppTimeA.DefaultCellStyle = dataGridViewCellStyle4;
            this.ctppTimeA.HeaderText = "TimeA";
            this.ctppTimeA.Name = "ctppTimeA";
            this.ctppTimeA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppTimeA.Width = 50;
            // 
            // ctppTimeB
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "0.00";
            this.ctppTimeB.DefaultCellStyle = dataGridViewCellStyle5;
            this.ctppTimeB.HeaderText = "TimeB";
            this.ctppTimeB.Name = "ctppTimeB";
            this.ctppTimeB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppTimeB.Width = 50;
            // 
            // ctppWidth
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.0";
            this.ctppWidth.DefaultCellStyle = dataGridViewCellStyle6;
            this.ctppWidth.HeaderText = "Width";
            this.ctppWidth.Name = "ctppWidth";
            this.ctppWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppWidth.Width = 50;
            // 
            // ctppSlope
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "0.00";
            this.ctppSlope.DefaultCellStyle = dataGridViewCellStyle7;
            this.ctppSlope.HeaderText = "Slope";
            this.ctppSlope.Name = "ctppSlope";
            this.ctppSlope.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppSlope.Width = 40;
            // 
            // ctppMinHeight
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "0.000";
            this.ctppMinHeight.DefaultCellStyle = dataGridViewCellStyle8;
            this.ctppMinHeight.HeaderText = "MinHeight";
            this.ctppMinHeight.Name = "ctppMinHeight";
            this.ctppMinHeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppMinHeight.Width = 70;
            // 
            // ctppMinArea
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "0.000";
            this.ctppMinArea.DefaultCellStyle = dataGridViewCellStyle9;
            this.ctppMinArea.HeaderText = "MinArea";
            this.ctppMinArea.Name = "ctppMinArea";
            this.ctppMinArea.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppMinArea.Width = 70;
            // 
            // ctppDrift
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Format = "0.000";
            this.ctppDrift.DefaultCellStyle = dataGridViewCellStyle10;
            this.ctppDrift.HeaderText = "Drift";
            this.ctppDrift.Name = "ctppDrift";
            this.ctppDrift.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ctppDrift.Width = 65;
            // 
            // ctppShoulder
            // 
            this.ctppShoulder.HeaderText = "Shoulder";
            this.ctppShoulder.Name = "ctppShoulder";
            this.ctppShoulder.Width = 40;
            // 
            // ctppNegtive
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Format = "0.000";
            dataGridViewCellStyle11.NullValue = false;
            this.ctppNegtive.DefaultCellStyle = dataGridViewCellStyle11;
            this.ctppNegtive.HeaderText = "Negtive";
            this.ctppNegtive.Name = "ctppNegtive";
            this.ctppNegtive.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ctppNegtive.Width = 65;
            // 
            // ctppLock
            // 
            this.ctppLock.HeaderText = "Lock";
            this.ctppLock.Name = "ctppLock";
            this.ctppLock.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ctppLock.Width = 40;
            // 
            // ctppTail
            // 
            this.ctppTail.HeaderText = "Tail";
            this.ctppTail.Name = "ctppTail";
            this.ctppTail.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ctppTail.Width = 40;
            // 
            // ctppHold
            // 
            this.ctppHold.HeaderText = "Hold";
            this.ctppHold.Name = "ctppHold";
            this.ctppHold.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ctppHold.Width = 40;
            // 
            // gvItgGlobal
            // 
            this.gvItgGlobal.AllowUserToAddRows = false;
            this.gvItgGlobal.AllowUserToDeleteRows = false;
            this.gvItgGlobal.AllowUserToResizeRows = false;
            this.gvItgGlobal.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvItgGlobal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgGlobal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.gvItgGlobal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvItgGlobal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cgblWidth,
            this.cgblSlope,
            this.cgblSampleAmount,
            this.cgblMinHeight,
            this.cgblMinArea,
            this.cgblLockTime,
            this.cgblAutoWidthT,
            this.cgblDrift,
            this.cgblShoulder,
            this.cgblNegtive});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvItgGlobal.DefaultCellStyle = dataGridViewCellStyle13;
            this.gvItgGlobal.DefaultCI = null;
            this.gvItgGlobal.Dock = System.Windows.Forms.DockStyle.Top;
            this.gvItgGlobal.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvItgGlobal.Location = new System.Drawing.Point(0, 0);
            this.gvItgGlobal.Margin = new System.Windows.Forms.Padding(0);
            this.gvItgGlobal.Name = "gvItgGlobal";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgGlobal.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.gvItgGlobal.RowHeadersVisible = false;
            this.gvItgGlobal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvItgGlobal.RowTemplate.Height = 18;
            this.gvItgGlobal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvItgGlobal.ShowCellToolTips = false;
            this.gvItgGlobal.Size = new System.Drawing.Size(663, 62);
            this.gvItgGlobal.TabIndex = 1;
            this.gvItgGlobal.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gvItgGlobal_CellValidating);
            // 
            // cgblWidth
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Format = "0.0";
            this.cgblWidth.DefaultCellStyle = dataGridViewCellStyle15;
            this.cgblWidth.HeaderText = "Width";
            this.cgblWidth.Name = "cgblWidth";
            this.cgblWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblWidth.Width = 80;
            // 
            // cgblSlope
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Format = "0.00";
            this.cgblSlope.DefaultCellStyle = dataGridViewCellStyle16;
            this.cgblSlope.HeaderText = "Slope";
            this.cgblSlope.Name = "cgblSlope";
            this.cgblSlope.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblSlope.Width = 80;
            // 
            // cgblSampleAmount
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Format = "0.0000";
            this.cgblSampleAmount.DefaultCellStyle = dataGridViewCellStyle17;
            this.cgblSampleAmount.HeaderText = "SampleAmount";
            this.cgblSampleAmount.Name = "cgblSampleAmount";
            this.cgblSampleAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblSampleAmount.Visible = false;
            this.cgblSampleAmount.Width = 85;
            // 
            // cgblMinHeight
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Format = "0.000";
            this.cgblMinHeight.DefaultCellStyle = dataGridViewCellStyle18;
            this.cgblMinHeight.HeaderText = "MinHeight";
            this.cgblMinHeight.Name = "cgblMinHeight";
            this.cgblMinHeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblMinHeight.Width = 80;
            // 
            // cgblMinArea
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Format = "0.000";
            this.cgblMinArea.DefaultCellStyle = dataGridViewCellStyle19;
            this.cgblMinArea.HeaderText = "MinArea";
            this.cgblMinArea.Name = "cgblMinArea";
            this.cgblMinArea.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblMinArea.Width = 85;
            // 
            // cgblLockTime
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.Format = "0.00";
            this.cgblLockTime.DefaultCellStyle = dataGridViewCellStyle20;
            this.cgblLockTime.HeaderText = "LockTime";
            this.cgblLockTime.Name = "cgblLockTime";
            this.cgblLockTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblLockTime.Width = 80;
            // 
            // cgblAutoWidthT
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Format = "0.000";
            this.cgblAutoWidthT.DefaultCellStyle = dataGridViewCellStyle21;
            this.cgblAutoWidthT.HeaderText = "AutoWidthT";
            this.cgblAutoWidthT.Name = "cgblAutoWidthT";
            this.cgblAutoWidthT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblAutoWidthT.Visible = false;
            this.cgblAutoWidthT.Width = 80;
            // 
            // cgblDrift
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Format = "0.000";
            this.cgblDrift.DefaultCellStyle = dataGridViewCellStyle22;
            this.cgblDrift.HeaderText = "Drift";
            this.cgblDrift.Name = "cgblDrift";
            this.cgblDrift.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgblDrift.Width = 85;
            // 
            // cgblShoulder
            // 
            this.cgblShoulder.HeaderText = "Shoulder";
            this.cgblShoulder.Name = "cgblShoulder";
            this.cgblShoulder.Width = 80;
            // 
            // cgblNegtive
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Format = "0.000";
            dataGridViewCellStyle23.NullValue = false;
            this.cgblNegtive.DefaultCellStyle = dataGridViewCellStyle23;
            this.cgblNegtive.HeaderText = "Negtive";
            this.cgblNegtive.Name = "cgblNegtive";
            this.cgblNegtive.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cgblNegtive.Width = 80;
            // 
            // tpItgManual
            // 
            this.tpItgManual.Controls.Add(this.tbGrpName);
            this.tpItgManual.Controls.Add(this.lbGrpName);
            this.tpItgManual.Controls.Add(this.gvItgManuls);
            this.tpItgManual.Controls.Add(this.tsManual1);
            this.tpItgManual.Location = new System.Drawing.Point(4, 26);
            this.tpItgManual.Name = "tpItgManual";
            this.tpItgManual.Size = new System.Drawing.Size(663, 260);
            this.tpItgManual.TabIndex = 1;
            this.tpItgManual.Text = "Manual";
            this.tpItgManual.UseVisualStyleBackColor = true;
            // 
            // tbGrpName
            // 
            this.tbGrpName.Location = new System.Drawing.Point(560, 32);
            this.tbGrpName.Name = "tbGrpName";
            this.tbGrpName.Size = new System.Drawing.Size(100, 22);
            this.tbGrpName.TabIndex = 8;
            this.tbGrpName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbGrpName_KeyDown);
            // 
            // lbGrpName
            // 
            this.lbGrpName.AutoSize = true;
            this.lbGrpName.Location = new System.Drawing.Point(497, 35);
            this.lbGrpName.Name = "lbGrpName";
            this.lbGrpName.Size = new System.Drawing.Size(57, 14);
            this.lbGrpName.TabIndex = 7;
            this.lbGrpName.Text = "GrpName";
            // 
            // gvItgManuls
            // 
            this.gvItgManuls.AllowUserToAddRows = false;
            this.gvItgManuls.AllowUserToDeleteRows = false;
            this.gvItgManuls.AllowUserToResizeRows = false;
            this.gvItgManuls.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvItgManuls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgManuls.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.gvItgManuls.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvItgManuls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cmulStyle,
            this.cmulTime1,
            this.cmulTime2,
            this.cmulResult});
            this.gvItgManuls.ContextMenuStrip = this.cmsManual;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvItgManuls.DefaultCellStyle = dataGridViewCellStyle25;
            this.gvItgManuls.DefaultCI = null;
            this.gvItgManuls.Dock = System.Windows.Forms.DockStyle.Left;
            this.gvItgManuls.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvItgManuls.Location = new System.Drawing.Point(0, 25);
            this.gvItgManuls.Margin = new System.Windows.Forms.Padding(0);
            this.gvItgManuls.Name = "gvItgManuls";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvItgManuls.RowHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.gvItgManuls.RowHeadersWidth = 30;
            this.gvItgManuls.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvItgManuls.RowTemplate.Height = 18;
            this.gvItgManuls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvItgManuls.ShowCellToolTips = false;
            this.gvItgManuls.Size = new System.Drawing.Size(497, 235);
            this.gvItgManuls.TabIndex = 3;
            this.gvItgManuls.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gvMethod_UserAddedRemovedRow);
            this.gvItgManuls.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gvMethod_UserAddedRemovedRow);
            this.gvItgManuls.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvItgManuls_CellEndEdit);
            // 
            // cmulStyle
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cmulStyle.DefaultCellStyle = dataGridViewCellStyle27;
            this.cmulStyle.HeaderText = "操作";
            this.cmulStyle.Name = "cmulStyle";
            this.cmulStyle.ReadOnly = true;
            this.cmulStyle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmulTime1
            // 
            dataGridViewCellStyle28.Format = "0.00";
            this.cmulTime1.DefaultCellStyle = dataGridViewCellStyle28;
            this.cmulTime1.HeaderText = "时间1";
            this.cmulTime1.Name = "cmulTime1";
            this.cmulTime1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cmulTime1.Width = 70;
            // 
            // cmulTime2
            // 
            dataGridViewCellStyle29.Format = "0.00";
            this.cmulTime2.DefaultCellStyle = dataGridViewCellStyle29;
            this.cmulTime2.HeaderText = "时间2";
            this.cmulTime2.Name = "cmulTime2";
            this.cmulTime2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cmulTime2.Width = 70;
            // 
            // cmulResult
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cmulResult.DefaultCellStyle = dataGridViewCellStyle30;
            this.cmulResult.HeaderText = "备注";
            this.cmulResult.Name = "cmulResult";
            this.cmulResult.ReadOnly = true;
            this.cmulResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cmulResult.Width = 200;
            // 
            // cmsManual
            // 
            this.cmsManual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mimulDelete});
            this.cmsManual.Name = "cmsManual";
            this.cmsManual.Size = new System.Drawing.Size(114, 26);
            // 
            // mimulDelete
            // 
            this.mimulDelete.Name = "mimulDelete";
            this.mimulDelete.Size = new System.Drawing.Size(113, 22);
            this.mimulDelete.Text = "Delete";
            this.mimulDelete.Click += new System.EventHandler(this.cmsManual_Click);
            // 
            // tsManual1
            // 
            this.tsManual1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsManual1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMuAddPosi,
            this.btnMuAddNeg,
            this.btnMuDel,
            this.toolStripSeparator12,
            this.btnMuSplit,
            this.toolStripSeparator13,
            this.btnMuMoveV,
            this.toolStripSeparator22,
            this.btnMuSinglePeak,
            this.btnMuHoldBase,
            this.btnMuTgntHead,
            this.btnMuTgntTail,
            this.toolStripSeparator8,
            this.btnMuForwH,
            this.btnMuBackH,
            this.toolStripSeparator23,
            this.btnMuGroup,
            this.btnMuDrift,
            this.btnMuNoise});
            this.tsManual1.Location = new System.Drawing.Point(0, 0);
            this.tsManual1.Name = "tsManual1";
            this.tsManual1.Size = new System.Drawing.Size(663, 25);
            this.tsManual1.TabIndex = 4;
            this.tsManual1.Text = "toolStrip1";
            this.tsManual1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsManual_ItemClicked);
            // 
            // btnMuAddPosi
            // 
            this.btnMuAddPosi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuAddPosi.Image = ((System.Drawing.Image)(resources.GetObject("btnMuAddPosi.Image")));
            this.btnMuAddPosi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuAddPosi.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.btnMuAddPosi.Name = "btnMuAddPosi";
            this.btnMuAddPosi.Size = new System.Drawing.Size(23, 22);
            this.btnMuAddPosi.Text = "toolStripButton1";
            // 
            // btnMuAddNeg
            // 
            this.btnMuAddNeg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuAddNeg.Image = ((System.Drawing.Image)(resources.GetObject("btnMuAddNeg.Image")));
            this.btnMuAddNeg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuAddNeg.Name = "btnMuAddNeg";
            this.btnMuAddNeg.Size = new System.Drawing.Size(23, 22);
            this.btnMuAddNeg.Text = "toolStripButton2";
            // 
            // btnMuDel
            // 
            this.btnMuDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuDel.Image = ((System.Drawing.Image)(resources.GetObject("btnMuDel.Image")));
            this.btnMuDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuDel.Name = "btnMuDel";
            this.btnMuDel.Size = new System.Drawing.Size(23, 22);
            this.btnMuDel.Text = "toolStripButton3";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMuSplit
            // 
            this.btnMuSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuSplit.Image = ((System.Drawing.Image)(resources.GetObject("btnMuSplit.Image")));
            this.btnMuSplit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuSplit.Name = "btnMuSplit";
            this.btnMuSplit.Size = new System.Drawing.Size(23, 22);
            this.btnMuSplit.Text = "toolStripButton6";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMuMoveV
            // 
            this.btnMuMoveV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuMoveV.Image = ((System.Drawing.Image)(resources.GetObject("btnMuMoveV.Image")));
            this.btnMuMoveV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuMoveV.Name = "btnMuMoveV";
            this.btnMuMoveV.Size = new System.Drawing.Size(23, 22);
            this.btnMuMoveV.Text = "toolStripButton1";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMuSinglePeak
            // 
            this.btnMuSinglePeak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuSinglePeak.Image = ((System.Drawing.Image)(resources.GetObject("btnMuSinglePeak.Image")));
            this.btnMuSinglePeak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuSinglePeak.Name = "btnMuSinglePeak";
            this.btnMuSinglePeak.Size = new System.Drawing.Size(23, 22);
            this.btnMuSinglePeak.Text = "toolStripButton4";
            // 
            // btnMuHoldBase
            // 
            this.btnMuHoldBase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuHoldBase.Image = ((System.Drawing.Image)(resources.GetObject("btnMuHoldBase.Image")));
            this.btnMuHoldBase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuHoldBase.Name = "btnMuHoldBase";
            this.btnMuHoldBase.Size = new System.Drawing.Size(23, 22);
            this.btnMuHoldBase.Text = "toolStripButton5";
            // 
            // btnMuTgntHead
            // 
            this.btnMuTgntHead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuTgntHead.Image = ((System.Drawing.Image)(resources.GetObject("btnMuTgntHead.Image")));
            this.btnMuTgntHead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuTgntHead.Name = "btnMuTgntHead";
            this.btnMuTgntHead.Size = new System.Drawing.Size(23, 22);
            this.btnMuTgntHead.Text = "toolStripButton1";
            // 
            // btnMuTgntTail
            // 
            this.btnMuTgntTail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuTgntTail.Image = ((System.Drawing.Image)(resources.GetObject("btnMuTgntTail.Image")));
            this.btnMuTgntTail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuTgntTail.Name = "btnMuTgntTail";
            this.btnMuTgntTail.Size = new System.Drawing.Size(23, 22);
            this.btnMuTgntTail.Text = "toolStripButton7";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMuForwH
            // 
            this.btnMuForwH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuForwH.Image = ((System.Drawing.Image)(resources.GetObject("btnMuForwH.Image")));
            this.btnMuForwH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuForwH.Name = "btnMuForwH";
            this.btnMuForwH.Size = new System.Drawing.Size(23, 22);
            this.btnMuForwH.Text = "toolStripButton9";
            // 
            // btnMuBackH
            // 
            this.btnMuBackH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuBackH.Image = ((System.Drawing.Image)(resources.GetObject("btnMuBackH.Image")));
            this.btnMuBackH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuBackH.Name = "btnMuBackH";
            this.btnMuBackH.Size = new System.Drawing.Size(23, 22);
            this.btnMuBackH.Text = "toolStripButton10";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMuGroup
            // 
            this.btnMuGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuGroup.Image = ((System.Drawing.Image)(resources.GetObject("btnMuGroup.Image")));
            this.btnMuGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuGroup.Name = "btnMuGroup";
            this.btnMuGroup.Size = new System.Drawing.Size(23, 22);
            this.btnMuGroup.Text = "toolStripButton1";
            // 
            // btnMuDrift
            // 
            this.btnMuDrift.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnMuDrift.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuDrift.Image = ((System.Drawing.Image)(resources.GetObject("btnMuDrift.Image")));
            this.btnMuDrift.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuDrift.Name = "btnMuDrift";
            this.btnMuDrift.Size = new System.Drawing.Size(23, 22);
            this.btnMuDrift.Text = "toolStripButton1";
            // 
            // btnMuNoise
            // 
            this.btnMuNoise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnMuNoise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMuNoise.Image = ((System.Drawing.Image)(resources.GetObject("btnMuNoise.Image")));
            this.btnMuNoise.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMuNoise.Name = "btnMuNoise";
            this.btnMuNoise.Size = new System.Drawing.Size(23, 22);
            this.btnMuNoise.Text = "toolStripButton2";
            // 
            // tpResultSets
            // 
            this.tpResultSets.AutoScroll = true;
            this.tpResultSets.Controls.Add(this.cbUseScaleF);
            this.tpResultSets.Controls.Add(this.gbPerformance);
            this.tpResultSets.Controls.Add(this.lbCalibFile2);
            this.tpResultSets.Controls.Add(this.gbpfmClmCalcu);
            this.tpResultSets.Controls.Add(this.btnClearCalibFile);
            this.tpResultSets.Controls.Add(this.gbUnidentPeak);
            this.tpResultSets.Controls.Add(this.gbUseScaleF);
            this.tpResultSets.Controls.Add(this.gbRltStyle);
            this.tpResultSets.Controls.Add(this.cbCalcu);
            this.tpResultSets.Controls.Add(this.tbCalibFile);
            this.tpResultSets.Controls.Add(this.lbCalcu);
            this.tpResultSets.Controls.Add(this.lbCalibFile);
            this.tpResultSets.Controls.Add(this.gvIstdManu);
            this.tpResultSets.Location = new System.Drawing.Point(4, 26);
            this.tpResultSets.Name = "tpResultSets";
            this.tpResultSets.Padding = new System.Windows.Forms.Padding(3);
            this.tpResultSets.Size = new System.Drawing.Size(663, 260);
            this.tpResultSets.TabIndex = 2;
            this.tpResultSets.Text = "ResultSets";
            this.tpResultSets.UseVisualStyleBackColor = true;
            // 
            // cbUseScaleF
            // 
            this.cbUseScaleF.AutoSize = true;
            this.cbUseScaleF.Location = new System.Drawing.Point(16, 238);
            this.cbUseScaleF.Name = "cbUseScaleF";
            this.cbUseScaleF.Size = new System.Drawing.Size(80, 18);
            this.cbUseScaleF.TabIndex = 15;
            this.cbUseScaleF.Text = "UseScaleF";
            this.cbUseScaleF.UseVisualStyleBackColor = true;
            this.cbUseScaleF.Click += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            this.cbUseScaleF.CheckedChanged += new System.EventHandler(this.cbUseScaleF_CheckedChanged);
            // 
            // gbPerformance
            // 
            this.gbPerformance.Controls.Add(this.tbpfmClmLength);
            this.gbPerformance.Controls.Add(this.tbpfmClmUT);
            this.gbPerformance.Controls.Add(this.lbpfmClmLength);
            this.gbPerformance.Controls.Add(this.lbpfmClmUT);
            this.gbPerformance.Location = new System.Drawing.Point(357, 3);
            this.gbPerformance.Name = "gbPerformance";
            this.gbPerformance.Size = new System.Drawing.Size(182, 76);
            this.gbPerformance.TabIndex = 34;
            this.gbPerformance.TabStop = false;
            this.gbPerformance.Text = "Performance";
            // 
            // tbpfmClmLength
            // 
            this.tbpfmClmLength.Location = new System.Drawing.Point(127, 46);
            this.tbpfmClmLength.Name = "tbpfmClmLength";
            this.tbpfmClmLength.Size = new System.Drawing.Size(47, 22);
            this.tbpfmClmLength.TabIndex = 29;
            this.tbpfmClmLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMethod_KeyDown);
            // 
            // tbpfmClmUT
            // 
            this.tbpfmClmUT.Location = new System.Drawing.Point(127, 21);
            this.tbpfmClmUT.Name = "tbpfmClmUT";
            this.tbpfmClmUT.Size = new System.Drawing.Size(47, 22);
            this.tbpfmClmUT.TabIndex = 29;
            this.tbpfmClmUT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMethod_KeyDown);
            // 
            // lbpfmClmLength
            // 
            this.lbpfmClmLength.AutoSize = true;
            this.lbpfmClmLength.Location = new System.Drawing.Point(6, 49);
            this.lbpfmClmLength.Name = "lbpfmClmLength";
            this.lbpfmClmLength.Size = new System.Drawing.Size(65, 14);
            this.lbpfmClmLength.TabIndex = 30;
            this.lbpfmClmLength.Text = "ClmLength";
            // 
            // lbpfmClmUT
            // 
            this.lbpfmClmUT.AutoSize = true;
            this.lbpfmClmUT.Location = new System.Drawing.Point(6, 24);
            this.lbpfmClmUT.Name = "lbpfmClmUT";
            this.lbpfmClmUT.Size = new System.Drawing.Size(42, 14);
            this.lbpfmClmUT.TabIndex = 28;
            this.lbpfmClmUT.Text = "ClmUT";
            // 
            // lbCalibFile2
            // 
            this.lbCalibFile2.AutoSize = true;
            this.lbCalibFile2.Location = new System.Drawing.Point(53, 28);
            this.lbCalibFile2.Name = "lbCalibFile2";
            this.lbCalibFile2.Size = new System.Drawing.Size(55, 14);
            this.lbCalibFile2.TabIndex = 27;
            this.lbCalibFile2.Text = "CalibFile2";
            this.lbCalibFile2.Visible = false;
            // 
            // gbpfmClmCalcu
            // 
            this.gbpfmClmCalcu.Controls.Add(this.rbpfmFrom50per);
            this.gbpfmClmCalcu.Controls.Add(this.rbpfmStatistical);
            this.gbpfmClmCalcu.Location = new System.Drawing.Point(357, 85);
            this.gbpfmClmCalcu.Name = "gbpfmClmCalcu";
            this.gbpfmClmCalcu.Size = new System.Drawing.Size(118, 57);
            this.gbpfmClmCalcu.TabIndex = 25;
            this.gbpfmClmCalcu.TabStop = false;
            this.gbpfmClmCalcu.Text = "ClmCalcu";
            this.gbpfmClmCalcu.Visible = false;
            // 
            // rbpfmFrom50per
            // 
            this.rbpfmFrom50per.AutoSize = true;
            this.rbpfmFrom50per.Checked = true;
            this.rbpfmFrom50per.Location = new System.Drawing.Point(10, 35);
            this.rbpfmFrom50per.Name = "rbpfmFrom50per";
            this.rbpfmFrom50per.Size = new System.Drawing.Size(84, 18);
            this.rbpfmFrom50per.TabIndex = 0;
            this.rbpfmFrom50per.TabStop = true;
            this.rbpfmFrom50per.Text = "From50per";
            this.rbpfmFrom50per.UseVisualStyleBackColor = true;
            // 
            // rbpfmStatistical
            // 
            this.rbpfmStatistical.AutoSize = true;
            this.rbpfmStatistical.Enabled = false;
            this.rbpfmStatistical.Location = new System.Drawing.Point(10, 16);
            this.rbpfmStatistical.Name = "rbpfmStatistical";
            this.rbpfmStatistical.Size = new System.Drawing.Size(76, 18);
            this.rbpfmStatistical.TabIndex = 0;
            this.rbpfmStatistical.Text = "Statistical";
            this.rbpfmStatistical.UseVisualStyleBackColor = true;
            // 
            // btnClearCalibFile
            // 
            this.btnClearCalibFile.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCalibFile.Image")));
            this.btnClearCalibFile.Location = new System.Drawing.Point(142, 2);
            this.btnClearCalibFile.Name = "btnClearCalibFile";
            this.btnClearCalibFile.Size = new System.Drawing.Size(22, 23);
            this.btnClearCalibFile.TabIndex = 19;
            this.btnClearCalibFile.UseVisualStyleBackColor = true;
            this.btnClearCalibFile.Click += new System.EventHandler(this.btnClearCalibFile_Click);
            // 
            // gbUnidentPeak
            // 
            this.gbUnidentPeak.Controls.Add(this.tbupFactor);
            this.gbUnidentPeak.Controls.Add(this.label7);
            this.gbUnidentPeak.Controls.Add(this.lbupFactor);
            this.gbUnidentPeak.Controls.Add(this.lbupRespStyle);
            this.gbUnidentPeak.Controls.Add(this.cbupRespStyle);
            this.gbUnidentPeak.Location = new System.Drawing.Point(126, 161);
            this.gbUnidentPeak.Name = "gbUnidentPeak";
            this.gbUnidentPeak.Size = new System.Drawing.Size(182, 74);
            this.gbUnidentPeak.TabIndex = 17;
            this.gbUnidentPeak.TabStop = false;
            this.gbUnidentPeak.Text = "UnidentPeak";
            // 
            // tbupFactor
            // 
            this.tbupFactor.Location = new System.Drawing.Point(66, 45);
            this.tbupFactor.Name = "tbupFactor";
            this.tbupFactor.Size = new System.Drawing.Size(41, 22);
            this.tbupFactor.TabIndex = 1;
            this.tbupFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMethod_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(109, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "[Amt/Resp]";
            // 
            // lbupFactor
            // 
            this.lbupFactor.AutoSize = true;
            this.lbupFactor.Location = new System.Drawing.Point(4, 49);
            this.lbupFactor.Name = "lbupFactor";
            this.lbupFactor.Size = new System.Drawing.Size(41, 14);
            this.lbupFactor.TabIndex = 0;
            this.lbupFactor.Text = "Factor";
            // 
            // lbupRespStyle
            // 
            this.lbupRespStyle.AutoSize = true;
            this.lbupRespStyle.Location = new System.Drawing.Point(4, 24);
            this.lbupRespStyle.Name = "lbupRespStyle";
            this.lbupRespStyle.Size = new System.Drawing.Size(60, 14);
            this.lbupRespStyle.TabIndex = 0;
            this.lbupRespStyle.Text = "RespStyle";
            // 
            // cbupRespStyle
            // 
            this.cbupRespStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbupRespStyle.FormattingEnabled = true;
            this.cbupRespStyle.Location = new System.Drawing.Point(98, 20);
            this.cbupRespStyle.Name = "cbupRespStyle";
            this.cbupRespStyle.Size = new System.Drawing.Size(78, 22);
            this.cbupRespStyle.TabIndex = 2;
            this.cbupRespStyle.SelectionChangeCommitted += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            // 
            // gbUseScaleF
            // 
            this.gbUseScaleF.Controls.Add(this.tbsfUnit);
            this.gbUseScaleF.Controls.Add(this.tbsfScaleF);
            this.gbUseScaleF.Controls.Add(this.lbsfUnit);
            this.gbUseScaleF.Controls.Add(this.lbsfScaleF);
            this.gbUseScaleF.Enabled = false;
            this.gbUseScaleF.Location = new System.Drawing.Point(8, 161);
            this.gbUseScaleF.Name = "gbUseScaleF";
            this.gbUseScaleF.Size = new System.Drawing.Size(112, 74);
            this.gbUseScaleF.TabIndex = 18;
            this.gbUseScaleF.TabStop = false;
            // 
            // tbsfUnit
            // 
            this.tbsfUnit.Location = new System.Drawing.Point(54, 45);
            this.tbsfUnit.Name = "tbsfUnit";
            this.tbsfUnit.Size = new System.Drawing.Size(50, 22);
            this.tbsfUnit.TabIndex = 1;
            this.tbsfUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMethod_KeyDown);
            // 
            // tbsfScaleF
            // 
            this.tbsfScaleF.Location = new System.Drawing.Point(54, 20);
            this.tbsfScaleF.Name = "tbsfScaleF";
            this.tbsfScaleF.Size = new System.Drawing.Size(50, 22);
            this.tbsfScaleF.TabIndex = 1;
            this.tbsfScaleF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMethod_KeyDown);
            // 
            // lbsfUnit
            // 
            this.lbsfUnit.AutoSize = true;
            this.lbsfUnit.Location = new System.Drawing.Point(4, 49);
            this.lbsfUnit.Name = "lbsfUnit";
            this.lbsfUnit.Size = new System.Drawing.Size(29, 14);
            this.lbsfUnit.TabIndex = 0;
            this.lbsfUnit.Text = "Unit";
            // 
            // lbsfScaleF
            // 
            this.lbsfScaleF.AutoSize = true;
            this.lbsfScaleF.Location = new System.Drawing.Point(4, 24);
            this.lbsfScaleF.Name = "lbsfScaleF";
            this.lbsfScaleF.Size = new System.Drawing.Size(41, 14);
            this.lbsfScaleF.TabIndex = 0;
            this.lbsfScaleF.Text = "ScaleF";
            // 
            // gbRltStyle
            // 
            this.gbRltStyle.Controls.Add(this.rbrsCalibPeak);
            this.gbRltStyle.Controls.Add(this.rbrsIdentPeak);
            this.gbRltStyle.Controls.Add(this.rbrsDtecPeak);
            this.gbRltStyle.Controls.Add(this.cbrsHideInternal);
            this.gbRltStyle.Location = new System.Drawing.Point(8, 60);
            this.gbRltStyle.Name = "gbRltStyle";
            this.gbRltStyle.Size = new System.Drawing.Size(113, 95);
            this.gbRltStyle.TabIndex = 16;
            this.gbRltStyle.TabStop = false;
            this.gbRltStyle.Text = "RltStyle";
            // 
            // rbrsCalibPeak
            // 
            this.rbrsCalibPeak.AutoSize = true;
            this.rbrsCalibPeak.Location = new System.Drawing.Point(8, 73);
            this.rbrsCalibPeak.Name = "rbrsCalibPeak";
            this.rbrsCalibPeak.Size = new System.Drawing.Size(75, 18);
            this.rbrsCalibPeak.TabIndex = 4;
            this.rbrsCalibPeak.TabStop = true;
            this.rbrsCalibPeak.Text = "CalibPeak";
            this.rbrsCalibPeak.UseVisualStyleBackColor = true;
            this.rbrsCalibPeak.Click += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            // 
            // rbrsIdentPeak
            // 
            this.rbrsIdentPeak.AutoSize = true;
            this.rbrsIdentPeak.Location = new System.Drawing.Point(8, 54);
            this.rbrsIdentPeak.Name = "rbrsIdentPeak";
            this.rbrsIdentPeak.Size = new System.Drawing.Size(81, 18);
            this.rbrsIdentPeak.TabIndex = 4;
            this.rbrsIdentPeak.TabStop = true;
            this.rbrsIdentPeak.Text = "IdentPeak";
            this.rbrsIdentPeak.UseVisualStyleBackColor = true;
            this.rbrsIdentPeak.Click += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            // 
            // rbrsDtecPeak
            // 
            this.rbrsDtecPeak.AutoSize = true;
            this.rbrsDtecPeak.Location = new System.Drawing.Point(8, 35);
            this.rbrsDtecPeak.Name = "rbrsDtecPeak";
            this.rbrsDtecPeak.Size = new System.Drawing.Size(77, 18);
            this.rbrsDtecPeak.TabIndex = 4;
            this.rbrsDtecPeak.TabStop = true;
            this.rbrsDtecPeak.Text = "DtecPeak";
            this.rbrsDtecPeak.UseVisualStyleBackColor = true;
            this.rbrsDtecPeak.Click += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            // 
            // cbrsHideInternal
            // 
            this.cbrsHideInternal.AutoSize = true;
            this.cbrsHideInternal.Location = new System.Drawing.Point(8, 16);
            this.cbrsHideInternal.Name = "cbrsHideInternal";
            this.cbrsHideInternal.Size = new System.Drawing.Size(92, 18);
            this.cbrsHideInternal.TabIndex = 3;
            this.cbrsHideInternal.Text = "HideInternal";
            this.cbrsHideInternal.UseVisualStyleBackColor = true;
            this.cbrsHideInternal.Click += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            // 
            // cbCalcu
            // 
            this.cbCalcu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCalcu.FormattingEnabled = true;
            this.cbCalcu.Location = new System.Drawing.Point(67, 28);
            this.cbCalcu.Name = "cbCalcu";
            this.cbCalcu.Size = new System.Drawing.Size(97, 22);
            this.cbCalcu.TabIndex = 14;
            this.cbCalcu.SelectionChangeCommitted += new System.EventHandler(this.cbCalcu_SelectionChangeCommitted);
            this.cbCalcu.SelectedIndexChanged += new System.EventHandler(this.cbCalcu_SelectedIndexChanged);
            // 
            // tbCalibFile
            // 
            this.tbCalibFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tbCalibFile.Location = new System.Drawing.Point(67, 3);
            this.tbCalibFile.Name = "tbCalibFile";
            this.tbCalibFile.ReadOnly = true;
            this.tbCalibFile.Size = new System.Drawing.Size(72, 22);
            this.tbCalibFile.TabIndex = 13;
            this.tbCalibFile.MouseLeave += new System.EventHandler(this.tbCalibFile_MouseLeave);
            this.tbCalibFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbCalibFile_MouseMove);
            this.tbCalibFile.Click += new System.EventHandler(this.tbCalibFile_Click);
            // 
            // lbCalcu
            // 
            this.lbCalcu.AutoSize = true;
            this.lbCalcu.Location = new System.Drawing.Point(5, 33);
            this.lbCalcu.Name = "lbCalcu";
            this.lbCalcu.Size = new System.Drawing.Size(35, 14);
            this.lbCalcu.TabIndex = 9;
            this.lbCalcu.Text = "Calcu";
            // 
            // lbCalibFile
            // 
            this.lbCalibFile.AutoSize = true;
            this.lbCalibFile.Location = new System.Drawing.Point(5, 7);
            this.lbCalibFile.Name = "lbCalibFile";
            this.lbCalibFile.Size = new System.Drawing.Size(48, 14);
            this.lbCalibFile.TabIndex = 10;
            this.lbCalibFile.Text = "CalibFile";
            // 
            // gvIstdManu
            // 
            this.gvIstdManu.AllowUserToAddRows = false;
            this.gvIstdManu.AllowUserToDeleteRows = false;
            this.gvIstdManu.AllowUserToResizeRows = false;
            this.gvIstdManu.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvIstdManu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvIstdManu.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle31;
            this.gvIstdManu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvIstdManu.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cimName,
            this.cimAmount});
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle32.Format = "0.000";
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvIstdManu.DefaultCellStyle = dataGridViewCellStyle32;
            this.gvIstdManu.DefaultCI = null;
            this.gvIstdManu.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvIstdManu.Location = new System.Drawing.Point(168, 3);
            this.gvIstdManu.Margin = new System.Windows.Forms.Padding(0);
            this.gvIstdManu.Name = "gvIstdManu";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvIstdManu.RowHeadersDefaultCellStyle = dataGridViewCellStyle33;
            this.gvIstdManu.RowHeadersVisible = false;
            this.gvIstdManu.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvIstdManu.RowTemplate.Height = 18;
            this.gvIstdManu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvIstdManu.ShowCellToolTips = false;
            this.gvIstdManu.Size = new System.Drawing.Size(186, 91);
            this.gvIstdManu.TabIndex = 26;
            // 
            // cimName
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cimName.DefaultCellStyle = dataGridViewCellStyle34;
            this.cimName.HeaderText = "Name";
            this.cimName.Name = "cimName";
            this.cimName.ReadOnly = true;
            this.cimName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cimName.Width = 120;
            // 
            // cimAmount
            // 
            this.cimAmount.HeaderText = "Amount";
            this.cimAmount.Name = "cimAmount";
            this.cimAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cimAmount.Width = 60;
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.gvResult);
            this.tpResult.Controls.Add(this.lbNoiseDrift);
            this.tpResult.Location = new System.Drawing.Point(4, 23);
            this.tpResult.Margin = new System.Windows.Forms.Padding(0);
            this.tpResult.Name = "tpResult";
            this.tpResult.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tpResult.Size = new System.Drawing.Size(977, 291);
            this.tpResult.TabIndex = 1;
            this.tpResult.Text = "Result";
            this.tpResult.UseVisualStyleBackColor = true;
            // 
            // gvResult
            // 
            this.gvResult.AllowUserToAddRows = false;
            this.gvResult.AllowUserToDeleteRows = false;
            this.gvResult.AllowUserToResizeRows = false;
            this.gvResult.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle35;
            this.gvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.crltCmpdName,
            this.crltPeakStyle,
            this.crltRetainT,
            this.crltWidth,
            this.crltHalfW,
            this.crltArea,
            this.crltAreaPer,
            this.crltHeight,
            this.crltHeightPer,
            this.crltS_N,
            this.crltAmount,
            this.crltAmountPer,
            this.crltCustom0,
            this.crltCustom1,
            this.crltCustom2,
            this.crltCustom3});
            this.gvResult.ContextMenuStrip = this.cmsColumnSet;
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle36.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle36.Format = "0.000";
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvResult.DefaultCellStyle = dataGridViewCellStyle36;
            this.gvResult.DefaultCI = null;
            this.gvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvResult.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvResult.Location = new System.Drawing.Point(0, 18);
            this.gvResult.Margin = new System.Windows.Forms.Padding(0);
            this.gvResult.Name = "gvResult";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle37.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle37;
            this.gvResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvResult.RowTemplate.Height = 18;
            this.gvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvResult.ShowCellToolTips = false;
            this.gvResult.Size = new System.Drawing.Size(977, 273);
            this.gvResult.TabIndex = 2;
            this.gvResult.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvResult_CellEndEdit);
            this.gvResult.SelectionChanged += new System.EventHandler(this.gvResult_SelectionChanged);
            // 
            // crltCmpdName
            // 
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.crltCmpdName.DefaultCellStyle = dataGridViewCellStyle38;
            this.crltCmpdName.HeaderText = "CmpdName";
            this.crltCmpdName.Name = "crltCmpdName";
            this.crltCmpdName.Width = 120;
            // 
            // crltPeakStyle
            // 
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.crltPeakStyle.DefaultCellStyle = dataGridViewCellStyle39;
            this.crltPeakStyle.HeaderText = "PeakStyle";
            this.crltPeakStyle.Name = "crltPeakStyle";
            this.crltPeakStyle.ReadOnly = true;
            this.crltPeakStyle.Visible = false;
            this.crltPeakStyle.Width = 70;
            // 
            // crltRetainT
            // 
            dataGridViewCellStyle40.Format = "0.000";
            this.crltRetainT.DefaultCellStyle = dataGridViewCellStyle40;
            this.crltRetainT.HeaderText = "RetainT";
            this.crltRetainT.Name = "crltRetainT";
            this.crltRetainT.ReadOnly = true;
            this.crltRetainT.Width = 80;
            // 
            // crltWidth
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle41.Format = "0.0";
            this.crltWidth.DefaultCellStyle = dataGridViewCellStyle41;
            this.crltWidth.HeaderText = "Width";
            this.crltWidth.Name = "crltWidth";
            this.crltWidth.ReadOnly = true;
            this.crltWidth.Width = 70;
            // 
            // crltHalfW
            // 
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle42.Format = "0.0";
            this.crltHalfW.DefaultCellStyle = dataGridViewCellStyle42;
            this.crltHalfW.HeaderText = "HalfW";
            this.crltHalfW.Name = "crltHalfW";
            this.crltHalfW.ReadOnly = true;
            this.crltHalfW.Visible = false;
            this.crltHalfW.Width = 70;
            // 
            // crltArea
            // 
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.crltArea.DefaultCellStyle = dataGridViewCellStyle43;
            this.crltArea.HeaderText = "Area";
            this.crltArea.Name = "crltArea";
            this.crltArea.ReadOnly = true;
            this.crltArea.Width = 70;
            // 
            // crltAreaPer
            // 
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.Format = "0.00";
            this.crltAreaPer.DefaultCellStyle = dataGridViewCellStyle44;
            this.crltAreaPer.HeaderText = "AreaPer";
            this.crltAreaPer.Name = "crltAreaPer";
            this.crltAreaPer.ReadOnly = true;
            this.crltAreaPer.Width = 70;
            // 
            // crltHeight
            // 
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.crltHeight.DefaultCellStyle = dataGridViewCellStyle45;
            this.crltHeight.HeaderText = "Height";
            this.crltHeight.Name = "crltHeight";
            this.crltHeight.ReadOnly = true;
            this.crltHeight.Width = 70;
            // 
            // crltHeightPer
            // 
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle46.Format = "0.00";
            this.crltHeightPer.DefaultCellStyle = dataGridViewCellStyle46;
            this.crltHeightPer.HeaderText = "HeightPer";
            this.crltHeightPer.Name = "crltHeightPer";
            this.crltHeightPer.ReadOnly = true;
            this.crltHeightPer.Visible = false;
            this.crltHeightPer.Width = 70;
            // 
            // crltS_N
            // 
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle47.Format = "0";
            this.crltS_N.DefaultCellStyle = dataGridViewCellStyle47;
            this.crltS_N.HeaderText = "S_N";
            this.crltS_N.Name = "crltS_N";
            this.crltS_N.ReadOnly = true;
            this.crltS_N.Visible = false;
            this.crltS_N.Width = 70;
            // 
            // crltAmount
            // 
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.crltAmount.DefaultCellStyle = dataGridViewCellStyle48;
            this.crltAmount.HeaderText = "Amount";
            this.crltAmount.Name = "crltAmount";
            this.crltAmount.ReadOnly = true;
            this.crltAmount.Visible = false;
            this.crltAmount.Width = 70;
            // 
            // crltAmountPer
            // 
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.Format = "0.00";
            this.crltAmountPer.DefaultCellStyle = dataGridViewCellStyle49;
            this.crltAmountPer.HeaderText = "AmountPer";
            this.crltAmountPer.Name = "crltAmountPer";
            this.crltAmountPer.ReadOnly = true;
            this.crltAmountPer.Visible = false;
            this.crltAmountPer.Width = 70;
            // 
            // crltCustom0
            // 
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.crltCustom0.DefaultCellStyle = dataGridViewCellStyle50;
            this.crltCustom0.HeaderText = "Custom1";
            this.crltCustom0.Name = "crltCustom0";
            this.crltCustom0.ReadOnly = true;
            this.crltCustom0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.crltCustom0.Width = 70;
            // 
            // crltCustom1
            // 
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.crltCustom1.DefaultCellStyle = dataGridViewCellStyle51;
            this.crltCustom1.HeaderText = "Custom2";
            this.crltCustom1.Name = "crltCustom1";
            this.crltCustom1.ReadOnly = true;
            this.crltCustom1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.crltCustom1.Visible = false;
            this.crltCustom1.Width = 70;
            // 
            // crltCustom2
            // 
            this.crltCustom2.HeaderText = "Custom3";
            this.crltCustom2.Name = "crltCustom2";
            this.crltCustom2.ReadOnly = true;
            this.crltCustom2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.crltCustom2.Visible = false;
            this.crltCustom2.Width = 70;
            // 
            // crltCustom3
            // 
            this.crltCustom3.HeaderText = "Custom4";
            this.crltCustom3.Name = "crltCustom3";
            this.crltCustom3.ReadOnly = true;
            this.crltCustom3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.crltCustom3.Visible = false;
            this.crltCustom3.Width = 70;
            // 
            // cmsColumnSet
            // 
            this.cmsColumnSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miColumnSet,
            this.miDefaultClmSet});
            this.cmsColumnSet.Name = "cmsColumnSet";
            this.cmsColumnSet.Size = new System.Drawing.Size(158, 48);
            // 
            // miColumnSet
            // 
            this.miColumnSet.Name = "miColumnSet";
            this.miColumnSet.Size = new System.Drawing.Size(157, 22);
            this.miColumnSet.Text = "ColumnSet";
            this.miColumnSet.Click += new System.EventHandler(this.cmsColumnSet_Click);
            // 
            // miDefaultClmSet
            // 
            this.miDefaultClmSet.Name = "miDefaultClmSet";
            this.miDefaultClmSet.Size = new System.Drawing.Size(157, 22);
            this.miDefaultClmSet.Text = "DefaultClmSet";
            this.miDefaultClmSet.Click += new System.EventHandler(this.cmsColumnSet_Click);
            // 
            // lbNoiseDrift
            // 
            this.lbNoiseDrift.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbNoiseDrift.Location = new System.Drawing.Point(0, 2);
            this.lbNoiseDrift.Name = "lbNoiseDrift";
            this.lbNoiseDrift.Size = new System.Drawing.Size(977, 16);
            this.lbNoiseDrift.TabIndex = 1;
            this.lbNoiseDrift.Text = "NoiseDrift";
            // 
            // tpPerformance
            // 
            this.tpPerformance.Controls.Add(this.gvPerform);
            this.tpPerformance.Location = new System.Drawing.Point(4, 23);
            this.tpPerformance.Name = "tpPerformance";
            this.tpPerformance.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tpPerformance.Size = new System.Drawing.Size(977, 291);
            this.tpPerformance.TabIndex = 2;
            this.tpPerformance.Text = "Performance";
            this.tpPerformance.UseVisualStyleBackColor = true;
            // 
            // gvPerform
            // 
            this.gvPerform.AllowUserToAddRows = false;
            this.gvPerform.AllowUserToDeleteRows = false;
            this.gvPerform.AllowUserToResizeRows = false;
            this.gvPerform.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvPerform.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle52.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle52.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle52.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle52.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvPerform.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle52;
            this.gvPerform.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPerform.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cpfmCmpdName,
            this.cpfmRetainT,
            this.cpfmHalfW,
            this.cpfmTail,
            this.cpfmCapacity,
            this.cpfmEfficiency,
            this.cpfmEffRelative,
            this.cpfmHETP,
            this.cpfmResolution});
            this.gvPerform.ContextMenuStrip = this.cmsColumnSet;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle53.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle53.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle53.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle53.Format = "0.000";
            dataGridViewCellStyle53.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle53.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle53.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvPerform.DefaultCellStyle = dataGridViewCellStyle53;
            this.gvPerform.DefaultCI = null;
            this.gvPerform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvPerform.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvPerform.Location = new System.Drawing.Point(0, 2);
            this.gvPerform.Margin = new System.Windows.Forms.Padding(0);
            this.gvPerform.Name = "gvPerform";
            this.gvPerform.ReadOnly = true;
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle54.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle54.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle54.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle54.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle54.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvPerform.RowHeadersDefaultCellStyle = dataGridViewCellStyle54;
            this.gvPerform.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvPerform.RowTemplate.Height = 18;
            this.gvPerform.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPerform.ShowCellToolTips = false;
            this.gvPerform.Size = new System.Drawing.Size(977, 289);
            this.gvPerform.TabIndex = 0;
            // 
            // cpfmCmpdName
            // 
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cpfmCmpdName.DefaultCellStyle = dataGridViewCellStyle55;
            this.cpfmCmpdName.HeaderText = "CmpdName";
            this.cpfmCmpdName.Name = "cpfmCmpdName";
            this.cpfmCmpdName.ReadOnly = true;
            this.cpfmCmpdName.Width = 120;
            // 
            // cpfmRetainT
            // 
            this.cpfmRetainT.HeaderText = "RetainT";
            this.cpfmRetainT.Name = "cpfmRetainT";
            this.cpfmRetainT.ReadOnly = true;
            this.cpfmRetainT.Width = 80;
            // 
            // cpfmHalfW
            // 
            this.cpfmHalfW.HeaderText = "HalfW";
            this.cpfmHalfW.Name = "cpfmHalfW";
            this.cpfmHalfW.ReadOnly = true;
            this.cpfmHalfW.Width = 70;
            // 
            // cpfmTail
            // 
            this.cpfmTail.HeaderText = "Tail";
            this.cpfmTail.Name = "cpfmTail";
            this.cpfmTail.ReadOnly = true;
            this.cpfmTail.Width = 80;
            // 
            // cpfmCapacity
            // 
            this.cpfmCapacity.HeaderText = "Capacity";
            this.cpfmCapacity.Name = "cpfmCapacity";
            this.cpfmCapacity.ReadOnly = true;
            this.cpfmCapacity.Width = 80;
            // 
            // cpfmEfficiency
            // 
            this.cpfmEfficiency.HeaderText = "Efficiency";
            this.cpfmEfficiency.Name = "cpfmEfficiency";
            this.cpfmEfficiency.ReadOnly = true;
            this.cpfmEfficiency.Width = 70;
            // 
            // cpfmEffRelative
            // 
            this.cpfmEffRelative.HeaderText = "EffRelative";
            this.cpfmEffRelative.Name = "cpfmEffRelative";
            this.cpfmEffRelative.ReadOnly = true;
            this.cpfmEffRelative.Width = 70;
            // 
            // cpfmHETP
            // 
            this.cpfmHETP.HeaderText = "HETP";
            this.cpfmHETP.Name = "cpfmHETP";
            this.cpfmHETP.ReadOnly = true;
            this.cpfmHETP.Width = 80;
            // 
            // cpfmResolution
            // 
            this.cpfmResolution.HeaderText = "Resolution";
            this.cpfmResolution.Name = "cpfmResolution";
            this.cpfmResolution.ReadOnly = true;
            this.cpfmResolution.Width = 70;
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.tabControl2);
            this.tpInformation.Location = new System.Drawing.Point(4, 23);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tpInformation.Size = new System.Drawing.Size(977, 291);
            this.tpInformation.TabIndex = 3;
            this.tpInformation.Text = "Information";
            this.tpInformation.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl2.Controls.Add(this.tpAttribute);
            this.tabControl2.Controls.Add(this.tpInsConfig);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 2);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Padding = new System.Drawing.Point(0, 0);
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(977, 289);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpAttribute
            // 
            this.tpAttribute.Controls.Add(this.gvCdfAttrib);
            this.tpAttribute.Location = new System.Drawing.Point(4, 26);
            this.tpAttribute.Name = "tpAttribute";
            this.tpAttribute.Size = new System.Drawing.Size(969, 259);
            this.tpAttribute.TabIndex = 0;
            this.tpAttribute.Text = "Attribute";
            this.tpAttribute.UseVisualStyleBackColor = true;
            // 
            // gvCdfAttrib
            // 
            this.gvCdfAttrib.AllowUserToAddRows = false;
            this.gvCdfAttrib.AllowUserToDeleteRows = false;
            this.gvCdfAttrib.AllowUserToResizeRows = false;
            this.gvCdfAttrib.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvCdfAttrib.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle56.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle56.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle56.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle56.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle56.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle56.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvCdfAttrib.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle56;
            this.gvCdfAttrib.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvCdfAttrib.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCdfAttrItem,
            this.clmCdfAttrValue});
            dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle57.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle57.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle57.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle57.Format = "0.000";
            dataGridViewCellStyle57.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle57.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle57.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvCdfAttrib.DefaultCellStyle = dataGridViewCellStyle57;
            this.gvCdfAttrib.DefaultCI = null;
            this.gvCdfAttrib.Dock = System.Windows.Forms.DockStyle.Left;
            this.gvCdfAttrib.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvCdfAttrib.Location = new System.Drawing.Point(0, 0);
            this.gvCdfAttrib.Margin = new System.Windows.Forms.Padding(0);
            this.gvCdfAttrib.Name = "gvCdfAttrib";
            this.gvCdfAttrib.ReadOnly = true;
            dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle58.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle58.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle58.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle58.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle58.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle58.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvCdfAttrib.RowHeadersDefaultCellStyle = dataGridViewCellStyle58;
            this.gvCdfAttrib.RowHeadersWidth = 30;
            this.gvCdfAttrib.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvCdfAttrib.RowTemplate.Height = 18;
            this.gvCdfAttrib.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvCdfAttrib.ShowCellToolTips = false;
            this.gvCdfAttrib.Size = new System.Drawing.Size(500, 259);
            this.gvCdfAttrib.TabIndex = 4;
            // 
            // clmCdfAttrItem
            // 
            this.clmCdfAttrItem.HeaderText = "Item";
            this.clmCdfAttrItem.Name = "clmCdfAttrItem";
            this.clmCdfAttrItem.ReadOnly = true;
            this.clmCdfAttrItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmCdfAttrItem.Width = 160;
            // 
            // clmCdfAttrValue
            // 
            this.clmCdfAttrValue.HeaderText = "Value";
            this.clmCdfAttrValue.Name = "clmCdfAttrValue";
            this.clmCdfAttrValue.ReadOnly = true;
            this.clmCdfAttrValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmCdfAttrValue.Width = 260;
            // 
            // tpInsConfig
            // 
            this.tpInsConfig.AutoScroll = true;
            this.tpInsConfig.Controls.Add(this.pbIC);
            this.tpInsConfig.Location = new System.Drawing.Point(4, 26);
            this.tpInsConfig.Name = "tpInsConfig";
            this.tpInsConfig.Size = new System.Drawing.Size(969, 260);
            this.tpInsConfig.TabIndex = 1;
            this.tpInsConfig.Text = "InsConfig";
            this.tpInsConfig.UseVisualStyleBackColor = true;
            // 
            // pbIC
            // 
            this.pbIC.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbIC.Location = new System.Drawing.Point(0, 0);
            this.pbIC.Name = "pbIC";
            this.pbIC.Size = new System.Drawing.Size(488, 133);
            this.pbIC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbIC.TabIndex = 0;
            this.pbIC.TabStop = false;
            // 
            // tsGraph
            // 
            this.tsGraph.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbTimeFrom,
            this.tbTimeFrom,
            this.lbTimeTo,
            this.tbTimeTo,
            this.lbSignalFrom,
            this.tbSignalFrom,
            this.lbSignalTo,
            this.tbSignalTo,
            this.btnBack,
            this.btnNext,
            this.btnChmInfo,
            this.lbAuxStyle,
            this.toolStripSeparator16,
            this.btnWS,
            this.btnND});
            this.tsGraph.Location = new System.Drawing.Point(0, 0);
            this.tsGraph.Name = "tsGraph";
            this.tsGraph.Size = new System.Drawing.Size(985, 25);
            this.tsGraph.TabIndex = 6;
            this.tsGraph.Text = "toolStrip3";
            this.tsGraph.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsGraph_ItemClicked);
            // 
            // lbTimeFrom
            // 
            this.lbTimeFrom.Name = "lbTimeFrom";
            this.lbTimeFrom.Size = new System.Drawing.Size(66, 22);
            this.lbTimeFrom.Text = "TimeFrom";
            // 
            // tbTimeFrom
            // 
            this.tbTimeFrom.Name = "tbTimeFrom";
            this.tbTimeFrom.Size = new System.Drawing.Size(46, 25);
            this.tbTimeFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChmFromTo_KeyDown);
            this.tbTimeFrom.DoubleClick += new System.EventHandler(this.tbChmFromTo_DoubleClick);
            // 
            // lbTimeTo
            // 
            this.lbTimeTo.Name = "lbTimeTo";
            this.lbTimeTo.Size = new System.Drawing.Size(51, 22);
            this.lbTimeTo.Text = "TimeTo";
            // 
            // tbTimeTo
            // 
            this.tbTimeTo.Name = "tbTimeTo";
            this.tbTimeTo.Size = new System.Drawing.Size(46, 25);
            this.tbTimeTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChmFromTo_KeyDown);
            this.tbTimeTo.DoubleClick += new System.EventHandler(this.tbChmFromTo_DoubleClick);
            // 
            // lbSignalFrom
            // 
            this.lbSignalFrom.Name = "lbSignalFrom";
            this.lbSignalFrom.Size = new System.Drawing.Size(73, 22);
            this.lbSignalFrom.Text = "SignalFrom";
            // 
            // tbSignalFrom
            // 
            this.tbSignalFrom.Name = "tbSignalFrom";
            this.tbSignalFrom.Size = new System.Drawing.Size(46, 25);
            this.tbSignalFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChmFromTo_KeyDown);
            this.tbSignalFrom.DoubleClick += new System.EventHandler(this.tbChmFromTo_DoubleClick);
            // 
            // lbSignalTo
            // 
            this.lbSignalTo.Name = "lbSignalTo";
            this.lbSignalTo.Size = new System.Drawing.Size(58, 22);
            this.lbSignalTo.Text = "SignalTo";
            // 
            // tbSignalTo
            // 
            this.tbSignalTo.Name = "tbSignalTo";
            this.tbSignalTo.Size = new System.Drawing.Size(46, 25);
            this.tbSignalTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChmFromTo_KeyDown);
            this.tbSignalTo.DoubleClick += new System.EventHandler(this.tbChmFromTo_DoubleClick);
            // 
            // btnBack
            // 
            this.btnBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBack.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.Image")));
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(23, 22);
            this.btnBack.Text = "toolStripButton4";
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.Text = "toolStripButton5";
            // 
            // btnChmInfo
            // 
            this.btnChmInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnChmInfo.Checked = true;
            this.btnChmInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnChmInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChmInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnChmInfo.Image")));
            this.btnChmInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChmInfo.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
            this.btnChmInfo.Name = "btnChmInfo";
            this.btnChmInfo.Size = new System.Drawing.Size(23, 22);
            this.btnChmInfo.Text = "toolStripButton1";
            // 
            // lbAuxStyle
            // 
            this.lbAuxStyle.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lbAuxStyle.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.lbAuxStyle.Name = "lbAuxStyle";
            this.lbAuxStyle.Size = new System.Drawing.Size(42, 22);
            this.lbAuxStyle.Text = "<    >";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
            // 
            // btnWS
            // 
            this.btnWS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnWS.Image = ((System.Drawing.Image)(resources.GetObject("btnWS.Image")));
            this.btnWS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWS.Name = "btnWS";
            this.btnWS.Size = new System.Drawing.Size(23, 22);
            this.btnWS.Text = "toolStripButton1";
            // 
            // btnND
            // 
            this.btnND.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnND.Image = ((System.Drawing.Image)(resources.GetObject("btnND.Image")));
            this.btnND.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnND.Name = "btnND";
            this.btnND.Size = new System.Drawing.Size(23, 22);
            this.btnND.Text = "toolStripButton1";
            // 
            // tpSummary
            // 
            this.tpSummary.Controls.Add(this.gvSummary);
            this.tpSummary.Location = new System.Drawing.Point(4, 26);
            this.tpSummary.Name = "tpSummary";
            this.tpSummary.Size = new System.Drawing.Size(985, 575);
            this.tpSummary.TabIndex = 1;
            this.tpSummary.Text = "Summary";
            this.tpSummary.UseVisualStyleBackColor = true;
            // 
            // gvSummary
            // 
            this.gvSummary.AllowUserToAddRows = false;
            this.gvSummary.AllowUserToDeleteRows = false;
            this.gvSummary.AllowUserToResizeRows = false;
            this.gvSummary.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle59.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle59.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle59.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle59.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle59.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle59.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSummary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle59;
            this.gvSummary.ColumnHeadersHeight = 55;
            this.gvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gvSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.csmyChmName,
            this.csmyInjAmount,
            this.csmySampleID,
            this.csmyNoise,
            this.csmyDrift});
            this.gvSummary.ContextMenuStrip = this.cmsSummary;
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle60.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle60.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle60.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle60.Format = "0.000";
            dataGridViewCellStyle60.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle60.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle60.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvSummary.DefaultCellStyle = dataGridViewCellStyle60;
            this.gvSummary.DefaultCI = null;
            this.gvSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSummary.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvSummary.Location = new System.Drawing.Point(0, 0);
            this.gvSummary.Margin = new System.Windows.Forms.Padding(0);
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.ReadOnly = true;
            dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle61.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle61.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle61.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle61.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle61.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle61.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSummary.RowHeadersDefaultCellStyle = dataGridViewCellStyle61;
            this.gvSummary.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvSummary.RowTemplate.Height = 18;
            this.gvSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSummary.ShowCellToolTips = false;
            this.gvSummary.Size = new System.Drawing.Size(985, 575);
            this.gvSummary.TabIndex = 0;
            this.gvSummary.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvSummary_ColumnWidthChanged);
            // 
            // csmyChmName
            // 
            dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.csmyChmName.DefaultCellStyle = dataGridViewCellStyle62;
            this.csmyChmName.HeaderText = "ChmName";
            this.csmyChmName.Name = "csmyChmName";
            this.csmyChmName.ReadOnly = true;
            // 
            // csmyInjAmount
            // 
            this.csmyInjAmount.HeaderText = "InjAmount";
            this.csmyInjAmount.Name = "csmyInjAmount";
            this.csmyInjAmount.ReadOnly = true;
            // 
            // csmySampleID
            // 
            this.csmySampleID.HeaderText = "SampleID";
            this.csmySampleID.Name = "csmySampleID";
            this.csmySampleID.ReadOnly = true;
            // 
            // csmyNoise
            // 
            this.csmyNoise.HeaderText = "Noise";
            this.csmyNoise.Name = "csmyNoise";
            this.csmyNoise.ReadOnly = true;
            // 
            // csmyDrift
            // 
            this.csmyDrift.HeaderText = "Drift";
            this.csmyDrift.Name = "csmyDrift";
            this.csmyDrift.ReadOnly = true;
            // 
            // cmsSummary
            // 
            this.cmsSummary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mismyComColumnSet,
            this.mismyRltColumnSet,
            this.mismyDefaultClmSet,
            this.toolStripSeparator19,
            this.mismyCmpdResult,
            this.mismyResultCmpd});
            this.cmsSummary.Name = "cmsColumnSet";
            this.cmsSummary.Size = new System.Drawing.Size(166, 120);
            // 
            // mismyComColumnSet
            // 
            this.mismyComColumnSet.Name = "mismyComColumnSet";
            this.mismyComColumnSet.Size = new System.Drawing.Size(165, 22);
            this.mismyComColumnSet.Text = "ComColumnSet";
            this.mismyComColumnSet.Click += new System.EventHandler(this.cmsSummary_Click);
            // 
            // mismyRltColumnSet
            // 
            this.mismyRltColumnSet.Name = "mismyRltColumnSet";
            this.mismyRltColumnSet.Size = new System.Drawing.Size(165, 22);
            this.mismyRltColumnSet.Text = "RltColumnSet";
            this.mismyRltColumnSet.Click += new System.EventHandler(this.cmsSummary_Click);
            // 
            // mismyDefaultClmSet
            // 
            this.mismyDefaultClmSet.Name = "mismyDefaultClmSet";
            this.mismyDefaultClmSet.Size = new System.Drawing.Size(165, 22);
            this.mismyDefaultClmSet.Text = "DefaultClmSet";
            this.mismyDefaultClmSet.Click += new System.EventHandler(this.cmsSummary_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(162, 6);
            // 
            // mismyCmpdResult
            // 
            this.mismyCmpdResult.Checked = true;
            this.mismyCmpdResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mismyCmpdResult.Name = "mismyCmpdResult";
            this.mismyCmpdResult.Size = new System.Drawing.Size(165, 22);
            this.mismyCmpdResult.Text = "CmpdResult";
            this.mismyCmpdResult.Click += new System.EventHandler(this.cmsSummary_Click);
            // 
            // mismyResultCmpd
            // 
            this.mismyResultCmpd.Name = "mismyResultCmpd";
            this.mismyResultCmpd.Size = new System.Drawing.Size(165, 22);
            this.mismyResultCmpd.Text = "ResultCmpd";
            this.mismyResultCmpd.Click += new System.EventHandler(this.cmsSummary_Click);
            // 
            // tpSST
            // 
            this.tpSST.Controls.Add(this.gvSstCmpd);
            this.tpSST.Controls.Add(this.gvSstCmpds);
            this.tpSST.Location = new System.Drawing.Point(4, 26);
            this.tpSST.Name = "tpSST";
            this.tpSST.Size = new System.Drawing.Size(985, 575);
            this.tpSST.TabIndex = 2;
            this.tpSST.Text = "SST";
            this.tpSST.UseVisualStyleBackColor = true;
            // 
            // gvSstCmpd
            // 
            this.gvSstCmpd.AllowUserToAddRows = false;
            this.gvSstCmpd.AllowUserToDeleteRows = false;
            this.gvSstCmpd.AllowUserToResizeRows = false;
            this.gvSstCmpd.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvSstCmpd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle63.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle63.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle63.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle63.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle63.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle63.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSstCmpd.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle63;
            this.gvSstCmpd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSstCmpd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cstRlt,
            this.cstChromName});
            this.gvSstCmpd.ContextMenuStrip = this.cmsSstCmpd;
            dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle64.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle64.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle64.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle64.Format = "0.000";
            dataGridViewCellStyle64.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle64.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle64.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvSstCmpd.DefaultCellStyle = dataGridViewCellStyle64;
            this.gvSstCmpd.DefaultCI = null;
            this.gvSstCmpd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSstCmpd.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvSstCmpd.Location = new System.Drawing.Point(337, 0);
            this.gvSstCmpd.Margin = new System.Windows.Forms.Padding(0);
            this.gvSstCmpd.Name = "gvSstCmpd";
            dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle65.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle65.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle65.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle65.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle65.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle65.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSstCmpd.RowHeadersDefaultCellStyle = dataGridViewCellStyle65;
            this.gvSstCmpd.RowHeadersWidth = 31;
            this.gvSstCmpd.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvSstCmpd.RowTemplate.Height = 18;
            this.gvSstCmpd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSstCmpd.ShowCellToolTips = false;
            this.gvSstCmpd.Size = new System.Drawing.Size(648, 575);
            this.gvSstCmpd.TabIndex = 1;
            this.gvSstCmpd.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvSstCmpd_CellEndEdit);
            this.gvSstCmpd.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gvSstCmpd_CellPainting);
            // 
            // cstRlt
            // 
            dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cstRlt.DefaultCellStyle = dataGridViewCellStyle66;
            this.cstRlt.HeaderText = "Rlt";
            this.cstRlt.Name = "cstRlt";
            this.cstRlt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cstRlt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cstRlt.Width = 24;
            // 
            // cstChromName
            // 
            this.cstChromName.HeaderText = "ChromName";
            this.cstChromName.Name = "cstChromName";
            this.cstChromName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cstChromName.Width = 140;
            // 
            // cmsSstCmpd
            // 
            this.cmsSstCmpd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mistColumnSet,
            this.toolStripSeparator21,
            this.mistClearRPs});
            this.cmsSstCmpd.Name = "cmsSstCmpd";
            this.cmsSstCmpd.Size = new System.Drawing.Size(139, 54);
            // 
            // mistColumnSet
            // 
            this.mistColumnSet.Name = "mistColumnSet";
            this.mistColumnSet.Size = new System.Drawing.Size(138, 22);
            this.mistColumnSet.Text = "ColumnSet";
            this.mistColumnSet.Click += new System.EventHandler(this.cmsSstCmpd_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(135, 6);
            // 
            // mistClearRPs
            // 
            this.mistClearRPs.Name = "mistClearRPs";
            this.mistClearRPs.Size = new System.Drawing.Size(138, 22);
            this.mistClearRPs.Text = "ClearRPs";
            this.mistClearRPs.Click += new System.EventHandler(this.cmsSstCmpd_Click);
            // 
            // gvSstCmpds
            // 
            this.gvSstCmpds.AllowUserToAddRows = false;
            this.gvSstCmpds.AllowUserToDeleteRows = false;
            this.gvSstCmpds.AllowUserToResizeRows = false;
            this.gvSstCmpds.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvSstCmpds.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle67.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle67.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle67.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle67.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle67.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle67.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSstCmpds.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle67;
            this.gvSstCmpds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSstCmpds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cscUse,
            this.cscRlt,
            this.cscCmpdName,
            this.cscRetainT});
            this.gvSstCmpds.ContextMenuStrip = this.cmsSstCmpds;
            dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle68.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle68.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle68.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle68.Format = "0.000";
            dataGridViewCellStyle68.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle68.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle68.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvSstCmpds.DefaultCellStyle = dataGridViewCellStyle68;
            this.gvSstCmpds.DefaultCI = null;
            this.gvSstCmpds.Dock = System.Windows.Forms.DockStyle.Left;
            this.gvSstCmpds.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvSstCmpds.Location = new System.Drawing.Point(0, 0);
            this.gvSstCmpds.Margin = new System.Windows.Forms.Padding(0);
            this.gvSstCmpds.MultiSelect = false;
            this.gvSstCmpds.Name = "gvSstCmpds";
            dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle69.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle69.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle69.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle69.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle69.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle69.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSstCmpds.RowHeadersDefaultCellStyle = dataGridViewCellStyle69;
            this.gvSstCmpds.RowHeadersWidth = 31;
            this.gvSstCmpds.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvSstCmpds.RowTemplate.Height = 18;
            this.gvSstCmpds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSstCmpds.ShowCellToolTips = false;
            this.gvSstCmpds.Size = new System.Drawing.Size(337, 575);
            this.gvSstCmpds.TabIndex = 0;
            this.gvSstCmpds.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvSstCmpds_CellMouseUp);
            this.gvSstCmpds.SelectionChanged += new System.EventHandler(this.gvSstCmpds_SelectionChanged);
            // 
            // cscUse
            // 
            this.cscUse.HeaderText = "Use";
            this.cscUse.Name = "cscUse";
            this.cscUse.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cscUse.Width = 40;
            // 
            // cscRlt
            // 
            dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cscRlt.DefaultCellStyle = dataGridViewCellStyle70;
            this.cscRlt.HeaderText = "Rlt";
            this.cscRlt.Name = "cscRlt";
            this.cscRlt.ReadOnly = true;
            this.cscRlt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cscRlt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cscRlt.Width = 24;
            // 
            // cscCmpdName
            // 
            dataGridViewCellStyle71.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cscCmpdName.DefaultCellStyle = dataGridViewCellStyle71;
            this.cscCmpdName.HeaderText = "CmpdName";
            this.cscCmpdName.Name = "cscCmpdName";
            this.cscCmpdName.ReadOnly = true;
            this.cscCmpdName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cscCmpdName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cscCmpdName.Width = 140;
            // 
            // cscRetainT
            // 
            this.cscRetainT.HeaderText = "RetainT";
            this.cscRetainT.Name = "cscRetainT";
            this.cscRetainT.ReadOnly = true;
            this.cscRetainT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cscRetainT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cscRetainT.Width = 80;
            // 
            // cmsSstCmpds
            // 
            this.cmsSstCmpds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mistNew,
            this.mistOpen,
            this.mistSave,
            this.mistSaveAs,
            this.toolStripSeparator20,
            this.mistUpdateCmpds});
            this.cmsSstCmpds.Name = "cmsSstCmpds";
            this.cmsSstCmpds.Size = new System.Drawing.Size(161, 120);
            // 
            // mistNew
            // 
            this.mistNew.Image = ((System.Drawing.Image)(resources.GetObject("mistNew.Image")));
            this.mistNew.Name = "mistNew";
            this.mistNew.Size = new System.Drawing.Size(160, 22);
            this.mistNew.Text = "New";
            this.mistNew.Click += new System.EventHandler(this.cmsSstCmpds_Click);
            // 
            // mistOpen
            // 
            this.mistOpen.Image = ((System.Drawing.Image)(resources.GetObject("mistOpen.Image")));
            this.mistOpen.Name = "mistOpen";
            this.mistOpen.Size = new System.Drawing.Size(160, 22);
            this.mistOpen.Text = "Open";
            this.mistOpen.Click += new System.EventHandler(this.cmsSstCmpds_Click);
            // 
            // mistSave
            // 
            this.mistSave.Image = ((System.Drawing.Image)(resources.GetObject("mistSave.Image")));
            this.mistSave.Name = "mistSave";
            this.mistSave.Size = new System.Drawing.Size(160, 22);
            this.mistSave.Text = "Save";
            this.mistSave.Click += new System.EventHandler(this.cmsSstCmpds_Click);
            // 
            // mistSaveAs
            // 
            this.mistSaveAs.Name = "mistSaveAs";
            this.mistSaveAs.Size = new System.Drawing.Size(160, 22);
            this.mistSaveAs.Text = "SaveAs";
            this.mistSaveAs.Click += new System.EventHandler(this.cmsSstCmpds_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(157, 6);
            // 
            // mistUpdateCmpds
            // 
            this.mistUpdateCmpds.Image = ((System.Drawing.Image)(resources.GetObject("mistUpdateCmpds.Image")));
            this.mistUpdateCmpds.Name = "mistUpdateCmpds";
            this.mistUpdateCmpds.Size = new System.Drawing.Size(160, 22);
            this.mistUpdateCmpds.Text = "UpdateCmpds";
            this.mistUpdateCmpds.Click += new System.EventHandler(this.cmsSstCmpds_Click);
            // 
            // tpSpectrum
            // 
            this.tpSpectrum.Controls.Add(this.cpSpectrum);
            this.tpSpectrum.Controls.Add(this.splitter2);
            this.tpSpectrum.Controls.Add(this.tcSpectrum);
            this.tpSpectrum.Controls.Add(this.tsSpectrum);
            this.tpSpectrum.Location = new System.Drawing.Point(4, 26);
            this.tpSpectrum.Name = "tpSpectrum";
            this.tpSpectrum.Size = new System.Drawing.Size(985, 575);
            this.tpSpectrum.TabIndex = 3;
            this.tpSpectrum.Text = "Spectrum";
            this.tpSpectrum.UseVisualStyleBackColor = true;
            // 
            // cpSpectrum
            // 
            this.cpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpSpectrum.Location = new System.Drawing.Point(0, 25);
            this.cpSpectrum.Name = "cpSpectrum";
            this.cpSpectrum.Size = new System.Drawing.Size(985, 290);
            this.cpSpectrum.TabIndex = 4;
            this.cpSpectrum.Click += new System.EventHandler(this.cpSpectrum_Click);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 315);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(985, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // tcSpectrum
            // 
            this.tcSpectrum.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcSpectrum.Controls.Add(this.tpSpecAttrib);
            this.tcSpectrum.Controls.Add(this.tpSpecInsConfig);
            this.tcSpectrum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcSpectrum.Location = new System.Drawing.Point(0, 318);
            this.tcSpectrum.Margin = new System.Windows.Forms.Padding(0);
            this.tcSpectrum.Name = "tcSpectrum";
            this.tcSpectrum.SelectedIndex = 0;
            this.tcSpectrum.Size = new System.Drawing.Size(985, 257);
            this.tcSpectrum.TabIndex = 2;
            // 
            // tsSpectrum
            // 
            this.tsSpectrum.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSpectrum.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbWaveFrom,
            this.tbWaveFrom,
            this.lbWaveTo,
            this.tbWaveTo,
            this.lbSglFrom,
            this.tbSglFrom,
            this.lbSglTo,
            this.tbSglTo,
            this.btnspecBack,
            this.btnspecNext,
            this.toolStripSeparator25,
            this.lbspecSensor,
            this.btnCloseAllSpec});
            this.tsSpectrum.Location = new System.Drawing.Point(0, 0);
            this.tsSpectrum.Name = "tsSpectrum";
            this.tsSpectrum.Size = new System.Drawing.Size(985, 25);
            this.tsSpectrum.TabIndex = 0;
            this.tsSpectrum.Text = "toolStrip1";
            // 
            // lbWaveFrom
            // 
            this.lbWaveFrom.Name = "lbWaveFrom";
            this.lbWaveFrom.Size = new System.Drawing.Size(70, 22);
            this.lbWaveFrom.Text = "WaveFrom";
            // 
            // tbWaveFrom
            // 
            this.tbWaveFrom.Name = "tbWaveFrom";
            this.tbWaveFrom.Size = new System.Drawing.Size(46, 25);
            this.tbWaveFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSpecFromTo_KeyDown);
            this.tbWaveFrom.DoubleClick += new System.EventHandler(this.tbSpecFromTo_DoubleClick);
            // 
            // lbWaveTo
            // 
            this.lbWaveTo.Name = "lbWaveTo";
            this.lbWaveTo.Size = new System.Drawing.Size(55, 22);
            this.lbWaveTo.Text = "WaveTo";
            // 
            // tbWaveTo
            // 
            this.tbWaveTo.Name = "tbWaveTo";
            this.tbWaveTo.Size = new System.Drawing.Size(46, 25);
            this.tbWaveTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSpecFromTo_KeyDown);
            this.tbWaveTo.DoubleClick += new System.EventHandler(this.tbSpecFromTo_DoubleClick);
            // 
            // lbSglFrom
            // 
            this.lbSglFrom.Name = "lbSglFrom";
            this.lbSglFrom.Size = new System.Drawing.Size(56, 22);
            this.lbSglFrom.Text = "SglFrom";
            // 
            // tbSglFrom
            // 
            this.tbSglFrom.Name = "tbSglFrom";
            this.tbSglFrom.Size = new System.Drawing.Size(46, 25);
            this.tbSglFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSpecFromTo_KeyDown);
            this.tbSglFrom.DoubleClick += new System.EventHandler(this.tbSpecFromTo_DoubleClick);
            // 
            // lbSglTo
            // 
            this.lbSglTo.Name = "lbSglTo";
            this.lbSglTo.Size = new System.Drawing.Size(41, 22);
            this.lbSglTo.Text = "SglTo";
            // 
            // tbSglTo
            // 
            this.tbSglTo.Name = "tbSglTo";
            this.tbSglTo.Size = new System.Drawing.Size(46, 25);
            this.tbSglTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSpecFromTo_KeyDown);
            this.tbSglTo.DoubleClick += new System.EventHandler(this.tbSpecFromTo_DoubleClick);
            // 
            // btnspecBack
            // 
            this.btnspecBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnspecBack.Image = ((System.Drawing.Image)(resources.GetObject("btnspecBack.Image")));
            this.btnspecBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnspecBack.Name = "btnspecBack";
            this.btnspecBack.Size = new System.Drawing.Size(23, 22);
            this.btnspecBack.Text = "toolStripButton1";
            this.btnspecBack.Click += new System.EventHandler(this.btnSpecBackNext_Click);
            // 
            // btnspecNext
            // 
            this.btnspecNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnspecNext.Image = ((System.Drawing.Image)(resources.GetObject("btnspecNext.Image")));
            this.btnspecNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnspecNext.Name = "btnspecNext";
            this.btnspecNext.Size = new System.Drawing.Size(23, 22);
            this.btnspecNext.Text = "toolStripButton2";
            this.btnspecNext.Click += new System.EventHandler(this.btnSpecBackNext_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(6, 25);
            // 
            // lbspecSensor
            // 
            this.lbspecSensor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lbspecSensor.Name = "lbspecSensor";
            this.lbspecSensor.Size = new System.Drawing.Size(48, 22);
            this.lbspecSensor.Text = "Sensor";
            // 
            // btnCloseAllSpec
            // 
            this.btnCloseAllSpec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCloseAllSpec.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseAllSpec.Image")));
            this.btnCloseAllSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCloseAllSpec.Name = "btnCloseAllSpec";
            this.btnCloseAllSpec.Size = new System.Drawing.Size(23, 22);
            this.btnCloseAllSpec.Text = "toolStripButton1";
            this.btnCloseAllSpec.Click += new System.EventHandler(this.btnSpec_Click);
            // 
            // fbChrom
            // 
            this.fbChrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.fbChrom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fbChrom.Location = new System.Drawing.Point(0, 64);
            this.fbChrom.Name = "fbChrom";
            this.fbChrom.Size = new System.Drawing.Size(47, 605);
            this.fbChrom.TabIndex = 3;
            this.fbChrom.Visible = false;
            // 
            // tpSpecAttrib
            // 
            this.tpSpecAttrib.Controls.Add(this.gvSpecAttrib);
            this.tpSpecAttrib.Location = new System.Drawing.Point(4, 26);
            this.tpSpecAttrib.Name = "tpSpecAttrib";
            this.tpSpecAttrib.Size = new System.Drawing.Size(977, 227);
            this.tpSpecAttrib.TabIndex = 0;
            this.tpSpecAttrib.Text = "SpecAttrib";
            this.tpSpecAttrib.UseVisualStyleBackColor = true;
            // 
            // gvSpecAttrib
            // 
            this.gvSpecAttrib.AllowUserToAddRows = false;
            this.gvSpecAttrib.AllowUserToDeleteRows = false;
            this.gvSpecAttrib.AllowUserToResizeRows = false;
            this.gvSpecAttrib.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvSpecAttrib.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle72.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle72.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle72.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle72.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle72.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle72.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle72.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSpecAttrib.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle72;
            this.gvSpecAttrib.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSpecAttrib.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSpecAttrItem,
            this.clmSpecAttrVlaue});
            dataGridViewCellStyle73.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle73.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle73.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle73.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle73.Format = "0.000";
            dataGridViewCellStyle73.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle73.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle73.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvSpecAttrib.DefaultCellStyle = dataGridViewCellStyle73;
            this.gvSpecAttrib.DefaultCI = null;
            this.gvSpecAttrib.Dock = System.Windows.Forms.DockStyle.Left;
            this.gvSpecAttrib.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gvSpecAttrib.Location = new System.Drawing.Point(0, 0);
            this.gvSpecAttrib.Margin = new System.Windows.Forms.Padding(0);
            this.gvSpecAttrib.Name = "gvSpecAttrib";
            this.gvSpecAttrib.ReadOnly = true;
            dataGridViewCellStyle74.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle74.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle74.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle74.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle74.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle74.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle74.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvSpecAttrib.RowHeadersDefaultCellStyle = dataGridViewCellStyle74;
            this.gvSpecAttrib.RowHeadersWidth = 30;
            this.gvSpecAttrib.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvSpecAttrib.RowTemplate.Height = 18;
            this.gvSpecAttrib.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSpecAttrib.ShowCellToolTips = false;
            this.gvSpecAttrib.Size = new System.Drawing.Size(500, 227);
            this.gvSpecAttrib.TabIndex = 5;
            // 
            // clmSpecAttrItem
            // 
            this.clmSpecAttrItem.HeaderText = "Item";
            this.clmSpecAttrItem.Name = "clmSpecAttrItem";
            this.clmSpecAttrItem.ReadOnly = true;
            this.clmSpecAttrItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSpecAttrItem.Width = 160;
            // 
            // clmSpecAttrVlaue
            // 
            this.clmSpecAttrVlaue.HeaderText = "Value";
            this.clmSpecAttrVlaue.Name = "clmSpecAttrVlaue";
            this.clmSpecAttrVlaue.ReadOnly = true;
            this.clmSpecAttrVlaue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSpecAttrVlaue.Width = 260;
            // 
            // tpSpecInsConfig
            // 
            this.tpSpecInsConfig.Location = new System.Drawing.Point(4, 26);
            this.tpSpecInsConfig.Name = "tpSpecInsConfig";
            this.tpSpecInsConfig.Size = new System.Drawing.Size(977, 227);
            this.tpSpecInsConfig.TabIndex = 1;
            this.tpSpecInsConfig.Text = "SpecInsConfig";
            this.tpSpecInsConfig.UseVisualStyleBackColor = true;
            // 
            // miN2kDAT
            // 
            this.miN2kDAT.Name = "miN2kDAT";
            this.miN2kDAT.Size = new System.Drawing.Size(152, 22);
            this.miN2kDAT.Text = "N2000.dat";
            this.miN2kDAT.Click += new System.EventHandler(this.miFile_Click);
            // 
            // ChromWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 694);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.spltChrom);
            this.Controls.Add(this.fbChrom);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ChromWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChromWin";
            this.Load += new System.EventHandler(this.ChromWin_Load);
            this.Shown += new System.EventHandler(this.ChromWin_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChromWin_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpChroms.ResumeLayout(false);
            this.tpChroms.PerformLayout();
            this.tcChrom.ResumeLayout(false);
            this.tpMethod.ResumeLayout(false);
            this.tpMethod.PerformLayout();
            this.gbCurrent.ResumeLayout(false);
            this.tcMethod.ResumeLayout(false);
            this.tpItgGlobal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvItgTimePP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItgGlobal)).EndInit();
            this.tpItgManual.ResumeLayout(false);
            this.tpItgManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvItgManuls)).EndInit();
            this.cmsManual.ResumeLayout(false);
            this.tsManual1.ResumeLayout(false);
            this.tsManual1.PerformLayout();
            this.tpResultSets.ResumeLayout(false);
            this.tpResultSets.PerformLayout();
            this.gbPerformance.ResumeLayout(false);
            this.gbPerformance.PerformLayout();
            this.gbpfmClmCalcu.ResumeLayout(false);
            this.gbpfmClmCalcu.PerformLayout();
            this.gbUnidentPeak.ResumeLayout(false);
            this.gbUnidentPeak.PerformLayout();
            this.gbUseScaleF.ResumeLayout(false);
            this.gbUseScaleF.PerformLayout();
            this.gbRltStyle.ResumeLayout(false);
            this.gbRltStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvIstdManu)).EndInit();
            this.tpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).EndInit();
            this.cmsColumnSet.ResumeLayout(false);
            this.tpPerformance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvPerform)).EndInit();
            this.tpInformation.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tpAttribute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvCdfAttrib)).EndInit();
            this.tpInsConfig.ResumeLayout(false);
            this.tpInsConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIC)).EndInit();
            this.tsGraph.ResumeLayout(false);
            this.tsGraph.PerformLayout();
            this.tpSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            this.cmsSummary.ResumeLayout(false);
            this.tpSST.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSstCmpd)).EndInit();
            this.cmsSstCmpd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSstCmpds)).EndInit();
            this.cmsSstCmpds.ResumeLayout(false);
            this.tpSpectrum.ResumeLayout(false);
            this.tpSpectrum.PerformLayout();
            this.tcSpectrum.ResumeLayout(false);
            this.tpSpecAttrib.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSpecAttrib)).EndInit();
            this.tsSpectrum.ResumeLayout(false);
            this.tsSpectrum.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
