/*
 * Edits and runs a timed valve program: dgvSet holds one row per valve with a use flag and a valve
 * id, and dgvProg holds one row per step with a time followed by one combo column per valve.
 * ConvertToPage builds the combo columns once from ValveUCData and fills both grids; ConvertToData
 * reads them back. The two row converters map between the display strings in OpeStrs and the
 * operation ids in Opes, so those lists must stay index-aligned. Validation keeps step times at
 * one decimal, with the first step at 0 and each later one strictly above the one before. Analy
 * splits the valves into blocks of 18 per controller in Ctrls and starts or stops a program on
 * each through IUCValve, while the Operate action sends one row's operations at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using SzIDataService.Service;
using SzIDataService.Data.CtrlDatas;
using SelbeRo.UserCtrls;
using CyroDor;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public partial class ValveUC : MyBaseUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One combo column per entry of ValveSets, in the same order; position i here matches
        /// ValveSets[i], dgvSet row i and ValveOpes[i] of every program step. Visible marks a used
        /// valve and Tag holds its valve id.
        /// </summary>
        private List<DataGridViewComboBoxColumn> clmOpes = new List<DataGridViewComboBoxColumn>();

        /// <summary>
        /// Number of valves handled by each controller in Ctrls: controller i owns ValveSets[i*18]
        /// to ValveSets[i*18+17].
        /// </summary>
        private int ValveNumCtrl = 18;

        public ValveUC()
        {
            // Builds only the layout; no ValveUCData is created here.
            InitializeComponent();
        }

        public ValveUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // Layout first, so the designer controls exist before their captions are replaced with
            // localized text below.
            InitializeComponent();

            ucName = Lang.PS("阀");
            ucData = new ValveUCData(ctrlService, id);

            clmSetCheck.HeaderText = Lang.PS("选择");
            clmSetName.HeaderText = Lang.PS("名称");
            clmSetId.HeaderText = Lang.PS("阀号");
            btnSet.Text = Lang.PS("设置");

            clmProgTime.HeaderText = Lang.PS("时间");

            addToolStripMenuItem.Text = btnAdd.Text = Lang.PS("添加");
            insertToolStripMenuItem.Text = btnInsert.Text = Lang.PS("插入");
            deleteToolStripMenuItem.Text = btnDelete.Text = Lang.PS("删除");
            // The Operate menu item and button share the localized caption used by btnSet.
            operateToolStripMenuItem.Text = btnOpe.Text = Lang.PS("设置");
        }

        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);

                // Both branches index ValveSets up to Ctrls.Count*18-1, so a shorter list throws,
                // and the catch below logs it and posts it to the message log.
                ValveUCData data = ucData as ValveUCData;

                if (!start)
                {
                    // Stopping: a controller is stopped only if its block has a used valve and at
                    // least one program step exists.
                    for (int i = 0; i < Ctrls.Count; i++)
                    {
                        bool useValve = false;
                        for (int j = i * ValveNumCtrl; j < (i + 1) * ValveNumCtrl; j++)
                        {
                            if (data.ValveSets[j].Use)
                            {
                                useValve = true;
                                break;
                            }
                        }

                        //控制该控制卡不需启动
                        if (!useValve || data.ValveProgs.Count <= 0) continue;

                        //开始停止开关阀程序
                        (Ctrls[i] as IUCValve).StopProg();
                    }
                }
                else
                {
                    // Starting: a controller gets a program only when its block has a used valve
                    // and there are at least two steps.
                    for (int i = 0; i < Ctrls.Count; i++)
                    {
                        //根据控制卡通道算出对应该通道阀号，并检验是否设置
                        List<ValveSetData> sets = new List<ValveSetData>();
                        for (int j = i * ValveNumCtrl; j < (i + 1) * ValveNumCtrl; j++)
                        {
                            if (data.ValveSets[j].Use)
                            {
                                sets.Add(data.ValveSets[j]);
                            }
                        }

                        //控制该控制卡不需启动
                        if (sets.Count <= 0 || data.ValveProgs.Count <= 1) continue;

                        //换算通道
                        int[] ids = new int[sets.Count];
                        for (int j = 0; j < sets.Count; j++)
                            ids[j] = (sets[j].Id - 1) % ValveNumCtrl + 1;

                        // One entry per step: the step time with the operations of this
                        // controller's used valves, in the same order as ids.
                        List<KeyValuePair<float, int[]>> progs =
                            new List<KeyValuePair<float, int[]>>();

                        //换算阀程序
                        for (int j = 0; j < data.ValveProgs.Count; j++)
                        {
                            int[] opes = new int[sets.Count];
                            for (int k = 0; k < sets.Count; k++)
                            {
                                //根据原单元控制器中序号顺序从对应控制卡通道控制卡中取出操作
                                opes[k] = data.ValveProgs[j].ValveOpes[sets[k].Id - 1];
                            }

                            progs.Add(new KeyValuePair<float, int[]>(data.ValveProgs[j].Time, opes));
                        }

                        //开始停止开关阀程序
                        (Ctrls[i] as IUCValve).StartProg(ids, progs);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                // Errors go to the shared message log as well as the file log, tagged with this
                // control's name.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        protected override void ConvertToPage()
        {
            ValveUCData data = ucData as ValveUCData;
            // Leaves both grids untouched when ucData is not a ValveUCData.
            if (data == null) return;

            //如果控件没创建相应列
            if (clmOpes.Count == 0)
            {
                // Columns are only built on the first call; later calls reuse them by index, so
                // ValveSets is expected to keep the same count.
                for (int i = 0; i < data.ValveSets.Count; i++)
                {
                    ValveSetData valve = data.ValveSets[i];
                    DataGridViewComboBoxColumn combColm = new DataGridViewComboBoxColumn();
                    foreach (string s in data.OpeStrs)
                        combColm.Items.Add(s);

                    combColm.HeaderText = Lang.PS("阀") + (i + 1);
                    combColm.Width = 50;
                    // Hidden until the loop below makes it visible from the valve's Use flag.
                    combColm.Visible = false;
                    clmOpes.Add(combColm);
                    dgvProg.Columns.Add(combColm);
                }
            }

            // dgvSet rows are rebuilt in ValveSets order, so row i, clmOpes[i] and ValveSets[i]
            // stay aligned.
            dgvSet.Rows.Clear();
            for (int i = 0; i < data.ValveSets.Count; i++)
            {
                ValveSetData valve = data.ValveSets[i];

                clmOpes[i].Visible = valve.Use;
                clmOpes[i].Tag = valve.Id;

                dgvSet.Rows.Add();
                dgvSet.Rows[i].Cells[clmSetName.Index].Value = Lang.PS("阀") + (i + 1);
                dgvSet.Rows[i].Cells[clmSetCheck.Index].Value = valve.Use;
                dgvSet.Rows[i].Cells[clmSetId.Index].Value = valve.Id;
            }

            // Steps are filled last because their cells need the combo columns created above.
            ConvertToPageProg();
        }

        public override void ConvertToData()
        {
            ValveUCData data = ucData as ValveUCData;

            // Both lists are replaced outright, so settings are taken only from the grids.
            data.ValveSets = new List<ValveSetData>();
            for (int i = 0; i < dgvSet.Rows.Count; i++)
            {
                if (dgvSet.Rows[i].IsNewRow) continue;

                ValveSetData valve = ConvertToValveSetData(dgvSet.Rows[i]);
                data.ValveSets.Add(valve);
            }

            data.ValveProgs = new List<ValveProgData>();

            //如果控件没创建相应列 跳过
            if (clmOpes.Count > 0)
            {
                for (int i = 0; i < dgvProg.Rows.Count; i++)
                {
                    if (dgvProg.Rows[i].IsNewRow) continue;

                    ValveProgData valveOpe = ConvertToValveOpeData(dgvProg.Rows[i]);
                    data.ValveProgs.Add(valveOpe);
                }
            }
        }

        private ValveProgData ConvertToValveOpeData(DataGridViewRow row)
        {
            ValveUCData data = ucData as ValveUCData;

            ValveProgData valveOpe = new ValveProgData();
            // A null or unparseable time is not caught here; any exception goes to the caller.
            valveOpe.Time = (float)SzUtil.Util.ConvertCellValue(row.Cells[this.clmProgTime.Index], typeof(float));

            List<int> valveOpes = new List<int>();
            for (int i = 0; i < clmOpes.Count; i++)
            {
                // Hidden valves are stored as -1, keeping one entry per column so the list lines
                // up with clmOpes.
                int opeId = -1;
                if (clmOpes[i].Visible)
                {
                    // Throws with 1-based row and valve numbers, e.g. an empty cell for valve 3 in
                    // the second row reports row 2, valve 3.
                    if (row.Cells[clmOpes[i].Index].Value == null) throw new Exception(Lang.PS("第{0}行阀{1}操作不能为空", row.Index + 1, i + 1));
                    string opeString = (string)SzUtil.Util.ConvertCellValue(row.Cells[clmOpes[i].Index], typeof(string));
                    // Display string to id: its position in OpeStrs picks the id at the same
                    // position in Opes.
                    opeId = data.Opes[data.OpeStrs.IndexOf(opeString)];
                }

                valveOpes.Add(opeId);
            }

            valveOpe.ValveOpes = valveOpes;

            return valveOpe;
        }

        public override void TabChanged(int selectedId)
        {
        }

        private void ConvertToPageProg()
        {
            ValveUCData data = ucData as ValveUCData;

            //清空原来的页面
            dgvProg.Rows.Clear();
            //插入时间以及开关阀操作
            for (int i = 0; i < data.ValveProgs.Count; i++)
            {
                int rowId = dgvProg.Rows.Add();
                dgvProg.Rows[rowId].Cells[clmProgTime.Index].Value = data.ValveProgs[i].Time;

                for (int j = 0; j < clmOpes.Count; j++)
                {
                    int opeId = -1;
                    // Steps with fewer stored operations than columns leave the extra cells empty,
                    // as do negative ids.
                    if (data.ValveProgs[i].ValveOpes.Count > j)
                        opeId = data.ValveProgs[i].ValveOpes[j];
                    //从配置中获取 索引 跟序号跟下标转换
                    dgvProg.Rows[rowId].Cells[clmOpes[j].Index].Value = opeId < 0 ? null :
                        data.OpeStrs[data.Opes.IndexOf(opeId)];
                }
            }
        }

        private ValveSetData ConvertToValveSetData(DataGridViewRow row)
        {
            ValveSetData valve = new ValveSetData();
            // Reads the check box and the id cell; a null cell fails the cast and throws.
            valve.Use = (bool)SzUtil.Util.ConvertCellValue(row.Cells[clmSetCheck.Index], typeof(bool));
            valve.Id = (int)SzUtil.Util.ConvertCellValue(row.Cells[clmSetId.Index], typeof(int));

            return valve;
        }

        private void ValidTime(int rowId, float time)
        {
            // Row 0 must be exactly 0; every later row must be positive.
            if (rowId == 0 && time != 0)
                throw new Exception(Lang.PS("第一行时间必须为0"));

            if (rowId != 0 && time <= 0)
                throw new Exception(Lang.PS("时间必须大于{0} min", 0));

            float? preTime = rowId > 0 ?
                    (float?)SzUtil.Util.ConvertCellValue(dgvProg.Rows[rowId - 1].Cells[clmProgTime.Index], typeof(float)) : null;
            // The next row is compared only when rowId + 1 < Rows.Count - 1; with 3 rows, row 0 is
            // checked against row 1, but row 1 is not checked against row 2.
            float? nextTime = rowId + 1 < dgvProg.Rows.Count - 1 ?
                    (float?)SzUtil.Util.ConvertCellValue(dgvProg.Rows[rowId + 1].Cells[clmProgTime.Index], typeof(float)) : null;

            // Neighbour checks are strict, so two rows may never share a time.
            if (nextTime != null && time >= nextTime.Value)
                throw new Exception(Lang.PS("时间必须小于{0} min", nextTime));

            if (preTime != null && time <= preTime.Value)
                throw new Exception(Lang.PS("时间必须为大于{0} min", preTime));
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the check boxes to the columns directly without touching ucData; row i
                // drives clmOpes[i], so ConvertToPage must have built the columns.
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    ValveSetData valve = ConvertToValveSetData(dgvSet.Rows[i]);
                    clmOpes[i].Visible = valve.Use;
                    clmOpes[i].Tag = valve.Id;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        private void dgvProg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvProg.Rows[e.RowIndex].IsNewRow ||
                    dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) return;

                if (e.ColumnIndex == clmProgTime.Index)
                {
                    // Rounds to one decimal through an N1 string before validating, e.g. 2.36 is
                    // checked as 2.4, the same value CellValidated will store.
                    float time = float.Parse(float.Parse(Convert.ToString(e.FormattedValue)).ToString("N1"));
                    ValidTime(e.RowIndex, time);
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the focus in the cell until a valid time is entered.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(Lang.PS("第{0}行{1}列出错:{2}",
                    e.RowIndex + 1, e.ColumnIndex + 1, ex.Message));
            }
        }

        private void dgvProg_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvProg.Rows[e.RowIndex].IsNewRow ||
                dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) return;

            if (e.ColumnIndex == clmProgTime.Index)
            {
                // Stores the rounded number back so the cell value matches its N1 display, e.g.
                // 2.36 becomes 2.4.
                float time = float.Parse(Convert.ToString(dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                time = float.Parse(time.ToString("N1"));
                dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = time;
            }
        }

        private void dgvProg_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (dgvProg.Rows[e.RowIndex].IsNewRow) return;

                if (dgvProg.Rows[e.RowIndex].Cells[clmProgTime.Index].Value == null)
                    throw new Exception(Lang.PS("时间不能为空"));

                for (int i = 0; i < clmOpes.Count; i++)
                {
                    // Valve columns sit right after the time column, so clmOpes[i] is grid column
                    // i + 1.
                    if (clmOpes[i].Visible && dgvProg.Rows[e.RowIndex].Cells[i + 1].Value == null)
                        throw new Exception(Lang.PS("阀{0}操作不能为空", i + 1));
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(Lang.PS("第{0}行出错:{1}", e.RowIndex + 1, ex.Message));
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any pending edit first so its validation runs before a row is added.
                dgvProg.EndEdit();

                if (dgvProg.ReadOnly)
                    return;

                ValveUCData data = ucData as ValveUCData;
                int rowId = dgvProg.Rows.Add();
                for (int i = 0; i < dgvProg.Columns.Count; i++)
                {
                    // The first row starts at 0 and each new row at the previous time plus 0.1,
                    // e.g. after 1.5 the new row gets 1.6.
                    if (i == clmProgTime.Index)
                        dgvProg.Rows[rowId].Cells[i].Value = rowId == 0 ? 0d : (float)SzUtil.Util.ConvertCellValue(dgvProg.Rows[rowId - 1].Cells[i], typeof(float)) + 0.1;
                    else
                        dgvProg.Rows[rowId].Cells[i].Value = data.OpeStrs[1];
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(Lang.PS("插入失败:" + ex.Message));
            }
        }

        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dgvProg.EndEdit();

                if (dgvProg.ReadOnly)
                    return;

                // Index must be above 0 because row 0 must stay at time 0.
                if (dgvProg.SelectedRows.Count > 0 && dgvProg.SelectedRows[0].Index > 0)
                {
                    int rowId = dgvProg.SelectedRows[0].Index;

                    //插入到最后  insertmenu要屏蔽
                    if (dgvProg.Rows[rowId].IsNewRow)
                        return;

                    float time = (float)SzUtil.Util.ConvertCellValue(dgvProg.Rows[rowId].Cells[clmProgTime.Index], typeof(float));
                    // Checks the new time against the row above; e.g. with times 0, 0.5, 1.0 and
                    // the last row selected, a row at 0.9 goes in at index 2.
                    ValidTime(rowId, time - 0.1f);

                    dgvProg.Rows.Insert(rowId, 1);

                    for (int i = 0; i < dgvProg.Columns.Count; i++)
                    {
                        if (i == clmProgTime.Index)
                            dgvProg.Rows[rowId].Cells[i].Value = time - 0.1f;
                        else
                            dgvProg.Rows[rowId].Cells[i].Value = dgvProg.Rows[rowId + 1].Cells[i].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(Lang.PS("插入失败:" + ex.Message));
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvProg.ReadOnly)
                    return;

                // Every selected row is removed except the new and read-only ones.
                foreach (DataGridViewRow r in dgvProg.SelectedRows)
                {
                    //新行或只读行 跳过
                    if (r.IsNewRow || r.ReadOnly)
                        continue;

                    dgvProg.Rows.Remove(r);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        private void operateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dgvProg.EndEdit();

                if (dgvProg.ReadOnly)
                    return;

                // Exactly one row must be selected; more or none throws and shows the message.
                if (dgvProg.SelectedRows.Count != 1)
                    throw new Exception(Lang.PS("请选中一行"));

                // Throws for an empty cell of a used valve, so nothing is sent in that case.
                ValveProgData valveOpe = ConvertToValveOpeData(dgvProg.SelectedRows[0]);

                for (int i = 0; i < Ctrls.Count; i++)
                {
                    for (int j = 0; j < clmOpes.Count; j++)
                        if (clmOpes[j].Visible)
                            (Ctrls[i] as IUCValve).SetValveOpe((int)clmOpes[j].Tag, valveOpe.ValveOpes[j]);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(Lang.PS("设置失败:" + ex.Message));
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each button reuses its context-menu handler, so both paths behave the same.
            addToolStripMenuItem_Click(sender, e);
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            insertToolStripMenuItem_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            deleteToolStripMenuItem_Click(sender, e);
        }

        private void btnOpe_Click(object sender, EventArgs e)
        {
            operateToolStripMenuItem_Click(sender, e);
        }
    }
}
