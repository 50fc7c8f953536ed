namespace TalteDor
{
    /// <summary>
    /// 窗体的工作模式
    /// </summary>
    public enum WinOpe
    {
        /// <summary>
        /// 浏览
        /// </summary>
        View,
        /// <summary>
        /// 新建
        /// </summary>
        New,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit
    }
}
