using System.Collections.Generic;
using System.Data;

namespace SzIDataService.Data
{
    /// <summary>
    /// 方法数据Data
    /// </summary>
    public class MethodData
    {
        /// <summary>
        /// DataSet数据
        /// </summary>
        public DataSet DsData { get; set; }
        /// <summary>
        /// 控制器Ids
        /// </summary>
        public List<string> CtrlIds { get; set; }
        /// <summary>
        /// 控制器对应UData的Ids
        /// </summary>
        public List<string> CtrlUcIds { get; set; }
    }
}
