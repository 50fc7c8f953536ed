namespace SzCtrlQ2000.Data
{
    /// <summary>
    /// Rack module station coordinates in motor pulses, one X and one Y per station, paired by
    /// name.
    /// </summary>
    public class PTreatParamRackData : PTreatParamData
    {
        /// <summary>
        /// 采集瓶х位置 单位脉冲
        /// </summary>
        public int CollectPosX { get; set; }
        /// <summary>
        /// 冲洗瓶х位置 单位脉冲
        /// </summary>
        public int WashPosX { get; set; }
        /// <summary>
        /// 废水粇х位置 单位脉冲
        /// </summary>
        public int WastePosX { get; set; }
        /// <summary>
        /// 移位槽х位置 单位脉冲
        /// </summary>
        public int DirectOutPosX { get; set; }
        /// <summary>
        /// 回收瓶х位置 单位脉冲
        /// </summary>
        public int RecImPosX { get; set; }
        /// <summary>
        /// 冲洗废液槽х位置 单位脉冲
        /// </summary>
        public int WasteToWashPosX { get; set; }
        /// <summary>
        /// 采集瓶Ц位置 单位脉冲
        /// </summary>
        public int CollectPosY { get; set; }
        /// <summary>
        /// 冲洗瓶Ц位置 单位脉冲
        /// </summary>
        public int WashPosY { get; set; }
        /// <summary>
        /// 废水粇Ц位置 单位脉冲
        /// </summary>
        public int WastePosY { get; set; }
        /// <summary>
        /// 移位槽Ц位置 单位脉冲
        /// </summary>
        public int DirectOutPosY { get; set; }
        /// <summary>
        /// 回收瓶Ц位置 单位脉冲
        /// </summary>
        public int RecImPosY { get; set; }
        /// <summary>
        /// 冲洗废液槽Ц位置 单位脉冲
        /// </summary>
        public int WasteToWashPosY { get; set; }
    }
}
