/*
 * Draws the linked dataset's stored isoplot image and overlays two sets of cut lines: horizontal
 * ones at fixed y values (chroms) and vertical ones at fixed x values (specs). The lines live in
 * static arrays shared by every instance. ResetLines and AddNewLine create them through
 * add_csLine, which also builds each line's data curve from the dataset. draw_context stores each
 * drawn line's screen position in scr, which Ret_cLine and Ret_sLine then hit-test.
 */
using System;
using System.Drawing;
using DAD.Data;

namespace DAD.Display
{
	/// <summary>
	/// value is the line's position in logical units; scr is where draw_context last drew it.
	/// </summary>
	public class csLine
	{
		public float value=0;
		public float scr=0;
		public General.MyCDF data=null;
	}

	public class IsoplotDis : prinolio.display.frameDis
	{
		public static csLine[] chroms=new csLine[0],specs=new csLine[0];

		/// <summary>
		/// Hit-test tolerance: a position closer than 3 pixels to a line counts as on it.
		/// </summary>
		private const int hover=3;
		public bool disLgCur2th;
		public MyDad dad;

		public IsoplotDis(System.Windows.Forms.Control control) : base(control)
		{
		}

		/// <summary>
		/// A null dataset empties both line sets; otherwise the display range is replaced with the
		/// dataset's, and each set restarts with one line in the middle.
		/// </summary>
		public void LinkDAD(MyDad dad)
		{
			this.dad=dad;
			if(dad==null)
			{
				Array.Resize<csLine>(ref IsoplotDis.chroms,0);
				Array.Resize<csLine>(ref IsoplotDis.specs,0);
			}
			else
			{
				disChain.Replace(DisLgCur2th(),true);
				ResetLines(0);
				ResetLines(1);
			}
		}

		/// <summary>
		/// Clones the current range and, when a dataset is linked, sets y to its start..end and x
		/// to 0..TimePtsNum/Freq60.
		/// </summary>
		public override prinolio.display.DisLg DisLgCur2th()
		{
			prinolio.display.DisLg dl=disChain.Current.Clone();
			if(this.dad!=null)
			{			
				dl.yFrom=dad.start;
				dl.yTo=dad.end;
				dl.xFrom=0;
				dl.xTo=dad.TimePtsNum/(float)dad.Freq60;
				disLgCur2th=true;
			}
			return dl;
		}

		protected override void aux_disLg_z()
		{
			base.aux_disLg_z();
			// Collapses the z range to a single value after the base computes it.
			disLg.zTo=disLg.zFrom;
		}

		protected override void draw_init()
		{
			base.draw_init();
			txtY="WaveLength";
			unitY="[nm]";
		}

		/// <summary>
		/// Returns the index of the first line whose last drawn position is within tolerance, or -1
		/// if none is.
		/// </summary>
		public int Ret_cLine(int scrY)
		{
			for(int i=0;i<IsoplotDis.chroms.Length;i++)
				if(Math.Abs(scrY-IsoplotDis.chroms[i].scr)<hover)
					return i;
			return -1;
		}

		public int Ret_sLine(int scrX)
		{
			for(int i=0;i<IsoplotDis.specs.Length;i++)
				if(Math.Abs(scrX-IsoplotDis.specs[i].scr)<hover)
					return i;
			return -1;
		}

		/// <summary>
		/// Tries the middle of the range, then steps upward by drt, and takes the first spot not
		/// within 2 (y) or 0.05 (x) of an existing line. With yFrom 200 and Y 160, drt is 20 and
		/// the candidates are 280, 300, 320 and so on.
		/// </summary>
		public void AddNewLine(int style)
		{
			if(style==0)
			{
				float drt=Math.Max(4,disLg.Y/8);
				for(int nt=0;;nt++)
				{
					float t=disLg.yFrom+disLg.Y/2+drt*nt;
					bool find=false;
					for(int i=0;i<chroms.Length;i++)
						if(Math.Abs(chroms[i].value-t)<2)
						{find=true;break;}
					if(find) continue;
					add_csLine(0,t);
					break;
				}
			}
			if(style==1)
			{
				float drt=Math.Max(0.1F,disLg.X/8);
				for(int nt=0;;nt++)
				{
					float t=disLg.xFrom+disLg.X/2+drt*nt;
					bool find=false;
					for(int i=0;i<specs.Length;i++)
						if(Math.Abs(specs[i].value-t)<0.05F)
						{find=true;break;}
					if(find) continue;
					add_csLine(1,t);
					break;
				}
			}
		}

