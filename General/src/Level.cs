/*
 * Stores one calibration level of a compound: its nominal amount and each recorded injection as an
 * (area, height) pair. GetRespAmount reduces the records to a single Response and Amount according
 * to the owning compound's recalibration, response and amount styles. Compound copies these into
 * its curve points and writes back the back-calculated amounts and deviations. Only the inputs are
 * persisted; Read recomputes the cached response.
 */
using System;
using System.IO;
using System.Drawing;
using prinolio.calcu;

namespace General
{
	public class Level : IDisposable
	{
		private CmpdInfo info;
		public float amount = 0f;
		/// <summary>
		/// Each entry holds one recorded injection, with the area in X and the height in Y.
		/// </summary>
		private PointF[] dots = new PointF[0];
		public bool manu = false;
		public bool used = true;
		private float respValue;
		private float amountValue;
		
		public void Dispose()
		{
		}
		
		public float Response
		{
			get { return respValue; }
			private set { respValue = value; }
		}
		
		public float Amount
		{
			get { return amountValue; }
			private set { amountValue = value; }
		}
		
		public float RespFactor
		{
			// Amount per unit response, or 0 when the response is zero.
			get { return Response != 0 ? Amount / Response : 0f; }
		}
		
		public Level(CmpdInfo info)
		{
			this.info = info;
		}
		
		public int SecsNum
		{
			get { return dots.Length; }
		}
		
		public void SetAmount(float amount)
		{
			this.amount = amount;
		}
		
		public void AddRec(float area, float height)
		{
			Array.Resize(ref dots, dots.Length + 1);
			int i = dots.Length - 1;
			
			dots[i].X = area;
			dots[i].Y = height;
		}
		
		public void GetRespAmount()
		{
			float area = 0;
			float height = 0;
			
			// With no records, Response and Amount keep their previous values.
			if(SecsNum == 0)
				return;
			// Area.
			switch(info.rmResp)
			{
				case RecaliMode.Average:
					// Averages absolute values, e.g. areas 100 and 110 give 105.
					for(int i = 0; i < SecsNum; ++i)
					{
						area += Math.Abs(dots[i].X);
						height += Math.Abs(dots[i].Y);
					}
					
					area /= SecsNum;
					height /= SecsNum;
					break;
				
				case RecaliMode.Replace:
					// Replace uses only the latest record; None keeps the first one.
					area = Math.Abs(dots[SecsNum - 1].X);
					height = Math.Abs(dots[SecsNum - 1].Y);
					break;
				
				case RecaliMode.None:
					area = Math.Abs(dots[0].X);
					height = Math.Abs(dots[0].Y);
					break;
			}

			switch(info.respStyle)
			{
				case RespStyle.Area:
					Response = area;
					break;

				case RespStyle.Height:
					Response = height;
					break;
					
				case RespStyle.LnArea:
					// An area of zero yields negative infinity, as Math.Log(0) does.
					Response = (float)Math.Log(area);
					break;
				
				case RespStyle.SqrtArea:
					Response = (float)Math.Sqrt(area);
					break;
			}
			
			switch(info.amountStyle)
			{
				case AmountStyle.Origin:
					Amount = amount;
					break;
				
				case AmountStyle.LnAmount:
					// A zero amount likewise yields negative infinity here.
					Amount = (float)Math.Log(amount);
					break;
			}
		}
		
		/// <summary>
		/// The back-calculated amounts and their percent deviations are written by
		/// Compound.FinalProc.
		/// </summary>
		public float calcu = 0f;
		public float iCalcu = 0f;
		public float depart = 0f;
		public float iDepart = 0f;
		
		/// <summary>
		/// Response and amount are copied into these points by Compound.Init.
		/// </summary>
		public FuncPt eFuncPt;
		public FuncPt iFuncPt;
		
		/// <summary>
		/// Response and Amount are not written; Read rebuilds them from the stored records.
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			bw.Write(amount);
			bw.Write(manu);
			bw.Write(used);
			bw.Write(SecsNum);
			for(int i = 0; i < SecsNum; ++i)
			{
				bw.Write(dots[i].X);
				bw.Write(dots[i].Y);
			}
		}
		
		public void Read(BinaryReader br)
		{
			amount = br.ReadSingle();
			manu = br.ReadBoolean();
			used = br.ReadBoolean();
			Array.Resize(ref dots, br.ReadInt32());
			for(int i = 0; i < SecsNum; ++i)
			{
				dots[i].X = br.ReadSingle();
				dots[i].Y = br.ReadSingle();
			}
			
			// now. it's cache.
			GetRespAmount();
		}
	}
}
