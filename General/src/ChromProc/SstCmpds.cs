/*
 * Collects the compounds of a system suitability check together with the column definitions
 * (cisSstResults) the checks read from. Calculate passes those columns and the chromatogram panel
 * to each compound; AppendCompound adds a compound from calibration info at most once per name.
 * Write and Read use one binary layout led by a format tag.
 */
using System;
using System.IO;
using prinolio.cdf;
using prinolio;

namespace General.ChromProc
{
	public class SstCmpds
	{
		public string file = null;
		public SstCmpd[] compounds = new SstCmpd[0];
		public ChromFile CF;
		public gvColumnItem[] cisSstResults;
		
		public void Calculate(CdfPanel cp)
		{
			for(int i = 0; i < compounds.Length; ++i)
				compounds[i].Calculate(cisSstResults, cp);
		}
		
		public SstCmpd AppendCompound(CmpdInfo info)
		{
			// 不添加相同的化合物
			for(int i = 0; i < compounds.Length; ++i)
				if(compounds[i].name == info.name)
					return compounds[i];
					
			SstCmpd cmpd = new SstCmpd();
			cmpd.name = info.name;
			cmpd.retainT = info.pkRT;
			g.Append<SstCmpd>(ref compounds, cmpd);
			return cmpd;
		}
		
		public void Write(BinaryWriter bw)
		{
			// The format tag lets Read reject a stream written in any other layout.
			bw.Write("general:0");

			bw.Write(cisSstResults.Length);
			for(int i = 0; i < cisSstResults.Length; ++i)
				cisSstResults[i].Write(bw);
				
			bw.Write(compounds.Length);
			for(int i = 0; i < compounds.Length; ++i)
				compounds[i].Write(bw);
		}
		
		public void Read(BinaryReader br)
		{
			string v = br.ReadString();
			// With an unknown tag nothing else is read and both arrays keep their old contents;
			// only the tag string has been consumed.
			if(v == "general:0")
			{
				Array.Resize(ref cisSstResults, br.ReadInt32());
				for(int i = 0; i < cisSstResults.Length; ++i)
				{
					if(cisSstResults[i] == null)
						cisSstResults[i] = new gvColumnItem();
					
					cisSstResults[i].Read(br);
				}
				
				Array.Resize(ref compounds, br.ReadInt32());
				for(int i = 0; i < compounds.Length; ++i)
				{
					if(compounds[i] == null)
						compounds[i] = new SstCmpd();
						
					compounds[i].Read(br);
				}
			}
		}
	}
}
