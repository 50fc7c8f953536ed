/*
 * Holds gas chromatograph settings for the injectors, the detectors, the instrument configuration,
 * column temperature program steps and one autosampler sequence entry. Most classes pair a
 * Default() that resets values with an UpdateInfoStr() that renders a text report, passing labels
 * through SzUtil.Lang.PS. Reports are built from "|"-separated cells, and tables are marked with
 * [lgTable.Name], [lgTable.Title], [lgTable.Row] and [lgTable.End] lines. SeqData_GS24 extends
 * SeqData: it copies its extra fields after the base state is set, and it keeps UpdateValueList
 * and UpdateTitleList aligned column for column.
 */
using log4net;

namespace SzCtrlGC9890.Data
{
    /// <summary>
    /// 进样器
    /// </summary>
    public class InjData
    {
        #region 进样器温度
        /// <summary>
        /// 进样器温度A
        /// </summary>
        public float InjTempA { get; set; }
        /// <summary>
        /// 进样器温度B
        /// </summary>
        public float InjTempB { get; set; }

        /// <summary>
        /// 进样器温度A状态
        /// </summary>
        public bool IsInjTempAOpen { get; set; }
        /// <summary>
        /// 进样器温度B状态
        /// </summary>
        public bool IsInjTempBOpen { get; set; }
        #endregion

        #region 进样器清洗
        /// <summary>
        /// 进样器A清洗打开时间
        /// </summary>
        public float InjWashOnTimeA { get; set; }
        /// <summary>
        /// 进样器A清洗关闭时间
        /// </summary>
        public float InjWashOffTimeA { get; set; }
        /// <summary>
        /// 进样器B清洗打开时间
        /// </summary>
        public float InjWashOnTimeB { get; set; }
        /// <summary>
        /// 进样器B清洗关闭时间
        /// </summary>
        public float InjWashOffTimeB { get; set; }

        /// <summary>
        /// 进样器A清洗状态
        /// </summary>
        public bool IsInjWashAOpen { get; set; }
        /// <summary>
        /// 进样器B清洗状态
        /// </summary>
        public bool IsInjWashBOpen { get; set; }
        #endregion

        /// <summary>
        /// 默认参数
        /// </summary>
        public void Default()
        {
            #region 进样器温度
            // Both injector setpoints default to 50, which the report shows in ℃, and heating is
            // enabled on both.
            InjTempA = 50f;
            InjTempB = 50f;

            IsInjTempAOpen = true;
            IsInjTempBOpen = true;
            #endregion

            #region 进样器清洗
            // Washing is enabled on both injectors, with on and off times of 5 each; the report
            // labels these times as minutes.
            IsInjWashAOpen = true;
            IsInjWashBOpen = true;

            InjWashOnTimeA = 5f;
            InjWashOffTimeA = 5f;

            InjWashOnTimeB = 5f;
            InjWashOffTimeB = 5f;
            #endregion
        }

