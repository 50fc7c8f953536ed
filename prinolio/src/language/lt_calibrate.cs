/*
 * Supplies the calibration window's display texts as read-only string properties on a subclass of
 * lt_prinolio. Each getter builds a new three-string array on every access and returns whatever
 * the inherited ps makes of it, so nothing is cached here. A few getters append a fixed "\n[min]"
 * after ps returns, which keeps that unit line the same in every language, while other entries
 * carry their units inside each string. Embedded "\n" characters split a text over two lines, as
 * the button, label and grid-header entries do.
 */
using System.Collections.Generic;


namespace prinolio.language
{
    /// <summary>
    /// Calibration-window texts. Every array below lists Chinese first, English second and Japanese
    /// third, and that order must hold in each entry because ps from lt_prinolio is always given all
    /// three together.
    /// </summary>
    public class lt_calibrate : lt_prinolio
    {
        /// <summary>
        /// Has an empty body, so any state that ps depends on comes from lt_prinolio.
        /// </summary>
        public lt_calibrate() { }
        /// <summary>
        /// Calib is the bare word, while Calibm below is the same word with a colon for use as a
        /// prefix.
        /// </summary>
        public string Calib             //Form Text
        { get { return ps(new string[] { "校正", "Calibration", "校正" }); } }
        /// <summary>
        /// Ends with ": " in the first two entries but only ":" in the third, so text placed right
        /// after it is spaced differently by language.
        /// </summary>
        public string Calibm
        { get { return ps(new string[] { "校正: ", "Calibrate: ", "校正:" }); } }
        //// - Tital - Combobox
        public string CusColumn        //titl_16_cbb + sellist info
        { get { return ps(new string[] { "自定义列 ", "CusColumn ", "自定義列" }); } }
        /// <summary>
        /// CusListTitle and CusCalcuTitle share their first and third strings and differ only in
        /// the English wording. CbCusCalcu further down repeats CusListTitle's three strings
        /// exactly.
        /// </summary>
        public string CusListTitle
        { get { return ps(new string[] { "自定义计算", "Custom Calculation", "自定義計算" }); } }
        public string CusCalcuTitle
        { get { return ps(new string[] { "自定义计算", "Custom Calculate", "自定義計算" }); } }
        public string Formula
        { get { return ps(new string[] { "表达式", "Formula", "定式" }); } }
        /// <summary>
        /// Parenthesized in all three languages, which sets it apart from plain compound names.
        /// </summary>
        public string CmpdSelf
        { get { return ps(new string[] { "(本组分)", "(Compound Self)", "(本物質)" }); } }
        public string Compound          //titl_08_cbb
        { get { return ps(new string[] { "组分", "Compound", "合成" }); } }
        public string Mark              //titl_09_cbb
        { get { return ps(new string[] { "标识", "Mark", "標識" }); } }
        /// <summary>
        /// The entries from cusSamAmt to cusHalfW keep any unit in square brackets inside each
        /// language's string. PeakRT, LeftWidth and RightWidth instead append their unit after ps.
        /// cusArea, cusHeight and cusAmount carry no unit.
        /// </summary>
        public string cusSamAmt         //titl_11_cbb
        { get { return ps(new string[] { "重量[g]", "Weight[g]", "重量[g]" }); } }
        public string cusConstantV      //titl_12_cbb
        { get { return ps(new string[] { "定容体积[mL]", "Constant[mL]", "定容体积[mL]" }); } }
        public string cusRetenT         //titl_13_cbb
        { get { return ps(new string[] { "保留时间[min]", "RetainTime[min]", "保留時間[min]" }); } }
        public string cusArea           //titl_14_cbb
        { get { return ps(new string[] { "面积", "Area", "面積" }); } }
        public string cusHeight         //titl_15_cbb
        { get { return ps(new string[] { "高度", "Height", "高度" }); } }
        public string cusWidth
        { get { return ps(new string[] { "峰宽[sec]", "Width[sec]", "ピーク幅[sec]" }); } }
        public string cusHalfW
        { get { return ps(new string[] { "半峰宽[sec]", "HalfW[sec]", "半ピーク幅[sec]" }); } }
        public string cusAmount         //titl_16_cbb
        { get { return ps(new string[] { "数量", "Amount", "数量" }); } }
        /// <summary>
        /// Menu texts start here: the File menu and its items prefixed Fi, then the Cb command
        /// texts, then View and its items prefixed Vw.
        /// </summary>
        public string File              //Menu - Text
        { get { return ps(new string[] { "文件", "File", "ファイル" }); } }
        public string FiNew
        { get { return ps(new string[] { "新建", "New", "新規作成" }); } }
        public string FiOpen
        { get { return ps(new string[] { "打开", "Open", "開く" }); } }
        public string FiSave
        { get { return ps(new string[] { "保存", "Save", "保存" }); } }
        public string FiSaveAs
        { get { return ps(new string[] { "另存", "Save as", "名前を付けて保存" }); } }
        public string FiOpenStand
        { get { return ps(new string[] { "打开标样", "Open Stand.", "標準を開く" }); } }
        public string FiCloseStand
        { get { return ps(new string[] { "关闭标样", "Close Stand.", "標準を閉じる" }); } }
        public string FiPreview
        { get { return ps(new string[] { "预览", "Preview", "プレビュー" }); } }
        public string FiPrint
        { get { return ps(new string[] { "打印", "Print", "印刷" }); } }
        public string FiPrintSet
        { get { return ps(new string[] { "打印设置...", "Print Set...", "印刷設定..." }); } }
        public string FiExit
        { get { return ps(new string[] { "退出", "Exit", "終了" }); } }
        /// <summary>
        /// The "\n" splits the text onto two lines. The third entry puts the object first, so its
        /// break falls before the verb.
        /// </summary>
        public string CbAddCmpd
        { get { return ps(new string[] { "添加\n组分", "Add\nCompound", "物質\nを添加" }); } }
        /// <summary>
        /// CbAddAllCmpds and CbAddSelCmpd are short qualifiers, "All" and "Selected", placed
        /// directly after the Add Compound text.
        /// </summary>
        public string CbAddAllCmpds
        { get { return ps(new string[] { "所有的", "All", "######" }); } }
        public string CbAddSelCmpd
        { get { return ps(new string[] { "选择的", "Selected", "######" }); } }
        public string CbAddLevel
        { get { return ps(new string[] { "添加\n校正点", "Add\nLevel", "校正点\nを添加" }); } }
        /// <summary>
        /// These are the qualifiers for Add Level, choosing existing compounds or the selected
        /// compound.
        /// </summary>
        public string CbAddCmpdsLevel
        { get { return ps(new string[] { "已有组分", "Exist Cmpds", "既存物質" }); } }
        public string CbAddCmpdLevel
        { get { return ps(new string[] { "选择组分", "Selected Cmpd", "物質を選択" }); } }
        public string CbCusCalcu
        { get { return ps(new string[] { "自定义计算", "Custom Calculation", "自定義計算" }); } }
        public string View
        { get { return ps(new string[] { "查看", "View", "ビュー" }); } }
        public string VwTopMost
        { get { return ps(new string[] { "置顶", "Top Most", "トップ" }); } }
        public string VwLanguage
        { get { return ps(new string[] { "语言", "Language", "言語" }); } }
        public string VwOption
        { get { return ps(new string[] { "选项", "Option", "選択" }); } }
        /// <summary>
        /// Two-line label text, and each language breaks between the amount word and the unit word.
        /// </summary>
        public string AmtUnit           //Label
        { get { return ps(new string[] { "数量\n单位", "Amount\nUnit", "数量\n単位" }); } }
        public string CalibLevel
        { get { return ps(new string[] { "校正点: ", "Calib Level:", "校正レベル:" }); } }
        /// <summary>
        /// Dialog titles for opening and saving calibration files, plus ofdStandTitle for opening a
        /// standard.
        /// </summary>
        public string ofdCalibTitle     //OpenFileDialog - Title
        { get { return ps(new string[] { "打开校正文件", "Open Calibrate File", "校正ファイルを開く" }); } }
        public string sfdCalibTitle     //SaveFileDialog - Title
        { get { return ps(new string[] { "保存校正文件", "Save Calibrate File", "校正ファイルを保存" }); } }
        public string ofdStandTitle
        { get { return ps(new string[] { "打开标样", "Open Standard", "標準を開く" }); } }

