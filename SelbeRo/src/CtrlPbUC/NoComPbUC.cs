/*
 * Supplies the tile variant whose context menu has only Control and Show entries and no Connect
 * item, so no communication dialog can be opened from it. The full constructor localizes both
 * captions through Lang.PS and hides Show when the controller's Info collection is empty. Both
 * handlers catch any exception, log its message and stack trace, and show the message.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using SelbeRo.Ctrl;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// 无串口
    /// </summary>
    public partial class NoComPbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NoComPbUC()
        {
            InitializeComponent();
        }
        public NoComPbUC(MyCtrl ctrl, Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();


            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");

            // Show stays hidden while Info.Count is 0.
            this.showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }

        private void controlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.CtrlDlgShow(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ItemDlgShowDialog(sender, e);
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
