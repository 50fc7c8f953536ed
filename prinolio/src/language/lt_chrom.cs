/*
 * Supplies the translated interface text for the chromatogram, method, result, SST and spectrum
 * screens. Each property builds a new three-element array holding Chinese, English and Japanese
 * wording in that order, then returns what the inherited ps method gives for it. Nothing is
 * cached, so every read allocates a new array and calls ps again, and the text follows whatever ps
 * selects at that moment. Some properties add a unit on a new line after ps returns. Two return an
 * empty string without calling ps. One forwards to DefaultClmSet through myTxt.Chrom instead of
 * holding its own wording.
 */
using System;

namespace prinolio.language
{
    /// <summary>
    /// Inherits from lt_prinolio only to reach ps and declares no fields. An instance therefore
    /// holds no state of its own beyond the base class, and every property is a read-only getter
    /// computed on demand.
    /// </summary>
    public class lt_chrom : lt_prinolio
    {
        #region chrom
        /// <summary>
        /// All three entries end with a colon and a space, so any text placed directly after this
        /// label stays separated from it whatever ps returns.
        /// </summary>
        public string Chromm
        { get { return ps(new string[3] { "谱图: ", "Chrom: ", "クロマトグラフ: " }); } }
        public string Operator
        { get { return ps(new string[3] { "操作人", "Operator", "操作人" }); } }
        public string File
        { get { return ps(new string[3] { "文件", "File", "ファイル" }); } }
        public string FiOverlay
        { get { return ps(new string[3] { "重叠模式", "Overlay Mode", "重なるモード" }); } }
        public string FiChmBrowser
        { get { return ps(new string[3] { "谱图浏览", "Chm. Browser", "クロマトを見る" }); } }
        public string FiCloseAll
        { get { return ps(new string[3] { "关闭所有谱图", "Close All Chroms", "全クロマトを閉じる" }); } }
        public string FiOpen
        { get { return ps(new string[3] { "打开", "Open", "開く" }); } }
        public string FiSave
        { get { return ps(new string[3] { "保存", "Save", "保存" }); } }
        public string FiSaveAs
        { get { return ps(new string[3] { "另存", "Save as", "名前を付けて保存" }); } }
        public string FiPrintSet
        { get { return ps(new string[3] { "打印设置...", "Print Set ...", "印刷設定 ..." }); } }
        public string FiExport
        { get { return ps(new string[3] { "导出", "Export", "エクスポート" }); } }
        public string ExpSignalText
        { get { return ps(new string[3] { "信号(.TXT)", "Signal(.TXT)", "信号(.TXT)" }); } }
        public string ExpFinger
        { get { return ps(new string[3] { "中药指纹图谱", "Finger chm", "漢方指紋クロマト" }); } }
        public string ExpGraph
        { get { return ps(new string[3] { "图像", "Graph", "グラフ" }); } }
        /// <summary>
        /// The third entry here is the same literal as in ExpToResultTxt and in several later
        /// properties, so all of them give identical text whenever ps picks that slot.
        /// </summary>
        public string ExpResultPath
        { get { return ps(new string[3] { "结果路径...", "ResultPath...", "######" }); } }
        public string ExpToResultTxt
        { get { return ps(new string[3] { "结果txt", "ToResult.txt", "######" }); } }
        public string FiExit
        { get { return ps(new string[3] { "退出", "Exit", "終了" }); } }
        public string View
        { get { return ps(new string[3] { "查看", "View", "ビュー" }); } }
        public string VwTopMost
        { get { return ps(new string[3] { "置顶", "Top Most", "トップ" }); } }
        public string VwLanguage
        { get { return ps(new string[3] { "语言", "Language", "言語" }); } }
        public string VwVersion
        { get { return ps(new string[3] { "版本", "Version", "バージョン" }); } }
        public string VerGeneral
        { get { return ps(new string[3] { "普通版", "General", "通常版" }); } }
        /// <summary>
        /// The same text sits in all three slots, so any choice ps makes among them yields "TVOC".
        /// </summary>
        public string VerTVOC
        { get { return ps(new string[3] { "TVOC", "TVOC", "TVOC" }); } }
        public string VwOption
        { get { return ps(new string[3] { "选项", "Option", "選択" }); } }
        public string Print
        { get { return ps(new string[3] { "打印", "Print", "印刷" }); } }
        public string CalcuStyle
        { get { return ps(new string[3] { "计算方式", "Calcu Style", "計算方式" }); } }
        public string ColumnSet
        { get { return ps(new string[3] { "列设置...", "Column Set...", "列設定" }); } }
        public string DefaultClmSet
        { get { return ps(new string[3] { "默认列设置", "Default Column Set", "既定列設定" }); } }

