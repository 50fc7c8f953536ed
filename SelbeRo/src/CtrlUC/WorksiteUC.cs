/*
 * A WinForms control derived from SignalCtrlUC that adds a sampling-frequency selector, a zero
 * button and a tab of gas-chromatograph (GC) settings to the base control. Values move between the
 * controls and the WorksiteUCData held in ucData. ConvertToData reads the frequency combo and the
 * GC fields into ucData, and ConvertToPage writes them back. When sampling starts, Sample first
 * converts the page to data, then sends the chosen frequency to the items in Ctrls through
 * IUCWorksite.SetFreq. UpdateDataByCtrls decides from the instrument style whether the GC tab
 * stays. Exceptions in Sample and in the button handlers are logged and reported, not rethrown.
 */
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SzIDataService.Data;

namespace SelbeRo.CtrlUC
{
    public class WorksiteUC : SignalCtrlUC
    {
        /// <summary>
        /// One logger per class, named after the declaring type and shared by all instances.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only builds the designer controls; ucName and ucData stay unset, so the methods below
        /// that cast ucData need the other constructor.
        /// </summary>
        public WorksiteUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands id, form and service to the base, builds the controls, then creates the
        /// WorksiteUCData for the same service and id and swaps the designer's English captions for
        /// PS() texts.
        /// </summary>
        public WorksiteUC(string id,MyCtrlsForm ctrlsForm,ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // ucName is the source name shown when Sample reports an error to the message log.
            this.ucName = "采集盒".PS();
            this.ucData = new WorksiteUCData(ctrlService, id);

            //多语言
            this.lbFreq.Text = "频率".PS();
            this.btnSetFreq.Text = "设置".PS();
            this.btnZero.Text = "调零".PS();

            this.tabPage3.Text = "气相".PS();

            //多语言
            this.lbGCComment.Text      = "实验备注".PS();
            this.lbGCModel.Text        = "仪器型号".PS();
            this.lbGCNo.Text           = "仪器编号".PS();
            this.lbGCColumnType.Text   = "柱类型".PS();
            this.lbGCColumnSpec.Text   = "柱规格".PS();
            this.lbGCGasType.Text      = "载气类型".PS();
            // Unit suffixes are appended after PS(), so only the label text goes through
            // translation.
            this.lbGCGasFlow.Text      = "载气流速".PS() + "[ml/min]";
            this.lbGCSens.Text         = "灵敏度".PS();
            this.lbGCAttenuation.Text  = "衰减".PS();
            this.lbGCHydrogen.Text     = "氢气".PS() + "[ml/min]";
            this.lbGCAir.Text          = "空气".PS() + "[ml/min]";
            this.lbGCTempDtcr.Text     = "检测器温度".PS() + "[℃]";
            this.lbGCTempInjector.Text = "进样器温度".PS() + "[℃]";
            this.lbGCTempColumn.Text   = "柱室温度".PS() + "[℃]";
            this.lbGCInitTemp.Text     = "初始温度".PS() + "[℃]";
            this.lbGCInitTime.Text     = "初始时间".PS() + "[min]";
            this.gbGCTempProg.Text     = "程序升温".PS();
            this.clmGCRate.HeaderText  = "升温速率".PS() + "[℃/min]";
            this.clmGCTemp.HeaderText  = "终止温度".PS() + "[℃]";
            this.clmGCTime.HeaderText  = "终止时间".PS() + "[min]";
        }

        /// <summary>
        /// The frequency and zero controls sit on the base tabPage1; the designer starts btnZero
        /// hidden.
        /// </summary>
        protected Button btnSetFreq;
        protected Label lbFreq;
        protected ComboBox cbFreq;
        protected Button btnZero;


        #region Sample

