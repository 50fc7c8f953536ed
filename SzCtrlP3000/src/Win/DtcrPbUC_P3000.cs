/*
 * Detector tile for the P3000 detectors that adds no behaviour to DtcrPbUC. The constructor passes
 * the controller and instrument manager to the base class. InitializeComponent only creates the
 * component container and sets font scaling.
 */
using SelbeRo.Ctrl;
using SelbeRo.Manage;

namespace SzCtrlP3000.Win
{
    /// <summary>
    /// Detector tile of both P3000 detectors: zero and lamp come from DtcrPbUC.
    /// </summary>
    public class DtcrPbUC_P3000 : SelbeRo.CtrlPbUC.DtcrPbUC
    {
        public DtcrPbUC_P3000(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
