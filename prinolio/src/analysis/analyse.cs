/*
 * Turns a growing series of raw samples into detected peaks and then lets manual commands edit a
 * working copy of those peaks. AutoAnalysis median-filters each new sample into smooth, averages
 * groups of argu.Merge smoothed samples into MergePoint entries, and runs a state machine
 * (PkState, mS, mE, pMaxY, pMinY, status) that finds peak starts, apexes and ends. proc and
 * TryPeak build each peak, Recheck splits off shoulders, and NewPeakProc with lap fits shared
 * baselines. Init must succeed before Analysis does anything beyond smoothing. mpeaks_from_jpeaks
 * copies the detected peaks into mpeaks, and Execute applies the manual commands to that copy.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using prinolio;
using prinolio.cdf;
using prinolio.en_try;

namespace prinolio.analysis
{
    public class analyse
    {
        #region 成员
        /// <summary>
        /// When true, Notify forwards every start, apex and end event to the OnNotifyFraction
        /// handler.
        /// </summary>
        public bool OutFracColl = false;
        /// <summary>
        /// When true, Notify also records start and end sample indices in frac_starts and
        /// frac_ends.
        /// </summary>
        public bool OutFracMark = false;
        /// <summary>
        /// Sample indices are appended by FracMark, and InitFractions resets them. Starts and ends
        /// are stored in separate arrays, so a maintainer must pair them by order.
        /// </summary>
        public int[] frac_starts = new int[0];
        public int[] frac_ends = new int[0];
        /// <summary>
        /// Set only by InitFractions. Init calls InitFractions with a null handler, so
        /// notifications and marking stay off after each Init until InitFractions is called again.
        /// </summary>
        event NotifyFraction OnNotifyFraction;
        private string frac_id;

        /// <summary>
        /// Does nothing while no baseline point exists or no handler is attached. This means
        /// OutFracMark marking also depends on a handler being present. start is true at a peak
        /// start, false at an end, and null at an apex confirmation.
        /// </summary>
        private void Notify(int n, float time, bool positive, bool? start, float curValue)
        {
            if (mpBase == null || OnNotifyFraction == null) return;
            if (OutFracColl) OnNotifyFraction.Invoke(frac_id, time, start, mpBase.value, curValue);
            if (OutFracMark) FracMark(n, start);
        }
        /// <summary>
        /// Apex events arrive with a null start and are not recorded. True goes to frac_starts and
        /// false to frac_ends.
        /// </summary>
        private void FracMark(int n, bool? start)
        {
            if (!start.HasValue) return;
            if (start.Value) g.Append(ref frac_starts, n);
            else g.Append(ref frac_ends, n);
        }

        /// <summary>
        /// Marks at the third-last merge point, the newest one whose centred slope SlopeA2 has been
        /// computed. Its fractional centre is rounded to a sample index. With fewer than three
        /// merge points nothing is marked.
        /// </summary>
        public void FracMark(bool start)
        {
            if (merges.Count < 3) return;
            MergePoint mp = merges[merges.Count - 3];
            int n = Convert.ToInt32(mp.CenterN);
            FracMark(n, start);
        }
        #region 馏分
        /// <summary>
        /// Replaces the identifier and the handler and empties both mark arrays. The detection
        /// state is left untouched.
        /// </summary>
        public void InitFractions(string ID, NotifyFraction onNotifyFraction)
        {
            this.frac_id = ID;this.frac_starts = new int[0];this.frac_ends = new int[0];
            this.OnNotifyFraction = onNotifyFraction;
        }

        /// <summary>
        /// Reports the third-last merge point for the same reason as FracMark: the two newer points
        /// do not yet have SlopeA2. Both outputs are NaN and the result is false until three merge
        /// points exist.
        /// </summary>
        public bool GetCurrent(out float value, out float slope) 
        {
            value = slope = float.NaN;
            if (merges.Count < 3) return false;
            MergePoint mp1 = merges[merges.Count - 3];
            value = mp1.value;
            slope = mp1.SlopeA2;
            return true;
        }

        /// <summary>
        /// Confirmation threshold. It is recomputed as ten times the mean absolute step between
        /// neighbouring merge values while no peak is open. It is the minimum rise or fall used to
        /// accept starts, apexes, turning points and shoulders. For example, a mean step of 0.02
        /// gives 0.2.
        /// </summary>
        private float confirmH5;
        /// <summary>
        /// Fraction of a range's length that Evl uses as the minimum sample distance from an
        /// extreme. For example, a 200-sample range gives a distance of 30.
        /// </summary>
        const float evlf = 0.15f;
        public float ConfirmH5 { get { return this.confirmH5; } set { this.confirmH5 = value; } }
        #endregion

        public Argument argu = new Argument();
        public Integral Integral = new Integral();
        /// <summary>
        /// Every MergePoint is created with merges.Count as its no. Index and no therefore always
        /// match, and the code relies on this when it indexes merges by no.
        /// </summary>
        private List<MergePoint> merges = new List<MergePoint>();
        /// <summary>
        /// Accumulates absolute steps between neighbouring merge values. The first 15 entries form
        /// the initial noise estimate, and more are added whenever no peak is open.
        /// </summary>
        private NumSum BaseWH = new NumSum();
        /// <summary>
        /// The last merge point taken as baseline. It is used by the flat-step test in TryPeak and
        /// by Notify, which stays silent while this is null.
        /// </summary>
        private MergePoint mpBase;
        /// <summary>
        /// &lt;null:平顶 true:新增正峰 false: 新增负峰&gt;
        /// 平顶与新峰不重叠
        /// </summary>
        private Nullable<bool> PkState = null;
        /// <summary>
        /// Start merge point of the peak being tracked and its current end candidate. mE stays null
        /// until the apex is confirmed.
        /// </summary>
        private MergePoint mS, mE;
        /// <summary>
        /// Highest and lowest merge points seen since the start. These are used to confirm the apex
        /// and the valley after it.
        /// </summary>
        private MergePoint pMaxY, pMinY;
        /// <summary>
        /// Set to 1 while moving toward a maximum and to -1 while moving toward a minimum. For a
        /// positive peak, 1 means before the apex. For a negative peak, -1 means before the apex.
        /// </summary>
        private int status;
        /// <summary>
        /// Level used to split touching opposite-polarity peaks vertically. make_vbsv sets it, and
        /// locate uses it when vbs is true.
        /// </summary>
        private float vbsv;//vertical baseline seperate value
        /// <summary>
        /// Sliding window of raw values for the median filter. It is trimmed to argu.filter
        /// entries, and Init sets argu.filter to 1.
        /// </summary>
        private List<float> smw = new List<float>();
        /// <summary>
        /// Lower bound for FindStart's backward search. It is set when a stalled peak is dropped
        /// and when TryPeak rejects a flat step, so the same region is not searched again.
        /// </summary>
        private MergePoint mpFindEnd;
        #endregion

        public const int JXRY = 5;
        public mycdf CDF;

        /// <summary>
        /// Automatically detected peaks in the order they were appended. Shoulders found ahead of a
        /// main peak are added before it and those behind it after.
        /// </summary>
        public ArrayList jpeaks = new ArrayList();
        public ArrayList Error = new ArrayList();//peak型

        public ArrayList smooth = new ArrayList();
        private int N = 0;
        private bool succ_init = false;
        private NumSum ns = new NumSum();
        /// <summary>
        /// Only stores the data object. Init must run before analysis produces peaks.
        /// </summary>
        public analyse(mycdf cdf)
        {
            CDF = cdf;
        }

        /// <summary>
        /// 获得当前积分参数
        /// </summary>
        #region SetPara
        private ProgPara CurTimePP = null, FutureTPP = null;
        /// <summary>
        /// argu.freq is samples per second, as Seconds shows, so this is samples per minute. Times
        /// elsewhere in the class are therefore in minutes.
        /// </summary>
        public float Freq60 { get { return argu.freq * 60.0f; } }
        /// <summary>
        /// True when the peak is in either the detected list or the judging list.
        /// </summary>
        public bool Contain(peak peak) { int i; return (i = jpeaks.IndexOf(peak)) >= 0 || (i = mpeaks.IndexOf(peak)) >= 0; }
        #endregion
        /// <summary>
        /// Returns the second-largest peak height. For a positive peak the height is the apex Y.
        /// For a negative peak it is the higher of its two boundary Ys. Heights 3, 7 and 5 sort to
        /// 3, 5, 7, which gives 5. With zero or one peak, MaxV is returned.
        /// </summary>
        public float Height2th
        {
            get
            {
                float[] hs = new float[0];
                for (int i = 0; i < jpeaks.Count; i++)
                {
                    peak pk = jpeaks[i] as peak;
                    float v = pk.Positive ? pk.pkv.Y : Math.Max(pk.pf1v.Y, pk.pf2v.Y);
                    g.Append(ref hs, v);
                }
                if (hs.Length <= 1) return MaxV;
                Array.Sort<float>(hs);
                return hs[hs.Length - 2];
            }
        }
        /// <summary>
        /// 总采样时间长度
        /// </summary>
        public float Seconds { get { return smooth.Count / argu.freq; } }
        /// <summary>
        /// Minutes covered by the smoothed data.
        /// </summary>
        public float Minutes { get { return smooth.Count / Freq60; } }
        private float minV, maxV;
        public float MinV { get { return this.minV; } set { this.minV = value; } }
        public float MaxV { get { return this.maxV; } set { this.maxV = value; } }

        /// <summary>
        /// Converts minutes to a sample index by rounding and clamps the result to the smoothed
        /// range. NaN or infinite inputs give 0. At 10 samples per second, 0.5 minutes is 0.5 × 600
        /// = 300.
        /// </summary>
        public int RetXn(float time)
        {
            if (float.IsNaN(argu.freq) || float.IsNaN(time) || float.IsInfinity(time)) return 0;
            int n = Convert.ToInt32(time * Freq60);
            g.Confine(ref n, 0, smooth.Count - 1);
            return n;
        }
        /// <summary>
        /// Indices past the end of the smoothed data give NaN instead of a value.
        /// </summary>
        public float RetY(int index) { if (index >= smooth.Count) return float.NaN; return (float)smooth[index]; }
        public float RetY(float time) { return RetY(RetXn(time)); }
        /// <summary>
        /// X is in minutes and Y is the smoothed value.
        /// </summary>
        public PointF RetDot(int index) { float x = index / Freq60, y = RetY(index); return new PointF(x, y); }

        /// <summary>
        /// Working copy of the detected peaks. All manual commands in Execute read and change this
        /// list and leave jpeaks alone.
        /// </summary>
        public ArrayList mpeaks = new ArrayList();//judging
        public Group[] groups = new Group[0];
        /// <summary>
        /// Resets all detection state and the program-parameter cursor. The return value is false
        /// only when g.General is off, in which case argu.FROM is set to 1000 and no parameters are
        /// loaded. With only_smooth, the exchange is skipped and initialisation counts as done.
        /// </summary>
        public bool Init(bool only_smooth)
        {
            N = 0;
            smooth.Clear(); jpeaks.Clear();
            MinV = float.MaxValue; MaxV = float.MinValue;
            merges.Clear(); ns.Reset();
            Error.Clear();
            argu.filter = 1;
            // argu.FROM becomes the number of samples inside the lock time. For example, 10
            // samples per second and a lock time of 0.5 minutes gives 300.
            argu.FROM = Convert.ToInt32(argu.freq * Integral.LockTime * 60.0f);
            BaseWH = new NumSum();
            ConfirmH5 = 0;
            PkState = null;
            mS = mE = mpBase = mpFindEnd = null;
            smw.Clear();
            lstpkN = -1;
            // Keeps the current identifier but drops the handler, which turns notifications off.
            InitFractions(this.frac_id, null);
            succ_init = false;
            if (only_smooth) succ_init = true;
            else if(g.General)
            {
                // Repeats the exchange through g.ETExecute_2 until it returns true, Out02.ok is
                // set and Out02.version is negative. The loop only exits through the break, so a
                // failing exchange keeps retrying and keeps showing the message boxes.
                while (true)
                {
                    // 检测 key
                    In02.time = DateTime.Now.Ticks;
                    In02.version = (float)g.Version;
                    In02.JXRY = JXRY;
                    In02.WinLength = 5;
                    In02.freq = argu.freq;
                    In02.LockSeconds = argu.LockSeconds;
                    byte[] param = In02.Bytes;
                    // Initial capacity of the reply buffer. The call updates length, and the
                    // buffer is trimmed to it before parsing.
                    UInt32 length = 17;
                    byte[] outdata = new byte[length];
                    if (g.ETExecute_2(param, outdata, ref length))
                    {
                        Array.Resize(ref outdata, (int)length);
                        Out02.Parse(outdata);
                        if (!Out02.ok)
                        {
                            g.Reset();
                            MessageBox.Show(myTxt.Prinolio.KeyOut, myTxt.Prinolio.WorkStation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        if (Out02.version >= 0)
                        {
                            g.Reset();
                            MessageBox.Show(myTxt.Prinolio.KeyVersion + Out02.version, myTxt.Prinolio.WorkStation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            continue;
                        }
                        succ_init = true;
                        break;
                    }
                }
            }
            else
            {
                argu.FROM = 1000; return false;
            }
            // Program segments are rearranged before the cursor picks the segment covering time 0
            // and the next one to start. argu is then filled from the current segment.
            Integral.RearrangTime();
            CurTimePP = GetCurrentTPP(0); FutureTPP = GetFutureTPP(0);
            ToArgument(CurTimePP);
            return true;
        }
        /// <param name="sampling">是否采样状态</param>
        public void Analysis(bool sampling, ArrayList dots, bool only_smooth)
        {
            // Without g.General, only smoothing runs. If initialisation has not succeeded, this
            // call runs Init and returns. Because Init resets N to 0, the next call processes the
            // whole series from the start.
            if (!g.General) only_smooth = true; else { if (!succ_init) { Init(false); return; } }

            // A null series clears the smoothed data but leaves peaks and merge points in place.
            if (dots == null) { smooth.Clear(); }
            else AutoAnalysis(sampling, dots, only_smooth);
        }
        /// <summary>
        /// Run after a whole series has been analysed. It first applies baseline processing to
        /// peaks not yet handled, then removes peaks whose absolute height or area is below the
        /// limits saved at their apex merge point. The list is copied first so that removal does
        /// not disturb the iteration.
        /// </summary>
        public void OpenFileFinish(bool finish)
        {
            if (!g.General || !succ_init) return;
            NewPeakProc();
            peak[] ps = new peak[jpeaks.Count];
            for (int i = 0; i < ps.Length; i++) ps[i] = jpeaks[i] as peak;
            foreach (peak peak in ps) if (Math.Abs(peak.height) < merges[peak.pk_no].pp.MinHeight || peak.area < merges[peak.pk_no].pp.MinArea) jpeaks.Remove(peak);
        }
        /// <summary>
        /// Returns the first segment whose range contains the time, or null if none does.
        /// </summary>
        private ProgPara GetCurrentTPP(float time)
        {
            for (int i = 0; i < Integral.pps.Length; i++) if (Integral.pps[i].Contain(time)) return Integral.pps[i];
            return null;
        }
        /// <summary>
        /// Returns the first segment, in array order, that starts strictly after the time, or null
        /// if none does.
        /// </summary>
        private ProgPara GetFutureTPP(float time)
        {
            for (int i = 0; i < Integral.pps.Length; i++) if (Integral.pps[i].TimeA > time) return Integral.pps[i];
            return null;
        }
        /// <summary>
        /// Starts from the global integral settings and clears Hold, Tail and Lock, then lets the
        /// segment override them. Merge is the number of samples averaged per merge point: WidthT ×
        /// freq / 15, rounded and at least 1. For example, WidthT 3 at 10 samples per second gives
        /// 2. Slope is clamped to the range 0.0001 to 1000.
        /// </summary>
        private void ToArgument(ProgPara pp)
        {
            argu.WidthT = Integral.WidthT; argu.Slope = Integral.Slope; argu.MinHeight = Integral.MinHeight; argu.MinArea = Integral.MinArea;
            argu.Drift = Integral.Drift;
            argu.Shoulder = Integral.Shoulder; argu.DtcNegtive = Integral.DtcNegtive;
            argu.Hold = argu.Tail = argu.Lock = false;
            if (pp != null) argu.From(pp);
            float vt = argu.WidthT * argu.freq / 15;
            argu.Merge = Math.Max(1, Convert.ToInt32(vt));
            argu.Slope = Math.Max(argu.Slope, 0.0001f); argu.Slope = Math.Min(argu.Slope, 1000);
        }
        /// <summary>
        /// Moves the segment cursor forward as time grows. With no current segment, it waits until
        /// the next one starts. With a current segment, it waits for TimeB, then either switches to
        /// the next segment or clears the cursor. argu is reloaded only when a segment becomes
        /// current.
        /// </summary>
        private void GetProgPara(float time)
        {
            if (CurTimePP == null)
            {
                if (FutureTPP == null) return;
                if (time < FutureTPP.TimeA) return;
                CurTimePP = FutureTPP; FutureTPP = GetFutureTPP(time);
            }
            else
            {
                if (time < CurTimePP.TimeB) return;//Late
                if (FutureTPP == null || time < FutureTPP.TimeA) { CurTimePP = null; return; }
                CurTimePP = FutureTPP; FutureTPP = GetFutureTPP(time);
            }
            ToArgument(CurTimePP);
        }

        #region 时间序重新分析
        /// <summary>
        /// Processes every sample from N to the end of dots. N persists across calls, so repeated
        /// calls with a growing list continue where the last call stopped. Each sample is smoothed,
        /// every argu.Merge samples form a merge point, and the state machine then acts on the
        /// third-last point mp1, using the newest point mp as lookahead.
        /// </summary>
        public void AutoAnalysis(bool sampling, ArrayList dots, bool only_smooth)
        {
            while (N < dots.Count)
            {
                MergePoint mp;
                float value;
                #region 得中位数
                int n = N++;
                // Only new indices are filtered. Indices already in smooth after a reset of N
                // reuse their stored values.
                if (n >= smooth.Count)
                {
                    smw.Add((float)dots[n]);
                    while (smw.Count > argu.filter) smw.RemoveAt(0);
                    // Takes the median of the window by sorting a copy and picking index Length/2,
                    // which is the upper middle for even counts. A window of 4, 1, 3 sorts to 1,
                    // 3, 4 and gives 3.
                    float[] all = smw.ToArray(); Array.Sort<float>(all);
                    smooth.Add(all[all.Length / 2]);// take the median
                }
                MergePoint lstmp = null;
                #endregion
                value = (float)smooth[n];
                MaxV = Math.Max(MaxV, value); MinV = Math.Min(MinV, value);
                if (only_smooth) continue;
                #region  合并点
                ns.Add(value);
                // Samples are summed until argu.Merge have been collected, and their average
                // becomes one merge point. With Merge 3 at n = 8, the point covers samples 6 to 8.
                if (ns.Num < argu.Merge) continue;
                float val = ns.Average_Reset();
                mp = new MergePoint(merges.Count, n - argu.Merge + 1, n, val);
                merges.Add(mp);
                // Each point's slope is the forward slope toward the next point, so a point's
                // slope is known only once its successor exists.
                if (merges.Count >= 2) { lstmp = merges[merges.Count - 2]; lstmp.slope = gSlope(lstmp, mp); }
                float x = mp.CenterN / Freq60;
                // The argument set in force at the point's centre time is copied into the point,
                // which lets later steps use the settings that applied at each location.
                GetProgPara(x); mp.pp.From(argu);
                if (merges.Count < 3) continue;
                MergePoint mp1 = merges[merges.Count - 3];
                // The centred slope of mp1 averages its forward slope with that of the following
                // point. This is why analysis lags two points behind the newest one.
                mp1.SlopeA2 = (mp1.slope + lstmp.slope) / 2;
                #endregion
                #region 初始化&判断基线&判断峰开始
                // The first 15 usable points only build the noise estimate. Each one is also taken
                // as the baseline point.
                if (BaseWH.Num < 15) { BaseWH.Add(Math.Abs(val - lstmp.value)); ConfirmH5 = 10 * BaseWH.Average; mpBase = mp; continue; }
                if (x < Integral.LockTime) mp.pp.Lock = true;
                // Inside the lock time or a locked segment, any open peak is closed as a normal
                // end and an end event is sent. All tracking is then dropped.
                if (mp.pp.Lock) { if (PkState != null && mS != null && mE != null) { proc(false, true, false, true, null, mp, false); Notify(Convert.ToInt32(mp1.CenterN), x, (bool)PkState, false, val); } PkState = null; mS = mE = null; }
                else if (PkState == null && !argu.Lock)
                {
                    #region 起点开始 负起点开始
                    // The start search never reaches back past the end of the last detected peak.
                    int backEnd = jpeaks.Count == 0 ? 0 : (jpeaks[jpeaks.Count - 1] as peak).n2_no;//放弃当前值前的所有merge点
                    // Positive starts are tried first. Negative starts are tried only if no
                    // positive start was found and negative detection is on.
                    MergePoint sp = FindStart(backEnd, mp1.no, true);//true代表正峰
                    if (sp != null) { PkState = true; mS = sp; }
                    if (PkState == null && argu.DtcNegtive)
                    {
                        sp = FindStart(backEnd, mp1.no, false);
                        if (sp != null) { PkState = false; mS = sp; }
                    }
                    if (PkState != null)
                    {
                        // Tracking begins with the newest point as both extremes, and status
                        // points toward the apex.
                        mE = null; pMaxY = pMinY = mp; status = PkState == true ? 1 : -1;
                        Notify(Convert.ToInt32(mp1.CenterN), x, (bool)PkState, true, val);
                    }
                    else if (!argu.Lock)
                    {
                        // While no peak is open, the noise estimate and threshold keep adapting to
                        // the baseline.
                        BaseWH.Add(Math.Abs(val - lstmp.value));
                        ConfirmH5 = 10 * BaseWH.Average;
                    }
                    #endregion
                }
                else if (PkState != null)
                {
                    bool positive = (bool)PkState;
                    // Stall check before the apex is confirmed. If the start is more than 75
                    // points old and none of the last 75 points has an absolute slope at least its
                    // own Slope setting, the peak is abandoned without output. mpFindEnd then
                    // blocks searching back into that region.
                    if (positive && status == 1 || !positive && status == -1)
                        if (mS.no + 75 < mp.no)
                        {
                            bool cf = true; for (int j = 1; j <= 75; j++) { MergePoint m = merges[mp.no - j]; try { if (Math.Abs(m.slope) >= Math.Abs(m.pp.Slope)) { cf = false; break; } } finally { if (m != null) m.Dispose(); } }
                            if (cf) { PkState = null; mpFindEnd = mp; continue; }
                        }
                    bool aflcs = false, forcedS = false; MergePoint newS = null;
                    #region 停止寻找新峰
                    // An argument lock before the apex drops the open peak without building it.
                    if (positive && status == 1 || !positive && status == -1) if (argu.Lock) { PkState = null; continue; }
                    #endregion
                        if (positive)
                        {
                            // The running extremes are tracked in both phases. The apex is
                            // confirmed only once the maximum lies before mp1 and the current
                            // value has fallen at least ConfirmH5 below it. At that point, status
                            // flips, the current point becomes the end candidate and valley, and
                            // an apex event with a null start is sent.
                            if (status == 1 && val > pMaxY.value) pMaxY = mp;
                            if (status == -1 && val < pMinY.value) pMinY = mp;
                            if (status == 1 && pMaxY.no < mp1.no && pMaxY.value - val >= ConfirmH5)
                            { status = -1; mE = pMinY = mp; Notify(Convert.ToInt32(mp1.CenterN), x, positive, null, val); }//极大值点确认
                        }
                        else
                        {
                            // Mirror of the positive case: a minimum confirmed by a rise of
                            // ConfirmH5 ends the descent of a negative peak.
                            if (status == -1 && val < pMinY.value) pMinY = mp;
                            if (status == 1 && val > pMaxY.value) pMaxY = mp;
                            if (status == -1 && pMinY.no < mp1.no && val - pMinY.value >= ConfirmH5) { status = 1;mE=pMaxY = mp;Notify(Convert.ToInt32(mp1.CenterN), x, positive, null, val); }//极小值点确认
                        }
                    #region 平顶 | 负峰
                    // After the apex, a new start between the extreme and mp1 means a second peak
                    // begins before this one has returned to baseline.
                    if (positive && status == -1 || !positive && status == 1)
                    {
                        if (argu.Lock) forcedS = true;
                        newS = FindStart(positive ? pMaxY.no : pMinY.no, mp1.no, positive);
                        if (aflcs = newS != null)
                        {//各种情况皆已满足
                            Notify(Convert.ToInt32(mp1.CenterN), x, positive, true, val);
                            MergePoint yValue = positive ? pMaxY : pMinY;
                            // Vertical splitting is attempted only where negative detection is
                            // enabled at the apex or at the end candidate. The band between apex
                            // and end candidate is shrunk by ConfirmH5 on each side, and vbsv must
                            // fall strictly inside it.
                            if (yValue.pp.DtcNegtive || mE.pp.DtcNegtive)
                            {
                                make_vbsv(positive);
                                float win2 = vbsv + vbsv;
                                float max = Math.Max(yValue.value, mE.value) - ConfirmH5;
                                float min = Math.Min(yValue.value, mE.value) + ConfirmH5;
                                if (min < vbsv && vbsv < max)//判环境包含分割线于终起点之间
                                {
                                    // The band is divided into fifths, and three placements of
                                    // vbsv are handled: near the apex side, near the far side, or
                                    // in the middle. field collects the first contiguous run of
                                    // merge indices from the apex to mE whose values fall in a
                                    // window. The window is mirrored around vbsv through win2 = 2
                                    // × vbsv. For example, vbsv 5 and max 6 give the window 4 to
                                    // 6.
                                    float vs5 = (max - min) / 5; List<int> field = new List<int>();
                                    if (positive && vbsv >= max - vs5 || !positive && vbsv <= min + vs5)
                                    {
                                        for (int i = yValue.no; i <= mE.no; i++) if (positive && win2 - max <= merges[i].value && merges[i].value <= max || !positive && min <= merges[i].value && merges[i].value <= win2 - min) field.Add(i); else if (field.Count != 0) break;
                                        if (field.Count >= 1)
                                        {
                                            MergePoint mpHorz = breakpoint(field);
                                            // When the run has a single index, breakpoint returns
                                            // null, and cut picks the field point nearest vbsv
                                            // instead.
                                            cut(sampling, positive, field[0], field[field.Count - 1], mpHorz, mp); continue;
                                        }
                                    }
                                    else if (positive && vbsv <= min + vs5 || !positive && vbsv >= max - vs5)
                                    {
                                        for (int i = yValue.no; i <= mE.no; i++) if (positive && min <= merges[i].value && merges[i].value <= win2 - min || !positive && win2 - max <= merges[i].value && merges[i].value <= max) field.Add(i); else if (field.Count != 0) break;
                                        if (field.Count >= 1)
                                        {
                                            MergePoint mpHorz = breakpoint(field);
                                            if (mpHorz != null)
                                            {
                                                // In this placement a split happens only if
                                                // breakpoint finds a flat point. Otherwise detection
                                                // falls through to the parallel end handling.
                                                cut(sampling, positive, -1, -1, mpHorz, mp); continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = yValue.no; i <= mE.no; i++) if (min + vs5 < merges[i].value && merges[i].value < max - vs5) field.Add(i); else if (field.Count != 0) break;
                                        if (field.Count >= 1)
                                        {
                                            MergePoint mpHorz = breakpoint(field);
                                            cut(sampling, positive, field[0], field[field.Count - 1], mpHorz, mp); continue;
                                        }
                                    }
                                }
                            }
                        }
                        #region 平行
                        // With no new start and the end candidate older than mp1, the peak is
                        // ended in either of two cases. The first is when the gap since the end
                        // candidate is at least 75 points and at least as long as the rise. The
                        // second is when a non-sampling run has reached its last full merge group.
                        // Otherwise the end candidate moves later while the signal keeps falling
                        // steeply below it.
                        if (!aflcs && !forcedS && mE.no < mp1.no)
                        {
                            int gap = mp.no - mE.no;
                            if (gap >= 75 && gap >= mE.no - mS.no || !sampling && n + argu.Merge >= dots.Count)
                            {
                                forcedS = true;
                                Notify(Convert.ToInt32(mp1.CenterN), x, positive, false, val);
                            }
                            else if (positive && mp1.slope <= -argu.Slope && lstmp.slope <= -argu.Slope && mE.value > lstmp.value || !positive && mp1.slope >= argu.Slope && lstmp.slope >= argu.Slope && mE.value < lstmp.value) mE = lstmp;
                        }
                        #endregion
                    }
                    #endregion
                    // Builds the peak if an end was forced or a new start was found. In the
                    // new-start case, tracking restarts from that start with mp as the extreme.
                    proc(false, sampling, newS != null, forcedS, newS, mp, true);
                }
                #endregion
            }
        }
        /// <summary>
        /// Finds a flat split point inside a run of merge indices. Points are sorted by absolute
        /// centred slope, and the first fifth is scanned for one whose value lies within the middle
        /// three fifths of the run's value range. With fewer than five indices that fifth is empty
        /// and the result is null. Seven indices check only one point.
        /// </summary>
        private MergePoint breakpoint(List<int> field)
        {
            if (field.Count <= 1) return null;
            field.Sort();
            List<SPoint> slps = new List<SPoint>(); float max = float.MinValue, min = float.MaxValue;
            for (int i = 0, n; i < field.Count; i++)
            {
                n = field[i];
                slps.Add(new SPoint(n, Math.Abs(merges[n].SlopeA2)));
                max = Math.Max(max, merges[n].value);
                min = Math.Min(min, merges[n].value);
            }

            float vv5 = (max - min) / 5;
            min = min + vv5; max = max - vv5;
         
            int d15 = slps.Count / 5;
            slps.Sort();
            for (int i = 0, n; i < d15; i++)
            {
                n = slps[i].n;
                float v = merges[n].value;
                if (min < v && v < max) return merges[n];
            }
            return null;
        }
        private void make_vbsv(bool positive)
        {
            // Starts from the extreme smoothed sample in the start point's span: the lowest for a
            // positive peak, the highest for a negative one.
            vbsv = (float)smooth[locate(false, mS, !positive)];
            if (jpeaks.Count == 0) return;
            peak pk = jpeaks[jpeaks.Count - 1] as peak;
            // If the previous peak has the same polarity and either ends within 15 points of this
            // start at a level within ConfirmH5, or is at least three times longer than the gap,
            // the level is pushed to the more extreme start of that chain of touching peaks. This
            // walks back while each earlier peak ends where the next one began.
            if (pk.Positive == positive && ((Math.Abs(mS.no - pk.n2_no) <= 15 && Math.Abs(mS.value - pk.n2v.Y) <= ConfirmH5) || pk.n2_no - pk.n1_no >= 3.0f * (mS.no - pk.n2_no)))
            {
                if (positive && pk.n1v.Y < vbsv || !positive && pk.n1v.Y > vbsv) vbsv = pk.n1v.Y;
                int v = pk.n1_no;
                for (int i=jpeaks.Count-2;i>=0;i--)
                {
                    using (peak p = jpeaks[i] as peak)
                    {
                        if (p.Positive == positive && p.n2_no == v)
                        {
                            v = p.n1_no;
                            if (positive && p.n1v.Y < vbsv || !positive && p.n1v.Y > vbsv) vbsv = p.n1v.Y;
                        }
                        else break;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the current peak at the split. The split is either the flat point found by
        /// breakpoint, or the field point whose value is nearest vbsv, in which case the vbs-based
        /// sample choice is used. A positive peak without negative detection stops there. Otherwise
        /// tracking continues as an opposite-polarity peak that starts at the split and has pM as
        /// its first extreme and end candidate.
        /// </summary>
        private void cut(bool sampling, bool positive, int top, int end, MergePoint mpHorz, MergePoint pM)
        {
            if (mpHorz != null)
            {
                mE = mpHorz;
                proc(false, sampling, false, true, null, null, false);
            }
            else
            {
                List<SPoint> list = new List<SPoint>();
                for (int i = top; i <= end; i++)
                    list.Add(new SPoint(i, Math.Abs(merges[i].value - vbsv)));
                list.Sort();
                mE = merges[list[0].n];
                proc(true, sampling, false, true, null, null, false);
            }
            if (positive && !mE.pp.DtcNegtive)//正峰用完
                PkState = null;
            else
            {
                PkState = !positive;mS = mE;status = positive?1:-1;
                if (positive) pMaxY = pM; else pMinY = pM;
                mE = pM;//新原点为负顶点
            }
        }
        /// <summary>
        /// Builds and stores the peak from mS to mE when a new start or a normal end applies, which
        /// requires PkState to be set. With Shoulder on, positive peaks are first searched for
        /// leading and trailing shoulders. Leading shoulders are added before the main peak and
        /// trailing ones after, and Recheck moves mS and mE inward to the remaining main section.
        /// </summary>
        private void proc(bool vbs, bool sampling, bool newPeak, bool normalEnd, MergePoint mpNewS, MergePoint pM, bool final)
        {
            peak pk = null;
            if (newPeak || normalEnd)
            {
                if (PkState.Value)
                {
                    List<peak> rewind = null;
                    if (argu.Shoulder)
                    {
                        rewind = Recheck(vbs, true, ref mS, ref pMaxY);
                        for (int i = 0; i < rewind.Count; i++) jpeaks.Add(rewind[i]);
                        rewind = Recheck(vbs, false, ref pMaxY, ref mE);
                    }
                    // When trailing shoulders exist, the main peak is built like a shoulder,
                    // ending exactly at its end point rather than at a located sample.
                    if (argu.Shoulder && rewind.Count != 0) pk = TryPeak(vbs, true, true, mS, mE);
                    else pk = TryPeak(vbs, null, true, mS, mE);
                    if (pk != null) jpeaks.Add(pk);
                    if (argu.Shoulder)
                    {
                        for (int i = 0; i < rewind.Count; i++) jpeaks.Add(rewind[i]);
                    }
                }
                else
                {
                    pk = TryPeak(vbs, null, false, mS, mE);
                    if (pk != null) jpeaks.Add(pk);
                }
                // During sampling, baseline processing runs at once for each new peak. Otherwise
                // it waits for OpenFileFinish.
                if (pk != null && sampling) NewPeakProc();
            }
            if (final)
            {
                // With final set, a built peak hands over to the new start. If no peak could be
                // built, tracking stops. A normal end makes the end point the new baseline point.
                if (newPeak) { if (pk != null) { mS = mpNewS; mE = null; pMaxY = pMinY = pM; status = (bool)PkState ? 1 : -1; } else PkState = null; }
                else if (normalEnd) { mpBase = mE; PkState = null; }
            }
        }
        /// <summary>
        /// Searches backward from pM_2 toward backEnd (or mpFindEnd, if later) for the best start.
        /// For a positive peak, that is the lowest point lying at least ConfirmH5 below the point
        /// two ahead whose centred slope and chord slope to that point both reach argu.Slope.
        /// Negative peaks mirror this. The search stops at locked points, and for negative peaks
        /// also where negative detection is off.
        /// </summary>
        private MergePoint FindStart(int backEnd, int pM_2, bool positive)
        {
            backEnd = Math.Max(backEnd, mpFindEnd != null ? mpFindEnd.no : 0);
            float value0 = merges[pM_2 + 2].value;
            MergePoint mpA = null;
            if (positive)
                for (int i = pM_2; i >= backEnd; i--)
                {
                    if (merges[i].pp.Lock) break;   // i 不狩猎锁住时
                    if (value0 - merges[i].value >= ConfirmH5 && merges[i].SlopeA2 >= argu.Slope && gSlope(merges[i], merges[pM_2 + 2]) >= argu.Slope)
                        if (mpA == null || merges[i].value < mpA.value) mpA = merges[i];
                }
            if (!positive)
                for (int i = pM_2; i >= backEnd; i--)
                {
                    if (merges[i].pp.Lock || !merges[i].pp.DtcNegtive) break;
                    if (merges[i].value - value0 >= ConfirmH5 && merges[i].SlopeA2 <= -argu.Slope && gSlope(merges[i], merges[pM_2 + 2]) <= -argu.Slope)
                        if (mpA == null || merges[i].value > mpA.value) mpA = merges[i];
                }
            return mpA;
        }
        #endregion

        #region 二次处理
        #region 各个逻辑过程
        /// <param name="up">注意从上到下！</param>
        private List<peak> Recheck(bool vbs, bool up, ref MergePoint from, ref MergePoint to)
        {
            float upsl_persent = 1 - argu.shoulderK;
            List<peak> pks = new List<peak>(); int i;
            peak pk;
            MergePoint stmp = from, ttmp = to;
            float slopeK = 5f, ab_slopeK = 5.0f;
            bool stop = false;
            if (up)
            {
                // Moves the base to the lowest point on the flank. The <= comparison means ties
                // move it later.
                for (i = from.no + 1; i < to.no; i++) if (merges[i].value <= from.value) from = merges[i];
                while (true)
                {
                    MergePoint maxMP = null, decMP = null;for (i = from.no + 15; i < to.no; i++)
                    {
                        MergePoint mp = merges[i];
                        float slope = mp.tangent = (mp.value - from.value) / (mp.no - from.no);
                        float al_slope = slope;
                        if (decMP == null)
                        {
                            if (maxMP == null || al_slope >= maxMP.tangent) maxMP = mp;
                            if (al_slope <= upsl_persent*maxMP.tangent) decMP = mp;
                        }
                        else
                        {
                            if (al_slope < decMP.tangent) decMP = mp;
                            if (al_slope >= (maxMP.tangent + decMP.tangent) / 2)
                            {
                                pk = TryPeak(vbs, true, true, (pks.Count == 0 ? stmp : merges[pks[pks.Count - 1].n2_no]), decMP);
                                // A candidate is rejected when its peak fails, is below the height
                                // or area limits, or has a dip that is still steep while differing
                                // only slightly from the maximum. The scan then resets and
                                // continues.
                                if (pk == null || pk.height < merges[pk.pk_no].pp.MinHeight || pk.area < merges[pk.pk_no].pp.MinArea || decMP.tangent > from.pp.Slope * slopeK && maxMP.tangent - decMP.tangent < from.pp.Slope * ab_slopeK) { decMP = null; maxMP = null; continue; }
                                if (decMP.no + 15 >= to.no) { stop = true; break; }
                                pks.Add(pk); from = decMP; decMP = null; maxMP = null;
                            }
                        }
                    }
                    // When no more shoulders fit, the base steps one point forward and the scan
                    // repeats. It ends once fewer than 15 points remain before the peak top.
                    if (stop || from.no + 15 >= to.no) break;
                    from = merges[from.no + 1]; continue;
                }
                // The ref argument is left at the end of the last shoulder, so the main peak
                // starts there.
                if (pks.Count == 0) from = stmp;
                else from = merges[pks[pks.Count - 1].n2_no];
            }
            else
            {
                // Mirror for the trailing flank: tangents are measured backward from the lowest
                // point after the top, and shoulders are inserted at the front to keep time order.
                for (i = to.no - 1; i > from.no; i--) if (merges[i].value <= to.value) to = merges[i];
                while (true)
                {
                    MergePoint maxMP = null, decMP = null;for (i = to.no - 15; i > from.no; i--)
                    {
                        MergePoint mp = merges[i];
                        float slope = mp.tangent = (mp.value - to.value) / (to.no - mp.no);
                        float al_slope = slope;
                        if (decMP == null)
                        {
                            if (maxMP == null || al_slope >= maxMP.tangent) maxMP = mp;
                            if (al_slope <= upsl_persent * maxMP.tangent) decMP = mp;
                        }
                        else
                        {
                            if (al_slope < decMP.tangent) decMP = mp;
                            if (al_slope >= (maxMP.tangent + decMP.tangent) / 2)
                            {
                                pk = TryPeak(vbs, false, true, decMP, (pks.Count == 0 ? ttmp : merges[pks[0].n1_no]));
                                if (pk == null || pk.height < merges[pk.pk_no].pp.MinHeight || pk.area < merges[pk.pk_no].pp.MinArea || decMP.tangent > from.pp.Slope * slopeK && maxMP.tangent - decMP.tangent < from.pp.Slope * ab_slopeK) { decMP = null; maxMP = null; continue; }
                                if (from.no + 15 >= decMP.no) { stop = true; break; }
                                pks.Insert(0, pk); to = decMP; decMP = null; maxMP = null;
                            }
                        }
                    }
                    if (stop || from.no + 15 >= to.no) break;
                    to = merges[to.no - 1]; continue;
                }
                if (pks.Count == 0) to = ttmp;
                else to = merges[pks[0].n1_no];
            }
            return pks;
        }
        /// <summary>
        /// Builds a candidate peak between two merge points that are at least 15 points apart. With
        /// recheckUp set, the peak is a shoulder and its ends are taken from the point centres.
        /// Otherwise both ends are chosen by sample-level search.
        /// </summary>
        private peak TryPeak(bool vbs, bool? recheckUp, bool positive, MergePoint start, MergePoint end)
        {
            if (start == null || end == null || start.no >= end.no || end.no - start.no < 15) return null;

            peak decre =NewPeak(this, positive);
            if (recheckUp != null) { decre.n1 = recheckUp == true ? chk_merge_v(vbs, positive, ref start, end) : Convert.ToInt32(start.CenterN); decre.n2 = Convert.ToInt32(end.CenterN); }
            else { decre.n1 = chk_merge_v(vbs, positive, ref start, end); decre.n2 = locate(vbs, end, !positive); }

            if (!decre.Simplize(true)) return null;
            decre.n1_no = start.no; decre.n2_no = end.no;
            // The minimum area is 2 × ConfirmH5 × duration in seconds. ConfirmH5 0.1 over 600
            // samples at 10 per second gives 12.
            float t = end.CenterN - start.CenterN; float vC = 2 * ConfirmH5 * t; float vTT = vC / argu.freq;
            if (Math.Abs(decre.area) < vTT) return null; 
            int abs_pk_pkN = int.MaxValue;
            MergePoint mida = start;
            // Walks forward from the start while the centre gets closer to the apex sample, so
            // pk_no is the merge point nearest the apex.
            for (int i = start.no; i <= end.no; i++)
            {
                mida = merges[i];
                int abs = Math.Abs(decre.pkN - Convert.ToInt32(mida.CenterN));
                if (abs < abs_pk_pkN) { abs_pk_pkN = abs; decre.pk_no = i; }
                else break;
            }

            if (recheckUp != null)
            {//防止最好只有几十ms且峰的最高点钻入基线
                // Shoulder candidates need a height of at least twice the threshold.
                if (decre.height < 2 * ConfirmH5) return null;
            }
            else
            {
                float pkpos = merges[decre.pk_no].CenterN;
                float minAH = Math.Min(decre.n1v.Y, decre.n2v.Y), maxAH = Math.Max(decre.n1v.Y, decre.n2v.Y);
                float equalMin = (maxAH - minAH) / 100;
                // Detects a step rather than a hump: all interior values stay within the end
                // values' range plus a 1% margin. If the baseline point also sits in the top fifth
                // of that range (the bottom fifth for negative peaks), the candidate is dropped
                // and the start search is barred from going back before its end.
                bool equal = true; for (int i = decre.n1_no + 1; i < decre.n2_no; i++)
                {
                    float v = merges[i].value;
                    if (v > maxAH + equalMin || v < minAH - equalMin) { equal = false; break; }
                }
                if (equal)
                {
                    float vv5 = (maxAH - minAH) / 5;
                    if (positive && mpBase.value > maxAH - vv5 || !positive && mpBase.value < minAH + vv5)
                    { mpFindEnd = merges[decre.n2_no]; return null; }
                }
            }
            // Parameters are copied from the merge point where the apex walk stopped.
            decre.para.From(mida.pp);
            return decre;
        }
        /// <param name="top">肩的n_no
        /// 若尖锐突变会导致merges点中的个数不在于此峰中，但尖锐仍原，调用方会产生！pkn越界的错误</param> 
        private int chk_merge_v(bool vbs, bool positive, ref MergePoint start, MergePoint end)
        { 
            peak pk = null;int top = -1;MergePoint tMp = null;
            if (jpeaks.Count != 0) top = (pk = jpeaks[jpeaks.Count - 1] as peak).n2;
            if (top == -1) return locate(vbs, start, !positive);

            for (int i = merges.Count - 1; i >= 0; i--)
            {
                tMp = merges[i];
                if (tMp.pp.Lock) return locate(vbs, start, !positive);
                if (tMp.from <= top && top <= tMp.to) break;
            }
            if (tMp.no > start.no) return top;//若sv上次之肩在start之后，无需调整
            else if (tMp == start) return top;

            int sv = locate(vbs, start, !positive);
            int v0 = sv - top, v1 = pk.n2 - pk.n1, v2 = locate(vbs, end, !positive) - sv;
            float win = Math.Max(v1, v2);
            // The widest of the previous peak and the new span is compared with the gap. A ratio
            // of 3 or less keeps the independent start, for example widths 120 and 90 over a gap
            // of 50.
            if (win / v0 <= 3) return sv;//判断中位数与平缓的宽度比，若中位数分布在平缓内的可能性较大，取原中位数为准，否则，则以平缓的肩判中位数离division的中位数为准。

            int direct = 0;
            if (pk.Positive && positive) direct = -1;
            if (!pk.Positive && !positive) direct = 1;
            int begin = -1;
            if (Math.Abs(direct) == 1)
            {
                MergePoint[] mps = new MergePoint[start.no - tMp.no + 1];
                for (int i = tMp.no; i <= start.no; i++) mps[i - tMp.no] = merges[i];
                // For same-polarity neighbours, points between the old end and the start are
                // ordered, and start moves to the middle of the run sharing the first value. The
                // shared valley sample is then located inside it.
                Array.Sort(mps);if(direct==1)Array.Reverse(mps);
                int j, len = mps.Length;
                for (j = 1; j < len; j++) if (mps[j].value != mps[0].value) break;
                start = mps[j / 2];
                begin = locate(vbs, start, direct == 1);
            }


            if (begin < 0) return sv;
            if (top != begin)
            {
                // Every other peak whose baseline ended at the old end is moved to the new valley,
                // so peaks sharing a baseline stay consistent. Processing failures raise an
                // exception.
                foreach (peak point in jpeaks)
                {
                    if (point == pk || point.bk2 != pk.bk2) continue;
                    point.bk2 = begin;
                    if (!point.Process(true)) throw new Exception("chk_merge_v失败");
                }
                pk.n2 = pk.bk2 = pk.pf2 = begin;
                if (!pk.Process(true)) throw new Exception("chk_merge_v失败");
                pk.n2_no = start.no;
            }
            return begin;
        }
        /// <param name="maxY">当小于基线是此参数无意义</param>
        private int locate(bool vbs, MergePoint mPoint, bool maxY)
        {
            List<SPoint> argu = new List<SPoint>();
            if (vbs)
            {
                for (int i = mPoint.from; i <= mPoint.to; i++) argu.Add(new SPoint(i, Math.Abs(vbsv - (float)smooth[i])));
                argu.Sort(); return argu[0].n;
            }
            else
            {
                for (int i = mPoint.from; i <= mPoint.to; i++) argu.Add(new SPoint(i, (float)smooth[i]));
                argu.Sort(); return maxY ? argu[argu.Count - 1].n : argu[0].n;
            }
        }
        #endregion
        /// <summary>
        /// Finds the sample farthest above (max) or below the straight line joining the two end
        /// samples. The result is discarded when the deviation above is at most ConfirmH5, or when
        /// the deviation below is at least ConfirmH5. On failure tb is -1 and an empty point is
        /// returned.
        /// </summary>
        public PointF RetTB(bool max, int from, int to, ref int tb)
        {
            tb = -1;
            float lineFrom = RetY(from);
            float k = (RetY(to) - lineFrom) / (to - from);
            float delta = max ? float.MinValue : float.MaxValue;
            for (int i = from + 1; i < to; i++)
            {
                float line = lineFrom + k * (i - from);
                float differ = (float)smooth[i] - line;
                if (max && differ > delta) { delta = differ; tb = i; }
                if (!max && differ < delta) { delta = differ; tb = i; }
            }
            if (tb != -1)
            {
                int n = tb;
                MergePoint mp = merges.Find(x => x.from <= n && n <= x.to);
                if (max && delta <= ConfirmH5 || !max && delta >= ConfirmH5) tb = -1;
            }
            return tb < 0 ? new PointF() : RetDot(tb);
        }
        #endregion

        /// <returns>返回负数说明降读数 反则升</returns>
        public float key_slope(int from, int to)
        {
            float f = (float)smooth[from], t = (float)smooth[to];
            return (t - f) / Math.Abs(from - to);
        }
        #region 绝对计算数值

        /// <returns>按秒差</returns>
        private float abs_slope(int from, int to)
        {
            if (from == to) return float.MaxValue;
            float x = Math.Abs(from - to) / Freq60;
            float y = Math.Abs(RetY(from) - RetY(to));
            return y / x;
        }
        #endregion

        //当选择对象时调用
        public void mpeaks_from_jpeaks()
        {
            mpeaks.Clear();
            for (int i = 0; i < jpeaks.Count; i++) {
                peak l = jpeaks[i] as peak;
                peak f = l.JudgingClone();
                mpeaks.Add(f);
            }
            for (int i = 0; i < mpeaks.Count; i++)
            {
                peak mine = jpeaks[i] as peak;
                if (mine.MainPeak == null) continue;
                int k = jpeaks.IndexOf(mine.MainPeak);if (k == -1) continue;
                (mpeaks[i] as peak).MainPeak = mpeaks[k] as peak;
            }
            vs_pforn = null;
        }
        #region mpeaks处理
        /// <summary>
        /// 读取时调用进行精调
        /// </summary>
        private void NewPeakProc()
        {
            int no = jpeaks.Count - 1;
            List<peak> list = new List<peak>();
            for (int i = no; i >= 0; i--)
                if (lstpkN < (jpeaks[i] as peak).pkN) list.Insert(0, jpeaks[i] as peak);
                else break;
            for (int i = 0; i < list.Count; i++) NewPeakProc(list[i]);
            if (no >= 0) lstpkN = (jpeaks[no] as peak).pkN;
        }
        /// <summary>
        /// Factory for peaks. Derived classes can override it to supply their own peak type.
        /// </summary>
        protected virtual peak NewPeak(analyse analyse, bool positive)
        {
            return new peak(analyse, positive);
        }
        /// <summary>
        /// Routes a new peak to tail handling, hold handling or ordinary baseline fitting. Ordinary
        /// fitting gathers earlier same-polarity non-shoulder peaks chained by shared baseline
        /// starts, stops at the first held peak, and fits them together.
        /// </summary>
        private void NewPeakProc(peak npeak)
        {
            if (ppTail(npeak)) Tail(npeak);
            else if (ppHold(npeak)) Hold(npeak);
            else
            {
                List<peak> then = new List<peak>();
                int i = jpeaks.IndexOf(npeak);
                while (i >= 0)
                {
                    using (peak pk = jpeaks[i] as peak)
                    {
                        if (ppHold(pk)) break;
                        if (pk.Positive == npeak.Positive && !pk.Shoulder && (then.Count == 0 || pk.bk1 == then[0].bk1 || pk.bk2 == then[0].bk1))
                            then.Insert(0, pk);
                    }
                    i--;
                }
                lap(then, false);
            }
        }
        /// <summary>
        /// Caches whether every merge point under a positive peak has Tail set. Negative peaks
        /// never qualify.
        /// </summary>
        private bool ppTail(peak npeak)
        {
            if (!npeak.Positive) return false;
            if (npeak.ppTail != null) return (bool)npeak.ppTail;
            npeak.ppTail = true;
            for (int i = npeak.n1_no; i <= npeak.n2_no; i++)
                if (!merges[i].pp.Tail) { npeak.ppTail = false; break; }
            return (bool)(npeak.ppTail);
        }
        /// <summary>
        /// Caches whether every merge point under the peak has Hold set.
        /// </summary>
        private bool ppHold(peak npeak)
        {
            if (npeak.ppHold != null) return (bool)npeak.ppHold;
            npeak.ppHold = true;
            for (int i = npeak.n1_no; i <= npeak.n2_no; i++)
                if (!merges[i].pp.Hold) { npeak.ppHold = false; break; }
            return (bool)npeak.ppHold;
        }
        /// <summary>
        /// Collects the run of earlier tail peaks ending at this one and attaches them to the
        /// nearest preceding positive peak that is not a head, or to that peak's main peak if it is
        /// itself a tail. The main peak's baseline end is then extended to the new peak's end, and
        /// other peaks are adjusted to match.
        /// </summary>
        private void Tail(peak npeak)
        {
            List<peak> then = new List<peak>();
            then.Add(npeak); int i = jpeaks.IndexOf(npeak) - 1;
            while (i >= 0)
            {
                using (peak pk = jpeaks[i] as peak)
                {
                    if (pk.pkN < npeak.pkN && ppTail(pk)) then.Insert(0, pk);
                    else break;
                }
                i--;
            }
            int j = jpeaks.IndexOf(then[0]);

            if (j <= 0) return;
            peak pk2 = jpeaks[j - 1] as peak;
            if (!pk2.Positive || pk2.Head) return;
            peak pk3 = null;
            if (pk2.Tail)
            {
                pk3 = pk2.MainPeak;
                i = j - 1;
                while (i >= 0)
                {
                    peak pk = jpeaks[i] as peak;
                    try
                    {
                        if (pk3.pkN < pk.pkN) then.Insert(0, pk);
                        else break;
                    }
                    finally { if (pk != null) pk.Dispose(); }
                    i--;
                }
            }
            else pk3 = pk2;
            npeak.MainPeak = pk3; lap(then, true);
            int lstback = pk3.bk2; pk3.pf2 = pk3.bk2 = npeak.n2; pk3.Process(true);
            List<peak> fix = new List<peak>();
            for (i = 0; i < jpeaks.Count; i++) {
                peak pk = jpeaks[i] as peak;
                try
                {
                    if (pk3.pkN < pk.bk2 && pk.pkN < npeak.pkN)
                    {
                        pk.bk2 = npeak.n2; pk.Process(true);
                    }
                }
                finally { if (pk != null) pk.Dispose(); }
            }
        }
        /// <summary>
        /// Collects the run of consecutive held peaks, then earlier same-polarity non-shoulder
        /// peaks ending on the same baseline. All of them are fitted as one group with hold set.
        /// </summary>
        private void Hold(peak npeak)
        {
            List<peak> then = new List<peak>();
            then.Add(npeak); int i = jpeaks.IndexOf(npeak) - 1;
            while (i >= 0) {
                peak pk = jpeaks[i] as peak;
                try
                {
                    if (pk.Positive == npeak.Positive && pk.pkN < npeak.pkN && ppHold(pk)) then.Insert(0, pk);
                    else break;
                }
                finally { if (pk != null) pk.Dispose(); }
                i--;
            }
            int j = jpeaks.IndexOf(then[0]);
            if (0 < j)
            {
                i = j - 1;
                while (i >= 0) {
                    peak pk = jpeaks[i] as peak;
                    try {
                        if (!pk.Shoulder && pk.Positive == npeak.Positive && pk.bk2 == then[0].bk2) then.Insert(0, pk);
                    }
                    finally { if (pk != null) pk.Dispose(); }
                    i--;
                }
            }
            lap(then, true);
        }
        /// <summary>
        /// Slope in thousandths of a unit per second between two merge points taken in time order.
        /// Values 1.0 and 1.2 with centres 10 samples apart at 10 per second give 1000 × 0.2 × 10 /
        /// 10 = 200. Equal centres throw.
        /// </summary>
        private float gSlope(MergePoint mp1, MergePoint mp2)
        {
            if (mp1.CenterN == mp2.CenterN) throw new Exception("gSlope");
            if (mp1.CenterN > mp2.CenterN)
            {
                MergePoint temp = mp1; mp1 = mp2; mp2 = temp;
            }
            return 1000 * (mp2.value - mp1.value) * argu.freq / (mp2.CenterN - mp1.CenterN);
        }
        /// <summary>
        /// Fits shared baselines across a run of peaks. From each peak i, the end peak j whose
        /// chord from i's start to j's end has the lowest slope is chosen (the highest slope for
        /// negative peaks). Peaks i through j get that chord as baseline, and the scan resumes
        /// after j.
        /// </summary>
        private void lap(List<peak> peaks, bool hold)
        {
            if (peaks.Count <= 1) return;
            bool pv = peaks[0].Positive;
            for (int i = 0; i < peaks.Count; i++)
            {
                float slope = pv ? float.MaxValue : float.MinValue; int target = -1; ProgPara pps = peaks[i].para;
                float ahs = 0;
                // Drift is per minute and is converted to per sample. For example, 6 at 10 samples
                // per second gives 0.01. Without hold, a chord that does not reach this drift ends
                // the search.
                if (!hold && pps.Drift != 0f) { double fd = (double)pps.Drift; ahs = Convert.ToSingle(fd / 60.0 / argu.freq); }
                float key;
                for (int j = i; j < peaks.Count; j++)
                {
                    key = key_slope(peaks[i].pf1, peaks[j].pf2);
                    if (pv && key < slope)
                        if (j == i || pps.Drift == 0f || pps.Drift != 0f && key >= ahs)//该方法热指向从目标到最后一个峰的最慢升读数，不包含目标峰本身
                        { slope = key; target = j; }
                        else break;
                    if (!pv && key > slope)
                        if (j == i || pps.Drift == 0f || pps.Drift != 0f && key <= ahs)
                        { slope = key; target = j; }
                        else break;
                }
                List<peak> laps = new List<peak>();
                for (int j = i; j <= target; j++)
                {
                    peak npeak = peaks[j]; laps.Add(npeak);
                    int pf1 = peaks[i].pf1, pf2 = peaks[target].pf2;
                    bool changebsl = npeak.bk1 != pf1; npeak.bk1 = pf1;
                    if (!changebsl) changebsl = npeak.bk2 != pf2; npeak.bk2 = pf2;
                    // Only peaks whose baseline ends actually moved are reprocessed.
                    if (changebsl) npeak.Process(true);
                }
                i = target;
            }
        }
        #endregion

        /// <summary>
        /// Static exchange blocks, shared by every instance.
        /// </summary>
        private static In02 In02 = new In02();
        private static Out02 Out02 = new Out02();
        private static In03 In03 = new In03();
        private static Out03 Out03 = new Out03();
        /// <summary>
        /// Runs one manual command on the working list. After the same exchange loop as Init, the
        /// target samples are read from Out03, with NaN giving 0, and clamped to the data. Equal
        /// samples are refused, except for MoveV. Exceptions from a command are shown and make the
        /// result false, and the boundary cache is always cleared.
        /// </summary>
        public bool Execute(ManuCommand command, string unitY)
        {
            while (true)
            {
                // 检测 key
                In03.time = DateTime.Now.Ticks;
                In03.version = (float)g.Version;
                In03.time1 = command.time1;
                In03.time2 = command.time2;
                byte[] param = In03.Bytes;
                UInt32 length = 13;
                byte[] outdata = new byte[length];
                if (g.ETExecute_3(param, outdata, ref length))
                {
                    Array.Resize(ref outdata, (int)length);
                    Out03.Parse(outdata);
                    if (!Out03.ok)
                    {
                        g.Reset();
                        MessageBox.Show(myTxt.Prinolio.KeyOut, myTxt.Prinolio.WorkStation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    if (Out03.version >= 0)
                    {
                        g.Reset();
                        MessageBox.Show(myTxt.Prinolio.KeyVersion + Out03.version, myTxt.Prinolio.WorkStation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        continue;
                    }
                    break;
                }
            }
            int n1 = float.IsNaN(Out03.n1) ? 0 : Convert.ToInt32(Out03.n1);
            int n2 = float.IsNaN(Out03.n2) ? 0 : Convert.ToInt32(Out03.n2);
            g.Confine(ref n1, 0, smooth.Count - 1); g.Confine(ref n2, 0, smooth.Count - 1);

            if (n1 == n2 && command.style != ManualStyle.MoveV)
            {
                if (command.style != ManualStyle.Group) command.result = myTxt.Prinolio.ParaFail;
                return true;
            }
            // Most commands use an ordered range. MoveV and Split use the raw values, since
            // direction matters to them.
            int f = Math.Min(n1, n2), end = Math.Max(n1, n2);
            try
            {
                switch (command.style)
                {
                    case ManualStyle.AddPosi: command.result = AddPeak(f, end, true); break;
                    case ManualStyle.AddNeg: command.result = AddPeak(f, end, false); break;
                    case ManualStyle.Del: command.result = DelPeak(f, end); break;
                    case ManualStyle.SinglePeak: command.result = SinglePeak(f, end); break;
                    case ManualStyle.HoldBase: command.result = HoldBase(f, end); break;
                    case ManualStyle.TgntHead: command.result = TgntHead(f, end); break;
                    case ManualStyle.TgntTail: command.result = TgntTail(f, end); break;
                    case ManualStyle.MoveV: command.result = MoveV(n1, n2); break;
                    case ManualStyle.Split: command.result = Split(n1); break;
                    case ManualStyle.ForwH: command.result = Horizontal(f, end, true); break;
                    case ManualStyle.BackH: command.result = Horizontal(f, end, false); break;
                    case ManualStyle.Group: Group(f, end, command.result); break;
                    case ManualStyle.Noise: command.result = EvlNoise(f, end, unitY); break;
                    case ManualStyle.Drift: command.result = EvlDrift(f, end, unitY); break;
                }
            }
            catch (Exception ebug)
            {
                MessageBox.Show(ebug.Message, myTxt.Prinolio.Manual, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally { vs_pforn = null; }
            return true;
        }
        /// <summary>
        /// Adds a manual peak unless an existing apex lies inside the range. The range is narrowed
        /// to lie between the ends of the neighbouring peaks, and a turning point must exist in it.
        /// If the new apex falls inside another peak's span, that peak is widened and becomes its
        /// main peak.
        /// </summary>
        private string AddPeak(int n1, int n2, bool positive)
        {
            peak pk;
            int from = -1, to = smooth.Count; 
            for (int i = 0; i < mpeaks.Count; i++)
            {
                pk = mpeaks[i] as peak;try {
                int pkN = pk.pkN;
                if (n1 <= pkN && pkN <= n2) return myTxt.Prinolio.HasPeak;//若包含峰值点，直接退出
                if (pkN < n1) from = Math.Max(from, pk.n2);
                if (n2 < pkN) to = Math.Min(to, pk.n1);
            } finally { if (pk != null) pk.Dispose(); }
            }
            n1 = Math.Max(n1, from); n2 = Math.Min(n2, to);
            int tb = 0;
            PointF pf = RetTB(positive, n1, n2, ref tb);
            if (tb == -1) return myTxt.Prinolio.TryField;
            peak npeak = pk = NewPeak(this, positive);pk.n1 = n1;pk.n2 = n2;
            if (!pk.Simplize(false)) return myTxt.Prinolio.PeakFail;
            mpeaks.Add(pk); mpeaks.Sort();
            for (int i = 0; i < mpeaks.Count; i++) {
                pk = mpeaks[i] as peak;try {
                if (pk.pf1 < npeak.pkN && npeak.pkN < pk.pf2)
                {
                    if (npeak.n1 < pk.pf1) pk.pf1 = pk.bk1 = npeak.n1;
                    if (pk.pf2 < npeak.n2) pk.pf2 = pk.bk2 = npeak.n2;
                    npeak.MainPeak = pk; pk.Process(false);
                    break;
                }
            } finally { if (pk != null) pk.Dispose(); }
    }
            return null;
}
        /// <summary>
        /// Removes every peak lying wholly inside the range, then reprocesses main peaks of any
        /// removed shoulders.
        /// </summary>
        private string DelPeak(int n1, int n2)
        {
            peak[] related = RelatePeaks(n1, n2);
            if (related.Length == 0) return myTxt.Prinolio.NoPeak;
            for (int i = 0; i < related.Length; i++) mpeaks.Remove(related[i]);
            MaybeMains(related);
            return null;
        }
        /// <summary>
        /// Selects peaks whose start and end both lie inside the range, in list order.
        /// </summary>
        private peak[] RelatePeaks(int n1, int n2)
        {
            peak[] related = new peak[0];
            for (int i = 0; i < mpeaks.Count; i++)
            {
                using (peak pk = mpeaks[i] as peak) { if (n1 <= pk.n1 && pk.n2 <= n2) g.Append(ref related, pk); }
            }
            return related;
        }
        /// <summary>
        /// Resets each selected peak to a standalone peak through Simplize.
        /// </summary>
        private string SinglePeak(int n1, int n2)
        {
            peak[] related = RelatePeaks(n1, n2);
            if (related.Length == 0) return myTxt.Prinolio.NoPeak;
            for (int i = 0; i < related.Length; i++) related[i].Simplize(false);
            MaybeMains(related);
            return null;
        }
        /// <summary>
        /// Gives all selected peaks one common baseline, from the first start to the last end.
        /// Fewer than two peaks leave everything unchanged.
        /// </summary>
        private string HoldBase(int n1, int n2)
        {
            peak[] related = RelatePeaks(n1, n2);
            if (related.Length <= 1) return null;
            int bk1 = related[0].n1, bk2 = related[related.Length - 1].n2;
            for (int i = 0; i < related.Length; i++)
            {
                peak pk = related[i]; pk.pf1 = pk.n1; pk.pf2 = pk.n2; pk.bk1 = bk1; pk.bk2 = bk2;
                pk.Process(false);
            }
            MaybeMains(related);
            return null;
        }
        /// <summary>
        /// Makes the selected positive peaks head shoulders of the next peak in the list, or of
        /// that peak's main peak if the next peak is itself a head. The main peak's front and the
        /// start of every baseline it shares move to the shoulders' start.
        /// </summary>
        private string TgntHead(int n1, int n2)
        {
            peak[] related = RelatePeaks(n1, n2);
            for (int i = 0; i < related.Length; i++) if (!related[i].Positive) return myTxt.Chrom.NegPeak;
            if (related.Length == 0) return myTxt.Prinolio.NoPeak;
            int ii = mpeaks.IndexOf(related[related.Length - 1]);if (!(ii < mpeaks.Count - 1)) return myTxt.Prinolio.NoMainPeak;
            peak main = mpeaks[ii + 1] as peak;if (!(main.Positive == related[0].Positive)) return myTxt.Prinolio.NoMainPeak;//正负相同
            if (main.Head) main = main.MainPeak;//从main间接
            int tb1 = related[0].n1, tb2 = related[related.Length - 1].n2;
            for (int i = 0; i < related.Length; i++)
            {
                peak pk = related[i];
                pk.pf1 = pk.n1; pk.pf2 = pk.n2; pk.bk1 = tb1; pk.bk2 = tb2;
                pk.MainPeak = main; pk.Process(false);
            }
            main.pf1 = tb1;
            peak[] bk = bk_peaks(main);
            for (int i = 0; i < bk.Length; i++) {if( tb1 < bk[i].bk1) bk[i].bk1 = tb1;bk[i].Process(false); }
            return null;
        }
        /// <summary>
        /// Mirror of TgntHead: the selected peaks become tail shoulders of the previous peak, and
        /// the shared baseline is extended to their end.
        /// </summary>
        private string TgntTail(int n1, int n2)
        {
            peak[] related = RelatePeaks(n1, n2);
            for (int i = 0; i < related.Length; i++) if (!related[i].Positive) return myTxt.Chrom.NegPeak;
            if (related.Length == 0) return myTxt.Prinolio.NoPeak;int ii = mpeaks.IndexOf(related[0]);if (!(ii > 0)) return myTxt.Prinolio.NoMainPeak;
            peak main = mpeaks[ii - 1] as peak;if (!(main.Positive == related[0].Positive)) return myTxt.Prinolio.NoMainPeak;
            if (main.Tail) main = main.MainPeak;
            int tb1 = related[0].n1, tb2 = related[related.Length - 1].n2;
            for (int i = 0; i < related.Length; i++)
            {
                peak pk = related[i];
                pk.pf1 = pk.n1; pk.pf2 = pk.n2; pk.bk1 = tb1; pk.bk2 = tb2;
                pk.MainPeak = main; pk.Process(false);
            }
            main.pf2 = tb2;
            peak[] bk = bk_peaks(main);
            for (int i = 0; i < bk.Length; i++) { if (bk[i].bk2 < tb2) bk[i].bk2 = tb2; bk[i].Process(false); }
            return null;
        }
        /// <summary>
        /// Moves the boundary point nearest n1 to n2. The move must stay strictly between the
        /// neighbouring apexes, which assumes the working list is in order, and is clamped between
        /// the adjacent boundary points. With old point 500, apexes 400 and 700, and neighbours 450
        /// and 560, a target of 600 becomes 560. Every field equal to the old point is updated.
        /// </summary>
        private string MoveV(int n1, int n2)
        {
            int pforn = get_pforn(n1);
            if (pforn == -1) return null;
            int from = -1, to = smooth.Count; peak pk;
            for (int i = 0; i < mpeaks.Count; i++)
            {
                pk = mpeaks[i] as peak;
                try {
                if (pk.pkN < pforn) from = pk.pkN;
                if (to == smooth.Count && pforn < pk.pkN) { to = pk.pkN; break; }
                } finally { if (pk != null) pk.Dispose();
                }
            }
            if (n2 <= from || to <= n2) return myTxt.Prinolio.CrossBorder;
            if (n2 < mlv) n2 = mlv; if (n2 > mrv) n2 = mrv;
            for (int i = 0; i < mpeaks.Count; i++) {
                pk = mpeaks[i] as peak;try {
                bool more = false;
                if (pk.n1 == pforn) { pk.n1 = n2; more = true; }
                if (pk.n2 == pforn) { pk.n2 = n2; more = true; }
                if (pk.pf1 == pforn) { pk.pf1 = n2; more = true; }
                if (pk.pf2 == pforn) { pk.pf2 = n2; more = true; }
                if (pk.bk1 == pforn) { pk.bk1 = n2; more = true; }
                if (pk.bk2 == pforn) { pk.bk2 = n2; more = true; }
                if (!more) continue;
                if (!pk.Process(false) || pk.Shoulder && !pk.MainPeak.Process(false)) throw new Exception(myTxt.Prinolio.EnvTooBad);
            } finally { if (pk != null) pk.Dispose();
                }
    }
            vs_pforn = null;
            return null;
        }
        /// <summary>
        /// Builds and caches a sorted list of every peak's boundary samples, then returns the one
        /// nearest the given sample, with ties going to the lower index. mlv and mrv receive the
        /// boundary points on either side, or -1 and the sample count at the edges. With no peaks
        /// the result is -1.
        /// </summary>
        private int get_pforn(int near)
        {
            if (vs_pforn == null)
            {
                vs_pforn = new int[0];
                for (int i = 0; i < mpeaks.Count; i++) { using (peak pk = mpeaks[i] as peak) { g.Append(ref vs_pforn, pk.pf1, true); g.Append(ref vs_pforn, pk.pf2, true); g.Append(ref vs_pforn, pk.n1, true); g.Append(ref vs_pforn, pk.n2, true); } }
                Array.Sort<int>(vs_pforn);
            }
            int lowest = Int32.MaxValue, bind = -1;
            for (int i = 0; i < vs_pforn.Length; i++)
            {
                int abs = Math.Abs(vs_pforn[i] - near); if (abs < lowest) { lowest = abs; bind = i; }
            }
            mlv = bind > 0 ? vs_pforn[bind - 1] : -1;//这两个值等于本身也无妨
            mrv = bind < vs_pforn.Length - 1 ? vs_pforn[bind + 1] : smooth.Count;
            return !(bind < 0 || bind >= vs_pforn.Length) ? vs_pforn[bind] : -1;
        }
        /// <summary>
        /// Takes a time in minutes, converts it to a clamped sample index and finds the nearest
        /// boundary.
        /// </summary>
        public int get_pforn(float time)
        {
            int n = Convert.ToInt32(time * Freq60);
            g.Confine(ref n, 0, smooth.Count - 1);
            return get_pforn(n);
        }
        private int mlv, mrv;
        private int[] vs_pforn;
        /// <summary>
        /// Splits the peak strictly containing the sample into two. A split within one sample of
        /// the apex is refused, and both halves must have a turning point. The clone takes the part
        /// away from the apex, and is inserted before or after the original to keep order. Head or
        /// tail shoulders attached on the cut side are re-pointed to it.
        /// </summary>
        private string Split(int n1)
        {
            peak pk = null;
            bool find = false;
            for (int i = 0; i < mpeaks.Count; i++)
            {
                using (pk = mpeaks[i] as peak) {
                    if (pk.n1 < n1 && n1 < pk.n2) { find = true; break; }
}
            }
            if (!find) return myTxt.Prinolio.Outside;
            if (pk.pkN - 1 <= n1 && n1 <= pk.pkN + 1) return myTxt.Prinolio.TooClose;
            bool left = n1 < pk.pkN;
            int f1 = left ? pk.n1 : n1, e1 = left ? n1 : pk.n2, b1 = -1;
            RetTB(pk.Positive, f1, e1, ref b1); if (b1 == -1) return myTxt.Prinolio.EnvTooBad;
            int f2 = left ? n1 : pk.n1, e2 = left ? pk.n2 : n1;
            RetTB(pk.Positive, f2, e2, ref b1); if (b1 == -1) return myTxt.Prinolio.EnvTooBad;
            peak npeak = pk.JudgingClone();
            if (left) { pk.n1 = pk.pf1 = f2; npeak.n2 = npeak.pf2 = e1; }
            else { pk.n2 = pk.pf2 = e2; npeak.n1 = npeak.pf1 = f1; }
            if (pk.Extend)
            {
                for (int i = 0; i < mpeaks.Count; i++)
                {
                    using (peak pk2 = mpeaks[i] as peak)
                    {
                        if (left && pk2.Head && pk2.MainPeak == pk) pk2.MainPeak = npeak;
                        if (!left && pk2.Tail && pk2.MainPeak == pk) pk2.MainPeak = npeak;
                    }
                }
            }
            int pkIndex = mpeaks.IndexOf(pk);
            if (left) mpeaks.Insert(pkIndex, npeak);
            else mpeaks.Insert(pkIndex + 1, npeak);
            npeak.pkN = -1;
            if (!pk.Process(false) || !npeak.Process(false)) throw new Exception(myTxt.Prinolio.EnvTooBad);
            return null;
        }
        /// <summary>
        /// Sets a horizontal baseline style on each selected peak, forward or backward, and
        /// reprocesses it.
        /// </summary>
        private string Horizontal(int n1, int n2, bool forw)
        {
            peak[] related = RelatePeaks(n1, n2);
            if (related.Length == 0) return myTxt.Prinolio.NoPeak;
            for (int i = 0; i < related.Length; i++)
            {
                peak pk = related[i];
                pk.bsStyle = forw ? BsStyle.ForwHorz : BsStyle.BackHorz;
                if (!pk.Process(false)) throw new Exception(myTxt.Prinolio.HorzFail + "pkN:" + pk.pkN);
            }
            MaybeMains(related);
            return null;
        }
        /// <summary>
        /// Reprocesses the main peak of every shoulder in the list, skipping main peaks no longer
        /// in the working list.
        /// </summary>
        private void MaybeMains(peak[] related)
        {
            peak[] mains = new peak[0];
            for (int i = 0; i < related.Length; i++) if (related[i].Shoulder) g.Append(ref mains, related[i].MainPeak, true);
            for (int i = 0; i < mains.Length; i++) { if (!mpeaks.Contains(mains[i])) continue; mains[i].Process(false); }
        }
        /// <summary>
        /// Adds the selected peaks to the group with this name, creating the group if needed. Peaks
        /// already in the group are not added twice.
        /// </summary>
        private void Group(int n1, int n2, string name)
        {
            peak[] related = RelatePeaks(n1, n2);
            if (related.Length == 0) return;

            Group group = null;
            for (int i = 0; i < groups.Length; i++) if (groups[i].name == name) { group = groups[i]; break; }
            if (group == null) { group = new Group(name); g.Append(ref groups, group); }
            for (int i = 0; i < related.Length; i++) if (Array.IndexOf(group.peaks, related[i]) < 0) g.Append(ref group.peaks, related[i]);
            Array.Sort(group.peaks);
        }
        /// <summary>
        /// Cuts the range into whole-minute pieces and fits a parallel band to each. The result is
        /// the average band height. A range of 2.5 minutes gives two pieces, and the remainder is
        /// ignored. Each band is also kept in parallelENs.
        /// </summary>
        private string EvlNoise(int n1, int n2, string unitY)
        {
            if (n1 == n2) return myTxt.Prinolio.NotEnoughField;
            int pps = Convert.ToInt32(Freq60);
            int count = (n2 - n1) / pps;
            if (count == 0) return myTxt.Prinolio.NotEnoughField;
            int len = parallelENs == null ? 0 : parallelENs.Length; Array.Resize(ref parallelENs, len + count);
            float value = 0;
            for (int i = 0; i < count; i++)
            {
                Parallel parallel = parallelENs[len + i] = new Parallel();
                Evl(n1, n1 += pps, parallel);value += (parallel.UL.Y - parallel.DL.Y);
            }
            float slp = value / count;
            return sigvalue(slp, unitY);
        }
        /// <summary>
        /// Refused when an apex lies inside the range. One band is fitted, and the rise of its
        /// upper line is divided by the range length in hours. For example, 36000 samples at 10 per
        /// second is one hour.
        /// </summary>
        private string EvlDrift(int n1, int n2, string unitY)
        {
            if (n1 == n2) return myTxt.Prinolio.NotEnoughField;
            for (int i = 0; i < mpeaks.Count; i++)
            {
                int pkN = (mpeaks[i] as peak).pkN;
                if (n1 <= pkN && pkN <= n2) return "-";
            }
            int count = parallelEDs == null ? 0 : parallelEDs.Length;Array.Resize(ref parallelEDs, count + 1);
            Parallel parallel = parallelEDs[count] = new Parallel();
            Evl(n1, n2, parallel);
            float minutes = (n2 - n1) / Freq60 / 60;
            float slp = (parallel.UR.Y - parallel.UL.Y) / minutes;
            return sigvalue(slp, unitY) + "/hr";
        }
        private int lstpkN = -1;
        public Parallel[] parallelENs;
        public Parallel[] parallelEDs;
        /// <param name="parallel">Y1:1->2 Y2:3->4</param>//构建平行结构 注意重载 (必落点于波峰与波谷)
        private void Evl(int begN, int endN, Parallel parallel)
        {
            int len = endN - begN;
            int width = Math.Max(1, Convert.ToInt32(len * evlf));//与时间量成正比
            SigEvlDot[] dots = new SigEvlDot[len + 1]; for (int i = begN; i <= endN; i++) dots[i - begN] = new SigEvlDot(i, RetY(i));
            Array.Sort<SigEvlDot>(dots);
            float freq = Freq60;
            parallel.DL.X = parallel.UL.X = begN / freq;
            parallel.DR.X = parallel.UR.X = endN / freq;
            if (dots[0].v == dots[len].v)
            {
                parallel.UL.Y = parallel.DL.Y = parallel.UR.Y = parallel.DR.Y = dots[0].v;
                return;
            }
            SigEvlDot maxP = dots[len], decP = null, stdP = null;
            for (int i = len; i >= 0; i--)
                if (Math.Abs(dots[i].N - maxP.N) >= width)
                {
                    if (decP == null && dots[i].N < maxP.N) decP = dots[i];
                    if (stdP == null && dots[i].N > maxP.N) stdP = dots[i];
                    if (decP != null && stdP != null) break;
                }
            float dek1 = decP != null ? abs_min_k(maxP.N, decP.N, begN) : float.MaxValue;
            float stdk1 = stdP != null ? abs_min_k(maxP.N, stdP.N, endN) : float.MaxValue;

            SigEvlDot minP = dots[0], dec2P = null, std2P = null;
            for (int i = 0; i <= len; i++)
                if (Math.Abs(dots[i].N - minP.N) >= width)
                {
                    if (dec2P == null && dots[i].N < minP.N) dec2P = dots[i];
                    if (std2P == null && dots[i].N > minP.N) std2P = dots[i];
                    if (dec2P != null && std2P != null) break;
                }
            float dek2 = dec2P != null ? abs_min_k(minP.N, dec2P.N, begN) : float.MaxValue;
            float std2k = std2P != null ? abs_min_k(minP.N, std2P.N, endN) : float.MaxValue;
            float k = 0;float abs = Math.Min(dek1, std2k), abs2 = Math.Min(stdk1, dek2);
            if (maxP.N > minP.N) k = abs; else k = -abs2;
            float f1 = (begN - maxP.N) / freq, f2 = (endN - maxP.N) / freq;
            parallel.UL.Y = maxP.v + k * f1;
            parallel.UR.Y = maxP.v + k * f2;
            f1 = (begN - minP.N) / freq; f2 = (endN - minP.N) / freq;
            parallel.DL.Y = minP.v + k * f1;
            parallel.DR.Y = minP.v + k * f2;
        }
        /// <param name="pk">求参考值点号</param>
        private float abs_min_k(int pk, int from, int to)
        {
            float Abs = float.MaxValue; int A = -1;
            float pkV = RetY(pk); int smallN = Math.Min(from, to), bigN = Math.Max(from, to);
            for (int vs = smallN; vs <= bigN; vs++)
            {
                float sub = Math.Abs(RetY(vs) - pkV);//顶点绝对秒数与肩绝对秒数的绝对台阶 = k*相对pk的绝对秒数
                float k = sub / Math.Abs(vs - pk);
                if (k < Abs)
                {
                    Abs = k;
                    A = vs;
                }
            }
            return abs_slope(pk, A);
        }
        /// <summary>
        /// Formats a value. Magnitudes below 1 are multiplied by 1000 and shown with the next
        /// smaller unit, so 0.0123 in AU gives 12mAU. Larger values keep three decimals.
        /// </summary>
        public static string sigvalue(float value, string unitY)
        {
            string unit = unitY;
            if (Math.Abs(value) < 1.0f)
            {
                string ok = unitY.Trim().ToLower();
                if (ok == "au") unit = "mAU"; else if (ok == "v") unit = "mV";
                else if (ok == "mau") unit = "uAU"; else if (ok == "mv") unit = "uV";
                value *= 1000.0f;
                return value.ToString("0") + unit;
            }
            else
                return value.ToString("0.000") + unit;
        }

        /// <summary>
        /// Collects the peaks sharing both baseline ends with the given peak, from the working list
        /// by default or from the detected list when auto is set.
        /// </summary>
        private peak[] bk_peaks(peak peak, bool auto = false)
        {
            ArrayList list = auto ? jpeaks : mpeaks;
            peak[] bk = new peak[0];
            for (int i = 0; i < list.Count; i++)
            {
                using (peak pk = list[i] as peak) { if (pk.bk1 == peak.bk1 && pk.bk2 == peak.bk2) g.Append(ref bk, pk); }
            }
            return bk;
        }
    }
}
