using System;

namespace SzIDataService.Data
{
    /// <summary>
    /// 版本升级信息data
    /// </summary>
    public class VersionUpdateData
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        ///  年月日#时分
        /// </summary>
        public string VersionNo { get; set; } 
        /// <summary>
        /// 升级信息
        /// </summary>
        public string UpdateInfo { get; set; }
        /// <summary>
        /// 详细升级信息
        /// </summary>
        public string UpdateInfo1 { get; set; }
    }
}
