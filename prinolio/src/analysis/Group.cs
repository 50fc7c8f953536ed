/*
 * Sums the measurements of a named set of peaks, counting only peaks that also appear in a given
 * results array. RetName builds a label from those matching peaks, and Calculate adds their
 * height, area, amount and percentage fields into this object's fields.
 */
using System;
using System.Collections.Generic;

namespace prinolio.analysis
{
    public class Group
    {
        public string name = "";
        public peak[] peaks = new peak[] { };
        public float height;
        public float area;
        public float amount;
        public float heightPer;
        public float areaPer;
        public float amountPer;
        public float cHeightPer;
        public float cAreaPer;
        public float cAmountPer;
        public string cdf_name = null;  // When refer to file, get item name for group

        public Group(string name)
        {
            this.name = name;
        }

        public string RetName(peak[] results, bool combine)
        {
            string sname = "{" + name + "}";
            for (int i = 0; i < peaks.Length; i++)
            {
                // The using block disposes each peak when its iteration ends, including peaks
                // skipped by continue.
                using (peak pk = peaks[i])
                {
                    // Array.IndexOf matches with Equals, so peaks absent from results are skipped,
                    // and a null results array throws.
                    if (Array.IndexOf(results, pk) < 0)
                        continue;
                    // The combine flag picks cindex over rindex, e.g. group "A" with matching
                    // cindex 2 and 5 builds "{A}2,5,".
                    if (combine)
                        sname += pk.cindex + ",";
                    else
                        sname += pk.rindex + ",";
                }
            }
            // Trims the trailing comma, so "{A}2,5," becomes "{A}2,5", and with no matching peaks
            // the label stays "{A}".
            if (sname.EndsWith(","))
                sname = sname.Remove(sname.Length-1);
            return sname;
        }
        public void Calculate(peak[] results)
        {
            // Reset variables
            this.height = this.area = this.amount = 0;
            this.heightPer = this.areaPer = this.amountPer = 0;
            this.cHeightPer = this.cAreaPer = this.cAmountPer = 0;

            // Sum of all peaks
            for (int i = 0; i < peaks.Length; i++)
            {
                using (peak pk = peaks[i])
                {
                    if (Array.IndexOf(results, pk) < 0)
                        continue;

                    this.height += pk.height;
                    this.area += pk.area;
                    this.amount += pk.amount;

                    this.heightPer += pk.heightPer;
                    this.areaPer += pk.areaPer;
                    this.amountPer += pk.amountPer;

                    this.cHeightPer += pk.cHeightPer;
                    this.cAreaPer += pk.cAreaPer;
                    this.cAmountPer += pk.cAmountPer;
                }
            }
        }
    }
}
