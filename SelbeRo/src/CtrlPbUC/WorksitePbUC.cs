/*
 * Supplies the tile control whose context menu offers Connect, Control and Show, each forwarded to
 * a BasePbUC dialog helper; no command-button handler is overridden here. The constructor relabels
 * the three entries through Lang.PS and hides Show when the controller's Info collection is empty.
 * Every handler keeps exceptions inside the event by logging message and stack trace and showing
 * the message.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// 工作站
    /// </summary>
    public partial class WorksitePbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public WorksitePbUC()
        {
            InitializeComponent();
        }
        public WorksitePbUC(MyCtrl ctrl, Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");

            // Show is visible only while Info.Count is above 0.
            this.showToolStripMenuItem.Visible = ctrl.Info.Count > 0;


        }


        

        /// <summary>
        /// Unlike the Connect handlers of the gas chromatograph, pump and thermostat tiles, this
        /// one is private, so a subclass cannot override it.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComDlgShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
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
