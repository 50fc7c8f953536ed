/*
 * Screen control for this controller type; it only swaps in the LC10tv3 screen data, with the rest
 * of the behavior in WorksiteUC.
 */
using System.Windows.Forms;

using SzIDataService.Service;
using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using SelbeRo.CtrlUC;
using CyroDor;
using SzCtrlLC10tv3.Data;
using SzUtil;

namespace SzCtrlLC10tv3.Win
{
    /// <summary>
    /// 控制器界面
    /// </summary>
    public partial class WorksiteUC_LC10tv3 : WorksiteUC
    {
        public WorksiteUC_LC10tv3(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // Set after InitializeComponent, replacing ucData with the LC10tv3 frequency list and
            // default, using the control id as the name.
            this.ucData = new WorksiteUCData_LC10tv3(ctrlService, id);
        }
    }
}
