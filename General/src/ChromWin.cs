/*
 * Declares the state of a Windows Forms window: menus, tool strips, tab pages, grids with their
 * columns, buttons, file and option dialogs, helper objects, and values shared across windows.
 * Fields written without an initializer start as null, false or zero and keep that value until
 * assigned. Fields with an initializer are created in declaration order each time a window object
 * is constructed, before any constructor body runs. Static fields exist once for the type, so
 * every open window reads and writes the same values, and those values outlive any single window.
 * The Dispose override releases the component container and then always hands off to the base
 * form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using prinolio;
using prinolio.cdf;
using prinolio.display;
using prinolio.language;

namespace General
{
	namespace ChromProc
	{
		/// <summary>
		/// 色谱处理窗口类。
		/// </summary>
		public partial class ChromWin : System.Windows.Forms.Form
		{
			#region 初始化

			/// <summary>
			/// Holds components that are disposed together with the form; it has no initializer, so
			/// it stays null unless assigned, which is the case Dispose checks for.
			/// </summary>
			private System.ComponentModel.IContainer components;
			/// <summary>
			/// Menu strip, menu items and tool strips for the window's commands; like the other
			/// designer-style controls here, they are declared without initializers and are null
			/// until assigned, so using one before that throws NullReferenceException.
			/// </summary>
			private System.Windows.Forms.MenuStrip menuStrip1;
			private System.Windows.Forms.ToolStripMenuItem miFile;
			private System.Windows.Forms.ToolStripMenuItem miFiOverlay;
			private System.Windows.Forms.ToolStripMenuItem miView;
			private System.Windows.Forms.ToolStripMenuItem miHelp;
			private System.Windows.Forms.ToolStrip tsMain;
			private System.Windows.Forms.ToolStripButton btnOverlay;
			private System.Windows.Forms.ToolStripButton btnOpenCDF;
			private System.Windows.Forms.ToolStripButton btnSave;
			private System.Windows.Forms.ToolStripButton btnCloseAll;
			private System.Windows.Forms.StatusStrip statusStrip1;
			private System.Windows.Forms.ToolStripStatusLabel tslbExplain;
			private prinolio.fileBrowser fbChrom;
			private System.Windows.Forms.Splitter spltChrom;
			private System.Windows.Forms.TabPage tpChroms;
			private System.Windows.Forms.TabPage tpSummary;
			private System.Windows.Forms.TabPage tpSpectrum;
			private System.Windows.Forms.ToolStripMenuItem miFiChmBrowser;
			private System.Windows.Forms.ToolStripMenuItem miFiOpen;
			private System.Windows.Forms.ToolStripMenuItem miFiCloseAll;
			/// <summary>
			/// Separators only divide items visually inside a strip and carry no behaviour of their
			/// own.
			/// </summary>
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
			private System.Windows.Forms.ToolStripButton btnChmBrowser;
			private System.Windows.Forms.ToolStripMenuItem miFiSave;
			private System.Windows.Forms.ToolStripMenuItem miFiSaveAs;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
			private System.Windows.Forms.ToolStrip tsGraph;
			private System.Windows.Forms.ToolStripLabel lbTimeFrom;
			/// <summary>
			/// These range boxes are ToolStripTextBox controls whose Text is a string, so any
			/// numeric bound typed into them has to be parsed before use, and a parse of empty or
			/// non-numeric input can fail.
			/// </summary>
			private System.Windows.Forms.ToolStripTextBox tbTimeFrom;
			private System.Windows.Forms.ToolStripLabel lbTimeTo;
			private System.Windows.Forms.ToolStripTextBox tbTimeTo;
			private System.Windows.Forms.ToolStripLabel lbSignalFrom;
			private System.Windows.Forms.ToolStripTextBox tbSignalFrom;
			private System.Windows.Forms.ToolStripLabel lbSignalTo;
			private System.Windows.Forms.ToolStripTextBox tbSignalTo;
			private System.Windows.Forms.ToolStripButton btnBack;
			private System.Windows.Forms.ToolStripButton btnNext;
			private System.Windows.Forms.ToolStripLabel lbAuxStyle;
			private System.Windows.Forms.ToolStripButton btnChmInfo;
			private CdfPanel cpChroms;
			private System.Windows.Forms.Splitter splitter1;
			/// <summary>
			/// A tab control shows one page at a time, so the controls on tpMethod, tpResult,
			/// tpPerformance and tpInformation are visible only while their page is selected.
			/// </summary>
			private System.Windows.Forms.TabControl tcChrom;
			private System.Windows.Forms.TabPage tpMethod;
			private System.Windows.Forms.TabPage tpResult;
			private System.Windows.Forms.TabPage tpPerformance;
			private System.Windows.Forms.TabPage tpInformation;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
			private System.Windows.Forms.ToolStripMenuItem miFiExport;
			private System.Windows.Forms.ToolStripMenuItem miFiExit;
			private System.Windows.Forms.ToolStripMenuItem miExpSignalText;
			private System.Windows.Forms.ToolStripMenuItem miExpFinger;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
			private System.Windows.Forms.ToolStripMenuItem miExpGraph;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
			private System.Windows.Forms.ToolStripButton btnOption;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
			private System.Windows.Forms.ToolStripButton btnPreview;
			private System.Windows.Forms.ToolStripButton btnPrint;
		
			/// <summary>
			/// 释放所有正在使用的资源。
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				// Only the managed path (disposing is true, reached through Dispose()) releases
				// the container; on the finalizer path (false), other managed objects may already
				// be finalized and must not be touched. The null check covers a form whose
				// container was never assigned.
				if( disposing && components != null )
				{
					// Disposing the container disposes every component that was added to it, in
					// one call.
					components.Dispose();
				}
				// Runs on both paths after the container is released; the base Form frees its own
				// resources, including its child controls when disposing is true, so skipping it
				// would leave them alive.
				base.Dispose( disposing );
			}
			#endregion

			private System.Windows.Forms.ToolStripMenuItem miVwTopMost;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
			private System.Windows.Forms.ToolStripMenuItem miVwOption;
			private prinolio.myGridView gvItgGlobal;
			private prinolio.myGridView gvItgTimePP;
			private System.Windows.Forms.TabControl tcMethod;
			private System.Windows.Forms.TabPage tpItgGlobal;
			private System.Windows.Forms.TabPage tpItgManual;
			private prinolio.myGridView gvItgManuls;
			private System.Windows.Forms.Button btnMtdApplyOther;
			private System.Windows.Forms.Button btnMtdApply;
			private System.Windows.Forms.Button btnMtdExport;
			private System.Windows.Forms.Button btnMtdImport;
			private System.Windows.Forms.Button btnMtdDefault;
			private System.Windows.Forms.ToolStrip tsManual1;
			private System.Windows.Forms.ToolStripButton btnMuAddPosi;
			private System.Windows.Forms.ToolStripButton btnMuAddNeg;
			private System.Windows.Forms.ToolStripButton btnMuDel;
			private System.Windows.Forms.ToolStripButton btnMuSplit;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
			private System.Windows.Forms.ToolStripMenuItem miHpHelp;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
			private System.Windows.Forms.ToolStripButton btnMuMoveV;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
			private System.Windows.Forms.Label lbNoiseDrift;
			private prinolio.myGridView gvResult;
			/// <summary>
			/// A context menu strip appears only when a control it is attached to is right-clicked,
			/// so one that is attached to nothing never shows.
			/// </summary>
			private System.Windows.Forms.ContextMenuStrip cmsColumnSet;
			private System.Windows.Forms.ToolStripMenuItem miColumnSet;
			private System.Windows.Forms.ToolStripMenuItem miDefaultClmSet;
			private prinolio.myGridView gvPerform;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
			private System.Windows.Forms.ToolStripButton btnCalcuStyle;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
			private System.Windows.Forms.ToolStripButton btnWS;
			private System.Windows.Forms.ToolStripMenuItem miVwLanguage;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
			private System.Windows.Forms.TextBox tbGrpName;
			private System.Windows.Forms.Label lbGrpName;
			private System.Windows.Forms.TabPage tpResultSets;
			private System.Windows.Forms.Button btnClearCalibFile;
			private System.Windows.Forms.GroupBox gbUnidentPeak;
			private System.Windows.Forms.TextBox tbupFactor;
			private System.Windows.Forms.Label label7;
			private System.Windows.Forms.Label lbupFactor;
			private System.Windows.Forms.Label lbupRespStyle;
			private System.Windows.Forms.ComboBox cbupRespStyle;
			private System.Windows.Forms.GroupBox gbUseScaleF;
			private System.Windows.Forms.TextBox tbsfUnit;
			private System.Windows.Forms.TextBox tbsfScaleF;
			private System.Windows.Forms.Label lbsfUnit;
			private System.Windows.Forms.Label lbsfScaleF;
			private System.Windows.Forms.GroupBox gbRltStyle;
			/// <summary>
			/// With the default AutoCheck, radio buttons that share a parent are mutually
			/// exclusive, so checking one of these three clears the others without extra code.
			/// </summary>
			private System.Windows.Forms.RadioButton rbrsCalibPeak;
			private System.Windows.Forms.RadioButton rbrsIdentPeak;
			private System.Windows.Forms.RadioButton rbrsDtecPeak;
			/// <summary>
			/// Unlike the radio buttons, these check boxes toggle independently of each other and
			/// of the radio group.
			/// </summary>
			private System.Windows.Forms.CheckBox cbrsHideInternal;
			private System.Windows.Forms.CheckBox cbUseScaleF;
			private System.Windows.Forms.ComboBox cbCalcu;
			private System.Windows.Forms.TextBox tbCalibFile;
			private System.Windows.Forms.Label lbCalcu;
			private System.Windows.Forms.Label lbCalibFile;
			private System.Windows.Forms.GroupBox gbCurrent;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
			private System.Windows.Forms.ToolStripMenuItem miVwVersion;
			private System.Windows.Forms.ToolStripMenuItem miVerGeneral;
			private System.Windows.Forms.ToolStripMenuItem miVerTVOC;
			/// <summary>
			/// A menu item's Checked state changes on click only if CheckOnClick is set; otherwise
			/// code must set Checked itself to show which item is active.
			/// </summary>
			private System.Windows.Forms.ToolStripMenuItem miLgChinese;
			private System.Windows.Forms.ToolStripMenuItem miLgEnglish;
			private System.Windows.Forms.CheckBox cbCombRlt;
			private System.Windows.Forms.GroupBox gbpfmClmCalcu;
			/// <summary>
			/// The same rule as for the other radio group applies: within one parent, at most one
			/// of these two can be checked at a time.
			/// </summary>
			private System.Windows.Forms.RadioButton rbpfmFrom50per;
			private System.Windows.Forms.RadioButton rbpfmStatistical;
			private System.Windows.Forms.TabControl tabControl2;
			private System.Windows.Forms.TabPage tpAttribute;
			private System.Windows.Forms.TabPage tpInsConfig;
			private System.Windows.Forms.ContextMenuStrip cmsManual;
			private System.Windows.Forms.ToolStripMenuItem mimulDelete;
			private prinolio.myGridView gvSummary;
			private System.Windows.Forms.ContextMenuStrip cmsSummary;
			private System.Windows.Forms.ToolStripMenuItem mismyComColumnSet;
			private System.Windows.Forms.ToolStripMenuItem mismyRltColumnSet;
			private System.Windows.Forms.ToolStripMenuItem mismyDefaultClmSet;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
			private System.Windows.Forms.ToolStripMenuItem mismyCmpdResult;
			private System.Windows.Forms.ToolStripMenuItem mismyResultCmpd;
			/// <summary>
			/// Five text columns; on screen their order follows each column's DisplayIndex in the
			/// grid, not the order in which the fields are declared here.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn csmyChmName;
			private System.Windows.Forms.DataGridViewTextBoxColumn csmyInjAmount;
			private System.Windows.Forms.DataGridViewTextBoxColumn csmySampleID;
			private System.Windows.Forms.DataGridViewTextBoxColumn csmyNoise;
			private System.Windows.Forms.DataGridViewTextBoxColumn csmyDrift;
			private prinolio.myGridView gvSstCmpds;
			private prinolio.myGridView gvSstCmpd;
			private System.Windows.Forms.ContextMenuStrip cmsSstCmpds;
			private System.Windows.Forms.ToolStripMenuItem mistNew;
			private System.Windows.Forms.ToolStripMenuItem mistOpen;
			private System.Windows.Forms.ToolStripMenuItem mistSave;
			private System.Windows.Forms.ToolStripMenuItem mistSaveAs;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
			private System.Windows.Forms.ToolStripMenuItem mistUpdateCmpds;
			private System.Windows.Forms.ContextMenuStrip cmsSstCmpd;
			private System.Windows.Forms.ToolStripMenuItem mistColumnSet;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
			private System.Windows.Forms.ToolStripMenuItem mistClearRPs;
			private System.Windows.Forms.DataGridViewTextBoxColumn cstRlt;
			private System.Windows.Forms.DataGridViewTextBoxColumn cstChromName;
			private System.Windows.Forms.ToolStripButton btnMuGroup;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
			private System.Windows.Forms.ToolStripButton btnMuSinglePeak;
			private System.Windows.Forms.ToolStripButton btnMuHoldBase;
			private System.Windows.Forms.ToolStripButton btnMuTgntTail;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
			private System.Windows.Forms.ToolStripButton btnMuForwH;
			private System.Windows.Forms.ToolStripButton btnMuBackH;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
			private System.Windows.Forms.ToolStripMenuItem miFiPrintSet;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
			private System.Windows.Forms.DataGridViewTextBoxColumn cmulStyle;
			private System.Windows.Forms.DataGridViewTextBoxColumn cmulTime1;
			private System.Windows.Forms.DataGridViewTextBoxColumn cmulTime2;
			private System.Windows.Forms.DataGridViewTextBoxColumn cmulResult;
			private System.Windows.Forms.ToolStrip tsSpectrum;
			private System.Windows.Forms.ToolStripLabel lbWaveFrom;
			/// <summary>
			/// Like the range boxes on tsGraph, these ToolStripTextBox bounds hold strings and need
			/// parsing before any numeric use.
			/// </summary>
			private System.Windows.Forms.ToolStripTextBox tbWaveFrom;
			private System.Windows.Forms.ToolStripLabel lbWaveTo;
			private System.Windows.Forms.ToolStripTextBox tbWaveTo;
			private System.Windows.Forms.ToolStripLabel lbSglFrom;
			private CdfPanel cpSpectrum;
			private System.Windows.Forms.Splitter splitter2;
			private System.Windows.Forms.TabControl tcSpectrum;
			private System.Windows.Forms.TabPage tpSpecAttrib;
			private System.Windows.Forms.TabPage tpSpecInsConfig;
			private System.Windows.Forms.ToolStripTextBox tbSglFrom;
			private System.Windows.Forms.ToolStripLabel lbSglTo;
			private System.Windows.Forms.ToolStripTextBox tbSglTo;
			private System.Windows.Forms.ToolStripButton btnspecBack;
			private System.Windows.Forms.ToolStripButton btnspecNext;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
			private System.Windows.Forms.ToolStripLabel lbspecSensor;
			private System.Windows.Forms.ToolStripButton btnCloseAllSpec;
			private System.Windows.Forms.PictureBox pbIC;
			private prinolio.myGridView gvIstdManu;
			private System.Windows.Forms.DataGridViewTextBoxColumn cimName;
			private System.Windows.Forms.DataGridViewTextBoxColumn cimAmount;
			private System.Windows.Forms.ToolStripButton btnND;
			private System.Windows.Forms.ToolStripButton btnMuDrift;
			private System.Windows.Forms.ToolStripButton btnMuNoise;
			private System.Windows.Forms.ToolStripMenuItem miLgJapan;
			/// <summary>
			/// These two are the only public controls here, so code outside this class can read or
			/// change the tcMain tab control and the tpSST page directly.
			/// </summary>
			public System.Windows.Forms.TabControl tcMain;
			public System.Windows.Forms.TabPage tpSST;
			/// <summary>
			/// A check box column stores a checked state in each row, while the other three columns
			/// in this group hold text.
			/// </summary>
			private System.Windows.Forms.DataGridViewCheckBoxColumn cscUse;
			private System.Windows.Forms.DataGridViewTextBoxColumn cscRlt;
			private System.Windows.Forms.DataGridViewTextBoxColumn cscCmpdName;
			private System.Windows.Forms.DataGridViewTextBoxColumn cscRetainT;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmCmpdName;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmRetainT;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmHalfW;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmTail;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmCapacity;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmEfficiency;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmEffRelative;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmHETP;
			private System.Windows.Forms.DataGridViewTextBoxColumn cpfmResolution;
			private System.Windows.Forms.ToolStripStatusLabel tslbUser;
			/// <summary>
			/// Two grids, each with a matching pair of item and value columns declared below
			/// (clmCdfAttr* and clmSpecAttr*).
			/// </summary>
			private prinolio.myGridView gvCdfAttrib;
			private prinolio.myGridView gvSpecAttrib;
			private System.Windows.Forms.DataGridViewTextBoxColumn clmCdfAttrItem;
			private System.Windows.Forms.DataGridViewTextBoxColumn clmCdfAttrValue;
			private System.Windows.Forms.DataGridViewTextBoxColumn clmSpecAttrItem;
			private System.Windows.Forms.DataGridViewTextBoxColumn clmSpecAttrVlaue;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
			private System.Windows.Forms.ToolStripButton btnOpenWS;
			private System.Windows.Forms.ToolStripMenuItem miFiOpenCDF;
			private System.Windows.Forms.ToolStripMenuItem miFiOpenDAT;
			private System.Windows.Forms.ToolStripMenuItem miFiOpenWS;
			private System.Windows.Forms.Label lbCalibFile2;
			private System.Windows.Forms.Label lbpfmClmUT;
			private System.Windows.Forms.TextBox tbpfmClmUT;
			private System.Windows.Forms.GroupBox gbPerformance;
			private System.Windows.Forms.Label lbpfmClmLength;
			private System.Windows.Forms.TextBox tbpfmClmLength;
			private System.Windows.Forms.ToolStripButton btnMuTgntHead;
			private System.Windows.Forms.ToolStripMenuItem miFiOpenTXT;
			private System.Windows.Forms.Button btnAppendR;
			private System.Windows.Forms.Button btnDeleteR;

			/// <summary>
			/// Window settings; LoadUI reads them from Config/&lt;user&gt;.ui1.
			/// </summary>
			private win_info wInfo = new win_info();
			/// <summary>
			/// Twelve columns: seven text columns from ctppTimeA to ctppDrift, then five check box
			/// columns from ctppShoulder to ctppHold; code that reads cells by index must follow
			/// the order the grid holds them in.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppTimeA;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppTimeB;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppWidth;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppSlope;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppMinHeight;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppMinArea;
			private System.Windows.Forms.DataGridViewTextBoxColumn ctppDrift;
			private System.Windows.Forms.DataGridViewCheckBoxColumn ctppShoulder;
			private System.Windows.Forms.DataGridViewCheckBoxColumn ctppNegtive;
			private System.Windows.Forms.DataGridViewCheckBoxColumn ctppLock;
			private System.Windows.Forms.DataGridViewCheckBoxColumn ctppTail;
			private System.Windows.Forms.DataGridViewCheckBoxColumn ctppHold;
			/// <summary>
			/// Ten columns: eight text columns from cgblWidth to cgblDrift and two check box
			/// columns, cgblShoulder and cgblNegtive, which carry the same two flag names as the
			/// first two check box columns of the ctpp group.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblWidth;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblSlope;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblSampleAmount;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblMinHeight;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblMinArea;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblLockTime;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblAutoWidthT;
			private System.Windows.Forms.DataGridViewTextBoxColumn cgblDrift;
			private System.Windows.Forms.DataGridViewCheckBoxColumn cgblShoulder;
			private System.Windows.Forms.DataGridViewCheckBoxColumn cgblNegtive;
			
			/// <summary>
			/// A string array with no initializer; it is null, not empty, until assigned, so
			/// reading its Length before then throws.
			/// </summary>
			private string[] smyCmpds;

			/// <summary>
			/// Two arrays of the same element type, both null until assigned; arrays are reference
			/// types, so assigning one field to the other makes both share a single array instead
			/// of copying it.
			/// </summary>
			private prinolio.gvColumnItem[] cisSmyResults;
			private prinolio.gvColumnItem[] dftSmyResults;

			private System.Windows.Forms.Button btnManagerSign;

			/// <summary>
			/// 当前波谱显示窗口实例。
			/// </summary>
			private prinolio.display.cdfDis wd = new prinolio.display.cdfDis(null);
			/// <summary>
			/// 峰宽计算对话框。
			/// </summary>
			private PeakCalcuDlg dlgWidthCalcu = new PeakCalcuDlg();

			/// <summary>
			/// Sixteen result columns: twelve named ones from crltCmpdName to crltAmountPer,
			/// followed by four numbered custom columns.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn crltCmpdName;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltPeakStyle;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltRetainT;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltWidth;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltHalfW;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltArea;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltAreaPer;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltHeight;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltHeightPer;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltS_N;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltAmount;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltAmountPer;
			/// <summary>
			/// The numbered custom columns share the prefix held in cus_name, so "crltCustom"
			/// followed by an index from 0 to 3 spells each of their field names.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn crltCustom0;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltCustom1;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltCustom2;
			private System.Windows.Forms.DataGridViewTextBoxColumn crltCustom3;

			private System.Windows.Forms.ToolStripButton lstManualChecked;
			/// <summary>
			/// Each window constructs its own six file dialogs when it is created; because one
			/// instance is kept for each purpose, properties such as FileName and InitialDirectory
			/// that are set on a dialog persist between its showings.
			/// </summary>
			private System.Windows.Forms.SaveFileDialog sfdMtd = new System.Windows.Forms.SaveFileDialog();
			private System.Windows.Forms.OpenFileDialog ofdMtd = new System.Windows.Forms.OpenFileDialog();
			private System.Windows.Forms.OpenFileDialog ofdChrom = new System.Windows.Forms.OpenFileDialog();
			private System.Windows.Forms.SaveFileDialog sfdChrom = new System.Windows.Forms.SaveFileDialog();
			private System.Windows.Forms.OpenFileDialog ofdCal = new System.Windows.Forms.OpenFileDialog();
			private System.Windows.Forms.OpenFileDialog ofdSpec = new System.Windows.Forms.OpenFileDialog();
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
			private System.Windows.Forms.ToolStripMenuItem miExpResultPath;
			private System.Windows.Forms.ToolStripMenuItem miExpToResultTxt;
			/// <summary>
			/// Unlike the dialogs above, these two have no initializer and are null until assigned.
			/// </summary>
			private System.Windows.Forms.FolderBrowserDialog fbdResultPath;
			private System.Windows.Forms.SaveFileDialog sfdResultTxt;
			private System.Windows.Forms.ToolStripMenuItem miN2kDAT;
			/// <summary>
			/// dlgOption is declared without an initializer, while dlgGvColumn on the next line is
			/// created together with the window.
			/// </summary>
			private prinolio.optionDlg dlgOption;
			private prinolio.GvClmDlg dlgGvColumn = new prinolio.GvClmDlg();


			/// <summary>
			/// Delegate types from prinolio.cdf. They hold the open, save and file-change callbacks, so
			/// calling one while it is unassigned throws a NullReferenceException.
			/// </summary>
			private prinolio.cdf.ShowOpenDialog showOpenDialog;
			private prinolio.cdf.ShowSaveDialog showSaveDialog;
			private prinolio.cdf.ChangeFile changeFile;
			/// <summary>
			/// A second cdfDis, separate from wd but built the same way with a null argument; each
			/// window gets its own pair.
			/// </summary>
			private prinolio.display.cdfDis cd = new prinolio.display.cdfDis(null);

			/// <summary>
			/// *.cdf物件实例（s）。
			/// </summary>
			private static MyCDF[] bpcdfs = null;
			
			/// <summary>
			/// 用于w-s图片复印的信息。
			/// </summary>
			private static win_info bpwInfo;

			/// <summary>
			/// 色谱显示框的一组实例。
			/// </summary>
			/// <seealso cref="prinolio.display.DisLg"/>
			private static prinolio.display.DisLg bpcurrent;

			/// <summary>
			/// 被处理的色谱个数。
			/// </summary>
			private static int chmno; 
		
			/// <summary>
			/// 每页数据起始部分的坐标
			/// </summary>
			private int i1, i2, i3;
			
			/// <summary>
			/// 标题部分的坐标
			/// </summary>
			private float lfBegin;
			
			/// <summary>
			/// The next three fields are arrays with no initializer, so each is null until
			/// assigned, and none is given a size here.
			/// </summary>
			private prinolio.gvColumnItem[] prt_cis;
		
			private float[] widths;

			private System.Drawing.StringAlignment[] aligns;

			/// <summary>
			/// Static, so this array of print-page handlers is a single array for the whole type,
			/// shared by every window and kept after any one window is disposed.
			/// </summary>
			private static System.Drawing.Printing.PrintPageEventHandler[] printPages;

			/// <summary>
			/// Created with the window, while sstCmpd below starts as null, so code that uses
			/// sstCmpd must allow for it being unset.
			/// </summary>
			private SstCmpds sstCmpds = new SstCmpds();
			private prinolio.gvColumnItem[] dftSstResults;
			/// <summary>
			/// A second pair of open and save dialogs, also created per window, with FileName and
			/// similar settings kept between showings.
			/// </summary>
			private System.Windows.Forms.OpenFileDialog ofdSST = new System.Windows.Forms.OpenFileDialog();
			private System.Windows.Forms.SaveFileDialog sfdSST = new System.Windows.Forms.SaveFileDialog();
			private SstCmpd sstCmpd;
			/// <summary>
			/// 指示窗体正在刷新，用于减少刷新时间。
			/// </summary>
			private bool winfreshing;

			/// <summary>
			/// Unlike the designer-style grids declared above, this grid is created in code during
			/// field initialization, so it exists as soon as the window object does.
			/// </summary>
			private prinolio.myGridView gvsst = new prinolio.myGridView();

			/// <summary>
			/// Public and static: a single image for the whole program that any class can read or
			/// replace and that every window shares.
			/// </summary>
			public static System.Drawing.Image user_sign_file;
			/// <summary>
			/// Created with the window; its Value is a decimal kept within Minimum and Maximum (0
			/// and 100 by default), and assigning a value outside that range throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			private System.Windows.Forms.NumericUpDown nudSpecSensor = new System.Windows.Forms.NumericUpDown();

			/// <summary>
			/// Bitmap arrays that are null until assigned; each Bitmap element holds GDI+ resources
			/// that are freed only by Dispose or by finalization.
			/// </summary>
			private System.Drawing.Bitmap[] bmpWS;

			private System.Drawing.Bitmap[] bmpND;

			/// <summary>
			/// Created with the window, so this object exists before any method settings are loaded
			/// into it.
			/// </summary>
			private ChromMethod method = new ChromMethod();

			private string cus_name = "crltCustom";

			private string ResultPath = "";

			/// <summary>
			/// Computed once per window at construction from the executable's folder; for example,
			/// a StartupPath of C:\Prog gives C:\Prog/Config/ChromWin.sys, which Windows file APIs
			/// accept despite the mixed separators, and later changes to the working directory do
			/// not affect it.
			/// </summary>
			private string sys_file = Application.StartupPath + "/Config/ChromWin.sys";
		}
	}
}
