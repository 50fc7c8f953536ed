using System.Collections.Generic;
using System.Threading;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlMSPV;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// MSPV multi-position valve; the test plays the valve on an open serial link.
    /// </summary>
    public class PluginMSPVTests
    {
        /// <summary>A link whose far end is the test: it keeps each frame sent and answers with Reply.</summary>
        class DeviceLink : Com
        {
            public readonly List<byte[]> Sent = new List<byte[]>();
            public byte Reply = 0xFF;
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                lock (Sent) Sent.Add(cmd.Data);
                // reply 28 01 vv state BCC 29, BCC = XOR of the first four bytes
                AddReceCmd(new byte[] { 0x28, 0x01, cmd.Data[2], Reply, (byte)(0x28 ^ 0x01 ^ cmd.Data[2] ^ Reply), 0x29 });
            }
        }

        [Fact]
        public void OpenValve_SendsFrameAndRetriesThreeTimesWhileValveFails()
        {
            var link = new DeviceLink();
            var valve = new Valve_MSPV("v", "Valve", "MSPV", 1, link, new Protocol_MSPV(), "uc") { InsManage = new InstruManage(new WinInstru("i1", "I1"), null) };
            link.Open();
            try
            {
                valve.SetValveOpe(3, 1);
                for (int t = 0; t < 250 && link.Sent.Count < 4; t++) Thread.Sleep(20);
                // 28 01 valve R=0 open=41 00 00 00 BCC 29; the failing valve gets the open again three times
                byte[] open = { 0x28, 0x01, 0x03, 0x00, 0x41, 0x00, 0x00, 0x00, 0x6B, 0x29 };
                Assert.Equal(new List<byte[]> { open, open, open, open }, link.Sent);

                link.Reply = 0x42;
                valve.SetValveOpe(3, 2);
                for (int t = 0; t < 250 && link.Sent.Count < 5; t++) Thread.Sleep(20);
                Assert.Equal(5, link.Sent.Count);
                Assert.Equal(0x42, link.Sent[4][4]);
            }
            finally { link.Close(); }
        }
    }
}
