namespace SzCtrlLC10tv4
{
    /// <summary>
    /// 解析状态回调
    /// </summary>
    /// <param name="status">状态</param>
    /// <returns>状态描述</returns>
    public delegate string DelegateResolveSmplStatus(int status);

    /// <summary>
    /// 解析触发回调
    /// </summary>
    public delegate string DelegateResolveSmplTrigger();

    /// <summary>
    /// 解析瓶号回调
    /// </summary>
    public delegate string DelegateResolveSmplVialNo(int vialNo);
}
