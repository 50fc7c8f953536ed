/*
 * Runs wavelength scans on the instrument's detector from a small dialog. The constructor takes
 * the detector from the instrument manager, fills start, end and step from its scan settings, and
 * loads the saved method group for this instrument. The Blank button starts or stops a blank scan,
 * and its progress callback UpdateDgvScan copies the detector's blank values into the grid. The
 * Start button reads that grid back as blank data and starts or stops the measured scan. After
 * each call the buttons are set from the detector status, and a 500 ms timer resets them when the
 * detector returns to Mau; the grid can be saved to and loaded from tab-separated .bs files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.CtrlUC;
using SzUtil;
using CyroDor;

namespace SelbeRo.UserCtrls
{
    public partial class DtcrScanDlg : Form
    {

        /// <summary>
        /// One logger shared by all instances; each catch block logs the message and stack trace,
        /// then shows the message to the user.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every handler after construction dereferences this without a null check; the constructor
        /// guarantees it is set by throwing otherwise.
        /// </summary>
        private IDtcrScan dtcr;
        private InstruManage insManage;

        /// <summary>
        /// 空白文件保存方法组
        /// </summary>
        private WinProjectMethodGroup saveMethodGroup;
        /// <summary>
        /// Null until a group is found under the instrument's "scangroupid" setting or chosen
        /// through SetPath.
        /// </summary>
        public WinProjectMethodGroup SaveMethodGroup
        {
            get { return saveMethodGroup; }
        }
        /// <summary>
        /// Builds only the designer layout; dtcr and insManage stay unset, so the scan handlers
        /// have nothing to work with.
        /// </summary>
        public DtcrScanDlg()
        {
            InitializeComponent();
        }

        public DtcrScanDlg(InstruManage insManage)
        {
            InitializeComponent();

            this.insManage = insManage;
            // The as cast yields null when the detector cannot scan wavelengths, and the next line
            // then aborts construction.
            dtcr = insManage.Detector as IDtcrScan;
            if (dtcr == null) throw new Exception(Lang.PS("没有波长扫描的检测器"));

            btnScanBlank.Enabled = btnStart.Enabled = dtcr != null;
            tbStart.Text = dtcr.ScanBean.StartWave.ToString();
            tbEnd.Text = dtcr.ScanBean.EndWave.ToString();
            // The combo matches by string equality against its items "0.25", "0.5", "1" and "2",
            // so a Step of 0.5 selects "0.5". A step not in that list leaves nothing selected, and
            // ConvertToData then fails to parse it; the click handlers catch and show that error.
            cbStep.SelectedItem = dtcr.ScanBean.Step.ToString();

            // The setting is stored per instrument id; a null or empty value leaves
            // saveMethodGroup null.
            string saveGroupId = SysConfig.ConfigManage.GetInstruSet(insManage.Instru.Id, "scangroupid");
            if (saveGroupId != null && saveGroupId != string.Empty)
                saveMethodGroup = SysConfig.ProjectManage.GetProjectMethodGroup(saveGroupId);

            Text = Lang.PS("波长扫描");
            btnScanBlank.Text = Lang.PS("空白");
            btnStart.Text = Lang.PS("开始");
            btnSetPath.Text = Lang.PS("保存路径");
            lbEnd.Text = Lang.PS("结束波长");
            lbStart.Text = Lang.PS("开始波长");
            lbStep.Text = Lang.PS("步长");
            clmScanValue.HeaderText = Lang.PS("空白值");
            clmScanWave.HeaderText = Lang.PS("波长") + "[nm]";
            rbLight.Text = Lang.PS("吸光度");
            rbPower.Text = Lang.PS("能量");
            loadScanBlankToolStripMenuItem.Text = Lang.PS("载入");
            saveScanBlankToolStripMenuItem.Text = Lang.PS("保存");
        }

        #region Event

        private void DtcrScanDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps this instance, its grid contents and its timer alive, so
            // a later Show returns the same dialog.
            this.Hide();
            e.Cancel = true;
        }

        private void saveScanBlankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvScan.Rows.Count == 0) throw new Exception("没有数据");

                if (!Directory.Exists(Constant.FILE_DIR_EXPORT)) Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);
                saveDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                saveDlg.Filter = "BS " + Lang.PS("文件") + "(*.bs)|*.bs";
                saveDlg.RestoreDirectory = true;
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    string fName = saveDlg.FileName;
                    // The file holds one line per row, wave then TAB then value, e.g.
                    // "500\t0.012"; a null cell is written as empty text through the string
                    // concatenation.
                    FileStream fStream = new FileStream(fName, FileMode.Create);
                    StreamWriter sw = new StreamWriter(fStream);

                    for (int i = 0; i < dgvScan.Rows.Count; i++)
                    {
                        string v0 = dgvScan.Rows[i].Cells[0].Value + "";
                        string v1 = dgvScan.Rows[i].Cells[1].Value + "";
                        sw.WriteLine(v0 + "\t" + v1);
                    }
                    sw.Close();
                    fStream.Close();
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
                if (!Directory.Exists(Constant.FILE_DIR_EXPORT)) Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);

                openDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
                openDlg.Filter = "BS " + Lang.PS("文件") + "(*.bs)|*.bs";
                openDlg.RestoreDirectory = true;
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    string fName = openDlg.FileName;
                    // The grid is cleared before reading, so a loaded file replaces the rows
                    // instead of appending to them. Each line's first two tab-separated fields are
                    // stored as strings; btnStart_Click converts them to float later.
                    FileStream fStream = new FileStream(fName, FileMode.OpenOrCreate);
                    StreamReader sw = new StreamReader(fStream);
                    dgvScan.Rows.Clear();

                    while (!sw.EndOfStream)
                    {
                        string[] vs = sw.ReadLine().Split('\t');
                        int index = dgvScan.Rows.Add();
                        dgvScan.Rows[index].Cells[0].Value = vs[0];
                        dgvScan.Rows[index].Cells[1].Value = vs[1];
                    }
                    sw.Close();
                    fStream.Close();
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
        /// Parses the start wave and lets the detector check its range. Setting e.Cancel makes
        /// ValidateChildren in both click handlers return false, so no scan starts with an invalid
        /// start or end.
        /// </summary>
        private void tbStart_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                float start = float.Parse(tbStart.Text.Trim().ToString());
                dtcr.ValidateWave(start);
            }
            catch (FormatException fmEx)
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tbStart.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // The detector's exception message is itself passed through Lang.PS for
                // translation before it is shown.
                MessageBox.Show(Lang.PS(ex.Message));
                e.Cancel = true;
            }

        }

        private void tbEnd_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                float end = float.Parse(tbEnd.Text.Trim().ToString());
                dtcr.ValidateWave(end);
            }
            catch (FormatException fmEx)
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
        /// Toggles the blank scan: it starts one when the detector is not in ScanBlank and stops it
        /// otherwise.
        /// </summary>
        private void btnScanBlank_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateChildren()) return;
                this.insManage.CheckOperate();

                var bean = ConvertToData();

                if (dtcr.DtcrStatus != Detector.Status.ScanBlank)
                {// 正在扫描不需要判断以下
                    // Any pump whose status is not Stop triggers a Yes/No prompt, and any answer
                    // other than Yes cancels the start.
                    if (insManage.Pumps.Find(u => u.PumpStatus != SelbeRo.Ctrl.Pump.Status.Stop) != null)
                    {
                        if (!MessageBox.Show(Lang.PS("波长扫描前确保已停泵,是否继续?"), Lang.PS("警告"), MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            return;
                    }

                    // The grid is cleared so that UpdateDgvScan writes the new blank values from
                    // row 0. Note the argument order: step, start, end.
                    dgvScan.Rows.Clear();
                    dtcr.ScanBlankStart(insManage, bean.Step, bean.StartWave, bean.EndWave, UpdateDgvScan);
                }
                else
                {
                    dtcr.ScanBlankStop(insManage);
                }

                // The button state follows the detector status read after the call, not what was
                // requested. If a start leaves the detector idle without throwing, the controls
                // stay in their idle state.
                if (dtcr.DtcrStatus == Detector.Status.ScanBlank)
                {
                    btnScanBlank.Text = Lang.PS("停止");
                    btnStart.Enabled = false;
                    timer1.Enabled = true;
                    rbLight.Enabled = rbPower.Enabled = false;
                }
                else
                {
                    btnScanBlank.Text = Lang.PS("空白");
                    btnStart.Enabled = true;
                    timer1.Enabled = false;
                    rbLight.Enabled = rbPower.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateChildren()) return;
                this.insManage.CheckOperate();

                // Each grid row becomes {wave, value, null}; an empty grid sends an empty list to
                // the detector.
                List<float?[]> scanBlankValues = new List<float?[]>();
                for (int i = 0; i < dgvScan.Rows.Count; i++)
                {
                    float wave = (float)SzUtil.Util.ConvertCellValue(dgvScan.Rows[i].Cells[0], typeof(float));
                    float value = (float)SzUtil.Util.ConvertCellValue(dgvScan.Rows[i].Cells[1], typeof(float));

                    scanBlankValues.Add(new float?[] { wave, value, null });
                }
                var bean = ConvertToData();
                // A measured scan counts as running in either ScanMau or ScanPower, so a second
                // click in either status stops it.
                if (dtcr.DtcrStatus != Detector.Status.ScanMau && dtcr.DtcrStatus != Detector.Status.ScanPower)
                {// 正在扫描不需要判断以下
                    if (insManage.Pumps.Find(u => u.PumpStatus != SelbeRo.Ctrl.Pump.Status.Stop) != null)
                    {
                        if (!MessageBox.Show(Lang.PS("波长扫描前确保已停泵"), Lang.PS("警告"), MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            return;
                    }
                    dtcr.ScanWaveStart(insManage, bean.Mode, bean.Step, bean.StartWave, bean.EndWave, scanBlankValues);
                }
                else
                {
                    dtcr.ScanWaveStop(insManage);
                }

                if (dtcr.DtcrStatus == Detector.Status.ScanMau || dtcr.DtcrStatus == Detector.Status.ScanPower)
                {
                    btnStart.Text = Lang.PS("停止");
                    btnScanBlank.Enabled = false;
                    timer1.Enabled = true;
                    rbLight.Enabled = rbPower.Enabled = false;
                }
                else
                {
                    btnStart.Text = Lang.PS("开始");
                    // Blank is re-enabled only in Light mode, the same rule that
                    // rbPower_CheckedChanged applies.
                    btnScanBlank.Enabled = rbLight.Checked;
                    rbLight.Enabled = rbPower.Enabled = true;
                    timer1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSetPath_Click(object sender, EventArgs e)
        {
            MyFolderBrowserDialog browDlg = new MyFolderBrowserDialog(EnumWinProjectMethodType.WS, insManage.Project, saveMethodGroup, insManage);
            browDlg.OnUpdateMethodFile = insManage.OnUpdateMethodFile;
            if (browDlg.ShowDialog() == DialogResult.OK)
            {
                saveMethodGroup = browDlg.SelectedGroup;
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id, "scangroupid", saveMethodGroup != null ? saveMethodGroup.Id : null);
            }
        }

        private void rbPower_CheckedChanged(object sender, EventArgs e)
        {
            // Blank scans are offered only while Light is selected.
            btnScanBlank.Enabled = !rbPower.Checked;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {//监听扫描状态
            // The 500 ms timer polls the detector. It resets the buttons when a scan has ended on
            // its own, because nothing else flips them back when the detector reaches Mau.
            if (dtcr.DtcrStatus == Detector.Status.Mau
                &&
                (btnStart.Enabled == false || btnStart.Text == Lang.PS("停止")))
            {//检测器已停止而按钮仍处于扫描状态时复位所有按钮状态
                // The timer turns itself off once the controls are reset and runs again only when
                // a scan starts.
                timer1.Enabled = false;

                btnStart.Enabled = true;
                btnScanBlank.Enabled = rbLight.Checked;
                btnScanBlank.Text = Lang.PS("空白");
                btnStart.Text = Lang.PS("开始");
                rbLight.Enabled = rbPower.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// The detector calls this as the blank-scan progress callback. Each Invoke runs the row
        /// update on the grid's UI thread and waits for it to finish, so the captured i still holds
        /// the current index. Existing rows are overwritten and missing ones are added: with 3 rows
        /// and 5 values, rows 0 to 2 are updated and rows 3 and 4 are appended. The loop stops
        /// early if Light is unchecked.
        /// </summary>
        private void UpdateDgvScan()
        {
            if (this.IsDisposed) return;
            List<float?[]> scanValues = dtcr.ScanBlankValues;
            if (scanValues != null)
            {
                for (int i = 0; i < scanValues.Count && rbLight.Checked; i++)
                {
                    dgvScan.Invoke(new EventHandler((d, e) =>
                    {
                        if (i + 1 > dgvScan.Rows.Count) dgvScan.Rows.Add();
                        dgvScan.Rows[i].Cells[clmScanWave.Index].Value = scanValues[i][0];
                        dgvScan.Rows[i].Cells[clmScanValue.Index].Value = scanValues[i][1];
                    }));
                }
            }
        }

        /// <summary>
        /// 页面数据转换
        /// </summary>
        /// <returns></returns>
        private DtcrScanBean ConvertToData()
        {
            // For example, step item "0.5", start "200", end "800" with Light checked gives
            // DtcrScanBean(200, 800, 0.5, Mau). Any text that cannot be parsed throws
            // FormatException to the calling click handler.
            float step = float.Parse(cbStep.SelectedItem + "");
            float start = float.Parse(tbStart.Text);
            float end = float.Parse(tbEnd.Text);
            Detector.ScanMode mode = (rbLight.Checked ? Detector.ScanMode.Mau : Detector.ScanMode.Power);
            return new DtcrScanBean(start, end, step, mode);
        }

    }

}
