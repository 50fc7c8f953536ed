using SzIDataService.Service;
using SelbeRo.UserCtrls;

namespace SzCtrlRKC.Win
{
    /// <summary>
    /// RKC column-oven setup page. It follows SelbeRo's generic ThermUC, because this part's own
    /// code did not come with the tree.
    /// </summary>
    public class ThermUC_RKC : SelbeRo.CtrlUC.ThermUC
    {
        public ThermUC_RKC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
        }
    }
}
