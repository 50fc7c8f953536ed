/*
 * Holds one chromatogram run: it loads the samples from CDF/WS files through the base class, or
 * from binary .dat and text .txt files, into ordinate_values, and an analyse object finds and
 * integrates the peaks. The drawing methods map the analysed peaks, the smoothed curve, the
 * auxiliary curves and the integration tables to screen points through the display's lgToScr.
 * Program-specific settings are kept in string attributes prefixed zalsanor_. Load parses them
 * through reals_refresh and paras_refresh, and Save and WriteAttributes write them back, while
 * user signatures go out as a binary variable. For live acquisition, call Start first and then
 * AddValue for each reading; SampleTick, handed to a SampleThread, moves the buffered readings
 * into the data lists.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using prinolio.analysis;
using prinolio.display;
namespace prinolio.cdf
{
    public class mycdf : cdf
    {
        /// <summary>
        /// Init puts this marker into zalsanor_ic_info and zalsanor_method; because it has no line
        /// break, Load takes no parser name from it and falls back to "?".
        /// </summary>
        private const string blank = "[blank.mtd]";
        /// <summary>
        /// Scratch point arrays shared by draw_shadow and draw_baseline; each peak resizes them and
        /// get_scr fills them in.
        /// </summary>
        private PointF[] vss;
        private PointF[] bss;
        /// <summary>
        /// When null, ReportName falls back to fullname and OpenRight to 0.
        /// </summary>
        public ChromFile CF = null;
        public string fullname;
        public string path;
        public string name;
        public prinolio.analysis.analyse analyse;
        /// <summary>
        /// Only created by Start when g.TEST_ORIGINAL_FREQ is off.
        /// </summary>
        private SampleThread sample;
        /// <summary>
        /// Index i buffers live readings for auxs[i]; Start rebuilds it with one buffer per curve.
        /// </summary>
        public DataBuffer[] bufAuxs;
        /// <summary>
        /// Samples of a reference run set by SetBaseFile; each new reading has the entry with the
        /// same index subtracted, for as long as this list has one.
        /// </summary>
        ArrayList bsdots;
        /// <summary>
        /// Wraps the localized chromatograph text in "&gt;&gt;" and "&lt;&lt; " markers.
        /// </summary>
        public static string ChromStr { 
            get { return ">>"+myTxt.Chrom.Chromatograph+"<< "; } 
        }
        public static string SpecStr { 
            get { return ">>"+myTxt.Chrom.Spectrum+"<< "; } 
        }
        public string ReportName {
            // Joins CF.Proj and CF.lFullPath with no separator in between.
            get { return CF!=null ? CF.Proj+CF.lFullPath : fullname; }
        }
        public int OpenRight {
            get { return CF!=null ? CF.OpenRight : 0; }
        }
        /// <summary>
        /// Sample indexes into analyse.smooth, shown by draw_absorbs as markers or value labels.
        /// </summary>
        public int[] spec_tops = null;
        public int[] spec_bottoms = null;
        public IcTable[] icTables = new IcTable[0]; //[n] icTables 限定

        /// <summary>
        /// Draw feeds it analyse.smooth and Freq60 each time; its xOffset and xResvr also position
        /// absorb labels and parallel lines.
        /// </summary>
        public ShowCurve scSmooth = new ShowCurve(true); //平滑曲线

        /// <summary>
        /// Auxiliary curves, rebuilt from zalsanor_reals on Load and written back into it on Save
        /// when that string is empty.
        /// </summary>
        public ShowCurve[] auxs = new ShowCurve[0];
        /// <summary>
        /// Returns the first table whose style matches. A table styled None never matches, so
        /// asking for None always gives null.
        /// </summary>
        public IcTable RetGraphIcTable(AuxStyle style)
        {
            int i;
            for (i = 0; i < icTables.Length; i++)
            {
                if (icTables[i].style == style && icTables[i].style != AuxStyle.None) return icTables[i];
            }
            return null;
        }
        public float RetAuxMaxV(AuxStyle style)
        {
            // Starts at 0, so the result is 0 when no visible curve has the style; e.g. maxV 2.5
            // with factor 1000 gives 2500.
            float maxV = 0;
            for (int i = 0; i < auxs.Length; i++)
            {
                if (auxs[i].visible && auxs[i].style == style)
                {
                    maxV = Math.Max(maxV, auxs[i].maxV * auxs[i].factor);
                }
            }
            return maxV;
        }
        /// <summary>
        /// Returns the unit of the first visible curve with the style, or null when there is none.
        /// </summary>
        public string RetAuxUnit(AuxStyle style)
        {
            string str = null;
            for (int i = 0; i < auxs.Length; i++)
            {
                if (auxs[i].visible && auxs[i].style == style)
                {
                    return auxs[i].unit;
                }
            }
            return str;

        }
        /// <summary>
        /// Largest Time among visible curves of the style, 0 when there are none.
        /// </summary>
        public float RetAuxTime(AuxStyle style)
        {
            float time = 0;
            for (int i = 0; i < auxs.Length; i++)
            {
                if (auxs[i].visible && auxs[i].style == style)
                {
                    time = Math.Max(time, auxs[i].Time);
                }
            }
            return time;
        }

        public string ID = ""; //唯一标识
        public bool visible = true;//图像显示

        public bool only_manual_names = false;//只取手工峰名称
        public Color color = Color.Black;//显示颜色
        public int state = 0; //是否可进行计时运行.0为不可进行
        public bool good = true;

        /// <summary>
        /// '|'-separated "key:value" entries, kept by AddManualName and read back through
        /// ManualNames.
        /// </summary>
        public string zalsanor_manual_names = "";
        public string zalsanor_ic_info = "";
        /// <summary>
        /// '|'-separated serialized aux curves in the form ShowCurve.Refresh reads and writes.
        /// </summary>
        public string zalsanor_reals = "";
        public string zalsanor_method = "";
        /// <summary>
        /// '|'-separated "key:value" pairs; only the filter key is read or written here.
        /// </summary>
        public string zalsanor_parameters = "";

        public mycdf()
        {
            // analyse is built with a reference back to this object before Init resets the
            // attributes.
            analyse = new prinolio.analysis.analyse(this);
            Init();
        }

        /// <summary>
        /// Any exception thrown while drawing ends the pass silently, so later peaks are not
        /// shaded.
        /// </summary>
        public void DrawShadow(cdfDis dis)
        {
            try
            {
                // Gradient tables are drawn here under the shading; other table styles are drawn
                // in Draw.
                if (dis.auxStyle == AuxStyle.icGradient)
                {
                    IcTable icTable = RetGraphIcTable(AuxStyle.icGradient);
                    if (icTable != null) icTable.Draw(dis, color, AuxStyle.icGradient);
                }

                if (dis.ctrl == null) return;
                for (int i = 0; i < analyse.mpeaks.Count; i++)
                {
                    peak peak = analyse.mpeaks[i] as peak;
                    if (!peak.InDisplay(dis.disLg)) continue;
                    draw_shadow(dis, peak);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a closed outline: the peak curve left to right, then the baseline right to left.
        /// For 3-point vs and bs, bss is [b0,b1,b2,extra], reversed to [extra,b2,b1,b0], and
        /// copying 3 from index 1 gives vss = [v0,v1,v2,b2,b1,b0]. The copy requires bs to be at
        /// least as long as vs.
        /// </summary>
        private void draw_shadow(cdfDis dis, peak peak)
        {
            if (dis.pk_show == 1 && peak.selected)
            {
                float[] base_s = peak.bs; //基线
                float[] peak_s = peak.vs; //峰

                // One extra slot for the point get_scr adds at the last x with the peak's final
                // value; the reversal puts it first and the copy skips it.
                Array.Resize(ref bss, base_s.Length + 1);
                get_scr(dis, ref bss, base_s, peak_s[peak_s.Length - 1], peak.pf1);

                Array.Resize(ref vss, peak_s.Length + peak_s.Length);

                // NaN tells get_scr to add no closing point, so only the first half of vss is
                // written here.
                get_scr(dis, ref vss, peak_s, float.NaN, peak.pf1);

                PointF[] otherbss = (PointF[])bss.Clone();
                Array.Reverse(otherbss);

                Array.Copy(otherbss, 1, vss, peak_s.Length, peak_s.Length);

                dis.DrawShadow(color, vss);
            }
        }

        /// <summary>
        /// Order matters: baselines first, then the smoothed curve and aux curves over them;
        /// markers, parallels and peak labels follow only for the current file.
        /// </summary>
        public void Draw(frameDis dis, bool current)
        {
            try
            {
                PointF[] ss;

                //根据平滑数据绘图
                int i;
                // Only peaks within the visible logical range are drawn.
                for (i = 0; i < analyse.mpeaks.Count; i++)
                {
                    peak peak = analyse.mpeaks[i] as peak;
                    if (!peak.InDisplay(dis.disLg)) continue;
                    draw_baseline(dis, peak);
                }

                scSmooth.freq60 = analyse.Freq60;
                scSmooth.dots = analyse.smooth;
                ss = scSmooth.WritePlay(dis);
                dis.DrawLines(color, ss, DashStyle.Solid);//开始绘制平滑线


                #region <!-- 绘制辅助曲线 -->
                option opt = dis.opt;
                // Aux curves are drawn unless opt.auxCurrent is set and this is not the current
                // file.
                if (!opt.auxCurrent || current || !opt.auxCurrent)
                {
                    if (dis.auxStyle != AuxStyle.icGradient)
                    {
                        IcTable icTable = RetGraphIcTable(dis.auxStyle);
                        if (icTable != null) icTable.Draw(dis, color, dis.auxStyle);
                    }

                    // Counts drawn curves so each takes the next dash style from IcTable.ds_item.
                    int no = 0; 
                    // Label boxes already placed, kept across curves so names of different curves
                    // do not overlap.
                    RectangleF[] dimensions = new RectangleF[0];
                    RectangleF rect = new RectangleF();
                    for (i = 0; i < auxs.Length; i++)
                    {
                        if (!(auxs[i].visible && auxs[i].style == dis.auxStyle)) continue;
                        ss = auxs[i].WritePlay(dis);
                        dis.DrawLines(color, ss, IcTable.ds_item(no++));//开始绘制趋势线

                        // Curves with fewer than two screen points get no name label.
                        if (ss == null || ss.Length < 2) continue;
                        rect.Size = dis.g.MeasureString(auxs[i].name, dis.opt.font);
                        // The label goes at the first curve point whose box meets no earlier
                        // label; if every point collides, the curve gets no label. The box size is
                        // measured once per curve.
                        for (int j = 0; j < ss.Length; j++)
                        {
                            rect.Location = ss[j];
                            bool can_show = true;
                            for (int k = 0; k < dimensions.Length; k++)
                            {
                                if (!dimensions[k].IntersectsWith(rect)) continue;
                                can_show = false;
                                break;
                            }
                            if (can_show)
                            {
                                dis.DrawStringL(auxs[i].name, rect.Location, color);
                                g.Append(ref dimensions, rect); //记录已占用的标签区域，避免相交
                                break;
                            }
                        }
                    }
                }
                #endregion

                // Extreme points are drawn for every file, with numeric labels only when the file
                // is current.
                draw_absorbs(dis, current, spec_tops);
                draw_absorbs(dis, current, spec_bottoms);


                // Everything below is drawn only for the current file.
                if (!current) return;
                #region <!-- 绘制特殊平行线 -->
                //其实正常途径是不会同时显示EN和ED的,加鼠标事件处理后可能会出现同时显示EN和ED的情况
                //为此，必须先绘制EN再绘制ED,只有这样绘制才不会显示成棋子状.但特殊路径是存在的
                cdfDis cdfDis = dis as cdfDis;
                if (cdfDis != null && cdfDis.nd_show != 0)
                {
                    // nd_show 1 selects the EN lines; any other nonzero value selects the ED
                    // lines.
                    Parallel[] parallels = cdfDis.nd_show == 1 ? analyse.parallelENs : analyse.parallelEDs;
                    if (parallels != null)
                    {
                        for (i = 0; i < parallels.Length; i++)
                        {
                            cdfDis.DrawParallel(parallels[i], scSmooth.xOffset);
                        }
                    }
                }
                #endregion
                #region <!-- 绘制断面线 -->
                // Fraction boundaries use mark style 6 for starts and 7 for ends, placed at the
                // curve point for each index.
                for (i = 0; i < analyse.frac_starts.Length; i++) dis.DrawMark(true, analyse.RetDot(analyse.frac_starts[i]), color, 6);
                for (i = 0; i < analyse.frac_ends.Length; i++) dis.DrawMark(true, analyse.RetDot(analyse.frac_ends[i]), color, 7);
                #endregion
                #region <!-- 绘制峰数据标志 -->
                if (dis.opt.blMark)
                {
                    for (i = 0; i < analyse.mpeaks.Count; i++)
                    {
                        peak peak = analyse.mpeaks[i] as peak;
                        if (!peak.InDisplay(dis.disLg)) continue;
                        //峰数据
                        dis.DrawMark(peak.Positive, peak.n1v, color, -1); //垂顶线1
                        dis.DrawMark(peak.Positive, peak.n2v, color, 1); //垂顶线2
                        PointF pkv;
                        // pkv is passed by reference to the label calls below, so each call may
                        // move the anchor before the next label.
                        if (peak.Positive) pkv = dis.DrawMark(true, peak.pkv, Color.Red, 0);
                        else pkv = dis.DrawMark(false, peak.pkv, Color.Blue, 0);
                        //峰ID
                        if (opt.pkNo) dis.DrawString((i + 1).ToString(), ref pkv, color, peak.Positive, true);
                        //保留时间
                        if (opt.pkRT) dis.DrawString(peak.pkv.X.ToString(dis.fmtX), ref pkv, color, peak.Positive, true);
                        if (opt.pkName)
                        {
                            // Placeholder shown when the peak has no name.
                            string name = "[Name]";
                            if (!string.IsNullOrEmpty(peak.name)) name = peak.name;
                            dis.DrawString(name, ref pkv, color, peak.Positive, false);
                        }
                        //通道
                        if (opt.pkGroup && !string.IsNullOrEmpty(peak.GroupName)) dis.DrawString(peak.GroupName, ref pkv, color, peak.Positive, false);//分组名称
                        //峰面积
                        if (opt.pkArea) dis.DrawString(peak.area.ToString(), ref pkv, color, peak.Positive, false);
                        //峰高
                        if (opt.pkHeight) dis.DrawString(peak.height.ToString(), ref pkv, color, peak.Positive, false);

                        //绘制宽度线
                        if (!(peak.selected && ((cdfDis)dis).pk_show == 2)) continue;

                        // Draws the four width marks and a bracket. Each side's bracket foot sits
                        // at most 5 units, or 10% of the gap between width point and base point,
                        // inside its base point. E.g. wthL.Y 40, wthLb.Y 100 gives Y1 95; wthR.Y
                        // 50, wthRb.Y 70 gives Y2 68. For a positive peak the lower value, 68, is
                        // the shared foot height.
                        if (peak.WidthStyle == 0)
                        {
                            dis.DrawMark(peak.Positive, peak.wthL, color, 2); //宽度线L
                            dis.DrawMark(peak.Positive, peak.wthR, color, 2); //宽度线R
                            dis.DrawMark(peak.Positive, peak.wthLb, color, 2); //宽度线Lb
                            dis.DrawMark(peak.Positive, peak.wthRb, color, 2); //宽度线Rb

                            float offset;
                            float height;
                            float Y1; float Y2;
                            Y1 = peak.wthLb.Y; offset = Math.Min(5, 0.1f * Math.Abs(peak.wthL.Y - peak.wthLb.Y));
                            Y1 += (peak.Positive) ? -offset : offset;
                            Y2 = peak.wthRb.Y; offset = Math.Min(5, 0.1f * Math.Abs(peak.wthR.Y - peak.wthRb.Y));
                            Y2 += (peak.Positive) ? -offset : offset;
                            height = peak.Positive ? Math.Min(Y1, Y2) : Math.Max(Y1, Y2);

                            PointF LL = peak.wthL; LL.Y = height;
                            PointF RR = peak.wthR; RR.Y = height;
                            dis.DrawLines2(color, new PointF[] { LL, peak.wthL, peak.wthR, RR }, DashStyle.DashDot);

                        }
                        // Second width style: a line across the width points, the upper and lower
                        // marks on both sides, and a line on each side between the points suffixed
                        // bb and tt.
                        if (peak.WidthStyle == 1)
                        {
                            dis.DrawLine(color, DashStyle.DashDot, peak.wthL, peak.wthR);

                            dis.DrawMark(peak.Positive, peak.wthL1t, color, 2);
                            dis.DrawMark(peak.Positive, peak.wthL1b, color, 2);
                            dis.DrawMark(peak.Positive, peak.wthR1t, color, 2);
                            dis.DrawMark(peak.Positive, peak.wthR1b, color, 2);

                            dis.DrawMark(peak.Positive, peak.wthLb, color, 2);
                            dis.DrawMark(peak.Positive, peak.wthRb, color, 2);

                            dis.DrawLine(color, DashStyle.DashDot, peak.wthL1bb, peak.wthL1tt);
                            dis.DrawLine(color, DashStyle.DashDot, peak.wthR1bb, peak.wthR1tt);
                        }
                    }
                }
                #endregion
            }
            catch
            {
                //参数非法异常
            }
        }
        /// <summary>
        /// Fx is the x step per smoothed sample; e.g. xOffset 0, xResvr 10 and 101 samples give Fx
        /// 0.1, so index 50 is labelled x 5.0. The point itself is placed at index/Freq60 +
        /// xOffset.
        /// </summary>
        private void draw_absorbs(frameDis dis, bool current, int[] absorbs)
        {
            if (absorbs == null || analyse.smooth.Count == 0) return;

            float xOffset = scSmooth.xOffset;
            float xResvr = scSmooth.xResvr;
            float Fx = (xResvr - xOffset) / (analyse.smooth.Count - 1);

            for (int i = 0; i < absorbs.Length; i++)
            {
                int pos = absorbs[i];
                float Y = (float)analyse.smooth[pos];
                PointF ssc = new PointF(pos / analyse.Freq60 + xOffset, Y);
                if (current)
                {
                    PointF pt = dis.lgToScr(ssc, true);
                    int x = (int)pt.X;
                    int y = (int)pt.Y;
                    // Labels whose screen point falls outside the frame rectangle are skipped.
                    if (!dis.frmRC.Contains(x, y)) continue;
                    string X = (xOffset + pos * Fx).ToString(dis.fmtX);
                    dis.DrawString(Y.ToString(dis.fmtY) + "\n" + X, pt, color);
                }
                else
                {
                    dis.DrawMark(true, ssc, color, 5);
                }
            }
        }
        /// <summary>
        /// For the gradient style only, draws the table's labels, which DrawShadow's pass does not
        /// do.
        /// </summary>
        public void DrawFinish(frameDis dis)
        {
            if (dis.auxStyle == AuxStyle.icGradient)
            {
                IcTable icTable = RetGraphIcTable(AuxStyle.icGradient);
                if (icTable != null) icTable.DrawLabels(dis);
            }
        }
        /// <summary>
        /// Draws a peak's baseline, adds bk1v/bk2v marks when the peak is selected, and draws a
        /// vertical connector from the peak's first value down to its baseline start. The connector
        /// is left out when an adjacent peak ends where this one starts and shares its bk2.
        /// </summary>
        private void draw_baseline(frameDis dis, peak peak)
        {
            try
            {
                //绘制基线
                float[] bases = peak.bs;
                float[] vs = peak.vs;

                Array.Resize(ref bss, bases.Length + 1);
                // The closing point joins the baseline end to the peak's last value at the same x.
                get_scr(dis, ref bss, bases, vs[vs.Length - 1], peak.pf1);

                if (peak.selected)
                {
                    dis.DrawMark(peak.Positive, peak.bk1v, color, 2);
                    dis.DrawMark(peak.Positive, peak.bk2v, color, 2);
                }
                if (dis.opt.blShow)
                {
                    dis.DrawLines(color, bss, dis.opt.blStyle); //开始绘制分割线
                }

                bool found = false;
                // Stops at the first peak whose pf2 equals this pf1, whether or not its bk2
                // matches.
                for (int j = 0; j < analyse.mpeaks.Count; j++)
                {
                    peak peak2 = analyse.mpeaks[j] as peak;
                    if (peak2.pf2 != peak.pf1) continue;
                    if (peak2.bk2 == peak.bk2) found = true;
                    break;
                }
                if (!found)
                {
                    //绘制连接线
                    if (vs[0] == bases[0]) return;
                    PointF[] ss = new PointF[2];
                    ss[0].X = ss[1].X = peak.pf1 / analyse.Freq60;
                    ss[0].Y = vs[0];
                    ss[1].Y = bases[0];
                    ss[0] = dis.lgToScr(ss[0], true);
                    ss[1] = dis.lgToScr(ss[1], true);
                    dis.DrawLines(color, ss, dis.opt.blStyle);
                }
            }
            catch
            {
                //参数非法异常
            }

        }
        /// <summary>
        /// Maps sample j of s to logical x (pf1 + j)/Freq60; e.g. pf1 120 and Freq60 60 put the
        /// first point at 2.0. When one is not NaN, one more point at the last x with y = one goes
        /// into slot s.Length, so ss must hold s.Length+1 entries in that case.
        /// </summary>
        private void get_scr(frameDis dis, ref PointF[] ss, float[] s, float one, int pf1)
        {
            PointF P = new PointF();
            //取得曲线上的点
            for (int j = 0; j < s.Length; j++)
            {
                P.X = (pf1 + j) / analyse.Freq60;
                P.Y = s[j];
                ss[j] = dis.lgToScr(P, true);
            }
            if (float.IsNaN(one)) return;
            P.Y = one;
            ss[s.Length] = dis.lgToScr(P, true);
        }

        public string[] ManualNames
        {
            get
            {
                // Empty entries are dropped, so names cleared by AddManualName disappear here.
                return zalsanor_manual_names.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        /// <summary>
        /// "key:value" replaces the value of every entry with that key, or appends the entry if the
        /// key is absent; only the text between the first and second colon is kept. A bare key
        /// blanks matching entries. E.g. "A:x|B:y|" with "A:z" becomes "A:z|B:y|", then "B" gives
        /// "A:z||", which ManualNames reads as just "A:z".
        /// </summary>
        public void AddManualName(string manual_name)
        {
            string[] manual_names = ManualNames;
            if (manual_name.Contains(":"))
            {
                string[] ms = manual_name.Split(':');
                bool found = false;
                for (int i = 0; i < manual_names.Length; i++)
                {
                    string[] ns = manual_names[i].Split(':');
                    if (ns[0] == ms[0]) { manual_names[i] = ns[0] + ":" + ms[1]; found = true; }
                }
                if (!found) g.Append(ref manual_names, manual_name);
            }
            else
            {
                for (int i = 0; i < manual_names.Length; i++)
                {
                    string[] ns = manual_names[i].Split(':');
                    if (ns[0] == manual_name) manual_names[i] = "";
                }
            }
            zalsanor_manual_names = "";
            for (int i = 0; i < manual_names.Length; i++) zalsanor_manual_names += manual_names[i] + '|';
        }

        public bool FromLocal
        {
            get
            {
                // Setting zalsanor_ic_info to the blank marker means the file holds no integration
                // results of its own, even if it carries zalsanor_ attributes.
                return IsMy && this.zalsanor_ic_info != blank;
            }
        }
        //一系列定制的属性----------
        public bool IsMy = false;
        /// <summary>
        /// Start resets this counter to 0.
        /// </summary>
        public long sample_lost = 0;
        /// <summary>
        /// zalsanor_parameters is not reset here, so a value from an earlier load stays until the
        /// next read.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            zalsanor_manual_names = "";
            zalsanor_ic_info = blank;
            zalsanor_reals = "";
            zalsanor_method = blank;
        }
        protected override bool ReadAttributes()
        {
            // Cleared before the base reads attributes, so only ReadAttribute can set it for this
            // file.
            IsMy = false;
            base.ReadAttributes();
            // In light mode only the run-length variable is read, and false is returned; otherwise
            // the result is true.
            if (only_manual_names)
            {
                // The file browser's light load also lists the run length, which is a variable.
                foreach (VarArr.Var v in gVarArr.vars) if (v.Name == "actual_run_time_length") ReadVariable(v);
                return false;
            }
            return true;
        }
        protected override bool  ReadAttribute(AttrArr.Attr attr)
        {
            base.ReadAttribute(attr);
            string name = g.Str(attr.name); 
            if (only_manual_names && name == "zalsanor_manual_names") return false;

            // Any attribute with the zalsanor_ prefix marks the file as written by this program,
            // which Save uses to allow overwriting in place.
            if (name.StartsWith("zalsanor_")) IsMy = true;
 	        return true;
        }
        /// <summary>
        /// The five zalsanor_ strings are written as they stand; Save rebuilds zalsanor_parameters,
        /// and zalsanor_reals when it is empty, just before calling base.Save.
        /// </summary>
        public override void WriteAttributes()
        {
            base.WriteAttributes();
            this.AttrsCheckAppend("zalsanor_manual_names", zalsanor_manual_names);
            this.AttrsCheckAppend("zalsanor_ic_info", zalsanor_ic_info);
            this.AttrsCheckAppend("zalsanor_reals", zalsanor_reals);
            this.AttrsCheckAppend("zalsanor_method", zalsanor_method);   
            this.AttrsCheckAppend("zalsanor_parameters", zalsanor_parameters);            
            // After writing, the file carries the zalsanor_ attributes, so the object now counts as
            // this program's own format.
            IsMy = true;
        }

        //技术参数 -----
        string ic_parserName;
        /// <summary>
        /// Set by Load from the first line of zalsanor_ic_info, or "?" when that line is missing.
        /// </summary>
        public string IcParserName
        {
            get => ic_parserName;
            private set => ic_parserName = value;
        }
        IicParser ic_parser;
        /// <summary>
        /// Null after Load when the stored parser name matches no known parser.
        /// </summary>
        public IicParser IcParser
        {
            get => ic_parser;
            private set => ic_parser = value;
        }
        Bitmap icImage;
        public Bitmap IcImage { get => icImage; set => icImage = value; }

        public void InitIcParser()
        {
            // Sets the parser directly and does not change IcParserName.
            IcParser = new SOLMETEC001();
        }

        /// <summary>
        /// Buffers main-channel readings during live acquisition until SampleTick takes them.
        /// </summary>
        DataBuffer bufData = new DataBuffer(4, 4);



        /// <summary>
        /// Filled from UserSignBytes on Load and serialized back in WriteVariables.
        /// </summary>
        public List<UserSign> UserSigns = new List<UserSign>();

        /// <summary>
        /// Chooses a reader by file extension. The name fields are set first so the error box in
        /// the catch can name the file, and any exception shows a message box and returns false.
        /// </summary>
        public override bool Load(string file, bool silence) 
        {
            if (!File.Exists(file)) return false;

            fullname = file;
            path = Path.GetDirectoryName(file);
            name = Path.GetFileNameWithoutExtension(file);


            try
            {
                string fext = Path.GetExtension(file).ToLower();
                if ((fext.EndsWith(".cdf") || fext.EndsWith(".ws")) && base.Load(file, silence))
                {
                    //附加曲线参数
                    reals_refresh(true);
                    // Aux curves and parameters are parsed before the run time and units are
                    // normalized.
                    paras_refresh(true);


                    // Stays true unless the unit starts with "sec"; true means the stored run time
                    // is multiplied by 60 below. A nonempty unit that does not start with "sec" is
                    // replaced by "seconds".
                    bool seconds = true;
                    string str; 

                    if (!string.IsNullOrEmpty(retention_unit))
                    {
                        str = retention_unit.Trim().ToLower();
                        if (str.StartsWith("sec")) seconds = false;
                        else retention_unit = "seconds";
                    }

                    if (ordinate_values.Count != 0)
                    {
                        float runtime = actual_run_time_length;
                        if (seconds) runtime *= 60;
                        // Samples per second: e.g. 6000 samples over a run time of 10, multiplied
                        // to 600, gives 10.
                        analyse.argu.freq = ordinate_values.Count / runtime;
                        // The thrown exception is caught below and shown as a message box, so Load
                        // returns false.
                        if (analyse.argu.freq <= 0) throw new Exception(myTxt.Prinolio.NoConfirmFreq);
                    }

                    float factor = 1f;
                    if (!string.IsNullOrEmpty(detector_unit))
                    {
                        str = detector_unit.Trim().ToLower();
                        // Only exact "au" or a unit starting with "volt" is scaled by 1000; e.g.
                        // 0.0123 V becomes 12.3 mV.
                        if (str == "au") { factor = 1000; detector_unit = "mAU"; }
                        if (str.StartsWith("volt")) { factor = 1000; detector_unit = "mV"; }
                    }
                    if (factor != 1)
                    {
                        for (int i = 0; i < ordinate_values.Count; i++) ordinate_values[i] = factor * (float)ordinate_values[i];
                    }

                    //读取积分结果
                    int iIndex = zalsanor_ic_info.IndexOf("\r\n");
                    // The first line of zalsanor_ic_info names the parser for the integration
                    // results. If there is no line break, the name falls back to "?", which
                    // matches no parser.
                    IcParserName = iIndex >= 0 ? zalsanor_ic_info.Substring(0, iIndex) : null;
                    if (string.IsNullOrEmpty(IcParserName)) IcParserName = "?";

                    // Known parsers; when IcParserName matches none of them, IcParser stays null.
                    IicParser[] icparsers = new IicParser[]{
                        new SOLMETEC001()
                    };
                    IcParser = null;
                    for (int i = 0; i < icparsers.Length; i++)
                    {
                        if (IcParserName != icparsers[i].Name) continue;
                        IcParser = icparsers[i];
                        break;
                    }
                    // 读取二进制用户签名
                    if(UserSignBytes != null && UserSignBytes.Length!=0) {
                        // Layout: an Int32 count followed by that many UserSign records, the same
                        // layout WriteVariables produces.
                        using (MemoryStream ms = new MemoryStream(UserSignBytes)) {
                            using (BinaryReader br = new BinaryReader(ms)) {
                                UserSigns.Clear();
                                int length = br.ReadInt32();
                                for(int i=0;i<length;i++) {
                                    UserSign us = new UserSign();
                                    us.Read(br);
                                    UserSigns.Add(us);
                                }
                            }
                        }
                    }
                }

                // The sampling rate is not read from the file; the current analyse.argu.freq is
                // kept and the run length is derived from it.
                if (fext.EndsWith(".dat")) //Hex File Format
                {
                    Init();
                    // Files that fail to load or give fewer than 10 samples are rejected.
                    if (!prinolio.g.Load(read_dat, file)
                        || ordinate_values.Count < 10) return false;

                    detector_unit = "mV";
                    actual_sampling_interval = 1.0f / analyse.argu.freq;
                    actual_run_time_length = ordinate_values.Count * actual_sampling_interval;
                }

                // Each usable line holds exactly two numbers, x then y, split on a tab when the
                // line has one and otherwise on a comma. Only y is stored; x sets the time span
                // used for the rate.
                if (fext.EndsWith(".txt")) //Text File Format
                {
                    Init();
                    using (StreamReader sr = new StreamReader(file, Encoding.Default))
                    {
                        char ch = '\t';
                        float begin = -1;
                        float End = -1;
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            if (line.Contains("\t")) ch = '\t';
                            else if (line.Contains(",")) ch = ',';
                            else continue; // Error

                            string[] parts = line.Split(ch);
                            if (parts.Length != 2) continue;
                            float x; float y;
                            if (!float.TryParse(parts[0], out x)
                                || !float.TryParse(parts[1], out y)) continue;
                            // begin takes x as long as it is still negative, so with non-negative
                            // times it is the first x; End tracks the largest x.
                            if (begin < 0) begin = x;
                            if (End < x) End = x;
                            ordinate_values.Add(y);
                        }
                        //时间单位为分钟，换算为秒
                        float runSeconds = (End - begin) * 60;
                        // E.g. 3001 samples spanning 0 to 5 minutes give 300 seconds and a rate of
                        // about 10 per second.
                        analyse.argu.freq = ordinate_values.Count / runSeconds;
                    }
                    detector_unit = "mAu";
                    actual_sampling_interval = 1.0f / analyse.argu.freq;
                    actual_run_time_length = ordinate_values.Count * actual_sampling_interval;
                }

                return true;
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message, myTxt.Prinolio.Open + ": " + name);
               return false;
            }
        }
        /// <summary>
        /// Each 8-byte record gives one sample: the first Int32 divided by 1000, with the next 4
        /// bytes skipped; e.g. 12345 becomes 12.345.
        /// </summary>
        private void read_dat(BinaryReader br)
        {
            Stream stream = br.BaseStream;
            while (stream.Position < stream.Length)
            {
                ordinate_values.Add(br.ReadInt32() / 1000.0f);
                stream.Seek(4, SeekOrigin.Current);
            }
        }
        /// <summary>
        /// Reading rebuilds auxs from zalsanor_reals and drops entries that ShowCurve.Refresh
        /// rejects. Writing joins each curve's serialized form with a trailing '|' and skips curves
        /// that fail.
        /// </summary>
        private void reals_refresh(bool read)
        {
            if (read)
            {
                Array.Resize(ref auxs, 0);
                string[] reals = zalsanor_reals.Split(new char[] { '|' });
                for (int i = 0; i < reals.Length; i++)
                {
                    if (string.IsNullOrEmpty(reals[i])) continue;
                    ShowCurve item = new ShowCurve(false);
                    if (!item.Refresh(ref reals[i], true)) continue;
                    g.Append(ref auxs, item);
                }
            }
            else
            {
                zalsanor_reals = "";
                for (int i = 0; i < auxs.Length; i++)
                {
                    string str = "";
                    if (!auxs[i].Refresh(ref str, false)) continue;
                    zalsanor_reals += str + '|';
                }
            }
        }
        /// <summary>
        /// Reading applies only the filter key and clamps it to at least 1, so "filter:0" becomes
        /// 1. A non-numeric value throws, which Load's catch reports. Writing replaces the whole
        /// string with the filter alone.
        /// </summary>
        private void paras_refresh(bool read)
        {
            if (read)
            {
                string[] paras = zalsanor_parameters.Split('|');
                for (int i = 0; i < paras.Length; i++)
                {
                    if (string.IsNullOrEmpty(paras[i])) continue;
                    string[] items2 = paras[i].Split(':');
                    switch (items2[0])
                    {
                        case "filter":
                            analyse.argu.filter = Math.Max(1, int.Parse(items2[1]));
                            break;
                    }
                }
            }
            else
            {
                zalsanor_parameters = "filter:" + analyse.argu.filter;
            }
        }

        /// <summary>
        /// Run length is the sample count divided by freq, and the sampling interval becomes run
        /// length / count, e.g. 6000 samples at 10 per second give 600 and 0.1. Methods that do not
        /// start with "wave_scan:" are forced to the .CDF extension. Such a save is refused when
        /// there are samples but a zero run length, or when it would overwrite in place a file not
        /// written by this program.
        /// </summary>
        public override bool Save(ref string file)
        {
            int count = ordinate_values.Count;
            actual_run_time_length = count / analyse.argu.freq;
            if (!zalsanor_method.StartsWith("wave_scan:"))
            {
                fext = ".CDF";
                if (count != 0 && actual_run_time_length == 0)
                {
                    MessageBox.Show(myTxt.Prinolio.RunTime, myTxt.Prinolio.Save, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (!IsMy && file.Equals(fullname))
                {
                    MessageBox.Show(myTxt.Prinolio.ChooseSaveAs, myTxt.Prinolio.Save, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Aux curves are serialized only when zalsanor_reals is empty; a nonempty string
                // from Load is written unchanged.
                if(string.IsNullOrEmpty(zalsanor_reals)) reals_refresh(false);
            }//附加曲线参数
            paras_refresh(false);

            actual_sampling_interval = count == 0 ? 0 : actual_run_time_length / count;

            return base.Save(ref file);
        }
        /// <summary>
        /// Every peak containing the point is selected and all the others are deselected, so
        /// several peaks can be selected at once.
        /// </summary>
        public void MouseClick(PointF point)
        {
            for (int i = 0; i < analyse.mpeaks.Count; i++)
            {
                peak peak = analyse.mpeaks[i] as peak;
                peak.selected = peak.Contain(point);
            }
        }
        /// <summary>
        /// Returns the peak whose apex time is closest; on a tie the earlier peak in mpeaks wins,
        /// and null is returned when there are no peaks.
        /// </summary>
        public peak FindNearest(float retain_time)
        {
            float min = float.MaxValue;
            peak nearest = null;
            for (int i = 0; i < analyse.mpeaks.Count; i++)
            {
                // Each peak stays owned by mpeaks; the peak returned is still in use there.
                peak peak = analyse.mpeaks[i] as peak;
                {
                    float dif = Math.Abs(retain_time - peak.pkv.X);
                    if (dif >= min) continue;
                    min = dif;
                    nearest = peak;
                }
            }
            return nearest;
        }



        /// <summary>
        /// Does nothing until a positive sampling rate is known. With g.TEST_ORIGINAL_FREQ set, no
        /// thread is started and AddValue writes samples directly.
        /// </summary>
        public virtual void Start()
        {
            if (analyse.argu.freq <= 0) return;
            this.state = 1;

            this.sample_lost = 0;
            bufData.Clear();
            bufAuxs = new DataBuffer[auxs.Length];
            for (int i = 0; i < bufAuxs.Length; i++) bufAuxs[i] = new DataBuffer(2, 2);

            if (g.TEST_ORIGINAL_FREQ) return;
            sample = new SampleThread(SampleTick);
            sample.Start(this);
        }
        /// <summary>
        /// Channel -1 is the main signal and any other number indexes auxs. Returns true only when
        /// a value was stored, and false when the buffer is empty or its current value is NaN.
        /// </summary>
        private bool SampleTick(int no)
        {
            float value;
            switch (no)
            {
                case -1:
                    if (bufData.buffer.Count == 0) return false;
                    value = float.NaN;
                    value = bufData.CurValue;
                    if (!float.IsNaN(value))
                    {
                        // E.g. with 3 samples stored, a reading of 12.0 and bsdots[3] of 2.5 give
                        // 9.5.
                        if (bsdots != null && ordinate_values.Count < bsdots.Count) value -= (float)bsdots[ordinate_values.Count];
                        ordinate_values.Add(value);
                        return true;
                    }
                    break;
                default:
                    if (bufAuxs[no].buffer.Count == 0) return false;
                    value = bufAuxs[no].CurValue;
                    if (!float.IsNaN(value))
                    {
                        auxs[no].dots.Add(value);
                        auxs[no].maxV = Math.Max(auxs[no].maxV, value);
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Uses the same channel numbering as SampleTick. In direct mode the baseline subtraction
        /// happens here; otherwise the value is only buffered and SampleTick subtracts it later.
        /// </summary>
        public void AddValue(int no, float value)
        {
            switch (no)
            {
                case -1:
                    if (g.TEST_ORIGINAL_FREQ)
                    {
                        if (bsdots != null && ordinate_values.Count < bsdots.Count) value -= (float)bsdots[ordinate_values.Count];
                        ordinate_values.Add(value);
                    }
                    else bufData.Append(value);
                    break;
                default:
                    if (g.TEST_ORIGINAL_FREQ)
                    {
                        auxs[no].dots.Add(value);
                        auxs[no].maxV = Math.Max(auxs[no].maxV, value);
                    }
                    else bufAuxs[no].Append(value);
                    break;
            }
        }

        /// <summary>
        /// Loads the reference run into a separate object. Returns -1 when loading fails or gives
        /// fewer than 10 samples; otherwise keeps its samples for subtraction and returns its rate.
        /// </summary>
        public float SetBaseFile(string filename)
        {
            mycdf filedata = new  mycdf();
            if (!filedata.Load(filename, false) || filedata.ordinate_values.Count < 10) return -1f;
            else
            {
                this.bsdots = filedata.ordinate_values;
                basefile_name = filename;
                return filedata.analyse.argu.freq;
            }
        }

        /// <summary>
        /// A failed init downgrades the run to smoothing only. analyse.Analysis gets the inverse of
        /// finish, and OpenFileFinish runs only after a full, finished analysis. The result is
        /// always true.
        /// </summary>
        public bool Analysis(bool init, bool only_smooth, bool finish)
        {
            if (init)
            {
                if (!analyse.Init(only_smooth)) only_smooth = true;
            }
            analyse.Analysis(!finish, ordinate_values, only_smooth);
            if (!only_smooth && finish) analyse.OpenFileFinish(true);
            return true;
        }
        /// <summary>
        /// Rebuilds the peaks from jpeaks and applies the manual commands in order. The first
        /// command that fails is removed and the whole pass restarts, so the loop runs at most one
        /// pass more than the number of commands. When no commands exist, the method returns before
        /// group names are rebuilt.
        /// </summary>
        public void Manual_Execute()
        {
            sNoiseDrift = GetNoiseDrift();

            bool restart = true;
            while (restart)
            {
                restart = false;
                //离线分析，先执行指令
                analyse.mpeaks_from_jpeaks();
                ManuCommand[] mcs = analyse.Integral.mcs;
                if (mcs.Length == 0) return;

                // Without g.General no command runs; only the first non-Group command gets the
                // NoLock message.
                if (!prinolio.g.General)
                {
                    for (int i = 0; i < mcs.Length; i++)
                    {
                        if (mcs[i].style == ManualStyle.Group) continue;
                        mcs[i].result = myTxt.Prinolio.NoLock;
                        break;
                    }
                    return;
                }
                //离线分析,执行指令
                if (prinolio.g.General && !prinolio.g.ETWriteFreq60(analyse.Freq60)) return;

                // Groups and parallel lines are cleared so the commands rebuild them from scratch
                // on each pass.
                Array.Resize(ref analyse.groups, 0);
                analyse.parallelENs = analyse.parallelEDs = null;

                for (int i = 0; i < mcs.Length; i++)
                {
                    ManuCommand mc = mcs[i];
                    if (analyse.Execute(mc, detector_unit)) continue;
                    g.RemoveAt(ref mcs, i); analyse.Integral.mcs = mcs;
                    restart = true;
                    break;
                }
            }
            //绘制Group列
            for (int i = 0; i < analyse.mpeaks.Count; i++)
            {
                peak peak = analyse.mpeaks[i] as peak;
                string gn = "";
                for (int j = 0; j < analyse.groups.Length; j++)
                {
                    Group group = analyse.groups[j];
                    if (Array.IndexOf(group.peaks, peak) < 0) continue;
                    gn += group.name + ",";
                }
                if (gn.EndsWith(",")) gn = gn.Remove(gn.Length - 1);
                if (!string.IsNullOrEmpty(gn)) gn = "{" + gn + "}";
                peak.GroupName = gn;
            }
        }
        string nd;
        public string sNoiseDrift { 
            get => nd; 
            private set => nd = value; 
        }


        float noise;
        float drift;
        public float Noise { 
            get => noise; 
            private set => noise = value; 
        }
        public float Drift { 
            get => drift; 
            private set => drift = value;
        }
        string GetNoiseDrift()
        {
            return "";
        }

        /// <summary>
        /// Base variables are written first. UserSigns is serialized as an Int32 count followed by
        /// each record, the layout Load reads back.
        /// </summary>
        protected override void WriteVariables()
        {
            base.WriteVariables();
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(UserSigns.Count);
                    for (int i = 0; i < UserSigns.Count; i++) UserSigns[i].Write(bw);
                    this.UserSignBytes = ms.ToArray();
                }
            }
            this.VarsCheckAppend("UserSignBytes", UserSignBytes);
        }
    }
}
