/*
 * Builds, once at construction, a tab per channel holding a read-only grid of that channel's
 * result peaks; nothing here refills the grids, so later changes to the channels are not shown.
 */
using System;
using System.Windows.Forms;
using prinolio;
using General;

namespace GalraLia
{
    /// <summary>
    /// Peak results of the live channels, one tab per channel.
    /// </summary>
    public class CDFResultUC : UserControl
    {
        private TabControl tcChnls;

        public CDFResultUC(MyCDF[] chnls)
        {
            tcChnls = new TabControl();
            tcChnls.Dock = DockStyle.Fill;
            Controls.Add(tcChnls);
            Size = new System.Drawing.Size(600, 300);
            // Tab order follows the array, and each tab is titled with its channel's name.
            for (int i = 0; i < chnls.Length; i++)
            {
                TabPage tp = new TabPage(chnls[i].name);
                tp.Controls.Add(NewGrid(chnls[i]));
                tcChnls.TabPages.Add(tp);
            }
        }
        private DataGridView NewGrid(MyCDF cdf)
        {
            DataGridView gv = new DataGridView();
            gv.Dock = DockStyle.Fill;
            gv.ReadOnly = true;
            gv.AllowUserToAddRows = false;
            gv.RowHeadersVisible = false;
            gv.Columns.Add("name", myTxt.Chrom.rltCmpdName);
            gv.Columns.Add("rt", myTxt.Chrom.rltRetainT);
            // The height and amount headers carry each channel's own units, so those headers can
            // differ between tabs.
            gv.Columns.Add("height", myTxt.Chrom.Height + " [" + cdf.detector_unit + "]");
            gv.Columns.Add("heightPer", myTxt.Chrom.rltHeightPer);
            gv.Columns.Add("area", myTxt.Chrom.Area);
            gv.Columns.Add("areaPer", myTxt.Chrom.rltAreaPer);
            gv.Columns.Add("amount", myTxt.Chrom.rltAmount + " [" + cdf.AmountUnit + "]");
            gv.Columns.Add("amountPer", myTxt.Chrom.rltAmountPer);
            Peak[] rlts = cdf.RltPeaks;
            for (int i = 0; i < rlts.Length; i++)
            {
                Peak p = rlts[i];
                // Cells hold formatted strings: retention time, height, area and amount to three
                // decimals (area 1234.5678 shows as 1234.568) and percentages to two, so a column
                // sort compares text.
                gv.Rows.Add(p.name, p.pkv.X.ToString("0.000"), p.height.ToString("0.000"), p.heightPer.ToString("0.00"),
                    p.area.ToString("0.000"), p.areaPer.ToString("0.00"), p.amount.ToString("0.000"), p.amountPer.ToString("0.00"));
            }
            return gv;
        }
    }
}
