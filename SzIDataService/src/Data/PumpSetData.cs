using SzUtil;


namespace SzIDataService.Data
{
    /// <summary>
    /// 泵控制块中数据
    /// </summary>
    public class PumpSetData
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PumpSetData()
        { 
        }
        /// <summary>
        /// As below, with EndStop false.
        /// </summary>
        public PumpSetData(bool check, float min, float max, float flow, PressUnit unit)
            : this(check, min, max, flow, unit, false)
        {
        }
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="check">是否使用</param>
        /// <param name="min">最小压力</param>
        /// <param name="max">最大压力</param>
        /// <param name="flow">流速</param>
        /// <param name="unit">压力单位</param>
        public PumpSetData(bool check, float min, float max, float flow, PressUnit unit,bool endStop)        
        {
            // The endStop argument sets EndStop, which marks whether this pump stops when a
            // gradient or time program ends.
            this.Check = check;
            this.MinPress = min;
            this.MaxPress = max;
            this.Flow = flow;
            this.Unit = unit;
            this.EndStop = endStop;
        }
        #endregion
        #region 属性
               
        /// <summary>
        /// 是否使用 
        /// </summary>
        public bool Check { get; set; }
        /// <summary>
        /// 流速      
        /// </summary>
        public float Flow { get; set; } 
        /// <summary>
        /// 最小压力     
        /// </summary>
        public float MinPress { get; set; }
        /// <summary>
        /// 最大压力
        /// </summary>
        public float MaxPress { get; set; }
        /// <summary>
        /// 压力单位
        /// </summary>
        public PressUnit Unit { get; set; }
        /// <summary>
        ///梯度或指定溶剂时间程序结束是否停此泵
        /// </summary>
        public bool EndStop { get; set; }        
        #endregion

        #region 方法
        /// <summary>
        /// 设置默认值
        /// </summary>
        public virtual void Default()
        {
            // Defaults: enabled, pressure range 0 to 40 MPa, flow 1 ml/min, no stop at program
            // end.
            Check = true;
            MinPress = 0;
            MaxPress = 40;
            Flow = (float)1;
            Unit = PressUnit.Mpa;
            EndStop = false;
        }
        #endregion
    }
}
