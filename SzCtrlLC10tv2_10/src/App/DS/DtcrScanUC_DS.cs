/*
 * Drives a detector wavelength scan from a WinForms panel through the IDtcrScan interface of the
 * first entry in Ctrls. A blank scan calls back into UpdateDgvScan, which copies the detector's
 * blank readings into the grid. Start then turns the grid rows into blank values for the sample
 * scan. Both buttons start a run or stop the running one, and TimerUpdate, polled from outside,
 * restores their idle captions. InsManage must be set to an InstruManage_DS before any click,
 * because the handlers write WvSave and WvSavePath on it and read its ScanSampleUC. The grid can
 * be saved to and loaded from tab-separated .bs files, and .WS spectrum files are chosen or opened
 * through the same two dialogs.
 */
using log4net;
using GalraLia;
using SzDataService.Base;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlLC10tv2_10.App.DS
{
    /// <summary>
    /// Panel for a detector wavelength scan: a blank scan fills the grid, and the sample scan is
    /// then started with the grid's rows as its blank values.
    /// </summary>
    public class DtcrScanUC_DS : MyBaseUC
    {
        /// <summary>
        /// Static, so every instance of the panel logs under this one logger, named after the
        /// declaring type.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;
        private Button btnStart;
        private ComboBox cbStep;
        private Button btnScanBlank;
        private TextBox tbEnd;
        private Label lbEnd;
        private TextBox tbStart;
        private Label lbStart;
        private RadioButton rbLight;
        private DataGridView dgvScan;
        private DataGridViewTextBoxColumn clmScanWave;
        private DataGridViewTextBoxColumn clmScanValue;
        private Label lbStep;
        /// <summary>
        /// Shared by the load and view handlers, each of which resets Filter and InitialDirectory
        /// before showing it, so a new caller must do the same.
        /// </summary>
        protected OpenFileDialog openDlg;
        /// <summary>
        /// Shared by the save-blank and set-path handlers in the same way as openDlg.
        /// </summary>
        protected SaveFileDialog saveDlg;
        /// <summary>
        /// Attached to the grid as its context menu in InitializeComponent, and holds the save and
        /// load items.
        /// </summary>
        protected ContextMenuStrip cmsScan;
        private ToolStripMenuItem saveScanBlankToolStripMenuItem;
        private ToolStripMenuItem loadScanBlankToolStripMenuItem;
        private Button btnSetPath;
        private Label lbPath;
        private CheckBox cbxSave;
        private Button btnView;

        /// <summary>
        /// Only builds the controls; it sets no name, data or translated captions and leaves both
        /// buttons enabled.
        /// </summary>
        public DtcrScanUC_DS()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Both buttons start disabled; TimerUpdate enables them once the first control reports the
        /// Free status.
        /// </summary>
        public DtcrScanUC_DS(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            // Must run first, because every line below touches controls created there.
            InitializeComponent();


            ucName = Lang.PS("检测器");
            ucData = new DtcrUCData((ICtrlService)new DtcrXmlService(),"Detector");
            btnScanBlank.Enabled = this.btnStart.Enabled = false;
            // Selects the item "1". ConvertToDtcrScanBean parses SelectedItem, and with no
            // selection it would parse an empty string and throw a FormatException.
            cbStep.SelectedIndex = 0;
            // Checked by default, so WvSave is true at the first scan unless the user clears the
            // box.
            cbxSave.Checked = true;


            this.Text = Lang.PS("波长扫描");
            btnScanBlank.Text = Lang.PS("空白");
            btnStart.Text = Lang.PS("开始");
            btnSetPath.Text = Lang.PS("保存谱图");
            lbEnd.Text = Lang.PS("结束波长");
            lbStart.Text = Lang.PS("开始波长");
            lbStep.Text = Lang.PS("步长");

            clmScanValue.HeaderText = Lang.PS("空白值");
            clmScanWave.HeaderText = Lang.PS("波长") + "[nm]";

            loadScanBlankToolStripMenuItem.Text = Lang.PS("载入");
            saveScanBlankToolStripMenuItem.Text = Lang.PS("保存");

            this.rbLight.Text = Lang.PS("吸光度");
            this.lbPath.Text = Lang.PS("谱图保存路径");
            this.btnView.Text = Lang.PS("查看谱图");


        }

        /// <summary>
        /// Set from outside. If it is null or not an InstruManage_DS, the handlers throw inside
        /// their try, and the catch logs the error and shows it.
        /// </summary>
        public InstruManage InsManage { get; set; }

        /// <summary>
        /// Polled on a timer. When the detector is Free and a button is still disabled or shows the
        /// stop caption, both buttons return to their idle captions. The blank button is enabled
        /// only in light mode.
        /// </summary>
        public override void TimerUpdate()
        {
            // If Ctrls[0] is not an IDtcrScan, iDtcr is null and the status read throws; this
            // method has no catch of its own.
            IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
            // This compares the button caption with the translated stop text, so it relies on
            // Lang.PS returning the same string every time.
            if (iDtcr.DtcrStatus == Detector.Status.Mau && (!btnStart.Enabled || btnStart.Text == Lang.PS("停止")))
            {
                btnStart.Enabled = true;
                // rbLight starts checked in InitializeComponent and is the only radio button here,
                // so in the default state the blank button is enabled.
                btnScanBlank.Enabled = rbLight.Checked;
                btnScanBlank.Text = Lang.PS("空白");
                btnStart.Text = Lang.PS("开始");
                rbLight.Enabled = true;

            }
            // The save path and save flag are locked during a blank or wavelength scan, so a
            // running scan keeps the settings it started with.
            cbxSave.Enabled = btnSetPath.Enabled = iDtcr.DtcrStatus != Detector.Status.ScanBlank && iDtcr.DtcrStatus != Detector.Status.ScanMau;
        }

        /// <summary>
        /// A parse failure and a value rejected by ValidateWave both cancel validation. This keeps
        /// focus in the box, and ValidateChildren then returns false in the click handlers.
        /// </summary>
        private void tbStart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A blank box or text such as "abc" gives a FormatException. A number too large
                // for float gives an OverflowException, which falls to the general catch.
                float wave = float.Parse(tbStart.Text.Trim().ToString());
                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                // Only an exception from ValidateWave counts as a rejection; no return value is
                // read.
                iDtcr.ValidateWave(wave);
            }
            catch (FormatException)
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbStart.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // The exception message is passed through Lang.PS, so rejection text from
                // ValidateWave is shown translated.
                MessageBox.Show(Lang.PS(ex.Message));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the same checks as tbStart_Validating to the end box; the start and end values
        /// are not compared with each other here.
        /// </summary>
        private void tbEnd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                float wave = float.Parse(tbEnd.Text.Trim().ToString());
                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                iDtcr.ValidateWave(wave);
            }
            catch (FormatException)
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbEnd.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Lang.PS(ex.Message));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Acts as a toggle: it starts a blank scan unless one is already running, in which case it
        /// stops it. The captions are then set from the detector's status after the call, not from
        /// the intended action.
        /// </summary>
        private void btnScanBlank_Click(object sender, EventArgs e)
        {
            try
            {
                // Raises both Validating handlers. If either cancels, they have already shown
                // their message, so the click just returns.
                if (!ValidateChildren()) return;
                // Built on both branches, so a parse error also reaches the catch when the press
                // is meant to stop.
                DtcrScanBean bean = ConvertToDtcrScanBean();
                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                if (iDtcr.DtcrStatus != Detector.Status.ScanBlank)
                {
                    // The grid is cleared before starting because UpdateDgvScan writes rows by
                    // index and only adds rows when the grid is shorter than the result list.
                    dgvScan.Rows.Clear();
                    (InsManage as InstruManage_DS).WvSave = cbxSave.Checked;
                    // UpdateDgvScan is passed as the callback that copies the blank readings into
                    // the grid.
                    iDtcr.ScanBlankStart(InsManage, bean.Step, bean.StartWave, bean.EndWave, UpdateDgvScan);
                }
                else
                    iDtcr.ScanBlankStop(InsManage);

                // The status is read again after the call, so if the detector has not entered
                // ScanBlank, the caption stays at its idle text and Start is re-enabled.
                if (iDtcr.DtcrStatus == Detector.Status.ScanBlank)
                {
                    btnScanBlank.Text = Lang.PS("停止");
                    btnStart.Enabled = false;
                }
                else
                {
                    btnScanBlank.Text = Lang.PS("空白");
                    btnStart.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with message and stack trace and then shown untranslated,
                // unlike the messages from the Validating handlers.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Also a toggle. Either WavelengthScan or WavelengthScanSample counts as running, so
        /// pressing during either state stops the scan.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateChildren()) return;
                // Each grid row becomes {wave, value, null}. An empty grid gives an empty blank
                // list. A cell that does not convert to float throws, and the scan is not started.
                List<float?[]> blankValues = new List<float?[]>();
                // AllowUserToAddRows is false, so there is no empty new-row placeholder and every
                // counted row is a data row.
                for (int i = 0; i < dgvScan.Rows.Count; i++)
                {
                    // Loaded rows hold strings and scanned rows hold float? entries. Both pass
                    // through Util.ConvertCellValue before the cast to float.
                    float wave = (float)Util.ConvertCellValue(dgvScan.Rows[i].Cells[0], typeof(float));
                    float value = (float)Util.ConvertCellValue(dgvScan.Rows[i].Cells[1], typeof(float));
                    blankValues.Add(new float?[] { wave, value, null });
                }

                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                DtcrScanBean bean = ConvertToDtcrScanBean();
                // Only ScanMau and ScanPower count as running here. Any other status, including
                // ScanBlank, takes the start branch, and btnScanBlank_Click disables this button
                // during a blank scan.
                if (iDtcr.DtcrStatus != Detector.Status.ScanMau && iDtcr.DtcrStatus != Detector.Status.ScanPower)
                {
                    (InsManage as InstruManage_DS).WvSave = cbxSave.Checked;
                    // The blank list is passed whatever the mode, and WvSave is copied first so
                    // the run uses the box's current state.
                    iDtcr.ScanWaveStart(InsManage, bean.Mode, bean.Step, bean.StartWave, bean.EndWave, blankValues);
                }
                else
                    iDtcr.ScanWaveStop(InsManage);

                if (iDtcr.DtcrStatus == Detector.Status.ScanMau || iDtcr.DtcrStatus == Detector.Status.ScanPower)
                {
                    btnStart.Text = Lang.PS("停止");
                    btnScanBlank.Enabled = false;
                }
                else
                {
                    btnStart.Text = Lang.PS("开始");
                    // The blank button is enabled again only in light mode, matching TimerUpdate.
                    btnScanBlank.Enabled = rbLight.Checked;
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
        /// Reads the form without the Validating checks, so callers run ValidateChildren first. The
        /// step is parsed from the selected item, which the constructor sets to index 0.
        /// </summary>
        private DtcrScanBean ConvertToDtcrScanBean()
        {
            // Concatenation turns the selected item into its text: "2" gives a step of 2. The
            // items run from "1" to "5".
            float step = float.Parse(cbStep.SelectedItem + "");
            // No Trim here, but float.Parse with default styles accepts leading and trailing
            // spaces, so " 200 " still parses.
            float startWave = float.Parse(tbStart.Text);
            float endWave = float.Parse(tbEnd.Text);
            // The checked radio button selects Mau (absorbance); otherwise the mode is Power.
            Detector.ScanMode mode = rbLight.Checked ? Detector.ScanMode.Mau : Detector.ScanMode.Power;
            // The constructor takes start, end, step, mode, while ScanBlankStart takes step,
            // start, end, so the order matters when passing fields.
            return new DtcrScanBean(startWave, endWave, step, mode);
        }

        /// <summary>
        /// May be called from outside the UI thread, so every grid write goes through Invoke. The
        /// loop stops as soon as light mode is turned off.
        /// </summary>
        private void UpdateDgvScan()
        {
            // Stops a callback that arrives after the panel is closed from invoking on a disposed
            // grid.
            if (this.IsDisposed) return;
            IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
            // The whole list is rewritten from index 0 on each call. With 3 values and a 1-row
            // grid, row 0 is overwritten and rows 1 and 2 are added.
            List<float?[]> values = iDtcr.ScanBlankValues;
            if (values != null)
            {
                // Invoke is synchronous, so the captured loop variable i still holds this
                // iteration's value when the delegate runs.
                for (int i = 0; i < values.Count && rbLight.Checked; i++)
                {
                    // Invoke blocks the calling thread until the UI thread has run the delegate,
                    // once per row.
                    dgvScan.Invoke(new EventHandler(delegate
                    {
                        // Rows are only ever added here, never removed, so stale rows beyond the
                        // new count stay unless the grid was cleared first.
                        if (i + 1 > dgvScan.Rows.Count)
                            dgvScan.Rows.Add();
                        // Cells are indexed by column Index here but by 0 and 1 elsewhere; these
                        // agree because the columns are added as wave, then value.
                        dgvScan.Rows[i].Cells[clmScanWave.Index].Value = values[i][0];
                        dgvScan.Rows[i].Cells[clmScanValue.Index].Value = values[i][1];
                    }));
                }
            }
        }

        private void saveScanBlankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Refusals are raised as exceptions so that the shared catch below logs them and
                // shows them.
                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                // Saving is refused only during a blank scan, while the grid is being filled.
                if (iDtcr.DtcrStatus == Detector.Status.ScanBlank) throw new Exception("正在波长扫描，不能保存");

                // An empty grid has nothing to save, so the dialog is not shown.
                if (dgvScan.Rows.Count == 0)
                    throw new Exception("没有数据");

                // Creating the folder first lets the dialog open in it on first use.
                if (!Directory.Exists(Constant.FILE_DIR_EXPORT))
                    Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);

                saveDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                saveDlg.Filter = "BS " + Lang.PS("文件") + "(*.bs)|*.bs";
                saveDlg.RestoreDirectory = true;
                // Cancel writes nothing and shows no message.
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create below overwrites an existing file of the same name.
                    string file = saveDlg.FileName;
                    // The file is written as one "wave<TAB>value" line per row. Empty cells are
                    // written as empty text.
                    FileStream fs = new FileStream(file, FileMode.Create);
                    StreamWriter sr = new StreamWriter(fs);
                    for (int i = 0; i < dgvScan.Rows.Count; i++)
                    {
                        // value + "" gives "" for a null cell and the current-culture text of a
                        // number, for example 200 gives "200".
                        string wave = dgvScan.Rows[i].Cells[0].Value + "";
                        string value = dgvScan.Rows[i].Cells[1].Value + "";
                        sr.WriteLine(wave + "\t" + value);
                    }

                    // Closing the writer flushes the buffered lines and closes fs as well; the
                    // later fs.Close is a second close, which FileStream accepts.
                    sr.Close();
                    fs.Close();
                    MessageBox.Show(Lang.PS("保存成功"));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void loadScanBlankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IDtcrScan iDtcr = Ctrls[0] as IDtcrScan;
                // Loading is refused during a blank or wavelength scan, because the grid supplies
                // the blank values.
                if (iDtcr.DtcrStatus == Detector.Status.ScanBlank || iDtcr.DtcrStatus == Detector.Status.ScanMau) throw new Exception("正在波长扫描，不能载入");

                // Same folder set-up as in the save handler, so both dialogs start in the export
                // folder.
                if (!Directory.Exists(Constant.FILE_DIR_EXPORT))
                    Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);

                openDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                openDlg.Filter = "BS " + Lang.PS("文件") + "(*.bs)|*.bs";
                openDlg.RestoreDirectory = true;
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    string file = openDlg.FileName;
                    // OpenOrCreate means a missing file gives an empty grid instead of an error.
                    // The grid is cleared before reading.
                    FileStream fs = new FileStream(file, FileMode.OpenOrCreate);
                    StreamReader sr = new StreamReader(fs);
                    // Cleared only after the dialog returns OK, so cancelling keeps the current
                    // grid.
                    dgvScan.Rows.Clear();
                    while (!sr.EndOfStream)
                    {
                        // A line without a tab makes values[1] throw; the rows read so far stay in
                        // the grid.
                        string[] values = sr.ReadLine().Split('\t');
                        // Rows.Add returns the index of the new row, which the next two lines
                        // fill.
                        int i = dgvScan.Rows.Add();
                        // Cells keep the raw strings: "200\t0.5" gives "200" and "0.5". Fields
                        // after the second tab are ignored, and the text is converted only when
                        // Start is pressed.
                        dgvScan.Rows[i].Cells[0].Value = values[0];
                        dgvScan.Rows[i].Cells[1].Value = values[1];
                    }
                    sr.Close();
                    // Reached only when every line parsed; an exception skips both closes and goes
                    // to the catch.
                    fs.Close();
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
        /// Only records the target file for scan results. Whether anything is written depends on
        /// WvSave, which is copied when a scan starts.
        /// </summary>
        private void btnSetPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates the export folder so the dialog can open in it.
                if (!Directory.Exists(Constant.FILE_DIR_EXPORT))
                    Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);

                saveDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                // The .WS filter differs from the .bs filter used for blank files, and both share
                // saveDlg.
                saveDlg.Filter = "WS " + Lang.PS("文件") + "(*.WS)|*.WS";
                saveDlg.RestoreDirectory = true;
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    (InsManage as InstruManage_DS).WvSavePath = saveDlg.FileName;
                    // Until a path is chosen, the label shows the translated caption set in the
                    // constructor.
                    lbPath.Text = saveDlg.FileName;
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
        /// Opens a saved .WS spectrum in the sample scan panel reached through InsManage.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(Constant.FILE_DIR_EXPORT))
                    Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);

                openDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                openDlg.Filter = "WS " + Lang.PS("文件") + "(*.WS)|*.WS";
                openDlg.RestoreDirectory = true;
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    // If ScanSampleUC is not a ScanSampleUC_DS, the as cast gives null, the cast
                    // to CDFScanUC passes it through, and the LoadFile call throws into the catch.
                    string file = openDlg.FileName;
                    // The key is the file name without its extension and the value is the full
                    // path, as passed to LoadFile.
                    var kv = new KeyValuePair<string, string>(Path.GetFileNameWithoutExtension(file), file);
                    ((CDFScanUC)(InsManage.ScanSampleUC as ScanSampleUC_DS)).LoadFile(new KeyValuePair<string, string>[] { kv });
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
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only cmsScan is created with this.components in InitializeComponent, so this
            // disposes the context menu. The child controls are disposed by base.Dispose through
            // Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnStart = new System.Windows.Forms.Button();
            this.cbStep = new System.Windows.Forms.ComboBox();
            this.btnScanBlank = new System.Windows.Forms.Button();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.lbEnd = new System.Windows.Forms.Label();
            this.tbStart = new System.Windows.Forms.TextBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.rbLight = new System.Windows.Forms.RadioButton();
            this.dgvScan = new System.Windows.Forms.DataGridView();
            this.clmScanWave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmScanValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsScan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveScanBlankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadScanBlankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbStep = new System.Windows.Forms.Label();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btnSetPath = new System.Windows.Forms.Button();
            this.lbPath = new System.Windows.Forms.Label();
            this.cbxSave = new System.Windows.Forms.CheckBox();
            this.btnView = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScan)).BeginInit();
            this.cmsScan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(433, 182);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 29);
            this.btnStart.TabIndex = 48;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // cbStep
            // 
            this.cbStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStep.FormattingEnabled = true;
            this.cbStep.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbStep.Location = new System.Drawing.Point(407, 144);
            this.cbStep.Margin = new System.Windows.Forms.Padding(4);
            this.cbStep.Name = "cbStep";
            this.cbStep.Size = new System.Drawing.Size(75, 23);
            this.cbStep.TabIndex = 41;
            // 
            // btnScanBlank
            // 
            this.btnScanBlank.Location = new System.Drawing.Point(325, 182);
            this.btnScanBlank.Margin = new System.Windows.Forms.Padding(4);
            this.btnScanBlank.Name = "btnScanBlank";
            this.btnScanBlank.Size = new System.Drawing.Size(100, 29);
            this.btnScanBlank.TabIndex = 47;
            this.btnScanBlank.Text = "Blank";
            this.btnScanBlank.UseVisualStyleBackColor = true;
            this.btnScanBlank.Click += new System.EventHandler(this.btnScanBlank_Click);
            // 
            // tbEnd
            // 
            this.tbEnd.Location = new System.Drawing.Point(407, 109);
            this.tbEnd.Margin = new System.Windows.Forms.Padding(4);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(75, 25);
            this.tbEnd.TabIndex = 40;
            this.tbEnd.Text = "230";
            this.tbEnd.Validating += new System.ComponentModel.CancelEventHandler(this.tbEnd_Validating);
            // 
            // lbEnd
            // 
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(328, 113);
            this.lbEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(31, 15);
            this.lbEnd.TabIndex = 42;
            this.lbEnd.Text = "End";
            // 
            // tbStart
            // 
            this.tbStart.Location = new System.Drawing.Point(407, 74);
            this.tbStart.Margin = new System.Windows.Forms.Padding(4);
            this.tbStart.Name = "tbStart";
            this.tbStart.Size = new System.Drawing.Size(75, 25);
            this.tbStart.TabIndex = 39;
            this.tbStart.Text = "200";
            this.tbStart.Validating += new System.ComponentModel.CancelEventHandler(this.tbStart_Validating);
            // 
            // lbStart
            // 
            this.lbStart.AutoSize = true;
            this.lbStart.Location = new System.Drawing.Point(328, 79);
            this.lbStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(47, 15);
            this.lbStart.TabIndex = 44;
            this.lbStart.Text = "Start";
            // 
            // rbLight
            // 
            this.rbLight.AutoSize = true;
            this.rbLight.Checked = true;
            this.rbLight.Location = new System.Drawing.Point(325, 34);
            this.rbLight.Margin = new System.Windows.Forms.Padding(4);
            this.rbLight.Name = "rbLight";
            this.rbLight.Size = new System.Drawing.Size(68, 19);
            this.rbLight.TabIndex = 45;
            this.rbLight.TabStop = true;
            this.rbLight.Text = "Light";
            this.rbLight.UseVisualStyleBackColor = true;
            // 
            // dgvScan
            // 
            this.dgvScan.AllowUserToAddRows = false;
            this.dgvScan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvScan.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvScan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvScan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmScanWave,
            this.clmScanValue});
            this.dgvScan.ContextMenuStrip = this.cmsScan;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvScan.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvScan.Location = new System.Drawing.Point(27, 34);
            this.dgvScan.Margin = new System.Windows.Forms.Padding(4);
            this.dgvScan.Name = "dgvScan";
            this.dgvScan.ReadOnly = true;
            this.dgvScan.RowTemplate.Height = 23;
            this.dgvScan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScan.Size = new System.Drawing.Size(268, 250);
            this.dgvScan.TabIndex = 46;
            // 
            // clmScanWave
            // 
            this.clmScanWave.FillWeight = 119.5432F;
            this.clmScanWave.HeaderText = "Wave";
            this.clmScanWave.Name = "clmScanWave";
            this.clmScanWave.ReadOnly = true;
            this.clmScanWave.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmScanValue
            // 
            this.clmScanValue.FillWeight = 119.5432F;
            this.clmScanValue.HeaderText = "Value";
            this.clmScanValue.Name = "clmScanValue";
            this.clmScanValue.ReadOnly = true;
            this.clmScanValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmsScan
            // 
            this.cmsScan.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsScan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveScanBlankToolStripMenuItem,
            this.loadScanBlankToolStripMenuItem});
            this.cmsScan.Name = "cmsScan";
            this.cmsScan.Size = new System.Drawing.Size(115, 52);
            // 
            // saveScanBlankToolStripMenuItem
            // 
            this.saveScanBlankToolStripMenuItem.Name = "saveScanBlankToolStripMenuItem";
            this.saveScanBlankToolStripMenuItem.Size = new System.Drawing.Size(114, 24);
            this.saveScanBlankToolStripMenuItem.Text = "Save";
            this.saveScanBlankToolStripMenuItem.Click += new System.EventHandler(this.saveScanBlankToolStripMenuItem_Click);
            // 
            // loadScanBlankToolStripMenuItem
            // 
            this.loadScanBlankToolStripMenuItem.Name = "loadScanBlankToolStripMenuItem";
            this.loadScanBlankToolStripMenuItem.Size = new System.Drawing.Size(114, 24);
            this.loadScanBlankToolStripMenuItem.Text = "Load";
            this.loadScanBlankToolStripMenuItem.Click += new System.EventHandler(this.loadScanBlankToolStripMenuItem_Click);
            // 
            // lbStep
            // 
            this.lbStep.AutoSize = true;
            this.lbStep.Location = new System.Drawing.Point(328, 148);
            this.lbStep.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStep.Name = "lbStep";
            this.lbStep.Size = new System.Drawing.Size(39, 15);
            this.lbStep.TabIndex = 43;
            this.lbStep.Text = "Step";
            // 
            // btnSetPath
            // 
            this.btnSetPath.Location = new System.Drawing.Point(350, 224);
            this.btnSetPath.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetPath.Name = "btnSetPath";
            this.btnSetPath.Size = new System.Drawing.Size(100, 29);
            this.btnSetPath.TabIndex = 49;
            this.btnSetPath.Text = "SetPath";
            this.btnSetPath.UseVisualStyleBackColor = true;
            this.btnSetPath.Click += new System.EventHandler(this.btnSetPath_Click);
            // 
            // lbPath
            // 
            this.lbPath.Location = new System.Drawing.Point(24, 288);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(488, 38);
            this.lbPath.TabIndex = 50;
            this.lbPath.Text = "Path";
            // 
            // cbxSave
            // 
            this.cbxSave.AutoSize = true;
            this.cbxSave.Location = new System.Drawing.Point(325, 231);
            this.cbxSave.Name = "cbxSave";
            this.cbxSave.Size = new System.Drawing.Size(18, 17);
            this.cbxSave.TabIndex = 51;
            this.cbxSave.UseVisualStyleBackColor = true;
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(350, 261);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(100, 29);
            this.btnView.TabIndex = 52;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // DtcrScanUC_DS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.cbxSave);
            this.Controls.Add(this.lbPath);
            this.Controls.Add(this.btnSetPath);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.cbStep);
            this.Controls.Add(this.btnScanBlank);
            this.Controls.Add(this.tbEnd);
            this.Controls.Add(this.lbEnd);
            this.Controls.Add(this.tbStart);
            this.Controls.Add(this.lbStart);
            this.Controls.Add(this.rbLight);
            this.Controls.Add(this.dgvScan);
            this.Controls.Add(this.lbStep);
            this.Name = "DtcrScanUC_DS";
            this.Size = new System.Drawing.Size(547, 340);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScan)).EndInit();
            this.cmsScan.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
