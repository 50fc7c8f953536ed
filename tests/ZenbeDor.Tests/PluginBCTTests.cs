/*
 * Feeds raw byte reads to the BCT detector protocol and checks the signal it publishes on the
 * detector's first channel. A frame split over two reads is held until it is complete. Resolve
 * returns true only for the read that completes a frame the detector accepts.
 */
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlBCT;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// BCT detector: the test pushes the 9-byte frames the device streams
    /// (01 03 02 sigLo sigHi trigLo trigHi crcLo crcHi).
    /// </summary>
    public class PluginBCTTests
    {
        /// <summary>An open link; the detector sends nothing.</summary>
        class OpenCom : Com
        {
            public OpenCom() : base("q", 0) { isOpen = true; }
        }

        readonly Protocol_BCT_Detector proto = new Protocol_BCT_Detector();
        readonly Detector_BCT dtcr;

        public PluginBCTTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            // Builds the detector with this protocol; the tests then call Resolve on proto and
            // read the result on dtcr's channel.
            dtcr = new Detector_BCT("bct", "BCT", "BCT-AID", 1, new OpenCom(), proto, "bct");
        }

        [Fact]
        public void Samples_AreReassembledAcrossReadsAndBadCrcIsDropped()
        {
            // A byte ahead of the 01 03 02 header, then only part of a frame, so nothing is
            // complete and Resolve returns false.
            Assert.False(proto.Resolve(new byte[] { 0x55, 0x01, 0x03, 0x02, 0x28 }));
            Assert.True(proto.Resolve(new byte[] { 0x23, 0x01, 0x00, 0x8B, 0xC9, 0x01 }));
            Assert.Equal(9000f, dtcr.Signals[0].Signal);

            // A read that lacks the leading 01 and carries zero CRC bytes is dropped, so the last
            // good reading stays.
            Assert.False(proto.Resolve(new byte[] { 0x03, 0x02, 0x10, 0x00, 0x00, 0x00, 0x00, 0x00 }));
            Assert.Equal(9000f, dtcr.Signals[0].Signal);
        }

        [Fact]
        public void SetZero_TakesCurrentReading()
        {
            proto.Resolve(new byte[] { 0x01, 0x03, 0x02, 0x28, 0x23, 0x01, 0x00, 0x8B, 0xC9 });
            // SetZero copies the current signal into ZeroSignal.
            dtcr.SetZero(new InstruManage(new WinInstru("0", "LC"), null));
            Assert.Equal(9000f, dtcr.Signals[0].ZeroSignal);
        }
    }
}
