/*
 * Reuses a base panel control and overrides only its connect menu action, which sets ctrl.Com.Test
 * to true and then calls ComDlgShowDialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzCtrlLC10tv2_10.Win;


namespace SzCtrlTest.Win
{
    public partial class DtcrPbUC_Test : DtcrPbUC_LC10tv2_10
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrPbUC_Test(MyCtrl ctrl, InstruManage insManage) : base(ctrl, insManage)
        {
            InitializeComponent();
        }

        //  [重载]连接
        protected override void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set first, so it is already true while ComDlgShowDialog runs.
                ctrl.Com.Test = true;
                ComDlgShowDialog();
            }
            catch (Exception ex)
            {
                // The message and then the stack trace are logged and the message is shown in a
                // box. The exception is not rethrown.
                log.Error(ex.Message); log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

    }
}
