/*
 * Tests ProjectXmlService against the real default table folder: projects with groups, nested
 * method groups, method records and audits; saving method records and deleting them so they become
 * invalid; backing up a deleted project and loading it back; and rebuilding a method record from a
 * log by running the service assembly's entry point. The constructor keeps the bytes of every file
 * listed in Files, or null when a file is missing. Dispose writes those bytes back, or deletes
 * files that did not exist before, so each test leaves the folders as it found them. Paths are
 * written with backslashes and converted by P to the host's separator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// ProjectXmlService on the default table folder; the project tables and log\ files it touches are restored after each test.
    /// </summary>
    public class DataProjectTests : IDisposable
    {
        /// <summary>
        /// DIR_TABLE uses backslashes, so P converts it before any file access.
        /// </summary>
        static readonly string TableDir = P(TableXmlService.DIR_TABLE);
        /// <summary>
        /// This is the log folder under the app folder. The HandleLostCDF test writes its input log
        /// here and reads the rebuilt table from here.
        /// </summary>
        static readonly string LogDir = P(SzUtil.Constant.DIR_APP + "\\log\\");
        /// <summary>
        /// Seven project tables in the table folder, plus the PROJECT_METHOD table and the test log
        /// in log\. These are every file the tests here write.
        /// </summary>
        static readonly string[] Files = new[] { "PROJECT_GROUP", "PROJECT", "PROJECT_PUBLIC_ROLE", "PROJECT_OPERATE", "PROJECT_METHOD_GROUP", "PROJECT_METHOD", "PROJECT_AUDIT" }
            .Select(t => TableDir + t + ".tb").Concat(new[] { LogDir + "PROJECT_METHOD.tb", LogDir + "dsc_test.log" }).ToArray();
        /// <summary>
        /// Keyed by full path. A null value marks a file that did not exist, which Dispose deletes
        /// instead of rewriting.
        /// </summary>
        readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();
        readonly ProjectXmlService service = new ProjectXmlService();

        public DataProjectTests()
        {
            foreach (string f in Files)
                saved[f] = File.Exists(f) ? File.ReadAllBytes(f) : null;
        }

        public void Dispose()
        {
            foreach (var kv in saved)
                if (kv.Value != null) File.WriteAllBytes(kv.Key, kv.Value);
                else if (File.Exists(kv.Key)) File.Delete(kv.Key);
        }

        /// <summary>
        /// Swaps every backslash for the host's separator. On Windows this changes nothing.
        /// </summary>
        static string P(string path) { return path.Replace('\\', Path.DirectorySeparatorChar); }

        /// <summary>
        /// Inserts a project with audit items "1" and "4", the admin user looked up from the user
        /// table as owner, and one public-role row giving user "u1" the roles "0,1". Tests use the
        /// Id on the returned ProjectData for every later call.
        /// </summary>
        ProjectData NewProject(string name)
        {
            ProjectData p = new ProjectData { Name = name, Status = "0", IsAudit = true, AuditItems = new[] { "1", "4" },
                User = new UserXmlService().QueryUserByUserName("admin"),
                PublicRoleDatas = new[] { new ProjectPublicRoleData(null, null, "u1", "0,1") } };
            return service.InsertProject(p);
        }

        [Fact]
        public void ProjectGroupMethodAndAudit_QueriedBack()
        {
            // The group is made with a null id and the name "G". InsertProjectGroup returns the
            // new id, which the project and QueryProjects then use.
            string gid = service.InsertProjectGroup(new ProjectGroupData(null, "G", "", null));
            ProjectData p = NewProject("P");
            // The group is set by id alone before UpdateProject links it to the project.
            p.Group = new ProjectGroupData { Id = gid };
            service.UpdateProject(p, "admin");
            // Two CDF method groups are made: "A\" and "A\B\" nested inside it. Both paths end in
            // a backslash, as the queries below expect.
            ProjectMethodGroupData a = service.InsertProjectMethodGroupData(p.Id, "CDF", "A\\");
            service.InsertProjectMethodGroupData(p.Id, "CDF", "A\\B\\");
            // The run1 record is put in group A. Its FilePath is set by the insert and is reused
            // as the audit's object id and in the queries below.
            ProjectMethodData m = service.InsertProjectMethodData(p.Id, "CDF", a.Id, "run1");
            service.InsertProjectAudit(p.Id, 4, "add", "", "admin", "1.0", "A\\run1.CDF", m.FilePath);

            ProjectData q = service.QueryProjects(gid, null).Single();
            Assert.Equal("admin", q.User.UserName);
            Assert.Equal(new[] { "1", "4" }, q.AuditItems);
            Assert.Equal("0,1", service.QueryProjectPublicRoleData(p.Id, "u1").Roles);
            // With a null parent the query gives only the top level "A\". With "A\" it gives only
            // the next level down, "A\B\", and not deeper groups.
            Assert.Equal(new[] { "A\\" }, service.QueryNextProjectMethodGroupDatas(p.Id, "CDF", null).Select(g => g.GroupPath));
            Assert.Equal(new[] { "A\\B\\" }, service.QueryNextProjectMethodGroupDatas(p.Id, "CDF", "A\\").Select(g => g.GroupPath));
            Assert.Equal(a.Id, service.QueryProjectMethodGroupData(p.Id, "CDF", "A\\").Id);
            Assert.Equal(m.FilePath, service.QueryProjectMethodData(p.Id, "CDF", a.Id, "run1").FilePath);
            // run1 sits in group A, so asking for records with no group gives none.
            Assert.Empty(service.QueryProjectMethodDatas(p.Id, "CDF", null));
            ProjectAuditData audit = service.QueryProjectAudits(p.Id).Single();
            Assert.Equal(4, audit.Item);
            Assert.Equal(m.FilePath, audit.ObjId);
        }

        [Fact]
        public void SavedAndDeletedMethods_StayFindableAsInvalid()
        {
            ProjectData p = NewProject("P");
            ProjectMethodData m = service.InsertProjectMethodData(p.Id, "MTD", null, "m1");
            // After saving under "newfile", the test expects a lookup with true to find m1 under
            // the new path, and the old FilePath to still be found with false.
            service.SaveProjectMethodData(m, "newfile");
            Assert.NotNull(service.QueryProjectMethodData(m.FilePath, false));
            Assert.Equal("m1", service.QueryProjectMethodData("newfile", true).FileName);

            // Deleting hides the record from the lookup with true and from the project's list. A
            // lookup with false still finds it, so the row is kept but marked invalid.
            service.DeleteProjectMethodDatas(true, "", new List<ProjectMethodData> { service.QueryProjectMethodData("newfile", true) });
            Assert.Null(service.QueryProjectMethodData("newfile", true));
            Assert.Equal("m1", service.QueryProjectMethodData("newfile", false).FileName);
            Assert.Empty(service.QueryProjectMethodDatas(p.Id, "MTD"));
        }

        [Fact]
        public void BackupThenLoad_RestoresDeletedProject()
        {
            ProjectData p = NewProject("P");
            ProjectMethodData m = service.InsertProjectMethodData(p.Id, "CDF", null, "run1");
            // This audit has no object path. It is the only audit expected back after the reload.
            service.InsertProjectAudit(p.Id, 5, "edit", "", "admin", "1.0", null, null);
            // The backup goes to a GUID-named temp file, which finally deletes whether or not the
            // asserts pass.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bak");
            try
            {
                // The backup has to be taken before DeleteProjects. QueryProject returning null
                // afterwards shows the project is really gone.
                service.BackupProjects(file, new[] { p.Id }, "admin");
                service.DeleteProjects(new[] { p.Id }, "", "admin");
                Assert.Null(service.QueryProject(p.Id));

                // QueryLoadProjects only lists the projects in the backup. LoadProjects then
                // restores the ones in the list it is given.
                List<ProjectData> load = service.QueryLoadProjects(file);
                Assert.Equal("P", load.Single().Name);
                service.LoadProjects(file, load, "admin");
                // The reload brings back the public roles, the method record with its original
                // FilePath, and the audit, not just the project row.
                Assert.Equal("0,1", service.QueryProject(p.Id).PublicRoleDatas.Single().Roles);
                Assert.Equal(m.FilePath, service.QueryProjectMethodDatas(p.Id, "CDF").Single().FilePath);
                Assert.Single(service.QueryProjectAudits(p.Id));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void HandleLostCDF_RebuildsMethodRecordFromLog()
        {
            // A GUID name makes sure the log line matches only the project this test created.
            string name = Guid.NewGuid().ToString();
            ProjectData p = NewProject(name);
            // The log folder may not exist yet. CreateDirectory does nothing if it does.
            Directory.CreateDirectory(LogDir);
            // Lines in the form MainTest's parser reads
            File.WriteAllLines(LogDir + "dsc_test.log", new[] {
                "2016-01-13 09:38:50,515 DEBUG [1] [DefaultLogger] 日志记录:新建项目[" + name + "]CDF文件[]",
                "2016-01-13 09:38:51,045 DEBUG [1] [DefaultLogger] 日志记录:保存cdf谱图[方法ID x 保存时间 1 逻辑路径 CdfAA.cdf 实际路径 94f3504c.cdf 打印 TRUE]"
            }, Encoding.GetEncoding("GB2312"));

            // Runs the console program (its Main runs HandleLostCDF), which writes log\PROJECT_METHOD.tb
            AppDomain.CurrentDomain.ExecuteAssembly(typeof(ProjectXmlService).Assembly.Location);

            // ExecuteAssembly runs the service assembly's entry point inside this process. It
            // returns once Main finishes, so the table it wrote can be read straight away.
            TableXmlService tb = new TableXmlService();
            // Reads log\PROJECT_METHOD.tb and takes the single row for this test's project.
            DataRow row = tb.ReadXML(tb.GetTBProjectMethod(false), SzUtil.Constant.DIR_APP + "\\log\\").Rows.Cast<DataRow>()
                .Single(r => r["project_id"] as string == p.Id);
            // The test expects the .cdf extension to be dropped from both names taken from the
            // second log line.
            Assert.Equal("CdfAA", row["filename"]);
            Assert.Equal("94f3504c", row["filepath"]);
            Assert.Equal("CDF", row["type"]);
            // The update time is the second log line's timestamp. Its ",045" part becomes 45
            // milliseconds.
            Assert.Equal(new DateTime(2016, 1, 13, 9, 38, 51, 45), row["updatetime"]);
        }
    }
}
