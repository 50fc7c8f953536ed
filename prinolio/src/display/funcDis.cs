/*
 * Draws a function inside the base frame as a curve of x against y, using func.Calcu_amountF to
 * map each sampled y to its x values. Where a y gives exactly one x, the points join into solid
 * curves in frmColor. Where a y gives several x values, their span becomes an x range that is
 * redrawn in red by evaluating func.CalcuValue along x. Short runs and tiny ranges are dropped
 * when a run closes, which the shared counters validN, invalidN and num make possible. Key points
 * from okPts and noPts are drawn last as blue marks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using prinolio.calcu;

namespace prinolio.display
{
    public class funcDis : frameDis
    {
        /// <summary>
        /// Number of samples per pass, used both for the y sweep and for the x step inside red
        /// ranges.
        /// </summary>
        private const int curveN = 300;

        protected string title;
        protected func func;
        /// <summary>
        /// Logical-space points drawn as blue crosses; noPts are drawn as blue circles.
        /// </summary>
        protected PointF[] okPts = new PointF[0];
        protected PointF[] noPts = new PointF[0];
        /// <summary>
        /// Rebuilt on every draw, each inner array holding screen points of one solid run.
        /// </summary>
        private PointF[][] validCurves;
        private PointF[][] invalidCurves;
        /// <summary>
        /// Index of the last open curve or range, or -1 when none exists yet.
        /// </summary>
        private int validN, invalidN;
        /// <summary>
        /// Number of points written so far into validCurves[validN].
        /// </summary>
        private int num;
        private Range[] invalidRanges = new Range[0];
        
        public funcDis(Control control)
            : base(control)
        {
            // Scale movement is switched off for this display.
            move_scale = false;
        }

        protected override void aux_disLg_z()
        {
            base.aux_disLg_z();
            // Collapses the z axis to a single value.
            disLg.zTo = disLg.zFrom;
        }

        protected override void draw_title()
        {
            base.draw_title();
            if (string.IsNullOrEmpty(title)) return;
            SizeF size = g.MeasureString(title, opt.font);
            sb.Color = Color.Black;
            // Centres the title horizontally over frmRC and places its baseline box just above the
            // frame's top edge.
            g.DrawString(title, opt.font, sb, frmRC.Left + (frmRC.Width - size.Width) / 2, frmRC.Top - size.Height);      
        }

        protected override void draw_context()
        {
            base.draw_context();
            // With no title, neither the curve nor the key points are drawn.
            if (string.IsNullOrEmpty(title)) return;
            drawCurve();
            drawKeyPts();
        }

        private void drawCurve()
        {
            if (!func.ok) return;
            RangeState rs = RangeState.None;
            // Both counters start at -1 so the first run opened becomes index 0.
            validN = invalidN = -1;
            PointF pt = new PointF();

            System.Array.Resize(ref validCurves, 0);
            System.Array.Resize(ref invalidRanges, 0);

            // With a Free fit of a single (constant) factor, nothing is sampled. The whole span from 0
            // to disLg.xTo becomes one red range.
            if(func.curveFit == CurveFit.Free && func.cusFactors.Length == 1)
            {
                Range range = new Range();
                range.xFrom = 0;
                range.xTo = disLg.xTo;
                System.Array.Resize(ref invalidRanges, 1);
                invalidRanges[0] = range;
            }
            else
            {
                // Steps y from disLg.yFrom over disLg.Y in 299 gaps; for example, disLg.Y = 299
                // gives one unit per sample.
                float deltaY = disLg.Y / (curveN - 1);
                for (int i = 0; i < curveN; i++)
                {
                    pt.Y = disLg.yFrom + i * deltaY;
                    float[] ys = func.Calcu_amountF(pt.Y);
                    // No solution ends whatever run is open, so separate branches never join.
                    if (ys.Length == 0)
                    {
                        close_CR(rs); rs = RangeState.None;
                    }
                    else if (ys.Length == 1)
                    {
                        pt.X = ys[0];
                        // The x value is clamped into [disLg.xFrom, disLg.xTo] before converting
                        // to screen space.
                        pt.X = Math.Max(disLg.xFrom, pt.X);
                        pt.X = Math.Min(disLg.xTo, pt.X);
                        switch (rs)
                        {
                            case RangeState.None:
                            case RangeState.Invalid:
                                // A single-valued point after a gap or a red range closes that run
                                // and opens a new curve sized to curveN.
                                close_CR(rs);
                                validN++;
                                System.Array.Resize(ref validCurves, validN + 1);
                                System.Array.Resize(ref validCurves[validN], curveN); //估计数量curveN
                                num = 0;
                                validCurves[validN][num++] = lgToScr(pt, true);
                                break;
                            case RangeState.Valid:
                                validCurves[validN][num++] = lgToScr(pt, true);
                                break;
                        }
                        rs = RangeState.Valid;
                    }
                    else
                    {
                        // Only the smallest and largest solutions matter: they set or widen the x
                        // span of the current red range.
                        System.Array.Sort(ys);
                        float Y1 = ys[0];
                        float Y2 = ys[ys.Length - 1];
                        switch (rs)
                        {
                            case RangeState.None:
                            case RangeState.Valid:
                                close_CR(rs);
                                invalidN++;
                                System.Array.Resize(ref invalidRanges, invalidN + 1);
                                invalidRanges[invalidN].xFrom = Y1;
                                invalidRanges[invalidN].xTo = Y2;
                                break;
                            case RangeState.Invalid:
                                invalidRanges[invalidN].xFrom = Math.Min(invalidRanges[invalidN].xFrom, Y1);
                                invalidRanges[invalidN].xTo = Math.Max(invalidRanges[invalidN].xTo, Y2);
                                break;
                        }
                        rs = RangeState.Invalid;
                    }
                }
            }
            // Closes the run still open after the last sample, applying the same length checks.
            close_CR(rs);
            // Exceptions while drawing the solid curves are swallowed, so the red ranges below are
            // still drawn.
            try
            {
                for (int i = 0; i < validCurves.Length; i++)
                    DrawLines(frmColor, validCurves[i], DashStyle.Solid);
            }
            catch { /* ignore! */ }

            System.Array.Resize(ref invalidCurves, invalidRanges.Length);
            float deltaX = disLg.X / (curveN - 1);
            for (int i = 0; i < invalidCurves.Length; i++)
            {
                // Point count across a range; for deltaX = 1 and a range from 10 to 20 this gives
                // 11.
                int NUM = Convert.ToInt32((invalidRanges[i].xTo - invalidRanges[i].xFrom) / deltaX) + 1;
                System.Array.Resize(ref invalidCurves[i], NUM);
                for (int j = 0; j < NUM; j++)
                {
                    pt.X = Convert.ToSingle(invalidRanges[i].xFrom + j * deltaX);
                    // Inside a red range the curve is taken as y of x instead, with y clamped to
                    // the display.
                    pt.Y = func.CalcuValue(pt.X);
                    pt.Y = Math.Max(disLg.yFrom, pt.Y);
                    pt.Y = Math.Min(disLg.yTo, pt.Y);
                    invalidCurves[i][j] = lgToScr(pt, true);
                }
            }

            for (int i = 0; i < invalidCurves.Length; i++)
                DrawLines(Color.Red, invalidCurves[i], DashStyle.Solid);
        }


        private void close_CR(RangeState rs)
        {
            switch (rs)
            {
                case RangeState.None:
                    break;
                case RangeState.Valid:
                    closeValidCurve();
                    break;
                case RangeState.Invalid:
                    closeInvalidRange();
                    break;
            }
        }

        private void closeValidCurve()
        {
            if (validN < 0) return;
            // A run with fewer than 4 points is removed entirely; otherwise its array is trimmed
            // to the points written.
            if (num < 4)
            {
                Array.Resize(ref validCurves, validN);
                validN--;
            }
            else
                Array.Resize(ref validCurves[validN], num);
        }

        private void closeInvalidRange()
        {
            if (invalidN < 0) return;
            // A red range shorter than a thousandth of disLg.X is discarded.
            if (invalidRanges[invalidN].Length < disLg.X / 1000)
            {
                Array.Resize(ref invalidRanges, invalidN);
                invalidN--;
            }
        }

        private void drawKeyPts()
        {
            PointF[] okPtsC = new PointF[okPts.Length];
            PointF[] noPtsC = new PointF[noPts.Length];

            for (int i = 0; i < okPts.Length; i++)
                okPtsC[i] = lgToScr(okPts[i], true);

            for (int i = 0; i < noPts.Length; i++)
                noPtsC[i] = lgToScr(noPts[i], true);
            pen.Color = Color.Blue;
            for (int i = 0; i < okPtsC.Length; i++)
            {
                PointF pt = okPtsC[i];
                // Each ok point is a plus sign 10 pixels across, centred on the screen point.
                g.DrawLine(pen, pt.X - 5, pt.Y, pt.X + 5, pt.Y);
                g.DrawLine(pen, pt.X, pt.Y - 5, pt.X, pt.Y + 5);
            }

            for (int i = 0; i < noPtsC.Length; i++)
            {
                PointF pt = noPtsC[i];
                // Each no point is a circle of diameter 10 centred on the screen point.
                g.DrawEllipse(pen, pt.X - 5, pt.Y - 5, 10, 10);
            }
        }
    }

    /// <summary>
    /// An x span; as built here xTo is never below xFrom, so Length is not negative.
    /// </summary>
    struct Range
    {
        public float xFrom, xTo;
        public float Length { get { return xTo - xFrom; } }
    }
}
