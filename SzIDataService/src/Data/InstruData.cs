namespace SzIDataService.Data
{
    /// <summary>
    /// 仪器信息Data
    /// </summary>
    public class InstruData
    {
        /// <summary>
        /// 仪器Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 仪器名称
        /// </summary>
        public string Name { get; set; }  
        /// <summary>
        /// 仪器样式
        /// </summary>
        public int Style { get; set; }      
        /// <summary>
        /// 仪器图片
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// 仪器Ss文件
        /// </summary>
        public string SsFile { get; set; }
    }
}
