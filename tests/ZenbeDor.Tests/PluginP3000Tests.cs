/*
 * Drives the P3000 pumps, detectors and fraction collector with no device attached: devices queue
 * their command frames on a QCom link that is already open, and Sent() reads them back as ASCII
 * strings. Replies are built by F and B and handed straight to the protocol's resolve methods, so
 * the state they set can be asserted as soon as the call returns. xUnit makes a new class instance
 * for each test, so every test gets its own link, its own InstruManage and a fresh global
 * ConfigManage. The last test starts SelbeRosUtil.exe under mono and passes only if the process is
 * still running after four seconds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlP3000;
using SzCtrlP3000.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The P3000 pumps, detector and fraction collector driven as the devices would: reply frames
    /// ('!' ID PT PFC value(6) sum LF) are fed to the protocols and the queued commands read back.
    /// </summary>
    public class PluginP3000Tests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            /// <summary>
            /// isOpen is set here, so the devices see an open link at once, and Open is never
            /// called.
            /// </summary>
            public QCom() : base("q", 0) { isOpen = true; }
            /// <summary>
            /// Takes a snapshot of sendQueue with ToArray and decodes each Cmd's Data as ASCII, in
            /// queue order; it can be called again and again while a test waits for the queue to
            /// grow.
            /// </summary>
            public List<string> Sent() { return sendQueue.ToArray().Select(c => Encoding.ASCII.GetString(((Cmd)c).Data)).ToList(); }
        }

        /// <summary>A frame with its decimal byte sum and LF.</summary>
        static string F(string body) { return body + body.Sum(c => (int)c) % 256 + "\n"; }

        /// <summary>
        /// The sum is taken mod 256 before the string concatenation, and it is written in decimal
        /// with no padding. For example, "!02021     0" has a byte sum of 486, so F appends "230"
        /// and then LF.
        /// </summary>
        static byte[] B(string body) { return Encoding.ASCII.GetBytes(F(body)); }

        /// <summary>
        /// This one link is shared by every device in a test, so Sent() holds the frames of all of
        /// them, in the order they were queued.
        /// </summary>
        readonly QCom com = new QCom();
        /// <summary>
        /// Built with a null config; it is given to devices as InsManage and passed to
        /// GetWaveSetValues.
        /// </summary>
        readonly InstruManage ins = new InstruManage(new WinInstru("0", "LC"), null);

        public PluginP3000Tests()
        {
            // This is a static global, and it must be set before any device in the tests is
            // constructed.
            SelbeRo.SysConfig.ConfigManage = (ConfigManage)new SelbeRo.SysConfig().WinConfigManage;
        }

        [Fact]
        public void Pumps_SendTwoStepFlowAndTakeOnlyRepliesOfTheirAddress()
        {
            // Both pumps share one link, and each protocol is given its own address (1 and 2).
            Pump_P3000 p1 = new Pump_P3000("p1", "P1", "P3000", 1, com, new Protocol_P3000(1), "uc") { InsManage = ins };
            Pump_P3000 p2 = new Pump_P3000("p2", "P2", "P3000", 2, com, new Protocol_P3000(2), "uc") { InsManage = ins };
            // Only p2 queues frames, so every expected frame below carries address 02 and p1 adds
            // nothing.
            p2.SetFlow(2.5f, false);
            Assert.Equal(new[] { F("!02021     0"), F("!02110   2.5"), F("!02210   2.5") }, com.Sent());

            // Both replies go to both pumps, so each protocol has to pick out the frames for its
            // own address.
            foreach (Pump_P3000 p in new[] { p1, p2 })
            {
                (p.Protocol as Protocol_P3000).PumpResolve(B("!02013  12.5"), "currpress");
                (p.Protocol as Protocol_P3000).PumpResolve(B("!01012 1.234"), "currflow");
            }
            // p1 ignored the address-02 pressure reply, so its pressure stays at 0 while it still
            // takes the address-01 flow.
            Assert.Equal("0 Bar", p1.Info[1].Value);
            Assert.Equal("1.234 ml/min", p1.Info[2].Value);
            Assert.Equal("12.5 Bar", p2.Info[1].Value);
        }

        [Fact]
        public void Detector_RefusedUntilProductId51_ThenReadsWavesAndLamp()
        {
            // The detector and its protocol both use address 0xFF.
            Protocol_P3000 proto = new Protocol_P3000(0xFF);
            Detector_P3000 d = new Detector_P3000("d", "D", "P3000", 0xFF, com, proto, "uc");
            // No product-ID reply has been resolved yet, so the connection check fails.
            Assert.ThrowsAny<Exception>(() => d.CheckConnect());
            // This reply carries 51, the product ID named in the test; after it the detector
            // accepts the later replies.
            proto.DtcrResolve(B("!51001    51"));
            // The value "254280" is read as two three-digit wavelengths, 254 and 280, as the
            // assert below shows.
            proto.DtcrResolve(B("!51030254280"));
            proto.DtcrResolve(B("!51035  1254"));
            Assert.Equal(new[] { 254, 280 }, d.GetWaveSetValues(ins));
            // GetWaveSetValues queues exactly one query with a blank value; the waves it returns
            // come from the reply resolved above.
            Assert.Equal(new[] { F("!51030      ") }, com.Sent());
            Assert.True(d.LampDOn);
            Assert.Equal(254f, d.Wave);
        }

        [Fact]
        public void Detector4_TakesRepliesAfterTheFrameHeader()
        {
            Protocol_P3000_Detector4 proto = new Protocol_P3000_Detector4();
            float wave2 = 0; bool lamp = false;
            // The callbacks store what Resolve reports, so the asserts below can check it.
            proto.OnDtcrResolveWave = (id, w) => { if (id == 2) wave2 = w; };
            proto.OnDtcrResolveLampStatus = on => lamp = on;
            // the device answers with the request's header: 6F 70 6E 80 04, access, code, float
            Assert.True(proto.Resolve(proto.DtcrSetWave(2, 254).Concat(new byte[] { 0x6F, 0x70, 0x6E, 0x80, 0x04, 0x80, 0x0D, 0, 0, 0x80, 0x3F }).ToArray()));
            Assert.Equal(254f, wave2);
            Assert.True(lamp);
        }

        [Fact]
        public void Collector_RunsTimeRowOverVialRangeAndStopsAfterLastVial()
        {
            Protocol_P3000_FCollector proto = new Protocol_P3000_FCollector();
            FCollector_P3000 c = new FCollector_P3000("c", "C", "P3000", 0xFF, com, proto, "uc") { InsManage = ins };
            FCollectSeqData seq = new FCollectSeqData();
            seq.Default();
            // An end time of 0.05 min is 3 s, so at 0.3 s a vial the run is over well inside the
            // wait below.
            seq.EndTime = 0.05f;
            seq.Param.TimeMin = 0.005f; // 0.3 s a vial
            var seqs = new List<FCollectSeqData> { seq };
            // Starting is refused until the collector's ID reply (97) has been resolved.
            Assert.ThrowsAny<Exception>(() => c.StartSeq(seqs, 3, 4, 10, 1, false, true));
            proto.Resolve(B("!97001    97"));

            c.StartSeq(seqs, 3, 4, 10, 1, false, true);
            // Polls every 20 ms, up to 5 s in all, because StartSeq queues its frames
            // asynchronously.
            for (int t = 0; t < 250 && com.Sent().Count < 4; t++) Thread.Sleep(20);
            // The first frame carries 3, the first vial-range argument passed to StartSeq.
            Assert.Equal(new[] { F("!97010     3"), F("!97015      "), F("!97011      "), F("!97016      ") }, com.Sent());
            // A status reply of "100004" sets the current vial to 4; the "000004" reply after it
            // clears the vial to null.
            proto.Resolve(B("!97004100004"));
            Assert.Equal(4, c.CurrVialNo);
            proto.Resolve(B("!97004000004"));
            Assert.Null(c.CurrVialNo);
        }

        [Fact]
        public void DtcrXmlServices_KeepP3000Waves()
        {
            DtcrXmlService_P3000 svc = new DtcrXmlService_P3000();
            DtcrUCData_P3000 d = new DtcrUCData_P3000(svc, "d");
            d.Default();
            d.Wave1 = 280; d.OutputRange = 0.5f; d.WavesShow = new[] { false, true };
            d.Prog.Add(new DtcrProgData_P3000(1, 254, 300));
            DtcrUCData_P3000 back = (DtcrUCData_P3000)svc.ConvertDataTableToUCData(Tables(svc.ConvertUCDataToDataTable(d)), "d");
            // The values are compared as boxed objects, so the float and bool types must survive
            // the round trip as well as the values.
            Assert.Equal(new object[] { 280f, 0.5f, false, true, 300f }, new object[] { back.Wave1, back.OutputRange, back.WavesShow[0], back.WavesShow[1], ((DtcrProgData_P3000)back.Prog.Single()).Wave1 });

            Dtcr4XmlService_P3000 svc4 = new Dtcr4XmlService_P3000();
            Dtcr4UCData_P3000 d4 = new Dtcr4UCData_P3000(svc4, "d");
            d4.Default();
            d4.Wave3 = 360;
            d4.Prog.Add(new Dtcr4ProgData_P3000(1, 254, 260, 270, 280));
            Dtcr4UCData_P3000 back4 = (Dtcr4UCData_P3000)svc4.ConvertDataTableToUCData(Tables(svc4.ConvertUCDataToDataTable(d4)), "d");
            Assert.Equal(360f, back4.Wave3);
            Assert.Equal(280f, ((Dtcr4ProgData_P3000)back4.Prog.Single()).Wave3);
        }

        /// <summary>
        /// ConvertDataTableToUCData takes a DataTableCollection, so the tables are placed in a
        /// DataSet; AddRange throws if two of them share a name.
        /// </summary>
        static DataTableCollection Tables(DataTable[] dts)
        {
            DataSet ds = new DataSet();
            ds.Tables.AddRange(dts);
            return ds.Tables;
        }

        [Fact]
        public void SelbeRosUtil_OpensThePumpTestWindow()
        {
            // Standard error is redirected so that an early exit can report why it happened.
            var psi = new ProcessStartInfo("mono", System.IO.Path.Combine(SzUtil.Constant.DIR_APP, "SelbeRosUtil.exe")) { UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // Still running after 4 s counts as the window being open; the process is then
                // killed and the test passes.
                bool exited = p.WaitForExit(4000);
                if (!exited) p.Kill();
                // If the process exited early, its standard error becomes the failure message.
                Assert.False(exited, p.StandardError.ReadToEnd());
            }
        }
    }
}
