using SelbeRo.Common;

namespace SzCtrlSkas
{
    /// <summary>
    /// Protocol of the column oven that goes with the sampler. Only its construction is called
    /// (by the configuration); the oven controller adds the commands it needs.
    /// </summary>
    public class Protocol_RKC : Protocol
    {
        public Protocol_RKC() : base() { }
    }
}
