using SelbeRo.Communicate;

namespace SzCtrlPle10
{
    /// <summary>
    /// Ple10 pump. It follows the LC501 pump, because this part's own code did not come with the
    /// tree.
    /// </summary>
    public class Pump_Ple10 : SzCtrlLC501.Pump_LC501
    {
        public Pump_Ple10(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
        }
    }
}
