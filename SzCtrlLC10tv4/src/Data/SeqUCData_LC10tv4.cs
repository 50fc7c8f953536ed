/*
 * Holds the list of sequence entries for this controller and loads it from a DataSet through its
 * control service.
 */
using System.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzCtrlLC10tv4.Data
{
    /// <summary>
    /// 流路数据类
    /// </summary>
    public class SeqUCData_LC10tv4 : SeqUCData
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ctrlService">控件服务</param>
        /// <param name="name">控件名称</param>
        public SeqUCData_LC10tv4(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        /// <summary>
        /// 载入数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public override void LoadUCData(DataSet ds)
        {
            // The list object built by the service is taken over directly rather than copied item
            // by item.
            var data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_LC10tv4;
            SeqList = data.SeqList;
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 用给定对象初始化
        /// </summary>
        public override SeqData NewSeqData(SeqData data)
        {
            // Returning the extended type means a copied entry keeps its flush and cleaning
            // fields.
            return new SeqData_LC10tv4(data);
        }
    }
}
