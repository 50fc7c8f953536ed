using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace prinolio
{
	/// <summary>
	/// Drop-down list of line styles; item i is DashStyle i and is drawn as a line of that style.
	/// </summary>
	public class lineStyleBox : ComboBox
	{
		public lineStyleBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		// Fills the items with the drawable DashStyle values in enum order (Solid..DashDotDot).
		public void AddItems()
		{
			Items.Clear();
			for (DashStyle ds = DashStyle.Solid; ds <= DashStyle.DashDotDot; ds++) Items.Add(ds);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				int y = e.Bounds.Top + e.Bounds.Height / 2;
				using (Pen pen = new Pen(e.ForeColor, 2))
				{
					pen.DashStyle = (DashStyle)e.Index;
					e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
