namespace SzCtrlFC
{
    /// <summary>
    /// FC解析委托
    /// </summary>
    public delegate void DelegateFCResolveValve(ReturnValve value);
}
