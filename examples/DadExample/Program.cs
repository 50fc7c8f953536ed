using System;
using System.Windows.Forms;

namespace DadExample
{
    /// <summary>
    /// Nothing in the workstation opens the DAD windows: this example opens DadForm with the DAD
    /// export file named on the command line (e.g. examples/DadExample/dad.asc).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            DAD.DadForm form = new DAD.DadForm();
            if (args.Length > 0) form.Import(args[0]);
            Application.Run(form);
        }
    }
}
