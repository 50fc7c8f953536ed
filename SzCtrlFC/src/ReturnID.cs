/*
 * Holds the parsed rack report for two rack positions: a presence flag, the two-character spec
 * code, and the row and column counts that ResolveID derives from that code (0 when the code is
 * not recognised). ToString lists all eight values on one line, for the log and OnResolveDataStr.
 */
namespace SzCtrlFC
{
	public class ReturnID
	{
		public bool HasRack1
		{
			get;
			set;
		}
		
		public bool HasRack2
		{
			get;
			set;
		}
		
		public string Spec1
		{
			get;
			set;
		}
		
		public string Spec2
		{
			get;
			set;
		}
		
		public int Row1
		{
			get;
			set;
		}
		
		public int Col1
		{
			get;
			set;
		}
		
		public int Row2
		{
			get;
			set;
		}
		
		public int Col2
		{
			get;
			set;
		}
		
		public ReturnID (bool hasRack1, bool hasRack2, string spec1, string spec2, int row1, int col1, int row2, int col2)
		{
			this.HasRack1 = hasRack1;
			this.HasRack2 = hasRack2;
			this.Spec1 = spec1;
			this.Spec2 = spec2;
			this.Row1 = row1;
			this.Col1 = col1;
			this.Row2 = row2;
			this.Col2 = col2;
		}
		
		public override string ToString ()
		{
			string str = "收集架ID:"; 
			str += "HasRack1=" + this.HasRack1; 
			str += ",HasRack2=" + this.HasRack2; 
			str += ",Spec1=" + this.Spec1; 
			str += ",Spec2=" + this.Spec2; 
			str += ",Row1=" + this.Row1; 
			str += ",Col1=" + this.Col1; 
			str += ",Row2=" + this.Row2; 
			str += ",Col2=" + this.Col2;
			return str;
		}
	}
}
