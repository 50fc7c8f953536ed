using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository;
using System.Reflection;


using SzUtil;

using SelbeRo;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;

using SzIDataService.Service;
using SzIDataService.Data;

namespace SzCtrlLC10tv2_10.Win
{
    public class DtcrUC_LC10tv2_10 : DtcrUC
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnViewWave;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 构造函数
        public DtcrUC_LC10tv2_10(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            this.ucData = new DtcrUCData(ctrlService, id);

            this.btnViewWave.Text = Lang.PS("查看");
        }
        #endregion

        #region 方法
        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            this.btnViewWave.Enabled = canCtrl;
        }
        #endregion

        #region 事件

        private void btnViewWave_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector_LC10tv2_10).ViewWave(ctrlsForm.InsManage);
                }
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
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnViewWave = new System.Windows.Forms.Button();
            this.gbSet.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Enabled = false;
            this.btnSetFreq.Location = new System.Drawing.Point(123, 70);
            this.btnSetFreq.Visible = false;
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(123, 211);
            this.btnSetRist.Visible = false;
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(123, 25);
            // 
            // btnZero
            //
            this.btnZero.Location = new System.Drawing.Point(8, 168);
            // 
            // cbFreq
            // 
            this.cbFreq.Enabled = false;
            this.cbFreq.Location = new System.Drawing.Point(64, 71);
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(6, 74);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(64, 213);
            this.cbRistTime.Visible = false;
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(64, 25);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(6, 216);
            this.lbRistTime.Visible = false;
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(6, 28);
            // 
            // gbSet
            // 
            this.gbSet.Controls.Add(this.btnViewWave);
            this.gbSet.Controls.SetChildIndex(this.cbSampleZero, 0);
            this.gbSet.Controls.SetChildIndex(this.cbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetWave, 0);
            this.gbSet.Controls.SetChildIndex(this.cbEndOffLamp, 0);
            this.gbSet.Controls.SetChildIndex(this.tbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.lbFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.cbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetFreq, 0);
            this.gbSet.Controls.SetChildIndex(this.btnZero, 0);
            this.gbSet.Controls.SetChildIndex(this.lbRistTime, 0);
            this.gbSet.Controls.SetChildIndex(this.btnSetRist, 0);
            this.gbSet.Controls.SetChildIndex(this.lbWave, 0);
            this.gbSet.Controls.SetChildIndex(this.btnViewWave, 0);
            // 
            // cbEndOffLamp
            // 
            this.cbEndOffLamp.Location = new System.Drawing.Point(8, 115);
            // 
            // cbSampleZero
            // 
            this.cbSampleZero.Location = new System.Drawing.Point(8, 137);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(710, 399);
            // 
            // tabPage2
            // 
            this.tabPage2.Size = new System.Drawing.Size(710, 399);
            // 
            // btnViewWave
            // 
            this.btnViewWave.Location = new System.Drawing.Point(180, 25);
            this.btnViewWave.Name = "btnViewWave";
            this.btnViewWave.Size = new System.Drawing.Size(51, 23);
            this.btnViewWave.TabIndex = 54;
            this.btnViewWave.Text = "View";
            this.btnViewWave.UseVisualStyleBackColor = true;
            this.btnViewWave.Visible = false;
            this.btnViewWave.Click += new System.EventHandler(this.btnViewWave_Click);
            // 
            // DtcrUC_LC10tv2_10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrUC_LC10tv2_10";
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