        public string Chroms
        { get { return ps(new string[3] { "谱图", "Chroms", "クロマトグラフ" }); } }
        /// <summary>
        /// The unit is written inside each language entry here, in a different position in each
        /// language. The properties that add a unit after ps use the same suffix for every
        /// language.
        /// </summary>
        public string TimeFrom
        { get { return ps(new string[3] { "从[min]", "From[min]", "[min]開始" }); } }
        public string TimeTo
        { get { return ps(new string[3] { "到[min]", "To[min]", "[min]終了" }); } }
        public string WaveFrom
        { get { return ps(new string[3] { "从[nm]", "From[nm]", "[nm]開始" }); } }
        public string WaveTo
        { get { return ps(new string[3] { "到[nm]", "To[nm]", "[nm]終了" }); } }
        public string SignalFrom
        { get { return ps(new string[3] { "从", "From", "開始" }); } }
        public string SignalTo
        { get { return ps(new string[3] { "到", "To", "終了" }); } }
        public string WS
        { get { return ps(new string[3] { "切换峰显示", "SwitchPeakShow", "ピーク切替表示" }); } }
        public string ND
        { get { return ps(new string[3] { "切换噪音/漂移显示", "SwitchNoise/DriftShow", "ノイズ切替/ドリフト表示" }); } }

        public string ChmInfo
        { get { return ps(new string[3] { "谱图信息", "Chm. Info", "クロマト情報" }); } }
        public string Method
        { get { return ps(new string[3] { "方法", "Method", "方法" }); } }
        public string ItgGlobal
        { get { return ps(new string[3] { "全局参数", "Global Parameters", "全面参数" }); } }
        public string ItgManual
        { get { return ps(new string[3] { "手动积分", "Manual Integral", "手動コマンド" }); } }
        public string ManagerSign
        { get { return ps(new string[3] { "签名", "Sign", "签名" }); } }
        /// <summary>
        /// The unit is appended after ps returns, so it is the same in every language and always
        /// falls on a second line. If ps returns the second entry, the result is "Width", a line
        /// break, then "[sec]", which gives a two-line column header.
        /// </summary>
        public string PeakWidth
        { get { return ps(new string[3] { "峰宽", "Width", "ピーク幅" }) + "\n[sec]"; } }
        public string SampleAmount
        { get { return ps(new string[3] { "样品量", "SampleAmount", "サンプル量" }); } }
        /// <summary>
        /// Follows the same pattern as PeakWidth with a minutes unit. For example, the English
        /// entry would give "LockTime", a line break, then "[min]".
        /// </summary>
        public string LockTime
        { get { return ps(new string[3] { "锁定时间", "LockTime", "ロック時間" }) + "\n[min]"; } }
        public string AutoWidthT
        { get { return ps(new string[3] { "自动峰宽", "Auto Width", "自動ピーク幅" }) + "\n[min]"; } }
        public string TimeA
        { get { return ps(new string[3] { "时间A", "TimeA", "時間A" }) + "\n[min]"; } }
        public string TimeB
        { get { return ps(new string[3] { "时间B", "TimeB", "時間B" }) + "\n[min]"; } }
        public string Lock
        { get { return ps(new string[3] { "锁定", "Lock", "ロック" }); } }
        public string Hold
        { get { return ps(new string[3] { "保持", "Hold", "維持" }); } }
        public string Tail
        { get { return ps(new string[3] { "拖尾", "Tail", "尾引" }); } }

