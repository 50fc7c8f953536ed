using System;
using System.Net;
using System.Net.Sockets;
using log4net;
using System.Reflection;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// 网络客户端通讯类: a TCP client connected to ServerIp
    /// </summary>
    public class SocketClientCom : Com
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Socket socket;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public SocketClientCom(string name, int sendInterval, IPEndPoint serverIp)
            : base(name, sendInterval)
        {
            this.ServerIp = serverIp;
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        public SocketClientCom(string name, IPEndPoint serverIp)
            : this(name, 0, serverIp)
        {
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        public IPEndPoint ServerIp
        {
            get; private set;
        }

        /// <summary>
        /// 设置服务器地址
        /// </summary>
        public void SetServerIp(IPEndPoint serverIp)
        {
            this.ServerIp = serverIp;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        public override string GetDescrip()
        {
            return "" + ServerIp;
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        public override bool Open()
        {
            log.Debug("准备连接服务器" + this.Name + " " + GetDescrip() + ",sendInterval=" + SendInterval);
            if (isOpen)
                return true;
            try
            {
                if (ServerIp == null)
                    throw new Exception(Lang.PS("服务器地址不得为空"));
                sendQueue.Clear();
                resendQueue.Clear();
                if (!isTest)
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(ServerIp);
                    log.Debug("真实网络连接开启");
                }
                // isOpen is set before the read and queue threads start, since their loops run only while it holds.
                isOpen = true;
                Socket s = socket;
                new System.Threading.Thread(() => ReadSocket(this, s, AddReceCmd, log)).Start();
                threadRun(true);
                return true;
            }
            catch (Exception exp)
            {
                isOpen = false;
                if (socket != null)
                    socket.Close();
                socket = null;
                throw new Exception(Lang.PS("连接服务器失败,请重新连接 ({0})", exp.Message));
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public override bool Close()
        {
            log.Debug("准备断开服务器");
            sendQueue.Clear();
            resendQueue.Clear();
            if (!isOpen)
                return true;
            isOpen = false;
            // Closing the socket ends the blocking read of the read thread.
            if (socket != null)
                socket.Close();
            socket = null;
            threadRun(false);
            log.Debug("网络连接已断开");
            return true;
        }

        /// <summary>
        /// 命令发送
        /// </summary>
        public override void Send(Cmd cmd)
        {
            if (!isTest)
            {
                if (socket == null || !socket.Connected)
                    throw new Exception(Lang.PS("请先连接服务器"));
                socket.Send(cmd.Data);
            }
            base.Send(cmd);
        }

        /// <summary>
        /// 接收命令线程: reads the socket into the receive queue while the link is open (also used by TcpServerCom).
        /// In test mode there is no socket and nothing to read.
        /// </summary>
        internal static void ReadSocket(Com com, Socket socket, Action<byte[]> addReceCmd, ILog log)
        {
            while (socket != null && com.IsOpen && com.HasDataReceived)
            {
                try
                {
                    byte[] data = new byte[1000];
                    int len = socket.Receive(data);
                    if (len == 0)
                    {
                        log.Debug(com.Name + " 对方已断开连接");
                        break;
                    }
                    Array.Resize(ref data, len);
                    addReceCmd(data);
                }
                catch (Exception ex)
                {
                    if (!com.IsOpen)
                        break;
                    log.Error(ex.Message);
                    System.Threading.Thread.Sleep(500);
                }
            }
        }
    }
}
