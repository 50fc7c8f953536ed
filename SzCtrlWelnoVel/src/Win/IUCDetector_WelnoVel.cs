/*
 * Detector control contract adding one call to show the special wavelength.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlWelnoVel.Win
{
    public interface IUCDetector_WelnoVel : IUCDetector
    {
        void ViewSpecialWave(InstruManage instruManage);
    }
}
