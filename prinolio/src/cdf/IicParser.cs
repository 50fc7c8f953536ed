using System;
using prinolio.print;
using System.Drawing;

namespace prinolio.cdf
{
    /// <summary>
    /// A parser for partial external option
    /// </summary>
    public interface IicParser
    {
        /// <summary>
        /// The name of this external part
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Define a set of tables in option pages
        /// </summary>
        IcTable[] icTables { get; }
        /// <summary>
        /// Initialize the external part
        /// </summary>
        /// <param name="opt">The host of the part</param>
        /// <param name="ic">Brief information of the part</param>
        /// <param name="name">Sender</param>
        void InitIC(option opt, string ic, bool name);
        /// <summary>
        /// Print the external part with partial information
        /// </summary>
        /// <param name="g">Graphics to print</param>
        /// <param name="ps">Pageset</param>
        /// <param name="bounds">Area to print in</param>
        /// <param name="curY">Boundary</param>
        /// <returns>Boolean value deciding whether to continue printing</returns>
        bool PrintIC(System.Drawing.Graphics g, pageset ps, Rectangle bounds, ref float curY);
    }
}
