/*
 * Puts the given result control in a dialog window whose client area takes the control's current
 * size. The control is docked to fill the window, which opens centred on its parent.
 */
using System;
using System.Windows.Forms;

namespace GalraLia
{
    /// <summary>
    /// Non-modal window around a CDFResultUC.
    /// </summary>
    public class ResultDlg : Form
    {
        public ResultDlg(CDFResultUC resultUC)
        {
            Text = prinolio.myTxt.Chrom.Result;
            ClientSize = resultUC.Size;
            StartPosition = FormStartPosition.CenterParent;
            resultUC.Dock = DockStyle.Fill;
            Controls.Add(resultUC);
        }
    }
}
