/*
 * A modal dialog that edits one collection setting. The constructor localizes the texts, fills the
 * channel list and loads the passed object into the controls through ConvertToPage. Loading the
 * controls fires the change handlers, which enable only the controls that the selected mode,
 * condition and over-peak box make relevant. On OK, btnOk_Click builds a fresh object with
 * ConvertToData and checks that peak mode has a channel. Only if that check passes does it set
 * DialogResult. Cancel sets DialogResult and leaves the field untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using SzIDataService;
using CyroDor;
using SzCtrlP3000.Data;
using SzUtil;

namespace SzCtrlP3000.Win
{
    /// <summary>
    /// Edits one FCollectSeqParam. Mode is stored as 0 for time, 1 for volume and 2 for peak
    /// collection.
    /// </summary>
    public class FCollectParamDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Logger for this class; only btnOk_Click writes to it, logging the failure message and
        /// stack trace.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Member Fields
        /// <summary>
        /// Read by ConvertToPage and by the OK check. ConvertToData replaces it before validation,
        /// so after a rejected OK it holds the rejected control values rather than the original.
        /// </summary>
        FCollectSeqParam param;
        RadioButton rbTime;
        RadioButton rbVolume;
        RadioButton rbPeak;
        Label lbTime;
        Label lbVolume;
        Label lbCondition;
        Label lbSlope;
        Label lbStartThreshold;
        CheckBox cboxFullCollect;
        GroupBox gbChannel;
        ListBox lboxChannel;
        CheckBox cboxOverPeak;
        Button btnCancel;
        Button btnOk;
        Label lbEndThreadshold;
        NumericUpDown nudTime;
        NumericUpDown nudVolume;
        NumericUpDown nudStartThreshold;
        NumericUpDown nudEndThreshold;
        NumericUpDown nudSlope;
        ComboBox cbCondition;
        NumericUpDown nudOverPeak;
        #endregion
        #region Properties
        /// <summary>
        /// アプリケーションで使用するリソースの寿命を管理します
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the object passed to the constructor until OK is pressed. After that it holds a
        /// newly built object, so the caller's original is never modified.
        /// </summary>
        public FCollectSeqParam NewParam
        {
            // Returns the field itself, so after Cancel it is the same object the caller passed
            // in.
            get { return param; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// [Ctor]既定の状態でフォーム上に表示するコントロールを追加。
        /// </summary>
		public FCollectParamDlg()
        {
            // この呼び出しは、 Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// [Ctor]パラメータ付きの初期化
        /// </summary>
        /// <param name="param">設定情報の初期値</param>
        /// <param name="channels">検出系チャンネル</param>
        public FCollectParamDlg(FCollectSeqParam param, WinSignal[] channels)
        {
            // Every control field is created here, so all assignments below depend on this running
            // first.
            InitializeComponent();

            // Unit suffixes such as [min] are appended after the Lang.PS call, so only the caption
            // part goes through it.
            this.rbTime.Text = Lang.PS("按时间收集");
            this.rbVolume.Text = Lang.PS("按体积收集");
            this.rbPeak.Text = Lang.PS("按峰收集");
            this.lbTime.Text = Lang.PS("间隔") + "[min]";
            this.lbVolume.Text = Lang.PS("体积") + "[mL]";
            this.lbCondition.Text = Lang.PS("条件");
            this.lbSlope.Text = Lang.PS("斜率") + "[mAu/min]";
            this.lbStartThreshold.Text = Lang.PS("开始阈值") + "[mAu]";
            this.lbEndThreadshold.Text = Lang.PS("结束阈值") + "[mAu]";
            this.cboxOverPeak.Text = Lang.PS("超出不判峰") + "[mAu]";
            this.cboxFullCollect.Text = Lang.PS("全收集");
            this.gbChannel.Text = Lang.PS("请选择收集通道");
            // The order of these two items defines the stored Condition: index 0 is the first item
            // and index 1 the second. Index 1 is the value the slope-enabling checks test for.
            this.cbCondition.Items.Add(Lang.PS("阈值"));
            this.cbCondition.Items.Add(Lang.PS("阈值和斜率"));
            this.btnOk.Text = Lang.PS("确定");
            this.btnCancel.Text = Lang.PS("取消");

            // The channel names must be loaded before ConvertToPage runs, or the saved channel
            // cannot be selected.
            this.lboxChannel.Items.Clear();
            // The list holds channel Name strings only, so the saved Channel is matched later by
            // its name.
            for (int i = 0; i < channels.Length; i++) this.lboxChannel.Items.Add(channels[i].Name);

            // The reference is stored without copying. ConvertToPage only reads it.
            this.param = param;
            // This must come after the condition items are added, because setting SelectedIndex to
            // an index that does not exist throws.
            ConvertToPage();
        }
        #endregion

        #region Member Methods
        /// <summary>
        /// Every field is read from the controls, including fields whose controls are disabled for
        /// the chosen mode.
        /// </summary>
        private void ConvertToData()
        {
            // A new instance each time, so the object given to the constructor is never written
            // to.
            param = new FCollectSeqParam();
            // Anything other than time or volume maps to 2. For example, after loading a Mode of 5
            // with no radio button checked, pressing OK stores peak mode.
            param.Mode = rbTime.Checked ? 0 : rbVolume.Checked ? 1 : 2;
            // The decimal value becomes a float, so a value such as 0.01 is stored as the nearest
            // float, not exactly.
            param.TimeMin = (float)nudTime.Value;
            param.Volume = (float)nudVolume.Value;
            // This is -1 when no condition is selected.
            param.Condition = cbCondition.SelectedIndex;
            param.StartThreshold = (float)nudStartThreshold.Value;
            param.EndThreshold = (float)nudEndThreshold.Value;
            param.Slope = (float)nudSlope.Value;
            param.OverPeak = (float)nudOverPeak.Value;
            param.IsOverPeak = cboxOverPeak.Checked;
            param.IsFullCollect = cboxFullCollect.Checked;
            // Concatenating with an empty string turns a missing selection into an empty string,
            // not null.
            param.Channel = "" + lboxChannel.SelectedItem;
        }

        /// <summary>
        /// If Mode is outside 0–2, no radio button becomes checked and the mode-dependent enabling
        /// is never applied.
        /// </summary>
        private void ConvertToPage()
        {
            // Each assignment that changes a radio button fires rbMode_CheckedChanged, so the
            // enabled state follows whichever button ends up checked.
            rbTime.Checked = param.Mode == 0;
            rbVolume.Checked = param.Mode == 1;
            rbPeak.Checked = param.Mode == 2;
            // A value outside the control's Minimum or Maximum makes this assignment throw.
            nudTime.Value = Convert.ToDecimal(param.TimeMin);
            nudVolume.Value = Convert.ToDecimal(param.Volume);
            // Valid values are -1, 0 (threshold) and 1 (threshold and slope). Any other value
            // throws.
            cbCondition.SelectedIndex = param.Condition;
            nudStartThreshold.Value = Convert.ToDecimal(param.StartThreshold);
            nudEndThreshold.Value = Convert.ToDecimal(param.EndThreshold);
            nudSlope.Value = Convert.ToDecimal(param.Slope);
            nudOverPeak.Value = Convert.ToDecimal(param.OverPeak);
            // The over-peak handler runs here only if the value actually changes. The mode handler
            // has already computed the same state.
            cboxOverPeak.Checked = param.IsOverPeak;
            cboxFullCollect.Checked = param.IsFullCollect;
            // A name not in the list leaves nothing selected.
            lboxChannel.SelectedItem = param.Channel;
        }
        #endregion

        #region Control Event
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs before validation, so the field is replaced even when the check below
                // rejects the input.
                ConvertToData();
                // Only peak mode requires a channel. Throwing here leaves DialogResult unset, so
                // the dialog stays open after the message.
                if (param.Mode == 2 && (this.param.Channel == null || this.param.Channel.Equals(string.Empty))) throw new Exception(Lang.PS("通道不能为空"));
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The user sees only the message. The stack trace goes to the log alone.
                MessageBox.Show(ex.Message);
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void rbMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Example: peak mode with condition index 0 and over-peak unchecked disables time and
            // volume. It enables condition, both thresholds, full collect and the channel group,
            // and it disables slope and the over-peak value.
            nudTime.Enabled = rbTime.Checked;
            nudVolume.Enabled = rbVolume.Checked;
            cboxFullCollect.Enabled = gbChannel.Enabled = rbPeak.Checked;
            cbCondition.Enabled = nudStartThreshold.Enabled = nudEndThreshold.Enabled = cboxOverPeak.Enabled = nudOverPeak.Enabled = rbPeak.Checked;

            // These two lines must follow the group assignment above, which enables nudOverPeak
            // unconditionally.
            nudSlope.Enabled = rbPeak.Checked && cbCondition.SelectedIndex == 1;
            nudOverPeak.Enabled = rbPeak.Checked && cboxOverPeak.Checked;
        }

        /// <summary>
        /// During ConvertToPage, this handler runs after the mode handlers and recomputes the slope
        /// state from the loaded condition.
        /// </summary>
        private void cbCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Slope input is usable only in peak mode with the second condition item (threshold
            // and slope) selected.
            nudSlope.Enabled = rbPeak.Checked && cbCondition.SelectedIndex == 1;
        }

        private void cboxOverPeak_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking the box disables its value even in peak mode, but the value is still read
            // in ConvertToData.
            nudOverPeak.Enabled = rbPeak.Checked && cboxOverPeak.Checked;
        }
        #endregion
        /// <summary> 
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent in this form never assigns components, so this check stays false
            // here and only base.Dispose does work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        // メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更してください。 
        // コード エディタでは、変更できません。
        private void InitializeComponent()
        {
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.rbVolume = new System.Windows.Forms.RadioButton();
            this.rbPeak = new System.Windows.Forms.RadioButton();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbVolume = new System.Windows.Forms.Label();
            this.lbCondition = new System.Windows.Forms.Label();
            this.lbSlope = new System.Windows.Forms.Label();
            this.lbStartThreshold = new System.Windows.Forms.Label();
            this.cboxFullCollect = new System.Windows.Forms.CheckBox();
            this.gbChannel = new System.Windows.Forms.GroupBox();
            this.lboxChannel = new System.Windows.Forms.ListBox();
            this.cboxOverPeak = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lbEndThreadshold = new System.Windows.Forms.Label();
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            this.nudVolume = new System.Windows.Forms.NumericUpDown();
            this.nudStartThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudEndThreshold = new System.Windows.Forms.NumericUpDown();
            this.nudSlope = new System.Windows.Forms.NumericUpDown();
            this.cbCondition = new System.Windows.Forms.ComboBox();
            this.nudOverPeak = new System.Windows.Forms.NumericUpDown();
            this.gbChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOverPeak)).BeginInit();
            this.SuspendLayout();
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Location = new System.Drawing.Point(29, 32);
            this.rbTime.Margin = new System.Windows.Forms.Padding(4);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(60, 19);
            this.rbTime.TabIndex = 0;
            this.rbTime.TabStop = true;
            this.rbTime.Text = "Time";
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // rbVolume
            // 
            this.rbVolume.AutoSize = true;
            this.rbVolume.Location = new System.Drawing.Point(29, 75);
            this.rbVolume.Margin = new System.Windows.Forms.Padding(4);
            this.rbVolume.Name = "rbVolume";
            this.rbVolume.Size = new System.Drawing.Size(76, 19);
            this.rbVolume.TabIndex = 0;
            this.rbVolume.TabStop = true;
            this.rbVolume.Text = "Volume";
            this.rbVolume.UseVisualStyleBackColor = true;
            this.rbVolume.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // rbPeak
            // 
            this.rbPeak.AutoSize = true;
            this.rbPeak.Location = new System.Drawing.Point(29, 118);
            this.rbPeak.Margin = new System.Windows.Forms.Padding(4);
            this.rbPeak.Name = "rbPeak";
            this.rbPeak.Size = new System.Drawing.Size(60, 19);
            this.rbPeak.TabIndex = 0;
            this.rbPeak.TabStop = true;
            this.rbPeak.Text = "Peak";
            this.rbPeak.UseVisualStyleBackColor = true;
            this.rbPeak.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(144, 32);
            this.lbTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(39, 15);
            this.lbTime.TabIndex = 1;
            this.lbTime.Text = "Time";
            // 
            // lbVolume
            // 
            this.lbVolume.AutoSize = true;
            this.lbVolume.Location = new System.Drawing.Point(144, 79);
            this.lbVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVolume.Name = "lbVolume";
            this.lbVolume.Size = new System.Drawing.Size(55, 15);
            this.lbVolume.TabIndex = 1;
            this.lbVolume.Text = "Volume";
            // 
            // lbCondition
            // 
            this.lbCondition.AutoSize = true;
            this.lbCondition.Location = new System.Drawing.Point(144, 120);
            this.lbCondition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCondition.Name = "lbCondition";
            this.lbCondition.Size = new System.Drawing.Size(79, 15);
            this.lbCondition.TabIndex = 1;
            this.lbCondition.Text = "Condition";
            // 
            // lbSlope
            // 
            this.lbSlope.AutoSize = true;
            this.lbSlope.Location = new System.Drawing.Point(144, 159);
            this.lbSlope.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSlope.Name = "lbSlope";
            this.lbSlope.Size = new System.Drawing.Size(47, 15);
            this.lbSlope.TabIndex = 1;
            this.lbSlope.Text = "Slope";
            // 
            // lbStartThreshold
            // 
            this.lbStartThreshold.AutoSize = true;
            this.lbStartThreshold.Location = new System.Drawing.Point(405, 120);
            this.lbStartThreshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbStartThreshold.Name = "lbStartThreshold";
            this.lbStartThreshold.Size = new System.Drawing.Size(119, 15);
            this.lbStartThreshold.TabIndex = 1;
            this.lbStartThreshold.Text = "StartThreshold";
            // 
            // cboxFullCollect
            // 
            this.cboxFullCollect.AutoSize = true;
            this.cboxFullCollect.Location = new System.Drawing.Point(147, 244);
            this.cboxFullCollect.Margin = new System.Windows.Forms.Padding(4);
            this.cboxFullCollect.Name = "cboxFullCollect";
            this.cboxFullCollect.Size = new System.Drawing.Size(117, 19);
            this.cboxFullCollect.TabIndex = 2;
            this.cboxFullCollect.Text = "FullCollect";
            this.cboxFullCollect.UseVisualStyleBackColor = true;
            // 
            // gbChannel
            // 
            this.gbChannel.Controls.Add(this.lboxChannel);
            this.gbChannel.Location = new System.Drawing.Point(147, 280);
            this.gbChannel.Margin = new System.Windows.Forms.Padding(4);
            this.gbChannel.Name = "gbChannel";
            this.gbChannel.Padding = new System.Windows.Forms.Padding(4);
            this.gbChannel.Size = new System.Drawing.Size(423, 152);
            this.gbChannel.TabIndex = 3;
            this.gbChannel.TabStop = false;
            this.gbChannel.Text = "Channel";
            // 
            // lboxChannel
            // 
            this.lboxChannel.FormattingEnabled = true;
            this.lboxChannel.ItemHeight = 15;
            this.lboxChannel.Location = new System.Drawing.Point(8, 25);
            this.lboxChannel.Margin = new System.Windows.Forms.Padding(4);
            this.lboxChannel.Name = "lboxChannel";
            this.lboxChannel.Size = new System.Drawing.Size(405, 109);
            this.lboxChannel.TabIndex = 0;
            // 
            // cboxOverPeak
            // 
            this.cboxOverPeak.AutoSize = true;
            this.cboxOverPeak.Location = new System.Drawing.Point(147, 204);
            this.cboxOverPeak.Margin = new System.Windows.Forms.Padding(4);
            this.cboxOverPeak.Name = "cboxOverPeak";
            this.cboxOverPeak.Size = new System.Drawing.Size(93, 19);
            this.cboxOverPeak.TabIndex = 2;
            this.cboxOverPeak.Text = "OverPeak";
            this.cboxOverPeak.UseVisualStyleBackColor = true;
            this.cboxOverPeak.CheckedChanged += new System.EventHandler(this.cboxOverPeak_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(349, 449);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(188, 449);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 29);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbEndThreadshold
            // 
            this.lbEndThreadshold.AutoSize = true;
            this.lbEndThreadshold.Location = new System.Drawing.Point(405, 159);
            this.lbEndThreadshold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbEndThreadshold.Name = "lbEndThreadshold";
            this.lbEndThreadshold.Size = new System.Drawing.Size(119, 15);
            this.lbEndThreadshold.TabIndex = 1;
            this.lbEndThreadshold.Text = "EndThreadshold";
            // 
            // nudTime
            // 
            this.nudTime.DecimalPlaces = 2;
            this.nudTime.Location = new System.Drawing.Point(292, 32);
            this.nudTime.Margin = new System.Windows.Forms.Padding(4);
            this.nudTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(105, 25);
            this.nudTime.TabIndex = 5;
            this.nudTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // nudVolume
            // 
            this.nudVolume.DecimalPlaces = 2;
            this.nudVolume.Location = new System.Drawing.Point(292, 75);
            this.nudVolume.Margin = new System.Windows.Forms.Padding(4);
            this.nudVolume.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudVolume.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new System.Drawing.Size(105, 25);
            this.nudVolume.TabIndex = 5;
            this.nudVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // nudStartThreshold
            // 
            this.nudStartThreshold.DecimalPlaces = 2;
            this.nudStartThreshold.Location = new System.Drawing.Point(532, 114);
            this.nudStartThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.nudStartThreshold.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudStartThreshold.Name = "nudStartThreshold";
            this.nudStartThreshold.Size = new System.Drawing.Size(105, 25);
            this.nudStartThreshold.TabIndex = 5;
            // 
            // nudEndThreshold
            // 
            this.nudEndThreshold.DecimalPlaces = 2;
            this.nudEndThreshold.Location = new System.Drawing.Point(532, 156);
            this.nudEndThreshold.Margin = new System.Windows.Forms.Padding(4);
            this.nudEndThreshold.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudEndThreshold.Name = "nudEndThreshold";
            this.nudEndThreshold.Size = new System.Drawing.Size(105, 25);
            this.nudEndThreshold.TabIndex = 5;
            // 
            // nudSlope
            // 
            this.nudSlope.DecimalPlaces = 2;
            this.nudSlope.Location = new System.Drawing.Point(292, 156);
            this.nudSlope.Margin = new System.Windows.Forms.Padding(4);
            this.nudSlope.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudSlope.Name = "nudSlope";
            this.nudSlope.Size = new System.Drawing.Size(105, 25);
            this.nudSlope.TabIndex = 5;
            // 
            // cbCondition
            // 
            this.cbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCondition.FormattingEnabled = true;
            this.cbCondition.Location = new System.Drawing.Point(292, 118);
            this.cbCondition.Margin = new System.Windows.Forms.Padding(4);
            this.cbCondition.Name = "cbCondition";
            this.cbCondition.Size = new System.Drawing.Size(104, 23);
            this.cbCondition.TabIndex = 6;
            this.cbCondition.SelectedIndexChanged += new System.EventHandler(this.cbCondition_SelectedIndexChanged);
            // 
            // nudOverPeak
            // 
            this.nudOverPeak.DecimalPlaces = 2;
            this.nudOverPeak.Location = new System.Drawing.Point(292, 201);
            this.nudOverPeak.Margin = new System.Windows.Forms.Padding(4);
            this.nudOverPeak.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudOverPeak.Name = "nudOverPeak";
            this.nudOverPeak.Size = new System.Drawing.Size(105, 25);
            this.nudOverPeak.TabIndex = 5;
            // 
            // FCollectParamDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 492);
            this.Controls.Add(this.cbCondition);
            this.Controls.Add(this.nudSlope);
            this.Controls.Add(this.nudEndThreshold);
            this.Controls.Add(this.nudOverPeak);
            this.Controls.Add(this.nudStartThreshold);
            this.Controls.Add(this.nudVolume);
            this.Controls.Add(this.nudTime);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbChannel);
            this.Controls.Add(this.cboxOverPeak);
            this.Controls.Add(this.cboxFullCollect);
            this.Controls.Add(this.lbEndThreadshold);
            this.Controls.Add(this.lbStartThreshold);
            this.Controls.Add(this.lbSlope);
            this.Controls.Add(this.lbCondition);
            this.Controls.Add(this.lbVolume);
            this.Controls.Add(this.lbTime);
            this.Controls.Add(this.rbPeak);
            this.Controls.Add(this.rbVolume);
            this.Controls.Add(this.rbTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FCollectParamDlg";
            this.Text = "FCollectParamDlg";
            this.gbChannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOverPeak)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
