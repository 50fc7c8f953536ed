/*
 * Sequence control contract that adds a nullable RingSpec and nullable left and right tray types.
 */
using SelbeRo.CtrlUC;

namespace FenreLia.Win
{
    public interface IUCASeq_LC680 : IUCSequen, IUCCtrl
    {
        int? RingSpec { get; }

        int? LTrayType { get; }
        int? RTrayType { get; }
    }
}
