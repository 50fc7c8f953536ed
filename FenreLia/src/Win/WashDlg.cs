/*
 * Starts and stops a wash on the sampler controller with a user-chosen volume and pump time. The
 * constructor's starting values must lie within the boxes' 0..9999 range, or setting them throws.
 * The designer enables a timer at its default 100 ms interval, and each tick polls ctrl.IsWashing:
 * Wash is enabled only while idle, Stop only while washing.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace FenreLia.Win
{
    public partial class WashDlg : Form
    {
        private IUCASampler_LC680 ctrl;
        private SelbeRo.Manage.InstruManage insManage;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WashDlg(SelbeRo.Manage.InstruManage insManage, int washVolume, int pumpSec, IUCASampler_LC680 ctrl)
        {
            InitializeComponent();

            this.ctrl = ctrl;
            this.insManage = insManage;

            this.nudWashVolume.Value = washVolume;
            this.nudPumpSec.Value = pumpSec;

            lbWashVolume.Text = SzUtil.Lang.PS("清洗体积") + "[ul]";
            lbPumpSec.Text = SzUtil.Lang.PS("气泵动作时间") + "[s]";
            this.Text = SzUtil.Lang.PS("清洗");
            btnOk.Text = SzUtil.Lang.PS("清洗");
            btnStop.Text = SzUtil.Lang.PS("停止");
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try {
                // Casting the decimal keeps its whole-number part; with no decimal places set, the
                // value is already whole.
                int washVolume = (int)nudWashVolume.Value;
                int pumpSec = (int)nudPumpSec.Value;
                ctrl.WashStart(insManage, washVolume, pumpSec);
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// 点击停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ctrl.WashStop(insManage);
        }

        /// <summary>
        /// 定时器
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Button state comes from this poll alone, so it can lag a start or stop by up to one
            // timer interval.
            btnOk.Enabled = !ctrl.IsWashing;
            btnStop.Enabled = ctrl.IsWashing;
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
