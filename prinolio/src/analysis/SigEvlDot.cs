/*
 * Pairs an integer with a float and orders instances by the float, so sorting an array of them
 * sorts by value.
 */
using System;

namespace prinolio.analysis
{
    class SigEvlDot : IComparable
    {
        public int N;
        public float v;
        public SigEvlDot(int N, float v)
        {
            this.N = N;
            this.v = v;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A null or non-SigEvlDot argument compares as equal, returning 0.
            if (obj is SigEvlDot)
                return this.v.CompareTo((obj as SigEvlDot).v);
            return 0;
        }

        #endregion
    }
}
