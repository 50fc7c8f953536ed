/*
 * Holds the program's shared user-interface captions and messages, each exposed as a read-only
 * property that returns one of three language variants. Every getter passes its Chinese, English
 * and Japanese text to ps, which picks an entry by the integer value of g.Lang. It falls back to
 * the first entry when that index runs past the list, and to "?" when the list is empty. Nothing
 * is cached, so a language change takes effect on the next read of any property. Derived caption
 * classes such as lt_dad inherit ps and add their own properties the same way.
 */
using System;

namespace prinolio.language
{
public class lt_prinolio
{
	//0-Chs,1-Eng,2-Jpn
    public string Japanese                                  {get {return ps("日文",                     "Japanese",                     "######");}}

    /// <summary>
    /// Picks a variant by position. The cast value of g.Lang is used as the index only while it is
    /// below the argument count. With three arguments, Lang 1 returns the second one, Lang 5 falls
    /// back to the first, and a call with no arguments returns "?". Because the parameter is
    /// params, each getter passes its variants as separate arguments and the array is built on
    /// every call.
    /// </summary>
    public string ps(params string[] strings) { return (g.Lang < strings.Length ? strings[(int)g.Lang] : strings.Length!=0 ? strings[0]:"?"); }
    //quantivative
    public string Normal                                    {get {return ps("校正归一法",               "Calib. Normal",                 "######");}}
    /// <summary>
    /// The calibration-method captions: ESTD and ISTD return the same abbreviation in English,
    /// while the Chinese entries spell the method out, so the returned length varies a lot by
    /// language.
    /// </summary>
    public string ESTD                                      {get {return ps("外标法",                   "ESTD",                          "######");}}
    public string ISTD                                      {get {return ps("内标法",                   "ISTD",                          "######");}}
    //integral
    public string Free                                      {get {return ps("自由",                     "Free",                          "######");}}
    /// <summary>
    /// Integration-mode captions. With g.Lang at 0, PtToPt returns the Chinese text; at 1 it
    /// returns the spelled-out "Point To Point" rather than anything resembling the property name.
    /// </summary>
    public string PtToPt                                    {get {return ps("点到点",                   "Point To Point",                "######");}}
    public string Linear                                    {get {return ps("线性",                     "Linear",                        "######");}}
    public string Quadratic                                 {get {return ps("二次",                     "Quadratic",                     "######");}}
    public string Cubic                                     {get {return ps("三次",                     "Cubic",                         "######");}}
    /// <summary>
    /// Pass and With are single words rather than full labels. Origin's Chinese entry carries its
    /// own parentheses while the English one has none, so the brackets appear only in Chinese
    /// output.
    /// </summary>
    public string Pass                                      {get {return ps("经过",                     "Pass",                          "######");}}
    public string With                                      {get {return ps("考虑",                     "With",                          "######");}}
    public string Origin                                    {get {return ps("(原值)",                   "Origin",                        "######");}}
	/// <summary>
	/// Amount has real text in its Japanese slot, so a Japanese setting returns that text rather
	/// than a placeholder.
	/// </summary>
	public string Amount                                    {get {return ps("数量",                     "Amount",                        "数量");}}
	//common
    public string New                                       {get {return ps("新建",                     "New",                           "######");}}
    public string Open                                      {get {return ps("打开",                     "Open",                          "######");}}
    public string Saveas                                    {get {return ps("另存",                     "Save as",                       "######");}}
    public string OK                                        {get {return ps("确认",                     "OK",                            "確認");}}
    public string Cancel                                    {get {return ps("取消",                     "Cancel",                        "キャンセル");}}
    public string Abort                                     {get {return ps("放弃",                     "Abort",                         "######");}}
    public string Retry                                     {get {return ps("重试",                     "Retry",                         "######");}}
    public string Ignore                                    {get {return ps("忽略",                     "Ignore",                        "######");}}
    public string Yes                                       {get {return ps("是",                       "Yes",                           "######");}}
    public string No                                        {get {return ps("否",                       "No",                            "######");}}
	//common-2
	public string SaveFinish                                {get {return ps("保存完成",                 "Save Finish!",                   "######");}}
	public string Preview                                   {get {return ps("预览",                     "Preview",                        "プレビュー");}}
	/// <summary>
	/// The Chinese and English entries end in a colon and a space that stay in the returned text,
	/// so a value appended to it is already separated.
	/// </summary>
	public string Pagem                                     {get {return ps("页: ",                     "Page: ",                         "######");}}
	/// <summary>
	/// The Chinese entry ends in a full-width question mark, while the English one has a space
	/// before an ASCII question mark.
	/// </summary>
	public string ConfirmExit                               {get {return ps("确认退出？",               "Confirm exit ?",                 "######");}}
	//frmWorkSation
    public string Desktop                                   {get {return ps("桌面",                     "Desktop",                       "デスクトップ");}}
    public string Back                                      {get {return ps("后退",                     "Back",                          "戻る");}}
    public string Next                                      {get {return ps("前进",                     "Next",                          "次へ");}}
    public string UpLevel                                   {get {return ps("上一级",                   "Up Level",                      "前に戻る");}}
    /// <summary>
    /// The English entry is "WorkStation Path", which differs from the property name AppExe;
    /// searching by displayed text will not find this property by its name.
    /// </summary>
    public string AppExe                                    {get {return ps("工作站目录",               "WorkStation Path",              "ワークステーション目次");}}

