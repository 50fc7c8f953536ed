/*
 * Sequence controller contract with an added read-write Auto flag.
 */
namespace SelbeRo.CtrlUC
{
    public interface IUCHSeq : IUCSequen, IUCCtrl
    {
        bool Auto { get; set; }
    }
}
