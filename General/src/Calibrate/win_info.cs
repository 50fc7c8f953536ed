/*
 * Stores the calibration window's geometry, dialog start paths, compound grid columns, display
 * options and print-setup path as one flat binary record. Write and Read must change together,
 * because only the position of a field tells the reader which field comes next.
 */
using System;
using System.IO;
using prinolio;
using prinolio.print;

namespace General.Calibrate {
	/// <summary>
	/// Calibration window settings (Config/&lt;user&gt;.ui2), versioned like ChromProc.win_info:
	/// Read and Write list the fields in the same order, headed by the version pair 1,0.
	/// </summary>
	public class win_info {
		public int language = 0;
		public int left = 0;
		public int top = 0;
		public int width = 0;
		public int height = 0;
		public string calib_ofd_ini = "";
		public string calib_sfd_ini = "";
		public string stand_ofd_ini = "";
		public gvColumnItem[] cisCmpds = new gvColumnItem[0];
		public option option = new option();
		public string printSetFile = "";
		public printset printset = new printset();

		public void Read(BinaryReader br) {
			int major_value = br.ReadInt32();
			int minor_value = br.ReadInt32();
			// Only version 1.0 is read. Any other pair throws before a field is touched, so every
			// field keeps its earlier value.
			if( major_value == 1 && minor_value == 0) {
				language = br.ReadInt32();
				left = br.ReadInt32();
				top = br.ReadInt32();
				width = br.ReadInt32();
				height = br.ReadInt32();
				calib_ofd_ini = br.ReadString();
				calib_sfd_ini = br.ReadString();
				stand_ofd_ini = br.ReadString();
				// Resize keeps the column items already there and leaves any new slots null, so
				// only those are created. For example, a count of 3 over an array of 1 keeps item
				// 0 and creates items 1 and 2.
				Array.Resize(ref cisCmpds, br.ReadInt32());
				for( int i=0; i<cisCmpds.Length; i++) {
					if( cisCmpds[i] == null)
						cisCmpds[i] = new gvColumnItem();
					cisCmpds[i].Read(br);
				}
				option.Load(br);
				printSetFile = br.ReadString();
				// The print setup lives in its own file.
				g.Load(printset.Read, printSetFile);
			}
			else
				throw new System.Exception();
		}
		public void Write(BinaryWriter bw) {
			bw.Write(1);
			bw.Write(0);
			bw.Write(language);
			bw.Write(left);
			bw.Write(top);
			bw.Write(width);
			bw.Write(height);
			bw.Write(calib_ofd_ini);
			bw.Write(calib_sfd_ini);
			bw.Write(stand_ofd_ini);
			bw.Write(cisCmpds.Length);
			for( int i=0; i<cisCmpds.Length; i++)
				cisCmpds[i].Write(bw);
			option.Save(bw);
			bw.Write(printSetFile);
		}
	}
}
