/*
 * Provides a panel for editing one CarrierSetData: column diameter and length, vacuum
 * compensation, split mode with its flow and ratio, carrier control mode, and a ramp table of up
 * to four steps. A caller fills the controls with ConvertToPage and later reads them back into a
 * new object with ConvertToCarrierSetData. Between those two calls, event handlers check each
 * edited value and cancel the edit on any exception. Range checks go to the first element of the
 * list given to the constructor. The ramp grid's context menu inserts and deletes steps, and the
 * No column is renumbered after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SzUtil;
using TalmeTec.Data;

namespace TalmeTec.Win
{
    /// <summary>
    /// Carrier gas settings panel: column size, vacuum compensation, split control, carrier control
    /// mode and a programmed flow ramp table. Values move in through ConvertToPage and out through
    /// ConvertToCarrierSetData.
    /// </summary>
    public class CarrierUC : UserControl
    {
        /// <summary>
        /// One logger shared by every instance, named after this class.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only element 0 is ever read, and only inside the validation handlers.
        /// </summary>
        private List<IUCCtrl> ctrls;

        /// <summary>
        /// The four ramp columns are No, Rate, Setpoint and Hold, in that order. Code looks up
        /// cells by each column's Index rather than by a fixed position.
        /// </summary>
        private DataGridView dgvCarrRamp;
        private GroupBox gbCarrMode;
        private ComboBox cbCarrControl;
        private Label lbCarrControl;
        private GroupBox gbCarrSplitControl;
        private ComboBox cbCarrMode;
        private NumericUpDown nudCarrFlow;
        private NumericUpDown nudCarrRatio;
        private Label lbCarrMode;
        private Label lbCarrFlow;
        private Label lbCarrRatio;
        private GroupBox gbCarrColumn;
        private ComboBox cbCarrVacuumComp;
        private NumericUpDown nudCarrDiameter;
        private Label lbCarrVacuumComp;
        private NumericUpDown nudCarrLength;
        private Label lbCarrDiameter;
        private Label lbCarrLength;
        private DataGridViewTextBoxColumn clmCarrRampNo;
        private DataGridViewTextBoxColumn clmCarrRampRate;
        private DataGridViewTextBoxColumn clmCarrRampSetpoint;
        private DataGridViewTextBoxColumn clmCarrRampHold;
        private ContextMenuStrip cmsRamp;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Holds cmsRamp, because the menu is created with this container, so Dispose releases the
        /// menu through it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer constructor. It leaves ctrls null, so any validation handler would fail if it
        /// ran on an instance built this way.
        /// </summary>
        public CarrierUC()
        {
            // Creates every child control and wires all the event handlers below.
            InitializeComponent();
        }

        /// <summary>
        /// ctrls[0] must implement IUCGC_Clarus, because every validation handler sends its range
        /// checks to that element.
        /// </summary>
        public CarrierUC(List<IUCCtrl> ctrls)
            : this()
        {
            this.ctrls = ctrls;

            // The designer's English captions are replaced with the results of Lang.PS. Unit
            // suffixes such as "[um]" and "[m]" are appended unchanged.
            gbCarrColumn.Text = Lang.PS(@"柱");
            gbCarrSplitControl.Text = Lang.PS(@"分流控制");
            gbCarrMode.Text = Lang.PS(@"模式");
            lbCarrControl.Text = Lang.PS(@"载气控制模式");

            lbCarrDiameter.Text = Lang.PS(@"直径") + "[um]";
            lbCarrLength.Text = Lang.PS(@"长度") + "[m]";
            lbCarrVacuumComp.Text = Lang.PS(@"真空补偿");
            lbCarrFlow.Text = Lang.PS(@"流速") + "mL/min";
            lbCarrRatio.Text = Lang.PS(@"比例") + "[n:1]";
            lbCarrMode.Text = Lang.PS(@"模式");
            clmCarrRampHold.HeaderText = Lang.PS(@"保持") + "[min]";
            clmCarrRampRate.HeaderText = Lang.PS(@"速率") + "[mL/min]";
            clmCarrRampSetpoint.HeaderText = Lang.PS(@"设定点") + "[mL]";
        }

        /// <summary>
        /// Fills the panel from data. Pass invoke as true when calling from a non-UI thread, so
        /// each control update is marshalled onto the thread that owns that control.
        /// </summary>
        public void ConvertToPage(CarrierSetData data, bool invoke)
        {
            // Each control gets its own Invoke call. Control.Invoke waits for the delegate to
            // finish, so the updates run one after another in the order written here.
            if (invoke)
            {
                // The item list is cleared before it is refilled, so calling ConvertToPage again
                // does not duplicate the entries.
                cbCarrVacuumComp.Invoke(new EventHandler((e, n) =>
                {
                    cbCarrVacuumComp.Items.Clear();
                    for (var i = 0; i < CarrierData.ColumnVacuumComps.Length; i++)
                        cbCarrVacuumComp.Items.Add(CarrierData.ColumnVacuumComps[i]);
                    // Index 1 means vacuum compensation is on and index 0 means off.
                    // ConvertToCarrierSetData reads the index back the same way.
                    cbCarrVacuumComp.SelectedIndex = data.ColumnVacuumComp ? 1 : 0;
                }));
                cbCarrMode.Invoke(new EventHandler((e, n) =>
                {
                    cbCarrMode.Items.Clear();
                    for (var i = 0; i < CarrierData.SplitControlModes.Length; i++)
                        cbCarrMode.Items.Add(CarrierData.SplitControlModes[i]);
                    // SelectedIndex must fall within the items just added, or the setter throws.
                    cbCarrMode.SelectedIndex = data.SplitControlMode;
                }));
                cbCarrControl.Invoke(new EventHandler((e, n) =>
                {
                    cbCarrControl.Items.Clear();
                    for (var i = 0; i < CarrierData.ModeControls.Length; i++)
                        cbCarrControl.Items.Add(CarrierData.ModeControls[i]);
                    cbCarrControl.SelectedIndex = data.ModeControl;
                }));
                // The float is passed through its string form to become a decimal. For example,
                // 0.25f becomes "0.25" and then 0.25m. Both steps use the current culture.
                nudCarrDiameter.Invoke(new EventHandler((e, n) =>
                {
                    // NumericUpDown.Value throws if the parsed number is outside Minimum..Maximum,
                    // which is 0..999 for these inputs.
                    nudCarrDiameter.Value = decimal.Parse("" + data.ColumnDiameter);
                }));
                nudCarrLength.Invoke(new EventHandler((e, n) =>
                {
                    nudCarrLength.Value = decimal.Parse("" + data.ColumnLength);
                }));
                nudCarrRatio.Invoke(new EventHandler((e, n) =>
                {
                    nudCarrRatio.Value = decimal.Parse("" + data.SplitControlRatio);
                }));
                nudCarrFlow.Invoke(new EventHandler((e, n) =>
                {
                    nudCarrFlow.Value = decimal.Parse("" + data.SplitControlFlow);
                }));
                // The grid is rebuilt from data.ProgList, and any rows the user entered earlier
                // are discarded.
                dgvCarrRamp.Invoke(new EventHandler((e, n) =>
                {
                    dgvCarrRamp.Rows.Clear();
                    for (var i = 0; i < data.ProgList.Count; i++)
                    {
                        // Rows.Add returns the index of the new row, and the cells are filled
                        // through that index.
                        var j = dgvCarrRamp.Rows.Add();
                        // The No cell holds a string, such as "1" for the first step, and
                        // ConvertToCarrierSetData never reads it back.
                        dgvCarrRamp.Rows[j].Cells[clmCarrRampNo.Index].Value = "" + (i + 1);
                        dgvCarrRamp.Rows[j].Cells[clmCarrRampRate.Index].Value = data.ProgList[i].Rate;
                        // The setpoint column is stored in the ProgTemp.Temp field.
                        dgvCarrRamp.Rows[j].Cells[clmCarrRampSetpoint.Index].Value = data.ProgList[i].Temp;
                        dgvCarrRamp.Rows[j].Cells[clmCarrRampHold.Index].Value = data.ProgList[i].Hold;
                    }
                }));
            }
            else
            {
                // This branch touches the controls directly, so it must run on the thread that
                // owns them. Unlike the invoke branch, all three item lists are filled first, then
                // the numeric values are set, and only then the selections.
                cbCarrVacuumComp.Items.Clear();
                for (var i = 0; i < CarrierData.ColumnVacuumComps.Length; i++)
                    cbCarrVacuumComp.Items.Add(CarrierData.ColumnVacuumComps[i]);
                cbCarrVacuumComp.SelectedIndex = data.ColumnVacuumComp ? 1 : 0;
                cbCarrMode.Items.Clear();
                for (var i = 0; i < CarrierData.SplitControlModes.Length; i++)
                    cbCarrMode.Items.Add(CarrierData.SplitControlModes[i]);
                cbCarrControl.Items.Clear();
                for (var i = 0; i < CarrierData.ModeControls.Length; i++)
                {
                    cbCarrControl.Items.Add(CarrierData.ModeControls[i]);
                }
                // This throws for values outside 0..999, and no catch is present, so the rest of
                // the panel is left partly filled.
                nudCarrDiameter.Value = decimal.Parse("" + data.ColumnDiameter);
                nudCarrLength.Value = decimal.Parse("" + data.ColumnLength);
                nudCarrRatio.Value = decimal.Parse("" + data.SplitControlRatio);
                nudCarrFlow.Value = decimal.Parse("" + data.SplitControlFlow);
                // Setting SelectedIndex raises SelectedIndexChanged, which enables either the flow
                // or the ratio input to match the mode.
                cbCarrMode.SelectedIndex = data.SplitControlMode;
                cbCarrControl.SelectedIndex = data.ModeControl;
                dgvCarrRamp.Rows.Clear();
                for (var i = 0; i < data.ProgList.Count; i++)
                {
                    var j = dgvCarrRamp.Rows.Add();
                    dgvCarrRamp.Rows[j].Cells[clmCarrRampNo.Index].Value = "" + (i + 1);
                    dgvCarrRamp.Rows[j].Cells[clmCarrRampRate.Index].Value = data.ProgList[i].Rate;
                    dgvCarrRamp.Rows[j].Cells[clmCarrRampSetpoint.Index].Value = data.ProgList[i].Temp;
                    dgvCarrRamp.Rows[j].Cells[clmCarrRampHold.Index].Value = data.ProgList[i].Hold;
                }
            }
        }

        /// <summary>
        /// Builds a new CarrierSetData from the current control values. Ramp rows become ProgTemp
        /// entries in grid order.
        /// </summary>
        public CarrierSetData ConvertToCarrierSetData()
        {
            // This reads every control directly without Invoke, and the values come from whatever
            // the user last committed.
            var carrier = new CarrierSetData();
            carrier.ColumnDiameter = (float)nudCarrDiameter.Value;
            carrier.ColumnLength = (float)nudCarrLength.Value;
            // Any index other than 1 maps to false, including -1 when nothing is selected.
            carrier.ColumnVacuumComp = cbCarrVacuumComp.SelectedIndex == 1 ? true : false;
            carrier.SplitControlRatio = (float)nudCarrRatio.Value;
            // Flow and ratio are both saved, even when cbCarrMode has disabled one of the two
            // inputs.
            carrier.SplitControlFlow = (float)nudCarrFlow.Value;
            // This returns -1 if no mode is selected, and the same index goes back into
            // ConvertToPage as SelectedIndex.
            carrier.SplitControlMode = cbCarrMode.SelectedIndex;
            carrier.ModeControl = cbCarrControl.SelectedIndex;
            var progList = new List<ProgTemp>();
            // Steps are numbered by their list position, and the No column is ignored.
            for (var i = 0; i < dgvCarrRamp.Rows.Count; i++)
            {
                // Skips the empty placeholder row that the grid shows for adding new entries.
                if (dgvCarrRamp.Rows[i].IsNewRow) continue;
                var step = new ProgTemp();
                // The value that Util.ConvertCellValue returns is unboxed by a direct float cast.
                step.Rate = (float)Util.ConvertCellValue(dgvCarrRamp.Rows[i].Cells[clmCarrRampRate.Index], typeof(float));
                step.Temp = (float)Util.ConvertCellValue(dgvCarrRamp.Rows[i].Cells[clmCarrRampSetpoint.Index], typeof(float));
                step.Hold = (float)Util.ConvertCellValue(dgvCarrRamp.Rows[i].Cells[clmCarrRampHold.Index], typeof(float));
                progList.Add(step);
            }
            carrier.ProgList = progList;
            return carrier;
        }

        /// <summary>
        /// Checks a single ramp cell before the edit is committed. Any exception, including a parse
        /// failure, shows a message and keeps the cell in edit mode.
        /// </summary>
        private void dgvCarrRamp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The placeholder row is never validated, so the user can leave it without entering
            // anything.
            if (dgvCarrRamp.Rows[e.RowIndex].IsNewRow) return;
            // The header text is used only to prefix the log line and the message box. It is empty
            // for the No column, whose text is still parsed below.
            var clmHeaderTxt = e.ColumnIndex == clmCarrRampRate.Index ? Lang.PS(@"速率") :
                e.ColumnIndex == clmCarrRampSetpoint.Index ? Lang.PS("设定点") :
                e.ColumnIndex == clmCarrRampHold.Index ? Lang.PS("保持") : "";
            try
            {
                // FormattedValue is the text being committed, not the cell's current Value, so the
                // check runs before the grid accepts the edit.
                var text = (string)e.FormattedValue;
                log.Debug(clmHeaderTxt + ":" + text);
                // Throws on empty or non-numeric text, and the catch below turns that into a
                // rejected edit.
                var value = float.Parse(text);
                if (e.ColumnIndex == clmCarrRampRate.Index)
                {
                    // The first ramp step must have a rate of exactly 0. Later steps are checked
                    // against the instrument's rate limits instead.
                    if (e.RowIndex == 0 && value != 0) throw new Exception(Lang.PS("当前速率必须为{0}", 0));
                    // A rate on a later row is checked only by ValidateCarrRate, and any exception
                    // it throws lands in the catch below.
                    if (e.RowIndex > 0) (ctrls[0] as IUCGC_Clarus).ValidateCarrRate(value);
                }
                else if (e.ColumnIndex == clmCarrRampSetpoint.Index)
                {
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrTemp(value);
                }
                else if (e.ColumnIndex == clmCarrRampHold.Index)
                {
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrHold(value);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(clmHeaderTxt + Lang.PS("错误") + ":" + exc.Message);
                // Cancelling keeps focus in the cell until a valid value is entered.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared Validating handler for all four numeric inputs. The sender selects which
        /// instrument check runs.
        /// </summary>
        private void nudCarrier_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Reference comparison identifies which of the four numeric inputs raised the
                // event. A sender matching none of them passes without a check.
                if (sender == nudCarrDiameter)
                {
                    // The decimal is converted to float to match the type of the CarrierSetData
                    // fields.
                    var value = (float)nudCarrDiameter.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrDiameter(value);
                }
                else if (sender == nudCarrLength)
                {
                    var value = (float)nudCarrLength.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrLength(value);
                }
                else if (sender == nudCarrFlow)
                {
                    var value = (float)nudCarrFlow.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrFlow(value);
                }
                else if (sender == nudCarrRatio)
                {
                    var value = (float)nudCarrRatio.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateCarrRatio(value);
                }
            }
            catch (Exception exc)
            {
                // Cancelling keeps focus on the numeric input whose value was rejected.
                e.Cancel = true;
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Blocks leaving a ramp row while any of its cells, including the number cell, is still
        /// null.
        /// </summary>
        private void dgvCarrRamp_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The placeholder row is skipped for the same reason as in CellValidating.
            if (dgvCarrRamp.Rows[e.RowIndex].IsNewRow) return;
            try
            {
                // The No column is included in this loop. It is filled by UpdateDgvRowNo, so in
                // practice the check applies to Rate, Setpoint and Hold. A row inserted from the
                // menu keeps its cells null and cannot be left until all three are filled.
                for (var i = 0; i < dgvCarrRamp.Rows[e.RowIndex].Cells.Count; i++)
                {
                    var value = dgvCarrRamp.Rows[e.RowIndex].Cells[i].Value;
                    if (value == null) throw new Exception(Lang.PS("该行不能有空"));
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The grid raises UserAddedRow when the user starts typing in the placeholder row. That
        /// row becomes real and a new placeholder appears below it.
        /// </summary>
        private void dgvCarrRamp_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Limits the ramp table to 4 steps, then renumbers the rows.
                UserAddedRow(dgvCarrRamp, 4);
                UpdateDgvRowNo(dgvCarrRamp, clmCarrRampNo);
            }
            catch (Exception exc)
            {
                // Failures here are logged at Debug level rather than Error, unlike the other
                // handlers.
                log.Debug(exc.Message);
                log.Debug(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// This also runs while ConvertToPage sets SelectedIndex, so loading data updates which
        /// input is enabled.
        /// </summary>
        private void cbCarrMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Mode index 1 enables only the flow input, index 2 enables only the ratio input,
                // and any other index disables both.
                nudCarrFlow.Enabled = cbCarrMode.SelectedIndex == 1;
                nudCarrRatio.Enabled = cbCarrMode.SelectedIndex == 2;
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = dgvCarrRamp;
                DataGridViewTextBoxColumn no = clmCarrRampNo;
                // Inserting is skipped for a read-only grid. The new row goes above the first
                // selected row, and its cells stay null until filled in.
                if (dgv == null || dgv.ReadOnly) return;

                // With no row selected, the click does nothing. FullRowSelect makes a clicked cell
                // select its whole row.
                if (dgv.SelectedRows.Count > 0)
                {
                    // If several rows are selected, the insert goes above whichever row is listed
                    // first in SelectedRows.
                    var index = dgv.SelectedRows[0].Index;
                    // Nothing is inserted once four steps exist.
                    if (dgv.Rows.Count - (dgv.NewRowIndex >= 0 ? 1 : 0) >= 4)
                    {
                        MessageBox.Show(Lang.PS("不能超过{0}行", 4));
                        return;
                    }
                    dgv.Rows.Insert(index, 1);
                    UpdateDgvRowNo(dgv, no);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = dgvCarrRamp;
                DataGridViewTextBoxColumn no = clmCarrRampNo;
                // Unlike insert, there is no null check on dgv here.
                if (dgv.ReadOnly) return;
                // Rows are renumbered after each removal, so the numbers stay in step even when
                // several rows are deleted.
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // The placeholder row cannot be removed, and read-only rows are left in place.
                    if (row.IsNewRow || row.ReadOnly) continue;
                    dgv.Rows.Remove(row);
                    UpdateDgvRowNo(dgv, no);
                }

                // The step now at the top is the starting value, so its rate is 0.
                if (dgv.Rows.Count > 0 && !dgv.Rows[0].IsNewRow)
                    dgv.Rows[0].Cells[clmCarrRampRate.Index].Value = 0f;
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Rows.Count includes the placeholder row. With maxRowNum 4, a count of 6 means 5 real
        /// rows, and the real row at index 4, the fifth one, is removed.
        /// </summary>
        private void UserAddedRow(DataGridView dgv, int maxRowNum)
        {
            // If the count is at or below maxRowNum + 1, the grid is left untouched and no message
            // is shown.
            if (dgv.Rows.Count > maxRowNum + 1)
            {
                dgv.Rows.RemoveAt(maxRowNum);
                MessageBox.Show(Lang.PS("不能超过{0}行", maxRowNum));
            }
        }

        /// <summary>
        /// Writes 1-based position numbers into clm for every real row. For example, after deleting
        /// the second of three rows, the remaining rows read 1 and 2.
        /// </summary>
        private void UpdateDgvRowNo(DataGridView dgv, DataGridViewTextBoxColumn clm)
        {
            // The placeholder row is always last, so real rows occupy contiguous indices from 0
            // and the numbers come out without gaps.
            for (var i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].IsNewRow) continue;
                dgv.Rows[i].Cells[clm.Index].Value = "" + (i + 1);
            }
        }

        /// <summary>
        /// Child controls are disposed by base.Dispose through the Controls collection, while
        /// components covers the context menu, which is not a child control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout and the handlers: cell, row and add-row events on the grid,
        /// SelectedIndexChanged on cbCarrMode, one shared Validating handler on all four numeric
        /// inputs, and a Click handler on each menu item. Each numeric input keeps the default
        /// Minimum of 0 and has a Maximum of 999.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dgvCarrRamp = new DataGridView();
            this.clmCarrRampNo = new DataGridViewTextBoxColumn();
            this.clmCarrRampRate = new DataGridViewTextBoxColumn();
            this.clmCarrRampSetpoint = new DataGridViewTextBoxColumn();
            this.clmCarrRampHold = new DataGridViewTextBoxColumn();
            this.gbCarrMode = new GroupBox();
            this.cbCarrControl = new ComboBox();
            this.lbCarrControl = new Label();
            this.gbCarrSplitControl = new GroupBox();
            this.cbCarrMode = new ComboBox();
            this.nudCarrFlow = new NumericUpDown();
            this.nudCarrRatio = new NumericUpDown();
            this.lbCarrMode = new Label();
            this.lbCarrFlow = new Label();
            this.lbCarrRatio = new Label();
            this.gbCarrColumn = new GroupBox();
            this.cbCarrVacuumComp = new ComboBox();
            this.nudCarrDiameter = new NumericUpDown();
            this.lbCarrVacuumComp = new Label();
            this.nudCarrLength = new NumericUpDown();
            this.lbCarrDiameter = new Label();
            this.lbCarrLength = new Label();
            this.cmsRamp = new ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this.dgvCarrRamp)).BeginInit();
            this.gbCarrMode.SuspendLayout();
            this.gbCarrSplitControl.SuspendLayout();
            ((ISupportInitialize)(this.nudCarrFlow)).BeginInit();
            ((ISupportInitialize)(this.nudCarrRatio)).BeginInit();
            this.gbCarrColumn.SuspendLayout();
            ((ISupportInitialize)(this.nudCarrDiameter)).BeginInit();
            ((ISupportInitialize)(this.nudCarrLength)).BeginInit();
            this.cmsRamp.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCarrRamp
            // 
            this.dgvCarrRamp.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCarrRamp.BackgroundColor = SystemColors.Control;
            this.dgvCarrRamp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCarrRamp.Columns.AddRange(new DataGridViewColumn[] {
            this.clmCarrRampNo,
            this.clmCarrRampRate,
            this.clmCarrRampSetpoint,
            this.clmCarrRampHold});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvCarrRamp.DefaultCellStyle = cellStyle;
            this.dgvCarrRamp.ContextMenuStrip = this.cmsRamp;
            this.dgvCarrRamp.Location = new Point(2, 4);
            this.dgvCarrRamp.Margin = new Padding(3, 2, 3, 2);
            this.dgvCarrRamp.Name = "dgvCarrRamp";
            this.dgvCarrRamp.RowHeadersVisible = false;
            this.dgvCarrRamp.RowTemplate.Height = 27;
            this.dgvCarrRamp.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCarrRamp.Size = new Size(555, 252);
            this.dgvCarrRamp.TabIndex = 3;
            this.dgvCarrRamp.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvCarrRamp_CellValidating);
            this.dgvCarrRamp.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvCarrRamp_RowValidating);
            this.dgvCarrRamp.UserAddedRow += new DataGridViewRowEventHandler(this.dgvCarrRamp_UserAddedRow);
            // 
            // clmCarrRampNo
            // 
            this.clmCarrRampNo.FillWeight = 20F;
            this.clmCarrRampNo.HeaderText = "No";
            this.clmCarrRampNo.Name = "clmCarrRampNo";
            // 
            // clmCarrRampRate
            // 
            this.clmCarrRampRate.HeaderText = "Rate";
            this.clmCarrRampRate.Name = "clmCarrRampRate";
            // 
            // clmCarrRampSetpoint
            // 
            this.clmCarrRampSetpoint.HeaderText = "Setpoint";
            this.clmCarrRampSetpoint.Name = "clmCarrRampSetpoint";
            // 
            // clmCarrRampHold
            // 
            this.clmCarrRampHold.HeaderText = "Hold";
            this.clmCarrRampHold.Name = "clmCarrRampHold";
            // 
            // gbCarrMode
            // 
            this.gbCarrMode.Controls.Add(this.cbCarrControl);
            this.gbCarrMode.Controls.Add(this.lbCarrControl);
            this.gbCarrMode.Location = new Point(2, 260);
            this.gbCarrMode.Margin = new Padding(3, 2, 3, 2);
            this.gbCarrMode.Name = "gbCarrMode";
            this.gbCarrMode.Padding = new Padding(3, 2, 3, 2);
            this.gbCarrMode.Size = new Size(555, 95);
            this.gbCarrMode.TabIndex = 4;
            this.gbCarrMode.TabStop = false;
            this.gbCarrMode.Text = "Mode";
            // 
            // cbCarrControl
            // 
            this.cbCarrControl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCarrControl.FormattingEnabled = true;
            this.cbCarrControl.Location = new Point(196, 41);
            this.cbCarrControl.Margin = new Padding(3, 2, 3, 2);
            this.cbCarrControl.Name = "cbCarrControl";
            this.cbCarrControl.Size = new Size(241, 23);
            this.cbCarrControl.TabIndex = 1;
            // 
            // lbCarrControl
            // 
            this.lbCarrControl.AutoSize = true;
            this.lbCarrControl.Location = new Point(17, 44);
            this.lbCarrControl.Name = "lbCarrControl";
            this.lbCarrControl.Size = new Size(127, 15);
            this.lbCarrControl.TabIndex = 0;
            this.lbCarrControl.Text = "Carrier Control";
            // 
            // gbCarrSplitControl
            // 
            this.gbCarrSplitControl.Controls.Add(this.cbCarrMode);
            this.gbCarrSplitControl.Controls.Add(this.nudCarrFlow);
            this.gbCarrSplitControl.Controls.Add(this.nudCarrRatio);
            this.gbCarrSplitControl.Controls.Add(this.lbCarrMode);
            this.gbCarrSplitControl.Controls.Add(this.lbCarrFlow);
            this.gbCarrSplitControl.Controls.Add(this.lbCarrRatio);
            this.gbCarrSplitControl.Location = new Point(580, 187);
            this.gbCarrSplitControl.Margin = new Padding(3, 2, 3, 2);
            this.gbCarrSplitControl.Name = "gbCarrSplitControl";
            this.gbCarrSplitControl.Padding = new Padding(3, 2, 3, 2);
            this.gbCarrSplitControl.Size = new Size(257, 168);
            this.gbCarrSplitControl.TabIndex = 5;
            this.gbCarrSplitControl.TabStop = false;
            this.gbCarrSplitControl.Text = "Split Control";
            // 
            // cbCarrMode
            // 
            this.cbCarrMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCarrMode.FormattingEnabled = true;
            this.cbCarrMode.Location = new Point(121, 114);
            this.cbCarrMode.Margin = new Padding(3, 2, 3, 2);
            this.cbCarrMode.Name = "cbCarrMode";
            this.cbCarrMode.Size = new Size(92, 23);
            this.cbCarrMode.TabIndex = 3;
            this.cbCarrMode.SelectedIndexChanged += new EventHandler(this.cbCarrMode_SelectedIndexChanged);
            // 
            // nudCarrFlow
            // 
            this.nudCarrFlow.Location = new Point(121, 75);
            this.nudCarrFlow.Margin = new Padding(3, 2, 3, 2);
            this.nudCarrFlow.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudCarrFlow.Name = "nudCarrFlow";
            this.nudCarrFlow.Size = new Size(92, 25);
            this.nudCarrFlow.TabIndex = 2;
            this.nudCarrFlow.Validating += new CancelEventHandler(this.nudCarrier_Validating);
            // 
            // nudCarrRatio
            // 
            this.nudCarrRatio.Location = new Point(121, 38);
            this.nudCarrRatio.Margin = new Padding(3, 2, 3, 2);
            this.nudCarrRatio.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudCarrRatio.Name = "nudCarrRatio";
            this.nudCarrRatio.Size = new Size(92, 25);
            this.nudCarrRatio.TabIndex = 2;
            this.nudCarrRatio.Validating += new CancelEventHandler(this.nudCarrier_Validating);
            // 
            // lbCarrMode
            // 
            this.lbCarrMode.AutoSize = true;
            this.lbCarrMode.Location = new Point(17, 114);
            this.lbCarrMode.Name = "lbCarrMode";
            this.lbCarrMode.Size = new Size(39, 15);
            this.lbCarrMode.TabIndex = 0;
            this.lbCarrMode.Text = "Mode";
            // 
            // lbCarrFlow
            // 
            this.lbCarrFlow.AutoSize = true;
            this.lbCarrFlow.Location = new Point(17, 80);
            this.lbCarrFlow.Name = "lbCarrFlow";
            this.lbCarrFlow.Size = new Size(39, 15);
            this.lbCarrFlow.TabIndex = 0;
            this.lbCarrFlow.Text = "Flow";
            // 
            // lbCarrRatio
            // 
            this.lbCarrRatio.AutoSize = true;
            this.lbCarrRatio.Location = new Point(17, 44);
            this.lbCarrRatio.Name = "lbCarrRatio";
            this.lbCarrRatio.Size = new Size(47, 15);
            this.lbCarrRatio.TabIndex = 0;
            this.lbCarrRatio.Text = "Ratio";
            // 
            // gbCarrColumn
            // 
            this.gbCarrColumn.Controls.Add(this.cbCarrVacuumComp);
            this.gbCarrColumn.Controls.Add(this.nudCarrDiameter);
            this.gbCarrColumn.Controls.Add(this.lbCarrVacuumComp);
            this.gbCarrColumn.Controls.Add(this.nudCarrLength);
            this.gbCarrColumn.Controls.Add(this.lbCarrDiameter);
            this.gbCarrColumn.Controls.Add(this.lbCarrLength);
            this.gbCarrColumn.Location = new Point(580, 4);
            this.gbCarrColumn.Margin = new Padding(3, 2, 3, 2);
            this.gbCarrColumn.Name = "gbCarrColumn";
            this.gbCarrColumn.Padding = new Padding(3, 2, 3, 2);
            this.gbCarrColumn.Size = new Size(260, 162);
            this.gbCarrColumn.TabIndex = 6;
            this.gbCarrColumn.TabStop = false;
            this.gbCarrColumn.Text = "Column";
            // 
            // cbCarrVacuumComp
            // 
            this.cbCarrVacuumComp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCarrVacuumComp.FormattingEnabled = true;
            this.cbCarrVacuumComp.Location = new Point(121, 118);
            this.cbCarrVacuumComp.Margin = new Padding(3, 2, 3, 2);
            this.cbCarrVacuumComp.Name = "cbCarrVacuumComp";
            this.cbCarrVacuumComp.Size = new Size(92, 23);
            this.cbCarrVacuumComp.TabIndex = 3;
            // 
            // nudCarrDiameter
            // 
            this.nudCarrDiameter.Location = new Point(121, 75);
            this.nudCarrDiameter.Margin = new Padding(3, 2, 3, 2);
            this.nudCarrDiameter.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudCarrDiameter.Name = "nudCarrDiameter";
            this.nudCarrDiameter.Size = new Size(92, 25);
            this.nudCarrDiameter.TabIndex = 2;
            this.nudCarrDiameter.Validating += new CancelEventHandler(this.nudCarrier_Validating);
            // 
            // lbCarrVacuumComp
            // 
            this.lbCarrVacuumComp.AutoSize = true;
            this.lbCarrVacuumComp.Location = new Point(17, 121);
            this.lbCarrVacuumComp.Name = "lbCarrVacuumComp";
            this.lbCarrVacuumComp.Size = new Size(87, 15);
            this.lbCarrVacuumComp.TabIndex = 0;
            this.lbCarrVacuumComp.Text = "VacuumComp";
            // 
            // nudCarrLength
            // 
            this.nudCarrLength.Location = new Point(121, 38);
            this.nudCarrLength.Margin = new Padding(3, 2, 3, 2);
            this.nudCarrLength.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudCarrLength.Name = "nudCarrLength";
            this.nudCarrLength.Size = new Size(92, 25);
            this.nudCarrLength.TabIndex = 2;
            this.nudCarrLength.Validating += new CancelEventHandler(this.nudCarrier_Validating);
            // 
            // lbCarrDiameter
            // 
            this.lbCarrDiameter.AutoSize = true;
            this.lbCarrDiameter.Location = new Point(17, 80);
            this.lbCarrDiameter.Name = "lbCarrDiameter";
            this.lbCarrDiameter.Size = new Size(71, 15);
            this.lbCarrDiameter.TabIndex = 0;
            this.lbCarrDiameter.Text = "Diameter";
            // 
            // lbCarrLength
            // 
            this.lbCarrLength.AutoSize = true;
            this.lbCarrLength.Location = new Point(17, 44);
            this.lbCarrLength.Name = "lbCarrLength";
            this.lbCarrLength.Size = new Size(55, 15);
            this.lbCarrLength.TabIndex = 0;
            this.lbCarrLength.Text = "Length";
            // 
            // cmsRamp
            // 
            this.cmsRamp.ImageScalingSize = new Size(20, 20);
            this.cmsRamp.Items.AddRange(new ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsRamp.Name = "cmsRamp";
            this.cmsRamp.Size = new Size(127, 52);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new Size(126, 24);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(126, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // CarrierUC
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvCarrRamp);
            this.Controls.Add(this.gbCarrMode);
            this.Controls.Add(this.gbCarrSplitControl);
            this.Controls.Add(this.gbCarrColumn);
            this.Name = "CarrierUC";
            this.Size = new Size(843, 358);
            ((ISupportInitialize)(this.dgvCarrRamp)).EndInit();
            this.gbCarrMode.ResumeLayout(false);
            this.gbCarrMode.PerformLayout();
            this.gbCarrSplitControl.ResumeLayout(false);
            this.gbCarrSplitControl.PerformLayout();
            ((ISupportInitialize)(this.nudCarrFlow)).EndInit();
            ((ISupportInitialize)(this.nudCarrRatio)).EndInit();
            this.gbCarrColumn.ResumeLayout(false);
            this.gbCarrColumn.PerformLayout();
            ((ISupportInitialize)(this.nudCarrDiameter)).EndInit();
            ((ISupportInitialize)(this.nudCarrLength)).EndInit();
            this.cmsRamp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
