/*
 * Holds settings for a gas-chromatograph oven module and for a workstation, and turns each into
 * report text. GCUCData owns an OvenData whose list of ProgTemp steps becomes a table, and
 * WorksiteUCData owns a WsGCUCData of free-text instrument settings. Default must run before
 * UpdateInfoStr, because the text builders read OvenData, ProgList and GCData directly. The
 * workstation loads through LoadUCData: the ctrlService turns the DataSet tables for this name
 * into a second object, Load copies its fields across, and the text is rebuilt into infoStr. Text
 * lines put a label and a value on either side of '|', and tables are framed by [lgTable.*] marker
 * lines.
 */
using System.Collections.Generic;

using SzIDataService.Service;

using SzUtil;

namespace SzIDataService.Data {
    #region Oven

    /// <summary>
    /// 气相柱箱数据
    /// </summary>
    public class GCUCData : BaseUCData {
        /// <summary>
        /// The heading set here becomes the 【…】 section title that UpdateInfoStr writes after the
        /// inherited text.
        /// </summary>
        public GCUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name) {
            infoTitle = Lang.PS("气相");
        }

        /// <summary>
        /// 柱箱数据
        /// </summary>
        public OvenData OvenData { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default() {
            // OvenData.Default is called here, so ProgList starts as an empty list.
            OvenData = new OvenData();
            OvenData.Default();
        }

        /// <summary>
        /// Output order is the inherited text, then this module's heading, then the oven block.
        /// OvenData is null until Default or an assignment sets it, and this call throws while it
        /// is null.
        /// </summary>
        public override string UpdateInfoStr() {
            string ret = base.UpdateInfoStr();
            ret += "【" + infoTitle + "】\r\n";
            ret += OvenData.UpdateInfoStr();
            return ret;
        }
    }

    /// <summary>
    /// 程序数据
    /// </summary>
    public class OvenData {

        public OvenData() {
        }

        /// <summary>
        /// 程序列表
        /// </summary>
        public List<ProgTemp> ProgList { get; set; }

        public virtual void Default() {
            ProgList = new List<ProgTemp>();
        }

        /// <summary>
        /// Builds a heading, a sub-heading and a table with one Row line for each ProgList entry,
        /// in list order. An empty list still yields the Name, Title and End lines. For example, a
        /// single ProgTemp(10, 200, 5) adds the row [lgTable.Row]10|200|5, with the floats
        /// formatted in the current culture.
        /// </summary>
        public virtual string UpdateInfoStr() {
            string ret = "【" + Lang.PS("柱箱") + "】\r\n";
            ret += "<" + Lang.PS("程升参数") + ">\r\n";
            ret += "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
            // The three title columns follow the same Rate, Temp, Hold order as each row below, so
            // changing one means changing the other.
            ret += "[lgTable.Title]" + Lang.PS("速率") + "[℃/min]|" + Lang.PS("温度") + "[℃]|" + Lang.PS("保持") + "[min]\r\n";
            for (int i = 0; i < ProgList.Count; i++)
                ret += "[lgTable.Row]" + ProgList[i].Rate + "|" + ProgList[i].Temp + "|" + ProgList[i].Hold + "\r\n";
            ret += "[lgTable.End]\r\n";
            return ret;
        }
    }

    /// <summary>
    /// 程序温度
    /// </summary>
    public class ProgTemp {

        public ProgTemp() { }

        /// <summary>
        /// The arguments are in table column order: rate in ℃/min, end temperature in ℃ and hold
        /// time in min, as the units in OvenData's table title show.
        /// </summary>
        public ProgTemp(float rate, float temp, float hold) {
            Rate = rate;
            Temp = temp;
            Hold = hold;
        }

        /// <summary>
        /// 升温速率
        /// </summary>
        public float Rate { get; set; }

        /// <summary>
        /// 终止温度
        /// </summary>
        public float Temp { get; set; }

        /// <summary>
        /// 终止时间
        /// </summary>
        public float Hold { get; set; }
    }

    #endregion


    #region WorksiteUCData

