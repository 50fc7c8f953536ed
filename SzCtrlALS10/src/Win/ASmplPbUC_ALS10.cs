/*
 * Turns three menu items on a BasePbUC panel into calls to base-class dialog methods. The
 * constructor localizes the item texts, and each click handler calls its own base method:
 * ComDlgShowDialog, CtrlDlgShow or ItemDlgShowDialog. Any exception from those calls is caught,
 * logged with its stack trace and shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SzCtrlALS10.Data;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.CtrlPbUC;
using System.Diagnostics;
using SzUtil;

namespace SzCtrlALS10.Win
{
    public partial class ASmplPbUC_ALS10 : BasePbUC
    {
        /// <summary>
        /// One logger per type, shared by all instances; each handler writes both the message and
        /// the stack trace to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The designer sets English menu texts; they are replaced here with the localized ones.
        /// </summary>
        public ASmplPbUC_ALS10(MyCtrl ctrl, InstruManage insManage) 
            : base(ctrl, insManage)
        {
            // The menu items get their designer texts in this call, so the localized texts must be
            // set after it or they would be overwritten.
            InitializeComponent();

            connectToolStripMenuItem.Text = Lang.PS("连接");
            controlToolStripMenuItem.Text = Lang.PS("当前方法");
            showToolStripMenuItem.Text = Lang.PS("显示");
        }

        /// <summary>
        /// Each menu handler wraps a base dialog call so that a failure is logged and shown instead
        /// of leaving the click event.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ComDlgShowDialog();
            }
            catch(Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        private void controlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The click's sender and arguments are passed through, while ComDlgShowDialog
                // takes none.
                CtrlDlgShow(sender, e);
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ItemDlgShowDialog(sender, e);
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }
    }
}
