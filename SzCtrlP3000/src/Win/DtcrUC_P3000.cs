/*
 * Extends the base detector panel with a second wavelength channel, an output range setting and
 * buttons that read settings back from the instruments. ConvertToPage copies a DtcrUCData_P3000
 * into the controls, and ConvertToData and ConvertToProgData read them back into the same object
 * held in ucData. SetWave, Sample and the button handlers send values to every entry of Ctrls
 * through IUCDetector_P3000. Two check sets decide what is used: cbWave1/cbWave2 choose which live
 * wavelengths are sent, and clbWaves chooses which program columns are shown and exported. The
 * extra grid column must be added in the constructor before ConvertToPage writes to cell index 2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SzUtil;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using SelbeRo.CtrlUC;
using SzCtrlP3000.Data;

namespace SzCtrlP3000.Win
{
    public partial class DtcrUC_P3000 : DtcrUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Builds the panel's data object, fills the two channel items (both checked) and sets
        /// localized texts. clmProgWave1 is added to dgvProg only after InitializeComponent; every
        /// method below reads and writes Cells[2] as the second wavelength, so this column is
        /// expected at index 2, after time and wavelength 1.
        /// </summary>
        public DtcrUC_P3000(String id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            this.ucData = new DtcrUCData_P3000(ctrlService, id);
            this.clbWaves.Items.Clear();
            this.clbWaves.Items.Add(Lang.PS("通道") + 1);
            this.clbWaves.Items.Add(Lang.PS("通道") + 2);
            this.clbWaves.SetItemChecked(0, true);
            this.clbWaves.SetItemChecked(1, true);
            this.clmProgWave.HeaderText = Lang.PS("波长") + "1[nm]";
            this.clmProgWave1.HeaderText = Lang.PS("波长") + "2[nm]";
            this.dgvProg.Columns.Add(this.clmProgWave1);
            this.btnViewWave.Text = this.btnViewRistOutput.Text = Lang.PS("查看");
            this.btnSetOutput.Text = Lang.PS("设置");
            this.btnInitWave.Text = Lang.PS("波长初始化");
            this.cbWave1.Text = Lang.PS("波长") + 1 + "[nm]";
            this.cbWave2.Text = Lang.PS("波长") + 2 + "[nm]";
            this.lbOutput.Text = Lang.PS("输出范围");
            // Value labels start empty and are filled only by the two View buttons.
            this.lbSetWaveV.Text = this.lbSetWave1V.Text = this.lbRistV.Text = this.lbOutputV.Text = "";
        }

        /// <summary>
        /// When sampling starts, the stored output range is pushed to each detector. If OutputRange
        /// has no value, nothing is sent.
        /// </summary>
        public override void Sample(bool start)
        {
            try
            {
                base.Sample(start);
                if (start)
                {
                    DtcrUCData_P3000 data = this.ucData as DtcrUCData_P3000;
                    foreach (IUCCtrl ctrl in this.Ctrls)
                    {
                        // A detector whose port object exists but is closed is skipped; a detector
                        // with a null Com is still sent the command.
                        if(((ctrl as IUCDetector).Com != null) && !(ctrl as IUCDetector).Com.IsOpen)
                        {
                            continue;
                        }
                        if (data.OutputRange.HasValue) 
                            (ctrl as IUCDetector_P3000).SetOutputRange(this.ctrlsForm.InsManage, data.OutputRange.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and added to the instrument manager's message log rather
                // than shown in a dialog, so nothing pops up during sampling.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.ucName, ex.Message));
            }
        }

        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            // These four buttons talk to the instruments directly, so they follow the same
            // permission as the base controls.
            btnViewWave.Enabled = btnInitWave.Enabled = btnSetOutput.Enabled = btnViewRistOutput.Enabled = canCtrl;
        }

        /// <summary>
        /// float.Parse throws FormatException on empty or non-numeric text in tbWave1 or cbOutput,
        /// and this method does not catch it. Both show arrays always hold two entries, one per
        /// wavelength, in checkbox order.
        /// </summary>
        public override void ConvertToData()
        {
            base.ConvertToData();
            DtcrUCData_P3000 ucdata = this.ucData as DtcrUCData_P3000;
            ucdata.Wave1 = float.Parse(this.tbWave1.Text.Trim());
            ucdata.OutputRange = float.Parse(this.cbOutput.Text.Trim());
            ucdata.WavesShow = new bool[] { this.cbWave1.Checked, this.cbWave2.Checked };
            var checkedInds = this.clbWaves.CheckedIndices;
            ucdata.ProgWavesShow = new bool[] { checkedInds.Contains(0), checkedInds.Contains(1) };
        }

        /// <summary>
        /// base.ConvertToPage runs first and fills the shared controls and program rows. The loop
        /// at the end indexes Rows[i] for each Prog entry, so the grid must already hold at least
        /// Prog.Count rows.
        /// </summary>
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            DtcrUCData_P3000 ucdata = this.ucData as DtcrUCData_P3000;
            this.tbWave1.Text = ucdata.Wave1.ToString();
            // Items are appended without clearing the list first.
            foreach (var output in ucdata.OutputRanges)
            {
                this.cbOutput.Items.Add(output);
            }
            this.cbOutput.Text = ucdata.OutputRange.ToString();
            // WavesShow and ProgWavesShow are read at indices 0 and 1, so each array needs at
            // least two entries.
            this.cbWave1.Checked = ucdata.WavesShow[0];
            this.cbWave2.Checked = ucdata.WavesShow[1];

            for (int i = 0; i < ucdata.ProgWavesShow.Length; i++)
            {
                this.clbWaves.SetItemChecked(i, ucdata.ProgWavesShow[i]);
            }
            this.clmProgWave.Visible = ucdata.ProgWavesShow[0];
            this.clmProgWave1.Visible = ucdata.ProgWavesShow[1];
            for (int i = 0; i < ucdata.Prog.Count; i++)
            {
                // Prog entries are cast to DtcrProgData_P3000; an entry of another type gives null
                // here and a NullReferenceException on .Wave1.
                this.dgvProg.Rows[i].Cells[2].Value = (ucdata.Prog[i] as DtcrProgData_P3000).Wave1;
            }
        }

        /// <summary>
        /// Rebuilds Prog from the grid: the list is cleared and refilled one entry per committed
        /// row. The placeholder new row is skipped. The casts need each converted cell to be a
        /// boxed float.
        /// </summary>
        protected override void ConvertToProgData()
        {
            List<DtcrProgData> list = (this.ucData as DtcrUCData_P3000).Prog;
            list.Clear();
            for (int i = 0; i < this.dgvProg.Rows.Count; i++)
            {
                if (this.dgvProg.Rows[i].IsNewRow)
                {
                    continue;
                }
                float time = (float)Util.ConvertCellValue(this.dgvProg.Rows[i].Cells[0], typeof(float));
                float wave = (float)Util.ConvertCellValue(this.dgvProg.Rows[i].Cells[1], typeof(float));
                float wave1 = (float)Util.ConvertCellValue(this.dgvProg.Rows[i].Cells[2], typeof(float));
                list.Add(new DtcrProgData_P3000(time, wave, wave1));
            }
        }

        /// <summary>
        /// Sends both wavelengths to each open detector in one call. A channel that is switched off
        /// is sent as 0. Enabled values are truncated to int, so 254.7 nm is sent as 254.
        /// </summary>
        protected override void SetWave()
        {
            DtcrUCData_P3000 ucdata = this.ucData as DtcrUCData_P3000;
            foreach (IUCCtrl ctrl in this.Ctrls)
            {
                if (((ctrl as IUCDetector).Com != null) && !(ctrl as IUCDetector).Com.IsOpen)
                {
                    continue;
                }
                int wv = 0;
                int wv1 = 0;
                // .Value throws InvalidOperationException when the channel is enabled but its
                // wavelength is null.
                if (ucdata.WavesShow[0]) wv = (int)ucdata.Wave.Value;
                if (ucdata.WavesShow[1]) wv1 = (int)ucdata.Wave1.Value;
                (ctrl as IUCDetector_P3000).SetWaves(this.ctrlsForm.InsManage, wv, wv1);
            }
        }

        /// <summary>
        /// The textbox Enabled flags come from the Wave1/Wave2 checkboxes in cbWave_CheckedChanged,
        /// so a disabled channel is sent as 0. int.Parse rejects decimal text such as "254.5", and
        /// the error is shown in a message box. Unlike SetWave, this handler does not skip
        /// detectors with closed ports.
        /// </summary>
        protected override void btnSetWave_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckOperate(sender);
                int wave = 0;
                int wave1 = 0;
                if (tbWave.Enabled)
                {
                    wave = int.Parse(this.tbWave.Text.Trim());
                }
                if (tbWave1.Enabled) 
                {
                    wave1 = int.Parse(this.tbWave1.Text.Trim());
                }
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    (ctrl as IUCDetector_P3000).SetWaves(this.ctrlsForm.InsManage, wave, wave1);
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
        /// Asks each detector for its two set wavelengths. The labels are overwritten on every
        /// pass, so with several detectors they end up showing the last one's values.
        /// </summary>
        private void btnViewWave_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    int[] waves = (ctrl as IUCDetector_P3000).GetWaveSetValues(this.ctrlsForm.InsManage);
                    this.lbSetWaveV.Text = waves[0].ToString();
                    this.lbSetWave1V.Text = waves[1].ToString();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSetOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo text is parsed once, and the same value goes to every detector.
                float output = float.Parse(this.cbOutput.Text.Trim());
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    (ctrl as IUCDetector_P3000).SetOutputRange(this.ctrlsForm.InsManage, output);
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
        /// Reads the rise time (index 0) and output range (index 1) from each detector. As in
        /// btnViewWave_Click, the last detector's values are the ones left in the labels.
        /// </summary>
        private void btnViewRistOutput_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    float[] rt = (ctrl as IUCDetector_P3000).GetRistAndOutputSetValues(this.ctrlsForm.InsManage);
                    lbRistV.Text = rt[0].ToString();
                    lbOutputV.Text = rt[1].ToString();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnInitWave_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    (ctrl as IUCDetector_P3000).InitWave(this.ctrlsForm.InsManage);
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
        /// The designer also attaches this handler to tbWave1.Validating, so the second wavelength
        /// box gets the base wavelength validation.
        /// </summary>
        protected override void tbWave_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.tbWave_Validating(sender, e);
        }

        /// <summary>
        /// Appends a row that copies the previous row's time and wavelengths, or uses 1 and 254 for
        /// the first row. For example, after a row (5, 260, 270) the new row is (5, 260, 270). The
        /// unboxing casts work because dgvProg_CellValidated stores cell values as float.
        /// </summary>
        protected override void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int ind = this.dgvProg.Rows.Add();
                float time = 1;
                float wave = 254;
                float wave1 = 254;
                if (ind != 0)
                {
                    time = (float)this.dgvProg.Rows[ind - 1].Cells[0].Value;
                    wave = (float)this.dgvProg.Rows[ind - 1].Cells[1].Value;
                    wave1 = (float)this.dgvProg.Rows[ind - 1].Cells[2].Value;
                }
                this.dgvProg.Rows[ind].Cells[0].Value = time;
                this.dgvProg.Rows[ind].Cells[1].Value = wave;
                this.dgvProg.Rows[ind].Cells[2].Value = wave1;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }            
        }

        /// <summary>
        /// Inserts a blank row at the selected row's position, which pushes the selected row down.
        /// The new row then copies the row above it. Selecting row 2 gives a new row 2 copied from
        /// row 1. Inserting at row 0 uses the defaults 1 and 254.
        /// </summary>
        protected override void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvProg.SelectedRows.Count == 0)
                {
                    return;
                }
                int ind = this.dgvProg.SelectedRows[0].Index;
                this.dgvProg.Rows.Insert(ind, 1);
                float time = 1;
                float wave = 254;
                float wave1 = 254;
                if (ind > 0)
                {
                    time = (float)this.dgvProg.Rows[ind - 1].Cells[0].Value;
                    wave = (float)this.dgvProg.Rows[ind - 1].Cells[1].Value;
                    wave1 = (float)this.dgvProg.Rows[ind - 1].Cells[2].Value;
                }
                this.dgvProg.Rows[ind].Cells[0].Value = time;
                this.dgvProg.Rows[ind].Cells[1].Value = wave;
                this.dgvProg.Rows[ind].Cells[2].Value = wave1;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks an edited cell before it is committed. Time must be between 0.01 and 600, so
        /// 0.005 is rejected. A wavelength column is checked only while it is visible, against each
        /// detector's ValidateWave. Unparsable text gets a format message, any other exception
        /// shows its own message, and both set e.Cancel so the cell stays in edit mode.
        /// </summary>
        protected override void dgvProg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (this.dgvProg.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                if (e.ColumnIndex == this.clmProgTime.Index)
                {
                    float time = float.Parse(e.FormattedValue.ToString().Trim());
                    if ((time < 0.01) || (time > 600)) 
                        throw new Exception(Lang.PS("时间必须为{0}-{1} min", new object[] { 0.01, 600 }));
                }
                else if (this.clmProgWave.Visible && (e.ColumnIndex == this.clmProgWave.Index))
                {
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in this.Ctrls)
                        (ctrl as IUCDetector).ValidateWave(wave);
                }
                else if (this.clmProgWave1.Visible && (e.ColumnIndex == this.clmProgWave1.Index))
                {
                    float wave1 = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in this.Ctrls)
                        (ctrl as IUCDetector).ValidateWave(wave1);
                }
            }
            catch (FormatException fe)
            {
                log.Error(fe.Message);
                log.Error(fe.StackTrace);
                MessageBox.Show(Lang.PS("格式错误[{0}]", new object[] { e.FormattedValue }));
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

        /// <summary>
        /// After base processing, the cell's value is parsed and stored back as a float, which is
        /// the type the add and insert handlers unbox. Only the second wavelength column is
        /// rounded. Math.Round uses banker's rounding, so 254.5 becomes 254 and 255.5 becomes 256.
        /// </summary>
        protected override void dgvProg_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            base.dgvProg_CellValidated(sender, e);
            if(this.dgvProg.Rows[e.RowIndex].IsNewRow)
                return;
            float value = float.Parse(this.dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
            //wavelength1为整数
            if (e.ColumnIndex == this.clmProgWave1.Index) 
                value = (float)Math.Round((double)value);

            this.dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;
        }

        /// <summary>
        /// Turns program entries into time/wave/wave1 rows and writes 0 for any channel unchecked
        /// in ProgWavesShow. With {true, false}, the entry (2, 254, 280) becomes {2, 254, 0}.
        /// </summary>
        protected override List<float?[]> ConvertToProgList(List<DtcrProgData> list)
        {
            DtcrUCData_P3000 ucdata = this.ucData as DtcrUCData_P3000;
            bool[] showWaves = ucdata.ProgWavesShow;
            var list1 = new List<float?[]>();
            for (int i = 0; i < list.Count; i++)
            {
                DtcrProgData_P3000 pdata = list[i] as DtcrProgData_P3000;
                float wave = showWaves[0] ? pdata.Wave : 0;
                float wave1 = showWaves[1] ? pdata.Wave1 : 0;
                list1.Add(new float?[] { pdata.Time, wave, wave1 });
            }
            return list1;
        }

        /// <summary>
        /// Shows or hides each wavelength column to match the channel check. At least one channel
        /// must stay checked.
        /// </summary>
        private void clbWaves_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var checkedInds = this.clbWaves.CheckedIndices;
                if (!checkedInds.Contains(0) && !checkedInds.Contains(1))
                    throw new Exception(Lang.PS("至少设置一个通道"));
                this.clmProgWave.Visible = checkedInds.Contains(0);
                this.clmProgWave1.Visible = checkedInds.Contains(1);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                // The columns were not updated before the throw, so they still reflect the last
                // valid state. Re-checking the item whose column is visible restores it; if
                // channel 2 was the only one checked and was unchecked, index 1 is checked again.
                if (this.clmProgWave.Visible)
                    (sender as CheckedListBox).SetItemChecked(0, true);
                if (this.clmProgWave1.Visible)
                    (sender as CheckedListBox).SetItemChecked(1, true);
            }
        }

        /// <summary>
        /// Enables each wavelength textbox from its checkbox, and at least one checkbox must stay
        /// checked. When both are cleared, the sender is set back to checked. That raises this
        /// handler again with one box checked, which restores the textbox states.
        /// </summary>
        private void cbWave_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.cbWave1.Checked && !this.cbWave2.Checked)
                    throw new Exception(Lang.PS("至少设置一个波长"));
                this.tbWave.Enabled = this.cbWave1.Checked;
                this.tbWave1.Enabled = this.cbWave2.Checked;
                
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                (sender as CheckBox).Checked = true;
            }
        }
    }
}
