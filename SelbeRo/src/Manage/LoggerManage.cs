/*
 * Bridges the program's message logs and the logger service. NewMsgLog converts a message to
 * stored form, tagged with its source, the user and the program version, and writes every message
 * to the debug log. Only operation-type messages are passed to the service for storage. GetLoggers
 * runs a filtered query and converts the rows back to message objects, and Delete passes straight
 * to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using CyroDor.Win;
using SzIDataService.Service;
using SzIDataService.Data;
using SzUtil;
using System.Reflection;

namespace SelbeRo.Manage
{
    public class LoggerManage : IWinLoggerManage
    {
        protected ILoggerService loggerService;

        #region IWinLoggerManage 成员

        public LoggerManage(ILoggerService loggerService)
        {
            this.loggerService = loggerService;
        }
        public WinUser User { get; set; }
        public string ManageName { get { return Lang.PS("日志"); } }

        public void NewMsgLog(WinMsgLog log, string from, string user)
        {
            MsgLogData logData = new MsgLogData(log.Time, (int)log.Type, log.Obj, log.Message, from, user, SelbeRo.SysConfig.Version);
            ilog.Debug("消息:" + logData.ToString());
            // Error-type messages are never stored. They appear only in the debug log above.
            if (log.Type==WinMsgLog.MsgType.OPE)
            {
                loggerService.InsertMsgLogData(logData);
            }
        }
        public List<WinMsgLog> GetLoggers(DateTime startTime, DateTime endTime, int? type, string from, string obj, string message,string user)
        {
            // The final filter argument is always passed as null.
            List<MsgLogData> list=loggerService.QueryLoggers(startTime, endTime, type, from, obj, message,user,null);
            List<WinMsgLog> ret = new List<WinMsgLog>();
            foreach (MsgLogData data in list)
            {
                ret.Add(this.ConvertToWinMsgLog(data));
            }
            return ret;
        }
        public void Delete()
        {
            loggerService.Delete();
        }
        #endregion

        private WinMsgLog ConvertToWinMsgLog(MsgLogData data)
        {
            // A stored type of 0 becomes OPE, and any other value, such as 1 or 5, becomes ERROR.
            WinMsgLog.MsgType type = data.Type == 0 ? WinMsgLog.MsgType.OPE : WinMsgLog.MsgType.ERROR;
            return new WinMsgLog(data.Time, type, data.Obj, data.Message, data.From, data.Oper, data.Version);
        }

        private static log4net.ILog ilog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
