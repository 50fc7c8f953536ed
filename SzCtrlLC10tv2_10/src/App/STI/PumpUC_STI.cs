/*
 * A WinForms control that edits and drives a set of pumps through three grids. dgvSet has one row
 * per pump for flow, pressure limits, unit and command buttons; dgvGrad holds a time table of two
 * solvent percentages and flow; dgvSv names the two solvents. ConvertToPage fills the grids from
 * ucData, and ConvertToData writes the edits back before any command is sent. Settings row i is
 * bound to Ctrls[i] through its header cell Tag, and each entry of Ctrls is used as an IUCPump.
 * While any pump reports RunGrad, CheckOperate refuses every command except stopping the gradient,
 * and TimerUpdate keeps the start and stop buttons in step with that state.
 */
using SzUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using SzIDataService.Service;

namespace SzCtrlLC10tv2_10.App.STI
{
    /// <summary>
    /// Relies on the base class members Ctrls, ucData and ucName, which the methods below read and
    /// replace.
    /// </summary>
    public class PumpUC_STI : MyBaseUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected bool autoGradSvFirst = false;

        /// <summary>
        /// Builds only the layout, without the translated captions, data object or unit items that
        /// the other constructor adds.
        /// </summary>
        public PumpUC_STI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes id, form and service to the base, then replaces the layout captions with
        /// translated text and creates the data object that ConvertToPage reads and ConvertToData
        /// writes.
        /// </summary>
        public PumpUC_STI(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            ucName = Lang.PS("泵");
            ucData = new PumpUCData_STI(new PumpXmlService_STI(), "STI");
            btnStartGrad.Text = Lang.PS("开始梯度");
            btnStopGrad.Text = Lang.PS("结束梯度");
            clmSetName.HeaderText = "";
            clmSetFlow.HeaderText = Lang.PS("流速") + "[ml/min]";
            clmSetMax.HeaderText = Lang.PS("最大压力");
            clmSetMin.HeaderText = Lang.PS("最小压力");
            clmSetUnit.HeaderText = Lang.PS("单位");
            clmSetOpe.HeaderText = Lang.PS("设置");
            clmSetPurge.HeaderText = Lang.PS("冲洗");
            clmSetRun.HeaderText = Lang.PS("启动");
            clmSetStop.HeaderText = Lang.PS("停泵");

            clmGradFlow.HeaderText = Lang.PS("流速") + "[ml/min]";
            clmGradTime.HeaderText = Lang.PS("时间") + "[min]";
            clmSvName.HeaderText = "";
            clmSvComment.HeaderText = Lang.PS("溶剂");
            deleteToolStripMenuItem.Text = Lang.PS("删除");
            insertToolStripMenuItem.Text = Lang.PS("插入");

            // Plain text items named as the units: Mono's combo cell selects only a plain item.
            clmSetUnit.Items.AddRange("Bar", "Psi", "Mpa", "Kgf", "Kpa");
        }