        public string mulStyle
        { get { return ps(new string[3] { "操作", "Operate", "操作" }); } }
        /// <summary>
        /// The English entry ends with a trailing space, and that space is part of the returned
        /// text whenever ps picks it.
        /// </summary>
        public string mulResult
        { get { return ps(new string[3] { "返回值", "Return Value ", "元に戻す値" }); } }
        //--筛选--
        public string mulDelete
        { get { return ps(new string[3] { "删除", "Delete", "削除" }); } }
        //--命令操作--
        //--建峰--
        public string MuAddPosi
        { get { return ps(new string[3] { "添加正峰", "Add Posi", "+ピーク添加" }); } }
        public string MuAddNeg
        { get { return ps(new string[3] { "添加负峰", "Add Neg", "-ピーク添加" }); } }
        //--峰形--
        public string MuDel
        { get { return ps(new string[3] { "删除峰", "Del Peak", "ピーク削除" }); } }
        public string MuSplit
        { get { return ps(new string[3] { "分割", "Split", "分割" }); } }
        public string MuMoveV
        { get { return ps(new string[3] { "移动谷点", "Move Vale", "######" }); } }
        public string MuSinglePeak
        { get { return ps(new string[3] { "单峰", "Single Peak", "######" }); } }
        //--基线--
        public string MuHoldBase
        { get { return ps(new string[3] { "保持", "Hold Baseline", "######" }); } }
        public string MuTgntHead
        { get { return ps(new string[3] { "前切", "Tangent Head", "######" }); } }
        /// <summary>
        /// The Chinese and Japanese entries match those of Tail. Only the English wording differs,
        /// so the two labels read alike unless ps picks the second slot.
        /// </summary>
        public string MuTgntTail
        { get { return ps(new string[3] { "拖尾", "Tangent Tail", "尾引" }); } }
        public string MuForwH
        { get { return ps(new string[3] { "前向水平", "Forward Horz.", "前向け水平" }); } }
        public string MuBackH
        { get { return ps(new string[3] { "后向水平", "Backward Horz.", "後向け水平" }); } }
        //--分组--
        public string MuGroup
        { get { return ps(new string[3] { "分组", "Group", "グループ" }); } }
        public string GrpName
        { get { return ps(new string[3] { "组命名", "Grp Name", "グループ名" }); } }
        public string ResultSets
        { get { return ps(new string[3] { "结果设置", "Result Sets", "結果設定" }); } }
        public string CalibFile
        { get { return ps(new string[3] { "校正文件", "CalibFile", "校正ファイル" }); } }
        public string Calcu
        { get { return ps(new string[3] { "计算", "Calculate", "計算" }); } }
        public string cimName
        { get { return ps(new string[3] { "内标", "Istd. Name", "内部標識" }); } }
        public string cimAmount
        { get { return ps(new string[3] { "数量", "Amount", "数量" }); } }
        public string RltStyle
        { get { return ps(new string[3] { "结果样式", "Result Style", "結果種類" }); } }
        public string rsHideInternal
        { get { return ps(new string[3] { "隐藏内标峰", "Hide Internal", "内部標識ピークを隠す" }); } }
        public string rsDtecPeak
        { get { return ps(new string[3] { "检测峰", "Detected Peaks", "検測ピーク" }); } }
        public string rsIdentPeak
        { get { return ps(new string[3] { "识别峰", "Identified Peaks", "識別ピーク" }); } }
        public string rsCalibPeak
        { get { return ps(new string[3] { "校正峰", "Calib. Peaks", "校正ピーク" }); } }
        public string UnidentPeak
        { get { return ps(new string[3] { "未识别峰", "Unident. Peak", "未識別ピーク" }); } }
        public string upRespStyle
        { get { return ps(new string[3] { "响应类型", "Resp. Style", "応答種類" }); } }
        public string upFactor
        { get { return ps(new string[3] { "因子", "Factor", "因子" }); } }

        public string UseScaleF
        { get { return ps(new string[3] { "使用缩放因子", "Use Scale Factor", "スケール因子を使用" }); } }
        /// <summary>
        /// Passes the same triple as upFactor. The two are separate properties, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public string sfScaleF
        { get { return ps(new string[3] { "因子", "Factor", "因子" }); } }
        public string sfUnit
        { get { return ps(new string[3] { "单位", "Unit", "単位" }); } }

