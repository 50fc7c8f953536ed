/*
 * A cdfDis display that starts with one empty mycdf appended.
 */
using System.Windows.Forms;

namespace prinolio.cdf
{
	class icdis : prinolio.display.cdfDis
	{
		public mycdf cur = new mycdf();

		public icdis(Control control)
			: base(control)
		{
			this.AppendCDF(cur);
		}
	}
}
