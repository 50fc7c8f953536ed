/*
 * Starts a Windows Forms application whose main window is TestProtoForm_FC from the Test
 * namespace, with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace SzCtrlFC
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Test.TestProtoForm_FC());
        }
    }
}
