using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using log4net.Repository;

using SelbeRo;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzIDataService;
using SzIDataService.Data;

using SzUtil;
using SelbeRo.UserCtrls;

namespace SzCtrlLC10tv2_10.Win
{
    public class PumpUC_LC10tv2_10 : PumpUC
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 构造函数

        public PumpUC_LC10tv2_10(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            this.ucData = new PumpUCData(ctrlService, id);
        }
        #endregion

        #region 事件
        protected override void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckOperate(sender);
                List<SelbeRo.CtrlUC.IUCPump> ctrls = new List<SelbeRo.CtrlUC.IUCPump>();
                for (int i = 0; i < dgvSet.Rows.Count; i++)
                {
                    if (IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        ctrls.Add(Ctrls[i] as SelbeRo.CtrlUC.IUCPump);
                    }
                }
                SelbeRo.CtrlUC.PumpPurgeDlg d = new SelbeRo.CtrlUC.PumpPurgeDlg(ctrls);
                d.Flow = 9;
                d.Time = 5;
                d.FlowEnabled = false;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < ctrls.Count; i++)
                    {
                        ctrls[i].PurgeStart(d.Flow, d.Time);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void dgvGrad_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                base.dgvGrad_RowValidating(sender, e);
                if (e.Cancel) { e.Cancel = true; return; }
                if (dgvGrad.Rows[e.RowIndex].IsNewRow) return;

                float gFlow = (float)dgvGrad.Rows[e.RowIndex].Cells[clmGradFlow.Index].Value;
                for (int i = 0; i < Ctrls.Count && i < pumpNum; i++)
                {
                    if (dgvGrad.Columns[i + 1].Visible)
                    {
                        if (dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value == null) throw new Exception(Lang.PS("比例不能为空"));
                        float p = (float)dgvGrad.Rows[e.RowIndex].Cells[i + 1].Value;
                        (Ctrls[i] as SelbeRo.CtrlUC.IUCPump).ValidateFlow(p * gFlow / 100.0f);
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 方法 -- dispose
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
            this.gbGP.SuspendLayout();
            this.plSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // PumpUC_LC10tv2_10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "PumpUC_LC10tv2_10";
            this.gbGP.ResumeLayout(false);
            this.gbGP.PerformLayout();
            this.plSet.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
