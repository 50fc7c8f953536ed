namespace SzCtrlALS10
{
    /// <summary>
    /// 系统设置pump应答
    /// </summary>
    /// <param name="speedStart"></param>
    /// <param name="speedKeep"></param>
    /// <param name="speedStop"></param>
    /// <returns></returns>
    public delegate string DelegateResolveSmplSpeedPump(int speedStart, int speedKeep, int speedStop);
}
