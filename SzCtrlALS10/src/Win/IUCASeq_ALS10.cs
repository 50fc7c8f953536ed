using SzCtrlALS10.Data;

namespace SzCtrlALS10.Win
{
    /// <summary>
    /// Sequence screen contract that exposes the sample status and pause control.
    /// </summary>
    public interface IUCASeq_ALS10 : SelbeRo.CtrlUC.IUCSequen
    {
        /// <summary>
        /// 状态对象
        /// </summary>
        SmplStatusBean SmplStatusBean { get; }

        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="restart"></param>
        void Pause(bool restart);

        /// <summary>
        /// 暂停标志
        /// </summary>
        bool IsPause { get; }
    }
}
