/*
 * Lays out printed report pages on one PrintDocument, either through an on-screen preview or by
 * printing directly. Preview and Print store the caller's page handlers and page settings. On each
 * page the class draws the watermark, the header with its page number and the footer, then calls
 * the current handler. When that handler reports no more pages, the next handler takes over on a
 * fresh page with numbering restarted. Handlers draw through the public helpers, which share the
 * Graphics, the margin bounds and the running curY set for the page. The bool-returning helpers
 * report false, without drawing, when their content would pass the bottom margin.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

namespace prinolio.print
{
    public class report
    {
        /// <summary>
        /// A single document is reused by both Preview and Print, and its events are wired only
        /// once, in the constructor.
        /// </summary>
        public PrintDocument prtDoc = new PrintDocument();
        public PrintDialog dlgPrint = new PrintDialog();
        public PrintPreviewDialog dlgPreview;
        /// <summary>
        /// These are the caller's handlers for the current job, stored by Preview or Print and
        /// forwarded to from the document's own events.
        /// </summary>
        private PrintEventHandler OnBeginPrint, OnEndPrint;
        private PrintPageEventHandler OnPrintPage;
        /// <summary>
        /// printPages lists the job's page handlers in order; index is the next one to switch to,
        /// so it starts at 1 because handler 0 is installed first.
        /// </summary>
        private PrintPageEventHandler[] printPages;
        private int index;

        /// <summary>
        /// Set to the right margin on every page, after the header and footer are drawn and before
        /// the page handler runs.
        /// </summary>
        public float SignRight;

        /// <summary>
        /// The watermark font, its measured size and the rotation matrix are built on the first
        /// page of each job and reused for the pages after it.
        /// </summary>
        private Font fontWatermark;
        private SizeF szWatermark;
        private Matrix mtx;
        private float tanAngle;
        /// <summary>
        /// Gap added below a rule when line is called with horizontal insets.
        /// </summary>
        public const int edge = 3;

        public report()
        {
            dlgPrint.Document = prtDoc;
            prtDoc.BeginPrint += new PrintEventHandler(prtDoc_BeginPrint);
            prtDoc.PrintPage += new PrintPageEventHandler(prtDoc_PrintPage);
            prtDoc.EndPrint += new PrintEventHandler(prtDoc_EndPrint);
        }
        /// <summary>
        /// Does nothing when no page handlers are given. Otherwise it sizes and relabels the
        /// dialog, stores the job state and page settings, and shows the preview.
        /// </summary>
        public void Preview(Image imgReporter, pageset pgset,
            PrintEventHandler beginPrint, PrintEventHandler endPrint, params PrintPageEventHandler[] printPages)
        {
            if (printPages.Length == 0)
                return;
            prtDoc.PrintController = new StandardPrintController();
            dlgPreview = new PrintPreviewDialog();
            dlgPreview.Document = prtDoc;
            Form frm = dlgPreview.FindForm();
            frm.TopMost = true;
            frm.Size = new Size(600, 710);
            dlgPreview.PrintPreviewControl.Zoom = 1.0;
            frm.Text = myTxt.Prinolio.Preview;
            // .NET's preview dialog has this tool strip; Mono's has another layout, kept as it is.
            ToolStrip tools = frm.Controls[1] as ToolStrip;
            // The tool strip items are found by fixed positions and are relabelled only when the
            // tool strip itself was found.
            if (tools != null)
            {
                ToolStripButton btnClose = tools.Items[9] as ToolStripButton;
                btnClose.Text = myTxt.Prinolio.Close;
                ToolStripLabel lblPages = tools.Items[11] as ToolStripLabel;
                lblPages.Text = myTxt.Prinolio.Pagem;
            }

            this.printPages = printPages;
            this.imgReporter = imgReporter;
            ps = pgset;
            OnBeginPrint = beginPrint;
            OnPrintPage = printPages[0];
            OnEndPrint = endPrint;
            // pageSize is an index into the printer's paper list; an index outside that list keeps
            // the printer's current paper size.
            if (ps.pageSize >= 0 && ps.pageSize < prtDoc.PrinterSettings.PaperSizes.Count)
                prtDoc.DefaultPageSettings.PaperSize = prtDoc.PrinterSettings.PaperSizes[ps.pageSize];
            prtDoc.DefaultPageSettings.Landscape = ps.landscape;
            prtDoc.DefaultPageSettings.Margins = ps.pgMargins;
            index = 1;

            // Show opens the dialog modelessly, so Preview returns while the preview is still
            // open; the dialog renders its pages through the same PrintPage handler.
            dlgPreview.Show();
        }

        /// <summary>
        /// Uses the same setup as Preview, then prints directly; exceptions thrown while printing
        /// do not reach the caller.
        /// </summary>
        public void Print(Image imgReporter, pageset pgset,
            PrintEventHandler beginPrint, PrintEventHandler endPrint, params PrintPageEventHandler[] printPages)
        {
            if (printPages.Length == 0)
                return;
            prtDoc.PrintController = new StandardPrintController();
            this.printPages = printPages;
            this.imgReporter = imgReporter;
            ps = pgset;
            OnBeginPrint = beginPrint;
            OnPrintPage = printPages[0];
            OnEndPrint = endPrint;
            if (ps.pageSize >= 0 && ps.pageSize < prtDoc.PrinterSettings.PaperSizes.Count)
                prtDoc.DefaultPageSettings.PaperSize = prtDoc.PrinterSettings.PaperSizes[ps.pageSize];
            prtDoc.DefaultPageSettings.Landscape = ps.landscape;
            prtDoc.DefaultPageSettings.Margins = ps.pgMargins;
            index = 1;

            try
            {
                prtDoc.Print();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Resets per-job state, so a repeated job starts again at page 1 with the first handler.
        /// An exception here, including one from loading the pattern image or from the caller's
        /// beginPrint handler, cancels the job.
        /// </summary>
        void prtDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                pgnum = 0;
                if (printPages != null)
                {
                    OnPrintPage = printPages[0];
                    index = 1;
                }
                if (File.Exists(ps.pattern))
                    imgPattern = Image.FromFile(ps.pattern);
                else
                    imgPattern = null;
                // Each job starts with tableValueH at -1, which the header builders add into their
                // height checks.
                tableValueH = -1;
                if (OnBeginPrint != null)
                    OnBeginPrint(sender, e);
                // Clearing the font makes the first page of each job measure the watermark again,
                // so a changed text or paper size is picked up.
                fontWatermark = null;
            }
            catch
            {
                e.Cancel = true;
            }
        }
        void prtDoc_EndPrint(object sender, PrintEventArgs e)
        {
            if (OnEndPrint != null)
                OnEndPrint(sender, e);
        }
        /// <summary>
        /// Resets left, right, width, curY and bottom from MarginBounds on every page, so the
        /// helpers that the handler calls always start at the top margin.
        /// </summary>
        void prtDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            g = e.Graphics;
            left = e.MarginBounds.Left;
            right = e.MarginBounds.Right;
            width = e.MarginBounds.Width;
            curY = e.MarginBounds.Top;
            bottom = e.MarginBounds.Bottom;
            pgnum++;
            // A negative angle turns the watermark counterclockwise on the page, so the text rises
            // toward the right.
            float angle = -30.0f;
            // A watermark made only of whitespace is not drawn.
            if (ps.showWatermark && !string.IsNullOrEmpty(ps.watermark.Trim()))
            {
                if (fontWatermark == null)
                {
                    // The font grows one point at a time from 20 and stops at the first size whose
                    // text reaches the margin width or height, so the watermark ends up just at or
                    // past the margin box.
                    float size = 20;
                    fontWatermark = new Font("Throma", size++);
                    szWatermark = g.MeasureString(ps.watermark, fontWatermark);
                    while (szWatermark.Width < width && szWatermark.Height < e.MarginBounds.Height)
                    {
                        fontWatermark = new Font("Throma", size++);
                        szWatermark = g.MeasureString(ps.watermark, fontWatermark);
                    }

                    tanAngle = Convert.ToSingle(Math.Tan(Math.PI / 180 * angle));
                    // The matrix starts from the page's current transform and moves the origin to
                    // the centre of the margin box before rotating, so text centred on (0,0) lands
                    // centred on the page.
                    mtx = g.Transform;
                    mtx.Translate(left + width / 2f, curY + e.MarginBounds.Height / 2);
                    mtx.Rotate(angle);
                }
                if (fontWatermark != null)
                {
                    // The text rectangle is centred on the rotated origin; a light gray copy
                    // offset by 2 is drawn first and the paler text on top of it, giving a shadow.
                    rc.Size = szWatermark;
                    rc.X = -rc.Width / 2;
                    rc.Y = -rc.Height / 2;
                    g.Transform = mtx;
                    g.DrawString(ps.watermark, fontWatermark, Brushes.LightGray, rc.Left + 2, rc.Top + 2);
                    rc_str(ps.watermark, fontWatermark, Color.FromArgb(235, 235, 235), StringAlignment.Near);
                    g.ResetTransform();
                }
            }

            // The 2-unit header rule is drawn at the top margin and moves curY below it; the
            // header text is then placed above the rule, outside the margin box.
            line(2, ref curY, true);
            // A single space keeps the measured line height non-zero, and that height is reused
            // for the footer row.
            if (string.IsNullOrEmpty(ps.header))
                ps.header = " ";
            Font font = ps.itemFont;
            SizeF sz = g.MeasureString(ps.header, font);
            rc.X = left;
            rc.Y = curY - sz.Height - 4;
            // The header takes the left 80% of the margin width and the page number the rest; with
            // a width of 600 that is 480 and 120.
            rc.Width = (right - left) * 0.8f;
            rc.Height = sz.Height;
            rc_str(ps.header, font, Color.Black, StringAlignment.Near);
            rc.X = rc.Right;
            rc.Width = right - left - rc.Width;
            // pgnum counts pages within the current handler, because it is reset whenever the
            // handler changes.
            string strNo = "- " + pgnum.ToString() + " -";
            rc_str(strNo, font, Color.Black, StringAlignment.Center);
            curY += 3;

            // footerLine is a copy, so curY is untouched; the footer rule sits on the bottom
            // margin and the footer text goes below it.
            float footerLine = bottom;
            line(2, ref footerLine, true);
            rc.X = left;
            rc.Y = footerLine;
            rc.Width = width;
            rc.Height = sz.Height;
            rc_str(ps.footer, font, Color.Black, StringAlignment.Near);
            SignRight = right;

            OnPrintPage(sender, e);
            // When the handler has finished but more handlers remain, the next one is installed
            // and HasMorePages is forced on. Its first page starts fresh and, with pgnum reset to
            // 0, is numbered 1.
            if (e.HasMorePages == false && index < printPages.Length)
            {
                OnPrintPage = printPages[index++];
                e.HasMorePages = true;
                pgnum = 0;
            }
        }
        Image imgReporter, imgPattern;
        pageset ps;
        Graphics g;
        /// <summary>
        /// rc is the scratch rectangle that rc_str draws into; every helper sets it before drawing.
        /// </summary>
        RectangleF rc;
        public int pgnum;
        /// <summary>
        /// curY is the running vertical position that every helper reads and advances.
        /// </summary>
        public float left, right, width, curY, bottom;

        /// <summary>
        /// Draws a signature column whose right edge is at right, starting 2 units below the bottom
        /// margin. From top to bottom it holds an optional role, an optional image, and the date
        /// and time on two lines, each centred in a column as wide as the widest of them. Returns
        /// the column's left edge so another block can go beside it; on an exception it shows the
        /// message and returns right.
        /// </summary>
        public float DrawSign(Graphics g, float right, string role, Image image, DateTime dateTime)
        {
            try
            {
                string strTime = dateTime.ToShortDateString() + "\n" + dateTime.ToLongTimeString();
                // A signature image is scaled down to fit within 100 by 50, keeping its aspect
                // ratio.
                Size szSign = new Size(100, 50);
                SizeF sz = g.MeasureString(strTime, ps.valueFont);
                float size = sz.Width;

                SizeF szImage = new SizeF();
                if (ps.userSign && image != null)
                {
                    float sized = image.Width; sized /= image.Height;
                    szImage = new SizeF(image.Width, image.Height);
                    // Height drops by one per pass and width is recomputed from the ratio: a 300
                    // by 100 image (ratio 3) stops at height 33 and width 99. Images already
                    // inside the box are not enlarged.
                    while (szImage.Width > szSign.Width || szImage.Height > szSign.Height)
                    {
                        szImage.Height -= 1;
                        szImage.Width = szImage.Height * sized;
                    }
                    size = Math.Max(size, szImage.Width);
                }

                SizeF szRole = new SizeF();
                if (!string.IsNullOrEmpty(role))
                {
                    szRole = g.MeasureString(role, ps.valueFont);
                    size = Math.Max(size, szRole.Width);
                }
                rc.X = right - size;
                rc.Y = bottom + 2;
                rc.Width = size;
                if (!string.IsNullOrEmpty(role))
                {
                    rc.Height = szRole.Height;
                    rc_str(role, ps.valueFont, ps.valueColor, StringAlignment.Center);
                    rc.Y += rc.Height;
                }
                if (ps.userSign && image != null)
                {
                    // Centres the image horizontally in the column.
                    float l = (size - szImage.Width) / 2;
                    RectangleF c = new RectangleF(rc.X + l, rc.Y, szImage.Width, szImage.Height);
                    RectangleF rcImg = new RectangleF(0, 0, image.Width, image.Height);
                    g.DrawImage(image, c, rcImg, GraphicsUnit.Pixel);
                    rc.Y += szImage.Height;
                }
                rc.Height = sz.Height;
                rc_str(strTime, ps.valueFont, ps.valueColor, StringAlignment.Center);
                rc.Y += rc.Height;
                return right - size;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return right;
            }
        }

        /// <summary>
        /// Passes three corners of the box through the watermark matrix and reports whether any of
        /// them lands on page; mtx must already be built.
        /// </summary>
        bool inPage(Rectangle page, int left, int right, int top, int bottom)
        {
            Point[] pts = new Point[] { new Point(left, top), new Point(right, top), new Point(left, bottom) };
            mtx.TransformPoints(pts);
            if (page.Contains(pts[0]) || page.Contains(pts[1]) || page.Contains(pts[2]))
                return true;
            return false;
        }

        /// <summary>
        /// Draws a horizontal rule at y across the margin width, inset by lf_rt[0] from the left
        /// and lf_rt[1] from the right. Without insets it is always drawn. With insets it is
        /// skipped, leaving y unchanged, when it would come within edge of the bottom; otherwise y
        /// also gains edge, so width 2 with down set moves y by 5.
        /// </summary>
        public void line(int width, ref float y, bool down, params float[] lf_rt)
        {
            if (lf_rt.Length != 0 && y + width + edge >= bottom)
                return;
            pen.Width = width;
            float lfLine = left;
            if (lf_rt.Length >= 1)
                lfLine += lf_rt[0];
            float rtLine = right;
            if (lf_rt.Length >= 2)
                rtLine -= lf_rt[1];
            g.DrawLine(pen, lfLine, y, rtLine, y);
            if (down)
                y = y + width;
            if (lf_rt.Length != 0)
                y = y + edge;
        }
        /// <summary>
        /// The brush, pen and format are shared by every draw call, so each caller sets the
        /// properties it needs before drawing.
        /// </summary>
        SolidBrush sb = new SolidBrush(Color.Black);
        Pen pen = new Pen(Color.Black);
        StringFormat sf = new StringFormat();
        /// <summary>
        /// Draws text into the shared rc, vertically centred, with the given horizontal alignment.
        /// </summary>
        public void rc_str(string text, Font font, Color color, StringAlignment align)
        {
            sb.Color = color;
            sf.Alignment = align;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(text, font, sb, rc, sf);
        }

        /// <summary>
        /// Writes one row at curY and advances it, or returns false without drawing when the row
        /// would pass bottom. No texts adds a blank line; one text wraps across the full width. Two
        /// or more texts put texts[0] as a label in the left 35% and stack each further text as its
        /// own wrapped line in the rest. The row takes the taller of the two columns.
        /// </summary>
        public bool str(params string[] texts)
        {
            // The height of a two-character sample in the item font serves as the blank-line
            // height.
            SizeF sz = g.MeasureString("中国", ps.itemFont);
            switch (texts.Length)
            {
                case 0:
                    if (curY + sz.Height > bottom)
                        return false;
                    curY += sz.Height;
                    break;
                case 1:
                    sz = g.MeasureString(texts[0], ps.itemFont, Convert.ToInt32(width));
                    if (curY + sz.Height > bottom)
                        return false;
                    rc.X = left;
                    rc.Width = width;
                    rc.Y = curY;
                    rc.Height = sz.Height;
                    rc_str(texts[0], ps.itemFont, ps.itemColor, StringAlignment.Near);
                    curY += sz.Height;
                    break;
                default:
                    // With a width of 600, the label column is 210 wide and the value column 390.
                    float szItem = width * 0.35f, szValue = width - szItem;
                    sz = g.MeasureString(texts[0], ps.itemFont, Convert.ToInt32(szItem));
                    SizeF sz1 = new SizeF(szValue, 0f);
                    float[] values = new float[0];
                    for (int i = 1; i < texts.Length; i++)
                    {
                        SizeF sz0 = g.MeasureString(texts[i], ps.valueFont, Convert.ToInt32(szValue));
                        sz1.Height += sz0.Height;
                        prinolio.g.Append(ref values, sz0.Height);
                    }
                    float lfHeight = Math.Max(sz.Height, sz1.Height);
                    if (curY + lfHeight > bottom)
                        return false;
                    rc.X = left;
                    rc.Width = szItem;
                    rc.Y = curY;
                    rc.Height = sz.Height;
                    rc_str(texts[0], ps.itemFont, ps.itemColor, StringAlignment.Near);
                    rc.X = rc.Right;
                    rc.Width = szValue;
                    for (int i = 1; i < texts.Length; i++)
                    {
                        // Each value line uses its own measured height, so wrapped values stack
                        // without overlapping.
                        rc.Height = values[i - 1];
                        rc_str(texts[i], ps.valueFont, ps.valueColor, StringAlignment.Near);
                        rc.Y += values[i - 1];
                    }
                    curY += lfHeight;
                    break;
            }
            return true;
        }

        float tableValueH;
        /// <summary>
        /// Draws a centred title, placed beside the pattern image when ps.pattern exists and the
        /// title fits there, otherwise on a full-width line. The title drops below the image when
        /// lfImg passes 90% of the width or when the title, wrapped in the remaining space, is
        /// taller than the image. curY ends below whichever is lower.
        /// </summary>
        public void title(string text)
        {
            float lfImg = left, curYImg = curY;
            if (File.Exists(ps.pattern))
            {
                Image img = Image.FromFile(ps.pattern);
                g.DrawImage(img, lfImg, curYImg);
                lfImg += img.Width;
                curYImg += img.Height;
                rc.Height = img.Height;
                rc.Width = right - lfImg;
                if (lfImg > width * 0.9f)
                {
                    lfImg = left;
                    curY += img.Height;
                    rc.Height = 0;
                }
                else
                {
                    SizeF sz = g.MeasureString(text, ps.titleFont, (int)rc.Width);
                    if (sz.Height > img.Height)
                    {
                        lfImg = left;
                        curY += img.Height;
                        rc.Height = 0;
                    }
                }
            }
            else
                rc.Height = 0;

            rc.X = lfImg;
            rc.Y = curY;
            if (rc.Height <= 0)
            {
                // rc.Width is set to the full width inside the call, so a title on its own line is
                // centred across the whole margin box.
                SizeF sz = g.MeasureString(text, ps.titleFont, (int)(rc.Width = width));
                rc.Height = sz.Height;
            }
            sb.Color = ps.titleColor;
            sf.Alignment = sf.LineAlignment = StringAlignment.Center;
            g.DrawString(text, ps.titleFont, sb, rc, sf);
            curY += rc.Height;
        }

        /// <summary>
        /// Collects the visible entries of wci, adds a 40-wide NO column in front when withNO is
        /// set, and draws their header row centred between two rules. Returns true, with nothing
        /// drawn, when no column is visible. cis and lfBegin give the caller the final widths and
        /// the table's left edge for the row str overloads.
        /// </summary>
        public bool wiHeader_jump0(bool withNO, gvColumnItem[] wci, out float lfBegin, out gvColumnItem[] cis, params string[] customs)
        {
            lfBegin = left;
            cis = new gvColumnItem[0];
            for (int i = 0; i < wci.Length; i++)
                if (wci[i].visible)
                    prinolio.g.Append(ref cis, wci[i].Clone());
            if (cis.Length == 0)
                return true;

            if (withNO)
            {
                int k = cis.Length;
                Array.Resize(ref cis, k + 1);
                for (int j = k; j > 0; j--)
                    cis[j] = cis[j - 1];
                cis[0] = new gvColumnItem();
                cis[0].clm_name = "NO";
                cis[0].width = 40;
            }

            float szTotal = 0, hHeader = 0;
            for (int i = 0; i < cis.Length; i++)
            {
                if (cis[i].clm != null)
                {
                    cis[i].header = cis[i].clm.HeaderText;
                    cis[i].width = cis[i].clm.Width;
                }
                if (customs.Length != 0 && cis[i].clm_name.StartsWith("crltCustom"))
                {
                    // The index follows the crltCustom prefix: crltCustom0 takes customs[0], and
                    // with only two customs crltCustom2 becomes Custom3.
                    int idx = int.Parse(cis[i].clm_name.Remove(0, "crltCustom".Length));
                    if (idx < customs.Length)
                        cis[i].header = customs[idx];
                    else
                        cis[i].header = "Custom" + (idx + 1);
                }

                SizeF szHeader = g.MeasureString(cis[i].header, ps.valueFont);
                szTotal += cis[i].width;
                hHeader = Math.Max(hHeader, szHeader.Height);
            }
            // With a 14-unit header and tableValueH still at -1, the check needs 5 + 14 + 4 + (-1
            // + 3) = 25 units above bottom.
            float lfLineHeight = 5 + hHeader + 4;
            {
                lfLineHeight += tableValueH + 3; // 额外留出3个点, 免输出最末一行内容后直接被移动到底边缘
            }
            if (curY + lfLineHeight >= bottom)
                return false;
            // Columns wider than the margin are all scaled by one factor; 800 units of columns on
            // a width of 600 each shrink by 0.75.
            if (szTotal > width)
            {
                float shrink = width / szTotal;
                szTotal = 0;
                for (int i = 0; i < cis.Length; i++)
                {
                    cis[i].width *= shrink;
                    szTotal += cis[i].width;
                }
            }

            // Centres the table: left1 is the space on each side and is passed as both rule
            // insets, so 500 units of columns on a width of 600 gives 50.
            float left1 = (width - szTotal) / 2;
            lfBegin += left1;
            line(2, ref curY, true, left1, left1);

            left1 += left;
            rc.Y = curY - 2;
            rc.Height = hHeader;
            sf.LineAlignment = sf.Alignment = StringAlignment.Center;
            sb.Color = Color.Black;
            for (int i = 0; i < cis.Length; i++)
            {
                rc.X = left1;
                left1 += rc.Width = cis[i].width;
                g.DrawString(cis[i].header, ps.valueFont, sb, rc, sf);
            }
            curY += hHeader;
            left1 = (width - szTotal) / 2;
            line(1, ref curY, true, left1, left1);
            return true;
        }

        /// <summary>
        /// Takes the grid's current column items, drops the invisible ones and passes the rest to
        /// wiHeader_jump0 for drawing. Returns true, with nothing drawn, when no column is visible.
        /// </summary>
        public bool gvHeader_jump0(bool withNO, myGridView gv, out float lfBegin, out gvColumnItem[] cis, params string[] customs)
        {
            lfBegin = left;
            gvColumnItem[] print = gv.RetCurrentCI(true);
            for (int i = 0; i < print.Length; i++)
                if (!print[i].visible)
                {
                    prinolio.g.RemoveAt(ref print, i);
                    i--;
                }
            cis = print;
            if (print.Length == 0)
                return true;

            return wiHeader_jump0(withNO, print, out lfBegin, out cis, customs);
        }
        /// <summary>
        /// Draws a header for the grid's visible columns, with the NO column in front set to the
        /// grid's row-header width. A column name without a NUL gets one cell of full header
        /// height. Names holding a NUL form two-level headers: consecutive columns with the same
        /// group label share one underlined caption spanning their widths, with each column's own
        /// caption below it.
        /// </summary>
        public bool gvHeader_smy(myGridView gv, out float lfBegin, out gvColumnItem[] cis)
        {
            lfBegin = left;
            int k = 0;
            // cis is sized for every column and then trimmed to the k visible ones.
            cis = new gvColumnItem[gv.ColumnCount];
            for (int i = 0; i < cis.Length; i++)
            {
                DataGridViewColumn c = gv.RetColumn(i);
                if (!c.Visible)
                    continue;
                string n = c.Name;
                gvColumnItem it = new gvColumnItem();
                it.clm = c;
                it.visible = c.Visible;
                it.clm_name = n;
                it.format = c.DefaultCellStyle.Format;
                cis[k++] = it;
            }
            Array.Resize(ref cis, k);
            if (k == 0)
                return true;

            {
                int k1 = cis.Length;
                Array.Resize(ref cis, k1 + 1);
                for (int j = k1; j > 0; j--)
                    cis[j] = cis[j - 1];
                cis[0] = new gvColumnItem();
                cis[0].clm_name = "NO";
                cis[0].width = gv.RowHeadersWidth;
            }

            float szTotal = 0, hHeader = 0, hHeader2 = 0;
            for (int i = 0; i < cis.Length; i++)
            {
                if (cis[i].clm != null)
                {
                    cis[i].header = cis[i].clm.HeaderText;
                    cis[i].width = cis[i].clm.Width;
                }
                // hHeader tracks single-level captions and hHeader2 the lower text of two-level
                // ones; hHeader2 then gains a tableValueH band plus 2.
                if (!cis[i].clm_name.Contains("\0"))
                {
                    SizeF szHeader = g.MeasureString(cis[i].header, ps.valueFont);
                    hHeader = Math.Max(hHeader, szHeader.Height);
                }
                else
                {
                    SizeF szHeader = g.MeasureString(cis[i].header, ps.valueFont);
                    hHeader2 = Math.Max(hHeader2, szHeader.Height);
                }

                szTotal += cis[i].width;
            }
            hHeader2 += tableValueH + 2;
            // With hHeader 16, hHeader2 14 and tableValueH 15, hHeader2 becomes 31 and the row is
            // 31 tall.
            float lfLineHeight = Math.Max(hHeader, hHeader2);
            if (curY + lfLineHeight + 4 + tableValueH + 3 >= bottom) // 额外留出3个点, 免输出最末一行内容后直接被移动到底边缘
                return false;
            if (szTotal > width)
            {
                float shrink = width / szTotal;
                szTotal = 0;
                for (int i = 0; i < cis.Length; i++)
                {
                    cis[i].width *= shrink;
                    szTotal += cis[i].width;
                }
            }

            float left1 = (width - szTotal) / 2;
            lfBegin += left1;
            line(2, ref curY, true, left1, left1);

            left1 += left;
            rc.Y = curY - 2;
            sf.LineAlignment = sf.Alignment = StringAlignment.Center;
            sb.Color = Color.Black;
            pen.Width = 1;
            {
                string clm1 = null;
                // When general is set, the text before the NUL is the group caption and the column
                // header sits below it. Otherwise the header is the group caption and the text
                // after the NUL sits below it.
                bool bIncludeGeneral = gv.gccInfo.general;
                for (int i = 0; i < cis.Length; i++)
                {
                    rc.X = left1;
                    left1 += rc.Width = cis[i].width;
                    if (!cis[i].clm_name.Contains("\0"))
                    {
                        rc.Height = lfLineHeight;
                        g.DrawString(cis[i].header, ps.valueFont, sb, rc, sf);
                    }
                    else if (bIncludeGeneral)
                    {
                        string clm = cis[i].clm_name.Split('\0')[0];
                        // clm1 holds the last group caption drawn, so each run of adjacent columns
                        // with the same label is captioned once.
                        if (clm != clm1)
                        {
                            clm1 = clm;
                            RectangleF r = rc;
                            for (int j = i + 1; j < cis.Length; j++)
                            {
                                string clm_j = cis[j].clm_name.Split('\0')[0];
                                if (clm_j == clm)
                                    r.Width += cis[j].width;
                                else
                                    break;
                            }
                            r.Height = tableValueH;
                            g.DrawString(clm1, ps.valueFont, sb, r, sf);
                            g.DrawLine(pen, r.Left + 2, r.Bottom, r.Right - 2, r.Bottom);
                        }

                        RectangleF rc1 = rc;
                        rc1.Y = curY + tableValueH;
                        rc1.Height = hHeader2 - tableValueH;
                        g.DrawString(cis[i].header, ps.valueFont, sb, rc1, sf);
                    }
                    else
                    {
                        string clm = cis[i].header;
                        if (clm != clm1)
                        {
                            clm1 = clm;
                            RectangleF r = rc;
                            for (int j = i + 1; j < cis.Length; j++)
                            {
                                string clm_j = cis[j].header;
                                if (clm_j == clm)
                                    r.Width += cis[j].width;
                                else
                                    break;
                            }
                            r.Height = hHeader2 - tableValueH - 2;
                            g.DrawString(clm1, ps.valueFont, sb, r, sf);
                            g.DrawLine(pen, r.Left + 2, r.Bottom+1, r.Right - 2, r.Bottom + 1);
                        }

                        RectangleF rc1 = rc;
                        rc1.Y = curY + hHeader2 - tableValueH;
                        rc1.Height = tableValueH;
                        g.DrawString(cis[i].clm_name.Split('\0')[1], ps.valueFont, sb, rc1, sf);
                    }
                }
                // Every column's cell shares the row height lfLineHeight.
                curY += lfLineHeight;
            }
            left1 = (width - szTotal) / 2;
            line(1, ref curY, true, left1, left1);
            return true;
        }

        /// <summary>
        /// Produces width and alignment arrays, parallel to cis, for the row str overloads. A
        /// column with no grid column, such as the NO column, is centred; every other column
        /// follows its grid column's default cell alignment.
        /// </summary>
        public void conv(gvColumnItem[] cis, out float[] widths, out StringAlignment[] aligns)
        {
            widths = new float[cis.Length];
            aligns = new StringAlignment[cis.Length];
            for (int i = 0; i < cis.Length; i++)
            {
                widths[i] = cis[i].width;
                aligns[i] = StringAlignment.Far;
                if (cis[i].clm == null)
                    aligns[i] = StringAlignment.Center;
                else
                    aligns[i] = conv(cis[i].clm.DefaultCellStyle.Alignment);
            }
        }
        /// <summary>
        /// Keeps only the horizontal part of the grid alignment; right-aligned and unset values
        /// both become Far.
        /// </summary>
        public StringAlignment conv(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.TopLeft:
                    return StringAlignment.Near;
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                    return StringAlignment.Center;
                default:
                    return StringAlignment.Far;
            }
        }
        /// <summary>
        /// Draws one table row from lfBegin using the given widths and alignments, and empty texts
        /// still take up their column width. The row height is the tallest non-empty text, measured
        /// unwrapped; the method returns false without drawing when the row would pass bottom. A
        /// row of only empty texts has height 0 and leaves curY unchanged.
        /// </summary>
        public bool str(float lfBegin, float[] widths, StringAlignment[] aligns, string[] texts, Font font, Color color)
        {
            float height = 0;
            for (int i = 0; i < texts.Length; i++)
            {
                if (string.IsNullOrEmpty(texts[i]))
                    continue;
                SizeF sz = g.MeasureString(texts[i], font);
                height = Math.Max(height, sz.Height);
            }
            if (curY + height > bottom)
                return false;
            rc.Y = curY;
            rc.Height = height;
            for (int i = 0; i < texts.Length; i++)
            {
                rc.X = lfBegin;
                rc.Width = widths[i];
                lfBegin += widths[i];
                if (string.IsNullOrEmpty(texts[i]))
                    continue;
                rc_str(texts[i], font, color, aligns[i]);
            }
            curY += height;
            return true;
        }

        /// <summary>
        /// Works like the single-colour row overload, except that texts[i] is drawn in colors[i].
        /// </summary>
        public bool str(float lfBegin, float[] widths, StringAlignment[] aligns, string[] texts, Color[] colors, Font font)
        {
            float height = 0;
            for (int i = 0; i < texts.Length; i++)
            {
                if (string.IsNullOrEmpty(texts[i]))
                    continue;
                SizeF sz = g.MeasureString(texts[i], font);
                height = Math.Max(height, sz.Height);
            }
            if (curY + height > bottom)
                return false;
            rc.Y = curY;
            rc.Height = height;
            for (int i = 0; i < texts.Length; i++)
            {
                rc.X = lfBegin;
                rc.Width = widths[i];
                lfBegin += widths[i];
                if (string.IsNullOrEmpty(texts[i]))
                    continue;
                rc_str(texts[i], font, colors[i], aligns[i]);
            }
            curY += height;
            return true;
        }

        /// <summary>
        /// Sets dis.dskRC to a ps.graphSize rectangle centred horizontally at curY, calls dis.Draw,
        /// and advances curY by the graph height plus 3. When must is set the graph is drawn even
        /// if it passes bottom.
        /// </summary>
        public bool graph(bool must, prinolio.display.frameDis dis)
        {
            float lfLeft = left + (width - ps.graphSize.Width) / 2;
            if (!must && curY + ps.graphSize.Height > bottom)
                return false;
            dis.dskRC = new Rectangle((int)lfLeft, (int)curY, ps.graphSize.Width, ps.graphSize.Height);
            dis.Draw(g);
            curY += ps.graphSize.Height + 3;
            return true;
        }
    }
}
