namespace SzCtrlALS10
{
    /// <summary>
    /// 运行结束应答
    /// </summary>
    /// <returns></returns>
    public delegate string DelegateResolveSmplEndSeq();
}
