using System;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 馏分收集器序列数据 - P3000
    /// </summary>
    public class FCollectSeqData
    {
        /// <summary>
        /// 馏分收集器序列数据 - P3000
        /// </summary>
        public FCollectSeqData()
        {

        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public float StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public float EndTime { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public FCollectSeqParam Param { get; set; }

        /// <summary>
        /// 是否已使用
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public void Default()
        {
            // A new entry spans 0–30 min and gets its own default parameters.
            this.StartTime = 0;
            this.EndTime = 30;

            this.Param = new FCollectSeqParam();
            this.Param.Default();

            this.Used = false;
        }

        /// <summary>
        /// 转字符串
        /// </summary>
        public override String ToString()
        {
            // For logging and debugging; it shows only the mode, not the other parameters.
            return "StartTime=" + StartTime + ", EndTime=" + EndTime + ", Mode=" + Param.Mode + ", Used=" + Used;
        }
    }
}
