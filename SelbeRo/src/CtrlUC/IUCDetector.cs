/*
 * Detector contract for the UI: status and lamp state, setting wavelength, rise time, frequency
 * and zero, and blank and wave program runs, each start paired with a stop. Most commands take the
 * InstruManage to act through. ProgBlankStart also takes an update callback and a method for
 * saving the blank data.
 */
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using System.Collections.Generic;

namespace SelbeRo.CtrlUC
{
    public interface IUCDetector : IUCCtrl
    {
        Detector.Status DtcrStatus { get; }
        List<float?[]> ProgBlankValues { get; }
        bool LampDOn { get; }
        bool IsProgScanEnd { get; }
        void SetWave(InstruManage instruManage, float wave);
        void SetRistTime(InstruManage instruManage, float rist);
        void SetFreq(InstruManage instruManage, int freq);
        void SetZero(InstruManage instruManage);
        void ProgBlankStart(InstruManage instruManage, List<float?[]> list, DelegateUpdateUC onUpdateUC, CyroDor.WinProjectMethod progBlankSaveMethod);
        void ProgBlankStop(InstruManage instruManage);
        void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd);
        void ProgWaveStop(InstruManage instruManage, int progEnd);
        void SwitchLamp(InstruManage instruManage, bool open);
        void ValidateWave(float wave);
    }
}