        /// <summary>
        /// Header texts for the compounds grid follow. Several contain "\n", so those headers take
        /// two lines.
        /// </summary>
        public string CmpdsList         //dgv_cmpds - HeaderText
        { get { return ps(new string[] { "组分表", "Compounds List", "物質表" }); } }
        public string Use
        { get { return ps(new string[] { "使用", "Use", "使用" }); } }
        public string CmpdName
        { get { return ps(new string[] { "组分名", "Compound Name", "物質名" }); } }
        /// <summary>
        /// The "\n[min]" is added outside the array that ps receives. If ps returns the English
        /// entry, the header reads "RetainTime\n[min]", and the unit line is the same whichever
        /// entry is returned.
        /// </summary>
        public string PeakRT
        { get { return ps(new string[] { "保留时间", "RetainTime", "保留時間" }) + "\n[min]"; } }
        public string LeftWidth
        { get { return ps(new string[] { "左窗宽", "LeftW", "左窓口" }) + "\n[min]"; } }
        public string RightWidth
        { get { return ps(new string[] { "右窗宽", "RightW", "右窓口" }) + "\n[min]"; } }
        public string Internal
        { get { return ps(new string[] { "内标", "Internal", "内部" }); } }
        public string Resp_Style
        { get { return ps(new string[] { "响应\n类型", "Response\nStyle", "応答\n種類" }); } }
        public string Amt_Style
        { get { return ps(new string[] { "数量\n类型", "Amount\nStyle", "数量\n種類" }); } }
        public string FreeFactor
        { get { return ps(new string[] { "自由\n系数", "Free\nFactor", "自由\n係数" }); } }
        public string Response
        { get { return ps(new string[] { "响应", "Response", "応答" }); } }
        public string RecNum
        { get { return ps(new string[] { "重复", "Recs", "繰返す" }); } }

