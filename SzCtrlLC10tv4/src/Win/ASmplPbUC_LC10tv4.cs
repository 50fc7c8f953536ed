/*
 * Device panel for the autosampler. Its right-click menu opens the base connection, method and
 * display dialogs. Its first command button asks for a wash count and sends a wash to the
 * controller. The other two command buttons are hidden, leaving wash as the only command offered
 * here.
 */
using System;
using System.Windows.Forms;
using SelbeRo.CtrlPbUC;
using SelbeRo.Ctrl;
using SzUtil;
using SelbeRo.Manage;
namespace SzCtrlLC10tv4.Win
{
    public class ASmplPbUC_LC10tv4 : BasePbUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cms;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripMenuItem controlToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;

        public ASmplPbUC_LC10tv4(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            // InitializeComponent must run first because it creates the menu items whose English
            // captions are replaced below with localized text.
            InitializeComponent();

            connectToolStripMenuItem.Text = Lang.PS("连接");
            controlToolStripMenuItem.Text = Lang.PS("当前方法");
            showToolStripMenuItem.Text = Lang.PS("显示");

            // cmdTexts[0] labels the first command button, the one handled by pbCmd0_MouseClick.
            cmdTexts[0] = Lang.PS("清洗");

            this.pbCmd1.Visible = this.pbCmd2.Visible = false;
        }
        /// <summary>
        /// Each menu handler delegates to a base dialog and turns any exception into a log entry
        /// and a message box, so errors stay inside the click event.
        /// </summary>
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
                CtrlDlgShow(sender,e);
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
                ItemDlgShowDialog(sender,e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// CheckOperate runs before the dialog, so when it throws the dialog never opens and no
        /// wash is sent. Cancelling the dialog also sends nothing. On OK, the chosen WashCount goes
        /// to ctrl, which must implement IUCASampler_LC10tv4.
        /// </summary>
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                this.CheckOperate();

                WashDlg dlg = new WashDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    int count = dlg.WashCount;
                    (ctrl as IUCASampler_LC10tv4).Wash(insManage, count);
                }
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.showToolStripMenuItem});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(153, 92);
            // 
            // ASmplPbUC_Welratra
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
    }
}
