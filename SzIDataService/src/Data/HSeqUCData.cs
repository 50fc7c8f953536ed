/*
 * Sequence block that adds an auto/manual injection flag to SeqUCData. Default and Load extend the
 * base versions, with Auto handled alongside them. UpdateInfoStr rebuilds the whole text so that a
 * mode line sits between the title and the same sequence table the base prints.
 */
using SzIDataService.Service;
using SzUtil;

namespace SzIDataService.Data
{
    /// <summary>
    /// 进样序列Data
    /// </summary>
    public class HSeqUCData :  SeqUCData
    {
        #region 属性
        /// <summary>
        /// 进样方式
        /// </summary>
        public bool Auto { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public HSeqUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // Set here so a new instance reports manual injection even before Default runs.
            Auto = false;
            infoTitle = Lang.PS("序列");
            
        }
         #endregion
        #region 重载方法
        /// <summary>
        /// 设置方法默认值
        /// </summary>
        public override void Default()
        {
            // Auto is reset, then the base creates the one-row SeqList.
            Auto = false;
            base.Default();
        }
        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            HSeqUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as HSeqUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ucData">BaseUCData</param>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);
            // base.Load reads the SeqUCData fields, so the source must be at least a SeqUCData.
            // Auto is copied only when the source is an HSeqUCData.
            if (ucData is HSeqUCData)
                this.Auto = (ucData as HSeqUCData).Auto;
        }
        /// <summary>
        /// 信息字符串UpdateInfoStr
        /// </summary>
        /// <returns>信息字符串</returns>
        public override string UpdateInfoStr()
        {
            string infoStr = "【" + infoTitle + "】\r\n";
            infoStr += Lang.PS("进样方式") + "|" + (Auto ? Lang.PS("自动") : Lang.PS("手动")) + "\r\n";
            infoStr += "[lgTable.Name]None|" + Lang.PS("进样序列") + "\r\n";
            // The header comes from the first row's Title. With an empty SeqList, only the Name
            // and End markers appear.
            for (int i = 0; i < SeqList.Count; i++)
            {
                if (i == 0)
                    infoStr += "[lgTable.Title]" + SeqList[i].Title + "\r\n";
                infoStr += "[lgTable.Row]" + SeqList[i] + "\r\n";
            }

            infoStr += "[lgTable.End]\r\n";
            return infoStr;
        }
        #endregion
    }
}
