/*
 * Tile with no buttons of its own: it adds a right-click menu to the controller picture whose
 * Connect item runs ComDlgShowDialog and whose Show item runs ItemDlgShowDialog. An error from
 * either is logged and shown in a message box rather than passed on.
 */
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelbeRo.CtrlPbUC
{
    public class BlankPbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        /// <summary>
        /// Separate from the base's container; Dispose below releases it, along with the menu,
        /// before the base disposes its own.
        /// </summary>
        private IContainer components = null;

        public BlankPbUC()
        {
            this.InitializeComponent();
        }

        public BlankPbUC(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            // Runs after the base InitializeComponent, so pbCtrl already exists when the menu is
            // attached to it.
            this.InitializeComponent();
            // Replaces the designer's English captions with the Lang.PS results.
            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches cms only to pbCtrl, so the menu opens on the picture and not on the label or
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).BeginInit();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCtrl
            // 
            this.pbCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbCtrl.ContextMenuStrip = this.cms;
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "contextMenuStrip1";
            this.cms.Size = new System.Drawing.Size(153, 70);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // BlankPbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BlankPbUC";
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.pbCmd0, 0);
            this.Controls.SetChildIndex(this.pbCmd1, 0);
            this.Controls.SetChildIndex(this.pbCmd2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
