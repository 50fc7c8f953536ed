namespace SzCtrlFC
{
    /// <summary>
    /// FC解析委托
    /// </summary>
    /// <param name="value"></param>
    public delegate void DelegateFCResolveModel(string value);
}
