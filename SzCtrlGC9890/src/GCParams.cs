using System.Collections.Generic;
using SzCtrlGC9890.Data;

namespace SzCtrlGC9890
{
    /// <summary>
    /// Holds the chromatograph's oven, injector, detector and flow settings for channels A and B.
    /// </summary>
    public class GCParams
    {
        public GCParams()
        {
            // Every heater and wash switch starts off. Nullable readings stay null until they are
            // set.
            IsInjWashOpenA = IsInjWashOpenB = IsInjTempOpenB = IsInjTempOpenA = IsDtcrTempOpenB = IsDtcrTempOpenA = false; ;
            ProgTemps = new List<ColumnProgTemp>();
            // Three ramp steps always exist, all zero, so code that reads the gradient by index
            // finds entries even when nothing has been configured.
            ProgTemps.Add(new ColumnProgTemp(0,0,0));
            ProgTemps.Add(new ColumnProgTemp(0, 0, 0));
            ProgTemps.Add(new ColumnProgTemp(0, 0, 0));
        }

        #region 色谱
        /// <summary>
        /// 柱箱温度
        /// </summary>
        public float OvenTemp { get; set; }
        /// <summary>
        /// 检测器A温度
        /// </summary>
        public float? DtcrTempA { get; set; }
        /// <summary>
        /// 检测器B温度
        /// </summary>
        public float? DtcrTempB { get; set; }
        /// <summary>
        /// 进样口A温度
        /// </summary>
        public float? InjTempA { get; set; }
        /// <summary>
        /// 进样口B温度
        /// </summary>
        public float? InjTempB { get; set; }
        /// <summary>
        /// 载气A流量
        /// </summary>
        public float? FlowA { get; set; }
        /// <summary>
        /// 载气B流量
        /// </summary>
        public float? FlowB { get; set; }
        /// <summary>
        /// 柱箱程序升温是否开启
        /// </summary>
        public bool IsColumnTempOpen { get; set; }
        /// <summary>
        /// 柱箱起始温度
        /// </summary>
        public float ProgTempInitTemp {get;set;}
        /// <summary>
        /// 柱箱保持时间
        /// </summary>
        public float ProgTempInitTime { get; set; }
        /// <summary>
        /// 柱箱升温梯度
        /// </summary>
        public List<ColumnProgTemp> ProgTemps { get; set; }
        /// <summary>
        /// 最大温度
        /// </summary>
        public float OvenMaxTemp { get; set; }
        /// <summary>
        /// 平衡时间
        /// </summary>
        public float OvenEquibTime { get; set; }
        #endregion

        #region 组件温度
        /// <summary>
        /// 进样口A设定温度
        /// </summary>
        public float InjSetTempA { get; set; }
        /// <summary>
        /// 进样口B设定温度
        /// </summary>
        public float InjSetTempB { get; set; }

        /// <summary>
        /// 进样口A反吹开启保持时间
        /// </summary>
        public float InjWashOnTimeA { get; set; }
        /// <summary>
        /// 进样口A反吹关闭保持时间
        /// </summary>
        public float InjWashOffTimeA { get; set; }

        /// <summary>
        /// 进样口B反吹开启保持时间
        /// </summary>
        public float InjWashOnTimeB { get; set; }
        /// <summary>
        /// 进样口B反吹关闭保持时间
        /// </summary>
        public float InjWashOffTimeB { get; set; }

        /// <summary>
        /// 进样口A温度是否开启
        /// </summary>
        public bool IsInjTempOpenA { get; set; }
        /// <summary>
        /// 进样口B温度是否开启
        /// </summary>
        public bool IsInjTempOpenB { get; set; }

        /// <summary>
        /// 检测器A设定温度
        /// </summary>
        public float DtcrSetTempA { get; set; }
        /// <summary>
        /// 检测器B设定温度
        /// </summary>
        public float DtcrSetTempB { get; set; }

        /// <summary>
        /// 检测器A温度是否开启
        /// </summary>
        public bool IsDtcrTempOpenA { get; set; }
        /// <summary>
        /// 检测器B温度是否开启
        /// </summary>
        public bool IsDtcrTempOpenB { get; set; }
        /// <summary>
        /// 进样口A反吹开启
        /// </summary>
        public bool IsInjWashOpenA { get; set; }
        /// <summary>
        /// 进样口B反吹开启
        /// </summary>
        public bool IsInjWashOpenB { get; set; }
        #endregion
    }
}
