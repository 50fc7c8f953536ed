using System;
using System.Threading;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlN2000;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// N2000 two-channel worksite; the test streams the device's 4-byte frames into an open link.
    /// </summary>
    public class PluginN2000Tests
    {
        /// <summary>An open link the test feeds with received bytes.</summary>
        class DeviceLink : Com
        {
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public void Feed(params byte[] data) { AddReceCmd(data); }
        }

        static void WaitFor(Func<bool> done)
        {
            for (int t = 0; t < 250 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Stream_GoesToTheFramesChannelInMau()
        {
            SysConfig.ConfigManage = (ConfigManage)new SysConfig().WinConfigManage; // read by the signal controller
            var link = new DeviceLink();
            var ws = new Worksite_N2000("ws", "N2000", "N2000", 0, link, new Protocol_N2000(), "uc");
            link.Open();
            try
            {
                // C0 = channel 1; 7-bit bytes 00 01 00 = 128 counts x 0.00284 mAU, split over two reads
                link.Feed(0xC0, 0x00);
                link.Feed(0x01, 0x00);
                WaitFor(() => ws.Signals[0].Signal != null);
                Assert.Equal(128 * 0.00284f, ws.Signals[0].Signal.Value, 4);
                Assert.Equal("mAU", ws.Signals[0].Unit);

                // E1 = channel 2 with trigger; the other channel is cleared
                link.Feed(0xE1, 0x00, 0x00, 0x0A);
                WaitFor(() => ws.Signals[1].Signal != null);
                Assert.Equal(10 * 0.00284f, ws.Signals[1].Signal.Value, 4);
                Assert.Null(ws.Signals[0].Signal);
            }
            finally { link.Close(); }
        }
    }
}
