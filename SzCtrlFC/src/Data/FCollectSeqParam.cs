/*
 * Carries the settings of one collection step and renders them as text whose content depends on
 * Mode: 0 shows the collect time, 1 the volume, and 2 the start and end thresholds with an
 * optional slope and the channel. Labels come from SzUtil.Lang.PS. Any other Mode value gives an
 * empty string.
 */
namespace SzCtrlFC.Data
{
    /// <summary>
    /// 馏分收集器序列参数
    /// </summary>
    public class FCollectSeqParam
    {
        /// <summary>
        /// 模式
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public float TimeMin { get; set; }

        /// <summary>
        /// 体积
        /// </summary>
        public float Volume { get; set; }
        
        /// <summary>
        /// 条件（1为斜率）
        /// </summary>
        public int Condition { get; set; }
        
        /// <summary>
        /// 开始阈值
        /// </summary>
        public float StartThreshold { get; set; }

        /// <summary>
        /// 结束阈值
        /// </summary>
        public float EndThreshold { get; set; }

        /// <summary>
        /// 斜率
        /// </summary>
        public float Slope { get; set; }

        /// <summary>
        /// 通道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 设置默认参数
        /// </summary>
        public void Default()
        {
            this.Mode = 0;
            this.TimeMin = 1f;
            this.Volume = 10f;
            this.Condition = 0;
            this.StartThreshold = 10f;
            this.EndThreshold = 10f;
            this.Slope = 10f;
            // Channel starts null, which ToString prints as 无.
            this.Channel = null;
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var str = "";

            // Example: Mode 0 with TimeMin 1 gives the label, a colon and "1 min"; Mode 1 with
            // Volume 10 ends in "10 mL".
            if (this.Mode == 0)
            {
                str = SzUtil.Lang.PS("收集时间") + ":" + this.TimeMin + " min";
            }
            else if (this.Mode == 1)
            {
                str = SzUtil.Lang.PS("体积") + ":" + this.Volume + " mL";
            }
            else if (this.Mode == 2)
            {
                str += SzUtil.Lang.PS("开始阈值") + "{" + this.StartThreshold + "}";
                str += SzUtil.Lang.PS("结束阈值") + "{" + this.EndThreshold + "}";
                // Slope is shown only when Condition is 1. With any other Condition it is kept but
                // left out of the text.
                if (this.Condition == 1)
                {
                    str += SzUtil.Lang.PS("斜率") + ":{" + this.Slope + "}";
                }
                // A null Channel and an empty Channel both print as 无.
                str += SzUtil.Lang.PS("通道") + "{" + ((this.Channel != null && !this.Channel.Equals(string.Empty)) ? this.Channel : "无") + "}";
            }
            return str;
        }
    }
}
