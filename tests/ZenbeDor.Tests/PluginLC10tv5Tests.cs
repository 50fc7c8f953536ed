using System;
using System.Linq;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlLC10tv5;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC10tv5 pump: the LC10tv2.10 pump plus a pressure query (28 LEN 28 81|80 data XOR 29); the test
    /// plays the pump on an open link.
    /// </summary>
    public class PluginLC10tv5Tests
    {
        /// <summary>A link whose far end is the test: it keeps the frames sent and feeds back the pump's reply.</summary>
        class DeviceLink : Com
        {
            public Func<string, byte[][]> Device = s => null;
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                byte[][] replies = Device(BitConverter.ToString(cmd.Data));
                if (replies != null) foreach (byte[] r in replies) AddReceCmd(r);
            }
        }

        [Fact]
        public void Connect_QueriesPressureAndShowsTheReply()
        {
            SysConfig.ConfigManage = new ConfigManage(new ConfigXmlService());
            var link = new DeviceLink();
            var pump = new Pump_LC10tv5("p", "Pump", "LC10tv5", 1, link, new Protocol_LC10tv5(), "uc");
            pump.InsManage = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage);
            // pump: 1 500 000 Pa as int32 LE (= 15 bar, the pump's unit until one is set), split over two reads
            link.Device = s => s == "28-07-28-81-04-82-29"
                ? new[] { new byte[] { 0x28, 0x0A, 0x28, 0x81, 0x60, 0xE3 }, new byte[] { 0x16, 0x00, 0x1E, 0x29 } } : null;
            link.Open();
            try
            {
                pump.InitComConn(true);

                string press = SzUtil.Lang.PS("压力");
                Func<object> shown = () => pump.Info.Single(u => (string)u.Key == press).Value;
                for (int t = 0; t < 100 && !"15 Bar".Equals(shown()); t++) Thread.Sleep(20);
                Assert.Equal("15 Bar", shown());
            }
            finally { link.Close(); }
        }

        [Fact]
        public void Resolve_AReplyShortOfItsLengthDoesNotStopTheNext()
        {
            var proto = new Protocol_LC10tv5();
            int got = -1;
            proto.OnPumpResolvePressKpa = v => { got = v; return ""; };
            // the first reply lost its 00; the second is whole
            proto.PumpResolve(new byte[] { 0x28, 0x0A, 0x28, 0x81, 0x60, 0xE3, 0x16, 0x1E, 0x29, 0x28, 0x0A, 0x28, 0x81, 0x60, 0xE3, 0x16, 0x00, 0x1E, 0x29 });
            Assert.Equal(1500000, got);
        }
    }
}
