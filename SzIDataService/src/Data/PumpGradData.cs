namespace SzIDataService.Data
{
    /// <summary>
    /// One gradient step: a time, six solvent values and a flow rate.
    /// </summary>
    public class PumpGradData
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PumpGradData()
        { 
        }
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="sv0">溶剂1</param>
        /// <param name="sv1">溶剂2</param>
        /// <param name="sv2">溶剂3</param>
        /// <param name="sv3">溶剂4</param>
        /// <param name="sv4">溶剂5</param>
        /// <param name="sv5">溶剂6</param>
        /// <param name="flow">流速</param>
        public PumpGradData(float time, float sv0, float sv1, float sv2, float sv3, float sv4, float sv5, float flow)        
        {
            // Arguments map in order to solvents 1 to 6 as Sv0 to Sv5.
            this.Time = time;
            this.Sv0 = sv0;
            this.Sv1 = sv1;
            this.Sv2 = sv2;
            this.Sv3 = sv3;
            this.Sv4 = sv4;
            this.Sv5 = sv5;
            this.Flow = flow;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 时间
        /// </summary>
        public float Time { get; set; }
        /// <summary>
        /// 溶剂1
        /// </summary>
        public float Sv0 { get; set; }
        /// <summary>
        /// 溶剂2
        /// </summary>
        public float Sv1 { get; set; }
        /// <summary>
        /// 溶剂3
        /// </summary>
        public float Sv2 { get; set; }
        /// <summary>
        /// 溶剂4
        /// </summary>
        public float Sv3 { get; set; }
        /// <summary>
        /// 溶剂5
        /// </summary>
        public float Sv4 { get; set; }
        /// <summary>
        /// 溶剂6
        /// </summary>
        public float Sv5 { get; set; }
        /// <summary>
        /// 流速
        /// </summary>
        public float Flow { get; set; }  
        #endregion

        #region 方法
        /// <summary>
        /// 设置默认值
        /// </summary>
        public virtual void Default()
        {
            // The default step at time 0 is 100% of the first solvent and none of the others, at 1
            // ml/min; the six values should total 100.
            Time = 0;
            Sv0 = 100;
            Sv1 = (float)0;
            Sv2 = (float)0;
            Sv3 = (float)0;
            Sv4 = (float)0;
            Sv5 = (float)0;
            Flow = (float)1;
        }
        #endregion

    }
}
