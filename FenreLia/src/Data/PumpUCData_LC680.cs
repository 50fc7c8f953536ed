/*
 * Pump settings model that adds a leak-sensor switch and a flow compensation value to PumpUCData
 * and keeps both in step with the base class's default, load and info-text steps.
 */
using SzIDataService.Data;
using SzIDataService.Service;

namespace FenreLia.Data
{
    /// <summary>
    /// 调泵
    /// </summary>
    public class PumpUCData_LC680 : PumpUCData
    {
        /// <summary>
        /// 构造
        /// </summary>
        public PumpUCData_LC680(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        /// <summary>
        /// 调泵参数
        /// </summary>	
        #region "调泵参数"

        /// <summary>
        /// 漏液传感器开关
        /// </summary>
        public bool PumpLeakOn { get; set; }

        /// <summary>
        /// 流速补偿参数 
        /// </summary>
        public float PumpFlowComp { get; set; }

        #endregion		

        /// <summary>
        /// 默认
        /// </summary>
        public override void Default()
        {
            // Base defaults are set first, and these two values are applied on top: leak sensor
            // on, compensation zero.
            base.Default();

            this.PumpLeakOn = true;
            this.PumpFlowComp = 0;
        }

        /// <summary>
        /// 加载相同类型的配置model
        /// </summary>
        /// <param name="ucData">配置数据model</param>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);

            // Loading from a plain PumpUCData copies only the base fields and leaves these two
            // values unchanged.
            if (ucData is PumpUCData_LC680)
            {
                PumpUCData_LC680 data = ucData as PumpUCData_LC680;

                this.PumpLeakOn = data.PumpLeakOn;
                this.PumpFlowComp = data.PumpFlowComp;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override string UpdateInfoStr()
        {
            string info = base.UpdateInfoStr();

            // Each line has the form label|value followed by CRLF; with PumpFlowComp set to 1.5,
            // the second line ends in "|1.5mL".
            info += SzUtil.Lang.PS("漏液传感器") + "|" + (this.PumpLeakOn ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关")) + "\r\n";
            info += SzUtil.Lang.PS("流量补偿") + "|" + this.PumpFlowComp + "mL\r\n";

            return info;
        }
    }
}
