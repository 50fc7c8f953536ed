using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SzDataService.Base;
using TalteDor;
using TalteDor.DC;
using TalteDor.Dlg;
using TalteDor.Project;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// TalteDor's windows over SelbeRo's managers as the host hands them to MainForm (XML services in
    /// the program folder); the table files are put back after each test.
    /// </summary>
    public class TalteDorTests : IDisposable
    {
        /// <summary>
        /// Taken when the test class is created, before any test writes; Dispose puts the table
        /// files back.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();

        public TalteDorTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (SelbeRo.Manage.ConfigManage)sys.WinConfigManage;
            SysConfig.UserManage = (SelbeRo.Manage.UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (SelbeRo.Manage.ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (SelbeRo.Manage.LoggerManage)sys.WinLoggerManage;
            SysConfig.Version = "test";
            // MainForm is given the same manager instances as SysConfig, so the windows and the
            // test share one state.
            MainForm.ConfigManage = sys.WinConfigManage;
            MainForm.UserManage = sys.WinUserManage;
            MainForm.ProjectManage = sys.WinProjectManage;
            // Projects made in the tests need a logged-in creator; this uses the same admin/admin
            // account the login tests accept.
            MainForm.ProjectManage.User = MainForm.UserManage.Login("admin", "admin");
        }

        public void Dispose()
        {
            tables.Restore();
        }

        /// <summary>
        /// Searches nested controls too; Single throws if the name matches no control or more than
        /// one.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true).Single(); }

        /// <summary>
        /// PerformClick only raises Click on a button that can be selected, which is why every form
        /// is shown first.
        /// </summary>
        static void Ok(Form form) { Find<Button>(form, "btnOk").PerformClick(); }

        [Fact]
        public void ProjectForm_AuditItemsRoundTripThroughTheirTexts()
        {
            EnumWinAuditItem[] items = { EnumWinAuditItem.ICAddDeleteUpdate, EnumWinAuditItem.CDFAddDeleteUpdate, EnumWinAuditItem.ProjectUpdate };
            WinProject p = new WinProject { Name = "P" + Guid.NewGuid().ToString("N"), Creator = MainForm.ProjectManage.User,
                PublicRoles = new List<WinProjectPublicRole>(), AuditItems = items, IsAudit = true };
            using (ProjectForm form = new ProjectForm { Project = p })
            {
                form.Init(WinOpe.Edit);
                form.Show();
                Ok(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(items, form.Project.AuditItems);
            }
        }

        [Fact]
        public void AuditFilterDlg_GivesTheTickedItems()
        {
            using (AuditFilterDlg dlg = new AuditFilterDlg(new[] { EnumWinAuditItem.SSAddDeleteUpdate }))
            {
                dlg.Show();
                CheckedListBox clb = Find<CheckedListBox>(dlg, "clbItem");
                // Index 2 is the SSAddDeleteUpdate entry and index 0 is InstruOperate, as the
                // result below shows.
                Assert.Equal(new[] { 2 }, clb.CheckedIndices.Cast<int>());
                clb.SetItemChecked(0, true);
                Ok(dlg);
                Assert.Equal(new[] { EnumWinAuditItem.InstruOperate, EnumWinAuditItem.SSAddDeleteUpdate }, dlg.SelectedItems);
            }
        }

        static LoginDlg Login(string user, string password, bool remember)
        {
            LoginDlg dlg = new LoginDlg();
            dlg.Show();
            Find<ComboBox>(dlg, "cbUserName").Text = user;
            // Passing null leaves whatever password the dialog filled in itself.
            if (password != null) Find<TextBox>(dlg, "tbPassword").Text = password;
            Find<CheckBox>(dlg, "cbRemember").Checked = remember;
            Ok(dlg);
            return dlg;
        }

        [Fact]
        public void LoginDlg_RefusesWrongPasswordAndAcceptsAdmin()
        {
            using (LoginDlg dlg = Login("admin", "wrong", false))
            {
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Assert.Null(dlg.User);
            }
            using (LoginDlg dlg = Login("admin", "admin", false))
            {
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("admin", dlg.User.UserName);
            }
        }

        [Fact]
        public void LoginDlg_RememberedPasswordLogsInAgain()
        {
            // Disposed before the next dialog opens, so that dialog has to read the remembered
            // login back on its own.
            Login("admin", "admin", true).Dispose();
            // The next dialog fills in the last user with the remembered (encoded) password.
            using (LoginDlg dlg = new LoginDlg())
            {
                dlg.Show();
                Assert.Equal("admin", Find<ComboBox>(dlg, "cbUserName").Text);
                Ok(dlg);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("admin", dlg.User.UserName);
            }
        }

        [Fact]
        public void DataGridviewSaveToExcel_WritesHeadersAndCells()
        {
            // A unique name so parallel or repeated runs don't collide; the finally deletes it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                using (Form form = new Form())
                {
                    DataGridView dgv = new DataGridView { AllowUserToAddRows = false };
                    form.Controls.Add(dgv);
                    dgv.Columns.Add("a", "Seq");
                    dgv.Columns.Add("b", "Content");
                    // The text with < and & checks that cells are escaped and still round-trip
                    // through the XML.
                    dgv.Rows.Add(1, "x<&y");
                    dgv.Rows.Add(2, "z");
                    CommUtil.DataGridviewSaveToExcel(false, file, new[] { dgv });
                }
                XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
                var rows = XDocument.Load(file).Descendants(ss + "Row").Select(r => r.Descendants(ss + "Data").Select(d => d.Value).ToArray()).ToArray();
                Assert.Equal(new[] { new[] { "Seq", "Content" }, new[] { "1", "x<&y" }, new[] { "2", "z" } }, rows);
                // The third Data element is the first body cell, the 1, which must be typed as a
                // number.
                Assert.Equal("Number", XDocument.Load(file).Descendants(ss + "Data").ElementAt(2).Attribute(ss + "Type").Value);
            }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// An instrument with one column, its user and a new project with the IC file m1, opened by
        /// the instrument icon's click; images gives back prinolio's picture folder to restore.
        /// </summary>
        static InstruUC OpenInstruWindow(out string images)
        {
            SelbeRo.Manage.ConfigManage cm = SysConfig.ConfigManage;
            cm.Ctrls = new List<WinCtrl> { new Column("t_col", "Column", "C", 1, new SpCom("t_com", "COM7"), null, "uc") };
            cm.InitByDefault();
            IWinInstruManage ins = cm.AddInstruManage("I1");
            cm.Ctrls[0].InsManage = ins;
            cm.UpdateInstruManagesCtrls();
            // The icon and the data panel's chart read their pictures under StartupPath (the test host's
            // folder): point them at bin/.
            string bin = "/" + Uri.UnescapeDataString(new Uri(Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString());
            ins.Instru.Img = bin + "Resources/Ins/default.png";
            // The old picture folder goes back to the caller so the finally blocks can restore
            // this static.
            images = prinolio.images.dir;
            prinolio.images.dir = bin + "prinolioImages/";
            WinProject p = new WinProject { Name = "P" + Guid.NewGuid().ToString("N"), Status = EnumWinProjectStatus.Start, IsPublic = true,
                Creator = MainForm.ProjectManage.User, AuditItems = new EnumWinAuditItem[0] };
            MainForm.ProjectManage.NewProject(p);
            // The project is read back from the manager after creation, and that copy is used from
            // here on.
            p = MainForm.ProjectManage.GetProject(null, p.Name);
            MainForm.ProjectManage.NewProjectMethodFiles(p, EnumWinProjectMethodType.IC, null, new[] { "m1" }, "", MainForm.ProjectManage);
            ins.User = MainForm.ProjectManage.User;
            ins.SetProject(p);

            // The instrument icon's click, with user and project already chosen, opens the window.
            InstruUC uc = new InstruUC(new InstruForm(ins));
            // The private click handler is looked up by name; renaming it makes GetMethod return
            // null and the test throw.
            typeof(InstruUC).GetMethod("pbInstru_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(uc, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            return uc;
        }

        [Fact]
        public void InstruUC_OpenedWindowListsTheProjectsMethodFiles()
        {
            string images;
            InstruUC uc = OpenInstruWindow(out images);
            try
            {
                TreeView tvIC = (TreeView)typeof(InstruForm).GetField("tvIC", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc.InsForm);
                Assert.True(uc.InsForm.Visible);
                Assert.Equal(new[] { "m1" }, tvIC.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                uc.InsForm.Dispose();
                prinolio.images.dir = images;
            }
        }

        [Fact]
        public void InstruForm_ChromatogramsSavedFromTwoRunTimersBothReachTheHiddenCdfTree()
        {
            string images;
            InstruUC uc = OpenInstruWindow(out images);
            try
            {
                IWinInstruManage ins = uc.InsForm.InstruManage;
                TreeView tvCDF = (TreeView)typeof(InstruForm).GetField("tvCDF", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc.InsForm);
                // Each run's end saves its chromatogram and reports the CDF folder from the run's own
                // timer thread, as DataSampleUC.CdfSave does, while the window's thread pumps messages.
                foreach (string cdf in new[] { "c1", "c2" })
                {
                    MainForm.ProjectManage.NewProjectMethodFiles(ins.Project, EnumWinProjectMethodType.CDF, null, new[] { cdf }, "", MainForm.ProjectManage);
                    // Background, so a report that never returns can't keep the test process
                    // alive.
                    Thread t = new Thread(() => ((SelbeRo.Manage.InstruManage)ins).OnUpdateMethodFile(EnumWinProjectMethodType.CDF, null)) { IsBackground = true };
                    t.Start();
                    // Up to 500 rounds of 10 ms, about 5 s, while this thread pumps messages;
                    // without DoEvents, work the thread hands to the window would never run.
                    for (int i = 0; i < 500 && t.IsAlive; i++) { Application.DoEvents(); Thread.Sleep(10); }
                    Assert.False(t.IsAlive, cdf + ": the save's report to the file tree never returned");
                }
                // Both saves must appear, in the order they were made.
                Assert.Equal(new[] { "c1", "c2" }, tvCDF.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                uc.InsForm.Dispose();
                prinolio.images.dir = images;
            }
        }

        /// <summary>
        /// A stub service: Ctrls is a new empty list on each read and there is no project.
        /// </summary>
        class MsgDCService : IWinMsgDC
        {
            public DelegateMsgAdd OnMsgAdd { get; set; }
            public List<WinCtrl> Ctrls { get { return new List<WinCtrl>(); } }
            public WinProject Project { get { return null; } }
            public WinUser User { get; set; }
        }

        [Fact]
        public void MsgDC_DockedWithTheThemeShowsMessagesFromAnotherThread()
        {
            MsgDCService service = new MsgDCService();
            using (Form form = new Form { IsMdiContainer = true })
            {
                DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new DockPanelTheme.PlainDockTheme(new DockPanelSkin()) };
                form.Controls.Add(dockPanel);
                form.Show();
                MsgDC msgDC = new MsgDC(service, null);
                msgDC.Show(dockPanel, DockState.DockBottom);
                Assert.Equal(DockState.DockBottom, msgDC.DockState);

                // OnMsgAdd is never assigned by the test; it is only set if MsgDC hooks it, and a
                // null here would throw on the thread.
                Thread t = new Thread(() => service.OnMsgAdd(new WinMsgLog(WinMsgLog.MsgType.ERROR, "Pump", "no answer")));
                t.Start();
                t.Join();
                // After Join the message has been handed over; DoEvents lets the window's thread
                // process it before the grid is read.
                Application.DoEvents();
                DataGridView dgv = msgDC.Controls.OfType<DataGridView>().Single();
                // Column 2 holds the message text.
                Assert.Equal("no answer", dgv.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
            }
        }
    }
}
