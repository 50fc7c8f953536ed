/*
 * LC680 detector panel that adds nothing to DtcrPbUC except its own designer setup and disposal.
 * The controller and instrument manager pass straight to the base constructor.
 */
using FenreLia.Data;

using SelbeRo.CtrlPbUC;

using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public partial class DtcrPbUC_LC680 : DtcrPbUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrPbUC_LC680(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage):base(ctrl,insManage)

        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
