using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using prinolio.display;

namespace prinolio.calcu
{
	/// <summary>
	/// Calibration curve response = f(amount) (x = amount, y = response), fitted to funcPts.
	/// </summary>
	public class func
	{
		public bool ok = false;
		public CurveFit curveFit = CurveFit.Linear;
		public Original original = Original.Ignore;
		/// <summary>
		/// Factors of a Free curve, highest order first; the last one is the constant term.
		/// </summary>
		public float[] cusFactors = new float[0];
		/// <summary>
		/// RMS of the response residuals and correlation of the responses with the curve; NaN = not computed.
		/// </summary>
		public double residuum = double.NaN, corrFactor = double.NaN;
		public FuncPt[] funcPts = new FuncPt[0];
		/// <summary>
		/// Display range of the points, set by DisLg0..DisLg3.
		/// </summary>
		public DisLg disLg = new DisLg();

		// Polynomial factors, highest order first (PtToPt uses the points instead).
		private double[] coefs = new double[0];

		public int FuncPtsNum
		{
			get { return funcPts.Length; }
			set { Array.Resize(ref funcPts, value); }
		}

		// Linear=2, Quadratic=3, Cubic=4 give degrees 1..3.
		private int Degree { get { return (int)curveFit - 1; } }

		/// <summary>
		/// The points the curve goes through, the origin added where asked, sorted by amount.
		/// </summary>
		private FuncPt[] Pts()
		{
			List<FuncPt> pts = new List<FuncPt>(funcPts);
			if (original == Original.With || (original == Original.Pass && curveFit == CurveFit.PtToPt))
				pts.Add(new FuncPt());
			pts.Sort((a, b) => a.amountF.CompareTo(b.amountF));
			return pts.ToArray();
		}

		/// <summary>
		/// Clears ok; true when there are enough points (or factors) for the curve.
		/// </summary>
		public bool Prepare_FuncPts()
		{
			ok = false;
			switch (curveFit)
			{
				case CurveFit.Free: return cusFactors != null && cusFactors.Length > 0;
				case CurveFit.PtToPt: return Pts().Length >= 2;
				default: return Pts().Length >= Degree + (original == Original.Pass ? 0 : 1);
			}
		}

		public void Calcu_coefs()
		{
			residuum = corrFactor = double.NaN;
			FuncPt[] pts = Pts();
			if (curveFit == CurveFit.Free)
			{
				coefs = Array.ConvertAll(cusFactors, f => (double)f);
				ok = coefs.Length > 0;
			}
			else if (curveFit == CurveFit.PtToPt)
				ok = pts.Length >= 2;
			else
				ok = LeastSquares(pts, Degree, original == Original.Pass);
			if (!ok || pts.Length == 0) return;

			double my = 0, mf = 0, sr = 0, syy = 0, sff = 0, sfy = 0;
			double[] fs = new double[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				fs[i] = Value(pts[i].amountF);
				my += pts[i].responseF / (double)pts.Length;
				mf += fs[i] / pts.Length;
				sr += (pts[i].responseF - fs[i]) * (pts[i].responseF - fs[i]);
			}
			for (int i = 0; i < pts.Length; i++)
			{
				syy += (pts[i].responseF - my) * (pts[i].responseF - my);
				sff += (fs[i] - mf) * (fs[i] - mf);
				sfy += (fs[i] - mf) * (pts[i].responseF - my);
			}
			residuum = Math.Sqrt(sr / pts.Length);
			corrFactor = syy > 0 && sff > 0 ? sfy / Math.Sqrt(syy * sff) : double.NaN;
		}

