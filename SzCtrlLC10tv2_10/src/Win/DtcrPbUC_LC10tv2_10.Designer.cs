using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository;

using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;
using SzIDataService;
using SzIDataService.Data;

using SzUtil;

namespace SzCtrlLC10tv2_10.Win
{
    public class DtcrPbUC_LC10tv2_10 : DtcrPbUC
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 构造函数

        public DtcrPbUC_LC10tv2_10(MyCtrl ctrl, InstruManage insManage) : base(ctrl, insManage)
        {
            this.components = null;

            InitializeComponent();

            this.cmdTexts[2] = Lang.PS("波长");
        }
        #endregion

        #region 事件 -- pbCmd2
        /// <summary>
        /// 事件 -- pbCmd2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                (ctrl as IUCDetector_LC10tv2_10).ViewWave(insManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 方法 -- dispose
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
        #endregion

        #region Windows Form Designer generated code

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
            // lbCtrl
            // 
            this.lbCtrl.Location = new System.Drawing.Point(3, 105);
            // 
            // DtcrPbUC_LC10tv2_10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrPbUC_LC10tv2_10";
            ((System.ComponentModel.ISupportInitialize)(this.pbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCmd2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
