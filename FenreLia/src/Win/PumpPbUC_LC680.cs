/*
 * LC680 pump panel that replaces the third command button's click with a purge dialog preset for
 * this pump.
 */
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public partial class PumpPbUC_LC680 : PumpPbUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PumpPbUC_LC680(SelbeRo.Ctrl.MyCtrl ctrl , SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

        }
        /// <summary>
        /// Opens the purge dialog for this controller alone and starts a purge with the dialog's
        /// flow and time only on OK. Cancelling sends nothing.
        /// </summary>
        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                this.CheckOperate();
                var purgeDlg = new SelbeRo.CtrlUC.PumpPurgeDlg(new List<IUCPump>() { this.ctrl as IUCPump });
                // The defaults are 9.0 for flow and 5.0 for time, and FlowEnabled is set to false
                // before the dialog is shown.
                purgeDlg.Flow = 9.0f;
                purgeDlg.Time = 5.0f;
                purgeDlg.FlowEnabled = false;

                if (purgeDlg.ShowDialog() == DialogResult.OK)
                {
                    (this.ctrl as IUCPump).PurgeStart(purgeDlg.Flow, purgeDlg.Time);
                }
                
            }
            catch (Exception ex)
            {
                // Errors from CheckOperate, the dialog or PurgeStart are logged with their stack
                // trace and shown in a message box.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
