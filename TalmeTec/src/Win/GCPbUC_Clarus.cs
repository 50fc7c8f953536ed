/*
 * Instrument-specific subclass of GCPbUC whose constructor forwards the controller and instrument
 * manager to the base, then runs a designer layout that adds no controls.
 */
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using TalmeTec.Data;

using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

using SzIDataService;
using CyroDor;
using SelbeRo.Util;

namespace TalmeTec.Win
{
    public partial class GCPbUC_Clarus : GCPbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public GCPbUC_Clarus(MyCtrl ctrl, InstruManage insManage) : base(ctrl, insManage)
        {
            InitializeComponent();
        }
    }
}
