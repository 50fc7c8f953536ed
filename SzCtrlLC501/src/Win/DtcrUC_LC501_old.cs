/*
 * Detector setup page that moves the zero-at-injection option between a checkbox and its
 * DtcrUCData, and shows the sampling rate read from the first controller. ConvertToPage fills the
 * label and the checkbox from the data, and ConvertToData writes the checkbox back after the base
 * conversion. PreAnaly runs the base step first. It then zeroes the detector when the option is
 * set and the port is open, and logs any error to the instrument message log instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using SzUtil;
using CyroDor;
using SzIDataService.Service;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.Ctrl;
using SelbeRo.UserCtrls;
using SelbeRo.Communicate;
using SelbeRo.Manage;

namespace SzCtrlLC501.Win
{
    /// <summary>
    /// Detector setup page: shows the sampling rate and the option to zero at injection.
    /// </summary>
    public class DtcrUC_LC501_old : MyBaseUC
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrUC_LC501_old(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // Page data is tied to this page's id through the control service; ConvertToData,
            // ConvertToPage and PreAnaly cast it back to DtcrUCData.
            ucData = new DtcrUCData(ctrlService, id);
            ucName = Lang.PS("检测器");
            lbFreq.Text = Lang.PS("采集频率");
            cbSampleZero.Text = Lang.PS("进样时调零");
        }

        public override void ConvertToData()
        {
            DtcrUCData data = ucData as DtcrUCData;
            base.ConvertToData();
            data.IsSampleZero = cbSampleZero.Checked;
        }

        protected override void ConvertToPage()
        {
            DtcrUCData data = ucData as DtcrUCData;
            base.ConvertToPage();
            // Ctrls[0] must implement IUCDetector_LC501; with any other type the as-cast gives
            // null and reading Freq throws.
            lbFreqValue.Text = (Ctrls[0] as IUCDetector_LC501).Freq + "";
            // IsSampleZero is nullable; with no value stored the box shows unchecked.
            cbSampleZero.Checked = data.IsSampleZero ?? false;
        }

        public override void PreAnaly()
        {
            try
            {
                base.PreAnaly();
                DtcrUCData dtcrData = ucData as DtcrUCData;
                // A closed port skips zeroing without raising an error, since SetZero checks the
                // connection.
                if (!(Ctrls[0] as IUCDetector_LC501).Com.IsOpen)
                    return;
                if (dtcrData.IsSampleZero.Value)
                    (Ctrls[0] as IUCDetector_LC501).SetZero(ctrlsForm.InsManage);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                // Errors are reported to the instrument message log under the page name and are
                // not rethrown to the caller.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, e.Message));
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbFreq = new System.Windows.Forms.Label();
            this.lbFreqValue = new System.Windows.Forms.Label();
            this.cbSampleZero = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbFreq
            // 
            this.lbFreq.AutoSize = true;
            this.lbFreq.Location = new System.Drawing.Point(40, 40);
            this.lbFreq.Name = "lbFreq";
            this.lbFreq.Size = new System.Drawing.Size(29, 12);
            this.lbFreq.TabIndex = 0;
            this.lbFreq.Text = "Freq";
            // 
            // lbFreqValue
            // 
            this.lbFreqValue.AutoSize = true;
            this.lbFreqValue.Location = new System.Drawing.Point(109, 40);
            this.lbFreqValue.Name = "lbFreqValue";
            this.lbFreqValue.Size = new System.Drawing.Size(35, 12);
            this.lbFreqValue.TabIndex = 1;
            this.lbFreqValue.Text = "Value";
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.AutoSize = true;
            this.cbSampleZero.Location = new System.Drawing.Point(42, 80);
            this.cbSampleZero.Name = "cbSampleZero";
            this.cbSampleZero.Size = new System.Drawing.Size(84, 16);
            this.cbSampleZero.TabIndex = 2;
            this.cbSampleZero.Text = "SampleZero";
            this.cbSampleZero.UseVisualStyleBackColor = true;
            // 
            // DtcrUC_LC501
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSampleZero);
            this.Controls.Add(this.lbFreqValue);
            this.Controls.Add(this.lbFreq);
            this.Name = "DtcrUC_LC501";
            this.Size = new System.Drawing.Size(608, 409);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbFreq;
        private System.Windows.Forms.Label lbFreqValue;
        private System.Windows.Forms.CheckBox cbSampleZero;
        #endregion
    }
}
