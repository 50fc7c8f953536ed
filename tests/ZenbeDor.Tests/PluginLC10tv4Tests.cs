/*
 * Drives the LC10tv4 autosampler plugin with the test as the device: DeviceLink records every sent
 * frame as a dash-separated hex string and can answer through the Device function, while Push
 * feeds device frames into the link's receive path. The constructor wires SysConfig to XML-backed
 * managers, logs in, and builds the sampler on the link. Dispose closes the link, stops the
 * sampler's connection, puts back the image folder and restores the table files. One test runs a
 * one-row sequence from start to end; the other checks the exact register writes made by the panel
 * commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzCtrlLC10tv4;
using SzCtrlLC10tv4.Data;
using SzCtrlLC10tv4.Win;
using SzDataService.Base;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC10tv4 autosampler (8-byte register frames 01 06 00 RR dH dL FF FF); the test plays the device
    /// on an open link. SysConfig runs over the XML services in the program folder; the table files are
    /// put back after each test.
    /// </summary>
    public class PluginLC10tv4Tests : IDisposable
    {
        /// <summary>
        /// Created with the test object, before the constructor runs, so Restore brings back the
        /// table files as they were before the test.
        /// </summary>
        readonly TableFilesSnapshot tables = new TableFilesSnapshot();

        /// <summary>The host's part: the sampler gets the folder's sequence page (as 005 does).</summary>
        class HostConfig : ConfigManage
        {
            public HostConfig() : base(new ConfigXmlService()) { }
            /// <summary>
            /// Returns the LC10tv4 sequence page whatever sampler is passed in.
            /// </summary>
            public override List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, string ctrlsUcId, IUCCtrl sampler)
            {
                return new List<MyBaseUC> { new ASeqUC_LC10tv4(ctrlsUcId, seqForm, new SeqXmlService_LC10tv4()) };
            }
        }

        /// <summary>A link whose far end is the test: it keeps the frames sent and feeds back the device's frames.</summary>
        class DeviceLink : Com
        {
            readonly List<string> sent = new List<string>();
            public Func<string, byte[]> Device = s => null;
            public DeviceLink() : base("dev", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                // BitConverter.ToString yields uppercase hex joined by dashes, the form every
                // assertion compares against.
                string s = BitConverter.ToString(cmd.Data);
                lock (sent) sent.Add(s);
                // A reply is pushed inside Send, so it is queued before Send returns.
                byte[] reply = Device(s);
                if (reply != null) Push(reply);
            }
            public void Push(byte[] frame) { AddReceCmd(frame); }
            public string[] Sent { get { lock (sent) return sent.ToArray(); } }
        }

        /// <summary>
        /// The value goes high byte first: Reg(0x22, 16) gives 01 06 00 22 00 10 FF FF.
        /// </summary>
        static byte[] Reg(byte reg, int value) { return new byte[] { 0x01, 0x06, 0x00, reg, (byte)(value >> 8), (byte)value, 0xFF, 0xFF }; }

        readonly string imgDir = prinolio.images.dir;
        readonly InstruManage ins;
        readonly DeviceLink link = new DeviceLink();
        readonly ASampler_LC10tv4 sampler;

        public PluginLC10tv4Tests()
        {
            // The live-data page loads its icons from StartupPath (the SDK folder here): point it at bin/.
            int depth = System.Windows.Forms.Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
            // For a StartupPath of /a/b/c the depth is 3, giving "/../../../" plus DIR_APP without
            // its leading slash plus "/prinolioImages/".
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + SzUtil.Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = new HostConfig();
            // The user manager must be set before Login is called on it, and the logged-in user is
            // then handed to ins.
            SysConfig.UserManage = (UserManage)sys.WinUserManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
            SysConfig.LoggerManage = (LoggerManage)sys.WinLoggerManage;
            SysConfig.ProjectManage.User = SysConfig.UserManage.Login("admin", "admin");
            ins = new InstruManage(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { User = SysConfig.ProjectManage.User };
            sampler = new ASampler_LC10tv4("smpl", "Sampler", "LC10tv4", 0x00, link, new Protocol_LC10tv4(), "uc_smpl") { InsManage = ins };
        }

        public void Dispose()
        {
            link.Close();
            sampler.InitComConn(false);
            prinolio.images.dir = imgDir;
            tables.Restore();
        }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void Sampler_RunsRowFromDeviceSyncUntilSequenceEnd()
        {
            var ws = new Worksite("ws", "Worksite", "W", 1, null, null, "uc_ws");
            ws.Channels[0].InsManage = ins;
            // ins.Init runs only after both controls are in its list.
            ins.Ctrls = new List<WinCtrl> { sampler, ws };
            ins.Init(null);
            // device: injects (sync, reg 0x11) once it is started (reg 05 = FFFF)
            link.Device = s => s == "01-06-00-05-FF-FF-FF-FF" ? Reg(0x11, 0xFFFF) : null;
            var seq = new SeqData_LC10tv4();
            seq.Default();
            // A single injection with a very short analysis time keeps the run brief.
            seq.VialNo = 7; seq.InjVolume = 20; seq.AnalyTime = 0.01f; seq.InjNum = 1; seq.Use = true;
            sampler.SeqList = new List<SeqData> { seq };
            link.Open();
            sampler.InitComConn(true);

            // Start is refused until the device has reported that initialisation has finished.
            Assert.Throws<Exception>(() => sampler.Start(seq));
            link.Push(Reg(0x22, 16)); // initialisation done
            WaitFor(() => sampler.Info.Any(e => SzUtil.Lang.PS("初始化结束").Equals(e.Value)));
            sampler.Start(seq);

            WaitFor(() => seq.InjCurrNum == 1);
            // Only the start of the multi-register frame is checked.
            Assert.Contains(link.Sent, s => s.StartsWith("01-16-00-64-00-09-00-18-00-06-00-01"));
            WaitFor(() => sampler.SmplSStatus == Sampler.SStatus.Idle);
            link.Push(Reg(0x22, 8)); // sequence end
            WaitFor(() => sampler.SmplStatus == Sampler.Status.Stop);
            Assert.Equal(2, seq.Status);
        }

        [Fact]
        public void PanelCommands_WashSwitchAndSetWriteTheirRegisters()
        {
            link.Open();
            var data = new ASmplUCData_LC10tv4(new ASmplXmlService_LC10tv4(), "uc_smpl");
            data.Default();
            data.TakeMode = 1; // slow; defaults: sync low, loop 20 µl, syringe 250 µl

            // Expected writes: Wash(3) sets register 02 to 3 and register 05 to FFFF; Switch(1)
            // sets register 04 to 0x19 and Switch(26) sets it to 0.
            sampler.Wash(ins, 3);
            sampler.Switch(ins, 1);
            sampler.Switch(ins, 26);
            // Set writes register 19 = FFFF, register 10 = TakeMode 1, register 14 = 0x14 (20 µl
            // loop) and register 15 = 0xFA (250 µl syringe).
            sampler.Set(ins, data);

            // The whole list is compared in order, so the order of the writes matters as well as
            // their content.
            WaitFor(() => link.Sent.Length == 8);
            Assert.Equal(new[] { "01-06-00-02-00-03-FF-FF", "01-06-00-05-FF-FF-FF-FF", "01-06-00-04-00-19-FF-FF", "01-06-00-04-00-00-FF-FF",
                "01-06-00-19-FF-FF-FF-FF", "01-06-00-10-00-01-FF-FF", "01-06-00-14-00-14-FF-FF", "01-06-00-15-00-FA-FF-FF" }, link.Sent);
        }
    }
}
