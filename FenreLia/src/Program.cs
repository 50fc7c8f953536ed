/*
 * Starts the application by configuring log4net, opening an ASmplMoveMixPosiDlg with a preset
 * position, and logging the position the user confirms. Any exception from the dialog is logged
 * and shown in a message box before the process exits. RunningInstance separately looks for
 * another running process started from the same executable.
 */
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using FenreLia.Win;

namespace FenreLia
{
    static class Program
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // ConfigureAndWatch loads log4net.config from the startup folder and reloads it
            // whenever the file changes, so logging settings can be edited while the program runs.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(System.IO.Path.Combine(Application.StartupPath, "log4net.config")));
            try
            {
                ASmplMoveMixPosiDlg dlg = new ASmplMoveMixPosiDlg("测试", 9, 6, 12, 8);
                // Posi is set before ShowDialog so the dialog opens at this position; after OK it
                // holds the user's choice, which is then logged.
                dlg.Posi = "L-A1";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    log.Debug(dlg.Posi);
                }
            }
            catch (Exception exp)
            {
                log.Error("程序系统出错，将关闭进程：" + exp.Message);
                log.Error(exp.StackTrace);
                // The exit is skipped only if the message box returns Cancel; otherwise
                // Environment.Exit(0) ends the whole process with exit code 0.
                if (MessageBox.Show("程序系统出错，将关闭线程：" + exp.Message) != DialogResult.Cancel)
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Returns another process with the same process name and the same executable path, or null
        /// when none is found; a process whose MainModule cannot be read is logged and skipped.
        /// </summary>
        public static Process RunningInstance()
        {     
            // 获取当前运行程序完全限定名   
            Process current = Process.GetCurrentProcess();
            // 获取当前运行程序的进程名(没有.exe后缀)   
            Process[] sameProcessNames = Process.GetProcessesByName(current.ProcessName);
            // 遍历正在有相同名字运行的例程   
            foreach (Process process in sameProcessNames)
            {
                // 忽略现有的进程   
                if (process.Id != current.Id)
                {
                    try
                    {
                        string fileName = process.MainModule.FileName;
                        if (fileName == current.MainModule.FileName)
                            // 返回另一个正在运行的实例。如果'屏幕名'没有在运行，则返回null
                            return process;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        log.Error(e.StackTrace);
                    }
                }

            }
            return null;
        }

        public static bool bOnlyOneInstance = false;   
    }
}
