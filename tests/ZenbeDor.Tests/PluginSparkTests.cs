/*
 * Plays the Spark autosampler on a link that records every ASCII frame and answers SP/SA queries
 * from the Values map; codes that are not in the map get no answer. The constructor sets the
 * SysConfig globals, logs in as admin and builds an InstruManage on HostConfig so that Spark's
 * sequence panel is used. Dispose runs after every test: it closes the link and restores the image
 * directory and the table files. The tests cover reading the configuration on connect, the frames
 * SetSysParam sends, status polling during a run and its end on Stop, the panel and method-file
 * round trip, and a default sequence that is saved, reloaded and run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzCtrlSpark;
using SzCtrlSpark.Data;
using SzCtrlSpark.Win;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Spark autosampler; the test plays the device: every SP/SA query ("61 01 1000|1001 __PFC") is
    /// answered with a 16-byte frame carrying the queried code and its value.
    /// </summary>
    public class PluginSparkTests : IDisposable
    {
        /// <summary>
        /// The table files are captured when the test instance is built and restored in Dispose, so
        /// a test's writes do not leak into the next one.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();

        class HostConfig : ConfigManage
        {
            public HostConfig() : base(new ConfigXmlService()) { }
            /// <summary>
            /// Returns a single Spark sequence panel whatever sampler is asked about.
            /// </summary>
            public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
            {
                return new List<MyBaseUC> { new ASeqUC_Spark(ctrlsUcId, seqForm, new SeqXmlService_Spark()) };
            }
        }

        /// <summary>The device end of the link: keeps the frames sent and answers queries from Values.</summary>
        class DeviceLink : Com
        {
            public readonly List<string> Sent = new List<string>();
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
            public DeviceLink() : base("spark", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                string s = Encoding.ASCII.GetString(cmd.Data);
                lock (Sent) Sent.Add(s);
                // Characters 5 to 8 hold the query type and characters 11 to 14 the code being
                // queried.
                string code = s.Substring(11, 4), value;
                // A six-character value makes the reply 1 + 4 + 4 + 6 + 1 = 16 bytes.
                if ((s.Substring(5, 4) == "1000" || s.Substring(5, 4) == "1001") && Values.TryGetValue(code, out value))
                    AddReceCmd(Encoding.ASCII.GetBytes("\x02" + "6101" + code + value + "\x03"));
            }
            /// <summary>
            /// Counts the frames whose type field matches, under the same lock that Send uses.
            /// </summary>
            public int Count(string pfc) { lock (Sent) return Sent.Count(u => u.Substring(5, 4) == pfc); }
        }

        readonly DeviceLink link = new DeviceLink();
        readonly ASampler_Spark smpl;
        readonly InstruManage ins;
        /// <summary>
        /// The global image directory is saved here so that Dispose can put it back.
        /// </summary>
        readonly string images = prinolio.images.dir;

        public PluginSparkTests()
        {
            // The chart's icons are read from StartupPath (the test host's folder): point it at bin/prinolioImages.
            prinolio.images.dir = "/" + Uri.UnescapeDataString(new Uri(System.Windows.Forms.Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString()) + "prinolioImages/";
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = new HostConfig();
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            // The logged-in user is also given to the InstruManage below.
            SysConfig.ProjectManage.User = SysConfig.UserManage.Login("admin", "admin");
            ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
            smpl = new ASampler_Spark("smpl", "Spark", "Spark", 1, link, new Protocol_Spark(), "uc_smpl") { InsManage = ins };
        }

        public void Dispose()
        {
            link.Close();
            prinolio.images.dir = images;
            tables.Restore();
        }

        /// <summary>
        /// With the default of 5000 ms this makes up to 250 polls, 20 ms apart.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Connect_ReadsConfigurationAndParametersFromReplies()
        {
            link.Values["0158"] = "100001";  // tray cooling installed
            link.Values["0198"] = "     1";
            link.Values["0200"] = "0013  ";
            link.Values["0107"] = "  0250";
            link.Values["0130"] = "    25";
            link.Values["0124"] = "     3";
            link.Values["0194"] = "     1";
            link.Open();
            smpl.InitComConn(true);
            // The reply thread answers asynchronously, so the test waits here before reading the
            // other values.
            WaitFor(() => smpl.SysParam.UseHeadSpacePressure);
            Assert.Equal(250, smpl.SysParam.LoopVolume);
            // "    25" is read in tenths and becomes 2.5.
            Assert.Equal(2.5f, smpl.SysParam.SampleNeedleHeight);
            Assert.Equal((int)InjectionModeEnum.NoLoss, smpl.SysParam.InjectionMode);
            Assert.True(smpl.SysInfo.IsPrepMode && smpl.SysInfo.IsInstalledTrayCooling);
            Assert.Equal("左盘:96 HIGH 右盘:48 VIALS", smpl.SysInfo.TrayType);
        }

        [Fact]
        public void SetSysParam_SendsEachParameterFrame()
        {
            link.Open();
            smpl.SetSysParam(new SysParam { LoopVolume = 20, SampleNeedleHeight = 3.5f, SyringeVolume = 250, SyringeSpeed = 1,
                InjectionMode = (int)InjectionModeEnum.Full, IsTrayCoolingHeaterOn = true });
            // The 0194 frame comes last in the expected order, so once it has been sent all the
            // other frames have been too.
            WaitFor(() => link.Count("0194") == 1);
            // The expected values follow the same formats: loop volume 20 is "  0020" and needle
            // height 3.5 is "    35".
            lock (link.Sent)
                Assert.Equal(new[] { "0107  0020", "0130    35", "0125 00250", "0131     1", "0124     2", "0122     1", "0192     0", "0194     0" },
                    link.Sent.Select(u => u.Substring(5, 10)));
        }

        [Fact]
        public void Run_PollsStatusWithFlaggedSAQueriesUntilStopped()
        {
            link.Values["0152"] = "    10";
            link.Values["0150"] = "000012";
            link.Values["0100"] = "001230";
            var ws = new Worksite("ws", "Worksite", "W", 1, null, null, "uc_ws");
            ws.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { smpl, ws };
            // Init needs both the sampler and a worksite with a channel already in Ctrls.
            ins.Init(null);
            var seq = new SeqData_Spark();
            seq.Default();
            seq.FileFullName = "a.cdf"; seq.VialNo = 12; seq.InjVolume = 20; seq.AnalyTime = 2.5f; seq.InjNum = 1; seq.Use = true;
            smpl.SeqList = new List<SeqData> { seq };
            link.Open();
            smpl.Start(seq);
            Func<string, object> info = key => smpl.Info.First(u => (string)u.Key == key).Value;
            // Run status arrives only through the polled SA queries, so the test waits for it.
            WaitFor(() => "Running".Equals(info("程序状态")));
            Assert.Equal(12, info("当前瓶号"));
            Assert.Equal(12.5f, info("已分析[min]"));

            smpl.Stop(false, Sampler.StopMode.Seq);
            Assert.Equal(Sampler.Status.Stop, smpl.SmplStatus);
            // Polls already in flight are allowed to finish; after that, the 1001 count must not
            // grow at all.
            Thread.Sleep(1500);
            int polls = link.Count("1001");
            Thread.Sleep(1500);
            Assert.Equal(polls, link.Count("1001"));
        }

        [Fact]
        public void Panel_KeepsInjectionModeAndSpeedThroughPageAndMethodFile()
        {
            var service = new ASmplXmlService_Spark();
            using (var uc = new ASmplUC_Spark("uc_smpl", null, service))
            {
                var data = (ASmplUCData_Spark)uc.UcData;
                data.Default();
                data.sysParam.InjectionMode = (int)InjectionModeEnum.NoLoss;
                data.sysParam.SyringeSpeed = 3;
                // The panel is filled from data, and data.sysParam is then set to null, so
                // ConvertToData has to rebuild it from the controls.
                uc.InitData();
                data.sysParam = null;
                uc.ConvertToData();
                var ds = new System.Data.DataSet();
                ds.Tables.AddRange(service.ConvertUCDataToDataTable(data));
                var loaded = (ASmplUCData_Spark)service.ConvertDataTableToUCData(ds.Tables, "uc_smpl");
                Assert.Equal((int)InjectionModeEnum.NoLoss, loaded.sysParam.InjectionMode);
                Assert.Equal(3, loaded.sysParam.SyringeSpeed);
            }
        }

        [Fact]
        public void ANewSequenceSavesReopensAndRuns()
        {
            var data = new SeqUCData_Spark(new SeqXmlService_Spark(), "uc_seq");
            // Data made by Default is what a new sequence in the editor starts from.
            data.Default(); // as the sequence editor makes it
            var ds = new System.Data.DataSet();
            ds.Tables.AddRange(data.SaveToDataTables());
            var back = new SeqUCData_Spark(new SeqXmlService_Spark(), data.Name);
            back.LoadUCData(ds);
            // The sequences are compared through ToString, so any field that ToString prints must
            // survive the save and reload.
            Assert.Equal(data.SeqList[0].ToString(), back.SeqList.Single().ToString());

            var ws = new Worksite("ws", "Worksite", "W", 1, null, null, "uc_ws");
            ws.Channels[0].InsManage = ins;
            ins.Ctrls = new List<WinCtrl> { smpl, ws };
            ins.Init(null);
            smpl.SeqList = data.SeqList;
            link.Open();
            smpl.Start(data.SeqList[0]);
            // Stop is called in finally so that the polling run ends even when the wait fails.
            try { WaitFor(() => link.Count("1001") > 0); } // the run's status queries
            finally { smpl.Stop(false, Sampler.StopMode.Seq); }
        }
    }
}
