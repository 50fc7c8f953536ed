namespace FenreLia.Win
{
    partial class ASmplMoveMixDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbMoveMix = new System.Windows.Forms.TabControl();
            this.tpMove = new System.Windows.Forms.TabPage();
            this.btnMvOk = new System.Windows.Forms.Button();
            this.nudMvAirGap = new System.Windows.Forms.NumericUpDown();
            this.lbMvAirGap = new System.Windows.Forms.Label();
            this.nudMvDelayTime = new System.Windows.Forms.NumericUpDown();
            this.lbMvDelayTime = new System.Windows.Forms.Label();
            this.cbkMvWash = new System.Windows.Forms.CheckBox();
            this.gbMvTar = new System.Windows.Forms.GroupBox();
            this.btnMvTar = new System.Windows.Forms.Button();
            this.cbMvOutLiquidSpeed = new System.Windows.Forms.ComboBox();
            this.nudMvOutLiquidVolume = new System.Windows.Forms.NumericUpDown();
            this.lbMvTar = new System.Windows.Forms.Label();
            this.lbMvOutLiquidSpeed = new System.Windows.Forms.Label();
            this.lbMvOutLiquidVolume = new System.Windows.Forms.Label();
            this.gbMvWash = new System.Windows.Forms.GroupBox();
            this.nudMvWashVolume = new System.Windows.Forms.NumericUpDown();
            this.lbMvWashVolume = new System.Windows.Forms.Label();
            this.nudMvPump = new System.Windows.Forms.NumericUpDown();
            this.lbMvPump = new System.Windows.Forms.Label();
            this.gbMvCur = new System.Windows.Forms.GroupBox();
            this.btnMvCur = new System.Windows.Forms.Button();
            this.cbMvInLiquidSpeed = new System.Windows.Forms.ComboBox();
            this.nudMvInLiquidVolume = new System.Windows.Forms.NumericUpDown();
            this.lbMvCur = new System.Windows.Forms.Label();
            this.lbMvInLiquidSpeed = new System.Windows.Forms.Label();
            this.lbMvInLiquidVolume = new System.Windows.Forms.Label();
            this.cbkMvWashP = new System.Windows.Forms.CheckBox();
            this.tpMix = new System.Windows.Forms.TabPage();
            this.btnMxTar = new System.Windows.Forms.Button();
            this.btnMxOk = new System.Windows.Forms.Button();
            this.nudMxAirGap = new System.Windows.Forms.NumericUpDown();
            this.lbMxAirGap = new System.Windows.Forms.Label();
            this.nudMxDelayTime = new System.Windows.Forms.NumericUpDown();
            this.nudMxCount = new System.Windows.Forms.NumericUpDown();
            this.lbMxDelayTime = new System.Windows.Forms.Label();
            this.cbkMxWash = new System.Windows.Forms.CheckBox();
            this.lbMxCount = new System.Windows.Forms.Label();
            this.gbMxWash = new System.Windows.Forms.GroupBox();
            this.nudMxWashVolume = new System.Windows.Forms.NumericUpDown();
            this.lbMxWashVolume = new System.Windows.Forms.Label();
            this.nudMxPump = new System.Windows.Forms.NumericUpDown();
            this.lbMxPump = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbMxInLiquidSpeed = new System.Windows.Forms.ComboBox();
            this.nudMxInLiquidVolume = new System.Windows.Forms.NumericUpDown();
            this.lbMxInLiquidSpeed = new System.Windows.Forms.Label();
            this.lbMxInLiquidVolume = new System.Windows.Forms.Label();
            this.lbMxOutLiquidSpeed = new System.Windows.Forms.Label();
            this.lbMxTar = new System.Windows.Forms.Label();
            this.cbMxOutLiquidSpeed = new System.Windows.Forms.ComboBox();
            this.tpWait = new System.Windows.Forms.TabPage();
            this.btnWtOk = new System.Windows.Forms.Button();
            this.nudWtWaitTime = new System.Windows.Forms.NumericUpDown();
            this.lbWtWaitTime = new System.Windows.Forms.Label();
            this.tbMoveMix.SuspendLayout();
            this.tpMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvAirGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvDelayTime)).BeginInit();
            this.gbMvTar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvOutLiquidVolume)).BeginInit();
            this.gbMvWash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvWashVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvPump)).BeginInit();
            this.gbMvCur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvInLiquidVolume)).BeginInit();
            this.tpMix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxAirGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxCount)).BeginInit();
            this.gbMxWash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxWashVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxPump)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxInLiquidVolume)).BeginInit();
            this.tpWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWtWaitTime)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMoveMix
            // 
            this.tbMoveMix.Controls.Add(this.tpMove);
            this.tbMoveMix.Controls.Add(this.tpMix);
            this.tbMoveMix.Controls.Add(this.tpWait);
            this.tbMoveMix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMoveMix.Location = new System.Drawing.Point(0, 0);
            this.tbMoveMix.Name = "tbMoveMix";
            this.tbMoveMix.SelectedIndex = 0;
            this.tbMoveMix.Size = new System.Drawing.Size(766, 522);
            this.tbMoveMix.TabIndex = 0;
            // 
            // tpMove
            // 
            this.tpMove.Controls.Add(this.btnMvOk);
            this.tpMove.Controls.Add(this.nudMvAirGap);
            this.tpMove.Controls.Add(this.lbMvAirGap);
            this.tpMove.Controls.Add(this.nudMvDelayTime);
            this.tpMove.Controls.Add(this.lbMvDelayTime);
            this.tpMove.Controls.Add(this.cbkMvWash);
            this.tpMove.Controls.Add(this.gbMvTar);
            this.tpMove.Controls.Add(this.gbMvWash);
            this.tpMove.Controls.Add(this.gbMvCur);
            this.tpMove.Location = new System.Drawing.Point(4, 25);
            this.tpMove.Name = "tpMove";
            this.tpMove.Padding = new System.Windows.Forms.Padding(3);
            this.tpMove.Size = new System.Drawing.Size(758, 493);
            this.tpMove.TabIndex = 0;
            this.tpMove.Text = "Move";
            this.tpMove.UseVisualStyleBackColor = true;
            // 
            // btnMvOk
            // 
            this.btnMvOk.Location = new System.Drawing.Point(326, 437);
            this.btnMvOk.Name = "btnMvOk";
            this.btnMvOk.Size = new System.Drawing.Size(127, 33);
            this.btnMvOk.TabIndex = 5;
            this.btnMvOk.Text = "Ok";
            this.btnMvOk.UseVisualStyleBackColor = true;
            this.btnMvOk.Click += new System.EventHandler(this.btnMvOk_Click);
            // 
            // nudMvAirGap
            // 
            this.nudMvAirGap.Location = new System.Drawing.Point(550, 270);
            this.nudMvAirGap.Name = "nudMvAirGap";
            this.nudMvAirGap.Size = new System.Drawing.Size(120, 25);
            this.nudMvAirGap.TabIndex = 2;
            // 
            // lbMvAirGap
            // 
            this.lbMvAirGap.AutoSize = true;
            this.lbMvAirGap.Location = new System.Drawing.Point(389, 272);
            this.lbMvAirGap.Name = "lbMvAirGap";
            this.lbMvAirGap.Size = new System.Drawing.Size(55, 15);
            this.lbMvAirGap.TabIndex = 0;
            this.lbMvAirGap.Text = "AirGap";
            // 
            // nudMvDelayTime
            // 
            this.nudMvDelayTime.Location = new System.Drawing.Point(550, 224);
            this.nudMvDelayTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMvDelayTime.Name = "nudMvDelayTime";
            this.nudMvDelayTime.Size = new System.Drawing.Size(120, 25);
            this.nudMvDelayTime.TabIndex = 2;
            // 
            // lbMvDelayTime
            // 
            this.lbMvDelayTime.AutoSize = true;
            this.lbMvDelayTime.Location = new System.Drawing.Point(389, 226);
            this.lbMvDelayTime.Name = "lbMvDelayTime";
            this.lbMvDelayTime.Size = new System.Drawing.Size(79, 15);
            this.lbMvDelayTime.TabIndex = 0;
            this.lbMvDelayTime.Text = "DelayTime";
            // 
            // cbkMvWash
            // 
            this.cbkMvWash.AutoSize = true;
            this.cbkMvWash.Location = new System.Drawing.Point(366, 36);
            this.cbkMvWash.Name = "cbkMvWash";
            this.cbkMvWash.Size = new System.Drawing.Size(61, 19);
            this.cbkMvWash.TabIndex = 4;
            this.cbkMvWash.Text = "Wash";
            this.cbkMvWash.UseVisualStyleBackColor = true;
            this.cbkMvWash.CheckedChanged += new System.EventHandler(this.cbkMvWash_CheckedChanged);
            // 
            // gbMvTar
            // 
            this.gbMvTar.Controls.Add(this.btnMvTar);
            this.gbMvTar.Controls.Add(this.cbMvOutLiquidSpeed);
            this.gbMvTar.Controls.Add(this.nudMvOutLiquidVolume);
            this.gbMvTar.Controls.Add(this.lbMvTar);
            this.gbMvTar.Controls.Add(this.lbMvOutLiquidSpeed);
            this.gbMvTar.Controls.Add(this.lbMvOutLiquidVolume);
            this.gbMvTar.Location = new System.Drawing.Point(22, 224);
            this.gbMvTar.Name = "gbMvTar";
            this.gbMvTar.Size = new System.Drawing.Size(328, 188);
            this.gbMvTar.TabIndex = 3;
            this.gbMvTar.TabStop = false;
            // 
            // btnMvTar
            // 
            this.btnMvTar.Location = new System.Drawing.Point(179, 32);
            this.btnMvTar.Name = "btnMvTar";
            this.btnMvTar.Size = new System.Drawing.Size(127, 28);
            this.btnMvTar.TabIndex = 5;
            this.btnMvTar.Text = "Tar";
            this.btnMvTar.UseVisualStyleBackColor = true;
            this.btnMvTar.Click += new System.EventHandler(this.btnMvTar_Click);
            // 
            // cbMvOutLiquidSpeed
            // 
            this.cbMvOutLiquidSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMvOutLiquidSpeed.FormattingEnabled = true;
            this.cbMvOutLiquidSpeed.Location = new System.Drawing.Point(179, 81);
            this.cbMvOutLiquidSpeed.Name = "cbMvOutLiquidSpeed";
            this.cbMvOutLiquidSpeed.Size = new System.Drawing.Size(121, 23);
            this.cbMvOutLiquidSpeed.TabIndex = 1;
            // 
            // nudMvOutLiquidVolume
            // 
            this.nudMvOutLiquidVolume.Location = new System.Drawing.Point(180, 129);
            this.nudMvOutLiquidVolume.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMvOutLiquidVolume.Name = "nudMvOutLiquidVolume";
            this.nudMvOutLiquidVolume.Size = new System.Drawing.Size(120, 25);
            this.nudMvOutLiquidVolume.TabIndex = 2;
            // 
            // lbMvTar
            // 
            this.lbMvTar.AutoSize = true;
            this.lbMvTar.Location = new System.Drawing.Point(21, 39);
            this.lbMvTar.Name = "lbMvTar";
            this.lbMvTar.Size = new System.Drawing.Size(31, 15);
            this.lbMvTar.TabIndex = 0;
            this.lbMvTar.Text = "Tar";
            // 
            // lbMvOutLiquidSpeed
            // 
            this.lbMvOutLiquidSpeed.AutoSize = true;
            this.lbMvOutLiquidSpeed.Location = new System.Drawing.Point(21, 84);
            this.lbMvOutLiquidSpeed.Name = "lbMvOutLiquidSpeed";
            this.lbMvOutLiquidSpeed.Size = new System.Drawing.Size(119, 15);
            this.lbMvOutLiquidSpeed.TabIndex = 0;
            this.lbMvOutLiquidSpeed.Text = "OutLiquidSpeed";
            // 
            // lbMvOutLiquidVolume
            // 
            this.lbMvOutLiquidVolume.AutoSize = true;
            this.lbMvOutLiquidVolume.Location = new System.Drawing.Point(21, 129);
            this.lbMvOutLiquidVolume.Name = "lbMvOutLiquidVolume";
            this.lbMvOutLiquidVolume.Size = new System.Drawing.Size(127, 15);
            this.lbMvOutLiquidVolume.TabIndex = 0;
            this.lbMvOutLiquidVolume.Text = "OutLiquidVolume";
            // 
            // gbMvWash
            // 
            this.gbMvWash.Controls.Add(this.nudMvWashVolume);
            this.gbMvWash.Controls.Add(this.lbMvWashVolume);
            this.gbMvWash.Controls.Add(this.nudMvPump);
            this.gbMvWash.Controls.Add(this.lbMvPump);
            this.gbMvWash.Location = new System.Drawing.Point(366, 72);
            this.gbMvWash.Name = "gbMvWash";
            this.gbMvWash.Size = new System.Drawing.Size(328, 127);
            this.gbMvWash.TabIndex = 3;
            this.gbMvWash.TabStop = false;
            // 
            // nudMvWashVolume
            // 
            this.nudMvWashVolume.Location = new System.Drawing.Point(184, 37);
            this.nudMvWashVolume.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudMvWashVolume.Name = "nudMvWashVolume";
            this.nudMvWashVolume.Size = new System.Drawing.Size(120, 25);
            this.nudMvWashVolume.TabIndex = 2;
            // 
            // lbMvWashVolume
            // 
            this.lbMvWashVolume.AutoSize = true;
            this.lbMvWashVolume.Location = new System.Drawing.Point(23, 39);
            this.lbMvWashVolume.Name = "lbMvWashVolume";
            this.lbMvWashVolume.Size = new System.Drawing.Size(87, 15);
            this.lbMvWashVolume.TabIndex = 0;
            this.lbMvWashVolume.Text = "WashVolume";
            // 
            // nudMvPump
            // 
            this.nudMvPump.Location = new System.Drawing.Point(184, 80);
            this.nudMvPump.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMvPump.Name = "nudMvPump";
            this.nudMvPump.Size = new System.Drawing.Size(120, 25);
            this.nudMvPump.TabIndex = 2;
            // 
            // lbMvPump
            // 
            this.lbMvPump.AutoSize = true;
            this.lbMvPump.Location = new System.Drawing.Point(23, 82);
            this.lbMvPump.Name = "lbMvPump";
            this.lbMvPump.Size = new System.Drawing.Size(39, 15);
            this.lbMvPump.TabIndex = 0;
            this.lbMvPump.Text = "Pump";
            // 
            // gbMvCur
            // 
            this.gbMvCur.Controls.Add(this.btnMvCur);
            this.gbMvCur.Controls.Add(this.cbMvInLiquidSpeed);
            this.gbMvCur.Controls.Add(this.nudMvInLiquidVolume);
            this.gbMvCur.Controls.Add(this.lbMvCur);
            this.gbMvCur.Controls.Add(this.lbMvInLiquidSpeed);
            this.gbMvCur.Controls.Add(this.lbMvInLiquidVolume);
            this.gbMvCur.Controls.Add(this.cbkMvWashP);
            this.gbMvCur.Location = new System.Drawing.Point(22, 23);
            this.gbMvCur.Name = "gbMvCur";
            this.gbMvCur.Size = new System.Drawing.Size(328, 176);
            this.gbMvCur.TabIndex = 3;
            this.gbMvCur.TabStop = false;
            // 
            // btnMvCur
            // 
            this.btnMvCur.Location = new System.Drawing.Point(97, 33);
            this.btnMvCur.Name = "btnMvCur";
            this.btnMvCur.Size = new System.Drawing.Size(127, 28);
            this.btnMvCur.TabIndex = 5;
            this.btnMvCur.Text = "Cur";
            this.btnMvCur.UseVisualStyleBackColor = true;
            this.btnMvCur.Click += new System.EventHandler(this.btnMvCur_Click);
            // 
            // cbMvInLiquidSpeed
            // 
            this.cbMvInLiquidSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMvInLiquidSpeed.FormattingEnabled = true;
            this.cbMvInLiquidSpeed.Location = new System.Drawing.Point(179, 81);
            this.cbMvInLiquidSpeed.Name = "cbMvInLiquidSpeed";
            this.cbMvInLiquidSpeed.Size = new System.Drawing.Size(121, 23);
            this.cbMvInLiquidSpeed.TabIndex = 1;
            // 
            // nudMvInLiquidVolume
            // 
            this.nudMvInLiquidVolume.Location = new System.Drawing.Point(180, 129);
            this.nudMvInLiquidVolume.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMvInLiquidVolume.Name = "nudMvInLiquidVolume";
            this.nudMvInLiquidVolume.Size = new System.Drawing.Size(120, 25);
            this.nudMvInLiquidVolume.TabIndex = 2;
            // 
            // lbMvCur
            // 
            this.lbMvCur.AutoSize = true;
            this.lbMvCur.Location = new System.Drawing.Point(21, 39);
            this.lbMvCur.Name = "lbMvCur";
            this.lbMvCur.Size = new System.Drawing.Size(31, 15);
            this.lbMvCur.TabIndex = 0;
            this.lbMvCur.Text = "Cur";
            // 
            // lbMvInLiquidSpeed
            // 
            this.lbMvInLiquidSpeed.AutoSize = true;
            this.lbMvInLiquidSpeed.Location = new System.Drawing.Point(21, 84);
            this.lbMvInLiquidSpeed.Name = "lbMvInLiquidSpeed";
            this.lbMvInLiquidSpeed.Size = new System.Drawing.Size(111, 15);
            this.lbMvInLiquidSpeed.TabIndex = 0;
            this.lbMvInLiquidSpeed.Text = "InLiquidSpeed";
            // 
            // lbMvInLiquidVolume
            // 
            this.lbMvInLiquidVolume.AutoSize = true;
            this.lbMvInLiquidVolume.Location = new System.Drawing.Point(21, 129);
            this.lbMvInLiquidVolume.Name = "lbMvInLiquidVolume";
            this.lbMvInLiquidVolume.Size = new System.Drawing.Size(119, 15);
            this.lbMvInLiquidVolume.TabIndex = 0;
            this.lbMvInLiquidVolume.Text = "InLiquidVolume";
            // 
            // cbkMvWashP
            // 
            this.cbkMvWashP.AutoSize = true;
            this.cbkMvWashP.Location = new System.Drawing.Point(239, 39);
            this.cbkMvWashP.Name = "cbkMvWashP";
            this.cbkMvWashP.Size = new System.Drawing.Size(61, 19);
            this.cbkMvWashP.TabIndex = 4;
            this.cbkMvWashP.Text = "Wash";
            this.cbkMvWashP.UseVisualStyleBackColor = true;
            this.cbkMvWashP.CheckedChanged += new System.EventHandler(this.cbkMvWashP_CheckedChanged);
            // 
            // tpMix
            // 
            this.tpMix.Controls.Add(this.btnMxTar);
            this.tpMix.Controls.Add(this.btnMxOk);
            this.tpMix.Controls.Add(this.nudMxAirGap);
            this.tpMix.Controls.Add(this.lbMxAirGap);
            this.tpMix.Controls.Add(this.nudMxDelayTime);
            this.tpMix.Controls.Add(this.nudMxCount);
            this.tpMix.Controls.Add(this.lbMxDelayTime);
            this.tpMix.Controls.Add(this.cbkMxWash);
            this.tpMix.Controls.Add(this.lbMxCount);
            this.tpMix.Controls.Add(this.gbMxWash);
            this.tpMix.Controls.Add(this.groupBox1);
            this.tpMix.Controls.Add(this.lbMxOutLiquidSpeed);
            this.tpMix.Controls.Add(this.lbMxTar);
            this.tpMix.Controls.Add(this.cbMxOutLiquidSpeed);
            this.tpMix.Location = new System.Drawing.Point(4, 25);
            this.tpMix.Name = "tpMix";
            this.tpMix.Padding = new System.Windows.Forms.Padding(3);
            this.tpMix.Size = new System.Drawing.Size(758, 493);
            this.tpMix.TabIndex = 1;
            this.tpMix.Text = "Mix";
            this.tpMix.UseVisualStyleBackColor = true;
            // 
            // btnMxTar
            // 
            this.btnMxTar.Location = new System.Drawing.Point(200, 37);
            this.btnMxTar.Name = "btnMxTar";
            this.btnMxTar.Size = new System.Drawing.Size(127, 28);
            this.btnMxTar.TabIndex = 10;
            this.btnMxTar.Text = "Tar";
            this.btnMxTar.UseVisualStyleBackColor = true;
            this.btnMxTar.Click += new System.EventHandler(this.btnMxTar_Click);
            // 
            // btnMxOk
            // 
            this.btnMxOk.Location = new System.Drawing.Point(321, 435);
            this.btnMxOk.Name = "btnMxOk";
            this.btnMxOk.Size = new System.Drawing.Size(127, 33);
            this.btnMxOk.TabIndex = 9;
            this.btnMxOk.Text = "Ok";
            this.btnMxOk.UseVisualStyleBackColor = true;
            this.btnMxOk.Click += new System.EventHandler(this.btnMxOk_Click);
            // 
            // nudMxAirGap
            // 
            this.nudMxAirGap.Location = new System.Drawing.Point(562, 315);
            this.nudMxAirGap.Name = "nudMxAirGap";
            this.nudMxAirGap.Size = new System.Drawing.Size(120, 25);
            this.nudMxAirGap.TabIndex = 8;
            // 
            // lbMxAirGap
            // 
            this.lbMxAirGap.AutoSize = true;
            this.lbMxAirGap.Location = new System.Drawing.Point(401, 317);
            this.lbMxAirGap.Name = "lbMxAirGap";
            this.lbMxAirGap.Size = new System.Drawing.Size(55, 15);
            this.lbMxAirGap.TabIndex = 7;
            this.lbMxAirGap.Text = "AirGap";
            // 
            // nudMxDelayTime
            // 
            this.nudMxDelayTime.Location = new System.Drawing.Point(562, 269);
            this.nudMxDelayTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMxDelayTime.Name = "nudMxDelayTime";
            this.nudMxDelayTime.Size = new System.Drawing.Size(120, 25);
            this.nudMxDelayTime.TabIndex = 2;
            // 
            // nudMxCount
            // 
            this.nudMxCount.Location = new System.Drawing.Point(562, 225);
            this.nudMxCount.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudMxCount.Name = "nudMxCount";
            this.nudMxCount.Size = new System.Drawing.Size(120, 25);
            this.nudMxCount.TabIndex = 2;
            // 
            // lbMxDelayTime
            // 
            this.lbMxDelayTime.AutoSize = true;
            this.lbMxDelayTime.Location = new System.Drawing.Point(401, 273);
            this.lbMxDelayTime.Name = "lbMxDelayTime";
            this.lbMxDelayTime.Size = new System.Drawing.Size(79, 15);
            this.lbMxDelayTime.TabIndex = 0;
            this.lbMxDelayTime.Text = "DelayTime";
            // 
            // cbkMxWash
            // 
            this.cbkMxWash.AutoSize = true;
            this.cbkMxWash.Location = new System.Drawing.Point(378, 37);
            this.cbkMxWash.Name = "cbkMxWash";
            this.cbkMxWash.Size = new System.Drawing.Size(61, 19);
            this.cbkMxWash.TabIndex = 6;
            this.cbkMxWash.Text = "Wash";
            this.cbkMxWash.UseVisualStyleBackColor = true;
            this.cbkMxWash.CheckedChanged += new System.EventHandler(this.cbkMxWash_CheckedChanged);
            // 
            // lbMxCount
            // 
            this.lbMxCount.AutoSize = true;
            this.lbMxCount.Location = new System.Drawing.Point(401, 229);
            this.lbMxCount.Name = "lbMxCount";
            this.lbMxCount.Size = new System.Drawing.Size(47, 15);
            this.lbMxCount.TabIndex = 0;
            this.lbMxCount.Text = "Count";
            // 
            // gbMxWash
            // 
            this.gbMxWash.Controls.Add(this.nudMxWashVolume);
            this.gbMxWash.Controls.Add(this.lbMxWashVolume);
            this.gbMxWash.Controls.Add(this.nudMxPump);
            this.gbMxWash.Controls.Add(this.lbMxPump);
            this.gbMxWash.Location = new System.Drawing.Point(378, 67);
            this.gbMxWash.Name = "gbMxWash";
            this.gbMxWash.Size = new System.Drawing.Size(328, 140);
            this.gbMxWash.TabIndex = 5;
            this.gbMxWash.TabStop = false;
            // 
            // nudMxWashVolume
            // 
            this.nudMxWashVolume.Location = new System.Drawing.Point(184, 37);
            this.nudMxWashVolume.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudMxWashVolume.Name = "nudMxWashVolume";
            this.nudMxWashVolume.Size = new System.Drawing.Size(120, 25);
            this.nudMxWashVolume.TabIndex = 2;
            // 
            // lbMxWashVolume
            // 
            this.lbMxWashVolume.AutoSize = true;
            this.lbMxWashVolume.Location = new System.Drawing.Point(23, 39);
            this.lbMxWashVolume.Name = "lbMxWashVolume";
            this.lbMxWashVolume.Size = new System.Drawing.Size(87, 15);
            this.lbMxWashVolume.TabIndex = 0;
            this.lbMxWashVolume.Text = "WashVolume";
            // 
            // nudMxPump
            // 
            this.nudMxPump.Location = new System.Drawing.Point(184, 80);
            this.nudMxPump.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMxPump.Name = "nudMxPump";
            this.nudMxPump.Size = new System.Drawing.Size(120, 25);
            this.nudMxPump.TabIndex = 2;
            // 
            // lbMxPump
            // 
            this.lbMxPump.AutoSize = true;
            this.lbMxPump.Location = new System.Drawing.Point(23, 82);
            this.lbMxPump.Name = "lbMxPump";
            this.lbMxPump.Size = new System.Drawing.Size(39, 15);
            this.lbMxPump.TabIndex = 0;
            this.lbMxPump.Text = "Pump";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbMxInLiquidSpeed);
            this.groupBox1.Controls.Add(this.nudMxInLiquidVolume);
            this.groupBox1.Controls.Add(this.lbMxInLiquidSpeed);
            this.groupBox1.Controls.Add(this.lbMxInLiquidVolume);
            this.groupBox1.Location = new System.Drawing.Point(24, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 140);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // cbMxInLiquidSpeed
            // 
            this.cbMxInLiquidSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMxInLiquidSpeed.FormattingEnabled = true;
            this.cbMxInLiquidSpeed.Location = new System.Drawing.Point(175, 39);
            this.cbMxInLiquidSpeed.Name = "cbMxInLiquidSpeed";
            this.cbMxInLiquidSpeed.Size = new System.Drawing.Size(121, 23);
            this.cbMxInLiquidSpeed.TabIndex = 1;
            // 
            // nudMxInLiquidVolume
            // 
            this.nudMxInLiquidVolume.Location = new System.Drawing.Point(176, 87);
            this.nudMxInLiquidVolume.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMxInLiquidVolume.Name = "nudMxInLiquidVolume";
            this.nudMxInLiquidVolume.Size = new System.Drawing.Size(120, 25);
            this.nudMxInLiquidVolume.TabIndex = 2;
            // 
            // lbMxInLiquidSpeed
            // 
            this.lbMxInLiquidSpeed.AutoSize = true;
            this.lbMxInLiquidSpeed.Location = new System.Drawing.Point(17, 42);
            this.lbMxInLiquidSpeed.Name = "lbMxInLiquidSpeed";
            this.lbMxInLiquidSpeed.Size = new System.Drawing.Size(111, 15);
            this.lbMxInLiquidSpeed.TabIndex = 0;
            this.lbMxInLiquidSpeed.Text = "InLiquidSpeed";
            // 
            // lbMxInLiquidVolume
            // 
            this.lbMxInLiquidVolume.AutoSize = true;
            this.lbMxInLiquidVolume.Location = new System.Drawing.Point(17, 87);
            this.lbMxInLiquidVolume.Name = "lbMxInLiquidVolume";
            this.lbMxInLiquidVolume.Size = new System.Drawing.Size(119, 15);
            this.lbMxInLiquidVolume.TabIndex = 0;
            this.lbMxInLiquidVolume.Text = "InLiquidVolume";
            // 
            // lbMxOutLiquidSpeed
            // 
            this.lbMxOutLiquidSpeed.AutoSize = true;
            this.lbMxOutLiquidSpeed.Location = new System.Drawing.Point(41, 230);
            this.lbMxOutLiquidSpeed.Name = "lbMxOutLiquidSpeed";
            this.lbMxOutLiquidSpeed.Size = new System.Drawing.Size(119, 15);
            this.lbMxOutLiquidSpeed.TabIndex = 2;
            this.lbMxOutLiquidSpeed.Text = "OutLiquidSpeed";
            // 
            // lbMxTar
            // 
            this.lbMxTar.AutoSize = true;
            this.lbMxTar.Location = new System.Drawing.Point(41, 41);
            this.lbMxTar.Name = "lbMxTar";
            this.lbMxTar.Size = new System.Drawing.Size(31, 15);
            this.lbMxTar.TabIndex = 2;
            this.lbMxTar.Text = "Tar";
            // 
            // cbMxOutLiquidSpeed
            // 
            this.cbMxOutLiquidSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMxOutLiquidSpeed.FormattingEnabled = true;
            this.cbMxOutLiquidSpeed.Location = new System.Drawing.Point(199, 227);
            this.cbMxOutLiquidSpeed.Name = "cbMxOutLiquidSpeed";
            this.cbMxOutLiquidSpeed.Size = new System.Drawing.Size(121, 23);
            this.cbMxOutLiquidSpeed.TabIndex = 3;
            // 
            // tpWait
            // 
            this.tpWait.Controls.Add(this.btnWtOk);
            this.tpWait.Controls.Add(this.nudWtWaitTime);
            this.tpWait.Controls.Add(this.lbWtWaitTime);
            this.tpWait.Location = new System.Drawing.Point(4, 25);
            this.tpWait.Name = "tpWait";
            this.tpWait.Padding = new System.Windows.Forms.Padding(3);
            this.tpWait.Size = new System.Drawing.Size(758, 493);
            this.tpWait.TabIndex = 2;
            this.tpWait.Text = "Wait";
            this.tpWait.UseVisualStyleBackColor = true;
            // 
            // btnWtOk
            // 
            this.btnWtOk.Location = new System.Drawing.Point(326, 435);
            this.btnWtOk.Name = "btnWtOk";
            this.btnWtOk.Size = new System.Drawing.Size(127, 33);
            this.btnWtOk.TabIndex = 6;
            this.btnWtOk.Text = "Ok";
            this.btnWtOk.UseVisualStyleBackColor = true;
            this.btnWtOk.Click += new System.EventHandler(this.btnWtOk_Click);
            // 
            // nudWtWaitTime
            // 
            this.nudWtWaitTime.DecimalPlaces = 1;
            this.nudWtWaitTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudWtWaitTime.Location = new System.Drawing.Point(205, 61);
            this.nudWtWaitTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudWtWaitTime.Name = "nudWtWaitTime";
            this.nudWtWaitTime.Size = new System.Drawing.Size(120, 25);
            this.nudWtWaitTime.TabIndex = 4;
            // 
            // lbWtWaitTime
            // 
            this.lbWtWaitTime.AutoSize = true;
            this.lbWtWaitTime.Location = new System.Drawing.Point(44, 63);
            this.lbWtWaitTime.Name = "lbWtWaitTime";
            this.lbWtWaitTime.Size = new System.Drawing.Size(71, 15);
            this.lbWtWaitTime.TabIndex = 3;
            this.lbWtWaitTime.Text = "WaitTime";
            // 
            // ASmplMoveMixDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 522);
            this.Controls.Add(this.tbMoveMix);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ASmplMoveMixDlg";
            this.Text = "ASmplMoveMixDlg";
            this.tbMoveMix.ResumeLayout(false);
            this.tpMove.ResumeLayout(false);
            this.tpMove.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvAirGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvDelayTime)).EndInit();
            this.gbMvTar.ResumeLayout(false);
            this.gbMvTar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvOutLiquidVolume)).EndInit();
            this.gbMvWash.ResumeLayout(false);
            this.gbMvWash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvWashVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvPump)).EndInit();
            this.gbMvCur.ResumeLayout(false);
            this.gbMvCur.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMvInLiquidVolume)).EndInit();
            this.tpMix.ResumeLayout(false);
            this.tpMix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxAirGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxCount)).EndInit();
            this.gbMxWash.ResumeLayout(false);
            this.gbMxWash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxWashVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxPump)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMxInLiquidVolume)).EndInit();
            this.tpWait.ResumeLayout(false);
            this.tpWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWtWaitTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbMoveMix;
        private System.Windows.Forms.TabPage tpMove;
        private System.Windows.Forms.TabPage tpMix;
        private System.Windows.Forms.TabPage tpWait;
        private System.Windows.Forms.Label lbMvCur;
        private System.Windows.Forms.ComboBox cbMvInLiquidSpeed;
        private System.Windows.Forms.Label lbMvInLiquidSpeed;
        private System.Windows.Forms.Label lbMvInLiquidVolume;
        private System.Windows.Forms.NumericUpDown nudMvInLiquidVolume;
        private System.Windows.Forms.GroupBox gbMvTar;
        private System.Windows.Forms.ComboBox cbMvOutLiquidSpeed;
        private System.Windows.Forms.NumericUpDown nudMvOutLiquidVolume;
        private System.Windows.Forms.Label lbMvTar;
        private System.Windows.Forms.Label lbMvOutLiquidSpeed;
        private System.Windows.Forms.Label lbMvOutLiquidVolume;
        private System.Windows.Forms.GroupBox gbMvCur;
        private System.Windows.Forms.GroupBox gbMvWash;
        private System.Windows.Forms.NumericUpDown nudMvPump;
        private System.Windows.Forms.Label lbMvPump;
        private System.Windows.Forms.CheckBox cbkMvWash;
        private System.Windows.Forms.NumericUpDown nudMvWashVolume;
        private System.Windows.Forms.Label lbMvWashVolume;
        private System.Windows.Forms.NumericUpDown nudMvAirGap;
        private System.Windows.Forms.Label lbMvAirGap;
        private System.Windows.Forms.NumericUpDown nudMvDelayTime;
        private System.Windows.Forms.Label lbMvDelayTime;
        private System.Windows.Forms.Button btnMvOk;
        private System.Windows.Forms.NumericUpDown nudWtWaitTime;
        private System.Windows.Forms.Label lbWtWaitTime;
        private System.Windows.Forms.Button btnWtOk;
        private System.Windows.Forms.NumericUpDown nudMxDelayTime;
        private System.Windows.Forms.NumericUpDown nudMxCount;
        private System.Windows.Forms.Label lbMxDelayTime;
        private System.Windows.Forms.CheckBox cbkMxWash;
        private System.Windows.Forms.Label lbMxCount;
        private System.Windows.Forms.GroupBox gbMxWash;
        private System.Windows.Forms.NumericUpDown nudMxWashVolume;
        private System.Windows.Forms.Label lbMxWashVolume;
        private System.Windows.Forms.NumericUpDown nudMxPump;
        private System.Windows.Forms.Label lbMxPump;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbMxInLiquidSpeed;
        private System.Windows.Forms.NumericUpDown nudMxInLiquidVolume;
        private System.Windows.Forms.Label lbMxInLiquidSpeed;
        private System.Windows.Forms.Label lbMxInLiquidVolume;
        private System.Windows.Forms.Label lbMxOutLiquidSpeed;
        private System.Windows.Forms.Label lbMxTar;
        private System.Windows.Forms.ComboBox cbMxOutLiquidSpeed;
        private System.Windows.Forms.NumericUpDown nudMxAirGap;
        private System.Windows.Forms.Label lbMxAirGap;
        private System.Windows.Forms.Button btnMxOk;
        private System.Windows.Forms.CheckBox cbkMvWashP;
        private System.Windows.Forms.Button btnMvCur;
        private System.Windows.Forms.Button btnMvTar;
        private System.Windows.Forms.Button btnMxTar;
    }
}
