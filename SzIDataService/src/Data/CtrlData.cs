namespace SzIDataService.Data
{
    /// <summary>
    /// 控制器Data
    /// </summary>
    public class CtrlData
    {
        /// <summary>
        /// 控制器Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 连接类型
        /// </summary>
        public int ComType { get; set; }
        /// <summary>
        /// 是否已经连接成功
        /// </summary>
        public bool IsComOpen { get; set; }
        /// <summary>
        /// 通讯端口
        /// </summary>
        public string Com { get; set; }

        /// <summary>
        /// 仪器Id
        /// </summary>
        public string InstruId { get; set; }
        /// <summary>
        /// 是否有Channels
        /// </summary>
        public bool HasChannels { get; set; }
        /// <summary>
        /// Channels Ids
        /// </summary>
        public string[] ChannelIds { get; set; }
        /// <summary>
        /// Channels 对应仪器Ids
        /// </summary>
        public string[] ChannelInstruIds { get; set; }
    }
}
