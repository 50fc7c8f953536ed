/*
 * Supplies the tile for a QPumpGrad controller: besides Connect, Control and Show menu entries
 * that call BasePbUC dialog helpers, its first command button opens a valve dialog and passes the
 * chosen valve to the controller. The constructor relabels that button and the menu through
 * Lang.PS and hides Show when Info is empty. Each handler logs and displays any exception instead
 * of letting it escape the event.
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
    /// 梯度泵。
    /// </summary>
    public partial class QPumpGradPbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public QPumpGradPbUC()
        {
            InitializeComponent();
        }
        public QPumpGradPbUC(MyCtrl ctrl, Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            // Only the first command caption is replaced here; the other cmdTexts entries are not
            // touched by this class.
            this.cmdTexts[0] = Lang.PS("阀");

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");

            this.showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }


        
        protected virtual void connectToolStripMenuItem_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Order matters: CheckOperate runs first, and if it throws, the dialog is never opened and
        /// the exception goes to the catch below.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //开始采集首先检查是否可操作
                this.CheckOperate();

                QPumpValveDlg dlg = new QPumpValveDlg(ctrl as QPumpGrad);

                // SetValve is called only when the dialog closes with OK, so cancelling sends
                // nothing. If ctrl is not a QPumpGrad, the as-cast yields null and that call
                // throws, which the catch reports.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (ctrl as QPumpGrad).SetValve(dlg.Valve);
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
