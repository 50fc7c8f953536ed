/*
 * Provides a settings panel for a four-channel wavelength detector by extending DtcrUC with three
 * more wavelength boxes, channel checkboxes, read-back labels and three more program-grid columns.
 * ConvertToData and ConvertToProgData move user input from the text boxes, checkboxes and dgvProg
 * into a Dtcr4UCData_P3000, and ConvertToPage moves it back. SetWave and btnSetWave_Click send
 * four wavelengths to each IUCDetector4_P3000 in Ctrls, and ConvertToProgList turns program steps
 * into five-value rows. The View buttons ask each detector for its set values and pass UpdateUC as
 * the callback, which writes them to the labels through Invoke. cbWave1 to cbWave4 choose which
 * channels are sent for direct settings, and clbWaves chooses which grid columns show and which
 * channels program rows carry.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

using SzCtrlP3000.Data;

namespace SzCtrlP3000.Win
{
    public class Dtcr4UC_P3000: DtcrUC
    {
        /// <summary>
        /// One logger for the whole class, named after the declaring type; every catch block here
        /// writes the message and stack trace to it before showing a message box.
        /// </summary>
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Button btnViewWave;
        /// <summary>
        /// tbWave1 to tbWave3 hold channels 2 to 4, while the inherited tbWave holds channel 1, so
        /// each name is one below its channel number.
        /// </summary>
        private TextBox tbWave1;
        private Button btnViewRistTime;
        private Label lbSetWaveV;
        /// <summary>
        /// lbSetWaveV to lbSetWave3V show channels 1 to 4 and lbRistV the Rist value; UpdateUC is
        /// the only method that writes them after construction.
        /// </summary>
        private Label lbSetWave1V;
        private Label lbRistV;
        private Label lbSetWave2V;
        private TextBox tbWave2;
        private Label lbSetWave3V;
        private TextBox tbWave3;
        /// <summary>
        /// cbWave1 to cbWave4 tick channels 1 to 4 for direct setting; they drive the text boxes'
        /// enabled state and form WavesShow.
        /// </summary>
        private CheckBox cbWave4;
        private CheckBox cbWave3;
        private CheckBox cbWave1;
        private CheckBox cbWave2;
        /// <summary>
        /// Positions 0 to 3 of this list map to channels 1 to 4, to the four program columns and to
        /// ProgWavesShow.
        /// </summary>
        private CheckedListBox clbWaves;
        /// <summary>
        /// These columns are created in code rather than by the designer, and the constructor
        /// appends them to dgvProg, so they follow the time and channel 1 columns as grid columns
        /// 2, 3 and 4.
        /// </summary>
        private DataGridViewTextBoxColumn clmProgWave1 = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmProgWave2 = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn clmProgWave3 = new DataGridViewTextBoxColumn();

        /// <summary>
        /// The base constructor runs first, so inherited controls such as dgvProg, clmProgWave and
        /// tbWave exist before InitializeComponent and the setup below touch them.
        /// </summary>
        public Dtcr4UC_P3000(string id,MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // Every other method casts ucData to Dtcr4UCData_P3000, so it must be this type before
            // any conversion runs.
            ucData = new Dtcr4UCData_P3000(ctrlService, id);
            //波长
            clbWaves.Items.Clear();
            // The four entries sit at positions 0 to 3, which the SetItemChecked calls below and
            // every CheckedIndices lookup rely on.
            clbWaves.Items.Add(Lang.PS("通道") + 1);
            clbWaves.Items.Add(Lang.PS("通道") + 2);
            clbWaves.Items.Add(Lang.PS("通道") + 3);
            clbWaves.Items.Add(Lang.PS("通道") + 4);
            // All four channels start ticked, so every program column starts visible until saved
            // data says otherwise.
            clbWaves.SetItemChecked(0, true);
            clbWaves.SetItemChecked(1, true);
            clbWaves.SetItemChecked(2, true);
            clbWaves.SetItemChecked(3, true);

            // The inherited clmProgWave serves as channel 1, and the three added columns follow it
            // as channels 2 to 4 in grid order.
            clmProgWave.HeaderText = Lang.PS("波长") + "1[nm]";
            clmProgWave1.HeaderText = Lang.PS("波长") + "2[nm]";
            clmProgWave2.HeaderText = Lang.PS("波长") + "3[nm]";
            clmProgWave3.HeaderText = Lang.PS("波长") + "4[nm]";
            // Columns.Add appends, so the order of these three calls fixes the index each channel
            // gets.
            dgvProg.Columns.Add(clmProgWave1);
            dgvProg.Columns.Add(clmProgWave2);
            dgvProg.Columns.Add(clmProgWave3);

            btnViewWave.Text = btnViewRistTime.Text = Lang.PS("查看");
            cbWave1.Text = Lang.PS("波长") + 1 + "[nm]";
            cbWave2.Text = Lang.PS("波长") + 2 + "[nm]";
            cbWave3.Text = Lang.PS("波长") + 3 + "[nm]";
            cbWave4.Text = Lang.PS("波长") + 4 + "[nm]";

            // The read-back labels stay blank until a View request returns values.
            lbSetWaveV.Text = lbSetWave1V.Text = lbSetWave2V.Text = lbSetWave3V.Text = lbRistV.Text = "";
            // The frequency setting is not used for this detector, and its button is hidden in the
            // designer.
            cbFreq.Enabled = false;
        }

        /// <summary>
        /// The base enable logic runs first, and then the two controls this class adds are brought
        /// into line with it.
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            // The View buttons query the device, so they follow the same control permission as the
            // set buttons.
            btnViewWave.Enabled = btnViewRistTime.Enabled = canCtrl;
        }

        /// <summary>
        /// 转换数据
        /// </summary>
        public override void ConvertToData()
        {
            // The base conversion runs first, and this override then fills only the fields this
            // class adds.
            base.ConvertToData();
            // The as cast gives null for any other type, so the lines below depend on the
            // constructor having set ucData.
            Dtcr4UCData_P3000 data = ucData as Dtcr4UCData_P3000;

            // float.Parse throws on empty or non-numeric text, so the boxes must hold numbers
            // before conversion.
            data.Wave1 = float.Parse(tbWave1.Text.Trim());
            data.Wave2 = float.Parse(tbWave2.Text.Trim());
            data.Wave3 = float.Parse(tbWave3.Text.Trim());
            // The order is channel 1 to 4. SetWave and ConvertToPage index this array as [0] to
            // [3].
            data.WavesShow = new bool[] { cbWave1.Checked, cbWave2.Checked, cbWave3.Checked, cbWave4.Checked };
            //GET PROG Data
            CheckedListBox.CheckedIndexCollection cic = clbWaves.CheckedIndices;
            // Each flag is true when that channel is ticked in clbWaves, and ConvertToProgList
            // zeroes the unticked channels.
            data.ProgWavesShow = new bool[] { cic.Contains(0), cic.Contains(1), cic.Contains(2), cic.Contains(3) };
        }

        /// <summary>
        /// 转换到界面
        /// </summary>
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            Dtcr4UCData_P3000 data = ucData as Dtcr4UCData_P3000;

            // float.ToString uses the current culture, which is also the format ConvertToData's
            // float.Parse expects when it reads the text back.
            tbWave1.Text = data.Wave1.ToString();
            tbWave2.Text = data.Wave2.ToString();
            tbWave3.Text = data.Wave3.ToString();
            cbWave1.Checked = data.WavesShow[0];
            cbWave2.Checked = data.WavesShow[1];
            cbWave3.Checked = data.WavesShow[2];
            cbWave4.Checked = data.WavesShow[3];
            // Setting Checked raises CheckedChanged only when the value changes, so the handler is
            // called directly to match the boxes' enabled state to the loaded flags in every case.
            cbWave_CheckedChanged(this, EventArgs.Empty);

            //PROG
            for (int i = 0; i < data.ProgWavesShow.Length; i++)
            {
                // SetItemChecked changes ticks but not the selection, so
                // clbWaves_SelectedIndexChanged does not fire and visibility must be set
                // explicitly below.
                clbWaves.SetItemChecked(i, data.ProgWavesShow[i]);
            }
            // Column visibility follows the saved channel choice, matching
            // clbWaves_SelectedIndexChanged.
            clmProgWave.Visible = data.ProgWavesShow[0];
            clmProgWave1.Visible = data.ProgWavesShow[1];
            clmProgWave2.Visible = data.ProgWavesShow[2];
            clmProgWave3.Visible = data.ProgWavesShow[3];
            // dgvProg must already hold at least Prog.Count rows. Only the channel 2 to 4 cells
            // are filled here.
            for (int i = 0; i < data.Prog.Count; i++)
            {
                // Each step is cast to Dtcr4ProgData_P3000 to reach its channel 2 to 4 values; for
                // example, a step with Wave1 = 280 puts 280 in cell 2 of its row.
                dgvProg.Rows[i].Cells[2].Value = (data.Prog[i] as Dtcr4ProgData_P3000).Wave1;
                dgvProg.Rows[i].Cells[3].Value = (data.Prog[i] as Dtcr4ProgData_P3000).Wave2;
                dgvProg.Rows[i].Cells[4].Value = (data.Prog[i] as Dtcr4ProgData_P3000).Wave3;
            }
        }

        /// <summary>
        /// 流程控制数据
        /// </summary>
        protected override void ConvertToProgData()
        {
            // Cleared first so that repeated calls rebuild the step list instead of appending to
            // it.
            List<DtcrProgData> list = (ucData as Dtcr4UCData_P3000).Prog;
            list.Clear();
            // Cell 0 is the time, cell 1 is the inherited channel 1 column, and cells 2 to 4 are
            // the channel 2 to 4 columns added in the constructor.
            for (int i = 0; i < dgvProg.Rows.Count; i++)
            {
                // The grid's blank entry row holds no step and would fail conversion.
                if (dgvProg.Rows[i].IsNewRow) { continue; }
                // Util.ConvertCellValue gives each cell as a boxed float, which is unboxed here;
                // the five values pass to the constructor in the grid's column order.
                float time = (float)Util.ConvertCellValue(dgvProg.Rows[i].Cells[0], typeof(float));
                float wave = (float)Util.ConvertCellValue(dgvProg.Rows[i].Cells[1], typeof(float));
                float wave1 = (float)Util.ConvertCellValue(dgvProg.Rows[i].Cells[2], typeof(float));
                float wave2 = (float)Util.ConvertCellValue(dgvProg.Rows[i].Cells[3], typeof(float));
                float wave3 = (float)Util.ConvertCellValue(dgvProg.Rows[i].Cells[4], typeof(float));
                list.Add(new Dtcr4ProgData_P3000(time, wave, wave1, wave2, wave3));
            }
        }

        /// <summary>
        /// 转换到流程List
        /// </summary>
        protected override List<float?[]> ConvertToProgList(List<DtcrProgData> list)
        {
            // The mask is the one ConvertToData last stored, so the ticks in clbWaves at that
            // conversion decide which channels are zeroed, not the live list.
            Dtcr4UCData_P3000 data = ucData as Dtcr4UCData_P3000;
            bool[] wavesShow = data.ProgWavesShow;
            // Each row holds five values in the order time, then channels 1 to 4; none is null
            // here even though the element type allows it.
            List<float?[]> work = new List<float?[]>();
            for (int i = 0; i < list.Count; i++)
            {
                Dtcr4ProgData_P3000 pd = list[i] as Dtcr4ProgData_P3000;
                // A channel unticked in clbWaves is sent as 0 for every step, whatever the grid
                // holds. For example, with only channels 1 and 3 ticked a step becomes { time,
                // wave, 0, wave2, 0 }.
                float wave = wavesShow[0] ? pd.Wave : 0;
                float wave1 = wavesShow[1] ? pd.Wave1 : 0;
                float wave2 = wavesShow[2] ? pd.Wave2 : 0;
                float wave3 = wavesShow[3] ? pd.Wave3 : 0;

                work.Add(new float?[] { pd.Time, wave, wave1, wave2, wave3 });
            }
            // One row is returned for each input step, in the same order, and an empty list gives
            // an empty result.
            return work;
        }

        /// <summary>
        /// 设置波长
        /// </summary>
        protected override void SetWave()
        {
            // The wavelengths come from the data object, not the text boxes, so the values sent
            // are whatever the data currently holds.
            Dtcr4UCData_P3000 data = ucData as Dtcr4UCData_P3000;

            foreach (IUCCtrl ctrl in Ctrls)
            {
                // A detector whose port exists but is closed is skipped. One with no port object
                // at all is still sent the wavelengths.
                if ((ctrl as IUCDetector).Com != null && !(ctrl as IUCDetector).Com.IsOpen) { continue; }
                int wave = 0;
                int wave1 = 0;
                int wave2 = 0;
                int wave3 = 0;
                // An unticked channel is sent as 0, and a ticked one is truncated to a whole
                // number. For example, 254.9 is sent as 254.
                if (data.WavesShow[0]) wave = (int)data.Wave.Value;
                if (data.WavesShow[1]) wave1 = (int)data.Wave1.Value;
                if (data.WavesShow[2]) wave2 = (int)data.Wave2.Value;
                if (data.WavesShow[3]) wave3 = (int)data.Wave3.Value;
                (ctrl as IUCDetector4_P3000).SetWaves(ctrlsForm.InsManage
                    , wave, wave1, wave2, wave3);
            }
        }

        protected override void btnSetWave_Click(object sender, EventArgs e)
        {
            // The text boxes are read directly here, so values typed but not yet converted to data
            // are what is sent.
            try
            {
                //GET TO CTRL
                CheckOperate(sender);
                int wave = 0;
                int wave1 = 0;
                int wave2 = 0;
                int wave3 = 0;
                // A box is enabled only while its channel checkbox is ticked (see
                // cbWave_CheckedChanged), so an unticked channel is sent as 0. int.Parse rejects
                // decimals or empty text, and the message box reports it.
                if (tbWave.Enabled) wave = int.Parse(tbWave.Text.Trim());
                if (tbWave1.Enabled) wave1 = int.Parse(tbWave1.Text.Trim());
                if (tbWave2.Enabled) wave2 = int.Parse(tbWave2.Text.Trim());
                if (tbWave3.Enabled) wave3 = int.Parse(tbWave3.Text.Trim());

                // A failure from a parse or from any detector call leaves the loop at once and is
                // logged and shown, so later detectors in Ctrls are not sent the values.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector4_P3000).
                        SetWaves(ctrlsForm.InsManage, wave, wave1, wave2, wave3);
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
        /// The designer wires tbWave1, tbWave2 and tbWave3 to this handler, so the channel 2 to 4
        /// boxes get the same base validation as tbWave.
        /// </summary>
        protected override void tbWave_Validating(object sender, CancelEventArgs e)
        {
            base.tbWave_Validating(sender, e);
        }

        protected override void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows.Add returns the index of the new row. The first row gets 1 min and 254 nm
                // on every channel, and later rows copy the row above so steps can be extended by
                // editing only what changes.
                int row = dgvProg.Rows.Add();
                float time = 1f;
                float wave = 254;
                float wave1 = 254;
                float wave2 = 254;
                float wave3 = 254;
                if (row != 0)
                {
                    // The casts assume the previous row's cells hold floats, which the
                    // CellValidated rounding keeps true.
                    time = (float)dgvProg.Rows[row - 1].Cells[0].Value;
                    wave = (float)dgvProg.Rows[row - 1].Cells[1].Value;
                    wave1 = (float)dgvProg.Rows[row - 1].Cells[2].Value;
                    wave2 = (float)dgvProg.Rows[row - 1].Cells[3].Value;
                    wave3 = (float)dgvProg.Rows[row - 1].Cells[4].Value;
                }
                // All five cells are written as floats, which the casts here and in
                // insertToolStripMenuItem_Click read back when copying a row.
                dgvProg.Rows[row].Cells[0].Value = time;
                dgvProg.Rows[row].Cells[1].Value = wave;
                dgvProg.Rows[row].Cells[2].Value = wave1;
                dgvProg.Rows[row].Cells[3].Value = wave2;
                dgvProg.Rows[row].Cells[4].Value = wave3;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected there is no insertion point, so nothing is done.
                if (dgvProg.SelectedRows.Count == 0) { return; }
                // The new row takes the selected row's index and pushes that row down. It copies
                // the row above it, or takes the defaults when inserted at the top.
                int row = dgvProg.SelectedRows[0].Index;
                // Rows.Insert(row, 1) adds one blank row at that index; for example, with row 2
                // selected the new row becomes row 2, the old row 2 moves to row 3, and the new
                // row copies row 1.
                dgvProg.Rows.Insert(row, 1);
                float time = 1f;
                float wave = 254;
                float wave1 = 254;
                float wave2 = 254;
                float wave3 = 254;
                // At index 0 there is no row above to copy, so the defaults set just above are
                // used.
                if (row > 0)
                {
                    time = (float)dgvProg.Rows[row - 1].Cells[0].Value;
                    wave = (float)dgvProg.Rows[row - 1].Cells[1].Value;
                    wave1 = (float)dgvProg.Rows[row - 1].Cells[2].Value;
                    wave2 = (float)dgvProg.Rows[row - 1].Cells[3].Value;
                    wave3 = (float)dgvProg.Rows[row - 1].Cells[4].Value;
                }
                dgvProg.Rows[row].Cells[0].Value = time;
                dgvProg.Rows[row].Cells[1].Value = wave;
                dgvProg.Rows[row].Cells[2].Value = wave1;
                dgvProg.Rows[row].Cells[3].Value = wave2;
                dgvProg.Rows[row].Cells[4].Value = wave3;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void dgvProg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The grid's blank entry row is not validated, so leaving it empty raises no
                // error.
                if (dgvProg.Rows[e.RowIndex].IsNewRow) { return; }
                // Wavelength columns are validated only while visible, so a hidden channel's
                // values pass unchecked.
                if (e.ColumnIndex == clmProgTime.Index)
                {
                    // Text that is not a number throws FormatException and reaches the format
                    // message below; for example, 0.005 fails the range check while 600 passes.
                    float time = float.Parse(e.FormattedValue.ToString().Trim());
                    // Times outside 0.01 to 600 minutes are rejected, and e.Cancel keeps focus in
                    // the cell.
                    if (time < 0.01 || time > 600) { throw new Exception(Lang.PS("时间必须为{0}-{1} min", 0.01, 600)); }
                }
                else if (clmProgWave.Visible && e.ColumnIndex == clmProgWave.Index)
                {
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    // Each detector validates the value, so it must be acceptable to every
                    // detector in Ctrls.
                    foreach (IUCCtrl ctrl in Ctrls) { (ctrl as IUCDetector).ValidateWave(wave); }
                }
                else if (clmProgWave1.Visible && e.ColumnIndex == clmProgWave1.Index)
                {
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in Ctrls) { (ctrl as IUCDetector).ValidateWave(wave); }
                }
                else if (clmProgWave2.Visible && e.ColumnIndex == clmProgWave2.Index)
                {
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in Ctrls) { (ctrl as IUCDetector).ValidateWave(wave); }
                }
                else if (clmProgWave3.Visible && e.ColumnIndex == clmProgWave3.Index)
                {
                    float wave = float.Parse(e.FormattedValue.ToString().Trim());
                    foreach (IUCCtrl ctrl in Ctrls) { (ctrl as IUCDetector).ValidateWave(wave); }
                }
            }
            catch (FormatException ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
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

        protected override void dgvProg_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The blank entry row is skipped here too, so its empty cells are not parsed and
                // written back.
                if (dgvProg.Rows[e.RowIndex].IsNewRow) { return; }

                // The base handler runs before the value is read again, so the parse below sees
                // whatever the base left in the cell.
                base.dgvProg_CellValidated(sender, e);
                // string.Concat turns a null cell into an empty string, so an empty cell fails the
                // parse and lands in the catch block.
                float showValue = float.Parse(string.Concat(dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                // Only the channel 2 to 4 columns sit at or beyond clmProgWave1's index, so only
                // they are rounded to whole numbers here. For example, 254.6 becomes 255.
                if (e.ColumnIndex >= clmProgWave1.Index)
                {
                    showValue = (float)Math.Round(showValue);
                }
                // A float is written back rather than the edited text, which keeps each cell a
                // float for the row copies in the add and insert handlers.
                dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = showValue;
            }
            catch (Exception ex)
            {
                // CellValidated cannot cancel, so on failure only a message is shown and the cell
                // keeps its current value.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnViewWave_Click(object sender, EventArgs e)
        {
            try
            {
                // Each detector in Ctrls is asked for its set wavelengths with UpdateUC as the
                // callback, and UpdateUC refreshes the Rist label as well as the wavelength
                // labels.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector4_P3000).GetWaveSetValues(ctrlsForm.InsManage, new DelegateUpdateUC(UpdateUC));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnViewRistTime_Click(object sender, EventArgs e)
        {
            try
            {
                // This follows the same flow as btnViewWave_Click but requests the Rist value; the
                // callback still rewrites all five labels.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector4_P3000).GetRistSetValue(ctrlsForm.InsManage, new DelegateUpdateUC(UpdateUC));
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
        /// 更新界面
        /// </summary>
        private void UpdateUC()
        {
            // This runs as a callback from the detector and may arrive after the panel is closed.
            // The labels are then gone and Invoke would throw.
            if (IsDisposed) return;

            foreach (IUCCtrl ctrl in Ctrls)
            {
                // waves is read before the lambdas run and captured by them, so each update shows
                // the value read in this iteration.
                int[] waves = (ctrl as IUCDetector4_P3000).WaveSetValues;
                // Invoke moves each label update onto the UI thread, because the callback thread
                // cannot touch controls. When there are several detectors, the last one in Ctrls
                // is what stays shown.
                lbSetWaveV.Invoke(new EventHandler((o, s) =>
                {
                    lbSetWaveV.Text = waves[0] + "";
                }));
                lbSetWave1V.Invoke(new EventHandler((o, s) =>
                {
                    lbSetWave1V.Text = waves[1] + "";
                }));
                lbSetWave2V.Invoke(new EventHandler((o, s) =>
                {
                    lbSetWave2V.Text = waves[2] + "";
                }));
                lbSetWave3V.Invoke(new EventHandler((o, s) =>
                {
                    lbSetWave3V.Text = waves[3] + "";
                }));

                // The Rist value is read and captured the same way as waves, so each label update
                // shows this iteration's value; for example, 0.5 appears as "0.5".
                float rist = (ctrl as IUCDetector4_P3000).RistSetValue;
                lbRistV.Invoke(new EventHandler((o, s) =>
                {
                    lbRistV.Text = rist + "";
                }));
            }
        }

        private void cbWave_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox enables the box of the same channel, and btnSetWave_Click sends 0 for
            // a disabled box.
            tbWave.Enabled = cbWave1.Checked;
            tbWave1.Enabled = cbWave2.Checked;
            tbWave2.Enabled = cbWave3.Checked;
            tbWave3.Enabled = cbWave4.Checked;
        }

        private void clbWaves_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ConvertToPage applies the same tick-to-column mapping after loading data.
            CheckedListBox.CheckedIndexCollection cic = clbWaves.CheckedIndices;
            // Only ticked channels show their column in the program grid.
            clmProgWave.Visible = cic.Contains(0);
            clmProgWave1.Visible = cic.Contains(1);
            clmProgWave2.Visible = cic.Contains(2);
            clmProgWave3.Visible = cic.Contains(3);
        }

        #region Component Designer generated code
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer,
            // and the base class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnViewWave = new System.Windows.Forms.Button();
            this.tbWave1 = new System.Windows.Forms.TextBox();
            this.btnViewRistTime = new System.Windows.Forms.Button();
            this.lbSetWaveV = new System.Windows.Forms.Label();
            this.lbSetWave1V = new System.Windows.Forms.Label();
            this.lbRistV = new System.Windows.Forms.Label();
            this.lbSetWave2V = new System.Windows.Forms.Label();
            this.tbWave2 = new System.Windows.Forms.TextBox();
            this.tbWave3 = new System.Windows.Forms.TextBox();
            this.lbSetWave3V = new System.Windows.Forms.Label();
            this.cbWave2 = new System.Windows.Forms.CheckBox();
            this.cbWave3 = new System.Windows.Forms.CheckBox();
            this.cbWave4 = new System.Windows.Forms.CheckBox();
            this.cbWave1 = new System.Windows.Forms.CheckBox();
            this.clbWaves = new System.Windows.Forms.CheckedListBox();
            this.gbProg.SuspendLayout();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(210, 214);
            this.btnSetFreq.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetFreq.Visible = false;
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(210, 153);
            this.btnSetRist.Margin = new System.Windows.Forms.Padding(4);
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(209, 60);
            this.btnSetWave.Margin = new System.Windows.Forms.Padding(4);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(9, 303);
            this.btnZero.Margin = new System.Windows.Forms.Padding(4);
            // 
            // cbFreq
            // 
            this.cbFreq.Location = new System.Drawing.Point(93, 215);
            this.cbFreq.Margin = new System.Windows.Forms.Padding(4);
            this.cbFreq.Size = new System.Drawing.Size(66, 20);
            // 
            // gbProg
            // 
            this.gbProg.Controls.Add(this.clbWaves);
            this.gbProg.Location = new System.Drawing.Point(297, 18);
            this.gbProg.Margin = new System.Windows.Forms.Padding(4);
            this.gbProg.Padding = new System.Windows.Forms.Padding(4);
            this.gbProg.Size = new System.Drawing.Size(407, 342);
            this.gbProg.Controls.SetChildIndex(this.clbWaves, 0);
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(7, 220);
            this.lbFreq.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(92, 155);
            this.cbRistTime.Margin = new System.Windows.Forms.Padding(4);
            this.cbRistTime.Size = new System.Drawing.Size(67, 20);
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(92, 28);
            this.tbWave.Margin = new System.Windows.Forms.Padding(4);
            this.tbWave.Size = new System.Drawing.Size(67, 21);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(6, 160);
            this.lbRistTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(8, 16);
            this.lbWave.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWave.Visible = false;
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.cbWave4);
            this.gbSet.Controls.Add(this.cbWave3);
            this.gbSet.Controls.Add(this.cbWave1);
            this.gbSet.Controls.Add(this.cbWave2);
            this.gbSet.Controls.Add(this.tbWave1);
            this.gbSet.Controls.Add(this.lbSetWaveV);
            this.gbSet.Controls.Add(this.lbSetWave1V);
            this.gbSet.Controls.Add(this.lbRistV);
            this.gbSet.Controls.Add(this.btnViewWave);
            this.gbSet.Controls.Add(this.lbSetWave2V);
            this.gbSet.Controls.Add(this.tbWave2);
            this.gbSet.Controls.Add(this.lbSetWave3V);
            this.gbSet.Controls.Add(this.tbWave3);
            this.gbSet.Controls.Add(this.btnViewRistTime);
            this.gbSet.Margin = new System.Windows.Forms.Padding(4);
            this.gbSet.Padding = new System.Windows.Forms.Padding(4);
            this.gbSet.Size = new System.Drawing.Size(275, 342);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.btnViewRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave3, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWave3V, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave2, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWave2V, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnViewWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistV, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWave1V, 0);
            this.gbSet.Controls.SetChildIndex(this.lbSetWaveV, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave2, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave1, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave3, 0);
            this.gbSet.Controls.SetChildIndex(this.cbWave4, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(8, 259);
            this.cbEndOffLamp.Margin = new System.Windows.Forms.Padding(4);
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(8, 281);
            this.cbSampleZero.Margin = new System.Windows.Forms.Padding(4);
            // 
            // tabPage1
            // 
            this.tabPage1.Margin = new System.Windows.Forms.Padding(5);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // tabPage2
            // 
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(710, 399);
            // 
            // btnViewWave
            // 
            this.btnViewWave.Location = new System.Drawing.Point(209, 89);
            this.btnViewWave.Name = "btnViewWave";
            this.btnViewWave.Size = new System.Drawing.Size(51, 23);
            this.btnViewWave.TabIndex = 54;
            this.btnViewWave.Text = "View";
            this.btnViewWave.UseVisualStyleBackColor = true;
            this.btnViewWave.Click += new System.EventHandler(this.btnViewWave_Click);
            // 
            // tbWave1
            // 
            this.tbWave1.Location = new System.Drawing.Point(92, 59);
            this.tbWave1.Name = "tbWave1";
            this.tbWave1.Size = new System.Drawing.Size(66, 21);
            this.tbWave1.TabIndex = 55;
            this.tbWave1.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave_Validating);
            // 
            // btnViewRistTime
            // 
            this.btnViewRistTime.Location = new System.Drawing.Point(210, 182);
            this.btnViewRistTime.Name = "btnViewRistTime";
            this.btnViewRistTime.Size = new System.Drawing.Size(52, 23);
            this.btnViewRistTime.TabIndex = 58;
            this.btnViewRistTime.Text = "View";
            this.btnViewRistTime.UseVisualStyleBackColor = true;
            this.btnViewRistTime.Click += new System.EventHandler(this.btnViewRistTime_Click);
            // 
            // lbSetWaveV
            // 
            this.lbSetWaveV.AutoSize = true;
            this.lbSetWaveV.Location = new System.Drawing.Point(163, 32);
            this.lbSetWaveV.Name = "lbSetWaveV";
            this.lbSetWaveV.Size = new System.Drawing.Size(35, 12);
            this.lbSetWaveV.TabIndex = 61;
            this.lbSetWaveV.Text = "WaveV";
            // 
            // lbSetWave1V
            // 
            this.lbSetWave1V.AutoSize = true;
            this.lbSetWave1V.Location = new System.Drawing.Point(162, 62);
            this.lbSetWave1V.Name = "lbSetWave1V";
            this.lbSetWave1V.Size = new System.Drawing.Size(41, 12);
            this.lbSetWave1V.TabIndex = 61;
            this.lbSetWave1V.Text = "Wave1V";
            // 
            // lbRistV
            // 
            this.lbRistV.AutoSize = true;
            this.lbRistV.Location = new System.Drawing.Point(162, 160);
            this.lbRistV.Name = "lbRistV";
            this.lbRistV.Size = new System.Drawing.Size(35, 12);
            this.lbRistV.TabIndex = 62;
            this.lbRistV.Text = "RistV";
            // 
            // lbSetWave2V
            // 
            this.lbSetWave2V.AutoSize = true;
            this.lbSetWave2V.Location = new System.Drawing.Point(162, 93);
            this.lbSetWave2V.Name = "lbSetWave2V";
            this.lbSetWave2V.Size = new System.Drawing.Size(41, 12);
            this.lbSetWave2V.TabIndex = 61;
            this.lbSetWave2V.Text = "Wave2V";
            // 
            // tbWave2
            // 
            this.tbWave2.Location = new System.Drawing.Point(92, 90);
            this.tbWave2.Name = "tbWave2";
            this.tbWave2.Size = new System.Drawing.Size(66, 21);
            this.tbWave2.TabIndex = 55;
            this.tbWave2.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave_Validating);
            // 
            // tbWave3
            // 
            this.tbWave3.Location = new System.Drawing.Point(92, 122);
            this.tbWave3.Name = "tbWave3";
            this.tbWave3.Size = new System.Drawing.Size(66, 21);
            this.tbWave3.TabIndex = 55;
            this.tbWave3.Validating += new System.ComponentModel.CancelEventHandler(this.tbWave_Validating);
            // 
            // lbSetWave3V
            // 
            this.lbSetWave3V.AutoSize = true;
            this.lbSetWave3V.Location = new System.Drawing.Point(162, 125);
            this.lbSetWave3V.Name = "lbSetWave3V";
            this.lbSetWave3V.Size = new System.Drawing.Size(41, 12);
            this.lbSetWave3V.TabIndex = 61;
            this.lbSetWave3V.Text = "Wave3V";
            // 
            // cbWave2
            // 
            this.cbWave2.AutoSize = true;
            this.cbWave2.Location = new System.Drawing.Point(10, 61);
            this.cbWave2.Margin = new System.Windows.Forms.Padding(2);
            this.cbWave2.Name = "cbWave2";
            this.cbWave2.Size = new System.Drawing.Size(54, 16);
            this.cbWave2.TabIndex = 63;
            this.cbWave2.Text = "Wave2";
            this.cbWave2.UseVisualStyleBackColor = true;
            this.cbWave2.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // cbWave3
            // 
            this.cbWave3.AutoSize = true;
            this.cbWave3.Location = new System.Drawing.Point(9, 93);
            this.cbWave3.Margin = new System.Windows.Forms.Padding(2);
            this.cbWave3.Name = "cbWave3";
            this.cbWave3.Size = new System.Drawing.Size(54, 16);
            this.cbWave3.TabIndex = 63;
            this.cbWave3.Text = "Wave3";
            this.cbWave3.UseVisualStyleBackColor = true;
            this.cbWave3.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // cbWave4
            // 
            this.cbWave4.AutoSize = true;
            this.cbWave4.Location = new System.Drawing.Point(9, 123);
            this.cbWave4.Margin = new System.Windows.Forms.Padding(2);
            this.cbWave4.Name = "cbWave4";
            this.cbWave4.Size = new System.Drawing.Size(54, 16);
            this.cbWave4.TabIndex = 63;
            this.cbWave4.Text = "Wave4";
            this.cbWave4.UseVisualStyleBackColor = true;
            this.cbWave4.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // cbWave1
            // 
            this.cbWave1.AutoSize = true;
            this.cbWave1.Location = new System.Drawing.Point(10, 30);
            this.cbWave1.Margin = new System.Windows.Forms.Padding(2);
            this.cbWave1.Name = "cbWave1";
            this.cbWave1.Size = new System.Drawing.Size(54, 16);
            this.cbWave1.TabIndex = 63;
            this.cbWave1.Text = "Wave1";
            this.cbWave1.UseVisualStyleBackColor = true;
            this.cbWave1.CheckedChanged += new System.EventHandler(this.cbWave_CheckedChanged);
            // 
            // clbWaves
            // 
            this.clbWaves.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbWaves.CheckOnClick = true;
            this.clbWaves.FormattingEnabled = true;
            this.clbWaves.Location = new System.Drawing.Point(300, 92);
            this.clbWaves.Name = "clbWaves";
            this.clbWaves.Size = new System.Drawing.Size(97, 80);
            this.clbWaves.TabIndex = 35;
            this.clbWaves.SelectedIndexChanged += new System.EventHandler(this.clbWaves_SelectedIndexChanged);
            // 
            // Dtcr4UC_P3000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "Dtcr4UC_P3000";
            this.gbProg.ResumeLayout(false);
            this.gbProg.PerformLayout();
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
