/*
 * Holds one parsed position report, built by ResolveTube: either the Home flag or the Waste flag,
 * or else a rack number, column text and row. The raw X and Y counts are kept in every case.
 */
namespace SzCtrlFC
{
	/// <summary>
	/// 收集位置返回值
	/// </summary>
	public class ReturnTube
	{
		public bool Home
		{
			get;
			set;
		}
		
		public bool Waste
		{
			get;
			set;
		}
		
		public int RackNo
		{
			get;
			set;
		}
		
		public string Col
		{
			get;
			set;
		}
		
		public int Row
		{
			get;
			set;
		}
		
		public int X
		{
			get;
			set;
		}
		
		public int Y
		{
			get;
			set;
		}
		
		public ReturnTube (bool home, bool waste, int rackNo, string col, int row, int x, int y)
		{
			this.Home = home;
			this.Waste = waste;
			this.RackNo = rackNo;
			this.Col = col;
			this.Row = row;
			this.X = x;
			this.Y = y;
		}
		
		/// <summary>
		/// 显示的坐标，比如1A01，Home代表原点，Waste代表废液
		/// </summary>
		/// <returns>返回坐标字符串</returns>
		public string ToPosiStr()
		{
			// Home is checked before Waste, so Home wins if both are set. Otherwise the row is
			// padded to two digits: rack 1, column "A", row 5 at (100, 200) gives "1A05(100,200)".
			if (this.Home)
				return "Home";
			else if (this.Waste)
				return "Waste";
			else
				return "" + this.RackNo + this.Col + this.Row.ToString("00")
					+ "(" + this.X + "," + this.Y + ")";
		}
		
		public override string ToString ()
		{
			string str = "收集位置:"; 
			// Unlike ToPosiStr, this output prints the row unpadded and labels each field.
			if (this.Home)
				str += "Home";
			else if (this.Waste)
				str += "Waste";
			else
			{
				str += "RackNo=" + this.RackNo; 
				str += ",Col=" + this.Col; 
				str += ",Row=" + this.Row;
				str += "(" + this.X + "," + this.Y + ")";
			}
			return str;
		}
	}
}
