/*
 * Holds fraction collector settings: a vial range, collection volume, tubing size, flow, a tray
 * choice, end-of-run options and a list of timed collection sequences. Default fills two parallel
 * lists, tray labels and vial counts per tray, which TrayType indexes. UpdateInfoStr writes the
 * settings and a sequence table for the information panel; LoadUCData converts stored tables
 * through ctrlService, copies the result with Load and refreshes infoStr. UpdateInfoStr needs Seqs
 * and TrayTypes set, which Default and Load provide.
 */
using log4net;

using SzIDataService.Data;
using SzIDataService.Service;
using SzIDataService.Data.CtrlDatas;

using SzUtil;

using System.Collections.Generic;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 馏分收集器数据 - P3000
    /// </summary>
    public class FCollectUCData_P3000 : CollectUCData
    {
        /// <summary>
        /// 馏分收集器数据 - P3000
        /// </summary>
        /// <param name="ctrlService">控件集合服务</param>
        /// <param name="name">名称</param>
        public FCollectUCData_P3000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // The title is set once here and is used by UpdateInfoStr as the panel heading.
            infoTitle = Lang.PS("馏分收集器");
        }

        /// <summary>
        /// 开始瓶号
        /// </summary>
        public int StartVialNo { get; set; }

        /// <summary>
        /// 结束瓶号
        /// </summary>
        public int EndVialNo { get; set; }

        /// <summary>
        /// 容量
        /// </summary>
        public float Volume { get; set; }

        /// <summary>
        /// 管长
        /// </summary>
        public float Length { get; set; }

        /// <summary>
        /// 管径
        /// </summary>
        public float Diameter { get; set; }

        /// <summary>
        /// 流速
        /// </summary>
        public float Flow { get; set; }

        /// <summary>
        /// 托盘类型
        /// </summary>
        public int TrayType { get; set; }

        /// <summary>
        /// 结束后回到开始瓶号
        /// </summary>
        public bool BackToStartVial { get; set; }

        /// <summary>
        /// 结束后停止
        /// </summary>
        public bool StopAfterEnd { get; set; }

        /// <summary>
        /// 时序
        /// </summary>
        public List<FCollectSeqData> Seqs { get; set; }

        /// <summary>
        /// 托盘类型
        /// </summary>
        public List<string> TrayTypes { get; set; }

        /// <summary>
        /// 托盘单瓶数
        /// </summary>
        public List<int> TrayVialNums { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default()
        {
            base.Default();

            // Vials 1 to 120 match the 120 positions of tray 0, which is the default TrayType.
            this.StartVialNo = 1;
            this.EndVialNo = 120;
            this.Volume = 10;
            this.Length = 0;
            this.Diameter = 0;
            this.Flow = 1;
            this.TrayType = 0;
            this.BackToStartVial = false;
            this.StopAfterEnd = false;

            // Starts with no collection sequences, so the table in UpdateInfoStr has a header and
            // no rows.
            Seqs = new List<FCollectSeqData>();

            // TrayTypes and TrayVialNums are parallel: entry i of each describes the same tray, so
            // both must keep the same order and count, eleven each here. For example TrayType 2
            // selects the 42 x 50 mL test tube tray, with 42 vials.
            TrayTypes = new List<string>();
            TrayTypes.Add("120*15 mL" + Lang.PS("试管"));
            TrayTypes.Add("120*15 mL" + Lang.PS("离心管"));
            TrayTypes.Add("42*50 mL" + Lang.PS("试管"));
            TrayTypes.Add("42*50 mL" + Lang.PS("离心管"));
            TrayTypes.Add("120*5 mL" + Lang.PS("离心管"));
            TrayTypes.Add("180*2/1.5 mL" + Lang.PS("离心管"));
            TrayTypes.Add("8*250 mL" + Lang.PS("收集盘"));
            // The last four labels pass their numbers as arguments to Lang.PS instead of joining
            // them into the text; the 6-port and 12-port valve entries match 5 and 11 positions
            // below.
            TrayTypes.Add(Lang.PS("{0}位收集盘", "4"));
            TrayTypes.Add(Lang.PS("{0}口,{1}位收集阀", "6", "5"));
            TrayTypes.Add(Lang.PS("{0}口,{1}位收集阀", "12", "11"));
            TrayTypes.Add(Lang.PS("{0}位直线收集器", "60"));

            TrayVialNums = new List<int>();
            TrayVialNums.Add(120);
            TrayVialNums.Add(120);
            TrayVialNums.Add(42);
            TrayVialNums.Add(42);
            TrayVialNums.Add(120);
            TrayVialNums.Add(180);
            TrayVialNums.Add(8);
            TrayVialNums.Add(4);
            TrayVialNums.Add(5);
            TrayVialNums.Add(11);
            TrayVialNums.Add(60);
        }

        /// <summary>
        /// 更新信息栏字符串
        /// </summary>
        /// <returns>原始字符串集</returns>
        public override string UpdateInfoStr()
        {
            string result = "";

            result += "【" + infoTitle + "】\r\n";
            result += Lang.PS("开始瓶号") + "|" + StartVialNo + "\r\n";
            result += Lang.PS("结束瓶号") + "|" + EndVialNo + "\r\n";
            result += Lang.PS("收集瓶容量") + "|" + Volume + " mL\r\n";
            result += Lang.PS("管长") + "|" + Length + " mm\r\n";
            result += Lang.PS("管径") + "|" + Diameter + " mm\r\n";
            result += Lang.PS("流速") + "|" + Flow + " mL/min\r\n";
            // TrayType is used as an index, so it must lie between 0 and TrayTypes.Count - 1; a
            // stored value outside that range makes this line throw ArgumentOutOfRangeException.
            result += Lang.PS("托盘类型") + "|" + TrayTypes[TrayType] + "\r\n";
            result += Lang.PS("收集后是否回到开始瓶号") + "|" + (BackToStartVial ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            result += Lang.PS("收集瓶用完后暂停") + "|" + (StopAfterEnd ? Lang.PS("是") : Lang.PS("否")) + "\r\n";

            result += "<" + Lang.PS("序列") + ">\r\n";
            // The sequence table has an empty name field, followed by one row per sequence holding
            // its start time, end time and the text from its Param's ToString.
            result += "[lgTable.Name]|" + Lang.PS("序列") + "|\r\n";     //表格
            result += "[lgTable.Title]" + Lang.PS("开始时间") + "[min]|" + Lang.PS("结束时间") + "[min]|" + Lang.PS("条件参数") + "[min]\r\n";     //表格列头
            // Seqs must be non-null and each sequence must have a Param, as
            // FCollectSeqData.Default provides.
            for (int n = 0; n < Seqs.Count; n++)
            {
                result += "[lgTable.Row]" + Seqs[n].StartTime + "|" + Seqs[n].EndTime + "|" + Seqs[n].Param.ToString() + "\r\n";     //表格行
            }

            result += "[lgTable.End]\r\n";     //结束表格

            return result;
        }

        /// <summary>
        /// 载入 XML 配置数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // A converted object of another type becomes null through "as", and this class's part
            // of Load is then skipped. infoStr is rebuilt after Load so the panel shows the loaded
            // values.
            FCollectUCData_P3000 result = this.ctrlService.ConvertDataTableToUCData(ds.Tables, this.name) as FCollectUCData_P3000;
            this.Load(result);

            this.infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 载入控件数据
        /// </summary>
        /// <param name="ucData">控件数据对象</param>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);
            FCollectUCData_P3000 fc = ucData as FCollectUCData_P3000;

            // Collector fields are copied only from a source of the same type.
            if (fc != null)
            {
                this.StartVialNo = fc.StartVialNo;
                this.EndVialNo = fc.EndVialNo;
                this.Volume = fc.Volume;
                this.Length = fc.Length;
                this.Diameter = fc.Diameter;
                this.Flow = fc.Flow;
                this.TrayType = fc.TrayType;
                this.BackToStartVial = fc.BackToStartVial;
                this.StopAfterEnd = fc.StopAfterEnd;
                // Seqs, TrayTypes and TrayVialNums are assigned by reference, so this instance and
                // the source share those lists; a sequence added through one shows in the other.
                this.Seqs = fc.Seqs;
                this.TrayTypes = fc.TrayTypes;
                this.TrayVialNums = fc.TrayVialNums;
            }
        }
    }
}
