/*
 * Drives the Q2000 autosampler through Protocol_Q2000_ASmpl: Frame builds device answers and
 * Resolve takes them in synchronously, while QCom keeps the frames the sampler queues and Body
 * strips the 5-byte header and 3-byte trailer from them. The constructor sets the global config
 * and project managers, then creates the sampler and wires it to a one-channel RunManage; xUnit
 * repeats this for every test. The tests cover step-by-step runs that stop on an error answer,
 * middle-module commands, an immediate injection that updates the counter table on disk, a rack
 * parameter block read and written back, and sensor bits.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzCtrlQ2000;
using SzCtrlQ2000.Data;
using SzUtil;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The Q2000 sampler driven as the device would: answer frames (7E len no cmd module ... sum16 7F)
    /// are fed to its protocol and the frames it queues are read back.
    /// </summary>
    public class PluginQ2000Tests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            public QCom() : base("q", 0) { isOpen = true; }
            /// <summary>
            /// Returns the raw frame bytes in queue order, with no decoding.
            /// </summary>
            public List<byte[]> Sent() { return sendQueue.ToArray().Select(c => ((Cmd)c).Data).ToList(); }
        }

        /// <summary>An instrument with one channel, as Init would leave it.</summary>
        class RunManage : InstruManage
        {
            /// <summary>
            /// Fills the protected channels and sampler fields and points the sampler back at this
            /// manager, which is the wiring Start and Run rely on.
            /// </summary>
            public RunManage(Sampler s) : base(new WinInstru("0", "LC"), null) { channels = new[] { new WinSignal(null, "ch") }; sampler = s; s.InsManage = this; }
        }

        /// <summary>A device frame around body (cmd, module, ...).</summary>
        static byte[] Frame(params byte[] body)
        {
            // The two length bytes are placeholders here; they are filled in once the frame is
            // complete.
            List<byte> f = new List<byte> { 0x7E, 0, 0, 0, 1 };
            f.AddRange(body);
            // The sum covers the body only, not the header.
            int sum = body.Sum(b => b);
            f.AddRange(new byte[] { (byte)(sum >> 8), (byte)sum, 0x7F });
            // The length counts the whole frame, header and 7F included. For example,
            // Frame(1,1,3,0,0) is 5+5+3 = 13 bytes, so the length is 00 0D and the sum is 00 05.
            f[1] = (byte)(f.Count >> 8);
            f[2] = (byte)f.Count;
            return f.ToArray();
        }

        /// <summary>cmd, module, [order,] data of a sent frame.</summary>
        static byte[] Body(byte[] frame) { return frame.Skip(5).Take(frame.Length - 8).ToArray(); }

        readonly QCom com = new QCom();
        readonly Protocol_Q2000_ASmpl proto = new Protocol_Q2000_ASmpl();
        readonly ASampler_Q2000 smpl;

        public PluginQ2000Tests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            smpl = new ASampler_Q2000("q", "Q2000", "Q2000", 1, com, proto, "q");
            new RunManage(smpl);
        }

        [Fact]
        public void Run_SendsEachStepOnTheAnswerToTheLastAndStopsOnError()
        {
            // Three steps are given, but only the first is sent until an answer to it arrives.
            smpl.Run(new List<PTreatCmd> { new PTreatCmd(5, "tip"), new PTreatCmd(26, "valve", new PTreatPms("p", "1")), new PTreatCmd(20, "throw") });
            Assert.Equal(new byte[] { 0, 1, 3, 1 }, Body(com.Sent().Single())); // load TIP from hole 1
            // This answer to the load step releases the next step.
            proto.Resolve(Frame(1, 1, 3, 0, 0));
            Assert.Equal(new byte[] { 0, 5, 6, 2 }, Body(com.Sent()[1])); // rotary valve 2
            // An error answer ends the run, so the third step is never sent.
            proto.Resolve(Frame(1, 5, 6, 0x9C, 0x43)); // error 40003
            Assert.Equal(2, com.Sent().Count);
            // The TIP hole has moved on from 1 to 2 after loading.
            Assert.Equal(2, smpl.CurrHoleNoTIP);
        }

        [Fact]
        public void MidModule_HandShakeAndIPGoToTheMiddleModule()
        {
            smpl.MedHandShake();
            smpl.MedSetIP("192.168.1.20");
            Assert.Equal(new byte[] { 0, 2, 0 }, Body(com.Sent()[0]));
            Assert.Equal(new byte[] { 0, 2, 2, 192, 168, 1, 20 }, Body(com.Sent()[1]));
        }

        [Fact]
        public void Start_WithoutMethodPanel_InjectsAtOnceAndCountsTheInjection()
        {
            // The counter table lives under Application.StartupPath (the test host's folder here).
            string table = Path.Combine(Application.StartupPath, "Table"), file = Path.Combine(table, "User", "Q2000", "INJECT.tb");
            // The disk state is recorded first so that the finally block can put it back exactly.
            bool hadTable = Directory.Exists(table);
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                // The starting count is read first, because an earlier run may already have left
                // one behind.
                int before = smpl.SearchInjectCount(null, null);
                SeqData_Q2000 seq = new SeqData_Q2000();
                seq.Default();
                seq.FileFullName = "s1";
                smpl.SeqList = new List<SzIDataService.Data.SeqData> { seq };
                // No method panel is set up, so Start injects at once instead of waiting.
                smpl.Start(seq);
                Assert.Equal(1, seq.InjCurrNum);
                Assert.Equal(Sampler.SStatus.Inject, smpl.SmplSStatus);
                Assert.Equal(before + 1, smpl.SearchInjectCount(null, null));
                smpl.Stop(false, Sampler.StopMode.Seq);
            }
            finally
            {
                // Removes the folder if the test created it; otherwise restores the old file, or
                // deletes a file that did not exist before.
                if (!hadTable) Directory.Delete(table, true);
                else if (saved != null) File.WriteAllBytes(file, saved);
                else File.Delete(file);
            }
        }

        [Fact]
        public void ParSet_ReadsRackBlockIntoPanelNamesAndWritesItBack()
        {
            bool updated = false;
            smpl.ParSetRead(() => updated = true, (int)ParSetPage.Rack);
            Assert.Equal(new byte[] { 4, 4 }, Body(com.Sent().Single()));
            // Twelve big-endian 16-bit words, with the values 1 to 12.
            byte[] block = Enumerable.Range(1, 12).SelectMany(i => new byte[] { 0, (byte)i }).ToArray();
            proto.Resolve(Frame(new byte[] { 5, 4, 4 }.Concat(block).ToArray()));
            Assert.True(updated);
            Assert.Equal(3, smpl.ParParamsRack.WastePosX); // the third X word is the waste (out) place
            // Writing back unchanged parameters must send the same block under header 2,4.
            smpl.ParSetSetParam((int)ParSetPage.Rack, smpl.ParParamsRack);
            Assert.Equal(new byte[] { 2, 4 }.Concat(block), Body(com.Sent()[1]));
        }

        [Fact]
        public void MedSensorView_ShowsEachSensorBit()
        {
            bool shown = false;
            smpl.MedSensorView(() => shown = true);
            // Polling is stopped straight away, and the answer resolved afterwards must still
            // reach the view.
            smpl.MedSensorStop();
            // The last data byte is 0x05, so bits 0 and 2 are set: the first and third sensors
            // show the same text and the second shows the other.
            proto.Resolve(Frame(1, 2, 4, 0, 0, 0x00, 0x00, 0x05));
            Assert.True(shown);
            Assert.Equal(new[] { Lang.PS("有"), Lang.PS("无"), Lang.PS("有") }, smpl.MedSensors.Take(3).Select(u => u.Value));
        }
    }
}
