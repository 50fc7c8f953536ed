/*
 * Holds integration settings: ten scalar parameters plus arrays of ProgPara and ManuCommand
 * entries. From copies another instance, and Refresh0 either appends the whole set to a text
 * buffer or parses it back from one, handing each array element its own turn at the same buffer.
 * NumSum keeps a running sum and count for averaging. MergePoint and SPoint pair a sample index
 * with a value, and both sort by that value.
 */
using System;
using System.Globalization;
using System.Linq;

namespace prinolio.analysis
{
    public class Integral
    {
        public float WidthT = 5f;
        public float Slope = 10f;
        public float SampleAmount = 100f;
        public float MinHeight = 0.1f;
        public float MinArea = 1000f;
        public float LockTime = 0.1f;

        public float AutoWidthT = 0f;
        public float Drift = 0f;
        public bool Shoulder = false;
        public bool DtcNegtive = false;

        /// <summary>
        /// Each array starts empty, never null, so Length checks and loops run without guards.
        /// </summary>
        public ProgPara[] pps = new ProgPara[0];
        public ManuCommand[] mcs = new ManuCommand[0];

        /// <summary>
        /// Makes a deep copy of the given instance. Existing element objects are reused and filled
        /// through their own From; a shorter source truncates the arrays.
        /// </summary>
        public void From(Integral integral)
        {
            WidthT = integral.WidthT;
            Slope = integral.Slope;
            SampleAmount = integral.SampleAmount;
            MinHeight = integral.MinHeight;
            MinArea = integral.MinArea;
            LockTime = integral.LockTime;

            AutoWidthT = integral.AutoWidthT;
            Drift = integral.Drift;
            Shoulder = integral.Shoulder;
            DtcNegtive = integral.DtcNegtive;

            // When Array.Resize grows an array, the new slots are null, so the loop creates those
            // elements before copying into them.
            Array.Resize<ProgPara>(ref pps, integral.pps.Length);
            for (int n = 0; n < pps.Length; n++)
            {
                if (pps[n] == null)
                    pps[n] = new ProgPara();
                pps[n].From(integral.pps[n]);
            }
            Array.Resize<ManuCommand>(ref mcs, integral.mcs.Length);
            for (int n = 0; n < mcs.Length; n++)
            {
                if (mcs[n] == null)
                    mcs[n] = new ManuCommand();
                mcs[n].From(integral.mcs[n]);
            }
        }

        /// <summary>
        /// Lets each ProgPara adjust itself before the array is sorted in place with its default
        /// comparer.
        /// </summary>
        public void RearrangTime()
        {
            for (int i = 0; i < pps.Length; i++)
                pps[i].RearrangTime();
            Array.Sort<ProgPara>(pps);
        }

