/*
 * Extends the library peak with its matched compound, calibrated amount, column performance
 * figures and user-defined formula results. CalcuAmount turns the peak's response into an amount
 * through the compound's external or internal curve, reading the standard's peak when a standard
 * is set. WidthAndPerform derives half width, signal-to-noise, capacity, symmetry, plate count and
 * resolution. CalcuCus evaluates each CusCalcu formula with a small recursive parser.
 */
using System;

using prinolio.analysis;
using PointF = System.Drawing.PointF;

namespace General
{
	public class Peak : peak
	{
		public Compound cmpd;

		public float s_n;
		public float halfw;

		public ChromMethod method;
		public float pkRT;
		public float Capacity;
		public float SymmTail;
		public float Efficiency;
		public float EffRelative;
		public float Resolution;
		public float HETP;

		public CusCalcu[] customs;

		public const string cusSamAmt = "Smt";
		public const string cusConstantV = "CoV";
		public const string cusRetenT = "RtT";
		public const string cusArea = "Ara";
		public const string cusHeight = "Hgt";
		public const string cusWidth = "Wth";
		public const string cusHalfW = "HfW";
		public const string cusAmount = "Amt";
		public static int EfficiencyStyle = 0;
		public static int ResolutionStyle = 0;

		public Peak( analyse analyse, bool positive ) : base( analyse, positive ) { }

		public override peak NewPeak( analyse analyse, bool positive )
		{
			return new Peak( analyse, positive );
		}

		public bool IsOtherISTD
		{
			get { return (this.cmpd == null) ? false : this.cmpd.IsOtherISTD; }
		}
		/// <summary>
		/// Response used for curve lookups: the log or square root of the absolute area, the
		/// absolute height, or by default the absolute area; NaN without a compound. Example: area
		/// -100 under SqrtArea gives 10.
		/// </summary>
		float response
		{
			get
			{
				if( this.cmpd == null ) return float.NaN;

				switch( this.cmpd.info.respStyle )
				{
					case RespStyle.LnArea: return (float)System.Math.Log( System.Math.Abs( this.area ) );
					case RespStyle.SqrtArea: return (float)System.Math.Sqrt( System.Math.Abs( this.area ) );
					case RespStyle.Height: return System.Math.Abs( this.height );
				}
				return System.Math.Abs( this.area );
			}
		}
		public void CalcuAmount( CaliStyle style )
		{
			// Under ISTD, a compound reporting IsOtherISTD keeps its amount untouched; otherwise
			// the amount is reset to NaN and stays so when the needed curve is not fitted or gives
			// no single solution.
			if( style == CaliStyle.ISTD && this.IsOtherISTD ) return;

			this.amount = float.NaN;
			if( style == CaliStyle.ESTD && !cmpd.eFunc.ok ) return;
			if( style == CaliStyle.ISTD && !cmpd.iFunc.ok ) return;

			#region 计算含量值
			float[] arrayAmounts;
			switch( style )
			{
				case CaliStyle.ESTD:
					arrayAmounts = cmpd.eFunc.Calcu_amountF( response );
					if( arrayAmounts.Length == 1 ) this.amount = arrayAmounts[0];
					break;

				case CaliStyle.ISTD:
					Compound istd = cmpd.info.istd;
					if( istd == null )
					{
						arrayAmounts = cmpd.iFunc.Calcu_amountF( response );
						if( arrayAmounts.Length == 1 ) this.amount = arrayAmounts[0];
					}
					else
					{
						float standard_response = -1.0f;
						float standard_amount = -1.0f;
						// Takes the first peak assigned to the standard compound, so that peak's
						// amount must already be computed; with no such peak both values stay -1
						// and the result is NaN.
						for( int i = 0; i < this.analyse.mpeaks.Count; i++ )
						{
							using( General.Peak peak = this.analyse.mpeaks[i] as General.Peak )
							{
								if( peak.cmpd == istd )
								{
									standard_response = peak.response;
									standard_amount = peak.amount;
									if( istd.info.amountStyle == AmountStyle.LnAmount ) standard_amount = (float)System.Math.Log( peak.amount );
									break;
								}
							}
						}
						if( standard_response <= 0 || standard_amount <= 0 )
						{
							this.amount = float.NaN;
						}
						else
						{
							// Example: own response 200 over standard 50 gives 4; if the internal
							// curve maps 4 to 0.5 and the standard amount is 10, the amount is 5.
							float relative_response = this.response / standard_response;
							float[] relative_amounts = cmpd.iFunc.Calcu_amountF( relative_response );
							if( relative_amounts.Length == 1 ) this.amount = standard_amount * relative_amounts[0];
						}
					}
					break;
			}
			// For LnAmount compounds the curve result is a logarithm, so it is exponentiated back.
			if( cmpd.info.amountStyle == AmountStyle.LnAmount && !float.IsNaN( this.amount ) ) this.amount = (float)System.Math.Pow( System.Math.E, this.amount );
			#endregion 计算含量值
		}

