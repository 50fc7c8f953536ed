using SzCtrlALS10.Data;

namespace SzCtrlALS10.Win
{
    /// <summary>
    /// Screen contract for viewing and setting the pump start, hold and stop speeds.
    /// </summary>
    public interface IUCASampler_ALS10 : SelbeRo.CtrlUC.IUCCtrl
    {
        /// <summary>
        /// 系统设置参数
        /// </summary>
        SysParam SysParam { get; }

        /// <summary>
        /// 设置系统设置
        /// </summary>
        /// <param name="sysParam"></param>
        void SetSysParam(SysParam sysParam);

        /// <summary>
        /// 界面参数
        /// </summary>
        /// <param name="onUpdateUC"></param>
        void ViewSysParam(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC);
    }
}
