/*
 * Supplies the tile control whose picture box carries a context menu with Connect, Control and
 * Show entries, each handing off to a dialog helper inherited from BasePbUC. The full constructor
 * replaces the menu captions with strings from Lang.PS and hides Show when the controller's Info
 * collection is empty. Every handler runs its work inside try/catch, writing the message and stack
 * trace to the class logger and showing the message in a box, so no exception escapes a WinForms
 * event.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// 气相色谱
    /// </summary>
    public partial class GCPbUC : BasePbUC
    {
        /// <summary>
        /// One logger per class, named after the declaring type found through reflection and shared
        /// by all instances.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public GCPbUC()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The base constructor receives the controller and manager before InitializeComponent
        /// builds the menu, and the captions set below overwrite the designer's English defaults.
        /// </summary>
        public GCPbUC(MyCtrl ctrl, Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");

            // With an Info.Count of 0 the Show item is hidden, so ItemDlgShowDialog cannot be
            // reached from this menu until there is something to display.
            this.showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }



        /// <summary>
        /// Declared virtual, and the designer subscribes it through this, so a subclass override is
        /// what runs when Connect is clicked.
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

        protected virtual void controlToolStripMenuItem_Click(object sender, EventArgs e)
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

        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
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

        protected override void CheckOperate()
        {
            base.CheckOperate();
        }

    }
}
