/*
 * myws is a mycdf for wavelength scans. Clear_Start resets the data and sets the start wavelength
 * and step, AddValue appends readings, and Save and Load keep the start offset and xResvr in
 * zalsanor_method as "wave_scan:offset,resvr". SmoothLine keeps a snapshot of an analysis's smooth
 * curve and value range and finds absorption tops and bottoms in it. CreateAbsorbs copies these
 * into spec_tops and spec_bottoms.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using prinolio.analysis;

namespace prinolio.cdf
{
	public class myws : mycdf
	{
		float scanWavelen = 0;

		public myws()
		{
			analyse.argu.filter = 1;			
		}

		SmoothLine sl = new SmoothLine();
		/// <summary>
		/// With reload it first snapshots the current smooth curve; without it, the earlier
		/// snapshot is reused.
		/// </summary>
		public void CreateAbsorbs(bool reload, int sensor)
		{
			if (reload) sl.Load(this, true);
			sl.CreateAbsorbs(sensor);
			spec_tops = sl.tops; spec_bottoms = sl.bottoms;
		}

		/// <summary>
		/// 当前扫描到的实际波长
		/// </summary>
		public float scan_wavelen { get { return scanWavelen; } private set { scanWavelen = value; } }

		public void Clear_Start(float start, float step)
		{
			ordinate_values.Clear();
			this.Analysis(true, false, false);
			scSmooth.ClearPlay();

			scSmooth.xOffset = start;
			// For example, step 0.5 gives freq 1/30.
			analyse.argu.freq = 1 / (step * 60);

			spec_tops = spec_bottoms = null;
			scan_wavelen = 0;
		}

		public void AddValue(float wave, float value)
		{
			// scan_wavelen is measured from the start offset, not as an absolute wavelength.
			scSmooth.xResvr = wave; scan_wavelen = wave - scSmooth.xOffset;
			ordinate_values.Add(value);
		}

		public override bool Load(string file, bool silence)
		{
			bool rt = base.Load(file, silence);
			// Only files written by Save carry this prefix, so other files load as plain
			// chromatograms.
			if (rt && zalsanor_method.StartsWith("wave_scan:"))
			{
				string[] vs = zalsanor_method.Split(':')[1].Split(',');
				scSmooth.xOffset = float.Parse(vs[0], System.Globalization.CultureInfo.InvariantCulture);
				scSmooth.xResvr = float.Parse(vs[1], System.Globalization.CultureInfo.InvariantCulture);
				Analysis(true, true, true);
				sl.Load(this, true);
			}
			return rt;
		}

		public override bool Save(ref string file)
		{
			// An empty scan is not saved.
			if (ordinate_values.Count == 0) return false;
			zalsanor_method = "wave_scan:";
			zalsanor_method += scSmooth.xOffset.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
			zalsanor_method += scSmooth.xResvr.ToString(System.Globalization.CultureInfo.InvariantCulture);			
			this.fext = ".WS";
			return base.Save(ref file);
		}
	}

	public class SmoothLine
	{
		public ArrayList smooth;
		public float MinV, MaxV;
		float freq;
		public int[] tops, bottoms;

		/// <summary>
		/// When from is true, it copies the analysis's curve (a cloned list), range and freq into
		/// the snapshot. When false, it writes them back, plus tops and bottoms, to the cdf.
		/// </summary>
		public void Load(mycdf cdf, bool from)
		{
			prinolio.analysis.analyse a = cdf.analyse;
			if (from)
			{
				smooth = (ArrayList)a.smooth.Clone();
				MinV = a.MinV; MaxV = a.MaxV; freq = a.argu.freq;
				return;
			}

			a.smooth = smooth;
			a.MinV = MinV; a.MaxV = MaxV; a.argu.freq = freq;
			cdf.spec_tops = tops; cdf.spec_bottoms = bottoms;
		}

		ArrayList alt = new ArrayList();
		ArrayList alb = new ArrayList();

		public void CreateAbsorbs(float sensor)
		{
			tops = bottoms = null;
			// The range split by sensor is the depth an extreme must clear. For example, MinV 0,
			// MaxV 2 and sensor 20 give 0.1. Fewer than 10 points or a near-flat range leave tops
			// and bottoms null.
			float itv = (MaxV - MinV) / sensor;
			if (smooth.Count < 10 || float.IsNaN(itv) || itv <= 0.0001f) return;

			alt.Clear();
			for (int i = 0; i < smooth.Count; i++)
				if (isExtreme(true, i, itv))
				{
					PointF pf = new PointF(i, (float)smooth[i]);
					// Neighbouring extremes with equal Y form a plateau. When Y changes, the
					// collected run is flushed as one extreme.
					if (alt.Count != 0 && pf.Y != ((PointF)alt[0]).Y) append_top();
					alt.Add(pf);
				}
			append_top();	//清理尾巴

			alb.Clear();
			for (int i = 0; i < smooth.Count; i++)
				if (isExtreme(false, i, itv))
				{
					PointF pf = new PointF(i, (float)smooth[i]);
					if (alb.Count != 0 && pf.Y != ((PointF)alb[0]).Y) append_bottom();
					alb.Add(pf);
				}
			append_bottom();	//清理尾巴			
		}

		/// <summary>
		/// Walks outward on both sides at once and fails as soon as a neighbour beats the point. A
		/// side is settled once a neighbour falls more than itv past the point or the array edge is
		/// reached. Example: in [0,1,3,1,0] with itv 1, index 2 is a top at step 1, since 1 &lt;
		/// 3-1 on both sides.
		/// </summary>
		bool isExtreme(bool positive, int dotNo, float itv)
		{
			int count = smooth.Count;
			float dot = (float)smooth[dotNo];
			int seq1, seq2;
			bool jude1 = false, jude2 = false;

			for (int step = 1; step < count; step++)
			{
				seq1 = dotNo - step;
				seq2 = dotNo + step;

				float dot1;

				if (seq1 < 0) jude1 = true;
				else if (!jude1 && seq1 < count) 
				{
					dot1 = (float)smooth[seq1];
					if (positive && dot1 > dot || !positive && dot1 < dot) return false;
					if (positive && dot1 < dot - itv || !positive && dot1 > dot + itv) jude1 = true;
				}
				if (seq2 >= count) jude2 = true;
				else if (!jude2 && seq2 >= 0) 
				{
					dot1 = (float)smooth[seq2];
					if (positive && dot1 > dot || !positive && dot1 < dot) return false;
					if (positive && dot1 < dot - itv || !positive && dot1 > dot + itv) jude2 = true;
				}

				if (jude1 && jude2) return true;	//碰到鞍点，或碰到数组边界都直接返回true !!
			}
			return false;
		}

		void append_top()
		{
			if (alt.Count == 0) return;
			// The middle of a plateau run stands for it; a run of three points gives its second
			// point.
			PointF pf = (PointF)alt[alt.Count / 2];
			g.Append(ref tops, (int)pf.X);
			alt.Clear();
		}

		void append_bottom()
		{
			if (alb.Count == 0) return;
			PointF pf = (PointF)alb[alb.Count / 2];
			g.Append(ref bottoms, (int)pf.X);
			alb.Clear();
		}
	}
}
