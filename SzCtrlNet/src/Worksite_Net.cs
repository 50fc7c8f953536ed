using SelbeRo.Communicate;

namespace SzCtrlNet
{
    /// <summary>
    /// Network worksite (over a TcpServerCom). It follows the N2000 worksite (two channels, same
    /// frames), because this part's own code did not come with the tree.
    /// </summary>
    public class Worksite_Net : SzCtrlN2000.Worksite_N2000
    {
        public Worksite_Net(string id, string name, string product, byte hwc
            , Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
        }
    }
}
