using System.Data;
using SzIDataService.Data;
using SzIDataService.Data.CtrlDatas;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 收集器Xml: the base collector has no settings, so there are no tables; the instrument
    /// services add their own
    /// </summary>
    public class CollectXmlService : ICtrlService
    {
        #region ICtrlService 成员

        public virtual DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            return new DataTable[0];
        }

        public virtual BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            CollectUCData data = new CollectUCData(this, name);
            data.Default();
            return data;
        }

        #endregion
    }
}