        /// <summary>
        /// 采样
        /// </summary>
        /// <param name="start"></param>
        public override void Sample(bool start)
        {
            try
            {
                // The base sampling step runs for both start and stop; the frequency step below
                // runs only on start.
                base.Sample(start);

                if (start)
                {
                    // ConvertToData runs first so Freq matches the combo; a non-numeric or empty
                    // combo text throws here and lands in the catch below.
                    this.ConvertToData();

                    // A worksite is skipped only when its Com exists and is closed; one with a
                    // null Com still gets SetFreq. A ctrl that is not an IUCWorksite makes the
                    // cast yield null and throws inside the loop.
                    WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;
                    //设频
                    foreach (IUCCtrl ctrl in this.Ctrls)
                    {
                        //端口未打开就没有必要了
                        if ((ctrl as IUCWorksite).Com != null
                            && (ctrl as IUCWorksite).Com.IsOpen == false
                            )
                        {

                        }
                        else
                        { 
                            (ctrl as IUCWorksite).SetFreq(this.ctrlsForm.InsManage, workSiteUCData.Freq);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Message and stack trace are logged separately, then the message goes to the
                // instrument manager's log under ucName instead of propagating.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                this.ctrlsForm.InsManage.AddMsgLog(
                    new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR,
                        ucName, ex.Message));
            }
        }
        #endregion



        #region 操作
        /// <summary>
        /// 根据控件来更新数据
        /// </summary>
        public override void UpdateDataByCtrls()
        {
            // Style value 1 is the only one that keeps the GC tab.
            bool hasGC = (this.ctrlsForm.InsManage.Instru.Style == 1);
            WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;
            workSiteUCData.HasGC = hasGC;
            // Removal is one-way; no code in this class adds tabPage3 back, so a later call with
            // Style 1 leaves the tab missing.
            if ( ! workSiteUCData.HasGC)
                this.tabControl1.TabPages.Remove(this.tabPage3);

            base.UpdateDataByCtrls();
        }
        #endregion



        #region 设置操作可用

        /// <summary>
        /// 控件的操作是否可用
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            // Chained assignment gives both buttons the same canCtrl value.
            this.btnSetFreq.Enabled = 
            this.btnZero.Enabled = canCtrl;
        }
        #endregion



        #region 控件和数据

        /// <summary>
        /// 把控件转换到数据
        /// </summary>
        public override void ConvertToData()
        {
            // The GC fields are read after Freq even when the GC tab was removed, because the
            // controls still exist as fields.
            base.ConvertToData();

            WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;
            // Trimmed text is parsed as an integer, e.g. " 30" becomes 30; an empty selection
            // gives "" and int.Parse throws FormatException.
            workSiteUCData.Freq = int.Parse(this.cbFreq.Text.Trim());


            //气相
            this.ConvertToGCData();
        }

        /// <summary>
        /// 把数据转换到控件
        /// </summary>
        protected override void ConvertToPage()
        {
            // Base fields are filled first, then the frequency list and the GC tab.
            base.ConvertToPage();

            WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;

            // The designer's string items are replaced by the int values from Freqs; cbFreq.Text
            // then shows them as digits, so int.Parse in ConvertToData still works.
            this.cbFreq.Items.Clear();
            foreach (int freq in workSiteUCData.Freqs)
                this.cbFreq.Items.Add(freq);
            // Selection matches by boxed int equality against the items just added from Freqs.
            this.cbFreq.SelectedItem = workSiteUCData.Freq;


            //气相
            this.ConvertToGCPage();
        }
        #endregion


        private void btnSetFreq_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckOperate runs before anything is changed, and any exception it throws is
                // shown by the catch below.
                base.CheckOperate(sender);


                WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;
                // Freq is stored before any device is called, so it keeps the new value even if a
                // later SetFreq throws.
                int freq = workSiteUCData.Freq = int.Parse(this.cbFreq.Text.Trim());

                //调频
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    (ctrl as IUCWorksite).SetFreq(this.ctrlsForm.InsManage, freq);
                }

            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        private void btnZero_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the frequency button; the zero command goes to every worksite in
                // Ctrls.
                base.CheckOperate(sender);


                //调零
                foreach (IUCCtrl ctrl in this.Ctrls)
                {
                    (ctrl as IUCWorksite).SetZero(this.ctrlsForm.InsManage);
                }

            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// GC tab controls: one TextBox per GC field, its label, and the temperature-program grid.
        /// </summary>
        private TabPage tabPage3;
        private TextBox tbGCModel;
        private Label lbGCModel;
        private TextBox tbGCHydrogen;
        private Label lbGCHydrogen;
        private TextBox tbGCAttenuation;
        private Label lbGCAttenuation;
        private TextBox tbGCSens;
        private Label lbGCSens;
        private TextBox tbGCGasFlow;
        private Label lbGCGasFlow;
        private TextBox tbGCGasType;
        private Label lbGCGasType;
        private TextBox tbGCColumnSpec;
        private Label lbGCColumnSpec;
        private TextBox tbGCColumnType;
        private Label lbGCColumnType;
        private TextBox tbGCNo;
        private Label lbGCNo;
        private TextBox tbGCTempColumn;
        private Label lbGCTempColumn;
        private TextBox tbGCTempInjector;
        private Label lbGCTempInjector;
        private TextBox tbGCProgInitTime;
        private Label lbGCInitTime;
        private TextBox tbGCProgInitTemp;
        private Label lbGCInitTemp;
        private GroupBox gbGCTempProg;
        private DataGridView dgvGCTempProg;
        private TextBox tbGCTempDtcr;
        private Label lbGCTempDtcr;
        private TextBox tbGCAir;
        private Label lbGCAir;
        private DataGridViewTextBoxColumn clmGCRate;
        private DataGridViewTextBoxColumn clmGCTemp;
        private DataGridViewTextBoxColumn clmGCTime;
        private Label lbGCComment;
        private RichTextBox rtbGCComment;