		/// <summary>
		/// Fits the powers (pass ? 1 : 0)..d by the normal equations, on amounts scaled to [-1, 1].
		/// </summary>
		private bool LeastSquares(FuncPt[] pts, int d, bool pass)
		{
			int k0 = pass ? 1 : 0, m = d + 1 - k0;
			double s = 0;
			for (int i = 0; i < pts.Length; i++) s = Math.Max(s, Math.Abs(pts[i].amountF));
			if (s == 0) return false;

			double[,] a = new double[m, m + 1];
			for (int p = 0; p < pts.Length; p++)
			{
				double t = pts[p].amountF / s;
				for (int i = 0; i < m; i++)
				{
					double ti = Math.Pow(t, k0 + i);
					for (int j = 0; j < m; j++) a[i, j] += ti * Math.Pow(t, k0 + j);
					a[i, m] += ti * pts[p].responseF;
				}
			}
			// Gauss-Jordan elimination with partial pivoting.
			for (int c = 0; c < m; c++)
			{
				int r = c;
				for (int i = c + 1; i < m; i++) if (Math.Abs(a[i, c]) > Math.Abs(a[r, c])) r = i;
				if (Math.Abs(a[r, c]) < 1e-12 * pts.Length) return false;	// singular, e.g. one amount only
				for (int j = 0; j <= m; j++) { double tmp = a[c, j]; a[c, j] = a[r, j]; a[r, j] = tmp; }
				for (int i = 0; i < m; i++)
					if (i != c)
					{
						double f = a[i, c] / a[c, c];
						for (int j = c; j <= m; j++) a[i, j] -= f * a[c, j];
					}
			}
			coefs = new double[d + 1];
			for (int i = 0; i < m; i++) coefs[d - k0 - i] = a[i, m] / a[i, i] / Math.Pow(s, k0 + i);
			return true;
		}

		private double Value(double x)
		{
			if (curveFit != CurveFit.PtToPt) return Horner(coefs, x);
			// Straight lines between the points; the end segments run on outwards.
			FuncPt[] p = Pts();
			if (p.Length < 2) return double.NaN;
			int i = 1;
			while (i < p.Length - 1 && x > p[i].amountF) i++;
			return p[i - 1].responseF + (x - p[i - 1].amountF) * (p[i].responseF - p[i - 1].responseF) / (p[i].amountF - p[i - 1].amountF);
		}

		public float CalcuValue(float amount)
		{
			return (float)Value(amount);
		}

		/// <summary>
		/// All amounts whose response is the given one. A polynomial is solved on the branch that holds
		/// the points: between the turning points nearest outside their amount range.
		/// </summary>
		public float[] Calcu_amountF(float response)
		{
			List<float> xs = new List<float>();
			if (!ok) return xs.ToArray();
			FuncPt[] p = Pts();
			if (curveFit == CurveFit.PtToPt)
			{
				for (int i = 1; i < p.Length; i++)
				{
					double dy = p[i].responseF - p[i - 1].responseF;
					if (dy == 0) continue;
					double x = p[i - 1].amountF + (response - p[i - 1].responseF) * (p[i].amountF - p[i - 1].amountF) / dy;
					// Each segment owns [x0, x1); the end segments run on outwards.
					if ((i == 1 || x >= p[i - 1].amountF) && (i == p.Length - 1 || x < p[i].amountF))
						xs.Add((float)x);
				}
				return xs.ToArray();
			}

			double xMin = p.Length > 0 ? p[0].amountF : 0, xMax = p.Length > 0 ? p[p.Length - 1].amountF : 0;
			double lo = double.NegativeInfinity, hi = double.PositiveInfinity;
			foreach (double x in Roots(Derive(coefs)))
				if (x < xMin) lo = Math.Max(lo, x);
				else if (x > xMax) hi = Math.Min(hi, x);
			double[] c = (double[])coefs.Clone();
			c[c.Length - 1] -= response;
			foreach (double x in Roots(c))
				if (lo <= x && x <= hi) xs.Add((float)x);
			return xs.ToArray();
		}

		private static double Horner(double[] c, double x)
		{
			double y = 0;
			for (int i = 0; i < c.Length; i++) y = y * x + c[i];
			return y;
		}

		private static double[] Derive(double[] c)
		{
			double[] d = new double[Math.Max(c.Length - 1, 0)];
			for (int i = 0; i < d.Length; i++) d[i] = c[i] * (d.Length - i);
			return d;
		}

