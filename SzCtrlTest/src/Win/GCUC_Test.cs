/*
 * Builds a GC method editor entirely in code: ten tabs, each filled by small helpers that append
 * controls to whichever page NewPage made current. The order of calls in InitializeComponent alone
 * decides which tab a control lands on and where it sits. ConvertToPage makes one call per tab,
 * while ConvertToData writes back only six of them. The helpers pass NewPage and Radios titles and
 * Radios options through Lang.PS themselves, whereas Field, Check and Button texts arrive already
 * translated.
 */
using System.Drawing;
using System.Windows.Forms;
using SelbeRo.UserCtrls;
using SzIDataService.Service;
using SzUtil;
using SzCtrlTest.Data;

namespace SzCtrlTest.Win
{
    /// <summary>
    /// Demo GC method panel: one tab per module. The injector, valve, inlet and column pages only
    /// show the method; oven, detector, signal, aux, run table and GC options are also saved.
    /// </summary>
    public partial class GCUC_Test
    {
        /// <summary>
        /// Logger named after the declaring type found by reflection.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public GCUC_Test(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // ucName is the localized display name; ucData is built from the same service and id
            // handed to the base constructor.
            ucName = Lang.PS("气相");
            ucData = new GCUCData_Test(ctrlService, id);
        }

        /// <summary>
        /// One call per tab, so every page is refreshed, including the ones ConvertToData never
        /// reads back.
        /// </summary>
        protected override void ConvertToPage()
        {
            ConvertToInjPage();
            ConvertToValvePage();
            ConvertToInjPortPage();
            ConvertToColumnPage();
            ConvertToOvenPage();
            ConvertToSignalPage();
            ConvertToDetectorPage();
            ConvertToAuxPage();
            ConvertToRunPage();
            ConvertToGCItemPage();
        }

        /// <summary>
        /// Reads back only oven, detector, signal, aux, run table and GC options; edits on the
        /// injector, valve, inlet and column tabs are not written.
        /// </summary>
        public override void ConvertToData()
        {
            ConvertToOvenData();
            ConvertToDetectorData();
            ConvertToSignalData();
            ConvertToAuxData();
            ConvertToRunData();
            ConvertToGCItemData();
        }

