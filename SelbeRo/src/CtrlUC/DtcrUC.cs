/*
 * Provides the detector panel. It has a settings group for wavelength, response time and
 * frequency, and a grid of timed wavelength steps that runs as a program during analysis.
 * ConvertToPage fills the controls from the DtcrUCData held in ucData, and ConvertToData reads
 * them back, including the grid rows and the ';'-joined list of blank method files. The run hooks
 * follow a fixed order: Sample(true) saves the page and pushes settings, PreAnaly zeroes if asked,
 * Analy(true) starts the wavelength program, and Analy(false) stops it and may switch lamps off.
 * Commands go to the detectors in Ctrls, with the automatic paths skipping those whose Com port
 * exists but is closed, while Status and the grid lock come from the first detector and are
 * refreshed by TimerUpdate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ctrl = SelbeRo.Ctrl;
using SzUtil;
using CyroDor;
using si = SzIDataService;
using SelbeRo.UserCtrls;

namespace SelbeRo.CtrlUC
{
    //检测器
    public class DtcrUC : SignalCtrlUC
    {
        /// <summary>
        /// One slot per blank method file; a slot is null when its file no longer exists in the
        /// project. ConvertToData writes the slots to ProgBlankFiles and ConvertToPage rebuilds
        /// them, so the slot count survives a round trip.
        /// </summary>
        private WinProjectMethod[] progBlankMethods;
        /// <summary>
        /// Save and open dialogs are set up only by the parameterized constructor, both restoring
        /// their directory and calling the form's OnUpdateMethodFile; the save one has
        /// IsOverlapAlert on and the open one allows a single file.
        /// </summary>
        private MyFileSaveOpenDialog saveProgBlankDlg;
        private MyFileSaveOpenDialog openProgBlankDlg;
        #region 控件
        protected System.Windows.Forms.Button btnSetFreq;
        protected System.Windows.Forms.Button btnSetRist;
        protected System.Windows.Forms.Button btnSetWave;
        protected System.Windows.Forms.Button btnZero;
        protected System.Windows.Forms.ComboBox cbFreq;
        protected System.Windows.Forms.GroupBox gbProg;
        protected System.Windows.Forms.Label lbFreq;
        protected System.Windows.Forms.ComboBox cbRistTime;
        protected System.Windows.Forms.TextBox tbWave;
        protected System.Windows.Forms.Label lbRistTime;
        protected System.Windows.Forms.Label lbWave;
        protected System.Windows.Forms.GroupBox gbSet;
        private System.Windows.Forms.ContextMenuStrip cmsProg;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        protected System.Windows.Forms.CheckBox cbEndOffLamp;
        private System.Windows.Forms.ComboBox cbProgEnd;
        private System.Windows.Forms.Label lbProgEnd;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgTime;
        protected System.Windows.Forms.DataGridViewTextBoxColumn clmProgWave;
        protected System.Windows.Forms.CheckBox cbSampleZero;
        protected System.Windows.Forms.DataGridView dgvProg;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        /// <summary>
        /// Designer container; Dispose releases it, and the context menu created on it goes with
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion 控件

        /// <summary>
        /// Builds only the controls; the dialogs, panel name, DtcrUCData and translated texts are
        /// set only by the other constructor.
        /// </summary>
        public DtcrUC()
        {
            InitializeComponent();
        }
        public DtcrUC(string id, MyCtrlsForm ctrlsForm, si.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            saveProgBlankDlg = new MyFileSaveOpenDialog(true);
            saveProgBlankDlg.RestoreDir = true;
            saveProgBlankDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;
            saveProgBlankDlg.IsOverlapAlert = true;
            openProgBlankDlg = new MyFileSaveOpenDialog(false);
            openProgBlankDlg.RestoreDir = true;
            openProgBlankDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;
            openProgBlankDlg.MultiSelect = false;
            this.ucName = Lang.PS("检测器");
            // ucData must be a DtcrUCData, since the other methods cast it with as and use the
            // result without a null check.
            this.ucData = new si.Data.DtcrUCData(ctrlService, id);

            // Item order matters: the selected index, 0 for keep current or 1 for initial value,
            // is saved as ProgEnd and passed to ProgWaveStart and ProgWaveStop.
            cbProgEnd.Items.Clear();
            cbProgEnd.Items.Add(Lang.PS("保持当前"));
            cbProgEnd.Items.Add(Lang.PS("初始值"));

            lbFreq.Text = Lang.PS("频率");
            lbRistTime.Text = Lang.PS("响应时间");
            lbWave.Text = Lang.PS("波长") + "[nm]";
            lbProgEnd.Text = Lang.PS("程序结束") + "[" + Lang.PS("波长") + "]";
            cbEndOffLamp.Text = Lang.PS("进样结束后关灯");
            cbSampleZero.Text = Lang.PS("进样时调零");
            btnSetFreq.Text = Lang.PS("设置");
            btnSetRist.Text = Lang.PS("设置");
            btnSetWave.Text = Lang.PS("设置");
            btnZero.Text = Lang.PS("调零");
            gbProg.Text = Lang.PS("程序波长");
            gbSet.Text = Lang.PS("设置");
            clmProgTime.HeaderText = Lang.PS("时长") + "[min]";
            clmProgWave.HeaderText = Lang.PS("波长") + "[nm]";
            addToolStripMenuItem.Text = Lang.PS("添加");
            insertToolStripMenuItem.Text = Lang.PS("插入");
            deleteToolStripMenuItem.Text = Lang.PS("删除");
        }

        /// <summary>
        /// Status always reads the first detector in Ctrls, even when several are attached, and
        /// throws when the list is empty; IsUsing, CheckOperate, TimerUpdate and ProgScanRun all
        /// depend on it.
        /// </summary>
        protected Ctrl.Detector.Status Status     //当前的状态
        {
            get
            {
                if (Ctrls.Count < 1)
                    throw new Exception("没有检测器");
                return (Ctrls[0] as IUCDetector).DtcrStatus;
            }
        }

        #region IUCDta
        //开始/结束进样
        public override void Sample(bool start)
        {
            try
            {
                // The base call runs first; on start the page is then saved, so the settings below
                // are sent from what the user currently sees.
                base.Sample(start);
                if (start)
                {
                    // ConvertToData throws a FormatException for a bad wavelength or response
                    // time; that lands in the catch below and skips all detector settings.
                    ConvertToData();
                    si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
                    // Response time and frequency are sent before the wavelength, each only when
                    // the saved value is present.
                    if (myData.RistTime.HasValue) SetRistTime();
                    if (myData.Freq.HasValue) SetFreq();
                    // A non-empty program takes over the wavelength: its first step is set instead
                    // of the fixed value from the wave box.
                    if (myData.Prog.Count > 0) ProgScanInit();
                    else if (myData.Wave.HasValue) SetWave();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and posted to the instrument message log rather than rethrown,
                // so the caller carries on.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }
        //进样前分析设置
        public override void PreAnaly()
        {
            try
            {
                base.PreAnaly();
                si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    // A detector with a Com port that is closed is skipped; one whose Com is null
                    // is still zeroed.
                    if ((Ctrls[i] as IUCDetector).Com != null && !(Ctrls[i] as IUCDetector).Com.IsOpen)
                        continue;
                    // A null IsSampleZero counts as false, so nothing is zeroed.
                    if (myData.IsSampleZero.HasValue && myData.IsSampleZero.Value)
                        (Ctrls[i] as IUCDetector).SetZero(ctrlsForm.InsManage);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }
        //开始/结束分析反应
        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);
                si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
                if (start)
                {
                    // Program stepping starts only when the grid had rows at the last
                    // ConvertToData.
                    if (myData.Prog.Count > 0)
                        ProgScanRun(true);
                }
                else
                {
                    // On stop the program is halted before any lamp is switched off.
                    if (myData.Prog.Count > 0)
                        ProgScanRun(false);
                    for (int i = 0; i < Ctrls.Count; i++ )
                    {
                        if ((Ctrls[i] as IUCDetector).Com != null)
                        {
                            if (!(Ctrls[i] as IUCDetector).Com.IsOpen)
                                continue;                            
                        }
                        // Lamps are switched off only when the option is set, for each detector
                        // whose port is open or that has no Com.
                        if (myData.IsEndOffLamp.HasValue && myData.IsEndOffLamp.Value)
                            (Ctrls[i] as IUCDetector).SwitchLamp(ctrlsForm.InsManage, false);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }
        //从GUI转换数据
        public override void ConvertToData()
        {
            base.ConvertToData();
            si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
            // float.Parse and int.Parse throw on empty or non-numeric text, leaving the fields
            // below this point unchanged.
            myData.Wave = float.Parse(tbWave.Text.Trim());
            myData.RistTime = float.Parse((cbRistTime.Text.Trim()));
            // Freq keeps its previous value when no frequency is selected.
            if (cbFreq.SelectedIndex >= 0)
                myData.Freq = int.Parse(cbFreq.Text.Trim());
            myData.IsEndOffLamp = cbEndOffLamp.Checked;
            myData.IsSampleZero = cbSampleZero.Checked;
            // -1 is stored when no end action is selected.
            myData.ProgEnd = cbProgEnd.SelectedIndex;
            // Each slot is followed by ';', and a null slot gives an empty name, so slots A and
            // null become "A;;".
            string blankFiles = "";
            if (progBlankMethods != null)
            {
                for (int i = 0; i < progBlankMethods.Length; i++)
                    blankFiles += (progBlankMethods[i] != null ? progBlankMethods[i].FileFullName : "") + ";";
            }
            myData.ProgBlankFiles = blankFiles;
            // Program rows are copied last, replacing the whole Prog list.
            ConvertToProgData();
        }
        public override void InitOpeEnabled(bool canCtrl)
        {
            // Only the four manual command buttons follow canCtrl; the grid is locked separately
            // by ProgEnabled.
            btnSetFreq.Enabled = btnSetRist.Enabled = btnSetWave.Enabled = btnZero.Enabled = canCtrl;
        }
        public override bool IsUsing
        {
            get
            {
                // Any state other than Mau counts as in use, so the panel is treated as busy
                // while a program is running.
                if (Status != Ctrl.Detector.Status.Mau)
                    return true;
                else
                    return base.IsUsing;
            }
        }
        #endregion IUCDta

        //检查能否操作
        public override void CheckOperate(object sender)
        {
            base.CheckOperate(sender);
            // Manual commands are refused while Status is Prog or ProgBlank; the thrown text is
            // what the button handlers show.
            if ((Status == Ctrl.Detector.Status.Prog) || (Status == Ctrl.Detector.Status.ProgBlank))
                throw new Exception(Lang.PS("正在程序波长,不能操作"));
        }
        //数据显示到用户页面
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
            tbWave.Text = myData.Wave.ToString();
            // Both combo boxes are refilled from the lists in the data, so the designer's preset
            // frequencies 10 to 50 are replaced.
            cbRistTime.Items.Clear();
            foreach (float rt in myData.RistTimes)
                cbRistTime.Items.Add(rt);
            cbRistTime.Text = myData.RistTime.ToString();
            cbFreq.Items.Clear();
            foreach (int f in myData.Freqs)
            {
                // Each int is stored as a float item; its text, such as "10", still parses back as
                // an int in ConvertToData.
                float fq = f;
                cbFreq.Items.Add(fq);
            }
            cbFreq.Text = myData.Freq.ToString();
            if (myData.IsEndOffLamp.HasValue)
                cbEndOffLamp.Checked = myData.IsEndOffLamp.Value;
            if (myData.IsSampleZero.HasValue)
                cbSampleZero.Checked = myData.IsSampleZero.Value;
            cbProgEnd.SelectedIndex = myData.ProgEnd;
            // With a null or empty ProgBlankFiles the previous slots are kept as they are.
            if (myData.ProgBlankFiles != null && myData.ProgBlankFiles != string.Empty)
            {
                // The files are split on ';' as ConvertToData joins them, after dropping the
                // final ';' so the slot count is kept.
                string[] bf = (myData.ProgBlankFiles.EndsWith(";") ? myData.ProgBlankFiles.Remove(myData.ProgBlankFiles.Length - 1) : myData.ProgBlankFiles).Split(';');
                // Each name is looked up in the current project, and a name that no longer exists
                // becomes a null slot; "A;" gives one slot and "A;;" gives two.
                progBlankMethods = new WinProjectMethod[bf.Length];
                for (int i = 0; i < bf.Length; i++)
                {
                    progBlankMethods[i] = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, bf[i]);
                    if (!SysConfig.ProjectManage.IsExistProjectMethod(progBlankMethods[i]))
                        progBlankMethods[i] = null;
                }
            }
            // The grid is rebuilt from Prog, with column 0 holding the time in minutes and column
            // 1 the wavelength.
            dgvProg.Rows.Clear();
            for (int i = 0; i < myData.Prog.Count; i++)
            {
                dgvProg.Rows.Add();
                dgvProg.Rows[i].Cells[0].Value = myData.Prog[i].Time;
                dgvProg.Rows[i].Cells[1].Value = myData.Prog[i].Wave;
            }
        }
        #region 事件
        protected virtual void btnSetWave_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckOperate throws while a program runs; the message box then shows its reason
                // and nothing is sent.
                CheckOperate(sender);
                float wave = float.Parse(tbWave.Text.Trim());
                // Unlike SetWave, the manual command goes to every detector without checking
                // whether its port is open.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector).SetWave(ctrlsForm.InsManage, wave);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected virtual void btnSetRist_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                float rt = float.Parse(cbRistTime.Text.Trim());
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector).SetRistTime(ctrlsForm.InsManage, rt);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected virtual void btnSetFreq_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                int freq = int.Parse(cbFreq.Text.Trim());
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector).SetFreq(ctrlsForm.InsManage, freq);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected virtual void btnZero_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                foreach (IUCCtrl ctrl in Ctrls )
                {
                    (ctrl as IUCDetector).SetZero(ctrlsForm.InsManage);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        //添加程序列表项
        protected virtual void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Add returns the new index. A new row copies the one above it, so the first
                // row gets the defaults of 1 min at 254 nm.
                int idx = dgvProg.Rows.Add();
                float time = 1, wave = 254;
                if (idx != 0)
                {
                    // The (float) unbox needs the cell to hold a float, which CellValidated
                    // ensures by writing floats back.
                    time = (float)dgvProg.Rows[idx - 1].Cells[0].Value;
                    wave = (float)dgvProg.Rows[idx - 1].Cells[1].Value;
                }
                dgvProg.Rows[idx].Cells[0].Value = time;
                dgvProg.Rows[idx].Cells[1].Value = wave;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        //插入程序列表项
        protected virtual void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvProg.SelectedRows.Count == 0)
                    return;
                // The new row goes above the first selected row: with row 2 selected, it becomes
                // row 2 and copies row 1, while an insert at the top uses 1 min and 254 nm.
                int idx = dgvProg.SelectedRows[0].Index;
                dgvProg.Rows.Insert(idx, 1);
                float time = 1, wave = 254;
                if (idx > 0)
                {
                    time = (float)dgvProg.Rows[idx - 1].Cells[0].Value;
                    wave = (float)dgvProg.Rows[idx - 1].Cells[1].Value;
                }
                dgvProg.Rows[idx].Cells[0].Value = time;
                dgvProg.Rows[idx].Cells[1].Value = wave;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        //删除程序列表项
        protected virtual void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Indices are sorted and removed from the highest down, so each removal leaves the
                // lower indices valid; for selected rows 1 and 3, row 3 goes first.
                int[] idxs = new int[dgvProg.SelectedRows.Count];
                for (int i = 0; i < dgvProg.SelectedRows.Count; i++)
                    idxs[i] = dgvProg.SelectedRows[i].Index;
                Array.Sort(idxs);
                for (int i = idxs.Length - 1; i >= 0; i--)
                {
                    // The new-row placeholder cannot be removed, so it is skipped.
                    if (dgvProg.Rows[idxs[i]].IsNewRow)
                        continue;
                    dgvProg.Rows.RemoveAt(idxs[i]);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected virtual void tbWave_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            try
            {
                // Each detector checks the wavelength through ValidateWave and throws when it
                // rejects it; cancelling keeps focus in the box until the text is accepted.
                float wave = float.Parse(tb.Text.Trim().ToString());
                foreach (IUCCtrl ctrl in Ctrls)
                    (ctrl as IUCDetector).ValidateWave(wave);
            }
            catch (FormatException)
            {
                MessageBox.Show(Lang.PS("格式错误[{0}]", tb.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }
        protected virtual void dgvProg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The placeholder row is skipped, so an empty new row is not rejected.
                if (dgvProg.Rows[e.RowIndex].IsNewRow)
                    return;
                if (e.ColumnIndex == clmProgTime.Index)
                {
                    float time = float.Parse(e.FormattedValue.ToString().Trim());
                    // Times outside 0.01 to 600 minutes are rejected; both limits are inclusive.
                    if (time < 0.01f || time > 600.0f)
                        throw new Exception(Lang.PS("时间必须为{0}-{1} min", 0.01, 600));
                }
                else if (e.ColumnIndex == clmProgWave.Index)
                {
                    // Wavelength limits come from the detectors themselves, so every attached
                    // detector must accept the value.
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in Ctrls)
                        (ctrl as IUCDetector).ValidateWave(wave);
                }
            }
            catch (FormatException ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Cancelling keeps the cell in edit mode with the rejected text.
                MessageBox.Show(Lang.PS("格式错误[{0}]", e.FormattedValue));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }
        protected virtual void dgvProg_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvProg.Rows[e.RowIndex].IsNewRow)
                    return;
                // Appending "" turns a null value into an empty string, which float.Parse rejects
                // into the catch below.
                float data = float.Parse(dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
                // Times are rounded to one decimal through N1 text, so 2.47 becomes 2.5;
                // wavelengths are rounded to whole numbers by Math.Round, which rounds halves to
                // even, so 254.5 becomes 254.
                if (e.ColumnIndex == clmProgTime.Index)
                    data = float.Parse(data.ToString("N1"));
                else if (e.ColumnIndex == clmProgWave.Index)
                    data = (float)Math.Round(data);
                // Writing the value back as a float is what lets the add and insert handlers unbox
                // cells with a (float) cast.
                dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion 事件

        //程序启止，控件设置
        protected void ProgEnabled(Ctrl.Detector.Status status, bool start)
        {
            // ProgEnabled itself never disables cbProgEnd; it only re-enables it on stop, while
            // the grid follows start.
            if (start)
            {
                dgvProg.Enabled = false;
            }
            else
            {
                cbProgEnd.Enabled = dgvProg.Enabled = true;
            }
        }
        //转换程序
        protected virtual void ConvertToProgData()
        {
            // The existing Prog list is cleared and refilled in row order, so the grid order is
            // the program order.
            List<si.Data.DtcrProgData> p = (ucData as si.Data.DtcrUCData).Prog;
            p.Clear();
            for (int i = 0; i < dgvProg.Rows.Count; i++)
            {
                if (dgvProg.Rows[i].IsNewRow)
                    continue;
                // Column 0 gives the step time and column 1 its wavelength, each converted to
                // float.
                float v = (float)SzUtil.Util.ConvertCellValue(dgvProg.Rows[i].Cells[0], typeof(float));
                float w = (float)SzUtil.Util.ConvertCellValue(dgvProg.Rows[i].Cells[1], typeof(float));
                p.Add(new si.Data.DtcrProgData(v, w));
            }
        }
        #region 设置
        //设置波长
        protected virtual void SetWave()
        {
            // Callers check Wave.HasValue first; .Value below throws InvalidOperationException
            // when it is null.
            si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
            foreach (IUCCtrl ctrl in Ctrls )
            {
                // A detector is skipped only when it has a Com port that is closed; one without
                // Com is still set.
                if ((ctrl as IUCDetector).Com != null)
                {
                    if (!(ctrl as IUCDetector).Com.IsOpen)
                        continue;
                }
                (ctrl as IUCDetector).SetWave(ctrlsForm.InsManage, myData.Wave.Value);
            }
        }
        //设置响应时间
        protected virtual void SetRistTime()
        {
            // Called from Sample only when RistTime has a value, since .Value below throws on
            // null.
            si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
            foreach (IUCCtrl ctrl in Ctrls)
            {
                if ((ctrl as IUCDetector).Com != null)
                {
                    if (!(ctrl as IUCDetector).Com.IsOpen)
                        continue;
                }
                (ctrl as IUCDetector).SetRistTime(ctrlsForm.InsManage, myData.RistTime.Value);
            }
        }
        //设置频率
        protected virtual void SetFreq()
        {
            // Called from Sample only when Freq has a value, since .Value below throws on null.
            si.Data.DtcrUCData myData = this.ucData as si.Data.DtcrUCData;
            foreach (IUCCtrl ctrl in Ctrls)
            {
                if ((ctrl as IUCDetector).Com != null)
                {
                    if (!(ctrl as IUCDetector).Com.IsOpen)
                        continue;
                }
                (ctrl as IUCDetector).SetFreq(ctrlsForm.InsManage, myData.Freq.Value);
            }
        }
        //波长扫描
        protected virtual void ProgScanInit()
        {
            // Only the first step's wavelength is sent, so the detectors sit at the program's
            // starting wavelength before Analy starts stepping.
            List<si.Data.DtcrProgData> p = (ucData as si.Data.DtcrUCData).Prog;
            if (p.Count > 0)
            {
                foreach (IUCCtrl ctrl in Ctrls )
                {
                    if ((ctrl as IUCDetector).Com != null)
                    {
                        if (!(ctrl as IUCDetector).Com.IsOpen)
                            continue;
                    }
                    (ctrl as IUCDetector).SetWave(ctrlsForm.InsManage, p[0].Wave);
                }
            }
        }
        //波长扫描运行
        protected virtual void ProgScanRun(bool start)
        {
            // On stop the list stays empty, and only the end action is sent.
            List<float?[]> pl = new List<float?[]>();
            if (start)
            {
                List<si.Data.DtcrProgData> p = (ucData as si.Data.DtcrUCData).Prog;
                if (p.Count > 0)
                    pl = ConvertToProgList(p);
            }
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if ((Ctrls[i] as IUCDetector).Com != null)
                {
                    if (!(Ctrls[i] as IUCDetector).Com.IsOpen)
                        continue;
                }
                // The end action is read from cbProgEnd's current index, not from ProgEnd in the
                // data.
                if (start)
                    (Ctrls[i] as IUCDetector).ProgWaveStart(ctrlsForm.InsManage, pl, cbProgEnd.SelectedIndex);
                else
                    (Ctrls[i] as IUCDetector).ProgWaveStop(ctrlsForm.InsManage, cbProgEnd.SelectedIndex);
            }
            // Status is evaluated for this call, so with no detectors it throws and the caller's
            // catch logs it; otherwise the grid is locked on start and unlocked on stop.
            ProgEnabled(Status, start);
        }
        //转换程序
        protected virtual List<float?[]> ConvertToProgList(List<si.Data.DtcrProgData> list)
        {
            List<float?[]> fs = new List<float?[]>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each step becomes [time, wave, null]; 1.5 min at 254 nm gives {1.5, 254, null},
                // with the third entry always left null.
                fs.Add(new float?[] { list[i].Time, list[i].Wave, null });
            }
            return fs;
        }
        #endregion 设置

        public override void TimerUpdate()
        {
            base.TimerUpdate();
            // The controls update only while this panel is current; then the grid lock tracks the
            // first detector's status on each tick.
            if (!IsCurrent)
                return;
            if ((Status == Ctrl.Detector.Status.ProgBlank) || (Status == Ctrl.Detector.Status.Prog))
                ProgEnabled(Status, true);
            else
                ProgEnabled(Status, false);
        }
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the child controls are released through the base
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the grid has AllowUserToAddRows off and full-row selection, so rows
        /// come only from the Add, Insert and Delete menu; tabControl1 and tabPage1 come from the
        /// base panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSetFreq = new System.Windows.Forms.Button();
            this.btnSetRist = new System.Windows.Forms.Button();
            this.btnSetWave = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.cbFreq = new System.Windows.Forms.ComboBox();
            this.gbProg = new System.Windows.Forms.GroupBox();
            this.lbProgEnd = new System.Windows.Forms.Label();
            this.cbProgEnd = new System.Windows.Forms.ComboBox();
            this.dgvProg = new System.Windows.Forms.DataGridView();
            this.clmProgTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProgWave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsProg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbFreq = new System.Windows.Forms.Label();
            this.cbRistTime = new System.Windows.Forms.ComboBox();
            this.tbWave = new System.Windows.Forms.TextBox();
            this.lbRistTime = new System.Windows.Forms.Label();
            this.lbWave = new System.Windows.Forms.Label();
            this.gbSet = new System.Windows.Forms.GroupBox();
            this.cbSampleZero = new System.Windows.Forms.CheckBox();
            this.cbEndOffLamp = new System.Windows.Forms.CheckBox();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbProg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).BeginInit();
            this.cmsProg.SuspendLayout();
            this.gbSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Size = new System.Drawing.Size(718, 425);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbSet);
            this.tabPage1.Controls.Add(this.gbProg);
            this.tabPage1.Size = new System.Drawing.Size(710, 399);
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(166, 84);
            this.btnSetFreq.Name = "btnSetFreq";
            this.btnSetFreq.Size = new System.Drawing.Size(51, 23);
            this.btnSetFreq.TabIndex = 49;
            this.btnSetFreq.Text = "Set";
            this.btnSetFreq.UseVisualStyleBackColor = true;
            this.btnSetFreq.Click += new System.EventHandler(this.btnSetFreq_Click);
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(166, 53);
            this.btnSetRist.Name = "btnSetRist";
            this.btnSetRist.Size = new System.Drawing.Size(51, 23);
            this.btnSetRist.TabIndex = 50;
            this.btnSetRist.Text = "Set";
            this.btnSetRist.UseVisualStyleBackColor = true;
            this.btnSetRist.Click += new System.EventHandler(this.btnSetRist_Click);
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(166, 28);
            this.btnSetWave.Name = "btnSetWave";
            this.btnSetWave.Size = new System.Drawing.Size(51, 23);
            this.btnSetWave.TabIndex = 51;
            this.btnSetWave.Text = "Set";
            this.btnSetWave.UseVisualStyleBackColor = true;
            this.btnSetWave.Click += new System.EventHandler(this.btnSetWave_Click);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(24, 177);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(75, 23);
            this.btnZero.TabIndex = 48;
            this.btnZero.Text = "Zero";
            this.btnZero.UseVisualStyleBackColor = true;
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // cbFreq
            // 
            this.cbFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFreq.FormattingEnabled = true;
            this.cbFreq.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50"});
            this.cbFreq.Location = new System.Drawing.Point(107, 85);
            this.cbFreq.Name = "cbFreq";
            this.cbFreq.Size = new System.Drawing.Size(53, 20);
            this.cbFreq.TabIndex = 44;
            // 
            // gbProg
            // 
            this.gbProg.BackColor = System.Drawing.Color.Transparent;
            this.gbProg.Controls.Add(this.lbProgEnd);
            this.gbProg.Controls.Add(this.cbProgEnd);
            this.gbProg.Controls.Add(this.dgvProg);
            this.gbProg.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbProg.Location = new System.Drawing.Point(262, 18);
            this.gbProg.Name = "gbProg";
            this.gbProg.Size = new System.Drawing.Size(425, 342);
            this.gbProg.TabIndex = 39;
            this.gbProg.TabStop = false;
            this.gbProg.Text = "Prog";
            // 
            // lbProgEnd
            // 
            this.lbProgEnd.AutoSize = true;
            this.lbProgEnd.Location = new System.Drawing.Point(298, 17);
            this.lbProgEnd.Name = "lbProgEnd";
            this.lbProgEnd.Size = new System.Drawing.Size(23, 12);
            this.lbProgEnd.TabIndex = 33;
            this.lbProgEnd.Text = "End";
            // 
            // cbProgEnd
            // 
            this.cbProgEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProgEnd.FormattingEnabled = true;
            this.cbProgEnd.Location = new System.Drawing.Point(300, 50);
            this.cbProgEnd.Name = "cbProgEnd";
            this.cbProgEnd.Size = new System.Drawing.Size(97, 20);
            this.cbProgEnd.TabIndex = 12;
            // 
            // dgvProg
            // 
            this.dgvProg.AllowUserToAddRows = false;
            this.dgvProg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProg.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgvProg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmProgTime,
            this.clmProgWave});
            this.dgvProg.ContextMenuStrip = this.cmsProg;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProg.Location = new System.Drawing.Point(6, 20);
            this.dgvProg.Name = "dgvProg";
            this.dgvProg.RowTemplate.Height = 23;
            this.dgvProg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProg.Size = new System.Drawing.Size(286, 305);
            this.dgvProg.TabIndex = 11;
            this.dgvProg.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProg_CellValidated);
            this.dgvProg.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProg_CellValidating);
            // 
            // clmProgTime
            // 
            this.clmProgTime.HeaderText = "Time";
            this.clmProgTime.Name = "clmProgTime";
            this.clmProgTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmProgWave
            // 
            this.clmProgWave.HeaderText = "Wave";
            this.clmProgWave.Name = "clmProgWave";
            this.clmProgWave.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmsProg
            // 
            this.cmsProg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsProg.Name = "cmsProg";
            this.cmsProg.Size = new System.Drawing.Size(153, 92);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // lbFreq
            // 
            this.lbFreq.AutoSize = true;
            this.lbFreq.Location = new System.Drawing.Point(22, 88);
            this.lbFreq.Name = "lbFreq";
            this.lbFreq.Size = new System.Drawing.Size(29, 12);
            this.lbFreq.TabIndex = 43;
            this.lbFreq.Text = "Freq";
            // 
            // cbRistTime
            // 
            this.cbRistTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRistTime.FormattingEnabled = true;
            this.cbRistTime.Location = new System.Drawing.Point(107, 55);
            this.cbRistTime.Name = "cbRistTime";
            this.cbRistTime.Size = new System.Drawing.Size(53, 20);
            this.cbRistTime.TabIndex = 42;
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(107, 28);
            this.tbWave.Name = "tbWave";
            this.tbWave.Size = new System.Drawing.Size(53, 21);
            this.tbWave.TabIndex = 38;
            this.tbWave.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave_Validating);
            // 
            // lbRistTime
            // 
            this.lbRistTime.AutoSize = true;
            this.lbRistTime.Location = new System.Drawing.Point(22, 58);
            this.lbRistTime.Name = "lbRistTime";
            this.lbRistTime.Size = new System.Drawing.Size(53, 12);
            this.lbRistTime.TabIndex = 41;
            this.lbRistTime.Text = "RistTime";
            // 
            // lbWave
            // 
            this.lbWave.AutoSize = true;
            this.lbWave.Location = new System.Drawing.Point(22, 31);
            this.lbWave.Name = "lbWave";
            this.lbWave.Size = new System.Drawing.Size(29, 12);
            this.lbWave.TabIndex = 37;
            this.lbWave.Text = "Wave";
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.cbSampleZero);
            this.gbSet.Controls.Add(this.cbEndOffLamp);
            this.gbSet.Controls.Add(this.lbWave);
            this.gbSet.Controls.Add(this.btnSetFreq);
            this.gbSet.Controls.Add(this.lbRistTime);
            this.gbSet.Controls.Add(this.tbWave);
            this.gbSet.Controls.Add(this.btnSetRist);
            this.gbSet.Controls.Add(this.cbRistTime);
            this.gbSet.Controls.Add(this.btnSetWave);
            this.gbSet.Controls.Add(this.lbFreq);
            this.gbSet.Controls.Add(this.btnZero);
            this.gbSet.Controls.Add(this.cbFreq);
            this.gbSet.Location = new System.Drawing.Point(16, 18);
            this.gbSet.Name = "gbSet";
            this.gbSet.Size = new System.Drawing.Size(240, 342);
            this.gbSet.TabIndex = 54;
            this.gbSet.TabStop = false;
            this.gbSet.Text = "Set";
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.AutoSize = true;
            this.cbSampleZero.Location = new System.Drawing.Point(24, 146);
            this.cbSampleZero.Name = "cbSampleZero";
            this.cbSampleZero.Size = new System.Drawing.Size(84, 16);
            this.cbSampleZero.TabIndex = 53;
            this.cbSampleZero.Text = "SampleZero";
            this.cbSampleZero.UseVisualStyleBackColor = true;
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.AutoSize = true;
            this.cbEndOffLamp.Location = new System.Drawing.Point(24, 124);
            this.cbEndOffLamp.Name = "cbEndOffLamp";
            this.cbEndOffLamp.Size = new System.Drawing.Size(66, 16);
            this.cbEndOffLamp.TabIndex = 52;
            this.cbEndOffLamp.Text = "OffLamp";
            this.cbEndOffLamp.UseVisualStyleBackColor = true;
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // DtcrUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrUC";
            this.Size = new System.Drawing.Size(718, 425);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbProg.ResumeLayout(false);
            this.gbProg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProg)).EndInit();
            this.cmsProg.ResumeLayout(false);
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Static logger named after the declaring type, shared by all instances.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