		/// <summary>
		/// Real roots of a polynomial (highest order first): it is monotonic between neighbouring
		/// roots of its derivative, so each sign change there is bisected.
		/// </summary>
		private static List<double> Roots(double[] c)
		{
			c = c.SkipWhile(k => k == 0).ToArray();
			List<double> r = new List<double>();
			if (c.Length < 2) return r;
			if (c.Length == 2) { r.Add(-c[1] / c[0]); return r; }

			double b = 0;
			for (int i = 1; i < c.Length; i++) b = Math.Max(b, Math.Abs(c[i] / c[0]));
			List<double> e = Roots(Derive(c));
			e.Sort();
			e.Insert(0, -1 - b);	// Cauchy bound: every root lies inside
			e.Add(1 + b);
			for (int i = 1; i < e.Count; i++)
			{
				double a = e[i - 1], z = e[i], fa = Horner(c, a), fz = Horner(c, z);
				if (fz == 0 && i < e.Count - 1) r.Add(z);	// a turning point on the axis
				if (Math.Sign(fa) * Math.Sign(fz) >= 0) continue;
				for (int k = 0; k < 200; k++)
				{
					double mid = (a + z) / 2;
					if (Math.Sign(Horner(c, mid)) == Math.Sign(fa)) a = mid; else z = mid;
				}
				r.Add((a + z) / 2);
			}
			return r;
		}

		/// <summary>
		/// Display range: reset to the origin, widen by each point, add a tenth of margin, validate.
		/// </summary>
		public void DisLg0()
		{
			disLg.xFrom = disLg.xTo = disLg.yFrom = disLg.yTo = 0;
		}

		public void DisLg1(float amount, float response)
		{
			disLg.xFrom = Math.Min(disLg.xFrom, amount);
			disLg.xTo = Math.Max(disLg.xTo, amount);
			disLg.yFrom = Math.Min(disLg.yFrom, response);
			disLg.yTo = Math.Max(disLg.yTo, response);
		}

		public void DisLg2()
		{
			float dx = disLg.X / 10, dy = disLg.Y / 10;
			if (disLg.xFrom < 0) disLg.xFrom -= dx;
			if (disLg.yFrom < 0) disLg.yFrom -= dy;
			disLg.xTo += dx;
			disLg.yTo += dy;
		}

		public void DisLg3()
		{
			disLg.Validate();
		}

		public string GetEquationStr()
		{
			if (!ok || curveFit == CurveFit.PtToPt) return "";
			StringBuilder sb = new StringBuilder("y =");
			int n = coefs.Length - 1;
			bool first = true;
			for (int i = 0; i <= n; i++)
			{
				if (coefs[i] == 0) continue;
				sb.Append(coefs[i] < 0 ? (first ? " -" : " - ") : (first ? " " : " + "));
				sb.Append(Math.Abs(coefs[i]).ToString("G6"));
				if (n - i > 0) sb.Append("x");
				if (n - i > 1) sb.Append("^").Append(n - i);
				first = false;
			}
			if (first) sb.Append(" 0");
			return sb.ToString();
		}

		public string GetCorrFactorTxt()
		{
			return double.IsNaN(corrFactor) ? "" : corrFactor.ToString("0.00000");
		}

		public string GetResiduumTxt(string respUnit)
		{
			return double.IsNaN(residuum) ? "" : residuum.ToString("G5") + " " + respUnit;
		}

		/// <summary>
		/// The whole fitted state is kept, so a loaded curve gives amounts without refitting.
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			bw.Write("func:0");
			bw.Write((byte)curveFit);
			bw.Write((byte)original);
			bw.Write(ok);
			bw.Write(coefs.Length);
			for (int i = 0; i < coefs.Length; i++) bw.Write(coefs[i]);
			bw.Write(funcPts.Length);
			for (int i = 0; i < funcPts.Length; i++)
			{
				bw.Write(funcPts[i].amountF);
				bw.Write(funcPts[i].responseF);
			}
			bw.Write(residuum);
			bw.Write(corrFactor);
		}

		/// <summary>
		/// Field order must match Write; any other head reads nothing more.
		/// </summary>
		public void Read(BinaryReader br)
		{
			if (br.ReadString() != "func:0") return;
			curveFit = (CurveFit)br.ReadByte();
			original = (Original)br.ReadByte();
			ok = br.ReadBoolean();
			coefs = new double[br.ReadInt32()];
			for (int i = 0; i < coefs.Length; i++) coefs[i] = br.ReadDouble();
			FuncPtsNum = br.ReadInt32();
			for (int i = 0; i < funcPts.Length; i++)
			{
				funcPts[i].amountF = br.ReadSingle();
				funcPts[i].responseF = br.ReadSingle();
			}
			residuum = br.ReadDouble();
			corrFactor = br.ReadDouble();
		}
	}
}
