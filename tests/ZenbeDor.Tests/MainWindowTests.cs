/*
 * Exercises the main window and its instrument dialogs against the SelbeRo managers built by
 * SysConfig. The constructor wires those managers into SysConfig and MainForm statics and saves a
 * configuration with one column controller and two instruments, I1 and I2. A WinForms timer
 * started in the constructor polls open forms every 200 ms. It logs into LoginDlg as admin and
 * closes other newly visible forms other than MainForm and InstruForm, recording their texts in
 * met for the tests to assert on. Dispose stops the timer, clears Restart and restores the table
 * files captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzDataService.Base;
using SzUtil;
using TalteDor;
using TalteDor.Dlg;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The main window over SelbeRo's managers as Work hands them over (XML services in the program
    /// folder), with two saved instruments. A timer answers the windows it opens: logs in as admin,
    /// notes and closes the others. Table files and System.ini are put back after each test.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        static readonly string Ini = Path.Combine(Constant.DIR_APP, "Config", "System.ini");
        /// <summary>
        /// Created in a field initializer, so the snapshot is taken before the constructor body
        /// rewrites the configuration.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot(Ini);
        readonly ConfigManage cm;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        /// <summary>Texts of the windows the timer closed (the message of a message box).</summary>
        readonly List<string> met = new List<string>();
        /// <summary>
        /// Each form is handled at most once. The list also keeps closed dialogs so a test can
        /// inspect their controls afterwards.
        /// </summary>
        readonly List<Form> answered = new List<Form>();

        /// <summary>Chromatogram or calibration manager that notes the files it is asked to show.</summary>
        class Chrcal : IWinChrcalManage, IWinChrcal
        {
            /// <summary>
            /// The paths passed to Show, in call order.
            /// </summary>
            public readonly List<string> Files = new List<string>();
            public WinUser User { get; set; }
            public string ManageName { get { return ""; } }
            /// <summary>
            /// Remembers which user asked for the window, so a test can check who was logged in.
            /// </summary>
            public IWinChrcal GetWinChrcalByUser(WinUser user) { User = user; return this; }
            public void Show() { }
            public void Show(WinProjectMethod method) { }
            public void Show(string fileFullPath) { Files.Add(fileFullPath); }
        }

        public MainWindowTests()
        {
            SysConfig sys = new SysConfig();
            // The casts assume SysConfig hands out these concrete manager types.
            SysConfig.ConfigManage = cm = (ConfigManage)sys.WinConfigManage;
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            SysConfig.IdentifyManage = (IdentifyManage)sys.WinIdentifyManage;
            SysConfig.Version = MainForm.Version = "test";
            MainForm.ConfigManage = cm;
            MainForm.UserManage = sys.WinUserManage;
            MainForm.ProjectManage = sys.WinProjectManage;
            MainForm.IdentifyManage = sys.WinIdentifyManage;
            // Cleared so a test can observe the window setting it to true on close.
            MainForm.Restart = false;

            // The icons read the picture under StartupPath (the test host's folder): point it at bin/.
            string rel = Uri.UnescapeDataString(new Uri(Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(Constant.DIR_APP + "/")).ToString());
            // Controllers are set before InitByDefault so the default configuration can refer to
            // them.
            cm.Ctrls = new List<WinCtrl> { new Column("t_col", "Column", "C", 1, new SpCom("t_com", "COM7"), null, "uc") };
            cm.InitByDefault();
            foreach (string name in new[] { "I1", "I2" })
                cm.AddInstruManage(name).Instru.Img = "/" + rel + "Resources/Ins/default.png";
            // Saved so that MainForm and a freshly built ConfigManage read the same instruments.
            cm.SaveConfig();

            timer.Tick += Answer;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            MainForm.Restart = false;
            tables.Restore();
        }

        void Answer(object sender, EventArgs e)
        {
            // Works on a copied list because closing a form changes Application.OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || f is MainForm || f is InstruForm || answered.Contains(f)) continue;
                answered.Add(f);
                if (f is LoginDlg)
                {
                    // The login fields are found by control name; renaming them in LoginDlg breaks
                    // every test that logs in.
                    f.Controls.Find("cbUserName", true)[0].Text = "admin";
                    f.Controls.Find("tbPassword", true)[0].Text = "admin";
                    ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
                    continue;
                }
                // Message boxes keep their text in a private msgbox_text field; other forms are
                // recorded by their title.
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                met.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                f.Close();
            }
        }

        static List<InstruUC> Icons(MainForm form)
        {
            // The icons are found by the name of their flow panel.
            return form.Controls.Find("flpInstru", true)[0].Controls.OfType<InstruUC>().ToList();
        }

        /// <summary>
        /// Clicks a private menu or toolbar item reached by its field name.
        /// </summary>
        static void Click(Form form, string name)
        {
            ((ToolStripItem)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        [Fact]
        public void MainForm_ShowsOneIconPerInstrumentAndSavesConfigurationOnClose()
        {
            using (MainForm form = new MainForm(null))
            {
                form.Show();
                // One icon per saved instrument, in saved order.
                Assert.Equal(new[] { "I1", "I2" }, Icons(form).Select(u => u.InsForm.Instru.Name));
                // Added after the window is shown. Closing the window is expected to save it and
                // to ask for a restart.
                cm.AddInstruManage("I3");
                form.Close();
                Assert.True(MainForm.Restart);
            }
            // A new manager reading the saved XML proves that I3 reached the stored configuration.
            ConfigManage restored = new ConfigManage(new ConfigXmlService()) { Ctrls = cm.Ctrls };
            restored.InitByConfig();
            Assert.Equal(new[] { "I1", "I2", "I3" }, restored.InstruManages.Select(u => u.Instru.Name));
        }

        [Fact]
        public void Configuration_NeedsTheConfigurationRight()
        {
            // A role with only the instrument-management right.
            WinUser user = new WinUser { UserName = "u", Role = new WinUserRole { Valid = true, Auth = WinUserRoleAuth.InstruManage } };
            using (MainForm form = new MainForm(null))
            {
                Icons(form)[0].OnShowConfig(user);
                // Without the configuration right, only a message box is expected.
                Assert.Equal(new[] { "没有权限" }, met);
                user.Role.Auth = WinUserRoleAuth.ConfigManage;
                Icons(form)[0].OnShowConfig(user);
                // With the right, a configuration window titled with the user name opens and is
                // closed by the timer.
                Assert.Equal(new[] { "没有权限", "仪器配置(u)" }, met);
                // The configuration manager has no user left once its window closes.
                Assert.Null(cm.User);
            }
        }

        [Fact]
        public void Projects_OpenForTheLoggedInUserWhoIsLoggedOutOnClose()
        {
            using (MainForm form = new MainForm(null))
            {
                // Opening projects first brings up the login, which the timer answers as admin.
                Click(form, "tsbtnProject");
                Assert.Equal(new[] { "项目管理(admin)" }, met);
                // The project manager's user is cleared when the project window closes.
                Assert.Null(MainForm.ProjectManage.User);
            }
        }

        [Fact]
        public void ViewProject_ShowsTheProjectsOperationList()
        {
            ProjectManage pm = SysConfig.ProjectManage;
            pm.User = SysConfig.UserManage.Login("admin", "admin");
            string name = "P" + Guid.NewGuid().ToString("N");
            // A unique name keeps repeated runs from colliding with projects already saved.
            pm.NewProject(new WinProject { Name = name, Status = EnumWinProjectStatus.Start, IsPublic = true, Creator = pm.User });
            using (TalteDor.Project.ViewProjectForm form = new TalteDor.Project.ViewProjectForm(pm.GetProject(null, name)))
            {
                DataGridView operate = (DataGridView)form.Controls.Find("dgvOperate", true)[0];
                // Exactly one operation row is expected, with this text in its second column.
                Assert.Equal(new[] { "开始" }, operate.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            }
        }

        [Fact]
        public void CommandLineFiles_OpenByExtensionAfterLogin()
        {
            Chrcal chrom = new Chrcal(), calib = new Chrcal();
            MainForm.ChromManage = chrom;
            MainForm.CalibManage = calib;
            // Each file is dispatched by its extension once the timer has logged in.
            using (MainForm form = new MainForm(new[] { "c.CAL", "d.CDF", "e.SS" }))
            {
                form.Show();
                // Waits at most 10 s, until the timer has closed its first form.
                for (int i = 0; i < 500 && met.Count == 0; i++) { Application.DoEvents(); Thread.Sleep(20); }
            }
            Assert.Equal(new[] { "c.CAL" }, calib.Files);
            Assert.Equal(new[] { "d.CDF" }, chrom.Files);
            // The chromatogram window was requested for the user who logged in.
            Assert.Equal("admin", chrom.User.UserName);
            // The sequence file goes to the configuration manager, which finds no such file.
            Assert.EndsWith("e.SS", met.Single());
        }

        [Fact]
        public void InstruForm_OpensGLPRecordsAndMethodClearUp()
        {
            using (InstruForm ins = new InstruForm(cm.InstruManages[0]))
            {
                Click(ins, "gLPToolStripMenuItem");
                Click(ins, "instruClearUpToolStripMenuItem");
            }
            Assert.Equal(new[] { "GLP", "方法清理" }, met);
            // The first answered form is the GLP window; its controller list shows the single
            // column as Name[Code].
            ComboBox cbCtrl = (ComboBox)answered[0].Controls.Find("cbCtrl", true)[0];
            Assert.Equal(new object[] { "Column[C]" }, cbCtrl.Items.Cast<object>());
        }

        [Fact]
        public void ZenbeDorExe_OncePublishedStartsIntoTheMainWindow()
        {
            // Publishes the configuration so the executable starts without the edition dialog.
            new ConfigXmlService().Publish("-1", "1.0.0", 0);
            string log = Path.Combine(Constant.DIR_APP, "log", "log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // Starts reading at the log's current length so only lines from this run are checked.
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            Process p = Process.Start(new ProcessStartInfo("mono", "ZenbeDor.exe") { WorkingDirectory = Constant.DIR_APP, UseShellExecute = false });
            try
            {
                // A process still running after 6 s did not exit on a startup failure.
                Thread.Sleep(6000);
                Assert.False(p.HasExited);
            }
            finally
            {
                p.Kill();
                p.WaitForExit();
            }
            string text;
            // FileShare.ReadWrite allows opening a log that another process may still hold open
            // for writing.
            using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader r = new StreamReader(fs))
            {
                fs.Seek(start, SeekOrigin.Begin);
                text = r.ReadToEnd();
            }
            // The published path ran (no edition dialog) and nothing failed before the main window.
            Assert.Matches("publishTime=\\S", text);
            Assert.DoesNotContain("ERROR [1] [ZenbeDor.Work]", text);
        }
    }
}