        /// <summary>
        /// Reading and writing use the same line order. First a line of ten comma-separated values,
        /// then the ProgPara count, then each entry's lines, then the ManuCommand count and each
        /// entry's lines.
        /// </summary>
        public void Refresh0(bool read, ref string method)
        {
            string ss;
            if (read)
            {
                // If g.ReadLine or any count check fails, the method returns early and leaves
                // everything not yet parsed at its current value.
                if (!g.ReadLine(ref method, out ss)) return;
                string[] sa = ss.Split(new char[] { ',' });
                // With fewer than ten fields the whole line is ignored. Each field that fails to
                // parse keeps its old value instead of stopping the read.
                if (sa.Length < 10) return;
                float val; bool bval;
                if (float.TryParse(sa[0], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.WidthT = val;
                if (float.TryParse(sa[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.Slope = val;
                if (float.TryParse(sa[2], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.SampleAmount = val;
                if (float.TryParse(sa[3], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.MinHeight = val;
                if (float.TryParse(sa[4], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.MinArea = val;
                if (float.TryParse(sa[5], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.LockTime = val;

                if (float.TryParse(sa[6], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.AutoWidthT = val;
                if (float.TryParse(sa[7], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    this.Drift = val;
                // bool.TryParse ignores case, so it accepts the "True" and "False" that the write
                // branch produces by concatenating the bools.
                if (bool.TryParse(sa[8], out bval))
                    this.Shoulder = bval;
                if (bool.TryParse(sa[9], out bval))
                    this.DtcNegtive = bval;

                if (!g.ReadLine(ref method, out ss))
                    return;
                int n;
                if (!int.TryParse(ss, out n))
                    return;

                // The count line sets the array length before the elements are read, so every
                // entry consumes its own lines in sequence.
                Array.Resize<ProgPara>(ref pps, n);
                for (n = 0; n < pps.Length; n++)
                {
                    if (pps[n] == null)
                        pps[n] = new ProgPara();
                    pps[n].Refresh0(read, ref method);
                }
                if (!g.ReadLine(ref method, out ss))
                    return;
                if (!int.TryParse(ss, out n))
                    return;
                Array.Resize<ManuCommand>(ref mcs, n);
                for (n = 0; n < mcs.Length; n++)
                {
                    if (mcs[n] == null)
                        mcs[n] = new ManuCommand();
                    mcs[n].Refresh0(read, ref method);
                }
            }
            else
            {
                CultureInfo ic = CultureInfo.InvariantCulture;
                // InvariantCulture keeps '.' as the decimal separator, which matches the parse
                // above. For example, 0.1 is written as "0.1", never "0,1", which would break the
                // comma split.
                ss = WidthT.ToString(ic) + "," + Slope.ToString(ic) + "," + SampleAmount.ToString(ic) + "," + MinHeight.ToString(ic) + "," + MinArea.ToString(ic) + "," + LockTime.ToString(ic) + "," +
                    AutoWidthT.ToString(ic) + "," + Drift.ToString(ic) + "," + Shoulder + "," + DtcNegtive;
                method += ss + "\r\n";

                method += pps.Length + "\r\n";
                for (int n = 0; n < pps.Length; n++)
                    pps[n].Refresh0(read, ref method);
                method += mcs.Length + "\r\n";
                for (int n = 0; n < mcs.Length; n++)
                    mcs[n].Refresh0(read, ref method);
            }
        }
    }

    /// <summary>
    /// Accumulates values through Add and averages them.
    /// </summary>
    class NumSum
    {
        public int Num { get; private set; }
        public float Sum { get; private set; }
        /// <summary>
        /// Returns NaN when nothing was added. Otherwise it returns the mean and clears the totals,
        /// so after Add(2) and Add(4) it returns 3 and Num is back to 0.
        /// </summary>
        public float Average_Reset()
        {
            if (Num == 0)
                return float.NaN;
            float avg = Sum / Num;
            Reset();
            return avg;
        }
        public float Average { get { return Sum / Num; } }

        public void Reset()
        {
            this.Sum = this.Num = 0;
        }

        public void Add(float f)
        {
            this.Sum += f;
            this.Num += 1;
        }
    }

    public class MergePoint:IDisposable, IComparable
    {
        public float SlopeA2;
        public float tangent;

        public int no;
        public int from;
        public int to;
        public float value;
        public float slope;
        
		public void Dispose()
		{
		}

        public int CompareTo(object obj)
        {
            return value.CompareTo((obj as MergePoint).value);
        }

        /// <summary>
        /// Middle of the from..to index range. For example, from 3 and to 6 gives 4.5, and equal
        /// ends give that index.
        /// </summary>
        public float CenterN { get { return from == to ? (float)from : (from + to) / 2f; } }

        public ProgPara pp = new ProgPara();

        public MergePoint(int no, int from, int to, float value)
        {
            this.no = no;
            this.from = from;
            this.to = to;
            this.value = value;
        }
	}

    /// <summary>
    /// A sample index paired with its value, ordered by value so that sorting ranks samples by
    /// magnitude.
    /// </summary>
    class SPoint : IComparable
    { 
        public int n;
        public float  value;
        public SPoint(int n, float value)
        {
            this.n = n;
            this.value = value;
        }
        public int CompareTo(object obj)
        {
            return value.CompareTo((obj as SPoint).value);
        }
    }
}
