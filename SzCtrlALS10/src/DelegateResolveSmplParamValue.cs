using SzCtrlALS10.Data;

namespace SzCtrlALS10
{
    /// <summary>
    /// 系统设置参数应答
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public delegate string DelegateResolveSmplParamValue(SmplParamBean bean);
}
