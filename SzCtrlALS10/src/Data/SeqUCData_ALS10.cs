/*
 * Extends the generic sequence data with a per-sequence wash count. The list holder reloads its
 * SeqList through the control service and makes copies as SeqData_ALS10. Each item appends WashNum
 * to its value list and its title to the title list, after the base entries, so the two lists stay
 * aligned.
 */
using SzUtil;
using SzIDataService.Data;
using SzIDataService.Service;
using System.Data;

namespace SzCtrlALS10.Data
{
    public class SeqUCData_ALS10 : SeqUCData
    {
        public SeqUCData_ALS10(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        public override void LoadUCData(DataSet ds)
        {
            SeqUCData_ALS10 seqUCData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_ALS10;

            this.SeqList = seqUCData.SeqList;

            this.infoStr = this.UpdateInfoStr();
        }

        public override SeqData NewSeqData(SeqData data)
        {
            // Copies go through the SeqData_ALS10 copy constructor, which carries WashNum along.
            return new SeqData_ALS10(data);
        }
    }

    public class SeqData_ALS10 : SeqData
    {
        public int WashNum  { get; set; }

        public SeqData_ALS10()
        {
        }

        public SeqData_ALS10(SeqData data):
            base(data)
        {
            if (data == null) return;

            this.WashNum = (data as SeqData_ALS10).WashNum;
        }

        /// <summary>
        /// 设置默认参数之类初始化工作
        /// </summary>
        public override void Default()
        {
            base.Default();

            // A new sequence washes once unless it is edited or loaded.
            WashNum = 1;
        }

        public override void UpdateValueList()
        {
            base.UpdateValueList();

            // Appended last, in the same place as the title added in UpdateTitleList.
            valueList.Add(WashNum);
        }

        public override void UpdateTitleList()
        {
            base.UpdateTitleList();

            titleList.Add(Lang.PS("清洗次数"));
        }
    }
}