        /// <summary>
        /// 生成信息字符串
        /// </summary>
        /// <returns></returns>
        public string UpdateInfoStr()
        {
            // The section starts with a bracketed heading line, followed by a temperature table
            // and a wash table.
            string info = "【" + SzUtil.Lang.PS("进样器") + "】\r\n";

            // Each table is written as Name, Title, one Row per injector, then End. The Title has
            // three cells, matching the three cells of each Row.
            info += "[lgTable.Name]|" + SzUtil.Lang.PS("温度") + "|\r\n";
            info += "[lgTable.Title]" + SzUtil.Lang.PS("名称") + "|" + SzUtil.Lang.PS("温度") + "[℃]|" + SzUtil.Lang.PS("状态") + "\r\n";

            // 进样器温度状态
            info += "[lgTable.Row]" + SzUtil.Lang.PS("进样器") + "A|" + InjTempA + "|" + (IsInjTempAOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            // Floats are joined with + and so use the current culture's number format, e.g. 50.5
            // may appear as "50,5".
            info += "[lgTable.Row]" + SzUtil.Lang.PS("进样器") + "B|" + InjTempB + "|" + (IsInjTempBOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += "[lgTable.End]\r\n";

            info += "[lgTable.Name]|" + SzUtil.Lang.PS("清洗") + "|\r\n";
            // The wash table has four columns: name, on time, off time and state. Each row below
            // supplies exactly these four cells.
            info += "[lgTable.Title]" + SzUtil.Lang.PS("名称") + "|" + SzUtil.Lang.PS("开时间") + "[min]|" + SzUtil.Lang.PS("关时间") + "[min]|" + SzUtil.Lang.PS("状态") + "\r\n";
            // 进样器清洗状态
            info += "[lgTable.Row]" + SzUtil.Lang.PS("进样器") + "A|" + InjWashOnTimeA + "|" + InjWashOffTimeA + "|" + (IsInjWashAOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += "[lgTable.Row]" + SzUtil.Lang.PS("进样器") + "B|" + InjWashOnTimeB + "|" + InjWashOffTimeB + "|" + (IsInjWashBOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += "[lgTable.End]\r\n";

            // Every line, including the End markers, ends with \r\n, so sections can be joined
            // directly.
            return info;
        }
    }

    /// <summary>
	/// 检测器
	/// </summary>
	public class DtcrData
    {
        /// <summary>
        /// Labels indexed by DtcrSignal1 and DtcrSignal2. Indices 0 and 1 are detector A and B, 2
        /// to 5 pair a detector with compensation 1 or 2, and 6 is the analog signal.
        /// </summary>
        public string[] DtcrSignalModes;
        /// <summary>
        /// Labels indexed by DtcrComp1 and DtcrComp2: 0 is detector A and 1 is detector B.
        /// </summary>
        public string[] DtcrCompModes;
        /// <summary>
        /// Unit choices for DtcrSignalUnit; Default picks the first one, "mV".
        /// </summary>
        public string[] DtcrSignalUnits;

        /// <summary>
        /// The label text is computed once here, so UpdateInfoStr reuses the strings obtained when
        /// the object was built.
        /// </summary>
        public DtcrData()
        {
            DtcrSignalModes = new string[7];
            DtcrSignalModes[0] = SzUtil.Lang.PS("检测器信号") + "(A)";
            DtcrSignalModes[1] = SzUtil.Lang.PS("检测器信号") + "(B)";
            DtcrSignalModes[2] = SzUtil.Lang.PS("检测器信号") + "(A)-" + SzUtil.Lang.PS("单补") + 1;
            DtcrSignalModes[3] = SzUtil.Lang.PS("检测器信号") + "(A)-" + SzUtil.Lang.PS("单补") + 2;
            DtcrSignalModes[4] = SzUtil.Lang.PS("检测器信号") + "(B)-" + SzUtil.Lang.PS("单补") + 1;
            DtcrSignalModes[5] = SzUtil.Lang.PS("检测器信号") + "(B)-" + SzUtil.Lang.PS("单补") + 2;
            DtcrSignalModes[6] = SzUtil.Lang.PS("模拟信号");

            DtcrCompModes = new string[2];
            DtcrCompModes[0] = SzUtil.Lang.PS("检测器信号") + "(A)";
            DtcrCompModes[1] = SzUtil.Lang.PS("检测器信号") + "(B)";

            DtcrSignalUnits = new string[] { "mV", "pA" };
        }

        /// <summary>
		/// 进样时调零
		/// </summary>
		public bool IsSampleZero { get; set; }

        #region 检测器温度
        /// <summary>
		/// 检测器A温度
		/// </summary>
		public float DtcrTempA { get; set; }
        /// <summary>
		/// 检测器B温度
		/// </summary>
		public float DtcrTempB { get; set; }

        /// <summary>
		/// 检测器A温度状态
		/// </summary>
		public bool IsDtcrTempAOpen { get; set; }
        /// <summary>
		/// 检测器B温度状态
		/// </summary>
		public bool IsDtcrTempBOpen { get; set; }
        #endregion

        #region 检测器信号
        /// <summary>
		/// 信号1
		/// </summary>
		public byte DtcrSignal1 { get; set; }
        /// <summary>
		/// 信号2
		/// </summary>
		public byte DtcrSignal2 { get; set; }
        #endregion

        #region 单柱补偿
        /// <summary>
		/// 单柱补偿状态
		/// </summary>
		public bool IsDtcrComp { get; set; }
        /// <summary>
		/// 单柱补偿信号1
		/// </summary>
		public byte DtcrComp1 { get; set; }
        /// <summary>
		/// 单柱补偿信号2
		/// </summary>
		public byte DtcrComp2 { get; set; }
        /// <summary>
		/// 单柱补偿运行模式
		/// </summary>
		public byte DtcrCompMode { get; set; }
        #endregion

        /// <summary>
		/// 显示单位
		/// </summary>
		public string DtcrSignalUnit { get; set; }

        /// <summary>
        /// 默认参数
        /// </summary>
        public void Default()
        {
            #region 进样时调零
            // Zeroing at injection is off by default.
            IsSampleZero = false;
            #endregion

            #region 检测器温度
            DtcrTempA = 50f;
            DtcrTempB = 50f;

            IsDtcrTempAOpen = true;
            IsDtcrTempBOpen = true;
            #endregion

            #region 检测器信号
            // Index 0 selects the detector A label in both DtcrSignalModes and DtcrCompModes.
            DtcrSignal1 = 0;
            DtcrSignal2 = 0;
            #endregion

            #region 单柱补偿
            DtcrComp1 = 0;
            DtcrComp2 = 0;
            // Mode 0 is reported as recording compensation 1.
            DtcrCompMode = 0;

            IsDtcrComp = false;
            #endregion

            // This matches DtcrSignalUnits[0].
            DtcrSignalUnit = "mV";
        }

        /// <summary>
        /// 生成信息字符串
        /// </summary>
        /// <returns></returns>
        public string UpdateInfoStr()
        {
            string info = "【" + SzUtil.Lang.PS("检测器") + "】\r\n";
            // 进样时调零状态
            info += SzUtil.Lang.PS("进样时调零") + "|" + (IsSampleZero ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")) + "\r\n";

            info += "[lgTable.Name]|" + SzUtil.Lang.PS("温度") + "|\r\n";
            info += "[lgTable.Title]" + SzUtil.Lang.PS("名称") + "|" + SzUtil.Lang.PS("温度") + "[℃]|" + SzUtil.Lang.PS("状态") + "\r\n";

            // 检测器温度状态
            info += "[lgTable.Row]" + SzUtil.Lang.PS("检测器") + "A|" + DtcrTempA + "|" + (IsDtcrTempAOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += "[lgTable.Row]" + SzUtil.Lang.PS("检测器") + "B|" + DtcrTempB + "|" + (IsDtcrTempBOpen ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += "[lgTable.End]\r\n";

            // 检测器信号
            info += SzUtil.Lang.PS("信号") + "1|" + DtcrSignalModes[DtcrSignal1] + " \r\n";
            // The signal bytes are used directly as indices into DtcrSignalModes, so they must be
            // 0 to 6. A value of 7 or more throws IndexOutOfRangeException.
            info += SzUtil.Lang.PS("信号") + "2|" + DtcrSignalModes[DtcrSignal2] + " \r\n";

            // 检测器单柱补偿状态
            info += SzUtil.Lang.PS("单柱补偿") + "1|" + DtcrCompModes[DtcrComp1] + " \r\n";
            // DtcrComp1 and DtcrComp2 must be 0 or 1 to index DtcrCompModes.
            info += SzUtil.Lang.PS("单柱补偿") + "2|" + DtcrCompModes[DtcrComp2] + " \r\n";
            info += SzUtil.Lang.PS("信号补偿") + "|" + (IsDtcrComp ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")) +" \r\n";
            // The mode line is written only when compensation is enabled. Mode 0 maps to
            // compensation 1 and mode 1 to compensation 2. Any other value, such as 2, maps to the
            // record-both label.
            if (IsDtcrComp)
                info += SzUtil.Lang.PS("模式") + "|" + (DtcrCompMode == 0 ? SzUtil.Lang.PS("录制单柱补偿") + 1
                                                                         : DtcrCompMode == 1 ? SzUtil.Lang.PS("录制单柱补偿") + 2
                                                                         : SzUtil.Lang.PS("同时录制1和2")) + " \r\n";

            // The unit is written as stored, without passing through Lang.PS.
            info += SzUtil.Lang.PS("信号单位") + "|" + DtcrSignalUnit + " \r\n";
            return info;
        }
    }

    /// <summary>
    /// 配置数据
    /// </summary>
    public class ConfigData
    {
        /// <summary>
        /// 仪器型号
        /// </summary>
        public string Model { set; get; }
        /// <summary>
        /// 仪器编号
        /// </summary>
        public string No { set; get; }
        /// <summary>
        /// 柱类型
        /// </summary>
        public string ColumnType { set; get; }
        /// <summary>
        /// 柱规格
        /// </summary>
        public string ColumnSpec { set; get; }
        /// <summary>
        /// 载气类型
        /// </summary>
        public string GasType { set; get; }
        /// <summary>
        /// 载气压力
        /// </summary>
        public string GasFlow { set; get; }
        /// <summary>
        /// 灵敏度
        /// </summary>
        public string Sensitivity { set; get; }
        /// <summary>
        /// 衰减
        /// </summary>
        public string Attenuation { set; get; }
        /// <summary>
        /// 氢气
        /// </summary>
        public string Hydrogen { set; get; }
        /// <summary>
        /// 空气
        /// </summary>
        public string Air { set; get; }

        /// <summary>
        /// Every field is reset to null. Concatenating null adds an empty string, so UpdateInfoStr
        /// then prints empty value cells.
        /// </summary>
        public void Default()
        {
            Model = null;
            No = null;
            ColumnType = null;
            ColumnSpec = null;
            GasType = null;
            GasFlow = null;
            Sensitivity = null;
            Attenuation = null;
            Hydrogen = null;
            Air = null;
        }

        /// <summary>
        /// 生成信息字符串
        /// </summary>
        /// <returns></returns>
        public string UpdateInfoStr()
        {
            // Unlike the injector and detector sections, this one is written as plain label|value
            // lines, with no lgTable markers.
            string info = "【" + SzUtil.Lang.PS("配置") + "】\r\n";
            info += SzUtil.Lang.PS("仪器型号") + "|" + Model + "\r\n";
            info += SzUtil.Lang.PS("仪器编号") + "|" + No + "\r\n";
            info += SzUtil.Lang.PS("柱类型") + "|" + ColumnType + "\r\n";
            info += SzUtil.Lang.PS("柱规格") + "|" + ColumnSpec + "\r\n";
            info += SzUtil.Lang.PS("载气类型") + "|" + GasType + "\r\n";
            // Carrier gas, hydrogen and air rows append [ml/min] to the label, while the values
            // are printed as raw strings.
            info += SzUtil.Lang.PS("载气流速") + "[ml/min]|" + GasFlow + "\r\n";
            info += SzUtil.Lang.PS("灵敏度") + "|" + Sensitivity + "\r\n";
            info += SzUtil.Lang.PS("衰减") + "|" + Attenuation + "\r\n";
            info += SzUtil.Lang.PS("氢气") + "[ml/min]|" + Hydrogen + "\r\n";
            info += SzUtil.Lang.PS("空气") + "[ml/min]|" + Air + "\r\n";
            return info;
        }
    }

    /// <summary>
    /// 柱程升温数据
    /// </summary>
    public class ColumnProgTemp
    {
        /// <summary>
        /// All three values stay at 0.
        /// </summary>
        public ColumnProgTemp()
        {
        }

        /// <summary>
        /// Describes a single program step: its rate, the temperature it ends at and its end time.
        /// </summary>
        public ColumnProgTemp(float rate, float endTemp, float endTime)
        {
            Rate = rate;
            EndTemp = endTemp;
            EndTime = endTime;
        }

        #region 程升速率
        /// <summary>
        /// 程升速率
        /// </summary>
        public float Rate { set; get; }
        #endregion

        #region 结束温度
        /// <summary>
        /// 结束温度
        /// </summary>
        public float EndTemp { set; get; }
        #endregion

        #region 结束时间
        /// <summary>
        /// 结束时间
        /// </summary>
        public float EndTime { set; get; }
        #endregion
    }

    /// <summary>
    /// 自动进样数据
    /// </summary>
    public class SeqData_GS24 : SzIDataService.Data.SeqData
    {
        #region 事件控制
        /// <summary>
        /// 事件起始A,0不选
        /// </summary>
        public float EventStartA { get; set; }
        /// <summary>
        /// 事件终止A,0不选
        /// </summary>
        public float EventEndA { get; set; }

        /// <summary>
        /// 事件起始B,0不选
        /// </summary>
        public float EventStartB { get; set; }
        /// <summary>
        /// 事件终止B,0不选
        /// </summary>
        public float EventEndB { get; set; }

        /// <summary>
        /// 事件起始C,0不选
        /// </summary>
        public float EventStartC { get; set; }
        /// <summary>
        /// 事件终止C,0不选
        /// </summary>
        public float EventEndC { get; set; }
        #endregion

        #region 定量环
        /// <summary>
		/// 充样时间
		/// </summary>
		public int FillTime { get; set; }
        /// <summary>
        /// 平衡时间   
        /// </summary>
        public int BalanceTime { get; set; }
        /// <summary>
        /// 进样时间
        /// </summary>
        public int SampleTime { get; set; }
        #endregion

        #region 延迟进样时间
        /// <summary>
        /// 延迟进样时间，单位秒
        /// </summary>
        public float DelaySampleTime { set; get; }
        #endregion

        #region 进样周期
        /// <summary>
        /// 进样周期，单位分钟
        /// </summary>
        public float SampleCycleTime { get; set; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SeqData_GS24() : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">自动进样数据</param>
        public SeqData_GS24(SzIDataService.Data.SeqData data) : base(data)
        {
            // For null input, or a plain SeqData, only the base constructor's copy applies. The
            // fields added here then stay at 0, not at their Default() values.
            if (data == null) return;
            SeqData_GS24 seqData = data as SeqData_GS24;
            if (seqData == null) return;

            // 事件控制ABC
            EventStartA = seqData.EventStartA;
            EventEndA = seqData.EventEndA;
            EventStartB = seqData.EventStartB;
            EventEndB = seqData.EventEndB;
            EventStartC = seqData.EventStartC;
            EventEndC = seqData.EventEndC;

            // The loop timings are ints; the title list shows them in seconds.
            FillTime = seqData.FillTime;
            BalanceTime = seqData.BalanceTime;
            SampleTime = seqData.SampleTime;

            DelaySampleTime = seqData.DelaySampleTime;
            SampleCycleTime = seqData.SampleCycleTime;
        }

        /// <summary>
        /// Base defaults are applied first, then the fields added by this class.
        /// </summary>
        public override void Default()
        {
            base.Default();

            // All three event windows, A, B and C, start and end at 0.
            EventStartA = 0;
            EventEndA = 0;
            EventStartB = 0;
            EventEndB = 0;
            EventStartC = 0;
            EventEndC = 0;

            // The defaults are 10 s fill, 5 s balance and 6 s sample time.
            FillTime = 10;
            BalanceTime = 5;
            SampleTime = 6;

            DelaySampleTime = 0;
            // The sample cycle defaults to 60, shown in minutes in the title list.
            SampleCycleTime = 60;
        }

        /// <summary>
        /// 载入自动进样数据
        /// </summary>
        /// <param name="seqData">自动进样数据</param>
        public override void LoadFrom(SzIDataService.Data.SeqData seqData)
        {
            // The base state is loaded first. The extra fields are copied only when the source is
            // a SeqData_GS24; otherwise they keep their current values, unlike the copy
            // constructor, which leaves them at 0.
            base.LoadFrom(seqData);
            if (seqData is SeqData_GS24)
            {
                SeqData_GS24 seqDataGS24 = seqData as SeqData_GS24;

                // 事件控制ABC
                EventStartA = seqDataGS24.EventStartA;
                EventEndA = seqDataGS24.EventEndA;
                EventStartB = seqDataGS24.EventStartB;
                EventEndB = seqDataGS24.EventEndB;
                EventStartC = seqDataGS24.EventStartC;
                EventEndC = seqDataGS24.EventEndC;

                FillTime = seqDataGS24.FillTime;
                BalanceTime = seqDataGS24.BalanceTime;
                SampleTime = seqDataGS24.SampleTime;
                DelaySampleTime = seqDataGS24.DelaySampleTime;
                SampleCycleTime = seqDataGS24.SampleCycleTime;
            }
        }

        /// <summary>
		/// 生成工作流信息字符串
		/// </summary>
		/// <returns></returns>
		public override string UpdateInfoStr()
        {
            // Builds a one-row table: Title from the base class is the header, and ToString
            // supplies the single row.
            string info = "";
            info += "[lgTable.Name]None|" + SzUtil.Lang.PS("进样序列") + "\r\n";
            info += "[lgTable.Title]" + Title + "\r\n";
            info += "[lgTable.Row]" + ToString() + "\r\n";
            info += "[lgTable.End]\r\n";
            return info;
        }

        /// <summary>
        /// 获取值列表
        /// </summary>
        public override void UpdateValueList()
        {
            // The list is rebuilt on every call. Its 21 entries must stay in the same order as the
            // 21 titles in UpdateTitleList, because index i of one labels index i of the other.
            valueList = new System.Collections.Generic.List<object>();
            valueList.Add(Use ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否"));
            valueList.Add(Print ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否"));
            // Paths are shown by file name only, e.g. "C:\x\run.mtd" becomes "run". A null path
            // gives null.
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(PrintStyle));
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(FileFullName));
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(MtdFile));
            // VialNo is the sixth entry, shown under the sixth title.
            valueList.Add(VialNo);
            valueList.Add(EventStartA);
            valueList.Add(EventEndA);
            valueList.Add(EventStartB);
            valueList.Add(EventEndB);
            valueList.Add(EventStartC);
            valueList.Add(EventEndC);

            // Repeat count, current count and analysis time come from the base class and sit
            // between the event times and the loop timings.
            valueList.Add(InjNum);
            valueList.Add(InjCurrNum);
            valueList.Add(AnalyTime);

            valueList.Add(FillTime);
            valueList.Add(BalanceTime);
            valueList.Add(SampleTime);

            valueList.Add(DelaySampleTime);
            valueList.Add(SampleCycleTime);
            // The baseline file is the last column, reduced to its name like the other paths.
            valueList.Add(System.IO.Path.GetFileNameWithoutExtension(BaseLine));
        }

        /// <summary>
        /// 获取标题列表，使用在多语言自动进样工作流中
        /// </summary>
        public override void UpdateTitleList()
        {
            // The list is rebuilt on every call, with each label passed through Lang.PS. Adding or
            // moving a title requires the same change in UpdateValueList.
            titleList = new System.Collections.Generic.List<string>();
            titleList.Add(SzUtil.Lang.PS("选择"));
            titleList.Add(SzUtil.Lang.PS("打印"));
            titleList.Add(SzUtil.Lang.PS("打印样式"));
            titleList.Add(SzUtil.Lang.PS("文件名"));
            titleList.Add("MTD" + SzUtil.Lang.PS("文件"));
            titleList.Add(SzUtil.Lang.PS("通道"));
            // The S and E suffixes mark the start and end of events A, B and C, in the same order
            // as the six event values.
            titleList.Add(SzUtil.Lang.PS("事件控制") + "A(S)");
            titleList.Add(SzUtil.Lang.PS("事件控制") + "A(E)");
            titleList.Add(SzUtil.Lang.PS("事件控制") + "B(S)");
            titleList.Add(SzUtil.Lang.PS("事件控制") + "B(E)");
            titleList.Add(SzUtil.Lang.PS("事件控制") + "C(S)");
            titleList.Add(SzUtil.Lang.PS("事件控制") + "C(E)");

            titleList.Add(SzUtil.Lang.PS("重复次数"));
            titleList.Add(SzUtil.Lang.PS("当前次数"));
            titleList.Add(SzUtil.Lang.PS("分析时间") + "[min]");

            titleList.Add(SzUtil.Lang.PS("充样时间") + "[s]");
            titleList.Add(SzUtil.Lang.PS("平衡时间") + "[s]");
            titleList.Add(SzUtil.Lang.PS("进样时间") + "[s]");
            // The delay and cycle titles carry [min], and the baseline title comes last, matching
            // the final three values.
            titleList.Add(SzUtil.Lang.PS("延迟启动") + "[min]");
            titleList.Add(SzUtil.Lang.PS("进样循环周期") + "[min]");
            titleList.Add(SzUtil.Lang.PS("基线"));
        }
    }
}
