using System;

namespace prinolio.cdf
{
    /// <summary>
    /// Respond to unnecessary ticks of DAD data
    /// </summary>
    /// <param name="no">Index of the data</param>
    /// <returns>Boolean value to decide whether the data should be reserved</returns>
    public delegate bool DataTickHandler (int no);
}
