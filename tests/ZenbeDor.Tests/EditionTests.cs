/*
 * Tests the edition programs: building the device list from the INI keys, the default instruments
 * and their panels, and starting ZenbeDorAll.exe under mono. Start puts the edition's managers
 * into the SysConfig statics and then builds the devices and instruments. InitInstru depends on
 * SysConfig.UserManage, so it must be called after Start. The constructor points prinolio's image
 * folder at the build output. Dispose restores that folder and the snapshot of the INI and tables
 * taken when the instance was created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SelbeRo;
using SelbeRo.CtrlPbUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;
using ZenbeDorAll;
using ZenbeDorDorneDor;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The edition programs (005 all instruments, 035 DorneDor): device catalogue from the INI keys,
    /// the default instruments and their panels, and the program's start. INI and tables are put back.
    /// </summary>
    public class EditionTests : IDisposable
    {
        /// <summary>
        /// FILE_INI uses backslashes. It is converted here so the snapshot finds the file.
        /// </summary>
        static readonly string Ini = ConfigXmlService.FILE_INI.Replace('\\', Path.DirectorySeparatorChar);
        /// <summary>
        /// The snapshot is taken as each instance is built, before a test edits the INI, and
        /// Restore in Dispose puts it back.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot(Ini);
        /// <summary>
        /// The static's old value is kept so Dispose can set it back for later tests.
        /// </summary>
        readonly string images = prinolio.images.dir;

        public EditionTests()
        {
            // The data panel's chart reads its icons from StartupPath (the test host's folder): point it at bin/prinolioImages.
            prinolio.images.dir = "/" + Uri.UnescapeDataString(new Uri(System.Windows.Forms.Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString()) + "prinolioImages/";
        }

        public void Dispose()
        {
            prinolio.images.dir = images;
            tables.Restore();
        }

        /// <summary>As Work.Prepare and MainForm do: the edition's managers, the devices, the default instruments.</summary>
        static ConfigManage Start(SysConfig sys)
        {
            // The casts throw InvalidCastException straight away if the edition returns different
            // manager types.
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            ConfigManage cm = SysConfig.ConfigManage;
            // InitCtrls, then InitByDefault, then UpdateInstruManagesCtrls. The device list must
            // exist before the default instruments are given their devices.
            cm.InitCtrls();
            cm.InitByDefault();
            cm.UpdateInstruManagesCtrls();
            return cm;
        }

        static InstruManage InitInstru(ConfigManage cm, int i)
        {
            InstruManage ins = (InstruManage)cm.InstruManages[i];
            // The instrument gets a logged-in admin before Init(null) builds its panels.
            ins.User = SysConfig.UserManage.Login("admin", "admin");
            ins.Init(null);
            return ins;
        }

        [Fact]
        public void Catalogue_CtrlsConfEnablesListedDevicesAndInstruConfAssignsThem()
        {
            var ini = new SzDataService.Util.FileIO(ConfigXmlService.FILE_INI);
            // The test expects devices 21, 30 and 37, in that order, to become Worksite_Net,
            // Pump_Ple10 and Therm_RKC. The "|Ple10-X" after 30 becomes Ctrls[1].Product.
            ini.WriteValue(ConfigXmlService.INI_SECTION, "ctrls_conf", "21,30|Ple10-X,37");
            // instru1_conf gives devices 30 and 37 to instrument 1. Instrument 0 has no key here
            // and gets no devices.
            ini.WriteValue(ConfigXmlService.INI_SECTION, "instru1_conf", "30,37");

            ConfigManage cm = Start(new SysConfig_All());

            Assert.IsType<ConfigManage_All>(cm);
            Assert.Equal(new[] { typeof(SzCtrlNet.Worksite_Net), typeof(SzCtrlPle10.Pump_Ple10), typeof(SzCtrlRKC.Therm_RKC) },
                cm.Ctrls.Select(u => u.GetType()));
            Assert.Equal("Ple10-X", cm.Ctrls[1].Product);
            Assert.Empty(cm.InstruManages[0].Ctrls);
            Assert.Equal(cm.Ctrls.Skip(1), cm.InstruManages[1].Ctrls);

            // NewCtrlUCs builds one panel for each CtrlUcId, in the order the device list gives.
            List<MyBaseUC> ucs = cm.NewCtrlUCs(null, cm.Ctrls.Select(u => ((SelbeRo.Ctrl.MyCtrl)u).CtrlUcId).ToList(), cm.Ctrls.Cast<IUCCtrl>().ToList());
            Assert.Equal(new[] { typeof(SzCtrlLC10tvp.Win.WorksiteUC_LC10tvp), typeof(SzCtrlPle10.Win.PumpUC_Ple10), typeof(SzCtrlRKC.Win.ThermUC_RKC) },
                ucs.Select(u => u.GetType()));
            // The oven page's temperature goes through its method table and back.
            var therm = (ThermUCData)ucs[2].UcData;
            // The oven panel's temperature goes through the RKC service's method tables and back.
            therm.Temp = 37.5f;
            var ds = new DataSet();
            ds.Tables.AddRange(new SzCtrlRKC.Data.ThermXmlService_RKC().ConvertUCDataToDataTable(therm));
            Assert.Equal(37.5f, ((ThermUCData)new SzCtrlRKC.Data.ThermXmlService_RKC().ConvertDataTableToUCData(ds.Tables, therm.Name)).Temp);
        }

        [Fact]
        public void DefaultDemoInstrument_HasItsDevicesAndBuildsTheirPanels()
        {
            ConfigManage cm = Start(new SysConfig_All());
            InstruManage ins = InitInstru(cm, 0);

            // The default setup makes exactly two instruments.
            Assert.Equal(2, cm.InstruManages.Count);
            // Devices in the instrument's order: sampler, pumps, column, detector.
            Assert.Equal(new[] { typeof(NoComPbUC), typeof(SzCtrlTest.Win.PumpPbUC_Test), typeof(SzCtrlTest.Win.PumpPbUC_Test), typeof(NoComPbUC), typeof(SzCtrlTest.Win.DtcrPbUC_Test) },
                ins.CtrlPbUCs.Select(u => u.GetType()));
            // The manual sampler's sequence pages: many-row by default, single-needle on request.
            Assert.IsType<HSeqUC>(((WinSeqForm)ins.CurrSeqForm).CtrlUCs.Single());
            // Passing 1 as the second argument gives the single-needle page. The forms are
            // disposed once they have been checked.
            using (var form = (WinSeqForm)ins.NewSeqForm(null, 1))
                Assert.IsType<SeqOneUC>(form.CtrlUCs.Single());
            using (var form = (WinCtrlsForm)ins.NewCtrlsForm(null))
                Assert.Equal(new[] { typeof(HSmplUC), typeof(SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10), typeof(ColumnUC), typeof(SzCtrlLC10tv2_10.Win.DtcrUC_LC10tv2_10) },
                    form.CtrlUCs.Select(u => u.GetType()));
        }

        [Fact]
        public void DorneDorInstrument_SamplesInItsOwnPanel()
        {
            InstruManage ins = InitInstru(Start(new SysConfig_DorneDor()), 0);
            Assert.IsType<ZenbeDorDorneDor.UserCtrls.DataSampleUC_DorneDor>(ins.DataSampleUC);
        }

        [Fact]
        public void ZenbeDorAllExe_StartsAndKeepsRunning()
        {
            // A start-up failure is logged by Work or Program (and shown in a box that keeps the process alive).
            string log = Path.Combine(SzUtil.Constant.DIR_APP, "log", "log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // The current log length is remembered, so only lines written by this run are read.
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            // The exe runs under mono in the app folder. MONO_IOMAP=all lets mono resolve the
            // Windows-style paths the program uses.
            var psi = new ProcessStartInfo("mono", "ZenbeDorAll.exe") { WorkingDirectory = SzUtil.Constant.DIR_APP, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // A working program stays open, so exiting within 8 s counts as a failed start. A
                // process still running is killed and then waited on.
                bool exited = p.WaitForExit(8000);
                if (!exited) p.Kill();
                p.WaitForExit();
                Assert.False(exited);
            }
            // FileShare.ReadWrite lets the log be opened while the program may still hold it. Code
            // page 28591 maps every byte to a character, so the ASCII markers match whatever the
            // log's encoding is.
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), System.Text.Encoding.GetEncoding(28591)))
            {
                // Reading starts at the old length, so text from earlier runs is skipped.
                reader.BaseStream.Seek(logLength, SeekOrigin.Begin);
                string text = reader.ReadToEnd();
                Assert.Contains("[ZenbeDor.Work] =======open the system", text);
                // The start-up marker must be present, and there must be no ERROR line from the
                // Program or Work loggers.
                Assert.DoesNotMatch(@"ERROR \[\d+\] \[ZenbeDor(All\.Program|\.Work)\]", text);
            }
        }
    }
}
