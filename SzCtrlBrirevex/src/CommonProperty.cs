/*
 * Plain holders for values parsed from, or sent to, the sampler and the pump. Protocol_Brirevex
 * builds SmplStatusBean, SmplParamBean, PumpStatusBean and PumpParamBean from reply fields that
 * are already scaled from tenths, and hands them to its resolve delegates. SmplParamBean is also
 * the input that SmplSet checks and encodes. Each ToString renders the fields as labeled text.
 */
namespace SzCtrlBrirevex
{
    #region 进样器

    /// <summary>
    /// 进样器返回的当前状态信息
    /// </summary>
    public class SmplStatusBean
    {
        public SmplStatusBean(Protocol_Brirevex.SmplStatus status, int sampleNum, int injNum, float remainIntervalTime)
        {
            Status = status;
            SampleNum = sampleNum;
            InjNum = injNum;
            RemainIntervalTime = remainIntervalTime;
        }
        public Protocol_Brirevex.SmplStatus Status { get; set; }
        public int SampleNum { get; set; }
        public int InjNum { get; set; }
        /// <summary>
        /// Already decoded from tenths by SmplCurrentStatus, e.g. wire field "125" becomes 12.5.
        /// </summary>
        public float RemainIntervalTime { get; set; }

        public override string ToString() {
            return "状态:"+Status+" 进样瓶号:"+SampleNum+" 进样次数:"+InjNum+" 剩余时间:"+RemainIntervalTime;
        }
    }

    /// <summary>
    /// 进样器返回的参数设置信息
    /// </summary>
    public class SmplParamBean
    {
        public SmplParamBean() { }

        public SmplParamBean(int washCycle, int injVolume, float interval, int injCount)
        {
            WashCycle = washCycle;
            InjVolume = injVolume;
            Interval = interval;
            InjCount = injCount;
        }
        /// <summary>
        /// SmplSet rejects values outside 1–9, and the same range applies to InjCount.
        /// </summary>
        public int WashCycle { get; set; }
        public int InjVolume { get; set; }
        /// <summary>
        /// Decoded from tenths. SmplSet multiplies it by 10 and zero-pads it to three digits, so
        /// 1.5 is sent as "015".
        /// </summary>
        public float Interval { get; set; }
        public int InjCount { get; set; }

        public override string ToString() {
            return "清洗次数:"+WashCycle + " 进样体积:"+InjVolume+" 分析时间:"+Interval+" 进样次数:"+InjCount;
        }


    }


    #endregion

    #region 泵



    /// <summary>
    /// 泵返回的当前状态信息
    /// </summary>
    public class PumpStatusBean
    {
        public PumpStatusBean() { }
        public PumpStatusBean(Protocol_Brirevex.PumpStatus status, int flow, int press)
        {
            Status = status;
            Flow = flow;
            Press = press;
        }
        public Protocol_Brirevex.PumpStatus Status { get; set; }
        public int Flow { get; set; }
        public float Press { get; set; }

        public override string ToString() {
            return "状态:" + Status + " 流速:" + Flow + " ul/min 压力:" + Press + " Mpa";
        }
    }

    /// <summary>
    /// 泵返回的参数设置信息
    /// </summary>
    public class PumpParamBean
    {
        public PumpParamBean() { }

        /// <summary>
        /// The int limits are stored in float properties. PumpSetValueReturn instead uses the empty
        /// constructor and fills in decoded tenths, e.g. "150" becomes 15.
        /// </summary>
        public PumpParamBean(bool pulseReductModeOn, int flow, int maxPressLimit, int minPressLimit)
        {
            PulseReductModeOn = pulseReductModeOn;
            Flow = flow;
            MaxPressLimit = maxPressLimit;
            MinPressLimit = minPressLimit;
        }
        /// <summary>
        /// True when the pump reports mode "2", the same code PumpPulseReductionModeSet sends to
        /// turn the mode on.
        /// </summary>
        public bool PulseReductModeOn { get; set; }
        public int Flow { get; set; }
        public float MaxPressLimit { get; set; }
        public float MinPressLimit { get; set; }

        public override string ToString() {
            return "降低脉冲模式:"+PulseReductModeOn.ToString()+" 流量[ul/min]:"+Flow+" 最小压力[Mpa]:"+MinPressLimit+" 最大压力[Mpa]:"+MaxPressLimit;
        }
    }

    #endregion
}