		public void WidthAndPerform()
		{
			this.CalcuWidth();

			PointF a = new PointF(), b = new PointF();
			this.halfw = this.general_width( 0.5f, out a, out b );

			#region 信噪比计算
			// Signal-to-noise is twice the height over a fifth of ConfirmH5, and NaN when that is
			// zero.
			float baseline = this.analyse.ConfirmH5 / 5f;
			this.s_n = (baseline != 0) ? (2 * height / baseline) : float.NaN;
			#endregion 信噪比计算

			#region 自定义性能指标计算

			#region 柱容量因子计算
			this.Capacity = (this.pkv.X - method.pfmClmUT) / method.pfmClmUT;
			#endregion 柱容量因子计算

			#region 对称因子计算
			float w_5 = this.general_width( 0.05f, out a, out b );

			// Here a is the left point at 5% height; pf1 plus its x over argu.freq is subtracted
			// from pkRT, and SymmTail is the 5% width over twice that distance.
			float extra_pf = (this.pf1 + a.X) / argu.freq;
			this.pkRT = this.pkv.X * 60;

			float xpf = this.pkRT - extra_pf;
			this.SymmTail = w_5 / (xpf + xpf);

			#endregion 对称因子计算

			#region 柱效计算
			switch( EfficiencyStyle )
			{
				case 0: //USP半峰高
					// Example: pkRT 300 and halfw 6 give 5.545 × 2500 = 13862.5.
					this.Efficiency = Convert.ToSingle( 5.545 * Math.Pow( ( this.pkRT / this.halfw ), 2 ) );
					break;
				case 1: //USP基线
					this.Efficiency = Convert.ToSingle( 16.0 * Math.Pow( ( this.pkRT / this.width ), 2 ) );
					break;
				case 2: //EP全辑
					this.Efficiency = Convert.ToSingle( 5.55 * Math.Pow( ( this.pkRT / this.halfw ), 2 ) );
					break;
			}
			#endregion 柱效计算

			this.HETP = method.pfmClmLength / this.Efficiency;
			this.EffRelative = this.Efficiency * 1000.0f / method.pfmClmLength;

			#region 分离度计算
			// Uses the previous entry in mpeaks, whose pkRT, halfw and width come from its own
			// call, so peaks must be processed in list order; the first peak gets NaN.
			int myIndex = analyse.mpeaks.IndexOf( this );
			if( myIndex == 0 )
			{
				this.Resolution = float.NaN;
			}
			else
			{
				Peak peakFront = analyse.mpeaks[myIndex - 1] as Peak;
				// 计算方式 切变点 半峰高
				switch( ResolutionStyle )
				{
					case 0:
						this.Resolution = 1.18f * ( this.pkRT - peakFront.pkRT ) / ( peakFront.halfw + this.halfw );
						break;
					case 1:
						this.Resolution = 2.0f * ( this.pkRT - peakFront.pkRT ) / ( peakFront.width + this.width );
						break;
				}
			}
			#endregion 计算分离度

			#endregion 自定义性能指标计算
		}

		/// <summary>
		/// Reads a result filled in by CalcuCus; the first matching header wins, and an unknown
		/// header gives NaN.
		/// </summary>
		public float RetCustom( string header )
		{
			for( int i = 0; i < customs.Length; i++ ) if( customs[i].header == header ) return customs[i].value;
			return float.NaN;
		}

		

		/// <summary>
		/// Rebuilds customs as copies of the given definitions and evaluates each; any parse or
		/// lookup exception leaves that value NaN. Always returns true.
		/// </summary>
		public bool CalcuCus( params CusCalcu[] calcus )
		{
			Array.Resize( ref customs, calcus.Length );

			for( int i = 0; i < customs.Length; i++ )
			{
				this.customs[i] = new CusCalcu( calcus[i] );
				try
				{
					this.customs[i].value = this.CalcuCusFormula( calcus[i].formula );
				}
				catch
				{
					this.customs[i].value = float.NaN;
				}
			}
			return true;
		}

		float CalcuCusFormula( string sFormula )
		{
			if( sFormula == "" ) return float.NaN;

			#region 替换
			string txtTemp = sFormula;
			int jsPosition = 0;
			int jsMylength = 0;
			// The last '(' and the next ')' after it are evaluated and replaced by '#' plus the
			// value formatted with "F", which rounds it. Example: "Amt*(Ara-2)" with area 10
			// becomes "Amt*#8.00" in a culture using two decimals.
			while( ( jsPosition != -1 ) ) // 如果存在括号，执行循环
			{
				jsPosition = txtTemp.LastIndexOf( '(' );
				if( jsPosition != -1 )
				{
					// 如果是有效的左括号，替换括号里的值
					string jsString = txtTemp.Substring( jsPosition + 1, txtTemp.Length - 1 - jsPosition );
					jsMylength = jsString.IndexOf( ')' );
					string jsHandle = jsString.Substring( 0, jsMylength );
					float vResult = this.account( jsHandle );
					txtTemp = txtTemp.Substring( 0, jsPosition ) + "#" + vResult.ToString( "F" ) + txtTemp.Substring( jsPosition + jsMylength + 2 );
				}
			}
			#endregion 替换
			return this.account( txtTemp );
		}

