/*
 * Worksite panel for the LC10tvp. Beyond the base WorksiteUC, it only adds its own component
 * container, which InitializeComponent creates and Dispose releases.
 */
using log4net;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SzCtrlLC10tvp.Win
{
    public class WorksiteUC_LC10tvp : WorksiteUC
    {
        #region 变量和属性
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public WorksiteUC_LC10tvp(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

        } 
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creating the container here is what makes the disposal branch in Dispose run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
       
        #endregion
    }
}
