/*
 * Edits and drives a group of pumps. PumpUCData in ucData holds four lists (per-pump settings,
 * solvent slots, gradient rows and time-program rows), and ConvertToPage copies them into dgvSet,
 * dgvSv, dgvGrad and dgvProg. ConvertToData and ConvertSvsGradsProgsToData copy the grids back.
 * btnSvOk_Click applies the solvent table: it decides which Sv columns each program grid shows and
 * which gradient column is filled in automatically. The lifecycle overrides (Prepare, PreAnaly,
 * Analy, Sample) and the buttons then send limits, flows, percentages and program curves to the
 * IUCPump entries in Ctrls. Row i of dgvSet and entry i of PumpSets and PumpSvs are all indexed
 * against Ctrls[i], so those lists must stay aligned with Ctrls.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Dalvanix.Ctrl;
using SzIDataService.Data;
using SzIDataService.Service;
using CyroDor;
using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using SzUtil;

#endregion

namespace SelbeRo.CtrlUC
{
    public partial class PumpUC : MyBaseUC
    {
        /// <summary>
        /// A single logger for the type. Every catch block below writes both the message and the
        /// stack trace through it.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     能否修改过程中的梯度
        /// </summary>
        protected bool canGradUpdate = false;

        /// <summary>
        ///     梯度列是否自动计算下一行第一个溶剂梯度
        /// </summary>
        protected bool autoGradSvFirst = false;

        /// <summary>
        /// Upper bound on solvent slots. It matches the six Sv columns (Sv0 to Sv5) in dgvGrad and
        /// dgvProg. It caps the solvent list built in UpdateDataByCtrls and sets how many program
        /// curves and column loops there are.
        /// </summary>
        protected int pumpNum = 6;

        /// <summary>
        ///     构造函数
        /// </summary>
        public PumpUC()
        {
            // Builds only the controls. No PumpUCData is created here and no texts are localized,
            // so methods that cast ucData need the three-argument constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Passes the id, form and service to the base class, then creates the data object keyed by
        /// the same id before filling combo items and header texts.
        /// </summary>
        public PumpUC(string id, UserCtrls.MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // Every control field is null until this call, so it has to come before any of the
            // setup below.
            InitializeComponent();
            // ucName is the source name used in the error messages that the lifecycle methods post
            // to InsManage.
            ucName = Lang.PS("泵");
            // Almost every method casts ucData to PumpUCData, so this object is the shared state
            // of the control.
            ucData = new PumpUCData(ctrlService, id);
            // Plain text items named as the units: Mono's combo cell selects only a plain item.
            clmSetUnit.Items.AddRange("Bar", "Psi", "Mpa", "Kgf");
            // Plain text items whose index is Ope: Mono's combo cell maps no ValueMember.
            clmSvOpe.Items.AddRange(Lang.PS("梯度程序"), Lang.PS("时间程序"));
            // The position of each item is the value saved as GPEnd and passed to StartGrad and
            // StartProg. Reordering or inserting items therefore changes what stored methods mean.
            cbGPEnd.Items.Clear();
            cbGPEnd.Items.Add(Lang.PS("保持当前"));
            cbGPEnd.Items.Add(Lang.PS("初始值"));
            cbGPEnd.Items.Add(Lang.PS("停止泵"));
            // Axis texts say minutes and ml/min because btnGradGraph_Click plots flow per solvent
            // against gradient time.
            coordinate1.Title = Lang.PS("泵梯度");
            coordinate1.TextX = "min";
            coordinate1.TextY = "ml/min";
            coordinate1.DrawLineByX = false;
            // The unit suffixes in the headers match what the cells hold: gradient Sv cells are
            // percentages, flows are ml/min.
            clmGradFlow.HeaderText = Lang.PS("流速") + "[ml/min]";
            clmGradTime.HeaderText = Lang.PS("时间") + "[min]";
            clmSetCheck.HeaderText = Lang.PS("选择");
            clmSetFlow.HeaderText = Lang.PS("流速") + "[ml/min]";
            clmSetMax.HeaderText = Lang.PS("最大压力");
            clmSetMin.HeaderText = Lang.PS("最小压力");
            clmSetName.HeaderText = Lang.PS("名称");
            clmSetUnit.HeaderText = Lang.PS("单位");
            clmSetEndStop.HeaderText = Lang.PS("结束停泵");
            clmSvName.HeaderText = Lang.PS("名称");
            clmSvUse.HeaderText = Lang.PS("选择");
            clmSvComment.HeaderText = Lang.PS("溶剂");
            clmSvPercent.HeaderText = Lang.PS("百分比");
            clmSvOpe.HeaderText = Lang.PS("程序");
            clmProgTime.HeaderText = Lang.PS("时间") + "[min]";
            gbGP.Text = Lang.PS("程序");
            btnGradGraph.Text = Lang.PS("梯度图");
            btnGPInit.Text = Lang.PS("初始");
            btnGPRun.Text = Lang.PS("运行");
            btnPurge.Text = Lang.PS("清洗");
            btnSet.Text = Lang.PS("设置");
            btnStop.Text = Lang.PS("停止");
            btnSvOk.Text = Lang.PS("确定");
            btnSvSet.Text = Lang.PS("设置比例");
            btnRun.Text = Lang.PS("运行");
            lbEnd.Text = Lang.PS("程序结束");
            btnSvAlert.Text = Lang.PS("警报");
            // Both context menus share the same two localized texts through chained assignment.
            deleteToolStripMenuItem.Text = tsmiProgDelete.Text = Lang.PS("删除");
            insertToolStripMenuItem.Text = tsmiProgInsert.Text = Lang.PS("插入");
        }

        /// <summary>
        ///     正在走梯度
        /// </summary>
        protected bool IsGrading
        {
            // True as soon as any pump reports RunGrad, and false when Ctrls is empty. Each entry
            // is read through an IUCPump cast, so every control in Ctrls must implement that
            // interface.
            get
            {
                foreach (var ctrl1 in Ctrls)
                    if ((ctrl1 as IUCPump).PumpSStatus == Pump.SStatus.RunGrad) return true;
                return false;
            }
        }

        /// <summary>
        ///     正在分步
        /// </summary>
        protected bool IsProging
        {
            // Same scan as IsGrading, but looking for the RunProg status of a time program.
            get
            {
                foreach (var ctrl1 in Ctrls)
                    if ((ctrl1 as IUCPump).PumpSStatus == Pump.SStatus.RunProg) return true;
                return false;
            }
        }

        /// <summary>
        ///     初始化数据
        /// </summary>
        public override void InitData()
        {
            // Loads grids from data first, so the solvent rows whose names feed the headers below
            // already exist.
            ConvertToPage();
            for (var i = 0; i < dgvSv.Rows.Count; i++)
            {
                // Solvent row i maps to column 1 + i because column 0 is time. For a solvent named
                // A, the gradient header becomes "A [%]" and the program header "A [ml/min]",
                // since program cells hold flows, not shares.
                dgvGrad.Columns[1 + i].HeaderText = dgvSv.Rows[i].Cells[clmSvName.Index].Value + " [%]";
                dgvProg.Columns[1 + i].HeaderText = dgvSv.Rows[i].Cells[clmSvName.Index].Value + " [ml/min]";
            }
            // For example, with three solvent rows, i runs from 2 to 5 and hides columns 3 to 6
            // (Sv2 to Sv5). If btnSvOk_Click below gets past its checks, it recomputes Sv0 to Sv2
            // from the solvent table, so only the slots with no solvent row stay hidden.
            for (var i = dgvSv.Rows.Count - 1; i < pumpNum; i++) dgvGrad.Columns[1 + i].Visible = false;
            for (var i = dgvSv.Rows.Count - 1; i < pumpNum; i++) dgvProg.Columns[1 + i].Visible = false;
            // Draws the graph from the current rows. btnSvOk_Click redraws it again after column
            // visibility has been settled.
            btnGradGraph_Click(null, null);
            btnSvOk_Click(null, null);
        }

        /// <summary>
        ///     从Ctrl中获取数据
        /// </summary>
        public override void UpdateDataByCtrls()
        {
            // Rebuilds the settings and solvent lists from the pumps now in Ctrls. Saved values
            // are kept only where they still fit the hardware.
            var data = ucData as PumpUCData;
            var sets = new List<PumpSetData>();
            for (var i = 0; i < Ctrls.Count; i++)
            {
                // A device default goes in first, so every pump has a setting even when the saved
                // list is shorter or its entry fails validation.
                sets.Add((Ctrls[i] as IUCPump).DefPumpSetData);
                // Pumps beyond the saved list keep their default.
                if (i > data.PumpSets.Count - 1) continue;
                // If either check throws, the exception is only logged and sets[i] keeps the
                // default. One bad saved entry therefore falls back silently instead of aborting
                // the rebuild.
                try
                {
                    //验证流速
                    (Ctrls[i] as IUCPump).ValidateFlow(data.PumpSets[i].Flow);
                    //验证压力
                    (Ctrls[i] as IUCPump).ValidatePressLimit(data.PumpSets[i].MinPress, data.PumpSets[i].MaxPress,
                        data.PumpSets[i].Unit);
                    // Reached only when both the flow check and the pressure check passed.
                    sets[i] = data.PumpSets[i];
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }

            var grads = new List<PumpGradData>(); //梯度
            // Gradient rows are not checked against the hardware. They are reused as-is, and a
            // null list becomes empty.
            if (data.PumpGrads != null) grads = data.PumpGrads;

            var svs = new List<PumpSvData>(); //比例
            //全溶剂
            for (var i = 0; i < Ctrls.Count; i++)
                foreach (var s in (Ctrls[i] as IUCPump).Solvents)
                {
                    var si = svs.Count;
                    // The break leaves only the inner loop. Later pumps still enter it, but they
                    // also break at once once six slots exist.
                    if (si >= pumpNum)
                        break;
                    // Defaults for a new slot: the device percentage, in use, and Ope 0, which
                    // selects the gradient program.
                    var svd = new PumpSvData();
                    svd.Percent = s.Percent;
                    svd.Use = true;
                    svd.Ope = 0;
                    // A saved entry at the same slot replaces the default. The lines below then
                    // write Name and HasPercent into that saved object itself.
                    if (si < data.PumpSvs.Count) svd = data.PumpSvs[si];
                    // Name and HasPercent always come from the device, so renamed or changed
                    // solvents show their current state even when a saved entry is reused.
                    svd.Name = s.Name;
                    svd.HasPercent = s.HasPercent;
                    // A solvent whose pump reports no percentage is fixed at 100, which lets
                    // CheckSvPercents pass for single-solvent pumps.
                    if (!s.HasPercent) svd.Percent = 100;
                    svs.Add(svd);
                }
            // All three lists are replaced together at the end, so a partial rebuild is never
            // visible in ucData.
            data.PumpSets = sets;
            data.PumpSvs = svs;
            data.PumpGrads = grads;
        }

        /// <summary>
        ///     采样开始/结束
        /// </summary>
        /// <param name="start">开始/结束</param>
        public override void Sample(bool start)
        {
            // Errors are logged and posted to the instrument message log. They are not rethrown,
            // so sampling goes on.
            try
            {
                // The base class handles its part of the sample start or end before the
                // pump-specific work.
                base.Sample(start);
                var data = ucData as PumpUCData;
                if (start)
                {
                    //Sample开始时才重新获得数据
                    ConvertToPage();
                    // ConvertToPage reloads the grids from data. SetProg and SetGrad each call
                    // ConvertToData and upload curves, but only for a table that has at least one
                    // row.
                    if (data.PumpProgs.Count > 0) SetProg();
                    if (data.PumpGrads.Count > 0) SetGrad();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        ///     流路Prepare开始/结束
        /// </summary>
        /// <param name="start">开始/结束</param>
        public override void Prepare(bool start)
        {
            // Same error handling as Sample: log, post the message, and do not rethrow.
            try
            {
                base.Prepare(start);
                var data = ucData as PumpUCData;
                if (start)
                {
                    // A pump is skipped only when it has a port that is not open; pumps with no
                    // Com object are still configured. PumpSets is indexed by pump because
                    // UpdateDataByCtrls builds one entry per control.
                    for (var i = 0; i < Ctrls.Count; i++)
                    {
                        if ((Ctrls[i] as IUCPump).Com != null && !(Ctrls[i] as IUCPump).Com.IsOpen) continue;
                        (Ctrls[i] as IUCPump).SetPressLimitUnit(data.PumpSets[i].MinPress, data.PumpSets[i].MaxPress,
                            data.PumpSets[i].Unit);
                        (Ctrls[i] as IUCPump).Run(true);
                    }
                    // Program initialization needs at least two rows. A one-row table takes
                    // neither this branch nor the constant-flow branch below.
                    if (data.PumpProgs.Count > 1) //双液
                    {
                        ProgRunInit();
                    }
                    // Same two-row rule for the gradient. With exactly one gradient row and no
                    // program rows, none of the three branches runs.
                    if (data.PumpGrads.Count > 1) //梯度
                    {
                        GradRunInit();
                    }
                    // With both tables empty, the pumps run at the fixed flows from the settings
                    // grid and their solvent percentages are sent.
                    if (data.PumpGrads.Count <= 0 && data.PumpProgs.Count <= 0)
                    {
                        for (var i = 0; i < Ctrls.Count; i++)
                        {
                            if ((Ctrls[i] as IUCPump).Com != null && !(Ctrls[i] as IUCPump).Com.IsOpen) continue;
                            (Ctrls[i] as IUCPump).SetFlow(data.PumpSets[i].Flow, false);
                        }

                        // Throws for the first pump whose percentages do not add up to 100. Pumps
                        // before it already have their percentages sent, and the catch below
                        // reports the error.
                        CheckSvPercents(true);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        ///     Sequence分析开始前
        /// </summary>
        public override void PreAnaly()
        {
            // Time programs start here, before analysis, while gradients start in Analy(true).
            // That is why this method handles only the program case.
            try
            {
                base.PreAnaly();
                var data = ucData as PumpUCData;
                // Same more-than-one-row rule as Prepare.
                if (data.PumpProgs.Count > 1) //双液
                {
                    ProgRun(true);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        ///     Sequence分析开始/结束
        /// </summary>
        /// <param name="start">开始/结束</param>
        public override void Analy(bool start)
        {
            // At the end of analysis it stops running programs and then stops pumps marked
            // EndStop. At the start it only starts the gradient.
            try
            {
                base.Analy(start);
                var data = ucData as PumpUCData;
                if (!start) //分析结束
                {
                    if (data.PumpProgs.Count > 1) //双液
                    {
                        ProgRun(false);
                    }
                    if (data.PumpGrads.Count > 1) //梯度
                    {
                        GradRun(false);
                    }
                    // The settings index doubles as the pump index, so PumpSets must not be longer
                    // than Ctrls.
                    for (var i = 0; i < data.PumpSets.Count; i++)
                    {
                        // Run(false) is sent only to pumps flagged EndStop that are not already in
                        // Stop status.
                        if (data.PumpSets[i].EndStop)
                            if ((Ctrls[i] as IUCPump).PumpStatus != Pump.Status.Stop)
                                (Ctrls[i] as IUCPump).Run(false);
                    }
                }
                else
                {
                    // The gradient start is tied to the analysis start so that gradient time lines
                    // up with the run.
                    if (data.PumpGrads.Count > 1) //梯度
                    {
                        GradRun(true);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        ///     界面界面权限
        /// </summary>
        /// <param name="canCtrl">能否控制</param>
        public override void InitOpeEnabled(bool canCtrl)
        {
            // Only the buttons that send commands follow the permission flag. Grids and btnSvOk
            // stay as they are, and TimerUpdate can change btnGPInit and btnGPRun again later.
            btnSet.Enabled = btnStop.Enabled = btnRun.Enabled = btnPurge.Enabled
                = btnSvSet.Enabled = btnSvAlert.Enabled = canCtrl;
            btnGPInit.Enabled = btnGPRun.Enabled = canCtrl;
        }

        /// <summary>
        ///     是否在运行(是否能切换方法文件)
        /// </summary>
        public override bool IsUsing => IsGrading || IsProging || base.IsUsing;

        /// <summary>
        ///     从界面转换到数据
        /// </summary>
        public override void ConvertToData()
        {
            // Copies every grid into ucData in a fixed order: end mode, settings, gradient rows,
            // solvent slots, then program rows. SetGrad, SetProg and the run and init methods call
            // it first so the pumps get what the grids show.
            var data = ucData as PumpUCData;
            // This is -1 when no end mode is selected.
            data.GPEnd = cbGPEnd.SelectedIndex;
            // ConvertToSet edits the row's Tag object, which is the same PumpSetData put in the
            // row by ConvertToPage. The assignment stores that same instance again.
            for (var i = 0; i < dgvSet.Rows.Count; i++) data.PumpSets[i] = ConvertToSet(dgvSet.Rows[i]);
            //梯度
            data.PumpGrads.Clear();
            for (var i = 0; i < dgvGrad.Rows.Count; i++)
            {
                // The placeholder row for new input has no values and is never saved.
                if (dgvGrad.Rows[i].IsNewRow) continue;
                // Mono raises no RowValidating, so the auto solvent is worked out here as well.
                AutoGridRow(dgvGrad.Rows[i]);
                // Each gradient row is saved as a newly created PumpGradData.
                data.PumpGrads.Add(ConvertToGrad(dgvGrad.Rows[i]));
            }
            //比例
            data.PumpSvs.Clear();
            // Solvent rows are saved by updating their Tag objects in place.
            for (var i = 0; i < dgvSv.Rows.Count; i++) data.PumpSvs.Add(ConvertToSv(dgvSv.Rows[i]));
            //分步
            data.PumpProgs.Clear();
            for (var i = 0; i < dgvProg.Rows.Count; i++)
            {
                if (dgvProg.Rows[i].IsNewRow) continue;
                data.PumpProgs.Add(ConvertToProg(dgvProg.Rows[i]));
            }
        }

        /// <summary>
        ///     能否操作,不能则抛出异常
        /// </summary>
        /// <param name="sender">触发者</param>
        public override void CheckOperate(object sender)
        {
            // Base checks run first. While a gradient or time program runs, every sender except
            // btnGPRun is refused, so that button can still stop the program.
            base.CheckOperate(sender);
            // The localized message is raised as an exception. Callers show it in their catch
            // blocks.
            if (IsGrading && sender != btnGPRun) throw new Exception(Lang.PS("正在走梯度程序,不能操作"));
            if (IsProging && sender != btnGPRun) throw new Exception(Lang.PS("正在走时间程序,不能操作"));
        }

        /// <summary>
        ///     从数据转换到界面
        /// </summary>
        protected override void ConvertToPage()
        {
            // Rebuilds all four grids from ucData and then reapplies the solvent table. It returns
            // quietly when the data object is missing.
            var data = ucData as PumpUCData;
            if (data == null) return;
            // A saved end mode beyond the item count leaves the current selection unchanged
            // instead of throwing.
            if (cbGPEnd.Items.Count > data.GPEnd) cbGPEnd.SelectedIndex = data.GPEnd;
            dgvSet.Rows.Clear();
            for (var i = 0; i < data.PumpSets.Count; i++)
            {
                // Saved settings for pumps that no longer exist get no row.
                if (Ctrls.Count <= i) break;
                dgvSet.Rows.Add();
                // The header cell carries the pump, so row and flow validation check that row's
                // own pump. The row Tag carries the PumpSetData that ConvertToSet fills in.
                dgvSet.Rows[i].HeaderCell.Tag = Ctrls[i];
                dgvSet.Rows[i].Tag = data.PumpSets[i];
                // The name column shows pump name and product in brackets. It is read-only and
                // never read back.
                dgvSet.Rows[i].Cells[clmSetName.Index].Value = Ctrls[i].Name + "[" + Ctrls[i].Product + "]";
                dgvSet.Rows[i].Cells[clmSetMin.Index].Value = data.PumpSets[i].MinPress;
                dgvSet.Rows[i].Cells[clmSetMax.Index].Value = data.PumpSets[i].MaxPress;
                dgvSet.Rows[i].Cells[clmSetFlow.Index].Value = data.PumpSets[i].Flow;
                // The unit is shown as the enum name, which must equal one of the combo items
                // added in the constructor.
                dgvSet.Rows[i].Cells[clmSetUnit.Index].Value = data.PumpSets[i].Unit.ToString();
                // The Tag is set after the Value on purpose. Setting the Value raises
                // CellValueChanged while the Tag is still null, so dgvSet_CellValueChanged does
                // not convert pressures during loading.
                dgvSet.Rows[i].Cells[clmSetUnit.Index].Tag = data.PumpSets[i].Unit; //临时存储转换前单位,便于转换
                dgvSet.Rows[i].Cells[clmSetEndStop.Index].Value = data.PumpSets[i].EndStop;
                // A null check cell would count as unchecked in IsPumpSetChecked.
                dgvSet.Rows[i].Cells[clmSetCheck.Index].Value = data.PumpSets[i].Check;
            }
            // Gradient rows are rebuilt from scratch, and each row gets its data object as Tag
            // through ConvertToRow.
            dgvGrad.Rows.Clear();
            for (var i = 0; i < data.PumpGrads.Count; i++)
            {
                var index = dgvGrad.Rows.Add();
                ConvertToRow(dgvGrad.Rows[index], data.PumpGrads[i]);
            }
            // Program rows are rebuilt the same way as gradient rows.
            dgvProg.Rows.Clear();
            for (var i = 0; i < data.PumpProgs.Count; i++)
            {
                var index = dgvProg.Rows.Add();
                ConvertToRow(dgvProg.Rows[index], data.PumpProgs[i]);
            }
            // Solvent rows are rebuilt one per saved slot, so their count matches PumpSvs.
            dgvSv.Rows.Clear();
            for (var i = 0; i < data.PumpSvs.Count; i++)
            {
                var index = dgvSv.Rows.Add();
                ConvertToRow(dgvSv.Rows[index], data.PumpSvs[i]);
            }
            // Reapplies column visibility, the auto column and the graph for the loaded solvents.
            // Errors are shown inside that handler.
            btnSvOk_Click(null, null);
        }
        #region 数据转换界面/数据

        /// <summary>
        ///     将梯度转换成行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="data">数据</param>
        private void ConvertToRow(DataGridViewRow row, PumpGradData data)
        {
            // Values go in as stored. Rounding happens only when a cell is edited and passes
            // CellValidated.
            row.Cells[clmGradTime.Index].Value = data.Time;
            row.Cells[clmGradSv0.Index].Value = data.Sv0;
            row.Cells[clmGradSv1.Index].Value = data.Sv1;
            row.Cells[clmGradSv2.Index].Value = data.Sv2;
            row.Cells[clmGradSv3.Index].Value = data.Sv3;
            row.Cells[clmGradSv4.Index].Value = data.Sv4;
            row.Cells[clmGradSv5.Index].Value = data.Sv5;
            row.Cells[clmGradFlow.Index].Value = data.Flow;
            // The Tag lets deleteToolStripMenuItem_Click remove the matching object from
            // PumpGrads.
            row.Tag = data;
        }

        /// <summary>
        ///     将单进程转换成行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="data">数据</param>
        private void ConvertToRow(DataGridViewRow row, PumpProgData data)
        {
            // Program cells hold flows in ml/min per solvent slot, not percentages.
            row.Cells[clmProgTime.Index].Value = data.Time;
            row.Cells[clmProgSv0.Index].Value = data.Sv0;
            row.Cells[clmProgSv1.Index].Value = data.Sv1;
            row.Cells[clmProgSv2.Index].Value = data.Sv2;
            row.Cells[clmProgSv3.Index].Value = data.Sv3;
            row.Cells[clmProgSv4.Index].Value = data.Sv4;
            row.Cells[clmProgSv5.Index].Value = data.Sv5;
            // The Tag is used by tsmiProgDelete_Click to remove the matching data object.
            row.Tag = data;
        }

        /// <summary>
        ///     将比例转换成行
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="data">数据</param>
        private void ConvertToRow(DataGridViewRow row, PumpSvData data)
        {
            // Fills one solvent row. The percentage cell is locked for solvents whose pump reports
            // no percentage.
            row.Cells[clmSvUse.Index].Value = data.Use;
            row.Cells[clmSvName.Index].Value = data.Name;
            row.Cells[clmSvComment.Index].Value = data.Comment;
            row.Cells[clmSvPercent.Index].Value = data.Percent;
            row.Cells[clmSvPercent.Index].ReadOnly = !data.HasPercent;
            // Ope is used as an index into the two combo items, so it must be 0 (gradient program)
            // or 1 (time program).
            row.Cells[clmSvOpe.Index].Value = clmSvOpe.Items[data.Ope];
            row.Tag = data;
        }

        /// <summary>
        ///     将行转换为Set
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>Set</returns>
        private PumpSetData ConvertToSet(DataGridViewRow row)
        {
            (row.Tag as PumpSetData).Check = (bool)SzUtil.Util.ConvertCellValue(row.Cells[clmSetCheck.Index], typeof(bool));
            (row.Tag as PumpSetData).MinPress = (float)SzUtil.Util.ConvertCellValue(row.Cells[clmSetMin.Index], typeof(float));
            (row.Tag as PumpSetData).MaxPress = (float)SzUtil.Util.ConvertCellValue(row.Cells[clmSetMax.Index], typeof(float));
            (row.Tag as PumpSetData).Flow = (float)SzUtil.Util.ConvertCellValue(row.Cells[clmSetFlow.Index], typeof(float));
            (row.Tag as PumpSetData).Unit = (PressUnit)Enum.Parse(typeof(PressUnit), (string)row.Cells[clmSetUnit.Index].Value);
            (row.Tag as PumpSetData).EndStop = (bool)SzUtil.Util.ConvertCellValue(row.Cells[clmSetEndStop.Index], typeof(bool));
            // The lines above overwrite the fields of the row's own PumpSetData, so the returned
            // object is the one PumpSets already holds. The unit is parsed by name from the combo
            // text.
            return row.Tag as PumpSetData;
        }

        /// <summary>
        ///     将行转换为梯度
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>梯度</returns>
        private PumpGradData ConvertToGrad(DataGridViewRow row)
        {
            // Reads cells by position (0 time, 1 to 6 for Sv0 to Sv5, 7 flow). Hidden solvent
            // columns become 0 whatever their cells hold, so a slot switched off contributes
            // nothing to the saved row.
            var data = new PumpGradData();
            data.Time = (float)SzUtil.Util.ConvertCellValue(row.Cells[0], typeof(float));
            data.Sv0 = clmGradSv0.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[1], typeof(float)) : 0;
            data.Sv1 = clmGradSv1.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[2], typeof(float)) : 0;
            data.Sv2 = clmGradSv2.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[3], typeof(float)) : 0;
            data.Sv3 = clmGradSv3.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[4], typeof(float)) : 0;
            data.Sv4 = clmGradSv4.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[5], typeof(float)) : 0;
            data.Sv5 = clmGradSv5.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[6], typeof(float)) : 0;
            data.Flow = (float)SzUtil.Util.ConvertCellValue(row.Cells[7], typeof(float));
            return data;
        }

        /// <summary>
        ///     将行转换为比例
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>比例</returns>
        private PumpSvData ConvertToSv(DataGridViewRow row)
        {
            (row.Tag as PumpSvData).Use = (bool)SzUtil.Util.ConvertCellValue(row.Cells[clmSvUse.Index], typeof(bool));
            (row.Tag as PumpSvData).Comment = (string)SzUtil.Util.ConvertCellValue(row.Cells[clmSvComment.Index], typeof(string));
            (row.Tag as PumpSvData).Percent = (float)SzUtil.Util.ConvertCellValue(row.Cells[clmSvPercent.Index], typeof(float));
            (row.Tag as PumpSvData).Ope = clmSvOpe.Items.IndexOf(row.Cells[clmSvOpe.Index].Value);
            // Ope is the position of the combo text among the items, and -1 when the text is not
            // one of them.
            return row.Tag as PumpSvData;
        }

        /// <summary>
        ///     将行转换为单进程
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>单进程</returns>
        private PumpProgData ConvertToProg(DataGridViewRow row)
        {
            // Same rule as ConvertToGrad: hidden solvent columns are saved as 0. Here the cells
            // are found by column index rather than position.
            var data = new PumpProgData();
            data.Time = (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgTime.Index], typeof(float));
            data.Sv0 = clmProgSv0.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv0.Index], typeof(float)) : 0;
            data.Sv1 = clmProgSv1.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv1.Index], typeof(float)) : 0;
            data.Sv2 = clmProgSv2.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv2.Index], typeof(float)) : 0;
            data.Sv3 = clmProgSv3.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv3.Index], typeof(float)) : 0;
            data.Sv4 = clmProgSv4.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv4.Index], typeof(float)) : 0;
            data.Sv5 = clmProgSv5.Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[clmProgSv5.Index], typeof(float)) : 0;
            return data;
        }
        #endregion

        /// <summary>
        ///     检查各泵溶剂比例总和,可选发送比例到泵
        /// </summary>
        private void CheckSvPercents(bool sendcmd)
        {
            // Percentages are read in solvent-row order, and the list is consumed pump by pump.
            // Each pump takes as many entries as it has solvents. For example, pump A with two
            // solvents at 60 and 40 passes, and the next entry starts pump B.
            var sps = new List<float>();
            // Each cell is parsed from its text, so an empty or non-numeric cell throws here
            // before any pump is checked.
            for (var i = 0; i < dgvSv.Rows.Count; i++) sps.Add(float.Parse($"{dgvSv.Rows[i].Cells[clmSvPercent.Index].Value}"));
            var j = 0;
            for (var i = 0; i < Ctrls.Count; i++)
            {
                float p = 0;
                var len = (Ctrls[i] as IUCPump).Solvents.Length;
                var nsps = new float[len];
                for (var l = 0; l < len; l++)
                {
                    var v = sps[j++];
                    p += v;
                    nsps[l] = v;
                }
                // The message names the first pump whose solvent shares do not add up to exactly
                // 100.
                if (p != 100) throw new Exception((Ctrls[i] as IUCPump).Name + " " + Lang.PS("比例总和必须为100"));
                // Percentages are sent only when asked, and in pump order, so pumps checked before
                // a failing one have already received theirs.
                if (sendcmd)
                    (Ctrls[i] as IUCPump).SetPercents(nsps);
            }
        }

        /// <summary>
        ///     检查时间
        /// </summary>
        /// <param name="dgv">梯度表格</param>
        /// <param name="rowId">行</param>
        /// <param name="time">时间</param>
        private void ValidTime(DataGridView dgv, int rowId, float time)
        {
            // Time rules shared by both program grids. Row 0 must be 0, later rows must be
            // positive, and each time must lie strictly between its neighbours. For example, with
            // rows at 0, 5 and 10, changing the middle row to 12 fails against 10.
            if (rowId == 0 && time != 0) throw new Exception(Lang.PS("第一行时间必须为0"));
            if (rowId != 0 && time <= 0) throw new Exception(Lang.PS("时间必须大于{0} min", 0));
            // The previous row's time is taken from cell 0, which is the time column in both
            // grids.
            var pretime = rowId > 0 ? (float?)SzUtil.Util.ConvertCellValue(dgv.Rows[rowId - 1].Cells[0], typeof(float)) : null;
            // The next row is compared only when it is not the last grid row, which is the
            // placeholder row in grids that allow adding rows.
            var nettime = rowId + 1 < dgv.Rows.Count - 1 ? (float?)SzUtil.Util.ConvertCellValue(dgv.Rows[rowId + 1].Cells[0], typeof(float)) : null;
            // Each message quotes the neighbour's time that was crossed.
            if (nettime != null && time >= nettime && nettime.HasValue)
                throw new Exception(Lang.PS("时间必须小于{0} min", nettime));
            if (pretime != null && time <= pretime && pretime.HasValue)
                throw new Exception(Lang.PS("时间必须为大于{0} min", pretime));
        }

        /// <summary>
        ///     泵Set是否选中
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>是否选中</returns>
        protected bool IsPumpSetChecked(DataGridViewRow row)
        {
            // A check cell that has never been set holds null and counts as unchecked.
            return (row.Cells[0] as DataGridViewCheckBoxCell).Value != null && (bool)row.Cells[clmSetCheck.Index].Value;
        }

        /// <summary>
        ///     获取自动计算的溶剂ID
        /// </summary>
        /// <returns></returns>
        protected int GetAutoGradSvIdAndColumnVisible(bool setColumnVisible)
        {
            // Optionally shows each gradient solvent column only when its slot is in use and set
            // to the gradient program. It then returns the slot that absorbs the remainder: the
            // first visible one if autoGradSvFirst, otherwise the last. Example: slots 0 and 2
            // visible gives 2, or 0. With none visible, the last-slot result is 0 and the
            // first-slot result is -1.
            int lastid = 0,firstid=-1;
            for (var i = 0; i < dgvSv.Rows.Count; i++)
            {
                if (setColumnVisible)
                    dgvGrad.Columns[i + 1].Visible = (bool)dgvSv.Rows[i].Cells[clmSvUse.Index].Value == true
                        && clmSvOpe.Items.IndexOf(dgvSv.Rows[i].Cells[clmSvOpe.Index].Value) == 0;
                // firstid is set only once, at the first visible column, while lastid follows
                // every visible one.
                if (dgvGrad.Columns[i + 1].Visible && firstid < 0) firstid = i;
                if (dgvGrad.Columns[i + 1].Visible) lastid = i;
            }
            return autoGradSvFirst ? firstid : lastid;
        }

        /// <summary>
        ///     梯度表格行改变后，自动计算
        /// </summary>
        /// <param name="row"></param>
        private void AutoGridRow(DataGridViewRow row)
        {
            // Fills the auto solvent cell so the row's shares add up to 100. For example, visible
            // Sv0 = 30 and Sv1 = 50 with Sv2 as the auto column give Sv2 = 20. Cells of hidden
            // columns are rewritten as 0.
            if (row.IsNewRow) return;
            var selid = GetAutoGradSvIdAndColumnVisible(false);
            float total = 0;
            for (var j = clmGradSv0.Index; j <= clmGradSv5.Index; j++)
            {
                // The auto column is skipped, so its old value does not count toward the total it
                // replaces.
                if (j == selid + clmGradSv0.Index) continue;
                var v = dgvGrad.Columns[j].Visible ? (float)SzUtil.Util.ConvertCellValue(row.Cells[j], typeof(float)) : 0;
                row.Cells[j].Value = v;
                total += v;
            }
            var left = 100 - total;
            // Shares above 100 cannot be balanced. For example, 70 and 50 leave -20 and the row is
            // rejected.
            if (left < 0) throw new Exception(Lang.PS("梯度总和必须为100"));
            row.Cells[selid + clmGradSv0.Index].Value = left;
        }

        /// <summary>
        ///     从表格转换到数据(溶剂/梯度/分步)
        /// </summary>
        private void ConvertSvsGradsProgsToData()
        {
            // Like ConvertToData, but it leaves the settings and the end mode untouched and does
            // not recompute auto cells. btnSvOk_Click has just done that for every row.
            var data = ucData as PumpUCData;
            //梯度
            data.PumpGrads.Clear();
            for (var i = 0; i < dgvGrad.Rows.Count; i++)
            {
                if (dgvGrad.Rows[i].IsNewRow) continue;
                data.PumpGrads.Add(ConvertToGrad(dgvGrad.Rows[i]));
            }
            //比例
            data.PumpSvs.Clear();
            for (var i = 0; i < dgvSv.Rows.Count; i++) data.PumpSvs.Add(ConvertToSv(dgvSv.Rows[i]));
            //分步
            data.PumpProgs.Clear();
            for (var i = 0; i < dgvProg.Rows.Count; i++)
            {
                if (dgvProg.Rows[i].IsNewRow) continue;
                data.PumpProgs.Add(ConvertToProg(dgvProg.Rows[i]));
            }
        }

        /// <summary>
        ///     设置梯度
        /// </summary>
        protected virtual void SetGrad()
        {
            // Uploads the gradient after refreshing ucData from the grids. Seven curves are built:
            // indexes 0 to 5 are the solvent shares over time and index 6 is the flow.
            var data = ucData as PumpUCData;
            //更新一次数据
            ConvertToData();
            var pairs = new List<PointF>[7] { new List<PointF>(), new List<PointF>(), new List<PointF>(), new List<PointF>(), new List<PointF>(), new List<PointF>(), new List<PointF>() };
            if (data.PumpGrads.Count > 0)
            {
                for (var i = 0; i < data.PumpGrads.Count; i++)
                {
                    pairs[0].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv0));
                    pairs[1].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv1));
                    pairs[2].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv2));
                    pairs[3].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv3));
                    pairs[4].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv4));
                    pairs[5].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Sv5));
                    pairs[6].Add(new PointF(data.PumpGrads[i].Time, data.PumpGrads[i].Flow));
                }
            }
            // Pump i gets solvent slot i's curve together with the shared flow curve. Only pumps
            // whose slot is in use, set to the gradient program, and whose port is open receive
            // it.
            for (var i = 0; i < Ctrls.Count; i++)
            {
                if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 0 && (Ctrls[i] as IUCPump).Com != null &&
                    (Ctrls[i] as IUCPump).Com.IsOpen && data.PumpGrads.Count > 0)
                    (Ctrls[i] as IUCPump).SetGrad(new List<PointF>[] { pairs[i], pairs[6] });
            }

            //更新分析时间
            if (data.PumpGrads.Count > 0)
            {
                // When the sampler is analysing and the sequence takes its analysis time from the
                // gradient, that time is updated to the last row's time.
                UpdateCurrSeqAnalyTime(data.PumpGrads[data.PumpGrads.Count - 1].Time);
            }
        }

        /// <summary>
        ///     设置分步
        /// </summary>
        protected virtual void SetProg()
        {
            // Uploads time-program curves. Each curve holds flow over time for one solvent slot,
            // and pump i gets slot i's curve.
            ConvertToData();
            var data = ucData as PumpUCData;
            // One curve per slot up to pumpNum. The loop below stops at the smaller of the pump
            // count and pumpNum.
            var pairs = new List<PointF>[pumpNum];
            for (var i = 0; i < pumpNum; i++)
                pairs[i] = new List<PointF>();
            if (data.PumpProgs.Count > 0)
            {
                for (var i = 0; i < data.PumpProgs.Count; i++)
                {
                    pairs[0].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv0));
                    pairs[1].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv1));
                    pairs[2].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv2));
                    pairs[3].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv3));
                    pairs[4].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv4));
                    pairs[5].Add(new PointF(data.PumpProgs[i].Time, data.PumpProgs[i].Sv5));
                }
            }
            for (var i = 0; i < Ctrls.Count && i < pumpNum; i++)
            {
                // Sent only to pumps whose slot is in use, set to the time program (Ope 1), and
                // whose port is open.
                if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 1 && (Ctrls[i] as IUCPump).Com != null &&
                    (Ctrls[i] as IUCPump).Com.IsOpen && data.PumpProgs.Count > 0)
                    (Ctrls[i] as IUCPump).SetProg(pairs[i]);
            }
        }

        /// <summary>
        ///     梯度启动或暂停
        /// </summary>
        /// <param name="start">启动或暂停</param>
        protected virtual void GradRun(bool start)
        {
            // With start false, EndGrad goes only to gradient pumps that are actually running a
            // gradient. With start true, data is refreshed, the graph redrawn, and StartGrad is
            // called with the selected end mode.
            var data = ucData as PumpUCData;
            if (!start)
            {
                for (var i = 0; i < data.PumpSvs.Count; i++)
                {
                    if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 0 && (Ctrls[i] as IUCPump).Com != null && (Ctrls[i] as IUCPump).Com.IsOpen &&
                        (Ctrls[i] as IUCPump).PumpSStatus == Pump.SStatus.RunGrad)
                        (Ctrls[i] as IUCPump).EndGrad();
                }
            }
            else //开始梯度
            {
                ConvertToData();
                // Refuses to start when any slot is set to the gradient program, used or not, and
                // there are no gradient rows.
                if (data.PumpSvs.Count(u => u.Ope == 0) > 0 && data.PumpGrads.Count <= 0) throw new Exception(Lang.PS("请设置数据"));
                btnGradGraph_Click(null, null);
                for (var i = 0; i < data.PumpSvs.Count; i++)
                {
                    // Pumps already in gradient status are skipped, so pressing run twice does not
                    // restart them.
                    if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 0 && (Ctrls[i] as IUCPump).Com != null &&
                        (Ctrls[i] as IUCPump).Com.IsOpen && (Ctrls[i] as IUCPump).PumpSStatus != Pump.SStatus.RunGrad)
                        (Ctrls[i] as IUCPump).StartGrad(data.GPEnd);
                }
            }
        }

        /// <summary>
        ///     分步启动或暂停
        /// </summary>
        /// <param name="start">启动或暂停</param>
        protected virtual void ProgRun(bool start)
        {
            // Same structure as GradRun for time programs. EndProg goes only to pumps in RunProg
            // status.
            var data = ucData as PumpUCData;
            if (!start)
            {
                for (var i = 0; i < data.PumpSvs.Count; i++)
                {
                    if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 1 && (Ctrls[i] as IUCPump).Com != null && (Ctrls[i] as IUCPump).Com.IsOpen &&
                        (Ctrls[i] as IUCPump).PumpSStatus == Pump.SStatus.RunProg)
                        (Ctrls[i] as IUCPump).EndProg();
                }
            }
            else
            {
                ConvertToData();
                // Refuses to start when any slot is set to the time program and the table has no
                // rows.
                if (data.PumpSvs.Count(u => u.Ope == 1) > 0 && data.PumpProgs.Count <= 0) throw new Exception(Lang.PS("请设置数据"));
                for (var i = 0; i < data.PumpSvs.Count; i++)
                {
                    // Pumps already in gradient status are skipped before StartProg is sent.
                    if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 1 && (Ctrls[i] as IUCPump).Com != null &&
                        (Ctrls[i] as IUCPump).Com.IsOpen && (Ctrls[i] as IUCPump).PumpSStatus != Pump.SStatus.RunGrad)
                        (Ctrls[i] as IUCPump).StartProg(data.GPEnd);
                }
            }
        }

        /// <summary>
        ///     梯度初始化
        /// </summary>
        protected virtual void GradRunInit()
        {
            // Sets each gradient pump to the flow it should have at time 0: the first row's flow
            // times that pump's share. For example, a flow of 1.0 with Sv0 at 30 gives pump 0 a
            // flow of 0.3.
            ConvertToData();
            var data = ucData as PumpUCData;
            // The first gradient row must exist before any gradient slot can be initialized.
            if (data.PumpSvs.Count(u => u.Ope == 0) > 0 && data.PumpGrads.Count <= 0) throw new Exception(Lang.PS("请设置梯度程序初始值"));
            float val = 0;
            for (var i = 0; i < data.PumpSvs.Count; i++)
            {
                if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 0)
                {
                    // The slot index chooses which Sv field of the first row applies to this pump.
                    switch (i)
                    {
                        case 0:
                            val = data.PumpGrads[0].Sv0;
                            break;
                        case 1:
                            val = data.PumpGrads[0].Sv1;
                            break;
                        case 2:
                            val = data.PumpGrads[0].Sv2;
                            break;
                        case 3:
                            val = data.PumpGrads[0].Sv3;
                            break;
                        case 4:
                            val = data.PumpGrads[0].Sv4;
                            break;
                        case 5:
                            val = data.PumpGrads[0].Sv5;
                            break;
                    }

                    (Ctrls[i] as IUCPump).SetFlow(data.PumpGrads[0].Flow * val / 100, true);
                }
            }
        }

        /// <summary>
        ///     分步初始化
        /// </summary>
        protected virtual void ProgRunInit()
        {
            // Program cells already hold flows, so the first row's value for each slot is sent as
            // the pump flow unchanged.
            ConvertToData();
            var data = ucData as PumpUCData;
            // The first program row must exist before any time-program slot can be initialized.
            if (data.PumpSvs.Count(u => u.Ope == 1) > 0 && data.PumpProgs.Count <= 0) throw new Exception(Lang.PS("请设置时间程序初始值"));
            float val = 0;
            for (var i = 0; i < data.PumpSvs.Count; i++)
            {
                if (data.PumpSvs[i].Use && data.PumpSvs[i].Ope == 1)
                {
                    switch (i)
                    {
                        case 0:
                            val = data.PumpProgs[0].Sv0;
                            break;
                        case 1:
                            val = data.PumpProgs[0].Sv1;
                            break;
                        case 2:
                            val = data.PumpProgs[0].Sv2;
                            break;
                        case 3:
                            val = data.PumpProgs[0].Sv3;
                            break;
                        case 4:
                            val = data.PumpProgs[0].Sv4;
                            break;
                        case 5:
                            val = data.PumpProgs[0].Sv5;
                            break;
                    }
                    (Ctrls[i] as IUCPump).SetFlow(val, true);
                }
            }
        }

        /// <summary>
        ///     更新分析时间
        /// </summary>
        /// <param name="newAnalyTime">梯度更新为多少</param>
        protected virtual void UpdateCurrSeqAnalyTime(float newAnalyTime)
        {
            // The analysis time changes only while sampling with a Sampler that is in the analysis
            // phase, and only for a sequence whose analysis time follows the pump gradient.
            if (ctrlsForm.InsManage.IsSampling && ctrlsForm.InsManage.Smpler is Sampler)
            {
                var sampler = ctrlsForm.InsManage.Smpler as Sampler;
                if (sampler.SmplSStatus == Sampler.SStatus.Analy && ctrlsForm.InsManage.CurrSeq.IsAnalyTimeSetByPumpGradTime)
                {
                    log.Debug("梯度已修改，更新分析时间");
                    sampler.UpdateAnalyTime(newAnalyTime);
                }
            }
        }
        #region 泵Set

        /// <summary>
        /// Changing the unit converts the shown minimum and maximum pressure from the old unit,
        /// kept in the cell Tag, to the new one. The new unit is then stored in the Tag and in
        /// PumpSets.
        /// </summary>
        protected virtual void dgvSet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The Tag null check skips the value change raised while ConvertToPage fills a row,
            // when no previous unit is known yet.
            if (e.RowIndex >= 0 && e.ColumnIndex == clmSetUnit.Index && !dgvSet.Rows[e.RowIndex].IsNewRow
                 && dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag != null)
            {
                var newUnit = (PressUnit)Enum.Parse(typeof(PressUnit), (string)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Value);
                //转换单位显示
                var pumpMin = (float)SzUtil.Util.ConvertCellValue(dgvSet.Rows[e.RowIndex].Cells[clmSetMin.Index], typeof(float));
                // Both limits are read before either is rewritten, so each is converted from the
                // same old unit.
                var pumpMax = (float)SzUtil.Util.ConvertCellValue(dgvSet.Rows[e.RowIndex].Cells[clmSetMax.Index], typeof(float));
                dgvSet.Rows[e.RowIndex].Cells[clmSetMin.Index].Value =
                    SzUtil.Util.ConvertPressUnit(pumpMin, (PressUnit)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag,
                        newUnit);
                dgvSet.Rows[e.RowIndex].Cells[clmSetMax.Index].Value =
                    SzUtil.Util.ConvertPressUnit(pumpMax, (PressUnit)dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag,
                        newUnit);
                // Updating the Tag makes the next change convert from this unit. Without it, a
                // second change would convert from the original unit again.
                dgvSet.Rows[e.RowIndex].Cells[clmSetUnit.Index].Tag = newUnit;
                (ucData as PumpUCData).PumpSets[e.RowIndex].Unit = newUnit;
            }
        }

        /// <summary>
        /// ConvertToSet first writes the cells into the row's PumpSetData. The row's own pump then
        /// checks those pressure limits and that flow.
        /// </summary>
        protected virtual void dgvSet_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                var set = ConvertToSet(dgvSet.Rows[e.RowIndex]);
                // Each row's limits are checked against the pump in this row only.
                var pump = dgvSet.Rows[e.RowIndex].HeaderCell.Tag as IUCPump;
                pump.ValidatePressLimit(set.MinPress, set.MaxPress, set.Unit);
                pump.ValidateFlow(set.Flow);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Cancelling keeps the user on the row until the values pass.
                e.Cancel = true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only the flow column is checked while it is being edited. Pressure limits are checked
        /// for the whole row in dgvSet_RowValidating.
        /// </summary>
        protected virtual void dgvSet_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == clmSetFlow.Index)
                {
                    // The typed text is rounded to three decimals before the pump checks it. For
                    // example, 1.23456 is checked as 1.235. Text that does not parse also ends in
                    // the catch.
                    var val = float.Parse(float.Parse($"{e.FormattedValue}").ToString("N3"));
                    (dgvSet.Rows[e.RowIndex].HeaderCell.Tag as IUCPump).ValidateFlow(val);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                e.Cancel = true;
                MessageBox.Show($"[{e.FormattedValue}] " + ex.Message, Lang.PS("提示"));
            }
        }

        /// <summary>
        /// Stores the rounded value: flow to three decimals, pressures to two. This matches the
        /// precision used while validating.
        /// </summary>
        protected virtual void dgvSet_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == clmSetFlow.Index)
                dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(float.Parse($"{dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value}").ToString("N3"));
            else if (e.ColumnIndex == clmSetMin.Index || e.ColumnIndex == clmSetMax.Index)
                dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(float.Parse($"{dgvSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value}").ToString("N2"));
        }
        #endregion

        #region 泵梯度
        /// <summary>
        /// Recomputes the auto solvent cell, then requires a time and a flow. The shares and flow
        /// of a row can therefore only be committed as a consistent row.
        /// </summary>
        protected virtual void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // The placeholder row is left alone until it receives input.
                if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;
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
        /// Checks one edited gradient cell by column: time order, flow not negative, and share
        /// within 0 to 100.
        /// </summary>
        protected virtual void dgvGrad_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;
                // The read-only auto column is filled by AutoGridRow and needs no check.
                if (dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) return;
                if (e.ColumnIndex == clmGradTime.Index)
                {
                    // Time is rounded to one decimal first, so the neighbour comparison uses the
                    // value that will be stored.
                    var val = float.Parse(float.Parse($"{e.FormattedValue}").ToString("N1"));
                    ValidTime(dgvGrad, e.RowIndex, val);
                }
                else if (e.ColumnIndex == clmGradFlow.Index)
                {
                    var val = float.Parse($"{e.FormattedValue}");
                    if (val < 0) throw new Exception(Lang.PS("流速格式错误[{0}]", val));
                }
                else
                {
                    var val = float.Parse($"{e.FormattedValue}");
                    if (val < 0 || val > 100) throw new Exception(Lang.PS("比例必须0-100"));
                    // Entering 100 clears the other columns from Sv0 up to, but not including, the
                    // Sv5 column.
                    if (val == 100)
                        for (var i = clmGradSv0.Index; i < clmGradSv5.Index; i++)
                            if (dgvGrad.Columns[i].Index != e.ColumnIndex) dgvGrad.Rows[e.RowIndex].Cells[i].Value = 0;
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
        /// Rounds the stored gradient value. Column 7 (flow) keeps three decimals and all other
        /// columns keep one, so 12.345 in a share column becomes 12.3.
        /// </summary>
        protected virtual void dgvGrad_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;
            if (dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) return;
            // The edited text: Mono raises CellValidated before it stores the new value.
            var val = float.Parse($"{dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue}");
            switch (e.ColumnIndex)
            {
                case 7:
                    val = float.Parse(val.ToString("N3"));
                    break;
                default:
                    val = float.Parse(val.ToString("N1"));
                    break;
            }
            dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = val;
        }

        private void dgvGrad_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Toggling Use locks the percentage when the slot is off or has no percentage. Switching a
        /// slot off also sets a percentage it has to 0, so it drops out of the 100 total.
        /// </summary>
        private void dgvSv_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == clmSvUse.Index)
            {
                var chk = (bool)dgvSv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                dgvSv.Rows[e.RowIndex].Cells[clmSvPercent.Index].ReadOnly = !chk ||
                                                                            !((dgvSv.Rows[e.RowIndex].Tag as PumpSvData)
                                                                                .HasPercent);
                if (!chk && (dgvSv.Rows[e.RowIndex].Tag as PumpSvData).HasPercent)
                    dgvSv.Rows[e.RowIndex].Cells[clmSvPercent.Index].Value = 0;
            }
        }
        #endregion

        #region 分步
        /// <summary>
        /// Requires every visible program cell to hold a value. Then, in every row, hidden solvent
        /// cells that are still empty get the values of a freshly defaulted PumpProgData.
        /// </summary>
        private void dgvProg_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (dgvProg.Rows[e.RowIndex].IsNewRow) return;
                for (var i = 0; i < dgvProg.Columns.Count; i++)
                {
                    if (!dgvProg.Columns[i].Visible) continue;
                    // Any empty visible cell, time included, rejects the whole row.
                    if (dgvProg.Rows[e.RowIndex].Cells[i].Value == null) throw new Exception(Lang.PS("该行值不能为空"));
                }
                foreach (DataGridViewRow row in dgvProg.Rows)
                {
                    if (row.IsNewRow) continue;
                    //初始化当前行数据
                    var def = new PumpProgData();
                    def.Default();
                    for (var i = clmProgSv0.Index; i <= clmProgSv5.Index; i++)
                    {
                        // Only hidden and empty cells are filled, so values the user entered in a
                        // column that was later hidden are kept.
                        if (!dgvProg.Columns[i].Visible && row.Cells[i].Value == null)
                        {
                            if (i == clmProgSv0.Index) row.Cells[i].Value = def.Sv0;
                            else if (i == clmProgSv1.Index) row.Cells[i].Value = def.Sv1;
                            else if (i == clmProgSv2.Index) row.Cells[i].Value = def.Sv2;
                            else if (i == clmProgSv3.Index) row.Cells[i].Value = def.Sv3;
                            else if (i == clmProgSv4.Index) row.Cells[i].Value = def.Sv4;
                            else if (i == clmProgSv5.Index) row.Cells[i].Value = def.Sv5;
                        }
                    }
                }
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
        /// Time cells follow the same rules as the gradient grid. Solvent columns are checked as
        /// flows against the pump of their slot.
        /// </summary>
        private void dgvProg_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (dgvProg.Rows[e.RowIndex].IsNewRow) return;
                if (e.ColumnIndex == clmProgTime.Index)
                {
                    var val = float.Parse(float.Parse($"{e.FormattedValue}").ToString("N1"));
                    ValidTime(dgvProg, e.RowIndex, val);
                }
                else
                {
                    // Column 1 + i belongs to slot i, so the pump at index column minus 1
                    // validates the value.
                    var va = float.Parse($"{e.FormattedValue}");
                    (Ctrls[e.ColumnIndex - 1] as IUCPump).ValidateFlow(va);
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
        /// Stores the edited value rounded: one decimal for time in column 0, three for flows.
        /// </summary>
        private void dgvProg_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvProg.Rows[e.RowIndex].IsNewRow) return;
            var val = float.Parse($"{dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue}");
            switch (e.ColumnIndex)
            {
                case 0:
                    val = float.Parse(val.ToString("N1"));
                    break;
                default:
                    val = float.Parse(val.ToString("N3"));
                    break;
            }
            dgvProg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = val;
        }

        private void dgvProg_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Sends pressure limits, unit and flow from the settings grid to each checked pump.
        /// ConvertToData runs first so the values sent are the ones shown.
        /// </summary>
        protected virtual void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                ConvertToData();
                var data = ucData as PumpUCData;
                for (var i = 0; i < dgvSet.Rows.Count; i++)
                {
                    // Row i corresponds to Ctrls[i], as set up by ConvertToPage.
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        (Ctrls[i] as IUCPump).SetPressLimitUnit(data.PumpSets[i].MinPress, data.PumpSets[i].MaxPress,
                            data.PumpSets[i].Unit);
                        (Ctrls[i] as IUCPump).SetFlow(data.PumpSets[i].Flow, false);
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
        /// Starts each checked pump after CheckOperate allows it.
        /// </summary>
        protected virtual void btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                for (var i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                        (Ctrls[i] as IUCPump).Run(true);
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
        /// A pump that is purging gets PurgeStop and any other pump gets Run(false). Run(false) may
        /// not end a purge.
        /// </summary>
        protected virtual void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                for (var i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        // The purge state is read per pump, so a selection can mix purging and
                        // running pumps.
                        if ((Ctrls[i] as IUCPump).PumpStatus == Pump.Status.Purge)
                            (Ctrls[i] as IUCPump).PurgeStop();
                        else
                            (Ctrls[i] as IUCPump).Run(false);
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
        /// Collects the checked pumps for the dialog. After OK it starts purging on the checked
        /// rows with the flow and time chosen there.
        /// </summary>
        protected virtual void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                var pumps = new List<IUCPump>();
                for (var i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump);
                    }
                }
                var dlg = new PumpPurgeDlg(pumps);
                // Preset values shown in the dialog, which the user may change before confirming.
                dlg.Flow = 4;
                dlg.Time = 5;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    for (var i = 0; i < dgvSet.Rows.Count; i++)
                    {
                        if (IsPumpSetChecked(dgvSet.Rows[i]))
                        {
                            (Ctrls[i] as IUCPump).PurgeStart(dlg.Flow, dlg.Time);
                        }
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
        /// Initializes gradient pumps first, then time-program pumps. If the gradient step throws,
        /// the program step is not reached.
        /// </summary>
        protected virtual void btnGPInit_Click(object sender, EventArgs e)
        {
            try
            {
                CheckOperate(sender);
                // 梯度程序初始化
                GradRunInit();
                // 分步程序初始化
                ProgRunInit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works as a toggle. If any program is running it stops the running kinds; otherwise it
        /// uploads both curves and starts both programs, in that order.
        /// </summary>
        protected virtual void btnGPRun_Click(object sender, EventArgs e)
        {
            try
            {
                var data = ucData as PumpUCData;
                // Pumps of used slots that have a port must be connected. This is checked before
                // CheckOperate, so a disconnected pump is reported even when a program is running.
                for (int i = 0; i < data.PumpSvs.Count; i++)
                {
                    if (data.PumpSvs[i].Use && (Ctrls[i] as IUCPump).Com != null)
                        Ctrls[i].CheckConnect();//梯度程序使用泵必须连接
                }

                CheckOperate(sender);
                // The running state is read once for the branch choice, then read again for each
                // stop.
                if (IsGrading || IsProging)
                {
                    if (IsGrading)
                        GradRun(false);
                    if (IsProging)
                        ProgRun(false);
                }
                else
                {
                    // 设置梯度
                    SetGrad();
                    // 设置分步
                    SetProg();
                    // 开启梯度程序
                    GradRun(true);
                    // 开启分步程序
                    ProgRun(true);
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
        /// Rebuilds the gradient rows in ucData from the grid and draws one filled curve per
        /// visible solvent. The curves are stacked: curve i plots the running sum of Sv0 to Svi
        /// times flow over 100. For example, flow 2 with Sv0 30 and Sv1 70 gives 0.6 and 2.0.
        /// </summary>
        protected virtual void btnGradGraph_Click(object sender, EventArgs e)
        {
            try
            {
                var data = ucData as PumpUCData;
                data.PumpGrads.Clear();
                foreach (DataGridViewRow row in dgvGrad.Rows)
                {
                    if (row.IsNewRow) continue;
                    data.PumpGrads.Add(ConvertToGrad(row));
                }
                var curves = new List<CoordiCurve>();
                float val1 = 0f, val2 = 0f, val3 = 0f, val4 = 0f, val5 = 0f, val6 = 0, flow = 0;
                for (var i = 0; i < pumpNum; i++)
                {
                    // Hidden slots get no curve but still add to later sums, as 0, because
                    // ConvertToGrad saves hidden columns as 0.
                    if (!dgvGrad.Columns[i + 1].Visible) continue;

                    var curve = new CoordiCurve();
                    curve.Name = dgvGrad.Columns[i + 1].HeaderText;
                    // The first three slots get their own colours and all later slots share
                    // LightGreen.
                    curve.Color = i == 0 ? Color.LightBlue : (i == 1 ? Color.LightCoral : (i == 2 ? Color.Lime : Color.LightGreen));
                    curve.Pairs = new List<PointF>();
                    for (var j = 0; j < data.PumpGrads.Count; j++)
                    {
                        val1 = data.PumpGrads[j].Sv0;
                        val2 = data.PumpGrads[j].Sv1;
                        val3 = data.PumpGrads[j].Sv2;
                        val4 = data.PumpGrads[j].Sv3;
                        val5 = data.PumpGrads[j].Sv4;
                        val6 = data.PumpGrads[j].Sv5;
                        flow = data.PumpGrads[j].Flow;
                        var va = 0f;
                        switch (i)
                        {
                            case 0:
                                va = val1;
                                break;
                            case 1:
                                va = val2 + val1;
                                break;
                            case 2:
                                va = val3 + val2 + val1;
                                break;
                            case 3:
                                va = val4 + val3 + val2 + val1;
                                break;
                            case 4:
                                va = val5 + val4 + val3 + val2 + val1;
                                break;
                            case 5:
                                va = val6 + val5 + val4 + val3 + val2 + val1;
                                break;

                        }
                        var t = data.PumpGrads[j].Time;
                        curve.Pairs.Add(new PointF(t, va * flow / 100));

                    }
                    curves.Add(curve);
                }
                // Fill and Invalidate make the new curves show on the next paint.
                coordinate1.Curves = curves;
                coordinate1.Fill = true;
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
        /// Applies the solvent table. It requires at least one used slot, checks percentages,
        /// recomputes column visibility and the auto column, refreshes gradient rows and graph,
        /// enables only grids that have solvent columns, and finally copies the grids into ucData.
        /// </summary>
        protected virtual void btnSvOk_Click(object sender, EventArgs e)
        {
            // The saved solvent list is taken before any change, so the catch can put the grid
            // back.
            var svData = (ucData as PumpUCData).PumpSvs;
            try
            {
                var rowempty = true;    //一行都没有
                for (var i = 0; i < dgvSv.Rows.Count; i++)
                {
                    // Each Use cell is cast straight to bool. A row whose cell is not yet set
                    // throws, and the catch handles it.
                    if ((bool)dgvSv.Rows[i].Cells[clmSvUse.Index].Value)
                    {
                        rowempty = false;
                        break;
                    }
                }
                if (rowempty) throw new Exception(Lang.PS("至少选择一个"));
                //检查当前溶剂比例
                CheckSvPercents(false);

                //设置梯度列是否显示
                var selGradColId = GetAutoGradSvIdAndColumnVisible(true);
                for (var i = 0; i < dgvSv.Rows.Count; i++)
                {
                    // The auto column is read-only and grey in both normal and selected style. All
                    // other solvent columns get the grid's default colours back.
                    dgvGrad.Columns[i + 1].ReadOnly = i == selGradColId;
                    dgvGrad.Columns[i + 1].DefaultCellStyle.BackColor = i == selGradColId ? Color.LightGray : dgvGrad.DefaultCellStyle.BackColor;
                    dgvGrad.Columns[i + 1].DefaultCellStyle.SelectionBackColor = i == selGradColId ? Color.LightGray : dgvGrad.DefaultCellStyle.SelectionBackColor;
                }
                // Every gradient row is balanced again with the new auto column. A row whose other
                // shares exceed 100 throws and triggers the restore below.
                foreach (DataGridViewRow row in dgvGrad.Rows) AutoGridRow(row);
                btnGradGraph_Click(null, null);

                for (var i = 0; i < dgvSv.Rows.Count; i++)
                {
                    // A program column is shown for a slot that is in use and set to the time
                    // program.
                    var visible = clmSvOpe.Items.IndexOf(dgvSv.Rows[i].Cells[clmSvOpe.Index].Value) == 1 &&
                                  (bool)dgvSv.Rows[i].Cells[clmSvUse.Index].Value;
                    dgvProg.Columns[i + 1].Visible = visible;
                }
                var allGradSvHidden = true;
                var allProgSvHidden = true;
                for (var i = 0; i < pumpNum; i++)
                {
                    if (dgvProg.Columns[clmProgSv0.Index + i].Visible)
                    {
                        allProgSvHidden = false;
                        break;
                    }
                }
                for (var i = 0; i < pumpNum; i++)
                {
                    if (dgvGrad.Columns[clmGradSv0.Index + i].Visible)
                    {
                        allGradSvHidden = false;
                        break;
                    }
                }
                // Under Mono a column shown or hidden keeps its Fill width until the next layout, so the
                // cells would move under the mouse when the first row is added.
                dgvGrad.PerformLayout();
                dgvProg.PerformLayout();
                dgvGrad.Enabled = !allGradSvHidden;
                dgvProg.Enabled = !allProgSvHidden;

                //从表格转换到数据
                ConvertSvsGradsProgsToData();
            }
            catch (Exception ex)
            {
                // Rows are refilled from the list read at the start, which also resets their Tags
                // and the percentage read-only state.
                for (var i = 0; i < svData.Count; i++)
                {
                    ConvertToRow(dgvSv.Rows[i], svData[i]);
                }
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the percentages and sends them to every pump. Unlike the other command buttons it
        /// does not call CheckOperate.
        /// </summary>
        private void btnSvSet_Click(object sender, EventArgs e)
        {
            try
            {
                CheckSvPercents(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Inserts a copy of the selected gradient row just above it, with the time reduced by 0.1.
        /// For example, a row at 5.0 after a row at 4.0 gets a new row at 4.9. ValidTime rejects
        /// the insert when 4.9 would not fit between the neighbours.
        /// </summary>
        protected virtual void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvGrad.ReadOnly) return;
                if (dgvGrad.SelectedRows.Count > 0)
                {
                    var index = dgvGrad.SelectedRows[0].Index;
                    if (dgvGrad.Rows[index].ReadOnly || dgvGrad.Rows[index].IsNewRow) return;
                    var time = (float)dgvGrad.Rows[index].Cells[clmGradTime.Index].Value;
                    // Row 0 always fails this check, since its new time would not be 0.
                    ValidTime(dgvGrad, index, time - 0.1f);
                    // After the insert the selected row moves to index + 1, and its values are
                    // copied into the new row.
                    dgvGrad.Rows.Insert(index, 1);
                    for (var i = 0; i < dgvGrad.Columns.Count; i++)
                    {
                        if (i == clmGradTime.Index)
                            dgvGrad.Rows[index].Cells[i].Value = time - 0.1f;
                        else
                            dgvGrad.Rows[index].Cells[i].Value = dgvGrad.Rows[index + 1].Cells[i].Value;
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
        /// Removes each selected row both from PumpGrads, by its Tag, and from the grid.
        /// </summary>
        protected virtual void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvGrad.ReadOnly) return;
                foreach (DataGridViewRow row in dgvGrad.SelectedRows)
                {
                    if (row.IsNewRow || row.ReadOnly) continue;
                    (ucData as PumpUCData).PumpGrads.Remove(row.Tag as PumpGradData); //数据删除
                    dgvGrad.Rows.Remove(row); //界面删除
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
        /// Same insert rule as the gradient grid: copy the selected row above it with time reduced
        /// by 0.1.
        /// </summary>
        protected void tsmiProgInsert_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvProg.ReadOnly) return;
                if (dgvProg.SelectedRows.Count > 0)
                {
                    var index = dgvProg.SelectedRows[0].Index;
                    if (dgvProg.Rows[index].ReadOnly) return;
                    var time = (float)dgvProg.Rows[index].Cells[clmProgTime.Index].Value;
                    ValidTime(dgvProg, index, time - 0.1f);
                    // The original row is now at index + 1 and is the source of the copied cells.
                    dgvProg.Rows.Insert(index, 1);
                    for (var i = 0; i < dgvProg.Columns.Count; i++)
                    {
                        if (i == clmProgTime.Index)
                            dgvProg.Rows[index].Cells[i].Value = time - 0.1f;
                        else
                            dgvProg.Rows[index].Cells[i].Value = dgvProg.Rows[index + 1].Cells[i].Value;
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
        /// Removes selected program rows from PumpProgs by Tag and from the grid.
        /// </summary>
        protected void tsmiProgDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvProg.ReadOnly) return;
                foreach (DataGridViewRow row in dgvProg.SelectedRows)
                {
                    if (row.IsNewRow || row.ReadOnly) continue;
                    (ucData as PumpUCData).PumpProgs.Remove(row.Tag as PumpProgData); //数据删除
                    dgvProg.Rows.Remove(row); //界面删除
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        ///     定时更新状态
        /// </summary>
        public override void TimerUpdate()
        {
            // When this control is not current, it only re-enables panels left disabled. When it
            // is current, it locks editing during sampling or baseline tests, unlocks it
            // afterwards, and sets the run button text and the editability of the solvent and
            // gradient controls from the running state.
            if (!IsCurrent)
            {
                // Checking plSet.Enabled first makes the unlock run once, not on every tick.
                if (!plSet.Enabled)
                {
                    plSet.Enabled = plSv.Enabled = true;
                    dgvGrad.ReadOnly = false;
                }
            }
            else
            {
                // The lock is applied only on the tick where the panels are still enabled, so
                // later ticks leave them alone.
                if ((IsSampling || IsBaseTest) && plSet.Enabled)
                {
                    //采样和基线测试界面不能使用
                    plSet.Enabled = plSv.Enabled = false;
                    // When canGradUpdate is true, the gradient grid stays editable during
                    // sampling.
                    if (!canGradUpdate) dgvGrad.ReadOnly = true; //如果ucdata梯度可以修改为true，前面属性不修改
                    btnGPInit.Enabled = btnGPRun.Enabled = cbGPEnd.Enabled = false;
                }
                else if (!IsSampling && !IsBaseTest && !plSet.Enabled)
                {
                    //非采样和基线测试时恢复界面
                    plSet.Enabled = plSv.Enabled = true;
                    dgvGrad.ReadOnly = false;
                    btnGPInit.Enabled = btnGPRun.Enabled = cbGPEnd.Enabled = true;
                }
                // While sampling or testing, the button text and grid states below stay as locked
                // above.
                if (IsSampling || IsBaseTest) return;
                // The same button starts or stops, matching the toggle in btnGPRun_Click.
                btnGPRun.Text = IsGrading || IsProging ? Lang.PS("停止") : Lang.PS("开始");
                // The solvent table and end mode cannot change while a gradient runs, because they
                // define what the pumps are executing.
                dgvSv.Enabled = btnSvOk.Enabled = cbGPEnd.Enabled = !IsGrading;
                if (!canGradUpdate) dgvGrad.Enabled = !IsGrading; //如果可以修改梯度为true，前面属性不修改
            }
        }
        #region 溶剂警报设置
        /// <summary>
        /// Opens the solvent alarm dialog modally for the instrument manager. It changes nothing in
        /// this control's data.
        /// </summary>
        private void btnSvAlert_Click(object sender, EventArgs e)
        {
            var dlg = new SolventAlarmDlg(ctrlsForm.InsManage);
            dlg.ShowDialog();
        }
        #endregion
    }
}
