using System;
using System.Drawing;
using System.Windows.Forms;
using SzIDataService;
using CyroDor;
using SelbeRo;

namespace SzCtrlQ2000.Win
{
    public partial class SysSetDlg : Form
    {
        /// <summary>
        /// Builds every tab; event handlers wired here must exist in the other part of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpMedian = new System.Windows.Forms.TabPage();
            this.gbMedSet = new System.Windows.Forms.GroupBox();
            this.mtbMedIP = new System.Windows.Forms.MaskedTextBox();
            this.nudMedCupNo = new System.Windows.Forms.NumericUpDown();
            this.nudMedVolume = new System.Windows.Forms.NumericUpDown();
            this.nudMedTime = new System.Windows.Forms.NumericUpDown();
            this.cbMedLiquidType = new System.Windows.Forms.ComboBox();
            this.lbMedVolume = new System.Windows.Forms.Label();
            this.lbMedTime = new System.Windows.Forms.Label();
            this.lbMedCupNo = new System.Windows.Forms.Label();
            this.lbMedIP = new System.Windows.Forms.Label();
            this.lbMedLiquidType = new System.Windows.Forms.Label();
            this.btnMedAspiration = new System.Windows.Forms.Button();
            this.btnMedWash = new System.Windows.Forms.Button();
            this.btnMedInfusion = new System.Windows.Forms.Button();
            this.btnMedReset = new System.Windows.Forms.Button();
            this.btnMedIPSet = new System.Windows.Forms.Button();
            this.btnMedHandshake = new System.Windows.Forms.Button();
            this.gbMedSensor = new System.Windows.Forms.GroupBox();
            this.dgvMedSensors = new System.Windows.Forms.DataGridView();
            this.clmMedNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMedName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMedStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnMedView = new System.Windows.Forms.Button();
            this.btnMedStop = new System.Windows.Forms.Button();
            this.gbMedPump = new System.Windows.Forms.GroupBox();
            this.lbMedCom5 = new System.Windows.Forms.Label();
            this.lbMedCom4 = new System.Windows.Forms.Label();
            this.lbMedPump5 = new System.Windows.Forms.Label();
            this.lbMedPump4 = new System.Windows.Forms.Label();
            this.lbMedCom3 = new System.Windows.Forms.Label();
            this.lbMedPump3 = new System.Windows.Forms.Label();
            this.lbMedCom2 = new System.Windows.Forms.Label();
            this.btnMedSet5 = new System.Windows.Forms.Button();
            this.btnMedSet4 = new System.Windows.Forms.Button();
            this.lbMedPump2 = new System.Windows.Forms.Label();
            this.btnMedSet3 = new System.Windows.Forms.Button();
            this.btnMedCon5 = new System.Windows.Forms.Button();
            this.lbMedCom1 = new System.Windows.Forms.Label();
            this.btnMedCon4 = new System.Windows.Forms.Button();
            this.btnMedSet2 = new System.Windows.Forms.Button();
            this.btnMedCon3 = new System.Windows.Forms.Button();
            this.lbMedFlow5 = new System.Windows.Forms.Label();
            this.lbMedPump1 = new System.Windows.Forms.Label();
            this.lbMedFlow4 = new System.Windows.Forms.Label();
            this.btnMedCon2 = new System.Windows.Forms.Button();
            this.lbMedFlow3 = new System.Windows.Forms.Label();
            this.nudMedFlow5 = new System.Windows.Forms.NumericUpDown();
            this.btnMedSet1 = new System.Windows.Forms.Button();
            this.nudMedFlow4 = new System.Windows.Forms.NumericUpDown();
            this.lbMedFlow2 = new System.Windows.Forms.Label();
            this.nudMedFlow3 = new System.Windows.Forms.NumericUpDown();
            this.btnMedCon1 = new System.Windows.Forms.Button();
            this.nudMedFlow2 = new System.Windows.Forms.NumericUpDown();
            this.lbMedFlow1 = new System.Windows.Forms.Label();
            this.nudMedFlow1 = new System.Windows.Forms.NumericUpDown();
            this.gbMedValve = new System.Windows.Forms.GroupBox();
            this.cbMedWashValve = new System.Windows.Forms.CheckBox();
            this.cbMedInflationPump = new System.Windows.Forms.CheckBox();
            this.cbMedInflationValve = new System.Windows.Forms.CheckBox();
            this.cbMedInValve = new System.Windows.Forms.CheckBox();
            this.cbMedWastePump = new System.Windows.Forms.CheckBox();
            this.cbMedInPump = new System.Windows.Forms.CheckBox();
            this.cbMedOutPump = new System.Windows.Forms.CheckBox();
            this.btnMedNoControl = new System.Windows.Forms.Button();
            this.btnMedAllControl = new System.Windows.Forms.Button();
            this.btnMedControl = new System.Windows.Forms.Button();
            this.tpAssembly = new System.Windows.Forms.TabPage();
            this.gbAssNeedle = new System.Windows.Forms.GroupBox();
            this.cbAssNeedleReset = new System.Windows.Forms.ComboBox();
            this.btnAssNeedleValve = new System.Windows.Forms.Button();
            this.btnAssNeedleSuck = new System.Windows.Forms.Button();
            this.btnAssNeedleWash = new System.Windows.Forms.Button();
            this.btnAssNeedlePosiMove = new System.Windows.Forms.Button();
            this.btnAssNeedleElecMove = new System.Windows.Forms.Button();
            this.nudAssNeedlePosiV = new System.Windows.Forms.NumericUpDown();
            this.btnAssNeedleReset = new System.Windows.Forms.Button();
            this.nudAssNeedleVolume = new System.Windows.Forms.NumericUpDown();
            this.lbAssNeedlePosiV = new System.Windows.Forms.Label();
            this.nudAssNeedleTime = new System.Windows.Forms.NumericUpDown();
            this.lbAssNeedleVolume = new System.Windows.Forms.Label();
            this.lbAssNeedleTime = new System.Windows.Forms.Label();
            this.nudAssNeedleCup = new System.Windows.Forms.NumericUpDown();
            this.lbAssNeedleCup = new System.Windows.Forms.Label();
            this.nudAssNeedleStep = new System.Windows.Forms.NumericUpDown();
            this.lbAssNeedleStep = new System.Windows.Forms.Label();
            this.cbAssNeedlePosi = new System.Windows.Forms.ComboBox();
            this.cbAssNeedleWashType = new System.Windows.Forms.ComboBox();
            this.cbAssNeedleElec = new System.Windows.Forms.ComboBox();
            this.cbAssNeedleHeight = new System.Windows.Forms.ComboBox();
            this.lbAssNeedleWashType = new System.Windows.Forms.Label();
            this.lbAssNeedleHeight = new System.Windows.Forms.Label();
            this.cbAssNeedleDirect = new System.Windows.Forms.ComboBox();
            this.lbAssNeedlePosi = new System.Windows.Forms.Label();
            this.lbAssNeedleDirect = new System.Windows.Forms.Label();
            this.lbAssNeedleElec = new System.Windows.Forms.Label();
            this.gbAssVial = new System.Windows.Forms.GroupBox();
            this.btnAssVialReset = new System.Windows.Forms.Button();
            this.cbAssVialReset = new System.Windows.Forms.ComboBox();
            this.btnAssVialPosiMove = new System.Windows.Forms.Button();
            this.nudAssVialHole = new System.Windows.Forms.NumericUpDown();
            this.btnAssVialElecMove = new System.Windows.Forms.Button();
            this.lbAssVialHole = new System.Windows.Forms.Label();
            this.nudAssVialStep = new System.Windows.Forms.NumericUpDown();
            this.lbAssVialStep = new System.Windows.Forms.Label();
            this.cbAssVialPosi = new System.Windows.Forms.ComboBox();
            this.cbAssVialElec = new System.Windows.Forms.ComboBox();
            this.cbAssVialDirect = new System.Windows.Forms.ComboBox();
            this.lbAssVialPosi = new System.Windows.Forms.Label();
            this.lbAssVialElec = new System.Windows.Forms.Label();
            this.lbAssVialDirect = new System.Windows.Forms.Label();
            this.gbAssInflate = new System.Windows.Forms.GroupBox();
            this.cbAssInflateReset = new System.Windows.Forms.ComboBox();
            this.btnAssInflateElecMove = new System.Windows.Forms.Button();
            this.btnAssInflatePosiMove = new System.Windows.Forms.Button();
            this.btnAssInflateInflate = new System.Windows.Forms.Button();
            this.btnAssInflateInhale = new System.Windows.Forms.Button();
            this.btnAssInflateReset = new System.Windows.Forms.Button();
            this.lbAssInflateDirect = new System.Windows.Forms.Label();
            this.lbAssInflateHeight = new System.Windows.Forms.Label();
            this.lbAssInflateElec = new System.Windows.Forms.Label();
            this.cbAssInflateDirect = new System.Windows.Forms.ComboBox();
            this.cbAssInflateHeight = new System.Windows.Forms.ComboBox();
            this.cbAssInflateElec = new System.Windows.Forms.ComboBox();
            this.nudAssInflateCup = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateCup = new System.Windows.Forms.Label();
            this.nudAssInflateAtmosH = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateAtmosH = new System.Windows.Forms.Label();
            this.nudAssInflateDevF = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateDevF = new System.Windows.Forms.Label();
            this.nudAssInflateAtmosF = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateAtomsF = new System.Windows.Forms.Label();
            this.nudAssInflateTimeF = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateTimeF = new System.Windows.Forms.Label();
            this.nudAssInflateCupF = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateCupF = new System.Windows.Forms.Label();
            this.nudAssInflateStep = new System.Windows.Forms.NumericUpDown();
            this.lbAssInflateStep = new System.Windows.Forms.Label();
            this.gbAssTip = new System.Windows.Forms.GroupBox();
            this.nudAssTipHole = new System.Windows.Forms.NumericUpDown();
            this.lbAssTipHole = new System.Windows.Forms.Label();
            this.nudAssTipVolumeD = new System.Windows.Forms.NumericUpDown();
            this.nudAssTipVolumeA = new System.Windows.Forms.NumericUpDown();
            this.nudAssTipMarginD = new System.Windows.Forms.NumericUpDown();
            this.nudAssTipMarginA = new System.Windows.Forms.NumericUpDown();
            this.lbAssTipVolumeD = new System.Windows.Forms.Label();
            this.lbAssTipVolumeA = new System.Windows.Forms.Label();
            this.nudAssTipCupD = new System.Windows.Forms.NumericUpDown();
            this.lbAssTipMarginD = new System.Windows.Forms.Label();
            this.nudAssTipPipe = new System.Windows.Forms.NumericUpDown();
            this.nudAssTipCupA = new System.Windows.Forms.NumericUpDown();
            this.lbAssTipMarginA = new System.Windows.Forms.Label();
            this.lbAssTipCupD = new System.Windows.Forms.Label();
            this.nudAssTipStep = new System.Windows.Forms.NumericUpDown();
            this.lbAssTipCupA = new System.Windows.Forms.Label();
            this.lbAssTipHeight = new System.Windows.Forms.Label();
            this.lbAssTipPosiD = new System.Windows.Forms.Label();
            this.lbAssTipStep = new System.Windows.Forms.Label();
            this.lbAssTipPosiA = new System.Windows.Forms.Label();
            this.lbAssTipPosi = new System.Windows.Forms.Label();
            this.lbAssTipDirect = new System.Windows.Forms.Label();
            this.cbAssTipHeight = new System.Windows.Forms.ComboBox();
            this.lbAssTipPipe = new System.Windows.Forms.Label();
            this.cbAssTipPosiD = new System.Windows.Forms.ComboBox();
            this.lbAssTipElec = new System.Windows.Forms.Label();
            this.cbAssTipPosiA = new System.Windows.Forms.ComboBox();
            this.cbAssTipPosi = new System.Windows.Forms.ComboBox();
            this.cbAssTipDirect = new System.Windows.Forms.ComboBox();
            this.btnAssTipPosiMove = new System.Windows.Forms.Button();
            this.cbAssTipElec = new System.Windows.Forms.ComboBox();
            this.btnAssTipThrow = new System.Windows.Forms.Button();
            this.btnAssTipDrain = new System.Windows.Forms.Button();
            this.btnAssTipLoad = new System.Windows.Forms.Button();
            this.btnAssTipAsp = new System.Windows.Forms.Button();
            this.btnAssTipElecMove = new System.Windows.Forms.Button();
            this.btnAssTipReset = new System.Windows.Forms.Button();
            this.cbAssTipReset = new System.Windows.Forms.ComboBox();
            this.tpParams = new System.Windows.Forms.TabPage();
            this.gbParAdj = new System.Windows.Forms.GroupBox();
            this.nudParAdjStep = new System.Windows.Forms.NumericUpDown();
            this.lbParAdj3 = new System.Windows.Forms.Label();
            this.lbParAdj2 = new System.Windows.Forms.Label();
            this.lbParAdj3Value = new System.Windows.Forms.Label();
            this.lbParAdj2Value = new System.Windows.Forms.Label();
            this.lbParAdj1Value = new System.Windows.Forms.Label();
            this.lbParAdj1 = new System.Windows.Forms.Label();
            this.lbParAdjStep = new System.Windows.Forms.Label();
            this.lbParAdjPosi = new System.Windows.Forms.Label();
            this.cbParAdjPosi = new System.Windows.Forms.ComboBox();
            this.btnParAdj3Save = new System.Windows.Forms.Button();
            this.btnParAdj2Save = new System.Windows.Forms.Button();
            this.btnParAdj3B = new System.Windows.Forms.Button();
            this.btnParAdj3A = new System.Windows.Forms.Button();
            this.btnParAdj2B = new System.Windows.Forms.Button();
            this.btnParAdj2A = new System.Windows.Forms.Button();
            this.btnParAdj1B = new System.Windows.Forms.Button();
            this.btnParAdj1A = new System.Windows.Forms.Button();
            this.btnParAdj1Save = new System.Windows.Forms.Button();
            this.gbParSet = new System.Windows.Forms.GroupBox();
            this.dgvParSet = new System.Windows.Forms.DataGridView();
            this.clmParSetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmParSetValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnParSetSet = new System.Windows.Forms.Button();
            this.btnParSetExport = new System.Windows.Forms.Button();
            this.btnParSetImport = new System.Windows.Forms.Button();
            this.btnParSetRead = new System.Windows.Forms.Button();
            this.cbParSetSelect = new System.Windows.Forms.ComboBox();
            this.lbParSetSelect = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tpMedian.SuspendLayout();
            this.gbMedSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedCupNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedTime)).BeginInit();
            this.gbMedSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMedSensors)).BeginInit();
            this.gbMedPump.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow1)).BeginInit();
            this.gbMedValve.SuspendLayout();
            this.tpAssembly.SuspendLayout();
            this.gbAssNeedle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedlePosiV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleCup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleStep)).BeginInit();
            this.gbAssVial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssVialHole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssVialStep)).BeginInit();
            this.gbAssInflate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateCup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateAtmosH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateDevF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateAtmosF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateTimeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateCupF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateStep)).BeginInit();
            this.gbAssTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipHole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipVolumeD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipVolumeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipMarginD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipMarginA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipCupD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipPipe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipCupA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipStep)).BeginInit();
            this.tpParams.SuspendLayout();
            this.gbParAdj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudParAdjStep)).BeginInit();
            this.gbParSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParSet)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpMedian);
            this.tabControl1.Controls.Add(this.tpAssembly);
            this.tabControl1.Controls.Add(this.tpParams);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1536, 552);
            this.tabControl1.TabIndex = 0;
            // 
            // tpMedian
            // 
            this.tpMedian.Controls.Add(this.gbMedSet);
            this.tpMedian.Controls.Add(this.gbMedSensor);
            this.tpMedian.Controls.Add(this.gbMedPump);
            this.tpMedian.Controls.Add(this.gbMedValve);
            this.tpMedian.Location = new System.Drawing.Point(4, 25);
            this.tpMedian.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpMedian.Name = "tpMedian";
            this.tpMedian.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpMedian.Size = new System.Drawing.Size(1528, 523);
            this.tpMedian.TabIndex = 0;
            this.tpMedian.Text = "Median";
            this.tpMedian.UseVisualStyleBackColor = true;
            // 
            // gbMedSet
            // 
            this.gbMedSet.Controls.Add(this.mtbMedIP);
            this.gbMedSet.Controls.Add(this.nudMedCupNo);
            this.gbMedSet.Controls.Add(this.nudMedVolume);
            this.gbMedSet.Controls.Add(this.nudMedTime);
            this.gbMedSet.Controls.Add(this.cbMedLiquidType);
            this.gbMedSet.Controls.Add(this.lbMedVolume);
            this.gbMedSet.Controls.Add(this.lbMedTime);
            this.gbMedSet.Controls.Add(this.lbMedCupNo);
            this.gbMedSet.Controls.Add(this.lbMedIP);
            this.gbMedSet.Controls.Add(this.lbMedLiquidType);
            this.gbMedSet.Controls.Add(this.btnMedAspiration);
            this.gbMedSet.Controls.Add(this.btnMedWash);
            this.gbMedSet.Controls.Add(this.btnMedInfusion);
            this.gbMedSet.Controls.Add(this.btnMedReset);
            this.gbMedSet.Controls.Add(this.btnMedIPSet);
            this.gbMedSet.Controls.Add(this.btnMedHandshake);
            this.gbMedSet.Location = new System.Drawing.Point(7, 11);
            this.gbMedSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedSet.Name = "gbMedSet";
            this.gbMedSet.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedSet.Size = new System.Drawing.Size(270, 444);
            this.gbMedSet.TabIndex = 27;
            this.gbMedSet.TabStop = false;
            this.gbMedSet.Text = "Set";
            // 
            // mtbMedIP
            // 
            this.mtbMedIP.Location = new System.Drawing.Point(64, 30);
            this.mtbMedIP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.mtbMedIP.Mask = "000.000.000.000";
            this.mtbMedIP.Name = "mtbMedIP";
            this.mtbMedIP.Size = new System.Drawing.Size(131, 25);
            this.mtbMedIP.TabIndex = 40;
            this.mtbMedIP.Text = "192168001120";
            // 
            // nudMedCupNo
            // 
            this.nudMedCupNo.Location = new System.Drawing.Point(136, 329);
            this.nudMedCupNo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedCupNo.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMedCupNo.Name = "nudMedCupNo";
            this.nudMedCupNo.Size = new System.Drawing.Size(107, 25);
            this.nudMedCupNo.TabIndex = 39;
            // 
            // nudMedVolume
            // 
            this.nudMedVolume.Location = new System.Drawing.Point(137, 361);
            this.nudMedVolume.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedVolume.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMedVolume.Name = "nudMedVolume";
            this.nudMedVolume.Size = new System.Drawing.Size(107, 25);
            this.nudMedVolume.TabIndex = 38;
            // 
            // nudMedTime
            // 
            this.nudMedTime.DecimalPlaces = 1;
            this.nudMedTime.Location = new System.Drawing.Point(137, 226);
            this.nudMedTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMedTime.Name = "nudMedTime";
            this.nudMedTime.Size = new System.Drawing.Size(107, 25);
            this.nudMedTime.TabIndex = 37;
            // 
            // cbMedLiquidType
            // 
            this.cbMedLiquidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMedLiquidType.FormattingEnabled = true;
            this.cbMedLiquidType.Location = new System.Drawing.Point(136, 192);
            this.cbMedLiquidType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedLiquidType.Name = "cbMedLiquidType";
            this.cbMedLiquidType.Size = new System.Drawing.Size(108, 23);
            this.cbMedLiquidType.TabIndex = 36;
            // 
            // lbMedVolume
            // 
            this.lbMedVolume.AutoSize = true;
            this.lbMedVolume.Location = new System.Drawing.Point(16, 362);
            this.lbMedVolume.Name = "lbMedVolume";
            this.lbMedVolume.Size = new System.Drawing.Size(55, 15);
            this.lbMedVolume.TabIndex = 34;
            this.lbMedVolume.Text = "Volume";
            // 
            // lbMedTime
            // 
            this.lbMedTime.AutoSize = true;
            this.lbMedTime.Location = new System.Drawing.Point(16, 227);
            this.lbMedTime.Name = "lbMedTime";
            this.lbMedTime.Size = new System.Drawing.Size(39, 15);
            this.lbMedTime.TabIndex = 35;
            this.lbMedTime.Text = "Time";
            // 
            // lbMedCupNo
            // 
            this.lbMedCupNo.AutoSize = true;
            this.lbMedCupNo.Location = new System.Drawing.Point(16, 331);
            this.lbMedCupNo.Name = "lbMedCupNo";
            this.lbMedCupNo.Size = new System.Drawing.Size(47, 15);
            this.lbMedCupNo.TabIndex = 33;
            this.lbMedCupNo.Text = "CupNo";
            // 
            // lbMedIP
            // 
            this.lbMedIP.AutoSize = true;
            this.lbMedIP.Location = new System.Drawing.Point(9, 32);
            this.lbMedIP.Name = "lbMedIP";
            this.lbMedIP.Size = new System.Drawing.Size(23, 15);
            this.lbMedIP.TabIndex = 32;
            this.lbMedIP.Text = "IP";
            // 
            // lbMedLiquidType
            // 
            this.lbMedLiquidType.AutoSize = true;
            this.lbMedLiquidType.Location = new System.Drawing.Point(16, 195);
            this.lbMedLiquidType.Name = "lbMedLiquidType";
            this.lbMedLiquidType.Size = new System.Drawing.Size(87, 15);
            this.lbMedLiquidType.TabIndex = 31;
            this.lbMedLiquidType.Text = "LiquidType";
            // 
            // btnMedAspiration
            // 
            this.btnMedAspiration.Location = new System.Drawing.Point(137, 397);
            this.btnMedAspiration.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedAspiration.Name = "btnMedAspiration";
            this.btnMedAspiration.Size = new System.Drawing.Size(110, 29);
            this.btnMedAspiration.TabIndex = 29;
            this.btnMedAspiration.Text = "Aspiration";
            this.btnMedAspiration.UseVisualStyleBackColor = true;
            this.btnMedAspiration.Click += new System.EventHandler(this.btnMedAspiration_Click);
            // 
            // btnMedWash
            // 
            this.btnMedWash.Location = new System.Drawing.Point(136, 262);
            this.btnMedWash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedWash.Name = "btnMedWash";
            this.btnMedWash.Size = new System.Drawing.Size(110, 29);
            this.btnMedWash.TabIndex = 28;
            this.btnMedWash.Text = "Wash";
            this.btnMedWash.UseVisualStyleBackColor = true;
            this.btnMedWash.Click += new System.EventHandler(this.btnMedWash_Click);
            // 
            // btnMedInfusion
            // 
            this.btnMedInfusion.Location = new System.Drawing.Point(151, 147);
            this.btnMedInfusion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedInfusion.Name = "btnMedInfusion";
            this.btnMedInfusion.Size = new System.Drawing.Size(110, 29);
            this.btnMedInfusion.TabIndex = 27;
            this.btnMedInfusion.Text = "Infusion";
            this.btnMedInfusion.UseVisualStyleBackColor = true;
            this.btnMedInfusion.Click += new System.EventHandler(this.btnMedInfusion_Click);
            // 
            // btnMedReset
            // 
            this.btnMedReset.Location = new System.Drawing.Point(36, 147);
            this.btnMedReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedReset.Name = "btnMedReset";
            this.btnMedReset.Size = new System.Drawing.Size(110, 29);
            this.btnMedReset.TabIndex = 26;
            this.btnMedReset.Text = "Reset";
            this.btnMedReset.UseVisualStyleBackColor = true;
            this.btnMedReset.Click += new System.EventHandler(this.btnMedReset_Click);
            // 
            // btnMedIPSet
            // 
            this.btnMedIPSet.Location = new System.Drawing.Point(208, 29);
            this.btnMedIPSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedIPSet.Name = "btnMedIPSet";
            this.btnMedIPSet.Size = new System.Drawing.Size(52, 29);
            this.btnMedIPSet.TabIndex = 30;
            this.btnMedIPSet.Text = "Set";
            this.btnMedIPSet.UseVisualStyleBackColor = true;
            this.btnMedIPSet.Click += new System.EventHandler(this.btnMedIPSet_Click);
            // 
            // btnMedHandshake
            // 
            this.btnMedHandshake.Location = new System.Drawing.Point(36, 105);
            this.btnMedHandshake.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedHandshake.Name = "btnMedHandshake";
            this.btnMedHandshake.Size = new System.Drawing.Size(110, 29);
            this.btnMedHandshake.TabIndex = 25;
            this.btnMedHandshake.Text = "Handshake";
            this.btnMedHandshake.UseVisualStyleBackColor = true;
            this.btnMedHandshake.Click += new System.EventHandler(this.btnMedHandshake_Click);
            // 
            // gbMedSensor
            // 
            this.gbMedSensor.Controls.Add(this.dgvMedSensors);
            this.gbMedSensor.Controls.Add(this.btnMedView);
            this.gbMedSensor.Controls.Add(this.btnMedStop);
            this.gbMedSensor.Location = new System.Drawing.Point(484, 12);
            this.gbMedSensor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedSensor.Name = "gbMedSensor";
            this.gbMedSensor.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedSensor.Size = new System.Drawing.Size(431, 443);
            this.gbMedSensor.TabIndex = 26;
            this.gbMedSensor.TabStop = false;
            this.gbMedSensor.Text = "Sensor";
            // 
            // dgvMedSensors
            // 
            this.dgvMedSensors.AllowUserToAddRows = false;
            this.dgvMedSensors.AllowUserToResizeRows = false;
            this.dgvMedSensors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMedSensors.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMedSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMedSensors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmMedNo,
            this.clmMedName,
            this.clmMedStatus});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMedSensors.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMedSensors.Location = new System.Drawing.Point(24, 22);
            this.dgvMedSensors.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvMedSensors.Name = "dgvMedSensors";
            this.dgvMedSensors.RowHeadersVisible = false;
            this.dgvMedSensors.RowTemplate.Height = 30;
            this.dgvMedSensors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMedSensors.Size = new System.Drawing.Size(373, 353);
            this.dgvMedSensors.TabIndex = 5;
            // 
            // clmMedNo
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmMedNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmMedNo.FillWeight = 45.68528F;
            this.clmMedNo.HeaderText = "No";
            this.clmMedNo.Name = "clmMedNo";
            this.clmMedNo.ReadOnly = true;
            // 
            // clmMedName
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmMedName.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmMedName.FillWeight = 127.1574F;
            this.clmMedName.HeaderText = "Name";
            this.clmMedName.Name = "clmMedName";
            this.clmMedName.ReadOnly = true;
            // 
            // clmMedStatus
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmMedStatus.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmMedStatus.FillWeight = 127.1574F;
            this.clmMedStatus.HeaderText = "Status";
            this.clmMedStatus.Name = "clmMedStatus";
            this.clmMedStatus.ReadOnly = true;
            // 
            // btnMedView
            // 
            this.btnMedView.Location = new System.Drawing.Point(92, 402);
            this.btnMedView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedView.Name = "btnMedView";
            this.btnMedView.Size = new System.Drawing.Size(110, 29);
            this.btnMedView.TabIndex = 0;
            this.btnMedView.Text = "View";
            this.btnMedView.UseVisualStyleBackColor = true;
            this.btnMedView.Click += new System.EventHandler(this.btnMedView_Click);
            // 
            // btnMedStop
            // 
            this.btnMedStop.Location = new System.Drawing.Point(219, 402);
            this.btnMedStop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedStop.Name = "btnMedStop";
            this.btnMedStop.Size = new System.Drawing.Size(110, 29);
            this.btnMedStop.TabIndex = 0;
            this.btnMedStop.Text = "Stop";
            this.btnMedStop.UseVisualStyleBackColor = true;
            this.btnMedStop.Click += new System.EventHandler(this.btnMedStop_Click);
            // 
            // gbMedPump
            // 
            this.gbMedPump.Controls.Add(this.lbMedCom5);
            this.gbMedPump.Controls.Add(this.lbMedCom4);
            this.gbMedPump.Controls.Add(this.lbMedPump5);
            this.gbMedPump.Controls.Add(this.lbMedPump4);
            this.gbMedPump.Controls.Add(this.lbMedCom3);
            this.gbMedPump.Controls.Add(this.lbMedPump3);
            this.gbMedPump.Controls.Add(this.lbMedCom2);
            this.gbMedPump.Controls.Add(this.btnMedSet5);
            this.gbMedPump.Controls.Add(this.btnMedSet4);
            this.gbMedPump.Controls.Add(this.lbMedPump2);
            this.gbMedPump.Controls.Add(this.btnMedSet3);
            this.gbMedPump.Controls.Add(this.btnMedCon5);
            this.gbMedPump.Controls.Add(this.lbMedCom1);
            this.gbMedPump.Controls.Add(this.btnMedCon4);
            this.gbMedPump.Controls.Add(this.btnMedSet2);
            this.gbMedPump.Controls.Add(this.btnMedCon3);
            this.gbMedPump.Controls.Add(this.lbMedFlow5);
            this.gbMedPump.Controls.Add(this.lbMedPump1);
            this.gbMedPump.Controls.Add(this.lbMedFlow4);
            this.gbMedPump.Controls.Add(this.btnMedCon2);
            this.gbMedPump.Controls.Add(this.lbMedFlow3);
            this.gbMedPump.Controls.Add(this.nudMedFlow5);
            this.gbMedPump.Controls.Add(this.btnMedSet1);
            this.gbMedPump.Controls.Add(this.nudMedFlow4);
            this.gbMedPump.Controls.Add(this.lbMedFlow2);
            this.gbMedPump.Controls.Add(this.nudMedFlow3);
            this.gbMedPump.Controls.Add(this.btnMedCon1);
            this.gbMedPump.Controls.Add(this.nudMedFlow2);
            this.gbMedPump.Controls.Add(this.lbMedFlow1);
            this.gbMedPump.Controls.Add(this.nudMedFlow1);
            this.gbMedPump.Location = new System.Drawing.Point(932, 12);
            this.gbMedPump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedPump.Name = "gbMedPump";
            this.gbMedPump.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedPump.Size = new System.Drawing.Size(368, 443);
            this.gbMedPump.TabIndex = 25;
            this.gbMedPump.TabStop = false;
            this.gbMedPump.Text = "Pump";
            this.gbMedPump.Visible = false;
            // 
            // lbMedCom5
            // 
            this.lbMedCom5.AutoSize = true;
            this.lbMedCom5.Location = new System.Drawing.Point(121, 372);
            this.lbMedCom5.Name = "lbMedCom5";
            this.lbMedCom5.Size = new System.Drawing.Size(39, 15);
            this.lbMedCom5.TabIndex = 1;
            this.lbMedCom5.Text = "Com1";
            // 
            // lbMedCom4
            // 
            this.lbMedCom4.AutoSize = true;
            this.lbMedCom4.Location = new System.Drawing.Point(121, 286);
            this.lbMedCom4.Name = "lbMedCom4";
            this.lbMedCom4.Size = new System.Drawing.Size(39, 15);
            this.lbMedCom4.TabIndex = 1;
            this.lbMedCom4.Text = "Com1";
            // 
            // lbMedPump5
            // 
            this.lbMedPump5.AutoSize = true;
            this.lbMedPump5.Location = new System.Drawing.Point(18, 372);
            this.lbMedPump5.Name = "lbMedPump5";
            this.lbMedPump5.Size = new System.Drawing.Size(47, 15);
            this.lbMedPump5.TabIndex = 1;
            this.lbMedPump5.Text = "Pump5";
            // 
            // lbMedPump4
            // 
            this.lbMedPump4.AutoSize = true;
            this.lbMedPump4.Location = new System.Drawing.Point(18, 286);
            this.lbMedPump4.Name = "lbMedPump4";
            this.lbMedPump4.Size = new System.Drawing.Size(47, 15);
            this.lbMedPump4.TabIndex = 1;
            this.lbMedPump4.Text = "Pump4";
            // 
            // lbMedCom3
            // 
            this.lbMedCom3.AutoSize = true;
            this.lbMedCom3.Location = new System.Drawing.Point(121, 203);
            this.lbMedCom3.Name = "lbMedCom3";
            this.lbMedCom3.Size = new System.Drawing.Size(39, 15);
            this.lbMedCom3.TabIndex = 1;
            this.lbMedCom3.Text = "Com1";
            // 
            // lbMedPump3
            // 
            this.lbMedPump3.AutoSize = true;
            this.lbMedPump3.Location = new System.Drawing.Point(18, 203);
            this.lbMedPump3.Name = "lbMedPump3";
            this.lbMedPump3.Size = new System.Drawing.Size(47, 15);
            this.lbMedPump3.TabIndex = 1;
            this.lbMedPump3.Text = "Pump3";
            // 
            // lbMedCom2
            // 
            this.lbMedCom2.AutoSize = true;
            this.lbMedCom2.Location = new System.Drawing.Point(121, 121);
            this.lbMedCom2.Name = "lbMedCom2";
            this.lbMedCom2.Size = new System.Drawing.Size(39, 15);
            this.lbMedCom2.TabIndex = 1;
            this.lbMedCom2.Text = "Com1";
            // 
            // btnMedSet5
            // 
            this.btnMedSet5.Location = new System.Drawing.Point(250, 401);
            this.btnMedSet5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedSet5.Name = "btnMedSet5";
            this.btnMedSet5.Size = new System.Drawing.Size(89, 29);
            this.btnMedSet5.TabIndex = 0;
            this.btnMedSet5.Text = "Set";
            this.btnMedSet5.UseVisualStyleBackColor = true;
            // 
            // btnMedSet4
            // 
            this.btnMedSet4.Location = new System.Drawing.Point(250, 317);
            this.btnMedSet4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedSet4.Name = "btnMedSet4";
            this.btnMedSet4.Size = new System.Drawing.Size(89, 29);
            this.btnMedSet4.TabIndex = 0;
            this.btnMedSet4.Text = "Set";
            this.btnMedSet4.UseVisualStyleBackColor = true;
            // 
            // lbMedPump2
            // 
            this.lbMedPump2.AutoSize = true;
            this.lbMedPump2.Location = new System.Drawing.Point(18, 121);
            this.lbMedPump2.Name = "lbMedPump2";
            this.lbMedPump2.Size = new System.Drawing.Size(47, 15);
            this.lbMedPump2.TabIndex = 1;
            this.lbMedPump2.Text = "Pump2";
            // 
            // btnMedSet3
            // 
            this.btnMedSet3.Location = new System.Drawing.Point(250, 232);
            this.btnMedSet3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedSet3.Name = "btnMedSet3";
            this.btnMedSet3.Size = new System.Drawing.Size(89, 29);
            this.btnMedSet3.TabIndex = 0;
            this.btnMedSet3.Text = "Set";
            this.btnMedSet3.UseVisualStyleBackColor = true;
            // 
            // btnMedCon5
            // 
            this.btnMedCon5.Location = new System.Drawing.Point(250, 365);
            this.btnMedCon5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedCon5.Name = "btnMedCon5";
            this.btnMedCon5.Size = new System.Drawing.Size(89, 29);
            this.btnMedCon5.TabIndex = 0;
            this.btnMedCon5.Text = "Connect";
            this.btnMedCon5.UseVisualStyleBackColor = true;
            // 
            // lbMedCom1
            // 
            this.lbMedCom1.AutoSize = true;
            this.lbMedCom1.Location = new System.Drawing.Point(121, 35);
            this.lbMedCom1.Name = "lbMedCom1";
            this.lbMedCom1.Size = new System.Drawing.Size(39, 15);
            this.lbMedCom1.TabIndex = 1;
            this.lbMedCom1.Text = "Com1";
            // 
            // btnMedCon4
            // 
            this.btnMedCon4.Location = new System.Drawing.Point(250, 279);
            this.btnMedCon4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedCon4.Name = "btnMedCon4";
            this.btnMedCon4.Size = new System.Drawing.Size(89, 29);
            this.btnMedCon4.TabIndex = 0;
            this.btnMedCon4.Text = "Connect";
            this.btnMedCon4.UseVisualStyleBackColor = true;
            // 
            // btnMedSet2
            // 
            this.btnMedSet2.Location = new System.Drawing.Point(250, 150);
            this.btnMedSet2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedSet2.Name = "btnMedSet2";
            this.btnMedSet2.Size = new System.Drawing.Size(89, 29);
            this.btnMedSet2.TabIndex = 0;
            this.btnMedSet2.Text = "Set";
            this.btnMedSet2.UseVisualStyleBackColor = true;
            // 
            // btnMedCon3
            // 
            this.btnMedCon3.Location = new System.Drawing.Point(250, 197);
            this.btnMedCon3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedCon3.Name = "btnMedCon3";
            this.btnMedCon3.Size = new System.Drawing.Size(89, 29);
            this.btnMedCon3.TabIndex = 0;
            this.btnMedCon3.Text = "Connect";
            this.btnMedCon3.UseVisualStyleBackColor = true;
            // 
            // lbMedFlow5
            // 
            this.lbMedFlow5.AutoSize = true;
            this.lbMedFlow5.Location = new System.Drawing.Point(20, 406);
            this.lbMedFlow5.Name = "lbMedFlow5";
            this.lbMedFlow5.Size = new System.Drawing.Size(39, 15);
            this.lbMedFlow5.TabIndex = 1;
            this.lbMedFlow5.Text = "Flow";
            // 
            // lbMedPump1
            // 
            this.lbMedPump1.AutoSize = true;
            this.lbMedPump1.Location = new System.Drawing.Point(18, 35);
            this.lbMedPump1.Name = "lbMedPump1";
            this.lbMedPump1.Size = new System.Drawing.Size(47, 15);
            this.lbMedPump1.TabIndex = 1;
            this.lbMedPump1.Text = "Pump1";
            // 
            // lbMedFlow4
            // 
            this.lbMedFlow4.AutoSize = true;
            this.lbMedFlow4.Location = new System.Drawing.Point(20, 322);
            this.lbMedFlow4.Name = "lbMedFlow4";
            this.lbMedFlow4.Size = new System.Drawing.Size(39, 15);
            this.lbMedFlow4.TabIndex = 1;
            this.lbMedFlow4.Text = "Flow";
            // 
            // btnMedCon2
            // 
            this.btnMedCon2.Location = new System.Drawing.Point(250, 114);
            this.btnMedCon2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedCon2.Name = "btnMedCon2";
            this.btnMedCon2.Size = new System.Drawing.Size(89, 29);
            this.btnMedCon2.TabIndex = 0;
            this.btnMedCon2.Text = "Connect";
            this.btnMedCon2.UseVisualStyleBackColor = true;
            // 
            // lbMedFlow3
            // 
            this.lbMedFlow3.AutoSize = true;
            this.lbMedFlow3.Location = new System.Drawing.Point(20, 237);
            this.lbMedFlow3.Name = "lbMedFlow3";
            this.lbMedFlow3.Size = new System.Drawing.Size(39, 15);
            this.lbMedFlow3.TabIndex = 1;
            this.lbMedFlow3.Text = "Flow";
            // 
            // nudMedFlow5
            // 
            this.nudMedFlow5.Location = new System.Drawing.Point(124, 403);
            this.nudMedFlow5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedFlow5.Name = "nudMedFlow5";
            this.nudMedFlow5.Size = new System.Drawing.Size(107, 25);
            this.nudMedFlow5.TabIndex = 3;
            // 
            // btnMedSet1
            // 
            this.btnMedSet1.Location = new System.Drawing.Point(250, 67);
            this.btnMedSet1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedSet1.Name = "btnMedSet1";
            this.btnMedSet1.Size = new System.Drawing.Size(89, 29);
            this.btnMedSet1.TabIndex = 0;
            this.btnMedSet1.Text = "Set";
            this.btnMedSet1.UseVisualStyleBackColor = true;
            // 
            // nudMedFlow4
            // 
            this.nudMedFlow4.Location = new System.Drawing.Point(124, 319);
            this.nudMedFlow4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedFlow4.Name = "nudMedFlow4";
            this.nudMedFlow4.Size = new System.Drawing.Size(107, 25);
            this.nudMedFlow4.TabIndex = 3;
            // 
            // lbMedFlow2
            // 
            this.lbMedFlow2.AutoSize = true;
            this.lbMedFlow2.Location = new System.Drawing.Point(20, 155);
            this.lbMedFlow2.Name = "lbMedFlow2";
            this.lbMedFlow2.Size = new System.Drawing.Size(39, 15);
            this.lbMedFlow2.TabIndex = 1;
            this.lbMedFlow2.Text = "Flow";
            // 
            // nudMedFlow3
            // 
            this.nudMedFlow3.Location = new System.Drawing.Point(124, 235);
            this.nudMedFlow3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedFlow3.Name = "nudMedFlow3";
            this.nudMedFlow3.Size = new System.Drawing.Size(107, 25);
            this.nudMedFlow3.TabIndex = 3;
            // 
            // btnMedCon1
            // 
            this.btnMedCon1.Location = new System.Drawing.Point(250, 28);
            this.btnMedCon1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedCon1.Name = "btnMedCon1";
            this.btnMedCon1.Size = new System.Drawing.Size(89, 29);
            this.btnMedCon1.TabIndex = 0;
            this.btnMedCon1.Text = "Connect";
            this.btnMedCon1.UseVisualStyleBackColor = true;
            // 
            // nudMedFlow2
            // 
            this.nudMedFlow2.Location = new System.Drawing.Point(124, 152);
            this.nudMedFlow2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedFlow2.Name = "nudMedFlow2";
            this.nudMedFlow2.Size = new System.Drawing.Size(107, 25);
            this.nudMedFlow2.TabIndex = 3;
            // 
            // lbMedFlow1
            // 
            this.lbMedFlow1.AutoSize = true;
            this.lbMedFlow1.Location = new System.Drawing.Point(20, 72);
            this.lbMedFlow1.Name = "lbMedFlow1";
            this.lbMedFlow1.Size = new System.Drawing.Size(39, 15);
            this.lbMedFlow1.TabIndex = 1;
            this.lbMedFlow1.Text = "Flow";
            // 
            // nudMedFlow1
            // 
            this.nudMedFlow1.Location = new System.Drawing.Point(124, 69);
            this.nudMedFlow1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMedFlow1.Name = "nudMedFlow1";
            this.nudMedFlow1.Size = new System.Drawing.Size(107, 25);
            this.nudMedFlow1.TabIndex = 3;
            // 
            // gbMedValve
            // 
            this.gbMedValve.Controls.Add(this.cbMedWashValve);
            this.gbMedValve.Controls.Add(this.cbMedInflationPump);
            this.gbMedValve.Controls.Add(this.cbMedInflationValve);
            this.gbMedValve.Controls.Add(this.cbMedInValve);
            this.gbMedValve.Controls.Add(this.cbMedWastePump);
            this.gbMedValve.Controls.Add(this.cbMedInPump);
            this.gbMedValve.Controls.Add(this.cbMedOutPump);
            this.gbMedValve.Controls.Add(this.btnMedNoControl);
            this.gbMedValve.Controls.Add(this.btnMedAllControl);
            this.gbMedValve.Controls.Add(this.btnMedControl);
            this.gbMedValve.Location = new System.Drawing.Point(296, 12);
            this.gbMedValve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedValve.Name = "gbMedValve";
            this.gbMedValve.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbMedValve.Size = new System.Drawing.Size(172, 443);
            this.gbMedValve.TabIndex = 23;
            this.gbMedValve.TabStop = false;
            this.gbMedValve.Text = "Valve";
            // 
            // cbMedWashValve
            // 
            this.cbMedWashValve.AutoSize = true;
            this.cbMedWashValve.Location = new System.Drawing.Point(19, 234);
            this.cbMedWashValve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedWashValve.Name = "cbMedWashValve";
            this.cbMedWashValve.Size = new System.Drawing.Size(101, 19);
            this.cbMedWashValve.TabIndex = 0;
            this.cbMedWashValve.Text = "WashValve";
            this.cbMedWashValve.UseVisualStyleBackColor = true;
            // 
            // cbMedInflationPump
            // 
            this.cbMedInflationPump.AutoSize = true;
            this.cbMedInflationPump.Location = new System.Drawing.Point(19, 202);
            this.cbMedInflationPump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedInflationPump.Name = "cbMedInflationPump";
            this.cbMedInflationPump.Size = new System.Drawing.Size(133, 19);
            this.cbMedInflationPump.TabIndex = 0;
            this.cbMedInflationPump.Text = "InflationPump";
            this.cbMedInflationPump.UseVisualStyleBackColor = true;
            // 
            // cbMedInflationValve
            // 
            this.cbMedInflationValve.AutoSize = true;
            this.cbMedInflationValve.Location = new System.Drawing.Point(19, 171);
            this.cbMedInflationValve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedInflationValve.Name = "cbMedInflationValve";
            this.cbMedInflationValve.Size = new System.Drawing.Size(141, 19);
            this.cbMedInflationValve.TabIndex = 0;
            this.cbMedInflationValve.Text = "InflationValve";
            this.cbMedInflationValve.UseVisualStyleBackColor = true;
            // 
            // cbMedInValve
            // 
            this.cbMedInValve.AutoSize = true;
            this.cbMedInValve.Location = new System.Drawing.Point(19, 137);
            this.cbMedInValve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedInValve.Name = "cbMedInValve";
            this.cbMedInValve.Size = new System.Drawing.Size(85, 19);
            this.cbMedInValve.TabIndex = 0;
            this.cbMedInValve.Text = "InValve";
            this.cbMedInValve.UseVisualStyleBackColor = true;
            // 
            // cbMedWastePump
            // 
            this.cbMedWastePump.AutoSize = true;
            this.cbMedWastePump.Location = new System.Drawing.Point(19, 106);
            this.cbMedWastePump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedWastePump.Name = "cbMedWastePump";
            this.cbMedWastePump.Size = new System.Drawing.Size(101, 19);
            this.cbMedWastePump.TabIndex = 0;
            this.cbMedWastePump.Text = "WastePump";
            this.cbMedWastePump.UseVisualStyleBackColor = true;
            // 
            // cbMedInPump
            // 
            this.cbMedInPump.AutoSize = true;
            this.cbMedInPump.Location = new System.Drawing.Point(19, 76);
            this.cbMedInPump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedInPump.Name = "cbMedInPump";
            this.cbMedInPump.Size = new System.Drawing.Size(77, 19);
            this.cbMedInPump.TabIndex = 0;
            this.cbMedInPump.Text = "InPump";
            this.cbMedInPump.UseVisualStyleBackColor = true;
            // 
            // cbMedOutPump
            // 
            this.cbMedOutPump.AutoSize = true;
            this.cbMedOutPump.Location = new System.Drawing.Point(19, 43);
            this.cbMedOutPump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMedOutPump.Name = "cbMedOutPump";
            this.cbMedOutPump.Size = new System.Drawing.Size(85, 19);
            this.cbMedOutPump.TabIndex = 0;
            this.cbMedOutPump.Text = "OutPump";
            this.cbMedOutPump.UseVisualStyleBackColor = true;
            // 
            // btnMedNoControl
            // 
            this.btnMedNoControl.Location = new System.Drawing.Point(31, 371);
            this.btnMedNoControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedNoControl.Name = "btnMedNoControl";
            this.btnMedNoControl.Size = new System.Drawing.Size(110, 29);
            this.btnMedNoControl.TabIndex = 0;
            this.btnMedNoControl.Text = "NoControl";
            this.btnMedNoControl.UseVisualStyleBackColor = true;
            this.btnMedNoControl.Click += new System.EventHandler(this.btnMedNoControl_Click);
            // 
            // btnMedAllControl
            // 
            this.btnMedAllControl.Location = new System.Drawing.Point(31, 332);
            this.btnMedAllControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedAllControl.Name = "btnMedAllControl";
            this.btnMedAllControl.Size = new System.Drawing.Size(110, 29);
            this.btnMedAllControl.TabIndex = 0;
            this.btnMedAllControl.Text = "AllControl";
            this.btnMedAllControl.UseVisualStyleBackColor = true;
            this.btnMedAllControl.Click += new System.EventHandler(this.btnMedAllControl_Click);
            // 
            // btnMedControl
            // 
            this.btnMedControl.Location = new System.Drawing.Point(31, 293);
            this.btnMedControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMedControl.Name = "btnMedControl";
            this.btnMedControl.Size = new System.Drawing.Size(110, 29);
            this.btnMedControl.TabIndex = 0;
            this.btnMedControl.Text = "Control";
            this.btnMedControl.UseVisualStyleBackColor = true;
            this.btnMedControl.Click += new System.EventHandler(this.btnMedControl_Click);
            // 
            // tpAssembly
            // 
            this.tpAssembly.Controls.Add(this.gbAssNeedle);
            this.tpAssembly.Controls.Add(this.gbAssVial);
            this.tpAssembly.Controls.Add(this.gbAssInflate);
            this.tpAssembly.Controls.Add(this.gbAssTip);
            this.tpAssembly.Location = new System.Drawing.Point(4, 25);
            this.tpAssembly.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpAssembly.Name = "tpAssembly";
            this.tpAssembly.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpAssembly.Size = new System.Drawing.Size(1528, 523);
            this.tpAssembly.TabIndex = 1;
            this.tpAssembly.Text = "Assembly";
            this.tpAssembly.UseVisualStyleBackColor = true;
            // 
            // gbAssNeedle
            // 
            this.gbAssNeedle.Controls.Add(this.cbAssNeedleReset);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedleValve);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedleSuck);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedleWash);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedlePosiMove);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedleElecMove);
            this.gbAssNeedle.Controls.Add(this.nudAssNeedlePosiV);
            this.gbAssNeedle.Controls.Add(this.btnAssNeedleReset);
            this.gbAssNeedle.Controls.Add(this.nudAssNeedleVolume);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedlePosiV);
            this.gbAssNeedle.Controls.Add(this.nudAssNeedleTime);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleVolume);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleTime);
            this.gbAssNeedle.Controls.Add(this.nudAssNeedleCup);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleCup);
            this.gbAssNeedle.Controls.Add(this.nudAssNeedleStep);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleStep);
            this.gbAssNeedle.Controls.Add(this.cbAssNeedlePosi);
            this.gbAssNeedle.Controls.Add(this.cbAssNeedleWashType);
            this.gbAssNeedle.Controls.Add(this.cbAssNeedleElec);
            this.gbAssNeedle.Controls.Add(this.cbAssNeedleHeight);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleWashType);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleHeight);
            this.gbAssNeedle.Controls.Add(this.cbAssNeedleDirect);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedlePosi);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleDirect);
            this.gbAssNeedle.Controls.Add(this.lbAssNeedleElec);
            this.gbAssNeedle.Location = new System.Drawing.Point(1098, 5);
            this.gbAssNeedle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssNeedle.Name = "gbAssNeedle";
            this.gbAssNeedle.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssNeedle.Size = new System.Drawing.Size(416, 452);
            this.gbAssNeedle.TabIndex = 4;
            this.gbAssNeedle.TabStop = false;
            this.gbAssNeedle.Text = "Needle";
            // 
            // cbAssNeedleReset
            // 
            this.cbAssNeedleReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedleReset.FormattingEnabled = true;
            this.cbAssNeedleReset.Location = new System.Drawing.Point(26, 26);
            this.cbAssNeedleReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedleReset.Name = "cbAssNeedleReset";
            this.cbAssNeedleReset.Size = new System.Drawing.Size(108, 23);
            this.cbAssNeedleReset.TabIndex = 0;
            // 
            // btnAssNeedleValve
            // 
            this.btnAssNeedleValve.Location = new System.Drawing.Point(309, 253);
            this.btnAssNeedleValve.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedleValve.Name = "btnAssNeedleValve";
            this.btnAssNeedleValve.Size = new System.Drawing.Size(97, 29);
            this.btnAssNeedleValve.TabIndex = 1;
            this.btnAssNeedleValve.Text = "Valve";
            this.btnAssNeedleValve.UseVisualStyleBackColor = true;
            this.btnAssNeedleValve.Click += new System.EventHandler(this.btnAssNeedleValve_Click);
            // 
            // btnAssNeedleSuck
            // 
            this.btnAssNeedleSuck.Location = new System.Drawing.Point(114, 255);
            this.btnAssNeedleSuck.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedleSuck.Name = "btnAssNeedleSuck";
            this.btnAssNeedleSuck.Size = new System.Drawing.Size(96, 29);
            this.btnAssNeedleSuck.TabIndex = 1;
            this.btnAssNeedleSuck.Text = "Suck";
            this.btnAssNeedleSuck.UseVisualStyleBackColor = true;
            this.btnAssNeedleSuck.Click += new System.EventHandler(this.btnAssNeedleSuck_Click);
            // 
            // btnAssNeedleWash
            // 
            this.btnAssNeedleWash.Location = new System.Drawing.Point(114, 374);
            this.btnAssNeedleWash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedleWash.Name = "btnAssNeedleWash";
            this.btnAssNeedleWash.Size = new System.Drawing.Size(96, 29);
            this.btnAssNeedleWash.TabIndex = 1;
            this.btnAssNeedleWash.Text = "Wash";
            this.btnAssNeedleWash.UseVisualStyleBackColor = true;
            this.btnAssNeedleWash.Click += new System.EventHandler(this.btnAssNeedleWash_Click);
            // 
            // btnAssNeedlePosiMove
            // 
            this.btnAssNeedlePosiMove.Location = new System.Drawing.Point(280, 169);
            this.btnAssNeedlePosiMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedlePosiMove.Name = "btnAssNeedlePosiMove";
            this.btnAssNeedlePosiMove.Size = new System.Drawing.Size(127, 29);
            this.btnAssNeedlePosiMove.TabIndex = 1;
            this.btnAssNeedlePosiMove.Text = "PosiMove";
            this.btnAssNeedlePosiMove.UseVisualStyleBackColor = true;
            this.btnAssNeedlePosiMove.Click += new System.EventHandler(this.btnAssNeedlePosiMove_Click);
            // 
            // btnAssNeedleElecMove
            // 
            this.btnAssNeedleElecMove.Location = new System.Drawing.Point(114, 169);
            this.btnAssNeedleElecMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedleElecMove.Name = "btnAssNeedleElecMove";
            this.btnAssNeedleElecMove.Size = new System.Drawing.Size(96, 29);
            this.btnAssNeedleElecMove.TabIndex = 1;
            this.btnAssNeedleElecMove.Text = "ElecMove";
            this.btnAssNeedleElecMove.UseVisualStyleBackColor = true;
            this.btnAssNeedleElecMove.Click += new System.EventHandler(this.btnAssNeedleElecMove_Click);
            // 
            // nudAssNeedlePosiV
            // 
            this.nudAssNeedlePosiV.Location = new System.Drawing.Point(309, 218);
            this.nudAssNeedlePosiV.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssNeedlePosiV.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssNeedlePosiV.Name = "nudAssNeedlePosiV";
            this.nudAssNeedlePosiV.Size = new System.Drawing.Size(94, 25);
            this.nudAssNeedlePosiV.TabIndex = 3;
            // 
            // btnAssNeedleReset
            // 
            this.btnAssNeedleReset.Location = new System.Drawing.Point(151, 22);
            this.btnAssNeedleReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssNeedleReset.Name = "btnAssNeedleReset";
            this.btnAssNeedleReset.Size = new System.Drawing.Size(110, 29);
            this.btnAssNeedleReset.TabIndex = 1;
            this.btnAssNeedleReset.Text = "Reset";
            this.btnAssNeedleReset.UseVisualStyleBackColor = true;
            this.btnAssNeedleReset.Click += new System.EventHandler(this.btnAssNeedleReset_Click);
            // 
            // nudAssNeedleVolume
            // 
            this.nudAssNeedleVolume.Location = new System.Drawing.Point(115, 220);
            this.nudAssNeedleVolume.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssNeedleVolume.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssNeedleVolume.Name = "nudAssNeedleVolume";
            this.nudAssNeedleVolume.Size = new System.Drawing.Size(94, 25);
            this.nudAssNeedleVolume.TabIndex = 3;
            // 
            // lbAssNeedlePosiV
            // 
            this.lbAssNeedlePosiV.AutoSize = true;
            this.lbAssNeedlePosiV.Location = new System.Drawing.Point(226, 222);
            this.lbAssNeedlePosiV.Name = "lbAssNeedlePosiV";
            this.lbAssNeedlePosiV.Size = new System.Drawing.Size(39, 15);
            this.lbAssNeedlePosiV.TabIndex = 2;
            this.lbAssNeedlePosiV.Text = "Posi";
            // 
            // nudAssNeedleTime
            // 
            this.nudAssNeedleTime.DecimalPlaces = 1;
            this.nudAssNeedleTime.Location = new System.Drawing.Point(115, 337);
            this.nudAssNeedleTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssNeedleTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssNeedleTime.Name = "nudAssNeedleTime";
            this.nudAssNeedleTime.Size = new System.Drawing.Size(94, 25);
            this.nudAssNeedleTime.TabIndex = 3;
            // 
            // lbAssNeedleVolume
            // 
            this.lbAssNeedleVolume.AutoSize = true;
            this.lbAssNeedleVolume.Location = new System.Drawing.Point(14, 224);
            this.lbAssNeedleVolume.Name = "lbAssNeedleVolume";
            this.lbAssNeedleVolume.Size = new System.Drawing.Size(55, 15);
            this.lbAssNeedleVolume.TabIndex = 2;
            this.lbAssNeedleVolume.Text = "Volume";
            // 
            // lbAssNeedleTime
            // 
            this.lbAssNeedleTime.AutoSize = true;
            this.lbAssNeedleTime.Location = new System.Drawing.Point(14, 342);
            this.lbAssNeedleTime.Name = "lbAssNeedleTime";
            this.lbAssNeedleTime.Size = new System.Drawing.Size(39, 15);
            this.lbAssNeedleTime.TabIndex = 2;
            this.lbAssNeedleTime.Text = "Time";
            // 
            // nudAssNeedleCup
            // 
            this.nudAssNeedleCup.Location = new System.Drawing.Point(313, 131);
            this.nudAssNeedleCup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssNeedleCup.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssNeedleCup.Name = "nudAssNeedleCup";
            this.nudAssNeedleCup.Size = new System.Drawing.Size(94, 25);
            this.nudAssNeedleCup.TabIndex = 3;
            // 
            // lbAssNeedleCup
            // 
            this.lbAssNeedleCup.AutoSize = true;
            this.lbAssNeedleCup.Location = new System.Drawing.Point(229, 135);
            this.lbAssNeedleCup.Name = "lbAssNeedleCup";
            this.lbAssNeedleCup.Size = new System.Drawing.Size(31, 15);
            this.lbAssNeedleCup.TabIndex = 2;
            this.lbAssNeedleCup.Text = "Cup";
            // 
            // nudAssNeedleStep
            // 
            this.nudAssNeedleStep.Location = new System.Drawing.Point(116, 132);
            this.nudAssNeedleStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssNeedleStep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssNeedleStep.Name = "nudAssNeedleStep";
            this.nudAssNeedleStep.Size = new System.Drawing.Size(94, 25);
            this.nudAssNeedleStep.TabIndex = 3;
            // 
            // lbAssNeedleStep
            // 
            this.lbAssNeedleStep.AutoSize = true;
            this.lbAssNeedleStep.Location = new System.Drawing.Point(15, 137);
            this.lbAssNeedleStep.Name = "lbAssNeedleStep";
            this.lbAssNeedleStep.Size = new System.Drawing.Size(39, 15);
            this.lbAssNeedleStep.TabIndex = 2;
            this.lbAssNeedleStep.Text = "Step";
            // 
            // cbAssNeedlePosi
            // 
            this.cbAssNeedlePosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedlePosi.FormattingEnabled = true;
            this.cbAssNeedlePosi.Location = new System.Drawing.Point(312, 66);
            this.cbAssNeedlePosi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedlePosi.Name = "cbAssNeedlePosi";
            this.cbAssNeedlePosi.Size = new System.Drawing.Size(95, 23);
            this.cbAssNeedlePosi.TabIndex = 0;
            // 
            // cbAssNeedleWashType
            // 
            this.cbAssNeedleWashType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedleWashType.FormattingEnabled = true;
            this.cbAssNeedleWashType.Location = new System.Drawing.Point(114, 305);
            this.cbAssNeedleWashType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedleWashType.Name = "cbAssNeedleWashType";
            this.cbAssNeedleWashType.Size = new System.Drawing.Size(95, 23);
            this.cbAssNeedleWashType.TabIndex = 0;
            // 
            // cbAssNeedleElec
            // 
            this.cbAssNeedleElec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedleElec.FormattingEnabled = true;
            this.cbAssNeedleElec.Location = new System.Drawing.Point(115, 67);
            this.cbAssNeedleElec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedleElec.Name = "cbAssNeedleElec";
            this.cbAssNeedleElec.Size = new System.Drawing.Size(95, 23);
            this.cbAssNeedleElec.TabIndex = 0;
            // 
            // cbAssNeedleHeight
            // 
            this.cbAssNeedleHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedleHeight.FormattingEnabled = true;
            this.cbAssNeedleHeight.Location = new System.Drawing.Point(312, 98);
            this.cbAssNeedleHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedleHeight.Name = "cbAssNeedleHeight";
            this.cbAssNeedleHeight.Size = new System.Drawing.Size(95, 23);
            this.cbAssNeedleHeight.TabIndex = 0;
            // 
            // lbAssNeedleWashType
            // 
            this.lbAssNeedleWashType.AutoSize = true;
            this.lbAssNeedleWashType.Location = new System.Drawing.Point(12, 310);
            this.lbAssNeedleWashType.Name = "lbAssNeedleWashType";
            this.lbAssNeedleWashType.Size = new System.Drawing.Size(71, 15);
            this.lbAssNeedleWashType.TabIndex = 2;
            this.lbAssNeedleWashType.Text = "WashType";
            // 
            // lbAssNeedleHeight
            // 
            this.lbAssNeedleHeight.AutoSize = true;
            this.lbAssNeedleHeight.Location = new System.Drawing.Point(227, 103);
            this.lbAssNeedleHeight.Name = "lbAssNeedleHeight";
            this.lbAssNeedleHeight.Size = new System.Drawing.Size(55, 15);
            this.lbAssNeedleHeight.TabIndex = 2;
            this.lbAssNeedleHeight.Text = "Height";
            // 
            // cbAssNeedleDirect
            // 
            this.cbAssNeedleDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssNeedleDirect.FormattingEnabled = true;
            this.cbAssNeedleDirect.Location = new System.Drawing.Point(115, 100);
            this.cbAssNeedleDirect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssNeedleDirect.Name = "cbAssNeedleDirect";
            this.cbAssNeedleDirect.Size = new System.Drawing.Size(95, 23);
            this.cbAssNeedleDirect.TabIndex = 0;
            // 
            // lbAssNeedlePosi
            // 
            this.lbAssNeedlePosi.AutoSize = true;
            this.lbAssNeedlePosi.Location = new System.Drawing.Point(227, 68);
            this.lbAssNeedlePosi.Name = "lbAssNeedlePosi";
            this.lbAssNeedlePosi.Size = new System.Drawing.Size(39, 15);
            this.lbAssNeedlePosi.TabIndex = 2;
            this.lbAssNeedlePosi.Text = "Posi";
            // 
            // lbAssNeedleDirect
            // 
            this.lbAssNeedleDirect.AutoSize = true;
            this.lbAssNeedleDirect.Location = new System.Drawing.Point(12, 105);
            this.lbAssNeedleDirect.Name = "lbAssNeedleDirect";
            this.lbAssNeedleDirect.Size = new System.Drawing.Size(55, 15);
            this.lbAssNeedleDirect.TabIndex = 2;
            this.lbAssNeedleDirect.Text = "Direct";
            // 
            // lbAssNeedleElec
            // 
            this.lbAssNeedleElec.AutoSize = true;
            this.lbAssNeedleElec.Location = new System.Drawing.Point(12, 70);
            this.lbAssNeedleElec.Name = "lbAssNeedleElec";
            this.lbAssNeedleElec.Size = new System.Drawing.Size(39, 15);
            this.lbAssNeedleElec.TabIndex = 2;
            this.lbAssNeedleElec.Text = "Elec";
            // 
            // gbAssVial
            // 
            this.gbAssVial.Controls.Add(this.btnAssVialReset);
            this.gbAssVial.Controls.Add(this.cbAssVialReset);
            this.gbAssVial.Controls.Add(this.btnAssVialPosiMove);
            this.gbAssVial.Controls.Add(this.nudAssVialHole);
            this.gbAssVial.Controls.Add(this.btnAssVialElecMove);
            this.gbAssVial.Controls.Add(this.lbAssVialHole);
            this.gbAssVial.Controls.Add(this.nudAssVialStep);
            this.gbAssVial.Controls.Add(this.lbAssVialStep);
            this.gbAssVial.Controls.Add(this.cbAssVialPosi);
            this.gbAssVial.Controls.Add(this.cbAssVialElec);
            this.gbAssVial.Controls.Add(this.cbAssVialDirect);
            this.gbAssVial.Controls.Add(this.lbAssVialPosi);
            this.gbAssVial.Controls.Add(this.lbAssVialElec);
            this.gbAssVial.Controls.Add(this.lbAssVialDirect);
            this.gbAssVial.Location = new System.Drawing.Point(886, 6);
            this.gbAssVial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssVial.Name = "gbAssVial";
            this.gbAssVial.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssVial.Size = new System.Drawing.Size(206, 452);
            this.gbAssVial.TabIndex = 3;
            this.gbAssVial.TabStop = false;
            this.gbAssVial.Text = "Vial";
            // 
            // btnAssVialReset
            // 
            this.btnAssVialReset.Location = new System.Drawing.Point(24, 64);
            this.btnAssVialReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssVialReset.Name = "btnAssVialReset";
            this.btnAssVialReset.Size = new System.Drawing.Size(110, 29);
            this.btnAssVialReset.TabIndex = 1;
            this.btnAssVialReset.Text = "Reset";
            this.btnAssVialReset.UseVisualStyleBackColor = true;
            this.btnAssVialReset.Click += new System.EventHandler(this.btnAssVialReset_Click);
            // 
            // cbAssVialReset
            // 
            this.cbAssVialReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssVialReset.FormattingEnabled = true;
            this.cbAssVialReset.Location = new System.Drawing.Point(24, 27);
            this.cbAssVialReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssVialReset.Name = "cbAssVialReset";
            this.cbAssVialReset.Size = new System.Drawing.Size(108, 23);
            this.cbAssVialReset.TabIndex = 0;
            // 
            // btnAssVialPosiMove
            // 
            this.btnAssVialPosiMove.Location = new System.Drawing.Point(76, 348);
            this.btnAssVialPosiMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssVialPosiMove.Name = "btnAssVialPosiMove";
            this.btnAssVialPosiMove.Size = new System.Drawing.Size(116, 29);
            this.btnAssVialPosiMove.TabIndex = 1;
            this.btnAssVialPosiMove.Text = "PosiMove";
            this.btnAssVialPosiMove.UseVisualStyleBackColor = true;
            this.btnAssVialPosiMove.Click += new System.EventHandler(this.btnAssVialPosiMove_Click);
            // 
            // nudAssVialHole
            // 
            this.nudAssVialHole.Location = new System.Drawing.Point(98, 312);
            this.nudAssVialHole.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssVialHole.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssVialHole.Name = "nudAssVialHole";
            this.nudAssVialHole.Size = new System.Drawing.Size(93, 25);
            this.nudAssVialHole.TabIndex = 3;
            // 
            // btnAssVialElecMove
            // 
            this.btnAssVialElecMove.Location = new System.Drawing.Point(98, 217);
            this.btnAssVialElecMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssVialElecMove.Name = "btnAssVialElecMove";
            this.btnAssVialElecMove.Size = new System.Drawing.Size(94, 29);
            this.btnAssVialElecMove.TabIndex = 1;
            this.btnAssVialElecMove.Text = "ElecMove";
            this.btnAssVialElecMove.UseVisualStyleBackColor = true;
            this.btnAssVialElecMove.Click += new System.EventHandler(this.btnAssVialElecMove_Click);
            // 
            // lbAssVialHole
            // 
            this.lbAssVialHole.AutoSize = true;
            this.lbAssVialHole.Location = new System.Drawing.Point(13, 317);
            this.lbAssVialHole.Name = "lbAssVialHole";
            this.lbAssVialHole.Size = new System.Drawing.Size(39, 15);
            this.lbAssVialHole.TabIndex = 2;
            this.lbAssVialHole.Text = "Hole";
            // 
            // nudAssVialStep
            // 
            this.nudAssVialStep.Location = new System.Drawing.Point(97, 181);
            this.nudAssVialStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssVialStep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssVialStep.Name = "nudAssVialStep";
            this.nudAssVialStep.Size = new System.Drawing.Size(93, 25);
            this.nudAssVialStep.TabIndex = 3;
            // 
            // lbAssVialStep
            // 
            this.lbAssVialStep.AutoSize = true;
            this.lbAssVialStep.Location = new System.Drawing.Point(12, 185);
            this.lbAssVialStep.Name = "lbAssVialStep";
            this.lbAssVialStep.Size = new System.Drawing.Size(39, 15);
            this.lbAssVialStep.TabIndex = 2;
            this.lbAssVialStep.Text = "Step";
            // 
            // cbAssVialPosi
            // 
            this.cbAssVialPosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssVialPosi.FormattingEnabled = true;
            this.cbAssVialPosi.Location = new System.Drawing.Point(97, 280);
            this.cbAssVialPosi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssVialPosi.Name = "cbAssVialPosi";
            this.cbAssVialPosi.Size = new System.Drawing.Size(94, 23);
            this.cbAssVialPosi.TabIndex = 0;
            // 
            // cbAssVialElec
            // 
            this.cbAssVialElec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssVialElec.FormattingEnabled = true;
            this.cbAssVialElec.Location = new System.Drawing.Point(96, 116);
            this.cbAssVialElec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssVialElec.Name = "cbAssVialElec";
            this.cbAssVialElec.Size = new System.Drawing.Size(94, 23);
            this.cbAssVialElec.TabIndex = 0;
            // 
            // cbAssVialDirect
            // 
            this.cbAssVialDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssVialDirect.FormattingEnabled = true;
            this.cbAssVialDirect.Location = new System.Drawing.Point(96, 148);
            this.cbAssVialDirect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssVialDirect.Name = "cbAssVialDirect";
            this.cbAssVialDirect.Size = new System.Drawing.Size(94, 23);
            this.cbAssVialDirect.TabIndex = 0;
            // 
            // lbAssVialPosi
            // 
            this.lbAssVialPosi.AutoSize = true;
            this.lbAssVialPosi.Location = new System.Drawing.Point(11, 285);
            this.lbAssVialPosi.Name = "lbAssVialPosi";
            this.lbAssVialPosi.Size = new System.Drawing.Size(39, 15);
            this.lbAssVialPosi.TabIndex = 2;
            this.lbAssVialPosi.Text = "Posi";
            // 
            // lbAssVialElec
            // 
            this.lbAssVialElec.AutoSize = true;
            this.lbAssVialElec.Location = new System.Drawing.Point(10, 118);
            this.lbAssVialElec.Name = "lbAssVialElec";
            this.lbAssVialElec.Size = new System.Drawing.Size(39, 15);
            this.lbAssVialElec.TabIndex = 2;
            this.lbAssVialElec.Text = "Elec";
            // 
            // lbAssVialDirect
            // 
            this.lbAssVialDirect.AutoSize = true;
            this.lbAssVialDirect.Location = new System.Drawing.Point(10, 153);
            this.lbAssVialDirect.Name = "lbAssVialDirect";
            this.lbAssVialDirect.Size = new System.Drawing.Size(55, 15);
            this.lbAssVialDirect.TabIndex = 2;
            this.lbAssVialDirect.Text = "Direct";
            // 
            // gbAssInflate
            // 
            this.gbAssInflate.Controls.Add(this.cbAssInflateReset);
            this.gbAssInflate.Controls.Add(this.btnAssInflateElecMove);
            this.gbAssInflate.Controls.Add(this.btnAssInflatePosiMove);
            this.gbAssInflate.Controls.Add(this.btnAssInflateInflate);
            this.gbAssInflate.Controls.Add(this.btnAssInflateInhale);
            this.gbAssInflate.Controls.Add(this.btnAssInflateReset);
            this.gbAssInflate.Controls.Add(this.lbAssInflateDirect);
            this.gbAssInflate.Controls.Add(this.lbAssInflateHeight);
            this.gbAssInflate.Controls.Add(this.lbAssInflateElec);
            this.gbAssInflate.Controls.Add(this.cbAssInflateDirect);
            this.gbAssInflate.Controls.Add(this.cbAssInflateHeight);
            this.gbAssInflate.Controls.Add(this.cbAssInflateElec);
            this.gbAssInflate.Controls.Add(this.nudAssInflateCup);
            this.gbAssInflate.Controls.Add(this.lbAssInflateCup);
            this.gbAssInflate.Controls.Add(this.nudAssInflateAtmosH);
            this.gbAssInflate.Controls.Add(this.lbAssInflateAtmosH);
            this.gbAssInflate.Controls.Add(this.nudAssInflateDevF);
            this.gbAssInflate.Controls.Add(this.lbAssInflateDevF);
            this.gbAssInflate.Controls.Add(this.nudAssInflateAtmosF);
            this.gbAssInflate.Controls.Add(this.lbAssInflateAtomsF);
            this.gbAssInflate.Controls.Add(this.nudAssInflateTimeF);
            this.gbAssInflate.Controls.Add(this.lbAssInflateTimeF);
            this.gbAssInflate.Controls.Add(this.nudAssInflateCupF);
            this.gbAssInflate.Controls.Add(this.lbAssInflateCupF);
            this.gbAssInflate.Controls.Add(this.nudAssInflateStep);
            this.gbAssInflate.Controls.Add(this.lbAssInflateStep);
            this.gbAssInflate.Location = new System.Drawing.Point(462, 6);
            this.gbAssInflate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssInflate.Name = "gbAssInflate";
            this.gbAssInflate.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssInflate.Size = new System.Drawing.Size(419, 452);
            this.gbAssInflate.TabIndex = 2;
            this.gbAssInflate.TabStop = false;
            this.gbAssInflate.Text = "Inflate";
            // 
            // cbAssInflateReset
            // 
            this.cbAssInflateReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssInflateReset.FormattingEnabled = true;
            this.cbAssInflateReset.Location = new System.Drawing.Point(16, 26);
            this.cbAssInflateReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssInflateReset.Name = "cbAssInflateReset";
            this.cbAssInflateReset.Size = new System.Drawing.Size(108, 23);
            this.cbAssInflateReset.TabIndex = 0;
            // 
            // btnAssInflateElecMove
            // 
            this.btnAssInflateElecMove.Location = new System.Drawing.Point(118, 168);
            this.btnAssInflateElecMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssInflateElecMove.Name = "btnAssInflateElecMove";
            this.btnAssInflateElecMove.Size = new System.Drawing.Size(93, 29);
            this.btnAssInflateElecMove.TabIndex = 1;
            this.btnAssInflateElecMove.Text = "ElecMove";
            this.btnAssInflateElecMove.UseVisualStyleBackColor = true;
            this.btnAssInflateElecMove.Click += new System.EventHandler(this.btnAssInflateElecMove_Click);
            // 
            // btnAssInflatePosiMove
            // 
            this.btnAssInflatePosiMove.Location = new System.Drawing.Point(278, 164);
            this.btnAssInflatePosiMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssInflatePosiMove.Name = "btnAssInflatePosiMove";
            this.btnAssInflatePosiMove.Size = new System.Drawing.Size(127, 29);
            this.btnAssInflatePosiMove.TabIndex = 1;
            this.btnAssInflatePosiMove.Text = "PosiMove";
            this.btnAssInflatePosiMove.UseVisualStyleBackColor = true;
            this.btnAssInflatePosiMove.Click += new System.EventHandler(this.btnAssInflatePosiMove_Click);
            // 
            // btnAssInflateInflate
            // 
            this.btnAssInflateInflate.Location = new System.Drawing.Point(314, 341);
            this.btnAssInflateInflate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssInflateInflate.Name = "btnAssInflateInflate";
            this.btnAssInflateInflate.Size = new System.Drawing.Size(96, 29);
            this.btnAssInflateInflate.TabIndex = 1;
            this.btnAssInflateInflate.Text = "Inflate";
            this.btnAssInflateInflate.UseVisualStyleBackColor = true;
            this.btnAssInflateInflate.Click += new System.EventHandler(this.btnAssInflateInflate_Click);
            // 
            // btnAssInflateInhale
            // 
            this.btnAssInflateInhale.Location = new System.Drawing.Point(118, 252);
            this.btnAssInflateInhale.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssInflateInhale.Name = "btnAssInflateInhale";
            this.btnAssInflateInhale.Size = new System.Drawing.Size(93, 29);
            this.btnAssInflateInhale.TabIndex = 1;
            this.btnAssInflateInhale.Text = "Inhale";
            this.btnAssInflateInhale.UseVisualStyleBackColor = true;
            this.btnAssInflateInhale.Click += new System.EventHandler(this.btnAssInflateInhale_Click);
            // 
            // btnAssInflateReset
            // 
            this.btnAssInflateReset.Location = new System.Drawing.Point(138, 22);
            this.btnAssInflateReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssInflateReset.Name = "btnAssInflateReset";
            this.btnAssInflateReset.Size = new System.Drawing.Size(110, 29);
            this.btnAssInflateReset.TabIndex = 1;
            this.btnAssInflateReset.Text = "Reset";
            this.btnAssInflateReset.UseVisualStyleBackColor = true;
            this.btnAssInflateReset.Click += new System.EventHandler(this.btnAssInflateReset_Click);
            // 
            // lbAssInflateDirect
            // 
            this.lbAssInflateDirect.AutoSize = true;
            this.lbAssInflateDirect.Location = new System.Drawing.Point(20, 99);
            this.lbAssInflateDirect.Name = "lbAssInflateDirect";
            this.lbAssInflateDirect.Size = new System.Drawing.Size(55, 15);
            this.lbAssInflateDirect.TabIndex = 2;
            this.lbAssInflateDirect.Text = "Direct";
            // 
            // lbAssInflateHeight
            // 
            this.lbAssInflateHeight.AutoSize = true;
            this.lbAssInflateHeight.Location = new System.Drawing.Point(226, 95);
            this.lbAssInflateHeight.Name = "lbAssInflateHeight";
            this.lbAssInflateHeight.Size = new System.Drawing.Size(55, 15);
            this.lbAssInflateHeight.TabIndex = 2;
            this.lbAssInflateHeight.Text = "Height";
            // 
            // lbAssInflateElec
            // 
            this.lbAssInflateElec.AutoSize = true;
            this.lbAssInflateElec.Location = new System.Drawing.Point(20, 64);
            this.lbAssInflateElec.Name = "lbAssInflateElec";
            this.lbAssInflateElec.Size = new System.Drawing.Size(39, 15);
            this.lbAssInflateElec.TabIndex = 2;
            this.lbAssInflateElec.Text = "Elec";
            // 
            // cbAssInflateDirect
            // 
            this.cbAssInflateDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssInflateDirect.FormattingEnabled = true;
            this.cbAssInflateDirect.Location = new System.Drawing.Point(118, 94);
            this.cbAssInflateDirect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssInflateDirect.Name = "cbAssInflateDirect";
            this.cbAssInflateDirect.Size = new System.Drawing.Size(93, 23);
            this.cbAssInflateDirect.TabIndex = 0;
            // 
            // cbAssInflateHeight
            // 
            this.cbAssInflateHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssInflateHeight.FormattingEnabled = true;
            this.cbAssInflateHeight.Location = new System.Drawing.Point(314, 92);
            this.cbAssInflateHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssInflateHeight.Name = "cbAssInflateHeight";
            this.cbAssInflateHeight.Size = new System.Drawing.Size(92, 23);
            this.cbAssInflateHeight.TabIndex = 0;
            // 
            // cbAssInflateElec
            // 
            this.cbAssInflateElec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssInflateElec.FormattingEnabled = true;
            this.cbAssInflateElec.Location = new System.Drawing.Point(118, 62);
            this.cbAssInflateElec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssInflateElec.Name = "cbAssInflateElec";
            this.cbAssInflateElec.Size = new System.Drawing.Size(93, 23);
            this.cbAssInflateElec.TabIndex = 0;
            // 
            // nudAssInflateCup
            // 
            this.nudAssInflateCup.Location = new System.Drawing.Point(315, 127);
            this.nudAssInflateCup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateCup.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateCup.Name = "nudAssInflateCup";
            this.nudAssInflateCup.Size = new System.Drawing.Size(91, 25);
            this.nudAssInflateCup.TabIndex = 3;
            // 
            // lbAssInflateCup
            // 
            this.lbAssInflateCup.AutoSize = true;
            this.lbAssInflateCup.Location = new System.Drawing.Point(228, 131);
            this.lbAssInflateCup.Name = "lbAssInflateCup";
            this.lbAssInflateCup.Size = new System.Drawing.Size(31, 15);
            this.lbAssInflateCup.TabIndex = 2;
            this.lbAssInflateCup.Text = "Cup";
            // 
            // nudAssInflateAtmosH
            // 
            this.nudAssInflateAtmosH.DecimalPlaces = 1;
            this.nudAssInflateAtmosH.Location = new System.Drawing.Point(118, 213);
            this.nudAssInflateAtmosH.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateAtmosH.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateAtmosH.Name = "nudAssInflateAtmosH";
            this.nudAssInflateAtmosH.Size = new System.Drawing.Size(92, 25);
            this.nudAssInflateAtmosH.TabIndex = 3;
            // 
            // lbAssInflateAtmosH
            // 
            this.lbAssInflateAtmosH.AutoSize = true;
            this.lbAssInflateAtmosH.Location = new System.Drawing.Point(26, 217);
            this.lbAssInflateAtmosH.Name = "lbAssInflateAtmosH";
            this.lbAssInflateAtmosH.Size = new System.Drawing.Size(47, 15);
            this.lbAssInflateAtmosH.TabIndex = 2;
            this.lbAssInflateAtmosH.Text = "Atmos";
            // 
            // nudAssInflateDevF
            // 
            this.nudAssInflateDevF.DecimalPlaces = 1;
            this.nudAssInflateDevF.Location = new System.Drawing.Point(316, 305);
            this.nudAssInflateDevF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateDevF.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateDevF.Name = "nudAssInflateDevF";
            this.nudAssInflateDevF.Size = new System.Drawing.Size(91, 25);
            this.nudAssInflateDevF.TabIndex = 3;
            // 
            // lbAssInflateDevF
            // 
            this.lbAssInflateDevF.AutoSize = true;
            this.lbAssInflateDevF.Location = new System.Drawing.Point(229, 309);
            this.lbAssInflateDevF.Name = "lbAssInflateDevF";
            this.lbAssInflateDevF.Size = new System.Drawing.Size(31, 15);
            this.lbAssInflateDevF.TabIndex = 2;
            this.lbAssInflateDevF.Text = "Dev";
            // 
            // nudAssInflateAtmosF
            // 
            this.nudAssInflateAtmosF.DecimalPlaces = 1;
            this.nudAssInflateAtmosF.Location = new System.Drawing.Point(315, 271);
            this.nudAssInflateAtmosF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateAtmosF.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateAtmosF.Name = "nudAssInflateAtmosF";
            this.nudAssInflateAtmosF.Size = new System.Drawing.Size(91, 25);
            this.nudAssInflateAtmosF.TabIndex = 3;
            // 
            // lbAssInflateAtomsF
            // 
            this.lbAssInflateAtomsF.AutoSize = true;
            this.lbAssInflateAtomsF.Location = new System.Drawing.Point(228, 275);
            this.lbAssInflateAtomsF.Name = "lbAssInflateAtomsF";
            this.lbAssInflateAtomsF.Size = new System.Drawing.Size(47, 15);
            this.lbAssInflateAtomsF.TabIndex = 2;
            this.lbAssInflateAtomsF.Text = "Atmos";
            // 
            // nudAssInflateTimeF
            // 
            this.nudAssInflateTimeF.DecimalPlaces = 1;
            this.nudAssInflateTimeF.Location = new System.Drawing.Point(316, 240);
            this.nudAssInflateTimeF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateTimeF.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateTimeF.Name = "nudAssInflateTimeF";
            this.nudAssInflateTimeF.Size = new System.Drawing.Size(91, 25);
            this.nudAssInflateTimeF.TabIndex = 3;
            // 
            // lbAssInflateTimeF
            // 
            this.lbAssInflateTimeF.AutoSize = true;
            this.lbAssInflateTimeF.Location = new System.Drawing.Point(229, 244);
            this.lbAssInflateTimeF.Name = "lbAssInflateTimeF";
            this.lbAssInflateTimeF.Size = new System.Drawing.Size(39, 15);
            this.lbAssInflateTimeF.TabIndex = 2;
            this.lbAssInflateTimeF.Text = "Time";
            // 
            // nudAssInflateCupF
            // 
            this.nudAssInflateCupF.Location = new System.Drawing.Point(315, 209);
            this.nudAssInflateCupF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateCupF.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateCupF.Name = "nudAssInflateCupF";
            this.nudAssInflateCupF.Size = new System.Drawing.Size(91, 25);
            this.nudAssInflateCupF.TabIndex = 3;
            // 
            // lbAssInflateCupF
            // 
            this.lbAssInflateCupF.AutoSize = true;
            this.lbAssInflateCupF.Location = new System.Drawing.Point(228, 213);
            this.lbAssInflateCupF.Name = "lbAssInflateCupF";
            this.lbAssInflateCupF.Size = new System.Drawing.Size(31, 15);
            this.lbAssInflateCupF.TabIndex = 2;
            this.lbAssInflateCupF.Text = "Cup";
            // 
            // nudAssInflateStep
            // 
            this.nudAssInflateStep.Location = new System.Drawing.Point(118, 127);
            this.nudAssInflateStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssInflateStep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssInflateStep.Name = "nudAssInflateStep";
            this.nudAssInflateStep.Size = new System.Drawing.Size(92, 25);
            this.nudAssInflateStep.TabIndex = 3;
            // 
            // lbAssInflateStep
            // 
            this.lbAssInflateStep.AutoSize = true;
            this.lbAssInflateStep.Location = new System.Drawing.Point(22, 131);
            this.lbAssInflateStep.Name = "lbAssInflateStep";
            this.lbAssInflateStep.Size = new System.Drawing.Size(39, 15);
            this.lbAssInflateStep.TabIndex = 2;
            this.lbAssInflateStep.Text = "Step";
            // 
            // gbAssTip
            // 
            this.gbAssTip.Controls.Add(this.nudAssTipHole);
            this.gbAssTip.Controls.Add(this.lbAssTipHole);
            this.gbAssTip.Controls.Add(this.nudAssTipVolumeD);
            this.gbAssTip.Controls.Add(this.nudAssTipVolumeA);
            this.gbAssTip.Controls.Add(this.nudAssTipMarginD);
            this.gbAssTip.Controls.Add(this.nudAssTipMarginA);
            this.gbAssTip.Controls.Add(this.lbAssTipVolumeD);
            this.gbAssTip.Controls.Add(this.lbAssTipVolumeA);
            this.gbAssTip.Controls.Add(this.nudAssTipCupD);
            this.gbAssTip.Controls.Add(this.lbAssTipMarginD);
            this.gbAssTip.Controls.Add(this.nudAssTipPipe);
            this.gbAssTip.Controls.Add(this.nudAssTipCupA);
            this.gbAssTip.Controls.Add(this.lbAssTipMarginA);
            this.gbAssTip.Controls.Add(this.lbAssTipCupD);
            this.gbAssTip.Controls.Add(this.nudAssTipStep);
            this.gbAssTip.Controls.Add(this.lbAssTipCupA);
            this.gbAssTip.Controls.Add(this.lbAssTipHeight);
            this.gbAssTip.Controls.Add(this.lbAssTipPosiD);
            this.gbAssTip.Controls.Add(this.lbAssTipStep);
            this.gbAssTip.Controls.Add(this.lbAssTipPosiA);
            this.gbAssTip.Controls.Add(this.lbAssTipPosi);
            this.gbAssTip.Controls.Add(this.lbAssTipDirect);
            this.gbAssTip.Controls.Add(this.cbAssTipHeight);
            this.gbAssTip.Controls.Add(this.lbAssTipPipe);
            this.gbAssTip.Controls.Add(this.cbAssTipPosiD);
            this.gbAssTip.Controls.Add(this.lbAssTipElec);
            this.gbAssTip.Controls.Add(this.cbAssTipPosiA);
            this.gbAssTip.Controls.Add(this.cbAssTipPosi);
            this.gbAssTip.Controls.Add(this.cbAssTipDirect);
            this.gbAssTip.Controls.Add(this.btnAssTipPosiMove);
            this.gbAssTip.Controls.Add(this.cbAssTipElec);
            this.gbAssTip.Controls.Add(this.btnAssTipThrow);
            this.gbAssTip.Controls.Add(this.btnAssTipDrain);
            this.gbAssTip.Controls.Add(this.btnAssTipLoad);
            this.gbAssTip.Controls.Add(this.btnAssTipAsp);
            this.gbAssTip.Controls.Add(this.btnAssTipElecMove);
            this.gbAssTip.Controls.Add(this.btnAssTipReset);
            this.gbAssTip.Controls.Add(this.cbAssTipReset);
            this.gbAssTip.Location = new System.Drawing.Point(5, 5);
            this.gbAssTip.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssTip.Name = "gbAssTip";
            this.gbAssTip.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbAssTip.Size = new System.Drawing.Size(452, 452);
            this.gbAssTip.TabIndex = 1;
            this.gbAssTip.TabStop = false;
            this.gbAssTip.Text = "Tip";
            // 
            // nudAssTipHole
            // 
            this.nudAssTipHole.Location = new System.Drawing.Point(345, 129);
            this.nudAssTipHole.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipHole.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipHole.Name = "nudAssTipHole";
            this.nudAssTipHole.Size = new System.Drawing.Size(91, 25);
            this.nudAssTipHole.TabIndex = 3;
            // 
            // lbAssTipHole
            // 
            this.lbAssTipHole.AutoSize = true;
            this.lbAssTipHole.Location = new System.Drawing.Point(226, 133);
            this.lbAssTipHole.Name = "lbAssTipHole";
            this.lbAssTipHole.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipHole.TabIndex = 2;
            this.lbAssTipHole.Text = "Hole";
            // 
            // nudAssTipVolumeD
            // 
            this.nudAssTipVolumeD.Location = new System.Drawing.Point(345, 371);
            this.nudAssTipVolumeD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipVolumeD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipVolumeD.Name = "nudAssTipVolumeD";
            this.nudAssTipVolumeD.Size = new System.Drawing.Size(87, 25);
            this.nudAssTipVolumeD.TabIndex = 3;
            // 
            // nudAssTipVolumeA
            // 
            this.nudAssTipVolumeA.Location = new System.Drawing.Point(125, 371);
            this.nudAssTipVolumeA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipVolumeA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipVolumeA.Name = "nudAssTipVolumeA";
            this.nudAssTipVolumeA.Size = new System.Drawing.Size(85, 25);
            this.nudAssTipVolumeA.TabIndex = 3;
            // 
            // nudAssTipMarginD
            // 
            this.nudAssTipMarginD.Location = new System.Drawing.Point(358, 334);
            this.nudAssTipMarginD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipMarginD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipMarginD.Name = "nudAssTipMarginD";
            this.nudAssTipMarginD.Size = new System.Drawing.Size(74, 25);
            this.nudAssTipMarginD.TabIndex = 3;
            // 
            // nudAssTipMarginA
            // 
            this.nudAssTipMarginA.Location = new System.Drawing.Point(139, 334);
            this.nudAssTipMarginA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipMarginA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipMarginA.Name = "nudAssTipMarginA";
            this.nudAssTipMarginA.Size = new System.Drawing.Size(71, 25);
            this.nudAssTipMarginA.TabIndex = 3;
            // 
            // lbAssTipVolumeD
            // 
            this.lbAssTipVolumeD.AutoSize = true;
            this.lbAssTipVolumeD.Location = new System.Drawing.Point(222, 375);
            this.lbAssTipVolumeD.Name = "lbAssTipVolumeD";
            this.lbAssTipVolumeD.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipVolumeD.TabIndex = 2;
            this.lbAssTipVolumeD.Text = "Volume";
            // 
            // lbAssTipVolumeA
            // 
            this.lbAssTipVolumeA.AutoSize = true;
            this.lbAssTipVolumeA.Location = new System.Drawing.Point(12, 375);
            this.lbAssTipVolumeA.Name = "lbAssTipVolumeA";
            this.lbAssTipVolumeA.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipVolumeA.TabIndex = 2;
            this.lbAssTipVolumeA.Text = "Volume";
            // 
            // nudAssTipCupD
            // 
            this.nudAssTipCupD.Location = new System.Drawing.Point(345, 298);
            this.nudAssTipCupD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipCupD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipCupD.Name = "nudAssTipCupD";
            this.nudAssTipCupD.Size = new System.Drawing.Size(87, 25);
            this.nudAssTipCupD.TabIndex = 3;
            // 
            // lbAssTipMarginD
            // 
            this.lbAssTipMarginD.AutoSize = true;
            this.lbAssTipMarginD.Location = new System.Drawing.Point(222, 338);
            this.lbAssTipMarginD.Name = "lbAssTipMarginD";
            this.lbAssTipMarginD.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipMarginD.TabIndex = 2;
            this.lbAssTipMarginD.Text = "Margin";
            // 
            // nudAssTipPipe
            // 
            this.nudAssTipPipe.Location = new System.Drawing.Point(125, 224);
            this.nudAssTipPipe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipPipe.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipPipe.Name = "nudAssTipPipe";
            this.nudAssTipPipe.Size = new System.Drawing.Size(90, 25);
            this.nudAssTipPipe.TabIndex = 3;
            // 
            // nudAssTipCupA
            // 
            this.nudAssTipCupA.Location = new System.Drawing.Point(125, 298);
            this.nudAssTipCupA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipCupA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipCupA.Name = "nudAssTipCupA";
            this.nudAssTipCupA.Size = new System.Drawing.Size(85, 25);
            this.nudAssTipCupA.TabIndex = 3;
            // 
            // lbAssTipMarginA
            // 
            this.lbAssTipMarginA.AutoSize = true;
            this.lbAssTipMarginA.Location = new System.Drawing.Point(12, 338);
            this.lbAssTipMarginA.Name = "lbAssTipMarginA";
            this.lbAssTipMarginA.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipMarginA.TabIndex = 2;
            this.lbAssTipMarginA.Text = "Margin";
            // 
            // lbAssTipCupD
            // 
            this.lbAssTipCupD.AutoSize = true;
            this.lbAssTipCupD.Location = new System.Drawing.Point(222, 302);
            this.lbAssTipCupD.Name = "lbAssTipCupD";
            this.lbAssTipCupD.Size = new System.Drawing.Size(31, 15);
            this.lbAssTipCupD.TabIndex = 2;
            this.lbAssTipCupD.Text = "Cup";
            // 
            // nudAssTipStep
            // 
            this.nudAssTipStep.Location = new System.Drawing.Point(125, 129);
            this.nudAssTipStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudAssTipStep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAssTipStep.Name = "nudAssTipStep";
            this.nudAssTipStep.Size = new System.Drawing.Size(89, 25);
            this.nudAssTipStep.TabIndex = 3;
            // 
            // lbAssTipCupA
            // 
            this.lbAssTipCupA.AutoSize = true;
            this.lbAssTipCupA.Location = new System.Drawing.Point(12, 302);
            this.lbAssTipCupA.Name = "lbAssTipCupA";
            this.lbAssTipCupA.Size = new System.Drawing.Size(31, 15);
            this.lbAssTipCupA.TabIndex = 2;
            this.lbAssTipCupA.Text = "Cup";
            // 
            // lbAssTipHeight
            // 
            this.lbAssTipHeight.AutoSize = true;
            this.lbAssTipHeight.Location = new System.Drawing.Point(226, 97);
            this.lbAssTipHeight.Name = "lbAssTipHeight";
            this.lbAssTipHeight.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipHeight.TabIndex = 2;
            this.lbAssTipHeight.Text = "Height";
            // 
            // lbAssTipPosiD
            // 
            this.lbAssTipPosiD.AutoSize = true;
            this.lbAssTipPosiD.Location = new System.Drawing.Point(222, 267);
            this.lbAssTipPosiD.Name = "lbAssTipPosiD";
            this.lbAssTipPosiD.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipPosiD.TabIndex = 2;
            this.lbAssTipPosiD.Text = "Posi";
            // 
            // lbAssTipStep
            // 
            this.lbAssTipStep.AutoSize = true;
            this.lbAssTipStep.Location = new System.Drawing.Point(16, 133);
            this.lbAssTipStep.Name = "lbAssTipStep";
            this.lbAssTipStep.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipStep.TabIndex = 2;
            this.lbAssTipStep.Text = "Step";
            // 
            // lbAssTipPosiA
            // 
            this.lbAssTipPosiA.AutoSize = true;
            this.lbAssTipPosiA.Location = new System.Drawing.Point(12, 267);
            this.lbAssTipPosiA.Name = "lbAssTipPosiA";
            this.lbAssTipPosiA.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipPosiA.TabIndex = 2;
            this.lbAssTipPosiA.Text = "Posi";
            // 
            // lbAssTipPosi
            // 
            this.lbAssTipPosi.AutoSize = true;
            this.lbAssTipPosi.Location = new System.Drawing.Point(226, 61);
            this.lbAssTipPosi.Name = "lbAssTipPosi";
            this.lbAssTipPosi.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipPosi.TabIndex = 2;
            this.lbAssTipPosi.Text = "Posi";
            // 
            // lbAssTipDirect
            // 
            this.lbAssTipDirect.AutoSize = true;
            this.lbAssTipDirect.Location = new System.Drawing.Point(16, 97);
            this.lbAssTipDirect.Name = "lbAssTipDirect";
            this.lbAssTipDirect.Size = new System.Drawing.Size(55, 15);
            this.lbAssTipDirect.TabIndex = 2;
            this.lbAssTipDirect.Text = "Direct";
            // 
            // cbAssTipHeight
            // 
            this.cbAssTipHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipHeight.FormattingEnabled = true;
            this.cbAssTipHeight.Location = new System.Drawing.Point(345, 94);
            this.cbAssTipHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipHeight.Name = "cbAssTipHeight";
            this.cbAssTipHeight.Size = new System.Drawing.Size(92, 23);
            this.cbAssTipHeight.TabIndex = 0;
            // 
            // lbAssTipPipe
            // 
            this.lbAssTipPipe.AutoSize = true;
            this.lbAssTipPipe.Location = new System.Drawing.Point(15, 222);
            this.lbAssTipPipe.Name = "lbAssTipPipe";
            this.lbAssTipPipe.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipPipe.TabIndex = 2;
            this.lbAssTipPipe.Text = "Pipe";
            // 
            // cbAssTipPosiD
            // 
            this.cbAssTipPosiD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipPosiD.FormattingEnabled = true;
            this.cbAssTipPosiD.Location = new System.Drawing.Point(345, 263);
            this.cbAssTipPosiD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipPosiD.Name = "cbAssTipPosiD";
            this.cbAssTipPosiD.Size = new System.Drawing.Size(88, 23);
            this.cbAssTipPosiD.TabIndex = 0;
            // 
            // lbAssTipElec
            // 
            this.lbAssTipElec.AutoSize = true;
            this.lbAssTipElec.Location = new System.Drawing.Point(16, 61);
            this.lbAssTipElec.Name = "lbAssTipElec";
            this.lbAssTipElec.Size = new System.Drawing.Size(39, 15);
            this.lbAssTipElec.TabIndex = 2;
            this.lbAssTipElec.Text = "Elec";
            // 
            // cbAssTipPosiA
            // 
            this.cbAssTipPosiA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipPosiA.FormattingEnabled = true;
            this.cbAssTipPosiA.Location = new System.Drawing.Point(125, 263);
            this.cbAssTipPosiA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipPosiA.Name = "cbAssTipPosiA";
            this.cbAssTipPosiA.Size = new System.Drawing.Size(86, 23);
            this.cbAssTipPosiA.TabIndex = 0;
            // 
            // cbAssTipPosi
            // 
            this.cbAssTipPosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipPosi.FormattingEnabled = true;
            this.cbAssTipPosi.Location = new System.Drawing.Point(345, 58);
            this.cbAssTipPosi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipPosi.Name = "cbAssTipPosi";
            this.cbAssTipPosi.Size = new System.Drawing.Size(92, 23);
            this.cbAssTipPosi.TabIndex = 0;
            // 
            // cbAssTipDirect
            // 
            this.cbAssTipDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipDirect.FormattingEnabled = true;
            this.cbAssTipDirect.Location = new System.Drawing.Point(125, 94);
            this.cbAssTipDirect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipDirect.Name = "cbAssTipDirect";
            this.cbAssTipDirect.Size = new System.Drawing.Size(90, 23);
            this.cbAssTipDirect.TabIndex = 0;
            // 
            // btnAssTipPosiMove
            // 
            this.btnAssTipPosiMove.Location = new System.Drawing.Point(308, 163);
            this.btnAssTipPosiMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipPosiMove.Name = "btnAssTipPosiMove";
            this.btnAssTipPosiMove.Size = new System.Drawing.Size(127, 29);
            this.btnAssTipPosiMove.TabIndex = 1;
            this.btnAssTipPosiMove.Text = "PosiMove";
            this.btnAssTipPosiMove.UseVisualStyleBackColor = true;
            this.btnAssTipPosiMove.Click += new System.EventHandler(this.btnAssTipPosiMove_Click);
            // 
            // cbAssTipElec
            // 
            this.cbAssTipElec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipElec.FormattingEnabled = true;
            this.cbAssTipElec.Location = new System.Drawing.Point(125, 58);
            this.cbAssTipElec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipElec.Name = "cbAssTipElec";
            this.cbAssTipElec.Size = new System.Drawing.Size(90, 23);
            this.cbAssTipElec.TabIndex = 0;
            // 
            // btnAssTipThrow
            // 
            this.btnAssTipThrow.Location = new System.Drawing.Point(345, 224);
            this.btnAssTipThrow.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipThrow.Name = "btnAssTipThrow";
            this.btnAssTipThrow.Size = new System.Drawing.Size(94, 29);
            this.btnAssTipThrow.TabIndex = 1;
            this.btnAssTipThrow.Text = "TipThrow";
            this.btnAssTipThrow.UseVisualStyleBackColor = true;
            this.btnAssTipThrow.Click += new System.EventHandler(this.btnAssTipThrow_Click);
            // 
            // btnAssTipDrain
            // 
            this.btnAssTipDrain.Location = new System.Drawing.Point(345, 413);
            this.btnAssTipDrain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipDrain.Name = "btnAssTipDrain";
            this.btnAssTipDrain.Size = new System.Drawing.Size(87, 29);
            this.btnAssTipDrain.TabIndex = 1;
            this.btnAssTipDrain.Text = "Drainage";
            this.btnAssTipDrain.UseVisualStyleBackColor = true;
            this.btnAssTipDrain.Click += new System.EventHandler(this.btnAssTipDrain_Click);
            // 
            // btnAssTipLoad
            // 
            this.btnAssTipLoad.Location = new System.Drawing.Point(229, 223);
            this.btnAssTipLoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipLoad.Name = "btnAssTipLoad";
            this.btnAssTipLoad.Size = new System.Drawing.Size(95, 29);
            this.btnAssTipLoad.TabIndex = 1;
            this.btnAssTipLoad.Text = "TipLoad";
            this.btnAssTipLoad.UseVisualStyleBackColor = true;
            this.btnAssTipLoad.Click += new System.EventHandler(this.btnAssTipLoad_Click);
            // 
            // btnAssTipAsp
            // 
            this.btnAssTipAsp.Location = new System.Drawing.Point(125, 413);
            this.btnAssTipAsp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipAsp.Name = "btnAssTipAsp";
            this.btnAssTipAsp.Size = new System.Drawing.Size(85, 29);
            this.btnAssTipAsp.TabIndex = 1;
            this.btnAssTipAsp.Text = "Aspiration";
            this.btnAssTipAsp.UseVisualStyleBackColor = true;
            this.btnAssTipAsp.Click += new System.EventHandler(this.btnAssTipAsp_Click);
            // 
            // btnAssTipElecMove
            // 
            this.btnAssTipElecMove.Location = new System.Drawing.Point(125, 164);
            this.btnAssTipElecMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipElecMove.Name = "btnAssTipElecMove";
            this.btnAssTipElecMove.Size = new System.Drawing.Size(88, 29);
            this.btnAssTipElecMove.TabIndex = 1;
            this.btnAssTipElecMove.Text = "ElecMove";
            this.btnAssTipElecMove.UseVisualStyleBackColor = true;
            this.btnAssTipElecMove.Click += new System.EventHandler(this.btnAssTipElecMove_Click);
            // 
            // btnAssTipReset
            // 
            this.btnAssTipReset.Location = new System.Drawing.Point(156, 19);
            this.btnAssTipReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAssTipReset.Name = "btnAssTipReset";
            this.btnAssTipReset.Size = new System.Drawing.Size(110, 29);
            this.btnAssTipReset.TabIndex = 1;
            this.btnAssTipReset.Text = "Reset";
            this.btnAssTipReset.UseVisualStyleBackColor = true;
            this.btnAssTipReset.Click += new System.EventHandler(this.btnAssTipReset_Click);
            // 
            // cbAssTipReset
            // 
            this.cbAssTipReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAssTipReset.FormattingEnabled = true;
            this.cbAssTipReset.Location = new System.Drawing.Point(19, 22);
            this.cbAssTipReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbAssTipReset.Name = "cbAssTipReset";
            this.cbAssTipReset.Size = new System.Drawing.Size(108, 23);
            this.cbAssTipReset.TabIndex = 0;
            // 
            // tpParams
            // 
            this.tpParams.Controls.Add(this.gbParAdj);
            this.tpParams.Controls.Add(this.gbParSet);
            this.tpParams.Location = new System.Drawing.Point(4, 25);
            this.tpParams.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpParams.Name = "tpParams";
            this.tpParams.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpParams.Size = new System.Drawing.Size(1528, 523);
            this.tpParams.TabIndex = 2;
            this.tpParams.Text = "Params";
            this.tpParams.UseVisualStyleBackColor = true;
            // 
            // gbParAdj
            // 
            this.gbParAdj.Controls.Add(this.nudParAdjStep);
            this.gbParAdj.Controls.Add(this.lbParAdj3);
            this.gbParAdj.Controls.Add(this.lbParAdj2);
            this.gbParAdj.Controls.Add(this.lbParAdj3Value);
            this.gbParAdj.Controls.Add(this.lbParAdj2Value);
            this.gbParAdj.Controls.Add(this.lbParAdj1Value);
            this.gbParAdj.Controls.Add(this.lbParAdj1);
            this.gbParAdj.Controls.Add(this.lbParAdjStep);
            this.gbParAdj.Controls.Add(this.lbParAdjPosi);
            this.gbParAdj.Controls.Add(this.cbParAdjPosi);
            this.gbParAdj.Controls.Add(this.btnParAdj3Save);
            this.gbParAdj.Controls.Add(this.btnParAdj2Save);
            this.gbParAdj.Controls.Add(this.btnParAdj3B);
            this.gbParAdj.Controls.Add(this.btnParAdj3A);
            this.gbParAdj.Controls.Add(this.btnParAdj2B);
            this.gbParAdj.Controls.Add(this.btnParAdj2A);
            this.gbParAdj.Controls.Add(this.btnParAdj1B);
            this.gbParAdj.Controls.Add(this.btnParAdj1A);
            this.gbParAdj.Controls.Add(this.btnParAdj1Save);
            this.gbParAdj.Location = new System.Drawing.Point(500, 1);
            this.gbParAdj.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbParAdj.Name = "gbParAdj";
            this.gbParAdj.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbParAdj.Size = new System.Drawing.Size(409, 451);
            this.gbParAdj.TabIndex = 3;
            this.gbParAdj.TabStop = false;
            this.gbParAdj.Text = "Adjust";
            // 
            // nudParAdjStep
            // 
            this.nudParAdjStep.Location = new System.Drawing.Point(116, 80);
            this.nudParAdjStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudParAdjStep.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudParAdjStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudParAdjStep.Name = "nudParAdjStep";
            this.nudParAdjStep.Size = new System.Drawing.Size(93, 25);
            this.nudParAdjStep.TabIndex = 2;
            this.nudParAdjStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbParAdj3
            // 
            this.lbParAdj3.AutoSize = true;
            this.lbParAdj3.Location = new System.Drawing.Point(20, 220);
            this.lbParAdj3.Name = "lbParAdj3";
            this.lbParAdj3.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj3.TabIndex = 0;
            this.lbParAdj3.Text = "Param";
            // 
            // lbParAdj2
            // 
            this.lbParAdj2.AutoSize = true;
            this.lbParAdj2.Location = new System.Drawing.Point(20, 186);
            this.lbParAdj2.Name = "lbParAdj2";
            this.lbParAdj2.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj2.TabIndex = 0;
            this.lbParAdj2.Text = "Param";
            // 
            // lbParAdj3Value
            // 
            this.lbParAdj3Value.AutoSize = true;
            this.lbParAdj3Value.Location = new System.Drawing.Point(194, 223);
            this.lbParAdj3Value.Name = "lbParAdj3Value";
            this.lbParAdj3Value.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj3Value.TabIndex = 0;
            this.lbParAdj3Value.Text = "Value";
            // 
            // lbParAdj2Value
            // 
            this.lbParAdj2Value.AutoSize = true;
            this.lbParAdj2Value.Location = new System.Drawing.Point(194, 189);
            this.lbParAdj2Value.Name = "lbParAdj2Value";
            this.lbParAdj2Value.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj2Value.TabIndex = 0;
            this.lbParAdj2Value.Text = "Value";
            // 
            // lbParAdj1Value
            // 
            this.lbParAdj1Value.AutoSize = true;
            this.lbParAdj1Value.Location = new System.Drawing.Point(194, 152);
            this.lbParAdj1Value.Name = "lbParAdj1Value";
            this.lbParAdj1Value.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj1Value.TabIndex = 0;
            this.lbParAdj1Value.Text = "Value";
            // 
            // lbParAdj1
            // 
            this.lbParAdj1.AutoSize = true;
            this.lbParAdj1.Location = new System.Drawing.Point(20, 152);
            this.lbParAdj1.Name = "lbParAdj1";
            this.lbParAdj1.Size = new System.Drawing.Size(47, 15);
            this.lbParAdj1.TabIndex = 0;
            this.lbParAdj1.Text = "Param";
            // 
            // lbParAdjStep
            // 
            this.lbParAdjStep.AutoSize = true;
            this.lbParAdjStep.Location = new System.Drawing.Point(20, 85);
            this.lbParAdjStep.Name = "lbParAdjStep";
            this.lbParAdjStep.Size = new System.Drawing.Size(39, 15);
            this.lbParAdjStep.TabIndex = 0;
            this.lbParAdjStep.Text = "Step";
            // 
            // lbParAdjPosi
            // 
            this.lbParAdjPosi.AutoSize = true;
            this.lbParAdjPosi.Location = new System.Drawing.Point(20, 33);
            this.lbParAdjPosi.Name = "lbParAdjPosi";
            this.lbParAdjPosi.Size = new System.Drawing.Size(39, 15);
            this.lbParAdjPosi.TabIndex = 0;
            this.lbParAdjPosi.Text = "Posi";
            // 
            // cbParAdjPosi
            // 
            this.cbParAdjPosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParAdjPosi.FormattingEnabled = true;
            this.cbParAdjPosi.Location = new System.Drawing.Point(116, 31);
            this.cbParAdjPosi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbParAdjPosi.Name = "cbParAdjPosi";
            this.cbParAdjPosi.Size = new System.Drawing.Size(174, 23);
            this.cbParAdjPosi.TabIndex = 1;
            this.cbParAdjPosi.SelectedIndexChanged += new System.EventHandler(this.cbParAdjPosi_SelectedIndexChanged);
            // 
            // btnParAdj3Save
            // 
            this.btnParAdj3Save.Location = new System.Drawing.Point(262, 215);
            this.btnParAdj3Save.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj3Save.Name = "btnParAdj3Save";
            this.btnParAdj3Save.Size = new System.Drawing.Size(110, 29);
            this.btnParAdj3Save.TabIndex = 2;
            this.btnParAdj3Save.Text = "Save";
            this.btnParAdj3Save.UseVisualStyleBackColor = true;
            this.btnParAdj3Save.Click += new System.EventHandler(this.btnParAdjSave_Click);
            // 
            // btnParAdj2Save
            // 
            this.btnParAdj2Save.Location = new System.Drawing.Point(262, 181);
            this.btnParAdj2Save.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj2Save.Name = "btnParAdj2Save";
            this.btnParAdj2Save.Size = new System.Drawing.Size(110, 29);
            this.btnParAdj2Save.TabIndex = 2;
            this.btnParAdj2Save.Text = "Save";
            this.btnParAdj2Save.UseVisualStyleBackColor = true;
            this.btnParAdj2Save.Click += new System.EventHandler(this.btnParAdjSave_Click);
            // 
            // btnParAdj3B
            // 
            this.btnParAdj3B.Location = new System.Drawing.Point(139, 213);
            this.btnParAdj3B.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj3B.Name = "btnParAdj3B";
            this.btnParAdj3B.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj3B.TabIndex = 2;
            this.btnParAdj3B.Text = "-";
            this.btnParAdj3B.UseVisualStyleBackColor = true;
            this.btnParAdj3B.Click += new System.EventHandler(this.btnParAdjB_Click);
            // 
            // btnParAdj3A
            // 
            this.btnParAdj3A.Location = new System.Drawing.Point(99, 213);
            this.btnParAdj3A.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj3A.Name = "btnParAdj3A";
            this.btnParAdj3A.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj3A.TabIndex = 2;
            this.btnParAdj3A.Text = "+";
            this.btnParAdj3A.UseVisualStyleBackColor = true;
            this.btnParAdj3A.Click += new System.EventHandler(this.btnParAdjA_Click);
            // 
            // btnParAdj2B
            // 
            this.btnParAdj2B.Location = new System.Drawing.Point(139, 181);
            this.btnParAdj2B.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj2B.Name = "btnParAdj2B";
            this.btnParAdj2B.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj2B.TabIndex = 2;
            this.btnParAdj2B.Text = "-";
            this.btnParAdj2B.UseVisualStyleBackColor = true;
            this.btnParAdj2B.Click += new System.EventHandler(this.btnParAdjB_Click);
            // 
            // btnParAdj2A
            // 
            this.btnParAdj2A.Location = new System.Drawing.Point(99, 181);
            this.btnParAdj2A.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj2A.Name = "btnParAdj2A";
            this.btnParAdj2A.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj2A.TabIndex = 2;
            this.btnParAdj2A.Text = "+";
            this.btnParAdj2A.UseVisualStyleBackColor = true;
            this.btnParAdj2A.Click += new System.EventHandler(this.btnParAdjA_Click);
            // 
            // btnParAdj1B
            // 
            this.btnParAdj1B.Location = new System.Drawing.Point(139, 147);
            this.btnParAdj1B.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj1B.Name = "btnParAdj1B";
            this.btnParAdj1B.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj1B.TabIndex = 2;
            this.btnParAdj1B.Text = "-";
            this.btnParAdj1B.UseVisualStyleBackColor = true;
            this.btnParAdj1B.Click += new System.EventHandler(this.btnParAdjB_Click);
            // 
            // btnParAdj1A
            // 
            this.btnParAdj1A.Location = new System.Drawing.Point(99, 147);
            this.btnParAdj1A.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj1A.Name = "btnParAdj1A";
            this.btnParAdj1A.Size = new System.Drawing.Size(34, 29);
            this.btnParAdj1A.TabIndex = 2;
            this.btnParAdj1A.Text = "+";
            this.btnParAdj1A.UseVisualStyleBackColor = true;
            this.btnParAdj1A.Click += new System.EventHandler(this.btnParAdjA_Click);
            // 
            // btnParAdj1Save
            // 
            this.btnParAdj1Save.Location = new System.Drawing.Point(262, 147);
            this.btnParAdj1Save.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParAdj1Save.Name = "btnParAdj1Save";
            this.btnParAdj1Save.Size = new System.Drawing.Size(110, 29);
            this.btnParAdj1Save.TabIndex = 2;
            this.btnParAdj1Save.Text = "Save";
            this.btnParAdj1Save.UseVisualStyleBackColor = true;
            this.btnParAdj1Save.Click += new System.EventHandler(this.btnParAdjSave_Click);
            // 
            // gbParSet
            // 
            this.gbParSet.Controls.Add(this.dgvParSet);
            this.gbParSet.Controls.Add(this.btnParSetSet);
            this.gbParSet.Controls.Add(this.btnParSetExport);
            this.gbParSet.Controls.Add(this.btnParSetImport);
            this.gbParSet.Controls.Add(this.btnParSetRead);
            this.gbParSet.Controls.Add(this.cbParSetSelect);
            this.gbParSet.Controls.Add(this.lbParSetSelect);
            this.gbParSet.Location = new System.Drawing.Point(5, 0);
            this.gbParSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbParSet.Name = "gbParSet";
            this.gbParSet.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbParSet.Size = new System.Drawing.Size(489, 452);
            this.gbParSet.TabIndex = 2;
            this.gbParSet.TabStop = false;
            this.gbParSet.Text = "Set";
            // 
            // dgvParSet
            // 
            this.dgvParSet.AllowUserToAddRows = false;
            this.dgvParSet.AllowUserToResizeRows = false;
            this.dgvParSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvParSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmParSetName,
            this.clmParSetValue});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParSet.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvParSet.Location = new System.Drawing.Point(21, 69);
            this.dgvParSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvParSet.Name = "dgvParSet";
            this.dgvParSet.RowTemplate.Height = 30;
            this.dgvParSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParSet.Size = new System.Drawing.Size(448, 320);
            this.dgvParSet.TabIndex = 3;
            // 
            // clmParSetName
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmParSetName.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmParSetName.HeaderText = "Name";
            this.clmParSetName.Name = "clmParSetName";
            this.clmParSetName.ReadOnly = true;
            // 
            // clmParSetValue
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmParSetValue.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmParSetValue.HeaderText = "Value";
            this.clmParSetValue.Name = "clmParSetValue";
            // 
            // btnParSetSet
            // 
            this.btnParSetSet.Location = new System.Drawing.Point(359, 30);
            this.btnParSetSet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParSetSet.Name = "btnParSetSet";
            this.btnParSetSet.Size = new System.Drawing.Size(110, 29);
            this.btnParSetSet.TabIndex = 2;
            this.btnParSetSet.Text = "Set";
            this.btnParSetSet.UseVisualStyleBackColor = true;
            this.btnParSetSet.Click += new System.EventHandler(this.btnParSetSet_Click);
            // 
            // btnParSetExport
            // 
            this.btnParSetExport.Location = new System.Drawing.Point(151, 406);
            this.btnParSetExport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParSetExport.Name = "btnParSetExport";
            this.btnParSetExport.Size = new System.Drawing.Size(110, 29);
            this.btnParSetExport.TabIndex = 2;
            this.btnParSetExport.Text = "Export";
            this.btnParSetExport.UseVisualStyleBackColor = true;
            this.btnParSetExport.Click += new System.EventHandler(this.btnParSetExport_Click);
            // 
            // btnParSetImport
            // 
            this.btnParSetImport.Location = new System.Drawing.Point(22, 406);
            this.btnParSetImport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParSetImport.Name = "btnParSetImport";
            this.btnParSetImport.Size = new System.Drawing.Size(110, 29);
            this.btnParSetImport.TabIndex = 2;
            this.btnParSetImport.Text = "Import";
            this.btnParSetImport.UseVisualStyleBackColor = true;
            this.btnParSetImport.Click += new System.EventHandler(this.btnParSetImport_Click);
            // 
            // btnParSetRead
            // 
            this.btnParSetRead.Location = new System.Drawing.Point(244, 30);
            this.btnParSetRead.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnParSetRead.Name = "btnParSetRead";
            this.btnParSetRead.Size = new System.Drawing.Size(110, 29);
            this.btnParSetRead.TabIndex = 2;
            this.btnParSetRead.Text = "Read";
            this.btnParSetRead.UseVisualStyleBackColor = true;
            this.btnParSetRead.Click += new System.EventHandler(this.btnParSetRead_Click);
            // 
            // cbParSetSelect
            // 
            this.cbParSetSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParSetSelect.FormattingEnabled = true;
            this.cbParSetSelect.Location = new System.Drawing.Point(100, 32);
            this.cbParSetSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbParSetSelect.Name = "cbParSetSelect";
            this.cbParSetSelect.Size = new System.Drawing.Size(137, 23);
            this.cbParSetSelect.TabIndex = 1;
            this.cbParSetSelect.SelectedIndexChanged += new System.EventHandler(this.cbParSetSelect_SelectedIndexChanged);
            // 
            // lbParSetSelect
            // 
            this.lbParSetSelect.AutoSize = true;
            this.lbParSetSelect.Location = new System.Drawing.Point(19, 34);
            this.lbParSetSelect.Name = "lbParSetSelect";
            this.lbParSetSelect.Size = new System.Drawing.Size(55, 15);
            this.lbParSetSelect.TabIndex = 0;
            this.lbParSetSelect.Text = "Select";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // SysSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1536, 552);
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "SysSetDlg";
            this.Text = "SysSetDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysSetDlg_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tpMedian.ResumeLayout(false);
            this.gbMedSet.ResumeLayout(false);
            this.gbMedSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedCupNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedTime)).EndInit();
            this.gbMedSensor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMedSensors)).EndInit();
            this.gbMedPump.ResumeLayout(false);
            this.gbMedPump.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedFlow1)).EndInit();
            this.gbMedValve.ResumeLayout(false);
            this.gbMedValve.PerformLayout();
            this.tpAssembly.ResumeLayout(false);
            this.gbAssNeedle.ResumeLayout(false);
            this.gbAssNeedle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedlePosiV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleCup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssNeedleStep)).EndInit();
            this.gbAssVial.ResumeLayout(false);
            this.gbAssVial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssVialHole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssVialStep)).EndInit();
            this.gbAssInflate.ResumeLayout(false);
            this.gbAssInflate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateCup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateAtmosH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateDevF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateAtmosF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateTimeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateCupF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssInflateStep)).EndInit();
            this.gbAssTip.ResumeLayout(false);
            this.gbAssTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipHole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipVolumeD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipVolumeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipMarginD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipMarginA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipCupD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipPipe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipCupA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAssTipStep)).EndInit();
            this.tpParams.ResumeLayout(false);
            this.gbParAdj.ResumeLayout(false);
            this.gbParAdj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudParAdjStep)).EndInit();
            this.gbParSet.ResumeLayout(false);
            this.gbParSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParSet)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
