/*
 * Creates the managers for configuration, users, projects, logs, identify data, calibration and
 * chromatogram data, and picks their backing store once in the constructor. An XML-based
 * ConfigManage is made first, only to read the INI value from_db. A value of "1" selects FromDB
 * and anything else selects FromXml; both are virtual, so a subclass can change either path.
 * FromDB starts the database server, checks the two database files and sets SqlHelper's connection
 * strings before it creates the managers. The Win properties expose the protected fields through
 * CyroDor interfaces.
 */
using System;
using SelbeRo.Manage;
using SzUtil;
using SzDataService.Base.DB;
using GalraLia;
using System.Windows.Forms;

namespace SelbeRo
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysConfig
    {
        /// <summary>
        /// Any failure is logged and rethrown, so construction fails rather than leaving managers
        /// null.
        /// </summary>
        public SysConfig()
        {
            //初始化系统信息
            try {
                configManage = new SelbeRo.Manage.ConfigManage(new SzDataService.Base.ConfigXmlService());

                // Exact string comparison, so "true" or " 1" selects XML.
                if (configManage.GetINIConfigValue("from_db") == "1")
                    FromDB();
                else
                    FromXml();
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        //方便win状态显示
        public string Name { get { return WinConfigManage.Name; } }
        /// <summary>
        /// Reads through configManage, which the constructor has already set.
        /// </summary>
        public string Id { get { return WinConfigManage.Id; } }

        //从数据库加载数据
        virtual protected void FromDB()
        {
            // Runs before any manager is created and blocks until the batch script exits.
            StartDBServer();

            // Replaces the XML ConfigManage made in the constructor, so db_dir is read through the
            // database-backed service.
            configManage = new SelbeRo.Manage.ConfigManage(new SzDataService.Base.DB.ConfigDbService());
            string dir = configManage.GetINIConfigValue("db_dir");
            // Keeps only the directory part, for example "C:\db\x.mdf" gives "C:\db", so the files
            // become "C:\db\survey.mdf" and "C:\db\survey_bk.mdf".
            dir = System.IO.Path.GetDirectoryName(dir);
            string db = dir + "\\survey.mdf";
            string db_bk = dir + "\\survey_bk.mdf";

            // A missing file throws a Lang.PS message, which the constructor logs and rethrows
            // before any connection string is set.
            if (!System.IO.File.Exists(db))
                throw new Exception(Lang.PS("找不到数据库{0}", db));
            if (!System.IO.File.Exists(db_bk))
                throw new Exception(Lang.PS("找不到数据库{0}", db_bk));

            // Both strings attach a file to the same surveyDB LocalDB instance and differ only in
            // the file path.
            SqlHelper.ConnectString = "Data Source = (localdb)\\surveyDB; uid=survey;pwd=YOUR_PASSWORD;AttachDbFileName=" + db
                + "; Integrated Security=True";
            SqlHelper.ConnectString_bk = "Data Source = (localdb)\\surveyDB; uid=survey;pwd=YOUR_PASSWORD;AttachDbFileName=" + db_bk
                + "; Integrated Security=True";

            // Created only after the connection strings are set.
            userManage = new SelbeRo.Manage.UserManage(new SzDataService.Base.DB.UserDbService());
            projectManage = new SelbeRo.Manage.ProjectManage(new SzDataService.Base.DB.ProjectDbService());
            loggerManage = new SelbeRo.Manage.LoggerManage(new SzDataService.Base.DB.LoggerDbService());
            identifyManage = new SelbeRo.Manage.IdentifyManage(new SzDataService.Base.DB.IdentifyDbService());

            // Calibration and chromatogram managers take no service in either load path.
            calibManage = new SelbeRo.Manage.CalibManage();
            chromManage = new SelbeRo.Manage.ChromManage();
        }

        //从xml载入,主要用于手持机平台.当然,其他平台如果没有数据库也能用xml的
        virtual protected void FromXml()
        {
            // Creates a new instance of the same XML service type the constructor used.
            configManage = new SelbeRo.Manage.ConfigManage(new SzDataService.Base.ConfigXmlService());
            userManage = new SelbeRo.Manage.UserManage(new SzDataService.Base.UserXmlService());
            projectManage = new SelbeRo.Manage.ProjectManage(new SzDataService.Base.ProjectXmlService());
            loggerManage = new SelbeRo.Manage.LoggerManage(new SzDataService.Base.LoggerXmlService());
            identifyManage = new SelbeRo.Manage.IdentifyManage(new SzDataService.Base.IdentifyXmlService());
            calibManage = new SelbeRo.Manage.CalibManage();
            chromManage = new SelbeRo.Manage.ChromManage();
        }

        

        #region 相关的Manage类
        /// <summary>
        /// 系统配置
        /// </summary>
        public static Manage.ConfigManage ConfigManage { get; set; }
        /// <summary>
        /// 用户管理
        /// </summary>
        public static Manage.UserManage UserManage { get; set; }
        /// <summary>
        /// 项目管理
        /// </summary>
        public static Manage.ProjectManage ProjectManage { get; set; }
        /// <summary>
        /// 色谱数据管理
        /// </summary>
        public static Manage.ChromManage ChromManage { get; set; }
        /// <summary>
        /// 色谱系数管理
        /// </summary>
        public static Manage.CalibManage CalibManage { get; set; }
        /// <summary>
        /// 系统日志管理
        /// </summary>
        public static Manage.LoggerManage LoggerManage { get; set; }
        /// <summary>
        /// 检测位数据管理
        /// </summary>
        public static Manage.IdentifyManage IdentifyManage { get; set; }
        /// <summary>
        /// 系统版本
        /// </summary>
        public static string Version { get; set; }

        #endregion


        #region 相关的WinManage类

        /// <summary>
        /// Each Win property returns its field directly and stays null until FromDB or FromXml has
        /// run; the chromatogram and calibration properties share the IWinChrcalManage type.
        /// </summary>
        public CyroDor.IWinConfigManage WinConfigManage
        {
            get { return configManage; }
        }

        public CyroDor.IWinUserManage WinUserManage
        {
            get { return userManage; }
        }

        public CyroDor.IWinProjectManage WinProjectManage
        {
            get { return projectManage; }
        }

        public CyroDor.IWinChrcalManage WinChromManage
        {
            get { return chromManage; }
        }

        public CyroDor.IWinChrcalManage WinCalibManage
        {
            get { return calibManage; }
        }

        public CyroDor.Win.IWinLoggerManage WinLoggerManage
        {
            get { return loggerManage; }
        }

        public CyroDor.Win.IWinIdentifyManage WinIdentifyManage
        {
            get { return identifyManage; }
        }
        #endregion

        #region 相关的Manage字段

        /// <summary>
        /// Protected so that an overriding FromDB or FromXml can assign them.
        /// </summary>
        protected Manage.ConfigManage configManage = null;
        protected Manage.UserManage userManage = null;
        protected Manage.ProjectManage projectManage = null;
        protected Manage.ChromManage chromManage = null;
        protected Manage.CalibManage calibManage = null;
        protected Manage.LoggerManage loggerManage = null;
        protected Manage.IdentifyManage identifyManage = null;

        #endregion

        #region start db
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 启动数据库服务.
        /// </summary>
        private void StartDBServer()
        {
            // This working directory is relative, so finding the script depends on the process's
            // current directory.
            string exePath = string.Format("Install\\");

            System.Diagnostics.Process p= null;
            p = new System.Diagnostics.Process();
            p.StartInfo.WorkingDirectory = exePath;
            p.StartInfo.FileName = "surveydb.bat";
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            // The batch file is waited on until it finishes, so the service is started before
            // any connection is made.
            p.Start();
            p.WaitForExit();
        }
        #endregion
    }
}
