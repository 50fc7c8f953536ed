using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository;

using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;
using SzIDataService;
using SzIDataService.Data;

using SzUtil;

namespace SzCtrlLC10tv2_10.Win
{
    public class PumpPbUC_LC10tv2_10 : PumpPbUC
    {
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 构造函数

        public PumpPbUC_LC10tv2_10(MyCtrl ctrl, InstruManage insManage) : base(ctrl, insManage)
        {
            InitializeComponent();

            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
        }
        #endregion

        #region 事件 -- 菜单
        /// <summary>
        /// 事件 -- connectToolStripMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void connectToolStripMenuItem_Click(object sender, EventArgs e)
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
        /// 事件 -- controlToolStripMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// 事件 -- showToolStripMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        #endregion

        #region 事件 -- pbCmd2
        /// <summary>
        /// 系统弹出框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                CheckOperate();
                SelbeRo.CtrlUC.PumpPurgeDlg d;
                List<SelbeRo.CtrlUC.IUCPump> ctrls = new List<SelbeRo.CtrlUC.IUCPump>();
                ctrls.Add(ctrl as SelbeRo.CtrlUC.IUCPump);
                d = new SelbeRo.CtrlUC.PumpPurgeDlg(ctrls);
                d.Flow = 9;
                d.Time = 5;
                d.FlowEnabled = false;
                if (d.ShowDialog() == DialogResult.OK)
                {
                (ctrl as SelbeRo.CtrlUC.IUCPump).PurgeStart(d.Flow, d.Time);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 方法 -- dispose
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
        #endregion

        #region Windows Form Designer generated code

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
            this.pbCtrl.ContextMenuStrip = this.cms;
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
            this.controlToolStripMenuItem.Click+=new System.EventHandler(controlToolStripMenuItem_Click);
            this.controlToolStripMenuItem.Visible = false;
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click+=new System.EventHandler(showToolStripMenuItem_Click);
            this.showToolStripMenuItem.Visible = false;
            // 
            // PumpPbUC_LC10tv2_10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            this.Name = "PumpPbUC_LC10tv2_10";
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
