/*
 * Extends IUCDetector for a four-wavelength detector. SetWaves sends four wavelengths. The Get
 * methods take an updateUC callback, while WaveSetValues and RistSetValue expose the set values as
 * properties.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlP3000.Win
{
    public interface IUCDetector4_P3000 : IUCDetector
    {
        /// <summary>
        /// 获取Wave的设置值
        /// </summary>
        int[] WaveSetValues
        {
            get;
        }

        /// <summary>
        /// 获取响应时间的设置值
        /// </summary>
        float RistSetValue
        {
            get;
        }

        void SetWaves(InstruManage instruManage, int wave1, int wave2, int wave3, int wave4);

        void GetWaveSetValues(InstruManage instruManage, SelbeRo.CtrlUC.DelegateUpdateUC updateUC);

        void GetRistSetValue(InstruManage instruManage, SelbeRo.CtrlUC.DelegateUpdateUC updateUC);
    }
}
