/*
 * Holds one compound's system suitability entry: its name, retention time and a set of
 * per-parameter SstResult checks, folded into a single verdict. Calculate evaluates every check,
 * then reduces them to result, which vr turns into a display mark; Write and Read persist the
 * settings.
 */
using System;
using System.IO;
using prinolio.cdf;
using prinolio;

namespace General.ChromProc
{
	public class SstCmpd
	{
		public bool used = false;
		public string name = "";
		public float retainT = 0f;
		public SstResult[] results = new SstResult[0];
		public int result = 0;
		
		public object vr
		{
			// Unused compounds show nothing; otherwise 1 shows a tick, -1 a cross and 0 a question
			// mark.
			get { return used ? (result == 1 ? "√"
									: (result == -1 ? "×"
										: (result == 0 ? "?" : null as object))) : null; }
		}
		
		public SstResult RetResult(string name)
		{
			// Returns the first check with that name, or null if none matches.
			for(int i = 0; i < results.Length; ++i)
				if(results[i].name == name)
					return results[i];
			
			return null;
		}
		
		public void Calculate(gvColumnItem[] cis, CdfPanel cp)
		{
			for(int i = 0; i < results.Length; ++i)
				results[i].Calculate(name, used, cis, cp);
			
			// One failing check (-1) makes the compound fail; only if none fail does any passing
			// check (1) make it pass, e.g. [1, 0, -1] gives -1 and [0, 1] gives 1.
			result = 0;
			for(int i = 0; i < results.Length; ++i)
				if(results[i].result == -1)
				{
					result = -1;
					break;						// 只要一项不合格即可.
				}
			
			if(result == 0)
				for(int i = 0; i < results.Length; ++i)
					if(results[i].result == 1)
					{
						result = 1;
						break;
					}
		}
		
		public void Write(BinaryWriter bw)
		{
			bw.Write(used);
			bw.Write(name);
			bw.Write(retainT);
			
			bw.Write(results.Length);
			for(int i = 0; i < results.Length; ++i)
				results[i].Write(bw);
		}
		
		public void Read(BinaryReader br)
		{
			used = br.ReadBoolean();
			name = br.ReadString();
			retainT = br.ReadSingle();
			
			// Existing result objects are reused and only missing slots are created before reading
			// into them.
			Array.Resize(ref results, br.ReadInt32());
			for(int i = 0; i < results.Length; ++i)
			{
				if(results[i] == null)
					results[i] = new SstResult();
				
				results[i].Read(br);
			}
		}
	}
}
