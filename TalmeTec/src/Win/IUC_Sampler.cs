/*
 * Declares the contract for a sampler view: View reports a SysInfo through the given callback, and
 * Set applies a SysInfo.
 */
using SzUtil;
using SelbeRo.Manage;
using TalmeTec.Data;

namespace TalmeTec.Win {
    public delegate void DelegateASmplView(SysInfo viewData);

    public interface IUCASampler_Clarus {
        void View(InstruManage instruManage, DelegateASmplView onASmplView);
        void Set(InstruManage instruManage, SysInfo sysInfo);
    }
}
