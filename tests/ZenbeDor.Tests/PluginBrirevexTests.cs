/*
 * Plays the Brirevex sampler and pumps end to end over a fake link whose far end is a lambda.
 * Every command sent is recorded, and the lambda's reply comes back as received data. The
 * constructor logs in and builds one instrument manager that all tests share. Dispose puts back
 * the image folder, deletes only Track files the test created and restores the table files.
 * Because replies come through the link's own processing, checks poll with WaitFor instead of
 * asserting at once.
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
using SzCtrlBrirevex;
using SzCtrlBrirevex.Data;
using SzCtrlBrirevex.Win;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Brirevex autosampler and pumps; the test plays the device on an open link. SysConfig runs over
    /// the XML services in the program folder; the table files are put back after each test.
    /// </summary>
    public class PluginBrirevexTests : IDisposable
    {
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();

        /// <summary>The host's part: the sampler gets the folder's sequence page (as 005 does).</summary>
        class HostConfig : ConfigManage
        {
            public HostConfig() : base(new ConfigXmlService()) { }
            /// <summary>
            /// Gives the sampler the Brirevex sequence page; Init asks the config for this page,
            /// and the sequence-page test reads it from the instrument's sequence form.
            /// </summary>
            public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
            {
                return new List<MyBaseUC> { new ASeqUC_Brirevex(ctrlsUcId, seqForm, new SeqXmlService_Brirevex()) };
            }
        }

        /// <summary>A link whose far end is the test: it keeps the text sent and feeds back the device's reply.</summary>
        class DeviceLink : Com
        {
            public readonly List<string> Sent = new List<string>();
            public Func<string, string> Device = s => null;
            public DeviceLink() : base("dev", 0) { }
            /// <summary>
            /// Open marks the link open and calls threadRun(true). Close only clears the flag, so
            /// after it the test still reads Sent.
            /// </summary>
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            /// <summary>
            /// Runs on whichever thread sends: it records the text, asks Device for a reply and, if
            /// there is one, queues it through AddReceCmd as if the device had answered.
            /// </summary>
            public override void Send(Cmd cmd)
            {
                string s = Encoding.ASCII.GetString(cmd.Data);
                // Sent is locked because Send and the test thread's reads through Has can run at
                // the same time.
                lock (Sent) Sent.Add(s);
                // A null reply means the device stays silent for that command.
                string reply = Device(s);
                if (reply != null) AddReceCmd(Encoding.ASCII.GetBytes(reply));
            }
            public bool Has(string s) { lock (Sent) return Sent.Contains(s); }
        }

        readonly InstruManage ins;
        readonly string imgDir = prinolio.images.dir;
        // the live-data page's chromatogram window leaves a timing trace in ./Track each time it is built
        readonly string[] tracks = Directory.Exists("Track") ? Directory.GetFiles("Track") : new string[0];

        public PluginBrirevexTests()
        {
            // The live-data page loads its icons from StartupPath (the SDK folder here): point it at bin/.
            int depth = System.Windows.Forms.Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            // Climbs to the root with one "../" for each segment of StartupPath, then goes down to
            // the app folder. For example, a StartupPath of /a/b/c gives /../../../ followed by
            // the app path. This only works with '/' separators.
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + SzUtil.Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            SysConfig sys = new SysConfig();
            // The test's HostConfig replaces the one SysConfig built, so Init gets the Brirevex
            // sequence page.
            SysConfig.ConfigManage = new HostConfig();
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            // A logged-in user is needed because the instrument manager and the project manager
            // both take it.
            SysConfig.ProjectManage.User = SysConfig.UserManage.Login("admin", "admin");
            ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
        }

        public void Dispose()
        {
            prinolio.images.dir = imgDir;
            // Only files that were not in the snapshot taken at construction are deleted.
            if (Directory.Exists("Track")) foreach (string f in Directory.GetFiles("Track").Except(tracks)) File.Delete(f);
            tables.Restore();
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls at most 250 times, 20 ms apart, so about 5 s. The final Assert makes a timeout
            // fail the test.
            for (int t = 0; t < 250 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>A sampler with a live-data channel, set up by the instrument manager as the host does.</summary>
        ASampler_Brirevex NewSampler(DeviceLink link)
        {
            var sampler = new ASampler_Brirevex("smpl", "Sampler", "Brirevex", 0x0F, link, new Protocol_Brirevex(), "uc_smpl");
            // The worksite's channel gives the instrument a live-data channel; both controls share
            // ins.
            var ws = new Worksite("ws", "Worksite", "W", 1, null, null, "uc_ws");
            sampler.InsManage = ins;
            ws.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { sampler, ws };
            // Init builds the instrument's pages, including the sequence form that uses
            // HostConfig's page.
            ins.Init(null);
            return sampler;
        }

        static SeqData_Brirevex NewSeq(int vial, int wash)
        {
            var seq = new SeqData_Brirevex();
            seq.Default();
            // These values go out as AS,S3,<wash>,020,025,1: volume 20 and analysis time 2.5 sent
            // as 025.
            seq.VialNo = vial; seq.WashNum = wash; seq.InjVolume = 20; seq.AnalyTime = 2.5f; seq.InjNum = 1; seq.Use = true;
            return seq;
        }

        static Pump_Brirevex NewPump(DeviceLink link)
        {
            return new Pump_Brirevex("pump0", "Pump1", "Brirevex", 0x0F, link, new Protocol_Brirevex(), "uc_pump");
        }

        static string InfoOf(MyCtrl ctrl, string key)
        {
            // Info keys are translated labels, so the key is looked up through Lang.PS. Adding ""
            // turns the value into a string and a null into "".
            return ctrl.Info.First(e => (string)e.Key == SzUtil.Lang.PS(key)).Value + "";
        }

        [Fact]
        public void Sampler_RunsVialThroughInjectionUntilDeviceFallsBackToPause()
        {
            var link = new DeviceLink();
            ASampler_Brirevex sampler = NewSampler(link);
            // device: status 3 (paused) when idle, 2 while it runs the vial it was sent to
            int state = 3;
            // state is written by the test thread and read in Device on the sending thread. AS,G0
            // sends the vial, which switches the device to running and answers with the injection
            // report.
            link.Device = s =>
            {
                if (s == "AS,Q2\r\n") return "AS,Q2," + state + ",007,001,000\r\n";
                if (s.StartsWith("AS,G0,")) { state = 2; return "AS,IN,07,1\r\n"; }
                return "AS,OK\r\n";
            };
            SeqData_Brirevex seq = NewSeq(7, 3);
            sampler.SeqList = new List<SeqData> { seq };
            link.Open();
            try
            {
                // Starts the controller's traffic on the opened link; polling Q2 is what reports
                // the paused state 3 Start needs.
                sampler.InitComConn(true);
                sampler.Start(seq);
                WaitFor(() => seq.InjCurrNum == 1);
                // With wash 3 the settings frame carries 3; vial 7 goes out as 07.
                Assert.True(link.Has("AS,S3,3,020,025,1\r\n") && link.Has("AS,G0,07\r\n"));
                Assert.Equal(Sampler.Status.Sample, sampler.SmplStatus);

                // Waiting until RunSeq is reported means the sampler has seen state 2. Only then
                // does the device go back to 3, which the sampler treats as the end of the run.
                WaitFor(() => sampler.SmplStatusBean != null && sampler.SmplStatusBean.Status == Protocol_Brirevex.SmplStatus.RunSeq);
                state = 3; // the device is done with the vial
                WaitFor(() => sampler.SmplStatus == Sampler.Status.Stop);
                // Sequence status 2 marks the row's run as ended, and G1,0 stops the device.
                Assert.Equal(2, seq.Status);
                WaitFor(() => link.Has("AS,G1,0\r\n"));
            }
            finally { link.Close(); sampler.InitComConn(false); }
        }

        [Fact]
        public void Sampler_StartIsRefusedUntilDeviceReportsPause()
        {
            // The device answers Q2 with running state 2 and stays silent for every other command.
            var link = new DeviceLink { Device = s => s == "AS,Q2\r\n" ? "AS,Q2,2,007,001,000\r\n" : null };
            var sampler = new ASampler_Brirevex("smpl", "Sampler", "Brirevex", 0x0F, link, new Protocol_Brirevex(), "uc_smpl") { InsManage = ins };
            link.Open();
            try
            {
                sampler.InitComConn(true);
                // Start must see a status, so the test waits for the first Q2 answer to be parsed.
                WaitFor(() => sampler.SmplStatusBean != null);
                Assert.Throws<Exception>(() => sampler.Start(NewSeq(1, 1)));
                // the device is told to stop what it runs; nothing is injected
                WaitFor(() => link.Has("AS,G1,0\r\n"));
                // Lock on Sent because the link may still be adding to it.
                lock (link.Sent) Assert.False(link.Sent.Any(x => x.StartsWith("AS,G0")));
            }
            finally { link.Close(); }
        }

        [Fact]
        public void SequencePage_WashColumnGoesIntoTheSavedSequenceAndBack()
        {
            // Only the side effect matters: Init leaves a sequence form with the Brirevex page on
            // ins.
            NewSampler(new DeviceLink());
            var page = (ASeqUC_Brirevex)((WinSeqForm)ins.CurrSeqForm).SeqUC;
            var data = (SeqUCData_Brirevex)page.UcData;
            data.SeqList = new List<SeqData> { NewSeq(12, 4) };
            // InitData fills the grid from the data, so the wash column shows 4 as an int.
            page.InitData();
            var grid = (System.Windows.Forms.DataGridView)page.Controls.Find("dgvSeq", true).Single();
            System.Windows.Forms.DataGridViewColumn wash = grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>()
                .Single(c => c.HeaderText == SzUtil.Lang.PS("清洗次数"));
            Assert.Equal(4, grid.Rows[0].Cells[wash.Index].Value);
            // The grid holds text after an edit; ConvertToData has to turn "6" back into WashNum.
            grid.Rows[0].Cells[wash.Index].Value = "6";
            page.ConvertToData();

            var ds = new System.Data.DataSet();
            ds.Tables.AddRange(data.SaveToDataTables());
            var back = new SeqUCData_Brirevex(new SeqXmlService_Brirevex(), data.Name);
            // A new data object loaded from the saved tables proves the value went through storage
            // and not just memory.
            back.LoadUCData(ds);
            var seq = (SeqData_Brirevex)back.SeqList.Single();
            Assert.Equal(new[] { 12, 6 }, new[] { seq.VialNo, seq.WashNum });
        }

        [Fact]
        public void Pump_ShowsPolledStatusAndSendsFlowAndLimitsInDeviceUnits()
        {
            var link = new DeviceLink();
            // Q2 answers flow 01500, shown as 1.5 ml/min, and pressure 123, shown as 12.3 Mpa. Q3
            // answers with limits; anything else gets P1,OK.
            link.Device = s => s == "P1,Q2\r\n" ? "P1,Q2,1,0,01500,123\r\n" : s == "P1,Q3\r\n" ? "P1,Q3,1,01500,0,0,150,010\r\n" : "P1,OK\r\n";
            Pump_Brirevex pump = NewPump(link);
            pump.InsManage = ins;
            link.Open();
            try
            {
                pump.InitComConn(true);
                WaitFor(() => InfoOf(pump, "流速") == "1.5 ml/min");
                Assert.Equal("12.3 Mpa", InfoOf(pump, "压力"));
                Assert.Equal(SzUtil.Lang.PS("恒流"), InfoOf(pump, "设备状态"));

                // Flow 2.5 goes out as 02500 in thousandths.
                pump.SetFlow(2.5f, false);
                // limits given in bar go out in tenths of MPa, maximum first
                pump.SetPressLimitUnit(10, 150, SzUtil.PressUnit.Bar);
                // 150 bar is 15 MPa, so 150 tenths; 10 bar is 1 MPa, so 010. The maximum is sent
                // first.
                WaitFor(() => link.Has("P1,S3,02500\r\n") && link.Has("P1,S6,150,010\r\n"));
                WaitFor(() => InfoOf(pump, "最大压力") == "150 Bar");
            }
            finally { link.Close(); pump.InitComConn(false); }
        }

        [Fact]
        public void PumpPage_ResetsPulseModeAndShowsCirculationCount()
        {
            // Only Q5, the circulation-count query, gets a value; every other command is
            // acknowledged.
            var link = new DeviceLink { Device = s => s == "P1,Q5\r\n" ? "P1,Q5,1234\r\n" : "P1,OK\r\n" };
            Pump_Brirevex pump = NewPump(link);
            pump.InsManage = ins;
            var page = new PumpUC_Brirevex("uc_pump", null, new PumpXmlService());
            page.Ctrls.Add(pump);
            // Forces the page's window handle to be created; without it Invoke cannot post the
            // count to the text box.
            _ = page.Handle; // the count reaches the text box through Invoke
            link.Open();
            try
            {
                var resets = (System.Windows.Forms.CheckedListBox)page.Controls.Find("clbReset", true).Single();
                // Items 0 and 2 are checked; the resets they send come out in the order shown in
                // the final assert.
                resets.SetItemChecked(0, true);
                resets.SetItemChecked(2, true);
                Click(page, "btnReset_Click");
                ((System.Windows.Forms.RadioButton)page.Controls.Find("rbPulseOn", true).Single()).Checked = true;
                Click(page, "btnPulseSet_Click");
                Click(page, "btnCirculate_Click");
                var text = page.Controls.Find("tbCirculate", true).Single();
                // The count is posted through Invoke onto this thread, so DoEvents has to pump the
                // message loop while waiting.
                for (int t = 0; t < 250 && text.Text == ""; t++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(20); }
                Assert.Equal("Pump1:1234\r\n", text.Text);
                // counter zero and pressure zero, then pulse reduction on ("2")
                Assert.Equal(new[] { "P1,R,4\r\n", "P1,R,3\r\n", "P1,S2,2\r\n", "P1,Q5\r\n" }, link.Sent.Take(4));
            }
            finally { link.Close(); page.Dispose(); }
        }

        static void Click(object page, string handler)
        {
            // The handlers are private instance methods, so they are reached through reflection
            // and called with a null sender.
            page.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(page, new object[] { null, EventArgs.Empty });
        }
    }
}