        public string pfmClmUT
        { get { return ps(new string[3] { "死时间[min]", "Unretain Time[min]", "非保持時間[min]" }); } }
        public string pfmClmLength
        { get { return ps(new string[3] { "柱长[mm]", "Column Length[mm]", "カラム長さ[mm]" }); } }
        public string pfmClmCalcu
        { get { return ps(new string[3] { "柱效计算", "Calculation", "カラム効率計算" }); } }
        public string pfmStatistical
        { get { return ps(new string[3] { "静态时间", "Statistical", "静態時間" }); } }
        public string pfmFrom50per
        { get { return ps(new string[3] { "半峰宽", "Half Width", "半ピーク幅" }); } }

        public string CurChmMethod
        { get { return ps(new string[3] { "当前谱图的方法", "Current Chrom.s Method", "######" }); } }
        public string MtdDefault
        { get { return ps(new string[3] { "默认", "Default", "デフォルト" }); } }
        public string MtdImport
        { get { return ps(new string[3] { "导入", "Import", "インポート" }); } }
        public string MtdExport
        { get { return ps(new string[3] { "导出", "Export", "エクスポート" }); } }
        public string MtdApply
        { get { return ps(new string[3] { "应用", "Apply", "アプリ" }); } }
        /// <summary>
        /// The line break sits inside each language entry rather than being appended afterwards, so
        /// every language renders as two lines at a break point of its own.
        /// </summary>
        public string MtdApplyOther
        { get { return ps(new string[3] { "应用方法到\n其它谱图", "Apply method to\nother chroms", "######" }); } }
        //--程序行名--
        public string ofdChromTitle
        { get { return ps(new string[3] { "打开谱图", "Open Chromatograph", "クロマトを開く" }); } }
        public string sfdChromTitle
        { get { return ps(new string[3] { "另存谱图", "Save Chromatograph As", "######" }); } }
        public string ofdMtdTitle
        { get { return ps(new string[3] { "方法", "Method", "方法" }); } }
        public string ofdCalTitle
        { get { return ps(new string[3] { "校正文件", "Calibrate File", "校正ファイル" }); } }
        public string ofdSpecTitle
        { get { return ps(new string[3] { "打开光谱", "Open Spectrum File", "スペクトルファイルを開く" }); } }

        public string Result
        { get { return ps(new string[3] { "结果", "Result", "結果" }); } }
        public string CombRlt
        { get { return ps(new string[3] { "合并谱图", "Combine Chroms", "クロマトを合成" }); } }
        /// <summary>
        /// The parentheses are part of the text in each language, so callers that show this as an
        /// empty choice display it with the brackets.
        /// </summary>
        public string None
        { get { return ps(new string[3] { "(无)", "(None)", "(无)" }); } }

        //----------------列设置
        public string rltCmpdName
        { get { return ps(new string[3] { "组分名", "Cmpd Name", "物質名" }); } }
        public string rltPeakStyle
        { get { return ps(new string[3] { "峰类型", "Peak Style", "ピーク種類" }); } }
        /// <summary>
        /// The result-table headers from here on reuse the appended-unit pattern. Retention time
        /// gets "[min]", half width gets "[sec]" and the ratio columns get "[%]", each on its own
        /// line under the translated name.
        /// </summary>
        public string rltRetainT
        { get { return ps(new string[3] { "保留时间", "RetainTime", "保留時間" }) + "\n[min]"; } }
        public string rltHalfW
        { get { return ps(new string[3] { "半峰宽", "HalfW", "半ピーク幅" }) + "\n[sec]"; } }
        public string rltAreaPer
        { get { return ps(new string[3] { "面积比", "AreaRatio", "面積比" }) + "\n[%]"; } }
        public string rltHeightPer
        {  get { return ps(new string[3] { "高度比", "HeightRatio", "高度比" }) + "\n[%]"; }        }
        public string rltS_N
        { get { return ps(new string[3] { "信噪比", "S/N", "S/N" }); } }
        public string rltAmount
        { get { return ps(new string[3] { "数量", "Amount", "数量" }); } }
        public string rltAmountPer
        { get { return ps(new string[3] { "数量比", "AmountRatio", "数量比" }) + "\n[%]"; } }

