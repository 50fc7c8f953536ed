/*
 * Runs a chromatogram analysis on a BackgroundWorker, gives the detected peaks names and
 * calibration compounds, computes their amounts and percentages, and prints a multi-page report of
 * the results. ApplyChromMethod starts bgw_DoWork, which calls Analysis under the static lock o,
 * then Manual_Execute, loads the calibration, builds RltPeaks, and calls Calculate and then Make.
 * BeginPrint must run before the first PrintPage. It fills localized column headers and resets the
 * cursors chmItem, i1, i2 and i3. PrintPage advances those cursors section by section, and when a
 * page fills it sets HasMorePages so that the next call resumes at the same row. Load and Save
 * move the manual commands between zalsanor_method and method.
 */
using prinolio;
using prinolio.cdf;

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using prinolio.display;
using prinolio.print;

namespace General
{
	public class MyCDF : prinolio.cdf.mycdf
	{
		/// <summary>
		/// Result peaks shown in the report; bgw_DoWork empties this at the start of every run and
		/// fills it in an order set by method.rsShowPeak, and Make, RetPeak and PrintPage read it
		/// afterwards.
		/// </summary>
		public Peak[] RltPeaks = new Peak[ 0 ];

		/// <summary>
		/// Built in the constructor around the Integral of the Analyse instance, so its integration
		/// settings and manual commands act on this chromatogram's analysis.
		/// </summary>
		public ChromMethod method = null;

		/// <summary>
		/// Set only by BaseTest; BaseNoise and BaseDrift dereference these, so BaseTest must have
		/// succeeded before either property is read.
		/// </summary>
		private prinolio.analysis.ManuCommand mcN;
		private prinolio.analysis.ManuCommand mcD;

		/// <summary>
		/// Created on the first ApplyChromMethod call and reused after that, so its two event
		/// handlers are attached only once.
		/// </summary>
		private BackgroundWorker bgw = null;

		public MyCDF()
		{
			// analyse must exist before method is built on the next line, because the method takes
			// its Integral from it.
			analyse = new Analyse( this );

			method = new ChromMethod( ( analyse as Analyse ).Integral );
		}

		/// <summary>
		/// Backing field of Calib; it is assigned only in Calculate, so it holds the calibration of
		/// the last run, or null when the file could not be loaded.
		/// </summary>
		private Calib l = null;

		public Calib Calib
		{
			get { return l; }
			private set { l = value; }
		}

		/// <summary>
		/// Unit for the amount column header in BeginPrint; it falls back to "-" when no
		/// calibration has been applied.
		/// </summary>
		public string AmountUnit
		{
			get
			{
				if( Calib != null )
					return Calib.amtUnit;

				return "-";
			}
		}

		/// <summary>
		/// Names the result peaks from ManualNames, stores calib, matches analysed peaks to
		/// calibration compounds, and computes each peak's amount. Internal-standard amounts are
		/// settled first in ISTD mode, because CalcuAmount for the other peaks may depend on them.
		/// Uncalibrated peaks get a raw response times fUncal. Every non-negative amount is then
		/// multiplied by scale.
		/// </summary>
		public void Calculate( Calib calib, CaliStyle style, RespStyle rsUncal, float fUncal, float scale )
		{
			// Each entry must have the form time:name; the time is parsed with float.Parse, and
			// nas_valid marks entries already given to a peak so that one name reaches at most one
			// peak.
			string[] nas = ManualNames;
			bool[] nas_valid = new bool[ nas.Length ];

			#region 确定峰的名称
			// A peak takes the nearest entry's name only when it is within 0.5 of that entry's
			// time, the entry is still free, and no other peak lies closer to that time. Example:
			// an entry 1.20:A with peaks at 1.00 and 1.30. The peak at 1.00 is 0.2 away, but 1.30
			// is only 0.1 away, so it is refused. The peak at 1.30 finds no closer peak and is
			// named A.
			for( int i = 0; i < RltPeaks.Length; i++ )
			{
				using( Peak p = RltPeaks[ i ] )
				{
					float px = p.pkv.X;
					float min = float.MaxValue;
					float min_r = 0;
					string min_n = null;
					int min_i = -1;

					// Linear search for the entry whose time is closest to this peak's retention
					// time; on equal distances the earlier entry wins because the comparison is
					// strict.
					for( int n = 0; n < nas.Length; n++ )
					{
						string[] rn = nas[ n ].Split( ':' );

						float r = float.Parse( rn[ 0 ] );
						float m = Math.Abs( px - r );

						if( m < min )
						{
							min = m;
							min_r = r;
							min_n = rn[ 1 ];
							min_i = n;
						}
					}

					// min_n is null only when nas is empty; the 0.5 limit uses the same time units
					// as pkv.X.
					if( min_n != null && !nas_valid[ min_i ] && min < 0.5f )
					{
						bool other_has_min = false;

						// Checks every other result peak against the chosen entry's time, so an
						// entry goes to the peak closest to it, not to the first peak that happens
						// to reach it.
						for( int j = 0; j < RltPeaks.Length; j++ )
						{
							using( Peak p2 = RltPeaks[ j ] )
							{
								if( j != i && Math.Abs( p2.pkv.X - min_r ) < min )
								{
									other_has_min = true;
									break;
								}
							}
						}

						if( !other_has_min )
						{
							p.name = min_n;
							nas_valid[ min_i ] = true;
						}
					}
				}
			}
			#endregion

			// Calib is stored before the g.General check, so AmountUnit and the custom headers
			// reflect this calibration even when the rest of the method is skipped.
			Calib = calib;

			// When g.General is false, only the names above and Calib are updated; compound
			// matching and amounts are left as they were.
			if( !g.General )
			{
				return;
			}

			// Goes over every analysed peak, not just RltPeaks. The retention-time match comes
			// first, and an exact name match in calib.cmpds overrides it. Without a calibration,
			// every compound link is cleared.
			for( int i = 0; i < analyse.mpeaks.Count; i++ )
			{
				using( Peak p = analyse.mpeaks[ i ] as Peak )
				{
					if( calib != null )
					{
						p.cmpd = calib.FindCompound( p.pkv.X );

						if( p.name != "" )
						{
							for( int c = 0; c < calib.cmpds.Length; c++ )
							{
								if( calib.cmpds[ c ].info.name == p.name )
								{
									p.cmpd = calib.cmpds[ c ];
									break;
								}
							}
						}
					}
					else
					{
						p.cmpd = null;
					}

					// A matched compound always imposes its own name on the peak, replacing any
					// name set from ManualNames.
					if( p.cmpd != null )
					{
						p.name = p.cmpd.info.name;
					}
				}
			}

			// In ISTD mode, peaks marked IsOtherISTD take their amount from method.manuAmounts, a
			// ';'-separated list of name:amount pairs. Example: "IS1:20.00;IS10:3" gives a peak
			// named IS1 the amount 20. The StartsWith test lets IS10 through, but the exact
			// comparison of ss[0] rejects it. If no usable positive value is found, the amount
			// falls back to the ESTD calculation.
			if( style == CaliStyle.ISTD )
			{
				for( int i = 0; i < analyse.mpeaks.Count; i++ )
				{
					using( Peak p = analyse.mpeaks[ i ] as Peak )
					{
						if( p.IsOtherISTD )
						{
							float amount = -1;

							string[] man_anos = method.manuAmounts.Split( ';' );
							for( int z = 0; z < man_anos.Length; z++ )
							{
								// Skips empty pieces, and pieces where ':' is missing or stands
								// first, since neither can carry both a name and an amount.
								if( string.IsNullOrEmpty( man_anos[ z ] ) || man_anos[ z ].IndexOf( ':' ) <= 0 )
									continue;

								// ss:20.00 多分割一个冒号都不可以, 断开时需要严格检查
								if( !man_anos[ z ].StartsWith( p.name ) )
									continue;

								string[] ss = man_anos[ z ].Split( ':' );
								if( ss.Length != 2 || ss[ 0 ] != p.name )
									continue;

								// No break follows, so when several entries match the same name,
								// the last one wins.
								amount = float.Parse( ss[ 1 ] );
							}

							if( amount > 0 )
								p.amount = amount;
							else
								p.CalcuAmount( CaliStyle.ESTD );
						}
					}
				}
			}

			// Final amount pass for every analysed peak; it runs after the ISTD pass so that peaks
			// using internal standards see those amounts already set.
			for( int i = 0; i < analyse.mpeaks.Count; i++ )
			{
				using( Peak p = analyse.mpeaks[ i ] as Peak )
				{
					if( p.cmpd != null )
					{
						p.CalcuAmount( style );
					}
					else
					{
						// Uncalibrated peaks use the absolute area, the absolute height, or
						// otherwise the square root of the absolute area. Example: an area of -16
						// with the square-root style gives 4, and with fUncal 2 the amount is 8.
						if( rsUncal == RespStyle.Area )
							p.amount = Math.Abs( p.area );
						else if( rsUncal == RespStyle.Height )
							p.amount = Math.Abs( p.height );
						else
							p.amount = ( float )Math.Sqrt( Math.Abs( p.area ) );

						p.amount *= fUncal;
					}

					// Negative amounts are left unscaled, so scale only changes amounts of zero or
					// above.
					if( p.amount >= 0 )
						p.amount *= scale;

					// The peak gets the method before WidthAndPerform runs, and only after its
					// amount is final.
					p.method = method;

					p.WidthAndPerform();
				}
			}
		}

