/*
 * Plain record types for instrument qualification data: file identity details (name, path,
 * version, size, modification time and an MD5 string), a per-control content snapshot, and
 * install, repair, verification and performance records. None of them has behaviour. Each has a
 * parameterless constructor and settable properties, so it is filled by assigning properties one
 * at a time.
 */
using System;

namespace SzIDataService.Data {
    /// <summary>
    /// IQ数据
    /// </summary>
    public class IQData {

        public IQData() {

        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// MD5
        /// </summary>
        public string MD5 { get; set; }

    }

    /// <summary>
    /// GLP控件数据
    /// </summary>
    public class GLPCtrlData {
        public GLPCtrlData() { }

        /// <summary>
        /// The install, repair and performance records carry the same CtrlId property as this
        /// snapshot.
        /// </summary>
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    /// <summary>
    /// 安装确认记录
    /// </summary>
    public class GLPInstallData {
        public GLPInstallData() { }

        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Oper { get; set; }
    }

    /// <summary>
    /// 报修记录
    /// </summary>
    public class GLPMaintainData {
        public GLPMaintainData() { }

        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Reason { get; set; }
        public string Result { get; set; }
        public string Oper { get; set; }
    }

    /// <summary>
    /// 验证记录
    /// </summary>
    public class GLPVerifyData {
        /// <summary>
        /// Unlike the other records here, a verification record has no Id or CtrlId. It carries
        /// NextTime alongside Time.
        /// </summary>
        public GLPVerifyData() { }

        public DateTime Time { get; set; }
        public string Company { get; set; }
        public string Content { get; set; }
        public string Result { get; set; }
        public DateTime NextTime { get; set; }
    }

    /// <summary>
    /// 性能确认记录
    /// </summary>
    public class GLPPerformData {
        public GLPPerformData() { }

        /// <summary>
        /// Has exactly the same properties as GLPMaintainData, so code that fills one can fill the
        /// other using the same property names.
        /// </summary>
        public string Id { get; set; }
        public DateTime Time { get; set; }
        public string CtrlId { get; set; }
        public string Content { get; set; }
        public string Reason { get; set; }
        public string Result { get; set; }
        public string Oper { get; set; }
    }

}
