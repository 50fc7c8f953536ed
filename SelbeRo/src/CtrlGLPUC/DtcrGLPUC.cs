/*
 * A Windows Forms user control that shows three running totals for a detector controller: lamp-on
 * count, lamp-on time and run time. GetGLP and UpdateGLP both take the controller from the
 * inherited glpUC field, look up its stored record in SysConfig.IdentifyManage by Id, and add the
 * controller's current figures to it. GetGLP only displays the sum, while UpdateGLP writes the sum
 * back and then displays it. Times are kept in seconds and shown in minutes.
 */
using System;

namespace SelbeRo.CtrlGLPUC
{
    public class DtcrGLPUC : MyBaseGLPUC
    {
        /// <summary>
        /// Each label is shown beside the read-only text box that holds its value, and because the
        /// fields are private only this class writes the box texts.
        /// </summary>
        private System.Windows.Forms.Label lbRunTime;
        private System.Windows.Forms.TextBox tbRunTime;
        private System.Windows.Forms.TextBox tbLampOnCount;
        private System.Windows.Forms.Label lbLampOnCount;
        private System.Windows.Forms.TextBox tbLampOnSec;
        private System.Windows.Forms.Label lbLampOnSec;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DtcrGLPUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If glpUC is null, the labels keep their designer texts and GetGLP shows nothing.
        /// </summary>
        public DtcrGLPUC(IGLPUCDetector glpUC)
            : base(glpUC)
        {
            // This must run first because it creates the labels assigned below, and touching them
            // earlier would throw NullReferenceException.
            InitializeComponent();
            if (glpUC == null) return;
            lbRunTime.Text = SzUtil.Lang.PS("运行时间") + "[min]";
            lbLampOnCount.Text = SzUtil.Lang.PS("氘灯点灯次数");
            lbLampOnSec.Text = SzUtil.Lang.PS("点亮时间") + "[min]";
        }

        /// <summary>
        /// Shows stored totals plus the controller's current figures without saving; a missing
        /// stored record counts as zero. Seconds are shown as minutes with one decimal, e.g. 3000 s
        /// stored + 600 s current = 3600 s → "60.0".
        /// </summary>
        public override void GetGLP()
        {

            // The as cast yields null when glpUC is null or is not a detector, so the lookup and
            // display are skipped and the boxes keep their current text.
            IGLPUCDetector ctrl = glpUC as IGLPUCDetector;
            if (ctrl == null) return;
            CyroDor.Win.WinGLPDetector wctrl = SysConfig.IdentifyManage.GetGLPDetector(ctrl.Id);
            double lampOnSec = (wctrl == null) ? 0 : wctrl.AllLampOnSec;
            double lampOnCount = (wctrl == null) ? 0 : wctrl.AllLampOnCount;
            double allRunSec = (wctrl == null) ? 0 : wctrl.AllRunSec;
            tbLampOnCount.Text = (lampOnCount + ctrl.AllLampOnCount).ToString();
            // The division is done in double, so partial minutes are kept: 90 s gives 1.5 and
            // shows "1.5".
            tbLampOnSec.Text = ((lampOnSec + ctrl.AllLampOnSec) / 60).ToString("0.0");
            tbRunTime.Text = ((allRunSec + ctrl.AllRunSec) / 60).ToString("0.0");
        }