		float account( string sFormula )
		{
			sFormula = sFormula.Trim();
			#region 计算和与差
			int jsposition = 0;
			// Splits at the last '+', then at the last '-' that is neither first nor right after
			// '#', then at the last '*', then at the last '/', recursing on both sides, so '*' and
			// '/' bind tighter. Example: "Amt*CoV/Smt" becomes Amt × (CoV / Smt).
			jsposition = sFormula.LastIndexOf( "+" );
			if( jsposition != -1 ) // 如果存在加法
				return this.account( sFormula.Substring( 0, jsposition ) ) + this.account( sFormula.Substring( jsposition + 1 ) );
			for( int i = sFormula.Length - 1; ( --i ) >= 0; )
			{
				if( ( jsposition = sFormula.LastIndexOf( '-', i ) ) == -1 ) break; //再看是否存在减法负号
				if( jsposition == 0 ) break; // 负号不是第一个字符
				if( sFormula.Substring( jsposition - 1, 1 ) != "#" ) // 前一个字符不是#
				{
					return this.account( sFormula.Substring( 0, jsposition ) ) - this.account( sFormula.Substring( jsposition + 1 ) );// 返回左右两端的差
				}
			}
			#endregion 计算和与差
			#region 计算乘与除
			jsposition = sFormula.LastIndexOf( '*' );
			if( jsposition != -1 ) // 如果存在乘法
			{
				return this.account( sFormula.Substring( 0, jsposition ) ) * this.account( sFormula.Substring( jsposition + 1 ) );
			}
			jsposition = sFormula.LastIndexOf( '/' );
			if( jsposition != -1 )
				return this.account( sFormula.Substring( 0, jsposition ) ) / this.account( sFormula.Substring( jsposition + 1 ) );
			float vValue;
			// Leaves are tokens, '#'-prefixed substituted values or plain numbers; anything else
			// throws in Convert.ToSingle, which CalcuCus catches.
			if( value( sFormula, out vValue ) ) return vValue;
			else if( sFormula.StartsWith( "#" ) )
				return Convert.ToSingle( sFormula.Substring( 1 ) );
			else if( sFormula.StartsWith( "-#" ) )
				return -Convert.ToSingle( sFormula.Substring( 2 ) );
			else
				return Convert.ToSingle( sFormula );
			#endregion 计算乘与除
		}
		bool value( string txt, out float v )
		{
			v = 0f;
			// A single dot means a peak name and a token, evaluated on the first peak with that
			// name; with no match, false sends numbers such as 2.5 and #8.00 on to numeric
			// parsing.
			if( txt.Contains( "." ) )
			{
				string[] arrPontStr = txt.Split( '.' );
				if( arrPontStr.Length != 2 ) return false;

				for( int i = 0; i < this.analyse.mpeaks.Count; i++ )
				{
					using( Peak peak = this.analyse.mpeaks[i] as Peak )
					{
						if( peak.name == arrPontStr[0] )
							return peak.value( arrPontStr[1], out v );
					}
				}
				return false;
			}
			switch( txt )
			{
				case cusSamAmt: v = this.analyse.CDF.sample_amount; break;
				case cusConstantV: v = this.analyse.CDF.constant_volume; break;
				case cusRetenT: v = this.pkv.X; break;
				case cusArea: v = this.area; break;
				case cusHeight: v = this.height; break;
				case cusWidth: v = this.width; break;
				case cusHalfW: v = this.halfw; break;
				case cusAmount: v = this.amount; break;
				default: return false;
			}
			return true;
		}
	}

	/// <summary>
	/// A named formula for a custom column; only header and formula are copied or serialized, while
	/// value is computed per peak.
	/// </summary>
	public class CusCalcu
	{
		public string header;
		public string formula;
		public float value = float.NaN;

		public CusCalcu() { }
		public CusCalcu( CusCalcu cc )
		{
			if( cc == null ) return;
			this.header = cc.header;
			this.formula = cc.formula;
		}

		
		public void Write( System.IO.BinaryWriter bw )
		{
			bw.Write( this.header );
			bw.Write( this.formula );
		}

		public void Read( System.IO.BinaryReader br )
		{
			this.header = br.ReadString();
			this.formula = br.ReadString();
		}

	}
}