        public string Custom
        { get { return ps(new string[3] { "自定义", "Custom", "######" }); } }
        public string rltpsSingle
        { get { return ps(new string[3] { "单峰", "Single", "単独ピーク" }); } }
        public string rltpsShoulder
        { get { return ps(new string[3] { "肩峰", "Shoulder", "ピーク肩" }); } }
        public string rltpsExtend
        { get { return ps(new string[3] { "延展峰", "Extend", "延長ピーク" }); } }
        public string rltpsLapped
        { get { return ps(new string[3] { "重叠", "Lapped", "重ねる" }); } }
        //----效率-----
        public string Performance
        { get { return ps(new string[3] { "效率", "Performance", "効率" }); } }
        public string pfmCmpdName
        { get { return ps(new string[3] { "组分名", "Cmpd Name", "物質名" }); } }
        public string pfmRetainT
        { get { return ps(new string[3] { "保留时间", "RetainTime", "保留時間" }) + "\n[min]"; } }
        public string pfmHalfW
        { get { return ps(new string[3] { "半峰宽", "HalfW", "半ピーク幅" }) + "\n[sec]"; } }
        public string pfmTail
        { get { return ps(new string[3] { "拖尾因子", "Tail Factor", "尾引因子" }); } }
        public string pfmCapacity
        { get { return ps(new string[3] { "容量因子", "Capacity Factor", "容量因子" }); } }
        /// <summary>
        /// The plate-count unit is appended after ps. The plain Efficiency property further down
        /// passes the same triple but adds no unit.
        /// </summary>
        public string pfmEfficiency
        { get { return ps(new string[3] { "塔板数", "Efficiency", "効率" }) + "\n[th.pl]"; } }
        public string pfmEffRelative
        { get { return ps(new string[3] { "柱效/L", "Eff_ColL", "カラム効率/L" }) + "\n[t.p./m]"; } }
        /// <summary>
        /// Only the Chinese entry contains its own line break. The English entry stays on one line,
        /// so the header height depends on the language ps selects.
        /// </summary>
        public string pfmHETP
        { get { return ps(new string[3] { "理论塔板\n高度", "HETP", "######" }); } }
        public string pfmResolution
        { get { return ps(new string[3] { "分离度", "Resolution", "分離度" }); } }
        //----信息属性-----
        public string Information
        { get { return ps(new string[3] { "信息", "Information", "情報" }); } }
        public string attItem
        { get { return ps(new string[3] { "项目", "Item", "項目" }); } }
        public string attValue
        { get { return ps(new string[3] { "值", "Value", "値" }); } }

        //----SS树的属性说明-----
        public string InsConfig { get { return ps(new string[3] { "仪器配置", "InsConfig", "設備配置" }); } }
        //----SS树的信息说明-----
        public string Summary { get { return ps(new string[3] { "总结", "Summary", "概要" }); } }
        /// <summary>
        /// The English entry ends with a trailing space, as in smyResult below, and that space
        /// reaches the caller unchanged.
        /// </summary>
        public string smyCommon { get { return ps(new string[3] { "公共", "Common ", "共有" }); } }
        public string smyResult { get { return ps(new string[3] { "结果", "Result ", "結果" }); } }
        /// <summary>
        /// Does not call ps directly. It reads DefaultClmSet on the object reached through
        /// myTxt.Chrom, so a null myTxt or a null Chrom makes this getter throw a
        /// NullReferenceException.
        /// </summary>
        public string smyDefaultClmSet { get { return myTxt.Chrom.DefaultClmSet; } }  //"默认列设置";只设置一处
        public string smyCmpdResult { get { return ps(new string[3] { "组分-结果", "Compound-Result", "物質-結果" }); } }
        public string smyResultCmpd { get { return ps(new string[3] { "结果-组分", "Result-Compound", "結果-物質" }); } }
        public string smyChmName { get { return ps(new string[3] { "谱图名", "Chrom Name", "クロマト名" }); } }
        public string smyInjAmount { get { return ps(new string[3] { "进样数量", "Inject Amount", "インジェクト数量" }); } }
        public string smySampleID { get { return ps(new string[3] { "样品ID", "SampleID", "サンプルID" }); } }

