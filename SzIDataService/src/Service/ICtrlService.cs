/*
 * Converts BaseUCData to DataTables and back; every LoadUCData above rebuilds its data through
 * ConvertDataTableToUCData.
 */
using System.Data;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface ICtrlService {
        DataTable[] ConvertUCDataToDataTable(BaseUCData data);
        BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name);
    }
}
