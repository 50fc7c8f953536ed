namespace TalmeTec.Win
{
    partial class GCUC_Clarus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsRamp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSetAll = new System.Windows.Forms.Button();
            this.tpChannel = new System.Windows.Forms.TabPage();
            this.gbChannelRate = new System.Windows.Forms.GroupBox();
            this.rbChannelBySample = new System.Windows.Forms.RadioButton();
            this.cbChannelBySample = new System.Windows.Forms.ComboBox();
            this.cbChannelByPeak = new System.Windows.Forms.ComboBox();
            this.rbChannelByPeak = new System.Windows.Forms.RadioButton();
            this.tpEvent = new System.Windows.Forms.TabPage();
            this.gbEventValves = new System.Windows.Forms.GroupBox();
            this.cbEventValve6 = new System.Windows.Forms.CheckBox();
            this.cbEventValve5 = new System.Windows.Forms.CheckBox();
            this.cbEventValve4 = new System.Windows.Forms.CheckBox();
            this.cbEventValve3 = new System.Windows.Forms.CheckBox();
            this.cbEventValve2 = new System.Windows.Forms.CheckBox();
            this.cbEventValve1 = new System.Windows.Forms.CheckBox();
            this.lbEventInitialSetting = new System.Windows.Forms.Label();
            this.lbEventValve6 = new System.Windows.Forms.Label();
            this.lbEventValve5 = new System.Windows.Forms.Label();
            this.lbEventValve4 = new System.Windows.Forms.Label();
            this.lbEventValve3 = new System.Windows.Forms.Label();
            this.lbEventValve2 = new System.Windows.Forms.Label();
            this.lbEventValve1 = new System.Windows.Forms.Label();
            this.gbEventDefinedEvent = new System.Windows.Forms.GroupBox();
            this.cbEventValue = new System.Windows.Forms.CheckBox();
            this.nudEventValue = new System.Windows.Forms.NumericUpDown();
            this.nudEventTime = new System.Windows.Forms.NumericUpDown();
            this.btnEventClearList = new System.Windows.Forms.Button();
            this.btnEventReplace = new System.Windows.Forms.Button();
            this.btnEventDelete = new System.Windows.Forms.Button();
            this.btnEventAdd = new System.Windows.Forms.Button();
            this.cbEventEvent = new System.Windows.Forms.ComboBox();
            this.lbEventValue = new System.Windows.Forms.Label();
            this.lbEventEvent = new System.Windows.Forms.Label();
            this.lbEventTime = new System.Windows.Forms.Label();
            this.dgvEvent = new System.Windows.Forms.DataGridView();
            this.clmEventNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEventEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEventValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEventTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpDetectors = new System.Windows.Forms.TabPage();
            this.gbDetB = new System.Windows.Forms.GroupBox();
            this.plDetectorB = new System.Windows.Forms.Panel();
            this.gbDetA = new System.Windows.Forms.GroupBox();
            this.plDetectorA = new System.Windows.Forms.Panel();
            this.tpCarrier = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tpCarrA = new System.Windows.Forms.TabPage();
            this.tpCarrB = new System.Windows.Forms.TabPage();
            this.tpInlets = new System.Windows.Forms.TabPage();
            this.gbInletsInjB = new System.Windows.Forms.GroupBox();
            this.plInletB = new System.Windows.Forms.Panel();
            this.gbInletsInjA = new System.Windows.Forms.GroupBox();
            this.plInletA = new System.Windows.Forms.Panel();
            this.tpOven = new System.Windows.Forms.TabPage();
            this.dgvOvenRamp = new System.Windows.Forms.DataGridView();
            this.clmOvenRampNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOvenRampRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOvenRampTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOvenRampHold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbOvenOven = new System.Windows.Forms.GroupBox();
            this.nudOvenEquilTime = new System.Windows.Forms.NumericUpDown();
            this.nudOvenMaxTemp = new System.Windows.Forms.NumericUpDown();
            this.lbOvenEquilTime = new System.Windows.Forms.Label();
            this.lbOvenMaxTemp = new System.Windows.Forms.Label();
            this.gbOvenCryo = new System.Windows.Forms.GroupBox();
            this.cbOvenTimeout = new System.Windows.Forms.CheckBox();
            this.nudOvenTimeout = new System.Windows.Forms.NumericUpDown();
            this.nudOvenCutInTemp = new System.Windows.Forms.NumericUpDown();
            this.cbOvenCoolant = new System.Windows.Forms.ComboBox();
            this.lbOvenCutInTemp = new System.Windows.Forms.Label();
            this.lbOvenCoolant = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.cmsRamp.SuspendLayout();
            this.tpChannel.SuspendLayout();
            this.gbChannelRate.SuspendLayout();
            this.tpEvent.SuspendLayout();
            this.gbEventValves.SuspendLayout();
            this.gbEventDefinedEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            this.tpDetectors.SuspendLayout();
            this.gbDetB.SuspendLayout();
            this.gbDetA.SuspendLayout();
            this.tpCarrier.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tpInlets.SuspendLayout();
            this.gbInletsInjB.SuspendLayout();
            this.gbInletsInjA.SuspendLayout();
            this.tpOven.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOvenRamp)).BeginInit();
            this.gbOvenOven.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenEquilTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenMaxTemp)).BeginInit();
            this.gbOvenCryo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenCutInTemp)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.cmsRamp.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsRamp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsRamp.Name = "cmsRamp";
            this.cmsRamp.Size = new System.Drawing.Size(127, 52);

            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(126, 24);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);

            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(126, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);

            this.btnSet.Location = new System.Drawing.Point(512, 468);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 29);
            this.btnSet.TabIndex = 9;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);

            this.btnView.Location = new System.Drawing.Point(760, 468);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(100, 29);
            this.btnView.TabIndex = 8;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);

            this.btnSetAll.Location = new System.Drawing.Point(637, 468);
            this.btnSetAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnSetAll.Name = "btnSetAll";
            this.btnSetAll.Size = new System.Drawing.Size(100, 29);
            this.btnSetAll.TabIndex = 9;
            this.btnSetAll.Text = "Set All";
            this.btnSetAll.UseVisualStyleBackColor = true;
            this.btnSetAll.Click += new System.EventHandler(this.btnSetAll_Click);

            this.tpChannel.Controls.Add(this.gbChannelRate);
            this.tpChannel.Location = new System.Drawing.Point(4, 25);
            this.tpChannel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpChannel.Name = "tpChannel";
            this.tpChannel.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpChannel.Size = new System.Drawing.Size(876, 429);
            this.tpChannel.TabIndex = 5;
            this.tpChannel.Text = "Channel";
            this.tpChannel.UseVisualStyleBackColor = true;

            this.gbChannelRate.Controls.Add(this.rbChannelBySample);
            this.gbChannelRate.Controls.Add(this.cbChannelBySample);
            this.gbChannelRate.Controls.Add(this.cbChannelByPeak);
            this.gbChannelRate.Controls.Add(this.rbChannelByPeak);
            this.gbChannelRate.Location = new System.Drawing.Point(12, 13);
            this.gbChannelRate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbChannelRate.Name = "gbChannelRate";
            this.gbChannelRate.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbChannelRate.Size = new System.Drawing.Size(429, 121);
            this.gbChannelRate.TabIndex = 0;
            this.gbChannelRate.TabStop = false;
            this.gbChannelRate.Text = "SetDataRate";

            this.rbChannelBySample.AutoSize = true;
            this.rbChannelBySample.Location = new System.Drawing.Point(17, 75);
            this.rbChannelBySample.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbChannelBySample.Name = "rbChannelBySample";
            this.rbChannelBySample.Size = new System.Drawing.Size(92, 19);
            this.rbChannelBySample.TabIndex = 0;
            this.rbChannelBySample.TabStop = true;
            this.rbChannelBySample.Text = "BySample";
            this.rbChannelBySample.UseVisualStyleBackColor = true;
            this.rbChannelBySample.CheckedChanged += new System.EventHandler(this.rbChannelByPeakSample_CheckedChanged);

            this.cbChannelBySample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannelBySample.FormattingEnabled = true;
            this.cbChannelBySample.Location = new System.Drawing.Point(293, 71);
            this.cbChannelBySample.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbChannelBySample.Name = "cbChannelBySample";
            this.cbChannelBySample.Size = new System.Drawing.Size(105, 23);
            this.cbChannelBySample.TabIndex = 1;

            this.cbChannelByPeak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannelByPeak.Enabled = false;
            this.cbChannelByPeak.FormattingEnabled = true;
            this.cbChannelByPeak.Location = new System.Drawing.Point(293, 30);
            this.cbChannelByPeak.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbChannelByPeak.Name = "cbChannelByPeak";
            this.cbChannelByPeak.Size = new System.Drawing.Size(105, 23);
            this.cbChannelByPeak.TabIndex = 1;

            this.rbChannelByPeak.AutoSize = true;
            this.rbChannelByPeak.Enabled = false;
            this.rbChannelByPeak.Location = new System.Drawing.Point(17, 34);
            this.rbChannelByPeak.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbChannelByPeak.Name = "rbChannelByPeak";
            this.rbChannelByPeak.Size = new System.Drawing.Size(76, 19);
            this.rbChannelByPeak.TabIndex = 0;
            this.rbChannelByPeak.TabStop = true;
            this.rbChannelByPeak.Text = "ByPeak";
            this.rbChannelByPeak.UseVisualStyleBackColor = true;
            this.rbChannelByPeak.CheckedChanged += new System.EventHandler(this.rbChannelByPeakSample_CheckedChanged);

            this.tpEvent.Controls.Add(this.gbEventValves);
            this.tpEvent.Controls.Add(this.gbEventDefinedEvent);
            this.tpEvent.Location = new System.Drawing.Point(4, 25);
            this.tpEvent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpEvent.Name = "tpEvent";
            this.tpEvent.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpEvent.Size = new System.Drawing.Size(876, 429);
            this.tpEvent.TabIndex = 3;
            this.tpEvent.Text = "Instrument Timed Events";
            this.tpEvent.UseVisualStyleBackColor = true;

            this.gbEventValves.Controls.Add(this.cbEventValve6);
            this.gbEventValves.Controls.Add(this.cbEventValve5);
            this.gbEventValves.Controls.Add(this.cbEventValve4);
            this.gbEventValves.Controls.Add(this.cbEventValve3);
            this.gbEventValves.Controls.Add(this.cbEventValve2);
            this.gbEventValves.Controls.Add(this.cbEventValve1);
            this.gbEventValves.Controls.Add(this.lbEventInitialSetting);
            this.gbEventValves.Controls.Add(this.lbEventValve6);
            this.gbEventValves.Controls.Add(this.lbEventValve5);
            this.gbEventValves.Controls.Add(this.lbEventValve4);
            this.gbEventValves.Controls.Add(this.lbEventValve3);
            this.gbEventValves.Controls.Add(this.lbEventValve2);
            this.gbEventValves.Controls.Add(this.lbEventValve1);
            this.gbEventValves.Location = new System.Drawing.Point(557, 24);
            this.gbEventValves.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbEventValves.Name = "gbEventValves";
            this.gbEventValves.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbEventValves.Size = new System.Drawing.Size(299, 383);
            this.gbEventValves.TabIndex = 4;
            this.gbEventValves.TabStop = false;
            this.gbEventValves.Text = "Valves";

            this.cbEventValve6.AutoSize = true;
            this.cbEventValve6.Location = new System.Drawing.Point(151, 188);
            this.cbEventValve6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve6.Name = "cbEventValve6";
            this.cbEventValve6.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve6.TabIndex = 6;
            this.cbEventValve6.Text = "On";
            this.cbEventValve6.UseVisualStyleBackColor = true;

            this.cbEventValve5.AutoSize = true;
            this.cbEventValve5.Location = new System.Drawing.Point(151, 158);
            this.cbEventValve5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve5.Name = "cbEventValve5";
            this.cbEventValve5.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve5.TabIndex = 6;
            this.cbEventValve5.Text = "On";
            this.cbEventValve5.UseVisualStyleBackColor = true;

            this.cbEventValve4.AutoSize = true;
            this.cbEventValve4.Location = new System.Drawing.Point(151, 129);
            this.cbEventValve4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve4.Name = "cbEventValve4";
            this.cbEventValve4.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve4.TabIndex = 6;
            this.cbEventValve4.Text = "On";
            this.cbEventValve4.UseVisualStyleBackColor = true;

            this.cbEventValve3.AutoSize = true;
            this.cbEventValve3.Location = new System.Drawing.Point(151, 100);
            this.cbEventValve3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve3.Name = "cbEventValve3";
            this.cbEventValve3.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve3.TabIndex = 6;
            this.cbEventValve3.Text = "On";
            this.cbEventValve3.UseVisualStyleBackColor = true;

            this.cbEventValve2.AutoSize = true;
            this.cbEventValve2.Location = new System.Drawing.Point(151, 71);
            this.cbEventValve2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve2.Name = "cbEventValve2";
            this.cbEventValve2.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve2.TabIndex = 6;
            this.cbEventValve2.Text = "On";
            this.cbEventValve2.UseVisualStyleBackColor = true;

            this.cbEventValve1.AutoSize = true;
            this.cbEventValve1.Location = new System.Drawing.Point(151, 42);
            this.cbEventValve1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValve1.Name = "cbEventValve1";
            this.cbEventValve1.Size = new System.Drawing.Size(45, 19);
            this.cbEventValve1.TabIndex = 6;
            this.cbEventValve1.Text = "On";
            this.cbEventValve1.UseVisualStyleBackColor = true;

            this.lbEventInitialSetting.AutoSize = true;
            this.lbEventInitialSetting.Location = new System.Drawing.Point(139, 19);
            this.lbEventInitialSetting.Name = "lbEventInitialSetting";
            this.lbEventInitialSetting.Size = new System.Drawing.Size(127, 15);
            this.lbEventInitialSetting.TabIndex = 2;
            this.lbEventInitialSetting.Text = "Initial Setting";

            this.lbEventValve6.AutoSize = true;
            this.lbEventValve6.Location = new System.Drawing.Point(23, 192);
            this.lbEventValve6.Name = "lbEventValve6";
            this.lbEventValve6.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve6.TabIndex = 0;
            this.lbEventValve6.Text = "None";

            this.lbEventValve5.AutoSize = true;
            this.lbEventValve5.Location = new System.Drawing.Point(23, 162);
            this.lbEventValve5.Name = "lbEventValve5";
            this.lbEventValve5.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve5.TabIndex = 0;
            this.lbEventValve5.Text = "None";

            this.lbEventValve4.AutoSize = true;
            this.lbEventValve4.Location = new System.Drawing.Point(23, 132);
            this.lbEventValve4.Name = "lbEventValve4";
            this.lbEventValve4.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve4.TabIndex = 0;
            this.lbEventValve4.Text = "None";

            this.lbEventValve3.AutoSize = true;
            this.lbEventValve3.Location = new System.Drawing.Point(23, 102);
            this.lbEventValve3.Name = "lbEventValve3";
            this.lbEventValve3.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve3.TabIndex = 0;
            this.lbEventValve3.Text = "None";

            this.lbEventValve2.AutoSize = true;
            this.lbEventValve2.Location = new System.Drawing.Point(23, 72);
            this.lbEventValve2.Name = "lbEventValve2";
            this.lbEventValve2.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve2.TabIndex = 0;
            this.lbEventValve2.Text = "None";

            this.lbEventValve1.AutoSize = true;
            this.lbEventValve1.Location = new System.Drawing.Point(23, 42);
            this.lbEventValve1.Name = "lbEventValve1";
            this.lbEventValve1.Size = new System.Drawing.Size(39, 15);
            this.lbEventValve1.TabIndex = 0;
            this.lbEventValve1.Text = "None";

            this.gbEventDefinedEvent.Controls.Add(this.cbEventValue);
            this.gbEventDefinedEvent.Controls.Add(this.nudEventValue);
            this.gbEventDefinedEvent.Controls.Add(this.nudEventTime);
            this.gbEventDefinedEvent.Controls.Add(this.btnEventClearList);
            this.gbEventDefinedEvent.Controls.Add(this.btnEventReplace);
            this.gbEventDefinedEvent.Controls.Add(this.btnEventDelete);
            this.gbEventDefinedEvent.Controls.Add(this.btnEventAdd);
            this.gbEventDefinedEvent.Controls.Add(this.cbEventEvent);
            this.gbEventDefinedEvent.Controls.Add(this.lbEventValue);
            this.gbEventDefinedEvent.Controls.Add(this.lbEventEvent);
            this.gbEventDefinedEvent.Controls.Add(this.lbEventTime);
            this.gbEventDefinedEvent.Controls.Add(this.dgvEvent);
            this.gbEventDefinedEvent.Location = new System.Drawing.Point(35, 24);
            this.gbEventDefinedEvent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbEventDefinedEvent.Name = "gbEventDefinedEvent";
            this.gbEventDefinedEvent.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbEventDefinedEvent.Size = new System.Drawing.Size(501, 383);
            this.gbEventDefinedEvent.TabIndex = 4;
            this.gbEventDefinedEvent.TabStop = false;
            this.gbEventDefinedEvent.Text = "Defined Events";

            this.cbEventValue.AutoSize = true;
            this.cbEventValue.Location = new System.Drawing.Point(204, 133);
            this.cbEventValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventValue.Name = "cbEventValue";
            this.cbEventValue.Size = new System.Drawing.Size(45, 19);
            this.cbEventValue.TabIndex = 17;
            this.cbEventValue.Text = "On";
            this.cbEventValue.UseVisualStyleBackColor = true;

            this.nudEventValue.Location = new System.Drawing.Point(117, 127);
            this.nudEventValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudEventValue.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudEventValue.Name = "nudEventValue";
            this.nudEventValue.Size = new System.Drawing.Size(67, 25);
            this.nudEventValue.TabIndex = 15;

            this.nudEventTime.Location = new System.Drawing.Point(117, 35);
            this.nudEventTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudEventTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudEventTime.Name = "nudEventTime";
            this.nudEventTime.Size = new System.Drawing.Size(120, 25);
            this.nudEventTime.TabIndex = 16;

            this.btnEventClearList.Location = new System.Drawing.Point(375, 131);
            this.btnEventClearList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEventClearList.Name = "btnEventClearList";
            this.btnEventClearList.Size = new System.Drawing.Size(93, 22);
            this.btnEventClearList.TabIndex = 11;
            this.btnEventClearList.Text = "ClearList";
            this.btnEventClearList.UseVisualStyleBackColor = true;

            this.btnEventReplace.Location = new System.Drawing.Point(375, 95);
            this.btnEventReplace.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEventReplace.Name = "btnEventReplace";
            this.btnEventReplace.Size = new System.Drawing.Size(93, 22);
            this.btnEventReplace.TabIndex = 12;
            this.btnEventReplace.Text = "Replace";
            this.btnEventReplace.UseVisualStyleBackColor = true;

            this.btnEventDelete.Location = new System.Drawing.Point(375, 61);
            this.btnEventDelete.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEventDelete.Name = "btnEventDelete";
            this.btnEventDelete.Size = new System.Drawing.Size(93, 22);
            this.btnEventDelete.TabIndex = 13;
            this.btnEventDelete.Text = "Delete";
            this.btnEventDelete.UseVisualStyleBackColor = true;

            this.btnEventAdd.Location = new System.Drawing.Point(375, 25);
            this.btnEventAdd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEventAdd.Name = "btnEventAdd";
            this.btnEventAdd.Size = new System.Drawing.Size(93, 22);
            this.btnEventAdd.TabIndex = 14;
            this.btnEventAdd.Text = "Add";
            this.btnEventAdd.UseVisualStyleBackColor = true;

            this.cbEventEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEventEvent.FormattingEnabled = true;
            this.cbEventEvent.Location = new System.Drawing.Point(117, 83);
            this.cbEventEvent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbEventEvent.Name = "cbEventEvent";
            this.cbEventEvent.Size = new System.Drawing.Size(220, 23);
            this.cbEventEvent.TabIndex = 10;

            this.lbEventValue.AutoSize = true;
            this.lbEventValue.Location = new System.Drawing.Point(16, 129);
            this.lbEventValue.Name = "lbEventValue";
            this.lbEventValue.Size = new System.Drawing.Size(47, 15);
            this.lbEventValue.TabIndex = 7;
            this.lbEventValue.Text = "Value";

            this.lbEventEvent.AutoSize = true;
            this.lbEventEvent.Location = new System.Drawing.Point(16, 83);
            this.lbEventEvent.Name = "lbEventEvent";
            this.lbEventEvent.Size = new System.Drawing.Size(47, 15);
            this.lbEventEvent.TabIndex = 8;
            this.lbEventEvent.Text = "Event";

            this.lbEventTime.AutoSize = true;
            this.lbEventTime.Location = new System.Drawing.Point(16, 37);
            this.lbEventTime.Name = "lbEventTime";
            this.lbEventTime.Size = new System.Drawing.Size(39, 15);
            this.lbEventTime.TabIndex = 9;
            this.lbEventTime.Text = "Time";

            this.dgvEvent.AllowUserToAddRows = false;
            this.dgvEvent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEvent.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmEventNo,
            this.clmEventEvent,
            this.clmEventValue,
            this.clmEventTime});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEvent.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEvent.Location = new System.Drawing.Point(16, 173);
            this.dgvEvent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.RowTemplate.Height = 27;
            this.dgvEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvent.Size = new System.Drawing.Size(452, 191);
            this.dgvEvent.TabIndex = 0;

            this.clmEventNo.FillWeight = 81.21828F;
            this.clmEventNo.HeaderText = "No";
            this.clmEventNo.Name = "clmEventNo";
            this.clmEventNo.ReadOnly = true;

            this.clmEventEvent.FillWeight = 106.2606F;
            this.clmEventEvent.HeaderText = "Event";
            this.clmEventEvent.Name = "clmEventEvent";
            this.clmEventEvent.ReadOnly = true;

            this.clmEventValue.FillWeight = 106.2606F;
            this.clmEventValue.HeaderText = "Value";
            this.clmEventValue.Name = "clmEventValue";
            this.clmEventValue.ReadOnly = true;

            this.clmEventTime.FillWeight = 106.2606F;
            this.clmEventTime.HeaderText = "Time";
            this.clmEventTime.Name = "clmEventTime";
            this.clmEventTime.ReadOnly = true;

            this.tpDetectors.Controls.Add(this.gbDetB);
            this.tpDetectors.Controls.Add(this.gbDetA);
            this.tpDetectors.Location = new System.Drawing.Point(4, 25);
            this.tpDetectors.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpDetectors.Name = "tpDetectors";
            this.tpDetectors.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpDetectors.Size = new System.Drawing.Size(876, 429);
            this.tpDetectors.TabIndex = 2;
            this.tpDetectors.Text = "Detectors";
            this.tpDetectors.UseVisualStyleBackColor = true;

            this.gbDetB.Controls.Add(this.plDetectorB);
            this.gbDetB.Location = new System.Drawing.Point(441, 2);
            this.gbDetB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbDetB.Name = "gbDetB";
            this.gbDetB.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbDetB.Size = new System.Drawing.Size(429, 419);
            this.gbDetB.TabIndex = 0;
            this.gbDetB.TabStop = false;
            this.gbDetB.Text = "Detetor B";

            this.plDetectorB.Location = new System.Drawing.Point(7, 24);
            this.plDetectorB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plDetectorB.Name = "plDetectorB";
            this.plDetectorB.Size = new System.Drawing.Size(416, 388);
            this.plDetectorB.TabIndex = 0;

            this.gbDetA.Controls.Add(this.plDetectorA);
            this.gbDetA.Location = new System.Drawing.Point(5, 2);
            this.gbDetA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbDetA.Name = "gbDetA";
            this.gbDetA.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbDetA.Size = new System.Drawing.Size(429, 419);
            this.gbDetA.TabIndex = 0;
            this.gbDetA.TabStop = false;
            this.gbDetA.Text = "Detetor A";

            this.plDetectorA.Location = new System.Drawing.Point(7, 25);
            this.plDetectorA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plDetectorA.Name = "plDetectorA";
            this.plDetectorA.Size = new System.Drawing.Size(416, 388);
            this.plDetectorA.TabIndex = 0;

            this.tpCarrier.Controls.Add(this.tabControl2);
            this.tpCarrier.Location = new System.Drawing.Point(4, 25);
            this.tpCarrier.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrier.Name = "tpCarrier";
            this.tpCarrier.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrier.Size = new System.Drawing.Size(876, 429);
            this.tpCarrier.TabIndex = 1;
            this.tpCarrier.Text = "Carrier";
            this.tpCarrier.UseVisualStyleBackColor = true;

            this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl2.Controls.Add(this.tpCarrA);
            this.tabControl2.Controls.Add(this.tpCarrB);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 2);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(870, 425);
            this.tabControl2.TabIndex = 5;

            this.tpCarrA.Location = new System.Drawing.Point(4, 4);
            this.tpCarrA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrA.Name = "tpCarrA";
            this.tpCarrA.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrA.Size = new System.Drawing.Size(862, 396);
            this.tpCarrA.TabIndex = 0;
            this.tpCarrA.Text = "CarrA";
            this.tpCarrA.UseVisualStyleBackColor = true;

            this.tpCarrB.Location = new System.Drawing.Point(4, 4);
            this.tpCarrB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrB.Name = "tpCarrB";
            this.tpCarrB.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpCarrB.Size = new System.Drawing.Size(862, 396);
            this.tpCarrB.TabIndex = 1;
            this.tpCarrB.Text = "CarrB";
            this.tpCarrB.UseVisualStyleBackColor = true;

            this.tpInlets.Controls.Add(this.gbInletsInjB);
            this.tpInlets.Controls.Add(this.gbInletsInjA);
            this.tpInlets.Location = new System.Drawing.Point(4, 25);
            this.tpInlets.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpInlets.Name = "tpInlets";
            this.tpInlets.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpInlets.Size = new System.Drawing.Size(876, 429);
            this.tpInlets.TabIndex = 4;
            this.tpInlets.Text = "Inlets";
            this.tpInlets.UseVisualStyleBackColor = true;

            this.gbInletsInjB.Controls.Add(this.plInletB);
            this.gbInletsInjB.Location = new System.Drawing.Point(411, 19);
            this.gbInletsInjB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbInletsInjB.Name = "gbInletsInjB";
            this.gbInletsInjB.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbInletsInjB.Size = new System.Drawing.Size(383, 372);
            this.gbInletsInjB.TabIndex = 2;
            this.gbInletsInjB.TabStop = false;
            this.gbInletsInjB.Text = "Injector B";

            this.plInletB.Location = new System.Drawing.Point(15, 24);
            this.plInletB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plInletB.Name = "plInletB";
            this.plInletB.Size = new System.Drawing.Size(349, 324);
            this.plInletB.TabIndex = 0;

            this.gbInletsInjA.Controls.Add(this.plInletA);
            this.gbInletsInjA.Location = new System.Drawing.Point(5, 19);
            this.gbInletsInjA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbInletsInjA.Name = "gbInletsInjA";
            this.gbInletsInjA.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbInletsInjA.Size = new System.Drawing.Size(383, 372);
            this.gbInletsInjA.TabIndex = 2;
            this.gbInletsInjA.TabStop = false;
            this.gbInletsInjA.Text = "Injector A";

            this.plInletA.Location = new System.Drawing.Point(15, 24);
            this.plInletA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plInletA.Name = "plInletA";
            this.plInletA.Size = new System.Drawing.Size(349, 324);
            this.plInletA.TabIndex = 0;

            this.tpOven.Controls.Add(this.dgvOvenRamp);
            this.tpOven.Controls.Add(this.gbOvenOven);
            this.tpOven.Controls.Add(this.gbOvenCryo);
            this.tpOven.Location = new System.Drawing.Point(4, 25);
            this.tpOven.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpOven.Name = "tpOven";
            this.tpOven.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpOven.Size = new System.Drawing.Size(876, 429);
            this.tpOven.TabIndex = 0;
            this.tpOven.Text = "Oven";
            this.tpOven.UseVisualStyleBackColor = true;

            this.dgvOvenRamp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOvenRamp.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvOvenRamp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOvenRamp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmOvenRampNo,
            this.clmOvenRampRate,
            this.clmOvenRampTemp,
            this.clmOvenRampHold});
            this.dgvOvenRamp.ContextMenuStrip = this.cmsRamp;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOvenRamp.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOvenRamp.Location = new System.Drawing.Point(13, 212);
            this.dgvOvenRamp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvOvenRamp.Name = "dgvOvenRamp";
            this.dgvOvenRamp.RowHeadersVisible = false;
            this.dgvOvenRamp.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvOvenRamp.RowTemplate.Height = 27;
            this.dgvOvenRamp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOvenRamp.Size = new System.Drawing.Size(541, 196);
            this.dgvOvenRamp.TabIndex = 3;
            this.dgvOvenRamp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvOvenRamp_CellValidating);
            this.dgvOvenRamp.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvOvenRamp_RowValidating);
            this.dgvOvenRamp.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvOvenRamp_UserAddedRow);

            this.clmOvenRampNo.FillWeight = 20F;
            this.clmOvenRampNo.HeaderText = "No";
            this.clmOvenRampNo.Name = "clmOvenRampNo";
            this.clmOvenRampNo.ReadOnly = true;

            this.clmOvenRampRate.HeaderText = "Rate";
            this.clmOvenRampRate.Name = "clmOvenRampRate";

            this.clmOvenRampTemp.HeaderText = "Temp";
            this.clmOvenRampTemp.Name = "clmOvenRampTemp";

            this.clmOvenRampHold.HeaderText = "Hold";
            this.clmOvenRampHold.Name = "clmOvenRampHold";

            this.gbOvenOven.Controls.Add(this.nudOvenEquilTime);
            this.gbOvenOven.Controls.Add(this.nudOvenMaxTemp);
            this.gbOvenOven.Controls.Add(this.lbOvenEquilTime);
            this.gbOvenOven.Controls.Add(this.lbOvenMaxTemp);
            this.gbOvenOven.Location = new System.Drawing.Point(283, 25);
            this.gbOvenOven.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOvenOven.Name = "gbOvenOven";
            this.gbOvenOven.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOvenOven.Size = new System.Drawing.Size(271, 182);
            this.gbOvenOven.TabIndex = 1;
            this.gbOvenOven.TabStop = false;
            this.gbOvenOven.Text = "Oven";

            this.nudOvenEquilTime.Location = new System.Drawing.Point(164, 92);
            this.nudOvenEquilTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudOvenEquilTime.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudOvenEquilTime.Name = "nudOvenEquilTime";
            this.nudOvenEquilTime.Size = new System.Drawing.Size(82, 25);
            this.nudOvenEquilTime.TabIndex = 2;
            this.nudOvenEquilTime.Validating += new System.ComponentModel.CancelEventHandler(this.nudOven_Validating);

            this.nudOvenMaxTemp.Location = new System.Drawing.Point(164, 46);
            this.nudOvenMaxTemp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudOvenMaxTemp.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudOvenMaxTemp.Name = "nudOvenMaxTemp";
            this.nudOvenMaxTemp.Size = new System.Drawing.Size(82, 25);
            this.nudOvenMaxTemp.TabIndex = 2;
            this.nudOvenMaxTemp.Validating += new System.ComponentModel.CancelEventHandler(this.nudOven_Validating);

            this.lbOvenEquilTime.AutoSize = true;
            this.lbOvenEquilTime.Location = new System.Drawing.Point(17, 98);
            this.lbOvenEquilTime.Name = "lbOvenEquilTime";
            this.lbOvenEquilTime.Size = new System.Drawing.Size(87, 15);
            this.lbOvenEquilTime.TabIndex = 0;
            this.lbOvenEquilTime.Text = "Equil Time";

            this.lbOvenMaxTemp.AutoSize = true;
            this.lbOvenMaxTemp.Location = new System.Drawing.Point(17, 52);
            this.lbOvenMaxTemp.Name = "lbOvenMaxTemp";
            this.lbOvenMaxTemp.Size = new System.Drawing.Size(71, 15);
            this.lbOvenMaxTemp.TabIndex = 0;
            this.lbOvenMaxTemp.Text = "Max Temp";

            this.gbOvenCryo.Controls.Add(this.cbOvenTimeout);
            this.gbOvenCryo.Controls.Add(this.nudOvenTimeout);
            this.gbOvenCryo.Controls.Add(this.nudOvenCutInTemp);
            this.gbOvenCryo.Controls.Add(this.cbOvenCoolant);
            this.gbOvenCryo.Controls.Add(this.lbOvenCutInTemp);
            this.gbOvenCryo.Controls.Add(this.lbOvenCoolant);
            this.gbOvenCryo.Location = new System.Drawing.Point(13, 25);
            this.gbOvenCryo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOvenCryo.Name = "gbOvenCryo";
            this.gbOvenCryo.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOvenCryo.Size = new System.Drawing.Size(264, 182);
            this.gbOvenCryo.TabIndex = 1;
            this.gbOvenCryo.TabStop = false;
            this.gbOvenCryo.Text = "Cryo";

            this.cbOvenTimeout.AutoSize = true;
            this.cbOvenTimeout.Location = new System.Drawing.Point(20, 135);
            this.cbOvenTimeout.Name = "cbOvenTimeout";
            this.cbOvenTimeout.Size = new System.Drawing.Size(85, 19);
            this.cbOvenTimeout.TabIndex = 3;
            this.cbOvenTimeout.Text = "Timeout";
            this.cbOvenTimeout.UseVisualStyleBackColor = true;
            this.cbOvenTimeout.CheckedChanged += new System.EventHandler(this.cbOvenTimeout_CheckedChanged);

            this.nudOvenTimeout.Location = new System.Drawing.Point(160, 134);
            this.nudOvenTimeout.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudOvenTimeout.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudOvenTimeout.Name = "nudOvenTimeout";
            this.nudOvenTimeout.Size = new System.Drawing.Size(83, 25);
            this.nudOvenTimeout.TabIndex = 2;
            this.nudOvenTimeout.Validating += new System.ComponentModel.CancelEventHandler(this.nudOven_Validating);

            this.nudOvenCutInTemp.Location = new System.Drawing.Point(160, 88);
            this.nudOvenCutInTemp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudOvenCutInTemp.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudOvenCutInTemp.Name = "nudOvenCutInTemp";
            this.nudOvenCutInTemp.Size = new System.Drawing.Size(83, 25);
            this.nudOvenCutInTemp.TabIndex = 2;
            this.nudOvenCutInTemp.Validating += new System.ComponentModel.CancelEventHandler(this.nudOven_Validating);

            this.cbOvenCoolant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOvenCoolant.FormattingEnabled = true;
            this.cbOvenCoolant.Location = new System.Drawing.Point(160, 42);
            this.cbOvenCoolant.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbOvenCoolant.Name = "cbOvenCoolant";
            this.cbOvenCoolant.Size = new System.Drawing.Size(85, 23);
            this.cbOvenCoolant.TabIndex = 1;

            this.lbOvenCutInTemp.AutoSize = true;
            this.lbOvenCutInTemp.Location = new System.Drawing.Point(17, 91);
            this.lbOvenCutInTemp.Name = "lbOvenCutInTemp";
            this.lbOvenCutInTemp.Size = new System.Drawing.Size(95, 15);
            this.lbOvenCutInTemp.TabIndex = 0;
            this.lbOvenCutInTemp.Text = "Cut-in Temp";

            this.lbOvenCoolant.AutoSize = true;
            this.lbOvenCoolant.Location = new System.Drawing.Point(17, 50);
            this.lbOvenCoolant.Name = "lbOvenCoolant";
            this.lbOvenCoolant.Size = new System.Drawing.Size(63, 15);
            this.lbOvenCoolant.TabIndex = 0;
            this.lbOvenCoolant.Text = "Coolant";

            this.tabControl1.Controls.Add(this.tpOven);
            this.tabControl1.Controls.Add(this.tpInlets);
            this.tabControl1.Controls.Add(this.tpCarrier);
            this.tabControl1.Controls.Add(this.tpDetectors);
            this.tabControl1.Controls.Add(this.tpEvent);
            this.tabControl1.Controls.Add(this.tpChannel);
            this.tabControl1.Location = new System.Drawing.Point(0, 2);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(884, 458);
            this.tabControl1.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSetAll);
            this.Controls.Add(this.btnSet);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "GCUC_Clarus";
            this.Size = new System.Drawing.Size(893, 528);
            this.cmsRamp.ResumeLayout(false);
            this.tpChannel.ResumeLayout(false);
            this.gbChannelRate.ResumeLayout(false);
            this.gbChannelRate.PerformLayout();
            this.tpEvent.ResumeLayout(false);
            this.gbEventValves.ResumeLayout(false);
            this.gbEventValves.PerformLayout();
            this.gbEventDefinedEvent.ResumeLayout(false);
            this.gbEventDefinedEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            this.tpDetectors.ResumeLayout(false);
            this.gbDetB.ResumeLayout(false);
            this.gbDetA.ResumeLayout(false);
            this.tpCarrier.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tpInlets.ResumeLayout(false);
            this.gbInletsInjB.ResumeLayout(false);
            this.gbInletsInjA.ResumeLayout(false);
            this.tpOven.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOvenRamp)).EndInit();
            this.gbOvenOven.ResumeLayout(false);
            this.gbOvenOven.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenEquilTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenMaxTemp)).EndInit();
            this.gbOvenCryo.ResumeLayout(false);
            this.gbOvenCryo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOvenCutInTemp)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnSetAll;
        private System.Windows.Forms.ContextMenuStrip cmsRamp;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TabPage tpChannel;
        private System.Windows.Forms.TabPage tpEvent;
        private System.Windows.Forms.GroupBox gbEventValves;
        private System.Windows.Forms.Label lbEventInitialSetting;
        private System.Windows.Forms.Label lbEventValve6;
        private System.Windows.Forms.Label lbEventValve5;
        private System.Windows.Forms.Label lbEventValve4;
        private System.Windows.Forms.Label lbEventValve3;
        private System.Windows.Forms.Label lbEventValve2;
        private System.Windows.Forms.Label lbEventValve1;
        private System.Windows.Forms.GroupBox gbEventDefinedEvent;
        private System.Windows.Forms.TabPage tpDetectors;
        private System.Windows.Forms.GroupBox gbDetB;
        private System.Windows.Forms.Panel plDetectorB;
        private System.Windows.Forms.GroupBox gbDetA;
        private System.Windows.Forms.Panel plDetectorA;
        private System.Windows.Forms.TabPage tpCarrier;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tpCarrB;
        private System.Windows.Forms.TabPage tpInlets;
        private System.Windows.Forms.GroupBox gbInletsInjB;
        private System.Windows.Forms.Panel plInletB;
        private System.Windows.Forms.GroupBox gbInletsInjA;
        private System.Windows.Forms.Panel plInletA;
        private System.Windows.Forms.TabPage tpOven;
        private System.Windows.Forms.DataGridView dgvOvenRamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOvenRampNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOvenRampRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOvenRampTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOvenRampHold;
        private System.Windows.Forms.GroupBox gbOvenOven;
        private System.Windows.Forms.NumericUpDown nudOvenEquilTime;
        private System.Windows.Forms.NumericUpDown nudOvenMaxTemp;
        private System.Windows.Forms.Label lbOvenEquilTime;
        private System.Windows.Forms.Label lbOvenMaxTemp;
        private System.Windows.Forms.GroupBox gbOvenCryo;
        private System.Windows.Forms.NumericUpDown nudOvenTimeout;
        private System.Windows.Forms.NumericUpDown nudOvenCutInTemp;
        private System.Windows.Forms.ComboBox cbOvenCoolant;
        private System.Windows.Forms.Label lbOvenCutInTemp;
        private System.Windows.Forms.Label lbOvenCoolant;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox gbChannelRate;
        private System.Windows.Forms.ComboBox cbChannelByPeak;
        private System.Windows.Forms.CheckBox cbEventValve6;
        private System.Windows.Forms.CheckBox cbEventValve5;
        private System.Windows.Forms.CheckBox cbEventValve4;
        private System.Windows.Forms.CheckBox cbEventValve3;
        private System.Windows.Forms.CheckBox cbEventValve2;
        private System.Windows.Forms.CheckBox cbEventValve1;
        private System.Windows.Forms.RadioButton rbChannelBySample;
        private System.Windows.Forms.ComboBox cbChannelBySample;
        private System.Windows.Forms.RadioButton rbChannelByPeak;
        private System.Windows.Forms.DataGridView dgvEvent;
        private System.Windows.Forms.CheckBox cbOvenTimeout;
        private System.Windows.Forms.TabPage tpCarrA;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEventNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEventEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEventValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEventTime;
        private System.Windows.Forms.CheckBox cbEventValue;
        private System.Windows.Forms.NumericUpDown nudEventValue;
        private System.Windows.Forms.NumericUpDown nudEventTime;
        private System.Windows.Forms.Button btnEventClearList;
        private System.Windows.Forms.Button btnEventReplace;
        private System.Windows.Forms.Button btnEventDelete;
        private System.Windows.Forms.Button btnEventAdd;
        private System.Windows.Forms.ComboBox cbEventEvent;
        private System.Windows.Forms.Label lbEventValue;
        private System.Windows.Forms.Label lbEventEvent;
        private System.Windows.Forms.Label lbEventTime;
    }
}
