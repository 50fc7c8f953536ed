using System;
using prinolio.display;

namespace GalraLia
{
    /// <summary>
    /// One pump aux curve of a live run.
    /// </summary>
    public class AuxCdf
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Points per minute.
        /// </summary>
        public float Freq { get; set; }
        /// <summary>
        /// 0 pressure, 1 flow.
        /// </summary>
        public int Style { get; set; }
        public AuxStyle GetAuxStyle()
        {
            return Style == 1 ? AuxStyle.FlowRate : AuxStyle.Pressure;
        }
    }
}
