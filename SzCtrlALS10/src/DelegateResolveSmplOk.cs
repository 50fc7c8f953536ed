namespace SzCtrlALS10
{
    /// <summary>
    /// 正常应答
    /// </summary>
    /// <returns></returns>
    public delegate string DelegateResolveSmplOk();
}
