using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// Quaternary pump icon: run and stop as the base pump icon; purge asks for time, valve and
    /// purge pressure limit.
    /// </summary>
    public class PumpPbUC_Welratra : PumpPbUC
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PumpPbUC_Welratra(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
        }

        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                CheckOperate();
                // Same defaults as the pump panel's purge button.
                PumpPurgeDlg_Welratra dlg = new PumpPurgeDlg_Welratra(new List<IUCPump> { ctrl as IUCPump }, 5f, 0, 1000f);
                if (dlg.ShowDialog() == DialogResult.OK)
                    (ctrl as IUCPump_Welratra).PurgeStart(dlg.Time, dlg.Valve, dlg.MaxPress);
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
