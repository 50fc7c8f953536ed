/*
 * Detector control panel for the LC501, built on the shared detector panel base. The constructor
 * that takes a controller and instrument manager hides both command buttons after layout. The
 * designer section creates a component container that is disposed with the control.
 */
using System.Windows.Forms;
using log4net;
using SzUtil;
using SzIDataService.Data;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;

namespace SzCtrlLC501.Win
{
    /// <summary>
    /// Detector control panel for the LC501.
    /// </summary>
    public class DtcrPbUC_LC501 : SelbeRo.CtrlPbUC.DtcrPbUC
    {
        public DtcrPbUC_LC501()
            : base()
        {
            InitializeComponent();
        }

        public DtcrPbUC_LC501(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            // Cleared before InitializeComponent builds a new container.
            components = null;
            InitializeComponent();
            // Both command buttons are hidden for this detector.
            pbCmd1.Visible = pbCmd2.Visible = false;

        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the container made by InitializeComponent is disposed here; base disposal
            // follows in every case.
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
