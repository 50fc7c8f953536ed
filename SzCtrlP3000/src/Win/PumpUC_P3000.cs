/*
 * Provides the P3000 pump panel, adding gradient edit, hold and pause to the base PumpUC.
 * TimerUpdate moves the gradient table dgvGrad between modes: editable while idle, locked while in
 * use, and partly editable after the edit button is pressed. While grading, it also copies passed
 * steps from PumpGrads into the table and greys them. btnGradUpdate_Click toggles edit mode. On
 * submit it reads the table with ConvertToUpdateGrads, checks it with ValidateGrads against
 * elapsed time and hands it to SetGrad. Cell and row validation keep times increasing, ratios
 * within 0-100 and each pump's share of flow acceptable to that pump.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using SelbeRo.CtrlUC;

using SzCtrlP3000.Data;
using SzUtil;
using SzIDataService.Service;
using SzIDataService.Data;
using Dalvanix;
using GalraLia;
using log4net;

namespace SzCtrlP3000.Win
{
    public partial class PumpUC_P3000 : PumpUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 正编辑梯度标记
        /// </summary>
        bool isGradEdit = false;

        public PumpUC_P3000()
        {
            InitializeComponent();
        }
        public PumpUC_P3000(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucData = new PumpUCData_P3000(ctrlService, id);
            this.btnPurge.Visible = false;

            this.btnSvSet.Visible = false;
            // The OK button takes the place of the hidden set button.
            this.btnSvOk.Location = this.btnSvSet.Location;
            this.btnGradUpdate.Text = Lang.PS("编辑梯度");
            this.btnGPInit.Enabled = false;

            this.coordinate1.DrawVLine = false;
            this.canGradUpdate = true;
            this.isGradEdit = false;
            this.autoGradSvFirst = true;
            this.cbGPEnd.Enabled = false;
            this.clmSvOpe.ReadOnly = true;
        }

        /// <summary>
        /// The gradient buttons are enabled only when control is allowed and a gradient is running.
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            this.btnGradUpdate.Enabled =
                this.btnGradHold.Enabled = this.btnGradPause.Enabled = canCtrl && this.IsGrading;
        }

        public override void TimerUpdate()
        {
            base.TimerUpdate();

            // Disabled again after base.TimerUpdate, so it stays off whatever the base update
            // sets.
            cbGPEnd.Enabled = false;

            //当前通道
            if (!this.IsCurrent) return;
            // Hold and pause captions follow the first pump only.
            this.btnGradHold.Text = ((IUCPump_P3000)Ctrls[0]).IsGradHold ? Lang.PS("梯度") : Lang.PS("保持");
            this.btnGradPause.Text = ((IUCPump_P3000)Ctrls[0]).IsGradPause ? Lang.PS("梯度") : Lang.PS("暂停");

            // Leaving use: if the table is in edit mode or locked, edit mode is dropped and every
            // row is reset to black and editable.
            if (!this.IsUsing && (this.isGradEdit || dgvGrad.ReadOnly))
            {
                btnGradUpdate.Text = Lang.PS("编辑梯度");
                isGradEdit = false;
                dgvGrad.ReadOnly = false;
                for (int i = 0; i < dgvGrad.Rows.Count; i++)
                    this.SetGradRowInit(dgvGrad.Rows[i]);
            }
            // Set on every tick from IsGrading alone, which overrides the canCtrl check made in
            // InitOpeEnabled.
            this.btnGradUpdate.Enabled =
                this.btnGradHold.Enabled = this.btnGradPause.Enabled = this.IsGrading;
            // Entering use while not editing locks the whole table.
            if (this.IsUsing && !isGradEdit && !dgvGrad.ReadOnly)
            {
                dgvGrad.ReadOnly = true;
            }
            // Each step whose time has passed is written into its row and greyed, and so is the
            // following step. With step times 0, 5, 10 and 6 minutes elapsed, rows 0 and 1 are set
            // in turn, and each pass also greys the next row, so row 2 (the step being run toward)
            // is locked too.
            if (this.IsGrading)
            {
                List<PumpGradData> grads = ((PumpUCData)ucData).PumpGrads;
                float timespan = (float)((IUCPump_P3000)Ctrls[0]).GradTimeSpan.TotalMinutes;
                for (int i = 0; i < grads.Count; i++)
                {
                    if (!this.IsGrading)
                        break;
                    SetGradRowUnedited(this.dgvGrad.Rows[0], grads[0]);
                    if (timespan >= grads[i].Time)
                    {
                        // Adds rows until row i+1 exists; the new-row placeholder counts toward
                        // Rows.Count.
                        while (this.dgvGrad.Rows.Count <= i + 1)
                        {
                            int row = this.dgvGrad.Rows.Add();
                        } // while

                        this.SetGradRowUnedited(this.dgvGrad.Rows[i], grads[i]);
                        if (dgvGrad.Rows.Count > i + 1 && !dgvGrad.Rows[i + 1].IsNewRow)
                        {
                            if (grads.Count > i + 1)
                                this.SetGradRowUnedited(this.dgvGrad.Rows[i + 1], grads[i + 1]);
                            else
                            {
                                // If there is no next step, table rows beyond the step count are
                                // removed, stopping at the new-row placeholder.
                                while (dgvGrad.Rows.Count > grads.Count + 1)
                                {
                                    int count = grads.Count;
                                    DataGridViewRow row = dgvGrad.Rows[count];
                                    if (row.IsNewRow)
                                        break;
                                    dgvGrad.Rows.Remove(row);
                                } // while
                            }
                        }

                    } // if
                } // for
            }
        }
        /// <summary>
        /// Skips rows already grey and read-only, so values are not rewritten every tick, and
        /// ignores null data. Values go into columns 0-5 in the same order ConvertToUpdateGrads
        /// reads them back.
        /// </summary>
        private void SetGradRowUnedited(DataGridViewRow row, PumpGradData data)
        {
            if ((row.DefaultCellStyle.ForeColor == Color.Gray && row.ReadOnly) || data == null)
                return;
            log.Debug("第" + row.Index + "行置灰");
            row.SetValues(new object[] { data.Time, data.Sv0, data.Sv1, data.Sv2, data.Sv3, data.Flow });
            row.DefaultCellStyle.ForeColor = Color.Gray;
            row.DefaultCellStyle.SelectionForeColor = Color.Gray;
            row.ReadOnly = true;
        }
        /// <summary>
        /// Skips rows already black. After unlocking the row, it scans down from the Sv3 column and
        /// marks the first visible column read-only for the whole table.
        /// </summary>
        private void SetGradRowInit(DataGridViewRow row)
        {
            if (row.DefaultCellStyle.ForeColor == Color.Black)
                return;
            row.DefaultCellStyle.ForeColor = Color.Black;
            row.DefaultCellStyle.SelectionForeColor = Color.Black;
            row.ReadOnly = false;
            for (int i = clmGradSv3.Index; i >= 0; i--)
            {
                if (this.dgvGrad.Columns[i].Visible)
                {
                    dgvGrad.Columns[i].ReadOnly = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Calls the base GradRunInit directly, because the override below is empty; only this
        /// button runs the base initialisation.
        /// </summary>
        protected override void btnGPInit_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckOperate(sender);
                base.GradRunInit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected override void GradRunInit()
        {

        }
        /// <summary>
        /// Once the base has started or stopped the run, every row is reset to black and editable.
        /// </summary>
        protected override void GradRun(bool start)
        {
            base.GradRun(start);
            for (int i = 0; i < this.dgvGrad.Rows.Count; i++)
                this.SetGradRowInit(this.dgvGrad.Rows[i]);
        }

        /// <summary>
        /// Pumps are taken from Ctrls at the indexes of dgvSv rows whose PumpSvs entry is in use.
        /// The target state is the inverse of the first used pump's flag and is applied to all of
        /// them. With no pump in use, pumps[0] throws, and the catch shows the message.
        /// </summary>
        private void btnGradHold_Click(object sender, EventArgs e)
        {
            try
            {
                List<IUCPump_P3000> pumps = new List<IUCPump_P3000>();
                for (int i = 0; i < dgvSv.Rows.Count; i++)
                {
                    if (((PumpUCData)ucData).PumpSvs[i].Use)
                    {
                        pumps.Add((IUCPump_P3000)Ctrls[i]);
                    }
                }
                bool setGradHold = !pumps[0].IsGradHold;
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].GradHold(setGradHold);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        private void btnGradPause_Click(object sender, EventArgs e)
        {
            try
            {
                List<IUCPump_P3000> pumps = new List<IUCPump_P3000>();
                for (int i = 0; i < dgvSv.Rows.Count; i++)
                {
                    if (((PumpUCData)ucData).PumpSvs[i].Use)
                    {
                        pumps.Add((IUCPump_P3000)Ctrls[i]);
                    }
                }
                bool setGradHold = !pumps[0].IsGradPause;
                for (int i = 0; i < pumps.Count; i++)
                {
                    pumps[i].GradPause(setGradHold);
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
        /// First click: unlocks the table but locks the column of the automatically computed ratio.
        /// Second click: submits the table and leaves edit mode.
        /// </summary>
        private void btnGradUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (isGradEdit)
                {
                    List<PumpGradData> grads = ConvertToUpdateGrads();
                    // The table is replaced and sent only when ValidateGrads finds a changed row
                    // or the new table has fewer rows.
                    // If it throws, the flag toggle below is skipped and edit mode stays on.
                    if (ValidateGrads(((PumpUCData)ucData).PumpGrads, grads).HasValue ||
                        grads.Count < ((PumpUCData)ucData).PumpGrads.Count)
                    {
                        ((PumpUCData)ucData).PumpGrads = grads;
                        // A table that is unchanged and no shorter is neither replaced nor sent,
                        // but edit mode still ends.
                        this.SetGrad();
                    }
                }
                else
                {
                    this.dgvGrad.ReadOnly = false;
                    int autoGradSvId = this.GetAutoGradSvIdAndColumnVisible(false);
                    this.dgvGrad.Columns[autoGradSvId + clmGradSv0.Index].ReadOnly = true;
                }
                // The caption comes from the flag before it flips, so entering edit mode shows the
                // submit caption.
                btnGradUpdate.Text = isGradEdit ? Lang.PS("编辑梯度") : Lang.PS("提交梯度");
                isGradEdit = !isGradEdit;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Skips the new-row placeholder and reads cells by fixed index 0-5; a hidden Sv column
        /// gives 0. If a cell cannot be converted, the exception leaves edit mode on.
        /// </summary>
        private List<PumpGradData> ConvertToUpdateGrads()
        {
            List<PumpGradData> result = new List<PumpGradData>();
            for (int i = 0; i < dgvGrad.Rows.Count; i++)
            {
                var row = dgvGrad.Rows[i];
                if (row.IsNewRow)
                    continue;
                PumpGradData grad = new PumpGradData();
                grad.Time = (float)Util.ConvertCellValue(row.Cells[0], typeof(float));
                grad.Sv0 = this.clmGradSv0.Visible ? (float)Util.ConvertCellValue(row.Cells[1], typeof(float)) : 0;
                grad.Sv1 = this.clmGradSv1.Visible ? (float)Util.ConvertCellValue(row.Cells[2], typeof(float)) : 0;
                grad.Sv2 = this.clmGradSv2.Visible ? (float)Util.ConvertCellValue(row.Cells[3], typeof(float)) : 0;
                grad.Sv3 = this.clmGradSv3.Visible ? (float)Util.ConvertCellValue(row.Cells[4], typeof(float)) : 0;
                grad.Flow = (float)Util.ConvertCellValue(row.Cells[5], typeof(float));
                result.Add(grad);
            }
            return result;
        }
        /// <summary>
        /// err ends as the index of the last row that differs from the old table or lies beyond it.
        /// Only that row's time is checked: it must exceed elapsed minutes plus 0.1. With 3.0
        /// minutes elapsed the limit is 3.1, so a changed row at 3.1 is rejected and one at 3.2 is
        /// accepted. Rows removed without other changes return null.
        /// </summary>
        private int? ValidateGrads(List<PumpGradData> olddata, List<PumpGradData> newdata)
        {
            int? err = null;
            for (int i = 0; i < newdata.Count; i++)
            {
                if (olddata.Count > i)
                {
                    if (newdata[i].Time != olddata[i].Time || newdata[i].Sv0 != olddata[i].Sv0 ||
                        newdata[i].Sv1 != olddata[i].Sv1 || newdata[i].Sv2 != olddata[i].Sv2 ||
                        newdata[i].Sv3 != olddata[i].Sv3 || newdata[i].Flow != olddata[i].Flow)
                        err = i;
                } else
                    err = i;
                
            }

            float min = (float)((IUCPump_P3000)Ctrls[0]).GradTimeSpan.TotalMinutes + 0.1f;
            if (err != null && newdata[err.Value].Time <= min)
            {
                throw new Exception(Lang.PS("第{0}行时间必须大于{1} min",
                    err + 1, Math.Round(min, 1)));
            }
            return err;
        }
        /// <summary>
        /// The new-row placeholder and read-only cells are not checked.
        /// </summary>
        protected override void dgvGrad_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow ||
                    dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    return;
                if (e.ColumnIndex == clmGradTime.Index)
                {
                    float val = float.Parse(e.FormattedValue + ""), newval;
                    // Time is compared after rounding to one decimal. Row 0 may be 0, but later
                    // rows must be above 0 and strictly between the previous and next times.
                    newval = float.Parse(val.ToString("N1"));
                    if (e.RowIndex != 0 && newval <= 0)
                        throw new Exception(Lang.PS("时间必须大于{0} min", 0));
                    float? prevval = e.RowIndex > 0 ?
                        (float?)Util.ConvertCellValue(dgvGrad.Rows[e.RowIndex - 1].Cells[0], typeof(float)) : null;
                    // No next value when the next row is the last one, the new-row placeholder.
                    // With 4 rows, editing row 2 gives 3 >= 3, so only the previous time is
                    // checked.
                    float? nextval = (e.RowIndex + 1 >= dgvGrad.Rows.Count - 1) ?
                        null : (float?)Util.ConvertCellValue(dgvGrad.Rows[e.RowIndex + 1].Cells[0], typeof(float));
                    if (nextval != null && newval >= nextval)
                        throw new Exception(Lang.PS("时间必须小于{0} min", nextval));
                    if (prevval != null && newval <= prevval)
                        throw new Exception(Lang.PS("时间必须为大于{0} min", prevval));
                }
                else if (e.ColumnIndex == clmGradFlow.Index)
                {
                    float newval = float.Parse(e.FormattedValue + "");
                    if (newval < 0)
                        throw new Exception(Lang.PS("流速格式错误[{0}]", newval));
                }
                else
                {
                    float newval = float.Parse(e.FormattedValue + "");
                    if (newval < 0 || newval > 100)
                        throw new Exception(Lang.PS("比例必须0-100"));

                    // Entering 100 sets the other ratio cells of that row to 0.
                    if (newval == 100)
                    {
                        for (int i = clmGradSv0.Index; i <= clmGradSv3.Index; i++)
                        {
                            if (dgvGrad.Columns[i].Index != e.ColumnIndex)
                                dgvGrad.Rows[e.RowIndex].Cells[i].Value = 0;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Cancelling keeps the invalid value in the cell until it is corrected.
                e.Cancel = true;
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }
        protected override void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Base validation runs first; if it rejects the row, the per-pump checks are
                // skipped.
                base.dgvGrad_RowValidating(sender, e);
                if (e.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (this.dgvGrad.Rows[e.RowIndex].IsNewRow) return;
                float pflow = (float)dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value;
                // For each visible ratio column i+1 (at most 4 pumps), pump i checks its share of
                // the total flow. A total flow of 2.0 with ratio 30 passes 0.6 to the pump.
                for (int i = 0; i < Ctrls.Count && i < 4; i++)
                {
                    if (dgvGrad.Columns[i + 1].Visible)
                    {
                        if (dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value == null)
                            throw new Exception(Lang.PS("比例不能为空"));

                        float newval = (float)dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value;
                        ((IUCPump)Ctrls[i]).ValidateFlow(newval * pflow / 100);
                    }
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }

        protected override void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.dgvGrad.SelectedRows)
                {
                    // The new-row placeholder is skipped because it cannot be removed.
                    if (row.IsNewRow)// 如果是最后一行空行无法删除
                        continue;
                    dgvGrad.Rows.Remove(row);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                MessageBox.Show(exc.Message);
            }
        }
    }
}
