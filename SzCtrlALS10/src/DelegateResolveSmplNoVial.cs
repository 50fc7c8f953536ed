namespace SzCtrlALS10
{
    /// <summary>
    /// 无可用瓶子应答
    /// </summary>
    /// <returns></returns>
    public delegate string DelegateResolveSmplNoVial();

}
