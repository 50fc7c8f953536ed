namespace SzCtrlNet
{
    /// <summary>
    /// Protocol of the network worksite. It follows the N2000 worksite's protocol (same frames),
    /// because this part's own code did not come with the tree.
    /// </summary>
    public class Protocol_Net : SzCtrlN2000.Protocol_N2000
    {
        public Protocol_Net() : base() { }
    }
}
