/*
 * A message-log entry with a MsgType of OPE, ERROR, SEND or RECEIVE, and a helper that writes each
 * message to the log4net debug log and then passes it on to an optional callback.
 */
using System;
using System.Linq;
using CyroDor.Win;

namespace CyroDor
{
    public class WinMsgLog
    {
        public enum MsgType { OPE, ERROR, SEND, RECEIVE }

        public WinMsgLog() { }
        public WinMsgLog(DateTime time, MsgType type, string obj, string message, string version)
        {
            Time = time;
            Type = type;
            Obj = obj;
            Message = message;
            Version = version;
        }
        /// <summary>
        /// The three- and four-argument constructors stamp DateTime.Now in local time. From and
        /// Oper are set only by the seven-argument constructor, and the three-argument one leaves
        /// Version null.
        /// </summary>
        public WinMsgLog(MsgType type, string obj, string message)
        {
            Time = DateTime.Now;
            Type = type;
            Obj = obj;
            Message = message;
        }
        public WinMsgLog(MsgType type, string obj, string message, string version)
        {
            Time = DateTime.Now;
            Type = type;
            Obj = obj;
            Message = message;
            Version = version;
        }
        public WinMsgLog(DateTime time, MsgType type, string obj, string message, string from, string oper,
            string version)
        {
            Time = time;
            Type = type;
            Obj = obj;
            Message = message;
            From = from;
            Oper = oper;
            Version = version;
        }

        public DateTime Time { get; set; }
        public MsgType Type { get; set; }
        public string Obj { get; set; }
        public string Message { get; set; }
        public string From { get; set; }
        public string Oper { get; set; }
        public string Version { get; set; }
    }

    public delegate void DelegateMsgAdd(WinMsgLog log);

    public class WinMsgUtil
    {
        /// <summary>
        /// One logger is shared by all instances and named after the declaring type.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public WinMsgUtil(DelegateMsgAdd add)
        {
            Add = add;
        }

        public DelegateMsgAdd Add { get; set; }

        /// <summary>
        /// Always writes "Obj|Message" at debug level, and when Add is null the message is only
        /// logged. With Obj "Pump" and Message "Start" the line reads "Pump|Start".
        /// </summary>
        public void AddMsg(WinMsgLog msg)
        {
            log.Debug(msg.Obj + "|" + msg.Message);
            if (Add != null)
                Add(msg);
        }
    }

}
