/*
 * The entry point allows only one copy to run. It looks for another process with the same name and
 * the same executable path. If none is found, it builds a Work from the command-line arguments,
 * and that constructor runs the whole application. Otherwise it shows a message and exits.
 * Exceptions that escape are logged through log4net and shown before the process ends.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using TalteDor;
using SzUtil;
using log4net;

namespace ZenbeDor
{
    internal static class Program
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static bool bOnlyOneInstance = false; 

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Process instance = RunningInstance();
                if (instance == null)
                {
                    // Main returns only after Work's constructor has finished, and that includes
                    // the main form's message loop.
                    new Work(args);
                }
                else
                {
                    MessageBox.Show("The system is already running !");
                    Environment.Exit(0);
                } 
            }
            catch (Exception e)
            {
                log.Error("Program system error, the process will be closed：" + e.Message);
                log.Error(e.StackTrace);

                // The box has only an OK button, and the exit calls run whenever the result is not
                // Cancel.
                if (MessageBox.Show("Program system error, the process will be closed：" + e.Message)
                != DialogResult.Cancel)
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// (只能在打开exe文件对应的形成窗体之前)检查只运行一个实例
        /// </summary>
        /// <returns></returns>
        public static Process RunningInstance()
        {
            // Processes are matched first by name. The path check below keeps a same-named program
            // from another folder from counting as a running copy.
            Process current = Process.GetCurrentProcess();

            //获得当前活动窗口的进程
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            //遍历与当前进程名称相同的进程列表
            foreach (Process process in processes)
            {
                //如果实例已经存在则忽略当前进程
                if (process.Id != current.Id)
                {
                    //确保进程从EXE文件运行

                    try
                    {
                        // Reading MainModule can throw for processes this one cannot inspect. Such
                        // a process is logged and skipped, so the search goes on.
                        if (process.MainModule.FileName == current.MainModule.FileName)
                            return process;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
            }
            // Null means no other copy was found, including when the only match is this process
            // itself.
            return null;
        }

    }
}
