/*
 * Holds a set of method settings and turns them to and from a line-based text block, which is kept
 * as one length-prefixed string in a binary stream. Write builds the text through Refresh(false),
 * and Read passes the stored string back through Refresh(true), so both directions must keep the
 * same field order. The integral settings sit in the same block through Integral.Refresh0, between
 * the header line and the calibration lines. From copies settings from another method into this
 * one.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using prinolio;
using prinolio.analysis;
using prinolio.cdf;
using prinolio.display;

namespace General {
	public class ChromMethod {
		/// <summary>
		/// Which peaks the results show (rsShowPeak, radio order).
		/// </summary>
		public enum ShowPeak { Dtc = 0, Identify = 1, OnlyCalib = 2 }

		/// <summary>
		/// CF is not copied by From and is not part of the text block.
		/// </summary>
		public ChromFile CF;
		public string calibName = "";
		public string calibPath = "";
		public string calibFile0 = "";
		public string manuAmounts = "";
		public CaliStyle caliStyle = CaliStyle.ESTD;
		public bool rsHideInternal = false;
		public int rsShowPeak = 0;
		public RespStyle upRespStyle = RespStyle.Area;
		public float upFactor = 0;
		public bool useScaleF = false;
		public float sfScaleF = 1;
		public string sfUnit = "";
		public float pfmClmUT = 1;
		public int pfmClmLength = 250;
		public int pfmClmCalcu = 1;
		public Integral integral;

		public ChromMethod() {
			integral = new Integral();
		}
		/// <summary>
		/// Uses the given Integral instance itself rather than a copy, so changes made through
		/// either reference are seen by both.
		/// </summary>
		public ChromMethod(Integral integral) {
			this.integral = integral;
		}

		/// <summary>
		/// Copies every setting except CF. The integral is updated through integral.From rather
		/// than by taking the other method's reference. A null method leaves this one unchanged.
		/// </summary>
		public void From(ChromMethod method) {
			if( method == null)
				return;
			integral.From(method.integral);
			calibName = method.calibName;
			calibPath = method.calibPath;
			calibFile0 = method.calibFile0;
			manuAmounts = method.manuAmounts;
			caliStyle = method.caliStyle;
			rsHideInternal = method.rsHideInternal;
			rsShowPeak = method.rsShowPeak;

			upRespStyle = method.upRespStyle;
			upFactor = method.upFactor;

			useScaleF = method.useScaleF;
			sfScaleF = method.sfScaleF;
			sfUnit = method.sfUnit;

			pfmClmUT = method.pfmClmUT;
			pfmClmLength = method.pfmClmLength;
			pfmClmCalcu = method.pfmClmCalcu;
		}

		/// <summary>
		/// With read true, parses method; otherwise replaces method with freshly built text. The
		/// block is a "general:0" header, the integral block, four single-value lines, a
		/// seven-field comma line, the sfUnit line and a three-field comma line. When reading, any
		/// other header, a missing line or a short comma line stops parsing. Every field that is
		/// not reached or does not parse keeps its current value.
		/// </summary>
		public void Refresh(bool read, ref string method) {
			string text = null;
			if( read) {
				if( g.ReadLine(ref method, out text)==false)
					return;
				if( text == "general:0") {
					integral.Refresh0(read, ref method);
					if( g.ReadLine(ref method, out text) == false)
						return;
					calibName = text;
					if( g.ReadLine(ref method, out text) == false)
						return;
					calibPath = text;
					if( g.ReadLine(ref method, out text) == false)
						return;
					calibFile0 = text;
					if( g.ReadLine(ref method, out text) == false)
						return;
					manuAmounts = text;
					if( g.ReadLine(ref method, out text) == false)
						return;
					string[] ss;
					ss = text.Split(',');
					if( ss.Length < 7)
						return;
					int index;
					// Matches the name exactly as the enum-to-string concatenation on the write
					// side produces it.
					index = Array.IndexOf(Enum.GetNames(typeof(CaliStyle)), ss[0]);
					caliStyle = (General.CaliStyle)index;

					bool flag;
					if( bool.TryParse(ss[1], out flag))
						rsHideInternal = flag;

					int t;
					if( Int32.TryParse(ss[2], out t))
						rsShowPeak = t;

					index = Array.IndexOf(Enum.GetNames(typeof(RespStyle)), ss[3]);
					upRespStyle = (RespStyle)index;

					float f;
					// Parsing uses the invariant culture, as does writing, so values never
					// split across extra fields.
					if( float.TryParse(ss[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out f))
						upFactor = f;

					if( bool.TryParse(ss[5], out flag))
						useScaleF = flag;
					if( float.TryParse(ss[6], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out f))
						sfScaleF = f;

					if( g.ReadLine(ref method, out text) == false)
						return;
					sfUnit = text;
					if( g.ReadLine(ref method, out text) == false)
						return;
					ss = text.Split(',');
					if( ss.Length < 3)
						return;
					if( float.TryParse(ss[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out f))
						pfmClmUT = f;
					if( Int32.TryParse(ss[1], out t))
						pfmClmLength = t;
					if( Int32.TryParse(ss[2], out t))
						pfmClmCalcu = t;
				}
			}
			else {
				method = "general:0\r\n";
				integral.Refresh0(read, ref method);
				method += calibName + "\r\n";
				method += calibPath + "\r\n";
				method += calibFile0 + "\r\n";
				method += manuAmounts + "\r\n";
				// With default values this gives "ESTD,False,0,Area,0,False,1". Bools and enums
				// are written as their names, which the read side parses with bool.TryParse and
				// the name lookup.
				text = caliStyle + "," 
					+ rsHideInternal + "," 
					+ rsShowPeak + "," 
					+ upRespStyle + ","
					+ upFactor.ToString(CultureInfo.InvariantCulture) + ","
					+ useScaleF + ","
					+ sfScaleF.ToString(CultureInfo.InvariantCulture);
				method += text + "\r\n";
				method += sfUnit+"\r\n";
				// With default values this gives "1,250,1".
				text = pfmClmUT.ToString(CultureInfo.InvariantCulture) + ","
					+ pfmClmLength + ","
					+ pfmClmCalcu;
				method += text + "\r\n";
			}
		}

		public void Write(BinaryWriter bw) {
			string method = null;
			Refresh(false, ref method);
			bw.Write(method);
		}

		/// <summary>
		/// The stream must be positioned at a string written by Write.
		/// </summary>
		public void Read(BinaryReader br) {
			string method = br.ReadString();
			Refresh(true, ref method);
		}
		
	}
}
