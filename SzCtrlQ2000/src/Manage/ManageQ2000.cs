/*
 * Wraps IServiceQ2000 to record, count and clear injector uses; every call goes straight to the
 * service passed to the constructor.
 */
using System;
using System.IO.Ports;
using SzUtil;
using SzCtrlQ2000.Data;
using SzDataService.Base;
using SzDataService.Util;
using CyroDor;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlQ2000.Manage
{
    public class ManageQ2000
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected IServiceQ2000 service;

        public ManageQ2000(IServiceQ2000 service)
        {
            this.service = service;
        }

        /// <summary>
        /// Not read by any method here; callers set and read it.
        /// </summary>
        public WinUser User { get; set; }

        //注入器计数
        public void NewInject(string user)
        {
            // Each call stores one record stamped with the local current time and the given user.
            InjectData data = new InjectData(DateTime.Now, user);
            service.InsertInjectData(data);
        }

        /// <summary>
        /// 查询注入器使用次数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="user">操作者</param>
        /// <returns></returns>
        public int GetInjectCount(DateTime startTime, DateTime endTime, string user)
        {
            // Counts one user's records between the two times; how the bounds are treated is up to
            // the service.
            int count = service.QueryInjectCount(startTime, endTime, user);
            return count;
        }

        /// <summary>
        /// 查询注入器使用总次数
        /// </summary>
        /// <returns></returns>
        public int GetInjectCount()
        {
            int count = service.QueryInjectCount();
            return count;
        }

        /// <summary>
        /// 清除注入器
        /// </summary>
        public void ClearInject()
        {
            // Calls the service's Delete with no arguments.
            service.Delete();
        }
    }
}
