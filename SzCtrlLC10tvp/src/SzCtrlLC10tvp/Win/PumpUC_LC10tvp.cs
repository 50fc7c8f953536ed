/*
 * Pump control panel for the LC10tvp that replaces the purge button handler with one using the
 * LC10tvp purge dialog. A click checks that the operation is allowed and collects the pumps whose
 * settings row is checked. It then opens the dialog with default flow 9 and time 5. On OK, it
 * starts a purge on each collected pump with the dialog's flow and time. Errors are logged and
 * shown in a message box rather than passed on.
 */
using log4net;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SzCtrlLC10tvp.Win
{
    public class PumpUC_LC10tvp : PumpUC
    {
        #region 变量和属性
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region 构造函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="ctrlsForm">控件窗体</param>
        /// <param name="ctrlService">仪器配置服务</param>
        public PumpUC_LC10tvp(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // ucData is attached after layout, so it doesn't depend on the designer code.
            ucData = new PumpUCData(ctrlService, id);
        }
        /// <summary>
        /// 清洗按钮事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected override void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                // If CheckOperate throws, the catch below reports the error and no dialog opens.
                this.CheckOperate(sender);
                List<IUCPump> pumps = new List<IUCPump>();

                for (int i = 0; i < this.dgvSet.Rows.Count; i++)
                {
                    // Row index i also indexes Ctrls, so grid rows and Ctrls must be in the same
                    // order.
                    if (this.IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(Ctrls[i] as IUCPump);
                    }
                }
                // Because the dialog's flow box is read-only, the default flow of 9 is what the
                // user sees and cannot edit.
                PumpPurgeDlg_LC10tvp dlg = new PumpPurgeDlg_LC10tvp(pumps, 9, 5);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < pumps.Count; i++)
                    {
                        // The loop runs inside the try, so an exception from one pump stops the
                        // purge of the remaining pumps.
                        pumps[i].PurgeStart(dlg.Flow, dlg.Time);
                    }
                }
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                MessageBox.Show(er.Message);
            }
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
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // PumpUC0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PumpUC0";
            this.Size = new System.Drawing.Size(721, 511);
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
