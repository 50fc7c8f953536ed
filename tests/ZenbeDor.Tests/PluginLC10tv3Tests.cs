/*
 * Stands in for an LC10tv3 box on a loopback socket so the worksite's real connect, identify,
 * frequency and data paths can be tested. Box's serve thread accepts one connection, splits
 * incoming bytes into frames by their length byte and answers each by its control byte; the test
 * steers it through the public fields WrongKey, WriteError and Streaming. Each test opens the
 * link, starts the worksite and then waits on box flags, channel signals or logged messages.
 * Dispose shuts the worksite, the link and then the listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SzCtrlLC10tv3;
using SzDataService.Base;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// LC10tv3 two-channel acquisition box over TCP; the test is the box, listening on 127.0.0.1.
    /// </summary>
    public class PluginLC10tv3Tests : IDisposable
    {
        /// <summary>
        /// The box: frames 68 11 ctrl 00 (n-1) data sumHi sumLo 16. Answers read-freq (82), identify (84),
        /// write-freq (81, or 8F + WriteError) and switch-to-data (83), then streams data frames.
        /// </summary>
        class Box
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; EndPoint reads it back once Start has run.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public bool WrongKey;
            public byte WriteError;
            public byte Freq = 20;
            /// <summary>
            /// Volatile because the serve thread and the test thread both read and write these
            /// flags.
            /// </summary>
            public volatile bool Identified, Streaming;
            /// <summary>
            /// The serve thread accepts only once, so each Box serves a single connection.
            /// </summary>
            public Box() { listener.Start(); new Thread(Serve) { IsBackground = true }.Start(); }
            public IPEndPoint EndPoint { get { return (IPEndPoint)listener.LocalEndpoint; } }
            public void Stop() { listener.Stop(); }

            static byte[] Frame(byte ctrl, params byte[] data)
            {
                // The length byte is data.Length - 1, so Frame(0x82, 20) gives 68 11 82 00 00 14
                // and then the sum.
                var f = new List<byte> { 0x68, 0x11, ctrl, 0x00, (byte)(data.Length - 1) };
                f.AddRange(data);
                // Sum of every byte so far: 0x68+0x11+0x82+0x14 = 0x10F, appended as 01 0F and
                // then 16.
                int sum = f.Sum(b => b);
                f.AddRange(new byte[] { (byte)(sum >> 8), (byte)sum, 0x16 });
                return f.ToArray();
            }

            void Serve()
            {
                try
                {
                    using (Socket s = listener.AcceptSocket())
                    {
                        var buf = new List<byte>();
                        var rd = new byte[256];
                        while (true)
                        {
                            // While streaming, one data frame goes out about every 50 ms, whether
                            // or not anything was received.
                            if (Streaming) { s.Send(Frame(0x83, 0x05, 0x00, 0x03, 0xE8, 0xFF, 0xFF, 0x38)); Thread.Sleep(50); }
                            // Polling Available keeps Receive from blocking, so the stream keeps
                            // flowing when the worksite sends nothing.
                            if (s.Available == 0) { Thread.Sleep(5); continue; }
                            int n = s.Receive(rd);
                            // Zero bytes means the peer closed the connection, which ends the
                            // thread.
                            if (n == 0) return;
                            buf.AddRange(rd.Take(n));
                            // A whole frame is 5 header bytes, buf[4] + 1 data bytes and 3 trailer
                            // bytes, which is buf[4] + 9; a partial frame stays in buf.
                            while (buf.Count >= 5 && buf.Count >= buf[4] + 9)
                            {
                                byte[] f = buf.Take(buf[4] + 9).ToArray();
                                buf.RemoveRange(0, f.Length);
                                byte ctrl = f[2];
                                if (ctrl == 0x02) s.Send(Frame(0x82, Freq));
                                else if (ctrl == 0x04)
                                {
                                    // The answer is 0x5A XOR the four challenge bytes; WrongKey
                                    // flips the low bit so the worksite sees a bad answer.
                                    s.Send(Frame(0x84, (byte)(0x5A ^ f[5] ^ f[6] ^ f[7] ^ f[8] ^ (WrongKey ? 1 : 0))));
                                    Identified = true;
                                }
                                else if (ctrl == 0x01) s.Send(WriteError == 0 ? Frame(0x81, 0x00) : Frame(0x8F, WriteError));
                                else if (ctrl == 0x03) { s.Send(Frame(0x83, 0x00)); Streaming = true; }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>An instrument that keeps the messages logged to it.</summary>
        class LogIns : InstruManage
        {
            public readonly List<string> Msgs = new List<string>();
            public LogIns() : base(new WinInstru("i1", "I1"), SysConfig.ConfigManage) { }
            public override void AddMsgLog(WinMsgLog msgLog) { lock (Msgs) Msgs.Add(msgLog.Message); }
        }

        readonly Box box = new Box();
        readonly LogIns ins;
        readonly Worksite_LC10tv3 ws;
        readonly SocketClientCom com;

        public PluginLC10tv3Tests()
        {
            // Must come before LogIns, whose base constructor reads SysConfig.ConfigManage.
            SysConfig.ConfigManage = new ConfigManage(new ConfigXmlService());
            ins = new LogIns();
            com = new SocketClientCom("box", 10, box.EndPoint);
            ws = new Worksite_LC10tv3("ws", "Box", "LC10tv3", 0, com, new Protocol_LC10tv3(), "uc");
            ws.InsManage = ins;
            // Pointing the channels at ins too means their log messages also land in Msgs.
            foreach (var ch in ws.Channels) ch.InsManage = ins;
        }

        public void Dispose()
        {
            ws.InitComConn(false);
            com.Close();
            box.Stop();
        }

        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            // Polls every 20 ms, so 5000 ms gives 250 tries; the final check still passes a
            // condition met on the last try.
            for (int t = 0; t < ms / 20 && !done(); t++) Thread.Sleep(20);
            Assert.True(done());
        }

        void Connect()
        {
            // The link is opened before the worksite starts its connection work on it.
            com.Open();
            ws.InitComConn(true);
        }

        [Fact]
        public void Connect_AnsweredChallengeReadsFreqAndStreamsBothChannels()
        {
            Connect();
            WaitFor(() => ws.Channels[1].Signal != 0);

            ws.CheckConnect();
            Assert.Equal(20, ws.Channels[0].Freq);
            Assert.Equal(1.0f, ws.Channels[0].Signal);
            Assert.Equal(-0.2f, ws.Channels[1].Signal);
        }

        [Fact]
        public void Connect_WrongChallengeAnswerIsRefused()
        {
            box.WrongKey = true;
            Connect();
            WaitFor(() => box.Identified);
            // Gives the worksite time to check the bad answer after the box has replied.
            Thread.Sleep(300);

            Assert.Throws<Exception>(() => ws.CheckConnect());
            // The box never got the switch-to-data command, so it never started streaming.
            Assert.False(box.Streaming);
        }

        [Fact]
        public void SetFreq_DeviceRefusalOfTheWriteIsReported()
        {
            Connect();
            WaitFor(() => box.Streaming);
            // Stopping the stream leaves only the write's answer on the link, and the sleep lets
            // frames already sent be read.
            box.Streaming = false;
            // Any non-zero WriteError makes the box answer the write with 8F and this code instead
            // of 81.
            box.WriteError = 0x05;
            Thread.Sleep(100);

            ws.SetFreq(ins, 80);

            // The expected log text is looked up through the same language table the plugin uses.
            string refused = SzUtil.Lang.PS("权限不够");
            WaitFor(() => { lock (ins.Msgs) return ins.Msgs.Contains(refused); });
        }
    }
}
