/*
 * Application entry point that allows only one copy of the executable to run. It looks for another
 * process with the same name and the same main module path. If none exists, it starts
 * Work_DorneDor with the command-line arguments; otherwise it shows a message and exits. Any
 * exception that escapes startup is logged with its stack trace and reported in a message box.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using ZenbeDorDorneDor;
using log4net;

namespace ZenbeDorDorneDor
{
    static class Program
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static bool bOnlyOneInstance = default(bool);

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Process instance = RunningInstance();
                // A null result means no other copy was found, so this process goes on to do the
                // work.
                if (instance == null)
                {
                    new Work_DorneDor(args);
                }
                else
                {
                    MessageBox.Show("The system is already running !");
                    Environment.Exit(0);
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Error("Program system error, the process will be closed：" + ex.Message);
                log.Error(ex.StackTrace);
                if (MessageBox.Show("Program system error, the process will be closed：" + ex.Message) != DialogResult.Cancel)
                {
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processesByName = Process.GetProcessesByName(current.ProcessName);
            foreach (Process process in processesByName)
            {
                // The current process is skipped because it always matches its own name.
                if (process.Id != current.Id)
                {
                    try
                    {
                        // Comparing full executable paths keeps an unrelated program with the same
                        // process name from counting as a running copy. Reading MainModule can
                        // throw for processes this one may not inspect, so such a process is
                        // logged and passed over.
                        if (process.MainModule.FileName == current.MainModule.FileName)
                        {
                            return process;
                        }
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
    }
}
