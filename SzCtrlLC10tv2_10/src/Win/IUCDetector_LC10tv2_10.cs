/*
 * Detector control contract that combines IUCDetector and IUCCtrl and adds ViewWave, which takes
 * an InstruManage.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlLC10tv2_10.Win
{
    public interface IUCDetector_LC10tv2_10 : IUCDetector, IUCCtrl
    {
        /// <summary>
        /// View事件
        /// </summary>
        void ViewWave(InstruManage instruManage);

    }
}