        #region GC
        /// <summary>
        /// 把控件转换到数据
        /// GC
        /// </summary>
        protected virtual void ConvertToGCData()
        {
            WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;

            // The comment text is kept as typed; every other field is trimmed.
            workSiteUCData.GCData.LabComment = this.rtbGCComment.Text;
            workSiteUCData.GCData.Model = this.tbGCModel.Text.Trim();
            workSiteUCData.GCData.No = this.tbGCNo.Text.Trim();
            workSiteUCData.GCData.GasType = this.tbGCGasType.Text.Trim();
            workSiteUCData.GCData.GasFlow = this.tbGCGasFlow.Text.Trim();
            workSiteUCData.GCData.ColumnSpec = this.tbGCColumnSpec.Text.Trim();
            workSiteUCData.GCData.ColumnType = this.tbGCColumnType.Text.Trim();
            workSiteUCData.GCData.Sensitivity = this.tbGCSens.Text.Trim();
            workSiteUCData.GCData.Attenuation = this.tbGCAttenuation.Text.Trim();
            workSiteUCData.GCData.Hydrogen = this.tbGCHydrogen.Text.Trim();
            workSiteUCData.GCData.Air = this.tbGCAir.Text.Trim();
            workSiteUCData.GCData.TempColumn = this.tbGCTempColumn.Text.Trim();
            workSiteUCData.GCData.TempDtcr = this.tbGCTempDtcr.Text.Trim();
            workSiteUCData.GCData.TempInjector = this.tbGCTempInjector.Text.Trim();
            workSiteUCData.GCData.ProgInitTemp = this.tbGCProgInitTemp.Text.Trim();
            workSiteUCData.GCData.ProgInitTime = this.tbGCProgInitTime.Text.Trim();

            // A fresh list replaces the old one on each call, so rows deleted in the grid also
            // disappear from the data.
            workSiteUCData.GCData.ProgTemps = new List<string[]>();
            for (int i = 0; i < dgvGCTempProg.Rows.Count; i++)
            {
                // The grid's placeholder row for new entries is skipped, so a grid with two filled
                // rows yields two arrays.
                if (dgvGCTempProg.Rows[i].IsNewRow) continue;

                // Cells are cast to string; a cell left empty becomes a null entry in its {rate,
                // temp, time} array.
                string rate = (string)dgvGCTempProg.Rows[i].Cells[this.clmGCRate.Index].Value;
                string temp = (string)dgvGCTempProg.Rows[i].Cells[this.clmGCTemp.Index].Value;
                string time = (string)dgvGCTempProg.Rows[i].Cells[this.clmGCTime.Index].Value;
                workSiteUCData.GCData.ProgTemps.Add(new string[] { rate, temp, time });
            }
        }