    public string CollapseAll                               {get {return ps("收缩全部节点",             "Collapse All",                  "全てを折畳む");}}
    /// <summary>
    /// The English text is returned exactly as stored in the second argument, whatever its
    /// spelling.
    /// </summary>
    public string Reinit                                    {get {return ps("重新初始化",               "Reinitlize",                    "初期化");}}
    public string Close                                     {get {return ps("关闭",                     "Close",                         "終了");}}
	//frmFileLogic
    public string CanRead                                   {get {return ps("读",                       "Read",                          "ロード");}}
    public string CanWrite                                  {get {return ps("写",                       "Write",                         "書き込み");}}
    public string FileName                                  {get {return ps("文件名",                   "File Name",                     "ファイル名");}}
    public string Analyst                                   {get {return ps("分析员",                   "Analyst",                       "分析者");}}
    /// <summary>
    /// The English entries are abbreviated with trailing periods, which are part of the returned
    /// text.
    /// </summary>
    public string InjTime                                   {get {return ps("进样时间",                 "Inj. Time",                    "インジェクション時間");}}
    public string TimeLen                                   {get {return ps("时长",                     "Time Len.",                    "タイム");}}
	//frmGridView
	public string GvClmDlgText                              {get {return ps("显示列设置",               "Show Columns Sets",            "表示列を設定");}}
	public string Visible                                   {get {return ps("显示",                     "Show",                         "表示");}}
	public string ColName                                   {get {return ps("列名",                     "Col.Name",                     "列名");}}
	public string Format                                    {get {return ps("格式",                     "Format",                       "フォーマット");}}
	/// <summary>
	/// Exp holds a whole instruction sentence rather than a short label, so it is longer than the
	/// other grid captions in every language.
	/// </summary>
	public string Exp                                       {get {return ps("可拖曳选中的行重排序",     "Can rearrang selected rows",  "選択された行をドラックできます");}}
	//icParam
    //IC
    public string icGradient                                {get {return ps("IC<梯度>",                 "IC<Grdt>",                     "IC<グラジエント>");}}
    public string icFlowRate                                {get {return ps("IC<流速>",                 "IC<Flow>",                     "IC<流速>");}}
    public string icProgTemp                                {get {return ps("IC<程温>",                 "IC<ProgT>",                     "IC<プログラム上昇温度>");}}
    public string icProgWave                                {get {return ps("IC<程波>",                 "IC<ProgW>",                     "IC<プログラム波長>");}}
	//NC           
    public string Pressure                                  {get {return ps("<压力>",                   "<Press>",                      "<圧力>");}}
    public string FlowRate                                  {get {return ps("<流速>",                   "<Flow>",                       "<流速>");}}
    public string Temperature                               {get {return ps("<温度>",                   "<Temp.>",                      "<温度>");}}

