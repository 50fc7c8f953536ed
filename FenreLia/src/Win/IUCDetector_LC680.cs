/*
 * Detector control contract that adds setters for the second wavelength, output range and
 * wavelength mode, plus ValidateWave1, which receives both wavelengths together.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace FenreLia.Win
{
    public interface IUCDetector_LC680 : IUCDetector, IUCCtrl
    {
        void SetWave1(InstruManage instruManage, float wave);
        void SetOutputRange(InstruManage instruManage, float outputRange);

        void SetLambdaMode(InstruManage instruManage, bool isSingleWave);

        void ValidateWave1(float wave, float wave1);
    }
}
