namespace SzIDataService.Data
{
    /// <summary>
    /// 泵控制块中数据
    /// </summary>
    public class PumpSvData
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PumpSvData()
        { 
        }
        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="name">名称(Sv0,Sv1....)</param>
        /// <param name="use">是否使用</param>
        /// <param name="comment">名字备注</param>
        /// <param name="percent">溶剂百分比</param>
        /// <param name="hasPercent">是否有百分比选项</param>
        public PumpSvData(string name, bool use, string comment, float percent,bool hasPercent,int ope)        
        {
            // ope selects the operating mode: 0 gradient, 1 specified solvent; it decides which
            // tables show this solvent.
            this.Name = name;
            this.Use = use;
            this.Comment = comment;
            this.Percent = percent;
            this.HasPercent = hasPercent;
            this.Ope = ope;

        }
        #endregion
        #region 属性
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }       
        /// <summary>
        /// 是否使用
        /// </summary>
        public bool Use { get; set; }       
        /// <summary>
        /// 名字备注
        /// </summary>
        public string Comment { get; set; }      
        /// <summary>
        /// 溶剂百分比
        /// </summary>
        public float Percent { get; set; }
        /// <summary>
        /// 是否有百分比选项
        /// </summary>
        public bool HasPercent { get; set; }
        /// <summary>
        /// 泵操作方式 0梯度 1指定溶剂
        /// </summary>
        public int Ope { get; set; }        
        #endregion

        #region 方法
        /// <summary>
        /// 设置默认值
        /// </summary>
        public virtual void Default()
        {
            // Name is not reset by Default and keeps its current value.
            Use = true;
            // A null comment prints as empty text in the table headers.
            Comment = null;
            Percent = 100;
            HasPercent = true;
            Ope = 0;
        }
        #endregion

    }
}
