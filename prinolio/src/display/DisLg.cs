/*
 * Holds from/to bounds on three axes, and X, Y and Z give each span as to minus from. The
 * constructor fills in the default bounds. Validate raises the upper bound so the X span is at
 * least 0.01 and the Y span at least 0.001.
 */
namespace prinolio.display
{
	public class DisLg
	{
		public float xFrom;
		public float xTo;
		
		public float yFrom;
		public float yTo;

		public float zFrom;
		public float zTo;

		public void ResetX()
		{
			xFrom = 0;
			xTo = 45;
		}
		public void ResetY()
		{
			yFrom = -10;
			yTo = 130;
		}
		public void ResetZ()
		{
			zFrom = -30;
			zTo = 2000;
		}
		public DisLg()
		{
			ResetX();
			ResetY();
			ResetZ();
		}
		public void Validate()
		{
			if (X < 0.01f) xTo = xFrom + 0.01f;
			if (Y < 0.001f) yTo = yFrom + 0.001f;
		}
		public void Offset(float x, float y)
		{
			xFrom += x;
			xTo += x;
			yFrom += y;
			yTo += y;
		}
		public float X
		{
			get
			{
				return xTo - xFrom;
			}
		}
		public float Y
		{
			get
			{
				return yTo - yFrom;
			}
		}
		public float Z
		{
			get
			{
				return zTo - zFrom;
			}
		}
		public bool Equals(DisLg disLg, bool y)
		{
			if (disLg == null) return false;
			
			// With y true the Y bounds are compared, otherwise the Z bounds; the X bounds are
			// compared in both cases, so DisChain.Append treats ranges that differ only in Z as
			// equal.
			return y ?
				(xFrom == disLg.xFrom && xTo == disLg.xTo && yFrom == disLg.yFrom && yTo == disLg.yTo) :
				(xFrom == disLg.xFrom && xTo == disLg.xTo && zFrom == disLg.zFrom && zTo == disLg.zTo);
		}
		public void LoadFrom(DisLg disLg)
		{
			xFrom = disLg.xFrom;
			xTo = disLg.xTo;
			yFrom = disLg.yFrom;
			yTo = disLg.yTo;
			zFrom = disLg.zFrom;
			zTo = disLg.zTo;
		}
		public DisLg Clone()
		{
			DisLg lg = new DisLg();
			lg.LoadFrom(this);
			return lg;
		}
	}
}
