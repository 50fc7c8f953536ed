/*
 * Column data block that wraps one ColumnData. It fills that object on Default or copies it from
 * the object the control service builds out of a DataSet. It renders the column under a bracketed
 * title for the info string that BaseUCData exposes.
 */
using SzIDataService.Service;
using SzIDataService.Data.CtrlDatas;
using SzUtil;


namespace SzIDataService.Data
{
    /// <summary>
    /// 色谱柱Data
    /// </summary>
    public class ColumnUCData : BaseUCData
    {

        #region 属性
        /// <summary>
        /// 色谱柱基本信息
        /// </summary>
        public ColumnData Column { get; set; }
        #endregion
        #region 构造函数

        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public ColumnUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // The title is fixed here and read by every UpdateInfoStr call.
            infoTitle = Lang.PS("色谱柱");

        }
        #endregion
        #region 重载方法
        /// <summary>
        /// 设置方法默认值
        /// </summary>
        public override void Default()
        {
            base.Default();
            // Column stays null until Default or Load runs. In that state UpdateInfoStr appends an
            // empty string for it.
            Column = new ColumnData();
            Column.Default();
        }
        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // The service builds a fresh object from the DataSet tables selected by name. Its
            // Column is adopted, and then infoStr is rebuilt from it.
            ColumnUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ColumnUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ucData">BaseUCData</param>
        public override void Load(BaseUCData ucData)
        {
            ColumnUCData data = ucData as ColumnUCData;
            // The ColumnData reference is shared, not copied, so later edits through either object
            // affect both. The argument is expected to be a ColumnUCData.
            this.Column = data.Column;
        }
        /// <summary>
        /// 信息字符串UpdateInfoStr
        /// </summary>
        /// <returns>信息字符串</returns>
        public override string UpdateInfoStr()
        {
            // The local shadows the infoStr field. Callers store the result themselves.
            string infoStr = "【" + infoTitle + "】\r\n";
            infoStr += this.Column;
            return infoStr;
        }
        #endregion
    }
}
