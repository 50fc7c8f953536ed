/*
 * Shows several mycdf chromatograms on one chart. They are kept in cdfs, with CurIndex marking the
 * current one. The display gives new files unused palette colours and sets the auxiliary z-axis
 * range from the current file or from all files. It draws every file with the current one flagged
 * and runs a mouse-driven manual integration. BeginManual stores the style in mTime[0], left
 * clicks fill the later times, and the ExitManual callback receives a ManuCommand when done or
 * null if aborted by right click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using prinolio.cdf;
using prinolio.analysis;

namespace prinolio.display
{
	public class cdfDis : listDis
	{
		public int pk_show = 1;
		public int nd_show = 0;
		private ArrayList cdfs = new ArrayList();

		public cdfDis(Control control)
			: base(control)
		{
		}

		public void AppendCDF(mycdf cdf)
		{
			if (cdf == null) return;

			//检查重复性
			for (int i = 0; i < cdfs.Count; i++)
			{
				mycdf mc = (prinolio.cdf.mycdf)cdfs[i];
				// A file already listed, by reference or by fullname, is ignored.
				if (mc == cdf || mc.fullname == cdf.fullname) return;
			}

			//避免颜色相同（但等于原始颜色列表的颜色，才能这样避免颜色相同）
			if (ctrl != null)
			{
				// Takes the first palette colour no listed file uses. If every colour is taken,
				// the cdf keeps its own colour.
				for (int c = 0; c < opt.colors.Length; c++)
				{
					Color clr = opt.colors[c];

					bool bExistColor = false;//颜色原本不存在
					for (int i = 0; i < cdfs.Count; i++)
					{
						mycdf mc = (mycdf)cdfs[i];
						if (mc.color == clr) { bExistColor = true; break; }
					}

					if (bExistColor) continue;
					cdf.color = clr; break;
				}
			}

			// The new file becomes current, and SelectChanged runs only if that changed the
			// current item.
			object objBefore = CurItem;
			cdf.visible = true;		//打开谱图后，立即显示
			CurIndex = cdfs.Add(cdf);
			disChain.Append(DisLgCur1st());

			if (CurItem != objBefore) SelectChanged();
		}

		public void DeleteCDF(mycdf cdf)
		{
			for (int i = 0; i < cdfs.Count; i++)
				if (cdfs[i] == cdf)
				{
					cdf.visible = false;
					cdfs.Remove(cdf);
					// The current index is clamped to the last file, or to -1 when the list
					// empties.
					if (CurIndex >= cdfs.Count) CurIndex = cdfs.Count - 1;

					if (ctrl != null) ctrl.Invalidate();
					break;
				}
		}

#region 显示

		protected override void aux_disLg_z()
		{
			base.aux_disLg_z();

			mycdf cdf = CurItem as mycdf;
			bool appear = false;
			float maxv = 0f;

			switch (auxStyle)
			{
				case AuxStyle.None: break;
				case AuxStyle.icGradient:
					{
						if (cdf == null) break;
						IcTable a = cdf.RetGraphIcTable(AuxStyle.icGradient);
						if (a == null) break;

						// The x range is stretched to 110% of the table's last time only when
						// analyse.Minutes is 0.
						if (cdf.analyse.Minutes == 0f) disLg.xTo = a.maxT * 1.1f;
						maxv = 100f;
						txtZ = a.name;
						unitZ = a.unit;
						appear = true;
						break;
					}
				case AuxStyle.icFlowRate:
				case AuxStyle.icProgTemp:
				case AuxStyle.icProgWave:
					{
						if (cdf == null) break;

						if (opt.auxCurrent)
						{
							IcTable a = cdf.RetGraphIcTable(auxStyle);
							if (a == null) break;

							maxv = a.maxV;
							if (cdf.analyse.Minutes == 0f) disLg.xTo = a.maxT * 1.1f;
							txtZ = a.name;
							unitZ = a.unit;
							appear = true;
						}
						else
						{
							// Across all files, table names are joined once each and the unit
							// becomes "?" if the files disagree.
							txtZ = unitZ = "";
							for (int i = 0; i < cdfs.Count; i++)
							{
								mycdf icdf = cdfs[i] as mycdf;
								if (icdf == null) continue;

								IcTable a = icdf.RetGraphIcTable(auxStyle);
								if (a == null) continue;

								maxv = Math.Max(maxv, a.maxV);
								if (icdf.analyse.Minutes == 0f) disLg.xTo = a.maxT * 1.1f;
								if (txtZ.IndexOf(a.name) < 0) txtZ += (txtZ != "" ? ", " : "") + a.name;
								if (string.IsNullOrEmpty(unitZ)) unitZ = a.unit;
								else if (a.unit != unitZ) unitZ = "?";
								appear = true;
							}
						}
						break;
					}
				case AuxStyle.Pressure:
				case AuxStyle.FlowRate:
				case AuxStyle.Temperature:
					{
						string Unit = null;
						if (opt.auxCurrent)
						{
							if (cdf != null)
							{
								maxv = cdf.RetAuxMaxV(auxStyle);
								Unit = cdf.RetAuxUnit(auxStyle);
								appear = cdf.RetAuxTime(auxStyle) > 0;
							}
						}
						else
						{
							for (int i = 0; i < cdfs.Count; i++)
							{
								mycdf icdf = cdfs[i] as mycdf;
								if (icdf == null) continue;

								maxv = Math.Max(maxv, icdf.RetAuxMaxV(auxStyle));
								if (!appear) appear = icdf.RetAuxTime(auxStyle) > 0;
								string s = icdf.RetAuxUnit(auxStyle);
								if (string.IsNullOrEmpty(s)) continue;
								if (string.IsNullOrEmpty(Unit)) Unit = s;
								else if (s != Unit) Unit = "?";
							}
						}
						if (!string.IsNullOrEmpty(Unit)) unitZ = "[" + Unit + "]";
						break;
					}
			}

			// The z axis runs from 0 to 110% of the maximum, e.g. 50 gives 55. If a trace is shown
			// but its maximum is at most 0.1, a fixed -4..1 range is used instead.
			disLg.zTo = maxv * 1.1f;
			disLg.zFrom = 0;
			if (appear && maxv <= 0.1f)
			{
				disLg.zTo = 1;
				disLg.zFrom = -4;
			}
		}
		
#endregion

#region 绘制

		protected override void draw_init()
		{
			base.draw_init();

			// The legend arrays get one slot per file. A file's name comes from its CF path when
			// it has one.
			int count = cdfs.Count;
			Array.Resize(ref names, count);
			Array.Resize(ref rcNames, count);
			Array.Resize(ref colors, count);
			Array.Resize(ref extends, count);

			mycdf cdf = null;
			for (int i = 0; i < count; i++)
			{
				cdf = cdfs[i] as mycdf;
				if (cdf.CF != null && !string.IsNullOrEmpty(cdf.CF.lFullPath)) names[i] = prinolio.g.ExtractName(cdf.CF.lFullPath);
				else names[i] = cdf.name;
				colors[i] = cdf.color;
				extends[i] = cdf.state;
			}

			if (CurItem == null) return;
			cdf = CurItem as mycdf;
			unitY = "[" + cdf.detector_unit + "]";
		}

		protected override void draw_title()
		{
			base.draw_title();

			#region 峰检测方式

			mycdf cdf = CurItem as mycdf;
			// Only wavelength scans (zalsanor_method starting "wave_scan:") that have a detection
			// method name get this title line.
			if (cdf == null || !cdf.zalsanor_method.StartsWith("wave_scan:")
				|| string.IsNullOrEmpty(cdf.detection_method_name)) return;

			SizeF sz = g.MeasureString("中国", opt.font);
			PointF pt = new PointF((frmRC.Left + frmRC.Right) / 2, frmRC.Top - sz.Height / 2);
			DrawString(cdf.detection_method_name, pt, Color.Black);

			#endregion
		}

		protected override void draw_context()
		{
			// The current file's shadow is drawn before the base content and all files.
			if (CurItem != null) (CurItem as mycdf).DrawShadow(this);

			base.draw_context();

			for (int i = 0; i < cdfs.Count; i++)
			{
				mycdf cdf = cdfs[i] as mycdf;
				cdf.Draw(this, i == CurIndex);
			}

			#region 手动积分

			if (CurItem == null) return;

			if (manual != ManualStep.None && frmRC.Contains(ptMsMove))
			{
				pen.Color = frmColor;
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				float x = ptMsMove.X;
				// A dotted vertical line follows the mouse. In the second step a second line marks
				// the first clicked time.
				g.DrawLine(pen, x, frmRC.Top + 5, x, frmRC.Bottom - 5);
				if (manual == ManualStep.Second)
				{
					x = lgToScrX(mTime[1]);
					g.DrawLine(pen, x, frmRC.Top + 5, x, frmRC.Bottom - 5);
				}

				// With style value 4, the point get_pforn returns is marked. It uses the mouse
				// time in the first step and the first click after that.
				if ((int)mTime[0] == 4)
				{
					mycdf cdf = CurItem as mycdf;
					// Screen x becomes time as xFrom + (x - frmRC.Left) / fX.
					int pofn = cdf.analyse.get_pforn(manual == ManualStep.First ? disLg.xFrom + (x - frmRC.Left) / fX : mTime[1]);
					PointF pf = cdf.analyse.RetDot(pofn);
					DrawMark(true, pf, cdf.color, 4);
				}
			}

			#endregion
		}

		protected override void draw_finish()
		{
			base.draw_finish();
			if(CurItem != null)(CurItem as mycdf).DrawFinish(this);
		}

		public void ClearItems()
		{
			while (Count != 0) CloseItem(0);
			SelectChanged();
		}

		protected override int CloseItem(int index)
		{
			base.CloseItem(index);
			(cdfs[index] as mycdf).visible = false;
			cdfs.RemoveAt(index);

			// Returns the current index clamped to the shortened list.
			return CurIndex >= cdfs.Count ? cdfs.Count - 1 : CurIndex;
		}

		#endregion

#region 键盘 & 鼠标

		public override DisLg DisLgAll1st()
		{
			return disLg1st(false, true);
		}

		public override DisLg DisLgAll2th()
		{
			return disLg2th(false, true);
		}

		public override DisLg DisLgCur1st()
		{
			return disLg1st(true, true);
		}

		public override DisLg DisLgCur2th()
		{
			return disLg2th(true, true);
		}

		public override void MouseClick(object sender, MouseEventArgs e)
		{
			base.MouseClick(sender, e);
			if (CurItem == null) return;

			// Clicks that belong to the hand cursor, scaling or moving are ignored.
			if (ctrl.Cursor == Cursors.Hand || Scaling || Moving) return;

			mycdf cdf = CurItem as mycdf;
			if (e.Button == MouseButtons.Left && disLg != null) cdf.MouseClick(scrToLg(e.Location, true));

			if (manual == ManualStep.None) return;//指示手动屏幕显示积分求和过程

			// A right click aborts manual integration and sends null to the callback.
			if (e.Button == MouseButtons.Right)
			{
				manual = ManualStep.None;	//中断
				if (OnExitManual != null) OnExitManual(null);//通知外界
			}

			if (e.Button == MouseButtons.Left)//记录鼠标点击处时间
			{
				if (frmRC.Contains(ptMsMove))
				{
					// The clicked time goes into mTime at the current step's index, and the step
					// then advances.
					mTime[manual++] = disLg.xFrom + (ptMsMove.X - frmRC.Left) / fX;
					ManualStyle style = (ManualStyle)(int)mTime[0];

					#region 检查完成情况,然后通知外界

					// Split needs only one time and finishes after the second step with time2 NaN.
					// Every other style finishes after the third step.
					if (style == ManualStyle.Split && manual >= ManualStep.Second)
					{
						ManuCommand command = new ManuCommand(style, mTime[1], float.NaN);
						manual = ManualStep.None;
						if (OnExitManual != null) OnExitManual(command);
					}

					if (manual >= ManualStep.Third)
					{
						ManuCommand command = new ManuCommand(style, mTime[1], mTime[2]);
						manual = ManualStep.None;
						if (OnExitManual != null) OnExitManual(command);
					}

					#endregion
				}
			}
		}

		public override void MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double clicks are swallowed during manual integration.
			if (manual != ManualStep.None) return;

			base.MouseDoubleClick(sender, e);
		}

#endregion

		/// <summary>
		/// Null when the list is empty or CurIndex lies past its end.
		/// </summary>
		public override object CurItem { get { return cdfs.Count == 0 || CurIndex >= cdfs.Count ? null : cdfs[CurIndex]; } }

		public override int Count { get { return cdfs.Count; } }

		public override object RetItem(int index)
		{
			return index >= cdfs.Count ? null : cdfs[index];
		}

		/// <summary>
		/// The analysis index under the mouse, shown as a prefix of the mouse info text.
		/// </summary>
		int mouseN = -1;//当前鼠标位置对应于分析数据的编号
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			base.MouseMove(sender, e);

			if (manual != ManualStep.None) ctrl.Invalidate();

			if (CurItem == null || disLg == null) return;
			PointF pt = scrToLg(ptMsMove, true);
			mouseN = (CurItem as mycdf).analyse.RetXn(pt.X);
		}

		protected override void adjust_msinfo(ref string message)
		{
			base.adjust_msinfo(ref message);
			message = mouseN + ": " + message;
		}

#region 手动积分
		private event ExitManual OnExitManual;

		private int manual = ManualStep.None;	//是否进行手动积分
		private float[] mTime = new float[3];		//鼠标点击时对应的时间点

		/// <summary>
		/// Replaces any earlier callback and starts again from the first step.
		/// </summary>
		public void BeginManual(ManualStyle style, ExitManual onExitManual)
		{
			mTime[0] = (int)style;
			manual = ManualStep.First;
			OnExitManual = onExitManual;
		}
#endregion
	}
}
