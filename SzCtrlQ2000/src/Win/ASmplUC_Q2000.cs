/*
 * A WinForms user control that lets an operator build an ordered list of pretreatment commands for
 * a sampler, and hands that list to the sampler when preparation starts. The left grid holds a
 * fixed catalogue of 26 commands. Each catalogue row is tagged with default PTreatPms parameters,
 * and its Select button appends a new PTreatCmd row to the right-hand sequence grid, after
 * ParamsDlg when the command has parameters. Each sequence row carries its PTreatCmd in Tag, and
 * Delete, Up and Down edit that list in place. ConvertToData and ConvertToPage copy between those
 * Tags and ucData.PTreatCmds, and Prepare(true) passes PTreatCmds to Ctrls[0] as an
 * IUCASampler_Q2000.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SzCtrlQ2000.Data;
using SelbeRo;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;

namespace SzCtrlQ2000.Win
{
    public class ASmplUC_Q2000 : MyBaseUC
    {
        /// <summary>
        /// One logger per declaring type, written by every catch block here with both the message
        /// and the stack trace.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created on the first settings click and then reused, so the non-modal settings window is
        /// never built twice by this control.
        /// </summary>
        SysSetDlg sysSetdlg = null;
        private Button btnSysSet;
        private Button btnReagent;
        private Button btnConsumable;
        private DataGridView dgvCmd;
        private DataGridView dgvSeqCmd;
        private Button btnDelete;
        private Button btnUp;
        private Button btnDown;
        private DataGridViewTextBoxColumn clmCmdId;
        private DataGridViewTextBoxColumn clmCmdName;
        private DataGridViewButtonColumn clmCmdSelect;
        private DataGridViewTextBoxColumn clmSeqId;
        private DataGridViewTextBoxColumn clmSeqCmdId;
        private DataGridViewTextBoxColumn clmSeqDes;
        private DataGridViewButtonColumn clmSeqParams;
        /// <summary>
        /// Designer container, released in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds only the designer layout: no ucData, no localized text and no catalogue rows, so
        /// Prepare and ConvertToData would find no data object.
        /// </summary>
        public ASmplUC_Q2000()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Localizes every header and button through SzUtil.Lang.PS, creates the data object for
        /// this id and fills the catalogue. Rows 5, 20 and 22 get no Tag, so their parameter array
        /// is null and selecting them appends a command with no parameters.
        /// </summary>
        public ASmplUC_Q2000(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            ucName = SzUtil.Lang.PS("预处理系统");
            // Must exist before Prepare, ConvertToData or ConvertToPage run, since each casts
            // ucData to ASmplUCData_Q2000 and uses it directly.
            ucData = new ASmplUCData_Q2000(ctrlService, id);
            // 主指令区
            clmCmdId.HeaderText = SzUtil.Lang.PS("序号");
            clmCmdName.HeaderText = SzUtil.Lang.PS("指令名");
            clmCmdSelect.Text = clmCmdSelect.HeaderText = SzUtil.Lang.PS("选择");
            // 序列
            clmSeqId.HeaderText = SzUtil.Lang.PS("序号");
            clmSeqCmdId.HeaderText = SzUtil.Lang.PS("指令序号");
            clmSeqDes.HeaderText = SzUtil.Lang.PS("指令");
            clmSeqParams.Text = clmSeqParams.HeaderText = SzUtil.Lang.PS("参数");

            btnSysSet.Text = SzUtil.Lang.PS("系统设置");
            btnReagent.Text = SzUtil.Lang.PS("溶剂设置");
            btnConsumable.Text = SzUtil.Lang.PS("耗材设置");
            btnDelete.Text = SzUtil.Lang.PS("删除");
            btnUp.Text = SzUtil.Lang.PS("上移");
            btnDown.Text = SzUtil.Lang.PS("下移");

            /// 指令
            dgvCmd.Rows.Clear();
            //1 混匀
            int index = dgvCmd.Rows.Add(1, SzUtil.Lang.PS("混匀"));
            // A row's Tag is the parameter template: label/default pairs with string values. The
            // labels carry units in brackets, such as "[ul]" or "[s]". The first cell is a boxed
            // int, and the Select handler unboxes it with (int), so ids must stay int literals.
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("位置"), "0"), new PTreatPms(SzUtil.Lang.PS("次数"), "0"), new PTreatPms(SzUtil.Lang.PS("液量"), "0")
            };
            //2 清洗针
            index = dgvCmd.Rows.Add(2, SzUtil.Lang.PS("清洗针"));
            // The clean-fluid type default is "0" and the time default is "0.0". ParamsDlg
            // receives these strings as the starting values.
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("清洗液类型"), "0"), new PTreatPms(SzUtil.Lang.PS("时间") + "[s]", "0.0") };
            //3 收集瓶组件运动指定位置
            index = dgvCmd.Rows.Add(3, SzUtil.Lang.PS("收集瓶组件运动指定位置"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //4 吸气
            index = dgvCmd.Rows.Add(4, SzUtil.Lang.PS("吸气"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("大气压") + "[Psi]", "0.0") };
            //5 加载TIP头
            index = dgvCmd.Rows.Add(5, SzUtil.Lang.PS("加载TIP头"));
            //6 吸R1
            index = dgvCmd.Rows.Add(6, SzUtil.Lang.PS("吸R1"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量")+"[ul]", "0") };
            //7 排R1
            index = dgvCmd.Rows.Add(7, SzUtil.Lang.PS("排R1"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //8 吸R2
            index = dgvCmd.Rows.Add(8, SzUtil.Lang.PS("吸R2"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量")+"[ul]", "0") };
            //9 排R2
            index = dgvCmd.Rows.Add(9, SzUtil.Lang.PS("排R2"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //10 吸R3
            index = dgvCmd.Rows.Add(10, SzUtil.Lang.PS("吸R3"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //11 排R3
            index = dgvCmd.Rows.Add(11, SzUtil.Lang.PS("排R3"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量") + "[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //12 吸R4
            index = dgvCmd.Rows.Add(12, SzUtil.Lang.PS("吸R4"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //13 排R4
            index = dgvCmd.Rows.Add(13, SzUtil.Lang.PS("排R4"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //14 吸R5
            index = dgvCmd.Rows.Add(14, SzUtil.Lang.PS("吸R5"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //15 排R5
            index = dgvCmd.Rows.Add(15, SzUtil.Lang.PS("排R5"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //16 吸R6
            index = dgvCmd.Rows.Add(16, SzUtil.Lang.PS("吸R6"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //17 排R6
            index = dgvCmd.Rows.Add(17, SzUtil.Lang.PS("排R6"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //18 吸S
            index = dgvCmd.Rows.Add(18, SzUtil.Lang.PS("吸S"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //19 排S
            index = dgvCmd.Rows.Add(19, SzUtil.Lang.PS("排S"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("排液量")+"[ul]", "0"), new PTreatPms(SzUtil.Lang.PS("位置"), "0") };
            //20 抛TIP头
            index = dgvCmd.Rows.Add(20, SzUtil.Lang.PS("抛TIP头"));
            //21. 排气
            index = dgvCmd.Rows.Add(21, SzUtil.Lang.PS("排气"));
            // Unlike most rows, the time defaults to "300.0" here, so this command starts with a
            // nonzero duration unless edited.
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("时间")+"[s]", "300.0"), new PTreatPms(SzUtil.Lang.PS("大气压")+"[Psi]", "0.0") };
            //22 停止吸气
            index = dgvCmd.Rows.Add(22, SzUtil.Lang.PS("停止吸气"));
            //23 槽清洗
            index = dgvCmd.Rows.Add(23, SzUtil.Lang.PS("槽清洗"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("清洗液类型"), "0"), new PTreatPms(SzUtil.Lang.PS("时间")+"[s]", "0.0") };
            //24 吸反应液
            index = dgvCmd.Rows.Add(24, SzUtil.Lang.PS("吸反应液"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("吸液量") + "[ul]", "0") };
            //25 回吸量
            index = dgvCmd.Rows.Add(25, SzUtil.Lang.PS("回吸量"));
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("回吸量")+"[ul]", "0") };
            //26 旋转阀
            index = dgvCmd.Rows.Add(26, SzUtil.Lang.PS("旋转阀"));
            // The single position parameter defaults to "1", where the other position parameters
            // default to "0".
            dgvCmd.Rows[index].Tag = new PTreatPms[] { new PTreatPms(SzUtil.Lang.PS("位置"), "1") };
        }

        public override void Prepare(bool start)
        {
            // The data object is fetched before base.Prepare. Run receives the command list held
            // by that object, so the sequence that runs is whatever PTreatCmds holds after the
            // base step. Only the start of a preparation runs the list.
            ASmplUCData_Q2000 data = this.ucData as ASmplUCData_Q2000;
            base.Prepare(start);
            if (!start) return;
            // Ctrls[0] must implement IUCASampler_Q2000. The as-cast otherwise yields null and the
            // Run call throws.
            IUCASampler_Q2000 sampler = this.Ctrls[0] as IUCASampler_Q2000;
            sampler.Run(data.PTreatCmds);
        }

        /// <summary>
        /// Sample and Analy add nothing to the base behaviour. Only Prepare is specialised in this
        /// control.
        /// </summary>
        public override void Sample(bool start)
        {
            base.Sample(start);
        }

        public override void Analy(bool start)
        {
            base.Analy(start);
        }

        /// <summary>
        /// The three settings buttons are not included, so they stay usable whatever canUse is.
        /// </summary>
        public override void CurrentEnabled(bool canUse)
        {

            // Both grids and all sequence edit buttons follow canUse here.
            this.dgvCmd.Enabled = this.dgvSeqCmd.Enabled = this.btnDelete.Enabled = this.btnUp.Enabled = this.btnDown.Enabled = canUse;
        }

        /// <summary>
        /// Rebuilds a new list from the sequence rows' Tags in display order, so deletions and
        /// moves reach the data only through this call. The PTreatCmd objects are the same
        /// instances as the row Tags. Later parameter edits in the grid therefore change objects
        /// already in the list.
        /// </summary>
        public override void ConvertToData()
        {
            base.ConvertToData();
            ASmplUCData_Q2000 data = this.ucData as ASmplUCData_Q2000;
            // 程序
            data.PTreatCmds = new List<PTreatCmd>();
            for (int i = 0; i < dgvSeqCmd.Rows.Count; i++)
            {
                data.PTreatCmds.Add(dgvSeqCmd.Rows[i].Tag as PTreatCmd);
            }
        }

        /// <summary>
        /// Expects PTreatCmds to be non-null. Every row is rebuilt unselected and holds the list's
        /// own PTreatCmd objects, then the position numbers are rewritten.
        /// </summary>
        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            ASmplUCData_Q2000 data = this.ucData as ASmplUCData_Q2000;
            // 程序
            dgvSeqCmd.Rows.Clear();
            for (int i = 0; i < data.PTreatCmds.Count; i++)
            {
                int index = dgvSeqCmd.Rows.Add();
                ConvertToSeqCmdRow(dgvSeqCmd.Rows[index], data.PTreatCmds[i], false);
            }
            UpdateSeqCmdRowId();
        }

        /// <summary>
        /// Writes the command id, description, Tag and selection into an existing row. Up and Down
        /// use it to swap row contents rather than move row objects. The Params cell text comes
        /// from the column because UseColumnTextForButtonValue is set.
        /// </summary>
        private void ConvertToSeqCmdRow(DataGridViewRow row, PTreatCmd cmd, bool selected)
        {
            row.Cells[this.clmSeqCmdId.Index].Value = cmd.Id;
            row.Cells[this.clmSeqDes.Index].Value = cmd.Describ;
            row.Tag = cmd;
            row.Selected = selected;
        }

        /// <summary>
        /// Numbers rows by 1-based position, e.g. three rows get 1, 2, 3. Call it after any add,
        /// delete or reload. Up and Down skip it because swapping contents leaves positions
        /// unchanged.
        /// </summary>
        private void UpdateSeqCmdRowId()
        {
            for (int i = 0; i < dgvSeqCmd.Rows.Count; i++)
                if (!dgvSeqCmd.Rows[i].IsNewRow) dgvSeqCmd.Rows[i].Cells[this.clmSeqId.Index].Value = i + 1;
        }

        /// <summary>
        /// The first click creates the dialog bound to the sampler and shows it non-modally. Later
        /// clicks reuse the same instance, show it again if hidden, and set TopMost each time.
        /// </summary>
        private void btnSysSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (null == this.sysSetdlg)
                {
                    this.sysSetdlg = new SysSetDlg();
                    this.sysSetdlg.Ctrl = this.Ctrls[0] as IUCASampler_Q2000;
                    this.sysSetdlg.Show();
                }
                //如果窗体已经关闭则显示窗体
                if (!this.sysSetdlg.Visible)
                {
                    this.sysSetdlg.Visible = true;
                }
                //设置窗体始终位于最顶层
                this.sysSetdlg.TopMost = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens a fresh modal reagent dialog bound to the sampler on every click. Consumables
        /// below follow the same pattern.
        /// </summary>
        private void btnReagent_Click(object sender, EventArgs e)
        {
            IUCASampler_Q2000 sampler = this.Ctrls[0] as IUCASampler_Q2000;
            ReagentDlg dlg = new ReagentDlg();
            dlg.Ctrl = sampler;
            dlg.ShowDialog();
        }

        private void btnConsumable_Click(object sender, EventArgs e)
        {
            IUCASampler_Q2000 sampler = this.Ctrls[0] as IUCASampler_Q2000;
            ConsumableDlg dlg = new ConsumableDlg();
            dlg.Ctrl = sampler;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Handles only the Select button column. It reads the command id and parameter template
        /// from the catalogue row, optionally lets the user edit the parameters, and appends a new
        /// PTreatCmd at the end of the sequence.
        /// </summary>
        private void dgvCmd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == this.clmCmdSelect.Index)
                {
                    int cmdId = (int)this.dgvCmd.Rows[e.RowIndex].Cells[this.clmCmdId.Index].Value;
                    PTreatPms[] pms = this.dgvCmd.Rows[e.RowIndex].Tag as PTreatPms[];
                    // 传出来进行设置
                    ParamsDlg dlg = new ParamsDlg();
                    dlg.Ctrl = this.Ctrls[0] as IUCASampler_Q2000;
                    dlg.CmdId = cmdId;
                    dlg.Params = pms;
                    // 有参数则弹出参数设置
                    if (pms != null && pms.Length != 0 && DialogResult.OK != dlg.ShowDialog()) return;
                    // 添加
                    string cmdName = (string)dgvCmd.Rows[e.RowIndex].Cells[this.clmCmdName.Index].Value;
                    PTreatPms[] arrPms = null;
                    // Builds new PTreatPms objects from Key, Value and ValueName, so the appended
                    // command holds its own array rather than the catalogue row's Tag array. With
                    // a null template, arrPms stays null.
                    if (dlg.Params != null)
                    {
                        arrPms = new PTreatPms[dlg.Params.Length];
                        for (int i = 0; i < dlg.Params.Length; i++)
                            arrPms[i] = new PTreatPms(dlg.Params[i].Key, dlg.Params[i].Value, dlg.Params[i].ValueName);
                    }
                    PTreatCmd treatCmd = new PTreatCmd(cmdId, cmdName, arrPms);
                    int index = dgvSeqCmd.Rows.Add();
                    ConvertToSeqCmdRow(dgvSeqCmd.Rows[index], treatCmd, false);
                    UpdateSeqCmdRowId();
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
        /// The RowIndex guard skips header clicks. Only the Params button column edits the command,
        /// and it changes the existing PTreatCmd held in the row Tag.
        /// </summary>
        private void dgvSeqCmd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex == this.clmSeqParams.Index)
                {
                    PTreatCmd cmd = dgvSeqCmd.Rows[e.RowIndex].Tag as PTreatCmd;
                    // 输出参数，进行设置
                    ParamsDlg dlg = new ParamsDlg();
                    dlg.Ctrl = this.Ctrls[0] as IUCASampler_Q2000;
                    dlg.CmdId = cmd.Id;
                    dlg.Params = cmd.Pms;
                    // 有参数则弹出参数设置
                    if (cmd.Pms == null || cmd.Pms != null && cmd.Pms.Length != 0 && DialogResult.OK != dlg.ShowDialog())
                        return;

                    PTreatPms[] arrPms = null;
                    if (dlg.Params != null)
                    {
                        arrPms = new PTreatPms[dlg.Params.Length];
                        for (int i = 0; i < dlg.Params.Length; i++)
                            arrPms[i] = new PTreatPms(dlg.Params[i].Key, dlg.Params[i].Value, dlg.Params[i].ValueName);
                    }
                    // Replaces the parameters on the shared PTreatCmd in place. The row Tag, and
                    // any list built by ConvertToData, see the change without further copying, and
                    // the description cell is then refreshed from Describ.
                    cmd.Pms = arrPms;
                    dgvSeqCmd.Rows[e.RowIndex].Cells[this.clmSeqDes.Index].Value = cmd.Describ;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The message is raised as an exception so that the catch below logs it and shows
                // it in a MessageBox, as every handler here does.
                if (this.dgvSeqCmd.SelectedRows.Count == 0) throw new Exception(SzUtil.Lang.PS("请至少选择一行"));
                // All selected rows are removed at once. Renumbering afterwards closes the gaps,
                // e.g. deleting row 2 of 4 leaves rows numbered 1, 2, 3.
                foreach (DataGridViewRow row in this.dgvSeqCmd.SelectedRows)
                {
                    this.dgvSeqCmd.Rows.Remove(row);
                }
                UpdateSeqCmdRowId();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // A move needs exactly one selected row. Zero or several rows produce the message
                // through the catch block.
                if (this.dgvSeqCmd.SelectedRows.Count != 1) throw new Exception(SzUtil.Lang.PS("请选择一行"));
                DataGridViewRow curRow = this.dgvSeqCmd.SelectedRows[0];
                // The first row cannot move up, so the click does nothing.
                if (curRow.Index == 0) return;
                DataGridViewRow preRow = this.dgvSeqCmd.Rows[curRow.Index - 1];
                PTreatCmd preData = preRow.Tag as PTreatCmd;
                bool preSelected = preRow.Selected;
                // Swaps Tags and selection flags with the previous row. With the third row
                // selected, its command moves to the second row and the selection follows it, so
                // repeated clicks keep moving the same command upward.
                ConvertToSeqCmdRow(preRow, curRow.Tag as PTreatCmd, curRow.Selected);
                ConvertToSeqCmdRow(curRow, preData, preSelected);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvSeqCmd.SelectedRows.Count != 1) throw new Exception(SzUtil.Lang.PS("请选择一行"));
                DataGridViewRow curRow = this.dgvSeqCmd.SelectedRows[0];
                // The last row cannot move down. Otherwise the contents and selection swap with
                // the next row, mirroring Up.
                if (curRow.Index >= this.dgvSeqCmd.Rows.Count - 1) return;
                DataGridViewRow nextRow = this.dgvSeqCmd.Rows[curRow.Index + 1];
                PTreatCmd nextData = nextRow.Tag as PTreatCmd;
                bool nextSelected = nextRow.Selected;
                ConvertToSeqCmdRow(nextRow, curRow.Tag as PTreatCmd, curRow.Selected);
                ConvertToSeqCmdRow(curRow, nextData, nextSelected);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal. Base disposal runs afterwards
            // on every path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSysSet = new System.Windows.Forms.Button();
            this.btnReagent = new System.Windows.Forms.Button();
            this.btnConsumable = new System.Windows.Forms.Button();
            this.dgvCmd = new System.Windows.Forms.DataGridView();
            this.clmCmdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCmdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCmdSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvSeqCmd = new System.Windows.Forms.DataGridView();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.clmSeqId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeqCmdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeqDes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeqParams = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeqCmd)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSysSet
            // 
            this.btnSysSet.Location = new System.Drawing.Point(35, 26);
            this.btnSysSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new System.Drawing.Size(108, 28);
            this.btnSysSet.TabIndex = 12;
            this.btnSysSet.Text = "SysSet";
            this.btnSysSet.UseVisualStyleBackColor = true;
            this.btnSysSet.Click += new System.EventHandler(this.btnSysSet_Click);
            // 
            // btnReagent
            // 
            this.btnReagent.Location = new System.Drawing.Point(172, 26);
            this.btnReagent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnReagent.Name = "btnReagent";
            this.btnReagent.Size = new System.Drawing.Size(108, 28);
            this.btnReagent.TabIndex = 12;
            this.btnReagent.Text = "Reagent";
            this.btnReagent.UseVisualStyleBackColor = true;
            this.btnReagent.Click += new System.EventHandler(this.btnReagent_Click);
            // 
            // btnConsumable
            // 
            this.btnConsumable.Location = new System.Drawing.Point(317, 26);
            this.btnConsumable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsumable.Name = "btnConsumable";
            this.btnConsumable.Size = new System.Drawing.Size(108, 28);
            this.btnConsumable.TabIndex = 12;
            this.btnConsumable.Text = "Consumable";
            this.btnConsumable.UseVisualStyleBackColor = true;
            this.btnConsumable.Click += new System.EventHandler(this.btnConsumable_Click);
            // 
            // dgvCmd
            // 
            this.dgvCmd.AllowUserToAddRows = false;
            this.dgvCmd.AllowUserToResizeRows = false;
            this.dgvCmd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCmd.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCmd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCmd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCmdId,
            this.clmCmdName,
            this.clmCmdSelect});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCmd.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCmd.Location = new System.Drawing.Point(35, 84);
            this.dgvCmd.Name = "dgvCmd";
            this.dgvCmd.RowHeadersVisible = false;
            this.dgvCmd.RowTemplate.Height = 27;
            this.dgvCmd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCmd.Size = new System.Drawing.Size(413, 461);
            this.dgvCmd.TabIndex = 13;
            this.dgvCmd.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCmd_CellContentClick);
            // 
            // clmCmdId
            // 
            this.clmCmdId.FillWeight = 30F;
            this.clmCmdId.HeaderText = "Id";
            this.clmCmdId.Name = "clmCmdId";
            this.clmCmdId.ReadOnly = true;
            // 
            // clmCmdName
            // 
            this.clmCmdName.FillWeight = 134.7716F;
            this.clmCmdName.HeaderText = "Name";
            this.clmCmdName.Name = "clmCmdName";
            this.clmCmdName.ReadOnly = true;
            // 
            // clmCmdSelect
            // 
            this.clmCmdSelect.FillWeight = 40F;
            this.clmCmdSelect.HeaderText = "Select";
            this.clmCmdSelect.Name = "clmCmdSelect";
            this.clmCmdSelect.UseColumnTextForButtonValue = true;
            // 
            // dgvSeqCmd
            // 
            this.dgvSeqCmd.AllowUserToAddRows = false;
            this.dgvSeqCmd.AllowUserToResizeRows = false;
            this.dgvSeqCmd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSeqCmd.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSeqCmd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSeqCmd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSeqId,
            this.clmSeqCmdId,
            this.clmSeqDes,
            this.clmSeqParams});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSeqCmd.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSeqCmd.Location = new System.Drawing.Point(475, 84);
            this.dgvSeqCmd.Name = "dgvSeqCmd";
            this.dgvSeqCmd.RowHeadersVisible = false;
            this.dgvSeqCmd.RowTemplate.Height = 27;
            this.dgvSeqCmd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSeqCmd.Size = new System.Drawing.Size(636, 461);
            this.dgvSeqCmd.TabIndex = 13;
            this.dgvSeqCmd.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeqCmd_CellContentClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(1128, 123);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(82, 29);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(1128, 158);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(82, 29);
            this.btnUp.TabIndex = 14;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(1128, 193);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(82, 29);
            this.btnDown.TabIndex = 14;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // clmSeqId
            // 
            this.clmSeqId.FillWeight = 40.05394F;
            this.clmSeqId.HeaderText = "Id";
            this.clmSeqId.Name = "clmSeqId";
            this.clmSeqId.ReadOnly = true;
            // 
            // clmSeqCmdId
            // 
            this.clmSeqCmdId.FillWeight = 53.40526F;
            this.clmSeqCmdId.HeaderText = "CmdId";
            this.clmSeqCmdId.Name = "clmSeqCmdId";
            this.clmSeqCmdId.ReadOnly = true;
            // 
            // clmSeqDes
            // 
            this.clmSeqDes.FillWeight = 165.1709F;
            this.clmSeqDes.HeaderText = "Des";
            this.clmSeqDes.Name = "clmSeqDes";
            this.clmSeqDes.ReadOnly = true;
            // 
            // clmSeqParams
            // 
            this.clmSeqParams.FillWeight = 66.75657F;
            this.clmSeqParams.HeaderText = "Params";
            this.clmSeqParams.Name = "clmSeqParams";
            this.clmSeqParams.UseColumnTextForButtonValue = true;
            // 
            // ASmplUC_Q2000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.dgvSeqCmd);
            this.Controls.Add(this.dgvCmd);
            this.Controls.Add(this.btnConsumable);
            this.Controls.Add(this.btnReagent);
            this.Controls.Add(this.btnSysSet);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ASmplUC_Q2000";
            this.Size = new System.Drawing.Size(1227, 608);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeqCmd)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
