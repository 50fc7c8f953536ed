using SzCtrlALS10.Data;

namespace SzCtrlALS10
{
    /// <summary>
    /// 进样应答
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public delegate string DelegateResolveSmplInjection(int[] bean);
}
