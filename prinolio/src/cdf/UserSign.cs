/*
 * Holds a signer's name, role, signature bytes and date. They are written as two strings, a
 * length-prefixed byte array and a DateTime.ToBinary value. Write swaps null fields for defaults
 * so Read always finds that layout.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace prinolio.cdf
{
	public class UserSign
	{
		public string name = "XX";
		public string role = "YY";
		public byte[] sign = new byte[0];
		public DateTime date = DateTime.Now;

		public void Read(BinaryReader br)
		{
			name = br.ReadString();
			role = br.ReadString();
			sign = br.ReadBytes(br.ReadInt32());
			date = DateTime.FromBinary(br.ReadInt64());
		}

		public void Write(BinaryWriter bw)
		{
			if (name == null) name = "XX";
			if (role == null) role = "YY";
			if (sign == null) sign = new byte[0];

			bw.Write(name);
			bw.Write(role);
			bw.Write(sign.Length);
			bw.Write(sign);
			bw.Write(date.ToBinary());
		}
	}
}
