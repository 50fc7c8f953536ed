using log4net;
using SzCtrlWelnoVel;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlWelnoVel.Win
{
    public partial class DtcrUC_WelnoVel : DtcrUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The special-wave button's caption is set after InitializeComponent, so it replaces the
        /// designer text.
        /// </summary>
        public DtcrUC_WelnoVel(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            this.InitializeComponent();
            this.ucData = new DtcrUCData(ctrlService, id);
            this.btnSpecialWave.Text = Lang.PS("特征波长");
        }

        /// <summary>
        /// The special-wave button is enabled or disabled together with the base panel's controls.
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            btnSpecialWave.Enabled = canCtrl;
        }

        private void btnSpecialWave_Click(object sender, EventArgs e)
        {
            try
            {
                // Each control is cast with "as". A control that does not implement
                // IUCDetector_WelnoVel makes the call throw. That shows up as a message box, and
                // the remaining controls are skipped.
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector_WelnoVel).ViewSpecialWave(ctrlsForm.InsManage);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
