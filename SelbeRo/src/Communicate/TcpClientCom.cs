using System.Net;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// TCP客户端通讯类: the same link as SocketClientCom, saved under its own link type
    /// </summary>
    public class TcpClientCom : SocketClientCom
    {
        public TcpClientCom(string name, int sendInterval, IPEndPoint serverIp)
            : base(name, sendInterval, serverIp)
        {
        }
    }
}
