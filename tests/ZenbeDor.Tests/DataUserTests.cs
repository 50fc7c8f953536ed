/*
 * Tests the user, role, logger and identify services (IQ file records, GLP data, table backups)
 * against the default table folder. The constructor copies each of the six table files that exists
 * into a temp folder. Dispose copies them back, deletes tables that were not there before, and
 * removes the temp folder. Most tests give their users and roles GUID-based names, so rows already
 * in the shipped tables do not clash with them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// User, logger and identify services on the default table folder (under the test host's
    /// StartupPath); the table files they touch are put back after each test.
    /// </summary>
    public class DataUserTests : IDisposable
    {
        /// <summary>
        /// These are every table the tests here write. Dispose restores or deletes each one.
        /// </summary>
        static readonly string[] Tables = { "USER", "ROLE", "LOGGER", "IQ", "GLP_INSTALL", "GLP_CTRL" };
        /// <summary>
        /// A GUID-named folder, so copies from parallel or earlier runs do not mix.
        /// </summary>
        readonly string saveDir = Path.Combine(Path.GetTempPath(), "dsb_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Builds a table's path from DIR_TABLE, converted by Local, plus the EXT_TB extension. For
        /// example, "USER" gives the USER table file in the host's table folder.
        /// </summary>
        static string TableFile(string name)
        {
            return Path.Combine(Local(TableXmlService.DIR_TABLE), name + TableXmlService.EXT_TB);
        }

        static string Local(string path)
        {
            // DIR_TABLE and DIR_APP are written with backslashes. Converting them lets the same
            // tests run where the separator is '/'.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public DataUserTests()
        {
            Directory.CreateDirectory(saveDir);
            // Only tables that exist are copied. A missing copy later tells Dispose to delete
            // whatever a test created.
            foreach (string name in Tables)
                if (File.Exists(TableFile(name)))
                    File.Copy(TableFile(name), Path.Combine(saveDir, name));
        }

        public void Dispose()
        {
            foreach (string name in Tables)
            {
                string saved = Path.Combine(saveDir, name);
                // A saved copy means the table existed before the test, so it is copied back over
                // any changes.
                if (File.Exists(saved))
                    File.Copy(saved, TableFile(name), true);
                else if (File.Exists(TableFile(name)))
                    File.Delete(TableFile(name));
            }
            // The recursive delete also removes the backup folder that
            // BackupTableUser_KeepsNewestCount makes inside it.
            Directory.Delete(saveDir, true);
        }

        [Fact]
        public void User_LogsInOnlyWithEncodedPasswordAndCarriesRole()
        {
            UserXmlService service = new UserXmlService();
            string name = "u" + Guid.NewGuid().ToString("N");
            // The role's Id is set to the user name, so QueryUserCountByRole(name) below counts
            // users of this role only. Its auth string is "0,3".
            UserRoleData role = new UserRoleData("r" + name, true, "0,3", DateTime.Now, "admin", null) { Id = name };
            service.InsertUserRole(role);
            // The password is stored already encoded by SzUtil.Util.Encode.
            service.InsertUser(new UserData(name, SzUtil.Util.Encode("abc123"), true, DateTime.Now, "admin", role, null, null));

            // Login compares encoded passwords. The plain "abc123" below fails just as a wrong
            // password does.
            UserData user = service.QueryUser(name, SzUtil.Util.Encode("abc123"));
            Assert.True(user.Valid);
            Assert.Equal("0,3", user.UserRole.Auth);
            Assert.Null(service.QueryUser(name, SzUtil.Util.Encode("abc124")));
            Assert.Null(service.QueryUser(name, "abc123"));
            // The test expects a name that is already taken to make UserNameUnique throw a plain
            // Exception.
            Assert.Throws<Exception>(() => service.UserNameUnique(name));
            Assert.Equal(1, service.QueryUserCountByRole(name));
        }

        [Fact]
        public void SeededAdmin_LogsInWithAllRights()
        {
            // The seed tables come from the build output's Table/User folder.
            string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Table", "User");
            // The table folder may not exist yet in the test host's folder.
            Directory.CreateDirectory(Path.GetDirectoryName(TableFile("USER")));
            foreach (string name in new[] { "USER", "ROLE" })
                if (Path.GetFullPath(Path.Combine(seed, name + ".tb")) != Path.GetFullPath(TableFile(name)))
                    File.Copy(Path.Combine(seed, name + ".tb"), TableFile(name), true);

            UserData admin = new UserXmlService().QueryUser("admin", SzUtil.Util.Encode("admin"));
            Assert.True(admin.Valid && admin.UserRole.Valid);
            // The test expects the seeded admin role's auth string to be "-1".
            Assert.Equal("-1", admin.UserRole.Auth);
        }

        [Fact]
        public void Logger_QueriesByTimeRangeAndType()
        {
            LoggerXmlService service = new LoggerXmlService();
            // The logger table is cleared first, so the counts below include only the three
            // entries added here.
            service.Delete();
            DateTime t = new DateTime(2020, 5, 1, 10, 0, 0);
            service.InsertMsgLogData(new MsgLogData(t, 0, "a", "m1", "用户管理", "admin", "1.0"));
            service.InsertMsgLogData(new MsgLogData(t.AddHours(1), 1, "b", "m2", "用户管理", "admin", "1.0"));
            service.InsertMsgLogData(new MsgLogData(t.AddDays(1), 0, "c", "m3", "用户管理", "admin", "1.0"));

            // A range of t to t+2h takes in the first two entries and leaves out the one a day
            // later. The null filters put no limit on the query.
            List<MsgLogData> all = service.QueryLoggers(t, t.AddHours(2), null, null, null, null, null, null);
            Assert.Equal(new[] { "m1", "m2" }, all.Select(u => u.Message));
            Assert.Equal(t, all[0].Time);
            // Type 1 with user admin leaves only m2, because m1 and m3 have type 0.
            Assert.Equal(new[] { "m2" }, service.QueryLoggers(t, t.AddDays(2), 1, null, null, null, "admin", null).Select(u => u.Message));
            // The query with no arguments returns every entry, all three of them.
            Assert.Equal(3, service.QueryLoggers().Count);
        }

        [Fact]
        public void IQ_RecordsStartupFilesAndChangedFileDiffers()
        {
            // The file is put in the app folder so UpdateIQDatas records it. A GUID name lets the
            // Single() lookup find exactly this file.
            string file = Path.Combine(Local(SzUtil.Constant.DIR_APP), "iq_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "one");
            try
            {
                IdentifyXmlService service = new IdentifyXmlService();
                service.UpdateIQDatas();
                IQData iq = service.QueryIQDatas().Single(u => u.FileName == Path.GetFileName(file));
                // The test expects FilePath to be relative to the app folder, with a leading
                // backslash.
                Assert.Equal("\\" + iq.FileName, iq.FilePath);
                // "one" is 3 ASCII bytes long.
                Assert.Equal(3, iq.Size);
                Assert.Equal(SzUtil.Util.GetFileMD5(file), iq.MD5);

                File.WriteAllText(file, "two");
                // New content gives a different MD5, so a fresh hash no longer matches the
                // recorded one.
                Assert.NotEqual(iq.MD5, SzUtil.Util.GetFileMD5(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GLP_QueriedByCtrlDeletedById_CtrlContentKept()
        {
            IdentifyXmlService service = new IdentifyXmlService();
            // There are two install records with different CtrlIds, so the delete below can be
            // shown to touch only one of them.
            service.InsertGLPInstallData(new GLPInstallData { Time = DateTime.Now, CtrlId = "c1", Content = "x" });
            service.InsertGLPInstallData(new GLPInstallData { Time = DateTime.Now, CtrlId = "c2", Content = "y" });
            GLPInstallData c1 = service.QueryGLPInstallDatas(new List<string> { "c1" }).Single();
            Assert.Equal("x", c1.Content);
            // Deleting by the queried Id removes the c1 record and leaves c2 in place.
            service.DeleteGLPInstallDatas(new[] { c1.Id });
            Assert.Empty(service.QueryGLPInstallDatas(new List<string> { "c1" }));
            Assert.Single(service.QueryGLPInstallDatas(new List<string> { "c2" }));

            service.UpdateGLPCtrlData(new GLPCtrlData { CtrlId = "c1", Content = "allrunsec=1|allvolume=2" });
            // A second update for the same CtrlId replaces the content rather than adding a row.
            // The query returns the last value written.
            service.UpdateGLPCtrlData(new GLPCtrlData { CtrlId = "c1", Content = "allrunsec=3|allvolume=4" });
            Assert.Equal("allrunsec=3|allvolume=4", service.QueryGLPCtrlData("c1").Content);
            // A CtrlId that has no record returns null.
            Assert.Null(service.QueryGLPCtrlData("c9"));
        }

        [Fact]
        public void BackupTableUser_KeepsNewestCount()
        {
            // The inserts make sure the USER and ROLE tables exist with rows, so BackupTableUser
            // has files to copy.
            new UserXmlService().InsertUserRole(new UserRoleData("r", true, "0", DateTime.Now, "admin", null));
            new UserXmlService().InsertUser(new UserData("u" + Guid.NewGuid().ToString("N"), "p", true, DateTime.Now, "admin", null, null, null));
            string dir = Path.Combine(saveDir, "backup");
            Directory.CreateDirectory(dir);
            // Two empty backups with older timestamps in their names. Sorting by name puts the
            // 2000 file first, then 2001, then the new one.
            File.WriteAllText(Path.Combine(dir, "USER_20000101000000000.tb"), "");
            File.WriteAllText(Path.Combine(dir, "USER_20010101000000000.tb"), "");

            // Keeping 2 means the new USER backup and the 2001 file stay, and the 2000 file is
            // removed.
            new IdentifyXmlService().BackupTableUser(dir, 2);

            string[] users = Directory.GetFiles(dir, "USER_*.tb").Select(Path.GetFileName).OrderBy(u => u).ToArray();
            Assert.Equal(2, users.Length);
            Assert.Equal("USER_20010101000000000.tb", users[0]);
            // The newest backup must match the current USER table byte for byte. ROLE had no
            // earlier backups, so it ends up with exactly one.
            Assert.Equal(File.ReadAllBytes(TableFile("USER")), File.ReadAllBytes(Path.Combine(dir, users[1])));
            Assert.Single(Directory.GetFiles(dir, "ROLE_*.tb"));
        }
    }
}
