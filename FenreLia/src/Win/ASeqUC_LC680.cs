/*
 * A sequence-editing grid for a device with left and right sample trays. It extends the base
 * sequence control with a per-row parameters button column and a tray-position combo column, and
 * hides the vial number column. Each TimerUpdate call reads tray types and ring spec from the
 * first controller. When the tray types change it rebuilds the position list and re-syncs every
 * row's combo cell. When the ring spec changes it recomputes which rows have a locked injection
 * volume. ConvertToRow and ConvertToSeq move the position between the grid cell and the
 * SeqData_LC680 stored in row.Tag.
 */
using log4net;
using FenreLia.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using CyroDor;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public class ASeqUC_LC680 : SeqManyUC
    {
        //左右盘都要支持的进样盘转清单 tray type change，来重置clmVialNo下拉框
        Nullable<int> lTrayType;
        /// <summary>
        /// Both tray types start as null, so the constructor builds an empty position list. The
        /// first TimerUpdate that sees a value different from null then triggers the rebuild.
        /// </summary>
        Nullable<int> rTrayType;
        /// <summary>
        /// Left-tray labels followed by right-tray labels. Its index order drives the
        /// auto-increment in tsbtnCopyNew_Click, and membership in it decides whether a row's
        /// stored position can be shown.
        /// </summary>
        List<string> positions;
        //左右盘都要支持的针规 ring spec change，来重置每行InjVolume.ReadOnly
        Nullable<int> ringSpec;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the row's parameter set name; clicking it opens SeqParamsDlg in dgvSeq_CellClick.
        /// </summary>
        DataGridViewButtonColumn clmSeqParams = new DataGridViewButtonColumn();
        DataGridViewComboBoxColumn clmSeqPosi = new DataGridViewComboBoxColumn();

        public ASeqUC_LC680(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // Replaces the base data object so that NewSeqData yields SeqData_LC680 instances,
            // which the `as SeqData_LC680` casts in this class rely on.
            ucData = new SeqUCData_LC680(ctrlService, id);

            //设备独占的序列项
            clmSeqParams.HeaderText = Lang.PS("序列参数");
            // Inserting at the weight column's index places the parameters column just before it
            // and shifts the weight column right.
            dgvSeq.Columns.Insert(clmWeight.Index, clmSeqParams);

            clmSeqPosi.HeaderText = Lang.PS("位置");
            // The position column takes the slot before the vial number column, which is hidden
            // below.
            dgvSeq.Columns.Insert(clmVialNo.Index, clmSeqPosi);

            //与基类通用的修改
            positions = ConvertTrayTypeToStr(true, lTrayType);
            // With both types still null here, positions is empty and the combo starts with no
            // items.
            positions.AddRange(ConvertTrayTypeToStr(false, rTrayType));
            // Plain text items: Mono's combo cell selects the cell's own value only among plain items.
            clmSeqPosi.Items.AddRange(positions.ToArray());

            clmVialNo.Visible = false;
            tsbtnStopInj.Visible = false;
        }

        //更新进样盘类型，针规等
        public override void TimerUpdate()
        {
            base.TimerUpdate();

            // The first controller is the source of tray types and ring spec for the whole grid.
            IUCASeq_LC680 ctrl = Ctrls[0] as IUCASeq_LC680;
            // Nullable comparison: a change from null to a value, or the reverse, also counts as a
            // change.
            if (lTrayType != ctrl.LTrayType || rTrayType != ctrl.RTrayType)
            {
                log.Debug("fresh trayType");
                lTrayType = ctrl.LTrayType;
                rTrayType = ctrl.RTrayType;

                positions = ConvertTrayTypeToStr(true, lTrayType);
                positions.AddRange(ConvertTrayTypeToStr(false, rTrayType));
                string[] newPos = positions.ToArray();
                // An empty list means neither tray has a value or a known type code, so the else
                // branch blanks every row instead.
                if (newPos.Length != 0)
                {
                    clmSeqPosi.Items.Clear();
                    clmSeqPosi.Items.AddRange(newPos);
                    //修改 下拉框位置中的值，重新连接数据到列表控制中
                    for (int i = 0; i < dgvSeq.Rows.Count; i++)
                    {
                        // The row's SeqData_LC680 still holds its last stored position, which is
                        // re-checked against the new list below.
                        SeqData_LC680 seq = dgvSeq.Rows[i].Tag as SeqData_LC680;
                        // Each existing row's cell gets the list too: Mono's column passes its items
                        // only to rows added later.
                        DataGridViewComboBoxCell cell = dgvSeq.Rows[i].Cells[clmSeqPosi.Index] as DataGridViewComboBoxCell;
                        cell.Items.Clear();
                        cell.Items.AddRange(newPos);
                        // A row whose stored position no longer exists on the new trays is blanked
                        // rather than kept. The combo cell would reject a value that is not in its
                        // items.
                        dgvSeq.Rows[i].Cells[clmSeqPosi.Index].Value = positions.Contains(seq.Pos) ? seq.Pos : null;
                    }
                }
                else
                {
                    // Values are cleared before the items are removed. This way no cell still
                    // holds an item that no longer exists in the list.
                    for (int i = 0; i < dgvSeq.Rows.Count; i++)
                    {
                        dgvSeq.Rows[i].Cells[clmSeqPosi.Index].Value = null;
                        (dgvSeq.Rows[i].Cells[clmSeqPosi.Index] as DataGridViewComboBoxCell).Items.Clear();
                    }
                    clmSeqPosi.Items.Clear();
                }
            }
            // Runs once per change of ring spec, including to or from null, so the injection
            // volume lock follows the device.
            if (ringSpec != ctrl.RingSpec)
            {
                for (int i = 0; i < dgvSeq.Rows.Count; i++)
                {
                    //修改 注入量的 itemReadOnly
                    ConvertToCellInjVolume(dgvSeq.Rows[i]);
                }
                // Stored only after all rows are updated, so the next tick sees no change.
                ringSpec = ctrl.RingSpec;
            }
        }


        /// <summary>
        /// Fills the shared cells through the base, then the parameter name and position. A stored
        /// position that is missing from the current list is shown blank; for example, "R-A1" while
        /// the right tray type is null. The seq's own Pos is left unchanged here.
        /// </summary>
        protected override void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            base.ConvertToRow(row, seq);

            //基类不知道要匹配下拉框中的任一值，还是修正
            row.Cells[clmSeqParams.Index].Value = (seq as SeqData_LC680).ParamsName;
            if (positions.Contains((seq as SeqData_LC680).Pos))
            {
                row.Cells[clmSeqPosi.Index].Value = (seq as SeqData_LC680).Pos;
            }
            else
            {
                row.Cells[clmSeqPosi.Index].Value = null;
            }
        }

        /// <summary>
        /// Writes the cell back into Pos. A blank cell stores an empty string, because null + "" is
        /// "".
        /// </summary>
        protected override void ConvertToSeq(DataGridViewRow row)
        {
            base.ConvertToSeq(row);

            (row.Tag as SeqData_LC680).Pos = row.Cells[clmSeqPosi.Index].Value + "";
        }

        /// <summary>
        /// Copies the single selected row into a new sequence, resets its status and injection
        /// count to 0, and appends it to both the grid and SeqList.
        /// </summary>
        protected override void tsbtnCopyNew_Click(object sender, EventArgs e)
        {
            try
            {
                SeqData seq_t = null;
                if (dgvSeq.SelectedRows.Count != 1)
                {
                    throw new Exception("必须选择一行");
                }
                    
                if (dgvSeq.SelectedRows.Count == 1 && dgvSeq.SelectedRows[0].Tag is SeqData)
                {
                    seq_t = dgvSeq.SelectedRows[0].Tag as SeqData;
                }

                SeqData_LC680 seq = (ucData as SeqUCData).NewSeqData(seq_t) as SeqData_LC680;
                seq.Status = 0;
                seq.InjCurrNum = 0;

                //设定自动递增的位置 clmSeqPosi
                int newRowIdx = dgvSeq.Rows.Add();
                // Gives the new row the position after the previous last row's. For example, with
                // left type 1 (24 labels), "L-F4" is index 23, so the new row gets index 24, the
                // first right label, if the right tray has one. A previous position not in the
                // list gives IndexOf -1, so index 0. At the end of the list the copied position is
                // kept.
                if (newRowIdx >= 1)
                {
                    SeqData_LC680 lastSeq = dgvSeq.Rows[newRowIdx - 1].Tag as SeqData_LC680;
                    int next = positions.IndexOf(lastSeq.Pos) + 1;
                    if (lastSeq != null && next < positions.Count)
                    {
                        seq.Pos = positions[next];
                    }

                }

                // ConvertToRow shows the auto-incremented position only if it is still in the
                // list.
                ConvertToRow(dgvSeq.Rows[newRowIdx], seq);
                (ucData as SeqUCData).SeqList.Add(seq);
                dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                // Errors are logged, passed to the instrument message log when InsManage exists,
                // and shown to the user.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                {
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                }
                MessageBox.Show(ex.Message);
            }

        }
        
        //单元格校验 和默认行为不一致的
        protected override void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Each branch checks the edited cell's formatted value and, for most columns,
                // stores it on the row's sequence at once.
                SeqData_LC680 seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData_LC680;
                object newValue = e.FormattedValue;
                if (e.ColumnIndex == clmCheck.Index)
                {
                    seq.Use = (bool)newValue;
                }
                else if (e.ColumnIndex == clmSeqPosi.Index)
                {
                    string pos = newValue.ToString();
                    if (pos == null || pos.Equals(""))
                    {
                        throw new Exception(Lang.PS("位置不能为空"));
                    }
                    seq.Pos = pos;
                }
                else if (e.ColumnIndex == clmAnalyTime.Index)
                {
                    // This branch only checks the range 0 to 999.9; it does not store the value on
                    // seq.
                    float analyTime = float.Parse(newValue + "");
                    if (analyTime < 0f || analyTime > 999.9)
                    {
                        throw new Exception(Lang.PS("分析时间必须{0}", "0.1-999.9 min"));
                    }
                }
                else if (e.ColumnIndex == clmInjNum.Index)
                {
                    // Repeat count must be 1 to 9, and is stored on seq only after it passes.
                    int injNum = int.Parse(newValue + "");
                    if (injNum <= 0 || injNum > 9)
                    {
                        throw new Exception(Lang.PS("重复次数必须{0}", "1-9"));
                    }
                    seq.InjNum = injNum;
                }
                else if (e.ColumnIndex == clmInjVolume.Index)
                {
                    float injVolume = float.Parse(newValue + "");
                    int temp = 0;
                    // At most one decimal place: the value times 10 must print as a whole number.
                    // For example, 2.5 gives 25 and passes, while 2.55 gives a fraction and is
                    // rejected.
                    if (!int.TryParse((injVolume * 10).ToString(), out temp))
                    {
                        throw new Exception(Lang.PS("进样体积最多含1位小数点"));
                    }
                    if (injVolume < 1f || injVolume > 1000f)
                    {
                        throw new Exception(Lang.PS("进样体积必须{0}", "1-1000 ul"));
                    }
                    seq.InjVolume = injVolume;
                }

                // Base validation runs after the LC680-specific checks. If it throws, the same
                // catch cancels the edit.
                base.dgvSeq_CellValidating(sender, e);

                //清除 提示信息
                dgvSeq.Rows[e.RowIndex].ErrorText = "";
                dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                // Resets the first cell's colours and tooltip, which mark whether the row has been
                // committed.
                dgvSeq.Rows[e.RowIndex].Cells[0].Style.SelectionBackColor = dgvSeq.Rows[e.RowIndex].Cells[0].Style.BackColor = System.Drawing.Color.Empty;
                dgvSeq.Rows[e.RowIndex].Cells[0].ToolTipText = Lang.PS("已提交");

            }
            catch (Exception ex)
            {
                // Cancelling keeps the cell in edit mode, so the invalid value cannot be
                // committed.
                e.Cancel = true;

                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        //cell点击校验 增加了 设备独占的序列项的响应
        protected override void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on the header row have a negative index and are ignored.
                if (e.RowIndex < 0) { return; }
                var row = dgvSeq.Rows[e.RowIndex];
                SeqData seq = row.Tag as SeqData;
                // A row with a nonzero status is locked and gets no further click handling,
                // including the parameters dialog.
                if (seq.Status != 0)
                {//INJECTING  INJECTED
                    row.ReadOnly = true;
                    return;
                }
                else if (row.ReadOnly)
                {
                    // Rows back at status 0 are unlocked again.
                    row.ReadOnly = false;
                }

                base.dgvSeq_CellClick(sender, e);

                if (e.ColumnIndex == clmSeqParams.Index)
                {//clmSeqParams
                    // The dialog is seeded from the row's sequence, and values are copied back
                    // only when it closes with OK.
                    SeqParamsDlg dlg = new SeqParamsDlg();
                    dlg.paramsBean = ConvertSeqDataToParamsBean(seq as SeqData_LC680);
                    dlg.ConvertToPage();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ConvertParamsBeanToSeqData(seq as SeqData_LC680, dlg.paramsBean);
                        dgvSeq.Rows[e.RowIndex].Cells[clmSeqParams.Index].Value = (seq as SeqData_LC680).ParamsName;
                        //更新 注入量只读 和 可升
                        ConvertToCellInjVolume(dgvSeq.Rows[e.RowIndex]);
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
        /// Copies the seven parameter fields into a bean for the dialog; ConvertParamsBeanToSeqData
        /// is the exact reverse.
        /// </summary>
        private SeqParamsBean ConvertSeqDataToParamsBean(SeqData_LC680 seqData)
        {
            SeqParamsBean param = new SeqParamsBean();
            param.ParamName = seqData.ParamsName;
            param.InjMode = seqData.InjMode;
            param.PrePumpSec = seqData.PrePumpSec;
            param.PreWashVolume = seqData.PreWashVolume;
            param.AftPumpSec = seqData.AftPumpSec;
            param.AftWashVolume = seqData.AftWashVolume;
            param.SmpWashVolume = seqData.SmpWashVolume;
            return param;
        }

        private SeqData_LC680 ConvertParamsBeanToSeqData(SeqData_LC680 seq, SeqParamsBean param)
        {
            seq.ParamsName = param.ParamName;
            seq.InjMode = param.InjMode;
            seq.PrePumpSec = param.PrePumpSec;
            seq.PreWashVolume = param.PreWashVolume;
            seq.AftPumpSec = param.AftPumpSec;
            seq.AftWashVolume = param.AftWashVolume;
            seq.SmpWashVolume = param.SmpWashVolume;
            return seq;
        }


        /// <summary>
        /// Builds tray labels as side prefix, row letter and column number, row by row. For
        /// example, left type 2 gives 5 × 3 = 15 labels: L-A1, L-A2, L-A3, L-B1 … L-E3. Type 4
        /// gives 96 labels, ending at L-L8. A null or unknown type code gives an empty list.
        /// </summary>
        private List<string> ConvertTrayTypeToStr(bool isLeft, Nullable<int> type)
        {
            List<string> ret = new List<string>();

            if (!type.HasValue) { return ret; }
            int rowCount = 0, colCount = 0;
            string head = isLeft ? "L-" : "R-";

            switch (type)
            {
                case 1:
                    rowCount = 6; colCount = 4;
                    break;
                case 2:
                    rowCount = 5; colCount = 3;
                    break;
                case 3:
                    rowCount = 9; colCount = 6;
                    break;
                case 4:
                    rowCount = 12; colCount = 8;
                    break;
                default:
                    break;
            }

            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    ret.Add(head + ((char)('A' + i)) + (j + 1));
                }
            }

            return ret;
        }

        /// <summary>
        /// When the row's injection mode is 2 and the ring spec is known, the volume is forced to
        /// the ring spec value and the cell is locked. Otherwise the cell is unlocked and keeps its
        /// current value.
        /// </summary>
        private void ConvertToCellInjVolume(DataGridViewRow row)
        {
            IUCASeq_LC680 ctrl = Ctrls[0] as IUCASeq_LC680;
            var seq = row.Tag as SeqData_LC680;

            if (seq.InjMode == 2 && ctrl.RingSpec.HasValue)
            {
                seq.InjVolume = (float)ctrl.RingSpec.Value;
                row.Cells[clmInjVolume.Index].Value = seq.InjVolume;
                row.Cells[clmInjVolume.Index].ReadOnly = true;
            }
            else
            {
                row.Cells[clmInjVolume.Index].ReadOnly = false;
            }

        }

        protected override void Dispose(bool disposing)
        {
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);//输出类名

    }

}
