/*
 * Edits a fraction-collection setup and turns it into controller commands. The setup holds a start
 * and end vial (rack number, column letter, row number), flow, volume, delay volume, a
 * delay-offset flag and a table of timed collection segments, each carrying a parameter object.
 * ConvertToPage fills the widgets from the shared ucData object, using rack layout read from the
 * first controller. ConvertToData validates the widgets and writes them back into ucData. Analy
 * then sends the stored sequence to every open controller to start it, or tells those controllers
 * to stop it.
 */
using log4net;
using SzCtrlFC.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SzCtrlFC.Win
{
    public partial class FCollectUC_FC : CollectUC
    {
        /// <summary>
        /// One logger for the whole class, named after the declaring type; every handler below
        /// writes both message and stack trace to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FCollectUC_FC(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // InitializeComponent must run first, because the localized texts below are assigned
            // to controls it creates.
            InitializeComponent();
            // ucData is the single data object that ConvertToPage reads, ConvertToData writes and
            // Analy consumes; it is built from the service and this control's id.
            ucData = new FCollectUCData_FC(ctrlService, id);
            // Each localized label gets its unit appended outside the translation call, so the
            // unit text is the same in every language.
            lbDelayVolume.Text = SzUtil.Lang.PS("延迟体积") + "[mL]";
            lbEndVial.Text = SzUtil.Lang.PS("结束瓶");
            lbFlow.Text = SzUtil.Lang.PS("流量") + "[mL/min]";
            lbStartVial.Text = SzUtil.Lang.PS("开始瓶");
            lbVialCol.Text = SzUtil.Lang.PS("列");
            lbVialRack.Text = SzUtil.Lang.PS("盘");
            lbVialRow.Text = SzUtil.Lang.PS("行");
            lbVolume.Text = SzUtil.Lang.PS("体积") + "[mL]";

            cbDelayOffset.Text = SzUtil.Lang.PS("延迟补偿");
            btnSetLocat.Text = SzUtil.Lang.PS("校正位置");
            btnView.Text = SzUtil.Lang.PS("更新");
            clmEndTime.HeaderText = SzUtil.Lang.PS("结束时间") + "[min]";
            clmNo.HeaderText = SzUtil.Lang.PS("编号"); ;
            clmParam.HeaderText = SzUtil.Lang.PS("参数");
            clmStartTime.HeaderText = SzUtil.Lang.PS("开始时间") + "[min]";
            tsmiAdd.Text = SzUtil.Lang.PS("添加");
            tsmiDelete.Text = SzUtil.Lang.PS("删除");
            tsmiInsert.Text = SzUtil.Lang.PS("插入");
        }

        /// <summary>
        /// Starts or stops collection on the controllers; base.Analy runs first in both cases.
        /// </summary>
        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);
                FCollectUCData_FC ucd = ucData as FCollectUCData_FC;
                if (start)
                {
                    // Builds the vial code as rack number, column letter and two-digit row; for
                    // example, rack 1, column "B", row 5 gives "1B05".
                    string startVial = ucd.StartVialNo + ucd.StartVialCol + ucd.StartVialRow.ToString("00");
                    string endVial = ucd.EndVialNo + ucd.EndVialCol + ucd.EndVialRow.ToString("00");
                    // With an empty sequence nothing is sent. Otherwise each controller whose port
                    // is open receives the same sequence and settings, and closed ones are
                    // skipped.
                    if (ucd.Seqs.Count > 0)
                    {
                        for (int i = 0; i < Ctrls.Count; i++)
                            if (Ctrls[i].Com.IsOpen)
                                (Ctrls[i] as IUCFCollect_FC).StartSeq(
                                    ucd.Seqs, startVial, endVial, ucd.Flow,
                                    ucd.Volume, ucd.DelayVolume, ucd.DelayOffset);
                    }
                }
                else
                {
                    // Stop is sent only to open controllers, and only when a sequence exists,
                    // mirroring the start branch.
                    if (ucd.Seqs.Count > 0)
                    {
                        for (int i = 0; i < Ctrls.Count; i++)
                            if (Ctrls[i].Com.IsOpen)
                                (Ctrls[i] as IUCFCollect_FC).StopSeq();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and posted to the instrument message log instead of being
                // rethrown, so a failing controller does not propagate out of Analy.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(
                    CyroDor.WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        /// Validates the page and copies it into ucData. Every check throws with a localized
        /// message before ucData is touched, so a rejected page leaves the stored data unchanged.
        /// </summary>
        public override void ConvertToData()
        {
            object startNo = cbStartVialRack.SelectedItem;
            object startRow = cbStartVialRow.SelectedItem;
            object startCol = cbStartVialCol.SelectedItem;

            object endNo = cbEndVialRack.SelectedItem;
            object endRow = cbEndVialRow.SelectedItem;
            object endCol = cbEndVialCol.SelectedItem;

            // Any unselected part of the start or end vial (rack, row or column) stops the
            // conversion.
            if (startNo == null || startRow == null || startCol == null)
                throw new Exception(SzUtil.Lang.PS("开始瓶不能为空"));
            if (endNo == null || endRow == null || endCol == null)
                throw new Exception(SzUtil.Lang.PS("结束瓶不能为空"));
            // The rack and row items are boxed ints, which is what makes the (int) casts valid;
            // columns are letter strings.
            bool startLessEnd = CheckStartEndVial(
                (int)startNo, (int)startRow, startCol.ToString(), (int)endNo, (int)endRow, endCol.ToString());
            if (!startLessEnd)
                throw new Exception(SzUtil.Lang.PS("开始瓶不能大于结束瓶"));

            // The decimal is converted through its string form into a float.
            float flow = float.Parse(nudFlow.Value.ToString());
            float volume = float.Parse(nudVolume.Value.ToString());
            // The longest collection time the volume allows at this flow; for example, 10 mL at 2
            // mL/min gives 5 min. If flow is 0 here, float division yields infinity, so the time
            // check below never triggers.
            float timeMax = volume / flow;

            List<FCollectSeqData> seqs = new List<FCollectSeqData>();
            for (int i = 0; i < dgvSeq.Rows.Count; i++)
            {
                FCollectSeqData seq = new FCollectSeqData();
                // Each grid row becomes one segment. Start and end come from the cell values,
                // while the parameter object is taken from the cell's Tag, not its display text.
                seq.StartTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[i].Cells[clmStartTime.Index], typeof(float));
                seq.EndTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[i].Cells[clmEndTime.Index], typeof(float));
                seq.Param = (FCollectSeqParam)dgvSeq.Rows[i].Cells[clmParam.Index].Tag;
                seqs.Add(seq);

                // Mode 0 segments are limited by time against timeMax, and mode 1 segments by
                // volume against the total volume; the reported row number is 1-based, matching
                // the No column.
                if (seq.Param.Mode == 0)
                    if (seq.Param.TimeMin > timeMax)
                        throw new Exception(SzUtil.Lang.PS("第{0}行收集时间必须{1}", i + 1, "≤" + timeMax + " min"));
                if (seq.Param.Mode == 1)
                    if (seq.Param.Volume > volume)
                        throw new Exception(SzUtil.Lang.PS("第{0}行收集体积必须{1}", i + 1, "≤" + volume + " mL"));
            }
            // Checked after the loop, so an empty table fails here rather than in the per-row
            // checks.
            if (seqs.Count == 0)
                throw new Exception(SzUtil.Lang.PS("收集序列不能为空"));

            // All values are written only after every check has passed.
            FCollectUCData_FC data = ucData as FCollectUCData_FC;
            data.StartVialNo = (int)startNo;
            data.StartVialRow = (int)startRow;
            data.StartVialCol = startCol.ToString();
            data.EndVialNo = (int)endNo;
            data.EndVialRow = (int)endRow;
            data.EndVialCol = endCol.ToString();
            data.Flow = flow;
            data.Volume = volume;
            data.DelayVolume = float.Parse(nudDelayVolume.Value.ToString());
            data.DelayOffset = cbDelayOffset.Checked;
            data.Seqs = seqs;
        }

        /// <summary>
        /// Reloads the widgets from ucData. The rack lists come from the first controller's rack
        /// info, so Ctrls must hold at least one entry.
        /// </summary>
        protected override void ConvertToPage()
        {
            FCollectUCData_FC data = ucData as FCollectUCData_FC;
            ReturnID ri = (Ctrls[0] as IUCFCollect_FC).RackInfo;
            cbStartVialRack.Items.Clear();
            cbEndVialRack.Items.Clear();
            // Without rack info, the rack lists stay empty and no other widget is refreshed.
            if (ri == null) return;
            // Only racks the controller reports are offered; the items are the ints 1 and 2,
            // matching the type stored in ucData.
            if (ri.HasRack1)
            {
                cbStartVialRack.Items.Add(1);
                cbEndVialRack.Items.Add(1);
            }
            if (ri.HasRack2)
            {
                cbStartVialRack.Items.Add(2);
                cbEndVialRack.Items.Add(2);
            }
            // Selecting a rack fires cbStartEndVialNo_SelectedIndexChanged, which rebuilds the row
            // and column lists and selects their first entries. The stored row and column are then
            // applied over those defaults, so the rack must be set before them.
            cbStartVialRack.SelectedItem = data.StartVialNo;
            cbStartVialRow.SelectedItem = data.StartVialRow;
            cbStartVialCol.SelectedItem = data.StartVialCol;
            cbEndVialRack.SelectedItem = data.EndVialNo;
            cbEndVialRow.SelectedItem = data.EndVialRow;
            cbEndVialCol.SelectedItem = data.EndVialCol;
            nudFlow.Value = Convert.ToDecimal(data.Flow);
            nudVolume.Value = Convert.ToDecimal(data.Volume);
            nudDelayVolume.Value = Convert.ToDecimal(data.DelayVolume);
            cbDelayOffset.Checked = data.DelayOffset;

            // The grid is rebuilt from scratch. Each Param cell shows the parameter's text in
            // Value and keeps the object itself in Tag, which ConvertToData and the double-click
            // editor read.
            dgvSeq.Rows.Clear();
            for (int i = 0; i < data.Seqs.Count; i++)
            {
                FCollectSeqData seq = data.Seqs[i];
                dgvSeq.Rows.Add();
                dgvSeq.Rows[i].Cells[clmNo.Index].Value = (i + 1);
                dgvSeq.Rows[i].Cells[clmStartTime.Index].Value = seq.StartTime;
                dgvSeq.Rows[i].Cells[clmEndTime.Index].Value = seq.EndTime;
                dgvSeq.Rows[i].Cells[clmParam.Index].Value = seq.Param.ToString();
                dgvSeq.Rows[i].Cells[clmParam.Index].Tag = seq.Param;
            }
        }

        /// <summary>
        /// Rewrites the No column as 1, 2, 3… in grid order; it is called after every add, insert
        /// and delete so numbers stay contiguous.
        /// </summary>
        private void UpdateDgvSeqClmNo()
        {
            for (int i = 0; i < dgvSeq.Rows.Count; i++)
                dgvSeq.Rows[i].Cells[clmNo.Index].Value = (i + 1);
        }

        /// <summary>
        /// Returns true when the start vial comes at or before the end vial, comparing rack first,
        /// then column string, then row. For example, (1,"B",3) against (1,"A",8) is false because
        /// column B follows A, and equal vials give true.
        /// </summary>
        private bool CheckStartEndVial(int startNo, int startRow, string startCol, int endNo, int endRow, string endCol)
        {
            if (startNo < endNo) return true;
            else if (startNo > endNo) return false;
            else if (startCol.CompareTo(endCol) < 0) return true;
            else if (startCol.CompareTo(endCol) > 0) return false;
            else if (startRow < endRow) return true;
            else if (startRow > endRow) return false;
            else return true;
        }

        /// <summary>
        /// Opens the position-correction dialog modally for the first controller, sharing the
        /// form's instrument manager.
        /// </summary>
        private void btnSetLocat_Click(object sender, EventArgs e)
        {
            SetLocationForm slf = new SetLocationForm();
            slf.Ctrl = Ctrls[0];
            slf.InsManage = CtrlsForm.InsManage;
            slf.ShowDialog();
        }

        /// <summary>
        /// EndEdit first commits any cell being edited, which runs CellValidating, so the last
        /// row's end time read below is the committed value.
        /// </summary>
        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            dgvSeq.EndEdit();
            try
            {
                // A new row starts where the last row ends, or at 0 in an empty table, and lasts
                // 30 min; for example, a last end of 45 gives a new row of 45–75.
                float startTime = 0;
                if (dgvSeq.Rows.Count > 0)
                    startTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[dgvSeq.Rows.Count - 1].Cells[clmEndTime.Index], typeof(float));
                float endTime = startTime + 30f;
                FCollectSeqParam seqParam = new FCollectSeqParam();
                // The new row gets a default parameter object in both Value text and Tag, so
                // ConvertToData always finds a Tag on added rows.
                seqParam.Default();
                int no = dgvSeq.Rows.Add();
                UpdateDgvSeqClmNo();
                dgvSeq.Rows[no].Cells[clmStartTime.Index].Value = startTime;
                dgvSeq.Rows[no].Cells[clmEndTime.Index].Value = endTime;
                dgvSeq.Rows[no].Cells[clmParam.Index].Value = seqParam.ToString();
                dgvSeq.Rows[no].Cells[clmParam.Index].Tag = seqParam;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            dgvSeq.EndEdit();
            try
            {
                // Selected rows are removed from the last selected index down, then the remaining
                // rows are renumbered.
                for (int i = dgvSeq.SelectedRows.Count - 1; i >= 0; i--)
                    dgvSeq.Rows.Remove(dgvSeq.SelectedRows[i]);
                UpdateDgvSeqClmNo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Inserts a row before the selected row that exactly fills the gap between the previous
        /// row's end and the selected row's start.
        /// </summary>
        private void tsmiInsert_Click(object sender, EventArgs e)
        {
            dgvSeq.EndEdit();
            try
            {
                // Nothing happens when no row is selected or the first row is selected, since
                // there is no previous end time to start from.
                if (dgvSeq.SelectedRows.Count == 0) return;
                int rowIndex = dgvSeq.SelectedRows[0].Index;
                if (rowIndex == 0) return;
                // For example, a previous end of 30 and a selected start of 40 give an inserted
                // row of 30–40. Only the first entry of SelectedRows is used.
                float startTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[rowIndex - 1].Cells[clmEndTime.Index], typeof(float));
                float endTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[rowIndex].Cells[clmStartTime.Index], typeof(float));
                FCollectSeqParam seqParam = new FCollectSeqParam();
                seqParam.Default();
                dgvSeq.Rows.Insert(rowIndex, 1);
                UpdateDgvSeqClmNo();
                dgvSeq.Rows[rowIndex].Cells[clmStartTime.Index].Value = startTime;
                dgvSeq.Rows[rowIndex].Cells[clmEndTime.Index].Value = endTime;
                dgvSeq.Rows[rowIndex].Cells[clmParam.Index].Value = seqParam.ToString();
                dgvSeq.Rows[rowIndex].Cells[clmParam.Index].Tag = seqParam;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps times non-negative and ordered: each start is at or after the previous row's end
        /// and at or before its own end, and each end is at or before the next row's start and at
        /// or after its own start.
        /// </summary>
        private void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                string values = e.FormattedValue.ToString();
                float value = 0;
                if (e.ColumnIndex == clmStartTime.Index || e.ColumnIndex == clmEndTime.Index)
                {
                    // Text that cannot be parsed as a float also lands in the catch block. Cells
                    // in other columns keep value 0 and get no checks.
                    value = float.Parse(values);
                    if (value < 0) throw new Exception(SzUtil.Lang.PS("时间不能小于0"));
                }
                if (e.ColumnIndex == clmStartTime.Index)
                {
                    if (e.RowIndex > 0)
                    {
                        float endTimePre = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex - 1].Cells[clmEndTime.Index], typeof(float));
                        if (value < endTimePre) throw new Exception(SzUtil.Lang.PS("开始时间不能小于上一行结束时间"));
                    }
                    float endTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex].Cells[clmEndTime.Index], typeof(float));
                    if (value > endTime) throw new Exception(SzUtil.Lang.PS("开始时间不能大于同一行结束时间"));
                }
                if (e.ColumnIndex == clmEndTime.Index)
                {
                    if (dgvSeq.Rows.Count > (e.RowIndex + 1))
                    {
                        float startTimeNext = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex + 1].Cells[clmStartTime.Index], typeof(float));
                        if (value > startTimeNext) throw new Exception(SzUtil.Lang.PS("结束时间不能大于下一行开始时间"));
                    }
                    float startTime = (float)SzUtil.Util.ConvertCellValue(dgvSeq.Rows[e.RowIndex].Cells[clmStartTime.Index], typeof(float));
                    if (value < startTime) throw new Exception(SzUtil.Lang.PS("结束时间不能小于同一行开始时间"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Cancelling keeps the focus in the cell, and CancelEdit reverts it to its last
                // committed value.
                e.Cancel = true; ;
                dgvSeq.CancelEdit();
            }
        }

        /// <summary>
        /// Double-clicking a Param cell edits that row's parameter in a dialog that is given the
        /// instrument's channels.
        /// </summary>
        private void dgvSeq_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == clmParam.Index)
                {
                    FCollectSeqParam p = (FCollectSeqParam)dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                    // A row without a Tag is edited starting from a default parameter.
                    if (p == null)
                    {
                        p = new FCollectSeqParam();
                        p.Default();
                    }
                    FCollectParamDlg fcpd = new FCollectParamDlg(p, ctrlsForm.InsManage.Channels);
                    // Value and Tag are replaced only when the dialog returns OK; any other result
                    // leaves the row unchanged.
                    if (fcpd.ShowDialog() == DialogResult.OK)
                    {
                        p = fcpd.NewParam;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = p.ToString();
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = p;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Shared handler for both rack combos. It refills the matching row and column lists for
        /// the chosen rack and selects their first entries.
        /// </summary>
        private void cbStartEndVialNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            int no = (int)cb.SelectedItem;
            ReturnID ri = (Ctrls[0] as IUCFCollect_FC).RackInfo;
            if (cb == cbStartVialRack)
            {
                cbStartVialRow.Items.Clear();
                cbStartVialCol.Items.Clear();
                if (no == 1)
                {
                    // Rack 1 uses Row1 and Col1 from the rack info, and rack 2 uses Row2 and Col2.
                    // Rows are the numbers 1 to Row; columns are letters counted from 'A', so a
                    // Col of 3 gives A, B, C.
                    for (int i = 0; i < ri.Row1; i++) cbStartVialRow.Items.Add(i + 1);
                    for (int i = 0; i < ri.Col1; i++) cbStartVialCol.Items.Add(Encoding.ASCII.GetString(new byte[] { (byte)('A' + i) }));
                }
                else if (no == 2)
                {
                    for (int i = 0; i < ri.Row2; i++) cbStartVialRow.Items.Add(i + 1);
                    for (int i = 0; i < ri.Col2; i++) cbStartVialCol.Items.Add(Encoding.ASCII.GetString(new byte[] { (byte)('A' + i) }));
                }
                cbStartVialRow.SelectedIndex = 0;
                cbStartVialCol.SelectedIndex = 0;
            }
            else if (cb == cbEndVialRack)
            {
                cbEndVialRow.Items.Clear();
                cbEndVialCol.Items.Clear();
                if (no == 1)
                {
                    for (int i = 0; i < ri.Row1; i++) cbEndVialRow.Items.Add(i + 1);
                    for (int i = 0; i < ri.Col1; i++) cbEndVialCol.Items.Add(Encoding.ASCII.GetString(new byte[] { (byte)('A' + i) }));
                }
                else if (no == 2)
                {
                    for (int i = 0; i < ri.Row2; i++) cbEndVialRow.Items.Add(i + 1);
                    for (int i = 0; i < ri.Col2; i++) cbEndVialCol.Items.Add(Encoding.ASCII.GetString(new byte[] { (byte)('A' + i) }));
                }
                cbEndVialRow.SelectedIndex = 0;
                cbEndVialCol.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reloads the page from ucData, discarding any widget edits that were not converted.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ConvertToPage();
        }

        /// <summary>
        /// Each numeric validator hands its value to the first controller's check. Any exception
        /// cancels the focus change and shows the message, so an out-of-range volume cannot be left
        /// behind.
        /// </summary>
        private void nudVolume_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                float vl = float.Parse(nudVolume.Value.ToString());
                (Ctrls[0] as IUCFCollect_FC).ValidateVolume(vl);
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
        /// Same pattern as the volume check, applied to flow.
        /// </summary>
        private void nudFlow_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                float vl = float.Parse(nudFlow.Value.ToString());
                (Ctrls[0] as IUCFCollect_FC).ValidateFlow(vl);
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
        /// Same pattern as the volume check, applied to delay volume.
        /// </summary>
        private void nudDelayVolume_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                float vl = float.Parse(nudDelayVolume.Value.ToString());
                (Ctrls[0] as IUCFCollect_FC).ValidateDelayVolume(vl);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

    }
}
