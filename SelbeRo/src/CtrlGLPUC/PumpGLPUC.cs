/*
 * A Windows Forms user control that shows a pump controller's accumulated run time in minutes and
 * delivered volume in ml. GetGLP and UpdateGLP both cast the inherited glpUC to IGLPUCPump, fetch
 * the stored record for its Id from SysConfig.IdentifyManage, and add the current RunSec and
 * Volume. GetGLP only displays the result, while UpdateGLP saves first and then displays.
 */
using System;

namespace SelbeRo.CtrlGLPUC
{
    public class PumpGLPUC : MyBaseGLPUC
    {
        /// <summary>
        /// These are protected rather than private, so derived controls can reach these four
        /// controls directly.
        /// </summary>
        protected System.Windows.Forms.Label lbRunTime;
        protected System.Windows.Forms.TextBox tbRunTime;
        protected System.Windows.Forms.Label lbVolume;
        protected System.Windows.Forms.TextBox tbVolume;
        private System.ComponentModel.IContainer components = null;

        public PumpGLPUC()
        {
            InitializeComponent();
        }
        public PumpGLPUC(IGLPUCPump glpUC)
            : base(glpUC)
        {
            // This runs before the label texts are set because it creates the labels; unlike the
            // detector control, the texts are set even when glpUC is null.
            InitializeComponent();
            lbRunTime.Text = SzUtil.Lang.PS("运行时间") + "[min]";
            lbVolume.Text = SzUtil.Lang.PS("输液体积") + "[ml]";
            if (glpUC == null)
            {
            }
        }

        /// <summary>
        /// Displays stored totals plus current figures and saves nothing; a missing stored record
        /// counts as zero. Run time example: 1800 s stored + 120 s current = 1920 s → "32.0" min.
        /// </summary>
        public override void GetGLP()
        {
            IGLPUCPump ctrl = glpUC as IGLPUCPump;
            if (ctrl == null) return;
            // The record is looked up by the controller's Id, and a null result means there is no
            // stored record yet, which is treated as zero below.
            CyroDor.Win.WinGLPPump wctrl = SysConfig.IdentifyManage.GetGLPPump(ctrl.Id);
            double runSec = (wctrl == null) ? 0 : wctrl.AllRunSec;
            double volume = (wctrl == null) ? 0 : wctrl.AllVolume;
            tbRunTime.Text = ((runSec + ctrl.RunSec) / 60).ToString("0.0");
            // Volume is not converted, only rounded to one decimal for the [ml] label.
            tbVolume.Text = (volume + ctrl.Volume).ToString("0.0");
        }

        /// <summary>
        /// Adds the current run seconds and volume onto the stored record, creating it if absent,
        /// saves it, then shows the saved totals. A second call adds the same current figures
        /// again.
        /// </summary>
        public override void UpdateGLP()
        {
            IGLPUCPump ctrl = glpUC as IGLPUCPump;
            if (ctrl == null) return;
            CyroDor.Win.WinGLPPump wctrl = SysConfig.IdentifyManage.GetGLPPump(ctrl.Id);
            if (wctrl == null) wctrl = new CyroDor.Win.WinGLPPump();
            wctrl.CtrlId = ctrl.Id;
            // The new totals must be computed before UpdateGLPPump, which receives the whole
            // record including UpdateTime.
            wctrl.AllRunSec = ctrl.RunSec + wctrl.AllRunSec;
            wctrl.AllVolume = ctrl.Volume + wctrl.AllVolume;
            wctrl.UpdateTime = DateTime.Now;
            SysConfig.IdentifyManage.UpdateGLPPump(wctrl);

            // This uses the same minute formatting as GetGLP, so a total of 7200 s shows "120.0".
            tbRunTime.Text = (wctrl.AllRunSec / 60).ToString("0.0");
            tbVolume.Text = wctrl.AllVolume.ToString("0.0");
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when called with disposing true and the container
            // exists, and base cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbRunTime = new System.Windows.Forms.Label();
            this.tbRunTime = new System.Windows.Forms.TextBox();
            this.lbVolume = new System.Windows.Forms.Label();
            this.tbVolume = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbRunTime
            // 
            this.lbRunTime.AutoSize = true;
            this.lbRunTime.Location = new System.Drawing.Point(44, 52);
            this.lbRunTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbRunTime.Name = "lbRunTime";
            this.lbRunTime.Size = new System.Drawing.Size(63, 15);
            this.lbRunTime.TabIndex = 0;
            this.lbRunTime.Text = "RunTime";
            // 
            // tbRunTime
            // 
            this.tbRunTime.Location = new System.Drawing.Point(229, 49);
            this.tbRunTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbRunTime.Name = "tbRunTime";
            this.tbRunTime.ReadOnly = true;
            this.tbRunTime.Size = new System.Drawing.Size(132, 25);
            this.tbRunTime.TabIndex = 1;
            // 
            // lbVolume
            // 
            this.lbVolume.AutoSize = true;
            this.lbVolume.Location = new System.Drawing.Point(44, 99);
            this.lbVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVolume.Name = "lbVolume";
            this.lbVolume.Size = new System.Drawing.Size(55, 15);
            this.lbVolume.TabIndex = 2;
            this.lbVolume.Text = "Volume";
            // 
            // tbVolume
            // 
            this.tbVolume.Location = new System.Drawing.Point(229, 95);
            this.tbVolume.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.ReadOnly = true;
            this.tbVolume.Size = new System.Drawing.Size(132, 25);
            this.tbVolume.TabIndex = 3;
            // 
            // PumpGLPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbVolume);
            this.Controls.Add(this.lbVolume);
            this.Controls.Add(this.tbRunTime);
            this.Controls.Add(this.lbRunTime);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "PumpGLPUC";
            this.Size = new System.Drawing.Size(417, 195);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
