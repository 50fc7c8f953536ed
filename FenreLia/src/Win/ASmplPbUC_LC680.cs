#region 文件描述
/*****************************************************
 
 * 文件名(File Name)：   ASmplPbUC_LC680.cs

 * 描述(Description):    样品盘图片控件

 * 创建时间(CreateTime): 2019/11/10 19:58:55

 * 软件版本(Version)：   v1.0.0

 *****************************************************/
#endregion 文件描述

using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace FenreLia.Win
{
    //LC680样品盘控制模块界面实现（图片界面）
    public partial class ASmplPbUC_LC680 : SelbeRo.CtrlPbUC.BasePbUC
    {
        #region 变量定义

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//获取当前方法定义的日志对象
        #endregion

        #region 构造方法

        //图片构造方法
        public ASmplPbUC_LC680(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            // Only two commands are used: labels are set for entries 0 and 1 of cmdTexts, and the
            // third command image is hidden.
            InitializeComponent();
            this.connectToolStripMenuItem.Text = SzUtil.Lang.PS("连接");
            this.controlToolStripMenuItem.Text = SzUtil.Lang.PS("当前方法");
            this.showToolStripMenuItem.Text = SzUtil.Lang.PS("显示");
            this.cmdTexts[0] = SzUtil.Lang.PS("清洗");
            this.cmdTexts[1] = SzUtil.Lang.PS("进样状态");
            this.pbCmd2.Visible = false;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 连接菜单项功能
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each menu handler only forwards to the base class; any exception is logged with
                // its stack trace and shown to the user.
                base.ComDlgShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        //当前控制菜单项功能
        private void controlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                base.CtrlDlgShow(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        //显示菜单项功能
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                base.ItemDlgShowDialog(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 方法

        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // CheckOperate runs before the dialog; if it throws, the catch below handles it
                // and no dialog opens.
                CheckOperate();

                // The "as" cast gives null when ctrl is not an IUCASampler_LC680, and that null is
                // passed on to WashDlg unchanged.
                WashDlg dlg = new WashDlg(insManage, 200, 10, (this.ctrl) as FenreLia.Win.IUCASampler_LC680);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        protected override void pbCmd1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // After the same check, the controller is asked to show the current sample state;
                // if the "as" cast gives null, the resulting NullReferenceException ends up in the
                // catch below.
                CheckOperate();

                (this.ctrl as FenreLia.Win.IUCASampler_LC680).ViewCurrSampleState(insManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

    }
}