        #region controls
        /// <summary>
        /// Docked to fill the control; receives each TabPage in the order NewPage is called.
        /// </summary>
        private TabControl tabControl1;
        /// <summary>
        /// Valve boxes 0-7 are labeled valve 1-8 and are assigned from the array built in the
        /// valve-page loop.
        /// </summary>
        private CheckBox cbValveIsOpen0, cbValveIsOpen1, cbValveIsOpen2, cbValveIsOpen3, cbValveIsOpen4, cbValveIsOpen5, cbValveIsOpen6, cbValveIsOpen7,
            cbValveBackToInitStatus, cbValveDornedorIsBCDBack;
        /// <summary>
        /// A suffix of 0 or 1 means the front or back injector, or signal 1 or 2.
        /// </summary>
        private ComboBox cbInjVolumn0, cbInjVolumn1, cbValveNo, cbDtcrPosi, cbSignalSource0, cbSignalSource1, cbSignalFreq0, cbSignalFreq1,
            cbSignalMinWidth0, cbSignalMinWidth1, cbSignalDeduct0, cbSignalDeduct1, cboxInjPortPosi;
        private CheckBox cboxInjPortFlowIsOpen, cboxInjPortHeaterIsOpen, cboxInjPortPressIsOpen, cboxInjPortIsGasSave, cboxOvenBoxIsOpen,
            cboxOvenCoolIsErrorTest, cboxOvenCoolIsFastStart, cboxOvenCoolIsStart, cboxOvenCoolIsTimeTest, cboxDtcrIsAirOpen, cboxDtcrIsBlowOpen,
            cboxDtcrIsColBlowOpen, cboxDtcrIsElec, cboxDtcrIsFire, cboxDtcrIsH2Open, cboxDtcrIsHeaterOpen, cboxDtcrIsLamp, cboxDtcrIsNeg, cboxDtcrIsRuzu,
            cboxSignalIsAutoSave0, cboxSignalIsAutoSave1, cboxSignalIsChangeToBase0, cboxSignalIsChangeToBase1, cboxAuxHeaterIsStart,
            cboxGCItemLockKeyboard, cboxGCItemLockParams;
        private DataGridView dgvOvenTemps, dgvInjPortTemps, dgvColPresses, dgvAuxTemps, dgvRunEvents;
        /// <summary>
        /// Each trio or pair sits in its own GroupBox, so buttons exclude each other only within
        /// their group.
        /// </summary>
        private RadioButton rbtnInjUseMode0, rbtnInjUseMode1, rbtnInjUseMode2, rbColNo0, rbColNo1, rbSignalAll0, rbSignalAll1, rbSignalPart0, rbSignalPart1,
            rbGCItemMakeup00, rbGCItemMakeup01, rbGCItemMakeup02, rbGCItemMakeup10, rbGCItemMakeup11, rbGCItemMakeup12,
            rbGCItemUnit0, rbGCItemUnit1, rbGCItemUnit2, rbGCItemUseLockY, rbGCItemUseLockN;
        private TextBox tbInjWashBeforeSolventA0, tbInjWashBeforeSolventA1, tbInjWashBeforeSolventB0, tbInjWashBeforeSolventB1,
            tbInjWashAfterSolventA0, tbInjWashAfterSolventA1, tbInjWashAfterSolventB0, tbInjWashAfterSolventB1,
            tbInjWashBeforePushCount0, tbInjWashBeforePushCount1, tbInjWashBeforeSample0, tbInjWashBeforeSample1,
            tbValveDornedorBCD, tbValveDornedorPosi, tbValveDornedorSwitchTime, tbValveInjFillTime, tbValveInjSamplePort, tbValveInjSampleTime,
            tbValveInjVolumn, tbValveIntroduce,
            tbInjPortGas, tbInjPortMode, tbInjPortHeaterSet, tbInjPortPressSet, tbInjPortFlowSet, tbInjPortPulsePress, tbInjPortDurationTime,
            tbInjPortBlowFlow, tbInjPortBlowTime, tbInjPortGasSave, tbInjPortGasSaveTime,
            tbColDetector, tbColHeFlow, tbColHePressSet, tbColHeRate, tbColInjPort, tbColMode, tbColPress,
            tbOvenBoxTempSet, tbOvenConfigBalanceTime, tbOvenConfigMaxTemp, tbOvenCoolTemp, tbOvenCoolTime,
            tbDtcrAirSet, tbDtcrBlowSet, tbDtcrColBlowSet, tbDtcrH2Set, tbDtcrHeaterMakupSet, tbDtcrHeaterSet, tbAuxHeaterSet;
        private Button btnRunEventInsert, btnRunEventDelete, btnRunEventClear, btnRunEventClearBelow;

        /// <summary>Page being filled by InitializeComponent.</summary>
        private FlowLayoutPanel page;

        /// <summary>
        /// Each NewPage call switches the target of all later helper calls, so moving a line
        /// between two NewPage calls moves that control to another tab. The signal loop builds two
        /// identical control sets and sends the first to the ...0 fields and the second to the ...1
        /// fields.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            string front = Lang.PS("前进样器") + " ", back = Lang.PS("后进样器") + " ";
            string before = "(" + Lang.PS("进样前") + ")", after = "(" + Lang.PS("进样后") + ")";

