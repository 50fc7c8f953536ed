/*
 * Keeps the operation log in the LOGGER table file. Inserts append one row under a static lock.
 * Queries load the whole table, convert it to MsgLogData sorted by time and filter in memory.
 * Delete writes the table back without its rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 操作日志(LOGGER表)
    /// </summary>
    public class LoggerXmlService : ILoggerService
    {
        protected TableXmlService service = new TableXmlService();

        // Messages come from several threads (timers, link threads, the window): one read-add-write at a time.
        static readonly object tableLock = new object();

        public void InsertMsgLogData(MsgLogData data)
        {
            // The lock is static, so it serialises inserts across all LoggerXmlService instances
            // in the process, not only this one.
            lock (tableLock)
            {
                DataTable table = service.GetTBLogger(true);
                // Stored column order is id, time, type, from, obj, message, oper, version. The
                // MsgLogData constructor used when reading takes obj and message before from.
                table.Rows.Add(Guid.NewGuid().ToString(), data.Time, data.Type, data.From, data.Obj, data.Message, data.Oper, data.Version);
                service.WriteTB(table, service.DefaultDir);
            }
        }

        /// <summary>
        /// 按时间范围查询；type为null不过滤类型，文本条件为空不过滤，否则按包含匹配
        /// </summary>
        public List<MsgLogData> QueryLoggers(DateTime startTime, DateTime endTime, int? type,
            string from, string obj, string message, string user, string version)
        {
            // Both time bounds are inclusive, and every filter must pass for a row to be kept.
            return QueryLoggers().Where(u => u.Time >= startTime && u.Time <= endTime
                && (type == null || u.Type == type)
                && Match(u.From, from) && Match(u.Obj, obj) && Match(u.Message, message)
                && Match(u.Oper, user) && Match(u.Version, version)).ToList();
        }

        /// <summary>
        /// 全部日志，按时间排序
        /// </summary>
        public List<MsgLogData> QueryLoggers()
        {
            List<MsgLogData> list = new List<MsgLogData>();
            foreach (DataRow row in service.GetTBLogger(true).Rows)
                list.Add(new MsgLogData(row["time"] as DateTime? ?? DateTime.MinValue, row["type"] as int? ?? 0,
                    row["obj"] as string, row["message"] as string, row["from"] as string, row["oper"] as string, row["version"] as string));
            return list.OrderBy(u => u.Time).ToList();
        }

        /// <summary>
        /// 清空日志
        /// </summary>
        public void Delete()
        {
            service.WriteTB(service.GetTBLogger(false), service.DefaultDir);
        }

        private static bool Match(string value, string filter)
        {
            // Contains is ordinal and case-sensitive: filter "err" does not match "Error". A null
            // value never matches a non-empty filter.
            return string.IsNullOrEmpty(filter) || value != null && value.Contains(filter);
        }
    }
}
