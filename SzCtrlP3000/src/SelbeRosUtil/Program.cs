/*
 * Starts a Windows Forms application on an STA thread whose only window is the pump protocol test
 * form.
 */
using System;
using System.Windows.Forms;

namespace SelbeRosUtil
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
            Application.Run(new SzCtrlP3000.Test.TestProtoForm_Pump());
        }
    }

    
}
