/*
 * Holds an ordered list of SeqData rows plus an integer Mode. Default seeds one default row, and
 * Load copies both from the object the control service builds out of a DataSet. UpdateInfoStr
 * renders the list as an lgTable. Default creates its row through the virtual NewSeqData, so an
 * override can return a SeqData subclass.
 */
using System.Collections.Generic;
using SzIDataService.Service;
using SzUtil;

namespace SzIDataService.Data
{
    /// <summary>
    /// 进样序列用户控制Data
    /// </summary>
    public class SeqUCData : BaseUCData
    {
        #region 属性
        /// <summary>
        /// 进样序列
        /// </summary>
        public List<SeqData> SeqList { get; set; }
        /// <summary>
        /// 进样方式
        /// </summary>
        public int Mode { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public SeqUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // The list starts empty rather than null, so UpdateInfoStr works even before Default
            // or Load.
            Mode = 0;
            SeqList = new List<SeqData>();
            infoTitle = Lang.PS("序列");
        }
        #endregion

        #region 重载方法
        /// <summary>
        /// 设置方法默认值
        /// </summary>
        public override void Default()
        {
            Mode = 0;
            SeqList = new List<SeqData>();
            // Builds a row through NewSeqData(null) and fills it with defaults, so the list ends
            // with exactly one row.
            SeqData seqData = NewSeqData(null);
            seqData.Default();
            SeqList.Add(seqData);
        }



        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // The service's object, built from the tables selected by name, supplies Mode and
            // SeqList before the text is rebuilt.
            SeqUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData;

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
            // The source must be a SeqUCData. SeqList is shared by reference, not copied.
            this.Mode = (ucData as SeqUCData).Mode;
            this.SeqList = (ucData as SeqUCData).SeqList;
        }
        /// <summary>
        /// seq data 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual SeqData NewSeqData(SeqData data)
        {
            // The argument is passed straight to the SeqData constructor, which decides what null
            // means.
            return new SeqData(data);
        }

        /// <summary>
        /// 信息字符串UpdateInfoStr
        /// </summary>
        /// <returns>信息字符串</returns>
        public override string UpdateInfoStr()
        {
            string infoStr = "【" + infoTitle + "】\r\n";
            infoStr += "[lgTable.Name]None|" + Lang.PS("进样序列") + "\r\n";
            for (int i = 0; i < SeqList.Count; i++)
            {
                // The header is taken only from the first row, and each row's ToString supplies
                // its cells. Three rows give Name, Title, three Row lines and End.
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
