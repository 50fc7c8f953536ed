/*
 * Base for list panels drawn in the right quarter of a frame display, where each entry gets a name
 * row with a close box. Mouse handlers turn hovering, clicks and double clicks into cursor
 * changes, selection or close requests, and a new view appended to disChain. Subclasses supply the
 * items through Count, RetItem, CurItem and CloseItem, and fill names, colors and extends, which
 * must be at least as long as rcNames. disLg1st and disLg2th build axis ranges covering the
 * current item or all items, starting from a clone of the current view.
 */
using System;
using System.Windows.Forms;
using prinolio.cdf;
using System.Drawing;
using static prinolio.myTxt;

namespace prinolio.display
{
    //列表类基类
    public class listDis : frameDis
    {
        protected string[] names = new string[0];
        protected Rectangle[] rcNames = new Rectangle[0];
        protected Color[] colors = new Color[0];
        protected int[] extends = new int[0];                   //扩展状态，ilgxx，-1/0/1/2
        /// <summary>
        /// Close-box hit rectangles, kept at the same length as rcNames by draw_context.
        /// </summary>
        Rectangle[] rcCloses;

        public listDis(Control control)
            : base(control)
        { }

        int curIndex;
        public int CurIndex { get { return curIndex; } set { curIndex = value; } }
        public virtual object CurItem { get { return null; } }

        public virtual int Count { get { return 0; } }
        /// <summary>
        /// The base versions report an empty list; subclasses override them.
        /// </summary>
        public virtual object RetItem(int index) { return null; }

        /// <summary>
        /// Lays the rows out from 75% of the frame width: a check-mark column w wide, then the name
        /// area, with the last w pixels of each row used as the close box. Row i sits at frmRC.Top
        /// + i*txtHeight + 1.
        /// </summary>
        protected override void draw_context()
        {
            base.draw_context();
            int w = prinolio.g.Width(g, "√", opt.font);
            int x = Convert.ToInt32(frmRC.Left + frmRC.Width * .75f);
            Color c = prinolio.g.OffColor(opt.backColor, -10);
            Rectangle rc = new Rectangle();
            Array.Resize(ref rcCloses, rcNames.Length);
            Color c2 = opt.backColor != Color.Black ? Color.Black : Color.White;
            for (int i = 0; i < rcNames.Length; i++)
            {
                rc.X = x + w;
                rc.Y = frmRC.Top + i * txtHeight + 1;
                rc.Width = Convert.ToInt32(frmRC.Width * .25f) - w;
                rc.Height = txtHeight - 1;
                rcNames[i] = rcCloses[i] = rc;
                rcNames[i].Width -= w;
                rcCloses[i].X = rc.Right - w;
                rcCloses[i].Width = w;

                // The translucent row background and the close mark are drawn only when a control
                // is attached.
                sb.Color = Color.FromArgb(128, c);
                if (ctrl != null)
                    g.FillRectangle(sb, rcNames[i]);
                sb.Color = colors[i];
                string name = names[i];
                // Rows with no name keep their rectangles for hit testing but draw nothing else.
                if (name == null || name == "") continue;
                // Extended state 2 is shown by a prefix before the name.
                if (extends[i] == 2)
                    name = "⊙ " + name;
                g.DrawString(name, opt.font, sb, rcNames[i]);
                if (i == CurIndex)
                    g.DrawString("√", opt.font, sb, x, rcNames[i].Y);
                sb.Color = c2;
                if (ctrl != null) g.DrawString("×", opt.font, sb, rcCloses[i]);
            }
        }

        /// <summary>
        /// Shows the hand cursor over any name or close box; MouseDoubleClick uses that cursor as
        /// its hit test.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            base.MouseMove(sender, e);
            ctrl.Cursor = Cursors.Default;

            for (int i = 0; i < rcNames.Length; i++)
                if (rcNames[i].Contains(e.Location) || rcCloses[i].Contains(e.Location))
                {
                    ctrl.Cursor = Cursors.Hand;
                    return;
                }
        }

        public override void MouseDoubleClick(object sender, MouseEventArgs e)
        {
            base.MouseDoubleClick(sender, e);

            // A double click acts only when the cursor was over an entry and the press happened
            // inside the frame; it appends the view returned by DisLgCur2th.
            if (ctrl.Cursor == Cursors.Hand)
                if (frmRC.Contains(ptMsDown))
                    disChain.Append(DisLgCur2th());
        }

        public event SelectionChanged OnSelectionChanged;
        /// <summary>
        /// Clicking another entry's name selects it, and clicking a close box lets CloseItem return
        /// the new current index; both repaint and raise OnSelectionChanged. Clicking the current
        /// entry's name does nothing.
        /// </summary>
        public override void MouseClick(object sender, MouseEventArgs e)
        {
            base.MouseClick(sender, e);

            for (int i = 0; i < rcNames.Length; i++)
            {
                if (rcNames[i].Contains(e.Location) && CurIndex != i)
                {
                    CurIndex = i;
                    ctrl.Invalidate();

                    SelectChanged();
                    return;
                }

                if (rcCloses[i].Contains(e.Location))
                {
                    CurIndex = CloseItem(i);
                    ctrl.Invalidate();

                    SelectChanged();
                    return;
                }
            }
        }

        protected void SelectChanged()
        {
            if (OnSelectionChanged != null)
                OnSelectionChanged(CurItem);
        }

        /// <summary>
        /// The default close keeps nothing and selects index 0.
        /// </summary>
        protected virtual int CloseItem(int index)
        {
            return 0;
        }

