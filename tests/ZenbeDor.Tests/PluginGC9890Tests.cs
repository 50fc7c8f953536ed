/*
 * Tests play the GC9890 chromatograph and the GS24 event board on a DeviceLink. Its Send records
 * the ASCII text and passes it to a Device function, and any returned reply is added as received
 * data before Send returns. The constructor fills the static SysConfig managers and logs in, and
 * the instrument manager uses that user. Dispose restores the shared state: the image folder, new
 * Track files and the table files. Replies are processed off the test's thread, so every check of
 * sent text or parsed values polls through WaitFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzCtrlGC9890;
using SzCtrlGC9890.Data;
using SzCtrlGC9890.Win;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// GC9890 gas chromatograph and GS24 event board; the test plays the devices on open links.
    /// SysConfig runs over the program folder's XML services; the table files are put back after each test.
    /// </summary>
    public class PluginGC9890Tests : IDisposable
    {
        /// <summary>
        /// Taken when the test class is built, so Restore in Dispose brings back the table files as
        /// they were before the test.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();
        /// <summary>
        /// Keeps the static image folder so Dispose can put back the value the constructor
        /// replaces.
        /// </summary>
        readonly string imgDir = prinolio.images.dir;
        // the live-data page's chromatogram window leaves a timing trace in ./Track each time it is built
        readonly string[] tracks = Directory.Exists("Track") ? Directory.GetFiles("Track") : new string[0];
        /// <summary>
        /// Set in the constructor, after SysConfig has a logged-in user to give it.
        /// </summary>
        readonly InstruManage ins;
        readonly DeviceLink link = new DeviceLink();

        /// <summary>The host's part: the event board gets the folder's sequence page (as 005 does).</summary>
        class HostConfig : ConfigManage
        {
            public HostConfig() : base(new ConfigXmlService()) { }
            /// <summary>
            /// Whatever form and id are passed, the result is a single GS24 sequence page. The page
            /// test later reads it back through CurrSeqForm.
            /// </summary>
            public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
            {
                return new List<MyBaseUC> { new ASeqUC_GS24(ctrlsUcId, seqForm, new SeqXmlService_GS24()) };
            }
        }

        /// <summary>A link (opened once its users are registered) whose far end is the test: keeps the text sent, feeds back the reply.</summary>
        class DeviceLink : Com
        {
            /// <summary>
            /// Locked on every access, because Send and the test's Has can run on different
            /// threads.
            /// </summary>
            public readonly List<string> Sent = new List<string>();
            /// <summary>
            /// By default the far end never answers; each test sets its own device before opening
            /// the link.
            /// </summary>
            public Func<string, string> Device = s => null;
            public DeviceLink() : base("dev", 0) { }
            /// <summary>
            /// Marks the link open and calls threadRun(true) without touching any port. Close only
            /// clears the flag.
            /// </summary>
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                string s = Encoding.ASCII.GetString(cmd.Data);
                lock (Sent) Sent.Add(s);
                // The reply is worked out synchronously from the sent text. A null reply means the
                // device stays silent.
                string reply = Device(s);
                if (reply != null) AddReceCmd(Encoding.ASCII.GetBytes(reply));
            }
            /// <summary>
            /// Reads under the same lock that Send uses to add.
            /// </summary>
            public bool Has(string s) { lock (Sent) return Sent.Contains(s); }
        }

        public PluginGC9890Tests()
        {
            // The live-data page loads its icons from StartupPath (the SDK folder here): point it at bin/.
            int depth = System.Windows.Forms.Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            // Climbs one "../" per StartupPath segment to the root, then descends into DIR_APP.
            // For "/a/b/c", depth is 3, giving "/../../../" followed by DIR_APP without its
            // leading slash and "/prinolioImages/".
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + SzUtil.Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            SysConfig sys = new SysConfig();
            // The host config has to be in place before the manager below is built from
            // SysConfig.ConfigManage.
            SysConfig.ConfigManage = new HostConfig();
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            // The logged-in user becomes the project user, and the instrument manager below is
            // given that same user.
            SysConfig.ProjectManage.User = SysConfig.UserManage.Login("admin", "admin");
            ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
        }

        public void Dispose()
        {
            link.Close();
            prinolio.images.dir = imgDir;
            // Deletes only Track files that were not in the list taken when the test class was
            // built.
            if (Directory.Exists("Track")) foreach (string f in Directory.GetFiles("Track").Except(tracks)) File.Delete(f);
            tables.Restore();
        }

        /// <summary>
        /// Polls up to 400 times at 20 ms (about 8 s), then asserts once more, so a timeout fails
        /// the test instead of passing silently.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int t = 0; t < 400 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>
        /// The GC answers "ESC C <req><stage><data> LF" with "<req><stage><data> LF": detector types,
        /// the configuration in seven LA parts, live temperatures; anything else ends ("EN").
        /// </summary>
        static Func<string, string> GC()
        {
            // Eight replies: the RQ stage gets the first entry, and each later LA request gets the
            // next one in order.
            string[] la = { "LAPR9890B,10.0.0.1", "LAPR0,2.1,50,1,0,350,3,1.5", "LAPR0,10,180,2,5,200,1,0,0,0",
                "LAPR0,220,1,0,0,250,1,0,0", "LAPR0,0,1,0,0,1,0,0,1,0,0,1", "LAPR0", "LAPR0,1,0.5,2,0,0,0", "LAPR0" };
            // Captured by the closure, so each call to GC() starts its own count at the first
            // entry.
            int part = 0;
            return s =>
            {
                // The text starts with ESC and C, so the request code is characters 2–3 and the
                // stage is 4–5.
                string req = s.Substring(2, 2), stage = s.Substring(4, 2);
                // Temperature-set requests get no answer at all.
                if (req == "TS") return null;
                if (req == "IC") return "ICEN03\n";
                // Stage RQ resets to the first entry; any other stage moves one entry on.
                if (req == "LA") { part = stage == "RQ" ? 0 : part + 1; return la[part] + "\n"; }
                // The empty fields between commas are the blank temperatures the test expects to
                // stay null.
                if (req == "AT") return "ATEN120.5,219.8,,249.6,,30,\n";
                if (req == "SD") return "SDPR1384,384,384,384,384\n";
                // Every other request is answered with its own code followed by EN.
                return req + "EN\n";
            };
        }

        GC_GC9890 NewGC()
        {
            // The device is set before the controller exists, and a new GC() closure means the LA
            // counter starts over for each test.
            link.Device = GC();
            return new GC_GC9890("gc", "GC", "GC9890", 0, link, new Protocol_GC9890(), "uc_gc") { InsManage = ins };
        }

        [Fact]
        public void GC_ReadsConfigurationAndTemperaturesAndSendsSettings()
        {
            GC_GC9890 gc = NewGC();
            link.Open();
            gc.InitComConn(true);
            try
            {
                // InjWashOnTimeA reaching 0.5 is used as the sign that the configuration read has
                // finished, so the asserts below see every part.
                WaitFor(() => gc.GCCurrParams.InjWashOnTimeA == 0.5f);
                GCParams p = gc.GCCurrParams;
                Assert.Equal(new float?[] { 50, 1.5f, 350, 3, 10, 180, 220, 250 },
                    new float?[] { p.ProgTempInitTemp, p.ProgTempInitTime, p.OvenMaxTemp, p.OvenEquibTime, p.ProgTemps[0].Rate, p.ProgTemps[0].EndTemp, p.InjSetTempA, p.DtcrSetTempA });
                Assert.Equal(0, gc.DtcrDetStatusB); // detector B not installed
                Assert.Equal("9890B", gc.Info.First(e => (string)e.Key == SzUtil.Lang.PS("仪器型号")).Value);
                // live temperatures on the poll; blank fields stay empty
                WaitFor(() => gc.GCCurrParams.OvenTemp == 120.5f);
                Assert.Null(gc.GCCurrParams.InjTempB);

                // The setting is written from the link's queue, not inline, hence the wait for the
                // frame.
                gc.SetColumnTemp(ins, 150);
                WaitFor(() => link.Has("\x1b" + "CRKPRG150@\n"));
            }
            finally { gc.InitComConn(false); }
        }

        [Fact]
        public void GC_SignalStartShowsDeviceDataOnTheChannel()
        {
            GC_GC9890 gc = NewGC();
            // The channels need the manager before Init, and ins.Init sets them up with the
            // controller list given just above.
            foreach (var ch in gc.Channels) ch.InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { gc };
            ins.Init(null);
            link.Open();
            // Starting the signal sends both a temperature and a data request, as checked at the
            // next assertion.
            gc.DtcrSignalStart(ins);
            // raw 384 / 192 on channel 1
            WaitFor(() => gc.Channels[0].Signal == 2f);
            Assert.True(link.Has("\x1b" + "CSTRQ\n") && link.Has("\x1b" + "CSDRQ\n"));
            // Ending the signal has to send the data request's EN stage.
            gc.DtcrSignalEnd(ins);
            WaitFor(() => link.Has("\x1b" + "CSDEN\n"));
        }

        [Fact]
        public void GCPage_SetSendsPageValuesAndMethodSavesAndLoadsThem()
        {
            GC_GC9890 gc = NewGC();
            link.Open();
            using (var form = new WinCtrlsForm(ins))
            using (var page = new GCUC_GC9890("uc_gc", form, new GCXmlService_GC9890()))
            {
                page.Ctrls.Add(gc);
                page.DefaultUCData();
                // InitData copies the default data into the controls, so the values set next
                // replace defaults instead of being overwritten by them.
                page.InitData();
                ((System.Windows.Forms.NumericUpDown)page.Controls.Find("nudColumnTemp", true).Single()).Value = 150;
                ((System.Windows.Forms.NumericUpDown)page.Controls.Find("nudDtcrTempA", true).Single()).Value = 250;
                // btnSet_Click is private, so it is called through reflection with a null sender,
                // as if the button had been pressed.
                page.GetType().GetMethod("btnSet_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(page, new object[] { null, EventArgs.Empty });
                WaitFor(() => link.Has("\x1b" + "CRKPRG150@\n") && link.Has("\x1b" + "CRKPR>AFO250@E\n"));

                var ds = new System.Data.DataSet();
                // Saves the page data to tables and loads them into a new data object of the same
                // name, to prove both temperatures survive.
                ds.Tables.AddRange(page.UcData.SaveToDataTables());
                var back = new GCUCData_GC9890(new GCXmlService_GC9890(), page.UcData.Name);
                back.LoadUCData(ds);
                Assert.Equal(new[] { 150f, 250f }, new[] { back.ColumnData.Temp, back.DtcrData.DtcrTempA });
            }
        }

        /// <summary>The event board with a live-data channel, set up by the instrument manager as the host does.</summary>
        ASampler_GS24 NewBoard()
        {
            // device information: 16-character model field
            link.Device = s => s.Substring(4, 2) == "01" ? "\x1b" + "CGS010000GS24-BOARD      \x0f" : null;
            // The board and a worksite share the manager. The worksite's first channel is the
            // live-data channel the board fills.
            var board = new ASampler_GS24("gs24", "Board", "GC9890", 0, link, new Protocol_GS24(), "uc_gs24") { InsManage = ins };
            var ws = new Worksite("ws", "Worksite", "W", 1, null, null, "uc_ws");
            ws.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { board, ws };
            // Init builds the manager's forms from the host config, so CurrSeqForm's SeqUC is the
            // GS24 page that HostConfig returns.
            ins.Init(null);
            return board;
        }

        static SeqData_GS24 NewSeq()
        {
            var seq = new SeqData_GS24();
            seq.Default();
            // Vial 3 and one injection, with analysis 1 min inside a 2 min cycle (minutes, as the
            // 1.2 s / 3 s note further down shows).
            seq.Use = true; seq.FileFullName = "gas"; seq.VialNo = 3; seq.InjNum = 1; seq.AnalyTime = 1; seq.SampleCycleTime = 2;
            // Zero fill and balance times let sampling start at once. The sample valve is open 1
            // s, and event A runs from 0 to 1.
            seq.FillTime = 0; seq.BalanceTime = 0; seq.SampleTime = 1; seq.EventStartA = 0; seq.EventEndA = 1;
            return seq;
        }

        [Fact]
        public void EventBoard_FillsAndInjectsTheChannelThenRunsTheEventValves()
        {
            ASampler_GS24 board = NewBoard();
            bool analysing = false; // the sample thread's last step logs the analysis start
            // Using |= means the flag stays true once the start message has been logged.
            ins.OnMsgAdd += m => analysing |= m.Message == SzUtil.Lang.PS("开始进样");
            link.Open();
            board.InitComConn(true);
            // The board's information has to be read before the run starts; the model field is
            // shown as "GS24-BOARD(...".
            WaitFor(() => board.Info.Any(e => (e.Value + "").StartsWith("GS24-BOARD(")));
            SeqData_GS24 seq = NewSeq();
            board.SeqList = new List<SzIDataService.Data.SeqData> { seq };
            // One cycle, so the run ends after this sequence.
            board.SetCycleNum(1);
            board.Start(seq);
            try
            {
                // channel 3 with valves shut, channel off, sample valve open, then the start signal;
                // the event valves follow: sample + A open, then the sample valve shuts after its 1 s
                WaitFor(() => link.Has("\x1b" + "CGS020000010000\x0f") && link.Has("\x1b" + "CGS04000010\x0f") && analysing);
                List<string> sent;
                // Drops the first four characters and the trailing 0x0F. For example,
                // "\x1bCGS020000010000\x0f" becomes "020000010000".
                lock (link.Sent) sent = link.Sent.Select(x => x.Substring(4, x.Length - 5)).ToList();
                // The first three 02 commands in order: channel 3 with valves shut, then channel
                // off, then the sample valve open.
                Assert.Equal(new[] { "020000000003", "020000000000", "020000100000" }, sent.Where(x => x.StartsWith("02")).Take(3));
                Assert.Contains("04000010", sent);
                // Sample plus A open has to come after the first four commands and before the
                // sample valve alone is shut.
                Assert.True(sent.IndexOf("020000110000") > 3 && sent.IndexOf("020000110000") < sent.IndexOf("020000010000"));
            }
            finally { board.Stop(false, Sampler.StopMode.Seq); }
        }

        [Fact]
        public void EventBoard_TwoRowSequenceMovesOnToRowTwoAfterRowOnesInjection()
        {
            ASampler_GS24 board = NewBoard();
            link.Open();
            board.InitComConn(true);
            SeqData_GS24 row1 = NewSeq(), row2 = NewSeq();
            row1.AnalyTime = row2.AnalyTime = 0.02f; row1.SampleCycleTime = row2.SampleCycleTime = 0.05f; // 1.2 s runs every 3 s
            row2.VialNo = 5;
            board.SeqList = new List<SzIDataService.Data.SeqData> { row1, row2 };
            board.SetCycleNum(1);
            board.Start(row1);
            try
            {
                WaitFor(() => link.Has("\x1b" + "CGS020000000005\x0f")); // row 2's channel 5, valves shut
                // Row one has made its single injection and moved to status 2 before row two's
                // channel is selected.
                Assert.Equal(new[] { 1, 2 }, new[] { row1.InjCurrNum, row1.Status });
            }
            finally { board.Stop(false, Sampler.StopMode.Seq); }
        }

        [Fact]
        public void EventBoardPage_SequenceTimesAndCyclesGoIntoTheSavedSequenceAndBack()
        {
            NewBoard();
            var page = (ASeqUC_GS24)((WinSeqForm)ins.CurrSeqForm).SeqUC;
            var data = (SeqUCData_GS24)page.UcData;
            data.SeqList = new List<SzIDataService.Data.SeqData> { NewSeq() };
            data.CycleNum = 3;
            page.InitData();
            var grid = (System.Windows.Forms.DataGridView)page.Controls.Find("dgvSeq", true).Single();
            // The column is found by its localized header plus the "\n[s]" unit line, not by
            // index.
            System.Windows.Forms.DataGridViewColumn fill = grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>()
                .Single(c => c.HeaderText == SzUtil.Lang.PS("充样时间") + "\n[s]");
            // The cell holds text; ConvertToData parses it into the sequence row's FillTime.
            grid.Rows[0].Cells[fill.Index].Value = "25";
            page.ConvertToData();

            var ds = new System.Data.DataSet();
            ds.Tables.AddRange(data.SaveToDataTables());
            var back = new SeqUCData_GS24(new SeqXmlService_GS24(), data.Name);
            back.LoadUCData(ds);
            var seq = (SeqData_GS24)back.SeqList.Single();
            // FillTime comes from the grid, EventEndA and SampleCycleTime from NewSeq, and
            // CycleNum from the page data, all after a save and load.
            Assert.Equal(new[] { 25f, 1f, 2f, 3f }, new[] { seq.FillTime, seq.EventEndA, seq.SampleCycleTime, back.CycleNum });
        }

        [Fact]
        public void EventBoard_ANewSequenceSavesReopensAndRuns()
        {
            ASampler_GS24 board = NewBoard();
            var data = new SeqUCData_GS24(new SeqXmlService_GS24(), "uc_gs24");
            data.Default(); // as the sequence editor makes it
            data.SeqList[0].AnalyTime = 1; // within its 60 min cycle
            var ds = new System.Data.DataSet();
            ds.Tables.AddRange(data.SaveToDataTables());
            var back = new SeqUCData_GS24(new SeqXmlService_GS24(), data.Name);
            back.LoadUCData(ds);
            // Compares the rows through ToString, so every field that ToString covers has to
            // survive the save.
            Assert.Equal(data.SeqList[0].ToString(), back.SeqList.Single().ToString());

            link.Open();
            board.InitComConn(true);
            WaitFor(() => board.Info.Any(e => (e.Value + "").StartsWith("GS24-BOARD(")));
            board.SeqList = data.SeqList;
            board.SetCycleNum(1);
            board.Start(data.SeqList[0]);
            try { WaitFor(() => link.Has("\x1b" + "CGS020000000001\x0f")); } // channel 1, valves shut
            finally { board.Stop(false, Sampler.StopMode.Seq); }
        }

        [Fact]
        public void EventBoard_ReadsItsInformationArrivingInOneReadAfterAnotherReply()
        {
            ASampler_GS24 board = NewBoard();
            // an acknowledgement and the device information come in together
            link.Device = s => s.Substring(4, 2) == "01" ? "\x1b" + "CGS020000\x0f" + "\x1b" + "CGS010000GS24-BOARD      \x0f" : null;
            link.Open();
            board.InitComConn(true);
            WaitFor(() => board.Info.Any(e => (e.Value + "").StartsWith("GS24-BOARD(")));
        }
    }
}
