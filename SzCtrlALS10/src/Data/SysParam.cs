using System;
using System.ComponentModel;

namespace SzCtrlALS10.Data
{
    /// <summary>
    /// 系统设置
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))] //有中文属性自定义序列化类型
    public class SysParam
    {
        /// <summary>
        /// All speeds start at 0; ASmplUCData_ALS10.Default is what sets them to 50/150/800.
        /// </summary>
        public SysParam()
        {
        }

        /// <summary>
        /// 启动速度
        /// </summary>
        [Category("系统设置")]
        [NotifyParentProperty(true)]
        [DescriptionAttribute("启动速度||")] //说明语言、显示语言、校验模式（中文代码在有注释时必须加注释）
        public int SpeedStart { get; set; }

        /// <summary>
        /// 维持速度
        /// </summary>
        [Category("系统设置")]
        [NotifyParentProperty(true)]
        [DescriptionAttribute("维持速度||")] //说明语言、显示语言、校验模式（中文代码在有注释时必须加注释）
        public int SpeedKeep { get; set; }

        /// <summary>
        /// 停止速度
        /// </summary>
        [Category("系统设置")]
        [NotifyParentProperty(true)]
        [DescriptionAttribute("停止速度||")] //说明语言、显示语言、校验模式（中文代码在有注释时必须加注释）
        public int SpeedStop { get; set; }


    }
}
