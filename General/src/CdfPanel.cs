/*
 * Hosts a chromatogram display object (dis) on a WinForms panel: each mouse, resize and paint
 * event is handed to dis before the base handler runs, and dis selection changes are re-raised
 * through OnCdfChanged. The panel also owns a channel list (chnls) and a list of auxiliary curve
 * definitions (auxs). Auxiliary definitions are registered first with AddAux, then each AddNewCdf
 * call builds a channel, appends every current aux definition to it, and optionally shows it.
 * Incoming samples are routed by position: CdfData by channel index, CdfAux always into channel 0.
 */
using System;
using System.Windows.Forms;
using prinolio;
using prinolio.cdf;
using prinolio.display;
using prinolio.analysis;

namespace General
{
	public class CdfPanel : Panel
	{
		public cdfDis dis;
		public ShowCurve[] auxs = new ShowCurve[0];
		public MyCDF[] chnls = new MyCDF[0];
		
		public CdfPanel()
		{
			// Double buffering cuts flicker, since all drawing is done by dis inside OnPaint.
			this.DoubleBuffered = true;
			// The display object is bound to this panel and must exist before any event below is
			// forwarded to it.
			dis = new cdfDis(this);
			dis.OnSelectionChanged += new SelectionChanged(dis_OnSelectionChanged);
		}
		
		public void SetOption(option option)
		{
			dis.opt = option;
		}
		
		public int ListCount
		{
			get { return dis.Count; }
		}
		
		public MyCDF CurCDF
		{
			get { return dis.CurItem as MyCDF; }
		}
		
		public myws CurSpec
		{
			get { return dis.CurItem as myws; }
		}
		
		public MyCDF[] AllCDFs
		{
			get
			{
				// Items that are not MyCDF (for example myws entries) come back as null, because
				// RetCDF uses an "as" cast.
				MyCDF[] cdfs = new MyCDF[ListCount];
				for(int i = 0; i < cdfs.Length; ++i)
					cdfs[i] = RetCDF(i);
					
				return cdfs;
			}
		}
		
		public void AppendCDF(MyCDF cdf)
		{
			dis.AppendCDF(cdf);
		}
		
		public MyCDF RetCDF(int index)
		{
			return dis.RetItem(index) as MyCDF;
		}
		
		public myws RetWS(int index)
		{
			return dis.RetItem(index) as myws;
		}
		
		public void ClearItems()
		{
			dis.ClearItems();
		}
		
		public void DisLgAll1st()
		{
			// Each DisLg variant asks dis for a result and queues it on disChain instead of
			// applying it directly.
			dis.disChain.Append(dis.DisLgAll1st());
		}
		
		public void DisLgAll2th()
		{
			dis.disChain.Append(dis.DisLgAll2th());
		}
		
		public void DisLgCur1st()
		{
			dis.disChain.Append(dis.DisLgCur1st());
		}
		
		public void DisLgCur2th()
		{
			dis.disChain.Append(dis.DisLgCur2th());
		}
		
	// 外部接口 ==========
		private event SelectionChanged cdfChanged;
		
		public event SelectionChanged OnCdfChanged
		{
			add { cdfChanged += value; }
			remove { cdfChanged -= value; }
		}
		
		private void dis_OnSelectionChanged(object current)
		{
			// The check avoids a null invocation when nobody has subscribed to OnCdfChanged.
			if(cdfChanged != null)
				cdfChanged(current);
		}
		
		public void BeginManual(ManualStyle style, ExitManual onExitManual)
		{
			dis.BeginManual(style, onExitManual);
		}
	// 转发消息 ==========
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// dis handles the event first, so handlers attached to the panel's own events see the
			// state dis has already updated.
			dis.MouseClick(this, e);
			base.OnMouseClick(e);
		}
		
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			dis.MouseDoubleClick(this, e);
			base.OnMouseDoubleClick(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			dis.MouseEnter(this, e);
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			dis.MouseDown(this, e);
			base.OnMouseDown(e);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			dis.MouseMove(this, e);
			base.OnMouseMove(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			dis.MouseUp(this, e);
			base.OnMouseUp(e);
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			dis.SizeChanged(this, e);
			base.OnSizeChanged(e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			dis.Paint(this, e);
			base.OnPaint(e);
		}
		
	// 通道管理 ==========
		public void ClearAllCdfs()
		{
			// Each channel is marked with state 0 and taken off the display; both arrays are then
			// emptied, so AddAux must be called again before new channels get aux curves.
			for(int i = 0; i < chnls.Length; ++i)
			{
				chnls[i].state = 0;
				dis.DeleteCDF(chnls[i]);
			}
			
			Array.Resize(ref auxs, 0);
			Array.Resize(ref chnls, 0);
		}
		
		public void ReaddAllCdfs()
		{
			// Re-adds every channel in chnls, including ones created with visible set to false.
			for(int i = 0; i < chnls.Length; ++i)
				dis.AppendCDF(chnls[i]);
		}
		
		/// <summary>
		/// The returned index is the position in auxs, e.g. 0 for the first call; channels created
		/// earlier do not receive the new definition.
		/// </summary>
		public int AddAux(AuxStyle style, string name, string unit, float freq60)
		{
			ShowCurve auxInfo = new ShowCurve(false);
			auxInfo.style = style;
			auxInfo.name = name;
			auxInfo.unit = unit;
			auxInfo.freq60 = freq60;
			auxInfo.index = auxs.Length;
			
			g.Append<ShowCurve>(ref this.auxs, auxInfo);
			return auxInfo.index;
		}
		
		public MyCDF AddNewCdf(string ic, string name, float freq, ChromMethod method, bool visible)
		{
			MyCDF cdf = new MyCDF();
			cdf.zalsanor_ic_info = ic;
			cdf.name = cdf.fullname = name;
			cdf.analyse.argu.freq = freq;
			cdf.analyse.argu.filter = 1;
			cdf.method.From(method);
			// Analysis runs with filter forced to 1 before any aux curve is attached.
			cdf.Analysis(true, false, false);

			for(int i = 0; i < auxs.Length; ++i)
				g.Append<ShowCurve>(ref cdf.auxs, auxs[i]);
			// Assigns visible to the channel and tests the assigned value, so only visible
			// channels go to the display; every channel still goes into chnls.
			if(cdf.visible = visible)
				dis.AppendCDF(cdf);

			// The channel's position in chnls is the index that CdfData expects.
			g.Append<MyCDF>(ref chnls, cdf);
			cdf.Start();
			return cdf;
		}
		
		public void CdfData(int cdf, float f)
		{
			// The -1 first argument is what separates main-curve data from the aux index passed in
			// CdfAux.
			chnls[cdf].AddValue(-1, f);
		}
		
		public void CdfAux(int aux, float f)
		{
			// Aux samples always go to the first channel; with no channels this throws
			// IndexOutOfRangeException.
			chnls[0].AddValue(aux, f);
		}
		
		public void ChangePressUnit(string newunit, float f)
		{
			// Only the panel's pressure definitions get the new unit and factor; ClearPlay is
			// called on each one changed.
			for(int i = 0; i < auxs.Length; ++i)
				if(auxs[i].style == AuxStyle.Pressure)
				{
					auxs[i].unit = newunit;
					auxs[i].factor = f;
					auxs[i].ClearPlay();
				}
		}
	}
}
