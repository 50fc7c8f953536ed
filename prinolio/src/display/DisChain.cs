/*
 * Keeps a history of DisLg ranges, capped at 20, with No as a cursor into it, starting from one
 * default DisLg at index 0. Append drops every entry after the cursor, adds the new range and
 * moves the cursor onto it. Replace overwrites the entry under the cursor in place.
 */
using System;

namespace prinolio.display
{
	public class DisChain
	{
		const int MaxDisLgNum = 20;
		DisLg[] disLgs = new DisLg[1];
		public int No = 0;

		public DisChain()
		{
			disLgs[0] = new DisLg();
		}
		
		public int Num
		{
			get
			{
				return disLgs.Length;
			}
		}
		public bool HasPrev
		{
			get
			{
				return No > 0;
			}
		}
		public bool HasNext
		{
			get
			{
				return No >= 0 && No < Num - 1;
			}
		}
		public bool Append(DisLg disLg)
		{
			return Append(disLg, false);
		}
		public bool Append(DisLg disLg, bool must)
		{
			if (disLg == null) return false;
			
			disLg.Validate();
			
			// 必定不可生成，则返回
			if (!must && No >= 0 && disLgs[No].Equals(disLg, true)) return false;
			
			// 清空未来记录
			if (No >= 0) Array.Resize<DisLg>(ref disLgs, No + 1);
			
			// 是否超出
			if (Num >= MaxDisLgNum)
			{
				// At the cap, the oldest entry is shifted out and the new one overwrites the last
				// slot, so No stays at Num - 1, which is 19.
				for(int i=0; i<Num-1; i++) disLgs[i] = disLgs[i + 1];
			}
			else
			{
				No = Num;
				Array.Resize<DisLg>(ref disLgs, Num + 1);
			}
			
			// 记录
			disLgs[No] = disLg;
			
			return true;
		}
		public void Replace(DisLg disLg, bool validate)
		{
			if (disLg == null) return;
			if (validate) disLg.Validate();
			if (Num == 0 || No < 0) throw new Exception("不可能！");
			
			// 记录
			disLgs[No].LoadFrom(disLg);
		}
		public DisLg Current
		{
			get
			{
				if (No == -1)
				{
					return null;
				}
				else
				{
					return disLgs[No];
				}
			}
		}
	}
}
