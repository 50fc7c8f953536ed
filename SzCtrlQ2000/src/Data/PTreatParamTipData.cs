/*
 * Holds tip-module parameters as plain integers extending PTreatParamData: Air values and In/Out,
 * X and Y positions for eight stations, Top and Bottom values, and a ThrowPos angle in degrees.
 * All values other than ThrowPos are in pulses, per the unit comments. An instance is exposed as
 * IUCASampler_Q2000.ParParamsTip and can be passed to ParSetSetParam as a PTreatParamData.
 */
using SzCtrlQ2000.Data;

namespace SzCtrlQ2000.Data
{
    public class PTreatParamTipData : PTreatParamData
    {
        //单位脉冲 
        //抽放液针
        public int AirSuckSamp { get; set; }
        public int AirDrain { get; set; }
        public int AirWash { get; set; }
        public int AirSuckRea { get; set; }
        public int In { get; set; }
        public int Out { get; set; }

        /// <summary>
        /// X positions for eight stations; each pairs with the Y field of the same prefix below,
        /// e.g. SampleXPos with SampleYPos.
        /// </summary>
        public int TipXPos { get; set; }
        public int SampleXPos { get; set; }
        public int Rack1XPos { get; set; }
        public int Rack2XPos { get; set; }
        public int StandardXPos { get; set; }
        public int MicroXPos { get; set; }
        public int ThrowTipXPos { get; set; }
        public int DirectXPos { get; set; }

        public int TipYPos { get; set; }
        public int SampleYPos { get; set; }
        public int Rack1YPos { get; set; }
        public int Rack2YPos { get; set; }
        public int StandardYPos { get; set; }
        public int MicroYPos { get; set; }
        public int ThrowTipYPos { get; set; }
        public int DirectYPos { get; set; }

        //单位脉冲
        public int Rack1Top { get; set; }
        public int Rack2Top { get; set; }
        public int StandardTop { get; set; }
        public int MicroTop { get; set; }
        public int ThrowTipTop { get; set; }
        public int DirectTop { get; set; }

        /// <summary>
        /// Bottom values cover all eight stations, including Tip and Sample, which have no Top
        /// value.
        /// </summary>
        public int TipBottom { get; set; }
        public int SampleBottom { get; set; }
        public int Rack1Bottom { get; set; }
        public int Rack2Bottom { get; set; }
        public int StandardBottom { get; set; }
        public int MicroBottom { get; set; }
        public int ThrowTipBottom { get; set; }
        public int DirectBottom { get; set; }

        //单位度
        public int ThrowPos { get; set; }
    }
}
