/*
 * Puts the window source's scan view in a docked window, with a narrow icon toolbar on the left
 * and a status strip at the bottom. The two buttons pass straight through to the scan view's
 * option and channel commands. A half-second timer copies the view's elapsed scan time into the
 * status strip until the window is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace TalteDor.DC
{
    /// <summary>
    /// Wavelength scan view: hosts the manager's scan view like DataDC hosts the sampling view,
    /// with its option and channel buttons and the scan time in the status strip.
    /// </summary>
    public class ScanDC : BaseDC
    {
        private IWinScanSampleUC scanSampleUC;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnWsOption;
        private ToolStripButton tsbtnReadd;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslbTime;
        private Timer timer1;

        public ScanDC(IWinScanDC winDC, InstruForm instruForm)
            : base(winDC, instruForm)
        {
            // The view must be a UserControl: otherwise the casts below give null and setting Dock
            // fails.
            scanSampleUC = winDC.ScanSampleUC;
            tsbtnWsOption = new ToolStripButton(Lang.PS("选项"), Image.FromFile(Constant.IMAGE_ICON_OPTION), tsbtnWsOption_Click);
            tsbtnReadd = new ToolStripButton(Lang.PS("通道"), Image.FromFile(Constant.IMAGE_ICON_CHANNELS), tsbtnReadd_Click);
            // Image-only buttons fit the strip, which is fixed at 32 pixels wide for the 20 by 20
            // icons.
            tsbtnWsOption.DisplayStyle = tsbtnReadd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStrip1 = new ToolStrip(tsbtnWsOption, tsbtnReadd);
            toolStrip1.AutoSize = false;
            toolStrip1.Dock = DockStyle.Left;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Width = 32;
            tsslbTime = new ToolStripStatusLabel("");
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.Add(tsslbTime);

            // As in DataDC: the fill view is added first so the strips keep their space.
            (scanSampleUC as UserControl).Dock = DockStyle.Fill;
            Controls.Add(scanSampleUC as UserControl);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);

            timer1 = new Timer();
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // The timer starts with the window, so the time label is kept current from the first
            // half second on.
            timer1.Enabled = true;
            HideOnClose = true;
            Text = Lang.PS("扫描窗口");
        }

        private void tsbtnWsOption_Click(object sender, EventArgs e)
        {
            scanSampleUC.WsOpenOption();
        }

        private void tsbtnReadd_Click(object sender, EventArgs e)
        {
            scanSampleUC.WsReaddChnlCdfs();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Minutes with two decimals: a span of 90 seconds reads 1.50 min.
            tsslbTime.Text = scanSampleUC.CdfTimeSpan.TotalMinutes.ToString("0.00 min");
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is created in code rather than in a component container, so it is released
            // here together with the window.
            if (disposing) timer1.Dispose();
            base.Dispose(disposing);
        }
    }
}
