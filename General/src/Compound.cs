/*
 * Represents one compound in a calibration: its settings, its calibration levels and two fitted
 * curves, eFunc and iFunc. Levels are filled either by Set_LvAmount followed by the index-free
 * Add_LvAH, or by the indexed Add_LvAH. For fitting, Init derives response and amount for each
 * level and loads the custom factors, Fill_eFuncPts and Fill_iFuncPts pass the usable points to
 * each curve, and FinalProc back-calculates every level's amount and its percent deviation. Write
 * and Read store the settings, the levels and both curves in that order.
 */
using System;
using System.IO;
using System.Collections;
using ss = System.StringSplitOptions;
using prinolio;
using prinolio.calcu;

namespace General
{
	public class Compound : IComparable, IDisposable
	{
		private Calib calib;
		public CmpdInfo info = new CmpdInfo();
		public ArrayList levels = new ArrayList();
		public func eFunc = new func();
		public func iFunc = new func();

		public Compound(Calib calib)
		{
			this.calib = calib;
		}
		
		/// <summary>
		/// Position of this compound in its calibration's array; it throws if the compound is not
		/// in that array.
		/// </summary>
		public int No
		{
			get
			{
				for(int i = 0; i < calib.cmpds.Length; ++i)
					if(calib.cmpds[i] == this)
						return i;
				
				throw new Exception("Compound No?");
			}
		}
		
		public bool Contains(float pkRT)
		{
			// Inclusive window, e.g. pkRT 5.00 with both margins 0.02 accepts 4.98 to 5.02.
			return info.pkRT - info.winLeft <= pkRT && pkRT <= info.pkRT + info.winRight;
		}
		
		public override string ToString()
		{
			return info.name;
		}
		
		public int CompareTo(object obj)
		{
			// Compounds sort by retention time; any other object compares as equal.
			if(obj is Compound)
			{
				Compound cmpd = obj as Compound;
				return info.pkRT.CompareTo(cmpd.info.pkRT);
			}
			else
				return 0;
		}
		
		public bool IsOtherISTD
		{
			get
			{
				// True when some other compound in the calibration uses this one as its internal
				// standard.
				for(int i = 0; i < calib.cmpds.Length; ++i)
					if(calib.cmpds[i] != this && calib.cmpds[i].info.istd == this)
						return true;
						
				return false;
			}
		}
		
		/// <summary>
		/// Remembers the level picked by Set_LvAmount for the index-free Add_LvAH; Read resets it
		/// to null.
		/// </summary>
		private Level level = null;
		public void Set_LvAmount(float amount)
		{
			// Non-positive amounts are ignored and the remembered level stays as it was.
			if(amount <= 0)
				return;
				
			for(int i = 0; i < levels.Count; ++i)
				if((level = levels[i] as Level).SecsNum == 0)
				{
					level.SetAmount(amount);
					return;
				}
			
			// not found
			level = new Level(info);
			levels.Add(level);
			level.SetAmount(amount);
		}
		
		public void Add_LvAH(float area, float height, RecaliMode rmResp)
		{
			// Does nothing until Set_LvAmount has chosen a level.
			if(level == null)
				return;
				
			level.AddRec(area, height);
			Refresh(level);
		}
		
		public Level Add_LvAH(int L, float area, float height, RecaliMode rmResp)
		{
			// Pads the list with empty levels until index L exists, e.g. L = 2 on an empty list
			// adds three levels.
			while(! (levels.Count > L))
				levels.Add(new Level(info));

			Level lv = levels[L] as Level;
			lv.AddRec(area, height);
			Refresh(lv);
			return lv;
		}
		
		private void Refresh(Level level)
		{
			// A null argument refreshes every level.
			if(level != null)
				level.GetRespAmount();
			else
				foreach(Level lv in levels)
					lv.GetRespAmount();
		}
		
		public void CalcuDisLg()
		{
			// Each curve is reset, given each valid level point, then finished by the two closing
			// steps, in this order.
			eFunc.DisLg0();
			iFunc.DisLg0();

			for(int i = 0; i < levels.Count; ++i)
			{
				FuncPt ept = (levels[i] as Level).eFuncPt;
				if(ept.IsValid)
					eFunc.DisLg1(ept.amountF, ept.responseF);

				FuncPt ipt = (levels[i] as Level).iFuncPt;
				if(ipt.IsValid)
					iFunc.DisLg1(ipt.amountF, ipt.responseF);
			}
			
			eFunc.DisLg2();
			iFunc.DisLg2();
			
			eFunc.DisLg3();
			iFunc.DisLg3();
		}
		
