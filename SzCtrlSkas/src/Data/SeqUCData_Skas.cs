/*
 * Holds the Skas sampler's sequence list. LoadUCData rebuilds the list from a DataSet through the
 * ctrl service, and NewSeqData creates SeqData_Skas copies so that every new item carries WashNum.
 */
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;
using System.Data;
using SzDataService.Util;

namespace SzCtrlSkas.Data
{
    public class SeqUCData_Skas : SeqUCData
    {
        public SeqUCData_Skas(ICtrlService ctrlService, string name) : base(ctrlService, name) {
        }

        /// <summary>
        /// 从数据库任务表中读取数据(比如读取某一个任务),进行转换数据显示在界面上
        /// </summary>
        /// <param name="ds"></param>
        public override void LoadUCData(System.Data.DataSet ds) {
            //先将子类数据转换成子类要显示在界面的数据
            SeqUCData_Skas uc = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SeqUCData_Skas;
            //从其中得到要显示在界面的数据
            SeqList = uc.SeqList;
            // The info string is recomputed only after SeqList is replaced, so it reflects the
            // loaded list.
            infoStr = UpdateInfoStr();

        }

        public override SeqData NewSeqData(SeqData data) {
            // The copy constructor expects data to be a SeqData_Skas.
            return new SeqData_Skas(data);
        }

    
    }
}