    //errors
	public string WorkStation                               {get {return ps("工作站",                   "Work Station",                 "ワークステーション");}}
	/// <summary>
	/// KeyVersion ends in a colon in every language, so a version value can follow it directly.
	/// </summary>
	public string KeyOut                                    {get {return ps("加密锁过期!",              "Key out of date!",             "キーの期限が過ぎた!");}}
	public string KeyVersion                                {get {return ps("加密锁版本:",              "Key version:",                 "キーのバーション:");}}
    /// <summary>
    /// StartV and EndV end in a colon in every entry. The Chinese colon is full-width with no
    /// trailing space, while the English and Japanese entries add a space, so the gap before an
    /// appended value differs by language.
    /// </summary>
    public string StartV                                    {get {return ps("起始点：",                 "StartV: ",                      "開始: ");}}
    public string EndV                                      {get {return ps("结束点：",                 "EndV: ",                       "終了: ");}}
    /// <summary>
    /// Each entry ends in two spaces, and ps keeps them, so whatever is appended starts after that
    /// gap.
    /// </summary>
    public string seValeAcross                              {get {return ps("始终点交叉！  ",           "Start&end vale across!  ",     "開始&終了 交差点!  ");}}
    public string EnvTooBad                                 {get {return ps("成峰条件太差",             "Environ too bad",               "環境が悪すぎる");}}
    /// <summary>
    /// The lock and parameter-failure messages are complete texts with no placeholders, so they are
    /// shown as returned.
    /// </summary>
    public string NoLock                                    {get {return ps("无加密锁!",                "No Lock!",                     "ロックされていない!");}}
    public string ParaFail                                  {get {return ps("参数失败",                 "Para Fail",                    "参数失敗");}}
    public string Manual                                    {get {return ps("手动积分",                 "Manual Integral",              "手動インテグラル");}}
    /// <summary>
    /// HasPeak and NoPeak form a matched pair reporting whether a chosen range holds a peak. Like
    /// the surrounding peak-building messages, each is returned as-is with no inserted values.
    /// </summary>
    public string HasPeak                                   {get {return ps("范围内有峰",               "Field contain peak",           "範囲内ピークあり");}}
    public string NoPeak                                    {get {return ps("范围内无峰",               "Field no peak",                "範囲内ピークなし");}}
    public string NoMainPeak                                {get {return ps("没有可用主峰",             "No tagent main peak",          "メインピークなし");}}
    public string NegPeak                                   {get {return ps("含有负峰",                 "Has negtive peak",             "-ピークあり");}}
    public string TryField                                  {get {return ps("重新选择范围",             "Try other field",              "範囲を選択直し");}}
    public string PeakFail                                  {get {return ps("创建峰失败",               "Create peak fail",             "ピーク作り失敗");}}
    /// <summary>
    /// CrossBorder, Outside and TooClose report why a chosen point cannot be used relative to a
    /// peak, each as plain text in all three languages.
    /// </summary>
    public string CrossBorder                               {get {return ps("越界",                     "Cross border",                 "交差点を超えた");}}
    public string Outside                                   {get {return ps("在基本峰范围外",           "Outside the peak",             "ピークの範囲外");}}
    public string TooClose                                  {get {return ps("距峰位点太近",             "Too close of pkN",             "ピーク場所に近すぎる");}}
    public string HorzFail                                  {get {return ps("水平化失败",               "Horizontal fail",              "水平化失敗");}}
    public string NotEnoughField                            {get {return ps("范围不足",                 "Not enough field",             "範囲不足");}}
    /// <summary>
    /// CdfLoad keeps the CDF abbreviation untranslated in all three entries.
    /// </summary>
    public string CdfLoad                                   {get {return ps("CDF载入",                  "CDF Load",                     "CDF ロード");}}
    /// <summary>
    /// The "Data:" style prefix is written inside each language entry, so it switches language
    /// along with the rest of the message.
    /// </summary>
    public string NoImplValue                               {get {return ps("数据:尚未实现值类型",      "Data:No implement value style","データ:値種類が未実現");}}
    public string System                                    {get {return ps("系统",                     "System",                       "システム");}}
    public string Sample                                    {get {return ps("采集",                     "Sample",                       "採集");}}
    /// <summary>
    /// FreqError, like KeyOut and NoLock, ends in an exclamation mark in every entry.
    /// </summary>
    public string FreqError                                 {get {return ps("频率异常!",                "Frequenze error!",             "頻度異常!");}}
    /// <summary>
    /// All three entries end in a colon and a space, so the failure detail can be joined straight
    /// after the returned text.
    /// </summary>
    public string ParseFail                                 {get {return ps("解析失败: ",               "ParseFail: ",                  "解析失敗: ");}}
    public string IcInfo                                    {get {return ps("IC信息",                   "IC Information",               "IC 情報");}}
    public string NoSampleDot                               {get {return ps("没有采样点！",             "Nosample dots",                "没有采样点!");}}
    /// <summary>
    /// This is the longest message in this group. Its English and Japanese entries end in an
    /// exclamation mark, and the Chinese one ends in a full-width exclamation mark.
    /// </summary>
    public string NoConfirmFreq                             {get {return ps("不能确定采样频率！",       "Cann't Confirm Sampling Interval!","サンプリング頻度が確定できません!");}}
    /// <summary>
    /// The identifier actual_run_time_length[seconds] appears unchanged in all three entries, so
    /// the same field name is shown whatever the language.
    /// </summary>
    public string RunTime                                   {get {return ps("请赋值actual_run_time_length[seconds]","Please set value: actual_run_time_length[seconds]","actual_run_time_length[seconds]を設定");}}
    public string Save                                      {get {return ps("保存",                     "Save",                         "保存");}}
    /// <summary>
    /// The English entry names the local.cdf file type explicitly, while the other entries speak of
    /// external files in general.
    /// </summary>
    public string ChooseSaveAs                              {get {return ps("外部文件请选择另存!",      "Not local.cdf file, please choose saveas!","外部ファイルの場合、名前を付けて保存!");}}
    /// <summary>
    /// Noise and Drift are single-word labels with real text in all three slots.
    /// </summary>
    public string Noise                                     {get {return ps("噪音",                     "Noise",                        "ノイズ");}}
    public string Drift                                     {get {return ps("漂移",                     "Drift",                        "ドリフト");}}
    /// <summary>
    /// Each entry ends in an exclamation mark. The wording is returned exactly as stored.
    /// </summary>
    public string ParasNum                                  {get {return ps("不支持参数个数!",          "Unsorported Paras Num!",       "個数の参数が対応しません!");}}
	//frmOption
	public string Display                                   {get {return ps("显示",                     "Display",                      "表示");}}
	public string Option                                    {get {return ps("选项",                     "Options",                      "選択");}}
	public string Graph                                     {get {return ps("图像",                     "Graph",                        "グラフ");}}
	public string Item                                      {get {return ps("项目",                     "Item",                         "項目");}}

