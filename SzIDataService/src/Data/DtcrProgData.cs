namespace SzIDataService.Data
{
    /// <summary>
    /// 检测器波长程序
    /// </summary>
    public class DtcrProgData
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DtcrProgData()
        {
        }
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="wave">波长</param>
        public DtcrProgData(float time, float wave)
        {
            this.Time = time;
            this.Wave = wave;
        }
        #endregion

        #region 属性
        
        /// <summary>
        /// 时间
        /// </summary>
        public float Time { get; set; }

        /// <summary>
        /// 波长
        /// </summary>
        public float Wave { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// 设置默认值
        /// </summary>
        public virtual void Default()
        {
            Time = 0;
            Wave = 254;
        }
        #endregion

    }
}
