/*
 * A Windows Forms user control that shows a sampler controller's lifetime and same-day sample
 * counts. Both methods cast the inherited glpUC to IGLPUCSampler, read the stored record for its
 * Id from SysConfig.IdentifyManage, and add the controller's current counts. GetGLP shows the sums
 * without saving, while UpdateGLP saves them with an update time and then shows them.
 */
using System;

namespace SelbeRo.CtrlGLPUC
{
    public class SmplGLPUC : MyBaseGLPUC
    {
        private System.Windows.Forms.Label lbAllSmplCount;
        private System.Windows.Forms.Label lbDaySmplCount;
        private System.Windows.Forms.TextBox tbAllSmplCount;
        private System.Windows.Forms.TextBox tbDaySmplCount;
        private System.ComponentModel.IContainer components = null;

        public SmplGLPUC()
        {
            InitializeComponent();
        }
        public SmplGLPUC(IGLPUCSampler glpUC)
            : base(glpUC)
        {
            // This creates the labels, so it has to come before the text assignments, and those
            // assignments run whatever glpUC is.
            InitializeComponent();
            lbAllSmplCount.Text = SzUtil.Lang.PS("累计进样次数");
            lbDaySmplCount.Text = SzUtil.Lang.PS("当天累计进样次数");
            if (glpUC == null)
            {
            }
        }

        /// <summary>
        /// Shows stored counts plus current counts without saving; a missing stored record counts
        /// as zero. E.g. 120 stored + 3 current → "123".
        /// </summary>
        public override void GetGLP()
        {
            IGLPUCSampler ctrl = glpUC as IGLPUCSampler;
            if (ctrl == null) return;
            CyroDor.Win.WinGLPSampler wctrl = SysConfig.IdentifyManage.GetGLPSampler(ctrl.Id);
            // The stored counts are widened to double, and ToString below then prints whole values
            // without decimals, for example 123.
            double allSmplCount = (wctrl == null) ? 0 : wctrl.AllSmplCount;
            double daySmplCount = (wctrl == null) ? 0 : wctrl.DaySmplCount;
            tbAllSmplCount.Text = (allSmplCount + ctrl.AllSmplCount).ToString();
            tbDaySmplCount.Text = (daySmplCount + ctrl.DaySmplCount).ToString();

        }

        /// <summary>
        /// Adds both current counts onto the stored record, creating it if absent, saves it, then
        /// shows the result. The day count is summed the same way as the lifetime count, and
        /// nothing here resets it. Each call adds the current counts again.
        /// </summary>
        public override void UpdateGLP()
        {
            IGLPUCSampler ctrl = glpUC as IGLPUCSampler;
            // The method returns without touching the stored record or the boxes when glpUC is
            // null or is not a sampler.
            if (ctrl == null) return;
            CyroDor.Win.WinGLPSampler wctrl = SysConfig.IdentifyManage.GetGLPSampler(ctrl.Id);
            if (wctrl == null) wctrl = new CyroDor.Win.WinGLPSampler();
            wctrl.CtrlId = ctrl.Id;
            wctrl.AllSmplCount = ctrl.AllSmplCount + wctrl.AllSmplCount;
            wctrl.DaySmplCount = ctrl.DaySmplCount + wctrl.DaySmplCount;
            wctrl.UpdateTime = DateTime.Now;
            // Saving happens before the boxes are updated, so they show the values that were
            // passed to UpdateGLPSampler.
            SysConfig.IdentifyManage.UpdateGLPSampler(wctrl);
            tbAllSmplCount.Text = wctrl.AllSmplCount.ToString();
            tbDaySmplCount.Text = wctrl.DaySmplCount.ToString();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never sets components, so only base.Dispose does any work here.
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
            this.lbAllSmplCount = new System.Windows.Forms.Label();
            this.lbDaySmplCount = new System.Windows.Forms.Label();
            this.tbAllSmplCount = new System.Windows.Forms.TextBox();
            this.tbDaySmplCount = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbAllSmplCount
            // 
            this.lbAllSmplCount.AutoSize = true;
            this.lbAllSmplCount.Location = new System.Drawing.Point(22, 29);
            this.lbAllSmplCount.Name = "lbAllSmplCount";
            this.lbAllSmplCount.Size = new System.Drawing.Size(77, 12);
            this.lbAllSmplCount.TabIndex = 0;
            this.lbAllSmplCount.Text = "AllSmplCount";
            // 
            // lbDaySmplCount
            // 
            this.lbDaySmplCount.AutoSize = true;
            this.lbDaySmplCount.Location = new System.Drawing.Point(24, 67);
            this.lbDaySmplCount.Name = "lbDaySmplCount";
            this.lbDaySmplCount.Size = new System.Drawing.Size(77, 12);
            this.lbDaySmplCount.TabIndex = 1;
            this.lbDaySmplCount.Text = "DaySmplCount";
            // 
            // tbAllSmplCount
            // 
            this.tbAllSmplCount.Location = new System.Drawing.Point(194, 26);
            this.tbAllSmplCount.Name = "tbAllSmplCount";
            this.tbAllSmplCount.ReadOnly = true;
            this.tbAllSmplCount.Size = new System.Drawing.Size(100, 21);
            this.tbAllSmplCount.TabIndex = 2;
            // 
            // tbDaySmplCount
            // 
            this.tbDaySmplCount.Location = new System.Drawing.Point(194, 64);
            this.tbDaySmplCount.Name = "tbDaySmplCount";
            this.tbDaySmplCount.ReadOnly = true;
            this.tbDaySmplCount.Size = new System.Drawing.Size(100, 21);
            this.tbDaySmplCount.TabIndex = 2;
            // 
            // SmplGLPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbDaySmplCount);
            this.Controls.Add(this.tbAllSmplCount);
            this.Controls.Add(this.lbDaySmplCount);
            this.Controls.Add(this.lbAllSmplCount);
            this.Name = "SmplGLPUC";
            this.Size = new System.Drawing.Size(324, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
