/*
 * Derives from a base panel control and overrides its connect menu action, which sets
 * ctrl.Com.Test to true before calling ComDlgShowDialog.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzCtrlLC10tv2_10.Win;


namespace SzCtrlTest.Win
{
    public partial class PumpPbUC_Test : PumpPbUC_LC10tv2_10
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PumpPbUC_Test(MyCtrl ctrl, InstruManage insManage) : base(ctrl, insManage)
        {
            InitializeComponent();
        }

        //  [重载]连接
        protected override void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // This assignment must come first so that the flag is already true during
                // ComDlgShowDialog.
                ctrl.Com.Test = true;
                ComDlgShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure is logged as message then stack trace, and the message is shown in a
                // box. The handler then returns normally.
                log.Error(ex.Message); log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

    }
}
