/*
 * Supplies the tile for a temperature controller reached through IUCTherm: the first two command
 * buttons start and stop it, while Connect, Control and Show menu entries open BasePbUC dialogs.
 * The constructor sets the two button captions and the menu captions through Lang.PS and hides
 * Show when the controller's Info is empty. Each handler catches any exception, logs its message
 * and stack trace, and shows the message.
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
    /// 温控
    /// </summary>
    public partial class ThermPbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ThermPbUC()
        {
            InitializeComponent();
        }
        public ThermPbUC(MyCtrl ctrl, Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            // Only entries 0 and 1 of cmdTexts get captions here, matching the two button handlers
            // below.
            this.cmdTexts[0] = Lang.PS("运行");
            this.cmdTexts[1] = Lang.PS("停止");

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");

            this.showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }


        
        /// <summary>
        /// Virtual and subscribed through this in the designer, so an override in a subclass
        /// replaces the Connect behaviour.
        /// </summary>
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

        /// <summary>
        /// CheckOperate must pass before Run(true) is sent; an exception from it, or from a ctrl
        /// that does not implement IUCTherm and so casts to null, ends in the catch without running
        /// anything.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //开始采集首先检查是否可操作
                this.CheckOperate();

                (ctrl as IUCTherm).Run(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Mirror of the run button, sending Run(false) after the same CheckOperate gate.
        /// </summary>
        protected override void pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //开始采集首先检查是否可操作
                this.CheckOperate();
                (ctrl as IUCTherm).Run(false);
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
