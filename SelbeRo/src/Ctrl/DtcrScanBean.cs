/*
 * Carries the parameters of one wavelength scan: start and end wavelength, step and mode. It also
 * holds a list of suggested steps that both constructors fill with 1, 2 and 3. Detector builds a
 * new one for each scan start and reads EndWave and Step from it to detect the last point.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Manage;
using System.Timers;
using CyroDor;
using SzUtil;
using SelbeRo.UserCtrls;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 波长扫描参数
    /// </summary>
    public class DtcrScanBean
    {
        public DtcrScanBean()
        {
            Steps = new float[] { 1f, 2f, 3f };
        }

        public DtcrScanBean(float startWave, float endWave, float step, Detector.ScanMode mode)
        {
            StartWave = startWave;
            EndWave = endWave;
            Step = step;
            Mode = mode;
            Steps = new float[] { 1f, 2f, 3f };
        }

        // 开始波长
        public float StartWave
        {
            get;
            set;
        }
        // 结束波长
        public float EndWave
        {
            get;
            set;
        }
        // 步长
        public float Step
        {
            get;
            set;
        }
        // 模式
        public Detector.ScanMode Mode
        {
            get;
            set;
        }
        // 步长建议值
        public float[] Steps
        {
            get;
            set;
        }

    }
}
