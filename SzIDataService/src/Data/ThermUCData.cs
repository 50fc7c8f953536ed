/*
 * Holds the column oven temperature, with a default of 20, and renders it as a one-line report
 * section after LoadUCData copies it from a converted instance.
 */
using SzIDataService.Service;

namespace SzIDataService.Data {
    #region ThermUCData

    public class ThermUCData : BaseUCData {
        public ThermUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name) {
            infoTitle = SzUtil.Lang.PS("柱温箱");
        }

        /// <summary>
        /// 温度
        /// </summary>
        public float Temp { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default() {
            // Sets only Temp; the inherited Default is not called.
            Temp = 20;
        }

        public override void LoadUCData(System.Data.DataSet ds) {
            ThermUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ThermUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        #region All At

        /// <summary>
        /// ucData must be a ThermUCData. Any other type, or null, leaves the cast null, and the
        /// Temp read throws.
        /// </summary>
        public override void Load(BaseUCData ucData) {
            ThermUCData thermUCData = ucData as ThermUCData;
            Temp = thermUCData.Temp;
        }

        public override string UpdateInfoStr() {
            string ret = "【" + infoTitle + "】\r\n";
            ret += SzUtil.Lang.PS("温度") + "|" + Temp + " ℃\r\n";
            return ret;
        }
        #endregion
    }
    #endregion

}
