using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// SelbeRo's managers as the host sets them up (SysConfig over the XML services in the program
    /// folder); the table files are put back after each test.
    /// </summary>
    public class SelbeRoTests : IDisposable
    {
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();
        readonly ProjectManage pm;

        public SelbeRoTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = pm = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            SysConfig.Version = "test";
            pm.User = SysConfig.UserManage.Login("admin", "admin");
        }

        public void Dispose()
        {
            tables.Restore();
        }

        /// <summary>
        /// The port given here is what the column holds until a saved configuration replaces it.
        /// </summary>
        static List<WinCtrl> NewCtrls(string port)
        {
            return new List<WinCtrl> { new Column("t_col", "Column", "C", 1, new SpCom("t_com", port), null, "uc"),
                new Worksite("t_ws", "Worksite", "W", 1, null, null, "uc") };
        }

        WinProject NewProject()
        {
            // A GUID name keeps projects from different tests apart in the shared tables.
            string name = "P" + Guid.NewGuid().ToString("N");
            // Auditing method add, delete and update lets tests read the audit that method file
            // changes write.
            pm.NewProject(new WinProject { Name = name, Status = EnumWinProjectStatus.Start, IsPublic = true, IsAudit = true, Creator = pm.User,
                AuditItems = new[] { EnumWinAuditItem.ICAddDeleteUpdate } });
            return pm.GetProject(null, name);
        }

        [Fact]
        public void ConfigManage_SavesTwoCtrlsAndInitByConfigRestoresThem()
        {
            ConfigManage cm = SysConfig.ConfigManage;
            cm.Ctrls = NewCtrls("COM7");
            cm.InitByDefault();
            IWinInstruManage ins = cm.AddInstruManage("I1");
            cm.Ctrls[0].InsManage = ins;
            ((Worksite)cm.Ctrls[1]).Channels[0].InsManage = ins;
            cm.UpdateInstruManagesCtrls();
            cm.SaveConfig();

            // A fresh manager built with COM1 must take COM7 and the instrument links from the
            // saved tables.
            ConfigManage restored = new ConfigManage(new ConfigXmlService()) { Ctrls = NewCtrls("COM1") };
            restored.InitByConfig();
            IWinInstruManage r = restored.InstruManages.Single();
            Assert.Equal("I1", r.Instru.Name);
            // Both controls must point at the one restored instrument instance, not at copies.
            Assert.Same(r, restored.Ctrls[0].InsManage);
            Assert.Same(r, ((Worksite)restored.Ctrls[1]).Channels[0].InsManage);
            Assert.Equal("COM7", ((SpCom)((Column)restored.Ctrls[0]).Com).Port);
        }

        [Fact]
        public void ConfigManage_WithoutSavedConfig_InitByDefaultGivesNoInstrument()
        {
            // The snapshot puts the file back after the test.
            File.Delete(Path.Combine(TableFilesSnapshot.TableDir, "INSTRU.tb"));
            ConfigManage cm = SysConfig.ConfigManage;
            // Without the instrument table InitByConfig throws, and InitByDefault leaves no
            // instrument.
            Assert.Throws<Exception>(() => cm.InitByConfig());
            cm.InitByDefault();
            Assert.Empty(cm.InstruManages);
        }

        [Fact]
        public void UserManage_LogsInSeededAdminAndRefusesWrongPassword()
        {
            Assert.Equal("admin", SysConfig.UserManage.Login("admin", "admin").UserName);
            // A wrong password returns null instead of throwing.
            Assert.Null(SysConfig.UserManage.Login("admin", "admin1"));
        }

        [Fact]
        public void ProjectManage_CreatesProjectAddsMethodFileAndAudits()
        {
            WinProject p = NewProject();
            WinProjectMethod m = pm.NewProjectMethodFiles(p, EnumWinProjectMethodType.IC, null, new[] { "m1" }, "", pm).Single();

            Assert.Equal("m1.IC", pm.GetProjectMethod(m.FilePath).FileFullName);
            WinProjectAudit audit = pm.GetProjectAudits(p.Id).Single();
            Assert.Equal(EnumWinAuditItem.ICAddDeleteUpdate, audit.Item);
            Assert.Equal("m1.IC", audit.ObjName);
            Assert.Equal("admin", audit.Operator);
        }

        [Fact]
        public void ProjectManage_MovedFolderKeepsSubfolderNames()
        {
            WinProject p = NewProject();
            WinProjectMethodGroup a = pm.NewProjectMethodGroup(p, EnumWinProjectMethodType.IC, "A\\", pm);
            pm.NewProjectMethodGroup(p, EnumWinProjectMethodType.IC, "A\\BC\\", pm);

            // Renaming A\ must carry its subfolder along as C\BC\.
            pm.UpdateProjectMethodGroup(a, "C\\", pm);

            Assert.NotNull(pm.GetProjectMethodGroup(p, EnumWinProjectMethodType.IC, "C\\BC\\"));
        }

        [Fact]
        public void ProjectManage_ClearUpRemovesFilesOfDeletedMethodsOnly()
        {
            WinProjectMethod m = pm.NewProjectMethodFiles(NewProject(), EnumWinProjectMethodType.IC, null, new[] { "m1" }, "", pm).Single();
            string file = pm.IcFileDir + m.FilePath + ".IC";
            // The file is created so that ClearUp's deletion can be observed. The finally block
            // removes it if the test stops early.
            File.WriteAllText(file, "");
            try
            {
                Assert.DoesNotContain(pm.GetDeletedProjectMethods(), u => u.FilePath == m.FilePath);
                pm.DeleteProjectMethod(m, pm);
                List<WinProjectMethod> deleted = pm.GetDeletedProjectMethods().FindAll(u => u.FilePath == m.FilePath);
                Assert.Single(deleted);

                pm.ClearUpProjectMethods(deleted, pm);
                Assert.False(File.Exists(file));
                Assert.Empty(pm.GetDeletedProjectMethods().FindAll(u => u.FilePath == m.FilePath));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void InstruManage_SwitchUserAuditsBothUserNames()
        {
            WinProject p = NewProject();
            // Only instrument operations are audited here, so the one audit read back is the user
            // switch.
            p.AuditItems = new[] { EnumWinAuditItem.InstruOperate };
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = pm.User };
            ins.SetProject(p);
            ins.SwitchUser(new WinUser { UserName = "u2" });
            string content = pm.GetProjectAudits(p.Id).Single().Content;
            Assert.Contains("[admin]", content);
            Assert.Contains("[u2]", content);
        }

        [Fact]
        public void SeqCDFNameFormatDlg_PatternNamesSampleFileAsSeqData()
        {
            DateTime t = new DateTime(2024, 1, 2, 3, 4, 5);
            // A plain name like "run1" is not kept. The pattern that replaces it gives the
            // timestamp of t and then the vial padded to three digits.
            using (SeqCDFNameFormatDlg dlg = new SeqCDFNameFormatDlg("run1"))
                Assert.Equal("20240102030405 012.cdf", new SeqData { FileFullName = dlg.CDFName + ".cdf", VialNo = 12 }.SampleFileFullName(t));
            // A name starting with % is kept as typed.
            using (SeqCDFNameFormatDlg dlg = new SeqCDFNameFormatDlg("%yyyyMMdd vvvv"))
                Assert.Equal("%yyyyMMdd vvvv", dlg.CDFName);
        }
    }
}
