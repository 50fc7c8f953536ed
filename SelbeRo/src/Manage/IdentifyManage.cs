/*
 * Connects an identify service to the window-side beans for three jobs: file integrity checks,
 * instrument record keeping and per-control usage counters. GetIQs takes the expected file list
 * from the service and checks each entry against the files in the application startup folder,
 * first by MD5 and then by size. The GLP record methods collect control ids, query the service and
 * map each data object to a bean through the private converters; the New methods map beans back
 * and insert them. Pump, detector and sampler counters are kept as one "key=value|key=value"
 * string in a GLPCtrlData record: the Update methods build that string and the Get methods parse
 * it back. AddMsgLog writes through the shared logger manager, and every other method goes through
 * the service passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyroDor.Win;
using SzIDataService.Service;
using log4net;
using System.Reflection;
using CyroDor;
using SzUtil;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using SzIDataService.Data;

namespace SelbeRo.Manage
{
    public class IdentifyManage : IWinIdentifyManage, IWinManage
    {
        /// <summary>
        /// One logger is shared by all instances and is written to only by the GetIQs exception
        /// handler.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region CallData

        /// <summary>
        /// Assigned once by the constructor and never replaced. A null argument is stored as it is,
        /// and the first method that uses it throws NullReferenceException.
        /// </summary>
        protected IIdentifyService service;

        public IdentifyManage(IIdentifyService identifyService)
        {
            service = identifyService;
        }

        #endregion

        #region IWinManage Members

        public WinUser User { get; set; }

        #endregion

        #region IWinMsgable Members

        /// <summary>
        /// Looked up through Lang.PS on each read, so the name follows the current language
        /// setting.
        /// </summary>
        public string ManageName { get { return Lang.PS("认证信息"); } }       

        #endregion

        #region IWinIdentifyManage Members

        /// <summary>
        /// 获取系统安全性测试信息
        /// </summary>
        /// <returns></returns>
        public List<WinIQ> GetIQs()
        {
            // Gets one bean per service record, in service order, so missing or failing files are
            // reported rather than dropped.
            List<WinIQ> list = new List<WinIQ>();

            List<IQData> datas = service.QueryIQDatas();
            // The startup folder is listed once, before the loop, and GetFiles returns only its
            // top-level files. Files are matched by file name alone; FilePath only fills
            // bean.FilePath and plays no part in the lookup.
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
            FileInfo[] fis = di.GetFiles();

            for (int i = 0; i < datas.Count; i++)
            {
                WinIQ bean = new WinIQ();
                FileInfo fi = null;
                try
                {
                    // Only the first file with a matching name is checked.
                    FileInfo[] fis1 = fis.Where(u => Path.GetFileName(u.FullName) == datas[i].FileName).ToArray();

                    fi = fis1.Length != 0 ? fis1[0] : null;
                    bean.FileName = datas[i].FileName;
                    // Built by plain concatenation with no separator added, so the result is
                    // StartupPath followed directly by the stored FilePath.
                    bean.FilePath = Application.StartupPath + datas[i].FilePath;
                    // Pass starts true and is cleared by any failing check, including an
                    // exception, which records its message as the comment.
                    bean.Pass = true;

                    if (fi == null)
                    {
                        bean.Comment = Lang.PS("丢失");
                        bean.Pass = false;
                    }
                    else
                    {
                        bean.Size = fi.Length;
                        bean.UpdateTime = fi.LastWriteTime;
                        // FileVersionInfo gives a null FileVersion when the file has no version
                        // resource, so Version can be null for a file that passes.
                        bean.Version = FileVersionInfo.GetVersionInfo(fi.FullName).FileVersion;
                        string md5 = SzUtil.Util.GetFileMD5(fi.FullName);
                        // The hash is compared before the size, so a file that differs in both is
                        // reported as modified. The size check runs only when the hashes match.
                        if (md5 != datas[i].MD5)
                        {
                            bean.Comment = Lang.PS("被修改");
                            bean.Pass = false;
                        }
                        else if (bean.Size != datas[i].Size)
                        {
                            bean.Comment = Lang.PS("错误大小");
                            bean.Pass = false;
                        }                       
                    }

                }
                catch (Exception ex)
                {
                    bean.Comment = ex.Message;
                    bean.Pass = false;

                    // If the exception came before fi was assigned, fi is null. Concatenating null
                    // adds an empty string, so the log line then reads "file=:" followed by the
                    // message.
                    log.Error("file="+fi+":"+ex.Message);
                }
                // The bean is added even after an exception, so the returned count always equals
                // datas.Count.
                list.Add(bean);
            }

            return list;
        }

        /// <summary>
        /// 获取仪器使用安装确认
        /// </summary>
        /// <param name="ctrls"></param>
        /// <returns></returns>
        public List<WinGLPInstall> GetGLPInstalls(List<WinCtrl> ctrls)
        {
            List<WinGLPInstall> list = new List<WinGLPInstall>();

            // Ids are taken in the order of ctrls. An empty ctrls list sends an empty id list to
            // the service, and a null list throws at Count.
            List<string> ids = new List<string>();
            for (int i = 0; i < ctrls.Count; i++)
                ids.Add(ctrls[i].Id);
            
            // Each returned record is converted in the order the service gives, with no filtering
            // by the requested ids.
            List<GLPInstallData> datas = service.QueryGLPInstallDatas(ids);

            for (int i = 0; i < datas.Count; i++)
                list.Add(ConvertToWinGLPInstall(datas[i]));

            return list;
        }

        /// <summary>
        /// 获取仪器维护信息
        /// </summary>
        /// <param name="ctrls"></param>
        /// <returns></returns>
        public List<WinGLPMaintain> GetGLPMaintains(List<WinCtrl> ctrls)
        {
            List<WinGLPMaintain> list = new List<WinGLPMaintain>();

            List<string> ids = new List<string>();
            for (int i = 0; i < ctrls.Count; i++)
                ids.Add(ctrls[i].Id);

            // Same collect-query-convert pattern as GetGLPInstalls, but with the maintenance
            // records, which also carry Reason and Result.
            List<GLPMaintainData> datas = service.QueryGLPMaintainDatas(ids);

            for (int i = 0; i < datas.Count; i++)
                list.Add(ConvertToWinGLPMaintain(datas[i]));

            return list;
        }

        /// <summary>
        /// 获取性能确认
        /// </summary>
        /// <param name="ctrls"></param>
        /// <returns></returns>
        public List<WinGLPPerform> GetGLPPerforms(List<WinCtrl> ctrls)
        {
            List<WinGLPPerform> list = new List<WinGLPPerform>();

            List<string> ids = new List<string>();
            for (int i = 0; i < ctrls.Count; i++)
                ids.Add(ctrls[i].Id);

            // Same pattern again for the performance records.
            List<GLPPerformData> datas = service.QueryGLPPerformDatas(ids);

            for (int i = 0; i < datas.Count; i++)
                list.Add(ConvertToWinGLPPerform(datas[i]));

            return list;
        }

        /// <summary>
        /// Returns null for null input, so a null record yields a null entry in the returned list.
        /// </summary>
        WinGLPInstall ConvertToWinGLPInstall(GLPInstallData data)
        {
            if (data == null) return null;
            return new WinGLPInstall 
            {
                 Id = data.Id,
                 Time = data.Time,
                 CtrlId = data.CtrlId,
                 Content = data.Content,
                 Oper = data.Oper
            };
        }

        /// <summary>
        /// Copies the same fields as the install converter plus Reason and Result, into a new bean.
        /// </summary>
        WinGLPMaintain ConvertToWinGLPMaintain(GLPMaintainData data)
        {
            if (data == null) return null;
            return new WinGLPMaintain
            {
                Id = data.Id,
                Time = data.Time,
                CtrlId = data.CtrlId,
                Content = data.Content,
                Reason = data.Reason,
                Result = data.Result,
                Oper = data.Oper
            };
        }

        WinGLPPerform ConvertToWinGLPPerform(GLPPerformData data)
        {
            if (data == null) return null;
            return new WinGLPPerform
            {
                Id = data.Id,
                Time = data.Time,
                CtrlId = data.CtrlId,
                Content = data.Content,
                Reason = data.Reason,
                Result = data.Result,
                Oper = data.Oper
            };
        }

        /// <summary>
        /// The reverse of ConvertToWinGLPInstall, used by NewGLPInstalls. A null bean gives null
        /// data, which is then passed on to the service as it is.
        /// </summary>
        GLPInstallData ConvertToGLPInstalData(WinGLPInstall bean)
        {
            if (bean == null) return null;
            return new GLPInstallData
            {
                Id = bean.Id,
                Time = bean.Time,
                CtrlId = bean.CtrlId,
                Content = bean.Content,
                Oper = bean.Oper
            };
        }

        GLPMaintainData ConvertToGLPMaintainData(WinGLPMaintain bean)
        {
            if (bean == null) return null;
            return new GLPMaintainData
            {
                Id = bean.Id,
                Time = bean.Time,
                CtrlId = bean.CtrlId,
                Content = bean.Content,
                Reason = bean.Reason,
                Result = bean.Result,
                Oper = bean.Oper
            };
        }

        GLPPerformData ConvertToGLPPerformData(WinGLPPerform bean)
        {
            if (bean == null) return null;
            return new GLPPerformData
            {
                Id = bean.Id,
                Time = bean.Time,
                CtrlId = bean.CtrlId,
                Content = bean.Content,
                Reason = bean.Reason,
                Result = bean.Result,
                Oper = bean.Oper
            };
        }

        /// <summary>
        /// Each of the three overloads is chosen by the bean's type. For example, AllRunSec 3600.5
        /// and AllVolume 12 give "allrunsec=3600.5|allvolume=12". The numbers are written with the
        /// current culture, and the Get methods parse them with the current culture too.
        /// </summary>
        GLPCtrlData ConvertToGLPCtrlData(WinGLPPump bean)
        {
            if (bean == null) return null;
            return new GLPCtrlData
            {
                Content = "allrunsec=" + bean.AllRunSec + "|" + "allvolume=" + bean.AllVolume,
                CtrlId = bean.CtrlId,
                UpdateTime = bean.UpdateTime
            };
        }

         /// <summary>
         /// For example, AllRunSec 10, AllLampOnCount 3 and AllLampOnSec 7.5 give
         /// "allrunsec=10|alllamponcount=3|alllamponsec=7.5". These keys must match the ones
         /// GetGLPDetector compares.
         /// </summary>
         GLPCtrlData ConvertToGLPCtrlData(WinGLPDetector bean)
        {
            if (bean == null) return null;
            return new GLPCtrlData
            {
                Content = "allrunsec=" + bean.AllRunSec + "|" + "alllamponcount=" + bean.AllLampOnCount + "|" + "alllamponsec=" + bean.AllLampOnSec,
                CtrlId = bean.CtrlId,
                UpdateTime = bean.UpdateTime
            };
        }

         /// <summary>
         /// For example, AllSmplCount 120 and DaySmplCount 8 give
         /// "allsmplcount=120|daysmplcount=8".
         /// </summary>
         GLPCtrlData ConvertToGLPCtrlData(WinGLPSampler bean)
        {
            if (bean == null) return null;
            return new GLPCtrlData
            {
                Content = "allsmplcount=" + bean.AllSmplCount + "|" + "daysmplcount=" + bean.DaySmplCount,
                CtrlId = bean.CtrlId,
                UpdateTime = bean.UpdateTime
            };
        }


        /// <summary>
        /// Records are inserted one at a time, so a failure partway leaves the earlier ones
        /// inserted.
        /// </summary>
        public void NewGLPInstalls(List<WinGLPInstall> winGLPInstall)
        {
            for (int i = 0; i < winGLPInstall.Count; i++)
            {
                GLPInstallData data = ConvertToGLPInstalData(winGLPInstall[i]);
                service.InsertGLPInstallData(data);
            }
        }

        public void NewGLPMaintains(List<WinGLPMaintain> winGLPMaintain)
        {
            // Inserted one at a time, in list order, like NewGLPInstalls.
            for (int i = 0; i < winGLPMaintain.Count; i++)
            {
                GLPMaintainData data = ConvertToGLPMaintainData(winGLPMaintain[i]);
                service.InsertGLPMaintainData(data);
            }
        }

        public void NewGLPerforms(List<WinGLPPerform> winGLPPerform)
        {
            for (int i = 0; i < winGLPPerform.Count; i++)
            {
                GLPPerformData data = ConvertToGLPPerformData(winGLPPerform[i]);
                service.InsertGLPPerformData(data);
            }
        }

        public void DeleteGLPInstalls(string[] ids)
        {
            // The ids are passed straight to the service, which decides what empty or unknown ids
            // do.
            service.DeleteGLPInstallDatas(ids);
        }

        public void DeleteGLPMaintains(string[] ids)
        {
            service.DeleteGLPMaintainDatas(ids);
        }

        public void DeleteGLPPerforms(string[] ids)
        {
            service.DeleteGLPPerformDatas(ids);
        }

        /// <summary>
        /// 获取泵信息
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <returns></returns>
        public WinGLPPump GetGLPPump(string ctrlId)
        {
            // The new pump is thrown away when no record exists. A null Content on an existing
            // record throws at Split.
            WinGLPPump pump = new WinGLPPump();
            GLPCtrlData data = service.QueryGLPCtrlData(ctrlId);
            // Returns null when the control has no stored record, not an empty object.
            if (data == null) return null;
            string content = data.Content;
            // Trace: "allrunsec=3600|allvolume=" splits into "allrunsec=3600" and "allvolume=".
            // The first sets AllRunSec to 3600; the second has an empty value, so AllVolume keeps
            // its default.
            string[] array = content.Split(new char[] { '|' });
            for (int i = 0; i < array.Length; i++)
            {
                // Each part must contain '='; a part without it has no second element and throws.
                // Empty values are skipped and unknown keys are ignored, leaving those counters at
                // their defaults.
                string[] array1 = array[i].Split(new char[] { '=' });
                string key  = array1[0];
                string value = array1[1];

                // Keys are compared exactly and case-sensitively. If a key appears twice, the
                // later value overwrites the earlier one.
                if (key.Equals("allrunsec") && value != string.Empty)
                    pump.AllRunSec = double.Parse(value);
                else if(key.Equals("allvolume") && value != string.Empty)
                    pump.AllVolume = double.Parse(value);
            }

            return pump;
        }

        /// <summary>
        /// 获取检测器信息
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <returns></returns>
        public WinGLPDetector GetGLPDetector(string ctrlId)
        {
            // Parses the same format as GetGLPPump, with three keys. alllamponcount is read with
            // int.Parse, so it must be a whole number.
            WinGLPDetector detector = new WinGLPDetector();
            GLPCtrlData data = service.QueryGLPCtrlData(ctrlId);
            if (data == null) return null;
            string content = data.Content;
            string[] array = content.Split(new char[] { '|' });
            for (int i = 0; i < array.Length; i++)
            {
                // A part with more than one '=' splits into more than two pieces and only the
                // second is used; for example, "allrunsec=5=6" yields "5".
                string[] array1 = array[i].Split(new char[] { '=' });
                string key = array1[0];
                string value = array1[1];

                if (key.Equals("allrunsec") && value != string.Empty)
                    detector.AllRunSec = double.Parse(value);
                else if (key.Equals("alllamponcount") && value != string.Empty)
                    detector.AllLampOnCount = int.Parse(value);
                else if (key.Equals("alllamponsec") && value != string.Empty)
                    detector.AllLampOnSec = double.Parse(value);
            }

            return detector;
        }

        /// <summary>
        /// 获取进样器信息
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <returns></returns>
        public WinGLPSampler GetGLPSampler(string ctrlId)
        {
            // Parses the same format, with both sampler keys read as integers.
            WinGLPSampler sampler = new WinGLPSampler();
            GLPCtrlData data = service.QueryGLPCtrlData(ctrlId);
            if (data == null) return null;
            string content = data.Content;
            string[] array = content.Split(new char[] { '|' });
            for (int i = 0; i < array.Length; i++)
            {
                string[] array1 = array[i].Split(new char[] { '=' });
                // Sampler counters are integers; a decimal value here makes int.Parse throw.
                string key = array1[0];
                string value = array1[1];

                if (key.Equals("allsmplcount") && value != string.Empty)
                    sampler.AllSmplCount = int.Parse(value);
                else if (key.Equals("daysmplcount") && value != string.Empty)
                    sampler.DaySmplCount = int.Parse(value);
            }

            return sampler;
        }

        public void UpdateGLPPump(WinGLPPump ctrl)
        {
            // The record sent carries Content rebuilt from the pump's two counters alone, with
            // CtrlId and UpdateTime taken from the bean. A null pump sends null to the service.
            service.UpdateGLPCtrlData(ConvertToGLPCtrlData(ctrl));
        }

        public void UpdateGLPDetector(WinGLPDetector ctrl)
        {
            // Content is rebuilt from the detector's three counters.
            service.UpdateGLPCtrlData(ConvertToGLPCtrlData(ctrl));
        }

        public void UpdateGLPSampler(WinGLPSampler ctrl)
        {
            // Content is rebuilt from the sampler's two counts.
            service.UpdateGLPCtrlData(ConvertToGLPCtrlData(ctrl));
        }

        /// <summary>
        /// 添加仪器日志
        /// </summary>
        /// <param name="winMsgLog"></param>
        public void AddMsgLog(WinMsgLog winMsgLog)
        {
            // Instrument log entries are filed under the identify-management source name.
            SysConfig.LoggerManage.NewMsgLog(winMsgLog, Lang.PS("认证管理"),null);
        }

        #endregion

        #region IDataBackup Members

        public void BackupTableUser(string backupdir, int count)
        {
            // Passes the folder and count straight to the service, which does all of the backup
            // work.
            service.BackupTableUser(backupdir, count);
        }

        #endregion
    }
}
