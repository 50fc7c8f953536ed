/*
 * Adapts General's calibration window to the CDFWin base: the constructor routes the window's
 * open, save and file-change events to the base handlers. Win, ShowWin and LinkOpen forward to the
 * same CalibWin instance, created once per wrapper.
 */
using System.Drawing;
using System.Windows.Forms;
using General.Calibrate;
using prinolio.cdf;

namespace GalraLia
{
    /// <summary>
    /// The calibration window (General's CalibWin) for one user.
    /// </summary>
    public class CDFCalibWin : CDFWin
    {
        private CalibWin win;

        public CDFCalibWin(string user, string role, Image sign)
            : base(user, role, sign)
        {
            win = new CalibWin();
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
    }
}
