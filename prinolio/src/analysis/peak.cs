/*
 * Models one peak of the smoothed signal held by analyse and computes its baseline, height, area
 * and width. Process (or Simplize, which first resets the ranges to n1..n2) finds the apex when
 * pkN is -1, lets createBaseline narrow bk1/bk2 and pf1/pf2 and fill bs, then calculate builds vs
 * and hs over pf1..pf2, sums height and area and calls CalcuWidth, which picks plain or
 * double-tangent width from the static WidthStyle. Neighbouring peaks in analyse.jpeaks (auto) or
 * analyse.mpeaks (manual) are consulted by list position, so list order matters: shoulders are
 * found as contiguous Head/Tail neighbours and baseline limits as neighbours around an anchor. The
 * arrays bs, vs and hs share one indexing, with element i standing for sample pf1+i.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Drawing;

namespace prinolio.analysis
{
    //local peak, peak in separate area: N1-N2
    public class peak : IComparable, IDisposable
    {
        public string name = "";
        /// <summary>
        /// -1 means the apex is not yet located; Process then asks analyse.RetTB for it.
        /// </summary>
        public int pkN = -1;
        public float amount;
        public int n1, n2;
        /// <summary>
        /// Sample range the baseline, signal and height arrays are built over; may be wider than
        /// n1..n2 (Extend) when shoulders belong to this peak.
        /// </summary>
        public int pf1, pf2;
        /// <summary>
        /// Limits for the baseline anchor search; createBaseline narrows them to neighbouring peak
        /// edges or to the anchors themselves.
        /// </summary>
        public int bk1, bk2;
        /// <summary>
        /// Anchor samples where the baseline leaves the signal; between them bs is a straight or
        /// horizontal line.
        /// </summary>
        public int bL, bR;
        protected analyse analyse;
        protected Argument argu;
        /// <summary>
        /// Set for shoulder peaks; Head and Tail clear it lazily once analyse no longer contains
        /// it.
        /// </summary>
        public peak MainPeak = null;
        public ProgPara para = new ProgPara();
        public BsStyle bsStyle = BsStyle.General;
        public bool general_series_procedure = false;
        public string cdf_name = null, GroupName = null;
        public int rindex;
        public int cindex;

        /// <summary>
        /// Only wires the owner and polarity; n1 and n2 must be set before Simplize or Process.
        /// </summary>
        public peak(analyse analyse, bool positive)
        {
            this.analyse = analyse;
            argu = analyse.argu;
            Positive = positive;
        }

        /// <summary>
        /// Reads the smoothed signal at an absolute sample index, not an offset from pf1.
        /// </summary>
        private float dot(int index)
        {
            return (float)analyse.smooth[index];
        }

        #region 峰高/面积/半波峰宽/峰间距...
        //基本参数
        public float height, area, width;//峰高,峰面积,半波峰宽
        public float heightPer, areaPer, amountPer;//校正前% ret_percent(angle/height/area/viere/amount)
        public float cHeightPer, cAreaPer, cAmountPer;//校正后% ret_percent(angle/height/area/viere/amount)

        /// <summary>
        /// For WidthStyle 0 the width is the distance between the two flank crossings at Width0
        /// percent of height; for 1 it is the double-tangent width at Width1 percent, and any other
        /// value leaves width unchanged.
        /// </summary>
        protected void CalcuWidth()
        {
            if (WidthStyle == 0)
            {
                // Percent is clamped to 5..80, e.g. Width0 15 gives f 0.15 and a setting of 90
                // gives 0.80.
                float st = Math.Max(5, Width0);
                st = Math.Min(80, st);
                float f = st / 100;
                PointF t1, t2;
                width = general_width(f, out t1, out t2);
                // Crossing X is an offset into the arrays, so pf1 is added back before dividing by
                // analyse.Freq60.
                wthLb.X = wthL.X = (pf1 + t1.X) / this.analyse.Freq60;
                wthL.Y = t1.Y;
                // Same X read on the baseline, giving the foot of the width marker.
                wthLb.Y = interpolation(bs, t1.X);
                wthRb.X = wthR.X = (pf1 + t2.X) / this.analyse.Freq60;
                wthR.Y = t2.Y;
                wthRb.Y = interpolation(bs, t2.X);
            }
            if (WidthStyle == 1)
            {
                float st = Math.Max(5, Width1);
                st = Math.Min(80, st);
                float f = st / 100;
                PointF t1, t2;
                // The returned width is discarded here; only the crossing points are kept for
                // display.
                general_width(f, out t1, out t2);
                wthL.X = (pf1 + t1.X) / this.analyse.Freq60;
                wthL.Y = t1.Y;
                wthR.X = (pf1 + t2.X) / this.analyse.Freq60;
                wthR.Y = t2.Y;
                width = tangent_width(f, out wthLb, out wthRb);
                RectangleF rc = new RectangleF();
                rc.X = pf1v.X;
                rc.Width = pf2v.X - rc.X;
                rc.Y = g.Max(pkv.Y, wthL1b.Y, wthL1t.Y, wthR1b.Y, wthR1t.Y,
                    pf1v.Y, pf2v.Y, bs[0], bs[bs.Length - 1]);
                rc.Height = g.Min(pkv.Y, wthL1b.Y, wthL1t.Y, wthR1b.Y, wthR1t.Y,
                    pf1v.Y, pf2v.Y, bs[0], bs[bs.Length - 1]) - rc.Y;
                // Pads the box by 3% of its width and 5% of its height on every side so the
                // extended tangents overshoot the marked points.
                rc.Inflate(0.03F * rc.Width, 0.05F * rc.Height);
                tgnt_line(rc, wthL1b, wthL1t, out wthL1bb, out wthL1tt);
                tgnt_line(rc, wthR1t, wthR1b, out wthR1tt, out wthR1bb);
            }
        }
        /// <summary>
        /// Extends the line through w1a and w1b to the box edges. Example with Left 0, Right 10,
        /// Top 5, Bottom 0, w1a (2,1), w1b (3,3): slope 2, b1 is Bottom so c1 = 2 + (0-1)/2 = 1.5,
        /// d1 is Top so a1 = 2 + (5-1)/2 = 4, giving pa (1.5,0) and pb (4,5).
        /// </summary>
        private void tgnt_line(RectangleF rc, PointF w1a, PointF w1b, out PointF pa, out PointF pb)
        {
            pa = new PointF(); pb = new PointF();
            // Vertical and horizontal lines are handled apart because the general branch divides
            // by the slope.
            if (w1a.X == w1b.X)
            {
                pb.X = pa.X = w1a.X;
                pb.Y = rc.Top; pa.Y = rc.Bottom;
            }
            else if (w1a.Y == w1b.Y)
            {
                pb.Y = pa.Y = w1a.Y;
                pa.X = rc.Left;
                pb.X = rc.Right;
            }
            else
            {
                double slope = (w1b.Y - w1a.Y) / (w1b.X - w1a.X);

                float a1, b1, c1, d1;

                b1 = w1a.Y > w1b.Y ? rc.Top : rc.Bottom;
                c1 = Convert.ToSingle(w1a.X + (b1 - w1a.Y) / slope);
                // If the line reaches the edge before the box's left side, it is cut at Left and
                // its Y recomputed there.
                if (c1 < rc.Left)
                {
                    c1 = rc.Left;
                    b1 = Convert.ToSingle(w1a.Y + slope * (c1 - w1a.X));
                }

                d1 = w1a.Y > w1b.Y ? rc.Bottom : rc.Top;
                a1 = Convert.ToSingle(w1a.X + (d1 - w1a.Y) / slope);
                // Same clipping at the right side for the opposite end.
                if (a1 > rc.Right)
                {
                    a1 = rc.Right;
                    d1 = Convert.ToSingle(w1a.Y + slope * (a1 - w1a.X));
                }

                pa.X = c1; pa.Y = b1;
                pb.X = a1; pb.Y = d1;
            }
        }
        //double tangent
        private float tangent_width(float height_percent, out PointF l, out PointF r)
        {
            // Fits a tangent through the crossings at hp-5% and hp+5% of height on each flank and
            // extends it to zero height. Example: hp 0.45 gives 0.40 and 0.50; with height 100,
            // crossings at x 10 (40) and x 12 (50) give k 5, offset 40/5 = 8 and a left foot at x
            // 2.
            float hp = Math.Max(0.05F, height_percent);
            hp = Math.Min(0.95F, hp);
            float h1 = hp - 0.05F;
            float h2 = hp + 0.05F;
            //left
            float lx1 = 0, rx1 = 0;
            PointF lt1 = ret_xn(true, h1);
            PointF lb1 = ret_xn(true, h2);
            if (lt1.X != lb1.X)
            {
                double t1 = interpolation(hs, lb1.X) - interpolation(hs, lt1.X);
                // Slope of height per sample between the two left crossings; equal X skips this to
                // avoid dividing by zero.
                double k = t1 / (lb1.X - lt1.X);
                double offsetX = Math.Abs(interpolation(hs, lt1.X) / k);
                lx1 = lt1.X - Convert.ToSingle(offsetX);
            }
            else
                lx1 = lt1.X;
            wthL1b.X = (pf1 + lt1.X) / this.analyse.Freq60;
            wthL1b.Y = lt1.Y;
            wthL1t.X = (pf1 + lb1.X) / this.analyse.Freq60;
            wthL1t.Y = lb1.Y;
            //right
            PointF rt1 = ret_xn(false, h1);
            PointF rb1 = ret_xn(false, h2);
            if (rt1.X != rb1.X)
            {
                double t1 = interpolation(hs, rb1.X) - interpolation(hs, rt1.X);
                // Denominator is reversed relative to the left side, so k carries the sign of the
                // falling flank; the offset takes the absolute value either way.
                double k = t1 / (rt1.X - rb1.X);
                double offsetX = Math.Abs(interpolation(hs, rt1.X) / k);
                rx1 = rt1.X + Convert.ToSingle(offsetX);
            }
            else
                rx1 = rt1.X;
            wthR1b.X = (pf1 + rt1.X) / this.analyse.Freq60;
            wthR1b.Y = rt1.Y;
            wthR1t.X = (pf1 + rb1.X) / this.analyse.Freq60;
            wthR1t.Y = rb1.Y;
            // Feet are kept inside the array so interpolation on bs stays in range.
            lx1 = Math.Max(0, lx1);
            rx1 = Math.Min(bs.Length - 1, rx1);
            l = new PointF(); r = new PointF();
            l.X = (pf1 + lx1) / this.analyse.Freq60;
            l.Y = interpolation(bs, lx1);
            r.X = (pf1 + rx1) / this.analyse.Freq60;
            r.Y = interpolation(bs, rx1);
            // Width in sample span divided by argu.freq, unlike the marker X values, which use
            // analyse.Freq60.
            return (rx1 - lx1) / argu.freq;
        }
        public PointF wthL, wthR;   //半波峰位置 center
        public PointF wthLb, wthRb; //半波峰位置 baseline
        public PointF wthL1b, wthL1t;   //tangent width1,bottom,top
        public PointF wthR1b, wthR1t;
        public PointF wthL1bb, wthL1tt;   //tangent width1
        public PointF wthR1bb, wthR1tt;

        //generic
        protected float general_width(float height_percent, out PointF l, out PointF r)
        {
            // Plain width: distance between the first left and first right crossings of the given
            // fraction of height.
            l = ret_xn(true, height_percent);
            r = ret_xn(false, height_percent);
            return (r.X - l.X) / argu.freq;
        }
        /// <summary>
        /// Scans hs from one end toward the other for the first place the height reaches
        /// height*fraction and returns an array offset with the raw-signal Y there; throws when no
        /// such place exists.
        /// </summary>
        private PointF ret_xn(bool left, float height_percent)
        {
            PointF pt;
            pt = new PointF();
            float target_height = this.height * height_percent;
            for (int n1 = left ? 0 : bs.Length - 1; left ? n1 < bs.Length : n1 >= 0; n1 += left ? 1 : -1)
            {
                // Exact hit: X is the sample itself.
                if (hs[n1] == target_height)
                {
                    pt.X = n1;
                    pt.Y = interpolation(vs, n1);
                    return pt;
                }

                // Sample already past the target with no crossing before it, as at the array edge;
                // Y is placed at the target height above the baseline.
                if ((Positive && hs[n1] > target_height) || (!Positive && hs[n1] < target_height))
                {
                    pt.X = (float)n1;
                    pt.Y = bs[n1] + target_height;
                    return pt;
                }

                int n2 = -1;
                // Crossing between this sample and its inward neighbour; n2 is assigned inside the
                // condition, and short-circuiting means it is only set on the branch that tests
                // it.
                if ((Positive && left && (hs[n1] < target_height) && (target_height < hs[n2 = n1 + 1]))
                     || (Positive && !left && (hs[n2 = n1 - 1] > target_height) && (target_height > hs[n1]))
                     || (!Positive && left && (hs[n1] > target_height) && (target_height > hs[n2 = n1 + 1]))
                     || (!Positive && !left && (hs[n2 = n1 - 1] < target_height) && (target_height < hs[n1])))
                {
                    int min = Math.Min(n1, n2);
                    int max = Math.Max(n1, n2);
                    // Linear interpolation, e.g. hs[4] 30, hs[5] 50, target 45 gives X 4 + 15/20 =
                    // 4.75.
                    pt.X = min + (target_height - hs[min]) / (hs[max] - hs[min]);
                    pt.Y = interpolation(vs, pt.X);
                    return pt;
                }
            }
            throw new Exception("没找到xn点.pkN: " + pkN);
        }
        //end generic
        private float interpolation(float[] fs, float index)
        {
            // Infinite index, as from a zero slope in tangent_width, yields NaN instead of an
            // out-of-range read.
            if (float.IsInfinity(index))
                return float.NaN;
            // Linear interpolation between neighbouring elements, e.g. index 2.5 with fs[2] 4 and
            // fs[3] 6 gives 5; the last element is returned as is.
            int n = (int)index;
            if (n + 1 < fs.Length)
                return fs[n] + (index - n) * (fs[n + 1] - fs[n]);
            else
                return fs[n];
        }
        #endregion

        #region 基线/校正前校正后基线的点集
        public float[] bs;  //基线数据
        public float[] vs;  //校正前基线数据
        public float[] hs;  //扣除基线后的高度数据
        public PointF pkv;
        public PointF n1v, n2v, pf1v, pf2v, bk1v, bk2v;
        #endregion

        #region n1/峰/n2,基线序列号
        public int n1_no, pk_no, n2_no;
        public float leftK, rightK;
        public bool? ppHold, ppTail;
        public bool calib = false, selected;
        public bool Positive { get; private set; }
        private bool indisplay = false;
        /// <summary>
        /// Discards any earlier integration and baseline ranges, restarting both from n1..n2 before
        /// a full Process.
        /// </summary>
        public bool Simplize(bool auto)
        {
            bk1 = pf1 = n1;
            bk2 = pf2 = n2;
            if (!Process(auto)) return false;
            return true;
        }
        /// <summary>
        /// Returns false when no apex is found or the baseline cannot be built; in that case bs,
        /// vs, hs and the results keep their previous values.
        /// </summary>
        public bool Process(bool auto)
        {
            //left,right,peak
            n1v = this.analyse.RetDot(n1);
            n2v = this.analyse.RetDot(n2);
            if (pkN == -1)
                pkv = this.analyse.RetTB(Positive, n1, n2, ref pkN);
            //baseline
            if (pkN != -1
                && createBaseline(auto))
            {
                // pf1/pf2/bk1/bk2 are read only after createBaseline because it may narrow them.
                pf1v = this.analyse.RetDot(pf1);
                pf2v = this.analyse.RetDot(pf2);
                bk1v = this.analyse.RetDot(bk1);
                bk2v = this.analyse.RetDot(bk2);
                calculate(auto);
            }
            else
                return false;
            return true;
        }
        private bool createBaseline(bool auto)
        {
            // Finds this peak's position in the matching list; -1 skips the neighbour-based
            // narrowing below.
            ArrayList peaks = (auto ? this.analyse.jpeaks : analyse.mpeaks);
            int index = peaks.IndexOf(this);
            switch (bsStyle)
            {
                // Sloped baseline: starting one sample either side of the apex, alternately picks
                // the left point giving the lowest line to the right anchor, then the right point
                // giving the lowest line from the left anchor (highest for negative peaks), until
                // neither anchor moves.
                case BsStyle.General:
                    bL = pkN - 1;
                    bR = pkN + 1;
                    while (true)
                    {
                        //L
                        float slope = Positive ? float.MaxValue : float.MinValue;
                        int l = bL, r = bR;
                        float rd = dot(r);
                        // After this pass no sample between the new left anchor and bk1 lies below
                        // the line to r for positive peaks.
                        for (int n = bL; n >= bk1; --n)
                        {
                            float ld = dot(n);
                            float k = (ld - rd) / (r - n);
                            if ((Positive && k < slope) || (!Positive && k > slope))
                            {
                                slope = k;
                                l = n;
                            }
                        }
                        //R
                        slope = Positive ? float.MaxValue : float.MinValue;
                        float ld2 = dot(l);
                        for (int n = bR; n <= bk2; ++n)
                        {
                            float rd2 = dot(n);
                            float k = (rd2 - ld2) / (n - l);
                            if ((Positive && k < slope) || (!Positive && k > slope))
                            {
                                slope = k;
                                r = n;
                            }
                        }
                        //2
                        if (l == bL && r == bR)
                        {
                            break;
                        }
                        else
                        {
                            bL = l;
                            bR = r;
                        }
                    }
                    //left
                    if (bk1 < bL && index >= 0)
                        for (int n = index; n >= 0; --n)
                        {
                            using (peak peak = peaks[n] as peak)
                            {
                                // Walking back from this peak, the first peak whose apex lies
                                // right of bL and whose start is at or before bL sets bk1 to that
                                // start; meeting a peak whose apex is at or left of bL sets bk1 to
                                // bL itself.
                                if (bL < peak.pkN)
                                {
                                    if (peak.n1 <= bL)
                                    {
                                        bk1 = peak.n1;
                                        break;//find
                                    }
                                }
                                else
                                {
                                    bk1 = bL;
                                    break;//find
                                }
                            }
                        }
                    //right
                    if (bR < bk2 && index >= 0)
                        for (int n = index; n < peaks.Count; ++n)
                        {
                            using (peak peak = peaks[n] as peak)
                            {
                                // Mirror of the left walk: bk2 becomes the end of the peak
                                // covering bR, or bR itself.
                                if (peak.pkN < bR)
                                {
                                    if (bR <= peak.n2)
                                    {
                                        bk2 = peak.n2;
                                        break;//find
                                    }
                                }
                                else
                                {
                                    bk2 = bR;
                                    break;//find
                                }
                            }
                        }
                    // The integration range never extends outside the baseline range.
                    if (pf1 < bk1) pf1 = bk1;
                    if (bk2 < pf2) pf2 = bk2;

                    // Outside bL..bR the baseline equals the signal; between them it is the chord.
                    bs = new float[pf2 - pf1 + 1];

                    for (int n = pf1; n <= bL; ++n)
                        bs[n - pf1] = dot(n);
                    for (int n = bR; n <= pf2; ++n)
                        bs[n - pf1] = dot(n);

                    float f = dot(bL), g = dot(bR);

                    // Chord slope, e.g. bL 10 at 2 and bR 20 at 4 give 0.2, so sample 15 gets 3.
                    float k2 = (g - f) / (bR - bL);

                    // Chord fill is clipped to pf1..pf2 since anchors may lie outside the
                    // integration range.
                    int start = Math.Max(pf1, bL + 1);
                    int end = Math.Min(pf2, bR - 1);

                    for (int n = start; n <= end; ++n)
                        bs[n - pf1] = f + k2 * (n - bL);
                    break;
                // Forward horizontal: the lowest signal value (highest for negative peaks) between
                // bk1 and the apex becomes a flat baseline from that sample to pf2.
                case BsStyle.ForwHorz:
                    float slp1 = Positive ? float.MaxValue : float.MinValue;
                    bL = -1;
                    bR = pf2;
                    // Strict comparison keeps the earliest of equal minima.
                    for (int n = bk1; n < pkN; ++n)
                    {
                        float t1 = dot(n);
                        if ((Positive && t1 < slp1) || (!Positive && t1 > slp1))
                        {
                            slp1 = t1;
                            bL = n;
                        }
                    }
                    // No sample before the apex within bk1 means no baseline.
                    if (bL == -1) return false;
                    //left
                    if (bk1 < bL && index >= 0)
                        for (int n = index; n >= 0; --n)
                        {
                            using (peak peak = peaks[n] as peak)
                            {
                                if (bL < peak.pkN)
                                {
                                    if (peak.n1 <= bL)
                                    {
                                        bk1 = peak.n1;
                                        break;//find
                                    }
                                }
                                else
                                {
                                    bk1 = bL;
                                    break;//find
                                }
                            }
                        }
                    if (pf1 < bk1) pf1 = bk1;
                    bs = new float[pf2 - pf1 + 1];
                    for (int n = pf1; n <= bL; ++n)
                        bs[n - pf1] = dot(n);
                    // Flat part starts after bL but not before pf1.
                    int mxx = Math.Max(pf1, bL + 1);
                    for (int n = mxx; n <= pf2; ++n)
                        bs[n - pf1] = slp1;
                    break;
                // Backward horizontal: mirror of ForwHorz, taking the extreme value between the
                // apex and bk2 and extending it flat back to pf1.
                case BsStyle.BackHorz:
                    float slp2 = Positive ? float.MaxValue : float.MinValue;
                    bL = pf1;
                    bR = -1;
                    // Scanning from bk2 downward with a strict comparison keeps the latest of
                    // equal minima.
                    for (int n = bk2; n > pkN; --n)
                    {
                        float t2 = dot(n);
                        if ((Positive && t2 < slp2) || (!Positive && t2 > slp2))
                        {
                            slp2 = t2;
                            bR = n;
                        }
                    }
                    if (bR == -1) return false;
                    //right
                    if (bR < bk2 && index >= 0)
                        for (int n = index; n < peaks.Count; ++n)
                        {
                            using (peak peak = peaks[n] as peak)
                            {
                                if (peak.pkN < bR)
                                {
                                    if (bR <= peak.n2)
                                    {
                                        bk2 = peak.n2;
                                        break;//find
                                    }
                                }
                                else
                                {
                                    bk2 = bR;
                                    break;//find
                                }
                            }
                        }
                    if (bk2 < pf2) pf2 = bk2;
                    bs = new float[pf2 - pf1 + 1];

                    // Flat part stops before bR and at most at pf2.
                    int mx2 = Math.Min(pf2, bR - 1);
                    for (int n = pf1; n <= mx2; ++n)
                        bs[n - pf1] = slp2;
                    for (int n = bR; n <= pf2; ++n)
                        bs[n - pf1] = dot(n);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Builds vs and hs, then sets height, apex (for single peaks), area and width; requires bs
        /// already sized to pf1..pf2.
        /// </summary>
        private void calculate(bool auto)
        {
            Array.Resize<float>(ref vs, bs.Length);
            for (int n = pf1; n <= pf2; ++n)
                vs[n - pf1] = dot(n);

            // Where this peak owns shoulders, the signal under each shoulder is replaced with that
            // shoulder's baseline, so the shoulder's own area is not counted here.
            if (Extend)
            {
                ArrayList peaks = (auto ? this.analyse.jpeaks : analyse.mpeaks);
                int index = peaks.IndexOf(this);
                if (index < 0)
                    peaks = new ArrayList();
                int n2 = -1;
                for (int n = index - 1; n >= 0 && n < peaks.Count; --n)
                {
                    using (peak p = peaks[n] as peak)
                    {
                        // Only the unbroken run of Head shoulders directly before this peak is
                        // used; the walk stops at the first other peak.
                        if (p.MainPeak == this && p.Head)
                        {
                            // A shoulder may not itself extend over further shoulders.
                            if (p.Extend)
                                throw new Exception("Extend.Shoulder   pkN:" + p.pkN);
                            // Shoulder samples outside this peak's array are skipped.
                            for (int i = p.pf1; i <= p.pf2; ++i)
                            {
                                int mn = i - pf1;
                                if (0 <= mn && mn < vs.Length)
                                    vs[mn] = p.ret_base(i);
                            }
                            if (n2 == -1)
                                n2 = p.n2;
                        }
                        else
                            break;
                    }
                }
                int n1 = -1;
                for (int n = index + 1; n < peaks.Count; ++n)
                {
                    using (peak p = peaks[n] as peak)
                    {
                        if (p.MainPeak == this && p.Tail)
                        {
                            if (p.Extend)
                                throw new Exception("Extend.Shoulder   pkN:" + p.pkN);
                            for (int i = p.pf1; i <= p.pf2; ++i)
                            {
                                int mn = i - pf1;
                                if (0 <= mn && mn < vs.Length)
                                    vs[mn] = p.ret_base(i);
                            }
                            if (n1 == -1)
                                n1 = p.n1;
                        }
                        else
                            break;
                    }
                }
            }

            // Height above baseline per sample; negative for samples under the baseline of a
            // positive peak.
            Array.Resize<float>(ref hs, bs.Length);
            for (int i = 0; i < hs.Length; ++i)
                hs[i] = vs[i] - bs[i];
            float area = 0;
            int posIndex = -1;
            // Starts from the opposite extreme so the first sample always replaces it.
            height = Positive ? float.MinValue : float.MaxValue;
            for (int n = pf1; n <= pf2; ++n)
            {
                float h = vs[n - pf1] - bs[n - pf1];
                if ((Positive && h > height) || (!Positive && h < height))
                {
                    height = h;
                    posIndex = n;
                }
                // Trapezoid rule: end samples count half, e.g. heights 1,2,4,2,1 sum to
                // 0.5+2+4+2+0.5 = 9. Absolute values mean dips below the baseline add area too.
                if (n == pf1 || n == pf2)
                    h /= 2;
                area += Math.Abs(h);
            }
            // Scaled by 1000 and divided by argu.freq.
            this.area = 1000 * area / argu.freq;

            // Only a peak with no shoulders and no shared baseline has its apex moved to the
            // highest baseline-corrected sample.
            if (Single)
                pkv = this.analyse.RetDot(pkN = posIndex);
            CalcuWidth();
        }
        /// <summary>
        /// Baseline at an absolute sample index; valid only for pf1..pf2.
        /// </summary>
        private float ret_base(int index)
        {
            return bs[index - pf1];
        }
        #endregion

        //part
        public bool Single { get { return !Extend && !Lapped; } }
        /// <summary>
        /// Shoulder means this peak's apex lies inside its main peak's integration range on either
        /// side of the main apex.
        /// </summary>
        public bool Shoulder { get { return Head || Tail; } }
        /// <summary>
        /// Integration range reaches past the peak's own edges, which happens when it covers
        /// shoulders.
        /// </summary>
        public bool Extend { get { return pf1 < n1 || n2 < pf2; } }
        /// <summary>
        /// Baseline range is wider than the integration range, so the baseline is shared with
        /// neighbours.
        /// </summary>
        public bool Lapped { get { return bk1 < pf1 || pf2 < bk2; } }
        public bool BsSingle { get { return Single && !Shoulder; } }
        /// <summary>
        /// Apex between the main peak's pf1 and the main apex, exclusive.
        /// </summary>
        public bool Head
        {
            get
            {
                if (!analyse.Contain(MainPeak))
                    MainPeak = null;
                return MainPeak != null && MainPeak.pf1 < pkN && pkN < MainPeak.pkN;
            }
        }
        /// <summary>
        /// Apex between the main apex and the main peak's pf2, exclusive.
        /// </summary>
        public bool Tail
        {
            get
            {
                if (!analyse.Contain(MainPeak)) MainPeak = null;
                return MainPeak != null && MainPeak.pkN < pkN && pkN < MainPeak.pf2;
            }
        }
        /// <summary>
        /// Gathers contiguous neighbours sharing this peak's bk1 and bk2: style -1 the earlier
        /// ones, 1 the later ones, 0 both; this peak is not included, and null means it is not in
        /// the list. Values below -1 gather only the earlier side and above 1 only the later side.
        /// </summary>
        public peak[] BaseGroup(int style, bool auto)
        {
            ArrayList peaks = (auto ? this.analyse.jpeaks : analyse.mpeaks);
            int index = peaks.IndexOf(this);
            if (index < 0)
                return null;

            peak[] left = new peak[0], right = new peak[0];

            if (style <= 0)
            {
                for (int n = index - 1; n >= 0 && n < peaks.Count; --n)
                {
                    using (peak peak = peaks[n] as peak)
                    {
                        if (peak.bk1 == bk1 && peak.bk2 == bk2)
                            g.Append<peak>(ref left, peak);
                        else
                            break;
                    }
                }
                // The backward walk found them nearest first; reversing restores list order.
                Array.Reverse(left);
            }
            if (style >= 0)
            {
                for (int n = index + 1; n < peaks.Count; ++n)
                {
                    using (peak peak = peaks[n] as peak)
                    {
                        if (peak.bk1 == bk1 && peak.bk2 == bk2)
                            g.Append<peak>(ref right, peak);
                        else
                            break;
                    }
                }
            }

            if (style == -1)
                return left;
            else if (style == 1)
                return right;
            else
            {
                for (int n = 0; n < right.Length; ++n)//将right逐个插入到left的尾部
                    g.Append<peak>(ref left, right[n]);
                return left;
            }
        }

        //clone
        public static int WidthStyle = 1;
        /// <summary>
        /// Shared by all peaks: WidthStyle selects the width method, and Width0/Width1 are its
        /// percent-of-height settings, clamped to 5..80 in CalcuWidth.
        /// </summary>
        public static float Width0 = 15;
        public static float Width1 = 45;

        /// <summary>
        /// Factory that JudgingClone calls, so a derived type can clone into its own type by
        /// overriding it.
        /// </summary>
        public virtual peak NewPeak(analyse analyse, bool positive)
        {
            return new peak(analyse, positive);
        }
        /// <summary>
        /// Copies ranges, baseline style, results, marker points and arrays; name, amount,
        /// MainPeak, calib and selection flags are not copied and keep their defaults.
        /// </summary>
        public peak JudgingClone()
        {
            peak r = NewPeak(this.analyse, Positive);

            r.general_series_procedure = general_series_procedure;

            r.pkN = pkN;
            r.n1 = n1;
            r.n2 = n2;
            r.pf1 = pf1;
            r.pf2 = pf2;
            r.bk1 = bk1;
            r.bk2 = bk2;
            r.bL = bL;
            r.bR = bR;

            r.para.From(para);
            r.bsStyle = bsStyle;

            r.height = height;
            r.area = area;
            r.width = width;

            r.wthL = wthL;
            r.wthR = wthR;
            r.wthLb = wthLb;
            r.wthRb = wthRb;
            r.wthL1b = wthL1b;
            r.wthL1t = wthL1t;
            r.wthR1b = wthR1b;
            r.wthR1t = wthR1t;
            r.wthL1bb = wthL1bb;
            r.wthL1tt = wthL1tt;
            r.wthR1bb = wthR1bb;
            r.wthR1tt = wthR1tt;

            r.pkv = pkv;
            r.n1v = n1v;
            r.n2v = n2v;
            r.pf1v = pf1v;
            r.pf2v = pf2v;
            r.bk1v = bk1v;
            r.bk2v = bk2v;

            // Arrays are cloned so editing the copy's baseline leaves this peak's arrays
            // unchanged.
            r.bs = (float[])bs.Clone();//save/select/convert
            r.vs = (float[])vs.Clone();
            r.hs = (float[])hs.Clone();

            return r;
        }
        /// <summary>
        /// Tail takes precedence over Hold: 2, 1 or 0.
        /// </summary>
        public int state
        {
            get
            {
                return para.Tail ? 2 : (para.Hold ? 1 : 0);
            }
        }
        /// <summary>
        /// Visible unless the integration range lies wholly left of xFrom or right of xTo; the
        /// result is cached for Contain, so this must run first.
        /// </summary>
        public bool InDisplay(prinolio.display.DisLg disLg)
        {
            if (pf2v.X <= disLg.xFrom
                || pf1v.X >= disLg.xTo)
                return indisplay = false;
            return indisplay = true;
        }

        /// <summary>
        /// Hit test uses the peak's own edges n1..n2, exclusive, not the integration range.
        /// </summary>
        public bool Contain(PointF logic)
        {
            if (!indisplay)
                return false;

            if (logic.X <= n1v.X || logic.X >= n2v.X)
                return false;
            return true;
        }

        /// <summary>
        /// Orders peaks by apex sample.
        /// </summary>
        public int CompareTo(object obj)
        {
            return pkN.CompareTo((obj as peak).pkN);
        }

        /// <summary>
        /// Empty, so the using blocks around list lookups release nothing.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
