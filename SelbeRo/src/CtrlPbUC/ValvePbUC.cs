/*
 * Displays a valve device as a borderless picture (165 by 101) with its name label below and a
 * right-click menu for connection, current method and display. The constructor taking a controller
 * localizes the menu and shows the display item only when the controller has Info entries. Each
 * menu click calls an inherited dialog helper inside a try/catch that logs the exception and shows
 * it in a message box. The connect handler is virtual, so a subclass can replace the connection
 * behavior.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SzIDataService.Data;
using SelbeRo.Ctrl;
using log4net;
using SelbeRo.Manage;
using System.Drawing.Drawing2D;
using System.Reflection;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// Only pbCtrl and lbCtrl are repositioned in InitializeComponent. The command images keep the
    /// base layout.
    /// </summary>
    public class ValvePbUC : BasePbUC
    {
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs only the designer setup. No controller is bound, and the menu shows the designer's
        /// English texts.
        /// </summary>
        public ValvePbUC()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent has to run first, because the menu items it creates are renamed
        /// right after.
        /// </summary>
        public ValvePbUC(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
            // Hides the display action for a valve whose controller has an empty Info collection.
            showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }

        /// <summary>
        /// One logger shared by all ValvePbUC instances.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A virtual method still bound through the Click event, so an override in a subclass runs
        /// in its place.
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
        /// <summary>
        /// Opens the inherited current-method dialog. Errors are logged and shown rather than
        /// rethrown.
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
        /// <summary>
        /// Forwards sender and event arguments to the inherited display dialog.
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
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCtrl
            // 
            this.pbCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pbCtrl.ContextMenuStrip = this.cms;
            this.pbCtrl.Location = new System.Drawing.Point(0, 0);
            this.pbCtrl.Size = new System.Drawing.Size(165, 101);
            // 
            // lbCtrl
            // 
            this.lbCtrl.Location = new System.Drawing.Point(30, 105);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(113, 70);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // ValvePbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PumpPbUC";
            this.Size = new System.Drawing.Size(165, 192);
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
