using System;

namespace prinolio.analysis
{
    /// <summary>
    /// Respond to a fraction notify
    /// </summary>
    /// <param name="ID">The ID of the fraction device</param>
    /// <param name="time">Time of the event</param>
    /// <param name="start">The signal whether the fraction is open or close</param>
    /// <param name="baseValue">The base chromatographic data</param>
    /// <param name="curValue">The current chromatographic data</param>
    public delegate void NotifyFraction(string ID, float time, Nullable<bool> start, float baseValue, float curValue);

    /// <summary>
    /// The state of fraction
    /// </summary>
    public enum FCstyle
    {
        /// <summary>
        /// At the event start
        /// </summary>
        Start,
        /// <summary>
        /// Beyond the event time range
        /// </summary>
        Beyond,
        /// <summary>
        /// At the event end
        /// </summary>
        End,
    }
}
