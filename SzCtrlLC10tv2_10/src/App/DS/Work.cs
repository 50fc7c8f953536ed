/*
 * Runs the whole application from its constructor. It trims the log folder to at most 20 files,
 * reads the language setting from the INI config, applies it to SzUtil.Lang, then blocks in
 * Application.Run on the scan form until it closes. Any exception in these steps is logged, shown
 * in a translated message box, and ends the process. A separate helper loads matching DLLs and
 * creates their SysConfig instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelbeRo;
using SzUtil;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using SzDataService.Base.DB;

using log4net;
namespace SzCtrlLC10tv2_10.App.DS
{
    public class Work
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Number of log files left after cleanup.
        /// </summary>
        private int logNum = 20;
        public Work()
        {

            try
            {
                #region 删除多余log
                String logSavePath = Application.StartupPath + "\\log";
                if (System.IO.Directory.Exists(logSavePath))
                {
                    log.Debug("删除多余log");
                    string[] files = System.IO.Directory.GetFiles(logSavePath);
                    if (files.Length > logNum)
                    {
                        List<String> logFs = files.ToList<String>();
                        // Files are deleted from the front of this sorted list, so the names
                        // earliest in sort order go first.
                        logFs.Sort();
                        // For example, 25 files give 5 deletions, leaving 20.
                        while (logFs.Count > logNum)
                        {
                            // The existence check skips a file that has already disappeared
                            // instead of failing the cleanup.
                            if (File.Exists(logFs[0])) File.Delete(logFs[0]);
                            logFs.RemoveAt(0);
                        }
                    }
                    log.Debug("删除多余log结束，保留" + logNum + "个文件");
                }

                #endregion

                var langStr = (new ConfigDbService()).QueryINIConfigValue("language");
                int lang;
                // A missing or non-numeric language value falls back to 0.
                if (!int.TryParse(langStr, out lang)) lang = 0;
                Prepare("-1", lang);
                // Blocks until the main form closes, so the constructor returns only when the
                // application ends.
                Application.Run(new DtcrScanForm());


            }
            catch (Exception ex)
            {
                log.Error("系统出错:" + ex.Message);
                log.Error(ex.StackTrace);
                // Whichever button closes the message box, the application exits and the process
                // ends with code 0.
                if (MessageBox.Show(Lang.PS("系统出错:{0}", ex.Message), Lang.PS("提示")) == DialogResult.OK)
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
                else
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }
        private void Prepare(string edition, int lang)
        {
            // Sets the language ID that later Lang.PS calls use.
            SzUtil.Lang.LangID = lang;
        }

        private List<SysConfig> CreateSysConfig()
        {
            List<SysConfig> sysConfigs = new List<SysConfig>();
            var files = Directory.GetFiles(Application.StartupPath);
            foreach (var file in files)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(file);
                // Only files whose names start with "ZenbeDor" and end in ".dll", compared
                // case-insensitively, are loaded.
                if (!fi.Name.StartsWith("ZenbeDor") || !fi.Extension.ToLower().Equals(".dll")) continue;
                Assembly p = Assembly.LoadFrom(file);
                // The type name comes from the file name, e.g. ZenbeDorX.dll gives
                // ZenbeDorX.SysConfig.
                Type t = p.GetType(Path.GetFileNameWithoutExtension(fi.Name) + ".SysConfig");
                SysConfig sysConfig;
                try
                {
                    sysConfig = (SysConfig)Activator.CreateInstance(t);
                    sysConfigs.Add(sysConfig);
                }
                catch (Exception ex)
                {
                    // A failing SysConfig constructor reaches here wrapped by Activator; the inner
                    // exception is logged and rethrown, so one failing assembly stops the whole
                    // scan.
                    log.Error(ex.InnerException.Message);
                    log.Error(ex.InnerException.StackTrace);
                    throw ex.InnerException;
                }

            }
            return sysConfigs;
        }


    }
}