            NewPage("进样器");
            RadioButton[] r = Radios("进样器", "使用前进样器", "使用后进样器", "使用两个进样器");
            rbtnInjUseMode0 = r[0]; rbtnInjUseMode1 = r[1]; rbtnInjUseMode2 = r[2];
            cbInjVolumn0 = Field(front + Lang.PS("进样量") + "[ul]", List(true, "0.5", "1", "2", "5", "10"));
            tbInjWashBeforeSample0 = Field(front + Lang.PS("样品") + before, new TextBox());
            tbInjWashBeforeSolventA0 = Field(front + Lang.PS("溶剂") + "A" + before, new TextBox());
            tbInjWashAfterSolventA0 = Field(front + Lang.PS("溶剂") + "A" + after, new TextBox());
            tbInjWashBeforeSolventB0 = Field(front + Lang.PS("溶剂") + "B" + before, new TextBox());
            tbInjWashAfterSolventB0 = Field(front + Lang.PS("溶剂") + "B" + after, new TextBox());
            tbInjWashBeforePushCount0 = Field(front + Lang.PS("推拉针芯次数"), new TextBox());
            cbInjVolumn1 = Field(back + Lang.PS("进样量") + "[ul]", List(true, "0.5", "1", "2", "5", "10"));
            tbInjWashBeforeSample1 = Field(back + Lang.PS("样品") + before, new TextBox());
            tbInjWashBeforeSolventA1 = Field(back + Lang.PS("溶剂") + "A" + before, new TextBox());
            tbInjWashAfterSolventA1 = Field(back + Lang.PS("溶剂") + "A" + after, new TextBox());
            tbInjWashBeforeSolventB1 = Field(back + Lang.PS("溶剂") + "B" + before, new TextBox());
            tbInjWashAfterSolventB1 = Field(back + Lang.PS("溶剂") + "B" + after, new TextBox());
            tbInjWashBeforePushCount1 = Field(back + Lang.PS("推拉针芯次数"), new TextBox());

            NewPage("阀");
            CheckBox[] valves = new CheckBox[8];
            for (int i = 0; i < valves.Length; i++) valves[i] = Check(Lang.PS("阀") + (i + 1));
            cbValveIsOpen0 = valves[0]; cbValveIsOpen1 = valves[1]; cbValveIsOpen2 = valves[2]; cbValveIsOpen3 = valves[3];
            cbValveIsOpen4 = valves[4]; cbValveIsOpen5 = valves[5]; cbValveIsOpen6 = valves[6]; cbValveIsOpen7 = valves[7];
            cbValveBackToInitStatus = Check(Lang.PS("停止后回到初始状态"));
            cbValveNo = Field(Lang.PS("阀编号"), List(true, "1", "2", "3", "4", "5", "6", "7", "8"));
            tbValveIntroduce = Field(Lang.PS("说明"), new TextBox());
            tbValveDornedorSwitchTime = Field(Lang.PS("切换时间") + "[sec]", new TextBox());
            cbValveDornedorIsBCDBack = Check(Lang.PS("BCD反向"));
            tbValveDornedorBCD = Field(Lang.PS("BCD"), new TextBox());
            tbValveDornedorPosi = Field(Lang.PS("位置"), new TextBox());
            tbValveInjVolumn = Field(Lang.PS("定量管体积") + "[mL]", new TextBox());
            tbValveInjFillTime = Field(Lang.PS("充样时间") + "[min]", new TextBox());
            tbValveInjSampleTime = Field(Lang.PS("进样时间") + "[min]", new TextBox());
            tbValveInjSamplePort = Field(Lang.PS("进样口"), new TextBox());

            NewPage("进样口");
            tbInjPortGas = Field(Lang.PS("载气"), new TextBox());
            tbInjPortMode = Field(Lang.PS("模式"), new TextBox());
            cboxInjPortPosi = Field(Lang.PS("位置"), List(false, Lang.PS("前"), Lang.PS("后")));
            cboxInjPortHeaterIsOpen = Check(Lang.PS("加热器"));
            tbInjPortHeaterSet = Field(Lang.PS("加热器") + " " + Lang.PS("设定值"), new TextBox());
            cboxInjPortPressIsOpen = Check(Lang.PS("压力"));
            tbInjPortPressSet = Field(Lang.PS("压力") + " " + Lang.PS("设定值"), new TextBox());
            cboxInjPortFlowIsOpen = Check(Lang.PS("总流量"));
            tbInjPortFlowSet = Field(Lang.PS("总流量") + " " + Lang.PS("设定值"), new TextBox());
            tbInjPortPulsePress = Field(Lang.PS("进样脉冲压力") + "[psi]", new TextBox());
            tbInjPortDurationTime = Field(Lang.PS("持续时间") + "[min]", new TextBox());
            tbInjPortBlowFlow = Field(Lang.PS("进样口吹扫流量") + "[mL/min]", new TextBox());
            tbInjPortBlowTime = Field(Lang.PS("吹扫时间") + "[min]", new TextBox());
            cboxInjPortIsGasSave = Check(Lang.PS("是否载气节省"));
            tbInjPortGasSave = Field(Lang.PS("载气节省") + "[mL/min]", new TextBox());
            tbInjPortGasSaveTime = Field(Lang.PS("省气时间") + "[min]", new TextBox());
            dgvInjPortTemps = Grid(Lang.PS("温度"), Lang.PS("速度") + " C/min", Lang.PS("下一温度"));