        /// <summary>
        /// 把数据转换到控件
        /// GC
        /// </summary>
        protected virtual void ConvertToGCPage()
        {
            WorksiteUCData workSiteUCData = this.ucData as WorksiteUCData;

            this.rtbGCComment.Text = workSiteUCData.GCData.LabComment;
            this.tbGCModel.Text = workSiteUCData.GCData.Model;
            this.tbGCNo.Text = workSiteUCData.GCData.No;
            this.tbGCGasType.Text = workSiteUCData.GCData.GasType;
            this.tbGCGasFlow.Text = workSiteUCData.GCData.GasFlow;
            this.tbGCColumnSpec.Text = workSiteUCData.GCData.ColumnSpec;
            this.tbGCColumnType.Text = workSiteUCData.GCData.ColumnType;
            this.tbGCSens.Text = workSiteUCData.GCData.Sensitivity;
            this.tbGCAttenuation.Text = workSiteUCData.GCData.Attenuation;
            this.tbGCHydrogen.Text = workSiteUCData.GCData.Hydrogen;
            this.tbGCAir.Text = workSiteUCData.GCData.Air;
            this.tbGCTempColumn.Text = workSiteUCData.GCData.TempColumn;
            this.tbGCTempDtcr.Text = workSiteUCData.GCData.TempDtcr;
            this.tbGCTempInjector.Text = workSiteUCData.GCData.TempInjector;
            this.tbGCProgInitTemp.Text = workSiteUCData.GCData.ProgInitTemp;
            this.tbGCProgInitTime.Text = workSiteUCData.GCData.ProgInitTime;

            // Clearing first means Rows.Add puts each new row at index i, ahead of the placeholder
            // row, so Rows[i] is the row just added.
            this.dgvGCTempProg.Rows.Clear();
            // A null ProgTemps leaves the grid empty; each array must hold at least three entries
            // for indexes 0 to 2.
            if (workSiteUCData.GCData.ProgTemps != null)
                for (int i = 0; i < workSiteUCData.GCData.ProgTemps.Count; i++)
                {
                    this.dgvGCTempProg.Rows.Add();
                    this.dgvGCTempProg.Rows[i].Cells[this.clmGCRate.Index].Value = workSiteUCData.GCData.ProgTemps[i][0];
                    this.dgvGCTempProg.Rows[i].Cells[this.clmGCTemp.Index].Value = workSiteUCData.GCData.ProgTemps[i][1];
                    this.dgvGCTempProg.Rows[i].Cells[this.clmGCTime.Index].Value = workSiteUCData.GCData.ProgTemps[i][2];
                }
        }
        #endregion


