/*
 * Two plain holders for decoded sampler replies: SmplStatusBean for a Q2 status reply and
 * SmplParamBean for Q3 parameters. SmplParamBean also carries the settings that SmplSet sends.
 * Both are filled through their constructors and printed by ToString for log lines.
 */
namespace SzCtrlALS10.Data
{
    /// <summary>
    /// 进样器返回的当前状态信息
    /// </summary>
    public class SmplStatusBean
    {
        /// <summary>
        /// RemainIntervalTime is in minutes (the tenths from the wire divided by 10).
        /// </summary>
        public SmplStatusBean(Protocol_ALS10.SmplStatus status, int sampleNum, int injNum, float remainIntervalTime)
        {
            Status = status;
            SampleNum = sampleNum;
            InjNum = injNum;
            RemainIntervalTime = remainIntervalTime;
        }
        /// <summary>
        /// Already mapped from the wire code to the enum by the parser.
        /// </summary>
        public Protocol_ALS10.SmplStatus Status { get; set; }
        public int SampleNum { get; set; }
        public int InjNum { get; set; }
        /// <summary>
        /// Example: a wire value of 125 arrives here as 12.5.
        /// </summary>
        public float RemainIntervalTime { get; set; }

        public override string ToString() {
            return "状态:" + Status + " 进样瓶号:" + SampleNum + " 进样次数:" + InjNum + " 剩余时间:" + RemainIntervalTime;
        }
    }

    /// <summary>
    /// 进样器返回的参数设置信息
    /// </summary>
    public class SmplParamBean
    {
        /// <summary>
        /// Interval is in minutes; SmplSet sends it times 10.
        /// </summary>
        public SmplParamBean(int washCycle, int injVolume, float interval, int injCount)
        {
            WashCycle = washCycle;
            InjVolume = injVolume;
            Interval = interval;
            InjCount = injCount;
        }
        public int WashCycle { get; set; }
        /// <summary>
        /// Whole microlitres, padded to three digits when sent; Info shows it with "ul".
        /// </summary>
        public int InjVolume { get; set; }
        public float Interval { get; set; }
        /// <summary>
        /// SmplSet accepts only 1-9 here, as it does for WashCycle.
        /// </summary>
        public int InjCount { get; set; }

        public override string ToString() {
            return "清洗次数:" + WashCycle + " 进样体积:" + InjVolume + " 分析时间:" + Interval + " 进样次数:" + InjCount;
        }
    }
}