	/// <summary>
	/// WpLabel and Grid are option labels phrased as "Show ..." in English. Their Chinese entries
	/// begin with the same display verb.
	/// </summary>
	public string WpLabel                                   {get {return ps("显示工作区标签",           "Show Workplace label",         "作業区域ラベルを表示");}}
	public string Grid                                      {get {return ps("显示网格",                 "Show Grid",                    "ネットを表示");}}

	/// <summary>
	/// Baseline titles the group whose show and mark options follow. blShow returns the same three
	/// texts as Visible.
	/// </summary>
	public string Baseline                                  {get {return ps("基线",                     "Baseline",                     "ベースライン");}}
	public string blShow                                    {get {return ps("显示",                     "Show",                         "表示");}}
	public string blMark                                    {get {return ps("显示标识",                 "Show Mark",                    "マークを表示");}}

	/// <summary>
	/// Peak titles the peak-label options. pkRT's English text is "Retain Time", and the Japanese
	/// and Chinese entries use their own terms.
	/// </summary>
	public string Peak                                      {get {return ps("峰",                       "Peak",                         "ピーク");}}
	public string pkRT                                      {get {return ps("保留时间",                 "Retain Time",                  "保留時間");}}
	public string pkArea                                    {get {return ps("面积",                     "Area",                         "面積");}}
	public string pkHeight                                  {get {return ps("高度",                     "Height",                       "高度");}}
	public string pkName                                    {get {return ps("组分名",                   "Name",                         "物質名");}}
	public string pkNo                                      {get {return ps("标号",                     "No",                           "番号");}}
	public string pkGroup                                   {get {return ps("组",                       "Group",                        "グループ");}}

	/// <summary>
	/// BackColor returns a background-colour label in each language.
	/// </summary>
	public string BackColor                                      {get {return ps("背景颜色",                 "Back Color",                   "背景カラー");}}
	/// <summary>
	/// Font_ keeps a trailing ellipsis in every language. Font further down returns the bare word,
	/// so the two properties are not interchangeable.
	/// </summary>
	public string Font_                                     {get {return ps("字体...",                  "Font...",                      "フォント...");}}
	/// <summary>
	/// Auxi returns the full word "Auxiliary" in English, not the abbreviation used as the property
	/// name.
	/// </summary>
	public string Auxi                                      {get {return ps("辅助轴",                   "Auxiliary",                    "補助軸");}}

