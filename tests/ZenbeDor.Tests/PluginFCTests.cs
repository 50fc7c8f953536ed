/*
 * Tests drive the FC fraction collector over a QCom link that only queues. Commands the collector
 * writes are read back as ASCII text, and device replies go straight into Protocol_FC through
 * Reply. xUnit builds a new class instance for each test, so every test starts with an empty queue
 * and an unconnected collector. Connection, the time-based collection plan and the location form
 * are each checked by the exact command sequence they queue. The bench form is checked the same
 * way and also by the reply text it shows, and the XML service by a DataSet round trip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlFC;
using SzCtrlFC.Data;
using SzCtrlFC.Test;
using SzCtrlFC.Win;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// FC fraction collector: the "^...$" commands it queues on the link are read back, and the
    /// device's replies are fed to its protocol.
    /// </summary>
    public class PluginFCTests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            /// <summary>
            /// Sets isOpen but starts no link thread, so commands the controller writes stay in
            /// sendQueue for Sent to read.
            /// </summary>
            public QCom() : base("q", 0) { isOpen = true; }
            /// <summary>
            /// Copies sendQueue with ToArray and decodes each Cmd's Data as ASCII, in queue order,
            /// so the result compares directly with expected "^...$" strings.
            /// </summary>
            public List<string> Sent() { return sendQueue.ToArray().Select(c => Encoding.ASCII.GetString(((Cmd)c).Data)).ToList(); }
            public List<string> WaitSent(int n)
            {
                // Polls every 50 ms, at most 100 times (about 5 s), until n commands are queued.
                // On timeout it returns whatever is there instead of throwing, so the caller's
                // assertion reports the difference.
                for (int i = 0; i < 100 && sendQueue.Count < n; i++) Thread.Sleep(50);
                return Sent();
            }
        }

        /// <summary>The bench window on an open link, with its protocol at hand.</summary>
        class ProtoForm : TestProtoForm_FC
        {
            /// <summary>
            /// The form's write button queues on this link, so its commands show up in the test's
            /// QCom.
            /// </summary>
            public ProtoForm(Com c) { com = c; }
            /// <summary>
            /// Exposes the form's protected protocol so a reply can be fed in and its text checked
            /// on the form.
            /// </summary>
            public Protocol Proto { get { return proto; } }
        }

        readonly QCom com = new QCom();
        readonly Protocol_FC proto = new Protocol_FC();
        readonly InstruManage ins = new InstruManage(new WinInstru("0", "LC"), null);
        readonly FCollector_FC fc;

        public PluginFCTests()
        {
            // The collector gets the queue link and the same Protocol_FC that Reply feeds, so
            // parsed replies reach the collector's state.
            fc = new FCollector_FC("fc", "FC", "FC", 0, com, proto, "fc") { InsManage = ins };
        }

        /// <summary>
        /// Parses the string as if the device had sent it. Several frames can go in one call, as in
        /// "^FCModel0256$^FCIDx01xx02$".
        /// </summary>
        void Reply(string frames) { proto.Resolve(Encoding.ASCII.GetBytes(frames)); }

        [Fact]
        public void Connect_AsksModelAndRacks_AndOnlyModel0256Connects()
        {
            fc.InitComConn(true);
            // Connecting queues exactly two queries, model first and then racks.
            Assert.Equal(new[] { "^FCModelRD$", "^FCIDRD$" }, com.Sent());
            Reply("^FCModel0255$");
            // A model reply other than 0256 leaves the collector unconnected, and CheckConnect
            // throws.
            Assert.ThrowsAny<Exception>(() => fc.CheckConnect());
            Reply("^FCModel0256$^FCIDx01xx02$");
            Assert.True(fc.IsConnect);
            // The rack reply fills RackInfo, and this reply gives Row2 = 7.
            Assert.Equal(7, fc.RackInfo.Row2);
        }

        [Fact]
        public void CollectionPlan_ByTime_MovesCollectsAndGoesOnToNextVial()
        {
            Reply("^FCModel0256$^FCIDx01xx01$");
            // Mode 0 collects by time. TimeMin 0.005 min is 0.3 s per vial, so the plan moves on
            // to the next vial within the test's wait.
            FCollectSeqData row = new FCollectSeqData { StartTime = 0, EndTime = 5, Param = new FCollectSeqParam { Mode = 0, TimeMin = 0.005f } };
            fc.StartSeq(new List<FCollectSeqData> { row }, "1A01", "1A02", 1f, 10f, 0f, false);
            Assert.Equal("^FCTubeST1A01$", com.WaitSent(1).Last());
            // Nothing past the first move is queued until this acknowledgement with a position
            // arrives.
            Reply("^FCTubeSTOK/FCTube1A01X00100Y00200$");
            // Waits for the move, valve on, valve off and next-vial move; StopSeq then adds the
            // waste command as the fifth entry.
            com.WaitSent(4);
            fc.StopSeq();
            Assert.Equal(new[] { "^FCTubeST1A01$", "^FCValveST11$", "^FCValveST10$", "^FCTubeST1A02$", "^FCWasteST$" }, com.Sent());
        }

        [Fact]
        public void SetLocationForm_DrivesHomeJogVialAndCalibration()
        {
            Reply("^FCModel0256$^FCIDx01xx01$");
            using (SetLocationForm f = new SetLocationForm { Ctrl = fc, InsManage = ins })
            {
                f.Show();
                List<Button> btns = f.Controls.OfType<Button>().ToList();
                List<NumericUpDown> nuds = f.Controls.OfType<NumericUpDown>().ToList();
                nuds[0].Value = 120;
                nuds[1].Value = -45;
                // Buttons are picked by their index in Controls, so the order the form adds them
                // decides which is home, jog, vial and calibration. The expected list below
                // follows this click order.
                foreach (int i in new[] { 0, 3, 2, 6 }) btns[i].PerformClick();
            }
            // The jog values 120 and -45 are written signed and zero-padded to six digits.
            Assert.Equal(new[] { "^FCHomeST$", "^FCMotorST+000120/-000045$", "^FCTubeST1A01$", "^FCDiagonalST000$" }, com.Sent());
        }

        [Fact]
        public void TestProtoForm_WritesChosenCommandAndShowsItsReply()
        {
            using (ProtoForm f = new ProtoForm(com))
            {
                f.Show();
                // Find with true also searches nested containers, so controls inside panels are
                // found by name.
                Control[] c(string name) => f.Controls.Find(name, true);
                ((ComboBox)c("cbWrite")[0]).SelectedIndex = 0;
                c("tbWriteParam0")[0].Text = "1";
                c("tbWriteParam1")[0].Text = "B";
                c("tbWriteParam2")[0].Text = "3";
                ((Button)c("btnWrite")[0]).PerformClick();
                Assert.Equal(new[] { "^FCTubeST1B03$" }, com.Sent());

                // The reply goes into the form's own protocol, and its text has to appear in the
                // receive box.
                f.Proto.Resolve(Encoding.ASCII.GetBytes("^FCTubeSTOK$"));
                Assert.Contains("收集位置设定成功", c("rtbRece")[0].Text);
            }
        }

        [Fact]
        public void XmlService_KeepsVialsAndRows()
        {
            FCollectXmlService_FC svc = new FCollectXmlService_FC();
            FCollectUCData_FC data = new FCollectUCData_FC(svc, "fc");
            data.Default();
            data.EndVialCol = "C";
            data.Seqs = new List<FCollectSeqData> { new FCollectSeqData { StartTime = 1, EndTime = 4, Param = new FCollectSeqParam { Mode = 1, Volume = 2.5f } } };
            DataSet ds = new DataSet();
            // The service returns the tables for this data object; putting them in a DataSet gives
            // the collection it reads back by the name "fc".
            ds.Tables.AddRange(svc.ConvertUCDataToDataTable(data));
            FCollectUCData_FC back = (FCollectUCData_FC)svc.ConvertDataTableToUCData(ds.Tables, "fc");
            Assert.Equal("C", back.EndVialCol);
            // Checks the changed column letter plus the row's end time, mode and volume after the
            // round trip.
            Assert.Equal(new object[] { 4f, 1, 2.5f }, new object[] { back.Seqs.Single().EndTime, back.Seqs.Single().Param.Mode, back.Seqs.Single().Param.Volume });
        }
    }
}
