/*
 * Runs the P3000 pump's panel button: a context menu opens the connect, current-method and display
 * dialogs, and three command buttons toggle run, gradient hold and gradient pause. timer1_Tick
 * copies the pump's run status and hold/pause flags into isGradHold, isGradPause and the button
 * captions. The hold and pause handlers then send the inverse of those cached flags, so they act
 * on the state seen at the last tick. Run acts on ctrl alone, while hold and pause go to every
 * Pump_P3000 in ctrls that is in RunGrad.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.CtrlPbUC;
using SzIDataService.Service;
using SzIDataService.Data;
using SzUtil;
using SzCtrlP3000.Data;

using log4net;

namespace SzCtrlP3000.Win
{
    public partial class PumpPbUC_P3000 : PumpPbUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Cached from ctrl on each tick; the click handlers send its inverse to every
        /// gradient-running pump, so all of them get the same target state even if their own flags
        /// differ.
        /// </summary>
        bool isGradHold = false;
        bool isGradPause = false;

        /// <summary>
        /// The designer sets English captions, so InitializeComponent must run before they are
        /// replaced with localized text; the cmdTexts entries are only initial captions and are
        /// rewritten on every tick.
        /// </summary>
        public PumpPbUC_P3000(MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            InitializeComponent();
            connectToolStripMenuItem.Text = Lang.PS("连接");
            controlToolStripMenuItem.Text = Lang.PS("当前方法");
            showToolStripMenuItem.Text = Lang.PS("显示");
            this.cmdTexts[0] = Lang.PS("运行");
            this.cmdTexts[1] = Lang.PS("保持");
            this.cmdTexts[2] = Lang.PS("暂停");
        }

        /// <summary>
        /// Any exception is logged with its stack trace and shown in a message box instead of
        /// leaving the event handler.
        /// </summary>
        protected override void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ComDlgShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        private void controlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.CtrlDlgShow(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ItemDlgShowDialog(sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void pbCmd0_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // If CheckOperate throws, the run state is left unchanged.
                this.CheckOperate();
                // Toggle: a pump in Run is stopped with Run(false), and any other status starts it
                // with Run(true).
                if (((Pump_P3000)ctrl).PumpStatus == Pump.Status.Run)
                    ((Pump_P3000)ctrl).Run(false);
                else
                    ((Pump_P3000)ctrl).Run(true);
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
            for (int i = 0; i < this.ctrls.Count; i++)
            {
                if (this.ctrls[i] is Pump_P3000)
                {
                    Pump_P3000 pump = this.ctrls[i] as Pump_P3000;
                    // Pumps not in RunGrad are skipped.
                    if (pump.PumpSStatus == Pump.SStatus.RunGrad)
                    {
                        pump.GradHold(!this.isGradHold);
                    }
                }
            }
        }

        protected override void pbCmd2_MouseClick(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < this.ctrls.Count; i++)
            {
                if (this.ctrls[i] is Pump_P3000)
                {
                    Pump_P3000 pump = this.ctrls[i] as Pump_P3000;
                    if (pump.PumpSStatus == Pump.SStatus.RunGrad)
                    {
                        pump.GradPause(!this.isGradPause);
                    }
                }
            }
        }
        /// <summary>
        /// The base tick runs first; while held or paused, the hold or pause caption switches so
        /// that the same button ends that state.
        /// </summary>
        protected override void timer1_Tick(object sender, EventArgs e)
        {
            base.timer1_Tick(sender, e);
            this.isGradHold = ((Pump_P3000)ctrl).IsGradHold;
            this.isGradPause = ((Pump_P3000)ctrl).IsGradPause;
            this.cmdTexts[0] = ((Pump_P3000)ctrl).PumpStatus == Pump.Status.Run ? Lang.PS("停止") : Lang.PS("运行");
            this.cmdTexts[1] = this.isGradHold ? Lang.PS("梯度") : Lang.PS("保持");
            this.cmdTexts[2] = this.isGradPause ? Lang.PS("梯度") : Lang.PS("暂停");
            // Hold and pause can only be clicked while ctrl is in RunGrad.
            this.pbCmd2.Enabled = ((Pump_P3000)ctrl).PumpSStatus == Pump.SStatus.RunGrad;
            this.pbCmd1.Enabled = ((Pump_P3000)ctrl).PumpSStatus == Pump.SStatus.RunGrad;
        }
    }
}
