/*
 * Mutable bag of autosampler settings shared by ASmplUCData_Spark, the XML service and the display
 * text. It does no checking. InjectionMode 1–3 and SyringeSpeed 1–2 get their own labels, and
 * other values fall back to a generic label.
 */
namespace SzCtrlSpark.Data
{
    public class SysParam
    {
        public SysParam()
        {
        }
        public int LoopVolume 
        { 
            get; 
            set; 
        }
        public int SyringeVolume
        {
            get;
            set;
        }
        public bool IsTrayCoolingHeaterOn
        {
            get;
            set;
        }
        public int InjectionMode
        {
            get;
            set;
        }
        /// <summary>
        /// SampleNeedleHeight is the only non-integer value and is stored in a Single column.
        /// </summary>
        public float SampleNeedleHeight
        {
            get;
            set;
        }
        public int SyringeSpeed
        {
            get;
            set;
        }
        public bool UseAirSegment
        {
            get;
            set;
        }
        public bool UseHeadSpacePressure
        {
            get;
            set;
        }
    }
}
