/*
 * Edits a four-solvent pump gradient table (time in minutes plus four percentages) and a four-row
 * solvent name list, and passes that gradient to the first entry of Ctrls as IUCQPumpGrad.
 * ConvertToPage fills both grids from the QPumpGradUCData held in ucData, and ConvertToData copies
 * them back. ConvertToData must run before any start or init call so the device side sees the rows
 * as currently edited. Cell and row validation keep times strictly increasing from 0 and let the
 * one visible read-only percentage column take whatever is left of 100. The Graph button plots one
 * curve per visible solvent column on coordinate1.
 */
using log4net;
using Dalvanix.Ctrl;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeRo.CtrlUC
{
    public partial class QPumpGradUC : SelbeRo.CtrlUC.MyBaseUC
    {
        protected System.Timers.Timer balanceTmr;
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region Init
        /// <summary>
        /// Builds only the designer layout: no data object is created and nothing is localized
        /// here.
        /// </summary>
        public QPumpGradUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the data object for this id and localizes the headers. The A–D headers are fixed
        /// text rather than localized.
        /// </summary>
        public QPumpGradUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) :
            base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            this.ucName = Lang.PS("四元梯度模块");
            this.ucData = new QPumpGradUCData(ctrlService, id);
            deleteToolStripMenuItem.Text = Lang.PS("删除");
            insertToolStripMenuItem.Text = Lang.PS("插入");
            clmGradSv0.HeaderText = ("A[%]");
            clmGradSv1.HeaderText = ("B[%]");
            clmGradSv2.HeaderText = ("C[%]");
            clmGradSv3.HeaderText = ("D[%]");
            clmGradTime.HeaderText = Lang.PS("时间") + "[min]";
            
            lbEnd.Text = Lang.PS("程序结束");
            // The order of these two items defines the End values 0 and 1 that ConvertToData
            // stores and StartGrad receives.
            cbEnd.Items.Clear();
            cbEnd.Items.Add(Lang.PS("保持当前"));
            cbEnd.Items.Add(Lang.PS("初始值"));
            clmSvName.HeaderText = Lang.PS("名称");
            clmSvComment.HeaderText = Lang.PS("溶剂");

            coordinate1.Title = Lang.PS("四元梯度");
            coordinate1.TextX = "min";
            coordinate1.TextY = "%";
            coordinate1.DrawLineByX = false;
            btnInit.Text = Lang.PS("初始");
            btnGradGraph.Text = Lang.PS("梯度图");
            
            
        }

        /// <summary>
        /// Only refreshes the grids from the stored data.
        /// </summary>
        public override void InitData()
        {
            ConvertToPage();
        }
        #endregion

        #region 图谱服务
        /// <summary>
        /// On start, the grids are first reloaded from stored data, so unsaved grid edits are
        /// discarded, and then the whole stored list goes to the device through SetGrad. Failures
        /// are logged and posted to the form's message log instead of being rethrown.
        /// </summary>
        public override void Sample(bool start)
        {
            try
            {
                base.Sample(start);

                QPumpGradUCData objData = this.ucData as QPumpGradUCData;

                if (start)
                {
                    ConvertToPage();
                    (this.Ctrls[0] as IUCQPumpGrad).SetGrad(objData.PumpGrads);
                }
               
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.ucName, ex.Message));
            }
        }
        public override void PreAnaly()
        {
            try
            {
                base.PreAnaly();
                QPumpGradUCData objData = this.ucData as QPumpGradUCData;
             
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.ucName, ex.Message));
            }
        }
        /// <summary>
        /// Run does nothing unless the stored gradient has more than one row.
        /// </summary>
        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);
                Run(start);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.ucName, ex.Message));
            }
        }
        #endregion

        #region 系统服务
        /// <summary>
        /// Only the Init button depends on canCtrl; the grids and other buttons stay as they are.
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            try
            {
                btnInit.Enabled = canCtrl;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        #endregion

        #region 数据服务
        /// <summary>
        /// 转换数据
        /// </summary>
        public override void ConvertToData()
        {
            // PumpGrads is replaced wholesale in grid order, skipping the new-row placeholder.
            QPumpGradUCData objData = this.ucData as QPumpGradUCData;
            objData.End = cbEnd.SelectedIndex;
            objData.PumpGrads.Clear();
            for (int i = 0; i < dgvGrad.Rows.Count; i++)
            {
                if (dgvGrad.Rows[i].IsNewRow)
                    continue;
                objData.PumpGrads.Add(ConvertToGrad(dgvGrad.Rows[i]));
            }
            // Solvents is rebuilt with exactly four slots, and row i's comment cell becomes slot
            // i, so dgvSv must not hold more than four rows.
            objData.Solvents = new string[4];
            for (int i = 0; i < dgvSv.Rows.Count; i++)
                objData.Solvents[i] = (string)SzUtil.Util.ConvertCellValue(dgvSv.Rows[i].Cells[1], typeof(string));

        }
        /// <summary>
        /// Returns quietly when ucData is not a QPumpGradUCData.
        /// </summary>
        protected override void ConvertToPage()
        {
            QPumpGradUCData objData = this.ucData as QPumpGradUCData;
            if (objData == null) return;


            dgvSv.Rows.Clear();
            for (int i = 0; i < objData.Solvents.Length; i++)
            {
                int rowId = dgvSv.Rows.Add();
                // Adding i to 'A' gives the row letter, so slot 2 is shown as 'C'.
                dgvSv.Rows[rowId].Cells[this.clmSvName.Index].Value = (char)('A' + i);
                dgvSv.Rows[rowId].Cells[this.clmSvComment.Index].Value = objData.Solvents[i];
            }

            // With the two End items, a stored End of 1 selects the second item, and any End of 2
            // or more falls back to item 0.
            if (cbEnd.Items.Count > objData.End)
                cbEnd.SelectedIndex = objData.End;
            else
                cbEnd.SelectedIndex = 0;

            dgvGrad.Rows.Clear();
            for (int i = 0; i < objData.PumpGrads.Count; i++)
            {
                int rowId = dgvGrad.Rows.Add();
                dgvGrad.Rows[rowId].Cells[clmGradTime.Index].Value = objData.PumpGrads[i].Time;
                dgvGrad.Rows[rowId].Cells[clmGradSv0.Index].Value = objData.PumpGrads[i].Sv0;
                dgvGrad.Rows[rowId].Cells[clmGradSv1.Index].Value = objData.PumpGrads[i].Sv1;
                dgvGrad.Rows[rowId].Cells[clmGradSv2.Index].Value = objData.PumpGrads[i].Sv2;
                dgvGrad.Rows[rowId].Cells[clmGradSv3.Index].Value = objData.PumpGrads[i].Sv3;
                // The Tag ties the grid row to its data object so the Delete menu can remove that
                // object from PumpGrads.
                dgvGrad.Rows[rowId].Tag = objData.PumpGrads[i];
            }
        }

        /// <summary>
        /// Reads cells by fixed positions 0–4, which must match the designer column order. A hidden
        /// solvent column gives 0 whatever its cell holds.
        /// </summary>
        protected virtual QPumpGradData ConvertToGrad(DataGridViewRow row)
        {
            QPumpGradData objData = new QPumpGradData();

            objData.Time = (float)SzUtil.Util.ConvertCellValue(row.Cells[0], typeof(float));
            objData.Sv0 = clmGradSv0.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[1], typeof(float)) : 0;
            objData.Sv1 = clmGradSv1.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[2], typeof(float)) : 0;
            objData.Sv2 = clmGradSv2.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[3], typeof(float)) : 0;
            objData.Sv3 = clmGradSv3.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[4], typeof(float)) : 0;

            return objData;
        }
        #endregion

        #region 运行
        /// <summary>
        /// Exceptions reach the caller; Analy catches them through Run. On start, the grid is
        /// copied into data first, and an empty gradient is refused before StartGrad receives the
        /// chosen End behaviour.
        /// </summary>
        protected virtual void GradRun(bool start)
        {
            QPumpGradUCData objData = this.ucData as QPumpGradUCData;

            //停止
            if (!start)
            {
                (this.Ctrls[0] as IUCQPumpGrad).EndGrad();
            }
            else
            {
                ConvertToData();
                if (objData.PumpGrads.Count == 0)
                    throw new Exception(Lang.PS("请设置数据"));
                (this.Ctrls[0] as IUCQPumpGrad).StartGrad(objData.End);
            }
        }
        #endregion

        /// <summary>
        /// Editable solvent cells are converted and written back, with hidden ones forced to 0, and
        /// their sum is taken. The visible read-only column gets 100 minus that sum. For example,
        /// Sv1=30, Sv2=20 and Sv3=10 make Sv0 40, while a sum of 110 throws. A read-only column
        /// that is hidden is ignored.
        /// </summary>
        private void AutoGridRow(DataGridViewRow row)
        {
            if (row.IsNewRow)
                return;
            int noReadCell = 0;
            float readCell = 0;
            for (int i = this.clmGradSv0.Index; i < this.clmGradSv3.Index + 1; i++)
            {
                if (!this.dgvGrad.Columns[i].ReadOnly)
                {
                    float val = this.dgvGrad.Columns[i].Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[i], typeof(float)) : 0;
                    row.Cells[i].Value = val;
                    readCell += val;
                }
                else if (this.dgvGrad.Columns[i].Visible && this.dgvGrad.Columns[i].ReadOnly)
                {
                    noReadCell = i;
                }
            }
           
            float noReadVal = 100 - readCell;
            if (noReadVal < 0) throw new Exception(Lang.PS("梯度总和必须为100"));
            row.Cells[noReadCell].Value = noReadVal;
        }

        /// <summary>
        /// Adds nothing to the base refresh.
        /// </summary>
        public override void TimerUpdate()
        {
            base.TimerUpdate();
        }
        #region 属性
        /// <summary>
        /// Counts as in use while the base says so or while the device reports it is running a
        /// gradient.
        /// </summary>
        public override bool IsUsing
        {
            get
            {
                return base.IsUsing ||
                    (this.Ctrls[0] as IUCQPumpGrad).IsGrading;
            }
        }
        #endregion

        /// <summary>
        /// Keeps times strictly increasing, with the first row at 0. The next-row bound uses Count
        /// - 1 to leave out the trailing new-row placeholder. For example, with times 0, 2, 5 plus
        /// the placeholder (Count 4), editing row 1 compares against rows 0 and 2, so 6 fails as ≥
        /// 5 and 0 fails as ≤ 0. Row 2 has no next row because 3 &lt; 3 is false.
        /// </summary>
        private void ValidTime(DataGridView dgv, int rowId, float time)
        {
            if (rowId == 0 && time != 0)
                throw new Exception(Lang.PS("第一行时间必须为0"));
            float? pre = rowId > 0 ? (float?)SzUtil.Util.ConvertCellValue(dgv.Rows[rowId - 1].Cells[0], typeof(float)) : null;
            float? next = (rowId + 1) < (dgv.Rows.Count - 1) ? (float?)SzUtil.Util.ConvertCellValue(dgv.Rows[rowId + 1].Cells[0], typeof(float)) : null;
            if (next != null && time >= next)
                throw new Exception(Lang.PS("时间必须小于{0} min",next));
            if (pre != null && time <= pre)
                throw new Exception(Lang.PS("时间必须为大于{0} min", pre));
        }

        /// <summary>
        /// Needs more than one gradient row for both start and stop, so a one-row gradient is never
        /// started. A stop is sent only while the device reports that it is grading.
        /// </summary>
        protected void Run(bool start)
        {
            QPumpGradUCData objData = this.ucData as QPumpGradUCData;

            //停止
            if (!start)
            {
                if (objData.PumpGrads.Count > 1 && (this.Ctrls[0] as QPumpGrad).IsGrading)
                {
                    GradRun(false);
                }
            }
            else
            {
                if (objData.PumpGrads.Count > 1)
                {
                    GradRun(true);
                }
            }
        }

        /// <summary>
        /// When AutoGridRow throws, the message is shown and e.Cancel keeps the user in the row
        /// until it is fixed.
        /// </summary>
        protected virtual void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;
                AutoGridRow(dgvGrad.Rows[e.RowIndex]);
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
        /// Any unparsable text makes float.Parse throw, which cancels the edit and shows the
        /// message.
        /// </summary>
        protected virtual void dgvGrad_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow || dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    return;
                if (e.ColumnIndex == this.clmGradTime.Index)
                {
                    // The time is rounded to one decimal before the ordering check, so "2.04" is
                    // checked as 2.0.
                    float time = float.Parse(float.Parse(string.Concat(e.FormattedValue)).ToString("N1"));
                   
                    ValidTime(dgvGrad, e.RowIndex, time);
                }
                else
                {
                    float val = float.Parse(string.Concat(e.FormattedValue));
                    if (val < 0 || val > 100)
                        throw new Exception(Lang.PS("比例必须0-100"));
                    //如果等于100则自动设备其它值为0
                    if (val == 100)
                    {
                        // Entering exactly 100 zeroes every other solvent cell in the row,
                        // including read-only and hidden ones.
                        for (int i = this.clmGradSv0.Index; i <= this.clmGradSv3.Index; i++)
                        {
                            if (dgvGrad.Columns[i].Index == e.ColumnIndex)
                                continue;
                            dgvGrad.Rows[e.RowIndex].Cells[i].Value = 0;
                        }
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
        /// Runs after a value is accepted and stores it as a float rounded to one decimal, so 33.36
        /// becomes 33.4.
        /// </summary>
        protected virtual void dgvGrad_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvGrad.Rows[e.RowIndex].IsNewRow || dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                return;
            float val = float.Parse(string.Concat(dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            val = float.Parse(val.ToString("N1"));
            dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = val;
        }

        #region Manu Click
        /// <summary>
        /// Inserts a row above the selected one with a time 0.1 min earlier and copies the other
        /// cells from the selected row, which has moved to rowId + 1. With times 0, 2, 5 and the
        /// row at 5 selected, 4.9 is checked against 2 and the result is 0, 2, 4.9, 5. Selecting
        /// the first row always fails, because its time minus 0.1 is not 0.
        /// </summary>
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvGrad.SelectedRows.Count > 0)
                {

                    int rowId = this.dgvGrad.SelectedRows[0].Index;
                    if (dgvGrad.Rows[rowId].IsNewRow)
                        return;
                    // The cast needs the cell to hold a boxed float, which ConvertToPage and
                    // CellValidated store.
                    float time = (float)this.dgvGrad.Rows[rowId].Cells[clmGradTime.Index].Value;
                    ValidTime(dgvGrad, rowId, time - 0.1f);
                    dgvGrad.Rows.Insert(rowId, 1);
                    for (int i = 0; i < dgvGrad.Columns.Count; i++)
                    {
                        if (i == this.clmGradTime.Index)
                            this.dgvGrad.Rows[rowId].Cells[i].Value = time - 0.1f;
                        else
                            this.dgvGrad.Rows[rowId].Cells[i].Value = this.dgvGrad.Rows[rowId + 1].Cells[i].Value;
                    }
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
        /// Rows typed in or inserted since the last ConvertToPage have no Tag, so for those only
        /// the grid row is removed.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.dgvGrad.SelectedRows)
                {
                    if (row.IsNewRow)
                        continue;
                    (this.ucData as QPumpGradUCData).PumpGrads.Remove(row.Tag as QPumpGradData);
                    this.dgvGrad.Rows.Remove(row);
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
        /// CheckOperate runs before the device is touched; any failure from either step is shown in
        /// a message box.
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                GradRunInit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// PumpGrads is rebuilt from the grid here, so plotting also replaces the stored gradient.
        /// End and Solvents are left unchanged.
        /// </summary>
        private void btnGradGraph_Click(object sender, EventArgs e)
        {
            try
            {
                QPumpGradUCData objData = this.ucData as QPumpGradUCData;
                objData.PumpGrads.Clear();
                foreach (DataGridViewRow row in dgvGrad.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    objData.PumpGrads.Add(ConvertToGrad(row));
                }
                List<CoordiCurve> curves = new List<CoordiCurve>();

                float sv0 = 0, sv1 = 0, sv2 = 0, sv3 = 0;
                for (int i = 0; i < 4; i++)
                {
                    // Grid column i + 1 is solvent slot i, because column 0 is Time.
                    if (!this.dgvGrad.Columns[i + 1].Visible)
                        continue;
                    CoordiCurve c1 = new CoordiCurve();
                    c1.Name = dgvGrad.Columns[i + 1].HeaderText;
                    // The colours are fixed by slot: A light blue, B light coral, C lime and D
                    // light green.
                    c1.Color = i == 0 ? Color.LightBlue : (i == 1 ? Color.LightCoral : (i == 2 ? Color.Lime : Color.LightGreen));
                    c1.Pairs = new List<PointF>();
                    for (int j = 0; j < objData.PumpGrads.Count; j++)
                    {
                        sv0 = objData.PumpGrads[j].Sv0;
                        sv1 = objData.PumpGrads[j].Sv1;
                        sv2 = objData.PumpGrads[j].Sv2;
                        sv3 = objData.PumpGrads[j].Sv3;
                        float percent = 0;
                        switch (i)
                        {
                            case 0:
                                percent = sv0;
                                break;
                            case 1:
                                percent = sv1;
                                break;
                            case 2:
                                percent = sv2;
                                break;
                            case 3:
                                percent = sv3;
                                break;
                        }
                        float tactTime = objData.PumpGrads[j].Time;
                        // Each point is (time in minutes, percent), taken in row order.
                        c1.Pairs.Add(new PointF(tactTime, percent));
                    }
                    curves.Add(c1);
                }
                //Load curves
                coordinate1.Curves = curves;
                coordinate1.Fill = false;
                coordinate1.Invalidate();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Copies the grid into data, requires at least one row, and sends only the first row as
        /// the starting composition.
        /// </summary>
        protected virtual void GradRunInit()
        {
            ConvertToData();
            QPumpGradUCData objData = this.ucData as QPumpGradUCData;
            if (objData.PumpGrads.Count < 1)
                throw new Exception(Lang.PS("梯度不能为空"));
            (this.Ctrls[0] as IUCQPumpGrad).SetInitGrad(objData.PumpGrads[0]);
        }
        #endregion
    }
}