    /// <summary>
    /// Holds workstation settings: the acquisition frequency and its allowed choices, a sample-zero
    /// switch, and a block of GC instrument details that appears in the text only when HasGC is
    /// true.
    /// </summary>
    public class WorksiteUCData : Data.CtrlDatas.SignalCtrlUCData {
        public WorksiteUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name) {

            // Fixed set of selectable frequencies in Hz, from 20 to 50 in steps of 5. Default
            // picks 20, the first entry, for Freq, but Freq is not checked against this list
            // anywhere in this class.
            Freqs = new int[] { 20, 25, 30, 35, 40, 45, 50 };
            infoTitle = Lang.PS("工作站");
        }

        /// <summary>
        /// 采集频率
        /// </summary>
        public int[] Freqs { get; set; }

        /// <summary>
        /// 采集频率
        /// </summary>
        public int Freq { get; set; }

        /// <summary>
        /// 是否窗口激活采样归零
        /// </summary>
        public bool IsSampleZero { get; set; }

        /// <summary>
        /// 有无气相色谱
        /// </summary>
        public bool HasGC { get; set; }

        /// <summary>
        /// Free-text GC details. Default replaces this object, and Load makes it the same instance
        /// as the loaded object's.
        /// </summary>
        public WsGCUCData GCData { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default() {
            // The inherited defaults run first, then this class's own. HasGC is not touched here,
            // so it keeps whatever value it already had.
            base.Default();
            Freq = 20;
            IsSampleZero = false;

            GCData = new WsGCUCData();
            GCData.Default();
        }

        public override void LoadUCData(System.Data.DataSet ds) {
            // The converted object is matched to this class with 'as'. If the conversion gives
            // another type, Load receives null and copies none of this class's fields. infoStr is
            // rebuilt afterwards so it reflects the loaded values.
            WorksiteUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as WorksiteUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr() {
            string ret = base.UpdateInfoStr();
            ret += "【" + infoTitle + "】\r\n";
            ret += Lang.PS("采集频率") + "|" + Freq + " Hz\r\n";
            // GC details are added only when HasGC is set. Load does not copy HasGC or Freqs, so
            // both keep this object's values after a load.
            if (HasGC) ret += GCData.UpdateInfoStr();
            return ret;
        }

        #region All At

        public override void Load(BaseUCData ucData) {
            base.Load(ucData);
            WorksiteUCData worksiteUCData = ucData as WorksiteUCData;
            if (worksiteUCData != null) {
                Freq = worksiteUCData.Freq;
                IsSampleZero = worksiteUCData.IsSampleZero;
                // Assigns the same WsGCUCData instance, so later edits made through either object
                // show in both.
                GCData = worksiteUCData.GCData;
            }
        }
        #endregion
    }

    /// <summary>
    /// Every setting is kept as a string exactly as entered. Units such as ml/min and ℃ are added
    /// only when the text is built.
    /// </summary>
    public class WsGCUCData {
        public WsGCUCData() {
        }

        /// <summary>
        /// 仪器型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 仪器编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 色谱柱类型
        /// </summary>
        public string ColumnType { get; set; }

        /// <summary>
        /// 色谱柱规格
        /// </summary>
        public string ColumnSpec { get; set; }

        /// <summary>
        /// 载气类型
        /// </summary>
        public string GasType { get; set; }

        /// <summary>
        /// 载气流速
        /// </summary>
        public string GasFlow { get; set; }

        /// <summary>
        /// 灵敏度
        /// </summary>
        public string Sensitivity { get; set; }

        /// <summary>
        /// 衰减
        /// </summary>
        public string Attenuation { get; set; }

        /// <summary>
        /// 氢气流速
        /// </summary>
        public string Hydrogen { get; set; }

        /// <summary>
        /// 空气流速
        /// </summary>
        public string Air { get; set; }

        /// <summary>
        /// 检测器温度
        /// </summary>
        public string TempDtcr { get; set; }

        /// <summary>
        /// 进样器温度
        /// </summary>
        public string TempInjector { get; set; }

        /// <summary>
        /// 柱箱温度
        /// </summary>
        public string TempColumn { get; set; }

        /// <summary>
        /// 程序升温初始温度
        /// </summary>
        public string ProgInitTemp { get; set; }

        /// <summary>
        /// 程序升温初始时间
        /// </summary>
        public string ProgInitTime { get; set; }

        /// <summary>
        /// 程序升温参数
        /// </summary>
        public List<string[]> ProgTemps { get; set; }

        /// <summary>
        /// 实验备注
        /// </summary>
        public string LabComment { get; set; }

        /// <summary>
        /// Sets every text field to an empty string and ProgTemps to an empty list, so
        /// UpdateInfoStr prints the labels with blank values and skips the program block.
        /// </summary>
        public void Default() {
            Model = "";
            No = "";
            ColumnType = "";
            ColumnSpec = "";
            GasType = "";
            GasFlow = "";
            Sensitivity = "";
            Attenuation = "";
            Hydrogen = "";
            Air = "";
            TempDtcr = "";
            TempInjector = "";
            TempColumn = "";
            ProgInitTemp = "";
            ProgInitTime = "";
            ProgTemps = new List<string[]>();
            LabComment = "";
        }

        /// <summary>
        /// The lab comment section comes first, then one label|value line for each instrument
        /// setting, with a unit appended to the flow and temperature values.
        /// </summary>
        public string UpdateInfoStr() {
            string ret = "";
            ret += "【" + Lang.PS("实验备注") + "】\r\n";
            ret += Lang.PS("实验备注") + "|" + LabComment + "\r\n";
            ret += "【" + Lang.PS("气相") + "】\r\n";
            ret += Lang.PS("仪器型号") + "|" + Model + "\r\n";
            ret += Lang.PS("仪器编号") + "|" + No + "\r\n";
            ret += Lang.PS("柱类型") + "|" + ColumnType + "\r\n";
            ret += Lang.PS("柱规格") + "|" + ColumnSpec + "\r\n";
            ret += Lang.PS("载气类型") + "|" + GasType + "\r\n";
            ret += Lang.PS("载气流速") + "|" + GasFlow + " ml/min\r\n";
            ret += Lang.PS("灵敏度") + "|" + Sensitivity + "\r\n";
            ret += Lang.PS("衰减") + "|" + Attenuation + "\r\n";
            ret += Lang.PS("氢气") + "|" + Hydrogen + " ml/min\r\n";
            ret += Lang.PS("空气") + "|" + Air + " ml/min\r\n";
            ret += Lang.PS("检测器温度") + "|" + TempDtcr + " ℃\r\n";
            ret += Lang.PS("进样器温度") + "|" + TempInjector + " ℃\r\n";
            ret += Lang.PS("柱室温度") + "|" + TempColumn + " ℃\r\n";
            // Initial temperature, initial time and the program table appear only when at least
            // one step exists, so a null or empty ProgTemps hides all three.
            if (ProgTemps != null && ProgTemps.Count > 0) {
                ret += "<" + Lang.PS("程序升温") + ">\r\n";
                ret += Lang.PS("初始温度") + "|" + ProgInitTemp + " ℃\r\n";
                ret += Lang.PS("初始时间") + "|" + ProgInitTime + " min\r\n";
                ret += "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
                ret += "[lgTable.Title]" + Lang.PS("升温速率") + "[℃/min]|" + Lang.PS("终止温度") + "[℃]|" + Lang.PS("终止时间") + "[min]\r\n";
                // Each step array must hold at least three strings, read as rate, end temperature
                // and end time. A shorter array throws IndexOutOfRangeException, and any extra
                // elements are ignored. For example, {"10", "250", "5"} gives
                // [lgTable.Row]10|250|5.
                for (int i = 0; i < ProgTemps.Count; i++)
                    ret += "[lgTable.Row]" + ProgTemps[i][0] + "|" + ProgTemps[i][1] + "|" + ProgTemps[i][2] + "\r\n";
                ret += "[lgTable.End]\r\n";
            }

            return ret;
        }
    }
    #endregion

}
