/*
 * Holds needle-module positions in motor pulses for three stations: an X position for wash, suck
 * and needle, each with a matching Bottom value, extending PTreatParamData.
 */
using SzCtrlQ2000.Data;

namespace SzCtrlQ2000.Data
{
    public class PTreatParamNeedleData:PTreatParamData
    {
        //单位脉冲
        public int WashXPos { get; set; }
        public int SuckXPos { get; set; }
        public int NeedleXPos { get; set; }

        //单位脉冲
        public int WashBottom { get; set; }
        public int SuckBottom { get; set; }
        public int NeedleBottom { get; set; }
    }
}