		/// <summary>
		/// Takes the midpoint from disChain's current range, not from disLg.
		/// </summary>
		public void ResetLines(int style)
		{
			prinolio.display.DisLg cur=disChain.Current.Clone();
			float value=0;
			if(style==0)
			{
				Array.Resize<csLine>(ref IsoplotDis.chroms,0);
				value=cur.yFrom+cur.Y/2;
			}
			if(style==1)
			{
				Array.Resize<csLine>(ref IsoplotDis.specs,0);
				value=cur.xFrom+cur.X/2;
			}
			add_csLine(style,value);
		}

		/// <summary>
		/// Requires a linked dataset. The line's curve comes from RetChrom or RetSpec; when that
		/// returns null, the curve's smoothed data is cleared instead. The matching ChromDis or
		/// SpecDis flag is raised.
		/// </summary>
		private void add_csLine(int style,float value)
		{
			csLine csl=new csLine();
			csl.value=value;
			General.MyCDF mcdf=csl.data=dad.NewCDF();
			prinolio.cdf.SmoothLine sl=null;
			if(style==0)
			{
				prinolio.g.Append<csLine>(ref IsoplotDis.chroms,csl);
				mcdf.fullname=mcdf.name=value.ToString("0 nm");
				sl=dad.RetChrom(value);
				ChromDis.auto_disLg_ing=true;
			}
			if(style==1)
			{
				mcdf.scSmooth.xOffset=dad.start;
				mcdf.scSmooth.xResvr=dad.end;
				prinolio.g.Append<csLine>(ref IsoplotDis.specs,csl);
				mcdf.fullname=mcdf.name=value.ToString("0.00 min");
				sl=dad.RetSpec(value);
				SpecDis.auto_disLg_ing=true;
			}
			if(sl!=null) sl.Load(mcdf,false);
			else mcdf.analyse.smooth.Clear();
		}

		protected override void draw_context()
		{
			base.draw_context();
			if(this.dad==null||this.dad.ImgIsoplot==null) return;
			// Source columns are x values scaled by Freq60, so the visible x range maps directly
			// onto image pixels.
			float fm=disLg.xFrom*dad.Freq60,to=disLg.xTo*dad.Freq60;
			// Image rows run top-down while wavelength rises upwards, so the source rows are
			// counted from SpecPtsNum; the top wavelength's index is on row SpecPtsNum-1-index.
			float fm2=dad.SpecPtsNum-1-dad.yIndex(disLg.yTo),to2=dad.SpecPtsNum-dad.yIndex(disLg.yFrom);
			g.DrawImage(dad.ImgIsoplot,frmRC,fm,fm2,to-fm,to2-fm2, GraphicsUnit.Pixel);

			for(int i=0;i<IsoplotDis.chroms.Length;i++)
			{
				// Lines on or beyond the range edges are skipped and keep their previous scr.
				if((IsoplotDis.chroms[i].value<=disLg.yFrom)||(disLg.yTo<=IsoplotDis.chroms[i].value)) continue;
				float scr=IsoplotDis.chroms[i].scr=lgToScrY(IsoplotDis.chroms[i].value);
				// Each line is drawn as a dark pixel row with a light one beside it.
				pen.Color=Color.DarkRed;
				g.DrawLine(pen,frmRC.Left+2,scr,frmRC.Right-2,scr);					
				scr++;
				pen.Color=Color.LightGray;
				g.DrawLine(pen,frmRC.Left+2,scr,frmRC.Right-2,scr);					
			}
			for(int i=0;i<IsoplotDis.specs.Length;i++)
			{
				if((IsoplotDis.specs[i].value<=disLg.xFrom)||(disLg.xTo<=IsoplotDis.specs[i].value)) continue;
				float scr=IsoplotDis.specs[i].scr=lgToScrX(IsoplotDis.specs[i].value);				
				pen.Color=Color.DarkRed;
				g.DrawLine(pen,scr,frmRC.Top,scr,frmRC.Bottom);					
				scr++;
				pen.Color=Color.LightGray;
				g.DrawLine(pen,scr,frmRC.Top,scr,frmRC.Bottom);					
			}
		}
	}
}
