/*
 * Holds window position and size, display styles, stored strings, column layouts and print
 * options, and saves or restores them as one binary record. The record starts with the version
 * numbers 1 and 0; Read accepts only that pair and throws for any other. After the version, Read
 * must take the fields in exactly the order Write emits them. That order covers the seven column
 * arrays, the option block, a one-byte auxStyle and the print-set file name.
 */
using System;
using System.Windows.Forms;
using System.IO;
using prinolio;
using prinolio.analysis;
using prinolio.display;
using General;
using prinolio.print;

namespace General.ChromProc {
	public class win_info {
		public int language = 0;
		public int left = 0;
		public int top = 0;
		public int width = 0;
		public int height = 0;
		public bool overlap = false;
		public int width_style = 0;
		public float width_height0;
		public float width_height1;
		public int spec_sensor = 10;
		public int efficiency_style = 0;
		public int resolution_style = 0;
		public bool fbVisible = false;
		public int fbWidth;
		public int fbTvHeight;
		public string fbPath = null;
		public int tcChromHeight;
		public int tcSpectrumHeight;
		public string chrom_ofd_ini;
		public string chrom_sfd_ini;
		public string itg_ofd_ini;
		public string itg_sfd_ini;
		public string sst_ofd_ini = null;
		public string sst_sfd_ini = null;
		public string spec_ofd_ini = null;
		public gvColumnItem[] cisItgGlobal = null;
		public gvColumnItem[] cisItgTimePP = null;
		public gvColumnItem[] cisItgManuals = null;
		public gvColumnItem[] cisResult = null;
		public gvColumnItem[] cisPerform = null;
		public gvColumnItem[] cisSmyCommon = null;
		public gvColumnItem[] cisSmyResult = null;
		public bool smyCmpdResult = false;
		public option option = new option();
		public AuxStyle auxStyle = 0;
		public string printSetFile = "";
		public printset printset = new printset();

		/// <summary>
		/// Resizes cis to the stored count. This creates the array when it is null and keeps any
		/// existing items within that count. Only missing items are created, and then each item
		/// reads itself from the stream.
		/// </summary>
		void Read(ref gvColumnItem[] cis, BinaryReader br) {
			Array.Resize(ref cis, br.ReadInt32());
			for( int i=0; i<cis.Length; i++) {
				if( cis[i] == null)
					cis[i] = new gvColumnItem();
				cis[i].Read(br);
			}
		}
		/// <summary>
		/// Writes the count first, as the Read overload expects, then each item in order.
		/// </summary>
		void Write(gvColumnItem[] cis, BinaryWriter bw) {
			bw.Write(cis.Length);
			for( int i=0; i<cis.Length; i++)
				cis[i].Write(bw);
		}
		
		public void Read(BinaryReader br) {
			// A major and minor version pair comes before the data.
			int major_value = br.ReadInt32();
			int minor_value = br.ReadInt32();
			if( major_value == 1 && minor_value == 0) {
				language = br.ReadInt32();
				left = br.ReadInt32();
				top = br.ReadInt32();
				width = br.ReadInt32();
				height = br.ReadInt32();
				overlap = br.ReadBoolean();
				width_style = br.ReadInt32();
				width_height0 = br.ReadSingle();
				width_height1 = br.ReadSingle();
				efficiency_style = br.ReadInt32();
				resolution_style = br.ReadInt32();
				fbVisible = br.ReadBoolean();
				fbWidth = br.ReadInt32();
				fbTvHeight = br.ReadInt32();
				fbPath = br.ReadString();
				tcChromHeight = br.ReadInt32();
				tcSpectrumHeight = br.ReadInt32();
				// spec_sensor is placed after tcSpectrumHeight in the stream, not in declaration
				// order, and Write uses the same position.
				spec_sensor = br.ReadInt32();
				chrom_ofd_ini = br.ReadString();
				chrom_sfd_ini = br.ReadString();
				itg_ofd_ini = br.ReadString();
				itg_sfd_ini = br.ReadString();
				sst_ofd_ini = br.ReadString();
				sst_sfd_ini = br.ReadString();
				spec_ofd_ini = br.ReadString();
				Read(ref cisItgGlobal, br);
				Read(ref cisItgTimePP, br);
				Read(ref cisItgManuals, br);
				Read(ref cisResult, br);
				Read(ref cisPerform, br);
				Read(ref cisSmyCommon, br);
				Read(ref cisSmyResult, br);
				smyCmpdResult = br.ReadBoolean();
				option.Load(br);
				// auxStyle is stored as a single byte, so its values must fit 0 to 255.
				auxStyle = (AuxStyle)br.ReadByte();
				printSetFile = br.ReadString();
				// The print settings themselves are not in this stream; printset.Read and
				// printSetFile are handed to g.Load.
				g.Load(printset.Read, printSetFile);
			}
			else
				throw new System.Exception();
		}
		public void Write(BinaryWriter bw) {
			// Version 1, 0 is the only pair Read accepts.
			bw.Write(1);
			bw.Write(0);
			bw.Write(language);
			bw.Write(left);
			bw.Write(top);
			bw.Write(width);
			bw.Write(height);
			bw.Write(overlap);
			bw.Write(width_style);
			bw.Write(width_height0);
			bw.Write(width_height1);
			bw.Write(efficiency_style);
			bw.Write(resolution_style);
			bw.Write(fbVisible);
			bw.Write(fbWidth);
			bw.Write(fbTvHeight);
			bw.Write(fbPath);
			bw.Write(tcChromHeight);
			bw.Write(tcSpectrumHeight);
			bw.Write(spec_sensor);
			bw.Write(chrom_ofd_ini);
			bw.Write(chrom_sfd_ini);
			bw.Write(itg_ofd_ini);
			bw.Write(itg_sfd_ini);
			bw.Write(sst_ofd_ini);
			bw.Write(sst_sfd_ini);
			bw.Write(spec_ofd_ini);
			Write(cisItgGlobal, bw);
			Write(cisItgTimePP, bw);
			Write(cisItgManuals, bw);
			Write(cisResult, bw);
			Write(cisPerform, bw);
			Write(cisSmyCommon, bw);
			Write(cisSmyResult, bw);
			bw.Write(smyCmpdResult);
			option.Save(bw);
			bw.Write((byte)auxStyle);
			// Only the file name is written; printset itself is not saved here.
			bw.Write(printSetFile);
		}
	}
}
