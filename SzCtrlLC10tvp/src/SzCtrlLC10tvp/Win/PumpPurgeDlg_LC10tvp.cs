/*
 * Purge dialog for LC10tvp pumps that shows a default flow and time and keeps the list of pumps to
 * purge. The constructor runs InitializeComponent first, so the designer's "0" texts are replaced
 * by the given defaults. The flow box is read-only, so the user can edit only the time.
 */
using log4net;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.CtrlUC;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SzCtrlLC10tvp.Win
{
    /// <summary>
    /// 泵清洗窗体
    /// </summary>
    public class PumpPurgeDlg_LC10tvp : PumpPurgeDlg
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pumps">泵</param>
        /// <param name="defflow">默认流速</param>
        /// <param name="deftime">默认时间</param>
        public PumpPurgeDlg_LC10tvp(List<IUCPump> pumps, float defflow, float deftime)
        {

            InitializeComponent();
            tbFlow.Text = defflow.ToString();
            tbTime.Text = deftime.ToString();
            // Stores the caller's list without copying it.
            this.pumps = pumps;
        }
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so it normally stays null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lbFlow
            // 
            this.lbFlow.Location = new System.Drawing.Point(29, 30);
            // 
            // tbFlow
            // 
            this.tbFlow.Location = new System.Drawing.Point(125, 27);
            this.tbFlow.ReadOnly = true;
            this.tbFlow.Text = "0";
            // 
            // tbTime
            // 
            this.tbTime.Text = "0";
            // 
            // PumpPurgeDlg_LC10tvp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 154);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PumpPurgeDlg_LC10tvp";
            this.Text = "PumpPurgeDlg0";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
