/*
 * Shows one instrument controller as a tile: a picture that switches between connected and
 * disconnected images, a label listing chosen info entries, and three text buttons along the
 * bottom. The (MyCtrl, InstruManage) constructor supplies the controller and manager. Load then
 * takes the stored display selection, sets the first image, runs one timer tick at once and starts
 * the 500 ms timer that keeps the image and label current. The dialog helpers log and rethrow
 * their exceptions to the caller, and the three button click handlers are empty virtual hooks.
 */
using log4net;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeRo.CtrlPbUC
{    
    public class BasePbUC : UserControl
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Last seen IsOpen state of ctrl.Com, starting false; timer1_Tick compares against it so
        /// the image is rebuilt only when the port state changes.
        /// </summary>
        private bool connected;

        protected List<CyroDor.WinCtrl> ctrls;
        /// <summary>
        /// Positions in ctrl.Info shown in the label; while null the tick skips the label update.
        /// </summary>
        protected List<int> showIndexs;

        protected MyCtrl ctrl;
        protected InstruManage insManage;
        /// <summary>
        /// Captions for pbCmd0, pbCmd1 and pbCmd2 by index; pbCmd_Paint reads entries 0 to 2, so it
        /// must hold at least three.
        /// </summary>
        protected string[] cmdTexts;
        
        protected Communicate.BaseComDlg comdlg;

        protected System.Windows.Forms.PictureBox pbCtrl;
        protected System.Windows.Forms.Label lbCtrl;
        protected System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip;
        protected System.Windows.Forms.PictureBox pbCmd0;
        protected System.Windows.Forms.PictureBox pbCmd1;
        protected System.Windows.Forms.PictureBox pbCmd2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves ctrl null, so Load returns at once and the timer is never started.
        /// </summary>
        public BasePbUC()
        {
            this.InitializeComponent();
        }

        public BasePbUC(MyCtrl ctrl, InstruManage insManage)
        {
            this.InitializeComponent();
            this.lbCtrl.Text = "";        
            this.showIndexs = ctrl.DisplayIds;
            this.ctrl = ctrl;
            this.ctrls = insManage.Ctrls;
            this.insManage = insManage;           
            // All three captions start empty, so every button hides on its first paint unless a
            // subclass sets a caption first.
            this.cmdTexts = new string[] { "", "" ,""};
            // One Image loaded from the file is shared by all three buttons.
            this.pbCmd0.BackgroundImage = this.pbCmd1.BackgroundImage = this.pbCmd2.BackgroundImage = Image.FromFile(Constant.IMAGE_ICON_BTNBG);
        }

        public MyCtrl Ctrl
        {
            get
            {
                return ctrl;
            }
        }

        private void BasePbUC_Load(object sender, EventArgs e)
        {
            if (ctrl == null) return;
          
            List<int> indexs = insManage.GetCtrlDisplay(ctrl.Id);
            // An empty stored list keeps the controller's DisplayIds instead of hiding every
            // entry.
            if (indexs.Count > 0) showIndexs = indexs;
            // A null Com counts as disconnected here.
            this.pbCtrl.BackgroundImage =new Bitmap( Constant.FILE_DIR_CTRL + ((ctrl.Com != null && ctrl.Com.IsOpen) ? ctrl.ConnImage : ctrl.DisconnImage));
            // Fills the label at once instead of waiting for the first 500 ms interval.
            timer1_Tick(null, null);
            timer1.Enabled = true;
            toolTip.SetToolTip(this.pbCtrl, Lang.PS("右键查看功能操作"));
        }

        public void ComDlgShowDialog()
        {
            
            try
            {
               

                // The exception goes through the catch below, so it is logged and rethrown to the
                // caller.
                if (ctrl.IsSampling) throw new Exception(Lang.PS("正在进样,不能操作"));
               
                ctrl.ComDlgShowAndConnect();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// When the manager has no current controls form and is not sampling, the user is asked
        /// whether to create one; creating needs InstruManage_EditICFile. Answering No leaves dlg
        /// null, so nothing is shown.
        /// </summary>
        protected void CtrlDlgShow(object sender, EventArgs e)
        {
            try
            {
                WinCtrlsForm dlg = insManage.CurrCtrlsForm;
                if (dlg == null)
                {
                    if (insManage.IsSampling) throw new Exception(Lang.PS("没有当前方法"));
                    if (MessageBox.Show(Lang.PS("没有当前方法,是否新建当前方法?"), Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (!insManage.User.Role.HasAuth(CyroDor.WinUserRoleAuth.InstruManage_EditICFile)) throw new Exception(Lang.PS("没有权限"));
                        dlg = insManage.NewCtrlsForm(null) as WinCtrlsForm;
                        dlg.LoadCurrent();
                    }
                }
                if (dlg!=null)
                {
                    log.Debug("dlg.Show start");
                    dlg.Show();
                    log.Debug("dlg.SetCurrentTabPage start");
                    dlg.SetCurrentTabPage(ctrl);
                    log.Debug("dlg.SetCurrentTabPage end");
                    // Setting TopMost on and then off brings the form to the front without keeping
                    // it above other windows.
                    dlg.TopMost = true;
                    dlg.TopMost = false;
                }
                
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Lists the keys of ctrl.Info, skipping null keys, pre-checks the current showIndexs, and
        /// on OK stores the new selection both here and through UpdateCtrlDisplay.
        /// </summary>
        protected void ItemDlgShowDialog(object sender, EventArgs e)
        {
            try
            {
                ShowItemDlg dlg = new ShowItemDlg();
                List<int> indexs = insManage.GetCtrlDisplay(ctrl.Id);
                if (indexs.Count > 0) showIndexs = indexs;


                List<string> items = new List<string>();
                List<System.Collections.DictionaryEntry> info = ctrl.Info;
                foreach (System.Collections.DictionaryEntry di in info)
                {
                    if (di.Key == null) continue;
                    items.Add(di.Key.ToString());
                }
                dlg.Items = items;
                dlg.CheckedIndexs = showIndexs;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    showIndexs = dlg.CheckedIndexs;
                    insManage.UpdateCtrlDisplay(ctrl.Id, showIndexs);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Each attribute is listed as key:value; a null value gives "key:" and a null key is
        /// skipped.
        /// </summary>
        protected void AttrDlgShowDialog(object sender, EventArgs e)
        {
            try
            {
                AttrDlg dlg = new AttrDlg();
                List<string> items = new List<string>();
                List<System.Collections.DictionaryEntry> attr = ctrl.Attr;
                foreach (System.Collections.DictionaryEntry di in attr)
                {
                    if (di.Key == null) continue;
                    string val = di.Value == null ? "" : di.Value.ToString();
                    items.Add(di.Key.ToString() + ":" + val);
                }
                dlg.Items = items;
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Virtual hook that by default passes the check to the manager.
        /// </summary>
        protected virtual void CheckOperate()
        {
            insManage.CheckOperate();
        }

        protected virtual void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // With a null Com the image stays as Load set it.
                if (ctrl.Com != null && connected != ctrl.Com.IsOpen)
                {
                    this.pbCtrl.BackgroundImage = new Bitmap(Constant.FILE_DIR_CTRL + (ctrl.IsConnect ? ctrl.ConnImage : ctrl.DisconnImage));
                    connected = ctrl.Com.IsOpen;
                }
                // Repaints the buttons every tick so pbCmd_Paint picks up changed captions or
                // Enabled states.
                this.pbCmd0.Invalidate();
                this.pbCmd1.Invalidate();
                this.pbCmd2.Invalidate();

                if (showIndexs == null) return;

                List<System.Collections.DictionaryEntry> info = ctrl.Info;
                // Dropping null-key entries first keeps these positions in line with the key list
                // shown by ItemDlgShowDialog.
                info.RemoveAll(delegate(System.Collections.DictionaryEntry d) { return d.Key == null; });
                string display = "";
                // For example, with Info entries T:25, P:1, F:3 and showIndexs {0, 2}, display
                // becomes "T:25\nF:3\n", placed under the "<Product-Name>" heading.
                for (int i = 0; i < info.Count; i++)
                {
                    if (!showIndexs.Contains(i)) continue;
                    display = display + info[i].Key + ":" + info[i].Value + "\n";
                }
                this.lbCtrl.Text = "<" + ctrl.Product + "-" + ctrl.Name + ">\r\n" + display;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message); 
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Empty hooks; subclasses override them to act on a button click.
        /// </summary>
        protected virtual void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            
            
        }
        protected virtual void pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            
        }
        protected virtual void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
           
        }

        /// <summary>
        /// For the designer size 164 by 204: pbCtrl height is 101, btnb and btnd are 3, btnw is
        /// (164 - 6 - 6) / 3 = 50, buttons sit at x 3, 56 and 109 with y 179, and the label starts
        /// at y 106 with height 73. Button height stays the designer's 25.
        /// </summary>
        private void BasePbUC_SizeChanged(object sender, EventArgs e)
        {
            pbCtrl.Location = new System.Drawing.Point(0, 0);
            pbCtrl.Width = Width;
            pbCtrl.Height = (int)(Width * 0.618);

            int btnb = (int)(Width * 0.02);
            int btnh = 25;
            int btnd = (int)(Width * 0.02);
            int btnw = (Width - btnd * 2 - btnb * 2) / 3;
            pbCmd0.Width = pbCmd1.Width = pbCmd2.Width = btnw;
            pbCmd0.Location = new System.Drawing.Point(btnb, Height-btnh);
            pbCmd1.Location = new System.Drawing.Point(btnb + btnd + btnw, Height - btnh);
            pbCmd2.Location = new System.Drawing.Point(btnb + btnd*2 + btnw*2, Height - btnh);

            lbCtrl.Location = new System.Drawing.Point(pbCtrl.Location.X, pbCtrl.Height + 5);
            lbCtrl.Width = pbCtrl.Width;
            lbCtrl.Height = pbCmd0.Location.Y - lbCtrl.Location.Y;
        }

        /// <summary>
        /// Centers the caption of whichever button raised the event; any sender other than pbCmd0
        /// or pbCmd1 uses cmdTexts[2]. An empty caption hides the button and draws nothing, and a
        /// disabled button is drawn in gray.
        /// </summary>
        private void pbCmd_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pb = sender as PictureBox;

            if (cmdTexts == null) return;
            var font = new Font("宋体", 9);
            string txt = pb == pbCmd0 ? cmdTexts[0] : pb == pbCmd1 ? cmdTexts[1] : cmdTexts[2];

            if (txt == string.Empty) { pb.Visible = false; return; }
            var size = e.Graphics.MeasureString(txt, font);
            var brush = pb.Enabled ? Brushes.Black : Brushes.Gray;
            var point = new PointF((pb.Width - size.Width) / 2, (pb.Height - size.Height) / 2);
            e.Graphics.DrawString(txt, font, brush, point);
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
        /// Creates the child controls used by both constructors, so it must run before they touch
        /// lbCtrl or the button images.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbCtrl = new System.Windows.Forms.PictureBox();
            this.lbCtrl = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pbCmd0 = new System.Windows.Forms.PictureBox();
            this.pbCmd1 = new System.Windows.Forms.PictureBox();
            this.pbCmd2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).BeginInit();
            this.SuspendLayout();
            // 
            // pbCtrl
            // 
            this.pbCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCtrl.Location = new System.Drawing.Point(3, 3);
            this.pbCtrl.Name = "pbCtrl";
            this.pbCtrl.Size = new System.Drawing.Size(160, 99);
            this.pbCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCtrl.TabIndex = 0;
            this.pbCtrl.TabStop = false;
            // 
            // lbCtrl
            // 
            this.lbCtrl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCtrl.Location = new System.Drawing.Point(3, 105);
            this.lbCtrl.Name = "lbCtrl";
            this.lbCtrl.Size = new System.Drawing.Size(157, 64);
            this.lbCtrl.TabIndex = 1;
            this.lbCtrl.Text = "label1";
            this.lbCtrl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pbCmd0
            // 
            this.pbCmd0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCmd0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCmd0.Location = new System.Drawing.Point(3, 172);
            this.pbCmd0.Name = "pbCmd0";
            this.pbCmd0.Size = new System.Drawing.Size(45, 25);
            this.pbCmd0.TabIndex = 5;
            this.pbCmd0.TabStop = false;
            this.pbCmd0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbCmd0_MouseClick);
            this.pbCmd0.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCmd_Paint);
            // 
            // pbCmd1
            // 
            this.pbCmd1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCmd1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCmd1.Location = new System.Drawing.Point(59, 172);
            this.pbCmd1.Name = "pbCmd1";
            this.pbCmd1.Size = new System.Drawing.Size(45, 25);
            this.pbCmd1.TabIndex = 6;
            this.pbCmd1.TabStop = false;
            this.pbCmd1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbCmd1_MouseClick);
            this.pbCmd1.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCmd_Paint);
            // 
            // pbCmd2
            // 
            this.pbCmd2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCmd2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCmd2.Location = new System.Drawing.Point(115, 172);
            this.pbCmd2.Name = "pbCmd2";
            this.pbCmd2.Size = new System.Drawing.Size(45, 25);
            this.pbCmd2.TabIndex = 7;
            this.pbCmd2.TabStop = false;
            this.pbCmd2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbCmd2_MouseClick);
            this.pbCmd2.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCmd_Paint);
            // 
            // BasePbUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbCmd2);
            this.Controls.Add(this.pbCmd1);
            this.Controls.Add(this.pbCmd0);
            this.Controls.Add(this.pbCtrl);
            this.Controls.Add(this.lbCtrl);
            this.Name = "BasePbUC";
            this.Size = new System.Drawing.Size(164, 204);
            this.Load += new System.EventHandler(this.BasePbUC_Load);
            this.SizeChanged += new System.EventHandler(this.BasePbUC_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
