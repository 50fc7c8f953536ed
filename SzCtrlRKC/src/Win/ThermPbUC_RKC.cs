namespace SzCtrlRKC.Win
{
    /// <summary>
    /// RKC column-oven control panel. It follows SelbeRo's generic ThermPbUC, because this part's
    /// own code did not come with the tree.
    /// </summary>
    public class ThermPbUC_RKC : SelbeRo.CtrlPbUC.ThermPbUC
    {
        public ThermPbUC_RKC(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
        }
    }
}
