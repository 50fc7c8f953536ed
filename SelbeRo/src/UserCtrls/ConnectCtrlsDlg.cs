/*
 * Shows one row per controller of an instrument manager, with its name, product, link description
 * and connection state, and lets the user open the selected controller's link dialog and connect.
 * The constructor localizes the captions and fills the list. After each connect attempt, failed or
 * not, the list is rebuilt so the status column shows the new state. A double-click on a row runs
 * the same handler as the connect button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Lists the instrument's controllers with their links; the selected one's link dialog is
    /// opened and connected as from its panel tile.
    /// </summary>
    public class ConnectCtrlsDlg : Form
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Source of the controller list and of the instrument name in the caption; set once by the
        /// constructor.
        /// </summary>
        private InstruManage insManage;

        private ListView lvCtrls;
        private ColumnHeader clmName;
        private ColumnHeader clmProduct;
        private ColumnHeader clmCom;
        private ColumnHeader clmStatus;
        private Button btnConnect;
        private Button btnClose;
        private IContainer components = null;

        public ConnectCtrlsDlg(InstruManage insManage)
        {
            InitializeComponent();
            this.insManage = insManage;

            this.Text = Lang.PS("连接设置") + "(" + insManage.Instru.Name + ")";
            clmName.Text = Lang.PS("名称");
            clmProduct.Text = Lang.PS("型号");
            clmCom.Text = Lang.PS("通讯");
            clmStatus.Text = Lang.PS("状态");
            btnConnect.Text = Lang.PS("连接设置");
            btnClose.Text = Lang.PS("关闭");
            UpdateCtrls();
        }

        private void UpdateCtrls()
        {
            // Rebuilt from scratch on every call, so repeated refreshes leave no duplicate rows.
            lvCtrls.Items.Clear();
            foreach (WinCtrl ctrl in insManage.Ctrls)
            {
                // Only a MyCtrl exposes a Com, so any other controller, or one with no Com, shows
                // the localized "none" text in the link column.
                MyCtrl myCtrl = ctrl as MyCtrl;
                ListViewItem item = new ListViewItem(ctrl.Name);
                item.SubItems.Add(ctrl.Product);
                item.SubItems.Add(myCtrl == null || myCtrl.Com == null ? Lang.PS("无") : myCtrl.Com.GetDescrip());
                item.SubItems.Add(ctrl.IsConnect ? Lang.PS("已连接") : Lang.PS("未连接"));
                // The controller itself is stored on the row, so the connect handler reaches it
                // without a lookup.
                item.Tag = ctrl;
                lvCtrls.Items.Add(item);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Also reached by double-click, which can fire with nothing selected.
            if (lvCtrls.SelectedItems.Count == 0)
                return;
            try
            {
                (lvCtrls.SelectedItems[0].Tag as WinCtrl).ComDlgShowAndConnect();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
            // Runs whether or not the call threw, so the status column is refreshed in both cases.
            UpdateCtrls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvCtrls = new ListView();
            this.clmName = new ColumnHeader();
            this.clmProduct = new ColumnHeader();
            this.clmCom = new ColumnHeader();
            this.clmStatus = new ColumnHeader();
            this.btnConnect = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lvCtrls
            // 
            this.lvCtrls.Columns.AddRange(new ColumnHeader[] { this.clmName, this.clmProduct, this.clmCom, this.clmStatus });
            this.lvCtrls.FullRowSelect = true;
            this.lvCtrls.HideSelection = false;
            this.lvCtrls.Location = new Point(12, 12);
            this.lvCtrls.MultiSelect = false;
            this.lvCtrls.Name = "lvCtrls";
            this.lvCtrls.Size = new Size(460, 200);
            this.lvCtrls.TabIndex = 0;
            this.lvCtrls.UseCompatibleStateImageBehavior = false;
            this.lvCtrls.View = View.Details;
            this.lvCtrls.DoubleClick += new EventHandler(this.btnConnect_Click);
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            this.clmName.Width = 100;
            // 
            // clmProduct
            // 
            this.clmProduct.Text = "Product";
            this.clmProduct.Width = 90;
            // 
            // clmCom
            // 
            this.clmCom.Text = "Com";
            this.clmCom.Width = 170;
            // 
            // clmStatus
            // 
            this.clmStatus.Text = "Status";
            this.clmStatus.Width = 80;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new Point(316, 222);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new Size(75, 23);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(397, 222);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ConnectCtrlsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(484, 257);
            this.Controls.Add(this.lvCtrls);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectCtrlsDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ConnectCtrlsDlg";
            this.ResumeLayout(false);
        }
    }
}
