/*
 * Shows one instrument as a tile with its picture, its name and status, and the logged-in user,
 * and opens that instrument's window when the picture is left-clicked. The click handler runs a
 * fixed sequence of login or unlock, an instrument-count check, project selection and optional
 * re-creation of the window before showing it. Any step can end the sequence early by returning or
 * throwing. The insForm field is shared by every handler, and the click handler may replace it
 * with a new window. The context menu's logout and the periodic TimerUpdate read the same
 * InstruManage state the click handler writes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalteDor
{
    public partial class InstruUC : UserControl
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private InstruForm insForm;
        /// <summary>
        /// This constructor leaves insForm null, so TimerUpdate returns at once and the context
        /// menu keeps logout disabled.
        /// </summary>
        public InstruUC()
        {
            InitializeComponent();
        }
        public InstruUC(InstruForm insForm)
        {
            InitializeComponent();
            this.insForm = insForm;
            this.pbInstru.Tag = insForm;
            // The image path is the startup folder with Img appended and no separator inserted. A
            // missing file makes this overwrite Img on the shared instrument model with the
            // default, so later readers see the default path.
            if (!System.IO.File.Exists(Application.StartupPath + insForm.InstruManage.Instru.Img)) insForm.InstruManage.Instru.Img = SzUtil.Constant.IMAGE_INSTRU_DEFAULT;
            this.pbInstru.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + insForm.InstruManage.Instru.Img);
            this.toolTip1.SetToolTip(this.pbInstru, insForm.InstruManage.Instru.Name);

            logoutToolStripMenuItem.Text = SzUtil.Lang.PS("退出");
        }
        /// <summary>
        /// The delegate receives the current user when no instruments are configured and the
        /// operator agrees to configure them; a null OnShowConfig makes that a no-op.
        /// </summary>
        public delegate void DelegateShowConfig(CyroDor.WinUser user);
        public DelegateShowConfig OnShowConfig { get; set; }

        public InstruForm InsForm
        {
            get
            {
                return this.insForm;
            }
        }
        /// <summary>
        /// When true, a missing login is satisfied through DefaultLogin without showing the dialog.
        /// </summary>
        public bool NoLogin { get; set; }
        /// <summary>
        /// 点击图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbInstru_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button opens the window; the right button is left to the context
                // menu.
                if (e.Button != MouseButtons.Left) return;
                // An already visible window skips all setup below and is only brought forward.
                if (!insForm.Visible)
                {
                    if (insForm.InstruManage.User == null)
                    {
                        log.Debug("loginDlg 开始");
                        TalteDor.Dlg.LoginDlg dlg = new TalteDor.Dlg.LoginDlg();
                        if (NoLogin)
                        {
                            dlg.DefaultLogin();
                        }
                        else
                        {
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        // Both permission checks throw before User is assigned, so the catch shows
                        // the message and the next click asks for login again.
                        if (dlg.User.Role == null) throw new Exception(SzUtil.Lang.PS("没有权限"));
                        if (!dlg.User.Role.HasAuth(CyroDor.WinUserRoleAuth.InstruManage)) throw new Exception(SzUtil.Lang.PS("没有权限"));
                        insForm.InstruManage.User = dlg.User;
                        insForm.InstruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, SzUtil.Lang.PS("无"), SzUtil.Lang.PS("用户[{0}]登录", dlg.User.UserName)));
                        log.Debug("loginDlg 结束");
                    }
                    else if (insForm.UserLocked)
                    {
                        TalteDor.Dlg.LoginDlg dlg = new TalteDor.Dlg.LoginDlg();
                        dlg.LoginLockUser(insForm.InstruManage.User.UserName);

                        if (dlg.ShowDialog() != DialogResult.OK) return;

                    }
                    // With no instruments the click always ends here, whether or not the
                    // configuration callback runs.
                    if (insForm.InstruManage.Ctrls.Count == 0)
                    {
                        if (MessageBox.Show(SzUtil.Lang.PS("没有仪器,是否配置仪器"), SzUtil.Lang.PS("提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                            if (this.OnShowConfig != null)
                                this.OnShowConfig(insForm.InstruManage.User);
                        return;
                    }
                    // The project is chosen once; later clicks reuse the project stored by
                    // SetProject.
                    if (insForm.InstruManage.Project == null)
                    {
                        log.Debug("projDlg 开始");
                        TalteDor.Dlg.ChooseProjectDlg dlg = new TalteDor.Dlg.ChooseProjectDlg(insForm.InstruManage.User);
                        if (dlg.ShowDialog() != DialogResult.OK) return;
                        insForm.InstruManage.SetProject(dlg.Project);

                        log.Debug("projDlg 结束");
                    }

                    log.Debug("pbInstru_MouseClick 开始");
                    // When NeedInit is set, a new window is built on the same InstruManage and
                    // replaces the field, so later clicks, logout and TimerUpdate use it.
                    if (this.insForm.InstruManage.NeedInit)
                    {
                        insForm = new InstruForm(insForm.InstruManage);
                        insForm.Init();
                    }

                    insForm.UserLocked = false;
                    // Shown first: ShowInit fills the trees through Invoke, which needs the window's handle.
                    insForm.Show();
                    insForm.ShowInit();
                    insForm.InstruManage.FormOpen(true);

                }
                insForm.Show();
                // Setting TopMost on and then off raises the window above others without leaving
                // it pinned there.
                insForm.TopMost = true;
                insForm.TopMost = false;

                if (this.insForm.WindowState == FormWindowState.Minimized)
                    this.insForm.WindowState = FormWindowState.Normal;
                log.Debug("pbInstru_MouseClick 结束");
            }
            catch (Exception ex)
            {
                // Every failure, including the permission exceptions above, is logged with its
                // stack trace and shown to the operator.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 定时刷新用户和状态
        /// </summary>
        public void TimerUpdate()
        {
            if (this.insForm == null) return;
            lbUser.Text = insForm.InstruManage.User != null ? insForm.InstruManage.User.UserName : SzUtil.Lang.PS("未登录");
            // The status goes on a second line in brackets; for example, name "A" and status
            // "Idle" display as "A", then "(Idle)".
            lbName.Text = insForm.InstruManage.Instru.Name + "\r\n(" + insForm.InstruManage.StatusValue + ")";
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With a project open, Exit does the logout; otherwise the logout is recorded in
                // the message log and only the user is cleared.
                if (this.insForm != null && insForm.InstruManage.Project != null)//如果试验已开始,使用退出功能
                    insForm.Exit();
                else
                {
                    insForm.InstruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, SzUtil.Lang.PS("无"), SzUtil.Lang.PS("用户[{0}]退出", insForm.InstruManage.User.UserName)));
                    insForm.InstruManage.User = null;
                }

            }
            catch (Exception exp)
            {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                MessageBox.Show(exp.Message);
            }
        }

        private void cmsInstru_Opening(object sender, CancelEventArgs e)
        {
            // Logout is enabled only when a window exists and someone is logged in, so the else
            // branch above always has a user to name.
            this.logoutToolStripMenuItem.Enabled = insForm != null && insForm.InstruManage.User != null;
        }
    }
}