        /// <summary>
        /// Context-menu texts. ColumnSet ends with "..." in every language and DefaultClmSet does
        /// not.
        /// </summary>
        public string ColumnSet         //ContextMenu - Text
        { get { return ps(new string[] { "列设置...", "Column Set...", "列の設置..." }); } }
        public string DefaultClmSet
        { get { return ps(new string[] { "默认列设置", "Default Column Set", "既定列の設置" }); } }
        public string ClearLevel
        { get { return ps(new string[] { "清除校正点", "Clear Level", "校正点をクリア" }); } }
        public string DeleteLevel
        { get { return ps(new string[] { "删除校正点", "Delete Level", "校正点を削除" }); } }
        public string DeleteAllLevels
        { get { return ps(new string[] { "删除所有校正点", "Delete All Levels", "全校正点を削除" }); } }
        public string DeleteCmpd
        { get { return ps(new string[] { "删除组分", "Delete Compound", "物質を削除" }); } }
        /// <summary>
        /// cmCalcu and cmDepart are the ChFSet item texts named in the comment beside cmCalcu.
        /// </summary>
        public string cmCalcu           //ChFSet - Items
        { get { return ps(new string[] { "计算值", "CalcuV", "計算値" }); } }
        public string cmDepart
        { get { return ps(new string[] { "背离", "Depart", "乖離" }); } }

        /// <summary>
        /// Texts for the cc_graph items: the style names, fit quality, remnant, window name,
        /// compound prefix, equation and the external standard label.
        /// </summary>
        public string RespStyle         //cc_graph - Items
        { get { return ps(new string[] { "响应类型", "Response Style", "応答種類" }); } }
        public string AmtStyle
        { get { return ps(new string[] { "数量类型", "Amount Style", "数量種類" }); } }
        public string CurveStyle
        { get { return ps(new string[] { "曲线类型", "Curve Style", "曲線種類" }); } }
        public string OriginStyle
        { get { return ps(new string[] { "原点类型", "Origin Style", "原点種類" }); } }
        public string CorrCoef
        { get { return ps(new string[] { "拟合优度", "Goodness of Fit", "拟合优度" }); } }
        public string Remnant
        { get { return ps(new string[] { "残余", "Remnant", "残り" }); } }
        public string Express
        { get { return ps(new string[] { "校正窗口", "Calibration Window", "校正窓口" }); } }
        public string Compoundm
        { get { return ps(new string[] { "组分: ", "Compound: ", "物質: " }); } }
        public string Equation
        { get { return ps(new string[] { "方程", "Equation", "方程式" }); } }
        public string External
        { get { return ps(new string[] { "外标", "External", "外部" }); } }

        /// <summary>
        /// Ends with ": " in every language, so a unit name can be appended directly.
        /// </summary>
        public string OriSigUnit       //ChFSet - MessageBox
        { get { return ps(new string[] { "原信号单位: ", "Original Signal Unit: ", "原信号単位: " }); } }
        public string GraphSlectPeak
        { get { return ps(new string[] { "先在图像上选择峰!", "Select peak on the graph!", "先に図面上のピークを選択" }); } }
        /// <summary>
        /// The "\n" breaks the warning into two lines in every language, putting the instruction to
        /// add the compound on the second line.
        /// </summary>
        public string CanntLocateCmpd
        { get { return ps(new string[] { "未能定位组分\n若需要请先添加!", "Cannot locate compound\nAdd it first if necessary!", "物質が見つかりません\n必要な場合、先に物質を添加!" }); } }
        /// <summary>
        /// Reads as a suffix after a preceding name. The Chinese entry begins with a space, the
        /// English with "'s", and the third with U+3000, the ideographic space, and each ends in a
        /// colon.
        /// </summary>
        public string sInternal
        { get { return ps(new string[] { " 的内标:", "'s Internal:", "\u3000の内部:" }); } }
        /// <summary>
        /// Angle brackets set this entry apart from ordinary list items in all three languages.
        /// </summary>
        public string Clear
        { get { return ps(new string[] { "<清除>", "<Clear>", "<クリア>" }); } }
    }
}
