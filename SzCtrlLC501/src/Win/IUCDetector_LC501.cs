/*
 * DtcrUC_LC501 expects Ctrls[0] to provide a read-only Freq and a SetZero method.
 */
namespace SzCtrlLC501.Win
{
    public interface IUCDetector_LC501 : SelbeRo.CtrlUC.IUCCtrl
    {
        void SetZero(SelbeRo.Manage.InstruManage instruManage);
        int Freq { get; }
    }
}
