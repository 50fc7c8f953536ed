/*
 * Holds the settings for one fraction-collection step. Mode picks time, volume or condition, and
 * the numbers that mode uses sit beside thresholds, slope, overpeak, full-collect and channel.
 * Default resets every field, and ToString builds a summary of the chosen mode only.
 */
using System;

namespace SzCtrlP3000.Data
{
    public class FCollectSeqParam
    {
        public FCollectSeqParam()
        {
        }
        /// <summary>
        /// 模式 0 时间, 1 体积, 2 条件
        /// </summary>
        public int Mode { get; set; }
        public float TimeMin { get; set; }
        public float Volume { get; set; }
        /// <summary>
        /// 条件 0 开启或关闭 1 陡度
        /// </summary>
        public int Condition { get; set; }
        public float StartThreshold { get; set; }
        public float EndThreshold { get; set; }
        public float Slope { get; set; }
        public float OverPeak { get; set; }
        public bool IsOverPeak { get; set; }
        public bool IsFullCollect { get; set; }
        /// <summary>
        /// 通道
        /// </summary>
        public string Channel { get; set; }
        /// <summary>
        /// Sets Mode 0 with a 5 min interval, presets volume, both thresholds and slope to 10, and
        /// turns overpeak and full collect off with no channel.
        /// </summary>
        public void Default()
        {
            Mode = 0;
            TimeMin = 5f;
            Volume = 10;
            Condition = 0;
            StartThreshold = 10f;
            EndThreshold = 10f;
            Slope = 10;
            OverPeak = 0;
            IsOverPeak = false;
            IsFullCollect = false;
            Channel = null;
        }
        /// <summary>
        /// Only the current Mode's fields appear, and any Mode other than 0, 1 or 2 returns an
        /// empty string. Each label goes through SzUtil.Lang.PS before its value is appended.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            if(Mode == 0)
                str = SzUtil.Lang.PS("时间间隔") + ":" + TimeMin + " min";
            else if (Mode == 1)
                str = SzUtil.Lang.PS("体积") + ":" + Volume +" mL";
            else if (Mode == 2)
            {
                // With thresholds 10 and 10 and Condition 0, this gives the two labels with
                // {10}{10}, then the full-collect and channel parts, with no slope.
                str += SzUtil.Lang.PS("开始阈值") + "{" + StartThreshold + "}";
                str += SzUtil.Lang.PS("结束阈值") + "{" + EndThreshold + "}";
                if (Condition == 1)
                    str += SzUtil.Lang.PS("斜率") + ":{" + Slope + "}";
                str += SzUtil.Lang.PS("全收集") + "{" + (IsFullCollect ? "ON" : "OFF") + "}";
                // A null or empty Channel shows the fixed fallback text in place of a name.
                str += SzUtil.Lang.PS("通道") + "{" + (Channel != null && !Channel.Equals("") ? Channel : "无") + "}";
            }
            return str;
        }
    }
}
