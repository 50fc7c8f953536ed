using SzIDataService.Data;
using SzIDataService.Service;

using SzUtil;


namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 检测器程序数据 - P3000
    /// </summary>
    public class Dtcr4ProgData_P3000 : DtcrProgData
    {
        /// <summary>
        /// 检测器程序数据 - P3000
        /// </summary>
        public Dtcr4ProgData_P3000()
            : base()
        {
        }

        /// <summary>
        /// 检测器程序数据 - P3000
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="wave">波长</param>
        /// <param name="wave1">波长2</param>
        /// <param name="wave2">波长3</param>
        /// <param name="wave3">波长4</param>
        public Dtcr4ProgData_P3000(float time, float wave, float wave1, float wave2, float wave3)
        {
            this.Time = time;
            this.Wave = wave;
            this.Wave1 = wave1;
            this.Wave2 = wave2;
            this.Wave3 = wave3;
        }
        /// <summary>
        /// 波长2
        /// </summary>
        public float Wave1 { get; set; }

        /// <summary>
        /// 波长3
        /// </summary>
        public float Wave2 { get; set; }

        /// <summary>
        /// 波长4
        /// </summary>
        public float Wave3 { get; set; }

        /// <summary>
        /// Every wavelength defaults to 254 nm at time 0.
        /// </summary>
        public override void Default()
        {
            this.Time = 0.0f;
            this.Wave = 254.0f;
            this.Wave1 = 254.0f;
            this.Wave2 = 254.0f;
            this.Wave3 = 254.0f;
        }
    }
}
