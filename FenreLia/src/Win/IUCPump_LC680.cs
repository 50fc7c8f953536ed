using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace FenreLia.Win
{
    /// <summary>
    /// 高压泵
    /// </summary>
    public interface IUCPump_LC680 : IUCPump, IUCCtrl
    {
        /// <summary>
        /// Applies a flow compensation value; ValidFlowComp checks the value before use.
        /// </summary>
        void PumpFlowComp(float comp);
        /// <summary>
        /// 压力归零
        /// </summary>
        void PumpPressZero();

        /// <summary>
        /// 检漏
        /// </summary>
        /// <param name="open"></param>
        void PumpLeak(bool open);

        void ValidFlowComp(float comp);
    }
}
