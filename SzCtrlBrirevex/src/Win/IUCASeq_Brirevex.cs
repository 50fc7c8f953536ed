/*
 * Sequence control that exposes sampler status and can pause or resume.
 */
using SelbeRo.CtrlUC;
namespace SzCtrlBrirevex.Win
{
    public interface IUCASeq_Brirevex : IUCSequen, IUCCtrl
    {
        SmplStatusBean SmplStatusBean { get; }
        void Pause(bool restart);
        bool IsPause { get; }
    }
}
