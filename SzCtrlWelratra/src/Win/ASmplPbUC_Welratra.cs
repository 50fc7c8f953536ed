/*
 * Provides the panel for one device: a picture-box control with a right-click menu (connect,
 * current method, show) and three command buttons whose captions come from cmdTexts. Every handler
 * wraps its call in the same try/catch, which logs the message and stack trace and shows a message
 * box, so errors stay inside the UI event. Command clicks call CheckOperate first and then use
 * ctrl through the IUCASampler_Welratra interface. pbCmd1 and pbCmd2 are hidden in the
 * constructor, so only pbCmd0, which calls Initialize, is visible at start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;
using log4net;

namespace SzCtrlWelratra.Win
{
    public class ASmplPbUC_Welratra : BasePbUC
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Runs after InitializeComponent, so these captions replace the English texts set there;
        /// cmdTexts slots 0 to 2 belong to pbCmd0 to pbCmd2.
        /// </summary>
        public ASmplPbUC_Welratra(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            connectToolStripMenuItem.Text = SzUtil.Lang.PS("连接");
            controlToolStripMenuItem.Text = SzUtil.Lang.PS("当前方法");
            showToolStripMenuItem.Text = SzUtil.Lang.PS("显示");

            cmdTexts[0] = SzUtil.Lang.PS("初始");
            cmdTexts[1] = SzUtil.Lang.PS("方法");
            cmdTexts[2] = SzUtil.Lang.PS("参数");
            pbCmd1.Visible = pbCmd2.Visible = false;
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
        /// If CheckOperate throws, Initialize is not called. If ctrl does not implement
        /// IUCASampler_Welratra, the as-cast gives null and the call throws NullReferenceException,
        /// which the catch shows.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                CheckOperate();
                (ctrl as IUCASampler_Welratra).Initialize();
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
                CheckOperate();
                (ctrl as IUCASampler_Welratra).ViewMethod();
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
                CheckOperate();
                // The form is shown modeless with the same ctrl, so the panel stays usable while
                // it is open and each click opens another form.
                DefaultSetForm form = new DefaultSetForm((ctrl as IUCASampler_Welratra));
                form.Show();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The base tick runs first and pbCmd1 is enabled afterwards, so after every tick pbCmd1
        /// ends enabled whatever the base set.
        /// </summary>
        protected override void timer1_Tick(object sender, EventArgs e)
        {
            base.timer1_Tick(sender, e);
            pbCmd1.Enabled = true;
            pbCmd1.Enabled = true;
        }


        #region "Component Designer generated code "

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // components owns cms because cms was created with it, so disposing the container also
            // disposes the menu.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Attaching cms to pbCtrl makes the menu open on a right-click of the picture box; each
        /// item's Click is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCtrl
            // 
            this.pbCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbCtrl.ContextMenuStrip = this.cms;
            //
            //connectToolStripMenuItem
            //
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            //
            //controlToolStripMenuItem
            //
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(153, 92);
            // 
            // ASmplPbUC_
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ASmplPbUC_Welratra";
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;

    }
}
