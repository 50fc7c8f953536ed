/*
 * Starts the application only when no other process is running from the same executable file;
 * otherwise it shows a message and exits. Any exception during startup is logged with its stack
 * trace and shown to the user. SysConfig_All lets the base class load its configuration first,
 * then replaces configManage with a ConfigManage_All built on a database or XML service.
 */
using log4net;
using log4net.Config;
using System;
using System.Reflection;
using SelbeRo;
using System.Diagnostics;
using System.Windows.Forms;


namespace ZenbeDorAll
{
    static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static bool bOnlyOneInstance = false;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // A null result means no other process with this name runs from the same
                // executable path.
                Process instance = RunningInstance();

                if (instance == null)
                {
                    //启动应用程序
                    new Work_All(args);
                }
                else
                {
                    MessageBox.Show("The system is already running !");
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                log.Error("Program system error, the process will be closed：" + ex.Message);
                log.Error(ex.StackTrace);

                // Exit is forced only when the message box does not return Cancel.
                if (MessageBox.Show("Program system error, the process will be closed：" + ex.Message) != DialogResult.Cancel)
                {
                    System.Windows.Forms.Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Finds other processes by name, then compares full executable paths, so a copy of the
        /// same program started from another folder is not treated as a duplicate.
        /// </summary>
        public static Process RunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);

            foreach (Process process in processes)
            {
                if (process.Id != currentProcess.Id)
                {
                    // Reading MainModule of another process can throw, for example when access is
                    // denied; the error is logged and the search goes on.
                    try
                    {
                        if (process.MainModule.FileName == currentProcess.MainModule.FileName)
                        {
                            return process;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
            }

            return null;
        }
    }

    public class SysConfig_All : SysConfig
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SysConfig_All()
        {
        }

        /// <summary>
        /// The base load runs first, so the configManage assigned here replaces whatever it set.
        /// </summary>
        protected override void FromDB()
        {
            base.FromDB();
            configManage = new ConfigManage_All(new SzDataService.Base.DB.ConfigDbService());
        }

        protected override void FromXml()
        {
            base.FromXml();
            configManage = new ConfigManage_All(new SzDataService.Base.ConfigXmlService());
        }

    }
}
