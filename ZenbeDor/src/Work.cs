/*
 * Starts the application. It configures log4net, reads settings through ConfigDbService, and trims
 * the log folder. If a publish time is stored, it prepares with the stored edition and language.
 * If not, it shows EditionDlg, where the user picks a language and may also publish. It then runs
 * MainForm. Prepare copies the managers of a SysConfig into static properties of MainForm and
 * SysConfig, so it runs before MainForm is built. Any exception is logged and shown, and then the
 * process exits.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using SzUtil;
using log4net;
using System.IO;
using SzDataService.Base.DB;
using System.Linq;
using System.Collections.Generic;
using TalteDor;

namespace ZenbeDor
{
    public class Work
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set by CreateSysConfig in both branches before Prepare reads it.
        /// </summary>
        private SelbeRo.SysConfig sysconfig;
        /// <summary>
        /// Stays null when there are no arguments, and MainForm receives null.
        /// </summary>
        private string[] fileNames;
        /// <summary>
        /// Read once from the config. Prepare hands this value on even when a different version is
        /// published in the dialog.
        /// </summary>
        private string versionNo;

        /// <summary>
        /// Subclasses can override this. It is used as the edition on the unpublished path and
        /// becomes the dialog's label text.
        /// </summary>
        protected virtual string Edition
        {
            get { return "-1"; }
        }

        public Work(string[] args)
        {
            // Daily log files in log\ (log4net.config beside the program).
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(Application.StartupPath, "log4net.config")));

            if (args.Length != 0)
            {
                fileNames = args;
            }

            //检查配置文件信息
            try
            {
                #region 基本配置
                string style = new ConfigDbService().QueryINIConfigValue("enablestyle");
                // Visual styles are enabled only when the setting is exactly "1". This runs before
                // any form is created.
                if (style == "1")
                    Application.EnableVisualStyles();
                var publishTime = new ConfigDbService().QueryConfigValue("publish_time"); 
                versionNo = new ConfigDbService().QueryConfigValue("version_no");
                string test = new ConfigDbService().QueryINIConfigValue("test");
                
                // The value 7 is passed as the default for log_num.
                int logNum = (int)Util.ConvertParseValue(new ConfigDbService().QueryINIConfigValue("log_num"), 7, typeof(int));
                string db_dir = new ConfigDbService().QueryINIConfigValue("db_dir");
                string fromdb = new ConfigDbService().QueryINIConfigValue("from_db");
                log.Debug("=======open the system========================");
                log.Debug("publishTime=" + publishTime);
                log.Debug("versionNo=" + versionNo);
                log.Debug("test=" + test); 
                log.Debug("logNum=" + logNum); 
                log.Debug("db_dir=" + db_dir);
                log.Debug("from_db=" + fromdb);
                log.Debug("=============================================");

                #region 保留最新的logNum个文件
                // Files are sorted by name and removed from the front until logNum remain. For
                // example, with logNum 7 and 10 files, the first 3 in sort order are deleted. If
                // logNum is 0 or less, every file is removed.
                string logPath = Application.StartupPath + "\\log";
                if (Directory.Exists(logPath))
                {
                    log.Debug("删除多余log");
                    var files = Directory.GetFiles(logPath);
                    if (files.Length > logNum)
                    {
                        List<string> fileList = files.ToList();
                        fileList.Sort();
                        while (fileList.Count > logNum)
                        {
                            if (File.Exists(fileList[0]))
                                File.Delete(fileList[0]);
                            fileList.RemoveAt(0);
                        }
                    }
                    log.Debug("删除多余log结束，保留" + logNum + "个文件");
                } 
                #endregion

                //检查是否已经发布了系统，若还没有发布系统，则跳出界面进行发布
                if (publishTime != null)  
                {
                    // This branch is the published case. A missing edition falls back to "-1".
                    string edition = new ConfigDbService().QueryINIConfigValue("edition");
                    if (edition == null) edition = "-1";
                    string lang = new ConfigDbService().QueryINIConfigValue("language");
                    int l;
                    // A null or non-numeric language setting gives index 0.
                    if (!int.TryParse(lang, out l))
                        l = 0;

                    sysconfig = CreateSysConfig();
                    Prepare(edition, l);
                }
                else
                {
                    sysconfig = CreateSysConfig();
                    // The dialog shows Edition and is filled with the stored version number.
                    EditionDlg editionDlg = new EditionDlg(Edition);
                    editionDlg.PublishVersionNo = new ConfigDbService().QueryConfigValue("version_no");
                    var dl = editionDlg.ShowDialog();

                    if (dl == DialogResult.OK)
                    {
                        // OK only prepares with the chosen language and does not publish.
                        Prepare(Edition, editionDlg.Lang);
                    }
                    else if (dl == DialogResult.Yes)
                    {
                        // Yes prepares first, then publishes with Edition, the typed version and
                        // the language, and then calls UpdateIQDatas.
                        Prepare(Edition, editionDlg.Lang);

                        string edition = Edition; 
                        new SzDataService.Base.ConfigXmlService().Publish(edition, editionDlg.PublishVersionNo, editionDlg.Lang);
                        new SzDataService.Base.IdentifyXmlService().UpdateIQDatas();
                    }
                    else
                    {
                        // Closing the dialog any other way ends the constructor without running
                        // MainForm, so the program exits.
                        return;
                    }
                } 
                #endregion
                // This blocks until the main form closes.
                Application.Run(new MainForm(fileNames));
            }
            catch (Exception e)
            { 
                log.Error("系统出错:" + e .Message);
                log.Error(e.StackTrace);
                  
                // Whatever the box returns, both the application and the process exit.
                if (MessageBox.Show(Lang.PS("系统出错:{0}", e.Message), Lang.PS("提示"))
                    == DialogResult.OK)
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

        /// <summary>
        /// Subclasses override this to supply another SysConfig, and its Name reaches
        /// Util.SysCofigName.
        /// </summary>
        protected virtual SelbeRo.SysConfig CreateSysConfig()
        {
            return new SelbeRo.SysConfig();
        }

        private void Prepare(string edition, int lang)
        {   
            // The language index is stored before any manager is handed out or any form is built.
            Lang.LangID = lang; 
            SelbeRo.SysConfig sysconfig = this.sysconfig;
               
            // Each manager is assigned twice. MainForm receives the Win properties as they are.
            // SysConfig receives them cast with "as", so a manager of another type becomes null
            // there without throwing.
            MainForm.ConfigManage = sysconfig.WinConfigManage;
            MainForm.UserManage = sysconfig.WinUserManage;
            MainForm.ProjectManage = sysconfig.WinProjectManage;
            MainForm.ChromManage = sysconfig.WinChromManage;
            MainForm.CalibManage = sysconfig.WinCalibManage;
            MainForm.LoggerManage = sysconfig.WinLoggerManage;
            MainForm.IdentifyManage = sysconfig.WinIdentifyManage;
            MainForm.Version = versionNo;

            SelbeRo.SysConfig.ConfigManage = sysconfig.WinConfigManage as SelbeRo.Manage.ConfigManage;
            SelbeRo.SysConfig.UserManage = sysconfig.WinUserManage as SelbeRo.Manage.UserManage;
            SelbeRo.SysConfig.ProjectManage = sysconfig.WinProjectManage as SelbeRo.Manage.ProjectManage;
            SelbeRo.SysConfig.ChromManage = sysconfig.WinChromManage as SelbeRo.Manage.ChromManage;
            SelbeRo.SysConfig.CalibManage = sysconfig.WinCalibManage as SelbeRo.Manage.CalibManage;
            SelbeRo.SysConfig.LoggerManage = sysconfig.WinLoggerManage as SelbeRo.Manage.LoggerManage;
            SelbeRo.SysConfig.IdentifyManage = sysconfig.WinIdentifyManage as SelbeRo.Manage.IdentifyManage;
            // MainForm.Version and SysConfig.Version both take the version read at startup.
            SelbeRo.SysConfig.Version = versionNo;
            Util.SysCofigName = sysconfig.Name;
        }

    }
}
