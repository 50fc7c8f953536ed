using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzCtrlWelratra;
using SzCtrlWelratra.Data;
using SzCtrlWelratra.Win;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Welratra quaternary pump and autosampler (Modbus-ASCII); the test plays the device: reads
    /// are answered from Registers, writes are echoed.
    /// </summary>
    public class PluginWelratraTests : IDisposable
    {
        class DeviceLink : Com
        {
            public readonly List<string> Sent = new List<string>();
            /// <summary>Register (4 hex digits) → data (hex); other registers read 0.</summary>
            public readonly Dictionary<string, string> Registers = new Dictionary<string, string>();
            /// <summary>Register → frames sent, 100 ms apart, in place of the reply to a read.</summary>
            public readonly Dictionary<string, string[]> Answers = new Dictionary<string, string[]>();
            public DeviceLink() : base("welratra", 0) { }
            public override bool Open() { isOpen = true; threadRun(true); return true; }
            public override bool Close() { isOpen = false; return true; }
            public override void Send(Cmd cmd)
            {
                string s = Encoding.ASCII.GetString(cmd.Data), data;
                if (!Registers.TryGetValue(s.Substring(5, 4), out data)) data = "0000";
                lock (Sent) Sent.Add(s);
                string func = s.Substring(3, 2);
                string[] answers;
                if (func == "06" || func == "10")
                    AddReceCmd(cmd.Data);
                else if (Answers.TryGetValue(s.Substring(5, 4), out answers))
                    new Thread(() => { foreach (string a in answers) { AddReceCmd(Encoding.ASCII.GetBytes(a)); Thread.Sleep(100); } }).Start();
                else
                    AddReceCmd(Encoding.ASCII.GetBytes(":01" + func + (data.Length / 2).ToString("00") + data + "00\r\n"));
            }
            public bool Has(string frame) { lock (Sent) return Sent.Contains(frame + "??\r\n"); }
        }

        static string Id(string id) { return string.Concat(id.PadRight(20, '\0').Select(c => ((int)c).ToString("X2"))); }

        readonly DeviceLink link = new DeviceLink();
        readonly InstruManage ins;

        public PluginWelratraTests()
        {
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            ins = new InstruManage(new WinInstru("i1", "I1"), null);
        }

        public void Dispose() { link.Close(); }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            for (int t = 0; t < ms / 20 && !done(); t++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done());
        }

        static bool Connected(MyCtrl ctrl)
        {
            try { ctrl.CheckConnect(); return true; } catch (Exception) { return false; }
        }

        QPump_Welratra NewPump()
        {
            link.Registers["0000"] = Id("S1125");
            var pump = new QPump_Welratra("p", "QPump", "Welratra", 1, link, new Protocol_Welratra(), "uc_p") { InsManage = ins };
            link.Open(); // after the receive handler is registered
            pump.InitComConn(true);
            WaitFor(() => Connected(pump));
            return pump;
        }

        static T Find<T>(Control parent, Func<T, bool> which = null) where T : Control
        {
            return parent.Controls.OfType<T>().Where(which ?? (u => true)).FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(c => Find(c, which)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void PurgeDialog_PurgesThroughChosenValve()
        {
            var pump = NewPump();
            using (var dlg = new PumpPurgeDlg_Welratra(new List<IUCPump> { pump }, 5f, 0, 1000f))
            {
                dlg.Show();
                Find<TextBox>(dlg).Text = "2.5";
                Find<TextBox>(dlg, t => t.Text == "1000").Text = "300";
                Find<ComboBox>(dlg).SelectedIndex = 2;
                ((Button)dlg.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                pump.PurgeStart(dlg.Time, dlg.Valve, dlg.MaxPress);
            }
            Assert.Equal(Pump.Status.Purge, pump.PumpStatus);
            // valve C, purge pressure limit 300 bar, start
            WaitFor(() => link.Has(":010600E40003") && link.Has(":010600CA012C") && link.Has(":0106012E0001"));
        }

        [Fact]
        public void Pump_ShowsPressureInBar()
        {
            link.Registers["0066"] = "00FA"; // 25.0 bar in tenths
            var pump = NewPump();
            WaitFor(() => pump.Info.Any(e => (string)e.Key == SzUtil.Lang.PS("压力") && e.Value + "" == "25 Bar"));
        }

        [Fact]
        public void PumpParamsDlg_ShowsDeviceCorrectionsAndWritesEdited()
        {
            link.Registers["00E0"] = "000F"; // set before the link opens: its send thread reads them
            link.Registers["00E2"] = "FFF6";
            var pump = NewPump();
            using (var dlg = new PumpParamsDlg(pump))
            {
                dlg.Show();
                Find<Button>(dlg, b => b.Text == "查看").PerformClick();
                var nuds = dlg.Controls.OfType<NumericUpDown>().ToList();
                WaitFor(() => nuds[0].Value == 1.5M && nuds[2].Value == -1M);
                nuds[1].Value = 2.5M;
                Find<Button>(dlg, b => b.Text == "设置").PerformClick();
            }
            WaitFor(() => link.Has(":010600E0000F") && link.Has(":010600E10019") && link.Has(":010600E2FFF6"));
        }

        [Fact]
        public void DefaultSetForm_ViewsAndSetsMotorDefaults()
        {
            link.Registers["0000"] = Id("S5300");
            link.Registers["00C8"] = "0064";
            var smpl = new ASampler_Welratra("s", "ASampler", "Welratra", 1, link, new Protocol_Welratra(), "uc_s") { InsManage = ins };
            link.Open();
            smpl.InitComConn(true);
            WaitFor(() => Connected(smpl));
            using (var form = new DefaultSetForm(smpl))
            {
                form.Show();
                Find<Button>(form, b => b.Text == "查看").PerformClick();
                var nuds = form.Controls.OfType<NumericUpDown>().ToList();
                WaitFor(() => nuds[0].Value == 100);
                nuds[2].Value = 50; // X speed, sent as 50 * 8380 / 50
                Find<Button>(form, b => b.Text == "设置").PerformClick();
            }
            WaitFor(() => link.Has(":010600C80064") && link.Has(":010600CF20BC"));
        }

        [Fact]
        public void SamplerSystemView_MatchesEachReplyToItsRead_KeepsAValueTheDeviceRefuses()
        {
            link.Registers["0000"] = Id("S5300");
            link.Registers["018E"] = "0002"; // syringe type, read last
            // a status tag comes before the syringe volume (50.0), and the air segment read is refused
            link.Answers["015F"] = new[] { ":RDY\r\n", ":01030201F400\r\n" };
            link.Answers["0187"] = new[] { ":01830200\r\n" };
            var smpl = new ASampler_Welratra("s", "ASampler", "Welratra", 1, link, new Protocol_Welratra(), "uc_s") { InsManage = ins };
            link.Open();
            smpl.InitComConn(true);
            WaitFor(() => Connected(smpl));
            smpl.SysData.AirSegment = 3;

            smpl.ViewSysParam(null);
            WaitFor(() => smpl.SysData.SyringType == 1);
            Assert.Equal(50, smpl.SysData.SyringSpec);
            Assert.Equal(3f, smpl.SysData.AirSegment);
        }

        [Fact]
        public void QPumpMethod_KeepsValvePercents()
        {
            var service = new QPumpXmlService_Welratra();
            var data = new QPumpUCData_Welratra(service, "p");
            data.Default();
            data.Percents = new float[] { 10, 20, 30, 40 };
            var ds = new DataSet();
            ds.Tables.AddRange(service.ConvertUCDataToDataTable(data));
            var loaded = (QPumpUCData_Welratra)service.ConvertDataTableToUCData(ds.Tables, "p");
            Assert.Equal(data.Percents, loaded.Percents);
        }

        [Fact]
        public void ANewSequenceSavesAndReopens()
        {
            var service = new SeqXmlService_Welratra();
            var data = new SeqUCData_Welratra(service, "s");
            data.Default(); // as the sequence editor makes it
            var ds = new DataSet();
            ds.Tables.AddRange(data.SaveToDataTables());
            var back = new SeqUCData_Welratra(service, "s");
            back.LoadUCData(ds);
            Assert.Equal(data.SeqList[0].ToString(), back.SeqList.Single().ToString());
        }
    }
}