        //---SST---
        public string SST { get { return ps(new string[3] { "系统适应性", "SST", "システム適応性「SST」" }); } }
        /// <summary>
        /// Ends with a colon and a space in every language, like Chromm, so a file name can be
        /// concatenated directly after it.
        /// </summary>
        public string SstFile
        { get { return ps(new string[3] { "校验文件: ", "SST File: ", "SSTファイル: " }); } }
        public string scUse
        { get { return ps(new string[3] { "使用", "Use", "使用" }); } }
        /// <summary>
        /// Returns an empty string in every language without calling ps. Any column or label bound
        /// to it shows no text.
        /// </summary>
        public string scRlt
        { get { return ""; } }
        public string scCmpdName
        { get { return ps(new string[3] { "组分名", "Compound Name", "物質名" }); } }
        public string scRetainT
        { get { return ps(new string[3] { "保留时间", "RetainTime", "保留時間" }) + "\n[min]"; } }
        /// <summary>
        /// Like scRlt, this skips ps and always yields an empty string, whatever language is
        /// selected.
        /// </summary>
        public string stRlt
        { get { return ""; } }
        public string stChromName
        { get { return ps(new string[3] { "谱图名", "Chrom Name", "クロマト名" }); } }
        public string stNew
        { get { return ps(new string[3] { "新建", "New", "新規" }); } }
        public string stOpen
        { get { return ps(new string[3] { "打开", "Open", "開く" }); } }
        public string stSave
        { get { return ps(new string[3] { "保存", "Save", "保存" }); } }
        public string stSaveAs
        { get { return ps(new string[3] { "另存", "Save as", "名前を付けて保存" }); } }
        public string stUpdateCmpds
        { get { return ps(new string[3] { "刷新组分", "Update Compounds", "更新物質" }); } }
        public string stClearRPs
        { get { return ps(new string[3] { "清除参数", "Clear Paras", "参数をクリア" }); } }

        /// <summary>
        /// The separating space and colon are written into each entry, as in LowerLimit. A value
        /// appended by a caller follows the colon with no added space.
        /// </summary>
        public string UpperLimit
        { get { return ps(new string[3] { "上限 :", "Upper Limit :", "上限 :" }); } }
        public string LowerLimit
        { get { return ps(new string[3] { "下限 :", "Lower Limit :", "下限 :" }); } }
        public string Average
        { get { return ps(new string[3] { "均值", "Average", "平均値" }); } }
        public string ParaResult
        { get { return ps(new string[3] { "参数结果", "Parameter Result", "参数結果" }); } }
        public string ofdSstTitle
        { get { return ps(new string[3] { "打开SST文件", "Open SST File", "SSTファイルを開く" }); } }

        //-----光谱 Spectrum
        public string Spectrum
        { get { return ps(new string[3] { "光谱", "Spectrum", "スペクトル" }); } }
        public string OpenSpec
        { get { return ps(new string[3] { "打开光谱", "Open Spectrum", "スペクトルを開く" }); } }
        public string CloseAllSpec
        { get { return ps(new string[3] { "关闭所有光谱", "Close All Spectrums", "全スペクトルを閉じる" }); } }
        //--属性--
        public string Sensitive
        { get { return ps(new string[3] { "灵敏度", "Sensitive", "敏感度" }); } }
        public string SpecAttrib
        { get { return ps(new string[3] { "属性", "Attribute", "属性" }); } }
        public string SpecInsConfig
        { get { return ps(new string[3] { "仪器配置", "InsConfig", "設備配置" }); } }

        public string Express
        { get { return ps(new string[3] { "谱图数据处理", "Chromatogram Data Process", "クロマトデータ処理" }); } }
        public string Total
        { get { return ps(new string[3] { "合计", "Total", "合計" }); } }
        public string SD
        { get { return ps(new string[3] { "标准偏差", "SD", "標準差" }); } }
        /// <summary>
        /// The percent sign comes last in the Chinese and Japanese entries but first in the English
        /// one, so the header reads differently depending on which entry ps returns.
        /// </summary>
        public string RSD
        { get { return ps(new string[3] { "相对标准偏差%", "% RSD", "相対標準差%" }); } }

