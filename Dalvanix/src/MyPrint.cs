using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Dalvanix
{
    /// <summary>
    /// Page-by-page print steps for a PrintPage handler. Each step moves y down and, once done,
    /// increments index so the handler goes on to the next step.
    /// </summary>
    public class MyPrint
    {
        private PrintDataGridView printDgv = new PrintDataGridView();

        public void PrintText(string text, Font font, Brush brush, PrintPageEventArgs e, ref int x, ref int y, ref int index)
        {
            e.Graphics.DrawString(text, font, brush, x, y);
            y += (int)e.Graphics.MeasureString(text, font).Height;
            index++;
        }

        /// <summary>
        /// Prints as many rows as fit on the page (with the column headers when header is true)
        /// and asks for more pages until every row is printed.
        /// </summary>
        public void PrintDgv(DataGridView dgv, bool header, PrintPageEventArgs e, ref int x, ref int y, ref int index)
        {
            bool done = printDgv.PrintPage(dgv, header, e, x, ref y);
            e.HasMorePages = !done;
            if (done) index++;
        }
    }
}
