/*
 * Runs the demo instruments, which have no device: each link is put in test mode before it opens,
 * as the demo icons do. The GC and detector then replay Table/demo.txt while sampling. Setup logs
 * in, installs a HostConfig that gives the manual sampler its sequence pages, and points the chart
 * icons at bin/prinolioImages. Dispose puts back the image folder and the table files. Tests that
 * save runs create a project of their own so they can count exactly what they saved, and they
 * delete the saved file at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzCtrlTest;
using SzCtrlTest.Data;
using SzCtrlTest.Win;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The demo instruments (no device): their links run in test mode, as their icons set them, and
    /// the GC and detector replay Table/demo.txt while the instrument samples.
    /// </summary>
    public class PluginDemoTests : IDisposable
    {
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();
        readonly string images = prinolio.images.dir;

        /// <summary>The host's part: the manual sampler gets its sequence pages (as 005 does).</summary>
        class HostConfig : ConfigManage
        {
            public HostConfig() : base(new ConfigXmlService()) { }
            public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
            {
                // Both pages get the sampler in their Ctrls so they can work on it.
                var ucs = new List<MyBaseUC> { new HSeqUC(ctrlsUcId, seqForm, new HSeqXmlService()), new SeqOneUC(ctrlsUcId, seqForm, new HSeqXmlService()) };
                ucs.ForEach(u => u.Ctrls.Add(sampler));
                return ucs;
            }
        }

        public PluginDemoTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = new HostConfig();
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            SysConfig.ProjectManage.User = SysConfig.UserManage.Login("admin", "admin");
            // The chart's icons are read from StartupPath (the test host's folder): point it at bin/prinolioImages.
            prinolio.images.dir = "/" + Uri.UnescapeDataString(new Uri(System.Windows.Forms.Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString()) + "prinolioImages/";
        }

        public void Dispose()
        {
            prinolio.images.dir = images;
            tables.Restore();
        }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            // Polls every 20 ms for ms/20 tries; the default 5000 gives 250. The final Assert
            // makes a timeout fail the test.
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>Instrument "i1" of pm's user, on a new project of its own.</summary>
        static InstruManage NewInstruOnNewProject(ProjectManage pm)
        {
            // A GUID without dashes makes the project name unique, so this project starts with no
            // saved methods. This lets Assert.Single count only this test's files.
            string name = "P" + Guid.NewGuid().ToString("N");
            pm.NewProject(new WinProject { Name = name, Status = EnumWinProjectStatus.Start, IsPublic = true, Creator = pm.User, AuditItems = new EnumWinAuditItem[0] });
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = pm.User };
            // The project is read back through GetProject so the instrument holds the stored
            // record.
            ins.SetProject(pm.GetProject(null, name));
            return ins;
        }

        /// <summary>Connects as the demo icons do: the link in test mode, then the controller's init.</summary>
        static void Connect(MyCtrl ctrl, bool connect)
        {
            // Test mode must be set before Open so the link runs without a port. InitComConn then
            // starts or stops the controller over it.
            ctrl.Com.Test = true;
            if (connect) ctrl.Com.Open(); else ctrl.Com.Close();
            ctrl.InitComConn(connect);
        }

        [Fact]
        public void DemoInstrument_PumpRunsAndGCAndDetectorReplayDemoFileWhileSampling()
        {
            // The first 50 lines of the demo file are the values the replay is expected to
            // produce.
            float[] demo = File.ReadAllLines(Path.Combine(SzUtil.Constant.DIR_APP, "Table", "demo.txt")).Take(50).Select(float.Parse).ToArray();
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
            var hs = new HSampler("hs", "HSampler", "H", 0, null, null, "uc_hs") { InsManage = ins };
            var gc = new GC_Test("gc", "GC", "Demo", 0, new SpCom("gc", "COM1", 19200), null, "uc_gc");
            var dtcr = new Detector_Test("dtcr", "Detector", "Demo", 1, new SpCom("dtcr", 800, "COM3"), new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), "uc_dtcr");
            var pump = new Pump_Test("p1", "Pump", "Demo", 1, new SpCom("p1", 500, "COM1"), new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), "uc_p") { InsManage = ins };
            // Both channels need the instrument manager to take part in its sampling.
            gc.Channels[0].InsManage = dtcr.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { hs, gc, dtcr, pump };
            // Init comes after Ctrls is set, because it sets up from that list.
            ins.Init(null);
            Connect(gc, true);
            Connect(dtcr, true);
            Connect(pump, true);
            try
            {
                pump.SetFlow(1.5f, false);
                pump.Run(true);
                Assert.Equal(Pump.Status.Run, pump.PumpStatus);
                Assert.Equal("1.5 ml/min", pump.Info.First(u => (string)u.Key == "流速").Value);
                // ChnlFlow follows the set flow only after the controller's cycle updates it, so
                // it is polled.
                WaitFor(() => pump.ChnlFlow.Signal == 1.5f);
                Assert.Equal("ml/min", pump.ChnlFlow.Unit);
                // Before sampling, both channels sit at 0.
                WaitFor(() => dtcr.Channels[0].Signal == 0 && gc.Channels[0].Signal == 0); // base value until sampling
                var seq = new SeqData();
                seq.Default();
                seq.FileFullName = "demo.cdf"; seq.InjVolume = 10; seq.AnalyTime = 5; seq.InjNum = 1; seq.Use = true;
                hs.SeqList = new List<SeqData> { seq };
                hs.Start(seq);
                // Starting the manual sampler puts the whole instrument into Sample status.
                Assert.Equal(WinInstruStatus.Sample, ins.Status);
                // Any value from the demo list on each channel shows the replay has begun.
                WaitFor(() => demo.Contains(dtcr.Channels[0].Signal) && demo.Contains(gc.Channels[0].Signal));
                hs.Stop(false, Sampler.StopMode.Seq);
            }
            finally
            {
                // Each link is closed in finally so a failed assert does not leave it open.
                Connect(gc, false);
                Connect(dtcr, false);
                Connect(pump, false);
            }
        }

        [Fact]
        public void DemoInstrument_SequenceRowWithoutIcFileSavesItsRunAndGoesOnToTheNextInjection()
        {
            ProjectManage pm = SysConfig.ProjectManage;
            InstruManage ins = NewInstruOnNewProject(pm);
            var hs = new HSampler("hs", "HSampler", "H", 0, null, null, "uc_hs") { InsManage = ins };
            var dtcr = new Detector_Test("dtcr", "Detector", "Demo", 1, new SpCom("dtcr", 800, "COM3"), new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), "uc_dtcr");
            dtcr.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { hs, dtcr };
            ins.Init(null);
            // CdfInit prepares the data panel that saves runs; without it no CDF is written.
            ins.DataSampleUC.CdfInit(); // as the instrument window's data panel does
            hs.Auto = true;
            Connect(dtcr, true);
            var seq = new SeqData();
            seq.Default();
            // The analysis time is tiny so the timer ends each injection quickly. With InjNum 2
            // and Auto on, the first injection's end should save a file and start the second.
            seq.FileFullName = "run.cdf"; seq.AnalyTime = 0.03f; seq.InjNum = 2; seq.Use = true; // no IC file: no method name
            hs.SeqList = new List<SeqData> { seq };
            string file = null;
            try
            {
                hs.Start(seq);
                // The analysis timer ends the first injection: its run is saved, then the second starts.
                WaitFor(() => seq.InjCurrNum == 2, 10000);
                hs.Stop(false, Sampler.StopMode.Seq);
                // Only the first injection had ended when the test stopped it, so exactly one CDF
                // is registered on the fresh project.
                WinProjectMethod saved = Assert.Single(pm.GetValidProjectMethods(ins.Project, EnumWinProjectMethodType.CDF));
                file = pm.GetFileDirByType(EnumWinProjectMethodType.CDF) + saved.FilePath + ".CDF";
                var cdf = new prinolio.cdf.mycdf();
                Assert.True(cdf.Load(file, true));
                // Loading the file and finding ordinate values shows the saved run holds data.
                Assert.NotEmpty(cdf.ordinate_values);
            }
            finally
            {
                Connect(dtcr, false);
                if (file != null) File.Delete(file);
            }
        }

        [Fact]
        public void DemoDetector_RunStartedWithoutInjectionIsSaved()
        {
            ProjectManage pm = SysConfig.ProjectManage;
            InstruManage ins = NewInstruOnNewProject(pm);
            var dtcr = new Detector_Test("dtcr", "Detector", "Demo", 1, new SpCom("dtcr", 800, "COM3"), new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), "uc_dtcr");
            dtcr.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { dtcr };
            ins.Init(null);
            ins.DataSampleUC.CdfInit();
            Connect(dtcr, true);
            string file = null;
            try
            {
                // as the detector's program blank does: a run begun by CdfStart, then saved
                var uc = (DataSampleUC)ins.DataSampleUC;
                // CdfStart begins a run with no injection; the 2 s sleep lets samples arrive
                // before saving.
                uc.CdfStart(null);
                Thread.Sleep(2000);
                // CdfSave returns one entry for the one run, and the project then lists exactly
                // one CDF.
                Assert.Single(uc.CdfSave("blank.CDF", DateTime.Now, true, true));
                WinProjectMethod saved = Assert.Single(pm.GetValidProjectMethods(ins.Project, EnumWinProjectMethodType.CDF));
                file = pm.GetFileDirByType(EnumWinProjectMethodType.CDF) + saved.FilePath + ".CDF";
            }
            finally
            {
                Connect(dtcr, false);
                if (file != null) File.Delete(file);
            }
        }

        [Fact]
        public void DemoDetector_WaveScanWithNoBlankStepsThroughEveryWavelengthAndSavesItsSpectrum()
        {
            ProjectManage pm = SysConfig.ProjectManage;
            InstruManage ins = NewInstruOnNewProject(pm);
            var proto = new SzCtrlLC10tv2_10.Protocol_LC10tv2_10();
            var dtcr = new Detector_Test("dtcr", "Detector", "Demo", 1, new SpCom("dtcr", 800, "COM3"), proto, "uc_dtcr");
            dtcr.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { dtcr };
            ins.Init(null);
            var sent = new List<string>();
            // Records the Info text of each command the link reports as sent, so the wavelength
            // steps can be checked in order.
            dtcr.Com.AddComSendSuccess((cmd, msg) => { lock (sent) sent.Add(cmd.Info); });
            // a 15.4 mAU sample comes in while the scan starts (as its start is logged)
            bool first = true;
            // The hook runs each time a message is logged. The first time the detector is in
            // ScanMau, one sample frame is pushed into the protocol, once only.
            ins.OnMsgAdd = m => { if (first && dtcr.DtcrStatus == Detector.Status.ScanMau) { first = false; proto.DtcrResolve(new byte[] { 0xC0, 0, 0x3C, 0x28 }); } };
            Connect(dtcr, true);
            try
            {
                // Scans 200 to 210 in steps of 1 with an empty blank list, so no blank step comes
                // first.
                dtcr.ScanWaveStart(ins, Detector.ScanMode.Mau, 1, 200, 210, new List<float?[]>());
                // Eleven wavelengths, 200 through 210, each as the translated set-wavelength
                // message.
                string[] waves = Enumerable.Range(200, 11).Select(w => SzUtil.Lang.PS("波长扫描:设置波长1:{0}", w)).ToArray();
                // Waits for the last wavelength, 210, which can take the full 10 s.
                WaitFor(() => { lock (sent) return sent.Contains(waves[10]); }, 10000);
                // Keeping only wavelength messages, the sent list must equal the expected eleven
                // in order: none missed, repeated or swapped.
                lock (sent) Assert.Equal(waves, sent.Where(waves.Contains));
                WinProjectMethod saved = Assert.Single(pm.GetValidProjectMethods(ins.Project, EnumWinProjectMethodType.WS));
                string file = pm.GetFileDirByType(EnumWinProjectMethodType.WS) + saved.FilePath + ".WS";
                var ws = new prinolio.cdf.myws();
                Assert.True(ws.Load(file, true));
                File.Delete(file);
                // One point for each of the eleven wavelengths.
                Assert.Equal(11, ws.ordinate_values.Count); // one point a wavelength
            }
            finally
            {
                Connect(dtcr, false);
            }
        }

        /// <summary>The demo pumps' panel on a shown form, set up as the method window does; set changes its data first.</summary>
        static SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10 ShowDemoPumpPanel(System.Windows.Forms.Form form, Action<PumpUCData> set)
        {
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
            // Two demo pumps on the same panel, so the grids have a second row.
            var pumps = new[] { "p1", "p2" }.Select(id => new Pump_Test(id, "Pump", "Demo", 1, new SpCom(id, 500, "COM1"),
                new SzCtrlLC10tv2_10.Protocol_LC10tv2_10(), "uc_p") { InsManage = ins }).ToList();
            var uc = new SzCtrlLC10tv2_10.Win.PumpUC_LC10tv2_10("uc_p", null, new PumpXmlService());
            uc.Ctrls.AddRange(pumps);
            // The data is built from the pumps' defaults and current state; set changes it before
            // InitData copies it into the grids.
            uc.DefaultUCData();
            uc.UpdateDataByCtrls();
            set((PumpUCData)uc.UcData);
            uc.InitData();
            form.Controls.Add(uc);
            // The grids' editing controls are used, so the panel is placed on a form that is
            // shown.
            form.Show();
            return uc;
        }

        [Fact]
        public void DemoPumpPanel_TimeProgramChosenForASolventShowsItsColumnAndIsSaved()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var uc = ShowDemoPumpPanel(form, d => { });
                var sv = (System.Windows.Forms.DataGridView)uc.Controls.Find("dgvSv", true).Single();
                var prog = (System.Windows.Forms.DataGridView)uc.Controls.Find("dgvProg", true).Single();
                // The second solvent's program cell: the time program is picked from its list, then 确定.
                sv.CurrentCell = sv.Rows[1].Cells["clmSvOpe"];
                sv.BeginEdit(false);
                ((System.Windows.Forms.ComboBox)sv.EditingControl).SelectedIndex = 1;
                sv.EndEdit();
                // The handler is private on the base PumpUC, so GetMethod has to be called on
                // typeof(PumpUC). Reflection on the derived type does not return a base class's
                // private methods.
                typeof(PumpUC).GetMethod("btnSvOk_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(uc, new object[] { null, EventArgs.Empty });
                uc.ConvertToData();
                // The first solvent keeps 0 and the second now has 1. The program grid's third
                // column appears for it.
                Assert.Equal(new[] { 0, 1 }, ((PumpUCData)uc.UcData).PumpSvs.Select(u => u.Ope));
                Assert.True(prog.Columns[2].Visible);
            }
        }

        [Fact]
        public void DemoPumpPanel_UnitListOpensOnThePumpsUnit_ClosedUnchosenKeepsItsLimits_PsiChosenConverts()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                // Pump 2 starts at Mpa with a 40 MPa limit.
                var uc = ShowDemoPumpPanel(form, d => { d.PumpSets[1].Unit = SzUtil.PressUnit.Mpa; d.PumpSets[1].MaxPress = 40; });
                var set = (System.Windows.Forms.DataGridView)uc.Controls.Find("dgvSet", true).Single();
                // pump 2's unit list is opened and closed with no choice
                set.CurrentCell = set.Rows[1].Cells["clmSetUnit"];
                set.BeginEdit(false);
                // The list opens on the pump's own unit, not on a default.
                Assert.Equal("Mpa", ((System.Windows.Forms.ComboBox)set.EditingControl).Text);
                set.EndEdit();
                uc.ConvertToData();
                // Closing the list without choosing leaves both the unit and the limit unchanged.
                Assert.Equal(SzUtil.PressUnit.Mpa, ((PumpUCData)uc.UcData).PumpSets[1].Unit);
                Assert.Equal(40f, ((PumpUCData)uc.UcData).PumpSets[1].MaxPress);
                // then Psi is chosen: the limit is converted and saved with its unit
                set.BeginEdit(false);
                ((System.Windows.Forms.ComboBox)set.EditingControl).SelectedItem = "Psi";
                set.EndEdit();
                uc.ConvertToData();
                Assert.Equal(SzUtil.PressUnit.Psi, ((PumpUCData)uc.UcData).PumpSets[1].Unit);
                // 40 MPa times about 145.04 psi per MPa gives 5801.5, checked to one decimal
                // place.
                Assert.Equal(5801.5f, ((PumpUCData)uc.UcData).PumpSets[1].MaxPress, 1);
            }
        }

        [Fact]
        public void GCPanel_KeepsSavedModulesThroughPageAndMethodFile()
        {
            var service = new GCXmlService_Test();
            using (var uc = new GCUC_Test("uc_gc", null, service))
            {
                var data = (GCUCData_Test)uc.UcData;
                // Adds one entry to each module so every part of the page and file format is
                // covered.
                data.Default();
                data.OvenData.Temps.Add(new[] { "50", "0", "10", "200", "5" });
                data.AuxData.Temps.Add(new[] { "1", "150", "2", "10", "3" });
                data.RunData.Events.Add(new[] { "1", "0.5", "V1", "1", "on" });
                data.DetectorData.H2Set = "30";
                data.SignalData.AllPart1 = 1;
                data.GCItemData.Makeup0 = 0;
                uc.InitData();
                // Default wipes the data after InitData, so only ConvertToData reading the page
                // can restore the values checked below.
                data.Default();
                uc.ConvertToData();
                var ds = new DataSet();
                ds.Tables.AddRange(service.ConvertUCDataToDataTable(data));
                // Then a round trip through data tables, as the method file stores them.
                var loaded = (GCUCData_Test)service.ConvertDataTableToUCData(ds.Tables, "uc_gc");
                Assert.Equal(new[] { "50", "0", "10", "200", "5" }, loaded.OvenData.Temps.Single());
                Assert.Equal(new[] { "1", "150", "2", "10", "3" }, loaded.AuxData.Temps.Single());
                Assert.Equal(new[] { "1", "0.5", "V1", "1", "on" }, loaded.RunData.Events.Single());
                Assert.Equal("30", loaded.DetectorData.H2Set);
                Assert.Equal(1, loaded.SignalData.AllPart1);
                Assert.Equal(0, loaded.GCItemData.Makeup0);
            }
        }
    }
}
