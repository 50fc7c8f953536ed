/*
 * Starts the pump application. It trims the log folder, sets the language and runs PumpForm's
 * message loop, which blocks until the form closes. Any exception during this is logged, shown in
 * a message box, and ends the process.
 */
using log4net;
using CyroDor;
using SelbeRo;
using SzUtil;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace SzCtrlLC10tv2_10.App.STI
{
    public class Work
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Number of log files kept.
        /// </summary>
        private int logNum = 20;

        public Work()
        {
            try
            {
                String logPath = Application.StartupPath + "\\log";
                if (System.IO.Directory.Exists(logPath))
                {
                    log.Debug("删除多余log");
                    String[] files = System.IO.Directory.GetFiles(logPath);
                    if (files.Length > logNum)
                    {
                        List<string> logList = files.ToList<String>();
                        // Names are sorted as text and deleted from the front until logNum remain,
                        // so which files are removed depends on how their names sort.
                        logList.Sort();
                        while (logList.Count > logNum)
                        {
                            if (System.IO.File.Exists(logList[0]))
                                System.IO.File.Delete(logList[0]);
                            logList.RemoveAt(0);
                        }
                    }
                    log.Debug("删除多余log结束，保留" + logNum + "个文件");

                }

                Int32 lang = 0;
                Prepare("-1", lang);
                Application.Run(new PumpForm());
            }
            catch (Exception ex)
            {
                log.Error("系统出错:" + ex.Message);
                log.Error(ex.StackTrace);
                // Both answers lead to the same exit of the whole process.
                if (MessageBox.Show(SzUtil.Lang.PS("系统出错:{0}", ex.Message), SzUtil.Lang.PS("提示")) == DialogResult.OK)
                {
                    Application.Exit();
                    System.Environment.Exit(0);
                }
                else
                {
                    Application.Exit();
                    System.Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Only the language is set; edition is not used.
        /// </summary>
        private void Prepare(string edition, int lang)
        {
            Lang.LangID = lang;
        }

        /// <summary>
        /// Loads every DLL in the startup folder whose name starts with the prefix, and creates the
        /// SysConfig type named after each file. If a constructor fails, its inner exception is
        /// logged and rethrown.
        /// </summary>
        private List<SysConfig> CreateSysConfig()
        {
            List<SysConfig> configs = new List<SysConfig>();
            string[] dlls = Directory.GetFiles(Application.StartupPath);
            foreach (String dll in dlls)
            {
                FileInfo fileInfo = new FileInfo(dll);
                if (!fileInfo.Name.StartsWith("ZenbeDor") || !fileInfo.Extension.ToLower().Equals(".dll"))
                    continue;
                Assembly assembly = Assembly.LoadFrom(dll);
                Type ass_type = assembly.GetType(Path.GetFileNameWithoutExtension(fileInfo.Name) + ".SysConfig");
                try
                {
                    SysConfig config = (SysConfig)Activator.CreateInstance(ass_type);
                    configs.Add(config);
                }
                catch (Exception ex) { log.Error(ex.InnerException.Message); log.Error(ex.InnerException.StackTrace); throw ex.InnerException; }
            }
            return configs;

        }
    }

}
