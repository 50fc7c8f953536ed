/*
 * Holds the manual injector's loop volume, with a default of 20, and renders it as a one-line
 * report section. LoadUCData converts the DataSet tables into another instance, copies its value
 * across and rebuilds infoStr.
 */
using SzIDataService.Service;

using SzUtil;

namespace SzIDataService.Data {
    #region HSmplUCData

    public class HSmplUCData : BaseUCData {
        public HSmplUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name) {
            infoTitle = Lang.PS("手动进样器");
        }

        /// <summary>
        /// 定量环体积
        /// </summary>
        public int LoopVolume { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default() {
            base.Default();
            LoopVolume = 20;
        }

        public override void LoadUCData(System.Data.DataSet ds) {
            HSmplUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as HSmplUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        #region All At

        /// <summary>
        /// Copies only LoopVolume and does not call the base Load. ucData must be an HSmplUCData,
        /// because any other value, null included, makes the property read throw.
        /// </summary>
        public override void Load(BaseUCData ucData) {
            HSmplUCData hSmplUCData = ucData as HSmplUCData;
            LoopVolume = hSmplUCData.LoopVolume;
        }

        /// <summary>
        /// The text starts with this module's own heading, and no inherited text is prepended,
        /// unlike the GC and workstation classes.
        /// </summary>
        public override string UpdateInfoStr() {
            string ret = "【" + infoTitle + "】\r\n";
            ret += Lang.PS("定量环体积") + "|" + LoopVolume + " ul\r\n";
            return ret;
        }
        #endregion
    }
    #endregion

}
