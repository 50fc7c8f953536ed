/*
 * Hosts a FuncDis drawer in a double-buffered panel, forwarding the option, the compound link and
 * each resize and paint to it. FuncDis handles size changes and painting before the base panel
 * handlers run, and LinkFunc passes unitY by reference so the drawer can change it.
 */
using System;
using System.Windows.Forms;

#region using prinolio
using P = prinolio.option;
using dis = prinolio.display;
using analyse = prinolio.analysis.analyse;
using peak = prinolio.analysis.peak;
using MyCDF = prinolio.cdf.mycdf;
#endregion 

using System.Drawing.Drawing2D;

namespace General
{
	public class FuncPanel : Panel
	{
		public FuncDis dis;
		
		public FuncPanel() : base() 
		{
			this.DoubleBuffered = true;
			this.dis = new FuncDis( this );
		}
		public void SetOption( prinolio.option option )
		{
			this.dis.opt = option;
		}
		public void LinkFunc( General.Compound cmpd , bool iFunc , string unitX , ref string unitY )
		{
			this.dis.LinkFunc( cmpd , iFunc , unitX , ref unitY );
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			this.dis.SizeChanged( this , e );
			base.OnSizeChanged( e );
		}
		protected override void OnPaint( PaintEventArgs e )
		{
			this.dis.Paint( this , e );
			base.OnPaint( e );
		}
	}
}
