/*
 * Settings page for the FPD detector: it moves values between a DetectorFPDData object and its
 * numeric boxes, combo boxes, checkbox and group captions. ConvertToPage fills each combo box's
 * choices from the data's arrays and then selects the current value. ConvertToDetectorBaseData
 * reads the controls back into a new object. Five numeric boxes share one Validating handler,
 * which passes the entered value to the first entry of the inherited ctrls list and cancels
 * validation if that check throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using TalmeTec.Data;
using log4net;
using System.Reflection;
using SzUtil;

namespace TalmeTec.Win
{
    public partial class DetectorUC_FPD : DetectorUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DetectorUC_FPD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets DetType and swaps the designer captions for text from
        /// Lang.PS, adding unit suffixes; the parameterless one keeps the designer texts and a null
        /// ctrls.
        /// </summary>
        public DetectorUC_FPD(List<IUCCtrl> ctrls)
            : base(ctrls)
        {
            InitializeComponent();
            DetType = "FPD";
            this.lbDetTemp.Text = Lang.PS("温度") + "[℃]";
            this.lbDetRange.Text = Lang.PS("量程");
            this.lbDetTimeConstant.Text = Lang.PS("时间常数");
            this.lbDetAutozero.Text = Lang.PS("自动归零");
            this.lbDetAttenuation.Text = Lang.PS("衰减");
            this.lbDetAutozero.Text = Lang.PS("自动归零");
            this.lbDetOffset.Text = Lang.PS("偏移");
            this.lbDetAir.Text = Lang.PS("空气")+"[mL/min]";
            this.lbDetH2.Text = Lang.PS("氢气")+"[mL/min]";
            this.cbDetAutozeroOn.Text = Lang.PS("开");
            this.gbDetGases.Text = Lang.PS("气体");
           
        }


        /// <summary>
        /// Each field comes straight from one control. The numeric boxes give decimals that are
        /// narrowed to float.
        /// </summary>
        public override DetectorBaseData ConvertToDetectorBaseData()
        {
            DetectorFPDData ret = new DetectorFPDData();
            ret.Temp = (float)nudDetTemp.Value;
            // The casts need a selected item of the same boxed type the lists were filled with,
            // float here and int for attenuation; a null or different selection throws.
            ret.Range = (float)cbDetRange.SelectedItem;
            ret.TimeConstant = (float)cbDetTimeConstant.SelectedItem;
            ret.Autozero = cbDetAutozeroOn.Checked;
            ret.GasesAir = (float)nudDetAir.Value;
            ret.GasesH2 = (float)nudDetH2.Value;
            ret.Offset = (float)nudDetOffset.Value;
            ret.Attenuation = (int)(cbDetAttenuation.SelectedItem);
            // Reads back the caption that ConvertToPage wrote, so the analog output value
            // round-trips through the group box title.
            ret.AnalogOutput = gbDetINT.Text;
            return ret;
        }

        /// <summary>
        /// dbd must be a DetectorFPDData, since the "as" cast gives null for any other type and
        /// every step below dereferences data.
        /// </summary>
        public override void ConvertToPage(DetectorBaseData dbd,bool invoke)
        {
          DetectorFPDData data  = dbd as DetectorFPDData;

            // When true, each control is updated through its own Invoke, which runs the delegate
            // on the control's UI thread and waits for it to finish.
            if (invoke)
            {
                // The list is cleared and refilled before selecting, so the selection can only
                // match a value from the new Ranges array; a boxed float matches by equal value.
                cbDetRange.Invoke(new EventHandler(delegate //[FPD量程2]
                {
                    cbDetRange.Items.Clear();
                    for (int i = 0; i < data.Ranges.Length; i++)
                        cbDetRange.Items.Add(data.Ranges[i]);
                    cbDetRange.SelectedItem = data.Range;
                }));

                cbDetTimeConstant.Invoke(new EventHandler(delegate //[FPD时间常数2]
                {
                    cbDetTimeConstant.Items.Clear();
                    for (int i = 0; i < data.TimeConstants.Length; i++)
                        cbDetTimeConstant.Items.Add(data.TimeConstants[i]);
                    cbDetTimeConstant.SelectedItem = data.TimeConstant;
                }));

                cbDetAttenuation.Invoke(new EventHandler(delegate //[FPD衰减]
                {
                    cbDetAttenuation.Items.Clear();
                    for (int i = 0; i < data.Attenuations.Length; i++)
                        cbDetAttenuation.Items.Add(data.Attenuations[i]);
                    cbDetAttenuation.SelectedItem = data.Attenuation;
                }));

                nudDetTemp.Invoke(new EventHandler(delegate  //[FPD温度]
                {
                    // The float goes through its string form into a decimal. The Value setter
                    // needs the result within the box's limits, 0 to 999 here, or it throws.
                    nudDetTemp.Value = decimal.Parse("" + data.Temp);
                }));

                cbDetAutozeroOn.Invoke(new EventHandler(delegate //[FPD自动归零]
                {
                    cbDetAutozeroOn.Checked = data.Autozero;
                }));

                nudDetAir.Invoke(new EventHandler(delegate  //[FPD气体 空气]
                {
                    nudDetAir.Value = decimal.Parse("" + data.GasesAir);
                }));

                nudDetH2.Invoke(new EventHandler(delegate  //[FPD气体 氢气]
                {
                    nudDetH2.Value = decimal.Parse("" + data.GasesH2);
                }));

                nudDetOffset.Invoke(new EventHandler(delegate  //[FPD偏移]
                {
                    nudDetOffset.Value = decimal.Parse("" + data.Offset);
                }));

                gbDetINT.Invoke(new EventHandler(delegate  //[FPD 模拟输出INT]
                {
                    gbDetINT.Text = data.AnalogOutput;
                }));


            }
            else
            {
                // Same steps as above without marshalling, for callers already on the UI thread;
                // all three lists are filled before any selection is made.
                cbDetRange.Items.Clear();
                for (int i = 0; i < data.Ranges.Length; i++)
                    cbDetRange.Items.Add(data.Ranges[i]);

                cbDetTimeConstant.Items.Clear();
                for (int i = 0; i < data.TimeConstants.Length; i++)
                    cbDetTimeConstant.Items.Add(data.TimeConstants[i]);

                cbDetAttenuation.Items.Clear();
                for (int i = 0; i < data.Attenuations.Length; i++)
                    cbDetAttenuation.Items.Add(data.Attenuations[i]);

                nudDetTemp.Value = decimal.Parse("" + data.Temp);
                cbDetRange.SelectedItem = data.Range;
                cbDetTimeConstant.SelectedItem = data.TimeConstant;
                cbDetAutozeroOn.Checked = data.Autozero;
                nudDetAir.Value = decimal.Parse("" + data.GasesAir);
                nudDetH2.Value = decimal.Parse("" + data.GasesH2);
                cbDetAttenuation.SelectedItem = data.Attenuation;
                nudDetOffset.Value = decimal.Parse("" + data.Offset);

                gbDetINT.Text = data.AnalogOutput;
            }
        }

        /// <summary>
        /// NumericUpDown raises Validating when focus leaves the box, so each entered value is
        /// checked before the user can move on.
        /// </summary>
        private void nudDetector_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // sender is compared by reference to find which box changed; nudDetPMT is also
                // checked, although neither conversion method reads or writes it.
                if (sender == nudDetTemp)
                {
                    // ctrls[0] must implement IUCGC_Clarus. An empty or null list, or a null
                    // result from the "as" cast, throws and ends up in the catch below.
                    float iv = (float)nudDetTemp.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFPDTemp(iv);
                }
                else if (sender == nudDetAir)
                {
                    float iv = (float)nudDetAir.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFPDAir(iv);
                }
                else if (sender == nudDetH2)
                {
                    float iv = (float)nudDetH2.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFPDH2(iv);
                }
                else if (sender == nudDetOffset)
                {
                    float iv = (float)nudDetOffset.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFPDOffset(iv);
                }
                else if (sender == nudDetPMT)
                {
                    float iv = (float)nudDetPMT.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFPDPMT(iv);
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps focus in the box, so the user must correct the value. Every
                // exception, whether from the check or from the lookup above, is handled this way.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

    }
}
