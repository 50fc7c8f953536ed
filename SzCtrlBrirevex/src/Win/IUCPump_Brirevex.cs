/*
 * Pump control adding a circulation counter, a pulse-reduction mode and resets, with view methods
 * that report back through a callback.
 */
using SelbeRo.CtrlUC;
namespace SzCtrlBrirevex.Win
{
    public interface IUCPump_Brirevex : IUCPump, IUCCtrl
    {
        long CirculateCounter { get; }
        bool PulseReductModeOn { get; }
        void SetPulseReductMode(bool on);
        void Reset(Protocol_Brirevex.PumpResetCode pumpResetCode);
        void ViewCirculateCounter(DelegateUpdateUC onUpdateUC);
        void ViewPulseReductMode(DelegateUpdateUC onUpdateUC);
    }
}
