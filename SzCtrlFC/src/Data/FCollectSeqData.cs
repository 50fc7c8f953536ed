/*
 * Holds one collection program step, made of a start and end time window, a parameter object
 * carrying the collection mode, and a used flag, and gives it defaults, a copy-in from another
 * step and a one-line text form.
 */
namespace SzCtrlFC.Data
{
    /// <summary>
    /// 馏分收集器序列项
    /// </summary>
    public class FCollectSeqData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FCollectSeqData()
        {
        }

        /// <summary>
        /// 序列开始时间
        /// </summary>
        public float StartTime { get; set; }

        /// <summary>
        /// 序列结束时间
        /// </summary>
        public float EndTime { get; set; }

        /// <summary>
        /// 序列参数
        /// </summary>
        public FCollectSeqParam Param { get; set; }

        /// <summary>
        /// 序列是否使用
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// 设置默认参数
        /// </summary>
        public void Default()
        {
            // The default window runs from 0 to 30. Param gets a fresh object filled with its own
            // defaults, so ToString can read Param.Mode right after this call.
            this.StartTime = 0;
            this.EndTime = 30;
            this.Param = new FCollectSeqParam();
            this.Param.Default();
            this.Used = false;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        public void Load(FCollectSeqData ucData)
        {
            FCollectSeqData param = ucData;
            // A null source leaves every field unchanged. Param is copied as a reference, so
            // afterwards both steps share one parameter object and edits through either show in
            // both.
            if (param != null)
            {
                this.StartTime = param.StartTime;
                this.EndTime = param.EndTime;
                this.Param = param.Param;
                this.Used = param.Used;
            }
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "StartTime=" + this.StartTime;
            str += ", EndTime=" + this.EndTime;
            str += ", Mode=" + this.Param.Mode;
            str += ", Used=" + this.Used.ToString();
            return str;
        }

    }
}
