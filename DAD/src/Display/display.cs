/*
 * Draws the chromatograms or spectra held in the static arrays IsoplotDis.chroms and
 * IsoplotDis.specs as overlaid curves. Before each full draw, the current index is clamped, and
 * when auto_disLg_ing is set, set_dislg fits the axes to the data once and clears the flag.
 * CloseItem removes a curve from the shared array and refreshes the owning DadForm.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DAD.Display
{
    class ChromDis : prinolio.display.listDis
    {
        public ChromDis(Control control) : base(control) {check_dc = false;}

        protected virtual csLine[] csls {
            get { return IsoplotDis.chroms;}
        }
        //prepare before draw current chromatogram(drawCur)
        protected override bool drawEvrmPrep()
        {
            //set context.currentIndex
            int n = csls.Length;
            // After removals, keeps CurIndex within 0..n-1; an empty array gives 0.
            if(CurIndex >= n) CurIndex = Math.Max(0, n - 1);
            set_dislg();
            return base.drawEvrmPrep();   
        }
        protected virtual
        void set_dislg()
        {
            // Runs only when requested, and the flag is cleared at the end, so later redraws keep
            // the current range.
            if (!auto_disLg_ing) return;
            float fMin = 0, fMax = 0.1f,
                minx = float.MaxValue, maxx = float.MinValue;
            for (int i = 0; i < csls.Length; i++)
            {
                prinolio.cdf.mycdf chrom = csls[i].data;
                float min = chrom.analyse.Minutes;
                // Chromatograms without a positive, non-NaN run time count toward neither axis.
                if (min <= 0 || float.IsNaN(min)) continue;
                fMin = Math.Min(fMin, 0);
                fMax = Math.Max(fMax, min);
                minx = Math.Min(minx, (float)chrom.analyse.MinV);
                maxx = Math.Max(maxx, (float)chrom.analyse.MaxV);
            }
            prinolio.display.DisLg cur = disChain.Current.Clone();
            cur.xFrom = fMin;
            cur.xTo = fMax;
            // Pads y by 1% below and 5% above: MinV 10 and MaxV 110 give 9 to 115.
            float frmY = maxx - minx;
            float yFrom = minx - frmY * 0.01f;
            float yTo = maxx + frmY * 0.05f;
            // If nothing was counted, minx and maxx stay at their extremes, the padding overflows
            // to infinity and the old y range is kept.
            if (!float.IsInfinity(yFrom) && !float.IsInfinity(yTo))
            {
                cur.yFrom = yFrom;
                cur.yTo = yTo;
            }
            // Flat data, e.g. all values 5, becomes 4.9999 to 5.0001 instead of a zero-height
            // axis.
            if (frmY < 0.001f)
            {
                cur.yTo += 0.0001f;
                cur.yFrom -= 0.0001f;
            }
            disChain.Replace(cur, true);
            auto_disLg_ing = false;
        }
        /// <summary>
        /// Shared by all ChromDis instances; SpecDis hides it with its own flag, so setting this
        /// one does not rescale spectra.
        /// </summary>
        public static bool auto_disLg_ing = false;
        //set display area for this draw
        public override prinolio.display.DisLg DisLgAll1st() { return disLg1st(false, false); }
        public override prinolio.display.DisLg DisLgAll2th() { return disLg2th(false, false); }
        public override prinolio.display.DisLg DisLgCur1st() { return disLg1st(true, false); }
        public override prinolio.display.DisLg DisLgCur2th() { return disLg2th(true, false); }
        //------disListSubjece--------
        public override int Count { get { return csls.Length; } }
        /// <summary>
        /// Yields null rather than throwing when CurIndex is past the end, as with an empty list.
        /// </summary>
        public override object CurItem { get { return CurIndex < csls.Length ? csls[CurIndex].data : null; } }
        public override object RetItem(int index) { return csls[index].data; }
        //------end disListSubjece------
        //------disSubjece-------
        protected override void draw_context()
        {
            base.draw_context();
            for (int i = 0; i < csls.Length; i ++)
            {
                prinolio.cdf.mycdf chrom = csls[i].data;
                chrom.Draw(this, i == CurIndex); //draw curve
            }
        }
        protected override void draw_finish()
        {
            base.draw_finish();
            frmColor = Color.Black;
        }
        //------end disSubjecc------
        protected override
        int CloseItem(int index)
        {
            // Shifts later curves down, then shrinks the array: closing 1 in [a,b,c] gives
            // [a,c,c], then [a,c]. csls is IsoplotDis.chroms itself, so this edits it in place.
            for (int i = index; i < csls.Length - 1; i++)
                csls[i] = csls[i + 1];
            Array.Resize<csLine>(ref IsoplotDis.chroms, csls.Length - 1);
            myRefresh();
            // The returned index names the following curve; after closing the last one it equals
            // the new length, which drawEvrmPrep clamps.
            return index;
        }
        protected void myRefresh()
        {
            // Refreshes the DadForm containing the control, or else the DadForm owning that form;
            // otherwise nothing is refreshed.
            Form frm = this.ctrl.Parent.FindForm();
            if (frm is DadForm) (frm as DadForm).WinRefresh();
            else if (frm != null && frm.Owner is DadForm)
                (frm.Owner as DadForm).WinRefresh();
        }
    }
    class SpecDis : ChromDis
    {
        protected override csLine[] csls {
            get { return IsoplotDis.specs;}
        }
        public SpecDis(Control control) : base(control) 
        {
            txtX = "Wave Length";
            unitX = "[nm]";
        }
        protected override void draw_init()
        {
            base.draw_init();
            if (show_normal) unitY = "";
        }
        //set display area for this draw
        protected override
        void set_dislg()
        {
            if (!auto_disLg_ing) return;
            float minx = float.MaxValue, maxx = float.MinValue;
            for (int i = 0; i < csls.Length; i++)
            {
                prinolio.cdf.mycdf spec = csls[i].data;
                minx = Math.Min(minx, (float)spec.analyse.MinV);
                maxx = Math.Max(maxx, (float)spec.analyse.MaxV);
            }
            prinolio.display.DisLg cur = disChain.Current.Clone();
            // x spans DadForm.mydad.start to end rather than the data; y is fitted as in ChromDis,
            // but every spectrum is counted.
            cur.xFrom = DadForm.mydad.start;
            cur.xTo = DadForm.mydad.end;
            float frmY = maxx - minx;
            float yFrom = minx - frmY * 0.01f;
            float yTo = maxx + frmY * 0.05f;
            if (!float.IsInfinity(yFrom) && !float.IsInfinity(yTo))
            {
                cur.yFrom = yFrom;
                cur.yTo = yTo;
            }
            if (frmY < 0.001f)
            {
                cur.yTo += 0.0001f;
                cur.yFrom -= 0.0001f;
            }
            disChain.Replace(cur, true);
            auto_disLg_ing = false;
        }
        protected override
        int CloseItem(int index)
        {
            for (int i = index; i < csls.Length - 1; i++)
                csls[i] = csls[i + 1];
            Array.Resize<csLine>(ref IsoplotDis.specs, csls.Length - 1);
            myRefresh();
            return index;
        }
        public static new bool auto_disLg_ing = false;
        public static bool show_normal = false; //normalize y
    }
}
