namespace prinolio.analysis
{
    /// <summary>
    /// Style of manual integration
    /// </summary>
    public enum ManualStyle
    {
        /// <summary>
        /// Add a positive peak
        /// </summary>
        AddPosi = 0,
        /// <summary>
        /// Add a negative peak
        /// </summary>
        AddNeg = 1,
        /// <summary>
        /// To remove a peak
        /// </summary>
        Del = 2,
        /// <summary>
        /// To split two peaks
        /// </summary>
        Split = 3,
        /// <summary>
        /// To move a valley
        /// </summary>
        MoveV = 4,
        /// <summary>
        /// To end the integration
        /// </summary>
        SinglePeak = 5,
        /// <summary>
        /// To hold the baseline value
        /// </summary>
        HoldBase = 6,
        /// <summary>
        /// To draw a tangent line from head
        /// </summary>
        TgntHead = 7,
        /// <summary>
        /// To draw a tangent line from tail
        /// </summary>
        TgntTail = 8,
        /// <summary>
        /// To draw a horizontal line from head
        /// </summary>
        ForwH = 9,
        /// <summary>
        /// To draw a horizontal line from tail
        /// </summary>
        BackH = 10,
        /// <summary>
        /// To group all peaks
        /// </summary>
        Group = 11,
        /// <summary>
        /// To remove a noisy peak
        /// </summary>
        Noise = 12,
        /// <summary>
        /// To remove peak during drifting
        /// </summary>
        Drift = 13,
    }
}