		/// <summary>
		/// Runs the calibration's custom calculations, then sets height, area and amount
		/// percentages for the included peaks, then passes RltPeaks to each group. Negative peaks
		/// are counted only when with_neg is true, because the condition reduces to Positive or
		/// with_neg. Excluded peaks get NaN percentages, so the report leaves those cells empty.
		/// </summary>
		public void Make( bool with_neg )
		{
			// Without a calibration an empty set of custom calculations is passed, so CalcuCus
			// runs with nothing to compute.
			CusCalcu[] ccs = ( Calib != null ) ? Calib.cus_calcus : new CusCalcu[ 0 ];

			bool ccs_valid = true;

			// Once any peak's CalcuCus returns false, the remaining peaks are not processed.
			for( int i = 0; i < RltPeaks.Length; i ++ )
			if( ccs_valid )
				ccs_valid = RltPeaks[ i ].CalcuCus( ccs );

			// Sums of absolute values over the included peaks; they are the denominators of the
			// percentages below.
			float sh = 0f;
			float sa = 0f;
			float sn = 0f;
			for( int i = 0; i < RltPeaks.Length; i++ )
			{
				using( var pk = RltPeaks[ i ] )
				{
					if( pk.Positive || ( with_neg && !pk.Positive ) )
					{
						sh += Math.Abs( pk.height );
						sa += Math.Abs( pk.area );
						sn += Math.Abs( pk.amount );
					}
				}
			}

            for( int i = 0; i < RltPeaks.Length; i++ )
            {
                using( var pk = RltPeaks[i] )
                {
                    if( pk.Positive || ( with_neg && !pk.Positive ) )
                    {
                        // Example: included areas 30 and -10 give sa = 40, so the percentages are
                        // 75 and 25. If every included value is zero, the sum is zero and 0*100/0
                        // yields NaN.
                        pk.heightPer = Math.Abs( pk.height ) * 100 / sh;
                        pk.areaPer = Math.Abs( pk.area ) * 100 / sa;
                        // The amount percentage keeps the sign of the amount while its denominator
                        // sums absolute amounts, so a negative amount gives a negative percentage.
                        pk.amountPer = pk.amount * 100 / sn;
                    }
                    else
                    {
                        pk.heightPer = pk.areaPer = pk.amountPer = Single.NaN;
                    }
                }
            }

			// Groups come from the analysis and are computed only after the peak percentages
			// exist, since they are handed the finished RltPeaks.
			var gs = analyse.groups;

			foreach( var g in gs )
				g.Calculate( RltPeaks );
		}

		/// <summary>
		/// Returns the first result peak whose name matches exactly; a null or empty name, or no
		/// match, returns null.
		/// </summary>
		public Peak RetPeak( string name )
		{
			if( string.IsNullOrEmpty( name ) )
				return null;

			for( int i = 0; i < RltPeaks.Length; i++ )
				if( RltPeaks[ i ].name == name )
					return RltPeaks[ i ];

			return null;
		}

		/// <summary>
		/// Starts the analysis in the background. If a run is already going, the call is ignored
		/// and its handler is never invoked. The handler travels as the worker's argument and comes
		/// back as the result only when bgw_DoWork completes the full calculation.
		/// </summary>
		public void ApplyChromMethod( ApplyMethodFinishHandler onApplyMethodFinishHandler )
		{
			if( bgw == null )
			{
				bgw = new BackgroundWorker();
				bgw.DoWork += new DoWorkEventHandler( bgw_DoWork );
				bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler( bgw_RunWorkerCompleted );
			}

			// Only one run per instance at a time; a second request while busy is dropped, not
			// queued.
			if( bgw.IsBusy ) return;

			bgw.RunWorkerAsync( onApplyMethodFinishHandler );
		}

		public string BaseNoise
		{
			get
			{
				return prinolio.myTxt.Chrom.Noise + ": " + mcN.result;
			}
		}

		public string BaseDrift
		{
			get
			{
				return prinolio.myTxt.Chrom.Drift + ": " + mcD.result;
			}
		}

		/// <summary>
		/// Quick check of baseline noise and drift. It runs the analysis under the shared lock,
		/// then replaces method.integral.mcs with exactly two commands, Noise and Drift, each
		/// spanning 1 to analyse.Minutes, and executes them so that BaseNoise and BaseDrift can
		/// report their results. Any exception makes it return false.
		/// </summary>
		public bool BaseTest()
		{
			try
			{
				// o is static, so Analysis never runs for two instances at once, whether it is
				// called from here or from a background worker.
				lock( o )
				{
					// 先进行分析.
					if( !Analysis( true, true, false ) )
						return false;
				}

				// 附加噪音和漂移的手动命令.
				Array.Resize<prinolio.analysis.ManuCommand>( ref method.integral.mcs, 2 );
				// Array.Resize leaves a two-element array, and both slots are overwritten here, so
				// any manual commands held before are gone from method.integral.
				mcN = new prinolio.analysis.ManuCommand( prinolio.analysis.ManualStyle.Noise, 1, analyse.Minutes );
				mcD = new prinolio.analysis.ManuCommand( prinolio.analysis.ManualStyle.Drift, 1, analyse.Minutes );
				method.integral.mcs[ 0 ] = mcN;
				method.integral.mcs[ 1 ] = mcD;

				// Executes the two commands just installed; their result strings are what
				// BaseNoise and BaseDrift read.
				Manual_Execute();

				return true;
			}
			catch
			{
				// Every failure, whether in the analysis, the resize or the command execution, is
				// reported only as false.
				return false;
			}
		}

