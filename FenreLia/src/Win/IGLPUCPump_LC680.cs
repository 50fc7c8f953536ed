using SelbeRo.CtrlGLPUC;

namespace FenreLia.Win
{
    /// <summary>
    /// 梯度泵
    /// </summary>
    public interface IGLPUCPump_LC680 : IGLPUCPump, IGLPUC
    {
        /// <summary>
        /// The pump's ID and run time are null until the device has reported them.
        /// </summary>
        string UID { get; }//编号

        float? RunTime { get; }//运转时间
    }
}
