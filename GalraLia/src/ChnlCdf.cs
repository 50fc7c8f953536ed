using System;

namespace GalraLia
{
    /// <summary>
    /// One detector channel of a live run.
    /// </summary>
    public class ChnlCdf
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Instrument-condition text stored in the file (zalsanor_ic_info).
        /// </summary>
        public string Ic { get; set; }
        /// <summary>
        /// Points per second.
        /// </summary>
        public float Freq { get; set; }
        public bool Visible { get; set; }
    }
}
