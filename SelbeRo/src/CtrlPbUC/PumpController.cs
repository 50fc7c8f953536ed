/*
 * A pump tile control built on BasePbUC, plus a small checked-list dialog. The tile localizes its
 * three command labels and four context-menu entries, and it hides the Show and Attribute entries
 * when the controller has no info or attribute items. Every command and menu handler runs inside
 * try/catch, logs the message and stack trace, then shows the message to the user. Each pump
 * command first calls CheckOperate, which adds a gradient-running refusal to the base checks.
 * ShowItemDlg takes a list of labels and preselected indices, and on OK returns the indices that
 * are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using log4net;

namespace SelbeRo.CtrlPbUC
{
    public class PumpPbUC : BasePbUC
    {
        /// <summary>
        /// One static logger is shared by all instances and named after the declaring type.
        /// </summary>
        private static ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ContextMenuStrip cms;
        public ToolStripMenuItem connectToolStripMenuItem;
        public ToolStripMenuItem controlToolStripMenuItem;
        public ToolStripMenuItem showToolStripMenuItem;
        public ToolStripMenuItem attributeToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        public PumpPbUC()
        {
            InitializeComponent();
        }

        public PumpPbUC(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();
            // The labels follow the same order as the handlers below: pbCmd0 runs, pbCmd1 stops,
            // pbCmd2 purges.
            cmdTexts[0] = SzUtil.Lang.PS("运行");
            cmdTexts[1] = SzUtil.Lang.PS("停止");
            cmdTexts[2] = SzUtil.Lang.PS("清洗");

            connectToolStripMenuItem.Text = SzUtil.Lang.PS("连接");
            controlToolStripMenuItem.Text = SzUtil.Lang.PS("当前方法");
            showToolStripMenuItem.Text = SzUtil.Lang.PS("显示");
            attributeToolStripMenuItem.Text = SzUtil.Lang.PS("属性");

            // This is evaluated once, at construction, so later changes to Info or Attr do not
            // change the menu.
            showToolStripMenuItem.Visible = ctrl.Info.Count > 0;
            attributeToolStripMenuItem.Visible = ctrl.Attr.Count > 0;
        }      

        protected virtual void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the dialog is caught here instead of escaping the click
                // event.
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

        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // CheckOperate throws before the run command if the base checks fail or a gradient
                // is running; the catch below turns that into a message box.
                CheckOperate();
                (ctrl as CtrlUC.IUCPump).Run(true);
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
                // The stop button does two jobs: while the pump is purging it ends the purge,
                // otherwise it sends Run(false).
                if ((ctrl as CtrlUC.IUCPump).PumpStatus == SelbeRo.Ctrl.Pump.Status.Purge)
                    (ctrl as CtrlUC.IUCPump).PurgeStop();
                else
                    (ctrl as CtrlUC.IUCPump).Run(false);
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
                // The purge dialog takes a list of pumps; here it holds only this tile's pump.
                List<CtrlUC.IUCPump> pumps = new List<CtrlUC.IUCPump>();
                pumps.Add(ctrl as CtrlUC.IUCPump);
                CtrlUC.PumpPurgeDlg dlg = new CtrlUC.PumpPurgeDlg(pumps);
                // These prefill the dialog; the values read back after OK are whatever the user
                // left in it.
                dlg.Flow = 4;
                dlg.Time = 5;
                // Cancel or close skips PurgeStart, so the pump state is left as it was.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (ctrl as CtrlUC.IUCPump).PurgeStart(dlg.Flow, dlg.Time);
                }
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

        protected override void CheckOperate()
        {
            base.CheckOperate();
            // Unlike the handlers, this casts ctrl to Ctrl.Pump rather than IUCPump to read the
            // sub-status.
            if ((ctrl as Ctrl.Pump).PumpSStatus == SelbeRo.Ctrl.Pump.SStatus.RunGrad)
                throw new Exception(SzUtil.Lang.PS("正在走梯度,不能操作"));
        }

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
            this.pbCtrl.Size = new System.Drawing.Size(220, 135);
            // 
            // lbCtrl
            // 
            this.lbCtrl.Location = new System.Drawing.Point(0, 140);
            this.lbCtrl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lbCtrl.Size = new System.Drawing.Size(220, 75);
            // 
            // pbCmd0
            // 
            this.pbCmd0.Location = new System.Drawing.Point(4, 215);
            this.pbCmd0.Margin = new System.Windows.Forms.Padding(5);
            this.pbCmd0.Size = new System.Drawing.Size(68, 31);
            // 
            // pbCmd1
            // 
            this.pbCmd1.Location = new System.Drawing.Point(76, 215);
            this.pbCmd1.Margin = new System.Windows.Forms.Padding(5);
            this.pbCmd1.Size = new System.Drawing.Size(68, 31);
            // 
            // pbCmd2
            // 
            this.pbCmd2.Location = new System.Drawing.Point(148, 215);
            this.pbCmd2.Margin = new System.Windows.Forms.Padding(5);
            this.pbCmd2.Size = new System.Drawing.Size(68, 31);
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
            // PumpPbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PumpPbUC";
            this.Size = new System.Drawing.Size(220, 240);
            this.Controls.SetChildIndex(this.pbCmd0, 0);
            this.Controls.SetChildIndex(this.pbCmd1, 0);
            this.Controls.SetChildIndex(this.pbCmd2, 0);
            this.Controls.SetChildIndex(this.pbCtrl, 0);
            this.Controls.SetChildIndex(this.lbCtrl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// A modal chooser. Set Items and optionally CheckedIndexs before showing it, then read
    /// CheckedIndexs after DialogResult.OK.
    /// </summary>
    public class ShowItemDlg : Form
    {
        private CheckedListBox clbShow;
        private Button btnOk;
        private Button btnCancel;

        public List<string> Items { get; set; }
        /// <summary>
        /// This is both input (preselected positions in Items) and output (positions checked when
        /// OK was pressed).
        /// </summary>
        public List<int> CheckedIndexs { get; set; }

        private System.ComponentModel.IContainer components = null;

        public ShowItemDlg()
        {
            InitializeComponent();
            this.Text = SzUtil.Lang.PS("显示选项");
            btnCancel.Text = SzUtil.Lang.PS("取消");
            btnOk.Text = SzUtil.Lang.PS("确定");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A fresh list replaces the input. For example, with Items ["A","B","C"] and only B
            // checked, it becomes [1].
            CheckedIndexs = new List<int>();
            for (int i = 0; i < clbShow.Items.Count; i++)
            { 
                if (clbShow.GetItemChecked(i))
                    CheckedIndexs.Add(i); 
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CheckedIndexs is left unchanged, so the caller still sees the list it passed in.
            DialogResult = DialogResult.Cancel;
        }

        private void ShowItemDlg_Load(object sender, EventArgs e)
        {
            // With null Items the list stays empty and CheckedIndexs is ignored.
            if (Items != null)
            {
                clbShow.Items.AddRange(Items.ToArray());
                if (CheckedIndexs != null)
                {
                    // Looping over Items bounds the check, so indices outside 0..Items.Count-1 in
                    // CheckedIndexs are skipped, and duplicate indices only re-check the same
                    // item.
                    for (int i = 0; i < Items.Count; i++)
                    {
                        if (CheckedIndexs.Contains(i))
                            clbShow.SetItemChecked(i, true);
                    }
                }
            }
        }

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.clbShow = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbShow
            // 
            this.clbShow.CheckOnClick = true;
            this.clbShow.FormattingEnabled = true;
            this.clbShow.Location = new System.Drawing.Point(12, 12);
            this.clbShow.Name = "clbShow";
            this.clbShow.Size = new System.Drawing.Size(174, 180);
            this.clbShow.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(209, 30);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(209, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShowItemDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 206);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.clbShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowItemDlg";
            this.Text = "ShowItemDlg";
            this.Load += new System.EventHandler(this.ShowItemDlg_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
