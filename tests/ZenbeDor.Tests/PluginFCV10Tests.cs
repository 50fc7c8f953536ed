using System.Collections.Generic;
using System.Linq;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlFCV10;
using SzCtrlFCV10.Win;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// FCV10 gradient valve module: the frames it queues on the link are read back, and the
    /// device's replies are fed to its protocol.
    /// </summary>
    public class PluginFCV10Tests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            public QCom() : base("q", 0) { isOpen = true; }
            public List<byte[]> Sent() { return sendQueue.ToArray().Select(c => ((Cmd)c).Data).ToList(); }
        }

        readonly QCom com = new QCom();
        readonly Protocol_FCV10 proto = new Protocol_FCV10();
        readonly QPumpGrad_FCV10 ctrl;

        public PluginFCV10Tests()
        {
            ctrl = new QPumpGrad_FCV10("fcv10", "FCV10", "FCV10", 0x0F, com, proto, "uc");
            ctrl.InsManage = new InstruManage(new WinInstru("0", "LC"), null);
        }

        [Fact]
        public void LoadAndStart_SendsStepsHoldsLastStepAndRuns()
        {
            ctrl.SetGrad(new List<QPumpGradData> { new QPumpGradData(0, 40, 10, 20, 30), new QPumpGradData(2.5f, 70, 10, 10, 10) });
            ctrl.StartGrad(0);
            // step 0 carries the time of step 1 (25 tenths) and its own B/C/D, big-endian; the last
            // step goes with time 0, then again with 999.9 min to hold it at the end; then run
            Assert.Equal(new[] {
                new byte[] { 0xFE, 0x0E, 0x01, 0x02, 0x00, 0x00, 0x19, 0x00, 0x64, 0x00, 0xC8, 0x01, 0x2C, 0x73 },
                new byte[] { 0xFE, 0x0E, 0x01, 0x02, 0x01, 0x00, 0x00, 0x00, 0x64, 0x00, 0x64, 0x00, 0x64, 0x2E },
                new byte[] { 0xFE, 0x0E, 0x01, 0x02, 0x01, 0x27, 0x0F, 0x00, 0x64, 0x00, 0x64, 0x00, 0x64, 0x64 },
                new byte[] { 0xFE, 0x0E, 0x01, 0x03, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x03 } }, com.Sent());
            Assert.True(ctrl.IsGrading);
            ctrl.EndGrad();
        }

        [Fact]
        public void SetValve_SendsLetterAndSplitDeviceReplySetsValve()
        {
            ctrl.SetValve(2);
            Assert.Equal((byte)'C', com.Sent().Single()[4]);
            proto.QPumpGradResolve(new byte[] { 0xFE, 0x06, 0x01 });
            proto.QPumpGradResolve(new byte[] { 0x04, (byte)'C', 0x00 });
            Assert.Equal(2, ctrl.Valve);
            // a reply whose last (checksum) byte is 0xFE, like the start byte
            proto.QPumpGradResolve(new byte[] { 0xFE, 0x06, 0x01, 0x04, (byte)'A', 0xFE });
            Assert.Equal(0, ctrl.Valve);
        }
    }
}
