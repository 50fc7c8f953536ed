using SelbeRo.Communicate;

namespace SzCtrlRKC
{
    /// <summary>
    /// RKC column oven. It follows SelbeRo's generic Therm (its protocol is SzCtrlSkas.Protocol_RKC),
    /// because this part's own code did not come with the tree.
    /// </summary>
    public class Therm_RKC : SelbeRo.Ctrl.Therm
    {
        public Therm_RKC(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
        }
    }
}
