/*
 * Shows and edits one setting, a loop volume in microlitres, which is stored in an HSmplUCData
 * object built from the control service and id. ConvertToPage copies the stored value into the
 * spinner, and ConvertToData writes the spinner's value back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public class HSmplUC : MyBaseUC
    {
        private Label lbLoopVolume;
        private NumericUpDown nudLoopVolume;
        private IContainer components = null;

        public HSmplUC()
        {
            InitializeComponent();
        }

        public HSmplUC(String id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            this.ucName = Lang.PS("手动进样器");

            this.ucData = new HSmplUCData(ctrlService, id);

            this.lbLoopVolume.Text = Lang.PS("定量环体积") + "[ul]";
        }

        protected override void ConvertToPage()
        {
            HSmplUCData myData = this.ucData as HSmplUCData;

            // The spinner accepts 0 to 999, so a stored value outside that range throws
            // ArgumentOutOfRangeException here.
            nudLoopVolume.Value = (Decimal)myData.LoopVolume;
        }

        public override void ConvertToData()
        {
            HSmplUCData myData = this.ucData as HSmplUCData;

            // The cast drops any fractional part; for example, 12.7 becomes 12.
            myData.LoopVolume = (Int32)nudLoopVolume.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lbLoopVolume = new System.Windows.Forms.Label();
            this.nudLoopVolume = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // lbLoopVolume
            // 
            this.lbLoopVolume.AutoSize = true;
            this.lbLoopVolume.Location = new System.Drawing.Point(30, 52);
            this.lbLoopVolume.Name = "lbLoopVolume";
            this.lbLoopVolume.Size = new System.Drawing.Size(65, 12);
            this.lbLoopVolume.TabIndex = 4;
            this.lbLoopVolume.Text = "LoopVolume";
            // 
            // nudLoopVolume
            // 
            this.nudLoopVolume.Location = new System.Drawing.Point(158, 50);
            this.nudLoopVolume.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudLoopVolume.Name = "nudLoopVolume";
            this.nudLoopVolume.Size = new System.Drawing.Size(85, 21);
            this.nudLoopVolume.TabIndex = 5;
            // 
            // HSmplUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbLoopVolume);
            this.Controls.Add(this.nudLoopVolume);
            this.Name = "HSmplUC";
            this.Size = new System.Drawing.Size(318, 184);
            this.Controls.SetChildIndex(this.nudLoopVolume, 0);
            this.Controls.SetChildIndex(this.lbLoopVolume, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
