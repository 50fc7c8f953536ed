/*
 * Holds inflate-module positions in motor pulses: a press X/Y position and begin/end press
 * positions, extending PTreatParamData.
 */
using SzCtrlQ2000.Data;

namespace SzCtrlQ2000.Data
{
    public class PTreatParamInflateData:PTreatParamData
    {
        //单位脉冲
        public int PressXPos { get; set; }
        public int PressYPos { get; set; }

        //单位脉冲
        public int BeginPressPos { get; set; }
        public int EndPressPos { get; set; }
    }
}