		/// <summary>
		/// Worker body. It clears good and RltPeaks, runs Analysis, executes manual commands, loads
		/// the calibration from method.calibFile0, and assigns compounds by retention time. It then
		/// fills RltPeaks according to rsShowPeak, runs Calculate with the method's settings, and
		/// runs Make including negative peaks. Only a full run sets e.Result, so the completion
		/// handler fires only then.
		/// </summary>
		void bgw_DoWork( object sender, DoWorkEventArgs e )
		{
			// good stays false unless a run finishes, so a run that stops inside Analysis leaves
			// it false.
			good = false;
			Array.Resize<Peak>( ref RltPeaks, 0 );

			// The inherited state selects the mode. State 0 forces and skips the report, state 1
			// skips the chromatogram work, and any other value clears all three flags.
			bool forceReport = ( state == 0 );
			bool skipChrom = ( state == 1 );
			bool skipReport = ( state == 0 );

			lock( o )
			{
				// 都先完成噪音和漂移的分析
				if( !Analysis( forceReport, skipChrom, skipReport ) )
					return;
			}

			// In skip mode the run counts as good but stops with RltPeaks empty and e.Result
			// unset, so no finish handler is called.
			if( skipChrom )
			{
				good = true;
				return;
			}

			Manual_Execute( );

			// 加载标定.
			Calib calib = new Calib();
			// If the calibration file cannot be read, calib becomes null; the peaks then get no
			// compounds and OnlyCalib mode adds nothing.
			if( !prinolio.g.Load( calib.Read, method.calibFile0 ) )
				calib = null;

			#region 拷贝峰
			// Every analysed peak is matched by retention time here, so the filtering below can
			// test pk.cmpd before Calculate repeats the matching with name overrides.
			for( int i = 0; i < analyse.mpeaks.Count; i++ )
			{
				Peak pk = analyse.mpeaks[ i ] as Peak;

				pk.cmpd = ( calib != null ) ? calib.FindCompound( pk.pkv.X ) : null;
			}

			#region 加入识别的峰
			// In any mode other than OnlyCalib, analysed peaks are copied in detection order. Dtc
			// copies all of them, and the other modes copy only peaks with a compound. With
			// rsHideInternal in ISTD mode, peaks marked IsOtherISTD are left out in both cases.
			if( method.rsShowPeak != ( int )ChromMethod.ShowPeak.OnlyCalib )
			{
				for( int i = 0; i < analyse.mpeaks.Count; i++ )
				{
					Peak pk = analyse.mpeaks[ i ] as Peak;

					if( method.rsHideInternal
						&& method.caliStyle == CaliStyle.ISTD
						&& pk.IsOtherISTD )
						continue;

					if( method.rsShowPeak == ( int )ChromMethod.ShowPeak.Dtc )
						prinolio.g.Append<Peak>( ref RltPeaks, pk );
					else
					if( pk.cmpd != null )
						prinolio.g.Append<Peak>( ref RltPeaks, pk );
				}
			}
			#endregion

			#region 加入未识别出的峰
			// OnlyCalib lists one peak per calibration compound, in calibration order. When a
			// compound has no matching detected peak, a new Peak carrying the compound's name and
			// expected retention time stands in its place.
			if( method.rsShowPeak == ( int )ChromMethod.ShowPeak.OnlyCalib
				&& calib != null )
			{
				for( int i = 0; i < calib.cmpds.Length; i++ )
				{
					Compound cmpd = calib.cmpds[ i ];

					Peak pk = ( analyse as Analyse ).RetPeak( cmpd );

					if( pk == null )
					{
						pk = new Peak( analyse, true );
						pk.name = cmpd.info.name;
						pk.pkv.X = cmpd.info.pkRT;
					}

					prinolio.g.Append<Peak>( ref RltPeaks, pk );
				}
			}
			#endregion
			#endregion

			// 计算纠正因子.
			float sfScaleF = ( method.useScaleF ) ? method.sfScaleF : 1.0F;

			// 计算含量和结果.
			Calculate( calib, method.caliStyle,
				method.upRespStyle, method.upFactor, sfScaleF );

			// 计算 FS, Total 等结果.
			Make( true );

			// Only this path sets good and hands the handler back through e.Result.
			good = true;
			e.Result = e.Argument;
		}

