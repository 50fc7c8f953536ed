using SzDataService.Base;
using SzIDataService.Data;
using SzUtil;

namespace SzCtrlBrirevex.Data
{
    /// <summary>
    /// 单个进样序列参数
    /// </summary>
    public class SeqData_Brirevex : SeqData
    {
        // 序列设置参数
        public int WashNum { get; set; }        // 清洗次数

        

       
        public SeqData_Brirevex() { }

       

        /// <summary>
        /// A non-null data that is not a SeqData_Brirevex makes the cast null and WashNum throws.
        /// </summary>
        public SeqData_Brirevex(SeqData data)
            : base(data)
        {
            if (data == null)
                return;
            // 序列设置参数
            WashNum = (data as SeqData_Brirevex).WashNum;
        }

       
       



        public override void Default()
        {
            base.Default();

            // 序列设置参数
            WashNum = 1;
        }

      

        public override void UpdateValueList()
        {
            base.UpdateValueList();
            //清洗次数
            valueList.Add(WashNum);
        }

        public override void UpdateTitleList()
        {
            base.UpdateTitleList();
            //清洗次数
            titleList.Add(Lang.PS("清洗次数"));
        }

    }
}