        /// <summary>
        /// Each call adds the controller's current figures onto the stored record and saves it,
        /// creating the record when none exists. A second call adds the same figures again.
        /// </summary>
        public override void UpdateGLP()
        {
            IGLPUCDetector ctrl = glpUC as IGLPUCDetector;
            if (ctrl == null) return;
            CyroDor.Win.WinGLPDetector wctrl = SysConfig.IdentifyManage.GetGLPDetector(ctrl.Id);
            if (wctrl == null) wctrl = new CyroDor.Win.WinGLPDetector();

            // This is set on every call so that a newly created record carries the controller's Id
            // before it is saved.
            wctrl.CtrlId = ctrl.Id;
            wctrl.AllLampOnCount = ctrl.AllLampOnCount + wctrl.AllLampOnCount;
            wctrl.AllLampOnSec = ctrl.AllLampOnSec + wctrl.AllLampOnSec;
            wctrl.AllRunSec = ctrl.AllRunSec + wctrl.AllRunSec;
            wctrl.UpdateTime = DateTime.Now;
            SysConfig.IdentifyManage.UpdateGLPDetector(wctrl);

            // Shows the totals just saved, not a fresh read.
            tbLampOnCount.Text = wctrl.AllLampOnCount.ToString();
            tbLampOnSec.Text = (wctrl.AllLampOnSec / 60).ToString("0.0");
            tbRunTime.Text = (wctrl.AllRunSec / 60).ToString("0.0");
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbRunTime = new System.Windows.Forms.Label();
            this.tbRunTime = new System.Windows.Forms.TextBox();
            this.tbLampOnCount = new System.Windows.Forms.TextBox();
            this.lbLampOnCount = new System.Windows.Forms.Label();
            this.tbLampOnSec = new System.Windows.Forms.TextBox();
            this.lbLampOnSec = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbRunTime
            // 
            this.lbRunTime.AutoSize = true;
            this.lbRunTime.Location = new System.Drawing.Point(38, 26);
            this.lbRunTime.Name = "lbRunTime";
            this.lbRunTime.Size = new System.Drawing.Size(47, 12);
            this.lbRunTime.TabIndex = 0;
            this.lbRunTime.Text = "RunTime";
            // 
            // tbRunTime
            // 
            this.tbRunTime.Location = new System.Drawing.Point(188, 23);
            this.tbRunTime.Name = "tbRunTime";
            this.tbRunTime.ReadOnly = true;
            this.tbRunTime.Size = new System.Drawing.Size(100, 21);
            this.tbRunTime.TabIndex = 1;
            // 
            // tbLampOnCount
            // 
            this.tbLampOnCount.Location = new System.Drawing.Point(188, 64);
            this.tbLampOnCount.Name = "tbLampOnCount";
            this.tbLampOnCount.ReadOnly = true;
            this.tbLampOnCount.Size = new System.Drawing.Size(100, 21);
            this.tbLampOnCount.TabIndex = 3;
            // 
            // lbLampOnCount
            // 
            this.lbLampOnCount.AutoSize = true;
            this.lbLampOnCount.Location = new System.Drawing.Point(38, 67);
            this.lbLampOnCount.Name = "lbLampOnCount";
            this.lbLampOnCount.Size = new System.Drawing.Size(71, 12);
            this.lbLampOnCount.TabIndex = 2;
            this.lbLampOnCount.Text = "LampOnCount";
            // 
            // tbLampOnSec
            // 
            this.tbLampOnSec.Location = new System.Drawing.Point(188, 105);
            this.tbLampOnSec.Name = "tbLampOnSec";
            this.tbLampOnSec.ReadOnly = true;
            this.tbLampOnSec.Size = new System.Drawing.Size(100, 21);
            this.tbLampOnSec.TabIndex = 5;
            // 
            // lbLampOnSec
            // 
            this.lbLampOnSec.AutoSize = true;
            this.lbLampOnSec.Location = new System.Drawing.Point(38, 108);
            this.lbLampOnSec.Name = "lbLampOnSec";
            this.lbLampOnSec.Size = new System.Drawing.Size(59, 12);
            this.lbLampOnSec.TabIndex = 4;
            this.lbLampOnSec.Text = "LampOnSec";
            // 
            // DtcrGLPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbLampOnSec);
            this.Controls.Add(this.lbLampOnSec);
            this.Controls.Add(this.tbLampOnCount);
            this.Controls.Add(this.lbLampOnCount);
            this.Controls.Add(this.tbRunTime);
            this.Controls.Add(this.lbRunTime);
            this.Name = "DtcrGLPUC";
            this.Size = new System.Drawing.Size(316, 153);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
