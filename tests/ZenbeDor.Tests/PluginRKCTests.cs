/*
 * Plays the RKC controller on a link: each ASCII frame sent is recorded and answered at once, with
 * a measured-value frame for the poll and an ACK for everything else. The test starts
 * communication, sets a temperature and starts the run, then waits for both selecting frames and
 * for the polled 35.4 to appear in the oven's Info. A set point of 150 must throw, and no frame
 * with it may be sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlRKC;
using SzCtrlSkas;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// RKC column oven; the test plays its controller: selecting frames get ACK, the measured-value
    /// poll (EOT 00 M1 ENQ) gets "STX M1 35.4 ETX BCC".
    /// </summary>
    public class PluginRKCTests
    {
        class DeviceLink : Com
        {
            public readonly List<string> Sent = new List<string>();
            public DeviceLink() : base("rkc", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                string s = Encoding.ASCII.GetString(cmd.Data);
                lock (Sent) Sent.Add(s);
                // The measured-value reply is sent only for this exact poll string; any other
                // frame gets a single ACK.
                AddReceCmd(Encoding.ASCII.GetBytes(s == "\x04" + "00M1\x05" ? "\x02" + "M1  35.4\x03" + "c" : "\x06"));
            }
            /// <summary>
            /// A lock is needed because frames are added from the link's sending side while the
            /// test thread reads them.
            /// </summary>
            public bool Has(string frame) { lock (Sent) return Sent.Contains(frame); }
        }

        /// <summary>
        /// Waits up to 5 s, in 20 ms steps.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int t = 0; t < 250 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Oven_SelectsSetValueAndRun_ShowsThePolledTemperature_RefusesOutOfRange()
        {
            var link = new DeviceLink();
            var oven = new Therm_RKC("t", "Oven", "RKC", 0x0F, link, new Protocol_RKC(), "uc") { InsManage = new InstruManage(new WinInstru("i1", "I1"), null) };
            link.Open();
            try
            {
                // Communication has to be started before the set-point and run frames are sent and
                // before polling begins.
                oven.InitComConn(true);
                oven.SetTemp(35.5f);
                oven.Run(true);
                // EOT, address 00, STX, identifier and data, ETX, BCC (XOR after STX through ETX)
                WaitFor(() => link.Has("\x04" + "00\x02" + "S135.5\x03|") && link.Has("\x04" + "00\x02" + "SR0\x03" + "2"));
                WaitFor(() => "35.4 ℃".Equals(oven.Info.Single(e => (string)e.Key == SzUtil.Lang.PS("温度")).Value));

                // Assert.Throws needs exactly the Exception type, not a subclass.
                Assert.Throws<Exception>(() => oven.SetTemp(150));
                // The list is read under the lock so that it is not read while a frame is being
                // added.
                lock (link.Sent) Assert.DoesNotContain(link.Sent, s => s.Contains("S1150"));
            }
            finally { oven.InitComConn(false); link.Close(); }
        }
    }
}
