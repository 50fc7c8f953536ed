/*
 * Shows one device's info log in a read-only text box. A copy of the log is polled every second
 * until the dialog is disposed. The box is rewritten only when the line count changes, and is then
 * scrolled to the last line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace TalteDor.Dlg
{
    /// <summary>
    /// The info log of one device, refreshed every second while open.
    /// </summary>
    public class InfoLogDlg : Form
    {
        private WinCtrl ctrl;
        /// <summary>
        /// -1 makes the first tick always fill the box, even when the log is empty.
        /// </summary>
        private int shownCount = -1;
        private TextBox tbLog;
        private Timer timer1;

        public InfoLogDlg(WinCtrl ctrl)
        {
            this.ctrl = ctrl;
            tbLog = new TextBox();
            tbLog.Dock = DockStyle.Fill;
            tbLog.Multiline = true;
            tbLog.ReadOnly = true;
            tbLog.ScrollBars = ScrollBars.Both;
            tbLog.WordWrap = false;
            Controls.Add(tbLog);
            ClientSize = new Size(500, 400);
            Text = Lang.PS("日志") + " - " + ctrl.Name;
            timer1 = new Timer();
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            timer1.Enabled = true;
            // Fills the box at once instead of a second after opening.
            timer1_Tick(null, null);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The device adds to its log from its own thread: a copy is shown.
            string[] lines = ctrl.InfoLog == null ? new string[0] : ctrl.InfoLog.ToArray();
            // For example, while the log holds 12 lines, ticks leave the box and its scroll
            // position alone.
            if (lines.Length == shownCount) return;
            shownCount = lines.Length;
            tbLog.Lines = lines;
            tbLog.SelectionStart = tbLog.TextLength;
            tbLog.ScrollToCaret();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer1.Dispose();
            base.Dispose(disposing);
        }
    }
}
