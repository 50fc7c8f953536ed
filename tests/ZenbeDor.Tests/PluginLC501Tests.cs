using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzCtrlLC501;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC501 pumps (write-only frames 28 cmd wr v3..v0 sum xor 29) and detector (streamed 4-byte frames
    /// C0|E0 + three 7-bit groups); the test plays the devices on open links.
    /// </summary>
    public class PluginLC501Tests : IDisposable
    {
        /// <summary>A link whose far end is the test: it keeps the frames sent and takes the device's stream.</summary>
        class DeviceLink : Com
        {
            readonly List<string> sent = new List<string>();
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd) { lock (sent) sent.Add(BitConverter.ToString(cmd.Data)); }
            public void Push(byte[] data) { AddReceCmd(data); }
            public string[] Sent { get { lock (sent) return sent.ToArray(); } }
        }

        /// <summary>An instrument with a live-data page, as the host's Init gives it.</summary>
        class LiveIns : InstruManage
        {
            public LiveIns() : base(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { dataSampleUC = new DataSampleUC(); }
        }

        readonly string imgDir = prinolio.images.dir;
        readonly DeviceLink link = new DeviceLink();

        public PluginLC501Tests()
        {
            SysConfig.ConfigManage = new ConfigManage(new ConfigXmlService());
        }

        public void Dispose()
        {
            link.Close();
            prinolio.images.dir = imgDir;
        }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Pump_WritesLimitsInPsiAndFlowInThousandths()
        {
            var pump = new Pump_LC501("p", "Pump", "STI501", 2, link, new Protocol_LC501(), "uc");
            pump.InsManage = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage);
            link.Open();

            pump.SetPressLimitUnit(0, 1000, SzUtil.PressUnit.Psi);
            pump.SetFlow(1.25f, false);

            WaitFor(() => link.Sent.Length == 3);
            Assert.Equal(new[] { "28-04-00-00-00-00-00-2C-2C-29", "28-03-00-00-00-03-E8-16-C0-29", "28-08-00-00-00-04-E2-16-C6-29" }, link.Sent);
        }

        [Fact]
        public void Detector_DecodesSigned21BitFramesFromTheStream()
        {
            // The live-data page loads its icons from StartupPath (the SDK folder here): point it at bin/.
            int depth = System.Windows.Forms.Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + SzUtil.Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            var dtcr = new Detector_LC501("d", "Detector", "STI501", 1, link, new Protocol_LC501(), "uc");
            dtcr.Channels[0].InsManage = new LiveIns();
            link.Open();

            // 976 counts, split across two reads after some noise
            link.Push(new byte[] { 0x12, 0xC0, 0x00 });
            link.Push(new byte[] { 0x07, 0x50 });
            WaitFor(() => dtcr.Channels[0].Signal != 0);
            Assert.Equal(2.77184, dtcr.Channels[0].Signal, 4);

            // 0x1FFF80: sign bit 19 set, -128 counts
            link.Push(new byte[] { 0xC0, 0x7F, 0x7F, 0x00 });
            WaitFor(() => dtcr.Channels[0].Signal < 0);
            Assert.Equal(-0.36352, dtcr.Channels[0].Signal, 4);
        }

        [Fact]
        public void Detector_LampSwitchedOffStopsTheLampAndRunClocks()
        {
            var ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage);
            var dtcr = new Detector_LC501("d", "Detector", "STI501", 1, link, new Protocol_LC501(), "uc") { InsManage = ins };
            link.Open();
            dtcr.InitComConn(true);
            Thread.Sleep(100);

            dtcr.SwitchLamp(ins, false);
            double run = dtcr.AllRunSec, lamp = dtcr.AllLampOnSec;
            Thread.Sleep(200);
            Assert.False(dtcr.LampDOn);
            Assert.Equal(run, dtcr.AllRunSec);
            Assert.Equal(lamp, dtcr.AllLampOnSec);
            dtcr.InitComConn(false);
        }
    }
}