	/// <summary>
	/// CurChrom and AllChroms are a pair for the current chromatogram versus all of them. Both
	/// English entries are abbreviated.
	/// </summary>
	public string CurChrom                                  {get {return ps("当前谱图",                 "Current Chrom",                "当クロマト");}}
	public string AllChroms                                 {get {return ps("所有谱图",                 "All Chroms.",                  "全クロマト");}}

	/// <summary>
	/// ColorList's English text is "Colors Prior List", returned exactly as stored.
	/// </summary>
	public string ColorList                                 {get {return ps("颜色优先次序",             "Colors Prior List",            "カラーの優先順位");}}

	public string Criterion                                 {get {return ps("标准",                     "Criterion",                    "#####");}}
	/// <summary>
	/// Help and Apply have real text in all three slots.
	/// </summary>
	public string Help                                      {get {return ps("帮助",                     "Help",                         "ヘルプ");}}
	public string Apply                                     {get {return ps("应用",                     "Apply",                        "アプリ");}}
	//frmPrintSet
	public string PrintSetTitle                             {get {return ps("打印设置",                 "Print Set",                    "印刷設定");}}
	/// <summary>
	/// Printer_ keeps the trailing ellipsis in its Chinese and English entries, matching Font_.
	/// </summary>
	public string Printer_                                  {get {return ps("打印机...",                "Printer...",                   "######");}}
	public string Page                                      {get {return ps("页面",                     "Page",                         "######");}}
	public string PaperSize                                 {get {return ps("页面尺寸",                 "Paper Size",                   "######");}}
	/// <summary>
	/// The parentheses and ellipsis are part of each entry, so the returned text is already
	/// bracketed.
	/// </summary>
	public string PleaseWait                                {get {return ps("(请等待...)",              "(Please wait ...)",            "######");}}
    /// <summary>
    /// Orientation and its two choices, Landscape and Longitudinal, are returned as single words in
    /// English.
    /// </summary>
    public string Orientation                               {get {return ps("方向",                     "Orientation",                  "######");}}
    public string Landscape                                 {get {return ps("横向",                     "Landscape",                    "######");}}
    public string Longitudinal                              {get {return ps("纵向",                     "Longitudinal",                 "######");}}

	/// <summary>
	/// PaperMargins titles the four margin labels that follow. Each returns one short word per
	/// language.
	/// </summary>
	public string PaperMargins                              {get {return ps("页边距",                   "Paper Margins",                "######");}}
	public string pmLeft                                    {get {return ps("左",                       "Left",                         "######");}}
	public string pmRight                                   {get {return ps("右",                       "Right",                        "######");}}
	public string pmTop                                     {get {return ps("顶",                       "Top",                          "######");}}
	public string pmBottom                                  {get {return ps("底",                       "Bottom",                       "######");}}

    /// <summary>
    /// gsH returns "Height" in English like pkHeight, but its Chinese entry is a single character
    /// while pkHeight's has two, so the two properties are not duplicates.
    /// </summary>
    public string GraphSize                                 {get {return ps("图像大小",         "GraphSize",                "グラフサイズ");}}
    public string gsW           {get {return ps("宽",                       "Width",                       "幅");}}
	public string gsH			{get {return ps("高",                       "Height",                      "高度");}}
	public string Font                                      {get {return ps("字体",                     "Font",                         "フォント");}}

	/// <summary>
	/// Title and Value label a caption pair. Value's English entry reads "Value" while its Chinese
	/// and Japanese entries mean content.
	/// </summary>
	public string Title			{get {return ps("标题",                     "Title",                        "タイトル");}}
	public string Value			{get {return ps("内容",                     "Value",                        "内容");}}
	/// <summary>
	/// Header and footer labels for printed pages. Each is one short word per language.
	/// </summary>
	public string pgHeader                                  {get {return ps("页眉",                     "Header",                       "ヘッダー");}}
	public string pgFooter                                  {get {return ps("页脚",                     "Footer",                       "フッター");}}
	public string Pattern                                   {get {return ps("图案",                     "Pattern",                      "図案");}}
	/// <summary>
	/// ofdPatternTitle returns the title text for choosing a title pattern, phrased as an
	/// instruction in all three languages.
	/// </summary>
	public string ofdPatternTitle                   {get {return ps("选择标头图案",             "Choose Title Pattern",        "タイトル図案を選択");}}
	public string Watermark                                 {get {return ps("水印",                     "Watermark",                    "######");}}
	public string UserSign                                  {get {return ps("电子签名",                 "User Sign",                    "ユーザーサイン");}}
	public string SysInfo                                   {get {return ps("系统信息",                 "System Information",           "システム情報");}}
	/// <summary>
	/// PrintDate returns "Print Date" in English; the Chinese and Japanese entries refer to print
	/// time.
	/// </summary>
	public string PrintDate                                 {get {return ps("打印时间",                 "Print Date",                   "印刷時間");}}

