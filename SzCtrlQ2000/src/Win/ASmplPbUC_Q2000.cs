/*
 * Control panel for a sampler that fills in two command buttons: the first opens one reusable
 * modeless settings dialog, the second opens a new modal consumables dialog on each click. Both
 * hand the panel's control over as IUCASampler_Q2000, and any exception is logged with its stack
 * trace and shown in a message box.
 */
using System;
using System.Windows.Forms;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;
using log4net;


namespace SzCtrlQ2000.Win
{
    public partial class ASmplPbUC_Q2000 : CtrlPbUC
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        SzCtrlQ2000.Win.SysSetDlg sysSetdlg = null;

        public ASmplPbUC_Q2000(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();

            //设置命令按钮文本
            cmdTexts[0] = SzUtil.Lang.PS("系统");
            // Only the first two command texts are set here.
            cmdTexts[1] = SzUtil.Lang.PS("耗材");
        }
        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The dialog is built once and kept; later clicks re-show it if it was hidden
                // instead of creating another.
                if (sysSetdlg == null)
                {
                    sysSetdlg = new SzCtrlQ2000.Win.SysSetDlg();
                    sysSetdlg.Ctrl = this.Ctrl as IUCASampler_Q2000;
                    sysSetdlg.Show();                    
                }

                if (!sysSetdlg.Visible)
                    sysSetdlg.Visible = true;

                // Setting TopMost keeps the reused dialog in front of other windows.
                sysSetdlg.TopMost = true;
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
                var dlg = new ConsumableDlg();
                dlg.Ctrl = this.Ctrl as IUCASampler_Q2000;
                // ShowDialog blocks until the user closes the dialog.
                dlg.ShowDialog();

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
            
        }
              
    }
}
