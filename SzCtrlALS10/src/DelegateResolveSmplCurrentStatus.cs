using SzCtrlALS10.Data;

namespace SzCtrlALS10
{
    /// <summary>
    /// 状态当前应答
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public delegate string DelegateResolveSmplCurrentStatus(SmplStatusBean bean);
}
