/*
 * Declares message-log storage: adding one entry with its source and user, querying entries by
 * time range and optional filters, and deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyroDor.Win
{
    public interface IWinLoggerManage : IWinManage
    {
        void NewMsgLog(WinMsgLog log, string from, string user);
        List<WinMsgLog> GetLoggers(DateTime startTime, DateTime endTime, int? type,
            string from, string obj, string message, string user);
        void Delete();
    }
}