        public string Time
        { get { return ps(new string[3] { "时间", "Time", "時間" }); } }
        public string Signal
        { get { return ps(new string[3] { "信号", "Signal", "信号" }); } }
        public string Slope
        { get { return ps(new string[3] { "斜率", "Slope", "閾値" }); } }
        public string MinHeight
        { get { return ps(new string[3] { "最小峰高", "MinHeight", "最小高度" }); } }
        public string MinArea
        { get { return ps(new string[3] { "最小面积", "MinArea", "最小面積" }); } }
        public string Negtive
        { get { return ps(new string[3] { "检测负峰", "DtcNegtive", "-ピーク" }); } }
        public string Area
        { get { return ps(new string[3] { "面积", "Area", "面積" }); } }
        public string Height
        { get { return ps(new string[3] { "高度", "Height", "高度" }); } }
        public string External
        { get { return ps(new string[3] { "外部", "External", "外部" }); } }
        public string PreviewPrint
        { get { return ps(new string[3] { "预览/打印", "Preview/Print", "######" }); } }
        /// <summary>
        /// Each entry contains the composite format item {0}. The caller must fill it, for example
        /// with string.Format, so that the user name replaces {0}. If the string is shown
        /// unformatted, the braces appear literally.
        /// </summary>
        public string OpenChromWin
        { get { return ps(new string[3] { "缺少ui文件\n请用户:{0} 打开一次谱图窗口!", "Missing *.ui file\nAsk the user: {0}  open the chrom window once first!", "######" }); } }
        public string UiFailed
        { get { return ps(new string[3] { "UI失败!", "UI Failed!", "######" }); } }
        /// <summary>
        /// Ends with a colon, so the name of the skipped chromatogram is expected to be appended
        /// right after it.
        /// </summary>
        public string DontExternal
        { get { return ps(new string[3] { "不处理外部谱图:", "Dont process external chrom:", "外部クロマトは処理しません:" }); } }
        public string Parser
        { get { return ps(new string[3] { "解析器: ", "Parser: ", "解析器: " }); } }

        /// <summary>
        /// The braces are literal text. If this string were used as a .NET composite format string,
        /// the non-numeric item would cause a FormatException, so it must be shown or concatenated
        /// as it is.
        /// </summary>
        public string Attrib
        { get { return ps(new string[3] { "{属性}", "{Attribute}", "{属性}" }); } }
        public string TimeProgTable
        { get { return ps(new string[3] { "时间程序表", "Time Program Table", "時間プログラム表" }); } }
        public string ManuCmdTable
        { get { return ps(new string[3] { "手动积分表", "Manual Command Table", "手動コマンド表" }); } }
        public string Compound
        { get { return ps(new string[3] { "组分", "Compound", "物質" }); } }
        /// <summary>
        /// Uses the same Chinese and English wording as CalcuStyle, but its Japanese entry differs.
        /// The two titles match except when ps picks the third slot.
        /// </summary>
        public string PeakCalcuTitle
        { get { return ps(new string[3] { "计算方式", "Calcu Style", "計算式" }); } }
        /// <summary>
        /// StandEurope, StandUSA and StandJapan form a set of three choices. Each passes its own
        /// triple to ps in the same order as every other property.
        /// </summary>
        public string StandEurope
        { get { return ps(new string[3] { "欧标", "Europe", "######" }); } }
        public string StandUSA
        { get { return ps(new string[3] { "中美", "USA", "######" }); } }
        public string StandJapan
        { get { return ps(new string[3] { "日标", "Japan", "######" }); } }

        public string Peak_Width
        { get { return ps(new string[3] { "峰宽", "Peak Width", "ピーク幅" }); } }
        public string wsGeneral
        { get { return ps(new string[3] { "常规", "General", "通常" }); } }
        public string wsTangent
        { get { return ps(new string[3] { "切线", "Tangent", "タンジェント" }); } }
        public string UseHeightPer
        { get { return ps(new string[3] { "使用峰高%", "Use Height%", "使用高度%" }); } }
        /// <summary>
        /// Carries the same triple as pfmEfficiency but adds no unit suffix, so the text stays on a
        /// single line.
        /// </summary>
        public string Efficiency
        { get { return ps(new string[3] { "塔板数", "Efficiency", "効率" }); } }
        public string Formula
        { get { return ps(new string[3] { "公式", "Formula", "式" }); } }
        public string Resolution
        { get { return ps(new string[3] { "分离度", "Resolution", "分離度" }); } }

        #endregion  //chrom
    }
}
