/*
 * Displays a general hardware device as a picture whose right-click menu offers connection,
 * current-method and display actions. The two-argument constructor binds the control to a device
 * controller and localizes the menu texts. Each menu handler calls an inherited dialog helper. Any
 * exception from a helper is logged with its stack trace and shown in a message box. Unlike the
 * collector and valve variants, the display item here is always visible, and no command-image
 * clicks are overridden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SzIDataService.Data;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using SelbeRo.Ctrl;
using log4net;
using SelbeRo.Manage;
using System.Reflection;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// 硬件控件，设备显示控件 
    /// Control hardware control.
    /// </summary>
    public class CtrlPbUC : BasePbUC
    {
        /// <summary>
        /// Created in InitializeComponent and set as pbCtrl's ContextMenuStrip, so it belongs to
        /// the device picture only.
        /// </summary>
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-only constructor. It has no controller, so the menu actions depend on
        /// base-class state that is never set here.
        /// </summary>
        public CtrlPbUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu items exist only after InitializeComponent, so it has to run before their Text
        /// is replaced with localized strings.
        /// </summary>
        public CtrlPbUC(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl,insManage)
        {
            InitializeComponent();

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
        }

        /// <summary>
        /// A single logger shared by every instance, named after this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Opens the inherited connection dialog. A thrown error is reported instead of propagating
        /// into the menu's click dispatch.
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

        /// <summary>
        /// Passes the menu's sender and event arguments straight through to the inherited display
        /// dialog.
        /// </summary>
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
        /// Forwards to the inherited current-method dialog, reporting failures the same way as the
        /// other two handlers.
        /// </summary>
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

        #region 代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.pbCtrl.ContextMenuStrip = this.cms;
            // 
            // cms
            // 
            this.cms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "contextMenuStrip1";
            this.cms.Size = new System.Drawing.Size(140, 76);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(139, 24);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(139, 24);
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(139, 24);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // CtrlPbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CtrlPbUC";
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

        #endregion

        #endregion
    }
}
