/*
 * Tests for the Clarus GC (GC_Clarus) and autosampler (ASampler_Clarus) plugins over DeviceLink,
 * an in-memory Com in which the test plays the instrument. DeviceLink records each command the
 * plugins send and answers "GN key" reads from Replies. The test injects status and data frames
 * with Push, which feeds them into the link's receive path. Parsing happens on the link's thread,
 * so tests wrap Protocol_Clarus delegates, keeping the original, to learn when a reply has been
 * handled, and poll with WaitFor. The suite covers the connect handshake, oven, channel and
 * autosampler settings, data scaling and injection triggers, a two-row sequence that saves CDF
 * files, and a method save and reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzDataService.Base;
using TalmeTec;
using TalmeTec.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Clarus GC and its autosampler (TalmeTec) on one link; the test plays the GC: it answers "GN" reads
    /// with "OK:" frames ending in "\n\r" and pushes "SSTATUS=" / "DDATA=" frames.
    /// </summary>
    public class PluginClarusTests
    {
        /// <summary>
        /// Values for each key read with "GN key". The oven test expects the first four METHOD[4]
        /// temperatures (50, 200, 0, 0) and rate 15. The SET strings the tests expect repeat these
        /// texts with single fields changed, so an edit here must be made there as well.
        /// </summary>
        static readonly Dictionary<string, string> Replies = new Dictionary<string, string>
        {
            { "GCSN", "" },
            { "RATE", "10" },
            { "CONFIG_CRYO", "40.0,OFF" },
            { "CONFIG", "2.0,350,LN2,CAP,PSSI,V1,V2,NONE,NONE,FID,ECD,-,-,200,200,NONE,INT,INT,5.0,5.0,NONE,NONE,HE,N2,OFF,5" },
            { "METHOD[4]", "50,200,0,0,2,10,0,0,15,0,0,OFF,OFF,250,OFF,OFF,1,0,4,4,ON,ON,0,0,ON,OFF,OFF,OFF,DET1,DET2"
                + string.Concat(Enumerable.Repeat(",0.00,END,0", 32)) },
            { "CONTROL", "FAST,3,3,3,2,1" },
            { "AUTOSAMP[0]", "4,1,1,1,1.00,0" },
        };

        /// <summary>A link whose far end is the test: it keeps what is sent and answers reads from Replies.</summary>
        class DeviceLink : Com
        {
            /// <summary>
            /// Send runs on the link's thread while the test reads, so each append and each copy
            /// takes the lock on this list.
            /// </summary>
            public readonly List<string> Sent = new List<string>();
            public DeviceLink() : base("dev", 0) { }
            /// <summary>
            /// There is no transport: Open only marks the link open and starts its worker thread.
            /// </summary>
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            /// <summary>
            /// GC commands carry a leading "0" and autosampler commands do not; the reply keeps
            /// that prefix. For example, "0GN RATE\r\n" gives key "GN RATE" and the reply
            /// "0OK:RATE=10\n\r". Commands other than GN, and keys missing from Replies
            /// (ASINSTALLED, for one), get no reply.
            /// </summary>
            public override void Send(Cmd cmd)
            {
                string c = Encoding.ASCII.GetString(cmd.Data);
                lock (Sent) Sent.Add(c);
                string p = c.StartsWith("0") ? "0" : "", key = c.Substring(p.Length).TrimEnd('\r', '\n'), v;
                if (key.StartsWith("GN ") && Replies.TryGetValue(key.Substring(3), out v))
                    Push(p + "OK:" + key.Substring(3) + "=" + v + "\n\r");
            }
            /// <summary>
            /// AddReceCmd hands the bytes in as if the device had sent them; a frame may be split
            /// over several pushes.
            /// </summary>
            public void Push(string frame) { AddReceCmd(Encoding.ASCII.GetBytes(frame)); }
            /// <summary>
            /// Returns every command from index n on, which may be more than count. If fewer than n
            /// + count ever arrive, WaitFor gives up after about 3 s and the short list fails the
            /// caller's assertion.
            /// </summary>
            public List<string> SentAfter(int n, int count)
            {
                WaitFor(() => Sent.Count >= n + count);
                lock (Sent) return Sent.Skip(n).ToList();
            }
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls up to 300 × 10 ms ≈ 3 s and returns quietly on timeout, so the assertion that
            // follows reports the failure.
            for (int i = 0; i < 300 && !done(); i++) Thread.Sleep(10);
        }

        static bool Passes(Action a)
        {
            // Turns an exception into false, so a check that throws can serve as a poll condition
            // or be recorded as a result.
            try { a(); return true; } catch { return false; }
        }

        public PluginClarusTests()
        {
            // Plugins read the static ConfigManage; one is created only if none is set, so an
            // existing one is kept.
            if (SysConfig.ConfigManage == null) SysConfig.ConfigManage = new ConfigManage(new ConfigXmlService());
        }

        /// <summary>Opens the link and connects: the GC's reads get answered, up to the serial number check.</summary>
        static GC_Clarus OpenGc(DeviceLink link, Protocol_Clarus proto)
        {
            var gc = new GC_Clarus("gc", "GC", "Clarus", 0, link, proto, "uc");
            gc.InsManage = new InstruManage(new WinInstru("i1", "I1"), null);
            // the connect's reads are all answered once the method, the last of them, is
            bool read = false;
            DelegateGCResolveMethod method = proto.OnGCResolveMethod;
            // The original parser still runs first; the flag is raised only once the method reply
            // has been fully handled.
            proto.OnGCResolveMethod = m => { method(m); read = true; };
            link.Open();
            gc.InitComConn(true);
            // The wait ends once the method is parsed, the serial check passes and the channel
            // rate from "OK:RATE=10" is applied.
            WaitFor(() => read && Passes(gc.CheckConnect) && gc.Channels[0].Freq == 10);
            return gc;
        }

        [Fact]
        public void Gc_ConnectSeizesAndSubscribes_StartsOnlyWhenReady_SerialNumberLocks()
        {
            var link = new DeviceLink();
            var proto = new Protocol_Clarus();
            GC_Clarus gc = OpenGc(link, proto);
            try
            {
                // The handshake in order: release, seize, multichannel on, enable, three channels,
                // then the serial number read. Take(8) drops the reads that follow it.
                Assert.Equal(new[] { "RELEASE\r\n", "SEIZE\r\n", "SET EXTCOMM.MULTICHAN=ON\r\n", "ENABLE EXTCOMM\r\n",
                    "0ADDCHAN TYPE=1,ID=DN\r\n", "0ADDCHAN TYPE=1,ID=C\r\n", "0ADDCHAN TYPE=1,ID=S\r\n", "0GN GCSN\r\n" }, link.SentAfter(0, 8).Take(8));
                InstruManage im = (InstruManage)gc.InsManage;
                // Starting is refused until an SSTATUS frame has reported the GC's state.
                Assert.Throws<Exception>(() => gc.StartStopGC(im, true)); // no status yet

                link.Push("SSTATUS=5,1,0,1,1,1,1,1,1,1,2\n\r");
                WaitFor(() => gc.Info.Any(e => "Ready".Equals(e.Value)));
                // Taking the count here makes SentAfter return only what StartStopGC sends.
                int n = link.Sent.Count;
                gc.StartStopGC(im, true);
                Assert.Equal(new[] { "0START\r\n", "0UNINHIBIT\r\n" }, link.SentAfter(n, 2));

                proto.SerialNo = "SN-1"; // the connected GC answered another serial number
                Assert.Throws<Exception>(() => gc.CheckConnect());
            }
            finally { link.Close(); }
        }

        [Fact]
        public void GcOven_ViewReadsConfigCryoAndMethod_SetSendsThemBack()
        {
            var link = new DeviceLink();
            GC_Clarus gc = OpenGc(link, new Protocol_Clarus());
            try
            {
                InstruManage im = (InstruManage)gc.InsManage;
                OvenData_Clarus oven = null;
                gc.ViewOven(im, d => oven = (OvenData_Clarus)d);
                WaitFor(() => oven != null);
                // 1 and 350 come from the LN2 and 350 fields of the CONFIG reply.
                Assert.Equal(1, oven.CryoCoolant); // LN2
                Assert.Equal(350f, oven.MaxTemp);
                Assert.False(oven.IsCryoTimeout);
                Assert.Equal(new[] { 50f, 200f, 0f, 0f }, oven.ProgList.Select(p => p.Temp));
                Assert.Equal(15f, oven.ProgList[1].Rate);

                oven.MaxTemp = 300;
                oven.IsCryoTimeout = true;
                oven.CryoTimeout = 60;
                oven.ProgList[1].Temp = 220;
                int n = link.Sent.Count;
                // SetOven sends six commands, of which four are checked. CONFIG_CRYO keeps 40 and
                // puts the timeout 60 in the second field once IsCryoTimeout is on. CONFIG and
                // METHOD[4] change only the edited fields; 2.0 is sent as 2, while 5.0 further on
                // stays as read.
                gc.SetOven(im, oven);
                List<string> set = link.SentAfter(n, 6);
                Assert.Equal("0SET CONFIG_CRYO=40,60\r\n", set[0]);
                Assert.Equal("0ENABLE CONFIG_CRYO\r\n", set[1]);
                Assert.Equal("0SET CONFIG=2,300,LN2,CAP,PSSI,V1,V2,NONE,NONE,FID,ECD,-,-,200,200,NONE,INT,INT,5.0,5.0,NONE,NONE,HE,N2,OFF,5\r\n", set[2]);
                Assert.Equal("0SET METHOD[4]=50,220,0,0,2,10,0,0,15,0,0,OFF,OFF,250,OFF,OFF,1,0,4,4,ON,ON,0,0,ON,OFF,OFF,OFF,DET1,DET2"
                    + string.Concat(Enumerable.Repeat(",0.00,END,0", 32)) + "\r\n", set[4]);
            }
            finally { link.Close(); }
        }

        [Fact]
        public void GcData_FramesAcrossReadsAreScaledByRate_InjectionTriggerStandsInForOneRun()
        {
            var link = new DeviceLink();
            var proto = new Protocol_Clarus();
            GC_Clarus gc = OpenGc(link, proto);
            try
            {
                var frames = new List<Tuple<bool, float[], float[]>>();
                var shown = new List<bool>();
                DelegateGCResolveSmplData toGc = proto.OnGCResolveSmplData;
                // Each parsed frame is recorded, then passed to the GC's own handler, and whether
                // that handler threw is noted.
                proto.OnGCResolveSmplData = (t, a, b) => { lock (frames) frames.Add(Tuple.Create(t, a, b)); shown.Add(Passes(() => toGc(t, a, b))); };

                // Joined, these two pushes form one frame,
                // "DDATA=100,2,1000,2000,2,3000,4000,\n\r": count 100, then two samples for each
                // channel. An "OK" line and a second frame, with count 0, follow.
                link.Push("DDATA=100,2,1000,2000,2,30");
                link.Push("00,4000,\n\rOK\n\rDDATA=0,1,10,1,20,\n\r"); // the count falls to 0: injection
                WaitFor(() => frames.Count == 2);
                // Each count becomes rate / (25000 × 54.01791) units; with rate 10, the sample
                // 1000 becomes 1000 × perCount.
                double perCount = 10 / (25000 * 54.01791); // rate 10 from "OK:RATE=10"
                Assert.False(frames[0].Item1);
                Assert.Equal(new[] { 1000 * perCount, 2000 * perCount }, frames[0].Item2.Select(v => (double)v), new Near());
                Assert.Equal(new[] { 3000 * perCount, 4000 * perCount }, frames[0].Item3.Select(v => (double)v), new Near());
                Assert.True(frames[1].Item1);

                link.Push("DDATA=1,2,1000,2000,0,\n\r"); // a frame with no second sample
                WaitFor(() => shown.Count == 3);
                // The frame whose second channel has zero samples is handled without an exception,
                // like the two before it.
                Assert.Equal(new[] { true, true, true }, shown);

                InstruManage im = (InstruManage)gc.InsManage;
                int n = link.Sent.Count;
                gc.RunGC(im); // the GC started itself on injection
                gc.RunGC(im);
                // Two RunGC calls give a single RUN.
                Assert.Equal(new[] { "0RUN\r\n" }, link.SentAfter(n, 1));
                Thread.Sleep(100);
                // The 100 ms pause checks that no second command follows late.
                Assert.Equal(n + 1, link.Sent.Count);
            }
            finally { link.Close(); }
        }

        [Fact]
        public void GcChannel_RateSetWithNoSamplingViewOpen_IsSentAndTakenByTheChannels()
        {
            var link = new DeviceLink();
            GC_Clarus gc = OpenGc(link, new Protocol_Clarus());
            try
            {
                InstruManage im = (InstruManage)gc.InsManage; // not initialised: it has no sampling view
                int n = link.Sent.Count;
                gc.SetChannel(im, new ChannelData { DataRate = 25 });
                // SetChannel sends the rate with the GC's "0" prefix, and every channel then takes
                // the new rate as its Freq.
                Assert.Equal("0SET RATE=25\r\n", link.SentAfter(n, 1)[0]);
                Assert.All(gc.Channels, c => Assert.Equal(25f, c.Freq));
            }
            finally { link.Close(); }
        }

        class Near : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-7; }
            /// <summary>
            /// A constant hash sends every pair to Equals, so the tolerance decides equality.
            /// </summary>
            public int GetHashCode(double x) { return 0; }
        }

        [Fact]
        public void Autosampler_ViewReadsControl_SetSendsSyringeAndControl_StatusFromGc()
        {
            var link = new DeviceLink();
            var proto = new Protocol_Clarus();
            var asmpl = new ASampler_Clarus("as", "AS", "Clarus", 0, link, proto, "uc");
            var im = new InstruManage(new WinInstru("i1", "I1"), null);
            asmpl.InsManage = im;
            // the connect's reads are all answered once the control, the last of them, is
            bool read = false;
            DelegateGCResolveControl control = proto.OnGCResolveControl;
            // As with the GC's method, the flag is raised only after the original handler has
            // parsed the CONTROL reply.
            proto.OnGCResolveControl = c => { control(c); read = true; };
            link.Open();
            try
            {
                asmpl.InitComConn(true);
                // The autosampler's handshake has no "0" prefix, adds channels S and C and reads
                // four settings, CONTROL being the last.
                Assert.Equal(new[] { "RELEASE\r\n", "SEIZE\r\n", "ADDCHAN TYPE=1,ID=S\r\n", "ADDCHAN TYPE=1,ID=C\r\n",
                    "GN ASINSTALLED\r\n", "GN CONFIG\r\n", "GN AUTOSAMP[0]\r\n", "GN CONTROL\r\n" }, link.SentAfter(0, 8));
                WaitFor(() => read);

                SysInfo info = null;
                asmpl.View(im, s => info = s);
                WaitFor(() => info != null);
                // The capacity 5 is the last field of the CONFIG reply; FAST and 3 come from the
                // CONTROL reply.
                Assert.Equal(5f, info.SyringCapacity);
                Assert.Equal("FAST", SysInfo.InjectionSpeedItemsV[info.InjectionSpeed]);
                Assert.Equal(3, info.SamplePumps);
                Assert.Equal(1, info.ViscosityDelay);

                info.SyringCapacity = 50;
                info.InjectionSpeed = 0;
                info.SamplePumps = 5;
                int n = link.Sent.Count;
                asmpl.Set(im, info);
                List<string> set = link.SentAfter(n, 4);
                Assert.Equal("SET CONFIG=2,350,LN2,CAP,PSSI,V1,V2,NONE,NONE,FID,ECD,-,-,200,200,NONE,INT,INT,5.0,5.0,NONE,NONE,HE,N2,OFF,50\r\n", set[0]);
                // Only the edited fields change: the capacity is sent in CONFIG as 50; in CONTROL,
                // speed 0 is sent as NORM and 5 replaces the third field.
                Assert.Equal("SET CONTROL=NORM,3,5,3,2,1\r\n", set[2]);

                // Status frames reach the autosampler through the shared link's receive path, and
                // it shows them in its own Info.
                link.Push("SSTATUS=6,1,0,1,1,1,1,1,1,1,6\n\r");
                WaitFor(() => asmpl.Info.Any(e => "Running".Equals(e.Value)));
                Assert.Contains(asmpl.Info, e => "Running".Equals(e.Value));
            }
            finally { link.Close(); }
        }

        [Fact]
        public void Autosampler_TwoRowRunOnAnInstrumentWhoseTriggerIsStart_EachGcInjectionTriggerAnalysesAndSavesItsRow()
        {
            // Restored in finally, so the project tables this run writes are put back.
            var tables = new TableFilesSnapshot();
            string images = prinolio.images.dir; // the chart's icons, from bin/prinolioImages (as PluginDemoTests)
            // Points the chart's icon folder at prinolioImages under DIR_APP, as a path relative
            // to StartupPath; the old value is restored in finally.
            prinolio.images.dir = "/" + Uri.UnescapeDataString(new Uri(System.Windows.Forms.Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString()) + "prinolioImages/";
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = new ZenbeDorAll.ConfigManage_All(new ConfigXmlService()); // gives the sampler its sequence page
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            ProjectManage pm = SysConfig.ProjectManage;
            pm.User = SysConfig.UserManage.Login("admin", "admin");
            string name = "P" + Guid.NewGuid().ToString("N");
            // A fresh project with a unique name keeps this run's saved files apart from those of
            // other runs.
            pm.NewProject(new WinProject { Name = name, Status = EnumWinProjectStatus.Start, IsPublic = true, Creator = pm.User, AuditItems = new EnumWinAuditItem[0] });
            SysConfig.ConfigManage.UpdateInstruSet("i1", "trigger", "1"); // "start only", as the trigger setting saves it
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = pm.User };
            ins.SetProject(pm.GetProject(null, name));
            // the sampler and the GC share one link, as the program builds them
            var link = new DeviceLink();
            var asProto = new Protocol_Clarus();
            var asmpl = new ASampler_Clarus("as", "AS", "Clarus", 0, link, asProto, "uc_as") { InsManage = ins };
            bool read = false;
            DelegateGCResolveControl control = asProto.OnGCResolveControl;
            asProto.OnGCResolveControl = c => { control(c); read = true; };
            var gc = new GC_Clarus("gc", "GC", "Clarus", 0, link, new Protocol_Clarus(), "uc_gc") { InsManage = ins };
            foreach (var ch in gc.Channels) ch.InsManage = ins;
            // Listing both controls in Ctrls lets Init join the sampler, the GC and the sampling
            // view on this instrument.
            ins.Ctrls = new List<WinCtrl> { asmpl, gc };
            ins.Init(null);
            ins.DataSampleUC.CdfInit();
            var seq = new SeqData_Clarus();
            seq.Default();
            // AnalyTime 0.02 min = 1.2 s of analysis for each row; both rows use one injection.
            seq.FileFullName = "run.cdf"; seq.AnalyTime = 0.02f; seq.InjNum = 1; seq.InjVolume = 1; seq.Use = true;
            var seq2 = new SeqData_Clarus();
            seq2.Default();
            // Row 2 uses vial 7, which row2Prepared later looks for in the sent commands as
            // "=5,7,7,".
            seq2.FileFullName = "run2.cdf"; seq2.AnalyTime = 0.02f; seq2.InjNum = 1; seq2.InjVolume = 1; seq2.Use = true; seq2.VialNo = 7;
            asmpl.SeqList = new List<SzIDataService.Data.SeqData> { seq, seq2 };
            var files = new List<string>();
            link.Open();
            try
            {
                asmpl.InitComConn(true);
                gc.InitComConn(true);
                // Same wait as OpenGc: the control is parsed, the serial check passes and the rate
                // of 10 is applied.
                WaitFor(() => read && Passes(gc.CheckConnect) && gc.Channels[0].Freq == 10);
                asmpl.Start(seq);
                link.Push("DDATA=100,1,1000,1,2000,\n\r");
                // The count drops from 100 to 0; this is the injection trigger for row 1.
                link.Push("DDATA=0,1,1000,1,2000,\n\r"); // the count falls to 0: the GC started its run on injection
                // the analysis runs its 1.2 s after the 1 s wait before analysis, its run is saved, then row 2's vial is
                // sent and the sampler waits in Prepare for the GC's next trigger. The tables are read only once a
                // run has saved: under Mono a write meeting a reader empties the file and fails.
                Func<List<string>> saved = () => pm.GetValidProjectMethods(ins.Project, EnumWinProjectMethodType.CDF)
                    .Select(m => pm.GetFileDirByType(EnumWinProjectMethodType.CDF) + m.FilePath + ".CDF").Where(System.IO.File.Exists).ToList();
                Func<bool> row2Prepared = () => asmpl.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Prepare && link.SentAfter(0, 0).Any(c => c.Contains("=5,7,7,"));
                // New frames every 10 ms, with rising counts, feed the run's data until row 2 is
                // prepared; 500 rounds give at least 5 s.
                for (int i = 1; i < 500 && !row2Prepared(); i++) { link.Push("DDATA=" + i + ",1,1000,1,2000,\n\r"); Thread.Sleep(10); }
                Assert.True(row2Prepared());
                Assert.Equal(2, (files = saved()).Count); // one for each of the GC's channels
                // A second fall to 0 triggers row 2's injection.
                link.Push("DDATA=0,1,1000,1,2000,\n\r");
                for (int i = 1; i < 500 && asmpl.SmplStatus != SelbeRo.Ctrl.Sampler.Status.Stop; i++) { link.Push("DDATA=" + i + ",1,1000,1,2000,\n\r"); Thread.Sleep(10); }
                files = saved();
                Assert.Equal(SelbeRo.Ctrl.Sampler.Status.Stop, asmpl.SmplStatus); // no row is left: the run ends
                // Two rows, each saving one file per GC channel, give 4 files.
                Assert.Equal(4, files.Count);
            }
            finally
            {
                // Stopping here keeps a failed test from leaving the sequence running on the
                // shared link.
                asmpl.Stop(false, SelbeRo.Ctrl.Sampler.StopMode.Seq);
                link.Close();
                files.ForEach(System.IO.File.Delete);
                tables.Restore();
                prinolio.images.dir = images;
            }
        }

        [Fact]
        public void Method_WithEmptySlotsSavesAndReopensWithItsValues()
        {
            var service = new GCXmlService_Clarus();
            var gc = new GCUCData_Clarus(service, "GC");
            // After Default, inlet, carrier and detector slots are null; only InletB, DetectorA
            // and the oven's MaxTemp are filled in.
            gc.Default(); // inlets, carrier sets and detectors start empty
            gc.InletData.InletB = new InletCAPData { Temp = 250 };
            gc.DetectorData.DetectorA = new DetectorFIDData { Temp = 300 };
            ((OvenData_Clarus)gc.OvenData).MaxTemp = 320;
            string file = System.IO.Path.GetTempFileName();
            try
            {
                // The method is saved under the key "gc" and read back from the same file through
                // QueryDataFile.
                new ConfigXmlService().SaveIcSsFile(file, new[] { "gc" }, new SzIDataService.Data.BaseUCData[] { gc });

                var back = new GCUCData_Clarus(service, "GC");
                back.LoadUCData(new ConfigXmlService().QueryDataFile(file).DsData);
                // Slots that were null when saved come back null, while the filled ones keep their
                // values.
                Assert.Null(back.InletData.InletA);
                Assert.Null(back.CarrierData.CarrierA);
                Assert.Null(back.DetectorData.DetectorB);
                Assert.Equal(new[] { 250f, 300f, 320f }, new[] { ((InletCAPData)back.InletData.InletB).Temp,
                    ((DetectorFIDData)back.DetectorData.DetectorA).Temp, ((OvenData_Clarus)back.OvenData).MaxTemp });
            }
            finally { System.IO.File.Delete(file); }
        }
    }
}
