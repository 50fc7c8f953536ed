/*
 * Holds one detector reading: an optional wavelength, a unit, the raw signal and a zero value.
 * DisplaySignal returns the raw signal minus the zero value, and reading it stores 0 into
 * whichever of the two was null.
 */
using System;
using SelbeRo.CtrlUC;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Manage;
using System.Timers;
using CyroDor;
using SzUtil;
using SelbeRo.CtrlGLPUC;

namespace SelbeRo.Ctrl
{
    public class DtcrSignal
    {
        public DtcrSignal() { }
        public DtcrSignal(float? signal, String unit)
        {
            Unit = unit;
            Signal = signal;
        }

        public DtcrSignal(float? wave, float? signal, String unit)
        {
            Wave = wave;
            Unit = unit;
            Signal = signal;
        }
        
        public float? Wave
        {
            get;
            set;
        }
        public String Unit
        {
            get;
            set;
        }
        //原始信号数值
        public float? Signal
        {
            get;
            set;
        }
        //零值Signal数值
        public float? ZeroSignal
        {
            get;
            set;
        }
        //修正后信号数值
        public float? DisplaySignal
        {
            get
            {
                {
                    // Reading this property changes the object: a null Signal or ZeroSignal
                    // becomes 0 before the subtraction.
                    if (Signal == null)
                    { Signal = (float)0; }
                    if (ZeroSignal == null)
                    { ZeroSignal = (float)0; }

                    // For example, Signal 12.5 and ZeroSignal 2 give 10.5, and Signal 12.5 with no
                    // zero value gives 12.5.
                    return (Signal - ZeroSignal);
                }


            }
        }

        public override string ToString()
        {
            // DisplaySignal is evaluated first, so Signal and ZeroSignal print as 0 rather than
            // empty when they were null.
            return "显示(去零):" + DisplaySignal + " " + Unit + " 信号:" + Signal + " 零值:" + ZeroSignal;
        }
    }
}