        //保证有曲线，否则 null
        protected DisLg disLg1st(bool current, bool ex_time)
        {
            // Returns null when the list is empty or no considered item has a non-zero, non-NaN
            // duration; the duration falls back to RetAuxTime for the current auxStyle. x spans
            // from the smallest scSmooth.xOffset to the largest offset plus duration, and y spans
            // from MinV to MaxV.
            if (Count == 0) return null;

            // Starting values that any real item replaces: a large xFrom, an xTo just above zero,
            // and inverted y extremes.
            float xFrom = 1000000;
            float xTo = .1f;
            float yFrom = float.MaxValue;
            float yTo = float.MinValue;

            if (current)
            {
                mycdf cdf = CurItem as mycdf;

                float minutes = cdf.analyse.Minutes;
                if (minutes == 0 || float.IsNaN(minutes))
                {
                    minutes = cdf.RetAuxTime(auxStyle);
                    if (minutes == 0 || float.IsNaN(minutes))
                        return null;
                }

                xFrom = Math.Min(xFrom, cdf.scSmooth.xOffset + 0);
                xTo = Math.Max(xTo, cdf.scSmooth.xOffset + minutes);
                yFrom = Math.Min(yFrom, cdf.analyse.MinV);
                yTo = Math.Max(yTo, cdf.analyse.MaxV);
            }
            else
            {
                // Items without a usable duration are skipped; count records whether any item was
                // used.
                int count = 0;
                for (int i = 0; i < Count; i++)
                {
                    mycdf cdf = RetItem(i) as mycdf;

                    float minutes = cdf.analyse.Minutes;
                    if (minutes == 0 || float.IsNaN(minutes))
                    {
                        minutes = cdf.RetAuxTime(auxStyle);
                        if (minutes == 0 || float.IsNaN(minutes))
                            continue;
                    }

                    xFrom = Math.Min(xFrom, cdf.scSmooth.xOffset + 0);
                    xTo = Math.Max(xTo, cdf.scSmooth.xOffset + minutes);
                    yFrom = Math.Min(yFrom, cdf.analyse.MinV);
                    yTo = Math.Max(yTo, cdf.analyse.MaxV);
                    count++;
                }

                if (count == 0)
                    return null;
            }

            // The clone keeps the current view's other settings; only the ranges change.
            DisLg lg = disChain.Current.Clone();

            lg.xFrom = xFrom;
            lg.xTo = xTo;
            // ex_time adds 10% of the time span on the right.
            if (ex_time) lg.xTo += (xTo - xFrom) * 0.1f;

            // y gets a 1% margin below and a 5% margin above: e.g. 0..100 becomes -1..105. If
            // either margin is infinite, the cloned range is kept.
            float dif = yTo - yFrom;
            float f = yFrom - dif * .01f;
            float t = yTo + dif * .05f;
            if (!(float.IsInfinity(f) || float.IsInfinity(t)))
            {
                lg.yFrom = f;
                lg.yTo = t;
            }

            // A span under 0.001 is widened by 0.0001 on each side so the axis is not flat.
            if (!float.IsInfinity(dif) && dif < .001f)
            {
                lg.yTo += .0001f;
                lg.yFrom -= .0001f;
            }

            return lg;
        }

        /// <summary>
        /// Same computation as disLg1st, except the upper y bound comes from analyse.Height2th
        /// instead of MaxV.
        /// </summary>
        protected DisLg disLg2th(bool current, bool ex_time)
        {
            if (Count == 0) return null;

            float xFrom = 1000000;
            float xTo = .1f;
            float yFrom = float.MaxValue;
            float yTo = float.MinValue;

            if (current)
            {
                mycdf cdf = CurItem as mycdf;

                float minutes = cdf.analyse.Minutes;
                if (minutes == 0 || float.IsNaN(minutes))
                {
                    minutes = cdf.RetAuxTime(auxStyle);
                    if (minutes == 0 || float.IsNaN(minutes))
                        return null;
                }

                xFrom = Math.Min(xFrom, cdf.scSmooth.xOffset + 0);
                xTo = Math.Max(xTo, cdf.scSmooth.xOffset + minutes);
                yFrom = Math.Min(yFrom, cdf.analyse.MinV);
                // Height2th replaces MaxV here and in the all-items loop.
                yTo = Math.Max(yTo, cdf.analyse.Height2th);
            }
            else
            {
                int count = 0;
                for (int i = 0; i < Count; i++)
                {
                    mycdf cdf = RetItem(i) as mycdf;

                    float minutes = cdf.analyse.Minutes;
                    if (minutes == 0 || float.IsNaN(minutes))
                    {
                        minutes = cdf.RetAuxTime(auxStyle);
                        if (minutes == 0 || float.IsNaN(minutes))
                            continue;
                    }

                    xFrom = Math.Min(xFrom, cdf.scSmooth.xOffset + 0);
                    xTo = Math.Max(xTo, cdf.scSmooth.xOffset + minutes);
                    yFrom = Math.Min(yFrom, cdf.analyse.MinV);
                    yTo = Math.Max(yTo, cdf.analyse.Height2th);
                    count++;
                }

                if (count == 0)
                    return null;
            }

            DisLg lg = disChain.Current.Clone();

            lg.xFrom = xFrom;
            lg.xTo = xTo;
            if (ex_time) lg.xTo += (xTo - xFrom) * 0.1f;

            float dif = yTo - yFrom;
            float f = yFrom - dif * .01f;
            float t = yTo + dif * .05f;
            if (!(float.IsInfinity(f) || float.IsInfinity(t)))
            {
                lg.yFrom = f;
                lg.yTo = t;
            }

            if (!float.IsInfinity(dif) && dif < .001f)
            {
                lg.yTo += .0001f;
                lg.yFrom -= .0001f;
            }

            return lg;
        }
    }
}