		private char[] cfc = new char[]{','};
		public void Init()
		{
			// Responses must be recomputed before they are copied into the curve points below.
			Refresh(null);		// 先算出面积值.
			
			// The using block only calls Level.Dispose, which is empty, so the levels stay usable.
			for(int i = 0; i < levels.Count; ++i)
			using(Level lv = levels[i] as Level)
			{
				lv.eFuncPt.responseF = lv.iFuncPt.responseF = lv.Response;
				lv.eFuncPt.amountF = lv.iFuncPt.amountF = lv.Amount;
			}
			
			// 将自定义的系数转换
			float[] cfs = new float[0];
			// Entries that fail to parse are skipped; after reversal, text "2, 0.5" gives [0.5,
			// 2], highest order first.
			string[] scs = info.cusFactors.Split(cfc, ss.RemoveEmptyEntries);
			for(int i = 0; i < scs.Length; ++i)
			{
				float f;
				if(float.TryParse(scs[i].Trim(), out f))
					g.Append<float>(ref cfs, f);
			}
			Array.Reverse(cfs);		// 从高次到一次.
			// 两个曲线系数可以相同
			eFunc.cusFactors = cfs;
			// iFunc gets its own copy, so changing one curve's factors leaves the other unchanged.
			iFunc.cusFactors = cfs.Clone() as float[];

			eFunc.residuum = eFunc.corrFactor = double.NaN;
			iFunc.residuum = iFunc.corrFactor = double.NaN;
		}
		
		public bool Fill_eFuncPts()
		{
			// The count is first set to the number of levels, the most points the loop can write,
			// then lowered to those actually copied.
			eFunc.FuncPtsNum = levels.Count;
			
			int jsq = 0;
			for(int i = 0; i < levels.Count; ++i)
				using(Level lv = levels[i] as Level)
					if(lv.used && lv.SecsNum != 0 && lv.eFuncPt.IsValid)
						eFunc.funcPts[jsq++] = lv.eFuncPt;

			eFunc.FuncPtsNum = jsq;				// 用有效项数赋值.
			return eFunc.Prepare_FuncPts();
		}
		
		public bool Fill_iFuncPts()
		{
			iFunc.FuncPtsNum = levels.Count;
			
			int jsq = 0;
			for(int i = 0; i < levels.Count; ++i)
				using(Level lv = levels[i] as Level)
					if(lv.used && lv.SecsNum != 0 && lv.iFuncPt.IsValid)
						iFunc.funcPts[jsq++] = lv.iFuncPt;

			iFunc.FuncPtsNum = jsq;				// 用有效项数赋值.
			return iFunc.Prepare_FuncPts();
		}
		
		public void FinalProc()
		{
			// all is ready.
			for(int i = 0; i < levels.Count; ++i)
				using(Level lv = levels[i] as Level)
				{
					// Zero marks a level with no back-calculated value.
					lv.depart = lv.calcu = 0f;		// for invalid situation.
					FuncPt pt = lv.eFuncPt;
					if(eFunc.ok && lv.Response != 0)
					{
						float[] datas = eFunc.Calcu_amountF(pt.responseF);
						// Only a single solution is accepted; none or several leave calcu at 0.
						if(datas.Length == 1)
							lv.calcu = datas[0];
					}
					
					if(lv.calcu > 0)
						lv.depart = (lv.calcu - pt.amountF) * 100 / pt.amountF;
					
					lv.iDepart = lv.iCalcu = 0f;
					pt = lv.iFuncPt;
					if(iFunc.ok && lv.Response != 0)
					{
						float[] datas = iFunc.Calcu_amountF(pt.responseF);
						if(datas.Length == 1)
							lv.iCalcu = datas[0];
					}
					
					if(lv.iCalcu > 0)
						lv.iDepart = (lv.iCalcu - pt.amountF) * 100 / pt.amountF;
				}//using
		}
		
		public void Dispose()
		{
		}
		
		public void Write(BinaryWriter bw)
		{
			info.Write(bw);

			bw.Write(levels.Count);
			for(int i = 0; i < levels.Count; ++i)
				(levels[i] as Level).Write(bw);
				
			eFunc.Write(bw);
			iFunc.Write(bw);
		}
		
		/// <summary>
		/// Levels are rebuilt sharing this compound's info; the remembered level is cleared so the
		/// index-free Add_LvAH does nothing until Set_LvAmount is called again.
		/// </summary>
		public void Read(BinaryReader br)
		{
			info.Read(br);
			levels.Clear();
			int levelnum = br.ReadInt32();
			for(int i = 0; i < levelnum; ++i)
			{
				Level level = new Level(info);
				level.Read(br);
				levels.Add(level);
			}

			eFunc.Read(br);
			iFunc.Read(br);
			
			level = null;
		}
	}
}
