/*
 * The main window shows one InstruUC tile per instrument manager of ConfigManage and keeps the
 * tiles current with a one-second timer. The constructor reads the static managers at once, builds
 * the devices and the instrument configuration (falling back to the default one), and then builds
 * the tiles. Each toolbar entry asks for a login before it opens its window. UpdateInstruIcons
 * rebuilds the tiles at start-up and again when the configuration window reports changed
 * instruments. Closing is refused while any instrument samples; otherwise Restart makes the open
 * instrument windows really close, and the configuration is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using CyroDor.Win;
using log4net;
using SzUtil;
using TalteDor.Config;
using TalteDor.Dlg;
using TalteDor.Project;

namespace TalteDor
{
    /// <summary>
    /// The main window: one icon per instrument, and the entries to configuration, projects,
    /// chromatogram and calibration. The host (Work) hands over the managers through the static
    /// members before it creates the window.
    /// </summary>
    public class MainForm : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The constructor reads ConfigManage at once, so it must already be set when MainForm is
        /// created.
        /// </summary>
        public static IWinConfigManage ConfigManage { get; set; }
        public static IWinUserManage UserManage { get; set; }
        public static IWinProjectManage ProjectManage { get; set; }
        public static IWinChrcalManage ChromManage { get; set; }
        /// <summary>
        /// ChromManage and CalibManage share one interface; tsbtnChrcal_Click picks one of them by
        /// the button that was clicked.
        /// </summary>
        public static IWinChrcalManage CalibManage { get; set; }
        public static IWinLoggerManage LoggerManage { get; set; }
        public static IWinIdentifyManage IdentifyManage { get; set; }
        public static string Version { get; set; }
        /// <summary>
        /// Set while the program closes: the instrument windows then really close instead of
        /// hiding.
        /// </summary>
        public static bool Restart { get; set; }

        private string[] fileNames;
        private ToolStrip tsMain;
        private ToolStripButton tsbtnConfig;
        private ToolStripButton tsbtnProject;
        private ToolStripButton tsbtnChrom;
        private ToolStripButton tsbtnCalib;
        private ToolStripButton tsbtnExit;
        private FlowLayoutPanel flpInstru;
        /// <summary>
        /// Ticks every 1000 ms. It is enabled at the end of the constructor and disabled in
        /// FormClosing before the configuration is saved.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// fileNames (may be null) are files given on the command line, opened after a login.
        /// </summary>
        public MainForm(string[] fileNames)
        {
            InitializeComponent();
            this.fileNames = fileNames;

            // The INI value is joined to the icon directory, and Constant.IMAGE_ICON_VI is passed
            // as the fallback to ConvertParseValue; the result is used as the bitmap path.
            var fileUrl = ConfigManage.GetINIConfigValue("app_ico");
            fileUrl = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + fileUrl, Constant.IMAGE_ICON_VI, typeof(string));
            Icon = Icon.FromHandle(new Bitmap(fileUrl).GetHicon());
            Text = ConfigManage.Name + " " + Version;
            tsbtnConfig.Text = Lang.PS("仪器配置");
            tsbtnProject.Text = Lang.PS("项目管理");
            tsbtnChrom.Text = Lang.PS("谱图处理");
            tsbtnCalib.Text = Lang.PS("校正");
            tsbtnExit.Text = Lang.PS("退出");

            // The devices first; the saved configuration puts them on the instruments, or, when
            // there is none yet or it does not fit the devices (none without an edition), the
            // default one is used.
            ConfigManage.InitCtrls();
            try
            {
                ConfigManage.InitByConfig();
                ConfigManage.UpdateInstruManagesCtrls();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // If InitByDefault throws as well, the exception leaves the constructor and
                // reaches the catch around Application.Run in Work.
                ConfigManage.InitByDefault();
                ConfigManage.UpdateInstruManagesCtrls();
            }
            // The tiles are built only after the managers have their devices.
            UpdateInstruIcons();
            // The timer starts last, so Tick only ever sees tiles that are fully built.
            timer1.Enabled = true;
        }

        /// <summary>
        /// One icon per instrument manager. An instrument still listed keeps its window (it may be
        /// open) and gets a new icon for its name and picture; the windows of deleted ones go.
        /// </summary>
        private void UpdateInstruIcons()
        {
            // The windows are collected before the tiles are disposed so they can be reused.
            // ToList is needed because disposing a tile removes it from flpInstru.Controls while
            // the loop runs.
            List<InstruForm> forms = flpInstru.Controls.OfType<InstruUC>().Select(u => u.InsForm).ToList();
            foreach (Control c in flpInstru.Controls.OfType<InstruUC>().ToList())
                c.Dispose();
            foreach (IWinInstruManage m in ConfigManage.InstruManages)
            {
                // Managers are matched by reference. Example: with old tiles for A and B and
                // managers now B and C, B's window is reused, C gets a new window, and A's window
                // is disposed in the last loop.
                InstruForm form = forms.Find(u => u.InstruManage == m);
                if (form != null) forms.Remove(form);
                else form = new InstruForm(m);
                InstruUC uc = new InstruUC(form);
                // Lets the tile start configuration through ShowConfig with a user.
                uc.OnShowConfig = ShowConfig;
                flpInstru.Controls.Add(uc);
                // An immediate update shows the state without waiting up to one tick.
                uc.TimerUpdate();
            }
            foreach (InstruForm form in forms)
                form.Dispose();
        }

        /// <summary>
        /// The login dialog; null when cancelled.
        /// </summary>
        private WinUser Login()
        {
            LoginDlg dlg = new LoginDlg();
            return dlg.ShowDialog() == DialogResult.OK ? dlg.User : null;
        }

        /// <summary>
        /// Configuration by a logged-in user with the configuration right; the closing window logs
        /// the user out, and the configuration is saved.
        /// </summary>
        private void ShowConfig(WinUser user)
        {
            try
            {
                // A user with no role counts as having no configuration right.
                if (user.Role == null || !user.Role.HasAuth(WinUserRoleAuth.ConfigManage))
                    throw new Exception(Lang.PS("没有权限"));
                // A program without devices (no edition) has nothing to configure.
                if (ConfigManage.Ctrls == null) throw new Exception(Lang.PS("没有仪器"));
                ConfigManage.User = user;
                ConfigManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]登录", user.UserName)));
                ConfigManageForm form = new ConfigManageForm();
                // The configuration window can rebuild the tiles while it is still open.
                form.OnUpdateInstrus = UpdateInstruIcons;
                form.ShowDialog();
                // Reached only if nothing above threw. The configuration is then saved however the
                // dialog was closed.
                ConfigManage.SaveConfig();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnConfig_Click(object sender, EventArgs e)
        {
            WinUser user = Login();
            if (user != null) ShowConfig(user);
        }

        private void tsbtnProject_Click(object sender, EventArgs e)
        {
            try
            {
                WinUser user = Login();
                if (user == null) return;
                // The user is set on the manager before the project window opens, and the login is
                // logged against it.
                ProjectManage.User = user;
                ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]登录", user.UserName)));
                new ProjectManageForm().ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shared by the chromatogram and calibration buttons: the calibration button uses
        /// CalibManage, and the other button uses ChromManage.
        /// </summary>
        private void tsbtnChrcal_Click(object sender, EventArgs e)
        {
            try
            {
                WinUser user = Login();
                if (user == null) return;
                (sender == tsbtnCalib ? CalibManage : ChromManage).GetWinChrcalByUser(user).Show();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Files given on the command line, opened by their extension after a login.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Without command-line files, no login is asked for.
            if (fileNames == null || fileNames.Length == 0) return;
            try
            {
                WinUser user = Login();
                if (user == null) return;
                // One login serves all files. An exception stops the files that remain, and the
                // error is shown once.
                foreach (string file in fileNames)
                {
                    string ext = Path.GetExtension(file).ToUpper();
                    // The extension was upper-cased, so ".cal" matches too. Any other extension,
                    // or none, opens in the chromatogram window; for example "run.dat" goes to
                    // ChromManage.
                    if (ext == ".IC")
                        (ConfigManage.NewCtrlsForm(file, user) as Form).Show();
                    else if (ext == ".SS")
                        (ConfigManage.NewSeqForm(file, user) as Form).Show();
                    else if (ext == ".CAL")
                        CalibManage.GetWinChrcalByUser(user).Show(file);
                    else
                        ChromManage.GetWinChrcalByUser(user).Show(file);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// No exit while an instrument samples. Otherwise the open instrument windows really close
        /// (saving their layout) and the configuration is saved.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The check comes before Restart is set, so a refused exit leaves the instrument
                // windows untouched.
                if (ConfigManage.InstruManages.Exists(u => u.IsSampling))
                    throw new Exception(Lang.PS("请先断开仪器或停止进样"));
                // Set before the windows close so they really close instead of hiding. Every
                // refusal path resets it to false, so later closes hide again.
                Restart = true;
                foreach (InstruUC uc in flpInstru.Controls.OfType<InstruUC>())
                {
                    // Hidden windows are skipped; only the visible ones are asked to close.
                    if (!uc.InsForm.Visible) continue;
                    // A window that is still visible after Close has refused, which cancels the
                    // whole exit.
                    uc.InsForm.Close();
                    // The window refused (its method files stay open).
                    if (uc.InsForm.Visible)
                    {
                        Restart = false;
                        e.Cancel = true;
                        return;
                    }
                }
                // The timer stops before saving, so no tile updates run during shutdown.
                timer1.Enabled = false;
                ConfigManage.SaveConfig();
            }
            catch (Exception ex)
            {
                Restart = false;
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refreshes every tile once per second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (InstruUC uc in flpInstru.Controls.OfType<InstruUC>())
                uc.TimerUpdate();
        }

        /// <summary>
        /// The chromatogram and calibration buttons share one Click handler. flpInstru is added
        /// before tsMain so that the filling panel takes the space left below the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new ToolStrip();
            this.tsbtnConfig = new ToolStripButton();
            this.tsbtnProject = new ToolStripButton();
            this.tsbtnChrom = new ToolStripButton();
            this.tsbtnCalib = new ToolStripButton();
            this.tsbtnExit = new ToolStripButton();
            this.flpInstru = new FlowLayoutPanel();
            this.timer1 = new Timer();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.tsbtnConfig, this.tsbtnProject, this.tsbtnChrom, this.tsbtnCalib, this.tsbtnExit });
            this.tsMain.Name = "tsMain";
            this.tsbtnConfig.Name = "tsbtnConfig";
            this.tsbtnConfig.Click += new EventHandler(this.tsbtnConfig_Click);
            this.tsbtnProject.Name = "tsbtnProject";
            this.tsbtnProject.Click += new EventHandler(this.tsbtnProject_Click);
            this.tsbtnChrom.Name = "tsbtnChrom";
            this.tsbtnChrom.Click += new EventHandler(this.tsbtnChrcal_Click);
            this.tsbtnCalib.Name = "tsbtnCalib";
            this.tsbtnCalib.Click += new EventHandler(this.tsbtnChrcal_Click);
            this.tsbtnExit.Alignment = ToolStripItemAlignment.Right;
            this.tsbtnExit.Name = "tsbtnExit";
            this.tsbtnExit.Click += new EventHandler(this.tsbtnExit_Click);
            this.flpInstru.AutoScroll = true;
            this.flpInstru.Dock = DockStyle.Fill;
            this.flpInstru.Name = "flpInstru";
            this.flpInstru.Padding = new Padding(10);
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.flpInstru);
            this.Controls.Add(this.tsMain);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
