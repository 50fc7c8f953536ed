using System.Drawing;
using System.IO;
using System.Windows.Forms;
using General.ChromProc;
using prinolio;
using prinolio.cdf;
using prinolio.print;

namespace GalraLia
{
    /// <summary>
    /// The chromatogram processing window (General's ChromWin) for one user.
    /// </summary>
    public class CDFChromWin : CDFWin
    {
        private ChromWin win;

        public CDFChromWin(string user, string role, Image sign)
            : base(user, role, sign)
        {
            win = new ChromWin();
            win.OnShowOpenDialog += WinShowOpenDialog;
            win.OnShowSaveDialog += WinShowSaveDialog;
            win.OnChangeFile += WinChangeFile;
        }

        protected override Form Win { get { return win; } }

        protected override void ShowWin(string user, string role, byte[] sign)
        {
            win.Show(user, role, sign);
        }

        protected override void LinkOpen(ChromFile file)
        {
            win.LinkOpen(file);
        }

        /// <summary>
        /// Lets the user pick or edit a print style file; the dialog starts from the style in file
        /// when it loads.
        /// </summary>
        public DialogResult ShowPrintStyleDialog(ref string file)
        {
            printset printset = new printset();
            if (File.Exists(file)) g.Load(new ReadB(printset.Read), file, new string[0]);
            return g.dlgPrintSet.ShowDialog(ref file, printset);
        }
    }
}
