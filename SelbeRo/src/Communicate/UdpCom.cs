using System;
using System.Net;
using System.Net.Sockets;
using log4net;
using System.Reflection;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// UDP通讯类: sends to ServerIEP and receives on a local port of its own
    /// </summary>
    public class UdpCom : Com
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private UdpClient udp;

        /// <summary>
        /// 初始化对象
        /// </summary>
        public UdpCom(string name, int sendInterval, IPEndPoint serverIEP)
            : base(name, sendInterval)
        {
            this.ServerIEP = serverIEP;
        }

        /// <summary>
        /// 服务端地址
        /// </summary>
        public IPEndPoint ServerIEP
        {
            get; set;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        public override string GetDescrip()
        {
            // Concatenating with "" gives an empty description for a null ServerIEP instead of
            // throwing.
            return "" + ServerIEP;
        }

        /// <summary>
        /// 开启通讯
        /// </summary>
        public override bool Open()
        {
            log.Debug("准备开启UDP通讯" + this.Name + " " + GetDescrip() + ",sendInterval=" + SendInterval);
            if (isOpen)
                return true;
            try
            {
                if (ServerIEP == null)
                    throw new Exception(Lang.PS("IP或端口不能为空"));
                sendQueue.Clear();
                resendQueue.Clear();
                if (!isTest)
                    udp = new UdpClient(0);
                isOpen = true;
                UdpClient u = udp;
                new System.Threading.Thread(() => ReadCom(u)).Start();
                threadRun(true);
                return true;
            }
            catch (Exception exp)
            {
                isOpen = false;
                throw new Exception(Lang.PS("开启UDP通讯失败,请重新连接 ({0})", exp.Message));
            }
        }

        /// <summary>
        /// 关闭通讯
        /// </summary>
        public override bool Close()
        {
            log.Debug("准备关闭UDP通讯");
            sendQueue.Clear();
            resendQueue.Clear();
            if (!isOpen)
                return true;
            isOpen = false;
            // Closing the client ends the blocking receive of the read thread.
            if (udp != null)
                udp.Close();
            // Cleared so that a Send after Close throws the not-open message.
            udp = null;
            threadRun(false);
            return true;
        }

        /// <summary>
        /// 命令发送
        /// </summary>
        public override void Send(Cmd cmd)
        {
            if (!isTest)
            {
                if (udp == null)
                    throw new Exception(Lang.PS("请先开启通讯"));
                // Each Send is one datagram to the current ServerIEP. Changing ServerIEP while
                // open redirects later sends.
                udp.Send(cmd.Data, cmd.Data.Length, ServerIEP);
            }
            base.Send(cmd);
        }

        /// <summary>
        /// 接收命令线程; in test mode there is no client and nothing to read
        /// </summary>
        private void ReadCom(UdpClient u)
        {
            // isOpen and HasDataReceived are only checked between receives. A Receive that is
            // blocked ends only through an exception.
            while (u != null && isOpen && HasDataReceived)
            {
                try
                {
                    // Datagrams from any sender are accepted, not only from ServerIEP.
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    AddReceCmd(u.Receive(ref from));
                }
                catch (Exception ex)
                {
                    // An exception after Close is the normal end of a blocked Receive. Any other
                    // error is logged and retried after 500 ms, so a lasting error does not spin
                    // the thread.
                    if (!isOpen)
                        break;
                    log.Error(ex.Message);
                    System.Threading.Thread.Sleep(500);
                }
            }
        }
    }
}
