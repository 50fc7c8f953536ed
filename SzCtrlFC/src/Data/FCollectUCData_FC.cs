/*
 * Holds the fraction collector's control settings on top of the shared CollectUCData base: start
 * and end vial positions, flow, vial volume, delay volume, delay offset and the list of collection
 * steps. LoadUCData hands a DataSet's tables to the control service for conversion, copies the
 * result in through Load, and rebuilds infoStr with UpdateInfoStr. Default must run before
 * UpdateInfoStr or any code that touches Seqs, since Default is where the list is created. The
 * info text is a title line, then label|value lines, then an lgTable block with one row per step.
 */
using System.Collections.Generic;
using System.Data;
using SzIDataService.Data;
using SzIDataService.Data.CtrlDatas;
using SzIDataService.Service;

namespace SzCtrlFC.Data
{
    /// <summary>
    /// 馏分收集器控制数据
    /// </summary>
    public class FCollectUCData_FC : CollectUCData
    {
        ///<summary>
        /// 构造函数
        ///</summary>  
        public FCollectUCData_FC(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            // infoTitle is set here once and becomes the bracketed first line of UpdateInfoStr.
            this.infoTitle = SzUtil.Lang.PS("馏分收集器");
        }

        /// <summary>
        /// 起始盘号
        /// </summary>
        public int StartVialNo { get; set; }

        /// <summary>
        /// 起始行号
        /// </summary>
        public int StartVialRow { get; set; }

        /// <summary>
        /// 起始列号
        /// </summary>
        public string StartVialCol { get; set; }

        /// <summary>
        /// 结束盘号
        /// </summary>
        public int EndVialNo { get; set; }

        /// <summary>
        /// 结束行号
        /// </summary>
        public int EndVialRow { get; set; }

        /// <summary>
        /// 结束列号
        /// </summary>
        public string EndVialCol { get; set; }

        /// <summary>
        /// 流速
        /// </summary>
        public float Flow { get; set; }

        /// <summary>
        /// 收集瓶体积
        /// </summary>
        public float Volume { get; set; }

        /// <summary>
        /// 延迟体积
        /// </summary>
        public float DelayVolume { get; set; }

        /// <summary>
        /// 延迟补偿
        /// </summary>
        public bool DelayOffset { get; set; }

        /// <summary>       
        /// 收集程序
        /// </summary>
        public List<FCollectSeqData> Seqs { get; set; }

        /// <summary>
        /// 设置默认参数
        /// </summary>
        public override void Default()
        {
            base.Default();
            this.StartVialNo = 1;
            this.StartVialRow = 1;
            this.StartVialCol = "A";
            this.EndVialNo = 1;
            this.EndVialRow = 1;
            this.EndVialCol = "A";
            this.Flow = 1f;
            this.Volume = 10f;
            this.DelayVolume = 1f;
            this.DelayOffset = false;
            // Seqs becomes a new empty list here. The converting code calls Clear and Add on it,
            // so skipping this call leaves it null.
            this.Seqs = new List<FCollectSeqData>();
        }

        /// <summary>
        /// 更新信息字符串
        /// </summary>
        public override string UpdateInfoStr()
        {
            string str = "【" + infoTitle + "】\r\n";
            str += SzUtil.Lang.PS("开始瓶号") + "|" + this.VialConvert(StartVialNo, StartVialCol, StartVialRow) + "\r\n";
            str += SzUtil.Lang.PS("结束瓶号") + "|" + this.VialConvert(EndVialNo, EndVialCol, EndVialRow) + "\r\n";
            str += SzUtil.Lang.PS("流速") + "|" + this.Flow + " mL/min\r\n";
            str += SzUtil.Lang.PS("收集瓶容量") + "|" + this.Volume + " mL\r\n";
            str += SzUtil.Lang.PS("延迟体积") + "|" + this.DelayVolume + " mL\r\n";
            str += SzUtil.Lang.PS("延迟补偿") + "|" + (this.DelayOffset ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")) + " \r\n";

            str += "<" + SzUtil.Lang.PS("序列") + ">\r\n";
            str += "[lgTable.Name]|" + SzUtil.Lang.PS("序列") + "|\r\n";
            str += "[lgTable.Title]" + SzUtil.Lang.PS("开始时间") + "[min]|" + SzUtil.Lang.PS("结束时间") + "[min]|" + SzUtil.Lang.PS("条件参数") + "[min]\r\n";
            // Each step becomes one [lgTable.Row] line of start time, end time and Param text.
            // Seqs and each step's Param must be non-null here.
            for (int i = 0; i < this.Seqs.Count; i++)
            {
                str += "[lgTable.Row]" + this.Seqs[i].StartTime + "|" + this.Seqs[i].EndTime + "|" + this.Seqs[i].Param.ToString() + "\r\n";
            }
            str += "[lgTable.End]\r\n";

            return str;
        }

        /// <summary>
        /// 加载控制数据
        /// </summary>
        public override void LoadUCData(DataSet ds)
        {
            // If the conversion returns null or another type, the cast yields null and Load copies
            // none of this class's own fields. infoStr is refreshed either way.
            FCollectUCData_FC ucData = this.ctrlService.ConvertDataTableToUCData(ds.Tables, name) as FCollectUCData_FC;
            this.Load(ucData);
            this.infoStr = this.UpdateInfoStr();
        }

        /// <summary>
        /// 加载控制数据
        /// </summary>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);

            // Only a source of this same type supplies the vial, flow, volume and sequence fields.
            // Any other BaseUCData goes only through base.Load.
            FCollectUCData_FC param = ucData as FCollectUCData_FC;
            if (param != null)
            {
                StartVialNo = param.StartVialNo;
                StartVialRow = param.StartVialRow;
                StartVialCol = param.StartVialCol;
                EndVialNo = param.EndVialNo;
                EndVialRow = param.EndVialRow;
                EndVialCol = param.EndVialCol;
                Flow = param.Flow;
                Volume = param.Volume;
                DelayVolume = param.DelayVolume;
                DelayOffset = param.DelayOffset;
                // Seqs takes the source's list reference, so both objects share the same steps
                // afterwards.
                Seqs = param.Seqs;
            }
        }
        
        /// <summary>
        /// 瓶号转换
        /// </summary>
        /// <param name="vialNo">盘号</param>
        /// <param name="vialCol">列</param>
        /// <param name="vialRow">行</param>
        private string VialConvert(int vialNo, string vialCol, int vialRow)
        {
            // The row is left-padded to two digits and the tray number and column are joined in
            // front. For example, tray 1, column "A", row 5 gives "1A05", and row 12 gives "1A12".
            // Row 123 stays "1A123", because PadLeft never trims.
            return vialNo + vialCol + vialRow.ToString().PadLeft(2, '0');
        }
    }
}
