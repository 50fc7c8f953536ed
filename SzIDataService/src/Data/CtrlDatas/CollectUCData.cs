/*
 * Holds data for a control that has no settings of its own: LoadUCData rebuilds it through the
 * control service and the inherited Load, and its info text holds only the title heading.
 */
using System.Data;

using SzUtil;
using SzIDataService.Service;
using SzIDataService.Data;

namespace SzIDataService.Data.CtrlDatas {
    public class CollectUCData : BaseUCData {
        public CollectUCData(ICtrlService ctrlService, string name) : base(ctrlService, name) {
            infoTitle = Lang.PS("收集器");
        }

        public override void Default() {}

        public override void LoadUCData(DataSet ds) {
            CollectUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as CollectUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr() {
            string info = "【" + infoTitle + "】\r\n";

            return info;
        }
    }
}
