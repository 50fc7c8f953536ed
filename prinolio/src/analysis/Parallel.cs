using System.Drawing;

namespace prinolio.analysis
{
	/// <summary>
	/// A polygon potion of data
	/// </summary>
	public class Parallel
	{
		/// <summary>
		/// The upper-left point
		/// </summary>
		public PointF UL = new PointF();
		/// <summary>
		/// The upper-right point
		/// </summary>
		public PointF UR = new PointF();
		/// <summary>
		/// The down-left point
		/// </summary>
		public PointF DL = new PointF();
		/// <summary>
		/// The down-right point
		/// </summary>
		public PointF DR = new PointF();
	}
}
