/*
 * A message-log record of time, numeric type, object, message text, sender, operator and version,
 * with ToString giving a single-line Key=value form.
 */
using System;
using System.Linq;

namespace SzIDataService.Data {
    /// <summary>
    /// 消息日志
    /// </summary>
    public class MsgLogData {
        public MsgLogData() {

        }

        /// <summary>
        /// The parameters map one to one, in order, onto the properties below.
        /// </summary>
        public MsgLogData(DateTime time, int type, string obj, string message, string from, string oper, string version)
        {
            Time = time;
            Type = type;
            Obj = obj;
            Message = message;
            From = from;
            Oper = oper;
            Version = version;
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 对象
        /// </summary>
        public string Obj { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 发布者
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Oper { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Fields are joined as Key=value pairs separated by single spaces, in declaration order.
        /// Time uses the current culture's DateTime format, and a null string prints as nothing;
        /// for example, Type 2 with a null Obj gives " Type=2 Obj= Message=".
        /// </summary>
        public override string ToString() {
            string ret = "";
            ret += "Time=" + Time;
            ret += " Type=" + Type;
            ret += " Obj=" + Obj;
            ret += " Message=" + Message;
            ret += " From=" + From;
            ret += " Oper=" + Oper;
            ret += " Version=" + Version;
            return ret;
        }

    }
}
