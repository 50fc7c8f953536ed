/*
 * Keeps a calibration table of compounds and custom result columns, and turns measured peaks into
 * calibration levels. Peaks enter through either Add_LvAH overload, which maps a retention time to
 * a compound with FindCompound. CalculateFunc then fits the external curves, turns
 * internal-standard levels into ratios and fits the internal curves. Write and Read store
 * everything in a tagged binary layout, saving internal standards as array indexes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ChromFile = prinolio.cdf.ChromFile;
using MyCDF = prinolio.cdf.mycdf;

using analyse = prinolio.analysis.analyse;
using peak = prinolio.analysis.peak;

using prinolio;


namespace General
{
	public class Calib
	{
		public ChromFile CF;
		public string full_name = "";
		public string sigUnit = "";
		public string amtUnit= "g/L";
		public string descript = "1111";
		public bool show_internal = false;

		public RecaliMode rmRT = RecaliMode.None;
		public RecaliMode rmResp = RecaliMode.Average;

		public Compound[] cmpds = new General.Compound[0];

		public CusCalcu[] cus_calcus = new CusCalcu[0];

		/// <summary>
		/// Starts with one custom column whose formula multiplies the peak tokens Amt and CoV and
		/// divides by Smt, as evaluated by Peak.CalcuCusFormula.
		/// </summary>
		public Calib()
		{
			this.cus_calcus = new CusCalcu[1];
			CusCalcu cc = this.cus_calcus[0] = new CusCalcu();
			cc.header = "含量%";
			cc.formula = "Amt*CoV/Smt";
		}

		/// <summary>
		/// Returns the compound whose stored retention time equals pkRT exactly; otherwise it
		/// creates one marked as used, appends it and re-sorts, so the new compound may not be at
		/// the last index.
		/// </summary>
		public Compound AddCompound( float pkRT )
		{
			for( int i = 0; i < cmpds.Length; i++ ) if( cmpds[i].info.pkRT == pkRT ) return cmpds[i];

			Compound cmpd = new General.Compound( this );
			cmpd.info.used  = true;
			cmpd.info.pkRT= pkRT;
		
			g.Append<General.Compound>( ref cmpds , cmpd );
			Array.Sort<General.Compound>( cmpds );
			return cmpd;
		}
		/// <summary>
		/// Pairs each compound with its nearest peak, but only when FindCompound on that peak's
		/// apex maps back to the same compound; the calib flags, reset first on every peak, stop
		/// one peak from feeding two compounds in one pass.
		/// </summary>
		public void Add_LvAH( MyCDF cdf )
		{
			for( int i = 0; i < cdf.analyse.mpeaks.Count; i++ ) ( cdf.analyse.mpeaks[i] as Peak ).calib = false;

			for( int i = 0; i < cmpds.Length; i++ )
			{
				peak p = cdf.FindNearest( cmpds[i].info.pkRT );
				if( p == null || p.calib == true ) continue;
				if( this.FindCompound( p.pkv.X ) == cmpds[i] )
				{
					cmpds[i].Add_LvAH( p.area , p.height , this.rmResp );
					p.calib = true;
				}
			}
		}
		public Compound Add_LvAH( float pkRT , float area , float height )
		{
			Compound cmpd = this.FindCompound( pkRT );
			if( cmpd == null ) return null;

			if( this.rmRT == RecaliMode.Replace ) cmpd.info.pkRT = pkRT;

			cmpd.Add_LvAH( area , height, this.rmResp );
			return cmpd;
		}

		/// <summary>
		/// Order matters: external curves are fitted first, stale standard links are dropped,
		/// levels are divided by the standard's matching level, and only then are the internal
		/// curves fitted.
		/// </summary>
		public void CalculateFunc()
		{
			if( !g.General ) return;

			for( int i = 0; i < cmpds.Length; i++ )
			{
				cmpds[i].info.rmResp = this.rmResp;
				cmpds[i].Init();
			}
			for( int i = 0; i < cmpds.Length; i++ ) if( cmpds[i].Fill_eFuncPts() ) cmpds[i].eFunc.Calcu_coefs();
			// A standard link survives only if it points to another entry of this array; a
			// self-reference or a compound no longer present is unlinked.
			for( int i = 0; i < cmpds.Length; i++ ) if( cmpds[i].info.istd != null )
			{
				bool hasONE = false;
				for( int j = 0; j < cmpds.Length; j++ ) if( j != i && cmpds[j] == cmpds[i].info.istd )
					{
						hasONE = true;
						break;
					}
				if( !hasONE ) cmpds[i].info.istd = null;
			}

			#region 计算相对响应
			for( int i = 0; i < cmpds.Length; i++ )
			{
				Compound istd = cmpds[i].info.istd;
				{
					if( istd == null ) continue;
					for( int j = 0; j < cmpds[i].levels.Count; j++ )
					{
						General.Level lvl = cmpds[i].levels[j] as General.Level;
						{
							// 标准物质不存在，或标准物质浓度未知，响应值设为0
							if( j < istd.levels.Count && ( istd.levels[j] as General.Level ).eFuncPt.IsValid )
							{
								// 相对响应
								General.Level standard_lvl = istd.levels[j] as General.Level;

								// Levels are matched by position. Example: response 200 and amount
								// 10 against a standard level with response 50 and amount 2 become
								// 4 and 5.
								lvl.iFuncPt.responseF /= standard_lvl.Response;
								lvl.iFuncPt.amountF /= standard_lvl.Amount;


							}
							else
							{
								lvl.iFuncPt.responseF = 0;
								lvl.iFuncPt.amountF = 0;
							}
						}
					}
				}
			}
			#endregion 计算相对响应
			for( int i = 0; i < cmpds.Length; i++ ) if( cmpds[i].Fill_iFuncPts() ) cmpds[i].iFunc.Calcu_coefs();
			for( int i = 0; i < cmpds.Length; i++ ) { cmpds[i].CalcuDisLg(); cmpds[i].FinalProc(); }
		}

		/// <summary>
		/// A negative L clears every level of each given compound; otherwise clear replaces level L
		/// with an empty Level so later levels keep their positions, while clear false removes it
		/// and shifts them down.
		/// </summary>
		public void MaunalLevel( int L , bool clear , params Compound[] cmpds )
		{
			if( L < 0 )
			{
				for( int i = 0; i < cmpds.Length; i++ ) cmpds[i].levels.Clear();
			}
			else
			{
				for( int i = 0; i < cmpds.Length; i++ )
					if( L < cmpds[i].levels.Count )
					{
						if( clear ) cmpds[i].levels[L] = new General.Level( cmpds[i].info );
						else cmpds[i].levels.RemoveAt( L );
					}
			}
		}

		public Compound FindCompound( float pkRT )
		{
			return this.FindCompound( pkRT , false );
		}
		/// <summary>
		/// Picks the nearest compound by absolute retention-time difference, skipping unused ones
		/// unless ignore_use is set, with ties going to the earlier entry. Only that compound's
		/// Contains is checked, so a miss gives null rather than a farther match. Example:
		/// compounds at 2.0 and 3.5 with pkRT 3.0 give distances 1.0 and 0.5, so the 3.5 compound
		/// is returned if it contains 3.0.
		/// </summary>
		public Compound FindCompound( float pkRT , bool ignore_use )
		{
			float minD = float.MaxValue;
			int minI = -1;

			for( int i = 0; i < cmpds.Length; i++ )
			{
				if( ignore_use == false && cmpds[i].info.used == false ) continue;
				float d = Math.Abs( pkRT - cmpds[i].info.pkRT );
				if( d < minD )
				{
					minD = d;
					minI = i;
				}
			}
			if( minI >= 0 && cmpds[minI].Contains(pkRT)) return cmpds[minI];
			return null;
		}


		public void Write( BinaryWriter bw )
		{
			bw.Write( "general:1" );
			bw.Write( sigUnit );
			bw.Write( amtUnit );
			bw.Write( (byte)rmRT );
			bw.Write( (byte)rmResp );
			bw.Write( descript );
			bw.Write( show_internal );
			

			// Sorting here also reorders the in-memory array.
			Array.Sort( cmpds );
			bw.Write( cmpds.Length );
			for( int i = 0; i < cmpds.Length; i++ ) cmpds[i].Write( bw );

			bw.Write( cus_calcus.Length );
			for( int i = 0; i < cus_calcus.Length; i++ ) cus_calcus[i].Write( bw );
		}
		public void Read( BinaryReader br )
		{
			// general:0 is the same layout without show_internal; any other header reads nothing
			// further and leaves all fields unchanged.
			string head = br.ReadString();
			int i;
			int index;

			if( head == "general:0" )
			{
				sigUnit = br.ReadString();
				amtUnit = br.ReadString();
				rmRT = (RecaliMode)br.ReadByte();
				rmResp = (RecaliMode)br.ReadByte();
				descript = br.ReadString();

				Array.Resize( ref cmpds , br.ReadInt32() );
				for( i = 0; i < cmpds.Length; i++ )
				{
					if( cmpds[i] == null ) cmpds[i] = new Compound( this );
					cmpds[i].Read( br );
				}
				// Standards are linked in a second pass after every compound is read, so an index
				// may point forward; -1 means no standard.
				for( i = 0; i < cmpds.Length; i++ )
				{
					index = cmpds[i].info.istd_no;
					cmpds[i].info.istd = ( index == -1 ) ? null : cmpds[index];
				}
				Array.Resize( ref cus_calcus , br.ReadInt32() );
				for( i = 0; i < cus_calcus.Length; i++ )
				{
					if( cus_calcus[i] == null ) cus_calcus[i] = new CusCalcu();
					cus_calcus[i].Read( br );
				}
			}
			if( head == "general:1" )
			{
				sigUnit = br.ReadString();
				amtUnit = br.ReadString();
				rmRT = (RecaliMode)br.ReadByte();
				rmResp = (RecaliMode)br.ReadByte();
				descript = br.ReadString();
				show_internal = br.ReadBoolean();

				Array.Resize( ref cmpds , br.ReadInt32() );
				for( i = 0; i < cmpds.Length; i++ )
				{
					if( cmpds[i] == null ) cmpds[i] = new Compound( this );
					cmpds[i].Read( br );
				}
				for( i = 0; i < cmpds.Length; i++ )
				{
					index = cmpds[i].info.istd_no;
					cmpds[i].info.istd = ( index == -1 ) ? null : cmpds[index];
				}
				Array.Resize( ref cus_calcus , br.ReadInt32() );
				for( i = 0; i < cus_calcus.Length; i++ )
				{
					if( cus_calcus[i] == null ) cus_calcus[i] = new CusCalcu();
					cus_calcus[i].Read( br );
				}
			}


		}
	}
}
