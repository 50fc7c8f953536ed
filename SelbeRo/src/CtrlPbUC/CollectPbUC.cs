/*
 * Displays a collector device as a picture with three command images and a right-click menu. The
 * two-argument constructor wires it to a device controller and sets localized texts. The menu
 * items open the inherited connection, current-method and display dialogs. Clicking the first
 * command image starts collection through the controller viewed as IUCCollector, and clicking the
 * second stops it. Every handler catches any exception, logs its message and stack trace, and
 * shows the message to the user, so a failure never leaves the handler.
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
using SelbeRo.CtrlUC;
using System.Reflection;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// The base class supplies pbCtrl, pbCmd0 to pbCmd2, lbCtrl, cmdTexts, ctrl and the dialog
    /// helpers used here.
    /// </summary>
    public class CollectPbUC : BasePbUC 
    {
        /// <summary>
        /// Built in InitializeComponent and attached to pbCtrl, so the menu opens only on
        /// right-click over the device picture.
        /// </summary>
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs only the designer setup. No controller is attached, and the menu keeps its designer
        /// English texts.
        /// </summary>
        public CollectPbUC()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run before the menu texts are set, because it creates the menu
        /// items.
        /// </summary>
        public CollectPbUC(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            // cmdTexts indices 0 and 1 label the start and stop command images that
            // pbCmd0_MouseClick and pbCmd1_MouseClick handle.
            cmdTexts[0] = Lang.PS("收集");
            cmdTexts[1] = Lang.PS("停止");

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
            // The display item appears only when the controller's Info collection has at least one
            // entry.
            showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
        }

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This handler is protected rather than private, so subclasses can reach it.
        /// </summary>
        protected void connectToolStripMenuItem_Click(object sender, EventArgs e)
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
        /// Overrides the base click on the first command image. If ctrl does not implement
        /// IUCCollector, the as-cast yields null and the call throws. The catch then reports that
        /// exception.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                (ctrl as IUCCollector).StartCollect(null, false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Overrides the base click on the second command image. It goes through the same
        /// IUCCollector cast and the same error handling as the start command.
        /// </summary>
        protected override void pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                (ctrl as IUCCollector).StopCollect(null);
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
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(153, 92);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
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
            // CollectPbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CollectPbUC";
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