            NewPage("色谱柱");
            r = Radios("柱子", Lang.PS("柱子") + "1", Lang.PS("柱子") + "2");
            rbColNo0 = r[0]; rbColNo1 = r[1];
            tbColMode = Field(Lang.PS("模式"), new TextBox());
            tbColInjPort = Field(Lang.PS("进样口"), new TextBox());
            tbColDetector = Field(Lang.PS("检测器"), new TextBox());
            tbColPress = Field(Lang.PS("出口压力"), new TextBox());
            tbColHePressSet = Field(Lang.PS("压力") + "[psi]", new TextBox());
            tbColHeFlow = Field(Lang.PS("流量") + "[mL/min]", new TextBox());
            tbColHeRate = Field(Lang.PS("平均线速度") + "[cm/sec]", new TextBox());
            dgvColPresses = Grid(Lang.PS("压力"), Lang.PS("速度") + " psi/min", Lang.PS("下一压力"), Lang.PS("保持时间") + " min", Lang.PS("运行时间"));

            NewPage("柱箱");
            cboxOvenBoxIsOpen = Check(Lang.PS("打开"));
            tbOvenBoxTempSet = Field(Lang.PS("设定温度"), new TextBox());
            tbOvenConfigMaxTemp = Field(Lang.PS("最高温度"), new TextBox());
            tbOvenConfigBalanceTime = Field(Lang.PS("平衡时间"), new TextBox());
            cboxOvenCoolIsStart = Check(Lang.PS("启动冷却"));
            cboxOvenCoolIsFastStart = Check(Lang.PS("启动快速冷却"));
            tbOvenCoolTemp = Field(Lang.PS("冷却温度"), new TextBox());
            cboxOvenCoolIsTimeTest = Check(Lang.PS("启动超时检测"));
            tbOvenCoolTime = Field(Lang.PS("超时") + "[min]", new TextBox());
            cboxOvenCoolIsErrorTest = Check(Lang.PS("启动故障检测"));
            dgvOvenTemps = Grid(Lang.PS("温度程升"), Lang.PS("运行时间"), Lang.PS("速率") + "(C/min)", Lang.PS("下一温度"), Lang.PS("保持时间") + "(min)");

            NewPage("检测器");
            cbDtcrPosi = Field(Lang.PS("位置"), List(false, Lang.PS("前"), Lang.PS("后")));
            cboxDtcrIsHeaterOpen = Check(Lang.PS("加热器"));
            tbDtcrHeaterSet = Field(Lang.PS("加热器") + " " + Lang.PS("设定值"), new TextBox());
            tbDtcrHeaterMakupSet = Field(Lang.PS("点火补偿设定值"), new TextBox());
            cboxDtcrIsH2Open = Check(Lang.PS("H2流量"));
            tbDtcrH2Set = Field(Lang.PS("H2流量") + "[mL/min]", new TextBox());
            cboxDtcrIsAirOpen = Check(Lang.PS("空气流量"));
            tbDtcrAirSet = Field(Lang.PS("空气流量") + "[mL/min]", new TextBox());
            cboxDtcrIsBlowOpen = Check(Lang.PS("尾吹气流量"));
            tbDtcrBlowSet = Field(Lang.PS("尾吹气流量") + "[mL/min]", new TextBox());
            cboxDtcrIsColBlowOpen = Check(Lang.PS("恒定柱流量+尾吹气流量"));
            tbDtcrColBlowSet = Field(Lang.PS("恒定柱流量+尾吹气流量") + "[mL/min]", new TextBox());
            cboxDtcrIsFire = Check(Lang.PS("火焰"));
            cboxDtcrIsNeg = Check(Lang.PS("负极性"));
            cboxDtcrIsRuzu = Check(Lang.PS("铷珠"));
            cboxDtcrIsElec = Check(Lang.PS("电位计"));
            cboxDtcrIsLamp = Check(Lang.PS("灯丝"));

