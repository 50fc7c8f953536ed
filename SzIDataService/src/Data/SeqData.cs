/*
 * Describes one entry of an injection sequence: status, vial, data file, repeat counts, volumes,
 * analysis time, method and print files, and optional sample details. The entry is shown as a
 * table whose columns depend on the Show flags: UpdateTitleList and UpdateValueList build matching
 * lists, Title and ToString join them with '|', and UpdateInfoStr wraps both in table markers.
 * SampleFileFullName expands a '%' file-name template using the analysis time and vial number.
 * Entries are copied through the copy constructor or LoadFrom, which take the same set of fields,
 * and Default resets them to starting values.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SzUtil;

namespace SzIDataService.Data {
    /// <summary>
    /// 序列通用数据
    /// </summary>
    public class SeqData {

        #region General

        /// <summary>
        /// Status codes kept in Status (see StatusValue): wait, prepare, analysing, analysis done.
        /// </summary>
        public enum StatusList { Wait = 0, Ready = 1, Running = 4, Over = 5 }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 瓶号
        /// </summary>
        public int VialNo { get; set; }

        /// <summary>
        /// 文件
        /// </summary>
        public string FileFullName { get; set; }

        /// <summary>
        /// 重复次数
        /// </summary>
        public int InjNum { get; set; }

        /// <summary>
        /// 当前次数
        /// </summary>
        public int InjCurrNum { get; set; }

        /// <summary>
        /// 进样体积
        /// </summary>
        public float InjVolume { get; set; }

        /// <summary>
        /// 分析时间
        /// </summary>
        public float AnalyTime { get; set; }

        /// <summary>
        /// IC文件
        /// </summary>
        public string IcFile { get; set; }

        /// <summary>
        /// MTD文件
        /// </summary>
        public string MtdFile { get; set; }

        /// <summary>
        /// 选择
        /// </summary>
        public bool Use { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public float? Weight { get; set; }

        /// <summary>
        /// 稀释倍数
        /// </summary>
        public float? Dilute { get; set; }

        /// <summary>
        /// 打印
        /// </summary>
        public bool Print { get; set; }

        /// <summary>
        /// 泵梯度时间设为分析时间
        /// </summary>
        public bool IsAnalyTimeSetByPumpGradTime { get; set; }

        /// <summary>
        /// 柱箱温度程序设为分析时间
        /// </summary>
        public bool IsAnalyTimeSetByOvenRampTime { get; set; }
        /// <summary>
        /// 打印样式文件
        /// </summary>
        public string PrintStyle { get; set; }

        /// <summary>
        /// 基线
        /// </summary>
        public string BaseLine { get; set; }


        /// <summary>
        /// 状态（等待、准备、结束、错误、分析、复位）值
        /// </summary>
        public string StatusValue {
            get {
                // Maps the numeric Status to a label: 0 waiting, 1 preparing, 2 finished, 3 error,
                // 4 analysing, and every other value, 5 included, the reset label. The label is
                // looked up through Lang.PS on each read.
                return (Status == 0) ? Lang.PS("等待") :
                    ((Status == 1) ? Lang.PS("准备") :
                        ((Status == 2) ? Lang.PS("结束") :
                            ((Status == 3) ? Lang.PS("错误") :
                                ((Status == 4) ? Lang.PS("分析") : Lang.PS("复位")))));
            }
        }

        /// <summary>
        /// 样品文件名
        /// </summary>
        public string SampleFileFullName(DateTime analyTime) {
            // The three path parts are taken outside the try block, so an exception from them is
            // not caught here. A null FileFullName gives null parts; the StartsWith call then
            // fails inside the try, which returns null.
            string fileName = Path.GetFileNameWithoutExtension(FileFullName);
            string fileExt = Path.GetExtension(FileFullName);
            string filePath = Path.GetDirectoryName(FileFullName);

            try {
                string newFileName = "";
                char chSplit = ' ';
                // Only a name starting with '%' is a template. The rest is split on single spaces,
                // and each token becomes one output piece, joined again by single spaces. A token
                // containing yyyy is used as a custom DateTime format for analyTime. Otherwise, a
                // token containing v becomes a numeric format for VialNo, with each v turned into
                // 0, so vvv pads to three digits. Any other token yields an empty piece but keeps
                // its separator.
                if (fileName.StartsWith("%")) {
                    string pattern = fileName.Substring(1);
                    if (pattern != "") {
                        string[] tokens = pattern.Split(' ');
                        for (int i = 0; i < tokens.Length; i++) {
                            if (i > 0) newFileName += chSplit;
                            if (tokens[i].IndexOf("yyyy") >= 0)
                                newFileName += analyTime.ToString(tokens[i]);
                            else if (tokens[i].IndexOf("v") >= 0) {
                                // Example: %yyyyMMdd vvv with VialNo 7 gives the eight date
                                // digits, a space, then 007. Because 0 is a minimum-width
                                // placeholder, VialNo 1234 with vvv still prints all four digits.
                                newFileName += VialNo.ToString(tokens[i].Replace('v', '0'));
                            }
                        }
                    }
                    // The directory is rejoined with a backslash, and the original extension is
                    // kept. A name without a directory gives just the new name and extension.
                    filePath = ((filePath != null && filePath != "") ? filePath + "\\" : "");
                    return filePath + newFileName + fileExt;
                }
                else {
                    // A plain name is returned unchanged, directory and extension included, and
                    // analyTime is ignored.
                    return FileFullName;
                }
            }
            catch (Exception err) {
                // A failure, such as a format string that DateTime or int formatting rejects, is
                // logged with its stack trace, and the untouched FileFullName is returned instead
                // of a new name.
                log.Error(err.Message);
                log.Error(err.StackTrace);
                return FileFullName;
            }
        }

        #endregion


        #region TBS-CU01A
        /// <summary>
        /// 定容体积（TBS-CU01A 上机状态）
        /// </summary>
        public float? ConstantVolume { get; set; }

        /// <summary>
        /// Each Show flag adds one optional column to both the title list and the value list.
        /// Default turns all seven on, and the copy constructor and LoadFrom carry them across.
        /// </summary>
        public bool ShowVialNo;
        public bool ShowIcFile;
        public bool ShowIsAnalyTimeSetByPumpGradTime;
        public bool ShowIsAnalyTimeSetByOvenRampTime;
        public bool ShowWeight;
        public bool ShowDilute;
        public bool ShowConstantVolume;

        #endregion TBS-CU01A



        #region All at
        /// <summary>
        /// 显示列表的标题
        /// </summary>
        protected List<string> titleList { get; set; }

        /// <summary>
        /// 显示列表的值
        /// </summary>
        protected List<object> valueList { get; set; }

        /// <summary>
        /// 更新要显示的标题列表
        /// </summary>
        public virtual void UpdateTitleList() {
            // Column order here must match UpdateValueList line for line, including which Show
            // flag guards each optional column, or titles and values shift against each other.
            // With every Show flag on there are 17 columns; with every flag off there are 10.
            titleList = new List<string>();
            titleList.Add(Lang.PS("选择"));
            titleList.Add(Lang.PS("打印"));
            titleList.Add(Lang.PS("打印样式"));
            titleList.Add(Lang.PS("文件名"));
            if (ShowIcFile)
                titleList.Add("IC " + Lang.PS("文件"));
            titleList.Add("MTD " + Lang.PS("文件"));
            if (ShowVialNo)
                titleList.Add(Lang.PS("瓶号"));
            titleList.Add(Lang.PS("重复次数"));
            titleList.Add(Lang.PS("当前次数"));
            titleList.Add(Lang.PS("进样体积") + "[ul]");
            if (ShowIsAnalyTimeSetByPumpGradTime)
                titleList.Add(Lang.PS("泵梯度时间为分析时间"));
            if (ShowIsAnalyTimeSetByOvenRampTime)
                titleList.Add(Lang.PS("柱箱温度时间为分析时间"));
            titleList.Add(Lang.PS("分析时间") + "[min]");
            if (ShowWeight)
                titleList.Add(Lang.PS("重量") + "[g]");
            if (ShowDilute)
                titleList.Add(Lang.PS("稀释倍数"));
            if (ShowConstantVolume)
                titleList.Add(Lang.PS("定容体积") + "[ml]");
            titleList.Add(Lang.PS("基线"));
        }

        /// <summary>
        /// 更新要显示的值列表
        /// </summary>
        public virtual void UpdateValueList() {
            // An empty nullable number becomes an empty string, and file values keep only the name
            // without directory or extension. A null file path gives a null entry, which the later
            // join prints as nothing.
            valueList = new List<object>();
            valueList.Add(Use ? Lang.PS("是") : Lang.PS("否"));
            valueList.Add(Print ? Lang.PS("是") : Lang.PS("否"));
            valueList.Add(Path.GetFileNameWithoutExtension(PrintStyle));
            valueList.Add(Path.GetFileNameWithoutExtension(FileFullName));
            if (ShowIcFile)
                valueList.Add(Path.GetFileNameWithoutExtension(IcFile));
            valueList.Add(Path.GetFileNameWithoutExtension(MtdFile));
            if (ShowVialNo)
                valueList.Add(VialNo);
            valueList.Add(InjNum);
            valueList.Add(InjCurrNum);
            valueList.Add(InjVolume);
            if (ShowIsAnalyTimeSetByPumpGradTime)
                valueList.Add(IsAnalyTimeSetByPumpGradTime ? Lang.PS("是") : Lang.PS("否"));
            if (ShowIsAnalyTimeSetByOvenRampTime)
                valueList.Add(IsAnalyTimeSetByOvenRampTime ? Lang.PS("是") : Lang.PS("否"));
            valueList.Add(AnalyTime);
            if (ShowWeight)
                valueList.Add(!Weight.HasValue ? "" : "" + Weight);
            if (ShowDilute)
                valueList.Add(!Dilute.HasValue ? "" : "" + Dilute);
            if (ShowConstantVolume)
                valueList.Add(!ConstantVolume.HasValue ? "" : "" + ConstantVolume);
            valueList.Add(Path.GetFileNameWithoutExtension(BaseLine));
        }

        /// <summary>
        /// Fields stay at their type defaults, not the values set by Default, so call Default after
        /// construction to get those values.
        /// </summary>
        public SeqData() {
            titleList = new List<string>();
            valueList = new List<object>();
        }

        /// <summary>
        /// A null source leaves every field at its default, and titleList and valueList stay null
        /// until the Update methods run. BaseLine is copied here, as in LoadFrom.
        /// </summary>
        public SeqData(SeqData data) {
            if (data == null) return;

            Status = data.Status;
            VialNo = data.VialNo;
            FileFullName = data.FileFullName;
            InjNum = data.InjNum;
            InjCurrNum = data.InjCurrNum;
            InjVolume = data.InjVolume;
            AnalyTime = data.AnalyTime;
            IcFile = data.IcFile;
            MtdFile = data.MtdFile;
            Use = data.Use;
            Weight = data.Weight;
            Dilute = data.Dilute;
            Print = data.Print;
            PrintStyle = data.PrintStyle;
            BaseLine = data.BaseLine;
            IsAnalyTimeSetByPumpGradTime = data.IsAnalyTimeSetByPumpGradTime;
            IsAnalyTimeSetByOvenRampTime = data.IsAnalyTimeSetByOvenRampTime;
            ConstantVolume = data.ConstantVolume;

            ShowVialNo = data.ShowVialNo;
            ShowIcFile = data.ShowIcFile;
            ShowIsAnalyTimeSetByPumpGradTime = data.ShowIsAnalyTimeSetByPumpGradTime;
            ShowIsAnalyTimeSetByOvenRampTime = data.ShowIsAnalyTimeSetByOvenRampTime;
            ShowWeight = data.ShowWeight;
            ShowDilute = data.ShowDilute;
            ShowConstantVolume = data.ShowConstantVolume;

            // Only titleList is created here. valueList stays null until UpdateValueList runs,
            // which ToString does before reading it.
            titleList = new List<string>();
        }

        /// <summary>
        /// Status 0 is the waiting label in StatusValue, and InjCurrNum starts at 0 against InjNum
        /// 1. BaseLine is not reset here, so it keeps its previous value.
        /// </summary>
        public virtual void Default() {
            Status = 0;
            VialNo = 1;
            FileFullName = "Default.CDF";
            InjNum = 1;
            InjCurrNum = 0;
            InjVolume = 20;
            AnalyTime = 60;
            IcFile = null;
            MtdFile = null;
            Use = true;
            Weight = null;
            Dilute = null;
            Print = false;
            PrintStyle = null;
            IsAnalyTimeSetByPumpGradTime = false;
            IsAnalyTimeSetByOvenRampTime = false;
            ConstantVolume = null;

            ShowVialNo = true;
            ShowIcFile = true;
            ShowIsAnalyTimeSetByPumpGradTime = true;
            ShowIsAnalyTimeSetByOvenRampTime = true;
            ShowWeight = true;
            ShowDilute = true;
            ShowConstantVolume = true;
        }

        /// <summary>
        /// Throws if seqData is null. Like the copy constructor, this also copies BaseLine.
        /// </summary>
        public virtual void LoadFrom(SeqData seqData) {
            AnalyTime = seqData.AnalyTime;
            Dilute = seqData.Dilute;
            FileFullName = seqData.FileFullName;
            IcFile = seqData.IcFile;
            InjCurrNum = seqData.InjCurrNum;
            InjNum = seqData.InjNum;
            InjVolume = seqData.InjVolume;
            MtdFile = seqData.MtdFile;
            Print = seqData.Print;
            Status = seqData.Status;
            Use = seqData.Use;
            VialNo = seqData.VialNo;
            Weight = seqData.Weight;
            PrintStyle = seqData.PrintStyle;
            BaseLine = seqData.BaseLine;
            IsAnalyTimeSetByPumpGradTime = seqData.IsAnalyTimeSetByPumpGradTime;
            IsAnalyTimeSetByOvenRampTime = seqData.IsAnalyTimeSetByOvenRampTime;
            ConstantVolume = seqData.ConstantVolume;

            ShowVialNo = seqData.ShowVialNo;
            ShowIcFile = seqData.ShowIcFile;
            ShowIsAnalyTimeSetByPumpGradTime = seqData.ShowIsAnalyTimeSetByPumpGradTime;
            ShowIsAnalyTimeSetByOvenRampTime = seqData.ShowIsAnalyTimeSetByOvenRampTime;
            ShowWeight = seqData.ShowWeight;
            ShowDilute = seqData.ShowDilute;
            ShowConstantVolume = seqData.ShowConstantVolume;
        }

        public override string ToString() {
            UpdateValueList();
            // Rebuilds the value list on every call and joins it with '|', with no leading or
            // trailing separator; an empty list gives an empty string. For example, the values a,
            // 5 and 20 give a|5|20.
            string valueStr = (valueList.Count > 0 ? "" + valueList[0] : "");
            for (int i = 1; i < valueList.Count; i++)
                valueStr += "|" + valueList[i];
            return valueStr;
        }
        
        public string Title {
            get {
                // Rebuilds titleList from the current Show flags on every read, so it matches the
                // row from ToString as long as the flags do not change between the two calls.
                UpdateTitleList();

                string titleStr = titleList.Count > 0 ? titleList[0] : "";

                for (int i = 1; i < titleList.Count; i++)
                    titleStr += "|" + titleList[i];

                return titleStr;
            }
        }

        /// <summary>
        /// Produces a one-row table, with the Title line as the column header and ToString as the
        /// only row, each rebuilt from the current flags and values.
        /// </summary>
        public virtual string UpdateInfoStr() {
            string ret = "";
            ret += "[lgTable.Name]None|" + Lang.PS("进样序列") + "\r\n";
            ret += "[lgTable.Title]" + Title + "\r\n";
            ret += "[lgTable.Row]" + ToString() + "\r\n"; ;
            ret += "[lgTable.End]\r\n";
            return ret;
        }
        #endregion

        /// <summary>
        /// The logger is named after SeqData, the type that declares this static field. Only the
        /// error path of SampleFileFullName uses it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
