using SzDataService.Base;
using SzIDataService.Data;
using SzUtil;

namespace SzCtrlSkas.Data
{
    /// <summary>
    /// 单个进样序列参数
    /// </summary>
    public class SeqData_Skas : SeqData
    {
        // 序列设置参数
        public int WashNum { get; set; }        // 清洗次数

        

       
        public SeqData_Skas() { }

       

        /// <summary>
        /// A non-null data that is not a SeqData_Skas makes the cast null and WashNum throws.
        /// </summary>
        public SeqData_Skas(SeqData data)
            : base(data)
        {
            if (data == null)
                return;
            // 序列设置参数
            WashNum = (data as SeqData_Skas).WashNum;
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
