/*
 * Tests that run the SelbeRo.Communicate links (SocketClientCom, TcpServerCom, UdpCom and SpCom)
 * against real peers on loopback or on a socat pseudo-terminal pair. For each link, the test
 * registers a receive handler through Receive and opens the link. It then queues Frame with
 * AddCmd, reads Frame at the peer, writes Reply back and waits for the handler's event. The serial
 * tests build a child program with mcs and a preloaded gcc-built shim at test time, so they need
 * gcc, mcs, mono and socat on the path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using SelbeRo.Common;
using SelbeRo.Communicate;
using Xunit;

namespace ZenbeDor.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// These same six bytes are written out literally in the Echo source, so a change here must
        /// be made there too.
        /// </summary>
        static readonly byte[] Frame = { 0x68, 0x11, 0x02, 0x00, 0x7C, 0x16 };
        /// <summary>
        /// Receive's handler parses this reply with Protocol.Resolve; when it resolves, RecResponse
        /// releases a flagged command waiting for it.
        /// </summary>
        static readonly byte[] Reply = { 0x68, 0x91, 0x01, 0x55, 0x16 };

        /// <summary>
        /// Registers a receive handler as the instruments do (parse, then RecResponse) and returns
        /// the event set when a command arrives; the received command lands in got[0].
        /// </summary>
        static ManualResetEvent Receive(Com com, Cmd[] got)
        {
            // Each test waits at most 3000 ms on this event, which is set once a command has been
            // received.
            var done = new ManualResetEvent(false);
            var proto = new Protocol();
            com.AddDataReceivedAndSend(cmd =>
            {
                // RecResponse is called only when Resolve accepts the data, with the received
                // command's flag; this is what empties com.FlagCmd in the flagged-command test.
                if (proto.Resolve(cmd.Data)) com.RecResponse(cmd.Flag);
                // got[0] is written before Set, so a test that returns from WaitOne finds the
                // command already stored.
                got[0] = cmd;
                done.Set();
            }, null);
            com.Test = false;
            return done;
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked for, so this loops until exactly n bytes
        /// have arrived. A return of 0 means the peer closed, which is raised as
        /// EndOfStreamException. The read runs on a task so that the 5 s wait bounds it: a silent
        /// link then fails the assertion instead of blocking the test forever.
        /// </summary>
        static byte[] Read(Stream s, int n)
        {
            var b = new byte[n];
            var read = System.Threading.Tasks.Task.Run(() =>
            {
                for (int i = 0, r; i < n; i += r)
                    if ((r = s.Read(b, i, n - i)) == 0) throw new EndOfStreamException();
            });
            Assert.True(read.Wait(5000), "nothing received");
            return b;
        }

        [Fact]
        public void SocketClientCom_ReplyToFlaggedCommandReachesItAndReleasesTheWait()
        {
            // Port 0 lets the system pick a free port; LocalEndpoint then carries the real port to
            // the client link.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            var com = new SocketClientCom("link", 0, (IPEndPoint)server.LocalEndpoint);
            var got = new Cmd[1];
            var done = Receive(com, got);
            try
            {
                // Open connects to the listener, so it must come before AcceptTcpClient, which
                // blocks until that connection arrives.
                com.Open();
                using (var peer = server.AcceptTcpClient())
                {
                    // A flagged command with timeout 5000: while it waits for a reply, com.FlagCmd
                    // holds it, and the reply carrying flag F1 must release it.
                    com.AddCmd(new Cmd(true, "F1", Frame, "frame", 5000));
                    var s = peer.GetStream();
                    Assert.Equal(Frame, Read(s, Frame.Length));
                    s.Write(Reply, 0, Reply.Length);
                    Assert.True(done.WaitOne(3000));
                }
                Assert.Equal(Reply, got[0].Data);
                Assert.Equal("F1", got[0].Flag);
                Assert.Null(com.FlagCmd); // released by the reply, not by the 5000-step timeout
            }
            finally { com.Close(); server.Stop(); }
        }

        [Fact]
        public void TcpServerCom_TalksToTheChosenAcceptedClient()
        {
            // Binding port 0 and stopping at once finds a free port for TcpServerCom to listen on.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var com = new TcpServerCom("server", port);
            var got = new Cmd[1];
            var done = Receive(com, got);
            com.StartListen();
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    // Polls up to 100 × 20 ms = 2 s for the server's accept loop to record the
                    // client.
                    for (int i = 0; i < 100 && com.Clients.Count == 0; i++) Thread.Sleep(20);
                    // Clients holds the remote end of each accepted connection, so the single
                    // entry equals this client's local endpoint.
                    Assert.Equal(client.Client.LocalEndPoint, com.Clients.Single());
                    com.StopListen();
                    // ConnIp names which accepted client the link will talk to; it is set before
                    // Open, which then sends to that client.
                    com.ConnIp = com.Clients[0];
                    com.Open();
                    com.AddCmd(new Cmd(Frame));
                    var s = client.GetStream();
                    Assert.Equal(Frame, Read(s, Frame.Length));
                    s.Write(Reply, 0, Reply.Length);
                    Assert.True(done.WaitOne(3000));
                    Assert.Equal(Reply, got[0].Data);
                }
            }
            finally { com.Close(); }
        }

        [Fact]
        public void UdpCom_SendsToServerAndReceivesItsAnswer()
        {
            // Binding loopback port 0 gives the peer a real endpoint that UdpCom can be pointed
            // at.
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var com = new UdpCom("udp", 0, (IPEndPoint)peer.Client.LocalEndPoint);
                var got = new Cmd[1];
                var done = Receive(com, got);
                try
                {
                    com.Open();
                    com.AddCmd(new Cmd(Frame));
                    // Without a timeout, Receive would block forever if UdpCom sent nothing; with
                    // it, Receive throws after 3 s.
                    peer.Client.ReceiveTimeout = 3000;
                    // Receive fills this with the sender's endpoint, so Reply goes back to the
                    // port UdpCom sent from.
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal(Frame, peer.Receive(ref from));
                    peer.Send(Reply, Reply.Length, from);
                    Assert.True(done.WaitOne(3000));
                    Assert.Equal(Reply, got[0].Data);
                }
                finally { com.Close(); }
            }
        }

        // Mono's SerialPort sets DTR/RTS on open, which a pseudo-terminal refuses (ENOTTY), so SpCom runs
        // in a child process whose ioctl reports no modem lines for it (ptyshim.c, preloaded).
        // Sends a frame, then sends back whatever it receives.
        const string Echo = @"using SelbeRo.Communicate;
class P { static void Main(string[] a) {
    var com = new SpCom(""serial"", 0, a[0]);
    com.AddDataReceivedAndSend(c => com.AddCmd(new Cmd(c.Data)), null);
    com.Open();
    System.Threading.Thread.Sleep(200);
    com.AddCmd(new Cmd(new byte[] { 0x68, 0x11, 0x02, 0x00, 0x7C, 0x16 }));
    System.Threading.Thread.Sleep(10000);
    System.Environment.Exit(0);
} }";

        static Process Start(string file, string args, string preload = null)
        {
            // Both streams are redirected so callers can read the child's output; MONO_PATH lets a
            // mono child find SelbeRo.dll in the application folder.
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = SzUtil.Constant.DIR_APP;
            // LD_PRELOAD is set only for the SpCom child programs, so gcc, mcs and socat run
            // without the shim.
            if (preload != null) psi.EnvironmentVariables["LD_PRELOAD"] = preload;
            return Process.Start(psi);
        }

        static void Run(string file, string args)
        {
            var p = Start(file, args);
            // Standard error is read to its end before WaitForExit; waiting first could block on a
            // full pipe. The text becomes the assertion message on a non-zero exit.
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, file + ": " + err);
        }

        /// <summary>
        /// Builds the shim and the child program (name.exe) in one folder and returns the folder.
        /// </summary>
        static string Build(string name, string source)
        {
            // One fixed folder is reused, so every run overwrites the shim and the child programs
            // built before it.
            string dir = Path.Combine(Path.GetTempPath(), "spcom-test");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".cs"), source);
            // ptyshim.c is expected beside the test assembly; -ldl links the dynamic loader
            // library.
            Run("gcc", "-shared -fPIC -o " + dir + "/shim.so " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ptyshim.c") + " -ldl");
            Run("mcs", "-out:" + dir + "/" + name + ".exe -lib:" + SzUtil.Constant.DIR_APP + " -r:SelbeRo.dll " + dir + "/" + name + ".cs");
            return dir;
        }

        /// <summary>
        /// socat logs "... N PTY is /dev/pts/X" for each end.
        /// </summary>
        static string[] Ptys(Process socat)
        {
            var ptys = new string[2];
            for (int i = 0; i < 2;)
            {
                // socat prints these lines only because it was started with -d -d; lines without a
                // match are skipped until both paths are found.
                var m = Regex.Match(socat.StandardError.ReadLine() ?? "", @"PTY is (\S+)");
                if (m.Success) ptys[i++] = m.Groups[1].Value;
            }
            return ptys;
        }

        [Fact]
        public void SpCom_RoundTripsBytesOverPseudoTerminal()
        {
            string dir = Build("echo", Echo);
            // Two raw pseudo-terminals with echo off, joined by socat: bytes written to one come
            // out of the other unchanged.
            var socat = Start("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0");
            Process echo = null;
            try
            {
                var ptys = Ptys(socat);
                // One stream each way: on a file it cannot seek, Mono's FileStream re-reads its buffer after a write.
                using (var input = new FileStream(ptys[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var output = new FileStream(ptys[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    // The child takes ptys[0]; it sends Frame 200 ms after opening, and then sends
                    // back whatever it receives.
                    echo = Start("mono", dir + "/echo.exe " + ptys[0], dir + "/shim.so");
                    Assert.Equal(Frame, Read(input, Frame.Length));
                    output.Write(Reply, 0, Reply.Length);
                    output.Flush();
                    // Getting Reply back proves both directions: the child's SpCom received it and
                    // queued it again with AddCmd.
                    Assert.Equal(Reply, Read(input, Reply.Length));
                }
            }
            finally
            {
                // The echo child would otherwise sleep 10 s more before exiting.
                if (echo != null && !echo.HasExited) echo.Kill();
                socat.Kill();
            }
        }

        // Queues a frame larger than the pty pair and socat can hold; nobody reads the other end, so
        // the write times out. Prints how the send thread reported it.
        const string Stuck = @"using SelbeRo.Communicate;
class P { static void Main(string[] a) {
    var com = new SpCom(""serial"", 0, a[0]);
    com.AddComSendSuccess((c, m) => { System.Console.WriteLine(""sent""); System.Environment.Exit(0); });
    com.AddComSendError((c, m) => { System.Console.WriteLine(""failed""); System.Environment.Exit(0); });
    com.Open();
    com.AddCmd(new Cmd(new byte[1 << 20]));
    System.Threading.Thread.Sleep(30000);
    System.Environment.Exit(0);
} }";

        [Fact]
        public void SpCom_WriteThatTimesOutIsReportedAsSendError()
        {
            string dir = Build("stuck", Stuck);
            var socat = Start("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0");
            Process stuck = null;
            try
            {
                stuck = Start("mono", dir + "/stuck.exe " + Ptys(socat)[0], dir + "/shim.so");
                // ReadLine blocks until the child prints. If neither callback fires, the child
                // exits after 30 s without printing, ReadLine returns null and the assertion
                // fails.
                Assert.Equal("failed", stuck.StandardOutput.ReadLine());
            }
            finally
            {
                if (stuck != null && !stuck.HasExited) stuck.Kill();
                socat.Kill();
            }
        }
    }
}
