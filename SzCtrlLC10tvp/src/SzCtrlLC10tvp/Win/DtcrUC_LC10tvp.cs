/*
 * Detector settings panel for the LC10tvp, built on the shared DtcrUC. The constructor lays out
 * the inherited controls, then attaches a DtcrUCData for the id. ConvertToData lets the base fill
 * the data, then clears Prog, so this detector's saved data carries no program.
 * InitializeComponent changes only positions, sizes and stacking order.
 */
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SzCtrlLC10tvp.Win
{
    public class DtcrUC_LC10tvp : DtcrUC
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        public DtcrUC_LC10tvp(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            :base(id, ctrlsForm, ctrlService)
        {
            // InitializeComponent never creates a container, so components stays null and Dispose
            // skips it.
            components = null;
            InitializeComponent();
            ucData = new DtcrUCData(ctrlService, id);
        }
      
        
        public override void ConvertToData()
        {
            // Relies on the constructor having set ucData to a DtcrUCData; otherwise data is null
            // and the Prog assignment throws.
            DtcrUCData data = ucData as DtcrUCData;
            base.ConvertToData();
            data.Prog = null;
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(159, 116);
            // 
            // btnSetRist
            // 
            this.btnSetRist.Location = new System.Drawing.Point(159, 51);
            // 
            // btnSetWave
            // 
            this.btnSetWave.Location = new System.Drawing.Point(159, 26);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(542, 354);
            // 
            // cbFreq
            // 
            this.cbFreq.Location = new System.Drawing.Point(100, 118);
            // 
            // gbProg
            // 
            this.gbProg.Location = new System.Drawing.Point(486, 20);
            // 
            // lbFreq
            // 
            this.lbFreq.Location = new System.Drawing.Point(17, 121);
            // 
            // cbRistTime
            // 
            this.cbRistTime.Location = new System.Drawing.Point(100, 53);
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(100, 26);
            // 
            // lbRistTime
            // 
            this.lbRistTime.Location = new System.Drawing.Point(17, 55);
            // 
            // lbWave
            // 
            this.lbWave.Location = new System.Drawing.Point(17, 28);
            // 
            // gbSet
            // 
            this.gbSet.Size = new System.Drawing.Size(225, 150);
            // 
            // DtcrUC_LC10tvp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DtcrUC_LC10tvp";
            this.Size = new System.Drawing.Size(251, 195);
            this.Controls.SetChildIndex(this.gbProg, 0);
            this.Controls.SetChildIndex(this.gbSet, 0);
            this.gbSet.ResumeLayout(false);
            this.gbSet.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
