/*
 * Declares message logging: insert one entry, query a time range with optional filters where type
 * is a nullable int, and delete.
 */
using System;
using System.Collections.Generic;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface ILoggerService {
        void InsertMsgLogData(MsgLogData data);
        List<MsgLogData> QueryLoggers(DateTime startTime, DateTime endTime, int? type,
            string from, string obj, string message, string user, string version);
        void Delete();
    }
}
