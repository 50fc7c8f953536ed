/*
 * Base protocol handler. Resolve turns received bytes into a string through ResolveStr, passes it
 * to OnResolveDataStr, and always returns true; the members are virtual so that subclasses can
 * override them. When protocol logging is enabled, the strings include the raw data, otherwise
 * just the info text.
 */
using System;
using System.Text;
using SzUtil;
namespace SelbeRo.Common
{
    /// <summary>
    /// 通信协议类
    /// </summary>
    public class Protocol
    {
        public bool isLogProtocol;//是否记录协议

        /// <summary>End of a text command/reply frame</summary>
        public const string Enter = "\r\n";

        public Protocol()
        {
            isLogProtocol = false;
            // ConfigManage can be null before configuration is loaded; in that case, logging stays
            // off.
            if (SysConfig.ConfigManage != null)
            {
                string str=SysConfig.ConfigManage.GetINIConfigValue("log_protocol");
                // Case-insensitive and null-safe, so "TRUE" turns logging on, while a missing key
                // leaves it off.
                isLogProtocol = str != null && str.ToLower().Equals("true");
            }

        }

        //通讯相关方法
        public DelegateOnResolveDataStr OnResolveDataStr{ 
            get;set;
        }

        /// <summary>
        /// 协议解析函数，在保证组帧正确时，进行解析
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public virtual bool Resolve(byte[] datas)
        {
            if (OnResolveDataStr != null)
                OnResolveDataStr(ResolveStr(datas, "all"));
            return true;
        }

        /// <summary>
        /// 将字节缓存解析为字符串
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual string ResolveStr(byte[] datas, string info)
        {
            // With logging on, the hex text from GetBytesToX2Str is followed by the ASCII text
            // with control characters made visible. For example, bytes "OK\r\n" give "<OK\\r\\n> "
            // before info. With logging off, only info is returned.
            string str = isLogProtocol ? SzUtil.Util.GetBytesToX2Str(datas, true) + "<" + System.Text.Encoding.ASCII.GetString(datas).Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> " : "";
            return str + info;
        }
        /// <summary>
        /// 将字符串解析为字符串
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual string ResolveStr(string datas, string info)
        {
            // String counterpart of the byte version, with the same escaping but no hex dump.
            string str = isLogProtocol ? "<" + datas.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> " : "";
            return str + info;
        }
        
    }
}