        /// <summary>
        /// True as soon as one pump reports RunGrad. Each entry of Ctrls must be an IUCPump,
        /// because a failed cast yields null and reading PumpSStatus on it throws.
        /// </summary>
        protected bool IsGrading
        {
            get
            {
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    if ((ctrl as IUCPump).PumpSStatus == Pump.SStatus.RunGrad)
                        return true;
                }
                return false;
            }
        }

        #region 填写数据
        /// <summary>
        /// Rebuilds all three grids from ucData and does nothing when ucData is not a
        /// PumpUCData_STI. Every settings row keeps the PumpSetData_STI object itself in its Tag,
        /// and ConvertToSet later updates that object in place.
        /// </summary>
        protected override void ConvertToPage()
        {
            PumpUCData_STI ucData = this.ucData as PumpUCData_STI;
            if (ucData == null)
                return;
            dgvSet.Rows.Clear();
            for (int i = 0; i < ucData.PumpSets.Count; i++)
            {
                dgvSet.Rows.Add();
                // This binding of row i to Ctrls[i] needs Ctrls to hold at least as many entries
                // as PumpSets; the row handlers take their pump from here.
                dgvSet.Rows[i].HeaderCell.Tag = Ctrls[i];
                dgvSet.Rows[i].Tag = ucData.PumpSets[i];
                // The fixed prefix followed by a letter from the row index: row 0 gets A, row 1
                // gets B.
                dgvSet.Rows[i].Cells[clmSetName.Index].Value = "泵" + ((char)('A' + i));
                dgvSet.Rows[i].Cells[clmSetMin.Index].Value = ucData.PumpSets[i].MinPress;
                dgvSet.Rows[i].Cells[clmSetMax.Index].Value = ucData.PumpSets[i].MaxPress;
                dgvSet.Rows[i].Cells[clmSetFlow.Index].Value = ucData.PumpSets[i].Flow;
                // Value is set before Tag, so the CellValueChanged event raised here sees a null
                // Tag and skips unit conversion. The Tag then records the unit in which min and
                // max are currently shown.
                dgvSet.Rows[i].Cells[clmSetUnit.Index].Value = ucData.PumpSets[i].Unit.ToString();
                dgvSet.Rows[i].Cells[clmSetUnit.Index].Tag = ucData.PumpSets[i].Unit;

                dgvSet.Rows[i].Cells[clmSetOpe.Index].Value = Lang.PS("设置");
                dgvSet.Rows[i].Cells[clmSetPurge.Index].Value = Lang.PS("冲洗");
                dgvSet.Rows[i].Cells[clmSetRun.Index].Value = Lang.PS("启动");
                dgvSet.Rows[i].Cells[clmSetStop.Index].Value = Lang.PS("停泵");
            }

            dgvSv.Rows.Clear();
            for (int i = 0; i < ucData.Solvents.Length; i++)
            {
                int dgvId = dgvSv.Rows.Add();

                dgvSv.Rows[dgvId].Cells[clmSvName.Index].Value = (char)('A' + i);
                dgvSv.Rows[dgvId].Cells[clmSvComment.Index].Value = ucData.Solvents[i];
                dgvSv.Rows[dgvId].Tag = ucData.Solvents[i];
            }

            dgvGrad.Rows.Clear();
            // Reads rows 0 and 1 directly, so Solvents must have at least two entries with
            // non-null names.
            string sv0 = dgvSv.Rows[0].Cells[clmSvComment.Index].Value.ToString();
            string sv1 = dgvSv.Rows[1].Cells[clmSvComment.Index].Value.ToString();

            clmGradSv0.HeaderText = sv0 + "\n[%]";
            clmGradSv1.HeaderText = sv1 + "\n[%]";
            for (int i = 0; i < ucData.PumpGrads.Count; i++)
            {
                int gradRow = dgvGrad.Rows.Add();
                dgvGrad.Rows[gradRow].Cells[clmGradTime.Index].Value = ucData.PumpGrads[i].Time;
                dgvGrad.Rows[gradRow].Cells[clmGradSv0.Index].Value = ucData.PumpGrads[i].Sv0;
                dgvGrad.Rows[gradRow].Cells[clmGradSv1.Index].Value = ucData.PumpGrads[i].Sv1;
                dgvGrad.Rows[gradRow].Cells[clmGradFlow.Index].Value = ucData.PumpGrads[i].Flow;
                dgvGrad.Rows[gradRow].Tag = ucData;
            }
        }

        #endregion

        #region 取数据
        /// <summary>
        /// Copies the grids back into ucData. Settings rows update their existing objects, gradient
        /// rows are rebuilt in grid order, and the solvent names fill a new two-slot array. Parse
        /// errors propagate to the caller's catch.
        /// </summary>
        public override void ConvertToData()
        {
            PumpUCData_STI ucData = this.ucData as PumpUCData_STI;
            for (int i = 0; i < dgvSet.Rows.Count; i++)
            {
                // ConvertToSet returns the same object already held at this index, after updating
                // its fields from the cells.
                ucData.PumpSets[i] = ConvertToSet(dgvSet.Rows[i]);
            }
            // Clearing and re-adding makes PumpGrads match the grid exactly, including inserted
            // and deleted rows; the blank row for adding entries is skipped.
            ucData.PumpGrads.Clear();
            for (int i = 0; i < dgvGrad.Rows.Count; i++)
            {
                if (dgvGrad.Rows[i].IsNewRow)
                    continue;
                ucData.PumpGrads.Add(ConvertToGrad(dgvGrad.Rows[i]));
            }
            // The array has exactly two slots, which matches dgvSv because users cannot add rows
            // to it.
            ucData.Solvents = new string[2];
            for (int i = 0; i < dgvSv.Rows.Count; i++)
            {
                ucData.Solvents[i] = ConvertToSv(dgvSv.Rows[i]);
            }
        }

        #endregion

        #region 动态
        /// <summary>
        /// Callers catch this exception and show its message. Clicks inside dgvSet arrive with the
        /// grid as sender, so they are blocked while a gradient runs.
        /// </summary>
        public override void CheckOperate(object sender)
        {
            if (IsGrading)
                if (sender != btnStopGrad)
                    throw new Exception(Lang.PS("正在走梯度程序,不能操作"));

        }

        /// <summary>
        /// Derives the button states from the pumps' reported status, so a gradient that ends or
        /// starts elsewhere shows up without a click here.
        /// </summary>
        public override void TimerUpdate()
        {
            if (IsGrading)
            {
                btnStartGrad.Enabled = false;
                btnStopGrad.Enabled = true;
            }
            else
            {
                btnStartGrad.Enabled = true;
                btnStopGrad.Enabled = false;
            }
        }
        #endregion

        #region 数据转同

        /// <summary>
        /// Writes the row's cells into the row's Tag object and returns that object. The unit is
        /// parsed from the cell text, which is why the combo items are the plain enum names.
        /// Because RowValidating also calls this, the object is updated even when validation then
        /// cancels.
        /// </summary>
        private PumpSetData_STI ConvertToSet(DataGridViewRow row)
        {
            (row.Tag as PumpSetData_STI).MinPress = (float)Util.ConvertCellValue(row.Cells[clmSetMin.Index], typeof(float));
            (row.Tag as PumpSetData_STI).MaxPress = (float)Util.ConvertCellValue(row.Cells[clmSetMax.Index], typeof(float));
            (row.Tag as PumpSetData_STI).Flow = (float)Util.ConvertCellValue(row.Cells[clmSetFlow.Index], typeof(float));
            (row.Tag as PumpSetData_STI).Unit = (PressUnit)Enum.Parse(typeof(PressUnit), (string)row.Cells[clmSetUnit.Index].Value);
            return row.Tag as PumpSetData_STI;
        }

        /// <summary>
        /// Creates a new object on each call. A hidden percentage column is stored as 0 instead of
        /// being read.
        /// </summary>
        private PumpGradData_STI ConvertToGrad(DataGridViewRow row)
        {
            PumpGradData_STI data = new PumpGradData_STI();
            data.Time = (float)Util.ConvertCellValue(row.Cells[clmGradTime.Index], typeof(float));
            data.Sv0 = clmGradSv0.Visible ? (float)Util.ConvertCellValue(row.Cells[clmGradSv0.Index], typeof(float)) : 0;
            data.Sv1 = clmGradSv1.Visible ? (float)Util.ConvertCellValue(row.Cells[clmGradSv1.Index], typeof(float)) : 0;
            data.Flow = (float)Util.ConvertCellValue(row.Cells[clmGradFlow.Index], typeof(float));
            return data;
        }

        private string ConvertToSv(DataGridViewRow row)
        {
            string data = (string)Util.ConvertCellValue(row.Cells[clmSvComment.Index], typeof(string));
            return data;
        }

        #endregion

        #region 自动设置梯度

        /// <summary>
        /// Sums every percentage column from Sv0 to Sv1 except the Sv1 slot, then writes 100 minus
        /// that sum into Sv1. For example, Sv0 = 30 gives Sv1 = 70. Hidden columns count as 0 and
        /// are rewritten as 0, and each read value is written back as a float.
        /// </summary>
        private void AutoGridRow(DataGridViewRow row)
        {
            if (row.IsNewRow)
                return;
            // Offset of the computed column from clmGradSv0; the layout makes that column
            // read-only and grey for the same reason.
            int sv1Index = 1;
            float sv0Sum = 0;

            for (int i = clmGradSv0.Index; i <= clmGradSv1.Index; i++)
            {
                if (i == sv1Index + clmGradSv0.Index)
                    continue;
                float svVal = dgvGrad.Columns[i].Visible ? (float)Util.ConvertCellValue(row.Cells[i], typeof(float)) : 0;
                row.Cells[i].Value = svVal;
                sv0Sum += svVal;
            };
            float sv1 = 100 - sv0Sum;
            // Only a sum above 100 is rejected, because any shortfall is filled by Sv1, so every
            // accepted row totals 100.
            if (sv1 < 0)
                throw new Exception(Lang.PS("梯度总和必须为100"));
            row.Cells[sv1Index + clmGradSv0.Index].Value = sv1;
        }

        #endregion

        #region 控制动作

        /// <summary>
        /// Turns the gradient table into three time curves: Sv0, Sv1 and flow. Rows (0, 30, 70,
        /// 1.0) and (10, 80, 20, 1.0) give Sv0 points (0,30),(10,80), Sv1 points (0,70),(10,20) and
        /// flow points (0,1),(10,1). Pump i receives curve i together with the flow curve, so pump
        /// A follows Sv0 and pump B follows Sv1.
        /// </summary>
        private void SetGrad()
        {
            PumpUCData_STI ucData = this.ucData as PumpUCData_STI;
            // Pulls the current grid edits into ucData first, so the curves reflect what is on
            // screen.
            ConvertToData();
            List<PointF>[] grads = new List<PointF>[3] { new List<PointF>(), new List<PointF>(), new List<PointF>() };
            if (ucData.PumpGrads.Count > 0)
                for (int j = 0; j < ucData.PumpGrads.Count; j++)
                {
                    grads[0].Add(new PointF(ucData.PumpGrads[j].Time, ucData.PumpGrads[j].Sv0));
                    grads[1].Add(new PointF(ucData.PumpGrads[j].Time, ucData.PumpGrads[j].Sv1));
                    grads[2].Add(new PointF(ucData.PumpGrads[j].Time, ucData.PumpGrads[j].Flow));
                }
            // Pumps whose port is null or closed are skipped without an error, and nothing is sent
            // when the table is empty.
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if ((Ctrls[i] as IUCPump).Com != null
                  && (Ctrls[i] as IUCPump).Com.IsOpen
                  && ucData.PumpGrads.Count > 0)
                    (Ctrls[i] as IUCPump).SetGrad(new List<PointF>[] { grads[i], grads[2] });
            }
        }

        /// <summary>
        /// With false, ends the gradient on every pump that has an open port and reports RunGrad.
        /// With true, refreshes ucData, requires at least one gradient row, and starts each open
        /// pump that is not already running a gradient.
        /// </summary>
        private void GradRun(bool start)
        {
            PumpUCData_STI ucData = this.ucData as PumpUCData_STI;
            if (!start)
            {
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    if ((Ctrls[i] as IUCPump).Com != null
                      && (Ctrls[i] as IUCPump).Com.IsOpen
                     && (Ctrls[i] as IUCPump).PumpSStatus == Pump.SStatus.RunGrad)
                        (Ctrls[i] as IUCPump).EndGrad();
                }
            }
            else
            {
                // Re-read here so the empty check uses the grid as it is now, even when this is
                // called without SetGrad.
                ConvertToData();
                if (ucData.PumpGrads.Count == 0)
                    throw new Exception(Lang.PS("请设置数据"));
                for (int i = 0; i < Ctrls.Count; i++)
                {
                    if ((Ctrls[i] as IUCPump).Com != null
                        && (Ctrls[i] as IUCPump).Com.IsOpen
                         && (Ctrls[i] as IUCPump).PumpSStatus != Pump.SStatus.RunGrad)
                        (Ctrls[i] as IUCPump).StartGrad(0);
                }
            }
        }

        #endregion

        #region 界面控制
        /// <summary>
        /// Inserts a copy of the selected row above it, with its time reduced by 0.1. Selecting 5.0
        /// in 0, 5.0, 10 gives 0, 4.9, 5.0, 10. Above the first row, the new time is -0.1, which
        /// ValidTime rejects because the first time must be 0.
        /// </summary>
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvGrad.ReadOnly)
                    return;
                if (dgvGrad.SelectedRows.Count > 0)
                {
                    int i = dgvGrad.SelectedRows[0].Index;
                    if (dgvGrad.Rows[i].ReadOnly || dgvGrad.Rows[i].IsNewRow)
                        return;

                    // The unboxing cast needs the cell to hold a float, which ConvertToPage and
                    // dgvGrad_CellValidated store.
                    float st = (float)dgvGrad.Rows[i].Cells[clmGradTime.Index].Value;

                    // Checked at index i before inserting, so the new time is compared with the
                    // row above the selected one. The next row's time is larger than st, so only
                    // the lower bound can fail.
                    ValidTime(dgvGrad, i, st - 0.1f);
                    // After the insert, row i is the new row and row i + 1 is the original, whose
                    // other cells are copied below.
                    dgvGrad.Rows.Insert(i, 1);
                    for (int c = 0; c < dgvGrad.Columns.Count; c++)
                        if (c == clmGradTime.Index)
                            dgvGrad.Rows[i].Cells[c].Value = st - 0.1f;
                        else
                            dgvGrad.Rows[i].Cells[c].Value = dgvGrad.Rows[i + 1].Cells[c].Value;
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
        /// Removes each selected row except the blank row for adding entries and read-only rows.
        /// ConvertToData rebuilds PumpGrads from the rows left, so the grid removal is what the
        /// next send uses.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvGrad.ReadOnly)
                    return;
                foreach (DataGridViewRow row in dgvGrad.SelectedRows)
                {
                    if (row.IsNewRow || row.ReadOnly)
                        continue;
                    (ucData as PumpUCData_STI).PumpGrads.Remove(row.Tag as PumpGradData_STI);
                    dgvGrad.Rows.Remove(row);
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
        /// Enforces the time rules: the first row must be exactly 0, and later rows must be above 0
        /// and strictly between their neighbours. Column 0 is the time column because of the column
        /// order set in the layout.
        /// </summary>
        private void ValidTime(DataGridView dgv, int rowId, float time)
        {
            if (rowId == 0 && time != 0)
                throw new Exception(Lang.PS("第一行时间必须为0"));
            if (rowId != 0 && time <= 0)
                throw new Exception(Lang.PS("时间必须大于{0} min", 0));
            float? latTime = rowId > 0 ? (float?)Util.ConvertCellValue(dgv.Rows[rowId - 1].Cells[0], typeof(float)) : null;
            // No upper bound applies when the next row is the blank row for adding entries. With
            // rows 0, 5, 10 and that blank row (Count 4), editing row 1 to 7 passes, 12 fails
            // against 10, and row 2 has no upper bound.
            float? niTime = rowId + 1 >= dgv.Rows.Count - 1 ? null : (float?)Util.ConvertCellValue(dgv.Rows[rowId + 1].Cells[0], typeof(float));

            if (niTime != null && time >= niTime)
                throw new Exception(Lang.PS("时间必须小于{0} min", niTime));
            if (latTime != null && time <= latTime)
                throw new Exception(Lang.PS("时间必须为大于{0} min", latTime));
        }
        #endregion

        #region 数据验证
        /// <summary>
        /// When a row's unit changes, converts its min and max from the previous unit kept in the
        /// cell Tag to the newly chosen one. It then stores the new unit, so the next change
        /// converts from it.
        /// </summary>
        protected virtual void dgvSet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == clmSetUnit.Index
                && !dgvSet.Rows[e.RowIndex].IsNewRow
                && dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag != null)
            {
                PressUnit us = (PressUnit)Enum.Parse(typeof(PressUnit), (string)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Value);
                float min = (float)Util.ConvertCellValue(dgvSet.Rows[e.RowIndex].Cells[clmSetMin.Index], typeof(float));
                float max = (float)Util.ConvertCellValue(dgvSet.Rows[e.RowIndex].Cells[clmSetMax.Index], typeof(float));
                float cmin = Util.ConvertPressUnit(min, (PressUnit)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag, us);
                float cmax = Util.ConvertPressUnit(max, (PressUnit)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag, us);
                dgvSet.Rows[e.RowIndex].Cells[clmSetMin.Index].Value = cmin;
                dgvSet.Rows[e.RowIndex].Cells[clmSetMax.Index].Value = cmax;
                dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag = us;
            }
        }

        /// <summary>
        /// Checks the row's flow and pressure limits against the pump in this row only.
        /// Cancelling keeps the focus in the row until the values are accepted.
        /// </summary>
        protected virtual void dgvSet_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // The cells are copied into the row's data object before the pump checks run, so
                // they are in ucData even if the row is rejected.
                PumpSetData_STI setData = ConvertToSet(dgvSet.Rows[e.RowIndex]);
                IUCPump pump = dgvSet.Rows[e.RowIndex].HeaderCell.Tag as IUCPump;
                pump.ValidatePressLimit(setData.MinPress, setData.MaxPress, setData.Unit);
                pump.ValidateFlow(setData.Flow);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                e.Cancel = true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Flow is rounded to three decimals before the pump checks it, so the check uses the value
        /// that CellValidated will store; for example, 1.23456 is checked as 1.235. Pressure cells
        /// only have to parse.
        /// </summary>
        protected virtual void dgvSet_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == clmSetFlow.Index)
                {
                    float flow = float.Parse(float.Parse(e.FormattedValue + "").ToString("N3"));
                    (dgvSet.Rows[e.RowIndex].HeaderCell.Tag as IUCPump).ValidateFlow(flow);
                }
                else if (e.ColumnIndex == clmSetMin.Index || e.ColumnIndex == clmSetMax.Index)
                {
                    // The parsed value is discarded; a text that will not parse throws into the
                    // catch, which cancels the edit.
                    float.Parse(e.FormattedValue + "");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                e.Cancel = true;
                MessageBox.Show("[" + e.FormattedValue + "] " + ex.Message, Lang.PS("提示"));
            }
        }

        /// <summary>
        /// Runs only after CellValidating accepted the text and stores a rounded float in place of
        /// the edited text: flow to three decimals, pressures to two, so 12.3456 becomes 12.35.
        /// </summary>
        protected virtual void dgvSet_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == clmSetFlow.Index)
            {
                float flow = float.Parse(dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
                dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(flow.ToString("N3"));
            }
            else if (e.ColumnIndex == clmSetMin.Index || e.ColumnIndex == clmSetMax.Index)
            {
                float press = float.Parse(dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
                dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(press.ToString("N2"));
            }
        }
        #endregion

        #region 按钮动作
        /// <summary>
        /// A header click (row index below 0) applies the column's command to every pump; a cell
        /// click applies it only to that row's pump. The purge branches do not call CheckOperate,
        /// while set, run and stop do.
        /// </summary>
        private void dgvSet_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                #region 全部按钮
                if (e.RowIndex < 0)
                {
                    if (e.ColumnIndex == clmSetOpe.Index)
                    {
                        // ucData is refreshed before CheckOperate, so the edits are saved even
                        // when the command is then refused.
                        ConvertToData();
                        PumpUCData_STI ucData = this.ucData as PumpUCData_STI;

                        CheckOperate(sender);
                        for (int i = 0; i < Ctrls.Count; i++)
                        {
                            (Ctrls[i] as IUCPump).SetFlow(ucData.PumpSets[i].Flow, false);
                            (Ctrls[i] as IUCPump).SetPressLimitUnit(ucData.PumpSets[i].MinPress, ucData.PumpSets[i].MaxPress, ucData.PumpSets[i].Unit);
                        }
                    }
                    else if (e.ColumnIndex == clmSetPurge.Index)
                    {
                        // The header purge always passes the first two pumps to the dialog, but
                        // starts the purge on every pump in Ctrls.
                        List<IUCPump> ctrls = new List<IUCPump>();
                        ctrls.Add(Ctrls[0] as IUCPump);
                        ctrls.Add(Ctrls[1] as IUCPump);
                        PumpPurgeDlg dlg = new PumpPurgeDlg(ctrls);
                        // Fixed defaults of 9 for flow and 5 for time, with the flow field locked,
                        // so only the time is left to the user.
                        dlg.Flow = 9;
                        dlg.Time = 5;
                        dlg.FlowEnabled = false;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            for (int i = 0; i < Ctrls.Count; i++)
                                (Ctrls[i] as IUCPump).PurgeStart(dlg.Flow, dlg.Time);
                        }
                    }
                    else if (e.ColumnIndex == clmSetRun.Index)
                    {
                        CheckOperate(sender);
                        for (int i = 0; i < Ctrls.Count; i++)
                            (Ctrls[i] as IUCPump).Run(true);
                    }
                    else if (e.ColumnIndex == clmSetStop.Index)
                    {
                        CheckOperate(sender);
                        for (int i = 0; i < Ctrls.Count; i++)
                            (Ctrls[i] as IUCPump).Run(false);
                    }
                    // Keeps header clicks out of the row code below, which would index Rows with a
                    // negative value.
                    return;
                }
                #endregion
                // The pump bound to this row by ConvertToPage.
                IUCPump pump = dgvSet.Rows[e.RowIndex].HeaderCell.Tag as IUCPump;
                if (e.ColumnIndex == clmSetOpe.Index)
                {
                    ConvertToData();
                    PumpUCData_STI ucData = this.ucData as PumpUCData_STI;
                    CheckOperate(sender);
                    pump.SetFlow(ucData.PumpSets[e.RowIndex].Flow, false);
                    pump.SetPressLimitUnit(ucData.PumpSets[e.RowIndex].MinPress, ucData.PumpSets[e.RowIndex].MaxPress, ucData.PumpSets[e.RowIndex].Unit);
                }
                else if (e.ColumnIndex == clmSetPurge.Index)
                {
                    List<IUCPump> ctrls = new List<IUCPump>();
                    ctrls.Add(pump);
                    PumpPurgeDlg dlg = new PumpPurgeDlg(ctrls);
                    dlg.Flow = 9;
                    dlg.Time = 5;
                    dlg.FlowEnabled = false;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        pump.PurgeStart(dlg.Flow, dlg.Time);
                    }
                }
                else if (e.ColumnIndex == clmSetRun.Index)
                {
                    CheckOperate(sender);
                    pump.Run(true);
                }
                else if (e.ColumnIndex == clmSetStop.Index)
                {
                    CheckOperate(sender);
                    pump.Run(false);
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
        /// After a cell is accepted, stores a rounded float: column 3 (flow, fourth in the layout)
        /// keeps three decimals and the others keep one. For example, 2.34567 becomes 2.346, and a
        /// time of 4.96 becomes 5.0. The read-only Sv1 cells are skipped.
        /// </summary>
        private void dgvGrad_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvGrad.Rows[e.RowIndex].IsNewRow || dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                return;
            float v = float.Parse(dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
            switch (e.ColumnIndex)
            {
                case 3:
                    v = float.Parse(v.ToString("N3"));
                    break;
                default:
                    v = float.Parse(v.ToString("N1"));
                    break;
            }
            dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = v;
        }

        private void dgvGrad_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow || dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    return;
                if (e.ColumnIndex == clmGradTime.Index)
                {
                    // Rounded to one decimal first, so ValidTime sees the value that CellValidated
                    // will store; 4.96 is checked as 5.0.
                    float time = float.Parse(float.Parse(e.FormattedValue + "").ToString("N1"));
                    ValidTime(dgvGrad, e.RowIndex, time);
                }
                else if (e.ColumnIndex == clmGradFlow.Index)
                {
                    float v = float.Parse(e.FormattedValue + "");
                    if (v < 0)
                        throw new Exception(Lang.PS("流速格式错误[{0}]", v));
                }
                else
                {
                    // Every other editable column is a solvent percentage and must lie between 0
                    // and 100 inclusive.
                    float v = float.Parse(e.FormattedValue + "");
                    if (v < 0 || v > 100)
                        throw new Exception(Lang.PS("比例必须0-100"));
                    if (v == 100)
                    {
                        for (int i = clmGradSv0.Index; i < clmGradSv1.Index; i++)
                            if (dgvGrad.Columns[i].Index != e.ColumnIndex)
                                dgvGrad.Rows[e.RowIndex].Cells[i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills Sv1 from the other percentages before checking that time and flow are present.
        /// Cancelling keeps the user on the row until it passes.
        /// </summary>
        private void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow)
                    return;
                AutoGridRow(dgvGrad.Rows[e.RowIndex]);
                if (dgvGrad.Rows[e.RowIndex].Cells[clmGradTime.Index].Value == null)
                    throw new Exception(Lang.PS("时间不能为空"));
                if (dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value == null)
                    throw new Exception(Lang.PS("流速不能为空"));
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
        /// Rewrites both solvent names after any edit, replacing a blank name with a translated
        /// default numbered 1 or 2. It then carries the names into the gradient column headers.
        /// </summary>
        private void dgvSv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string sv0 = dgvSv.Rows[0].Cells[clmSvComment.Index].Value.ToString();
                string sv1 = dgvSv.Rows[1].Cells[clmSvComment.Index].Value.ToString();

                sv0 = sv0 != null && !sv0.Trim().Equals("") ? sv0 : Lang.PS("溶剂") + "1";
                sv1 = sv1 != null && !sv1.Trim().Equals("") ? sv1 : Lang.PS("溶剂") + "2";

                dgvSv.Rows[0].Cells[clmSvComment.Index].Value = sv0;
                dgvSv.Rows[1].Cells[clmSvComment.Index].Value = sv1;
                clmGradSv0.HeaderText = sv0 + "\n[%]";
                clmGradSv1.HeaderText = sv1 + "\n[%]";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// The order matters: CheckOperate refuses the start if a gradient is already running,
        /// SetGrad sends the curves, and GradRun then starts the pumps. If any step throws, the
        /// buttons stay as they were.
        /// </summary>
        private void btnStartGrad_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                SetGrad();
                GradRun(true);
                btnStartGrad.Enabled = false;
                btnStopGrad.Enabled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// CheckOperate always lets this button through. Pumps are stopped only if one of them is
        /// still in RunGrad, and the buttons are reset in either case.
        /// </summary>
        private void btnStopGrad_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                if (IsGrading)
                    GradRun(false);
                btnStartGrad.Enabled = true;
                btnStopGrad.Enabled = false;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected DataGridView dgvSv;
        private DataGridViewTextBoxColumn clmSvName;
        private DataGridViewTextBoxColumn clmSvComment;
        private Button btnStopGrad;
        private Button btnStartGrad;
        protected DataGridView dgvGrad;
        protected DataGridView dgvSet;
        protected ContextMenuStrip cmsGrad;
        protected ToolStripMenuItem insertToolStripMenuItem;
        protected ToolStripMenuItem deleteToolStripMenuItem;
        private DataGridViewTextBoxColumn clmGradTime;
        private DataGridViewTextBoxColumn clmGradSv0;
        /// <summary>
        /// Read-only and shaded because AutoGridRow computes it as 100 minus the other percentages.
        /// </summary>
        private DataGridViewTextBoxColumn clmGradSv1;
        private DataGridViewTextBoxColumn clmGradFlow;
        private DataGridViewTextBoxColumn clmSetName;
        private DataGridViewTextBoxColumn clmSetFlow;
        private DataGridViewTextBoxColumn clmSetMin;
        private DataGridViewTextBoxColumn clmSetMax;
        /// <summary>
        /// Its items are plain unit names, and both ConvertToSet and dgvSet_CellValueChanged parse
        /// the selected text as a PressUnit.
        /// </summary>
        private DataGridViewComboBoxColumn clmSetUnit;
        private DataGridViewButtonColumn clmSetOpe;
        private DataGridViewButtonColumn clmSetPurge;
        private DataGridViewButtonColumn clmSetRun;
        private DataGridViewButtonColumn clmSetStop;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The column order is relied on elsewhere: time is column 0 for
        /// ValidTime, and flow is index 3 for dgvGrad_CellValidated. dgvSet and dgvSv do not let
        /// users add rows, so dgvSet keeps one row per pump and dgvSv keeps the two solvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.dgvSv = new DataGridView();
            this.clmSvName = new DataGridViewTextBoxColumn();
            this.clmSvComment = new DataGridViewTextBoxColumn();
            this.btnStopGrad = new Button();
            this.btnStartGrad = new Button();
            this.dgvGrad = new DataGridView();
            this.clmGradTime = new DataGridViewTextBoxColumn();
            this.clmGradSv0 = new DataGridViewTextBoxColumn();
            this.clmGradSv1 = new DataGridViewTextBoxColumn();
            this.clmGradFlow = new DataGridViewTextBoxColumn();
            this.cmsGrad = new ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.dgvSet = new DataGridView();
            this.clmSetName = new DataGridViewTextBoxColumn();
            this.clmSetFlow = new DataGridViewTextBoxColumn();
            this.clmSetMin = new DataGridViewTextBoxColumn();
            this.clmSetMax = new DataGridViewTextBoxColumn();
            this.clmSetUnit = new DataGridViewComboBoxColumn();
            this.clmSetOpe = new DataGridViewButtonColumn();
            this.clmSetPurge = new DataGridViewButtonColumn();
            this.clmSetRun = new DataGridViewButtonColumn();
            this.clmSetStop = new DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).BeginInit();
            this.cmsGrad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSv
            // 
            this.dgvSv.AllowUserToAddRows = false;
            this.dgvSv.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgvSv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSv.BackgroundColor = SystemColors.Control;
            this.dgvSv.BorderStyle = BorderStyle.None;
            this.dgvSv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSv.Columns.AddRange(new DataGridViewColumn[] {
            this.clmSvName,
            this.clmSvComment});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvSv.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSv.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvSv.Location = new Point(531, 138);
            this.dgvSv.Margin = new Padding(4);
            this.dgvSv.Name = "dgvSv";
            this.dgvSv.RowHeadersVisible = false;
            this.dgvSv.RowTemplate.Height = 23;
            this.dgvSv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSv.Size = new Size(188, 118);
            this.dgvSv.TabIndex = 43;
            this.dgvSv.CellEndEdit += new DataGridViewCellEventHandler(this.dgvSv_CellEndEdit);
            // 
            // clmSvName
            // 
            this.clmSvName.FillWeight = 46.75202F;
            this.clmSvName.HeaderText = "Name";
            this.clmSvName.Name = "clmSvName";
            this.clmSvName.ReadOnly = true;
            // 
            // clmSvComment
            // 
            this.clmSvComment.FillWeight = 137.451F;
            this.clmSvComment.HeaderText = "Comment";
            this.clmSvComment.Name = "clmSvComment";
            // 
            // btnStopGrad
            // 
            this.btnStopGrad.Location = new Point(394, 187);
            this.btnStopGrad.Name = "btnStopGrad";
            this.btnStopGrad.Size = new Size(121, 34);
            this.btnStopGrad.TabIndex = 41;
            this.btnStopGrad.Text = "Stop";
            this.btnStopGrad.UseVisualStyleBackColor = true;
            this.btnStopGrad.Click += new EventHandler(this.btnStopGrad_Click);
            // 
            // btnStartGrad
            // 
            this.btnStartGrad.Location = new Point(394, 147);
            this.btnStartGrad.Name = "btnStartGrad";
            this.btnStartGrad.Size = new Size(121, 34);
            this.btnStartGrad.TabIndex = 42;
            this.btnStartGrad.Text = "Start";
            this.btnStartGrad.UseVisualStyleBackColor = true;
            this.btnStartGrad.Click += new EventHandler(this.btnStartGrad_Click);
            // 
            // dgvGrad
            // 
            this.dgvGrad.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGrad.BackgroundColor = SystemColors.Control;
            this.dgvGrad.BorderStyle = BorderStyle.None;
            this.dgvGrad.ColumnHeadersHeight = 41;
            this.dgvGrad.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGrad.Columns.AddRange(new DataGridViewColumn[] {
            this.clmGradTime,
            this.clmGradSv0,
            this.clmGradSv1,
            this.clmGradFlow});
            this.dgvGrad.ContextMenuStrip = this.cmsGrad;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvGrad.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGrad.Location = new Point(14, 138);
            this.dgvGrad.Margin = new Padding(4);
            this.dgvGrad.Name = "dgvGrad";
            this.dgvGrad.RowTemplate.Height = 23;
            this.dgvGrad.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrad.Size = new Size(359, 229);
            this.dgvGrad.TabIndex = 40;
            this.dgvGrad.CellValidated += new DataGridViewCellEventHandler(this.dgvGrad_CellValidated);
            this.dgvGrad.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvGrad_CellValidating);
            this.dgvGrad.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvGrad_RowValidating);
            // 
            // clmGradTime
            // 
            dataGridViewCellStyle3.Format = "N1";
            this.clmGradTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmGradTime.HeaderText = "Time";
            this.clmGradTime.Name = "clmGradTime";
            this.clmGradTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv0
            // 
            dataGridViewCellStyle4.Format = "N1";
            this.clmGradSv0.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmGradSv0.HeaderText = "Sv0";
            this.clmGradSv0.Name = "clmGradSv0";
            this.clmGradSv0.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradSv1
            // 
            dataGridViewCellStyle5.BackColor = Color.LightGray;
            dataGridViewCellStyle5.Format = "N1";
            dataGridViewCellStyle5.SelectionBackColor = Color.LightGray;
            this.clmGradSv1.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmGradSv1.HeaderText = "Sv1";
            this.clmGradSv1.Name = "clmGradSv1";
            this.clmGradSv1.ReadOnly = true;
            this.clmGradSv1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmGradFlow
            // 
            dataGridViewCellStyle6.Format = "N3";
            this.clmGradFlow.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmGradFlow.HeaderText = "Flow";
            this.clmGradFlow.Name = "clmGradFlow";
            this.clmGradFlow.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cmsGrad
            // 
            this.cmsGrad.ImageScalingSize = new Size(20, 20);
            this.cmsGrad.Items.AddRange(new ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsGrad.Name = "cmsGrad";
            this.cmsGrad.Size = new Size(127, 52);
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
            // dgvSet
            // 
            this.dgvSet.AllowUserToAddRows = false;
            this.dgvSet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvSet.BackgroundColor = SystemColors.Control;
            this.dgvSet.BorderStyle = BorderStyle.None;
            this.dgvSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSet.Columns.AddRange(new DataGridViewColumn[] {
            this.clmSetName,
            this.clmSetFlow,
            this.clmSetMin,
            this.clmSetMax,
            this.clmSetUnit,
            this.clmSetOpe,
            this.clmSetPurge,
            this.clmSetRun,
            this.clmSetStop});
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            this.dgvSet.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvSet.Location = new Point(14, 10);
            this.dgvSet.Margin = new Padding(4);
            this.dgvSet.Name = "dgvSet";
            this.dgvSet.RowHeadersVisible = false;
            this.dgvSet.RowTemplate.Height = 23;
            this.dgvSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSet.Size = new Size(693, 120);
            this.dgvSet.TabIndex = 39;
            this.dgvSet.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvSet_CellMouseClick);
            this.dgvSet.CellValidated += new DataGridViewCellEventHandler(this.dgvSet_CellValidated);
            this.dgvSet.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvSet_CellValidating);
            this.dgvSet.CellValueChanged += new DataGridViewCellEventHandler(this.dgvSet_CellValueChanged);
            this.dgvSet.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvSet_RowValidating);
            // 
            // clmSetName
            // 
            this.clmSetName.HeaderText = "Name";
            this.clmSetName.Name = "clmSetName";
            this.clmSetName.ReadOnly = true;
            this.clmSetName.Width = 68;
            // 
            // clmSetFlow
            // 
            this.clmSetFlow.HeaderText = "Flow";
            this.clmSetFlow.Name = "clmSetFlow";
            this.clmSetFlow.Width = 68;
            // 
            // clmSetMin
            // 
            this.clmSetMin.HeaderText = "PumpMin";
            this.clmSetMin.Name = "clmSetMin";
            this.clmSetMin.Width = 92;
            // 
            // clmSetMax
            // 
            this.clmSetMax.HeaderText = "PumpMax";
            this.clmSetMax.Name = "clmSetMax";
            this.clmSetMax.Width = 92;
            // 
            // clmSetUnit
            // 
            this.clmSetUnit.HeaderText = "Unit";
            this.clmSetUnit.Name = "clmSetUnit";
            this.clmSetUnit.Width = 45;
            // 
            // clmSetOpe
            // 
            this.clmSetOpe.HeaderText = "Ope";
            this.clmSetOpe.Name = "clmSetOpe";
            this.clmSetOpe.Width = 37;
            // 
            // clmSetPurge
            // 
            this.clmSetPurge.HeaderText = "Purge";
            this.clmSetPurge.Name = "clmSetPurge";
            this.clmSetPurge.Width = 53;
            // 
            // clmSetRun
            // 
            this.clmSetRun.HeaderText = "Run";
            this.clmSetRun.Name = "clmSetRun";
            this.clmSetRun.Width = 37;
            // 
            // clmSetStop
            // 
            this.clmSetStop.HeaderText = "Stop";
            this.clmSetStop.Name = "clmSetStop";
            this.clmSetStop.Width = 45;
            // 
            // PumpUC_STI
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvSv);
            this.Controls.Add(this.btnStopGrad);
            this.Controls.Add(this.btnStartGrad);
            this.Controls.Add(this.dgvGrad);
            this.Controls.Add(this.dgvSet);
            this.Name = "PumpUC_STI";
            this.Size = new Size(723, 388);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrad)).EndInit();
            this.cmsGrad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
