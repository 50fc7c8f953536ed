namespace SzCtrlFC
{
    /// <summary>
    /// FC解析委托
    /// </summary>
    public delegate void DelegateFCResolveMotor(bool value);
}
