/*
 * Detector tile built on BasePbUC. Its constructor sets the zeroing and lamp captions and
 * localises a right-click menu on the picture. The two button handlers call the device through
 * IUCDetector once CheckOperate passes. The four menu items forward to the base dialog methods,
 * which log and rethrow; each handler here catches, logs again and shows the message. Each timer
 * tick runs the base refresh, then re-reads the lamp state for button 1's caption.
 */
using log4net;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// Detector tile. Button 0 zeroes the detector, button 1 toggles the lamp, and button 2 has no
    /// caption, so it hides.
    /// </summary>
    public class DtcrPbUC : BasePbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Opened by right-clicking pbCtrl, to which InitializeComponent attaches it.
        /// </summary>
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripMenuItem attributeToolStripMenuItem;
        /// <summary>
        /// A container separate from the base class's own; Dispose here frees it before
        /// base.Dispose frees the base one.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// With no ctrl, cmdTexts stays null and Load leaves the timer off, so the buttons draw no
        /// captions.
        /// </summary>
        public DtcrPbUC()
        {
            this.InitializeComponent();
        }

        public DtcrPbUC(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl,insManage)
        {
            // Runs after the base constructor has built the shared controls and cmdTexts, so it
            // can adjust pbCtrl and lbCtrl and the slots below exist.
            this.InitializeComponent();
            // ctrl must implement IUCDetector (and be a Detector for CheckOperate). Otherwise the
            // casts yield null and every detector call throws.
            this.cmdTexts[1] = (ctrl as IUCDetector).LampDOn ? Lang.PS("关灯") : Lang.PS("开灯");
            // Slot 2 keeps the empty caption the base constructor gave it.
            this.cmdTexts[0] = Lang.PS("调零");
            this.connectToolStripMenuItem.Text = Lang.PS("连接");
            this.controlToolStripMenuItem.Text = Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = Lang.PS("显示");
            this.attributeToolStripMenuItem.Text = Lang.PS("属性");
            // Show and Attribute are offered only when the device has entries to list.
            this.showToolStripMenuItem.Visible =ctrl.Info.Count > 0;
            this.attributeToolStripMenuItem.Visible = ctrl.Attr.Count > 0;
        }

        /// <summary>
        /// Zeroing failures go to the message log as a warning as well as to a message box.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Throws before anything reaches the device if the instrument or detector is busy.
                CheckOperate();
                (ctrl as IUCDetector).SetZero(insManage);

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                // The entry is tagged ERROR and named after the device.
                insManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, ctrl.Name, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks for the opposite of the current lamp state. The caption follows on the next tick,
        /// not here.
        /// </summary>
        protected override void  pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same guard as zeroing, including the program-wavelength states.
                CheckOperate();
                (ctrl as IUCDetector).SwitchLamp(insManage, !(ctrl as IUCDetector).LampDOn);

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace how the connection dialog is opened.
        /// </summary>
        protected virtual void connectToolStripMenuItem_Click(object sender, EventArgs e)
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
                // Shows the current method form on this device's tab, or offers to create one.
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
                // A confirmed choice is saved through insManage and used by the next tick's label.
                ItemDlgShowDialog(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void attributeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AttrDlgShowDialog(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The base tick only queues the button repaint, so the caption set after it is the one
        /// drawn in the same cycle.
        /// </summary>
        protected override void timer1_Tick(object sender, EventArgs e)
        {
            // Refreshes the picture and label first; a base failure is already caught there, so
            // the caption update still runs.
            base.timer1_Tick(sender, e);
          

            this.cmdTexts[1] = (ctrl as IUCDetector).LampDOn ? Lang.PS("关灯") : Lang.PS("开灯");
        }

        /// <summary>
        /// Runs the instrument-wide check first. Detector operations are also refused while the
        /// detector is in either program state.
        /// </summary>
        protected override void CheckOperate()
        {
            base.CheckOperate();
            // Both Prog and ProgBlank block operation; other detector states pass.
            if ((ctrl as Detector).DtcrStatus == Detector.Status.Prog || (ctrl as Detector).DtcrStatus == Detector.Status.ProgBlank) throw new Exception(Lang.PS("正在程序波长,不能操作"));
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
        /// Only changes what differs from the base layout. Sizes set here are replaced by
        /// BasePbUC_SizeChanged whenever the tile is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.pbCtrl.Margin = new System.Windows.Forms.Padding(5);
            this.pbCtrl.Size = new System.Drawing.Size(219, 128);
            // 
            // lbCtrl
            // 
            this.lbCtrl.Location = new System.Drawing.Point(5, 131);
            this.lbCtrl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // cms
            // 
            this.cms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem,
            this.attributeToolStripMenuItem});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(176, 128);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.controlToolStripMenuItem.Text = "Control";
            this.controlToolStripMenuItem.Click += new System.EventHandler(this.controlToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // attributeToolStripMenuItem
            // 
            this.attributeToolStripMenuItem.Name = "attributeToolStripMenuItem";
            this.attributeToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.attributeToolStripMenuItem.Text = "Attribute";
            this.attributeToolStripMenuItem.Click += new System.EventHandler(this.attributeToolStripMenuItem_Click);
            // 
            // DtcrPbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "DtcrPbUC";
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            this.Controls.SetChildIndex(this.pbCmd0, 0);
            this.Controls.SetChildIndex(this.pbCmd1, 0);
            this.Controls.SetChildIndex(this.pbCmd2, 0);
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
