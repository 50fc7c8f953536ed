namespace SzCtrlPle10.Win
{
    /// <summary>
    /// Ple10 pump control panel. It follows the LC501 pump, which uses the generic pump panel,
    /// because this part's own code did not come with the tree.
    /// </summary>
    public class PumpPbUC_Ple10 : SelbeRo.CtrlPbUC.PumpPbUC
    {
        public PumpPbUC_Ple10(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
        }
    }
}
