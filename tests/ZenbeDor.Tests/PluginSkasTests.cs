/*
 * Drives the SKAS autosampler with ASCII frames: Reply appends CRLF and passes a device line to
 * SmplResolve synchronously, and QCom keeps the commands the sampler queues. Each test gets a
 * fresh sampler tied to a one-channel RunManage, with the global config and project managers set
 * in the constructor. The tests check how status replies are parsed, the start sequence and its
 * handling of acknowledgements and retries, refusal to start unless on standby, pause and resume,
 * wash limits, injection mode, and the sequence XML round trip.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzCtrlSkas;
using SzCtrlSkas.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The SKAS autosampler driven as the device would: replies are fed to its protocol, and the
    /// ASCII commands it queues on the link are read back.
    /// </summary>
    public class PluginSkasTests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            public QCom() : base("q", 0) { isOpen = true; }
            public List<string> Sent() { return sendQueue.ToArray().Select(c => Encoding.ASCII.GetString(((Cmd)c).Data)).ToList(); }
        }

        /// <summary>An instrument with one channel, as Init would leave it.</summary>
        class RunManage : InstruManage
        {
            /// <summary>
            /// Sets the protected channels and sampler fields and points the sampler back at this
            /// manager, as Start expects.
            /// </summary>
            public RunManage(Sampler s) : base(new WinInstru("0", "LC"), null) { channels = new[] { new WinSignal(null, "ch") }; sampler = s; s.InsManage = this; }
        }

        readonly QCom com = new QCom();
        readonly Protocol_Skas proto = new Protocol_Skas();
        readonly ASampler_Skas smpl;

        public PluginSkasTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            smpl = new ASampler_Skas("s", "SKAS", "P", 0x0F, com, proto, "s");
            new RunManage(smpl);
        }

        /// <summary>
        /// Resolution is synchronous, so state can be asserted as soon as Reply returns.
        /// </summary>
        void Reply(string frame) { proto.SmplResolve(Encoding.ASCII.GetBytes(frame + "\r\n")); }

        [Fact]
        public void StatusReply_FillsStatusBean()
        {
            // The time "0125" is read in tenths and becomes 12.5; "005" becomes sample 5.
            Reply(";01,Q2,4,005,2,0125");
            Assert.Equal(Protocol_Skas.SmplStatus.Washing, smpl.StatusBean.Status);
            Assert.Equal(5, smpl.StatusBean.SampleNum);
            Assert.Equal(12.5f, smpl.StatusBean.RemainIntervalTime);
        }

        [Fact]
        public void Run_SendsSettingsAndVial_CountsInjectionAndRetriesEmptyVial()
        {
            SeqData_Skas seq = new SeqData_Skas();
            seq.Default();
            seq.VialNo = 5; seq.WashNum = 3; seq.InjVolume = 10; seq.AnalyTime = 12.5f; seq.InjNum = 1;
            smpl.SeqList = new List<SzIDataService.Data.SeqData> { seq };
            // A standby status has to be known before Start is accepted, as the refusal test below
            // shows.
            Reply(";01,Q2,1,000,0,0000");
            smpl.Start(seq);
            // The settings frame carries wash 3, volume 0010, time 0125 (12.5 × 10) and injection
            // count 1; it is followed by the vial request for 005.
            Assert.Equal(new[] { ";01,S3,3,0010,0125,1\r\n", ";01,G0,1,005\r\n" }, com.Sent());

            Reply(";01,F3");
            Reply(";01,IN,5,1");
            Assert.Equal(1, seq.InjCurrNum);
            Assert.Equal(Sampler.SStatus.Inject, smpl.SmplSStatus);
            // After the first two frames, the G0 request for vial 5 is queued a second time,
            // between two OK acknowledgements.
            Assert.Equal(new[] { ";01,OK\r\n", ";01,G0,1,005\r\n", ";01,OK\r\n" }, com.Sent().Skip(2));
            // Stopping here ends the sequence the test started.
            smpl.Stop(false, Sampler.StopMode.Seq);
        }

        [Fact]
        public void Start_RefusedUnlessStandby()
        {
            // Status 2 is not standby, so Start throws; it queues only the G1,0 frame and leaves
            // the sampler stopped.
            Reply(";01,Q2,2,001,1,0000");
            Assert.ThrowsAny<System.Exception>(() => smpl.Start(new SeqData_Skas()));
            Assert.Equal(new[] { ";01,G1,0\r\n" }, com.Sent());
            Assert.Equal(Sampler.Status.Stop, smpl.SmplStatus);
        }

        [Fact]
        public void PauseAndResume_SendInjectOperation()
        {
            smpl.Pause(false);
            Assert.True(smpl.IsPause);
            smpl.Pause(true);
            Assert.False(smpl.IsPause);
            // Pause sends operation 2 and resume sends operation 1.
            Assert.Equal(new[] { ";01,G1,2\r\n", ";01,G1,1\r\n" }, com.Sent());
        }

        [Fact]
        public void Wash_StartsWithCountStopsWithZeroAndRefusesTen()
        {
            InstruManage ins = (InstruManage)smpl.InsManage;
            smpl.WashStart(ins, 3);
            smpl.WashStop(ins);
            // A count of 10 is refused before any frame is queued, and the stored WashNum stays at
            // 3.
            Assert.ThrowsAny<System.Exception>(() => smpl.WashStart(ins, 10));
            Assert.Equal(new[] { ";01,G2,3\r\n", ";01,G2,0\r\n" }, com.Sent());
            Assert.Equal(3, smpl.WashNum);
        }

        [Fact]
        public void InjMode_SetThenQueriedReplyIsKept()
        {
            smpl.SetInjMode((InstruManage)smpl.InsManage, 2);
            // Setting the mode queues an S7 frame followed at once by a Q7 query; only the reply
            // to that query updates InjMode.
            Assert.Equal(new[] { ";01,S7,2\r\n", ";01,Q7\r\n" }, com.Sent());
            Reply(";01,Q7,2");
            Assert.Equal(2, smpl.InjMode);
        }

        [Fact]
        public void SeqXmlService_KeepsWashNum()
        {
            SeqXmlService_Skas svc = new SeqXmlService_Skas();
            SeqUCData_Skas uc = new SeqUCData_Skas(svc, "s");
            uc.Default();
            SeqData_Skas seq = new SeqData_Skas();
            seq.Default();
            seq.WashNum = 7;
            uc.SeqList = new List<SzIDataService.Data.SeqData> { seq };
            DataSet ds = new DataSet();
            // AddRange needs the tables held by a DataSet, which provides the collection that
            // ConvertDataTableToUCData takes.
            ds.Tables.AddRange(svc.ConvertUCDataToDataTable(uc));
            SeqUCData_Skas back = (SeqUCData_Skas)svc.ConvertDataTableToUCData(ds.Tables, "s");
            Assert.Equal(7, ((SeqData_Skas)back.SeqList.Single()).WashNum);
        }
    }
}