		/// <summary>
		/// BackgroundWorker raises this on the thread that started it when that thread has a
		/// synchronization context, as the WinForms UI thread does. An exception from DoWork is
		/// shown in a message box titled with name; otherwise the handler is called with this
		/// instance.
		/// </summary>
		void bgw_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			if( e.Error != null )
			{
				MessageBox.Show( e.Error.Message, name,
					MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			else if( e.Result != null )
			{
				( ( ApplyMethodFinishHandler )e.Result )( this );
			}
		}

		#region 打印
		/// <summary>
		/// Print context from BeginPrint, kept in fields because PrintPage is called once per page
		/// and needs it every time.
		/// </summary>
		private ChromProc.win_info wInfo = null;
		private report rpt = null;  // 用于打印过程中
		private prinolio.display.DisLg current = null;  // 当前显示对象.
		/// <summary>
		/// Graph display used only for printing; it is created once and reloaded with this
		/// chromatogram on each attempt at the graph section.
		/// </summary>
		private cdfDis cd = null;   // 用于打印过程中, 图形打印显示对象.
		
		/// <summary>
		/// Running column totals of the result table; they accumulate across pages and are reset at
		/// the start of the result section.
		/// </summary>
		private float[] total = null;

		/// <summary>
		/// Prepares a print job. It stores the window info, the current view and the report, sizes
		/// the print graph from the page settings, writes localized headers into the column items
		/// of every section that will be printed, and resets the section cursors. It must be called
		/// before the first PrintPage of a job, because PrintPage resumes from those cursors.
		/// </summary>
		public void BeginPrint( ChromProc.win_info wInfo, prinolio.display.DisLg current, prinolio.print.report rpt,
			string[] chmItems )
		{
			this.wInfo = wInfo;
			this.current = current;
			this.rpt = rpt;

			// The print display is created lazily without a parent control and reused across jobs.
			if( cd == null )
				cd = new cdfDis( null );

			cd.opt = wInfo.option;
			cd.dskRC.Width = wInfo.printset.prt_ps.graphSize.Width;
			cd.dskRC.Height = wInfo.printset.prt_ps.graphSize.Height;

			cd.auxStyle = wInfo.auxStyle;

			#region 获取标头显示文本
			{
				// du is the detector unit used in height headers. am is the area unit: "?" when du
				// is "?", "uV" when du trims and lowercases to "mv", and "uAU" otherwise. Example:
				// "mV" gives a minimum-area header ending in "[uV.s]".
				string du = detector_unit;
				string am;

				if( wInfo.printset.prt_chmMethod )
				{
					am = du == "?" ? "?" : du.ToLower().Trim() == "mv" ? "uV" : "uAU";

					// 基线设置.
					for( int i = 0; i < wInfo.cisItgGlobal.Length; i++ )
					{
						// Headers are matched by column name; columns with any other name keep
						// their existing header.
						gvColumnItem cis = wInfo.cisItgGlobal[ i ];

						switch( cis.clm_name )
						{
							default: break;

							case "cgblWidth":
								cis.header = prinolio.myTxt.Chrom.PeakWidth;
								break;

							case "cgblSlope":
								cis.header = prinolio.myTxt.Chrom.Slope;
								break;

							case "cgblSampleAmount":
								cis.header = prinolio.myTxt.Chrom.SampleAmount;
								break;

							case "cgblMinHeight":
								cis.header = prinolio.myTxt.Chrom.MinHeight + "\n[" + du + "]";
								break;

							case "cgblMinArea":
								cis.header = prinolio.myTxt.Chrom.MinArea + "\n[" + am + ".s]";
								break;

							case "cgblLockTime":
								cis.header = prinolio.myTxt.Chrom.LockTime;
								break;

							case "cgblAutoWidthT":
								cis.header = prinolio.myTxt.Chrom.AutoWidthT;
								break;

							case "cgblDrift":
								cis.header = prinolio.myTxt.Chrom.Drift + "\n[" + du + "/min]";
								break;

							case "cgblShoulder":
								cis.header = prinolio.myTxt.Chrom.rltpsShoulder;
								break;

							case "cgblNegtive":
								cis.header = prinolio.myTxt.Chrom.Negtive;
								break;
						}
					}

					// 时间程序.
					for( int i = 0; i < wInfo.cisItgTimePP.Length; i++ )
					{
						gvColumnItem cis = wInfo.cisItgTimePP[ i ];

						switch( cis.clm_name )
						{
							default: break;

							case "ctppTimeA":
								cis.header = prinolio.myTxt.Chrom.TimeA;
								break;

							case "ctppTimeB":
								cis.header = prinolio.myTxt.Chrom.TimeB;
								break;

							case "ctppWidth":
								cis.header = prinolio.myTxt.Chrom.PeakWidth;
								break;

							case "ctppSlope":
								cis.header = prinolio.myTxt.Chrom.Slope;
								break;

							case "ctppMinHeight":
								cis.header = prinolio.myTxt.Chrom.MinHeight + "\n[" + du + "]";
								break;

							case "ctppMinArea":
								cis.header = prinolio.myTxt.Chrom.MinArea + "\n[" + am + ".s]";
								break;

							case "ctppDrift":
								cis.header = prinolio.myTxt.Chrom.Drift + "\n[" + du + "/min]";
								break;

							case "ctppShoulder":
								cis.header = prinolio.myTxt.Chrom.rltpsShoulder;
								break;

							case "ctppNegtive":
								cis.header = prinolio.myTxt.Chrom.Negtive;
								break;

							case "ctppLock":
								cis.header = prinolio.myTxt.Chrom.Lock;
								break;

							case "ctppTail":
								cis.header = prinolio.myTxt.Chrom.Tail;
								break;

							case "ctppHold":
								cis.header = prinolio.myTxt.Chrom.Hold;
								break;
						}
					}

					// 手动命令.
					for( int i = 0; i < wInfo.cisItgManuals.Length; i++ )
					{
						gvColumnItem cis = wInfo.cisItgManuals[ i ];

						switch( cis.clm_name )
						{
							default: break;

							case "cmulStyle":
								cis.header = prinolio.myTxt.Chrom.mulStyle;
								break;

							case "cmulTime1":
								cis.header = prinolio.myTxt.Chrom.TimeA;
								break;

							case "cmulTime2":
								cis.header = prinolio.myTxt.Chrom.TimeB;
								break;

							case "cmulResult":
								cis.header = prinolio.myTxt.Chrom.mulResult;
								break;
						}
					}
				}

				if( wInfo.printset.prt_chmResult )
				{
					// Four custom-column headers: the calibration's custom calculation headers
					// first, then "Custom" plus a 1-based index for the rest. Example: one
					// calculation headed "Ratio" gives Ratio, Custom2, Custom3, Custom4. The array
					// has four slots, so more than four calculations would overflow it.
					string[] cns = new string[ 4 ];
					CusCalcu[] ccs = ( Calib != null ) ? Calib.cus_calcus : new CusCalcu[ 0 ];

					// The field i1 serves as the loop variable here; it is reset to zero at the
					// end of BeginPrint, before PrintPage uses it as a cursor.
					for( i1 = 0; i1 < ccs.Length; i1++ )
						cns[ i1 ] = ccs[ i1 ].header;

					for( i1 = ccs.Length; i1 < 4; i1++ )
						cns[ i1 ] = prinolio.myTxt.Chrom.Custom + ( i1 + 1 );

					// Recomputed because am is assigned only inside the method branch above, and
					// the result headers need it even when that branch did not run.
					am = du == "?" ? "?" : du.ToLower().Trim() == "mv" ? "uV" : "uAU";

					// 积分结果.
					for( int i = 0; i < wInfo.cisResult.Length; i++ )
					{
						gvColumnItem cis = wInfo.cisResult[ i ];

						switch( cis.clm_name )
						{
							default: break;

							case "crltCmpdName":
								cis.header = prinolio.myTxt.Chrom.rltCmpdName;
								break;

							case "crltPeakStyle":
								cis.header = prinolio.myTxt.Chrom.rltPeakStyle;
								break;

							case "crltRetainT":
								cis.header = prinolio.myTxt.Chrom.rltRetainT;
								break;

							case "crltWidth":
								cis.header = prinolio.myTxt.Chrom.PeakWidth;
								break;

							case "crltHalfW":
								cis.header = prinolio.myTxt.Chrom.rltHalfW;
								break;

							case "crltArea":
								cis.header = prinolio.myTxt.Chrom.Area + "\n[" + am + ".s]";
								break;

							case "crltAreaPer":
								cis.header = prinolio.myTxt.Chrom.rltAreaPer;
								break;

							case "crltHeight":
								cis.header = prinolio.myTxt.Chrom.Height + "\n[" + du + "]";
								break;
							
							case "crltHeightPer":
								cis.header = prinolio.myTxt.Chrom.rltHeightPer;
								break;

							case "crltS_N":
								cis.header = prinolio.myTxt.Chrom.rltS_N;
								break;
							
							case "crltAmount":
								cis.header = prinolio.myTxt.Chrom.rltAmount + "\n[" + AmountUnit + "]";
								break;

							case "crltAmountPer":
								cis.header = prinolio.myTxt.Chrom.rltAmountPer;
								break;

							case "crltCustom0":
								cis.header = cns[ 0 ];
								break;

							case "crltCustom1":
								cis.header = cns[ 1 ];
								break;

							case "crltCustom2":
								cis.header = cns[ 2 ];
								break;

							case "crltCustom3":
								cis.header = cns[ 3 ];
								break;
						}
					}
				}

				if( wInfo.printset.prt_chmPerform )
				{
					// 理论板高.
					for( int i = 0; i < wInfo.cisPerform.Length; i++ )
					{
						gvColumnItem cis = wInfo.cisPerform[ i ];

						switch( cis.clm_name )
						{
							default: break;

							case "cpfmCmpdName":
								cis.header = prinolio.myTxt.Chrom.pfmCmpdName;
								break;

							case "cpfmRetainT":
								cis.header = prinolio.myTxt.Chrom.pfmRetainT;
								break;

							case "cpfmHalfW":
								cis.header = prinolio.myTxt.Chrom.pfmHalfW;
								break;

							case "cpfmTail":
								cis.header = prinolio.myTxt.Chrom.pfmTail;
								break;

							case "cpfmCapacity":
								cis.header = prinolio.myTxt.Chrom.pfmCapacity;
								break;

							case "cpfmEfficiency":
								cis.header = prinolio.myTxt.Chrom.pfmEfficiency;
								break;
							
							case "cpfmEffRelative":
								cis.header = prinolio.myTxt.Chrom.pfmEffRelative;
								break;
							
							case "cpfmHETP":
								cis.header = prinolio.myTxt.Chrom.pfmHETP;
								break;
							
							case "cpfmResolution":
								cis.header = prinolio.myTxt.Chrom.pfmResolution;
								break;
						}
					}
				}
			}
			#endregion

			// Sections are printed in the order of chmItems, and every cursor starts at zero so
			// the first page begins at the top of the first section.
			this.chmItems = chmItems;
			this.chmItem = this.i3 = this.i2 = this.i1 = 0;
		}

		public void EndPrint()
		{
		}

		/// <summary>
		/// chmItem indexes the current section. i1 is the step within a section, i2 the row or
		/// sub-step within that step, and i3 the group row of the result table. Together they let
		/// PrintPage stop at a full page and resume at the same place.
		/// </summary>
		public string[] chmItems = null;
		private int chmItem = 0;
		private int i1 = 0;
		private int i2 = 0;
		private int i3 = 0;
		/// <summary>
		/// Layout of the table being printed: its left start, columns, widths and alignments. It is
		/// kept across pages so that continuation rows use the same columns until the header is
		/// drawn again.
		/// </summary>
		private float lfBegin = 0;
		private gvColumnItem[] prt_cis = null;
		private float[] widths = null;
		private StringAlignment[] aligns = null;

		/// <summary>
		/// Prints one page. It draws the signature block with the current time and any user
		/// signatures, and on page 1 the title and optional system info. It then walks the sections
		/// from the saved cursors. Each drawing call that returns false jumps to print_overflow
		/// without advancing the cursor, so the same row is attempted again on the next page.
		/// </summary>
		public void PrintPage( object sender, PrintPageEventArgs e )
		{
			Graphics gs = e.Graphics;
			prinolio.print.pageset ps = wInfo.printset.prt_ps;

			rpt.SignRight = rpt.DrawSign( e.Graphics, rpt.SignRight, null, null, DateTime.Now );

			#region 附加签名.
			foreach( UserSign us in UserSigns )
			{
				// A signature image is decoded from its stored bytes only when there are any;
				// otherwise the role and date are drawn with no image.
				System.Drawing.Image sm = ( us.sign != null && us.sign.Length > 0 )
					? System.Drawing.Image.FromStream( new System.IO.MemoryStream( us.sign ) ) : null;

				rpt.SignRight = rpt.DrawSign( e.Graphics, rpt.SignRight, us.role, sm, us.date );
			}
			#endregion

			#region 标题和信息.
			// Title, IC parser initialisation and the report name are printed only on the first
			// page; if they do not fit, the next call tries again with a higher page number and
			// skips them.
			if( rpt.pgnum == 1 )
			{
				// The title is the extracted name of CF's full path when CF exists, otherwise
				// name, with the optional extra title on a second, indented line.
				string title = CF != null ? g.ExtractName( CF.lFullPath ) : name;
				if( !string.IsNullOrEmpty( wInfo.printset.prt_chmTitleEx ) )
					title = title + "\n                  ----" + wInfo.printset.prt_chmTitleEx;

				rpt.title( title );

				if( Array.IndexOf<string>( chmItems, "chmIC" ) >= 0 && IcParser != null )
					IcParser.InitIC( wInfo.option, zalsanor_ic_info, true );

				if( !rpt.str( new string[] { ChromStr + ReportName } ) )
					goto print_overflow;
			}

			// Machine name, OS version and user name appear only on page 1, and only when the page
			// settings enable system info.
			if( rpt.pgnum == 1 && ps.sysInfo )
			{
				string ss = prinolio.myTxt.Chrom.SysInfo;
				string se = System.Environment.MachineName + " (" + System.Environment.OSVersion.VersionString + "): "
					+ System.Environment.UserName;

				if( !rpt.str( new string[] { ss, se } ) )
					goto print_overflow;
			}
			#endregion

			// Each pass handles one section; a section that finishes resets its own step cursors
			// so the next section starts clean.
			while( chmItem < chmItems.Length )
			{
				switch( chmItems[ chmItem ] )
				{
					case "chmIC":
						{
							// Without a parser, only a placeholder line naming the expected parser
							// is printed; with one, the parser prints the IC data and advances
							// rpt.curY itself.
							if( IcParser == null )
							{
								if( !rpt.str( new string[] { "{" + prinolio.myTxt.Chrom.IcInfo + "}",
									prinolio.myTxt.Chrom.Parser + IcParserName } ) )
									goto print_overflow;
							}
							else
							{
								if( !IcParser.PrintIC( gs, ps, e.MarginBounds, ref rpt.curY ) )
									goto print_overflow;
							}
						}
						break;

					case "chmAttrib":
						{
							// The heading is printed only while i1 is still zero, so a section
							// resumed on a new page does not repeat it.
							if( i1 == 0 && !rpt.str( new string[] { prinolio.myTxt.Chrom.Attrib } ) )
								goto print_overflow;

							// Only entries containing the injection-time or operator keys are
							// printed, using the text after the last '|'; other entries are passed
							// over silently.
							while( i1 < ssGAttr.Length )
							{
								string text = ssGAttr[ i1 ];

								if( text.Contains( "injection_date_time_stamp" ) )
								{
									// 进样日期时间.

									string dt = text.Substring( text.LastIndexOf( '|' ) + 1 );

									// After the Chinese year, month and day markers, spaces and
									// colons are removed, a string of at least 14 characters is
									// cut 4-2-2-2-2-2 into the form YYYY-MM-DD hh:mm:ss; anything
									// shorter is printed as it stands.
									dt = dt.Replace( "年", "" );
									dt = dt.Replace( "月", "" );
									dt = dt.Replace( "日", "" );

									dt = dt.Replace( " ", "" );
									dt = dt.Replace( ":", "" );

									if( dt.Length >= 14 )
									{
										string YY = dt.Substring( 0, 4 );
										string MM = dt.Substring( 4, 2 );
										string DD = dt.Substring( 6, 2 );

										string hh = dt.Substring( 8, 2 );
										string mm = dt.Substring( 10, 2 );
										string ss = dt.Substring( 12, 2 );

										dt = YY + "-" + MM + "-" + DD + " " + hh + ":" + mm + ":" + ss;
									}

									// 2010年10月18日13:25:20
									if( !rpt.str( new string[] { prinolio.myTxt.Chrom.InjTime, dt } ) )
										goto print_overflow;
								}
								else if( text.Contains( "operator_name" ) )
								{
									// 操作人

									string oper = text.Substring( text.LastIndexOf( '|' ) + 1 );

									if( !rpt.str( new string[] { prinolio.myTxt.Chrom.Operator, oper } ) )
										goto print_overflow;
								}

								// i1 advances only after an entry's line fits, so a line that
								// overflows is printed first on the next page.
								i1++;
							}

							i1 = i2 = 0;
						}
						break;

					// The graph is rebuilt on every attempt, so a graph that does not fit is drawn
					// whole on the next page.
					case "chmGraph":
						{
							cd.ClearItems();
							cd.AppendCDF( this );

							// A setting of 0 prints the first display, and 2 prints the current
							// view or, without one, DisLgAll2th. Any other value appends nothing
							// before rpt.graph is called.
							if( wInfo.printset.prt_chmDis == 0 )
							{
								// 原始数据图
								cd.disChain.Append( cd.DisLgCur1st() );
							}
							if( wInfo.printset.prt_chmDis == 2 )
							{
								// 指定
								if( current != null )
									cd.disChain.Append( current );
								else
									cd.disChain.Append( cd.DisLgAll2th() );
							}

							if( !rpt.graph( false, cd ) )
								goto print_overflow;
						}
						break;

					// The method section runs through steps 0 to 9 of i1. Step 0 is the heading, 1
					// the global parameters row, 2 and 3 the time program, 4 and 5 the manual
					// commands, and 6 the result settings; steps 7 to 9 print nothing.
					case "chmMethod":
						{
							prinolio.analysis.Integral ig = method.integral;
							prinolio.analysis.ProgPara[] pps = ig.pps;
							prinolio.analysis.ManuCommand[] mcs = ig.mcs;

							while( i1 < 10 )
							{
	                            switch( i1 )
	                            {
									case 0: 
										if( !rpt.str( new string[] { "{" + prinolio.myTxt.Chrom.Method + "}" } ) )
											goto print_overflow;
										break;

									case 1:
										{
											// Draws the global parameter header; with no printable
											// columns the step ends without a data row.
											if( !rpt.wiHeader_jump0( false, wInfo.cisItgGlobal, out lfBegin,
												out prt_cis ) )
												goto print_overflow;

											if( prt_cis.Length == 0 )
												break;

											rpt.conv( prt_cis, out widths, out aligns );

											// Values default to the format "0.000" unless the
											// column defines its own; NaN prints as an empty cell,
											// and the shoulder and negative flags print as √ or ×.
											string[] texs = new string[ prt_cis.Length ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													case "cgblWidth":
														value = ig.WidthT;
														break;

													case "cgblSlope":
														value = ig.Slope;
														break;

													case "cgblSampleAmount":
														value = ig.SampleAmount;
														break;

													case "cgblMinHeight":
														value = ig.MinHeight;
														break;

													case "cgblMinArea":
														value = ig.MinArea;
														break;

													case "cgblLockTime":
														value = ig.LockTime;
														break;

													case "cgblAutoWidthT":
														value = ig.AutoWidthT;
														break;

													case "cgblDrift":
														value = ig.Drift;
														break;

													case "cgblShoulder":
														break;

													case "cgblNegtive":
														break;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );

												if( prt_cis[ ii ].clm_name == "cgblNegtive" )
													texs[ ii ] = ig.DtcNegtive ? "√" : "×";
												if( prt_cis[ ii ].clm_name == "cgblShoulder" )
													texs[ ii ] = ig.Shoulder ? "√" : "×";
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											// A closing rule is drawn under the table, starting at
											// the table's offset from the left margin.
											float pos = lfBegin - rpt.left;
											rpt.line( 2, ref rpt.curY, true, new float[] { pos, pos } );
										}
										break;

									case 2:
										// Both the time-program title and its table are skipped
										// when the program has no rows.
										if( pps.Length == 0 )
											break;

										if( !rpt.str( new string[] { prinolio.myTxt.Chrom.TimeProgTable } ) )
											goto print_overflow;
										break;

									case 3:
										if( pps.Length == 0 )
											break;

										while( i2 < pps.Length )
										{
											// The header is drawn before the first row and again
											// when curY sits within five units of the top margin,
											// which marks a fresh page during a resumed table.
											if( i2 == 0 || rpt.curY <= e.MarginBounds.Top + 2 + 3 )
											{
												if( !rpt.wiHeader_jump0( true, wInfo.cisItgTimePP, out lfBegin,
													out prt_cis ) )
													goto print_overflow;

												rpt.conv( prt_cis, out widths, out aligns );
											}

											string[] texs = new string[ prt_cis.Length ];
											prinolio.analysis.ProgPara pp = pps[ i2 ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													// "NO" is the 1-based row number; continue moves to
													// the next column so the number is not overwritten
													// by the value formatting below.
													case "NO":
														texs[ ii ] = ( i2 + 1 ).ToString();
														continue;

													case "ctppTimeA":
														value = pp.TimeA;
														break;

													case "ctppTimeB":
														value = pp.TimeB;
														break;

													case "ctppWidth":
														value = pp.WidthT;
														break;

													case "ctppSlope":
														value = pp.Slope;
														break;

													case "ctppDrift":
														value = pp.Drift;
														break;

													case "ctppMinHeight":
														value = pp.MinHeight;
														break;

													case "ctppMinArea":
														value = pp.MinArea;
														break;

													case "ctppShoulder":
														break;

													case "ctppNegtive":
														break;

													// Lock, tail and hold print √ when set and an empty
													// cell otherwise, unlike shoulder and negative,
													// which print ×.
													case "ctppLock":
														texs[ ii ] = pp.Lock ? "√" : null;
														continue;

													case "ctppTail":
														texs[ ii ] = pp.Tail ? "√" : null;
														continue;

													case "ctppHold":
														texs[ ii ] = pp.Hold ? "√" : null;
														continue;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );

												if( prt_cis[ ii ].clm_name == "ctppShoulder" )
													texs[ ii ] = pp.Shoulder ? "√" : "×";
												if( prt_cis[ ii ].clm_name == "ctppNegtive" )
													texs[ ii ] = pp.DtcNegtive ? "√" : "×";
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											// The row cursor advances only after the row is drawn,
											// so an overflowing row is repeated on the next page.
											i2++;
										}

										{
											float pos = lfBegin - rpt.left;
											rpt.line( 2, ref rpt.curY, true, new float[] { pos, pos } );
										}

										// Reset so the next table that uses i2 starts at its first
										// row.
										i2 = 0;
										break;

									case 4:
										if( mcs.Length == 0 )
											break;

										if( !rpt.str( new string[] { prinolio.myTxt.Chrom.ManuCmdTable } ) )
											goto print_overflow;
										break;

									case 5:
										if( mcs.Length == 0 )
											break;

										// Manual-command rows use two decimals by default. Style
										// and result are text columns, and a style outside the
										// listed cases throws out of PrintPage.
										while( i2 < mcs.Length )
										{
											if( i2 == 0 || rpt.curY <= e.MarginBounds.Top + 2 + 3 )
											{
												if( !rpt.wiHeader_jump0( true, wInfo.cisItgManuals, out lfBegin,
													out prt_cis ) )
													goto print_overflow;

												rpt.conv( prt_cis, out widths, out aligns );
											}

											string[] texs = new string[ prt_cis.Length ];
											prinolio.analysis.ManuCommand mc = mcs[ i2 ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.00";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													case "NO":
														texs[ ii ] = (i2 + 1).ToString();
														continue;

													case "cmulStyle":
														switch( mc.style )
														{
															case prinolio.analysis.ManualStyle.AddPosi:
																texs[ ii ] = prinolio.myTxt.Chrom.MuAddPosi;
																break;

															case prinolio.analysis.ManualStyle.AddNeg:
																texs[ ii ] = prinolio.myTxt.Chrom.MuAddNeg;
																break;

															case prinolio.analysis.ManualStyle.Del:
																texs[ ii ] = prinolio.myTxt.Chrom.MuDel;
																break;

															case prinolio.analysis.ManualStyle.Split:
																texs[ ii ] = prinolio.myTxt.Chrom.MuSplit;
																break;

															case prinolio.analysis.ManualStyle.MoveV:
																texs[ ii ] = prinolio.myTxt.Chrom.MuMoveV;
																break;

															case prinolio.analysis.ManualStyle.SinglePeak:
																texs[ ii ] = prinolio.myTxt.Chrom.MuSinglePeak;
																break;

															case prinolio.analysis.ManualStyle.HoldBase:
																texs[ ii ] = prinolio.myTxt.Chrom.MuHoldBase;
																break;

															case prinolio.analysis.ManualStyle.TgntHead:
																texs[ ii ] = prinolio.myTxt.Chrom.MuTgntHead;
																break;

															case prinolio.analysis.ManualStyle.TgntTail:
																texs[ ii ] = prinolio.myTxt.Chrom.MuTgntTail;
																break;

															case prinolio.analysis.ManualStyle.ForwH:
																texs[ ii ] = prinolio.myTxt.Chrom.MuForwH;
																break;

															case prinolio.analysis.ManualStyle.BackH:
																texs[ ii ] = prinolio.myTxt.Chrom.MuBackH;
																break;

															case prinolio.analysis.ManualStyle.Group:
																texs[ ii ] = prinolio.myTxt.Chrom.MuGroup;
																break;

															case prinolio.analysis.ManualStyle.Noise:
																texs[ ii ] = prinolio.myTxt.Chrom.Noise;
																break;

															case prinolio.analysis.ManualStyle.Drift:
																texs[ ii ] = prinolio.myTxt.Chrom.Drift;
																break;

															default:
																throw new Exception( "添加文本: " + mc.style );
														}
														continue;

													case "cmulTime1":
														value = mc.time1;
														break;

													case "cmulTime2":
														value = mc.time2;
														break;

													// The result text is printed as stored on the
													// command; for the noise and drift commands from
													// BaseTest it is the measured value.
													case "cmulResult":
														texs[ ii ] = mc.result;
														continue;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											i2++;
										}

										{
											float pos = lfBegin - rpt.left;
											rpt.line( 2, ref rpt.curY, true, new float[] { pos, pos } );
										}

										i2 = 0;
										break;

									// Result settings are printed one line per sub-step in i2, so
									// an overflow resumes at the line that did not fit; sub-steps
									// 7 to 9 print nothing.
									case 6:
	                                    while( i2 < 10 )
	                                    {
	                                        switch( i2 )
	                                        {
	                                            case 0:
	                                                if( !rpt.str( new string[]{ prinolio.myTxt.Chrom.ResultSets } ) )
	                                                    goto print_overflow;
	                                                break;

	                                            case 1:
	                                                {
	                                                    string sx = method.calibPath + ": " + method.calibName;

	                                                    // When both path and name are empty the joined text
	                                                    // trims to ":", which is shown as None.
	                                                    if( sx.Trim() == ":" )
	                                                        sx = prinolio.myTxt.Chrom.None;

	                                                    if( !rpt.str( new string[]{ prinolio.myTxt.Chrom.CalibFile, sx } ) )
	                                                        goto print_overflow;
	                                                }
	                                                break;

	                                            case 2:
	                                                if( !rpt.str( new string[] { prinolio.myTxt.Chrom.Calcu,
	                                                    ChromProc.ChromWin.CaliStyleStr( method.caliStyle ) } ) )
	                                                    goto print_overflow;
	                                                break;

	                                            case 3:
	                                                {
	                                                    // The hide-internal note, when set, is followed by
	                                                    // "; " and then the show-peak mode; an unknown mode
	                                                    // leaves just the note.
	                                                    string sx = ( method.rsHideInternal ) ? prinolio.myTxt.Chrom.rsHideInternal : null;
	                                                    if( !string.IsNullOrEmpty( sx ) )
	                                                        sx += "; ";

	                                                    switch( method.rsShowPeak )
	                                                    {
	                                                        case ( int )ChromMethod.ShowPeak.Dtc:
	                                                            sx += prinolio.myTxt.Chrom.rsDtecPeak;
	                                                            break;

	                                                        case ( int )ChromMethod.ShowPeak.Identify:
	                                                            sx += prinolio.myTxt.Chrom.rsIdentPeak;
	                                                            break;

	                                                        case ( int )ChromMethod.ShowPeak.OnlyCalib:
	                                                            sx += prinolio.myTxt.Chrom.rsCalibPeak;
	                                                            break;
	                                                    }

	                                                    if( !rpt.str( new string[]{ prinolio.myTxt.Chrom.RltStyle, sx } ) )
	                                                        goto print_overflow;
	                                                }
	                                                break;

	                                            case 4:
	                                                {
	                                                    string s1 = prinolio.myTxt.Chrom.upRespStyle + ": " +
	                                                        ChromProc.ChromWin.RespStyleStr( method.upRespStyle );

	                                                    string sx = s1 + ";  " +
	                                                        prinolio.myTxt.Chrom.upFactor + ": " + method.upFactor;

	                                                    if( !rpt.str( new string[]{ prinolio.myTxt.Chrom.UnidentPeak, sx } ) )
	                                                        goto print_overflow;
	                                                }
	                                                break;

	                                            // The scale-factor line appears only when the factor
	                                            // is in use, matching the factor bgw_DoWork passed
	                                            // to Calculate.
	                                            case 5:
	                                                if( !method.useScaleF )
	                                                    break;

	                                                {
	                                                    string s1 = prinolio.myTxt.Chrom.sfScaleF + ": " + method.sfScaleF;

	                                                    string sx = s1 + ";  " +
	                                                        prinolio.myTxt.Chrom.sfUnit + ": " + method.sfUnit;

	                                                    if( !rpt.str( new string[] { prinolio.myTxt.Chrom.UseScaleF, sx } ) )
	                                                        goto print_overflow;
	                                                }
	                                                break;

	                                            case 6:
	                                                {
	                                                    string sx = "";
	                                                    // Column data are listed only when positive; if only
	                                                    // the length is set, the text starts with the
	                                                    // separator.
	                                                    if( method.pfmClmUT > 0 )
	                                                        sx = prinolio.myTxt.Chrom.pfmClmUT + ": " + method.pfmClmUT;

	                                                    if( method.pfmClmLength > 0 )
	                                                        sx += ";  " + prinolio.myTxt.Chrom.pfmClmLength + ": " + method.pfmClmLength;

	                                                    if( !rpt.str( new string[] { prinolio.myTxt.Chrom.Performance, sx } ) )
	                                                        goto print_overflow;
	                                                }
	                                                break;
	                                        }

	                                        i2++;
	                                    }

	                                    i2 = 0;
	                                    break;
	                            }

								i1++;
							}

							// i1 is reset only after all ten steps have run, so the next section
							// starts at its first step.
							i1 = 0;
						}
						break;

					// The result section is skipped entirely when there are no result peaks.
					// Otherwise step 0 prints the heading with the noise and drift text, and step
					// 1 prints the peak rows, the group rows and a total row.
					case "chmResult":
						{
							Peak[] peaks = RltPeaks;

							if( peaks.Length == 0 )
								break;

							while( i1 < 5 )
							{
								switch( i1 )
								{
									case 0:
										// Totals and the row cursor are cleared at the heading, so
										// a print job starts its sums from zero.
										total = null;
										i2 = 0;
										if( !rpt.str( new string[] { "{" + prinolio.myTxt.Chrom.Result + "}",
											sNoiseDrift } ) )
											goto print_overflow;
										break;

									case 1:
										prinolio.analysis.Group[] groups = analyse.groups;

										// Header names for the custom columns come from the
										// calibration; ccs is then reused per row to hold each
										// peak's own custom values.
										CusCalcu[] ccs = ( Calib != null ) ? Calib.cus_calcus : new CusCalcu[ 0 ];
										string[] cns = new string[ ccs.Length ];
										for( int ii = 0; ii < cns.Length; ii++ )
											 cns[ ii ] = ccs[ ii ].header;

										while( i2 < peaks.Length )
										{
											if( i2 == 0 || rpt.curY <= e.MarginBounds.Top + 2 + 3 )
											{
												if( !rpt.wiHeader_jump0( true, wInfo.cisResult, out lfBegin,
													out prt_cis, cns ) )
													goto print_overflow;

												rpt.conv( prt_cis, out widths, out aligns );

												// The totals array is sized from the first header
												// drawn, one slot per printed column.
												if( total == null )
													total = new float[ prt_cis.Length ];
											}

											string[] texs = new string[ prt_cis.Length ];
											Peak pk = peaks[ i2 ];
											// Each peak records its 1-based row number in the
											// printed table.
											pk.rindex = i2 + 1;
											ccs = pk.customs;
										
											// Values of summable columns are collected per row and
											// added to total only after the row is drawn, so a row
											// retried on the next page is not counted twice.
											float[] ref_total = new float[ prt_cis.Length ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													case "NO":
														texs[ ii ] = ( i2 + 1 ).ToString();
														continue;

													// Peaks marked IsOtherISTD show their name in angle
													// brackets; name and style columns are left-aligned.
													case "crltCmpdName":
														texs[ ii ] = pk.name;
														if( pk.IsOtherISTD )
															texs[ ii ] = "<" + texs[ ii ] + ">";
														aligns[ ii ] = StringAlignment.Near;
														continue;

													case "crltPeakStyle":
														texs[ ii ] = ChromProc.ChromWin.rltps( pk );
														aligns[ ii ] = StringAlignment.Near;
														continue;

													case "crltRetainT":
														value = pk.pkv.X;
														break;

													case "crltWidth":
														value = pk.width;
														break;

													case "crltHalfW":
														value = pk.halfw;
														break;

													case "crltArea":
														value = pk.area;
														ref_total[ ii ] = value;
														break;

													case "crltAreaPer":
														value = pk.areaPer;
														ref_total[ ii ] = value;
														break;

													case "crltHeight":
														value = pk.height;
														ref_total[ ii ] = value;
														break;

													case "crltHeightPer":
														value = pk.heightPer;
														ref_total[ ii ] = value;
														break;

													case "crltS_N":
														value = pk.s_n;
														break;

													case "crltAmount":
														value = pk.amount;
														ref_total[ ii ] = value;
														break;

													case "crltAmountPer":
														value = pk.amountPer;
														ref_total[ ii ] = value;
														break;

													// A custom column stays NaN, and so prints empty,
													// when the peak has fewer custom values than the
													// column index needs.
													case "crltCustom0":
														if( ccs.Length > 0 )
															value = ccs[ 0 ].value;
														ref_total[ ii ] = value;
														break;

													case "crltCustom1":
														if( ccs.Length > 1 )
															value = ccs[ 1 ].value;
														ref_total[ ii ] = value;
														break;

													case "crltCustom2":
														if( ccs.Length > 2 )
															value = ccs[ 2 ].value;
														ref_total[ ii ] = value;
														break;

													case "crltCustom3":
														if( ccs.Length > 3 )
															value = ccs[ 3 ].value;
														ref_total[ ii ] = value;
														break;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											for( int ii = 0; ii < total.Length; ii++ )
												total[ ii ] += ref_total[ ii ];

											i2++;
										}

										// Group rows follow the peak rows in the same columns;
										// they are not added to the totals.
										while( i3 < groups.Length )
										{
											if( ( i3 == 0 && peaks.Length == 0 )
												|| rpt.curY <= e.MarginBounds.Top + 2 + 3 )
											{
												if( !rpt.wiHeader_jump0( true, wInfo.cisResult, out lfBegin,
													out prt_cis, cns ) )
													goto print_overflow;

												rpt.conv( prt_cis, out widths, out aligns );

												if( total == null )
													total = new float[ prt_cis.Length ];
											}

											string[] texs = new string[ prt_cis.Length ];
											prinolio.analysis.Group gi = groups[ i3 ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													// The group's name column comes from RetName over
													// the result peaks.
													case "crltCmpdName":
														texs[ ii ] = gi.RetName( peaks, false );
														continue;

													case "crltArea":
														value = gi.area;
														break;

													case "crltAreaPer":
														value = gi.areaPer;
														break;

													case "crltHeight":
														value = gi.height;
														break;

													case "crltHeightPer":
														value = gi.heightPer;
														break;

													case "crltAmount":
														value = gi.amount;
														break;

													case "crltAmountPer":
														value = gi.amountPer;
														break;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											i3++;
										}

										{
											// The total row prints "Total" right-aligned in the
											// name column and shows a sum only where it is
											// nonzero, so columns that are never summed stay
											// empty.
											string[] texs = new string[ prt_cis.Length ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													case "crltCmpdName":
														texs[ ii ] = prinolio.myTxt.Chrom.Total;
														aligns[ ii ] = StringAlignment.Far;
														continue;
												}

												if( total != null && total[ ii ] != 0 )
													value = total[ ii ];

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											float pos = lfBegin - rpt.left;
											rpt.line( 2, ref rpt.curY, true, new float[] { pos, pos } );
										}

										// Both row cursors are cleared so that a later result
										// section starts at its first peak and group.
										i2 = i3 = 0;
										break;
								}

								i1++;
							}

							i1 = 0;
						}
						break;

					// Performance table: a heading, then one row per result peak with retention
					// time, half width, tailing, capacity, efficiency, relative efficiency, HETP
					// and resolution, followed by a closing rule.
					case "chmPerform":
						{
							Peak[] peaks = RltPeaks;

							if( peaks.Length == 0 )
								break;

							while( i1 < 5 )
							{
								switch( i1 )
								{
									case 0:
										if( !rpt.str( new string[] { "{" + prinolio.myTxt.Chrom.Performance + "}" } ) )
											goto print_overflow;
										break;

									case 1:
										while( i2 < peaks.Length )
										{
											if( i2 == 0 || rpt.curY <= e.MarginBounds.Top + 2 + 3 )
											{
												if( !rpt.wiHeader_jump0( true, wInfo.cisPerform, out lfBegin,
													out prt_cis ) )
													goto print_overflow;

												rpt.conv( prt_cis, out widths, out aligns );
											}

											string[] texs = new string[ prt_cis.Length ];
											Peak pk = peaks[ i2 ];
											for( int ii = 0; ii < texs.Length; ii++ )
											{
												float value = float.NaN;
												string format = "0.000";
												if( !string.IsNullOrEmpty( prt_cis[ ii ].format ) )
													format = prt_cis[ ii ].format;

												switch( prt_cis[ ii ].clm_name )
												{
													default: break;

													case "NO":
														texs[ ii ] = ( i2 + 1 ).ToString();
														continue;

													case "cpfmCmpdName":
														texs[ ii ] = pk.name;
														if( pk.IsOtherISTD )
															texs[ ii ] = "<" + texs[ ii ] + ">";
														aligns[ ii ] = StringAlignment.Near;
														continue;

													case "cpfmRetainT":
														value = pk.pkv.X;
														break;

													case "cpfmHalfW":
														value = pk.halfw;
														break;

													case "cpfmTail":
														value = pk.SymmTail;
														break;

													case "cpfmCapacity":
														value = pk.Capacity;
														break;

													case "cpfmEfficiency":
														value = pk.Efficiency;
														break;

													case "cpfmEffRelative":
														value = pk.EffRelative;
														break;

													case "cpfmHETP":
														value = pk.HETP;
														break;

													case "cpfmResolution":
														value = pk.Resolution;
														break;
												}

												texs[ ii ] = float.IsNaN( value ) ? null : value.ToString( format );
											}

											if( !rpt.str( lfBegin, widths, aligns, texs,
												ps.valueFont, Color.Black ) )
												goto print_overflow;

											i2++;
										}

										{
											float pos = lfBegin - rpt.left;
											rpt.line( 2, ref rpt.curY, true, new float[] { pos, pos } );
										}

										i2 = 0;
										break;
								}

								i1++;
							}

							i1 = 0;
						}
						break;
				}

				chmItem++;
			}

			// Reaching here means every section fit, so HasMorePages keeps its false default and
			// the job ends.
			return;
		// Jumped to when a drawing call reports no room; the cursors still point at the unprinted
		// item, so the next PrintPage call continues from there.
		print_overflow:
			e.HasMorePages = true;
		}
		#endregion

		/// <summary>
		/// After the base load, the manual commands are moved from zalsanor_method into the method.
		/// </summary>
		public override bool Load( string file, bool silence )
		{
			// If the base load fails, the method is not refreshed and false is returned.
			if( !base.Load( file, silence ) )
				return false;

			// 手动命令 从zalsanor_method转收method
			method.Refresh( true, ref zalsanor_method );

			return true;
		}

		/// <summary>
		/// The method's manual commands are written back to zalsanor_method before the base save so
		/// they are stored in the file.
		/// </summary>
		public override bool Save( ref string file )
		{
			// 手动命令 转入zalsanor_method
			method.Refresh( false, ref zalsanor_method );

			// The refresh above runs even when the base save then fails; the save's result is
			// returned as is.
			return base.Save( ref file );
		}

		/// <summary>
		/// Static lock object shared by every instance, so all Analysis calls, from BaseTest and
		/// from background runs, execute one at a time.
		/// </summary>
		private static object o = new object();
	}
}