	//frmPrintCreate
	public string Chromatograph                             {get {return ps("谱图",                     "Chromatograph",                "クロマトグラフ");}}
	public string chmIC        {get {return ps("仪器配置",                 "Instru Config",                "設備配置");}}
	public string chmAttrib    {get {return ps("谱图属性",                 "Chrom. Attribute",             "クロマト属性");}}
	public string chmGraph     {get {return ps("图像",                     "Graph",                        "グラフ");}}
    /// <summary>
    /// chmMethod, chmResult and chmPerform are short section labels. chmPerform's Japanese entry
    /// refers to column efficiency.
    /// </summary>
    public string chmMethod    {get {return ps("方法",                     "Method",                       "方法");}}
    public string chmResult    {get {return ps("结果",                     "Result",                       "結果");}}
    public string chmPerform   {get {return ps("柱效",                     "Perform",                      "カラム効率");}}
    /// <summary>
    /// chmDisLg titles the display-logic choices. The two properties after it name the full-display
    /// and second-peak-height options.
    /// </summary>
    public string chmDisLg                                  {get {return ps("显示逻辑",                 "Display Logic",                "表示ロジック");}}
    public string chmDis1st                                 {get {return ps("全显示",                   "Full Display",                 "全表示");}}
    public string chmDis2nd                                 {get {return ps("第2峰高",                  "Second Peak Height",           "第二ピーク高度");}}
    /// <summary>
    /// The parentheses are stored inside each entry, so the returned text is already bracketed in
    /// every language.
    /// </summary>
    public string chmDisCurrent                             {get {return ps("(当前显示)",               "(Current Display)",                "(現在表示)");}}

	public string Others                                    {get {return ps("其它",                     "Others",                       "その他");}}
	/// <summary>
	/// chmTitleEx labels a suffix for chromatogram titles. Its English entry is abbreviated
	/// "Chrom.".
	/// </summary>
	public string chmTitleEx                                {get {return ps("谱图标题后缀",             "Chrom. Title Postfix",         "タイトル接尾辞");}}
	public string Project                                   {get {return ps("项目",                     "Project",                      "######");}}

	/// <summary>
	/// combRlt returns "Combine Result" in English.
	/// </summary>
	public string combRlt                                   {get {return ps("合并结果",                 "Combine Result",               "合成結果");}}
	/// <summary>
	/// The parenthesised qualifier is part of each entry. The English entry uses "DisLogic" in the
	/// brackets while the Chinese and Japanese entries spell the phrase out.
	/// </summary>
	public string ShowGraph                                 {get {return ps("显示图像(当前逻辑)",       "Show Graph(Current DisLogic)", "表示画像(現在ロジック)");}}
	public string SstTitle                                  {get {return ps("系统适应性标题",           "SST Title",                    "SST タイトル");}}

	/// <summary>
	/// specCombGraph and specSplitGraph are a pair for combined versus separate graphs. The
	/// combined one carries a parenthesised qualifier like ShowGraph.
	/// </summary>
	public string specCombGraph                             {get {return ps("合并图像(当前显示)",    "Combine Graph(Current DisLogic)",   "合成画像(現在表示)");}}
	public string specSplitGraph                            {get {return ps("分立图像",                 "Seperated Graph",              "区切り画像");}}

	//frmRltList
	public string CalibLevels                               {get {return ps("校正点",                   "Calib Levels",                 "校正点");}}
	/// <summary>
	/// Attribute also returns the same text for the Chinese and Japanese settings. Like every
	/// property here, it is built through ps on each read.
	/// </summary>
	public string Attribute                                 {get {return ps("属性",                     "Attribute",                    "属性");}}
}
}
