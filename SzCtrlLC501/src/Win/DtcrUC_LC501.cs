/*
 * Extends DtcrUC and stores its values in a DtcrUCData created for the given id and service.
 * ConvertToData copies Freq from the first child control into that data and nulls IsEndOffLamp and
 * RistTime. ConvertToPage shows that Freq as read-only label text. The layout hides the base
 * frequency, rise-time, wave-set and lamp controls.
 */
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlLC501.Win
{
    public class DtcrUC_LC501 : DtcrUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        Label lbFreqValue;
        IContainer components = null;

        public DtcrUC_LC501(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucData = new DtcrUCData(ctrlService, id);
            this.ucName = Lang.PS("检测器");

            this.lbFreq.Text = Lang.PS("采集频率");
            this.cbSampleZero.Text = Lang.PS("进样时调零");
        }

        public override void ConvertToData()
        {
            var ctrlD = this.ucData as DtcrUCData;
            // Runs first so the three assignments below take precedence over whatever the base
            // wrote.
            base.ConvertToData();
            // Throws if Ctrls is empty or Ctrls[0] is not an IUCDetector_LC501.
            ctrlD.Freq = (this.Ctrls[0] as IUCDetector_LC501).Freq;
            ctrlD.IsEndOffLamp = null;
            ctrlD.RistTime = null;
        }

        protected override void ConvertToPage()
        {
            var ctrlD = this.ucData as DtcrUCData;
            base.ConvertToPage();
            this.lbFreqValue.Text = (this.Ctrls[0] as IUCDetector_LC501).Freq + "";
            // A null IsSampleZero is shown as checked.
            this.cbSampleZero.Checked = ctrlD.IsSampleZero == null ? true : ctrlD.IsSampleZero.Value;
        }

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
            this.lbFreqValue = new System.Windows.Forms.Label();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(181, 276);
            this.btnSetFreq.Visible = false;
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(181, 249);
            this.btnSetRist.Visible = false;
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(181, 220);
            this.btnSetWave.Visible = false;
            // 
            // cbFreq
            // 
            this.cbFreq.Location = new System.Drawing.Point(122, 277);
            this.cbFreq.Visible = false;
            // 
            // gbProg
            // 
            this.gbProg.Visible = false;
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(22, 62);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(122, 251);
            this.cbRistTime.Visible = false;
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(37, 254);
            this.lbRistTime.Visible = false;
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.lbFreqValue);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreqValue, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(33, 206);
            this.cbEndOffLamp.Visible = false;
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(24, 100);
            // 
            // tabControl1
            // 
            this.tabControl1.Size = new System.Drawing.Size(608, 409);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(600, 383);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Size = new System.Drawing.Size(710, 399);
            // 
            // lbFreqValue
            // 
            this.lbFreqValue.AutoSize = true;
            this.lbFreqValue.Location = new System.Drawing.Point(107, 62);
            this.lbFreqValue.Name = "lbFreqValue";
            this.lbFreqValue.Size = new System.Drawing.Size(59, 12);
            this.lbFreqValue.TabIndex = 54;
            this.lbFreqValue.Text = "FreqValue";
            // 
            // DtcrUC_LC501
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrUC_LC501";
            this.Size = new System.Drawing.Size(608, 409);
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
