/*
 * A modal dialog for collection parameters: the parameterized constructor localizes labels, lists
 * the channel names and copies the given FCollectSeqParam into the controls through ConvertToPage.
 * Changes to the radio buttons and the condition box enable only the inputs that belong to the
 * chosen mode. On OK, ConvertToData builds a fresh parameter object from the controls, and
 * NewParam exposes it. On Cancel, NewParam still returns the object that was passed in.
 */
using System;
using System.Windows.Forms;

namespace SzCtrlFC.Win
{
    /// <summary>
    /// 收集参数配置页面
    /// </summary>
    public partial class FCollectParamDlg : Form
    {
        /// <summary>
        /// 参数
        /// </summary>
        private SzCtrlFC.Data.FCollectSeqParam param = null;

        /// <summary>
        /// 新参数
        /// </summary>
        public SzCtrlFC.Data.FCollectSeqParam NewParam
        {
            // Holds the constructor argument until OK is pressed; with the parameterless
            // constructor it stays null until then.
            get { return this.param; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FCollectParamDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="channels">色谱输入通道</param>
        public FCollectParamDlg(SzCtrlFC.Data.FCollectSeqParam param, CyroDor.WinSignal[] channels)
        {
            // Localization and list filling must come before ConvertToPage, because setting
            // cbCondition.SelectedIndex needs its two items to exist.
            this.InitializeComponent();

            // 多语言
            this.rbTime.Text = SzUtil.Lang.PS("按时间收集");
            this.rbVolume.Text = SzUtil.Lang.PS("按体积收集");
            this.rbPeak.Text = SzUtil.Lang.PS("按峰收集");
            this.lbTime.Text = SzUtil.Lang.PS("收集时间") + "[min]";
            this.lbVolume.Text = SzUtil.Lang.PS("收集体积") + "[mL]";
            this.lbCondition.Text = SzUtil.Lang.PS("条件");
            this.lbSlope.Text = SzUtil.Lang.PS("斜率") + "[mAu/min]";
            this.lbStartThreshold.Text = SzUtil.Lang.PS("开始阈值") + "[mAu]";
            this.lbEndThreadshold.Text = SzUtil.Lang.PS("结束阈值") + "[mAu]";
            this.gbChannel.Text = SzUtil.Lang.PS("请选择收集通道");
            // Item order sets the stored Condition value: index 0 is threshold only, index 1 is
            // threshold and slope.
            this.cbCondition.Items.Add(SzUtil.Lang.PS("阈值"));
            this.cbCondition.Items.Add(SzUtil.Lang.PS("阈值和斜率"));
            this.btnOk.Text = SzUtil.Lang.PS("确定");
            this.btnCancel.Text = SzUtil.Lang.PS("取消");

            // 通道
            this.lboxChannel.Items.Clear();
            for (int i = 0; i < channels.Length; i++)
            {
                this.lboxChannel.Items.Add(channels[i].Name);
            }

            // 参数
            this.param = param;
            // param must be non-null here, because ConvertToPage reads its members directly.
            this.ConvertToPage();
        }

        /// <summary>
        /// 转换到数据
        /// </summary>
        private void ConvertToData()
        {
            this.param = new SzCtrlFC.Data.FCollectSeqParam();
            // Mode is 0 for time, 1 for volume and 2 for peak; if no radio button is checked, the
            // result also falls to 2.
            this.param.Mode = this.rbTime.Checked ? 0 : (this.rbVolume.Checked ? 1 : 2);
            this.param.TimeMin = (float)this.nudTime.Value;
            this.param.Volume = (float)this.nudVolume.Value;
            this.param.Condition = this.cbCondition.SelectedIndex;
            this.param.StartThreshold = (float)this.nudStartThreshold.Value;
            this.param.EndThreshold = (float)this.nudEndThreshold.Value;
            this.param.Slope = (float)this.nudSlope.Value;
            // Channel is stored by display name and becomes null when no list entry is selected.
            this.param.Channel = this.lboxChannel.SelectedItem == null ? null : this.lboxChannel.SelectedItem.ToString();
        }

        /// <summary>
        /// 转换到界面
        /// </summary>
        private void ConvertToPage()
        {
            // Setting Checked raises rbMode_CheckedChanged, so control enabling follows the loaded
            // mode without a separate call.
            this.rbTime.Checked = this.param.Mode == 0;
            this.rbVolume.Checked = this.param.Mode == 1;
            this.rbPeak.Checked = this.param.Mode == 2;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the stored value lies
            // outside the Minimum and Maximum set in the designer.
            this.nudTime.Value = Convert.ToDecimal(this.param.TimeMin);
            this.nudVolume.Value = Convert.ToDecimal(this.param.Volume);
            // Condition must be -1, 0 or 1, otherwise this assignment throws; assigning a new
            // index raises cbCondition_SelectedIndexChanged and refreshes nudSlope.
            this.cbCondition.SelectedIndex = this.param.Condition;
            this.nudStartThreshold.Value = Convert.ToDecimal(this.param.StartThreshold);
            this.nudEndThreshold.Value = Convert.ToDecimal(this.param.EndThreshold);
            this.nudSlope.Value = Convert.ToDecimal(this.param.Slope);
            this.lboxChannel.SelectedItem = this.param.Channel;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.ConvertToData();
            // Setting DialogResult closes a dialog opened with ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 模式变化
        /// </summary>
        private void rbMode_CheckedChanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler, so it runs for the button being
            // unchecked as well as the one being checked.
            this.nudTime.Enabled = this.rbTime.Checked;
            this.nudVolume.Enabled = this.rbVolume.Checked;
            this.cbCondition.Enabled = this.nudStartThreshold.Enabled = this.nudEndThreshold.Enabled = this.gbChannel.Enabled = this.rbPeak.Checked;
            // Slope is editable only in peak mode with condition index 1, for example Peak plus
            // threshold and slope.
            this.nudSlope.Enabled = this.rbPeak.Checked && this.cbCondition.SelectedIndex == 1;
        }

        /// <summary>
        /// 条件变化
        /// </summary>
        private void cbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.nudSlope.Enabled = this.rbPeak.Checked && this.cbCondition.SelectedIndex == 1;
        }
    }
}
