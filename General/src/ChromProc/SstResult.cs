/*
 * Evaluates one system suitability parameter of a compound across every chromatogram listed in a
 * CdfPanel. Calculate looks up the parameter's column, gathers one value per chromatogram through
 * the shared ChromWin, then computes the mean and percent RSD and compares them with the optional
 * limits, where NaN means no limit. The outcome sets result and the two colour properties used for
 * display.
 */
using System;
using System.IO;
using prinolio.cdf;
using prinolio;

namespace General.ChromProc
{
	public class SstResult
	{
		/// <summary>
		/// Shared by every instance; it must be set before Calculate reaches a chromatogram
		/// containing the peak.
		/// </summary>
		public static ChromWin win;
		public string name = "";
		public float upperL = float.NaN;
		public float lowerL = float.NaN;
		public float rsdperL = float.NaN;
		public float[] values = new float[0];
		public float mean = float.NaN;
		public float rsdper = float.NaN;
		public int result = 0;
		private string header;
		
		public bool IsValid			// 是否有意义.
		{
			// True when an upper or lower limit is set, or when an RSD limit is set.
			get { return ! (float.IsNaN(upperL) && float.IsNaN(lowerL)) || !float.IsNaN(rsdperL); }
		}
		
		public object vr
		{
			get { return result == 1 ? "√" : (result == -1 ? "×" : null as object); }
		}
		
		private bool UpLow;
		
		public System.Drawing.Color UpLowColor
		{
			// Blue means no range limit is set, black that the mean is inside the range, red that
			// it is outside.
			get{ return float.IsNaN(upperL) && float.IsNaN(lowerL) ? System.Drawing.Color.Blue : (UpLow ? System.Drawing.Color.Black : System.Drawing.Color.Red); }
		}
		
		private bool RsdPer;
		
		public System.Drawing.Color RsdPerColor
		{
			get{ return float.IsNaN(rsdperL) ? System.Drawing.Color.Blue : (RsdPer ? System.Drawing.Color.Black : System.Drawing.Color.Red); }
		}
		
		public void Calculate(string peak, bool used, gvColumnItem[] cis, CdfPanel cp)
		{
			// Results are cleared first, so an early return leaves values empty, mean and rsdper
			// NaN and result 0.
			values = new float[0];
			mean = rsdper = float.NaN;
			result = 0;
			
			if(!used)
				return;
			
			for(int i = 0; i < cis.Length; ++i)
				if(cis[i].clm_name == this.name)
				{
					if(cis[i].visible)
						header = cis[i].clm.HeaderText;
					else
						return;						// 这是必需的.
				}
			
			for(int i = 0; i < cp.ListCount; ++i)
			{
				MyCDF cdf = cp.RetCDF(i);
				Peak pk = cdf.RetPeak(peak);
				// Chromatograms without the peak still add an entry, as NaN, so values stays
				// aligned with the list.
				float value = pk != null ? win.pk_result(pk, this.name, this.header) : float.NaN;
				g.Append<float>(ref values, value);
			}
			
			double sum = 0;
			int num = 0;
			for(int i = 0; i < values.Length; ++i)
				if(!float.IsNaN(values[i]))
				{
					sum += values[i];
					++num;
				}
				
			if(num == 0)
				return;
				
			mean = Convert.ToSingle(sum / num);
			
			if(num > 1)
			{
				sum = 0;
				for(int i = 0; i < values.Length; ++i)
					if(!float.IsNaN(values[i]))
						sum += Math.Pow(values[i] - mean, 2);
						
				// Sample standard deviation with n-1; e.g. values 9, 10, 11 give mean 10, sigma 1
				// and rsdper 10.
				double sigma = Math.Sqrt(sum / (num - 1));
				rsdper = 100f * Convert.ToSingle(sigma / mean);
			}
			
			// 结果判断:
			// 计算上下限.
			bool up = float.IsNaN(upperL) || mean <= upperL;
			bool lo = float.IsNaN(lowerL) || mean >= lowerL;
			UpLow = up && lo;
			// rsdper
			RsdPer = float.IsNaN(rsdperL) || num == 1 || rsdper <= rsdperL;
			result = UpLow && RsdPer ? 1 : -1;
		}
		
		/// <summary>
		/// Only the name and limits are stored; measured values are recomputed by Calculate.
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			bw.Write(name);
			bw.Write(lowerL);
			bw.Write(upperL);
			bw.Write(rsdperL);
		}
		
		public void Read(BinaryReader br)
		{
			name = br.ReadString();
			lowerL = br.ReadSingle();
			upperL = br.ReadSingle();
			rsdperL = br.ReadSingle();
		}
	}
}
