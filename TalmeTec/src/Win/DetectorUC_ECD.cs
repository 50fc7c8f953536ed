/*
 * Shows and edits the settings of an ECD detector, moving them between the controls and a
 * DetectorECDData object. ConvertToPage fills the three combo boxes from the data's option arrays
 * and then selects the stored values, either directly or through Invoke on each control.
 * ConvertToDetectorBaseData reads the controls back into a new DetectorECDData. The three numeric
 * boxes share one Validating handler that hands the value to the first entry of the base class's
 * ctrls list as IUCGC_Clarus, and cancels the edit when that call throws.
 */
using log4net;
using TalmeTec.Data;
using SelbeRo.CtrlUC;
using SzUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalmeTec.Win
{
    /// <summary>详细的检测器Clarus的控件组 ECD </summary>
    public partial class DetectorUC_ECD : DetectorUC
    {
        /// <summary>日志变量</summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 变量
        #region 控件
        /// <summary>
        /// Created and laid out by InitializeComponent in the designer part; cbDetAttenuation and
        /// nudDetOffset sit inside gbDetINT, and nudDetMakUp sits inside gbDetGases.
        /// </summary>
        private CheckBox cbDetAutozeroOn;
        private ComboBox cbDetRange;
        private ComboBox cbDetTimeConstant;
        private NumericUpDown nudDetTemp;
        private GroupBox gbDetINT;
        private NumericUpDown nudDetOffset;
        private Label lbDetAttenuation;
        private Label lbDetOffset;
        private Label lbDetAutozero;
        private Label lbDetTimeConstant;
        private Label lbDetRange;
        private Label lbDetTemp;
        private NumericUpDown nudDetMakUp;
        private Label lbDetMakeUp;
        private GroupBox gbDetGases;
        private ComboBox cbDetAttenuation;
        #endregion
        #endregion
        #region 构造与析构
        /// <summary>构造</summary>
        public DetectorUC_ECD()
        {
            // Only builds the controls, so DetType and the translated label texts stay unset.
            this.InitializeComponent();
        }
        /// <summary>构造</summary>
        /// <param name="ctrls">UC IGC 控件集合</param>
        public DetectorUC_ECD(List<IUCCtrl> ctrls) : base(ctrls)
        {
            this.InitializeComponent();
            // The label texts below are looked up through Lang.PS and replace the text set by
            // InitializeComponent.
            this.DetType = "ECD";
            this.lbDetTemp.Text = SzUtil.Lang.PS("温度") + "[℃]";
            this.lbDetRange.Text = SzUtil.Lang.PS("量程");
            this.lbDetTimeConstant.Text = SzUtil.Lang.PS("时间常数");
            this.lbDetAutozero.Text = SzUtil.Lang.PS("自动归零");
            this.lbDetAttenuation.Text = SzUtil.Lang.PS("衰减");
            this.lbDetAutozero.Text = SzUtil.Lang.PS("自动归零");
            this.lbDetOffset.Text = SzUtil.Lang.PS("偏移");
            this.lbDetMakeUp.Text = SzUtil.Lang.PS("补偿") + "[mL/min]";
            this.cbDetAutozeroOn.Text = SzUtil.Lang.PS("开");
            this.gbDetGases.Text = SzUtil.Lang.PS("气体");
        }
        #endregion
        #region 属性
        #endregion
        #region 方法
        #region 公有
        /// <summary>UC界面转换为 DetectorBaseData 数据</summary>
        public override DetectorBaseData ConvertToDetectorBaseData()
        {
            // The casts unbox SelectedItem, so each combo box must hold boxed float items (int for
            // attenuation) as ConvertToPage adds them; an empty selection makes the cast throw.
            DetectorECDData dd = new DetectorECDData();
            dd.Temp = (float)nudDetTemp.Value;
            dd.Range = (float)cbDetRange.SelectedItem;
            dd.TimeConstant = (float)cbDetTimeConstant.SelectedItem;
            dd.Autozero = cbDetAutozeroOn.Checked;
            dd.GasesMakeUp = (float)nudDetMakUp.Value;
            dd.Attenuation = (int)cbDetAttenuation.SelectedItem;
            dd.Offset = (float)nudDetOffset.Value;
            // The analog output value is carried only in the group box caption, which
            // ConvertToPage sets from the data.
            dd.AnalogOutput = this.gbDetINT.Text;
            return dd;
        }
        /// <summary>把 DetectorBaseData 数据显示到UC界面</summary>
        /// <param name="dbd">DetectorBaseData 数据</param>
        public override void ConvertToPage(DetectorBaseData dbd, bool invoke)
        {
            // Data that is not DetectorECDData gives null here, and the first member access below
            // throws.
            var t = dbd as DetectorECDData;
            // With invoke true, each control is updated through its own Invoke call, which runs
            // the delegate on the control's UI thread and waits for it.
            if (invoke)
            {
                // Items are refilled before the selection is set, because a DropDownList only
                // selects a value found in Items; the match uses Equals, so for Ranges {1, 10,
                // 100} and Range 10 the box selects index 1.
                cbDetRange.Invoke(new EventHandler(delegate {
                    cbDetRange.Items.Clear();
                    for (int i = 0; i < t.Ranges.Length; i++) cbDetRange.Items.Add(t.Ranges[i]);
                    cbDetRange.SelectedItem = t.Range; }));
                cbDetTimeConstant.Invoke(new EventHandler(delegate {
                    cbDetTimeConstant.Items.Clear();
                    for (int i = 0; i < t.TimeConstants.Length; i++) cbDetTimeConstant.Items.Add(t.TimeConstants[i]);
                    cbDetTimeConstant.SelectedItem = t.TimeConstant; }));
                cbDetAttenuation.Invoke(new EventHandler(delegate {
                    cbDetAttenuation.Items.Clear();
                    for (int i = 0; i < t.Attenuations.Length; i++) cbDetAttenuation.Items.Add(t.Attenuations[i]);
                    cbDetAttenuation.SelectedItem = t.Attenuation; }));

                // The float goes to decimal through its text form, so 350f becomes "350" and then
                // 350m; a value above the Maximum of 999 or below the default Minimum of 0 makes
                // the Value setter throw.
                nudDetTemp.Invoke(new EventHandler(delegate { nudDetTemp.Value = decimal.Parse(t.Temp.ToString()); }));
                
                cbDetAutozeroOn.Invoke(new EventHandler(delegate { cbDetAutozeroOn.Checked = t.Autozero; }));
                nudDetMakUp.Invoke(new EventHandler(delegate { nudDetMakUp.Value = decimal.Parse(t.GasesMakeUp.ToString()); }));

                nudDetOffset.Invoke(new EventHandler(delegate { nudDetOffset.Value = decimal.Parse(t.Offset.ToString()); }));
                gbDetINT.Invoke(new EventHandler(delegate { gbDetINT.Text = t.AnalogOutput; }));
            }
            else
            {
                // Same steps on the calling thread, with every list filled before any selection is
                // set.
                cbDetRange.Items.Clear();
                for (int i = 0; i < t.Ranges.Length; i++) cbDetRange.Items.Add(t.Ranges[i]);
                cbDetTimeConstant.Items.Clear();
                for (int i = 0; i < t.TimeConstants.Length; i++) cbDetTimeConstant.Items.Add(t.TimeConstants[i]);
                cbDetAttenuation.Items.Clear();
                for (int i = 0; i < t.Attenuations.Length; i++) cbDetAttenuation.Items.Add(t.Attenuations[i]);
                nudDetTemp.Value = decimal.Parse(t.Temp.ToString());

                cbDetRange.SelectedItem = t.Range;
                cbDetTimeConstant.SelectedItem = t.TimeConstant;
                cbDetAutozeroOn.Checked = t.Autozero;
                nudDetMakUp.Value = decimal.Parse(t.GasesMakeUp.ToString());
                cbDetAttenuation.SelectedItem = t.Attenuation;
                nudDetOffset.Value = decimal.Parse(t.Offset.ToString());
                gbDetINT.Text = t.AnalogOutput;
            }
        }
        #endregion
        #region 私有
        /// <summary>
        /// Handles Validating for nudDetTemp, nudDetMakUp and nudDetOffset, telling them apart by
        /// sender and passing the value to the matching check.
        /// </summary>
        private void nudDetector_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (sender == this.nudDetTemp)
                {
                    float param = (float)this.nudDetTemp.Value;
                    (this.ctrls[0] as IUCGC_Clarus).ValidateDetECDTemp(param);
                }
                else if (sender == this.nudDetMakUp)
                {
                    float param = (float)this.nudDetMakUp.Value;
                    (this.ctrls[0] as IUCGC_Clarus).ValidateDetECDMakUp(param);
                }
                else if (sender == this.nudDetOffset)
                {
                    float param = (float)this.nudDetOffset.Value;
                    (this.ctrls[0] as IUCGC_Clarus).ValidateDetECDOffset(param);
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps focus in the numeric box, so the user must correct the value
                // before leaving it; the message is logged with its stack trace and shown.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
