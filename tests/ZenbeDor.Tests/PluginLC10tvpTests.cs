/*
 * Checks the LC10tvp plugins against a USB link in test mode that the test feeds by hand. Sends
 * are only recorded as hex strings, and Push hands raw blocks to the receive path. One test pushes
 * two halves of a data block and reads both worksite channels; two others check the single command
 * frame that a pump flow and a detector wave produce, and the range checks that reject
 * out-of-range values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SelbeRo.Product.LC10tvp;
using SzCtrlLC10tvp;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC10tvp USB worksite (raw 10-byte blocks), pump and detector (10-byte commands hwc cmd 00 int32LE 00 00 00);
    /// the test plays the devices on open links.
    /// </summary>
    public class PluginLC10tvpTests
    {
        /// <summary>The USB link in test mode, fed by the test; it keeps the commands sent.</summary>
        class UsbDevice : UsbCom
        {
            readonly List<string> sent = new List<string>();
            public UsbDevice() : base("usb") { Test = true; }
            /// <summary>
            /// After the base open it waits 100 ms before reporting success.
            /// </summary>
            public override bool Open() { base.Open(); Thread.Sleep(100); return true; }
            public override void Send(Cmd cmd) { lock (sent) sent.Add(BitConverter.ToString(cmd.Data)); }
            public void Push(byte[] block) { AddReceCmd(block); }
            public string[] Sent { get { lock (sent) return sent.ToArray(); } }
        }

        readonly InstruManage ins;

        public PluginLC10tvpTests()
        {
            SysConfig.ConfigManage = new ConfigManage(new ConfigXmlService());
            ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage);
        }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Worksite_DecodesSigned24BitChannelsFromBlocks()
        {
            var usb = new UsbDevice();
            var ws = new Worksite_LC10tvp("ws", "Worksite", "LC10tvp", 0x04, usb, new Protocol_LC10tvp(), "uc");
            foreach (var ch in ws.Channels) ch.InsManage = ins;
            usb.Open();

            // ch1 = +256 counts, ch2 = -256 counts, split over two reads
            usb.Push(new byte[] { 0x00, 0x01, 0x00, 0xFF, 0xFF });
            // The second half completes the 10-byte block, so only now can the channels decode.
            usb.Push(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00 });

            WaitFor(() => ws.Channels[1].Signal != 0);
            // 256 counts read as about 0.0763, compared to 4 decimal places; -256 gives the same
            // value negated.
            Assert.Equal(0.0763, ws.Channels[0].Signal, 4);
            Assert.Equal(-0.0763, ws.Channels[1].Signal, 4);
            usb.Close();
        }

        [Fact]
        public void Pump_SendsFlowInThousandthsAndChecksLimitsInPsi()
        {
            var usb = new UsbDevice();
            var pump = new Pump_LC10tvp("p", "Pump", "LC10tvp", 1, usb, new Protocol_LC10tvp(), "uc") { InsManage = ins };
            usb.Open();

            // 1.5 becomes 1500 = 0x05DC, sent little-endian as DC 05 after pump address 01 and
            // command 30.
            pump.SetFlow(1.5f, false);
            // Validation only checks the value, so the flow command stays the only frame sent.
            pump.ValidatePressLimit(1, 30, SzUtil.PressUnit.Mpa);
            // 50 MPa is above the pump's 5400 psi
            Assert.Throws<Exception>(() => pump.ValidatePressLimit(1, 50, SzUtil.PressUnit.Mpa));

            WaitFor(() => usb.Sent.Length == 1);
            Assert.Equal("01-30-00-DC-05-00-00-00-00-00", usb.Sent[0]);
            usb.Close();
        }

        [Fact]
        public void Detector_SendsWholeNanometreWaveWithin190To720()
        {
            var usb = new UsbDevice();
            var dtcr = new Detector_LC10tvp("d", "Detector", "LC10tvp", 2, usb, new Protocol_LC10tvp(), "uc");
            usb.Open();

            // 254.7 is sent as 254 = 0xFE, so the fraction is dropped rather than rounded, after
            // address 02 and command 02.
            dtcr.SetWave(ins, 254.7f);
            // 721 is one above the 720 upper limit, so it is rejected.
            Assert.Throws<Exception>(() => dtcr.ValidateWave(721));

            WaitFor(() => usb.Sent.Length == 1);
            Assert.Equal("02-02-00-FE-00-00-00-00-00-00", usb.Sent[0]);
            usb.Close();
        }
    }
}
