/*
 * Fraction-collector control with no editing controls of its own. The full constructor sets its
 * localized name through Lang.PS and creates a CollectUCData bound to the same service and id it
 * passes to the base. The parameterless constructor only builds the empty container.
 */
using SzIDataService.Data.CtrlDatas;
using SelbeRo.UserCtrls;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using SzUtil;
using SzIDataService.Service;

namespace SelbeRo.CtrlUC
{
    public class CollectUC : MyBaseUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components = null;

        public CollectUC()
        {
            InitializeComponent();
        }

        public CollectUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucName = Lang.PS("馏分收集器");
            // The data object is created after InitializeComponent, and only by this constructor.
            this.ucData = new CollectUCData(ctrlService, id);
        }

        #region Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
