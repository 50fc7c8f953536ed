/*
 * Holds one sampled channel, where sample N sits at time N/freq60 + xOffset, and turns the part
 * visible in a frameDis into a decimated screen polyline. WritePlay decides whether the cached
 * polyline can be reused, extended or rebuilt; BegToEnd groups samples by screen pixel column, and
 * AddLastDot emits one or two points per column. Refresh reads or writes the channel as a
 * semicolon-separated text record.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;

using prinolio.display;

namespace prinolio.cdf
{
    public class ShowCurve
    {
        public int index = 0;

        public bool visible = true;
        public float maxV = -10000;
        public float freq60;

        public AuxStyle style = AuxStyle.None;
        public string name = "name";
        public string unit = "unit";
        public float factor = 1;

        public ArrayList dots = new ArrayList();
        /// <summary>
        /// When true, values map through lgToScrY and the Y scale; otherwise through lgToScrZ and
        /// Z.
        /// </summary>
        private bool Y;
        public float xResvr;
        /// <summary>
        /// Duration in seconds; for example, 200 dots at freq60 20 give 10.
        /// </summary>
        public float Time { get { return dots.Count / freq60; } }
        public float xOffset = 0;

        public ShowCurve(bool Y) { this.Y = Y; }

        /// <summary>
        /// display caches the last polyline and play is the list behind it; the lst fields record
        /// the frame, window and range that produced it.
        /// </summary>
        private PointF[] display;
        private frameDis dis;
        private Rectangle lstFrmRC;
        private DisLg lstDisLg;
        private ArrayList play = new ArrayList();
        public int lstBegN; public int lstEndN;

        /// <summary>
        /// Setting -1 ensures the next WritePlay sees a changed range and rebuilds.
        /// </summary>
        public void ClearPlay()
        {
            play.Clear();
            Array.Resize<PointF>(ref display, 0);
            lstBegN = lstEndN = -1;
        }

        public PointF[] WritePlay(frameDis dis)
        {
            // With two or fewer samples the cached array is returned unchanged.
            if (dots.Count <= 2) return display;

            this.dis = dis;
            Rectangle frmRC = dis.frmRC; DisLg disLg = dis.disChain.Current;
            bool check = true;
            // Without check_dc, every call counts as changed and the polyline is rebuilt.
            if (dis.check_dc)
            {
                check = !frmRC.Equals(lstFrmRC);
                if (!check) check = !disLg.Equals(lstDisLg, Y);//窗口未发生变化，isY不发生变化
            }
            int N0 = dots.Count;//总数目
            // Window times become sample indices, and the loops below move them to the first
            // sample at or after xFrom and the last at or before xTo. For example, freq60 20 and
            // xFrom 1.02 give 20, and 20/20=1 < 1.02 moves it to 21.
            int begN = Convert.ToInt32((disLg.xFrom - xOffset) * freq60);
            int endN = Convert.ToInt32((disLg.xTo - xOffset) * freq60);
            while (begN / freq60 < (disLg.xFrom - xOffset)) begN++;
            while (endN / freq60 > (disLg.xTo - xOffset)) endN--;//保证起点和终点都在窗口范围内
            // Both indices are clamped into 0..N0-1.
            begN = Math.Max(0, begN); begN = Math.Min(begN, N0 - 1);
            endN = Math.Max(0, endN); endN = Math.Min(endN, N0 - 1);
            bool crop = begN != lstBegN || endN != lstEndN;
            // Nothing moved and the range is the same, so the cache is reused.
            if (!check && !crop) return display;//要保证下次冻结的时候一定=lstN

            // Same window and start but a later end means samples were appended, so only the new
            // indices are converted and added to play.
            bool adds = play.Count != 0 && !check && begN == lstBegN && endN > lstEndN;
            BegToEnd(disLg, frmRC.Height, (adds ? lstEndN + 1 : begN), endN);
            if (!adds) play.Clear();
            for (int i = 0; i < alBE.Count; i++) play.Add(alBE[i]);
            display = (PointF[])play.ToArray(typeof(PointF));

            // Stored as a clone so later changes to the current DisLg cannot alter the comparison.
            if (check) { lstFrmRC = frmRC; lstDisLg = disLg.Clone(); }
            lstBegN = begN; lstEndN = endN;
            return display;
        }
        private ArrayList alBE = new ArrayList();
        private ArrayList BegToEnd(DisLg current, int frmHeight, int begN, int endN)
        {
            alBE.Clear();
            if (begN > endN) return alBE;
            //ab: 用物理坐标-无偏移或比例 描述原始点的所有数据
            double itvY = Y ? current.Y : current.Z; itvY /= frmHeight;

            int lastX = int.MinValue;//用来判断一个一维的数据是否和前面的相邻
            float xin, xax, yin, yax;
            xin = xax = yin = yax = 0;
            float begX = dis.lgToScrX(begN / freq60 + xOffset), endX = dis.lgToScrX(endN / freq60 + xOffset);//得到点数 - 时间轴
            float nsSec = (endN - begN + 1) / (endX - begX);//npBeg到npEnd包含的点数 / 视野 = 屏幕单位长度内的时间
            int itvN = Math.Max(1, (int)nsSec / 2);
            for (int N = begN; N <= endN; N++)
            {
                float f = N / freq60 + xOffset;
                float di = (float)dots[N]; if (factor != 1) di *= factor;
                // The truncated screen X picks the pixel column the sample belongs to.
                float xaxCross = dis.lgToScrX(f); int N1 = (int)xaxCross;

                if (N1 != lastX)//对一列数据 扫描结束
                {
                    // The column changed, so the previous column's extremes are flushed; the very
                    // first sample has nothing to flush.
                    if (lastX != int.MinValue) AddLastDot(itvY, xin, xax, yin, yax);
                    yin = yax = di;
                    lastX = N1; xin = xax = xaxCross;
                }
                else
                {
                    if (di > yax) { yax = di; xax = xaxCross; }
                    if (di < yin) { yin = di; xin = xaxCross; }
                }
            }
            // Flushes the final column; begN <= endN ensures at least one sample was scanned.
            AddLastDot(itvY, xin, xax, yin, yax);
            return alBE;
        }
        /// <summary>
        /// Shared scratch point; PointF is a struct, so each Add stores a boxed copy.
        /// </summary>
        static PointF dot = new PointF();
        private void AddLastDot(double itvY, float xin, float xax, float yin, float yax)
        {
            // For example, with itvY 0.5, values 3.0 and 3.2 give one point at 3.1, while 3.0 and
            // 4.0 give both extremes, ordered by X so the line keeps time order.
            if (yax - yin <= itvY)
            {
                {
                    dot.X = (xax + xin) / 2;
                    float midY = (yin + yax) / 2;
                    dot.Y = Y ? dis.lgToScrY(midY) : dis.lgToScrZ(midY);
                    alBE.Add(dot);
                }
            }
            else
            {
                {
                    dot.X = xax; dot.Y = Y ? dis.lgToScrY(yax) : dis.lgToScrZ(yax);
                    PointF ptMax = dot;
                    dot.X = xin; dot.Y = Y ? dis.lgToScrY(yin) : dis.lgToScrZ(yin);
                    if (ptMax.X < dot.X)//最高点在前
                    {
                        alBE.Add(ptMax);
                        alBE.Add(dot);
                    }
                    else
                    {
                        alBE.Add(dot);
                        alBE.Add(ptMax);
                    }
                }
            }
        }



        /// <summary>
        /// The format is style;name;unit;freq60;factor;values, with the values comma-separated and
        /// ending in a trailing comma. Reading needs at least six fields, and unparsable values,
        /// such as the empty one after the last comma, are skipped.
        /// </summary>
        public bool Refresh(ref string record, bool read)
        {
            if (read)//读取模式
            {
                if (string.IsNullOrEmpty(record)) return false;
                string[] all = record.Split(';');
                var vs = Enum.GetNames(typeof(AuxStyle));
                // An unknown style name gives IndexOf -1, which falls back to the first AuxStyle.
                int y = Math.Max(0, Array.IndexOf(vs, all[0]));
                style = (AuxStyle)y;
                name = all[1];
                unit = all[2];
                // freq60 defaults to 20 and factor to 1 when not numeric; these two use the
                // current culture, while the values use the invariant culture.
                if (!float.TryParse(all[3], out float fF)) fF = 20;
                freq60 = fF;
                if (!float.TryParse(all[4], out fF)) fF = 1;
                factor = fF;
                string[] numbers = all[5].Split(',');
                maxV = 0; this.dots.Clear();
                for (int i = 0; i < numbers.Length; i++)
                {
                    if (!float.TryParse(numbers[i], NumberStyles.Float, CultureInfo.InvariantCulture, out fF)) continue;
                    maxV = Math.Max(maxV, fF);
                    this.dots.Add(fF);
                }
            }
            else//记录模式
            {
                record = style.ToString() + ";"; record += name + ";"; record += unit + ";";
                record += freq60.ToString() + ";"; record += factor.ToString() + ";";
                for (int i = 0; i < dots.Count; i++) record += ((float)dots[i]).ToString(CultureInfo.InvariantCulture) + ",";
            }
            return true;
        }
    }
}
