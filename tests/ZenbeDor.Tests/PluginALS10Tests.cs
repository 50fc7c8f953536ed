/*
 * Drives the ALS10 sampler controller with no device attached. Reply hands text frames to the
 * protocol as if they had been received, and the commands the controller queues on a link that
 * never sends are read back in order. Each test gets a new link, protocol and sampler from the
 * constructor, so queued commands and reported state start empty. The status reply
 * "AS,Q2,<state>,..." decides the path: state 3 lets Start go ahead and later ends the run, while
 * state 2 makes Start refuse.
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
using SzCtrlALS10;
using SzCtrlALS10.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// The ALS10 autosampler driven as the device would: replies go to its protocol, and the
    /// "AS,..." commands it queues on the link are read back.
    /// </summary>
    public class PluginALS10Tests
    {
        /// <summary>An open link that keeps what is queued instead of sending it.</summary>
        class QCom : Com
        {
            public QCom() : base("q", 0) { isOpen = true; }
            /// <summary>
            /// Reads the queue without taking anything off it. Each Cmd's bytes are decoded as
            /// ASCII, so the list holds the exact frames, trailing CRLF included, in the order they
            /// were queued.
            /// </summary>
            public List<string> Sent() { return sendQueue.ToArray().Select(c => Encoding.ASCII.GetString(((Cmd)c).Data)).ToList(); }
        }

        /// <summary>An instrument with this sampler and one channel, as Init would leave it.</summary>
        class RunManage : InstruManage
        {
            /// <summary>
            /// Sets the sampler and one channel directly instead of going through Init. This gives
            /// the controller the instrument context it reads during a run.
            /// </summary>
            public RunManage(Sampler s) : base(new WinInstru("0", "LC"), null) { sampler = s; channels = new[] { new WinSignal(null, "ch") }; }
        }

        readonly QCom com = new QCom();
        readonly Protocol_ALS10 proto = new Protocol_ALS10();
        readonly ASampler_ALS10 smpl;

        public PluginALS10Tests()
        {
            SysConfig sys = new SysConfig();
            // Static configuration has to be in place before the sampler is constructed, which is
            // why it is set first.
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            smpl = new ASampler_ALS10("s", "ALS10", "ALS10", 0x0F, com, proto, "s");
            // The manager points back at this same sampler, so the controller and its instrument
            // refer to each other.
            smpl.InsManage = new RunManage(smpl);
        }

        /// <summary>
        /// Device frames end in CRLF, so the terminator is added before the protocol splits the
        /// bytes.
        /// </summary>
        void Reply(string frame) { proto.SmplResolve(Encoding.ASCII.GetBytes(frame + "\r\n")); }

        [Fact]
        public void Run_SendsSettingsAndVial_InjectsAndEndsWhenDeviceFallsBackToPause()
        {
            SeqData_ALS10 seq = new SeqData_ALS10();
            seq.Default();
            seq.FileFullName = "a.cdf"; seq.VialNo = 100; seq.WashNum = 2; seq.InjVolume = 10; seq.AnalyTime = 12.5f; seq.InjNum = 1;
            smpl.SeqList = new List<SzIDataService.Data.SeqData> { seq };
            // A paused status must be known before Start; with no status or a running one, Start
            // refuses.
            Reply("AS,Q2,3,000,000,000");
            smpl.Start(seq);
            // AS,OK follows the Q2 reply that was handled. Then come the settings: wash 2, volume
            // 10 as 010, analysis time 12.5 as 125 and injection count 1. Last is the vial, 100.
            Assert.Equal(new[] { "AS,OK\r\n", "AS,S3,2,010,125,1\r\n", "AS,G0,100\r\n" }, com.Sent());

            // The injection report for vial 100 raises the sequence's current injection count to
            // 1.
            Reply("AS,IN,100,1");
            Assert.Equal(1, seq.InjCurrNum);
            // State 2 while running, then 3: falling back to pause ends the run. The row gets
            // status 2, the sampler stops and G1,0 goes out last.
            Reply("AS,Q2,2,100,001,125");
            Reply("AS,Q2,3,100,001,000");
            Assert.Equal(2, seq.Status);
            Assert.Equal(Sampler.Status.Stop, smpl.SmplStatus);
            Assert.Equal("AS,G1,0\r\n", com.Sent().Last());
        }

        [Fact]
        public void Start_RefusedUnlessPaused()
        {
            // Running state 2 is reported, so Start throws and only G1,0 follows the AS,OK. No
            // settings or vial are sent.
            Reply("AS,Q2,2,001,001,000");
            Assert.ThrowsAny<System.Exception>(() => smpl.Start(new SeqData_ALS10()));
            Assert.Equal(new[] { "AS,OK\r\n", "AS,G1,0\r\n" }, com.Sent());
            Assert.Equal(Sampler.Status.Stop, smpl.SmplStatus);
        }

        [Fact]
        public void PauseAndResume_SendInjectOperation()
        {
            // Pause(false) pauses and queues G1,2; Pause(true) resumes and queues G1,1. IsPause
            // follows each call.
            smpl.Pause(false);
            Assert.True(smpl.IsPause);
            smpl.Pause(true);
            Assert.False(smpl.IsPause);
            Assert.Equal(new[] { "AS,G1,2\r\n", "AS,G1,1\r\n" }, com.Sent());
        }

        [Fact]
        public void PumpSpeeds_SetSendsThemAndViewFillsSysParamFromReply()
        {
            ASmplUCData_ALS10 data = new ASmplUCData_ALS10(new ASmplXmlService_ALS10(), "a");
            data.Default();
            // The default speeds go out as S4 with three-digit fields, and ViewSysParam then
            // queues the Q4 query.
            smpl.SetSysParam(data.sysParam);
            bool updated = false;
            smpl.ViewSysParam(() => updated = true);
            Assert.Equal(new[] { "AS,S4,050,150,800\r\n", "AS,Q4\r\n" }, com.Sent());

            // The Q4 reply overwrites SysParam and runs the callback that was given to
            // ViewSysParam.
            Reply("AS,Q4,060,170,900");
            Assert.True(updated);
            Assert.Equal(new[] { 60, 170, 900 }, new[] { smpl.SysParam.SpeedStart, smpl.SysParam.SpeedKeep, smpl.SysParam.SpeedStop });
        }

        [Fact]
        public void XmlServices_KeepSpeedsAndWashNum()
        {
            ASmplXmlService_ALS10 svc = new ASmplXmlService_ALS10();
            ASmplUCData_ALS10 a = new ASmplUCData_ALS10(svc, "a");
            a.Default();
            a.sysParam.SpeedKeep = 321;
            DataSet ds = new DataSet();
            // Round trip through data tables. SpeedKeep and a sequence row's WashNum must come
            // back unchanged.
            ds.Tables.AddRange(svc.ConvertUCDataToDataTable(a));
            Assert.Equal(321, ((ASmplUCData_ALS10)svc.ConvertDataTableToUCData(ds.Tables, "a")).sysParam.SpeedKeep);

            SeqXmlService_ALS10 seqSvc = new SeqXmlService_ALS10();
            SeqUCData_ALS10 uc = new SeqUCData_ALS10(seqSvc, "s");
            uc.Default();
            ((SeqData_ALS10)uc.SeqList[0]).WashNum = 7;
            ds = new DataSet();
            ds.Tables.AddRange(seqSvc.ConvertUCDataToDataTable(uc));
            Assert.Equal(7, ((SeqData_ALS10)((SeqUCData_ALS10)seqSvc.ConvertDataTableToUCData(ds.Tables, "s")).SeqList.Single()).WashNum);
        }
    }
}
