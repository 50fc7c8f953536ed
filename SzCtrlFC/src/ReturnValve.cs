/*
 * Holds the four valve flags that ResolveValve decodes, one from each of the first four reply
 * characters, and formats them on one line for the log.
 */
namespace SzCtrlFC
{
	public class ReturnValve
	{
		public bool Valve1
		{
			get;
			set;
		}
		
		public bool Valve2
		{
			get;
			set;
		}
		
		public bool Valve3
		{
			get;
			set;
		}
		
		public bool Valve4
		{
			get;
			set;
		}
		
		public ReturnValve (bool valve1, bool valve2, bool valve3, bool valve4)
		{
			this.Valve1 = valve1;
			this.Valve2 = valve2;
			this.Valve3 = valve3;
			this.Valve4 = valve4;
		}
		
		public override string ToString ()
		{
			string str = "电磁阀开关状态:"; 
			str += "Valve1=" + this.Valve1;
			str += ",Valve2=" + this.Valve2;
			str += ",Valve3=" + this.Valve3;
			str += ",Valve4=" + this.Valve4;
			return str;
		}
	}
}
