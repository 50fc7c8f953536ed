/*
 * Tests cover the LC10tv2.10 pump and UV detector, the detector scan tool and the two-pump
 * gradient tool. Each runs on a DeviceLink that records raw frames and queues the Device
 * function's replies 20 ms later. Smpl builds detector sample frames and Wave reads the wave from
 * a set-wave frame, so a fake device can answer each wave change with a reading of wave/1000. Scan
 * results are then checked against those numbers. The constructor sets the static SysConfig
 * managers and image folder, and Dispose restores the folder and the table files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzCtrlLC10tv2_10;
using SzCtrlLC10tv2_10.App.DS;
using SzCtrlLC10tv2_10.App.STI;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC10tv2.10 pump and UV detector, and the folder's two tools (detector scan, two-pump gradient);
    /// the test plays the device on an open link.
    /// </summary>
    public class PluginLC10tv210Tests : IDisposable
    {
        /// <summary>
        /// Taken at construction and restored in Dispose, because saving tool files can change the
        /// shared tables.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();
        readonly string imgDir = prinolio.images.dir;

        /// <summary>A link whose far end is the test: it keeps the frames sent and feeds back the device's replies.</summary>
        class DeviceLink : Com
        {
            /// <summary>
            /// Locked in both Send and Hex, since the controller and the test read and write it
            /// from different threads.
            /// </summary>
            readonly List<byte[]> sent = new List<byte[]>();
            /// <summary>
            /// A null result means no reply, so only the frames a test chooses get an answer.
            /// </summary>
            public Func<byte[], byte[][]> Device = b => null;
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                lock (sent) sent.Add(cmd.Data);
                byte[][] replies = Device(cmd.Data);
                if (replies == null) return;
                // Replies are queued 20 ms after the frame is recorded, in the order the array
                // gives them.
                Thread.Sleep(20);
                foreach (byte[] r in replies) AddReceCmd(r);
            }
            /// <summary>
            /// Each frame as dash-separated hex, such as "28-01-20-00-...", for comparison with
            /// expected strings.
            /// </summary>
            public string[] Hex() { lock (sent) return sent.Select(x => BitConverter.ToString(x)).ToArray(); }
        }

        public PluginLC10tv210Tests()
        {
            // The live-data page loads its icons from StartupPath (the SDK folder here): point it at bin/.
            int depth = System.Windows.Forms.Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            // Same path as in the GC9890 tests: one "../" per StartupPath segment, then DIR_APP's
            // image folder.
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + SzUtil.Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
        }

        public void Dispose()
        {
            prinolio.images.dir = imgDir;
            tables.Restore();
        }

        /// <summary>
        /// The default 5000 ms gives 250 polls of 20 ms. The final assert fails the test on
        /// timeout.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>Detector sample frame C0 + 23-bit magnitude in thousandths (sign in the top bit).</summary>
        static byte[] Smpl(float v)
        {
            // Rounds |v| to thousandths. For v = 0.2, m = 200 and the frame is C0 00 00 C8; v =
            // -0.2 sets 0x80 in the second byte. The 0x7F mask drops any bits above the 23rd.
            int m = (int)Math.Round(Math.Abs(v) * 1000);
            return new byte[] { 0xC0, (byte)(((m >> 16) & 0x7F) | (v < 0 ? 0x80 : 0)), (byte)(m >> 8), (byte)m };
        }

        /// <summary>The wave of a set-wave command F4 + big-endian float.</summary>
        static float Wave(byte[] f) { return BitConverter.ToSingle(new[] { f[4], f[3], f[2], f[1] }, 0); }

        /// <summary>The scan tool's manager (also a plain host for a detector): live and scan pages made by Init.</summary>
        static InstruManage_DS NewScanHost(MyCtrl dtcr)
        {
            // The manager's Init builds its live and scan pages, and scans are started on this
            // manager.
            var ins = new InstruManage_DS(new WinInstru("0", "DS"), SysConfig.ConfigManage);
            dtcr.InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { dtcr };
            ins.Init(null);
            return ins;
        }

        [Fact]
        public void Pump_WritesStopOnConnectThenFlowAndRunFrames()
        {
            var link = new DeviceLink();
            var pump = new Pump_LC10tv2_10("p", "Pump", "LC10tv2.10", 1, link, new Protocol_LC10tv2_10(), "uc");
            var ins = new InstruManage_STI(new WinInstru("0", "LC"), SysConfig.ConfigManage) { Ctrls = new List<WinCtrl> { pump } };
            pump.InsManage = ins;
            ins.Init(null);
            link.Open();

            // Connecting writes the first frame (stop). The flow and run frames follow, so three
            // frames in all.
            pump.InitComConn(true);
            pump.SetFlow(1f, false);
            pump.Run(true);

            // Waits for exactly three frames, and the assert below fixes their bytes and order.
            WaitFor(() => link.Hex().Length == 3);
            Assert.Equal(new[] { "28-01-20-00-00-00-00-00-09-29", "28-01-21-00-3F-80-00-00-B7-29", "28-01-20-00-01-00-00-00-08-29" }, link.Hex());
        }

        [Fact]
        public void Detector_BlankScanRecordsTheReadingAfterTheStableCountAtEachWave()
        {
            var link = new DeviceLink();
            var proto = new Protocol_LC10tv2_10();
            // STABLE_SIGNAL = 1 skips one reading after each wave change. The device sends one
            // unsettled reading of 9 first, which must not be recorded.
            var dtcr = new Detector_LC10tv2_10("d", "Detector", "LC10tv2.10", 1, link, proto, "uc") { STABLE_SIGNAL = 1 };
            InstruManage_DS ins = NewScanHost(dtcr);
            // device: after a wave change one unsettled reading, then the settled one (wave/1000 mAU); silent from 202 nm
            link.Device = b => b[0] == 0xF4 && Wave(b) < 202 ? new[] { Smpl(9f), Smpl(Wave(b) / 1000f) } : null;
            // and a reading at the old wave while the scan starts (as its start is logged)
            bool first = true;
            // On the first logged message, a 15.4 reading at the old wave arrives. It must not
            // become the first recorded value.
            ins.OnMsgAdd = m => { if (first) proto.DtcrResolve(Smpl(15.4f)); first = false; };
            link.Open();

            dtcr.ScanBlankStart(ins, 1, 200, 210, () => { });
            WaitFor(() => dtcr.ScanBlankValues.Count == 2);
            dtcr.ScanBlankStop(ins);

            // At 200 nm the device answered 200/1000 = 0.2. The third element stays null in a
            // blank scan.
            Assert.Equal(new float?[] { 200, 0.2f, null }, dtcr.ScanBlankValues[0]);
            Assert.Equal(new float?[] { 201, 0.201f, null }, dtcr.ScanBlankValues[1]);
            // The first frame sets 200 nm: Wave turns bytes 43-48-00-00 into 200, which the scan
            // sends as its first wave.
            Assert.Equal("F4-43-48-00-00-00-00-00-00-00", link.Hex()[0]);
        }

        [Fact]
        public void Detector_BlankScanWithAHalfNanometreStepMovesOnAWholeNanometre()
        {
            var link = new DeviceLink();
            // With STABLE_SIGNAL = 0, the first reading after each wave change is recorded.
            var dtcr = new Detector_LC10tv2_10("d", "Detector", "LC10tv2.10", 1, link, new Protocol_LC10tv2_10(), "uc") { STABLE_SIGNAL = 0 };
            InstruManage_DS ins = NewScanHost(dtcr);
            link.Device = b => b[0] == 0xF4 ? new[] { Smpl(Wave(b) / 1000f) } : null;
            link.Open();

            // the scan dialog offers 0.5 nm; the device takes whole nanometres
            dtcr.ScanBlankStart(ins, 0.5f, 200, 210, () => { });
            WaitFor(() => dtcr.ScanBlankValues.Count >= 3);
            dtcr.ScanBlankStop(ins);
            // The recorded waves go 200, 201, 202, so each step is 1 nm even though 0.5 was
            // requested.
            Assert.Equal(new float?[] { 200, 201, 202 }, dtcr.ScanBlankValues.Take(3).Select(v => v[0]));
        }

        [Fact]
        public void DetectorW_TakesWavesUpTo800WhereTheUVDetectorStopsAt690()
        {
            var link = new DeviceLink();
            new DetectorW_LC10tv2_10("w", "W", "LC10tv2.10", 1, link, new Protocol_LC10tv2_10(), "uc").ValidateWave(750);
            // The same wave, 750, is accepted by the W detector and makes the UV detector throw.
            Assert.Throws<Exception>(() => new Detector_LC10tv2_10("d", "D", "LC10tv2.10", 1, link, new Protocol_LC10tv2_10(), "uc").ValidateWave(750));
        }

        [Fact]
        public void ScanTool_BlankScanEndsAfterEndWaveAndSavesTheSpectrum()
        {
            // A unique temp folder, deleted in finally, holds the saved spectrum.
            string dir = Path.Combine(Path.GetTempPath(), "ds" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var link = new DeviceLink();
            var dtcr = new Detector_DS("d", "Detector", "10tv2.10", 0, link, new Protocol_LC10tv2_10(), null) { STABLE_SIGNAL = 0 };
            InstruManage_DS ins = NewScanHost(dtcr);
            ins.WvSave = true;
            // The blank scan's file name gets "-" and the localized word for blank inserted before
            // .WS, as the later File.Exists check shows.
            ins.WvSavePath = Path.Combine(dir, "s.WS");
            link.Device = b => b[0] == 0xF4 ? new[] { Smpl(Wave(b) / 1000f) } : null;
            link.Open();
            try
            {
                dtcr.ScanBlankStart(ins, 1, 200, 201, () => { });
                // The status returning to Mau marks the end of the scan, after 201 has been read.
                WaitFor(() => dtcr.DtcrStatus == Detector.Status.Mau);

                Assert.Equal(2, dtcr.ScanBlankValues.Count);
                Assert.Equal(0.201f, dtcr.ScanBlankValues[1][1]);
                Assert.True(File.Exists(Path.Combine(dir, "s-" + SzUtil.Lang.PS("空白") + ".WS")));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void PumpTool_GradientSplitsTheTotalFlowBetweenPumpsAAndB()
        {
            DeviceLink a = new DeviceLink(), b = new DeviceLink();
            var ins = new InstruManage_STI(new WinInstru("0", "LC"), SysConfig.ConfigManage);
            var p1 = new Pump_STI("p1", "A", "STI", 1, a, new Protocol_LC10tv2_10(), null) { InsManage = ins };
            var p2 = new Pump_STI("p2", "B", "STI", 1, b, new Protocol_LC10tv2_10(), null) { InsManage = ins };
            ins.Ctrls = new List<WinCtrl> { p1, p2 };
            ins.Init(null);
            // The tool page drives both pumps; its gradient table is filled before InitData loads
            // it into the controls.
            var uc = new PumpUC_STI("STI", null, new PumpXmlService_STI());
            uc.Ctrls = new List<IUCCtrl> { p1, p2 };
            uc.DefaultUCData();
            // 30 % A / 70 % B of 1 ml/min for 10 min
            var data = (PumpUCData_STI)uc.UcData;
            // A 30/70 split of a total flow of 1, held from 0 to 10 min.
            data.PumpGrads.Add(new PumpGradData_STI(0, 30, 70, 0, 0, 0, 0, 1));
            data.PumpGrads.Add(new PumpGradData_STI(10, 30, 70, 0, 0, 0, 0, 1));
            uc.InitData();
            a.Open();
            b.Open();

            Click(uc, "btnStartGrad");
            try
            {
                // Each pump's link has to receive its own share of the flow; the expected frames
                // differ only in the value and check bytes.
                WaitFor(() => a.Hex().Contains("28-01-21-00-3E-99-99-9A-36-29") && b.Hex().Contains("28-01-21-00-3F-33-33-33-37-29"));
                Assert.Equal(Pump.SStatus.RunGrad, p1.PumpSStatus);
            }
            finally { Click(uc, "btnStopGrad"); }
            // Stopping the gradient leaves the second pump with no status.
            Assert.Equal(Pump.SStatus.None, p2.PumpSStatus);
        }

        [Fact]
        public void PumpTool_ReopenedUnitListOpensOnThePumpsUnit_ClosedUnchosenKeepsItsLimits_MpaChosenConverts()
        {
            string file = Path.GetTempFileName();
            using (var tool = new PumpForm())
            try
            {
                tool.Show();
                // pumpUC is a private field of the form, read through reflection.
                var uc = (PumpUC_STI)typeof(PumpForm).GetField("pumpUC", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
                var data = (PumpUCData_STI)uc.UcData;
                data.PumpSets[1].Unit = SzUtil.PressUnit.Psi;
                data.PumpSets[1].MaxPress = 580.15f;
                // saved to an .IC file and opened again, as the tool's 保存 and 打开 do
                SysConfig.ConfigManage.SaveIcSsFile(file, new List<MyBaseUC> { uc });
                uc.UcData.LoadUCData(SysConfig.ConfigManage.GetDataFile(file).DsData);
                uc.UpdateDataByCtrls();
                uc.InitData();
                var set = (System.Windows.Forms.DataGridView)uc.Controls.Find("dgvSet", true).Single();
                set.CurrentCell = set.Rows[1].Cells["clmSetUnit"];
                set.BeginEdit(false);
                // The unit editor for row 1 has to open on the saved Psi, not on a default.
                Assert.Equal("Psi", ((System.Windows.Forms.ComboBox)set.EditingControl).Text);
                set.EndEdit();
                uc.ConvertToData();
                Assert.Equal(new[] { SzUtil.PressUnit.Bar, SzUtil.PressUnit.Psi }, data.PumpSets.Select(p => p.Unit).ToArray());
                // Closing the editor without choosing a unit keeps both the unit and the 580.15
                // limit.
                Assert.Equal(580.15f, data.PumpSets[1].MaxPress);
                set.BeginEdit(false);
                ((System.Windows.Forms.ComboBox)set.EditingControl).SelectedItem = "Mpa";
                set.EndEdit();
                uc.ConvertToData();
                Assert.Equal(SzUtil.PressUnit.Mpa, data.PumpSets[1].Unit);
                // Choosing Mpa converts the limit: 580.15 psi is about 4.0 MPa, checked to one
                // decimal place.
                Assert.Equal(4f, data.PumpSets[1].MaxPress, 1);
            }
            finally { File.Delete(file); }
        }

        static void Click(object form, string button)
        {
            const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
            // The handler is called through reflection, with the button field itself as the
            // sender, as a real click would pass it.
            form.GetType().GetMethod(button + "_Click", f).Invoke(form, new[] { form.GetType().GetField(button, f).GetValue(form), EventArgs.Empty });
        }

        [Fact]
        public void ScanTool_BlankScanRecordsNoReadingFromBeforeItsFirstStep()
        {
            var link = new DeviceLink();
            var proto = new Protocol_LC10tv2_10();
            var dtcr = new Detector_DS("d", "Detector", "10tv2.10", 0, link, proto, null) { STABLE_SIGNAL = 0 };
            InstruManage_DS ins = NewScanHost(dtcr);
            link.Device = b => b[0] == 0xF4 ? new[] { Smpl(Wave(b) / 1000f) } : null;
            // a reading at the old wave comes in while the scan starts (as its start is logged)
            bool first = true;
            ins.OnMsgAdd = m => { if (first) proto.DtcrResolve(Smpl(15.4f)); first = false; };
            link.Open();

            dtcr.ScanBlankStart(ins, 1, 200, 203, () => { });
            WaitFor(() => dtcr.DtcrStatus == Detector.Status.Mau);
            // Four steps, 200 to 203, are recorded, and the 15.4 reading that arrived before the
            // first step is not among them.
            Assert.Equal(new float?[] { 200, 201, 202, 203 }, dtcr.ScanBlankValues.Select(v => v[0]));
        }

        [Fact]
        public void ScanTool_WaveScanSavesNoReadingFromBeforeItsFirstStep()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ds" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var link = new DeviceLink();
            var proto = new Protocol_LC10tv2_10();
            var dtcr = new Detector_DS("d", "Detector", "10tv2.10", 0, link, proto, null) { STABLE_SIGNAL = 0 };
            InstruManage_DS ins = NewScanHost(dtcr);
            ins.WvSave = true;
            ins.WvSavePath = Path.Combine(dir, "s.WS");
            link.Device = b => b[0] == 0xF4 ? new[] { Smpl(Wave(b) / 1000f) } : null;
            // a reading at the old wave comes in while the scan starts (as its start is logged)
            bool first = true;
            ins.OnMsgAdd = m => { if (first) proto.DtcrResolve(Smpl(15.4f)); first = false; };
            link.Open();
            try
            {
                // A Mau-mode wave scan from 200 to 203 in 1 nm steps, starting with an empty list
                // of earlier values.
                dtcr.ScanWaveStart(ins, Detector.ScanMode.Mau, 1, 200, 203, new List<float?[]>());
                WaitFor(() => dtcr.DtcrStatus == Detector.Status.Mau);
                var ws = new prinolio.cdf.myws();
                // Loads the saved spectrum file; true has to come back for the ordinate check
                // below to mean anything.
                Assert.True(ws.Load(Path.Combine(dir, "s.WS"), true));
                // Each ordinate is wave/1000 from the fake device, with no 15.4 from before the
                // first step.
                Assert.Equal(new[] { 0.2f, 0.201f, 0.202f, 0.203f }, ws.ordinate_values.Cast<float>());
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
