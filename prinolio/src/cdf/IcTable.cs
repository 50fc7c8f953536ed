/*
 * Holds a table of rows, each a time plus up to SN series values, and draws them on a frameDis
 * either as stacked coloured bands or as dashed polylines clipped to the visible time window. Rows
 * are added with Append, and Finish must run before drawing: it sets maxT and maxV and, for the
 * gradient style, builds the belts that Draw later maps to the screen. abcd names the series, and
 * a null or empty entry skips that series in Finish, Draw and DrawLabels. DrawLabels paints a
 * legend of coloured boxes above the frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using prinolio.display;

namespace prinolio.cdf
{
    public class IcTable
    {
        public AuxStyle style = AuxStyle.None;
        public string name = "";
        public string unit = "";
        /// <summary>
        /// SN is read when an IcTable or IcRow is created, sizing both abcd and each row's vs, so
        /// series i in abcd pairs with vs[i] in every row.
        /// </summary>
        public static int SN = 30;
        public IcRow[] crs = new IcRow[0];
        /// <summary>
        /// maxT and maxV change only in Finish; both start at 0, so all-negative data leaves them
        /// at 0.
        /// </summary>
        public float maxT { get; private set; }
        public float maxV { get; private set; }
        public string[] abcd = new string[SN];
        /// <summary>
        /// For the gradient style the bands are stacked: at row j each named series starts where
        /// the previous one ended. For example, with values 2 and 3 in one row, the first belt
        /// spans 0 to 2 and the second spans 2 to 5.
        /// </summary>
        public void Finish()
        {
            if (style == AuxStyle.icGradient)
            {
                // Emptying belts first stops repeated Finish calls from piling up duplicate bands.
                Array.Resize<Belt>(ref belts, 0);
                float[] start = new float[crs.Length];
                for (int i = 0; i < abcd.Length; i++)
                {
                    if (string.IsNullOrEmpty(abcd[i])) continue;
                    Belt belt = new Belt();
                    g.Append<Belt>(ref belts, belt);
                    belt.color = clr_item(i);
                    belt.logics = new BeltPt[crs.Length];
                    for (int j = 0; j < crs.Length; j++)
                    {
                        belt.logics[j].bp1.Y = start[j];
                        float flow = crs[j].vs[i];
                        start[j] += flow;
                        belt.logics[j].bp2.Y = start[j];
                    }
                }
                // A second pass sets X, because both edges of a belt point sit at the same row
                // time.
                for (int i = 0; i < belts.Length; i++)
                {
                    for (int j = 0; j < crs.Length; j++)
                    {
                        ref PointF bp1 = ref belts[i].logics[j].bp1;
                        belts[i].logics[j].bp2.X = bp1.X = crs[j].time;
                    }
                }
            }
            // Rows with only negative values leave maxV at 0, since IcRow.MaxV never returns less
            // than 0.
            maxV = maxT = 0;
            for (int i = 0; i < crs.Length; i++)
            {
                maxT = Math.Max(maxT, crs[i].time);
                maxV = Math.Max(maxV, crs[i].MaxV);
            }
        }
        /// <summary>
        /// One series' band as logical lower/upper edge points per row, with dispts holding the
        /// matching screen points for the current draw.
        /// </summary>
        class Belt
        {
            public Color color = Color.White;
            public BeltPt[] logics = new BeltPt[0];
            public BeltPt[] dispts = new BeltPt[0];
            public void write_dispts(frameDis dis)
            {
                // Resizing to logics.Length on every draw keeps dispts index-aligned with logics.
                Array.Resize<BeltPt>(ref dispts, logics.Length);//刷新
                for (int j = 0; j < dispts.Length; j++)
                {
                    dispts[j].bp1 = dis.lgToScr(logics[j].bp1, false);
                    dispts[j].bp2 = dis.lgToScr(logics[j].bp2, false);
                }
            }
        }
        struct BeltPt { public PointF bp1, bp2; }
        Belt[] belts = new Belt[0];
        /// <summary>
        /// Colours cycle every four series (0, 4, 8 get LightBlue), and the legend uses the same
        /// mapping so the boxes match the bands.
        /// </summary>
        private Color clr_item(int index)
        {
            switch (index % 4)
            {
                case 1: return Color.LightCyan;
                case 0: return Color.LightBlue;
                case 2: return Color.LightSalmon;
                default: return Color.LightYellow;
            }
        }
        /// <summary>
        /// Only indices 0 to 2 get their own pattern; 3 and above all share DashDotDot.
        /// </summary>
        public static DashStyle ds_item(int index)
        {
            switch (index)
            {
                case 1: return DashStyle.Dot;
                case 0: return DashStyle.Dash;
                case 2: return DashStyle.DashDot;
                default: return DashStyle.DashDotDot;
            }
        }
        public void Append(IcRow cr) => g.Append<IcRow>(ref crs, cr);
        /// <summary>
        /// Belts exist only if Finish ran while the field style was icGradient, even when the style
        /// argument here is icGradient.
        /// </summary>
        public void Draw(frameDis dis, Color color, AuxStyle style)
        {
            if (dis.fZ == 0 || float.IsNaN(dis.fZ)) return;
            if (style == AuxStyle.icGradient)
            {
                for (int i = 0; i < belts.Length; i++) belts[i].write_dispts(dis);
                for (int i = 0; i < belts.Length; i++)
                {
                    BeltPt[] disPt = belts[i].dispts;
                    for (int j = 0; j < disPt.Length - 1; j++)
                        dis.FillPolygon(belts[i].color, new PointF[] { disPt[j].bp1, disPt[j].bp2, disPt[j + 1].bp2, disPt[j + 1].bp1 });
                }
            }
            else if (crs.Length > 1)
            {
                // Rectangles of labels already placed in this call, so that labels of later series
                // avoid them.
                RectangleF[] itvLabels = new RectangleF[0];
                RectangleF rectLabel = default;
                PointF[] display = new PointF[crs.Length];
                for (int i = 0; i < abcd.Length; i++)
                {
                    if (string.IsNullOrEmpty(abcd[i])) continue;
                    for (int j = 0; j < display.Length; j++)
                    {
                        display[j].X = crs[j].time;
                        display[j].Y = crs[j].vs[i];
                    }
                    // Skips a series whose whole time span lies outside the window.
                    if (display[display.Length - 1].X <= dis.disLg.xFrom || dis.disLg.xTo <= display[0].X) continue;//曲线完全在窗口之外
                    //将曲线锁定在时间轴范围内
                    for (int j = 0; j < display.Length - 1; j++)
                        if (display[j + 1].X < dis.disLg.xFrom) display[j].X = float.NaN;
                        else break;//第一个大于xFrom的点左侧的点的横坐标用NaN表示，第一个大于xFrom的点已经在窗口左侧，或在首点
                    for (int j = display.Length - 1; j >= 0; j--)
                        if (dis.disLg.xTo < display[j - 1].X) display[j].X = float.NaN;
                        else break;//第一个-小于xTo-的点右侧的点的横坐标用NaN表示，第一个小于xTo的点已经在窗口右侧，或在尾点
                    // begN and endN become the first and last row indices kept after clipping.
                    int begN = 0, endN = display.Length - 1;
                    // The first kept point left of xFrom is moved onto xFrom by linear
                    // interpolation toward its right neighbour. For example, (0,10) and (10,20)
                    // with xFrom 4 give a slope of 1, so the point becomes (4,14).
                    for (int j = 0; j < display.Length; j++)
                        if (!float.IsNaN(display[j].X) && display[j].X < dis.disLg.xFrom)
                        {
                            float fD = (display[j + 1].Y - display[j].Y) / (display[j + 1].X - display[j].X);
                            display[j].Y += fD * (dis.disLg.xFrom - display[j].X);
                            display[j].X = dis.disLg.xFrom;
                            begN = j; break;
                        } //窗口左侧的点平移进来
                    // The same clipping on the right edge: the last kept point beyond xTo is moved
                    // back onto xTo.
                    for (int j = display.Length - 1; j >= 0; j--)
                        if (!float.IsNaN(display[j].X) && dis.disLg.xTo < display[j].X)
                        {
                            float fD = (display[j - 1].Y - display[j].Y) / (display[j].X - display[j - 1].X);
                            display[j].Y += fD * (display[j].X - dis.disLg.xTo);
                            display[j].X = dis.disLg.xTo;
                            endN = j; break;
                        }//窗口右侧的点平移进来
                    // At least two points are needed to draw a line.
                    if (begN == endN) continue;
                    PointF[] pts = new PointF[endN - begN + 1];//得到窗口内的所有点
                    for (int j = begN; j <= endN; j++) pts[j - begN] = dis.lgToScr(display[j], false);
                    dis.DrawLines(color, pts, ds_item(i));
                    //标签字符串
                    if (style == AuxStyle.icFlowRate)
                    {
                        // The label size is measured once per series with the display font.
                        rectLabel.Size = dis.g.MeasureString(abcd[i], dis.opt.font);
                        // Tries each screen point in order and places the label at the first spot
                        // whose box overlaps no earlier label.
                        for (int j = 0; j < pts.Length; j++)
                        {
                            rectLabel.Location = pts[j];
                            bool ok = true;
                            for (int k = 0; k < itvLabels.Length; k++)
                                if (itvLabels[k].IntersectsWith(rectLabel))
                                {
                                    ok = false; break;
                                }
                            if (ok)
                            {
                                dis.DrawStringL(abcd[i], rectLabel.Location, color);
                                g.Append<RectangleF>(ref itvLabels, rectLabel);
                                break;
                            }
                        }
                        dis.DrawStringL(abcd[i], rectLabel.Location, color);
                        g.Append<RectangleF>(ref itvLabels, rectLabel);
                    }
                }
            }
        }
        /// <summary>
        /// Each named series gets a 20-wide box at frmRC.Left + i*80, filling the gap between
        /// dskRC.Top + 4 and 2 above frmRC.Top, with its name to the right. Spacing follows i, so
        /// skipped entries leave gaps.
        /// </summary>
        public void DrawLabels(frameDis dis)
        {
            RectangleF rcF = new RectangleF(0, 0, 20, dis.frmRC.Top - (dis.dskRC.Top + 4));
            float itv = 80;
            rcF.Y = dis.frmRC.Top - rcF.Height - 2;
            for (int i = 0; i < abcd.Length; i++)
            {
                if (string.IsNullOrEmpty(abcd[i])) continue;
                rcF.X = dis.frmRC.Left + i * itv;
                dis.FillRectangles(clr_item(i), new RectangleF[] { rcF });
                dis.DrawRectangles(Color.LightGray, new RectangleF[] { rcF });
                dis.DrawString(abcd[i], rcF.Right + 2, dis.frmRC.Top);
            }
        }
    }
    public class IcRow : IComparable
    {
        public float time = 0;
        public float[] vs = new float[IcTable.SN];
        /// <summary>
        /// The first input is the time and the rest fill vs from index 0. For example, IcRow(1.5f,
        /// 3, 4) gives time 1.5, vs[0]=3 and vs[1]=4. vs holds SN values, so at most SN values
        /// after the time fit.
        /// </summary>
        public IcRow(params float[] inputs)
        {
            if (inputs.Length > 0) time = inputs[0];
            for (int i=1; i<inputs.Length; i++) vs[i-1] = inputs[i];
        }
        /// <summary>
        /// Starts from 0, so it is never negative.
        /// </summary>
        public float MaxV
        {
            get
            {
                float maxV = 0;
                for (int i = 0; i < vs.Length; i++)
                    if (vs[i] > maxV) maxV = vs[i];
                return maxV;
            }
        }
        /// <summary>
        /// Orders rows by time, so Array.Sort gives the time order that Draw's window clipping
        /// relies on. A non-IcRow compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is IcRow cpt)
            {
                return time.CompareTo(cpt.time);
            }
            return 0;
        }
    }
}
