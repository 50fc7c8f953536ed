/*
 * Adapts the generic pump panel to Welratra pumps by swapping in Welratra panel data, adding a
 * parameter button, and driving each pump in Ctrls through IUCPump_Welratra. The gradient-init and
 * gradient-run handlers first copy the grid into ucData with ConvertToData. Handlers then send
 * valve-gradient setup, purge, gradient start or stop, and flow validation to the pumps, and
 * several of them skip pumps whose port is not open. Each handler catches its own exceptions.
 */
using log4net;
using SzCtrlWelratra.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using static SzCtrlWelratra.Data.QPumpUCData_Welratra;

namespace SzCtrlWelratra.Win
{
    public partial class PumpUC_Welratra : PumpUC
    {
        private IContainer components = null;
        /// <summary>
        /// One logger for all instances, named after the declaring class found by reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Assigned after the base constructor runs, so from here on ucData holds the Welratra data
        /// object.
        /// </summary>
        public PumpUC_Welratra(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            // The designer setup creates btnParam, so it must run before the caption is set below.
            InitializeComponent();
            this.ucData = new QPumpUCData_Welratra(ctrlService, id);
            // The caption comes from the localization lookup and replaces the designer text.
            this.btnParam.Text = Lang.PS("参数");
            this.clmSvOpe.ReadOnly = true;
        }

        public override void InitData()
        {
            base.InitData();
        }


        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);
                // Only the starting transition seeds gradients; stopping is left to the base
                // class.
                if (start)
                {
                    // 分析梯度表格第一行初始化
                    if (dgvGrad.Rows.Count <= 1)
                    {
                        // With at most one grid row, each open pump gets the default split
                        // 100/0/0/0 with the fifth (flow) slot null, in the Sv0–Sv3 then Flow
                        // order that btnGPInit_Click uses.
                        for (int i = 0; i < this.Ctrls.Count; i++)
                        {
                            if (!(this.Ctrls[i] as IUCPump_Welratra).Com.IsOpen)
                            {
                                continue;
                            }
                            (this.Ctrls[i] as IUCPump_Welratra).InitValveGrad(new float?[] { 100, 0, 0, 0, null });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with their stack trace and shown in a message box instead of
                // reaching the caller.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void btnGPInit_Click(object sender, EventArgs e)
        {
            try
            {
                // Grid edits reach ucData first, so PumpGrads matches what the grid shows.
                this.ConvertToData();
                PumpUCData pumpUCData = this.ucData as PumpUCData;
                // Without a first gradient row there is nothing to initialize from, and the thrown
                // message is shown to the user.
                if (pumpUCData.PumpGrads.Count == 0)
                {
                    throw new Exception(Lang.PS("请设置初始值"));
                }
                // Each open pump receives the first row's values in the same order as the default
                // array in Analy.
                foreach (var item in Ctrls)
                {
                    if (!(item as IUCPump_Welratra).Com.IsOpen)
                    {
                        continue;
                    }
                    (item as IUCPump_Welratra).InitValveGrad(new float?[] {
                        pumpUCData.PumpGrads[0].Sv0,
                        pumpUCData.PumpGrads[0].Sv1, pumpUCData.PumpGrads[0].Sv2,
                        pumpUCData.PumpGrads[0].Sv3,pumpUCData. PumpGrads[0].Flow
                    });
                }
            }
            catch (Exception ex) 
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void btnPurge_Click(object sender, EventArgs e)
        {
            try
            {
                // Row i of dgvSet is paired with Ctrls[i], so checked rows select the pumps to
                // purge.
                List<IUCPump> pumps = new List<IUCPump>();
                for (int i = 0; i < this.dgvSet.Rows.Count; i++)
                {
                    if (this.IsPumpSetChecked(dgvSet.Rows[i]))
                    {
                        pumps.Add(this.Ctrls[i] as IUCPump);
                    }
                }
                // If no row is checked, the dialog still opens with an empty list, and confirming
                // it purges nothing.
                PumpPurgeDlg_Welratra dlg = new PumpPurgeDlg_Welratra(pumps, 5f, 0, 1000f);
                // Cancelling leaves the pumps untouched; on OK, the dialog's time, valve and
                // pressure limit go to every selected pump.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    for (int j = 0; j < pumps.Count; j++)
                    {
                        (pumps[j] as IUCPump_Welratra).PurgeStart(dlg.Time, dlg.Valve,dlg.MaxPress);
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

        protected override void GradRun(bool start)
        {
            try
            {
                // The conversion runs before either branch, so stopping also refreshes ucData.
                this.ConvertToData();
                var ucData_ = this.ucData as PumpUCData;
                if (!start)
                {
                    foreach (var ctrl in this.Ctrls)
                    {
                        if (!(ctrl as IUCPump_Welratra).Com.IsOpen)
                        {
                            continue;
                        }
                        (ctrl as IUCPump_Welratra).EndGrad();
                    }
                }
                else
                {
                    // Starting needs at least one gradient row; stopping does not.
                    if (ucData_.PumpGrads.Count == 0)
                    {
                        throw new Exception(Lang.PS("请设置数据"));
                    }
                    // The graph button handler is called directly, with null sender and arguments,
                    // before any pump starts.
                    btnGradGraph_Click(null, null);
                    foreach (var ctrl in this.Ctrls)
                    {
                        if (!(ctrl as IUCPump_Welratra).Com.IsOpen)
                        {
                            continue;
                        }
                        (ctrl as IUCPump_Welratra).StartGrad(ucData_.GPEnd);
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

        protected override void dgvGrad_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The base checks run first, and their cancel ends this method early, as do the
                // new-row placeholder and read-only cells.
                base.dgvGrad_CellValidating(sender, e);
                if (e.Cancel || dgvGrad.Rows[e.RowIndex].IsNewRow || dgvGrad.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                {
                    return;
                }
                // Every edited cell is parsed as a float, so non-numeric text in any column
                // throws, and the catch cancels the edit.
                float sv = float.Parse(string.Concat(e.FormattedValue));
                switch (e.ColumnIndex)
                {
                    case 5:
                        // Flow is rounded to three decimals by formatting with N3 and parsing
                        // back, so 1.23456 becomes "1.235" and then 1.235.
                        float flow = float.Parse(float.Parse(string.Concat(e.FormattedValue)).ToString("N3"));
                        // This loop does not skip closed ports, and an exception from any pump's
                        // ValidateFlow rejects the value.
                        for (int i = 0; i < this.Ctrls.Count; i++)
                        {
                            (this.Ctrls[i] as IUCPump_Welratra).ValidateFlow(flow);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Setting Cancel keeps the cell in edit mode until a valid value is entered.
                e.Cancel = true;
                MessageBox.Show(ex.Message, Lang.PS("提示"));
            }
        }

        private void btnParam_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first pump control is given to the dialog; an empty Ctrls makes this
                // throw, and the catch reports it.
                PumpParamsDlg dlg = new PumpParamsDlg(this.Ctrls[0] as IUCPump_Welratra);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, before the base class disposes
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
