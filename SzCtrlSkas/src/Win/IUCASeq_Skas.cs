using SelbeRo.CtrlUC;
namespace SzCtrlSkas.Win
{
    /// <summary>
    /// Adds pause and status handling to the sampler sequence control.
    /// </summary>
    public interface IUCASeq_Skas : IUCSequen, IUCCtrl
    {
        SmplStatusBean SmplStatusBean { get; }
        void Pause(bool restart);
        bool IsPause { get; }
    }
}
