using SzIDataService.Data;
using SzIDataService.Service;

using SzUtil;


namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 检测器程序数据 - P3000
    /// </summary>
    public class DtcrProgData_P3000 : DtcrProgData
    {
        /// <summary>
        /// 检测器程序数据 - P3000
        /// </summary>
        public DtcrProgData_P3000()
            : base()
        {
        }

        /// <summary>
        /// 检测器程序数据 - P3000
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="wave">波长</param>
        /// <param name="wave1">波长2</param>
        public DtcrProgData_P3000(float time, float wave, float wave1)
        {
            this.Time = time;
            this.Wave = wave;
            this.Wave1 = wave1;
        }
        /// <summary>
        /// 波长2
        /// </summary>
        public float Wave1 { get; set; }

        /// <summary>
        /// Every wavelength defaults to 254 nm at time 0.
        /// </summary>
        public override void Default()
        {
            this.Time = 0.0f;
            this.Wave = 254.0f;
            this.Wave1 = 254.0f;
        }
    }
}
