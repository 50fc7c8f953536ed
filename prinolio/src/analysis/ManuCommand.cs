/*
 * Holds one manual-integration command: a ManualStyle, one or two times and, for Group, extra
 * peak-range text. Refresh0 moves the command to or from one comma-separated line of a method
 * text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace prinolio.analysis
{
	public class ManuCommand
	{
		public ManualStyle style;
		public float time1;
		public float time2;

		public string result = "";//合并峰区: peak_star1,peak_end1,rat1,peak_star2,peak_end2,rat2

		public ManuCommand() { }
		public ManuCommand(ManualStyle style, float time1, float time2)
		{
			this.style = style;
			this.time1 = time1;
			this.time2 = time2;
		}

		public void From(ManuCommand command)
		{
			this.style = command.style;
			this.time1 = command.time1;
			this.time2 = command.time2;
			this.result = command.result;
		}

		/// <summary>
		/// When read is true, it takes one line through g.ReadLine and returns unchanged if that
		/// fails. Otherwise it appends the command's own line to method.
		/// </summary>
		public void Refresh0(bool read, ref string method)
		{
			string[] names = Enum.GetNames(typeof(ManualStyle));
			if (read)
			{
				string str;
				if (!g.ReadLine(ref method, out str)) return;
				string[] vs = str.Split(',');

				// The style is stored by its enum name, so it is found by position in the GetNames
				// list.
				int style = Array.IndexOf(names, vs[0]);
				this.style = (ManualStyle)style;

				float val;
				// An unparsable time keeps its earlier value, and invariant culture keeps '.' as
				// the decimal mark.
				if (float.TryParse(vs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val)) time1 = val;
				if (float.TryParse(vs[2], NumberStyles.Float, CultureInfo.InvariantCulture, out val)) time2 = val;
				// Everything after the third field is rejoined, so "Group,1.5,2.5,a,b,c,d,e,f"
				// gives result "a,b,c,d,e,f". With exactly three fields the join gives an empty
				// string.
				if (this.style == ManualStyle.Group) result = string.Join(",", vs, 3, vs.Length - 3);
			}
			else
			{
				string str = style + "," + time1.ToString(CultureInfo.InvariantCulture) + "," + time2.ToString(CultureInfo.InvariantCulture);
				if (this.style == ManualStyle.Group) str += "," + result;
				method += str + "\r\n";
			}
		}
	}
}
