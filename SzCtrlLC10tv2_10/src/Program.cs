/*
 * Application entry: if no other process runs the same executable, it starts one of two Work
 * objects chosen by the first argument; otherwise it shows a message and exits. Startup exceptions
 * are logged and shown before exiting.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzUtil;
using SzCtrlLC10tv2_10.App.DS;
using LogManager = log4net.LogManager;
using Process = System.Diagnostics.Process;

namespace SzCtrlLC10tv2_10 {
    internal static class Program {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) {
            try {
                // A null result means no other copy of this executable is running.
                Process run = RunningInstance();
                if (run == null) {
                    // "sti" starts the pump tool; by default the detector-scan tool runs.
                    if (args.Length > 0 && args[0].ToLower() == "sti") new App.STI.Work(); else new Work();
                }
                else {
                    MessageBox.Show(Lang.PS("系统已经运行") + "!");
                    System.Environment.Exit(0);
                }
            } catch (Exception ex) {
                log.Error("程序系统出错，将关闭进程：" + ex.Message);
                log.Error(ex.StackTrace);
                // The process is exited only when the dialog returns something other than Cancel.
                if (MessageBox.Show("程序系统出错，将关闭线程："+ex.Message) != System.Windows.Forms.DialogResult.Cancel)
                {
                    Application.Exit();
                    System.Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// Returns the first other process with the same name whose main module has the same file
        /// path, or null. Processes whose module cannot be read are logged and skipped.
        /// </summary>
        public static Process RunningInstance() {
            Process current = Process.GetCurrentProcess();
            Process[] ps = Process.GetProcessesByName(current.ProcessName);
            //遍历正在有相同名字运行的例程 
            foreach (Process process in ps) {
                //忽略现有的例程 
                if (process.Id != current.Id) {
                    try {
                        //确保例程从EXE文件运行 
                        if (process.MainModule.FileName == current.MainModule.FileName) return process;
                    } catch (Exception e) {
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
