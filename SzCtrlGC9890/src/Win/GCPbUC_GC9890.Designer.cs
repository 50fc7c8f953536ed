using System.Drawing;
using System.Windows.Forms;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.CtrlPbUC;
using System.Reflection;
using log4net;
using log4net.Config;
namespace SzCtrlGC9890.Win
{
    public class GCPbUC_GC9890 : GCPbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region "组件设计器生成的代码"
        private System.ComponentModel.IContainer components = null;

        public GCPbUC_GC9890(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            //该调用是 Windows.Forms 组件设计器所必需的。
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).BeginInit();
            this.SuspendLayout();
            // 
            // GCPbUC_GC9890
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GCPbUC_GC9890";
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
