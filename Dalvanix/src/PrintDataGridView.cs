using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Dalvanix
{
    /// <summary>
    /// Prints the rows of a DataGridView page by page; the next row to print is kept between pages.
    /// </summary>
    public class PrintDataGridView
    {
        private int rowIndex = 0;

        /// <summary>
        /// Draws rows from y down to the bottom margin and advances y. Returns true once the last
        /// row is printed (the next call starts again at the first row), false when a new page is needed.
        /// </summary>
        public bool PrintPage(DataGridView dgv, bool header, PrintPageEventArgs e, int x, ref int y)
        {
            if (header)
                y += PrintRow(dgv, null, e.Graphics, x, y);
            int printed = 0;
            for (; rowIndex < dgv.Rows.Count; rowIndex++)
            {
                DataGridViewRow row = dgv.Rows[rowIndex];
                if (row.IsNewRow || !row.Visible) continue;
                // At least one row goes on each page, so a tall row cannot page forever.
                if (printed > 0 && y + row.Height > e.MarginBounds.Bottom) return false;
                y += PrintRow(dgv, row, e.Graphics, x, y);
                printed++;
            }
            rowIndex = 0;
            return true;
        }

        /// <summary>
        /// Draws one row (or the column headers when row is null) in bordered cells of the
        /// on-screen column widths and returns its height.
        /// </summary>
        private int PrintRow(DataGridView dgv, DataGridViewRow row, Graphics g, int x, int y)
        {
            int height = row == null ? dgv.ColumnHeadersHeight : row.Height;
            Font font = row == null ? dgv.ColumnHeadersDefaultCellStyle.Font ?? dgv.Font : dgv.Font;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (!col.Visible) continue;
                string text = row == null ? col.HeaderText : Convert.ToString(row.Cells[col.Index].FormattedValue);
                Rectangle rect = new Rectangle(x, y, col.Width, height);
                g.DrawRectangle(Pens.Black, rect);
                g.DrawString(text, font, Brushes.Black, rect, new StringFormat { LineAlignment = StringAlignment.Center });
                x += col.Width;
            }
            return height;
        }
    }
}
