/*
 * Holds one vial's injection settings. ConvertToTVial fills it, and SmplSendCmdVialInfo packs its
 * numeric fields into the vial-info frame. SampleName appears only in ToString, not in the frame,
 * and point and nState are used by neither method.
 */
using System.Drawing;
using log4net;

namespace SzCtrlLC10tv4
{
    public class T_VIAL
    {
        //Point型的对象   
        public Point point { get; set; }
        public int nState { get; set; }
        /// <summary>
        /// 样品名称
        /// </summary>
        public string SampleName { get; set; }

        /// <summary>
        /// 是否使能: 0为否，1为是
        /// </summary>
        public int bEnable { get; set; }
        /// <summary>
        /// 进样瓶号
        /// </summary>
        public int nVialNum { get; set; }
        /// <summary>
        /// nNum is the 1-based position of the sequence in the list, and nInjectionCount is the
        /// number of injections left. Each is sent as a 16-bit value, high byte first.
        /// </summary>
        public int nNum { get; set; }
        public int nInjectionCount { get; set; }
        public float fInjectionV { get; set; }
        public float fFlushV { get; set; }
        public float fAnalysisTime { get; set; }
        public int nAfterWashCount { get; set; }
        public int nBeforeWashCount { get; set; }
        public int nMode { get; set; }
        /// <summary>
        /// Used in the sampler's log text for the vial frame; point, nState and nMode are left out.
        /// </summary>
        public override string ToString()
        {
            string res = "SampleName=" + SampleName;
            res += ",bEnable=" + bEnable;
            res += ",nVialNum=" + nVialNum;
            res += ",nNum=" + nNum;
            res += ",nInjectionCount=" + nInjectionCount;
            res += ",fInjectionV=" + fInjectionV;
            res += ",fFlushV=" + fFlushV;
            res += ",fAnalysisTime=" + fAnalysisTime;
            res += ",nAfterWashCount=" + nAfterWashCount;
            res += ",nBeforeWashCount=" + nBeforeWashCount;
            return res;
        }
    }
}
