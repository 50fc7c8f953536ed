/*
 * Declares the sampler control contract: it exposes system and default parameter objects, accepts
 * new values for them, shows them through an update callback, and offers initialize and
 * method-view operations.
 */
using SzCtrlWelratra.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SzCtrlWelratra.Win
{
    public interface IUCASampler_Welratra : IUCCtrl
    {
        SysParam SysData { get; }
        DefaultParam DParams { get; }

        void SetSysParam(ASmplUCData_Welratra aSmplUCData_Welratra);
        void ViewSysParam(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC);
        void ViewDefaultParam(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC);
        void SetDefaultParam(DefaultParam set);
        void Initialize();
        void ViewMethod();
    }
}