            NewPage("信号");
            for (int i = 0; i < 2; i++)
            {
                string s = Lang.PS("信号" + (i + 1)) + " ";
                ComboBox source = Field(s + Lang.PS("信号源"), List(false, Lang.PS("前"), Lang.PS("后")));
                ComboBox freq = Field(s + Lang.PS("数据采集频率") + "[Hz]", List(false, "5", "10", "20", "50"));
                ComboBox minWidth = Field(s + Lang.PS("最小峰宽") + "[min]", List(false, "0.01", "0.02", "0.05", "0.1", "0.2"));
                CheckBox autoSave = Check(s + Lang.PS("自动保存数据"));
                CheckBox changeToBase = Check(s + Lang.PS("换算到基本单位"));
                r = Radios(s, Lang.PS("全部"), Lang.PS("部分"));
                ComboBox deduct = Field(s + Lang.PS("衰减倍数"), List(false, "1", "2", "4", "8"));
                if (i == 0)
                {
                    cbSignalSource0 = source; cbSignalFreq0 = freq; cbSignalMinWidth0 = minWidth; cboxSignalIsAutoSave0 = autoSave;
                    cboxSignalIsChangeToBase0 = changeToBase; rbSignalAll0 = r[0]; rbSignalPart0 = r[1]; cbSignalDeduct0 = deduct;
                }
                else
                {
                    cbSignalSource1 = source; cbSignalFreq1 = freq; cbSignalMinWidth1 = minWidth; cboxSignalIsAutoSave1 = autoSave;
                    cboxSignalIsChangeToBase1 = changeToBase; rbSignalAll1 = r[0]; rbSignalPart1 = r[1]; cbSignalDeduct1 = deduct;
                }
            }

            NewPage("辅助");
            cboxAuxHeaterIsStart = Check(Lang.PS("加热器") + " " + Lang.PS("启动"));
            tbAuxHeaterSet = Field(Lang.PS("加热器") + " " + Lang.PS("设定值"), new TextBox());
            dgvAuxTemps = Grid(Lang.PS("温度"), Lang.PS("速率") + "(C/min)", Lang.PS("下一温度"), Lang.PS("保持时间"), Lang.PS("运行时间"));

            NewPage("运行表");
            dgvRunEvents = Grid(Lang.PS("序号"), Lang.PS("时间"), Lang.PS("指定事项"), Lang.PS("参数"), Lang.PS("设定值"));
            dgvRunEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            btnRunEventInsert = Button(Lang.PS("插入"), btnRunEventInsert_Click);
            btnRunEventDelete = Button(Lang.PS("删除"), btnRunEventDelete_Click);
            btnRunEventClear = Button(Lang.PS("清除"), btnRunEventClear_Click);
            btnRunEventClearBelow = Button(Lang.PS("清除以下"), btnRunEventClearBelow_Click);

