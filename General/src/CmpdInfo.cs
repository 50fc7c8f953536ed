/*
 * Holds one calibration compound's settings: name, expected retention time with its window,
 * display colour, internal standard, how responses and amounts are derived, custom curve factors
 * and the recalibration mode. Write and Read store these fields in a fixed binary order.
 */
using System.Drawing;
using System.IO;

namespace General
{
	public class CmpdInfo
	{
		public bool used = true;
		public string name = "";
		public float pkRT = 0f;
		public float winLeft = 0.02f, winRight = 0.02f;
		public Color color = Color.Blue;
		/// <summary>
		/// Read fills only this number; istd itself is left unchanged there.
		/// </summary>
		public int istd_no = -1;
		public Compound istd = null;
		public RespStyle respStyle = RespStyle.Area;
		public AmountStyle amountStyle = AmountStyle.Origin;
		public string cusFactors = "";
		public RecaliMode rmResp = RecaliMode.Average;
		
		public string IstdName
		{
			get
			{
				return istd != null ? istd.info.name : "";
			}
		}
		
		public void Write(BinaryWriter bw)
		{
			bw.Write(used);
			bw.Write(name);
			bw.Write(pkRT);
			bw.Write(winLeft);
			bw.Write(winRight);
			bw.Write(color.ToArgb());
			// Stores the internal standard's position in its calibration, or -1 when there is
			// none.
			bw.Write(istd != null ? istd.No : -1);
			bw.Write((byte)respStyle);
			bw.Write((byte)amountStyle);
			// BinaryWriter.Write(string) throws on null, so null is replaced by an empty string
			// before writing.
			if(string.IsNullOrEmpty(cusFactors))
				cusFactors = "";
			bw.Write(cusFactors);
		}
		
		public void Read(BinaryReader br)
		{
			used = br.ReadBoolean();
			name = br.ReadString();
			pkRT = br.ReadSingle();
			winLeft = br.ReadSingle();
			winRight = br.ReadSingle();
			color = Color.FromArgb(br.ReadInt32());
			istd_no = br.ReadInt32();
			respStyle = (RespStyle)br.ReadByte();
			amountStyle = (AmountStyle)br.ReadByte();
			cusFactors = br.ReadString();
		}
	}
}
