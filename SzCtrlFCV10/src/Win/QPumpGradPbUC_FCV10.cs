/*
 * Subclasses QPumpGradPbUC for this pump model, adding only an empty designer component container,
 * which Dispose releases before passing on to the base control's cleanup.
 */
using SelbeRo.CtrlPbUC;
using SzIDataService.Data;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using CyroDor;

namespace SzCtrlFCV10.Win
{
    /// <summary>
    /// 梯度泵pb界面
    /// </summary>
    public class QPumpGradPbUC_FCV10 : QPumpGradPbUC
    {
        private System.ComponentModel.IContainer components = null;

        public QPumpGradPbUC_FCV10()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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

    }
}
