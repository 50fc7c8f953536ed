/*
 * A WinForms user control edits the gas chromatograph's column, injector, detector and
 * configuration settings on four tabs and drives the instrument through the first entry of Ctrls,
 * cast to IUCGC_GC9890. ConvertToData reads the controls into fresh sub-objects of the
 * GCUCData_GC9890 held in ucData, and ConvertToPage writes those sub-objects back to the controls.
 * Sample(true) converts before checking and sending the signal unit, while PreAnaly, Analy and
 * Prepare do not convert and act on whatever the last ConvertToData call stored, whether from
 * Sample or the Set button. The Set button validates every value before sending any, View fills
 * read-only labels and grid columns from one snapshot of the instrument's current parameters, and
 * TimerUpdate refreshes the two detector status buttons only while this form is the one the
 * instrument manager shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SzUtil;
using CyroDor;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using SzCtrlGC9890.Data;


namespace SzCtrlGC9890.Win
{
    /// <summary>
    /// This is the gas chromatograph control page. It moves settings between four tabs and
    /// GCUCData_GC9890, and sends them through Ctrls[0] as IUCGC_GC9890 during sampling,
    /// pre-analysis, analysis and preparation.
    /// </summary>
    public class GCUC_GC9890 : MyBaseUC
    {
        #region 变量

        /// <summary>
        /// There is one logger for the class, named after its declaring type.
        /// </summary>
        private static log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public GCUC_GC9890(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // InitializeComponent creates every control field, so all the caption assignments
            // below depend on it having run first; moved above it they would hit null fields.
            InitializeComponent();

            // ucData is built with this.Name, which InitializeComponent sets to "GCUC_GC9890".
            // This line therefore has to stay after InitializeComponent.
            ucName = Lang.PS("气相");
            // 初始化控件数据类
            ucData = new GCUCData_GC9890(ctrlService, this.Name);

            // The designer's English captions are replaced with strings from Lang.PS. Unit
            // suffixes such as "[min]" and "[℃]" are appended after the lookup, so Lang.PS only
            // receives the bare term.
            this.tpColumn.Text = Lang.PS("柱室");
            this.tpDetector.Text = Lang.PS("检测器");
            this.tpInjector.Text = Lang.PS("进样器");
            this.tpConfig.Text = Lang.PS("配置");
            this.lbColumnTempStatus.Text = Lang.PS("柱温状态");
            this.lbColumnBalanceTime.Text = Lang.PS("柱温平衡时间") + "[min]";
            this.lbColumnMaxTemp.Text = Lang.PS("最高柱温") + "[℃]";
            this.lbColumnProgInitTemp.Text = Lang.PS("初始数值") + "[℃]";
            this.lbColumnProgInitTime.Text = Lang.PS("初始时间") + "[min]";
            this.lbColumnTemp.Text = Lang.PS("柱温") + "[℃]";

            // The value labels stay empty until View fills them from the instrument.
            this.lbColumnProgInitTempValue.Text = "";
            // The two program-start value labels are not part of the chained blanking further
            // down, so they are cleared here on their own.
            this.lbColumnProgInitTimeValue.Text = "";
            
            // Concatenating the int 1 or 2 onto the translated term turns it into text, so "信号" +
            // 1 yields the translated signal word followed by "1".
            this.lbDtcrA.Text = Lang.PS("检测器") + "(A)";
            this.lbDtcrB.Text = Lang.PS("检测器") + "(B)";
            this.lbDtcrSignal1.Text = Lang.PS("信号") + 1;
            this.lbDtcrSignal2.Text = Lang.PS("信号") + 2;
            this.lbDtcrComp1.Text = Lang.PS("单柱补偿") + 1;
            this.lbDtcrComp2.Text = Lang.PS("单柱补偿") + 2;
            this.lbInjTempA.Text = Lang.PS("进样器") + "(A)";
            this.lbInjTempB.Text = Lang.PS("进样器") + "(B)";
            // The wash group holds its own A/B labels with the same text as the temperature group,
            // because each GroupBox contains separate Label controls.
            this.lbInjWashA.Text = Lang.PS("进样器") + "(A)";
            this.lbInjWashB.Text = Lang.PS("进样器") + "(B)";
            this.lbInjWashOffTime.Text = Lang.PS("关时间") + "[min]";
            this.lbInjWashOnTime.Text = Lang.PS("开时间") + "[min]";
            this.lbInjWashStatus.Text = Lang.PS("状态");
            this.lbInjTempStatus.Text = Lang.PS("温度状态");
            this.lbDtcrDetStatus.Text = Lang.PS("检测状态");
            this.lbDtcrTempStatus.Text = Lang.PS("温度状态");
            
            // The configuration tab's labels match the ten free-text boxes read by
            // ConvertToConfigData; the gas flow, hydrogen and air labels carry a flow unit suffix.
            this.lbConfigModel.Text = Lang.PS("仪器型号");
            this.lbConfigNo.Text = Lang.PS("仪器编号");
            this.lbConfigAir.Text = Lang.PS("空气") + "[ml/min]";
            this.lbConfigHydrogen.Text = Lang.PS("氢气") + "[ml/min]";
            this.lbConfigColumnSpec.Text = Lang.PS("柱规格");
            this.lbConfigColumnType.Text = Lang.PS("柱类型");
            this.lbConfigGasFlow.Text = Lang.PS("载气流速") + "[ml/min]";
            this.lbConfigGasType.Text = Lang.PS("载气类型");
            this.lbConfigSensitivity.Text = Lang.PS("灵敏度");
            this.lbConfigAttenuation.Text = Lang.PS("衰减");
            this.lbDtcrUnit.Text = Lang.PS("信号单位");

            // Chained assignment sets every status checkbox caption to the same "on" text.
            this.cbColumnTempStatus.Text =
                this.cbInjTempStatusA.Text = this.cbInjTempStatusB.Text =
                this.cbInjWashStatusA.Text = this.cbInjWashStatusB.Text =
                this.cbDtcrTempStatusA.Text = this.cbDtcrTempStatusB.Text = Lang.PS("开");

            // All current-value labels start blank, replacing the designer placeholder "Value".
            this.lbColumnTempStatusValue.Text = this.lbColumnBalanceTimeValue.Text = this.lbColumnMaxTempValue.Text =
                this.lbColumnTempValue.Text = this.lbInjWashOffTimeBValue.Text = this.lbInjWashOffTimeAValue.Text =
                this.lbInjWashOnTimeBValue.Text = this.lbInjWashOnTimeAValue.Text = this.lbInjTempBValue.Text =
                this.lbInjTempAValue.Text = this.lbInjWashStatusAValue.Text = this.lbInjWashStatusBValue.Text =
                this.lbInjTempStatusAValue.Text = this.lbInjTempStatusBValue.Text =
                this.lbDtcrTempStatusAValue.Text = this.lbDtcrTempStatusBValue.Text =
                this.lbDtcrTempBValue.Text = this.lbDtcrTempAValue.Text = "";

            // These three radio buttons stand for compensation modes 0, 1 and 2, which
            // ConvertToDtcrData reads and ConvertToDtcrPage sets.
            this.rbDtcrComp1.Text = Lang.PS("录制单柱补偿") + 1;
            this.rbDtcrComp2.Text = Lang.PS("录制单柱补偿") + 2;
            this.rbDtcrCompBoth.Text = Lang.PS("同时录制1和2");

            // gbProgTemp and gbDtcrComp are also the containers that cbColumnProgTemp and
            // cbDtcrComp enable and disable through their CheckedChanged handlers.
            this.gbDtcrComp.Text = Lang.PS("单柱补偿");
            this.gbDtcrSignal.Text = Lang.PS("信号输出");
            this.gbDtcrTemp.Text = Lang.PS("检测器温度");
            this.gbInjTemp.Text = Lang.PS("进样器温度");
            this.gbProgTemp.Text = Lang.PS("程升参数");
            this.gbWash.Text = Lang.PS("进样清洗");

            // Both detector status buttons start with a generic caption; TimerUpdate overwrites it
            // with a not-installed, off or on text on each tick while the form is current.
            this.btnDtcrDetStatusA.Text = this.btnDtcrDetStatusB.Text = Lang.PS("状态");
            // btnDtcrSignal and btnSet share a caption but differ in effect: btnDtcrSignal sends
            // only the two signal selections, while btnSet validates and sends every setting.
            this.btnDtcrSignal.Text = Lang.PS("设置");
            this.btnSet.Text = Lang.PS("设置");
            this.btnView.Text = Lang.PS("查看");
            this.cbColumnProgTemp.Text = Lang.PS("程升参数");
            this.cbDtcrComp.Text = Lang.PS("单柱补偿");
            // The editable program columns carry units in their headers, while the read-only
            // current-value columns below share one header and are filled only by btnView_Click.
            this.clmColumnProgEndTemp.HeaderText = Lang.PS("终止数值") + "[℃]";
            this.clmColumnProgEndTime.HeaderText = Lang.PS("终止时间") + "[min]";
            this.clmColumnProgRate.HeaderText = Lang.PS("升温速率") + "[℃/min]";

            // The three read-only columns share one "current value" header.
            this.clmColumnProgEndTempCurr.HeaderText =
                this.clmColumnProgEndTimeCurr.HeaderText = this.clmColumnProgRateCurr.HeaderText = Lang.PS("当前值");
        }

        #endregion

        #region 基本实现函数
        /// <summary>
        /// 采样
        /// </summary>
        public override void Sample(bool start)
        {
            // Any exception from base.Sample, the conversion, the data check or the unit call ends
            // in the catch below.
            try
            {
                // 控件预处理
                base.Sample(start);

                // This is read before the start check, but it is only used after conversion in the
                // start branch.
                GCUCData_GC9890 tmpData = this.ucData as GCUCData_GC9890;
                // With start false only base.Sample runs, and nothing is converted or sent to the
                // instrument. With start true, an INI value of exactly "1" under
                // gc9890_nocheckdata skips CheckSampleData, and any other returned value keeps the
                // check.
                if (start)
                {
                    // 转换
                    this.ConvertToData();

                    // ConvertToData replaces the sub-objects on the same ucData instance, so this
                    // cast yields the freshly converted values.
                    tmpData = this.ucData as GCUCData_GC9890;

                    // 参数检查
                    if (SysConfig.ConfigManage.GetINIConfigValue("gc9890_nocheckdata") != "1")
                        (this.Ctrls[0] as IUCGC_GC9890).CheckSampleData(tmpData);
                    
                    // 设定信号输出单位
                    (this.Ctrls[0] as IUCGC_GC9890).SetDtcrSignalUnit(this.ctrlsForm.InsManage, tmpData.DtcrData.DtcrSignalUnit);
                }
            }
            catch (Exception e)
            {
                // The message and the stack trace are written as two separate error entries.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                // The error also goes to the instrument manager's message log, tagged with this
                // page's localized name.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, e.Message));
                // Sampling rethrows so the caller can abort the run. Only the message survives, so
                // the type and stack trace are logged above first.
                throw new Exception(e.Message);
            }
        }


        /// <summary>
        /// 预分析
        /// </summary>
        public override void PreAnaly()
        {
            // Every failure in the steps below, including a null Ctrls[0] cast, is caught and
            // logged rather than passed on.
            try
            {
                // 控件预处理
                base.PreAnaly();

                // The zeroing flag comes from the last converted data, not from the current
                // controls.
                GCUCData_GC9890 tmpData = this.ucData as GCUCData_GC9890;
                // PreAnaly stops here only when a port object exists and is closed. With no port
                // object at all it goes on and may zero the detector.
                if ((this.Ctrls[0] as MyCtrl).Com != null && !(this.Ctrls[0] as MyCtrl).Com.IsOpen)
                    return;

                // 设定检测器零点
                if (tmpData.DtcrData.IsSampleZero)
                    (this.Ctrls[0] as IUCGC_GC9890).SetDtcrZero(ctrlsForm.InsManage);
            }
            catch (Exception e)
            {
                // Logging mirrors Sample, with message and stack trace as separate entries.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                // Pre-analysis errors are logged and swallowed, so a failed zeroing does not stop
                // the run.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, e.Message));
            }
        }

        /// <summary>
        /// 分析
        /// </summary>
        public override void Analy(bool start)
        {
            // Failures in starting or stopping the temperature program are caught below and not
            // rethrown.
            try
            {
                // base.Analy runs before any program command, for both start and stop.
                base.Analy(start);

                // Analy does not convert, so tmpData holds the values from the last ConvertToData
                // call, made by Sample(true) or the Set button.
                GCUCData_GC9890 tmpData = this.ucData as GCUCData_GC9890;
                // On start, the initial temperature and time are sent first, then the segment
                // list, and only then is the program started; on stop, the program is halted only
                // if the stored data had programming switched on.
                if (start)
                {
                    // 程升启动
                    if (tmpData.ColumnData.IsProgTemp)
                    {
                        (this.Ctrls[0] as IUCGC_GC9890).SetColumnProgTemp(
                            ctrlsForm.InsManage, tmpData.ColumnData.IsProgTemp
                            , tmpData.ColumnData.ProgInitTemp, tmpData.ColumnData.ProgInitTime);
                        (this.Ctrls[0] as IUCGC_GC9890).SetColumnProgTemp(ctrlsForm.InsManage, tmpData.ColumnData.IsProgTemp, tmpData.ColumnData.ProgList);
                        (this.Ctrls[0] as IUCGC_GC9890).RunProgTemp(true);
                    }
                }
                else
                {
                    // 程升停止
                    if (tmpData.ColumnData.IsProgTemp)
                        (this.Ctrls[0] as IUCGC_GC9890).RunProgTemp(false);
                }
            }
            catch (Exception e)
            {
                // Same two-entry logging as the other run hooks.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                // Analysis errors are swallowed here, unlike Sample and Prepare, which rethrow.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, e.Message));
            }
        }


        /// <summary>
        /// 准备
        /// </summary>
        public override void Prepare(bool start)
        {
            // Failures here are logged and rethrown from the catch below.
            try
            {
                // base.Prepare runs before any instrument command in both directions.
                base.Prepare(start);

                // Like Analy, Prepare reads the last converted data and does not convert itself.
                GCUCData_GC9890 tmpData = this.ucData as GCUCData_GC9890;
                // Start and stop mirror each other: start runs the instrument, then starts
                // compensation recording when enabled, then starts the signal; stop ends the
                // signal, drops compensation when enabled, and only then stops the run.
                if (start)
                {
                    // 启动运行
                    (this.Ctrls[0] as IUCGC_GC9890).Run(true);

                    // 补偿录制
                    if (tmpData.DtcrData.IsDtcrComp)
                        (this.Ctrls[0] as IUCGC_GC9890).DtcrStartComp(
                            ctrlsForm.InsManage, tmpData.DtcrData.DtcrComp1, tmpData.DtcrData.DtcrComp2
                            , tmpData.DtcrData.DtcrCompMode);
                    
                    // 启动信号
                    (this.Ctrls[0] as IUCGC_GC9890).DtcrSignalStart(ctrlsForm.InsManage); 
                }
                else
                {
                    // 结束信号
                    (this.Ctrls[0] as IUCGC_GC9890).DtcrSignalEnd(ctrlsForm.InsManage); 
                    
                    // 补偿丢弃
                    if (tmpData.DtcrData.IsDtcrComp)
                        (this.Ctrls[0] as IUCGC_GC9890).DtcrAbandomComp(ctrlsForm.InsManage);

                    // 终止运行
                    (this.Ctrls[0] as IUCGC_GC9890).Run(false); 
                }
            }
            catch (Exception e)
            {
                // The full trace is logged here because the rethrown exception carries only the
                // message.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, e.Message));
                // Preparation failures rethrow with the message only, after logging the full trace
                // above.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 界面转换到数据类
        /// </summary>
        public override void ConvertToData()
        {
            // 获取数据
            GCUCData_GC9890 data = this.ucData as GCUCData_GC9890;
            // Each call builds new sub-objects from the controls, so references taken earlier keep
            // the old values.
            data.ColumnData = this.ConvertToColumnData();
            // The four sections are independent, so their order here does not matter; each
            // assignment replaces the previous sub-object on the same ucData instance.
            data.InjData = this.ConvertToInjData();
            data.DtcrData = this.ConvertToDtcrData();
            data.ConfigData = this.ConvertToConfigData();
        }
        
        /// <summary>
        /// 初始化操作权限
        /// </summary>
        /// <param name="canCtrl"></param>
        public override void InitOpeEnabled(bool canCtrl)
        {
            // Operation rights enable only the action buttons. Editing fields are governed
            // separately by CurrentEnabled.
            this.btnSet.Enabled = this.btnView.Enabled = canCtrl;
            // TimerUpdate sets the two detector status buttons' Enabled from the instrument status
            // on each tick while the form is current, so their state here can change on the next
            // tick.
            this.btnDtcrDetStatusA.Enabled = this.btnDtcrDetStatusB.Enabled = this.btnDtcrSignal.Enabled = canCtrl;
        }

        /// <summary>
        /// 是否忙碌中
        /// </summary>
        public override bool IsUsing
        {
            // The busy state is taken unchanged from the base class.
            get
            {
                return base.IsUsing;
            }
        }

        /// <summary>
        /// 检查操作
        /// </summary>
        public override void CheckOperate(object sender)
        {
            // No page-specific checks are added to the base operation check.
            base.CheckOperate(sender);
        }

        /// <summary>
        /// 当前工作状态
        /// </summary>
        /// <param name="canUse"></param>
        public override void CurrentEnabled(bool canUse)
        {
            // This enables or disables all editable fields and groups together. The program and
            // compensation groups are enabled here regardless of their checkboxes.
            this.nudColumnTemp.Enabled = this.nudColumnMaxTemp.Enabled = this.nudColumnBalanceTime.Enabled = canUse;
            // Disabling a GroupBox disables every control inside it, such as the program grid, the
            // compensation radio buttons and the wash fields.
            this.gbProgTemp.Enabled = this.gbWash.Enabled = this.gbDtcrComp.Enabled = this.gbDtcrSignal.Enabled = this.gbDtcrTemp.Enabled = this.gbInjTemp.Enabled = canUse;
            this.cbColumnProgTemp.Enabled = this.cbDtcrComp.Enabled = canUse;
        }

        /// <summary>
        /// 界面转换
        /// </summary>
        protected override void ConvertToPage()
        {
            // 获取相关控件数据类
            GCUCData_GC9890 data = (this.ucData as GCUCData_GC9890);

            // All four sub-objects come from the same ucData instance, so ConvertToDtcrPage, which
            // reads its mode lists from ucData, sees the same DtcrData it is passed here.
            ColumnData columnData = data.ColumnData;
            InjData injData = data.InjData;
            DtcrData dtcrData = data.DtcrData;
            ConfigData configData = data.ConfigData;

            // The column page is written first; it rebuilds the three grid rows that
            // ConvertToColumnDataProgTemp and btnView_Click later index.
            this.ConvertToColumnPage(columnData);
            this.ConvertToInjPage(injData);
            this.ConvertToDtcrPage(dtcrData);
            this.ConvertToConfigPage(configData);
        }


        /// <summary>
        /// 当前测量线管理页面
        /// </summary>
        protected override bool IsCurrent
        {
            // True only when the form hosting this control is the one InsManage reports as
            // current.
            get
            {
                // This is false when InsManage is null, so TimerUpdate returns before touching
                // Ctrls[0].
                return this.ctrlsForm.InsManage != null && (this.ctrlsForm == this.ctrlsForm.InsManage.CurrCtrlsForm);
            }
        }

        #endregion

        #region 转换函数

        /// <summary>
        /// 界面-》柱室
        /// </summary>
        private ColumnData ConvertToColumnData()
        {
            // 柱温
            ColumnData columnData = new ColumnData();

            // Each decimal is cast to float, so a value like 12.34 becomes the nearest float; the
            // temperature boxes allow no decimals and the time boxes two.
            columnData.Temp = (float)this.nudColumnTemp.Value;
            columnData.MaxTemp = (float)this.nudColumnMaxTemp.Value;
            columnData.BalanceTime = (float)this.nudColumnBalanceTime.Value;
            // The checkbox gives the column temperature on/off state, which btnSet_Click sends
            // through SetColumnTempStatus.
            columnData.IsTempOpen = this.cbColumnTempStatus.Checked;
            
            // 程升参数
            columnData.ProgInitTemp = (float)this.nudColumnProgInitTemp.Value;
            // The initial program time comes from a box with two decimal places and a minimum of
            // 0.
            columnData.ProgInitTime = (float)this.nudColumnProgInitTime.Value;
            // IsProgTemp later decides whether btnSet_Click validates the program values and
            // whether Analy starts or stops the program.
            columnData.IsProgTemp = this.cbColumnProgTemp.Checked;
            // The segment list is rebuilt from the grid on every conversion, so earlier ProgList
            // references keep their old segments.
            columnData.ProgList = this.ConvertToColumnDataProgTemp();

            return columnData;
        }

        /// <summary>
        /// 界面-》柱室程升参数
        /// </summary>
        private List<ColumnProgTemp> ConvertToColumnDataProgTemp()
        {
            // A new list is built each call, so the caller owns it.
            List<ColumnProgTemp> list = new List<ColumnProgTemp>();
            // The grid always holds exactly three rows, because ConvertToColumnPage adds three.
            // This loop therefore always yields three segments, empty rows included.
            for (int i = 0; i < 3; i++)
            {
                // Util.ConvertCellValue decides what an empty cell becomes. The list always has
                // three entries whatever the user typed.
                float tmpEndTemp = (float)Util.ConvertCellValue(this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTemp.Index], typeof(float));
                // Cells are found by each column's Index rather than a fixed number; the editable
                // columns sit at 0, 2 and 4, interleaved with the read-only current-value columns.
                float tmpEndTime = (float)Util.ConvertCellValue(this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTime.Index], typeof(float));
                float tmpRate = (float)Util.ConvertCellValue(this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgRate.Index], typeof(float));
                // The ColumnProgTemp constructor takes the rate first, then end temperature, then
                // end time, which is not the order the cells are read above.
                list.Add(new ColumnProgTemp(tmpRate, tmpEndTemp, tmpEndTime));
            }

            // The result always has three segments, matching the fixed grid row count.
            return list;
        }

        /// <summary>
        /// 界面-》进样器
        /// </summary>
        private InjData ConvertToInjData()
        {
            // The injector data is rebuilt from the controls on each call, with A and B fields
            // read side by side.
            InjData data = new InjData();
            data.InjTempA = (float)this.nudInjTempA.Value;
            data.InjTempB = (float)this.nudInjTempB.Value;
            data.IsInjTempAOpen = this.cbInjTempStatusA.Checked;
            data.IsInjTempBOpen = this.cbInjTempStatusB.Checked;
            // Wash on and off times come from boxes with two decimal places and a minimum of 0.
            data.InjWashOnTimeA = (float)this.nudInjWashOnTimeA.Value;
            data.InjWashOnTimeB = (float)this.nudInjWashOnTimeB.Value;
            data.InjWashOffTimeA = (float)this.nudInjWashOffTimeA.Value;
            data.InjWashOffTimeB = (float)this.nudInjWashOffTimeB.Value;
            data.IsInjWashAOpen = this.cbInjWashStatusA.Checked;
            data.IsInjWashBOpen = this.cbInjWashStatusB.Checked;

            return data;
        }

        /// <summary>
        /// 界面-》检测器
        /// </summary>
        private DtcrData ConvertToDtcrData()
        {
            // A new DtcrData is created, so the signal mode, compensation mode and unit lists used
            // by ConvertToDtcrPage are whatever this type provides by default.
            DtcrData data = new DtcrData();
            data.DtcrTempA = (float)this.nudDtcrTempA.Value;
            data.DtcrTempB = (float)this.nudDtcrTempB.Value;
            data.IsDtcrTempAOpen = this.cbDtcrTempStatusA.Checked;
            data.IsDtcrTempBOpen = this.cbDtcrTempStatusB.Checked;
            // With nothing selected SelectedIndex is -1, which the byte cast turns into 255 under
            // C#'s default unchecked context.
            data.DtcrSignal1 = (byte)this.cbDtcrSignal1.SelectedIndex;
            data.DtcrSignal2 = (byte)this.cbDtcrSignal2.SelectedIndex;
            // The compensation source indexes follow the same -1 to 255 rule as the signal indexes
            // above.
            data.DtcrComp1 = (byte)this.cbDtcrComp1.SelectedIndex;
            data.DtcrComp2 = (byte)this.cbDtcrComp2.SelectedIndex;
            // The compensation mode is 0 for signal 1, 1 for signal 2 and 2 for both, with "both"
            // as the fallback. ConvertToDtcrPage maps it back with the same numbers.
            data.DtcrCompMode = (byte)(this.rbDtcrComp1.Checked ? 0 : (this.rbDtcrComp2.Checked ? 1 : 2));
            // IsDtcrComp decides whether Prepare starts or drops compensation recording.
            data.IsDtcrComp = this.cbDtcrComp.Checked;
            // The unit is the selected list item and is null when nothing is selected.
            data.DtcrSignalUnit = (string)this.cboxDtcrUnit.SelectedItem;
            // The returned object carries the signal unit that Sample(true) and btnSet_Click send
            // to the instrument.
            return data;
        }

        /// <summary>
        /// 界面-》配置
        /// </summary>
        private ConfigData ConvertToConfigData()
        {
            // Configuration values are free text: each is trimmed, so " 30 " becomes "30", but
            // none is parsed or checked here.
            ConfigData data = new ConfigData();

            data.Air = this.tbConfigAir.Text.Trim();
            data.Attenuation = this.tbConfigAttenuation.Text.Trim();
            data.ColumnSpec = this.tbConfigColumnSpec.Text.Trim();
            data.ColumnType = this.tbConfigColumnType.Text.Trim();
            data.GasFlow = this.tbConfigGasFlow.Text.Trim();
            data.GasType = this.tbConfigGasType.Text.Trim();
            data.Hydrogen = this.tbConfigHydrogen.Text.Trim();
            data.Model = this.tbConfigModel.Text.Trim();
            data.No = this.tbConfigNo.Text.Trim();
            data.Sensitivity = this.tbConfigSensitivity.Text.Trim();

            // These values are stored only in ucData; no code in this control sends them to the
            // instrument.
            return data;
        }
        #endregion

        #region 转换界面

        /// <summary>
        /// 柱室-》界面
        /// </summary>
        private void ConvertToColumnPage(ColumnData columnData)
        {
            // The float is round-tripped through its string form into decimal. NumericUpDown
            // throws if the value falls outside its -999..999 range.
            this.nudColumnTemp.Value = decimal.Parse(columnData.Temp + "");
            // The float-to-string step and decimal.Parse both use the current culture, so a value
            // such as 150.5f becomes "150.5" and then 150.5m; a value outside the control's
            // Minimum..Maximum range throws.
            this.nudColumnMaxTemp.Value = decimal.Parse(columnData.MaxTemp + "");
            this.nudColumnBalanceTime.Value = decimal.Parse(columnData.BalanceTime + "");
            // The column temperature status checkbox has no handler, so setting it only changes
            // its check mark.
            this.cbColumnTempStatus.Checked = columnData.IsTempOpen;
            this.nudColumnProgInitTemp.Value = decimal.Parse(columnData.ProgInitTemp + "");
            this.nudColumnProgInitTime.Value = decimal.Parse(columnData.ProgInitTime + "");
            // Setting Checked also raises cbColumnProgTemp_CheckedChanged, which sets the same
            // Enabled value again.
            this.gbProgTemp.Enabled = 
                this.cbColumnProgTemp.Checked = columnData.IsProgTemp;

            // The rows are rebuilt each time. All three rows are always added, and rows beyond
            // ProgList.Count are left blank.
            this.dgvProgTemp.Rows.Clear();
            // Three rows are added even when ProgList is empty, keeping the row count that the
            // conversion loop and btnView_Click index by number.
            for (int i = 0; i < 3; i++)
            {
                int index = this.dgvProgTemp.Rows.Add();
                // With two stored segments, rows 0 and 1 are filled and row 2 stays blank;
                // segments past the third are not shown.
                if (columnData.ProgList.Count > i)
                {
                    // Rows are addressed by i, which matches index because the grid was just
                    // cleared.
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTemp.Index].Value = columnData.ProgList[i].EndTemp;
                    // Values are stored in the cells as numbers, and the grid's text columns
                    // display them as text.
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTime.Index].Value = columnData.ProgList[i].EndTime;
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgRate.Index].Value = columnData.ProgList[i].Rate;
                }
            }
        }
        
        /// <summary>
        /// 进样器-》界面
        /// </summary>
        private void ConvertToInjPage(InjData injData)
        {
            // Injector values follow the same float-to-decimal round trip as the column page.
            this.nudInjTempA.Value = decimal.Parse(injData.InjTempA + "");
            this.nudInjTempB.Value = decimal.Parse(injData.InjTempB + "");
            this.cbInjTempStatusA.Checked = injData.IsInjTempAOpen;
            this.cbInjTempStatusB.Checked = injData.IsInjTempBOpen;
            // The wash time boxes have a minimum of 0, so a negative stored time throws here.
            this.nudInjWashOnTimeA.Value = decimal.Parse(injData.InjWashOnTimeA + "");
            this.nudInjWashOnTimeB.Value = decimal.Parse(injData.InjWashOnTimeB + "");
            this.nudInjWashOffTimeA.Value = decimal.Parse(injData.InjWashOffTimeA + "");
            this.nudInjWashOffTimeB.Value = decimal.Parse(injData.InjWashOffTimeB + "");
            this.cbInjWashStatusA.Checked = injData.IsInjWashAOpen;
            this.cbInjWashStatusB.Checked = injData.IsInjWashBOpen;
        }
        
        /// <summary>
        /// 检测器-》界面
        /// </summary>
        private void ConvertToDtcrPage(DtcrData dtcrData)
        {
            // The four combo lists are cleared before refilling, so repeated page loads do not
            // stack duplicate modes.
            this.cbDtcrSignal1.Items.Clear();
            // Clearing also resets SelectedIndex to -1 on each list until it is set further down.
            this.cbDtcrSignal2.Items.Clear();
            this.cbDtcrComp1.Items.Clear();
            this.cbDtcrComp2.Items.Clear();
            this.cbDtcrSignal1.Items.AddRange((this.ucData as GCUCData_GC9890).DtcrData.DtcrSignalModes);
            this.cbDtcrSignal2.Items.AddRange((this.ucData as GCUCData_GC9890).DtcrData.DtcrSignalModes);
            this.cbDtcrComp1.Items.AddRange((this.ucData as GCUCData_GC9890).DtcrData.DtcrCompModes);
            this.cbDtcrComp2.Items.AddRange((this.ucData as GCUCData_GC9890).DtcrData.DtcrCompModes);
            this.cboxDtcrUnit.Items.AddRange((this.ucData as GCUCData_GC9890).DtcrData.DtcrSignalUnits);

            // Assigning Checked raises CheckedChanged only when the value changes, so the next
            // line sets the group's Enabled state for the unchanged case too.
            this.cbDtcrComp.Checked = dtcrData.IsDtcrComp;
            // The compensation group follows the checkbox. The CheckedChanged handler keeps it in
            // step afterwards.
            this.gbDtcrComp.Enabled = this.cbDtcrComp.Checked;
            // The detector temperature boxes accept -999 to 999 with no decimals.
            this.nudDtcrTempA.Value = decimal.Parse(dtcrData.DtcrTempA + "");
            this.nudDtcrTempB.Value = decimal.Parse(dtcrData.DtcrTempB + "");
            // The two detector temperature status checkboxes have no handlers, so these
            // assignments only change their check marks.
            this.cbDtcrTempStatusA.Checked =  dtcrData.IsDtcrTempAOpen;
            this.cbDtcrTempStatusB.Checked = dtcrData.IsDtcrTempBOpen;
            // SelectedIndex must fall within the lists filled above, so the AddRange calls must
            // come first. A stored index past the list end throws.
            this.cbDtcrSignal1.SelectedIndex = dtcrData.DtcrSignal1;
            // The indexes written here are the same ones ConvertToDtcrData read from
            // SelectedIndex.
            this.cbDtcrSignal2.SelectedIndex = dtcrData.DtcrSignal2;
            this.cbDtcrComp1.SelectedIndex = dtcrData.DtcrComp1;
            this.cbDtcrComp2.SelectedIndex = dtcrData.DtcrComp2;
            // Exactly one radio button matches a mode of 0, 1 or 2. Any other mode leaves all
            // three unchecked, and it reads back as 2.
            this.rbDtcrComp1.Checked = dtcrData.DtcrCompMode == 0;
            // Setting one radio button to true in a group clears the others, and the false
            // assignments leave the chosen one checked.
            this.rbDtcrComp2.Checked = dtcrData.DtcrCompMode == 1;
            this.rbDtcrCompBoth.Checked = dtcrData.DtcrCompMode == 2;
            // Selecting by item needs the unit list loaded first. A unit that is not in the list
            // leaves nothing selected.
            this.cboxDtcrUnit.SelectedItem = dtcrData.DtcrSignalUnit;
        }

        /// <summary>
        /// 配置-》界面
        /// </summary>
        private void ConvertToConfigPage(ConfigData configData)
        {
            // A null field shows as an empty box, because TextBox treats a null Text as empty.
            this.tbConfigModel.Text = configData.Model;
            this.tbConfigNo.Text = configData.No;
            this.tbConfigColumnSpec.Text = configData.No;
            this.tbConfigColumnType.Text = configData.ColumnType;
            this.tbConfigColumnSpec.Text = configData.ColumnSpec;
            // The remaining fields are copied one to one from ConfigData into their boxes.
            this.tbConfigGasFlow.Text = configData.GasFlow;
            this.tbConfigGasType.Text = configData.GasType;
            this.tbConfigHydrogen.Text = configData.Hydrogen;
            this.tbConfigAir.Text = configData.Air;
            this.tbConfigSensitivity.Text = configData.Sensitivity;
            this.tbConfigAttenuation.Text = configData.Attenuation;
        }

        #endregion

        #region 内部控件事件函数

        /// <summary>
        /// 程升是否有效
        /// </summary>
        private void cbColumnProgTemp_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking programming disables the whole program group, including the initial
            // values and the segment grid.
            this.gbProgTemp.Enabled = this.cbColumnProgTemp.Checked;
        }

        /// <summary>
        /// 设置检测器A状态
        /// </summary>
        private void btnDtcrDetStatusA_Click(object sender, EventArgs e)
        {
            // Status values are read fresh from the control at click time, not from the caption
            // TimerUpdate last wrote.
            try
            {
                // The read status is 0 for not installed, 1 for off and anything else for on, as
                // in TimerUpdate. Passing status == 1 toggles it: a detector shown as off is
                // switched on, and one shown as on is switched off.
                byte status = (this.Ctrls[0] as IUCGC_GC9890).DtcrDetStatusA;
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrDetStatusA(this.ctrlsForm.InsManage, status == 1);
            }
            catch (Exception ex)
            {
                // Click errors are shown to the user in a message box and go nowhere else besides
                // the log.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 设置检测器B状态
        /// </summary>
        private void btnDtcrDetStatusB_Click(object sender, EventArgs e)
        {
            // The read and the set for detector B use separate members from those for detector A.
            try
            {
                // This is the same toggle as detector A. Status 1 (off) passes true and any other
                // installed status passes false.
                byte status = (this.Ctrls[0] as IUCGC_GC9890).DtcrDetStatusB;
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrDetStatusB(this.ctrlsForm.InsManage, status == 1);
            }
            catch (Exception ex)
            {
                // Errors follow the same log-and-message-box handling as detector A.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 设置检测器信号
        /// </summary>
        private void btnDtcrSignal_Click(object sender, EventArgs e)
        {
            // The current combo selections are sent directly; ucData is not updated, so later run
            // hooks still use the last converted signal values.
            try
            {
                // An empty selection gives -1, which becomes 255 through the byte cast.
                byte signal1 = (byte)this.cbDtcrSignal1.SelectedIndex;
                byte signal2 = (byte)this.cbDtcrSignal2.SelectedIndex;
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrSignal(this.ctrlsForm.InsManage, signal1, signal2);
            }
            catch (Exception ex)
            {
                // A failed send is logged and reported in a message box.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 检测器补偿是否打开
        /// </summary>
        private void cbDtcrComp_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking compensation disables its group, so the sources and mode cannot be edited
            // while it is off.
            this.gbDtcrComp.Enabled = 
                this.cbDtcrComp.Checked;
        }

        /// <summary>
        /// 定时控件更新
        /// </summary>
        public override void TimerUpdate()
        {
            // The base update runs on every tick, even when this form is not current.
            base.TimerUpdate();
            // Only the form that InsManage currently shows refreshes the detector buttons. Other
            // forms skip the instrument reads on every tick.
            if (!this.IsCurrent)
                return;

            // 检测器检测状态
            byte status = (this.Ctrls[0] as IUCGC_GC9890).DtcrDetStatusA;
            // 0 means the detector is not installed and disables the button, so a click can never
            // toggle a missing detector. 1 shows "off" and any other value shows "on".
            this.btnDtcrDetStatusA.Text = status == 0 ? Lang.PS("未安装") : (status == 1 ? Lang.PS("关") : Lang.PS("开"));
            // A button for an installed detector is enabled here even when InitOpeEnabled disabled
            // it, until the next call to InitOpeEnabled.
            this.btnDtcrDetStatusA.Enabled = status != 0;
            
            // Detector B is read and shown with the same mapping as detector A.
            status = (this.Ctrls[0] as IUCGC_GC9890).DtcrDetStatusB;
            this.btnDtcrDetStatusB.Text = status == 0 ? Lang.PS("未安装") : (status == 1 ? Lang.PS("关") : Lang.PS("开"));
            this.btnDtcrDetStatusB.Enabled = status != 0;
        }

        /// <summary>
        /// 程升参数测试约束
        /// </summary>
        private void dgvProgTemp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The parse result is discarded; only a thrown exception matters. A null
            // FormattedValue becomes "" through the concatenation, and float.Parse rejects "" with
            // a FormatException.
            try
            {
                // 终止时间、终止数值[浮点数]
                if (e.ColumnIndex == this.clmColumnProgEndTemp.Index
                    || e.ColumnIndex == this.clmColumnProgEndTime.Index
                    || e.ColumnIndex == this.clmColumnProgRate.Index)
                    float.Parse(e.FormattedValue + "");
            }
            catch (Exception ex)
            {
                // A rejected entry is logged as well as shown to the user.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Cancelling the validation keeps focus in the cell, so a non-numeric value never
                // reaches CellValidated.
                e.Cancel = true;
                // The message shows the rejected text in brackets followed by the parse error,
                // under a translated caption.
                MessageBox.Show("[" + e.FormattedValue + "] " + ex.Message, Lang.PS("提示"));
            }
        }

        /// <summary>
        /// 程升参数格式调整
        /// </summary>
        private void dgvProgTemp_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // This runs for every column. The read-only current-value columns fall through all
            // branches unchanged.
            string value = this.dgvProgTemp.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "";
            // CellValidated fires only after validation succeeded, so the three editable columns
            // reach this point only with text float.Parse accepts.
            if (e.ColumnIndex == this.clmColumnProgRate.Index)
            {
                // The parsed value is reformatted below and stored back as a float.
                float newVal = float.Parse(value);
                // The rate is rounded to one decimal through text, for example 2.346 → "2.3" →
                // 2.3. N1 may insert group separators such as "1,234.5", which float.Parse
                // accepts.
                this.dgvProgTemp.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(newVal.ToString("N1"));
            }
            else if (e.ColumnIndex == this.clmColumnProgEndTemp.Index)
            {
                // The whole-number result is stored as an int, not a float.
                float newVal = float.Parse(value);
                // The end temperature becomes a whole number, for example 150.6 → 151. Math.Round
                // rounds halves to even, so 150.5 → 150 and 151.5 → 152.
                this.dgvProgTemp.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)Math.Round(newVal, 0);
            }
            else if (e.ColumnIndex == this.clmColumnProgEndTime.Index)
            {
                // N2 keeps two decimals after rounding, so 10 becomes "10.00" and then 10.
                float newVal = float.Parse(value);
                // The end time keeps two decimals, for example 3.456 → 3.46.
                this.dgvProgTemp.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = float.Parse(newVal.ToString("N2"));
            }
        }

        /// <summary>
        /// 设置气相参数
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Every value is validated before anything is sent. One failing check throws to
                // the catch below, so no setting reaches the instrument.
                log.Debug("用户点击设置参数");

                // 转换数据
                this.ConvertToData();
                // tmpData is the same ucData instance that ConvertToData just filled with new
                // sub-objects.
                GCUCData_GC9890 tmpData = this.ucData as GCUCData_GC9890;
                ColumnData columnData = tmpData.ColumnData;
                InjData injData = tmpData.InjData;
                // These three locals hold the sub-objects from this conversion; ConfigData is not
                // used by this handler.
                DtcrData dtcrData = tmpData.DtcrData;

                // 检测参数
                (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnTemp(columnData.Temp, columnData.MaxTemp);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnMaxTemp(columnData.MaxTemp);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnBalanceTime(columnData.BalanceTime);
                // Program parameters are checked only when programming is on. This covers every
                // segment in the list, including all three grid rows.
                if (columnData.IsProgTemp)
                {
                    (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnProgInitTemp(columnData.ProgInitTemp, columnData.MaxTemp);
                    (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnProgInitTime(columnData.ProgInitTime);
                    // ProgList comes from the grid and always has three entries, so blank rows are
                    // validated too.
                    for (int i = 0; i < columnData.ProgList.Count; i++)
                    {
                        // Each end temperature is checked against the maximum column temperature,
                        // as is the initial program temperature above.
                        ColumnProgTemp progData = columnData.ProgList[i];
                        (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnProgFinalTemp(progData.EndTemp, columnData.MaxTemp);
                        (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnProgFinalTime(progData.EndTime);
                        (this.Ctrls[0] as IUCGC_GC9890).ValidateColumnProgRate(progData.Rate);
                    }
                }
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjTemp(injData.InjTempA);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjTemp(injData.InjTempB);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjWashTime(injData.InjWashOnTimeA);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjWashTime(injData.InjWashOffTimeA);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjWashTime(injData.InjWashOnTimeB);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateInjWashTime(injData.InjWashOffTimeB);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateDtcrTemp(dtcrData.DtcrTempA);
                (this.Ctrls[0] as IUCGC_GC9890).ValidateDtcrTemp(dtcrData.DtcrTempB);
                // 设置柱室参数
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnTemp(ctrlsForm.InsManage, columnData.Temp);
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnMaxTemp(ctrlsForm.InsManage, columnData.MaxTemp);
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnBalanceTime(ctrlsForm.InsManage, columnData.BalanceTime);
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnTempStatus(ctrlsForm.InsManage, columnData.IsTempOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnProgTemp(ctrlsForm.InsManage, this.cbColumnProgTemp.Checked, columnData.ProgInitTemp, columnData.ProgInitTime);

                // 设置进样器参数
                (this.Ctrls[0] as IUCGC_GC9890).SetInjTempA(ctrlsForm.InsManage, injData.InjTempA);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjTempB(ctrlsForm.InsManage, injData.InjTempB);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjTempStatusA(ctrlsForm.InsManage, injData.IsInjTempAOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjTempStatusB(ctrlsForm.InsManage, injData.IsInjTempBOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjWashTimeA(ctrlsForm.InsManage, injData.InjWashOnTimeA, injData.InjWashOffTimeA);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjWashTimeB(ctrlsForm.InsManage, injData.InjWashOnTimeB, injData.InjWashOffTimeB);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjWashStatusA(ctrlsForm.InsManage, injData.IsInjWashAOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetInjWashStatusB(ctrlsForm.InsManage, injData.IsInjWashBOpen);
                
                // 设置检测器参数
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrTempA(ctrlsForm.InsManage, dtcrData.DtcrTempA);
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrTempB(ctrlsForm.InsManage, dtcrData.DtcrTempB);
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrTempStatusA(ctrlsForm.InsManage, dtcrData.IsDtcrTempAOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrTempStatusB(ctrlsForm.InsManage, dtcrData.IsDtcrTempBOpen);
                (this.Ctrls[0] as IUCGC_GC9890).SetDtcrSignal(ctrlsForm.InsManage, dtcrData.DtcrSignal1, dtcrData.DtcrSignal2);
               (this.Ctrls[0] as IUCGC_GC9890).SetDtcrSignalUnit(ctrlsForm.InsManage, dtcrData.DtcrSignalUnit);

                // 程升总状态 包括程升初始和终止
                (this.Ctrls[0] as IUCGC_GC9890).SetColumnProgTemp(ctrlsForm.InsManage, this.cbColumnProgTemp.Checked, tmpData.ColumnData.ProgList);
                (this.Ctrls[0] as IUCGC_GC9890).ViewGCParams();
            }
            catch (Exception ex)
            {
                // A failed check or send lands here; settings already sent before the failure stay
                // sent.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 查看当前气相参数
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            // Only the displayed labels and the grid's current-value columns change; the editable
            // controls and ucData are left as they are.
            try
            {
                // The click is logged at debug level before the instrument is queried.
                log.Debug("用户点击查看参数");

                // GCCurrParams is read once, and all labels below come from this single snapshot.
                GCParams curr = (this.Ctrls[0] as IUCGC_GC9890).GCCurrParams;

                // 柱室
                this.lbColumnTempValue.Text = curr.ProgTempInitTemp + "";
                this.lbColumnMaxTempValue.Text = curr.OvenMaxTemp + "";
                this.lbColumnBalanceTimeValue.Text = curr.OvenEquibTime + "";
                // Boolean states are shown with the same translated on/off words used for the
                // checkbox captions.
                this.lbColumnTempStatusValue.Text = curr.IsColumnTempOpen ? Lang.PS("开") : Lang.PS("关");
                
                // 程升开时数值与时间
                this.lbColumnProgInitTempValue.Text = curr.ProgTempInitTemp + "";
                // The initial program time is shown as the float's default text.
                this.lbColumnProgInitTimeValue.Text = curr.ProgTempInitTime + "";
                // The loop runs over the instrument's segment count while the grid holds three
                // rows. More than three segments would index past the grid.
                for (int i = 0; i < curr.ProgTemps.Count; i++)
                {
                    // Only the read-only current-value cells are written, so the user's edited
                    // values in the same rows stay in place.
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTempCurr.Index].Value = curr.ProgTemps[i].EndTemp;
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgEndTimeCurr.Index].Value = curr.ProgTemps[i].EndTime;
                    this.dgvProgTemp.Rows[i].Cells[this.clmColumnProgRateCurr.Index].Value = curr.ProgTemps[i].Rate;
                }
                
                // 进样器
                this.lbInjTempAValue.Text = curr.InjSetTempA + "";
                // Injector B's setpoint is shown as plain float text, like injector A's.
                this.lbInjTempBValue.Text = curr.InjSetTempB + "";
                this.lbInjTempStatusAValue.Text = curr.IsInjTempOpenA ? Lang.PS("开") : Lang.PS("关");
                this.lbInjTempStatusBValue.Text = curr.IsInjTempOpenB ? Lang.PS("开") : Lang.PS("关");
                this.lbInjWashOnTimeAValue.Text = curr.InjWashOnTimeA + "";
                this.lbInjWashOnTimeBValue.Text = curr.InjWashOnTimeB + "";
                this.lbInjWashOffTimeAValue.Text = curr.InjWashOffTimeA + "";
                this.lbInjWashOffTimeBValue.Text = curr.InjWashOffTimeB + "";
                // The wash states are shown as on/off words, like the temperature states above.
                this.lbInjWashStatusAValue.Text = curr.IsInjWashOpenA ? Lang.PS("开") : Lang.PS("关");
                this.lbInjWashStatusBValue.Text = curr.IsInjWashOpenB ? Lang.PS("开") : Lang.PS("关");

                // 检测器
                this.lbDtcrTempAValue.Text = curr.DtcrSetTempA + "";
                // Detector setpoints are shown as plain float text.
                this.lbDtcrTempBValue.Text = curr.DtcrSetTempB + "";
                this.lbDtcrTempStatusAValue.Text = curr.IsDtcrTempOpenA ? Lang.PS("开") : Lang.PS("关");
                this.lbDtcrTempStatusBValue.Text = curr.IsDtcrTempOpenB ? Lang.PS("开") : Lang.PS("关");
                
                (this.Ctrls[0] as IUCGC_GC9890).ViewGCParams();
            }
            catch (Exception ex)
            {
                // A failed read leaves the labels already written before the failure showing the
                // new values.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 自动生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on explicit disposal, and the base class
            // releases the rest.
            if( disposing && (components != null) )
            {
                // Disposing the container disposes every component registered in it.
                components.Dispose();
            }
            // base.Dispose runs in both cases, whether or not disposing is true.
            base.Dispose( disposing );
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tpDetector = new System.Windows.Forms.TabPage();
            this.cbDtcrComp = new System.Windows.Forms.CheckBox();
            this.gbDtcrComp = new System.Windows.Forms.GroupBox();
            this.rbDtcrCompBoth = new System.Windows.Forms.RadioButton();
            this.rbDtcrComp2 = new System.Windows.Forms.RadioButton();
            this.rbDtcrComp1 = new System.Windows.Forms.RadioButton();
            this.cbDtcrComp2 = new System.Windows.Forms.ComboBox();
            this.cbDtcrComp1 = new System.Windows.Forms.ComboBox();
            this.lbDtcrComp1 = new System.Windows.Forms.Label();
            this.lbDtcrComp2 = new System.Windows.Forms.Label();
            this.gbDtcrSignal = new System.Windows.Forms.GroupBox();
            this.btnDtcrSignal = new System.Windows.Forms.Button();
            this.cbDtcrSignal2 = new System.Windows.Forms.ComboBox();
            this.cbDtcrSignal1 = new System.Windows.Forms.ComboBox();
            this.lbDtcrSignal2 = new System.Windows.Forms.Label();
            this.lbDtcrSignal1 = new System.Windows.Forms.Label();
            this.gbDtcrTemp = new System.Windows.Forms.GroupBox();
            this.cbDtcrTempStatusB = new System.Windows.Forms.CheckBox();
            this.cbDtcrTempStatusA = new System.Windows.Forms.CheckBox();
            this.lbDtcrTempStatusBValue = new System.Windows.Forms.Label();
            this.lbDtcrTempStatusAValue = new System.Windows.Forms.Label();
            this.lbDtcrTempBValue = new System.Windows.Forms.Label();
            this.lbDtcrTempAValue = new System.Windows.Forms.Label();
            this.btnDtcrDetStatusB = new System.Windows.Forms.Button();
            this.nudDtcrTempB = new System.Windows.Forms.NumericUpDown();
            this.nudDtcrTempA = new System.Windows.Forms.NumericUpDown();
            this.btnDtcrDetStatusA = new System.Windows.Forms.Button();
            this.lbDtcrB = new System.Windows.Forms.Label();
            this.lbDtcrDetStatus = new System.Windows.Forms.Label();
            this.lbDtcrTempStatus = new System.Windows.Forms.Label();
            this.lbDtcrA = new System.Windows.Forms.Label();
            this.tpInjector = new System.Windows.Forms.TabPage();
            this.gbWash = new System.Windows.Forms.GroupBox();
            this.cbInjWashStatusB = new System.Windows.Forms.CheckBox();
            this.cbInjWashStatusA = new System.Windows.Forms.CheckBox();
            this.lbInjWashStatusBValue = new System.Windows.Forms.Label();
            this.lbInjWashStatusAValue = new System.Windows.Forms.Label();
            this.lbInjWashOffTimeBValue = new System.Windows.Forms.Label();
            this.lbInjWashOffTimeAValue = new System.Windows.Forms.Label();
            this.lbInjWashOnTimeBValue = new System.Windows.Forms.Label();
            this.lbInjWashOnTimeAValue = new System.Windows.Forms.Label();
            this.nudInjWashOffTimeB = new System.Windows.Forms.NumericUpDown();
            this.lbInjWashStatus = new System.Windows.Forms.Label();
            this.nudInjWashOffTimeA = new System.Windows.Forms.NumericUpDown();
            this.nudInjWashOnTimeB = new System.Windows.Forms.NumericUpDown();
            this.nudInjWashOnTimeA = new System.Windows.Forms.NumericUpDown();
            this.lbInjWashOffTime = new System.Windows.Forms.Label();
            this.lbInjWashOnTime = new System.Windows.Forms.Label();
            this.lbInjWashA = new System.Windows.Forms.Label();
            this.lbInjWashB = new System.Windows.Forms.Label();
            this.gbInjTemp = new System.Windows.Forms.GroupBox();
            this.cbInjTempStatusB = new System.Windows.Forms.CheckBox();
            this.cbInjTempStatusA = new System.Windows.Forms.CheckBox();
            this.lbInjTempStatusBValue = new System.Windows.Forms.Label();
            this.lbInjTempStatusAValue = new System.Windows.Forms.Label();
            this.lbInjTempBValue = new System.Windows.Forms.Label();
            this.lbInjTempAValue = new System.Windows.Forms.Label();
            this.nudInjTempB = new System.Windows.Forms.NumericUpDown();
            this.nudInjTempA = new System.Windows.Forms.NumericUpDown();
            this.lbInjTempB = new System.Windows.Forms.Label();
            this.lbInjTempA = new System.Windows.Forms.Label();
            this.lbInjTempStatus = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpColumn = new System.Windows.Forms.TabPage();
            this.cbColumnTempStatus = new System.Windows.Forms.CheckBox();
            this.lbColumnTempStatusValue = new System.Windows.Forms.Label();
            this.lbColumnBalanceTimeValue = new System.Windows.Forms.Label();
            this.lbColumnMaxTempValue = new System.Windows.Forms.Label();
            this.lbColumnTempValue = new System.Windows.Forms.Label();
            this.lbColumnTemp = new System.Windows.Forms.Label();
            this.nudColumnTemp = new System.Windows.Forms.NumericUpDown();
            this.lbColumnMaxTemp = new System.Windows.Forms.Label();
            this.cbColumnProgTemp = new System.Windows.Forms.CheckBox();
            this.nudColumnMaxTemp = new System.Windows.Forms.NumericUpDown();
            this.gbProgTemp = new System.Windows.Forms.GroupBox();
            this.lbColumnProgInitTimeValue = new System.Windows.Forms.Label();
            this.lbColumnProgInitTempValue = new System.Windows.Forms.Label();
            this.nudColumnProgInitTime = new System.Windows.Forms.NumericUpDown();
            this.nudColumnProgInitTemp = new System.Windows.Forms.NumericUpDown();
            this.lbColumnProgInitTime = new System.Windows.Forms.Label();
            this.lbColumnProgInitTemp = new System.Windows.Forms.Label();
            this.dgvProgTemp = new System.Windows.Forms.DataGridView();
            this.clmColumnProgRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColumnProgRateCurr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColumnProgEndTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColumnProgEndTempCurr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColumnProgEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColumnProgEndTimeCurr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbColumnTempStatus = new System.Windows.Forms.Label();
            this.lbColumnBalanceTime = new System.Windows.Forms.Label();
            this.nudColumnBalanceTime = new System.Windows.Forms.NumericUpDown();
            this.tpConfig = new System.Windows.Forms.TabPage();
            this.tbConfigAir = new System.Windows.Forms.TextBox();
            this.tbConfigHydrogen = new System.Windows.Forms.TextBox();
            this.tbConfigAttenuation = new System.Windows.Forms.TextBox();
            this.tbConfigSensitivity = new System.Windows.Forms.TextBox();
            this.tbConfigGasFlow = new System.Windows.Forms.TextBox();
            this.tbConfigGasType = new System.Windows.Forms.TextBox();
            this.tbConfigNo = new System.Windows.Forms.TextBox();
            this.tbConfigModel = new System.Windows.Forms.TextBox();
            this.tbConfigColumnSpec = new System.Windows.Forms.TextBox();
            this.tbConfigColumnType = new System.Windows.Forms.TextBox();
            this.lbConfigAir = new System.Windows.Forms.Label();
            this.lbConfigHydrogen = new System.Windows.Forms.Label();
            this.lbConfigAttenuation = new System.Windows.Forms.Label();
            this.lbConfigSensitivity = new System.Windows.Forms.Label();
            this.lbConfigGasFlow = new System.Windows.Forms.Label();
            this.lbConfigNo = new System.Windows.Forms.Label();
            this.lbConfigGasType = new System.Windows.Forms.Label();
            this.lbConfigModel = new System.Windows.Forms.Label();
            this.lbConfigColumnSpec = new System.Windows.Forms.Label();
            this.lbConfigColumnType = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.lbDtcrUnit = new System.Windows.Forms.Label();
            this.cboxDtcrUnit = new System.Windows.Forms.ComboBox();
            this.tpDetector.SuspendLayout();
            this.gbDtcrComp.SuspendLayout();
            this.gbDtcrSignal.SuspendLayout();
            this.gbDtcrTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDtcrTempB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDtcrTempA)).BeginInit();
            this.tpInjector.SuspendLayout();
            this.gbWash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOffTimeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOffTimeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOnTimeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOnTimeA)).BeginInit();
            this.gbInjTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjTempB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjTempA)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnMaxTemp)).BeginInit();
            this.gbProgTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnProgInitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnProgInitTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnBalanceTime)).BeginInit();
            this.tpConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpDetector
            // 
            this.tpDetector.Controls.Add(this.cbDtcrComp);
            this.tpDetector.Controls.Add(this.gbDtcrComp);
            this.tpDetector.Controls.Add(this.gbDtcrSignal);
            this.tpDetector.Controls.Add(this.lbDtcrUnit);
            this.tpDetector.Controls.Add(this.cboxDtcrUnit);
            this.tpDetector.Controls.Add(this.gbDtcrTemp);
            this.tpDetector.Location = new System.Drawing.Point(4, 25);
            this.tpDetector.Margin = new System.Windows.Forms.Padding(4);
            this.tpDetector.Name = "tpDetector";
            this.tpDetector.Padding = new System.Windows.Forms.Padding(4);
            this.tpDetector.Size = new System.Drawing.Size(1071, 383);
            this.tpDetector.TabIndex = 3;
            this.tpDetector.Text = "Detector";
            this.tpDetector.UseVisualStyleBackColor = true;
            // 
            // cbDtcrComp
            // 
            this.cbDtcrComp.AutoSize = true;
            this.cbDtcrComp.Location = new System.Drawing.Point(639, 25);
            this.cbDtcrComp.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrComp.Name = "cbDtcrComp";
            this.cbDtcrComp.Size = new System.Drawing.Size(61, 19);
            this.cbDtcrComp.TabIndex = 3;
            this.cbDtcrComp.Text = "Comp";
            this.cbDtcrComp.UseVisualStyleBackColor = true;
            this.cbDtcrComp.CheckedChanged += new System.EventHandler(this.cbDtcrComp_CheckedChanged);
            // 
            // gbDtcrComp
            // 
            this.gbDtcrComp.Controls.Add(this.rbDtcrCompBoth);
            this.gbDtcrComp.Controls.Add(this.rbDtcrComp2);
            this.gbDtcrComp.Controls.Add(this.rbDtcrComp1);
            this.gbDtcrComp.Controls.Add(this.cbDtcrComp2);
            this.gbDtcrComp.Controls.Add(this.cbDtcrComp1);
            this.gbDtcrComp.Controls.Add(this.lbDtcrComp1);
            this.gbDtcrComp.Controls.Add(this.lbDtcrComp2);
            this.gbDtcrComp.Location = new System.Drawing.Point(639, 52);
            this.gbDtcrComp.Margin = new System.Windows.Forms.Padding(4);
            this.gbDtcrComp.Name = "gbDtcrComp";
            this.gbDtcrComp.Padding = new System.Windows.Forms.Padding(4);
            this.gbDtcrComp.Size = new System.Drawing.Size(324, 236);
            this.gbDtcrComp.TabIndex = 2;
            this.gbDtcrComp.TabStop = false;
            this.gbDtcrComp.Text = "Compensation";
            // 
            // rbDtcrCompBoth
            // 
            this.rbDtcrCompBoth.AutoSize = true;
            this.rbDtcrCompBoth.Location = new System.Drawing.Point(12, 181);
            this.rbDtcrCompBoth.Margin = new System.Windows.Forms.Padding(4);
            this.rbDtcrCompBoth.Name = "rbDtcrCompBoth";
            this.rbDtcrCompBoth.Size = new System.Drawing.Size(60, 19);
            this.rbDtcrCompBoth.TabIndex = 5;
            this.rbDtcrCompBoth.TabStop = true;
            this.rbDtcrCompBoth.Text = "Both";
            this.rbDtcrCompBoth.UseVisualStyleBackColor = true;
            // 
            // rbDtcrComp2
            // 
            this.rbDtcrComp2.AutoSize = true;
            this.rbDtcrComp2.Location = new System.Drawing.Point(12, 151);
            this.rbDtcrComp2.Margin = new System.Windows.Forms.Padding(4);
            this.rbDtcrComp2.Name = "rbDtcrComp2";
            this.rbDtcrComp2.Size = new System.Drawing.Size(84, 19);
            this.rbDtcrComp2.TabIndex = 4;
            this.rbDtcrComp2.TabStop = true;
            this.rbDtcrComp2.Text = "Signal2";
            this.rbDtcrComp2.UseVisualStyleBackColor = true;
            // 
            // rbDtcrComp1
            // 
            this.rbDtcrComp1.AutoSize = true;
            this.rbDtcrComp1.Location = new System.Drawing.Point(12, 122);
            this.rbDtcrComp1.Margin = new System.Windows.Forms.Padding(4);
            this.rbDtcrComp1.Name = "rbDtcrComp1";
            this.rbDtcrComp1.Size = new System.Drawing.Size(84, 19);
            this.rbDtcrComp1.TabIndex = 3;
            this.rbDtcrComp1.TabStop = true;
            this.rbDtcrComp1.Text = "Signal1";
            this.rbDtcrComp1.UseVisualStyleBackColor = true;
            // 
            // cbDtcrComp2
            // 
            this.cbDtcrComp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDtcrComp2.FormattingEnabled = true;
            this.cbDtcrComp2.Location = new System.Drawing.Point(155, 74);
            this.cbDtcrComp2.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrComp2.Name = "cbDtcrComp2";
            this.cbDtcrComp2.Size = new System.Drawing.Size(160, 23);
            this.cbDtcrComp2.TabIndex = 1;
            // 
            // cbDtcrComp1
            // 
            this.cbDtcrComp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDtcrComp1.FormattingEnabled = true;
            this.cbDtcrComp1.Location = new System.Drawing.Point(155, 41);
            this.cbDtcrComp1.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrComp1.Name = "cbDtcrComp1";
            this.cbDtcrComp1.Size = new System.Drawing.Size(160, 23);
            this.cbDtcrComp1.TabIndex = 1;
            // 
            // lbDtcrComp1
            // 
            this.lbDtcrComp1.AutoSize = true;
            this.lbDtcrComp1.Location = new System.Drawing.Point(9, 45);
            this.lbDtcrComp1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrComp1.Name = "lbDtcrComp1";
            this.lbDtcrComp1.Size = new System.Drawing.Size(63, 15);
            this.lbDtcrComp1.TabIndex = 0;
            this.lbDtcrComp1.Text = "Signal1";
            // 
            // lbDtcrComp2
            // 
            this.lbDtcrComp2.AutoSize = true;
            this.lbDtcrComp2.Location = new System.Drawing.Point(9, 84);
            this.lbDtcrComp2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrComp2.Name = "lbDtcrComp2";
            this.lbDtcrComp2.Size = new System.Drawing.Size(63, 15);
            this.lbDtcrComp2.TabIndex = 0;
            this.lbDtcrComp2.Text = "Signal2";
            // 
            // gbDtcrSignal
            // 
            this.gbDtcrSignal.Controls.Add(this.btnDtcrSignal);
            this.gbDtcrSignal.Controls.Add(this.cbDtcrSignal2);
            this.gbDtcrSignal.Controls.Add(this.cbDtcrSignal1);
            this.gbDtcrSignal.Controls.Add(this.lbDtcrSignal2);
            this.gbDtcrSignal.Controls.Add(this.lbDtcrSignal1);
            this.gbDtcrSignal.Location = new System.Drawing.Point(8, 164);
            this.gbDtcrSignal.Margin = new System.Windows.Forms.Padding(4);
            this.gbDtcrSignal.Name = "gbDtcrSignal";
            this.gbDtcrSignal.Padding = new System.Windows.Forms.Padding(4);
            this.gbDtcrSignal.Size = new System.Drawing.Size(623, 125);
            this.gbDtcrSignal.TabIndex = 1;
            this.gbDtcrSignal.TabStop = false;
            this.gbDtcrSignal.Text = "Signal";
            // 
            // btnDtcrSignal
            // 
            this.btnDtcrSignal.Location = new System.Drawing.Point(500, 70);
            this.btnDtcrSignal.Margin = new System.Windows.Forms.Padding(4);
            this.btnDtcrSignal.Name = "btnDtcrSignal";
            this.btnDtcrSignal.Size = new System.Drawing.Size(100, 29);
            this.btnDtcrSignal.TabIndex = 2;
            this.btnDtcrSignal.Text = "Set";
            this.btnDtcrSignal.UseVisualStyleBackColor = true;
            this.btnDtcrSignal.Click += new System.EventHandler(this.btnDtcrSignal_Click);
            // 
            // cbDtcrSignal2
            // 
            this.cbDtcrSignal2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDtcrSignal2.FormattingEnabled = true;
            this.cbDtcrSignal2.Location = new System.Drawing.Point(153, 76);
            this.cbDtcrSignal2.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrSignal2.Name = "cbDtcrSignal2";
            this.cbDtcrSignal2.Size = new System.Drawing.Size(252, 23);
            this.cbDtcrSignal2.TabIndex = 1;
            // 
            // cbDtcrSignal1
            // 
            this.cbDtcrSignal1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDtcrSignal1.FormattingEnabled = true;
            this.cbDtcrSignal1.Location = new System.Drawing.Point(153, 38);
            this.cbDtcrSignal1.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrSignal1.Name = "cbDtcrSignal1";
            this.cbDtcrSignal1.Size = new System.Drawing.Size(252, 23);
            this.cbDtcrSignal1.TabIndex = 1;
            // 
            // lbDtcrSignal2
            // 
            this.lbDtcrSignal2.AutoSize = true;
            this.lbDtcrSignal2.Location = new System.Drawing.Point(9, 84);
            this.lbDtcrSignal2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrSignal2.Name = "lbDtcrSignal2";
            this.lbDtcrSignal2.Size = new System.Drawing.Size(63, 15);
            this.lbDtcrSignal2.TabIndex = 0;
            this.lbDtcrSignal2.Text = "Signal2";
            // 
            // lbDtcrSignal1
            // 
            this.lbDtcrSignal1.AutoSize = true;
            this.lbDtcrSignal1.Location = new System.Drawing.Point(9, 45);
            this.lbDtcrSignal1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrSignal1.Name = "lbDtcrSignal1";
            this.lbDtcrSignal1.Size = new System.Drawing.Size(63, 15);
            this.lbDtcrSignal1.TabIndex = 0;
            this.lbDtcrSignal1.Text = "Signal1";
            // 
            // gbDtcrTemp
            // 
            this.gbDtcrTemp.Controls.Add(this.cbDtcrTempStatusB);
            this.gbDtcrTemp.Controls.Add(this.cbDtcrTempStatusA);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrTempStatusBValue);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrTempStatusAValue);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrTempBValue);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrTempAValue);
            this.gbDtcrTemp.Controls.Add(this.btnDtcrDetStatusB);
            this.gbDtcrTemp.Controls.Add(this.nudDtcrTempB);
            this.gbDtcrTemp.Controls.Add(this.nudDtcrTempA);
            this.gbDtcrTemp.Controls.Add(this.btnDtcrDetStatusA);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrB);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrDetStatus);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrTempStatus);
            this.gbDtcrTemp.Controls.Add(this.lbDtcrA);
            this.gbDtcrTemp.Location = new System.Drawing.Point(8, 25);
            this.gbDtcrTemp.Margin = new System.Windows.Forms.Padding(4);
            this.gbDtcrTemp.Name = "gbDtcrTemp";
            this.gbDtcrTemp.Padding = new System.Windows.Forms.Padding(4);
            this.gbDtcrTemp.Size = new System.Drawing.Size(623, 131);
            this.gbDtcrTemp.TabIndex = 0;
            this.gbDtcrTemp.TabStop = false;
            this.gbDtcrTemp.Text = "Temp";
            // 
            // cbDtcrTempStatusB
            // 
            this.cbDtcrTempStatusB.AutoSize = true;
            this.cbDtcrTempStatusB.Location = new System.Drawing.Point(327, 90);
            this.cbDtcrTempStatusB.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrTempStatusB.Name = "cbDtcrTempStatusB";
            this.cbDtcrTempStatusB.Size = new System.Drawing.Size(45, 19);
            this.cbDtcrTempStatusB.TabIndex = 16;
            this.cbDtcrTempStatusB.Text = "On";
            this.cbDtcrTempStatusB.UseVisualStyleBackColor = true;
            // 
            // cbDtcrTempStatusA
            // 
            this.cbDtcrTempStatusA.AutoSize = true;
            this.cbDtcrTempStatusA.Location = new System.Drawing.Point(327, 50);
            this.cbDtcrTempStatusA.Margin = new System.Windows.Forms.Padding(4);
            this.cbDtcrTempStatusA.Name = "cbDtcrTempStatusA";
            this.cbDtcrTempStatusA.Size = new System.Drawing.Size(45, 19);
            this.cbDtcrTempStatusA.TabIndex = 15;
            this.cbDtcrTempStatusA.Text = "On";
            this.cbDtcrTempStatusA.UseVisualStyleBackColor = true;
            // 
            // lbDtcrTempStatusBValue
            // 
            this.lbDtcrTempStatusBValue.AutoSize = true;
            this.lbDtcrTempStatusBValue.Location = new System.Drawing.Point(395, 92);
            this.lbDtcrTempStatusBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrTempStatusBValue.Name = "lbDtcrTempStatusBValue";
            this.lbDtcrTempStatusBValue.Size = new System.Drawing.Size(47, 15);
            this.lbDtcrTempStatusBValue.TabIndex = 14;
            this.lbDtcrTempStatusBValue.Text = "Value";
            // 
            // lbDtcrTempStatusAValue
            // 
            this.lbDtcrTempStatusAValue.AutoSize = true;
            this.lbDtcrTempStatusAValue.Location = new System.Drawing.Point(395, 54);
            this.lbDtcrTempStatusAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrTempStatusAValue.Name = "lbDtcrTempStatusAValue";
            this.lbDtcrTempStatusAValue.Size = new System.Drawing.Size(47, 15);
            this.lbDtcrTempStatusAValue.TabIndex = 13;
            this.lbDtcrTempStatusAValue.Text = "Value";
            // 
            // lbDtcrTempBValue
            // 
            this.lbDtcrTempBValue.AutoSize = true;
            this.lbDtcrTempBValue.Location = new System.Drawing.Point(259, 94);
            this.lbDtcrTempBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrTempBValue.Name = "lbDtcrTempBValue";
            this.lbDtcrTempBValue.Size = new System.Drawing.Size(47, 15);
            this.lbDtcrTempBValue.TabIndex = 12;
            this.lbDtcrTempBValue.Text = "Value";
            // 
            // lbDtcrTempAValue
            // 
            this.lbDtcrTempAValue.AutoSize = true;
            this.lbDtcrTempAValue.Location = new System.Drawing.Point(259, 55);
            this.lbDtcrTempAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrTempAValue.Name = "lbDtcrTempAValue";
            this.lbDtcrTempAValue.Size = new System.Drawing.Size(47, 15);
            this.lbDtcrTempAValue.TabIndex = 11;
            this.lbDtcrTempAValue.Text = "Value";
            // 
            // btnDtcrDetStatusB
            // 
            this.btnDtcrDetStatusB.Location = new System.Drawing.Point(473, 88);
            this.btnDtcrDetStatusB.Margin = new System.Windows.Forms.Padding(4);
            this.btnDtcrDetStatusB.Name = "btnDtcrDetStatusB";
            this.btnDtcrDetStatusB.Size = new System.Drawing.Size(113, 29);
            this.btnDtcrDetStatusB.TabIndex = 4;
            this.btnDtcrDetStatusB.Text = "DetStatus";
            this.btnDtcrDetStatusB.UseVisualStyleBackColor = true;
            this.btnDtcrDetStatusB.Click += new System.EventHandler(this.btnDtcrDetStatusB_Click);
            // 
            // nudDtcrTempB
            // 
            this.nudDtcrTempB.Location = new System.Drawing.Point(153, 88);
            this.nudDtcrTempB.Margin = new System.Windows.Forms.Padding(4);
            this.nudDtcrTempB.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDtcrTempB.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudDtcrTempB.Name = "nudDtcrTempB";
            this.nudDtcrTempB.Size = new System.Drawing.Size(97, 25);
            this.nudDtcrTempB.TabIndex = 3;
            // 
            // nudDtcrTempA
            // 
            this.nudDtcrTempA.Location = new System.Drawing.Point(153, 49);
            this.nudDtcrTempA.Margin = new System.Windows.Forms.Padding(4);
            this.nudDtcrTempA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDtcrTempA.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudDtcrTempA.Name = "nudDtcrTempA";
            this.nudDtcrTempA.Size = new System.Drawing.Size(97, 25);
            this.nudDtcrTempA.TabIndex = 3;
            // 
            // btnDtcrDetStatusA
            // 
            this.btnDtcrDetStatusA.Location = new System.Drawing.Point(473, 49);
            this.btnDtcrDetStatusA.Margin = new System.Windows.Forms.Padding(4);
            this.btnDtcrDetStatusA.Name = "btnDtcrDetStatusA";
            this.btnDtcrDetStatusA.Size = new System.Drawing.Size(113, 29);
            this.btnDtcrDetStatusA.TabIndex = 4;
            this.btnDtcrDetStatusA.Text = "DetStatus";
            this.btnDtcrDetStatusA.UseVisualStyleBackColor = true;
            this.btnDtcrDetStatusA.Click += new System.EventHandler(this.btnDtcrDetStatusA_Click);
            // 
            // lbDtcrB
            // 
            this.lbDtcrB.AutoSize = true;
            this.lbDtcrB.Location = new System.Drawing.Point(9, 90);
            this.lbDtcrB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrB.Name = "lbDtcrB";
            this.lbDtcrB.Size = new System.Drawing.Size(79, 15);
            this.lbDtcrB.TabIndex = 0;
            this.lbDtcrB.Text = "DetectorB";
            // 
            // lbDtcrDetStatus
            // 
            this.lbDtcrDetStatus.AutoSize = true;
            this.lbDtcrDetStatus.Location = new System.Drawing.Point(484, 21);
            this.lbDtcrDetStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrDetStatus.Name = "lbDtcrDetStatus";
            this.lbDtcrDetStatus.Size = new System.Drawing.Size(55, 15);
            this.lbDtcrDetStatus.TabIndex = 0;
            this.lbDtcrDetStatus.Text = "Status";
            // 
            // lbDtcrTempStatus
            // 
            this.lbDtcrTempStatus.AutoSize = true;
            this.lbDtcrTempStatus.Location = new System.Drawing.Point(324, 19);
            this.lbDtcrTempStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrTempStatus.Name = "lbDtcrTempStatus";
            this.lbDtcrTempStatus.Size = new System.Drawing.Size(55, 15);
            this.lbDtcrTempStatus.TabIndex = 0;
            this.lbDtcrTempStatus.Text = "Status";
            // 
            // lbDtcrA
            // 
            this.lbDtcrA.AutoSize = true;
            this.lbDtcrA.Location = new System.Drawing.Point(9, 51);
            this.lbDtcrA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrA.Name = "lbDtcrA";
            this.lbDtcrA.Size = new System.Drawing.Size(79, 15);
            this.lbDtcrA.TabIndex = 0;
            this.lbDtcrA.Text = "DetectorA";
            // 
            // tpInjector
            // 
            this.tpInjector.Controls.Add(this.gbWash);
            this.tpInjector.Controls.Add(this.gbInjTemp);
            this.tpInjector.Location = new System.Drawing.Point(4, 25);
            this.tpInjector.Margin = new System.Windows.Forms.Padding(4);
            this.tpInjector.Name = "tpInjector";
            this.tpInjector.Padding = new System.Windows.Forms.Padding(4);
            this.tpInjector.Size = new System.Drawing.Size(1071, 383);
            this.tpInjector.TabIndex = 2;
            this.tpInjector.Text = "Injector";
            this.tpInjector.UseVisualStyleBackColor = true;
            // 
            // gbWash
            // 
            this.gbWash.Controls.Add(this.cbInjWashStatusB);
            this.gbWash.Controls.Add(this.cbInjWashStatusA);
            this.gbWash.Controls.Add(this.lbInjWashStatusBValue);
            this.gbWash.Controls.Add(this.lbInjWashStatusAValue);
            this.gbWash.Controls.Add(this.lbInjWashOffTimeBValue);
            this.gbWash.Controls.Add(this.lbInjWashOffTimeAValue);
            this.gbWash.Controls.Add(this.lbInjWashOnTimeBValue);
            this.gbWash.Controls.Add(this.lbInjWashOnTimeAValue);
            this.gbWash.Controls.Add(this.nudInjWashOffTimeB);
            this.gbWash.Controls.Add(this.lbInjWashStatus);
            this.gbWash.Controls.Add(this.nudInjWashOffTimeA);
            this.gbWash.Controls.Add(this.nudInjWashOnTimeB);
            this.gbWash.Controls.Add(this.nudInjWashOnTimeA);
            this.gbWash.Controls.Add(this.lbInjWashOffTime);
            this.gbWash.Controls.Add(this.lbInjWashOnTime);
            this.gbWash.Controls.Add(this.lbInjWashA);
            this.gbWash.Controls.Add(this.lbInjWashB);
            this.gbWash.Location = new System.Drawing.Point(8, 179);
            this.gbWash.Margin = new System.Windows.Forms.Padding(4);
            this.gbWash.Name = "gbWash";
            this.gbWash.Padding = new System.Windows.Forms.Padding(4);
            this.gbWash.Size = new System.Drawing.Size(711, 144);
            this.gbWash.TabIndex = 1;
            this.gbWash.TabStop = false;
            this.gbWash.Text = "Wash";
            // 
            // cbInjWashStatusB
            // 
            this.cbInjWashStatusB.AutoSize = true;
            this.cbInjWashStatusB.Location = new System.Drawing.Point(536, 108);
            this.cbInjWashStatusB.Margin = new System.Windows.Forms.Padding(4);
            this.cbInjWashStatusB.Name = "cbInjWashStatusB";
            this.cbInjWashStatusB.Size = new System.Drawing.Size(45, 19);
            this.cbInjWashStatusB.TabIndex = 18;
            this.cbInjWashStatusB.Text = "On";
            this.cbInjWashStatusB.UseVisualStyleBackColor = true;
            // 
            // cbInjWashStatusA
            // 
            this.cbInjWashStatusA.AutoSize = true;
            this.cbInjWashStatusA.Location = new System.Drawing.Point(536, 66);
            this.cbInjWashStatusA.Margin = new System.Windows.Forms.Padding(4);
            this.cbInjWashStatusA.Name = "cbInjWashStatusA";
            this.cbInjWashStatusA.Size = new System.Drawing.Size(45, 19);
            this.cbInjWashStatusA.TabIndex = 17;
            this.cbInjWashStatusA.Text = "On";
            this.cbInjWashStatusA.UseVisualStyleBackColor = true;
            // 
            // lbInjWashStatusBValue
            // 
            this.lbInjWashStatusBValue.AutoSize = true;
            this.lbInjWashStatusBValue.Location = new System.Drawing.Point(611, 111);
            this.lbInjWashStatusBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashStatusBValue.Name = "lbInjWashStatusBValue";
            this.lbInjWashStatusBValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashStatusBValue.TabIndex = 16;
            this.lbInjWashStatusBValue.Text = "Value";
            // 
            // lbInjWashStatusAValue
            // 
            this.lbInjWashStatusAValue.AutoSize = true;
            this.lbInjWashStatusAValue.Location = new System.Drawing.Point(611, 68);
            this.lbInjWashStatusAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashStatusAValue.Name = "lbInjWashStatusAValue";
            this.lbInjWashStatusAValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashStatusAValue.TabIndex = 15;
            this.lbInjWashStatusAValue.Text = "Value";
            // 
            // lbInjWashOffTimeBValue
            // 
            this.lbInjWashOffTimeBValue.AutoSize = true;
            this.lbInjWashOffTimeBValue.Location = new System.Drawing.Point(440, 111);
            this.lbInjWashOffTimeBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOffTimeBValue.Name = "lbInjWashOffTimeBValue";
            this.lbInjWashOffTimeBValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashOffTimeBValue.TabIndex = 14;
            this.lbInjWashOffTimeBValue.Text = "Value";
            // 
            // lbInjWashOffTimeAValue
            // 
            this.lbInjWashOffTimeAValue.AutoSize = true;
            this.lbInjWashOffTimeAValue.Location = new System.Drawing.Point(440, 68);
            this.lbInjWashOffTimeAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOffTimeAValue.Name = "lbInjWashOffTimeAValue";
            this.lbInjWashOffTimeAValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashOffTimeAValue.TabIndex = 13;
            this.lbInjWashOffTimeAValue.Text = "Value";
            // 
            // lbInjWashOnTimeBValue
            // 
            this.lbInjWashOnTimeBValue.AutoSize = true;
            this.lbInjWashOnTimeBValue.Location = new System.Drawing.Point(236, 111);
            this.lbInjWashOnTimeBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOnTimeBValue.Name = "lbInjWashOnTimeBValue";
            this.lbInjWashOnTimeBValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashOnTimeBValue.TabIndex = 12;
            this.lbInjWashOnTimeBValue.Text = "Value";
            // 
            // lbInjWashOnTimeAValue
            // 
            this.lbInjWashOnTimeAValue.AutoSize = true;
            this.lbInjWashOnTimeAValue.Location = new System.Drawing.Point(236, 68);
            this.lbInjWashOnTimeAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOnTimeAValue.Name = "lbInjWashOnTimeAValue";
            this.lbInjWashOnTimeAValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjWashOnTimeAValue.TabIndex = 11;
            this.lbInjWashOnTimeAValue.Text = "Value";
            // 
            // nudInjWashOffTimeB
            // 
            this.nudInjWashOffTimeB.DecimalPlaces = 2;
            this.nudInjWashOffTimeB.Location = new System.Drawing.Point(328, 105);
            this.nudInjWashOffTimeB.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjWashOffTimeB.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjWashOffTimeB.Name = "nudInjWashOffTimeB";
            this.nudInjWashOffTimeB.Size = new System.Drawing.Size(104, 25);
            this.nudInjWashOffTimeB.TabIndex = 3;
            // 
            // lbInjWashStatus
            // 
            this.lbInjWashStatus.AutoSize = true;
            this.lbInjWashStatus.Location = new System.Drawing.Point(521, 32);
            this.lbInjWashStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashStatus.Name = "lbInjWashStatus";
            this.lbInjWashStatus.Size = new System.Drawing.Size(55, 15);
            this.lbInjWashStatus.TabIndex = 2;
            this.lbInjWashStatus.Text = "Status";
            // 
            // nudInjWashOffTimeA
            // 
            this.nudInjWashOffTimeA.DecimalPlaces = 2;
            this.nudInjWashOffTimeA.Location = new System.Drawing.Point(328, 64);
            this.nudInjWashOffTimeA.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjWashOffTimeA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjWashOffTimeA.Name = "nudInjWashOffTimeA";
            this.nudInjWashOffTimeA.Size = new System.Drawing.Size(104, 25);
            this.nudInjWashOffTimeA.TabIndex = 3;
            // 
            // nudInjWashOnTimeB
            // 
            this.nudInjWashOnTimeB.DecimalPlaces = 2;
            this.nudInjWashOnTimeB.Location = new System.Drawing.Point(124, 106);
            this.nudInjWashOnTimeB.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjWashOnTimeB.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjWashOnTimeB.Name = "nudInjWashOnTimeB";
            this.nudInjWashOnTimeB.Size = new System.Drawing.Size(104, 25);
            this.nudInjWashOnTimeB.TabIndex = 3;
            // 
            // nudInjWashOnTimeA
            // 
            this.nudInjWashOnTimeA.DecimalPlaces = 2;
            this.nudInjWashOnTimeA.Location = new System.Drawing.Point(124, 62);
            this.nudInjWashOnTimeA.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjWashOnTimeA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjWashOnTimeA.Name = "nudInjWashOnTimeA";
            this.nudInjWashOnTimeA.Size = new System.Drawing.Size(104, 25);
            this.nudInjWashOnTimeA.TabIndex = 3;
            // 
            // lbInjWashOffTime
            // 
            this.lbInjWashOffTime.AutoSize = true;
            this.lbInjWashOffTime.Location = new System.Drawing.Point(341, 34);
            this.lbInjWashOffTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOffTime.Name = "lbInjWashOffTime";
            this.lbInjWashOffTime.Size = new System.Drawing.Size(63, 15);
            this.lbInjWashOffTime.TabIndex = 1;
            this.lbInjWashOffTime.Text = "OffTime";
            // 
            // lbInjWashOnTime
            // 
            this.lbInjWashOnTime.AutoSize = true;
            this.lbInjWashOnTime.Location = new System.Drawing.Point(137, 32);
            this.lbInjWashOnTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashOnTime.Name = "lbInjWashOnTime";
            this.lbInjWashOnTime.Size = new System.Drawing.Size(55, 15);
            this.lbInjWashOnTime.TabIndex = 1;
            this.lbInjWashOnTime.Text = "OnTime";
            // 
            // lbInjWashA
            // 
            this.lbInjWashA.AutoSize = true;
            this.lbInjWashA.Location = new System.Drawing.Point(24, 65);
            this.lbInjWashA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashA.Name = "lbInjWashA";
            this.lbInjWashA.Size = new System.Drawing.Size(79, 15);
            this.lbInjWashA.TabIndex = 0;
            this.lbInjWashA.Text = "InjectorA";
            // 
            // lbInjWashB
            // 
            this.lbInjWashB.AutoSize = true;
            this.lbInjWashB.Location = new System.Drawing.Point(24, 110);
            this.lbInjWashB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjWashB.Name = "lbInjWashB";
            this.lbInjWashB.Size = new System.Drawing.Size(79, 15);
            this.lbInjWashB.TabIndex = 0;
            this.lbInjWashB.Text = "InjectorB";
            // 
            // gbInjTemp
            // 
            this.gbInjTemp.Controls.Add(this.cbInjTempStatusB);
            this.gbInjTemp.Controls.Add(this.cbInjTempStatusA);
            this.gbInjTemp.Controls.Add(this.lbInjTempStatusBValue);
            this.gbInjTemp.Controls.Add(this.lbInjTempStatusAValue);
            this.gbInjTemp.Controls.Add(this.lbInjTempBValue);
            this.gbInjTemp.Controls.Add(this.lbInjTempAValue);
            this.gbInjTemp.Controls.Add(this.nudInjTempB);
            this.gbInjTemp.Controls.Add(this.nudInjTempA);
            this.gbInjTemp.Controls.Add(this.lbInjTempB);
            this.gbInjTemp.Controls.Add(this.lbInjTempA);
            this.gbInjTemp.Controls.Add(this.lbInjTempStatus);
            this.gbInjTemp.Location = new System.Drawing.Point(8, 24);
            this.gbInjTemp.Margin = new System.Windows.Forms.Padding(4);
            this.gbInjTemp.Name = "gbInjTemp";
            this.gbInjTemp.Padding = new System.Windows.Forms.Padding(4);
            this.gbInjTemp.Size = new System.Drawing.Size(568, 148);
            this.gbInjTemp.TabIndex = 0;
            this.gbInjTemp.TabStop = false;
            this.gbInjTemp.Text = "Temp";
            // 
            // cbInjTempStatusB
            // 
            this.cbInjTempStatusB.AutoSize = true;
            this.cbInjTempStatusB.Location = new System.Drawing.Point(364, 102);
            this.cbInjTempStatusB.Margin = new System.Windows.Forms.Padding(4);
            this.cbInjTempStatusB.Name = "cbInjTempStatusB";
            this.cbInjTempStatusB.Size = new System.Drawing.Size(45, 19);
            this.cbInjTempStatusB.TabIndex = 15;
            this.cbInjTempStatusB.Text = "On";
            this.cbInjTempStatusB.UseVisualStyleBackColor = true;
            // 
            // cbInjTempStatusA
            // 
            this.cbInjTempStatusA.AutoSize = true;
            this.cbInjTempStatusA.Location = new System.Drawing.Point(365, 62);
            this.cbInjTempStatusA.Margin = new System.Windows.Forms.Padding(4);
            this.cbInjTempStatusA.Name = "cbInjTempStatusA";
            this.cbInjTempStatusA.Size = new System.Drawing.Size(45, 19);
            this.cbInjTempStatusA.TabIndex = 14;
            this.cbInjTempStatusA.Text = "On";
            this.cbInjTempStatusA.UseVisualStyleBackColor = true;
            // 
            // lbInjTempStatusBValue
            // 
            this.lbInjTempStatusBValue.AutoSize = true;
            this.lbInjTempStatusBValue.Location = new System.Drawing.Point(445, 104);
            this.lbInjTempStatusBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempStatusBValue.Name = "lbInjTempStatusBValue";
            this.lbInjTempStatusBValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjTempStatusBValue.TabIndex = 13;
            this.lbInjTempStatusBValue.Text = "Value";
            // 
            // lbInjTempStatusAValue
            // 
            this.lbInjTempStatusAValue.AutoSize = true;
            this.lbInjTempStatusAValue.Location = new System.Drawing.Point(445, 62);
            this.lbInjTempStatusAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempStatusAValue.Name = "lbInjTempStatusAValue";
            this.lbInjTempStatusAValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjTempStatusAValue.TabIndex = 12;
            this.lbInjTempStatusAValue.Text = "Value";
            // 
            // lbInjTempBValue
            // 
            this.lbInjTempBValue.AutoSize = true;
            this.lbInjTempBValue.Location = new System.Drawing.Point(260, 102);
            this.lbInjTempBValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempBValue.Name = "lbInjTempBValue";
            this.lbInjTempBValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjTempBValue.TabIndex = 11;
            this.lbInjTempBValue.Text = "Value";
            // 
            // lbInjTempAValue
            // 
            this.lbInjTempAValue.AutoSize = true;
            this.lbInjTempAValue.Location = new System.Drawing.Point(260, 62);
            this.lbInjTempAValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempAValue.Name = "lbInjTempAValue";
            this.lbInjTempAValue.Size = new System.Drawing.Size(47, 15);
            this.lbInjTempAValue.TabIndex = 11;
            this.lbInjTempAValue.Text = "Value";
            // 
            // nudInjTempB
            // 
            this.nudInjTempB.Location = new System.Drawing.Point(140, 96);
            this.nudInjTempB.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjTempB.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjTempB.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudInjTempB.Name = "nudInjTempB";
            this.nudInjTempB.Size = new System.Drawing.Size(112, 25);
            this.nudInjTempB.TabIndex = 1;
            // 
            // nudInjTempA
            // 
            this.nudInjTempA.Location = new System.Drawing.Point(140, 60);
            this.nudInjTempA.Margin = new System.Windows.Forms.Padding(4);
            this.nudInjTempA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInjTempA.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudInjTempA.Name = "nudInjTempA";
            this.nudInjTempA.Size = new System.Drawing.Size(112, 25);
            this.nudInjTempA.TabIndex = 1;
            // 
            // lbInjTempB
            // 
            this.lbInjTempB.AutoSize = true;
            this.lbInjTempB.Location = new System.Drawing.Point(24, 104);
            this.lbInjTempB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempB.Name = "lbInjTempB";
            this.lbInjTempB.Size = new System.Drawing.Size(79, 15);
            this.lbInjTempB.TabIndex = 0;
            this.lbInjTempB.Text = "InjectorB";
            // 
            // lbInjTempA
            // 
            this.lbInjTempA.AutoSize = true;
            this.lbInjTempA.Location = new System.Drawing.Point(24, 62);
            this.lbInjTempA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempA.Name = "lbInjTempA";
            this.lbInjTempA.Size = new System.Drawing.Size(79, 15);
            this.lbInjTempA.TabIndex = 0;
            this.lbInjTempA.Text = "InjectorA";
            // 
            // lbInjTempStatus
            // 
            this.lbInjTempStatus.AutoSize = true;
            this.lbInjTempStatus.Location = new System.Drawing.Point(357, 21);
            this.lbInjTempStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInjTempStatus.Name = "lbInjTempStatus";
            this.lbInjTempStatus.Size = new System.Drawing.Size(55, 15);
            this.lbInjTempStatus.TabIndex = 2;
            this.lbInjTempStatus.Text = "Status";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpColumn);
            this.tabControl1.Controls.Add(this.tpInjector);
            this.tabControl1.Controls.Add(this.tpDetector);
            this.tabControl1.Controls.Add(this.tpConfig);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1079, 412);
            this.tabControl1.TabIndex = 0;
            // 
            // tpColumn
            // 
            this.tpColumn.Controls.Add(this.cbColumnTempStatus);
            this.tpColumn.Controls.Add(this.lbColumnTempStatusValue);
            this.tpColumn.Controls.Add(this.lbColumnBalanceTimeValue);
            this.tpColumn.Controls.Add(this.lbColumnMaxTempValue);
            this.tpColumn.Controls.Add(this.lbColumnTempValue);
            this.tpColumn.Controls.Add(this.lbColumnTemp);
            this.tpColumn.Controls.Add(this.nudColumnTemp);
            this.tpColumn.Controls.Add(this.lbColumnMaxTemp);
            this.tpColumn.Controls.Add(this.cbColumnProgTemp);
            this.tpColumn.Controls.Add(this.nudColumnMaxTemp);
            this.tpColumn.Controls.Add(this.gbProgTemp);
            this.tpColumn.Controls.Add(this.lbColumnTempStatus);
            this.tpColumn.Controls.Add(this.lbColumnBalanceTime);
            this.tpColumn.Controls.Add(this.nudColumnBalanceTime);
            this.tpColumn.Location = new System.Drawing.Point(4, 25);
            this.tpColumn.Margin = new System.Windows.Forms.Padding(4);
            this.tpColumn.Name = "tpColumn";
            this.tpColumn.Padding = new System.Windows.Forms.Padding(4);
            this.tpColumn.Size = new System.Drawing.Size(1071, 383);
            this.tpColumn.TabIndex = 1;
            this.tpColumn.Text = "Column";
            this.tpColumn.UseVisualStyleBackColor = true;
            // 
            // cbColumnTempStatus
            // 
            this.cbColumnTempStatus.AutoSize = true;
            this.cbColumnTempStatus.Location = new System.Drawing.Point(187, 215);
            this.cbColumnTempStatus.Margin = new System.Windows.Forms.Padding(4);
            this.cbColumnTempStatus.Name = "cbColumnTempStatus";
            this.cbColumnTempStatus.Size = new System.Drawing.Size(45, 19);
            this.cbColumnTempStatus.TabIndex = 11;
            this.cbColumnTempStatus.Text = "On";
            this.cbColumnTempStatus.UseVisualStyleBackColor = true;
            // 
            // lbColumnTempStatusValue
            // 
            this.lbColumnTempStatusValue.AutoSize = true;
            this.lbColumnTempStatusValue.Location = new System.Drawing.Point(300, 215);
            this.lbColumnTempStatusValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnTempStatusValue.Name = "lbColumnTempStatusValue";
            this.lbColumnTempStatusValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnTempStatusValue.TabIndex = 10;
            this.lbColumnTempStatusValue.Text = "Value";
            // 
            // lbColumnBalanceTimeValue
            // 
            this.lbColumnBalanceTimeValue.AutoSize = true;
            this.lbColumnBalanceTimeValue.Location = new System.Drawing.Point(299, 150);
            this.lbColumnBalanceTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnBalanceTimeValue.Name = "lbColumnBalanceTimeValue";
            this.lbColumnBalanceTimeValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnBalanceTimeValue.TabIndex = 10;
            this.lbColumnBalanceTimeValue.Text = "Value";
            // 
            // lbColumnMaxTempValue
            // 
            this.lbColumnMaxTempValue.AutoSize = true;
            this.lbColumnMaxTempValue.Location = new System.Drawing.Point(300, 96);
            this.lbColumnMaxTempValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnMaxTempValue.Name = "lbColumnMaxTempValue";
            this.lbColumnMaxTempValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnMaxTempValue.TabIndex = 10;
            this.lbColumnMaxTempValue.Text = "Value";
            // 
            // lbColumnTempValue
            // 
            this.lbColumnTempValue.AutoSize = true;
            this.lbColumnTempValue.Location = new System.Drawing.Point(300, 50);
            this.lbColumnTempValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnTempValue.Name = "lbColumnTempValue";
            this.lbColumnTempValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnTempValue.TabIndex = 10;
            this.lbColumnTempValue.Text = "Value";
            // 
            // lbColumnTemp
            // 
            this.lbColumnTemp.AutoSize = true;
            this.lbColumnTemp.Location = new System.Drawing.Point(19, 50);
            this.lbColumnTemp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnTemp.Name = "lbColumnTemp";
            this.lbColumnTemp.Size = new System.Drawing.Size(39, 15);
            this.lbColumnTemp.TabIndex = 2;
            this.lbColumnTemp.Text = "Temp";
            // 
            // nudColumnTemp
            // 
            this.nudColumnTemp.Location = new System.Drawing.Point(187, 48);
            this.nudColumnTemp.Margin = new System.Windows.Forms.Padding(4);
            this.nudColumnTemp.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudColumnTemp.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudColumnTemp.Name = "nudColumnTemp";
            this.nudColumnTemp.Size = new System.Drawing.Size(104, 25);
            this.nudColumnTemp.TabIndex = 3;
            // 
            // lbColumnMaxTemp
            // 
            this.lbColumnMaxTemp.AutoSize = true;
            this.lbColumnMaxTemp.Location = new System.Drawing.Point(21, 96);
            this.lbColumnMaxTemp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnMaxTemp.Name = "lbColumnMaxTemp";
            this.lbColumnMaxTemp.Size = new System.Drawing.Size(63, 15);
            this.lbColumnMaxTemp.TabIndex = 4;
            this.lbColumnMaxTemp.Text = "MaxTemp";
            // 
            // cbColumnProgTemp
            // 
            this.cbColumnProgTemp.AutoSize = true;
            this.cbColumnProgTemp.Location = new System.Drawing.Point(399, 45);
            this.cbColumnProgTemp.Margin = new System.Windows.Forms.Padding(4);
            this.cbColumnProgTemp.Name = "cbColumnProgTemp";
            this.cbColumnProgTemp.Size = new System.Drawing.Size(93, 19);
            this.cbColumnProgTemp.TabIndex = 8;
            this.cbColumnProgTemp.Text = "ProgTemp";
            this.cbColumnProgTemp.UseVisualStyleBackColor = true;
            this.cbColumnProgTemp.CheckedChanged += new System.EventHandler(this.cbColumnProgTemp_CheckedChanged);
            // 
            // nudColumnMaxTemp
            // 
            this.nudColumnMaxTemp.Location = new System.Drawing.Point(187, 94);
            this.nudColumnMaxTemp.Margin = new System.Windows.Forms.Padding(4);
            this.nudColumnMaxTemp.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudColumnMaxTemp.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudColumnMaxTemp.Name = "nudColumnMaxTemp";
            this.nudColumnMaxTemp.Size = new System.Drawing.Size(104, 25);
            this.nudColumnMaxTemp.TabIndex = 5;
            // 
            // gbProgTemp
            // 
            this.gbProgTemp.Controls.Add(this.lbColumnProgInitTimeValue);
            this.gbProgTemp.Controls.Add(this.lbColumnProgInitTempValue);
            this.gbProgTemp.Controls.Add(this.nudColumnProgInitTime);
            this.gbProgTemp.Controls.Add(this.nudColumnProgInitTemp);
            this.gbProgTemp.Controls.Add(this.lbColumnProgInitTime);
            this.gbProgTemp.Controls.Add(this.lbColumnProgInitTemp);
            this.gbProgTemp.Controls.Add(this.dgvProgTemp);
            this.gbProgTemp.Location = new System.Drawing.Point(399, 72);
            this.gbProgTemp.Margin = new System.Windows.Forms.Padding(4);
            this.gbProgTemp.Name = "gbProgTemp";
            this.gbProgTemp.Padding = new System.Windows.Forms.Padding(4);
            this.gbProgTemp.Size = new System.Drawing.Size(661, 289);
            this.gbProgTemp.TabIndex = 1;
            this.gbProgTemp.TabStop = false;
            this.gbProgTemp.Text = "ProgTemp";
            // 
            // lbColumnProgInitTimeValue
            // 
            this.lbColumnProgInitTimeValue.AutoSize = true;
            this.lbColumnProgInitTimeValue.Location = new System.Drawing.Point(275, 71);
            this.lbColumnProgInitTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnProgInitTimeValue.Name = "lbColumnProgInitTimeValue";
            this.lbColumnProgInitTimeValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnProgInitTimeValue.TabIndex = 5;
            this.lbColumnProgInitTimeValue.Text = "Value";
            // 
            // lbColumnProgInitTempValue
            // 
            this.lbColumnProgInitTempValue.AutoSize = true;
            this.lbColumnProgInitTempValue.Location = new System.Drawing.Point(275, 32);
            this.lbColumnProgInitTempValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnProgInitTempValue.Name = "lbColumnProgInitTempValue";
            this.lbColumnProgInitTempValue.Size = new System.Drawing.Size(47, 15);
            this.lbColumnProgInitTempValue.TabIndex = 5;
            this.lbColumnProgInitTempValue.Text = "Value";
            // 
            // nudColumnProgInitTime
            // 
            this.nudColumnProgInitTime.DecimalPlaces = 2;
            this.nudColumnProgInitTime.Location = new System.Drawing.Point(143, 66);
            this.nudColumnProgInitTime.Margin = new System.Windows.Forms.Padding(4);
            this.nudColumnProgInitTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudColumnProgInitTime.Name = "nudColumnProgInitTime";
            this.nudColumnProgInitTime.Size = new System.Drawing.Size(123, 25);
            this.nudColumnProgInitTime.TabIndex = 3;
            // 
            // nudColumnProgInitTemp
            // 
            this.nudColumnProgInitTemp.Location = new System.Drawing.Point(143, 28);
            this.nudColumnProgInitTemp.Margin = new System.Windows.Forms.Padding(4);
            this.nudColumnProgInitTemp.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudColumnProgInitTemp.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.nudColumnProgInitTemp.Name = "nudColumnProgInitTemp";
            this.nudColumnProgInitTemp.Size = new System.Drawing.Size(123, 25);
            this.nudColumnProgInitTemp.TabIndex = 3;
            // 
            // lbColumnProgInitTime
            // 
            this.lbColumnProgInitTime.AutoSize = true;
            this.lbColumnProgInitTime.Location = new System.Drawing.Point(25, 71);
            this.lbColumnProgInitTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnProgInitTime.Name = "lbColumnProgInitTime";
            this.lbColumnProgInitTime.Size = new System.Drawing.Size(71, 15);
            this.lbColumnProgInitTime.TabIndex = 2;
            this.lbColumnProgInitTime.Text = "InitTime";
            // 
            // lbColumnProgInitTemp
            // 
            this.lbColumnProgInitTemp.AutoSize = true;
            this.lbColumnProgInitTemp.Location = new System.Drawing.Point(25, 32);
            this.lbColumnProgInitTemp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnProgInitTemp.Name = "lbColumnProgInitTemp";
            this.lbColumnProgInitTemp.Size = new System.Drawing.Size(71, 15);
            this.lbColumnProgInitTemp.TabIndex = 2;
            this.lbColumnProgInitTemp.Text = "InitTemp";
            // 
            // dgvProgTemp
            // 
            this.dgvProgTemp.AllowUserToAddRows = false;
            this.dgvProgTemp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProgTemp.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProgTemp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgTemp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmColumnProgRate,
            this.clmColumnProgRateCurr,
            this.clmColumnProgEndTemp,
            this.clmColumnProgEndTempCurr,
            this.clmColumnProgEndTime,
            this.clmColumnProgEndTimeCurr});
            this.dgvProgTemp.Location = new System.Drawing.Point(8, 116);
            this.dgvProgTemp.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProgTemp.Name = "dgvProgTemp";
            this.dgvProgTemp.RowTemplate.Height = 23;
            this.dgvProgTemp.Size = new System.Drawing.Size(645, 165);
            this.dgvProgTemp.TabIndex = 0;
            this.dgvProgTemp.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProgTemp_CellValidated);
            this.dgvProgTemp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProgTemp_CellValidating);
            // 
            // clmColumnProgRate
            // 
            this.clmColumnProgRate.FillWeight = 110F;
            this.clmColumnProgRate.HeaderText = "Rate";
            this.clmColumnProgRate.Name = "clmColumnProgRate";
            // 
            // clmColumnProgRateCurr
            // 
            this.clmColumnProgRateCurr.HeaderText = "RateCurr";
            this.clmColumnProgRateCurr.Name = "clmColumnProgRateCurr";
            this.clmColumnProgRateCurr.ReadOnly = true;
            // 
            // clmColumnProgEndTemp
            // 
            this.clmColumnProgEndTemp.HeaderText = "EndTemp";
            this.clmColumnProgEndTemp.Name = "clmColumnProgEndTemp";
            // 
            // clmColumnProgEndTempCurr
            // 
            this.clmColumnProgEndTempCurr.HeaderText = "ProgEndTempCurr";
            this.clmColumnProgEndTempCurr.Name = "clmColumnProgEndTempCurr";
            this.clmColumnProgEndTempCurr.ReadOnly = true;
            // 
            // clmColumnProgEndTime
            // 
            this.clmColumnProgEndTime.HeaderText = "EndTime";
            this.clmColumnProgEndTime.Name = "clmColumnProgEndTime";
            // 
            // clmColumnProgEndTimeCurr
            // 
            this.clmColumnProgEndTimeCurr.HeaderText = "ProgEndTimeCurr";
            this.clmColumnProgEndTimeCurr.Name = "clmColumnProgEndTimeCurr";
            this.clmColumnProgEndTimeCurr.ReadOnly = true;
            // 
            // lbColumnTempStatus
            // 
            this.lbColumnTempStatus.AutoSize = true;
            this.lbColumnTempStatus.Location = new System.Drawing.Point(19, 215);
            this.lbColumnTempStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnTempStatus.Name = "lbColumnTempStatus";
            this.lbColumnTempStatus.Size = new System.Drawing.Size(87, 15);
            this.lbColumnTempStatus.TabIndex = 6;
            this.lbColumnTempStatus.Text = "TempStatus";
            // 
            // lbColumnBalanceTime
            // 
            this.lbColumnBalanceTime.AutoSize = true;
            this.lbColumnBalanceTime.Location = new System.Drawing.Point(21, 149);
            this.lbColumnBalanceTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbColumnBalanceTime.Name = "lbColumnBalanceTime";
            this.lbColumnBalanceTime.Size = new System.Drawing.Size(95, 15);
            this.lbColumnBalanceTime.TabIndex = 6;
            this.lbColumnBalanceTime.Text = "BalanceTime";
            // 
            // nudColumnBalanceTime
            // 
            this.nudColumnBalanceTime.DecimalPlaces = 2;
            this.nudColumnBalanceTime.Location = new System.Drawing.Point(187, 146);
            this.nudColumnBalanceTime.Margin = new System.Windows.Forms.Padding(4);
            this.nudColumnBalanceTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudColumnBalanceTime.Name = "nudColumnBalanceTime";
            this.nudColumnBalanceTime.Size = new System.Drawing.Size(104, 25);
            this.nudColumnBalanceTime.TabIndex = 5;
            // 
            // tpConfig
            // 
            this.tpConfig.Controls.Add(this.tbConfigAir);
            this.tpConfig.Controls.Add(this.tbConfigHydrogen);
            this.tpConfig.Controls.Add(this.tbConfigAttenuation);
            this.tpConfig.Controls.Add(this.tbConfigSensitivity);
            this.tpConfig.Controls.Add(this.tbConfigGasFlow);
            this.tpConfig.Controls.Add(this.tbConfigGasType);
            this.tpConfig.Controls.Add(this.tbConfigNo);
            this.tpConfig.Controls.Add(this.tbConfigModel);
            this.tpConfig.Controls.Add(this.tbConfigColumnSpec);
            this.tpConfig.Controls.Add(this.tbConfigColumnType);
            this.tpConfig.Controls.Add(this.lbConfigAir);
            this.tpConfig.Controls.Add(this.lbConfigHydrogen);
            this.tpConfig.Controls.Add(this.lbConfigAttenuation);
            this.tpConfig.Controls.Add(this.lbConfigSensitivity);
            this.tpConfig.Controls.Add(this.lbConfigGasFlow);
            this.tpConfig.Controls.Add(this.lbConfigNo);
            this.tpConfig.Controls.Add(this.lbConfigGasType);
            this.tpConfig.Controls.Add(this.lbConfigModel);
            this.tpConfig.Controls.Add(this.lbConfigColumnSpec);
            this.tpConfig.Controls.Add(this.lbConfigColumnType);
            this.tpConfig.Location = new System.Drawing.Point(4, 25);
            this.tpConfig.Margin = new System.Windows.Forms.Padding(4);
            this.tpConfig.Name = "tpConfig";
            this.tpConfig.Padding = new System.Windows.Forms.Padding(4);
            this.tpConfig.Size = new System.Drawing.Size(1071, 383);
            this.tpConfig.TabIndex = 4;
            this.tpConfig.Text = "Config";
            this.tpConfig.UseVisualStyleBackColor = true;
            // 
            // tbConfigAir
            // 
            this.tbConfigAir.Location = new System.Drawing.Point(589, 135);
            this.tbConfigAir.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigAir.Name = "tbConfigAir";
            this.tbConfigAir.Size = new System.Drawing.Size(160, 25);
            this.tbConfigAir.TabIndex = 4;
            // 
            // tbConfigHydrogen
            // 
            this.tbConfigHydrogen.Location = new System.Drawing.Point(589, 95);
            this.tbConfigHydrogen.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigHydrogen.Name = "tbConfigHydrogen";
            this.tbConfigHydrogen.Size = new System.Drawing.Size(160, 25);
            this.tbConfigHydrogen.TabIndex = 4;
            // 
            // tbConfigAttenuation
            // 
            this.tbConfigAttenuation.Location = new System.Drawing.Point(589, 55);
            this.tbConfigAttenuation.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigAttenuation.Name = "tbConfigAttenuation";
            this.tbConfigAttenuation.Size = new System.Drawing.Size(160, 25);
            this.tbConfigAttenuation.TabIndex = 4;
            // 
            // tbConfigSensitivity
            // 
            this.tbConfigSensitivity.Location = new System.Drawing.Point(589, 15);
            this.tbConfigSensitivity.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigSensitivity.Name = "tbConfigSensitivity";
            this.tbConfigSensitivity.Size = new System.Drawing.Size(160, 25);
            this.tbConfigSensitivity.TabIndex = 4;
            // 
            // tbConfigGasFlow
            // 
            this.tbConfigGasFlow.Location = new System.Drawing.Point(195, 215);
            this.tbConfigGasFlow.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigGasFlow.Name = "tbConfigGasFlow";
            this.tbConfigGasFlow.Size = new System.Drawing.Size(160, 25);
            this.tbConfigGasFlow.TabIndex = 4;
            // 
            // tbConfigGasType
            // 
            this.tbConfigGasType.Location = new System.Drawing.Point(195, 175);
            this.tbConfigGasType.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigGasType.Name = "tbConfigGasType";
            this.tbConfigGasType.Size = new System.Drawing.Size(160, 25);
            this.tbConfigGasType.TabIndex = 4;
            // 
            // tbConfigNo
            // 
            this.tbConfigNo.Location = new System.Drawing.Point(195, 55);
            this.tbConfigNo.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigNo.Name = "tbConfigNo";
            this.tbConfigNo.Size = new System.Drawing.Size(160, 25);
            this.tbConfigNo.TabIndex = 4;
            // 
            // tbConfigModel
            // 
            this.tbConfigModel.Location = new System.Drawing.Point(195, 15);
            this.tbConfigModel.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigModel.Name = "tbConfigModel";
            this.tbConfigModel.Size = new System.Drawing.Size(160, 25);
            this.tbConfigModel.TabIndex = 4;
            // 
            // tbConfigColumnSpec
            // 
            this.tbConfigColumnSpec.Location = new System.Drawing.Point(195, 135);
            this.tbConfigColumnSpec.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigColumnSpec.Name = "tbConfigColumnSpec";
            this.tbConfigColumnSpec.Size = new System.Drawing.Size(160, 25);
            this.tbConfigColumnSpec.TabIndex = 4;
            // 
            // tbConfigColumnType
            // 
            this.tbConfigColumnType.Location = new System.Drawing.Point(195, 95);
            this.tbConfigColumnType.Margin = new System.Windows.Forms.Padding(4);
            this.tbConfigColumnType.Name = "tbConfigColumnType";
            this.tbConfigColumnType.Size = new System.Drawing.Size(160, 25);
            this.tbConfigColumnType.TabIndex = 4;
            // 
            // lbConfigAir
            // 
            this.lbConfigAir.AutoSize = true;
            this.lbConfigAir.Location = new System.Drawing.Point(436, 139);
            this.lbConfigAir.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigAir.Name = "lbConfigAir";
            this.lbConfigAir.Size = new System.Drawing.Size(31, 15);
            this.lbConfigAir.TabIndex = 3;
            this.lbConfigAir.Text = "Air";
            // 
            // lbConfigHydrogen
            // 
            this.lbConfigHydrogen.AutoSize = true;
            this.lbConfigHydrogen.Location = new System.Drawing.Point(436, 99);
            this.lbConfigHydrogen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigHydrogen.Name = "lbConfigHydrogen";
            this.lbConfigHydrogen.Size = new System.Drawing.Size(71, 15);
            this.lbConfigHydrogen.TabIndex = 3;
            this.lbConfigHydrogen.Text = "Hydrogen";
            // 
            // lbConfigAttenuation
            // 
            this.lbConfigAttenuation.AutoSize = true;
            this.lbConfigAttenuation.Location = new System.Drawing.Point(436, 59);
            this.lbConfigAttenuation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigAttenuation.Name = "lbConfigAttenuation";
            this.lbConfigAttenuation.Size = new System.Drawing.Size(95, 15);
            this.lbConfigAttenuation.TabIndex = 2;
            this.lbConfigAttenuation.Text = "Attenuation";
            // 
            // lbConfigSensitivity
            // 
            this.lbConfigSensitivity.AutoSize = true;
            this.lbConfigSensitivity.Location = new System.Drawing.Point(436, 19);
            this.lbConfigSensitivity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigSensitivity.Name = "lbConfigSensitivity";
            this.lbConfigSensitivity.Size = new System.Drawing.Size(95, 15);
            this.lbConfigSensitivity.TabIndex = 1;
            this.lbConfigSensitivity.Text = "Sensitivity";
            // 
            // lbConfigGasFlow
            // 
            this.lbConfigGasFlow.AutoSize = true;
            this.lbConfigGasFlow.Location = new System.Drawing.Point(39, 219);
            this.lbConfigGasFlow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigGasFlow.Name = "lbConfigGasFlow";
            this.lbConfigGasFlow.Size = new System.Drawing.Size(63, 15);
            this.lbConfigGasFlow.TabIndex = 0;
            this.lbConfigGasFlow.Text = "GasFlow";
            // 
            // lbConfigNo
            // 
            this.lbConfigNo.AutoSize = true;
            this.lbConfigNo.Location = new System.Drawing.Point(39, 59);
            this.lbConfigNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigNo.Name = "lbConfigNo";
            this.lbConfigNo.Size = new System.Drawing.Size(23, 15);
            this.lbConfigNo.TabIndex = 0;
            this.lbConfigNo.Text = "No";
            // 
            // lbConfigGasType
            // 
            this.lbConfigGasType.AutoSize = true;
            this.lbConfigGasType.Location = new System.Drawing.Point(39, 179);
            this.lbConfigGasType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigGasType.Name = "lbConfigGasType";
            this.lbConfigGasType.Size = new System.Drawing.Size(63, 15);
            this.lbConfigGasType.TabIndex = 0;
            this.lbConfigGasType.Text = "GasType";
            // 
            // lbConfigModel
            // 
            this.lbConfigModel.AutoSize = true;
            this.lbConfigModel.Location = new System.Drawing.Point(39, 19);
            this.lbConfigModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigModel.Name = "lbConfigModel";
            this.lbConfigModel.Size = new System.Drawing.Size(47, 15);
            this.lbConfigModel.TabIndex = 0;
            this.lbConfigModel.Text = "Model";
            // 
            // lbConfigColumnSpec
            // 
            this.lbConfigColumnSpec.AutoSize = true;
            this.lbConfigColumnSpec.Location = new System.Drawing.Point(39, 139);
            this.lbConfigColumnSpec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigColumnSpec.Name = "lbConfigColumnSpec";
            this.lbConfigColumnSpec.Size = new System.Drawing.Size(87, 15);
            this.lbConfigColumnSpec.TabIndex = 0;
            this.lbConfigColumnSpec.Text = "ColumnSpec";
            // 
            // lbConfigColumnType
            // 
            this.lbConfigColumnType.AutoSize = true;
            this.lbConfigColumnType.Location = new System.Drawing.Point(39, 99);
            this.lbConfigColumnType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbConfigColumnType.Name = "lbConfigColumnType";
            this.lbConfigColumnType.Size = new System.Drawing.Size(87, 15);
            this.lbConfigColumnType.TabIndex = 0;
            this.lbConfigColumnType.Text = "ColumnType";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(973, 420);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(100, 29);
            this.btnView.TabIndex = 4;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(859, 420);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 29);
            this.btnSet.TabIndex = 7;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // lbDtcrUnit
            // 
            this.lbDtcrUnit.AutoSize = true;
            this.lbDtcrUnit.Location = new System.Drawing.Point(17, 307);
            this.lbDtcrUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbDtcrUnit.Name = "lbDtcrUnit";
            this.lbDtcrUnit.Size = new System.Drawing.Size(39, 15);
            this.lbDtcrUnit.TabIndex = 0;
            this.lbDtcrUnit.Text = "Unit";
            // 
            // cboxDtcrUnit
            // 
            this.cboxDtcrUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxDtcrUnit.FormattingEnabled = true;
            this.cboxDtcrUnit.Location = new System.Drawing.Point(161, 304);
            this.cboxDtcrUnit.Margin = new System.Windows.Forms.Padding(4);
            this.cboxDtcrUnit.Name = "cboxDtcrUnit";
            this.cboxDtcrUnit.Size = new System.Drawing.Size(104, 23);
            this.cboxDtcrUnit.TabIndex = 1;
            // 
            // GCUC_GC9890
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnView);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GCUC_GC9890";
            this.Size = new System.Drawing.Size(1079, 494);
            this.tpDetector.ResumeLayout(false);
            this.tpDetector.PerformLayout();
            this.gbDtcrComp.ResumeLayout(false);
            this.gbDtcrComp.PerformLayout();
            this.gbDtcrSignal.ResumeLayout(false);
            this.gbDtcrSignal.PerformLayout();
            this.gbDtcrTemp.ResumeLayout(false);
            this.gbDtcrTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDtcrTempB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDtcrTempA)).EndInit();
            this.tpInjector.ResumeLayout(false);
            this.gbWash.ResumeLayout(false);
            this.gbWash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOffTimeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOffTimeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOnTimeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjWashOnTimeA)).EndInit();
            this.gbInjTemp.ResumeLayout(false);
            this.gbInjTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjTempB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInjTempA)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpColumn.ResumeLayout(false);
            this.tpColumn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnMaxTemp)).EndInit();
            this.gbProgTemp.ResumeLayout(false);
            this.gbProgTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnProgInitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnProgInitTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnBalanceTime)).EndInit();
            this.tpConfig.ResumeLayout(false);
            this.tpConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These are designer-generated control fields. InitializeComponent creates them, and the
        /// constructor relabels them.
        /// </summary>
        private System.Windows.Forms.TabPage tpDetector;
        /// <summary>
        /// The compensation group holds the two source combos, their labels and the three mode
        /// radio buttons.
        /// </summary>
        private System.Windows.Forms.GroupBox gbDtcrComp;
        private System.Windows.Forms.RadioButton rbDtcrCompBoth;
        private System.Windows.Forms.RadioButton rbDtcrComp2;
        private System.Windows.Forms.RadioButton rbDtcrComp1;
        /// <summary>
        /// The compensation combos use DropDownList style, so their SelectedIndex always points
        /// into the mode lists filled by ConvertToDtcrPage, or is -1.
        /// </summary>
        private System.Windows.Forms.ComboBox cbDtcrComp2;
        private System.Windows.Forms.ComboBox cbDtcrComp1;
        private System.Windows.Forms.Label lbDtcrComp1;
        private System.Windows.Forms.Label lbDtcrComp2;
        private System.Windows.Forms.GroupBox gbDtcrSignal;
        /// <summary>
        /// The signal Set button sends only the two signal selections, independent of btnSet.
        /// </summary>
        private System.Windows.Forms.Button btnDtcrSignal;
        private System.Windows.Forms.ComboBox cbDtcrSignal2;
        private System.Windows.Forms.ComboBox cbDtcrSignal1;
        private System.Windows.Forms.Label lbDtcrSignal2;
        private System.Windows.Forms.Label lbDtcrSignal1;
        private System.Windows.Forms.GroupBox gbDtcrTemp;
        /// <summary>
        /// The detector status buttons toggle the detector state and are captioned by TimerUpdate.
        /// </summary>
        private System.Windows.Forms.Button btnDtcrDetStatusB;
        private System.Windows.Forms.NumericUpDown nudDtcrTempB;
        private System.Windows.Forms.NumericUpDown nudDtcrTempA;
        private System.Windows.Forms.Button btnDtcrDetStatusA;
        private System.Windows.Forms.Label lbDtcrB;
        private System.Windows.Forms.Label lbDtcrA;
        private System.Windows.Forms.TabPage tpInjector;
        private System.Windows.Forms.GroupBox gbWash;
        private System.Windows.Forms.NumericUpDown nudInjWashOffTimeB;
        private System.Windows.Forms.NumericUpDown nudInjWashOffTimeA;
        private System.Windows.Forms.NumericUpDown nudInjWashOnTimeB;
        private System.Windows.Forms.NumericUpDown nudInjWashOnTimeA;
        private System.Windows.Forms.Label lbInjWashStatus;
        private System.Windows.Forms.Label lbInjWashOffTime;
        private System.Windows.Forms.Label lbInjWashOnTime;
        private System.Windows.Forms.Label lbInjWashA;
        private System.Windows.Forms.Label lbInjWashB;
        private System.Windows.Forms.GroupBox gbInjTemp;
        private System.Windows.Forms.NumericUpDown nudInjTempB;
        private System.Windows.Forms.NumericUpDown nudInjTempA;
        private System.Windows.Forms.Label lbInjTempB;
        private System.Windows.Forms.Label lbInjTempA;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpColumn;
        private System.Windows.Forms.Label lbColumnBalanceTime;
        private System.Windows.Forms.NumericUpDown nudColumnBalanceTime;
        private System.Windows.Forms.NumericUpDown nudColumnMaxTemp;
        private System.Windows.Forms.Label lbColumnMaxTemp;
        private System.Windows.Forms.NumericUpDown nudColumnTemp;
        private System.Windows.Forms.Label lbColumnTemp;
        private System.Windows.Forms.GroupBox gbProgTemp;
        /// <summary>
        /// The program grid has AllowUserToAddRows off, so its row count stays at the three rows
        /// ConvertToColumnPage adds.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvProgTemp;
        private System.Windows.Forms.Label lbColumnProgInitTemp;
        private System.Windows.Forms.Label lbColumnProgInitTime;
        private System.Windows.Forms.NumericUpDown nudColumnProgInitTemp;
        private System.Windows.Forms.NumericUpDown nudColumnProgInitTime;
        /// <summary>
        /// The programming checkbox's CheckedChanged handler drives gbProgTemp's Enabled state.
        /// </summary>
        private System.Windows.Forms.CheckBox cbColumnProgTemp;
        private System.Windows.Forms.Label lbInjTempStatus;
        private System.Windows.Forms.Label lbDtcrTempStatus;
        private System.Windows.Forms.Label lbDtcrDetStatus;
        private System.Windows.Forms.Label lbColumnTempStatus;
        /// <summary>
        /// The compensation checkbox's CheckedChanged handler drives gbDtcrComp's Enabled state.
        /// </summary>
        private System.Windows.Forms.CheckBox cbDtcrComp;
        private System.Windows.Forms.TabPage tpConfig;
        private System.Windows.Forms.Label lbConfigColumnType;
        private System.Windows.Forms.Label lbConfigGasFlow;
        private System.Windows.Forms.Label lbConfigGasType;
        private System.Windows.Forms.Label lbConfigColumnSpec;
        private System.Windows.Forms.Label lbConfigSensitivity;
        private System.Windows.Forms.Label lbConfigAttenuation;
        private System.Windows.Forms.Label lbConfigHydrogen;
        private System.Windows.Forms.Label lbConfigAir;
        private System.Windows.Forms.TextBox tbConfigColumnType;
        private System.Windows.Forms.TextBox tbConfigAir;
        private System.Windows.Forms.TextBox tbConfigHydrogen;
        private System.Windows.Forms.TextBox tbConfigAttenuation;
        private System.Windows.Forms.TextBox tbConfigSensitivity;
        private System.Windows.Forms.TextBox tbConfigGasFlow;
        private System.Windows.Forms.TextBox tbConfigGasType;
        private System.Windows.Forms.TextBox tbConfigColumnSpec;
        private System.Windows.Forms.TextBox tbConfigNo;
        private System.Windows.Forms.TextBox tbConfigModel;
        private System.Windows.Forms.Label lbConfigNo;
        private System.Windows.Forms.Label lbConfigModel;
        private System.Windows.Forms.Button btnSet;
        /// <summary>
        /// The rate column is first in the grid and rounded to one decimal by
        /// dgvProgTemp_CellValidated.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgRate;
        /// <summary>
        /// The read-only current-value columns are written only by btnView_Click.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgRateCurr;
        /// <summary>
        /// End temperatures are rounded to whole numbers when a cell is validated.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgEndTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgEndTempCurr;
        /// <summary>
        /// End times keep two decimals after validation.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColumnProgEndTimeCurr;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label lbColumnProgInitTimeValue;
        private System.Windows.Forms.Label lbColumnProgInitTempValue;
        private System.Windows.Forms.Label lbColumnTempStatusValue;
        private System.Windows.Forms.Label lbColumnBalanceTimeValue;
        private System.Windows.Forms.Label lbColumnMaxTempValue;
        private System.Windows.Forms.Label lbColumnTempValue;
        private System.Windows.Forms.Label lbInjWashOffTimeBValue;
        private System.Windows.Forms.Label lbInjWashOffTimeAValue;
        private System.Windows.Forms.Label lbInjWashOnTimeBValue;
        private System.Windows.Forms.Label lbInjWashOnTimeAValue;
        private System.Windows.Forms.Label lbInjTempBValue;
        private System.Windows.Forms.Label lbInjTempAValue;
        private System.Windows.Forms.Label lbInjWashStatusBValue;
        private System.Windows.Forms.Label lbInjWashStatusAValue;
        private System.Windows.Forms.Label lbInjTempStatusBValue;
        private System.Windows.Forms.Label lbInjTempStatusAValue;
        private System.Windows.Forms.Label lbDtcrTempStatusBValue;
        private System.Windows.Forms.Label lbDtcrTempStatusAValue;
        private System.Windows.Forms.Label lbDtcrTempBValue;
        private System.Windows.Forms.Label lbDtcrTempAValue;
        /// <summary>
        /// The status checkboxes all share the same translated "on" caption set in the constructor.
        /// </summary>
        private System.Windows.Forms.CheckBox cbColumnTempStatus;
        private System.Windows.Forms.CheckBox cbInjWashStatusB;
        private System.Windows.Forms.CheckBox cbInjWashStatusA;
        private System.Windows.Forms.CheckBox cbInjTempStatusB;
        private System.Windows.Forms.CheckBox cbInjTempStatusA;
        private System.Windows.Forms.CheckBox cbDtcrTempStatusB;
        private System.Windows.Forms.CheckBox cbDtcrTempStatusA;
        private System.Windows.Forms.Label lbDtcrUnit;
        /// <summary>
        /// The unit combo uses DropDownList style, so only units from the loaded list can be
        /// picked, and SelectedItem is null until one is chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cboxDtcrUnit;

        #endregion
    }
}
