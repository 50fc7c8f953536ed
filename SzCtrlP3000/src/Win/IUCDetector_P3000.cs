/*
 * Extends IUCDetector for a two-wavelength detector. Its getters return arrays directly instead of
 * through a callback, and it can also set an output range and initialise the wavelengths.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlP3000.Win
{
    public interface IUCDetector_P3000 : IUCDetector
    {
        void SetWaves(InstruManage instruManage, int wave1, int wave2);

        int[] GetWaveSetValues(InstruManage instruManage);

        void SetOutputRange(InstruManage instruManage, float outputRange);

        float[] GetRistAndOutputSetValues(InstruManage instruManage);

        void InitWave(InstruManage instruManage);
    }
}
