namespace SzIDataService.Data
{
    /// <summary>
    /// One time-program step with six solvent values; the summary labels them in ml/min and there
    /// is no total-flow field.
    /// </summary>
    public class PumpProgData
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PumpProgData()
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
        public PumpProgData(float time, float sv0, float sv1, float sv2, float sv3, float sv4, float sv5)        
        {
            // Arguments map in order to Sv0 to Sv5.
            this.Time = time;
            this.Sv0 = sv0;
            this.Sv1 = sv1;
            this.Sv2 = sv2;
            this.Sv3 = sv3;
            this.Sv4 = sv4;
            this.Sv5 = sv5;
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
        #endregion

        #region 方法
        /// <summary>
        /// 设置默认值
        /// </summary>
        public virtual void Default()
        {
            // Each solvent defaults to 1, unlike the gradient default of 100 in the first solvent
            // only.
            Time = 0;
            Sv0 = (float)1;
            Sv1 = (float)1;
            Sv2 = (float)1;
            Sv3 = (float)1;
            Sv4 = (float)1;
            Sv5 = (float)1;
        }
        #endregion

    }
}
