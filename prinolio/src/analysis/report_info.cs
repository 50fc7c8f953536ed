/*
 * Holds numeric and flag settings that apply to a half-open time window [TimeA, TimeB), and
 * copies, orders and serialises them. Refresh0 either loads the fields from one comma-separated
 * line of a method string or appends them as such a line, in the same ten-item order both ways.
 * CompareTo orders sets by window start, and Argument adds fixed constants and further fields that
 * the line does not carry.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace prinolio.analysis
{
    public class ProgPara : IComparable
    {
        /// <summary>
        /// With both bounds at -1 the window is empty, since no time satisfies -1 &lt;= t &lt; -1.
        /// </summary>
        public float TimeA = -1, TimeB = -1, WidthT = 0, Slope = 1, MinHeight = 0.1f;
        public float Drift = 0;
        public float MinArea = 1000;
        public bool Shoulder = false, DtcNegtive = false, Lock = false, Tail = false, Hold = false;

        /// <summary>
        /// With TimeA 2 and TimeB 5, time 2 is inside and time 5 is not.
        /// </summary>
        public bool Contain(float time)
        {
            return TimeA <= time && time < TimeB;
        }
        /// <summary>
        /// Swaps reversed bounds so that TimeA is the start, which Contain and CompareTo rely on.
        /// </summary>
        public void RearrangTime()
        {
            if (TimeA <= TimeB)
                return;
            float timeA = TimeA;
            TimeA = TimeB; TimeB = timeA;
        }
        /// <summary>
        /// Only TimeA is compared, so sets with equal starts sort as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            ProgPara pp = obj as ProgPara;
            return TimeA.CompareTo(pp.TimeA);
        }
        /// <summary>
        /// Copies all twelve fields, including MinHeight and Shoulder, which Refresh0 neither
        /// writes nor reads.
        /// </summary>
        public void From(ProgPara para)
        {
            TimeA = para.TimeA; TimeB = para.TimeB; WidthT = para.WidthT; Slope = para.Slope;
            Drift = para.Drift; MinHeight = para.MinHeight; MinArea = para.MinArea;
            Shoulder = para.Shoulder; DtcNegtive = para.DtcNegtive; Lock = para.Lock;
            Tail = para.Tail; Hold = para.Hold;
        }
        public void Refresh0(bool read, ref string method)
        {
            string one;
            if (read)
            {
                if (!g.ReadLine(ref method, out one))
                    return;
                string[] items = one.Split(',');
                // A line with fewer than ten items leaves every field unchanged; items past the
                // tenth are ignored.
                if (items.Length < 10) return;
                
                float fValue;
                // Each item is parsed on its own, so an unreadable value keeps that field's
                // current value while the others still load.
                if (float.TryParse(items[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) TimeA = fValue;
                if (float.TryParse(items[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) TimeB = fValue;
                if (float.TryParse(items[2], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) WidthT = fValue;
                if (float.TryParse(items[3], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) Slope = fValue;
                if (float.TryParse(items[4], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) Drift = fValue;
                if (float.TryParse(items[5], NumberStyles.Float, CultureInfo.InvariantCulture, out fValue)) MinArea = fValue;
                bool b;
                // bool.TryParse accepts the True and False text that the write branch produces.
                if (bool.TryParse(items[6], out b)) DtcNegtive = b;
                if (bool.TryParse(items[7], out b)) Lock = b;
                if (bool.TryParse(items[8], out b)) Tail = b;
                if (bool.TryParse(items[9], out b)) Hold = b;
            }
            else
            {
                // The floats are written with the invariant culture, and TryParse reads them with
                // the invariant culture as well, so a file is read back correctly under any
                // current number format.
                CultureInfo ic = CultureInfo.InvariantCulture;
                one = TimeA.ToString(ic) + "," + TimeB.ToString(ic) + "," + WidthT.ToString(ic) + "," + Slope.ToString(ic) + ","
                     + Drift.ToString(ic) + "," + MinArea.ToString(ic) + ","
                     + DtcNegtive + "," + Lock + "," + Tail + "," + Hold;
                method += one + "\r\n";
            }
        }
    }

    public class Argument : ProgPara
    {
        // 最小峰宽度(点数)
        public const int MinPeakWidth = 15;
        // 5秒的点数
        public const int MinPeakWidth5 = 75;

        public int Merge;
        public int filter;
        public int FROM;

        public float freq = 10;
        public float LockSeconds = 1.2f;
        
        public float shoulderK = 0.2f;
        public float tgntAreaF = 5;
        public float tgntSlopeF = 3;

    }
}
