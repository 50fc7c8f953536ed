using SzIDataService.Service;
using SelbeRo.UserCtrls;

namespace SzCtrlPle10.Win
{
    /// <summary>
    /// Ple10 pump setup page. It follows the LC501 pump page, because this part's own code did not
    /// come with the tree.
    /// </summary>
    public class PumpUC_Ple10 : SzCtrlLC501.Win.PumpUC_LC501
    {
        public PumpUC_Ple10(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
        }
    }
}
