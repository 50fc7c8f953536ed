namespace SzCtrlPle10
{
    /// <summary>
    /// Protocol of the Ple10 pump. It follows the LC501 pump's protocol (same addresses 2/3),
    /// because this part's own code did not come with the tree.
    /// </summary>
    public class Protocol_Ple10 : SzCtrlLC501.Protocol_LC501
    {
        public Protocol_Ple10() : base() { }
    }
}
