/*
 * Runs each LC680 controller against a loopback TCP peer that stands in for the device and records
 * what the controller sends. Peer accepts one connection on a background thread and splits the
 * byte stream into frames with a length callback. It logs each frame and writes back whatever its
 * Device function returns. Connect points a SocketClientCom at the peer, opens it, registers
 * teardown and calls InitComConn(true). Binary devices use a length byte at index 1; the
 * autosampler uses a 4-byte big-endian length before ASCII JSON. WaitFor polls while pumping
 * WinForms messages, so timer- and UI-driven updates can run on the test thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyroDor;
using FenreLia;
using FenreLia.Data;
using FenreLia.Win;
using Newtonsoft.Json.Linq;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC680 HPLC over TCP: each test starts a loopback listener that plays the pump, gradient module,
    /// detector or autosampler, and connects the folder's controller to it.
    /// </summary>
    public class PluginLC680Tests : IDisposable
    {
        /// <summary>The device end of a TCP link: it keeps each frame it is sent and answers through Device.</summary>
        class Peer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; EndPoint reads the assigned one back after
            /// Start.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Given the buffered bytes, this returns the whole length of the frame at the head, or
            /// 0 while too few bytes have arrived to tell.
            /// </summary>
            readonly Func<List<byte>, int> frameLen;
            /// <summary>
            /// Set by the receive thread once the controller connects; Push needs the connection
            /// made first, since sock is null until then.
            /// </summary>
            Socket sock;
            /// <summary>
            /// Locked on every access because the receive thread adds frames while the test thread
            /// reads them through Sent.
            /// </summary>
            public readonly List<byte[]> Frames = new List<byte[]>();
            /// <summary>
            /// A null result means the device stays silent for that frame.
            /// </summary>
            public Func<byte[], byte[][]> Device = f => null;

            public Peer(Func<List<byte>, int> frameLen)
            {
                this.frameLen = frameLen;
                listener.Start();
                // A background thread does not keep the test process alive while it is blocked in
                // Accept or Receive.
                new Thread(Run) { IsBackground = true }.Start();
            }

            public IPEndPoint EndPoint { get { return (IPEndPoint)listener.LocalEndpoint; } }

            void Run()
            {
                // Only one connection is accepted; reading goes on until Receive returns 0 or
                // throws.
                sock = listener.AcceptSocket();
                var buf = new List<byte>();
                byte[] b = new byte[4096];
                try
                {
                    for (int n; (n = sock.Receive(b)) > 0;)
                    {
                        // TCP may split a frame over reads or join several in one, so bytes
                        // collect here first.
                        buf.AddRange(b.Take(n));
                        // A frame is cut off only once all of it is buffered. For example, with 28
                        // 07 38 80 and then 01 96 29 arriving later, the binary callback returns 7
                        // and the loop waits. A trailing partial frame stays in buf for the next
                        // read.
                        for (int len; buf.Count > 0 && (len = frameLen(buf)) > 0 && len <= buf.Count;)
                        {
                            byte[] f = buf.GetRange(0, len).ToArray();
                            buf.RemoveRange(0, len);
                            lock (Frames) Frames.Add(f);
                            // Replies go out on the receive thread before the next frame is taken,
                            // each followed by Push's 50 ms pause.
                            foreach (byte[] r in Device(f) ?? new byte[0][]) Push(r);
                        }
                    }
                }
                catch (Exception) { }
            }

            /// <summary>Frames go out apart, one per chunk.</summary>
            public void Push(byte[] frame) { sock.Send(frame); Thread.Sleep(50); }

            /// <summary>
            /// Returns a snapshot taken under the lock, so the caller can filter it while frames
            /// keep arriving.
            /// </summary>
            public byte[][] Sent(Func<byte[], bool> which) { lock (Frames) return Frames.Where(which).ToArray(); }

            /// <summary>
            /// Closing the socket makes a pending Receive throw, which the catch in Run swallows,
            /// ending the thread.
            /// </summary>
            public void Dispose() { listener.Stop(); if (sock != null) sock.Close(); }
        }

        /// <summary>A running instrument: one channel and the sampler, as Init would leave them.</summary>
        class RunManage : InstruManage
        {
            public RunManage(Sampler s) : base(new WinInstru("0", "LC"), null)
            {
                // Gives the manager one channel, and the sampler as both its sampler and its only
                // control.
                channels = new[] { new WinSignal(null, "ch") };
                sampler = s;
                Ctrls = new List<WinCtrl> { s };
            }
        }

        /// <summary>The method window that holds the panel.</summary>
        class HostForm : MyCtrlsForm
        {
            /// <summary>
            /// Fills the form's manager and user fields directly rather than going through the
            /// usual setup.
            /// </summary>
            public HostForm(InstruManage m) { instruManage = m; user = m.User; }
        }

        /// <summary>
        /// Dispose walks this list in order, so each peer is stopped before the controller
        /// connected to it is shut down.
        /// </summary>
        readonly List<IDisposable> open = new List<IDisposable>();
        readonly InstruManage ins = new InstruManage(new WinInstru("i1", "I1"), null);

        public PluginLC680Tests()
        {
            // The static config and project managers are set again for every test, since xUnit
            // builds a new instance per test.
            SysConfig sys = new SysConfig();
            SysConfig.ConfigManage = (ConfigManage)sys.WinConfigManage;
            SysConfig.ProjectManage = (ProjectManage)sys.WinProjectManage;
        }

        public void Dispose() { foreach (IDisposable d in open) d.Dispose(); }

        static void WaitFor(Func<bool> done)
        {
            // Up to 250 rounds of 20 ms, about 5 s. The final Assert re-checks, so a timeout fails
            // with the last state.
            for (int t = 0; t < 250 && !done(); t++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done());
        }

        // ---- pumps, gradient module, detector: 28 LEN cmd type payload XOR 29 ----

        static byte[] Frame(byte cmd, byte type, params byte[] payload)
        {
            // The length byte counts the whole frame: start, length, cmd, type, XOR and end are 6
            // bytes, plus the payload.
            var f = new List<byte> { 0x28, (byte)(6 + payload.Length), cmd, type };
            f.AddRange(payload);
            // XOR of every byte so far, start and length included. For Frame(0x38, 0x80, 0x01),
            // 28^07^38^80^01 = 0x96, giving 28 07 38 80 01 96 29.
            f.Add(f.Aggregate((byte)0, (x, b) => (byte)(x ^ b)));
            f.Add(0x29);
            return f.ToArray();
        }

        /// <summary>Writes are acknowledged; reads get value(cmd), or zeros of the asked length.</summary>
        static byte[][] Answer(byte[] f, Func<byte, byte[]> value)
        {
            // Type 0x80 is a write, answered with an empty 0x80 frame. Anything else is answered
            // as a read of type 0x81, whose requested length is taken from f[4].
            if (f[3] == 0x80) return new[] { Frame(f[2], 0x80) };
            return new[] { Frame(f[2], 0x81, value(f[2]) ?? new byte[f[4]]) };
        }

        Peer NewPeer(Func<List<byte>, int> frameLen)
        {
            var peer = new Peer(frameLen);
            open.Add(peer);
            return peer;
        }

        /// <summary>
        /// b[1] is the LEN byte; 0 until two bytes are buffered.
        /// </summary>
        Peer BinaryPeer() { return NewPeer(b => b.Count < 2 ? 0 : b[1]); }

        T Connect<T>(Peer peer, Func<Com, T> make) where T : MyCtrl
        {
            var com = new SocketClientCom("lc680", peer.EndPoint);
            T ctrl = make(com);
            // The shared ins is used only when make has not set a manager; NewSampler sets its
            // own.
            if (ctrl.InsManage == null) ctrl.InsManage = ins;
            com.Open();
            // Teardown is registered before InitComConn so it runs even if the test fails
            // afterwards. Closer swallows exceptions so one failing close does not stop the rest
            // of Dispose.
            open.Add(new Closer(() => { ctrl.InitComConn(false); com.Close(); }));
            ctrl.InitComConn(true);
            return ctrl;
        }

        class Closer : IDisposable
        {
            readonly Action close;
            public Closer(Action close) { this.close = close; }
            public void Dispose() { try { close(); } catch (Exception) { } }
        }

        static string InfoOf(MyCtrl ctrl, string key)
        {
            // Info is keyed by the translated label. Appending "" turns a missing value into "",
            // so WaitFor can poll before a reading arrives, while First throws if the key itself
            // is absent.
            return ctrl.Info.First(e => (string)e.Key == SzUtil.Lang.PS(key)).Value + "";
        }

        [Fact]
        public void Pump_ReadsFlowAndPressureAndSetsFlowAndRuns()
        {
            Peer peer = BinaryPeer();
            // flow 1.5 ml/min, pressure 1500 kPa, unit code 3 = bar
            peer.Device = f => Answer(f, cmd => cmd == 0x20 ? BitConverter.GetBytes(1.5f)
                : cmd == 0x28 ? BitConverter.GetBytes(1500) : cmd == 0x54 ? new byte[] { 3 } : null);
            Pump_LC680 pump = Connect(peer, com => new Pump_LC680("p0", "Pump1", "LC680", 0, com, new Protocol_LC680_Pump(), "uc"));

            // 1500 kPa with unit code 3 shows as 1500 / 100 = 15 Bar.
            WaitFor(() => InfoOf(pump, "流速") == "1.5 ml/min" && InfoOf(pump, "压力") == "15 Bar");
            pump.SetFlow(2f, true);
            // 00 00 00 40 is 2.0f in little-endian bytes (0x40000000); the run frame is cmd 0x38
            // with payload 01.
            byte[] setFlow = Frame(0x20, 0x80, 0x00, 0x00, 0x00, 0x40), run = Frame(0x38, 0x80, 0x01);
            // Wait for the run frame, which comes after the flow write, and only then count the
            // flow writes.
            WaitFor(() => peer.Sent(f => f.SequenceEqual(run)).Length == 1);
            Assert.Single(peer.Sent(f => f.SequenceEqual(setFlow)));
        }

        [Fact]
        public void Pump_ShowsTheFractionOfAPressureInMpa()
        {
            Peer peer = BinaryPeer();
            // 1500 kPa, unit code 0 = MPa
            peer.Device = f => Answer(f, cmd => cmd == 0x28 ? BitConverter.GetBytes(1500) : cmd == 0x54 ? new byte[] { 0 } : null);
            Pump_LC680 pump = Connect(peer, com => new Pump_LC680("p0", "Pump1", "LC680", 0, com, new Protocol_LC680_Pump(), "uc"));
            // With unit code 0, the same 1500 kPa shows as 1500 / 1000 = 1.5, with the unit spelt
            // "Mpa".
            WaitFor(() => InfoOf(pump, "压力") == "1.5 Mpa");
        }

        [Fact]
        public void Pump_ReadsTheReplyAfterOneCutShort()
        {
            Peer peer = BinaryPeer();
            bool quiet = false;
            peer.Device = f => quiet ? null : Answer(f, cmd => cmd == 0x20 ? BitConverter.GetBytes(1.5f) : null);
            Pump_LC680 pump = Connect(peer, com => new Pump_LC680("p0", "Pump1", "LC680", 0, com, new Protocol_LC680_Pump(), "uc"));
            WaitFor(() => InfoOf(pump, "流速") == "1.5 ml/min");
            // From here the peer answers nothing, so only the pushed frames reach the pump.
            quiet = true;

            // a flow reply that lost its end byte, then the next one, each in its own chunk
            peer.Push(Frame(0x20, 0x81, BitConverter.GetBytes(2f)).Take(9).ToArray());
            // The first push is 9 of the 10 bytes (6 + 4-byte float), missing its 0x29. Seeing 3
            // ml/min proves the parser drops the broken frame and still reads the whole one after
            // it.
            peer.Push(Frame(0x20, 0x81, BitConverter.GetBytes(3f)));
            WaitFor(() => InfoOf(pump, "流速") == "3 ml/min");
        }

        [Fact]
        public void QPumpGrad_SetValveIsResentUntilAnsweredAndReadBack()
        {
            Peer peer = BinaryPeer();
            // Counts valve writes (cmd 0xEF, type 0x80). ++writes < 3 drops writes 1 and 2; the
            // third is acknowledged and moves the reported valve to 0x43.
            int writes = 0;
            byte valve = 0x41;
            // the device misses the first two valve writes; reads return the valve as 0x41 + n
            peer.Device = f =>
            {
                if (f[2] == 0xEF && f[3] == 0x80 && ++writes < 3) return null;
                if (f[2] == 0xEF && f[3] == 0x80) valve = 0x43;
                return Answer(f, cmd => cmd == 0xEF ? new[] { valve } : null);
            };
            QPumpGrad_LC680 grad = Connect(peer, com => new QPumpGrad_LC680("q", "QPump", "LC680", 0, com, new Protocol_LC680_Pump(), "uc"));
            // A read of 0x41 means valve 0, so the controller has read the device once before the
            // set.
            WaitFor(() => grad.Valve == 0);

            grad.SetValve(2);
            // C 100 % (tenths, little-endian), B and D 0
            byte[] setC = Frame(0xEF, 0x80, 0x00, 0x00, 0xE8, 0x03, 0x00, 0x00);
            WaitFor(() => grad.Valve == 2);
            // Three identical frames: the two that went unanswered plus the one that was
            // acknowledged.
            Assert.Equal(3, peer.Sent(f => f.SequenceEqual(setC)).Length);
        }

        [Fact]
        public void Detector_ShowsPushedAbsorbanceAtReadWaveAndSetsWave()
        {
            Peer peer = BinaryPeer();
            // Reads of cmd 0x20 return the wave, 254, as a little-endian int32.
            peer.Device = f => Answer(f, cmd => cmd == 0x20 ? BitConverter.GetBytes(254) : null);
            Detector_LC680 dtcr = Connect(peer, com => new Detector_LC680("d", "Detector", "LC680", 0, com, new Protocol_LC680_Dtcr(), "uc"));
            WaitFor(() => dtcr.Wave == 254);

            // AU1 pushed unasked: 0.0125 AU = 12.5 mAU
            peer.Push(Frame(0x28, 0x81, BitConverter.GetBytes(0.0125f)));
            WaitFor(() => dtcr.Signals[0].Signal != null);
            // The AU value pushed as a float is shown times 1000: 0.0125 AU is 12.5 mAU.
            Assert.Equal(12.5f, dtcr.Signals[0].Signal.Value, 3);
            // The signal carries the wave read at connect time.
            Assert.Equal(254f, dtcr.Signals[0].Wave);

            dtcr.SetWave(ins, 280);
            // The new wave goes out as an int32 write: 28 0A 20 80 18 01 00 00 XOR 29.
            WaitFor(() => peer.Sent(f => f.SequenceEqual(Frame(0x20, 0x80, BitConverter.GetBytes(280)))).Length == 1);
        }

        // ---- autosampler: 4-byte big-endian length, ASCII JSON ----

        static byte[] Json(string body)
        {
            byte[] b = Encoding.ASCII.GetBytes(body);
            // BitConverter bytes are reversed to form the big-endian prefix, e.g. a 300-byte body
            // gets 00 00 01 2C.
            return Enumerable.Reverse(BitConverter.GetBytes(b.Length)).Concat(b).ToArray();
        }

        /// <summary>
        /// Skips the 4-byte length prefix and parses the rest as JSON.
        /// </summary>
        static JObject Body(byte[] f) { return JObject.Parse(Encoding.ASCII.GetString(f, 4, f.Length - 4)); }

        static byte[] Heartbeat(params int[] states)
        {
            // rTrayType 4 is the value NewSampler waits for; the states fill actionState.
            return Json("{\"cmd\":\"heartbeatR\",\"data\":{\"dI\":\"AS1\",\"init\":1,\"lTrayType\":3,\"rTrayType\":4,\"actionState\":["
                + string.Join(",", states) + "],\"ledSta\":0,\"ver\":\"V1\"}}");
        }

        Peer JsonPeer(Func<string, byte[][]> device)
        {
            // The frame length is the 4 prefix bytes plus the body length they hold.
            Peer peer = NewPeer(b => b.Count < 4 ? 0 : 4 + (b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]));
            // Every "heartbeat" is answered with an idle heartbeatR (actionState 0); other
            // commands go to the test's device function.
            peer.Device = f => { string cmd = (string)Body(f)["cmd"]; return cmd == "heartbeat" ? new[] { Heartbeat(0) } : device(cmd); };
            return peer;
        }

        static JObject[] Sent(Peer peer, string cmd)
        {
            // Keeps the order the frames arrived in, so an index picks the n-th frame of that
            // command.
            return peer.Sent(f => true).Select(Body).Where(j => (string)j["cmd"] == cmd).ToArray();
        }

        ASampler_LC680 NewSampler(Peer peer)
        {
            ASampler_LC680 smpl = Connect(peer, com =>
            {
                var s = new ASampler_LC680("s", "ASampler", "LC680", 0, com, new Protocol_LC680_ASmpl(), "uc");
                s.InsManage = new RunManage(s);
                return s;
            });
            // Seeing tray type 4 means the first heartbeat reply has been handled.
            WaitFor(() => smpl.RTrayType == 4);
            return smpl;
        }

        [Fact]
        public void Sampler_SendsRowAndFollowsDeviceThroughPrepareAndInjection()
        {
            // the device starts the row, then reports injecting (2) and collecting (1)
            Peer peer = JsonPeer(cmd => cmd != "injectList" ? null : new[] {
                Json("{\"cmd\":\"injection\",\"data\":{\"id\":1,\"step\":\"L-A2\",\"stepState\":1,\"stepTime\":\"t\"}}"),
                Heartbeat(2, 1) });
            ASampler_LC680 smpl = NewSampler(peer);
            var seq = new SeqData_LC680();
            seq.Default();
            seq.Use = true; seq.Pos = "L-A2"; seq.InjVolume = 2.5f; seq.AnalyTime = 12.5f;
            smpl.SeqList = new List<SeqData> { seq };

            smpl.Start(seq);
            WaitFor(() => smpl.SmplSStatus == Sampler.SStatus.Inject);
            // The injection report for the row counts as its first shot.
            Assert.Equal(1, seq.InjCurrNum);
            // content: full-loop mode 2, 2.5 ul in tenths, 1 shot, 12.5 min in seconds
            JToken row = Sent(peer, "injectList").Single()["data"][0];
            // 2.5 ul becomes 25 tenths and 12.5 min becomes 12.5 × 60 = 750 s.
            Assert.Equal(new[] { 2, 25, 1, 750 }, row["content"].ToObject<int[]>());
            Assert.Equal("L-A2", (string)row["pos"]);
            smpl.Stop(false, Sampler.StopMode.Seq);
        }

        [Fact]
        public void Sampler_AfterAReconnect_SendsTheUsersSettingsAndTakesTheNextRow()
        {
            // the device answers neither the injection nor its stop
            Peer peer = JsonPeer(cmd => null);
            ASampler_LC680 smpl = NewSampler(peer);
            smpl.SetSys(ins, new SysBean { RingSpec = 100, PumpSpec = 500, CleanNum = 3 });
            var adv = new AdvBean();
            adv.Default();
            adv.Delay += 7;
            smpl.SetAdv(ins, adv);
            var rows = new[] { "L-A2", "L-B2" }.Select(pos => { var s = new SeqData_LC680(); s.Default(); s.Use = true; s.Pos = pos; return s; }).ToList();
            smpl.SeqList = rows.Cast<SeqData>().ToList();
            smpl.Start(rows[0]);
            smpl.Stop(false, Sampler.StopMode.Seq);

            smpl.InitComConn(false);
            smpl.InitComConn(true);
            // The third sysSet and advSet are waited for; index 2 below is that third frame of
            // each.
            WaitFor(() => smpl.RTrayType == 4 && Sent(peer, "advSet").Length == 3);
            // The sysSet fields come back in the order RingSpec, PumpSpec, CleanNum.
            Assert.Equal(new[] { 100, 500, 3 }, ((JObject)Sent(peer, "sysSet")[2]["data"]).PropertyValues().Select(v => (int)v));
            Assert.Equal(adv.Delay, (int)Sent(peer, "advSet")[2]["data"]["delay"]);
            smpl.Start(rows[1]);
            // The second row is sent even though the device never answered the first row's
            // injection or stop.
            WaitFor(() => Sent(peer, "injectList").Any(j => (string)j["data"][0]["pos"] == "L-B2"));
            smpl.Stop(false, Sampler.StopMode.Seq);
        }

        [Fact]
        public void Sampler_ReadsEveryFrameOfAChunk()
        {
            Peer peer = JsonPeer(cmd => null);
            ASampler_LC680 smpl = NewSampler(peer);
            // two heartbeats in one chunk; the second reports tray type 2 on the right
            peer.Push(Heartbeat(0).Concat(Json("{\"cmd\":\"heartbeatR\",\"data\":{\"dI\":\"AS1\",\"init\":1,\"lTrayType\":3,\"rTrayType\":2,"
                + "\"actionState\":[0],\"ledSta\":0,\"ver\":\"V1\"}}")).ToArray());
            // Both heartbeats come in one chunk; tray type 2 shows the second frame was read too.
            WaitFor(() => smpl.RTrayType == 2);
        }

        [Fact]
        public void Sequence_RowsMadeBeforeTheTrayTypesGetThePositions_EachListOpensOnItsRowsPosition()
        {
            // A logged-in user is needed by the host form of the sequence page.
            SysConfig.UserManage = (UserManage)new SysConfig().WinUserManage;
            var host = new InstruManage(new WinInstru("i1", "I1"), null) { User = SysConfig.UserManage.Login("admin", "admin") };
            ASampler_LC680 smpl = NewSampler(JsonPeer(cmd => null));
            using (var form = new HostForm(host))
            {
                var page = new ASeqUC_LC680("uc", form, new SeqXmlService_LC680());
                page.Ctrls.Add(smpl);
                page.DefaultUCData();
                var data = (SeqUCData)page.UcData;
                data.SeqList.Clear();
                foreach (string pos in new[] { "L-A2", "L-B2" })
                {
                    var seq = new SeqData_LC680();
                    seq.Default();
                    seq.Pos = pos;
                    data.SeqList.Add(seq);
                }
                // the rows are made before a timer tick brings the sampler's tray types (3 and 4) to the page
                page.InitData();
                // The tray types reach the page only on this tick, after the rows were made.
                page.TimerUpdate();
                form.Controls.Add(page);
                form.Show();
                var grid = (DataGridView)page.Controls.Find("dgvSeq", true).Single();
                // The position column is a private field, so its index is read by reflection.
                int posi = ((DataGridViewColumn)typeof(ASeqUC_LC680).GetField("clmSeqPosi", System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance).GetValue(page)).Index;
                // 9 × 6 + 12 × 8 = 54 + 96 = 150 choices in each row's list.
                Assert.Equal(9 * 6 + 12 * 8, ((DataGridViewComboBoxCell)grid.Rows[0].Cells[posi]).Items.Count);
                // row 1 gets R-B1 from its list; row 2's list then opens on its own L-B2 and is closed unchosen
                grid.CurrentCell = grid.Rows[0].Cells[posi];
                grid.BeginEdit(false);
                ((ComboBox)grid.EditingControl).SelectedItem = "R-B1";
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[1].Cells[posi];
                grid.BeginEdit(false);
                // Row 2's editor opens on its own position, not on the position just chosen for
                // row 1.
                Assert.Equal("L-B2", ((ComboBox)grid.EditingControl).Text);
                grid.EndEdit();
                page.ConvertToData();
                // Only row 1 changed; row 2 keeps L-B2 after its editor is closed without a
                // choice.
                Assert.Equal(new[] { "R-B1", "L-B2" }, data.SeqList.Select(s => ((SeqData_LC680)s).Pos));
            }
        }

        ASmplUC_LC680 Panel(ASampler_LC680 smpl)
        {
            var uc = new ASmplUC_LC680("uc", new HostForm(ins), new ASmplXmlService_LC680());
            uc.Ctrls.Add(smpl);
            uc.DefaultUCData();
            return uc;
        }

        static void Click(Control c, string button)
        {
            // Calls the private handler named button + "_Click" by reflection, with a null sender.
            c.GetType().GetMethod(button + "_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void SamplerPanel_ListsAndRunsMoveMixStepsAndSwitchesLed()
        {
            Peer peer = JsonPeer(cmd => null);
            ASmplUC_LC680 uc = Panel(NewSampler(peer));
            var move = new MoveMixBean();
            move.Default();
            var mix = new MoveMixBean();
            mix.Default();
            mix.Type = 1;
            ((ASmplUCData_LC680)uc.UcData).MoveMixList.AddRange(new[] { move, mix });
            uc.InitData();
            // Both steps appear in the list box after InitData.
            Assert.Equal(2, ((ListBox)uc.Controls.Find("lbxMoveMix", true).Single()).Items.Count);

            Click(uc, "btnMvRun");
            Click(uc, "btnLED");
            WaitFor(() => Sent(peer, "ledCon").Length == 1);
            JObject list = Sent(peer, "pmList").Single();
            // One pmList frame holds both steps; total is 1, not the step count.
            Assert.Equal(1, (int)list["total"]);
            Assert.Equal(new[] { 0, 1 }, list["data"].Select(d => (int)d["type"]));
            // A defaulted step's cur position is L-A1.
            Assert.Equal("L-A1", (string)list["data"][0]["cur"]);
            // the heartbeat said the LED is off
            Assert.Equal(1, (int)Sent(peer, "ledCon")[0]["data"]);
        }

        [Fact]
        public void CalibrationDialog_ViewShowsDevicePositions()
        {
            Peer peer = JsonPeer(cmd => cmd != "askCaliPos" ? null : new[] { Json("{\"cmd\":\"askCaliPos\",\"data\":{\"lx\":1.5,\"ly\":2,\"lz\":3,"
                + "\"rx\":4,\"ry\":5,\"rz\":6,\"cx\":7,\"cz\":8,\"lc\":1,\"lh\":20,\"rc\":0,\"rh\":21}}") });
            ASmplUC_LC680 uc = Panel(NewSampler(peer));
            using (var dlg = new CaliPosDlg { ParentUC = uc })
            {
                dlg.Show();
                Click(dlg, "btnView");
                Label leftX = (Label)dlg.Controls.Find("lbLeftXValue", true).Single();
                Control washX = dlg.Controls.Find("lbWashXValue", true).Single();
                // lx 1.5 shows in the left X label and cx 7 in the wash X label.
                WaitFor(() => leftX.Text == "1.5" && washX.Text == "7");
            }
        }
    }
}
