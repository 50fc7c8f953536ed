using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using log4net;
using System.Reflection;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// TCP服务端通讯类: listens on a port and talks to the accepted client whose endpoint is ConnIp
    /// </summary>
    public class TcpServerCom : Com
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private int port;
        private TcpListener listener;
        /// <summary>
        /// Accepted sockets, in the order of Clients
        /// </summary>
        private List<Socket> clientSockets = new List<Socket>();
        /// <summary>
        /// The accepted socket chosen by Open. It is null while closed.
        /// </summary>
        private Socket socket;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public TcpServerCom(string name, int port)
            : base(name, 0)
        {
            this.port = port;
            // Clients and clientSockets stay index-aligned. Both are changed together under the
            // clientSockets lock.
            this.Clients = new List<IPEndPoint>();
        }

        /// <summary>
        /// 连接的客户端
        /// </summary>
        public IPEndPoint ConnIp
        {
            get; set;
        }

        /// <summary>
        /// 已接入的客户端
        /// </summary>
        public List<IPEndPoint> Clients
        {
            get; private set;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        public override string GetDescrip()
        {
            return "port:" + port + ",client:" + ConnIp;
        }

        /// <summary>
        /// 开始监听客户端
        /// </summary>
        public void StartListen()
        {
            // Calling this again while listening does nothing.
            if (listener != null)
                return;
            // In test mode no socket is opened. Only a loopback endpoint on the port is listed,
            // once, so a client can still be chosen as ConnIp.
            if (isTest)
            {
                // 模拟
                if (Clients.Count == 0)
                    Clients.Add(new IPEndPoint(IPAddress.Loopback, port));
                return;
            }
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            log.Debug("开始监听端口" + port);
            // The thread gets its own reference, so StopListen setting listener to null does not
            // affect it. Stop() on that instance ends its blocking accept.
            TcpListener l = listener;
            System.Threading.Thread accept = new System.Threading.Thread(() => Accept(l));
            // Background thread, so an accept that is still waiting does not keep the process
            // alive.
            accept.IsBackground = true;
            accept.Start();
        }

        /// <summary>
        /// 停止监听(已接入的客户端保留)
        /// </summary>
        public void StopListen()
        {
            if (listener == null)
                return;
            listener.Stop();
            listener = null;
            log.Debug("停止监听端口" + port);
        }

        /// <summary>
        /// 接入客户端线程
        /// </summary>
        private void Accept(TcpListener l)
        {
            try
            {
                while (true)
                {
                    Socket client = l.AcceptSocket();
                    lock (clientSockets)
                    {
                        clientSockets.Add(client);
                        Clients.Add((IPEndPoint)client.RemoteEndPoint);
                    }
                    log.Debug("客户端接入:" + client.RemoteEndPoint);
                }
            }
            catch (Exception ex)
            {
                // Stop() ends the blocking accept.
                log.Debug("监听结束:" + ex.Message);
            }
        }

        /// <summary>
        /// 打开与客户端ConnIp的通讯
        /// </summary>
        public override bool Open()
        {
            log.Debug("准备开启通讯" + this.Name + " " + GetDescrip());
            if (isOpen)
                return true;
            try
            {
                if (ConnIp == null)
                    throw new Exception(Lang.PS("请选择一个客户端IP"));
                sendQueue.Clear();
                resendQueue.Clear();
                if (!isTest)
                {
                    lock (clientSockets)
                    {
                        // Endpoints compare by value, so ConnIp must match both address and port.
                        // With duplicates the first match is used.
                        int i = Clients.IndexOf(ConnIp);
                        socket = i >= 0 ? clientSockets[i] : null;
                    }
                    if (socket == null)
                        throw new Exception(Lang.PS("客户端未接入") + ":" + ConnIp);
                }
                isOpen = true;
                Socket s = socket;
                new System.Threading.Thread(() => SocketClientCom.ReadSocket(this, s, AddReceCmd, log)).Start();
                threadRun(true);
                return true;
            }
            catch (Exception exp)
            {
                isOpen = false;
                // Every failure, including a missing ConnIp or an unknown client, is rethrown as
                // one message with the cause in brackets. isOpen is reset first.
                throw new Exception(Lang.PS("开启通讯失败,请重新连接 ({0})", exp.Message));
            }
        }

        /// <summary>
        /// 关闭通讯: the client in use is closed and dropped from Clients
        /// </summary>
        public override bool Close()
        {
            log.Debug("准备关闭通讯");
            sendQueue.Clear();
            resendQueue.Clear();
            // Closing also stops listening, so new clients are not accepted until StartListen is
            // called again.
            StopListen();
            if (!isOpen)
                return true;
            isOpen = false;
            if (socket != null)
            {
                lock (clientSockets)
                {
                    // The client is removed from both lists at the same index to keep them
                    // aligned. A later Open for that endpoint then fails until it connects again.
                    int i = clientSockets.IndexOf(socket);
                    clientSockets.RemoveAt(i);
                    Clients.RemoveAt(i);
                }
                socket.Close();
                socket = null;
            }
            threadRun(false);
            log.Debug("通讯已关闭");
            return true;
        }

        /// <summary>
        /// 命令发送
        /// </summary>
        public override void Send(Cmd cmd)
        {
            if (!isTest)
            {
                // Connected reflects the last socket operation, so a peer that dropped may only
                // show up as an error from Send.
                if (socket == null || !socket.Connected)
                    throw new Exception(Lang.PS("请先开启通讯"));
                // base.Send runs only after the bytes are sent. A socket error skips it.
                socket.Send(cmd.Data);
            }
            base.Send(cmd);
        }
    }
}
