/*
 * Holds the settings that the conversion services above read and write. GCUCData_GC9890 groups
 * column, injector, detector and config parts: Default() creates and defaults all four, LoadUCData
 * asks ctrlService to convert a DataSet and takes its parts, and UpdateInfoStr joins the base text
 * with each part's text. SeqUCData_GS24 keeps a list of SeqData_GS24 entries plus a method file
 * and a cycle count, and rebuilds its info text the same way after loading.
 */
using System.Collections.Generic;
using SzIDataService.Service;
using SzIDataService.Data;
using System.Data;
using SzUtil;

namespace SzCtrlGC9890.Data
{
    public class GCUCData_GC9890 : BaseUCData
    {
        public ColumnData ColumnData { get; set; }

        public InjData InjData { get; set; }

        public DtcrData DtcrData { get; set; }

        public ConfigData ConfigData { get; set; }

        public GCUCData_GC9890(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            infoTitle = Lang.PS("气相");
        }

        public override void Default()
        {
            base.Default();
            ColumnData = new ColumnData();
            InjData = new InjData();
            DtcrData = new DtcrData();
            ConfigData = new ConfigData();

            ColumnData.Default();
            InjData.Default();
            DtcrData.Default();
            ConfigData.Default();
        }

        /// <summary>
        /// Throws NullReferenceException if the service returns null or a different type, since
        /// nothing here checks data.
        /// </summary>
        public override void LoadUCData(DataSet ds)
        {
            var data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as GCUCData_GC9890;

            ColumnData = data.ColumnData;
            InjData = data.InjData;
            DtcrData = data.DtcrData;
            ConfigData = data.ConfigData;
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr()
        {
            string infos = base.UpdateInfoStr();
            infos = infos + "【" + infoTitle + "】\r\n";
            // The parts are written in the order column, injector, detector, config, and all four
            // must be set.
            infos += ColumnData.UpdateInfoStr();
            infos += InjData.UpdateInfoStr();
            infos += DtcrData.UpdateInfoStr();
            infos += ConfigData.UpdateInfoStr();

            return infos;
        }
    }

    public class SeqUCData_GS24 : SeqUCData
    {
        public SeqUCData_GS24(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        public string IcFile { get; set; }
        public int CycleNum { get; set; }

        public override void Default()
        {
            SeqList = new List<SeqData>();
            var tmpSeq = NewSeqData(null);
            tmpSeq.Default();
            // Five display flags on the single default entry are turned off in one chained
            // assignment.
            tmpSeq.ShowConstantVolume = tmpSeq.ShowDilute = tmpSeq.ShowIcFile = tmpSeq.ShowIsAnalyTimeSetByPumpGradTime = tmpSeq.ShowWeight = false;
            SeqList.Add(tmpSeq);

            IcFile = null;
            CycleNum = 1;
        }

        public override void LoadUCData(DataSet ds)
        {
            var data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_GS24;

            SeqList = data.SeqList;
            IcFile = data.IcFile;
            CycleNum = data.CycleNum;
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// Every entry that the base creates through this method is a SeqData_GS24, which
        /// SeqXmlService_GS24 casts to.
        /// </summary>
        public override SeqData NewSeqData(SeqData data)
        {
            return new SeqData_GS24(data);
        }

        /// <summary>
        /// Unlike GCUCData_GC9890, this does not include the base text. The title row is taken from
        /// the first entry only, so an empty list gives just the name and end markers.
        /// </summary>
        public override string UpdateInfoStr()
        {
            string infos = "【" + infoTitle + "】\r\n";
            infos = infos + Lang.PS("方法文件") + "|" + IcFile + "\r\n";
            infos = infos + Lang.PS("采样循环次数") + "|" + CycleNum + "\r\n";
            infos = infos + "[lgTable.Name]None|" + Lang.PS("进样序列") + "\r\n";
            for (int i = 0; i < SeqList.Count; i++)
            {
                if (i == 0)
                    infos = infos + "[lgTable.Title]" + SeqList[i].Title + "\r\n";

                infos = infos + "[lgTable.Row]" + SeqList[i] + "\r\n";
            }
            infos += "[lgTable.End]\r\n";
            return infos;
        }
    }
}
