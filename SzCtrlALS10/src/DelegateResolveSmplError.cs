namespace SzCtrlALS10
{
    /// <summary>
    /// 出错应答
    /// </summary>
    /// <param name="bean"></param>
    /// <returns></returns>
    public delegate string DelegateResolveSmplError(string bean);
}