            NewPage("GC选项");
            r = Radios("压力单位", "psi", "bar", "kPa");
            rbGCItemUnit0 = r[0]; rbGCItemUnit1 = r[1]; rbGCItemUnit2 = r[2];
            r = Radios("调用方法后是否仍然锁定键盘?", Lang.PS("是"), Lang.PS("否"));
            rbGCItemUseLockY = r[0]; rbGCItemUseLockN = r[1];
            r = Radios("曲线1使用的检测器", Lang.PS("前"), Lang.PS("后"), Lang.PS("无"));
            rbGCItemMakeup00 = r[0]; rbGCItemMakeup01 = r[1]; rbGCItemMakeup02 = r[2];
            r = Radios("曲线2使用的检测器", Lang.PS("前"), Lang.PS("后"), Lang.PS("无"));
            rbGCItemMakeup10 = r[0]; rbGCItemMakeup11 = r[1]; rbGCItemMakeup12 = r[2];
            cboxGCItemLockKeyboard = Check(Lang.PS("锁定键盘"));
            cboxGCItemLockParams = Check(Lang.PS("锁定参数"));

            Controls.Add(tabControl1);
            Name = "GCUC_Test";
            Size = new Size(760, 480);
            ResumeLayout(false);
        }

        /// <summary>
        /// Replaces page with a new auto-scrolling flow panel; earlier pages keep their controls,
        /// and only later helper calls go to this one.
        /// </summary>
        private void NewPage(string text)
        {
            TabPage tp = new TabPage(Lang.PS(text));
            page = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            tp.Controls.Add(page);
            tabControl1.TabPages.Add(tp);
        }

        /// <summary>A label and its input, side by side.</summary>
        private T Field<T>(string text, T c) where T : Control
        {
            // The label takes x 0-200 and the input is placed at x 205 with width 120, ending at
            // 325, inside the 340-wide row panel.
            Panel p = new Panel { Size = new Size(340, 28) };
            p.Controls.Add(new Label { Text = text, Location = new Point(0, 6), Size = new Size(200, 18) });
            c.Location = new Point(205, 2);
            c.Width = 120;
            p.Controls.Add(c);
            page.Controls.Add(p);
            return c;
        }

        private CheckBox Check(string text)
        {
            CheckBox c = new CheckBox { Text = text, Size = new Size(340, 24) };
            page.Controls.Add(c);
            return c;
        }

        private ComboBox List(bool fixedItems, params string[] items)
        {
            // true gives DropDownList, which allows only the listed values; false gives DropDown,
            // which also accepts typed text.
            ComboBox c = new ComboBox { DropDownStyle = fixedItems ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            c.Items.AddRange(items);
            return c;
        }

        /// <summary>One group of exclusive choices.</summary>
        private RadioButton[] Radios(string title, params string[] texts)
        {
            // The 690-pixel width makes the group fill a row in the flow panel; RadioButtons
            // sharing the inner panel are mutually exclusive.
            GroupBox g = new GroupBox { Text = Lang.PS(title), Size = new Size(690, 48) };
            FlowLayoutPanel f = new FlowLayoutPanel { Dock = DockStyle.Fill };
            RadioButton[] r = new RadioButton[texts.Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = new RadioButton { Text = Lang.PS(texts[i]), AutoSize = true };
                f.Controls.Add(r[i]);
            }
            g.Controls.Add(f);
            page.Controls.Add(g);
            return r;
        }

        /// <summary>A table with one text column per title, on a row of its own.</summary>
        private DataGridView Grid(params string[] titles)
        {
            // AllowUserToAddRows keeps a blank last row for entering new lines.
            DataGridView g = new DataGridView { Size = new Size(690, 200), AllowUserToAddRows = true };
            foreach (string t in titles)
                g.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = t, SortMode = DataGridViewColumnSortMode.NotSortable });
            // A break after the previous control starts the grid on a new line; the count check
            // skips this on an empty page, where index Count - 1 would be -1.
            if (page.Controls.Count > 0) page.SetFlowBreak(page.Controls[page.Controls.Count - 1], true);
            page.Controls.Add(g);
            // A break after the grid pushes the next control below it.
            page.SetFlowBreak(g, true);
            return g;
        }

        /// <summary>
        /// Adds the button to the current page and wires its click handler.
        /// </summary>
        private Button Button(string text, System.EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            page.Controls.Add(b);
            return b;
        }
        #endregion
    }
}