        #region 组件设计器自动生成的代码
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer component container, if one was created, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds tabPage3 to the base tabControl1 and reorders the pages with SetChildIndex; the
        /// captions set here are placeholders that the main constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSetFreq = new System.Windows.Forms.Button();
            this.lbFreq = new System.Windows.Forms.Label();
            this.cbFreq = new System.Windows.Forms.ComboBox();
            this.btnZero = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lbGCComment = new System.Windows.Forms.Label();
            this.rtbGCComment = new System.Windows.Forms.RichTextBox();
            this.gbGCTempProg = new System.Windows.Forms.GroupBox();
            this.dgvGCTempProg = new System.Windows.Forms.DataGridView();
            this.clmGCRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGCTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGCTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbGCProgInitTime = new System.Windows.Forms.TextBox();
            this.lbGCInitTemp = new System.Windows.Forms.Label();
            this.tbGCProgInitTemp = new System.Windows.Forms.TextBox();
            this.lbGCInitTime = new System.Windows.Forms.Label();
            this.tbGCTempDtcr = new System.Windows.Forms.TextBox();
            this.lbGCTempDtcr = new System.Windows.Forms.Label();
            this.tbGCTempColumn = new System.Windows.Forms.TextBox();
            this.tbGCAir = new System.Windows.Forms.TextBox();
            this.lbGCTempColumn = new System.Windows.Forms.Label();
            this.lbGCAir = new System.Windows.Forms.Label();
            this.tbGCTempInjector = new System.Windows.Forms.TextBox();
            this.lbGCTempInjector = new System.Windows.Forms.Label();
            this.tbGCHydrogen = new System.Windows.Forms.TextBox();
            this.lbGCHydrogen = new System.Windows.Forms.Label();
            this.tbGCAttenuation = new System.Windows.Forms.TextBox();
            this.lbGCAttenuation = new System.Windows.Forms.Label();
            this.tbGCSens = new System.Windows.Forms.TextBox();
            this.lbGCSens = new System.Windows.Forms.Label();
            this.tbGCGasFlow = new System.Windows.Forms.TextBox();
            this.lbGCGasFlow = new System.Windows.Forms.Label();
            this.tbGCGasType = new System.Windows.Forms.TextBox();
            this.lbGCGasType = new System.Windows.Forms.Label();
            this.tbGCColumnSpec = new System.Windows.Forms.TextBox();
            this.lbGCColumnSpec = new System.Windows.Forms.Label();
            this.tbGCColumnType = new System.Windows.Forms.TextBox();
            this.lbGCColumnType = new System.Windows.Forms.Label();
            this.tbGCNo = new System.Windows.Forms.TextBox();
            this.lbGCNo = new System.Windows.Forms.Label();
            this.tbGCModel = new System.Windows.Forms.TextBox();
            this.lbGCModel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gbGCTempProg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCTempProg)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Size = new System.Drawing.Size(701, 425);
            this.tabControl1.Controls.SetChildIndex(this.tabPage3, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage2, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnZero);
            this.tabPage1.Controls.Add(this.lbFreq);
            this.tabPage1.Controls.Add(this.cbFreq);
            this.tabPage1.Controls.Add(this.btnSetFreq);
            this.tabPage1.Size = new System.Drawing.Size(693, 399);
            // 
            // tabPage2
            // 
            this.tabPage2.Size = new System.Drawing.Size(693, 399);
            // 
            // btnSetFreq
            // 
            this.btnSetFreq.Location = new System.Drawing.Point(171, 39);
            this.btnSetFreq.Name = "btnSetFreq";
            this.btnSetFreq.Size = new System.Drawing.Size(51, 23);
            this.btnSetFreq.TabIndex = 52;
            this.btnSetFreq.Text = "Set";
            this.btnSetFreq.UseVisualStyleBackColor = true;
            this.btnSetFreq.Click += new System.EventHandler(this.btnSetFreq_Click);
            // 
            // lbFreq
            // 
            this.lbFreq.AutoSize = true;
            this.lbFreq.Location = new System.Drawing.Point(27, 43);
            this.lbFreq.Name = "lbFreq";
            this.lbFreq.Size = new System.Drawing.Size(29, 12);
            this.lbFreq.TabIndex = 50;
            this.lbFreq.Text = "Freq";
            // 
            // cbFreq
            // 
            this.cbFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFreq.FormattingEnabled = true;
            this.cbFreq.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50"});
            this.cbFreq.Location = new System.Drawing.Point(112, 40);
            this.cbFreq.Name = "cbFreq";
            this.cbFreq.Size = new System.Drawing.Size(53, 20);
            this.cbFreq.TabIndex = 51;
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(29, 82);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(75, 23);
            this.btnZero.TabIndex = 53;
            this.btnZero.Text = "Zero";
            this.btnZero.UseVisualStyleBackColor = true;
            this.btnZero.Visible = false;
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lbGCComment);
            this.tabPage3.Controls.Add(this.rtbGCComment);
            this.tabPage3.Controls.Add(this.gbGCTempProg);
            this.tabPage3.Controls.Add(this.tbGCTempDtcr);
            this.tabPage3.Controls.Add(this.lbGCTempDtcr);
            this.tabPage3.Controls.Add(this.tbGCTempColumn);
            this.tabPage3.Controls.Add(this.tbGCAir);
            this.tabPage3.Controls.Add(this.lbGCTempColumn);
            this.tabPage3.Controls.Add(this.lbGCAir);
            this.tabPage3.Controls.Add(this.tbGCTempInjector);
            this.tabPage3.Controls.Add(this.lbGCTempInjector);
            this.tabPage3.Controls.Add(this.tbGCHydrogen);
            this.tabPage3.Controls.Add(this.lbGCHydrogen);
            this.tabPage3.Controls.Add(this.tbGCAttenuation);
            this.tabPage3.Controls.Add(this.lbGCAttenuation);
            this.tabPage3.Controls.Add(this.tbGCSens);
            this.tabPage3.Controls.Add(this.lbGCSens);
            this.tabPage3.Controls.Add(this.tbGCGasFlow);
            this.tabPage3.Controls.Add(this.lbGCGasFlow);
            this.tabPage3.Controls.Add(this.tbGCGasType);
            this.tabPage3.Controls.Add(this.lbGCGasType);
            this.tabPage3.Controls.Add(this.tbGCColumnSpec);
            this.tabPage3.Controls.Add(this.lbGCColumnSpec);
            this.tabPage3.Controls.Add(this.tbGCColumnType);
            this.tabPage3.Controls.Add(this.lbGCColumnType);
            this.tabPage3.Controls.Add(this.tbGCNo);
            this.tabPage3.Controls.Add(this.lbGCNo);
            this.tabPage3.Controls.Add(this.tbGCModel);
            this.tabPage3.Controls.Add(this.lbGCModel);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(693, 399);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lbGCComment
            // 
            this.lbGCComment.AutoSize = true;
            this.lbGCComment.Location = new System.Drawing.Point(239, 275);
            this.lbGCComment.Name = "lbGCComment";
            this.lbGCComment.Size = new System.Drawing.Size(47, 12);
            this.lbGCComment.TabIndex = 7;
            this.lbGCComment.Text = "Comment";
            // 
            // rtbGCComment
            // 
            this.rtbGCComment.AcceptsTab = true;
            this.rtbGCComment.Location = new System.Drawing.Point(240, 294);
            this.rtbGCComment.Name = "rtbGCComment";
            this.rtbGCComment.Size = new System.Drawing.Size(431, 76);
            this.rtbGCComment.TabIndex = 6;
            this.rtbGCComment.Text = "";
            // 
            // gbGCTempProg
            // 
            this.gbGCTempProg.Controls.Add(this.dgvGCTempProg);
            this.gbGCTempProg.Controls.Add(this.tbGCProgInitTime);
            this.gbGCTempProg.Controls.Add(this.lbGCInitTemp);
            this.gbGCTempProg.Controls.Add(this.tbGCProgInitTemp);
            this.gbGCTempProg.Controls.Add(this.lbGCInitTime);
            this.gbGCTempProg.Location = new System.Drawing.Point(240, 77);
            this.gbGCTempProg.Name = "gbGCTempProg";
            this.gbGCTempProg.Size = new System.Drawing.Size(447, 193);
            this.gbGCTempProg.TabIndex = 3;
            this.gbGCTempProg.TabStop = false;
            this.gbGCTempProg.Text = "TempProg";
            // 
            // dgvGCTempProg
            // 
            this.dgvGCTempProg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGCTempProg.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGCTempProg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGCTempProg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmGCRate,
            this.clmGCTemp,
            this.clmGCTime});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGCTempProg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGCTempProg.Location = new System.Drawing.Point(13, 52);
            this.dgvGCTempProg.Name = "dgvGCTempProg";
            this.dgvGCTempProg.RowTemplate.Height = 23;
            this.dgvGCTempProg.Size = new System.Drawing.Size(419, 127);
            this.dgvGCTempProg.TabIndex = 0;
            // 
            // clmGCRate
            // 
            this.clmGCRate.HeaderText = "Rate";
            this.clmGCRate.Name = "clmGCRate";
            // 
            // clmGCTemp
            // 
            this.clmGCTemp.HeaderText = "Temp";
            this.clmGCTemp.Name = "clmGCTemp";
            // 
            // clmGCTime
            // 
            this.clmGCTime.HeaderText = "Time";
            this.clmGCTime.Name = "clmGCTime";
            // 
            // tbGCProgInitTime
            // 
            this.tbGCProgInitTime.Location = new System.Drawing.Point(332, 21);
            this.tbGCProgInitTime.Name = "tbGCProgInitTime";
            this.tbGCProgInitTime.Size = new System.Drawing.Size(100, 21);
            this.tbGCProgInitTime.TabIndex = 2;
            // 
            // lbGCInitTemp
            // 
            this.lbGCInitTemp.AutoSize = true;
            this.lbGCInitTemp.Location = new System.Drawing.Point(11, 24);
            this.lbGCInitTemp.Name = "lbGCInitTemp";
            this.lbGCInitTemp.Size = new System.Drawing.Size(53, 12);
            this.lbGCInitTemp.TabIndex = 0;
            this.lbGCInitTemp.Text = "InitTemp";
            // 
            // tbGCProgInitTemp
            // 
            this.tbGCProgInitTemp.Location = new System.Drawing.Point(109, 21);
            this.tbGCProgInitTemp.Name = "tbGCProgInitTemp";
            this.tbGCProgInitTemp.Size = new System.Drawing.Size(100, 21);
            this.tbGCProgInitTemp.TabIndex = 2;
            // 
            // lbGCInitTime
            // 
            this.lbGCInitTime.AutoSize = true;
            this.lbGCInitTime.Location = new System.Drawing.Point(218, 24);
            this.lbGCInitTime.Name = "lbGCInitTime";
            this.lbGCInitTime.Size = new System.Drawing.Size(53, 12);
            this.lbGCInitTime.TabIndex = 0;
            this.lbGCInitTime.Text = "InitTime";
            // 
            // tbGCTempDtcr
            // 
            this.tbGCTempDtcr.Location = new System.Drawing.Point(349, 16);
            this.tbGCTempDtcr.Name = "tbGCTempDtcr";
            this.tbGCTempDtcr.Size = new System.Drawing.Size(100, 21);
            this.tbGCTempDtcr.TabIndex = 2;
            // 
            // lbGCTempDtcr
            // 
            this.lbGCTempDtcr.AutoSize = true;
            this.lbGCTempDtcr.Location = new System.Drawing.Point(238, 21);
            this.lbGCTempDtcr.Name = "lbGCTempDtcr";
            this.lbGCTempDtcr.Size = new System.Drawing.Size(53, 12);
            this.lbGCTempDtcr.TabIndex = 0;
            this.lbGCTempDtcr.Text = "TempDtcr";
            // 
            // tbGCTempColumn
            // 
            this.tbGCTempColumn.Location = new System.Drawing.Point(349, 50);
            this.tbGCTempColumn.Name = "tbGCTempColumn";
            this.tbGCTempColumn.Size = new System.Drawing.Size(100, 21);
            this.tbGCTempColumn.TabIndex = 2;
            // 
            // tbGCAir
            // 
            this.tbGCAir.Location = new System.Drawing.Point(115, 333);
            this.tbGCAir.Name = "tbGCAir";
            this.tbGCAir.Size = new System.Drawing.Size(100, 21);
            this.tbGCAir.TabIndex = 2;
            // 
            // lbGCTempColumn
            // 
            this.lbGCTempColumn.AutoSize = true;
            this.lbGCTempColumn.Location = new System.Drawing.Point(238, 54);
            this.lbGCTempColumn.Name = "lbGCTempColumn";
            this.lbGCTempColumn.Size = new System.Drawing.Size(65, 12);
            this.lbGCTempColumn.TabIndex = 0;
            this.lbGCTempColumn.Text = "TempColumn";
            // 
            // lbGCAir
            // 
            this.lbGCAir.AutoSize = true;
            this.lbGCAir.Location = new System.Drawing.Point(16, 336);
            this.lbGCAir.Name = "lbGCAir";
            this.lbGCAir.Size = new System.Drawing.Size(23, 12);
            this.lbGCAir.TabIndex = 0;
            this.lbGCAir.Text = "Air";
            // 
            // tbGCTempInjector
            // 
            this.tbGCTempInjector.Location = new System.Drawing.Point(572, 16);
            this.tbGCTempInjector.Name = "tbGCTempInjector";
            this.tbGCTempInjector.Size = new System.Drawing.Size(100, 21);
            this.tbGCTempInjector.TabIndex = 2;
            // 
            // lbGCTempInjector
            // 
            this.lbGCTempInjector.AutoSize = true;
            this.lbGCTempInjector.Location = new System.Drawing.Point(458, 19);
            this.lbGCTempInjector.Name = "lbGCTempInjector";
            this.lbGCTempInjector.Size = new System.Drawing.Size(77, 12);
            this.lbGCTempInjector.TabIndex = 0;
            this.lbGCTempInjector.Text = "TempInjector";
            // 
            // tbGCHydrogen
            // 
            this.tbGCHydrogen.Location = new System.Drawing.Point(114, 298);
            this.tbGCHydrogen.Name = "tbGCHydrogen";
            this.tbGCHydrogen.Size = new System.Drawing.Size(100, 21);
            this.tbGCHydrogen.TabIndex = 2;
            // 
            // lbGCHydrogen
            // 
            this.lbGCHydrogen.AutoSize = true;
            this.lbGCHydrogen.Location = new System.Drawing.Point(16, 301);
            this.lbGCHydrogen.Name = "lbGCHydrogen";
            this.lbGCHydrogen.Size = new System.Drawing.Size(53, 12);
            this.lbGCHydrogen.TabIndex = 0;
            this.lbGCHydrogen.Text = "Hydrogen";
            // 
            // tbGCAttenuation
            // 
            this.tbGCAttenuation.Location = new System.Drawing.Point(114, 263);
            this.tbGCAttenuation.Name = "tbGCAttenuation";
            this.tbGCAttenuation.Size = new System.Drawing.Size(100, 21);
            this.tbGCAttenuation.TabIndex = 2;
            // 
            // lbGCAttenuation
            // 
            this.lbGCAttenuation.AutoSize = true;
            this.lbGCAttenuation.Location = new System.Drawing.Point(16, 266);
            this.lbGCAttenuation.Name = "lbGCAttenuation";
            this.lbGCAttenuation.Size = new System.Drawing.Size(71, 12);
            this.lbGCAttenuation.TabIndex = 0;
            this.lbGCAttenuation.Text = "Attenuation";
            // 
            // tbGCSens
            // 
            this.tbGCSens.Location = new System.Drawing.Point(114, 228);
            this.tbGCSens.Name = "tbGCSens";
            this.tbGCSens.Size = new System.Drawing.Size(100, 21);
            this.tbGCSens.TabIndex = 2;
            // 
            // lbGCSens
            // 
            this.lbGCSens.AutoSize = true;
            this.lbGCSens.Location = new System.Drawing.Point(16, 231);
            this.lbGCSens.Name = "lbGCSens";
            this.lbGCSens.Size = new System.Drawing.Size(29, 12);
            this.lbGCSens.TabIndex = 0;
            this.lbGCSens.Text = "Sens";
            // 
            // tbGCGasFlow
            // 
            this.tbGCGasFlow.Location = new System.Drawing.Point(115, 193);
            this.tbGCGasFlow.Name = "tbGCGasFlow";
            this.tbGCGasFlow.Size = new System.Drawing.Size(100, 21);
            this.tbGCGasFlow.TabIndex = 2;
            // 
            // lbGCGasFlow
            // 
            this.lbGCGasFlow.AutoSize = true;
            this.lbGCGasFlow.Location = new System.Drawing.Point(16, 196);
            this.lbGCGasFlow.Name = "lbGCGasFlow";
            this.lbGCGasFlow.Size = new System.Drawing.Size(47, 12);
            this.lbGCGasFlow.TabIndex = 0;
            this.lbGCGasFlow.Text = "GasFlow";
            // 
            // tbGCGasType
            // 
            this.tbGCGasType.Location = new System.Drawing.Point(115, 158);
            this.tbGCGasType.Name = "tbGCGasType";
            this.tbGCGasType.Size = new System.Drawing.Size(100, 21);
            this.tbGCGasType.TabIndex = 2;
            // 
            // lbGCGasType
            // 
            this.lbGCGasType.AutoSize = true;
            this.lbGCGasType.Location = new System.Drawing.Point(16, 161);
            this.lbGCGasType.Name = "lbGCGasType";
            this.lbGCGasType.Size = new System.Drawing.Size(47, 12);
            this.lbGCGasType.TabIndex = 0;
            this.lbGCGasType.Text = "GasType";
            // 
            // tbGCColumnSpec
            // 
            this.tbGCColumnSpec.Location = new System.Drawing.Point(115, 123);
            this.tbGCColumnSpec.Name = "tbGCColumnSpec";
            this.tbGCColumnSpec.Size = new System.Drawing.Size(100, 21);
            this.tbGCColumnSpec.TabIndex = 2;
            // 
            // lbGCColumnSpec
            // 
            this.lbGCColumnSpec.AutoSize = true;
            this.lbGCColumnSpec.Location = new System.Drawing.Point(16, 126);
            this.lbGCColumnSpec.Name = "lbGCColumnSpec";
            this.lbGCColumnSpec.Size = new System.Drawing.Size(65, 12);
            this.lbGCColumnSpec.TabIndex = 0;
            this.lbGCColumnSpec.Text = "ColumnSpec";
            // 
            // tbGCColumnType
            // 
            this.tbGCColumnType.Location = new System.Drawing.Point(115, 88);
            this.tbGCColumnType.Name = "tbGCColumnType";
            this.tbGCColumnType.Size = new System.Drawing.Size(100, 21);
            this.tbGCColumnType.TabIndex = 2;
            // 
            // lbGCColumnType
            // 
            this.lbGCColumnType.AutoSize = true;
            this.lbGCColumnType.Location = new System.Drawing.Point(16, 91);
            this.lbGCColumnType.Name = "lbGCColumnType";
            this.lbGCColumnType.Size = new System.Drawing.Size(65, 12);
            this.lbGCColumnType.TabIndex = 0;
            this.lbGCColumnType.Text = "ColumnType";
            // 
            // tbGCNo
            // 
            this.tbGCNo.Location = new System.Drawing.Point(115, 52);
            this.tbGCNo.Name = "tbGCNo";
            this.tbGCNo.Size = new System.Drawing.Size(100, 21);
            this.tbGCNo.TabIndex = 2;
            // 
            // lbGCNo
            // 
            this.lbGCNo.AutoSize = true;
            this.lbGCNo.Location = new System.Drawing.Point(17, 55);
            this.lbGCNo.Name = "lbGCNo";
            this.lbGCNo.Size = new System.Drawing.Size(17, 12);
            this.lbGCNo.TabIndex = 0;
            this.lbGCNo.Text = "No";
            // 
            // tbGCModel
            // 
            this.tbGCModel.Location = new System.Drawing.Point(115, 18);
            this.tbGCModel.Name = "tbGCModel";
            this.tbGCModel.Size = new System.Drawing.Size(100, 21);
            this.tbGCModel.TabIndex = 2;
            // 
            // lbGCModel
            // 
            this.lbGCModel.AutoSize = true;
            this.lbGCModel.Location = new System.Drawing.Point(16, 21);
            this.lbGCModel.Name = "lbGCModel";
            this.lbGCModel.Size = new System.Drawing.Size(35, 12);
            this.lbGCModel.TabIndex = 0;
            this.lbGCModel.Text = "Model";
            // 
            // WorksiteUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WorksiteUC";
            this.Size = new System.Drawing.Size(701, 425);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.gbGCTempProg.ResumeLayout(false);
            this.gbGCTempProg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCTempProg)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
