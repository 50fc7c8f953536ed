namespace GalraLia
{
    /// <summary>
    /// Signal levels that start and end collecting a peak.
    /// </summary>
    public class CDFFractionPeak
    {
        public float StartMau { get; set; }
        public float EndMau { get; set; }
        public float Slope { get; set; }
    }
}
