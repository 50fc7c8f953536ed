/*
 * Worksite contract, implemented by Worksite: set the frequency and zero, each through a given
 * InstruManage.
 */
using SelbeRo.Manage;

namespace SelbeRo.CtrlUC
{
    public interface IUCWorksite : IUCCtrl
    {
        void SetFreq(InstruManage instruManage, int freq);
        void SetZero(InstruManage instruManage);
    }
}
