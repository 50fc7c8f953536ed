/*
 * Common contract that most device interfaces here extend: identity, the communication port, an
 * update callback, and connection checking.
 */
using SelbeRo.Communicate;

namespace SelbeRo.CtrlUC
{
    public delegate void DelegateUpdateUC();

    public interface IUCCtrl
    {
        string CtrlUcId { get; }
        string Name { get; }
        string Product { get; }
        Com Com { get; }
        DelegateUpdateUC OnUpdateUC { get; set; }
        void CheckConnect();
        bool IsConnect { get; }
    }
}
