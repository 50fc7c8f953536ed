/*
 * Gives one autosampler controller a toolbar icon with a right-click menu and two command buttons,
 * all acting on the controller held in ctrl and passing insManage through to it. The right-click
 * items open the base class's connect, method and display dialogs. Button 0 picks a branch from
 * the sampler's current status. Button 1 first calls ViewInjMode, then sets the check marks from
 * InjMode before the menu opens. Each handler logs the message and stack trace of any exception
 * and shows it in a message box, so no error leaves a UI event.
 */
using System;
using System.Windows.Forms;
using SelbeRo.CtrlPbUC;
using SelbeRo.Ctrl;
using SzUtil;
using SelbeRo.Manage;
namespace SzCtrlSkas.Win
{
    /// <summary>
    /// Toolbar icon for the autosampler: connect, current method and show in its menu; command 0
    /// starts a wash (count 1-9) or stops a running one, command 1 views and sets the injection mode.
    /// </summary>
    public class ASmplPbUC_Skas : BasePbUC
    {
        /// <summary>
        /// Logger named after the declaring type found by reflection, shared by every instance.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Owns the three context menus built in InitializeComponent, so disposing it in Dispose
        /// releases them too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        /// <summary>
        /// Filled by the constructor with nine items; shown under pbCmd0 only while no wash is
        /// running.
        /// </summary>
        private ContextMenuStrip cmsWash;
        /// <summary>
        /// Holds two items whose check marks are reset from the sampler before each showing.
        /// </summary>
        private ContextMenuStrip cmsInjMode;

        public ASmplPbUC_Skas(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            // Must run first, because it creates the menu items and menus that the lines below
            // relabel and fill.
            InitializeComponent();

            connectToolStripMenuItem.Text = Lang.PS("连接");
            controlToolStripMenuItem.Text = Lang.PS("当前方法");
            showToolStripMenuItem.Text = Lang.PS("显示");

            // cmdTexts slots 0 and 1 label pbCmd0 and pbCmd1; pbCmd2 is hidden because the icon
            // has only these two commands.
            cmdTexts[0] = Lang.PS("清洗");
            cmdTexts[1] = Lang.PS("进样模式");
            this.pbCmd2.Visible = false;

            // Wash counts 1-9; the item's Tag is the count.
            for (int i = 1; i <= 9; i++)
                cmsWash.Items.Add(new ToolStripMenuItem(i + "", null, washItem_Click) { Tag = i });
            // Injection modes 1 partial, 2 full loop.
            cmsInjMode.Items.Add(new ToolStripMenuItem(Lang.PS("部分"), null, injModeItem_Click) { Tag = 1 });
            cmsInjMode.Items.Add(new ToolStripMenuItem(Lang.PS("满环"), null, injModeItem_Click) { Tag = 2 });
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ComDlgShowDialog();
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
                CtrlDlgShow(sender, e);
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
                ItemDlgShowDialog(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// CheckOperate runs inside the try, so if it throws, nothing is sent and the message is
        /// shown. A null StatusBean counts as not washing, and then the count menu opens.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                this.CheckOperate();
                ASampler_Skas sampler = ctrl as ASampler_Skas;
                // While washing the button stops the wash; otherwise the count is picked from the menu.
                if (sampler.StatusBean != null && sampler.StatusBean.Status == Protocol_Skas.SmplStatus.Washing)
                    sampler.WashStop(insManage);
                else
                    cmsWash.Show(pbCmd0, 0, pbCmd0.Height);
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
                this.CheckOperate();
                ASampler_Skas sampler = ctrl as ASampler_Skas;
                // Called before InjMode is read, so the check marks follow whatever InjMode holds
                // after this call. For example, 2 checks the full-loop item and clears the partial
                // one, and a value other than 1 or 2 checks neither.
                sampler.ViewInjMode(insManage);
                foreach (ToolStripMenuItem item in cmsInjMode.Items)
                    item.Checked = (int)item.Tag == sampler.InjMode;
                // Opens the menu at (0, Height) relative to the button, which is its lower-left
                // corner, so it drops down under the icon.
                cmsInjMode.Show(pbCmd1, 0, pbCmd1.Height);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The item's Tag is a boxed int and is unboxed by the cast; picking "3" calls
        /// WashStart(insManage, 3).
        /// </summary>
        private void washItem_Click(object sender, EventArgs e)
        {
            try
            {
                (ctrl as ASampler_Skas).WashStart(insManage, (int)(sender as ToolStripItem).Tag);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the picked mode, 1 or 2, from the item's Tag; the check marks update only the next
        /// time pbCmd1 is clicked.
        /// </summary>
        private void injModeItem_Click(object sender, EventArgs e)
        {
            try
            {
                (ctrl as ASampler_Skas).SetInjMode(insManage, (int)(sender as ToolStripItem).Tag);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Disposing components also disposes the three ContextMenuStrips that were created with it
        /// as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches cms to pbCtrl so right-clicking the icon opens it. The English texts set here
        /// are replaced by localized ones in the constructor. BeginInit/EndInit on pbCtrl and
        /// Suspend/ResumeLayout batch the setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsWash = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsInjMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            this.pbCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbCtrl.ContextMenuStrip = this.cms;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "cms";
            this.cmsWash.Name = "cmsWash";
            this.cmsInjMode.Name = "cmsInjMode";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ASmplPbUC_Skas";
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
