/*
 * Parses a line-based instrument report and prints it page by page. InitIC splits the text into
 * non-empty lines, and PrintIC walks them from the saved cursor i1: plain lines print as
 * label/value rows, and tagged lgTable blocks are collected into IcTable objects. At each table's
 * end tag the collected cells are measured, split into column groups that fit the page width, and
 * printed as grid rows through cstr; any style other than None is also drawn as a graph through
 * the icdis instance. PrintIC returns false when the next piece does not fit, and the cursors i1,
 * ip and i2 and the computed parts are kept, so the next call on a new page resumes at the same
 * line. str, cstr and rc_str share the rc rectangle and the brush and format fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using static prinolio.myTxt;
using prinolio.print;
using prinolio.display;

namespace prinolio.cdf
{
    public class SOLMETEC001 : IicParser
    {
        /// <summary>
        /// Graph renderer reused for every table; its auxStyle, icTables and dskRC are set just
        /// before each Draw.
        /// </summary>
        icdis dis = new icdis(null);

        /// <summary>
        /// Line separator for InitIC and cell separator for untagged lines; both are arrays because
        /// the string.Split overloads with StringSplitOptions used here take string arrays.
        /// </summary>
        string[] RN = new string[] { "\r\n" };
        string[] CL = new string[] { "|" };

        /// <summary>
        /// Tag prefixes for a table's start (style|name|unit), its header row, each data row and
        /// its end; the tag is removed and the rest split on '|'.
        /// </summary>
        const string lgName = "[lgTable.Name]";
        const string lgTitle = "[lgTable.Title]";
        const string lgRow = "[lgTable.Row]";
        const string lgEnd = "[lgTable.End]";

        public string Name { get { return "SOLMETEC001"; } }

        /// <summary>
        /// Report lines and the index of the next one to process; i1 is kept between PrintIC calls,
        /// so after a page break the line that did not fit is processed again.
        /// </summary>
        string[] lines;
        int i1;
        /// <summary>
        /// Every table finished so far, exposed through icTables and reset to empty by InitIC.
        /// </summary>
        IcTable[] tables;

        public IcTable[] icTables { get { return tables; } }

        IcTable icTable;
        /// <summary>
        /// Running start time for icProgTemp/icProgWave rows; each such row adds its duration to
        /// it.
        /// </summary>
        float time;
        /// <summary>
        /// curpar collects the header and data cells of the table in progress; parts holds its
        /// column groups once the end tag is reached, and ip/i2 are the group and row being
        /// printed, both kept across page breaks.
        /// </summary>
        part curpar;
        part[] parts;
        int ip;
        int i2;

        /// <summary>
        /// A group of consecutive table columns printed together: from is the first source column,
        /// widths and aligns hold one entry per column, and lines holds one cell array per printed
        /// row.
        /// </summary>
        class part
        {
            public float[] widths;
            public StringAlignment[] aligns;
            string[] items;

            /// <summary>
            /// Cells are added one at a time with line_append and committed as a row by
            /// Line_finish, which ignores a call with no pending cells.
            /// </summary>
            public void line_append(string item) { g.Append(ref items, item); }
            public void Line_finish() { if (items != null) lines.Add(items); items = null; }

            public List<string[]> lines = new List<string[]>();
            public int from = 0;
        };

        /// <summary>
        /// With name set, the first line is replaced by an info header followed by the parser name,
        /// which later prints as a label/value row; otherwise the first line is dropped. An input
        /// with no non-empty lines returns before tables and i1 are reset.
        /// </summary>
        public void InitIC(option opt, string ic, bool name)
        {
            dis.opt = opt;
            lines = ic.Split(RN, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
                return;

            if (name)
                lines[0] = "{" + Prinolio.IcInfo + "}|" + Name;
            else
                g.RemoveAt(ref lines, 0);

            tables = new IcTable[0];
            i1 = 0;
        }

        /// <summary>
        /// Returns true when every line has been printed; false means curY would pass
        /// bounds.Bottom, and i1 still points at the unfinished line.
        /// </summary>
        public bool PrintIC(Graphics g, pageset ps, Rectangle bounds, ref float curY)
        {
            for (; i1 < lines.Length; i1++)
            {
                string line = lines[i1];

                if (line.StartsWith(lgName))
                {
                    line = line.Remove(0, lgName.Length);
                    string[] texts = line.Split('|');
                    // A name line needs at least a style and a name; a shorter line is skipped and
                    // the previous table state stays.
                    if (texts.Length < 2)
                        continue;

                    // Starting a table resets all per-table state, so processing this line again
                    // after a page break starts the table over.
                    icTable = new IcTable();
                    curpar = new part();

                    parts = null;
                    ip = i2 = 0;
                    time = 0;

                    // An unrecognised style string leaves the style IcTable starts with.
                    switch (texts[0])
                    {
                        case "None": icTable.style = AuxStyle.None; break;
                        case "icGradient": icTable.style = AuxStyle.icGradient; break;
                        case "icFlowRate": icTable.style = AuxStyle.icFlowRate; break;
                        case "icProgTemp": icTable.style = AuxStyle.icProgTemp; break;
                        case "icProgWave": icTable.style = AuxStyle.icProgWave; break;
                    }
                    icTable.name = texts[1].Trim();
                    icTable.unit = texts.Length >= 3 ? texts[2].Trim() : "";

                    // 名称：仪器表名称
                    if (!cstr(g, ps, bounds, true, ref curY, new float[] { bounds.Width }, new StringAlignment[] { StringAlignment.Center }, new string[] { icTable.name + "     " + icTable.unit }))
                        return false;

                    // Only the style is set here; the graph itself is drawn at the end tag.
                    dis.auxStyle = icTable.style;
                }
                else if (line.StartsWith(lgTitle))
                {
                    line = line.Remove(0, lgTitle.Length);
                    string[] texts = line.Split('|');
                    // Header cells are trimmed and cut at their first line feed so each header
                    // prints on one line.
                    for (int i = 0; i < texts.Length; i++)
                    {
                        texts[i] = texts[i].Trim();
                        int ii = texts[i].IndexOf("\n");
                        if (ii >= 0)
                            texts[i] = texts[i].Remove(ii);
                    }
                    // The header row is stored as row 0 of the grid, and its cells after the first
                    // also become icTable.abcd labels, as many as that array holds; e.g.
                    // 'Time|A|B' sets abcd[0]='A' and abcd[1]='B'.
                    curpar.lines.Add(texts);

                    // title
                    for (int i = 1; i < texts.Length; i++)
                        if (i - 1 < icTable.abcd.Length)
                            icTable.abcd[i - 1] = texts[i];
                }
                else if (line.StartsWith(lgRow))
                {
                    // Rows before any name line are ignored.
                    if (icTable == null)
                        continue;

                    line = line.Remove(0, lgRow.Length);
                    string[] text = line.Split('|');
                    curpar.lines.Add(text);

                    float[] flts = new float[text.Length];
                    // A cell that does not parse as a float becomes 0.
                    for (int i = 0; i < text.Length; i++)
                        float.TryParse(text[i].Trim(), out flts[i]);

                    switch (icTable.style)
                    {
                        // Program rows are value|duration pairs turned into a step curve, two
                        // points with the same value at the old and new time; e.g. rows '100|5'
                        // and '150|3' give (0,100),(5,100),(5,150),(8,150). These rows need at
                        // least two cells.
                        case AuxStyle.icProgTemp:
                        case AuxStyle.icProgWave:
                            icTable.Append(new IcRow(new float[] { time, flts[0] }));
                            time += flts[1];
                            icTable.Append(new IcRow(new float[] { time, flts[0] }));
                            break;

                        // Other styles store all parsed cells as one row.
                        default:
                            icTable.Append(new IcRow(flts));
                            break;
                    }
                }
                else if (line.StartsWith(lgEnd))
                {
                    // 观察，计算分割文字
                    // 确定 widths
                    int count = curpar.lines[0].Length;
                    // The column count comes from the first collected line, normally the header;
                    // each width becomes the widest cell in that column plus 6, and missing cells
                    // are measured as '*'.
                    float[] widths = new float[count];
                    StringAlignment[] aligns = new StringAlignment[count];
                    for (int i = 0; i < count; i++)
                        aligns[i] = StringAlignment.Center;

                    float totalW = 0;
                    for (int i = 0; i < curpar.lines.Count; i++)
                    {
                        Font font = i == 0 ? ps.itemFont : ps.valueFont;
                        for (int j = 0; j < count; j++)
                        {
                            string text = j < curpar.lines[i].Length ? curpar.lines[i][j] : "*";
                            float w = g.MeasureString(text, font).Width;
                            // totalW adds the running column maximum for every cell of every line,
                            // and it is compared with the page width below.
                            totalW += widths[j]
                                    = Math.Max(widths[j], w + 6);

                            // The header row is skipped here; a column switches to left alignment
                            // for good once a data cell longer than two characters does not parse
                            // as a number, e.g. 'Ramp' but not '12.5'.
                            if (i != 0 && aligns[j] == StringAlignment.Center)
                                aligns[j] = text.Length > 2 && !float.TryParse(text, out w) ? StringAlignment.Near : StringAlignment.Center;
                        }
                    }

                    // parts stays set after a page break, so processing the end tag again reuses
                    // the groups and the ip/i2 cursors instead of rebuilding them. The else below
                    // belongs to the width test, not to this null test.
                    if(parts==null)
                    if (totalW > bounds.Width)
                    {
                        // Columns are packed greedily from the left: e.g. widths 200,200,200 in a
                        // 500-wide area give groups 0..1 and 2..2.
                        part p1 = new part();

                        prinolio.g.Append(ref parts, p1);
                        totalW = widths[0];
                        for (int i = 1; i < widths.Length; i++)
                            if (totalW + widths[i] > bounds.Width)
                            {
                                p1 = new part();

                                prinolio.g.Append(ref parts, p1);
                                p1.from = i;
                                totalW = widths[i];
                            }
                            else
                                totalW += widths[i];

                        for (int i = 0; i < parts.Length; i++)
                        {
                            int i_from = parts[i].from;
                            // A group ends just before the next group's start column; the last
                            // group runs to the final column.
                            int i_to = i < parts.Length - 1 ? parts[i + 1].from - 1 : widths.Length - 1;

                            for (int j = 0; j < curpar.lines.Count; j++)
                            {
                                // Each source row becomes one row of every group, so the header
                                // stays row 0; widths and aligns are rebuilt for each row with the
                                // same values.
                                int wid_and_ais_length = i_to - i_from + 1;
                                parts[i].widths = new float[wid_and_ais_length];
                                parts[i].aligns = new StringAlignment[wid_and_ais_length];

                                int tt = 0;
                                for (int k = i_from; k <= i_to; k++)
                                {
                                    string text = k < curpar.lines[j].Length ? curpar.lines[j][k] : "*";
                                    parts[i].line_append(text);

                                    parts[i].widths[tt] = widths[k];
                                    parts[i].aligns[tt] = aligns[k];

                                    tt++;
                                }

                                parts[i].Line_finish();
                            }
                        }
                    }
                    else
                    {
                        // When the table fits, the collected lines print as a single group.
                        curpar.widths = widths;
                        curpar.aligns = aligns;
                        parts = new part[] { curpar };
                    }

                    // Group rows print in order, the first row of each group in header style; a
                    // row that does not fit leaves ip and i2 on it for the next page.
                    for (; ip < parts.Length; ip++)
                    {
                        for (; i2 < parts[ip].lines.Count; i2++)
                            if (!cstr(g, ps, bounds, i2 == 0, ref curY, parts[ip].widths, parts[ip].aligns, parts[ip].lines[i2]))
                                return false;

                        i2 = 0;
                    }

                    //最后打印表格
                    if (icTable == null)
                        continue;

                    // Tables whose icTable.crs is empty are neither stored nor drawn.
                    if (icTable.crs.Length == 0)
                        continue;

                    // The graph space is checked before Finish and Append, so a table whose graph
                    // moves to the next page is not added to tables twice when this line is
                    // processed again.
                    if (icTable.style != AuxStyle.None && curY + ps.graphSize.Height > bounds.Bottom)
                        return false;

                    icTable.Finish();
                    prinolio.g.Append<IcTable>(ref tables, icTable);
                    // Tables with style None are stored but get no graph.
                    if (icTable.style == AuxStyle.None)
                        continue;

                    // The graph is centred horizontally at ps.graphSize and followed by a 3-unit
                    // gap.
                    float xtable = bounds.Left + (bounds.Width - ps.graphSize.Width) / 2;
                    if (curY + ps.graphSize.Height > bounds.Bottom)
                        return false;

                    dis.cur.icTables = new IcTable[] { icTable };

                    dis.dskRC = new Rectangle((int)xtable, (int)curY, ps.graphSize.Width, ps.graphSize.Height);

                    dis.Draw(g);

                    curY += ps.graphSize.Height + 3;
                }
                else
                {
                    // Untagged lines are split on '|' with empty cells removed and printed through
                    // str.
                    string[] texts = line.Split(CL, StringSplitOptions.RemoveEmptyEntries);
                    if (!str(g, ps, bounds, ref curY, texts))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Prints one label row. No cells gives a blank line the height of a sample text; one cell
        /// wraps across the full width; more cells put the first in the left 35% and stack the rest
        /// in the right 65%, each at its wrapped height. E.g. width 400 gives a 140 label column
        /// and a 260 value column, and curY advances by the taller side.
        /// </summary>
        bool str(Graphics g, pageset ps, Rectangle bounds, ref float curY, params string[] texts)
        {
            SizeF size = g.MeasureString("中国", ps.itemFont);

            switch (texts.Length)
            {
                case 0:
                    if (curY + size.Height > bounds.Bottom)
                        return false;
                    curY += size.Height;
                    break;

                case 1:
                    size = g.MeasureString(texts[0], ps.itemFont, Convert.ToInt32(bounds.Width));
                    if (curY + size.Height > bounds.Bottom)
                        return false;
                    // rc is the shared field that rc_str draws into, so it is set before every
                    // call.
                    rc.X = bounds.Left;
                    rc.Width = bounds.Width;
                    rc.Y = curY;
                    rc.Height = size.Height;
                    rc_str(g, texts[0], ps.itemFont, ps.itemColor, StringAlignment.Near);
                    curY += size.Height;
                    break;

                default:
                    float item = bounds.Width * 0.35f, value = bounds.Width - item;
                    size = g.MeasureString(texts[0], ps.itemFont, Convert.ToInt32(item));
                    SizeF total = new SizeF(value, 0);
                    float[] hs = new float[0];
                    for (int i = 1; i < texts.Length; i++)
                    {
                        SizeF ss = g.MeasureString(texts[i], ps.valueFont, Convert.ToInt32(value));
                        total.Height += ss.Height;
                        prinolio.g.Append(ref hs, ss.Height);
                    }
                    float high = Math.Max(size.Height, total.Height);
                    if (curY + high > bounds.Bottom)
                        return false;
                    rc.X = bounds.Left;
                    rc.Width = item;
                    rc.Y = curY;
                    rc.Height = size.Height;
                    rc_str(g, texts[0], ps.itemFont, ps.itemColor, StringAlignment.Near);
                    rc.X = rc.Right;
                    rc.Width = value;
                    for (int i = 1; i < texts.Length; i++)
                    {
                        rc.Height = hs[i - 1];
                        rc_str(g, texts[i], ps.valueFont, ps.valueColor, StringAlignment.Near);
                        rc.Y += hs[i - 1];
                    }
                    curY += high;
                    break;
            }

            return true;
        }

        SolidBrush sb = new SolidBrush(Color.Black);
        StringFormat sf = new StringFormat();
        RectangleF rc;
        RectangleF temp;

        /// <summary>
        /// Prints one grid row with fixed column widths: only the text heights are measured, and
        /// the row height is the tallest cell. Returns false without drawing when that height would
        /// pass bounds.Bottom.
        /// </summary>
        bool cstr(Graphics g, pageset ps, Rectangle bounds, bool item, ref float curY, float[] widths, StringAlignment[] aligns, params string[] texts)
        {
            Font font = item ? ps.itemFont : ps.valueFont;
            Color color = item ? ps.itemColor : ps.valueColor;

            SizeF total = new SizeF(0, 0);
            float[] ws = new float[0];
            for (int i = 0; i < texts.Length && i < widths.Length; i++)
            {
                SizeF ss = g.MeasureString(texts[i], font);
                // The measured width is replaced by the column width, so ws holds one width for
                // each cell that both arrays cover.
                total.Width += ss.Width = widths[i];
                total.Height = Math.Max(total.Height, ss.Height);
                prinolio.g.Append(ref ws, ss.Width);
            }

            if (curY + total.Height > bounds.Bottom)
                return false;

            // 必要时缩小字号
            if (total.Width > bounds.Width)
            {
                // Only the column widths shrink, all by the same factor, and the font stays the
                // same: e.g. 300+300 in a 400-wide area scales each column to 200.
                float k = bounds.Width / total.Width;
                for (int i = 0; i < ws.Length; i++)
                    ws[i] *= k;
                total.Width = bounds.Width;
            }

            // The row is centred horizontally in bounds.
            rc.X = bounds.Left + (bounds.Width - total.Width) / 2;
            rc.Y = curY;
            rc.Height = total.Height;
            for (int i = 0; i < ws.Length; i++)
            {
                rc.Width = ws[i];
                // Header rows are always centred; left-aligned cells are inset 3 units by shifting
                // rc and then restoring it from temp.
                StringAlignment sa = item ? StringAlignment.Center : aligns[i];
                if (sa == StringAlignment.Near) { temp = rc; rc.X += 3; }
                rc_str(g, texts[i], font, color, sa);
                if (sa == StringAlignment.Near) rc = temp;
                rc.X += ws[i];
            }
            curY += total.Height;

            return true;
        }

        /// <summary>
        /// Draws text in the current rc with the given horizontal alignment, centred vertically,
        /// reusing one brush and one format object.
        /// </summary>
        void rc_str(Graphics g, string text, Font font, Color color, StringAlignment align)
        {
            sb.Color = color;
            sf.Alignment = align;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(text, font, sb, rc, sf);
        }
    }
}
