using SzIDataService.Data;
using SzIDataService.Service;


namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 工艺泵数据 - P3000
    /// </summary>
    public class PumpUCData_P3000 : PumpUCData
    {
        /// <summary>
        /// 工艺泵数据 - P3000
        /// </summary>
        /// <param name="ctrlService">控件集合服务</param>
        /// <param name="name">名称</param>
        public PumpUCData_P3000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default()
        {
            base.Default();

            // Only the GPEnd default differs from the base pump; every other default is inherited.
            this.GPEnd = 2;
        }
    }
}
