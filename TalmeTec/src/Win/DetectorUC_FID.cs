/*
 * Edits the settings of an FID detector in a Windows Forms user control. ConvertToPage fills the
 * range, time-constant and attenuation lists from a DetectorFIDData and shows its values.
 * ConvertToDetectorBaseData reads the controls back into a new DetectorFIDData. The Temp, Air, H2
 * and Offset boxes are checked on Validating by the first entry of the ctrls list handed to the
 * base constructor, and that entry rejects a value by throwing.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;

using SzUtil;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;
using SelbeRo;

using TalmeTec.Data;

using SzIDataService;

namespace TalmeTec.Win
{
    public partial class DetectorUC_FID : DetectorUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DetectorUC_FID()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only this constructor sets DetType and translates the captions, appending unit suffixes
        /// as they stand; the parameterless one keeps the designer texts. gbDetINT is not
        /// translated because its caption carries the AnalogOutput value.
        /// </summary>
        public DetectorUC_FID(List<IUCCtrl> ctrls) : base(ctrls)
        {
            InitializeComponent();

            DetType = "FID";

            // 翻译
            lbDetTemp.Text = Lang.PS("温度") + "[℃]";
            lbDetRange.Text = Lang.PS("量程");
            lbDetTimeConstant.Text = Lang.PS("时间常数");
            lbDetAutozero.Text = Lang.PS("自动归零");
            lbDetAttenuation.Text = Lang.PS("衰减");
            lbDetOffset.Text = Lang.PS("偏移");
            lbDetAir.Text = Lang.PS("空气") + "[mL/min]";
            lbDetH2.Text = Lang.PS("氢气") + "[mL/min]";
            cbDetAutozeroOn.Text = Lang.PS("开");
            gbDetGases.Text = Lang.PS("气体");
        }

        public override DetectorBaseData ConvertToDetectorBaseData()
        {
            DetectorFIDData dbd = new DetectorFIDData();
            dbd.Temp = (float)nudDetTemp.Value;
            // These are unboxing casts: each combo box needs a selection whose boxed type is
            // exactly float (int for attenuation), or the cast throws; a null SelectedItem fails
            // the same way.
            dbd.Range = (float)cbDetRange.SelectedItem;
            dbd.TimeConstant = (float)cbDetTimeConstant.SelectedItem;
            dbd.Autozero = cbDetAutozeroOn.Checked==true ? true : false;
            dbd.GasesAir = (float)nudDetAir.Value;
            dbd.GasesH2 = (float)nudDetH2.Value;
            dbd.Attenuation = (int)cbDetAttenuation.SelectedItem;
            dbd.Offset = (float)nudDetOffset.Value;
            // The analog output has no control of its own and travels in the INT group box
            // caption, which ConvertToPage sets.
            dbd.AnalogOutput = gbDetINT.Text;
            return dbd;
        }

        public override void ConvertToPage(DetectorBaseData dbd, Boolean invoke)
        {
            // A record of any other type gives null here, and the first member access then throws.
            DetectorFIDData dpd = dbd as DetectorFIDData;
            // With invoke true, each control is updated through its own synchronous Invoke on the
            // UI thread; the else branch sets them directly, so its caller must already be on the
            // UI thread.
            if (invoke == true) {
                
                cbDetRange.Invoke(new EventHandler(delegate {
                    // Items are rebuilt before the selection is set so the stored value can be
                    // matched against the new list.
                    cbDetRange.Items.Clear();
                    for (int i = 0; i < dpd.Ranges.Length; i++)cbDetRange.Items.Add(dpd.Ranges[i]);
                    cbDetRange.SelectedItem = dpd.Range;
                }));
                cbDetTimeConstant.Invoke(new EventHandler(delegate {
                    cbDetTimeConstant.Items.Clear();
                    for (int i = 0; i < dpd.TimeConstants.Length; i++) cbDetTimeConstant.Items.Add(dpd.TimeConstants[i]);
                    cbDetTimeConstant.SelectedItem = dpd.TimeConstant;
                }));
                cbDetAttenuation.Invoke(new EventHandler(delegate {
                    cbDetAttenuation.Items.Clear();
                    for (int i = 0; i < dpd.Attenuations.Length; i++) cbDetAttenuation.Items.Add(dpd.Attenuations[i]);
                    cbDetAttenuation.SelectedItem = dpd.Attenuation;
                }));

                nudDetTemp.Invoke(new EventHandler(delegate {
                    // The float goes through its string form, e.g. 250.5f becomes "250.5" and then
                    // 250.5m; a value outside the box's 0 to 999 limits throws
                    // ArgumentOutOfRangeException.
                    nudDetTemp.Value = Decimal.Parse("" + dpd.Temp);
                }));
                cbDetAutozeroOn.Invoke(new EventHandler(delegate {
                    cbDetAutozeroOn.Checked = dpd.Autozero;
                }));
                nudDetAir.Invoke(new EventHandler(delegate{
                    nudDetAir.Value = Decimal.Parse("" + dpd.GasesAir);
                }));
                nudDetH2.Invoke(new EventHandler(delegate{
                    nudDetH2.Value = Decimal.Parse("" + dpd.GasesH2);
                }));
                nudDetOffset.Invoke(new EventHandler(delegate{
                    nudDetOffset.Value = Decimal.Parse("" + dpd.Offset);
                }));
                gbDetINT.Invoke(new EventHandler(delegate {
                    gbDetINT.Text = dpd.AnalogOutput;
                }));


            } else {
                // Same steps as the invoked branch, run on the calling thread: all lists first,
                // then the values.
                cbDetRange.Items.Clear();
                for (int i = 0; i < dpd.Ranges.Length; i++)cbDetRange.Items.Add(dpd.Ranges[i]);

                cbDetTimeConstant.Items.Clear();
                for (int i = 0; i < dpd.TimeConstants.Length; i++)cbDetTimeConstant.Items.Add(dpd.TimeConstants[i]);

                cbDetAttenuation.Items.Clear();
                for (int i = 0; i < dpd.Attenuations.Length; i++) cbDetAttenuation.Items.Add(dpd.Attenuations[i]);

                nudDetTemp.Value = Decimal.Parse("" + dpd.Temp);
                cbDetRange.SelectedItem = dpd.Range;
                cbDetTimeConstant.SelectedItem = dpd.TimeConstant;
                cbDetAutozeroOn.Checked = dpd.Autozero;
                nudDetAir.Value = Decimal.Parse("" + dpd.GasesAir);
                nudDetH2.Value = Decimal.Parse("" + dpd.GasesH2);
                cbDetAttenuation.SelectedItem = dpd.Attenuation;
                nudDetOffset.Value = Decimal.Parse("" + dpd.Offset);
                gbDetINT.Text = dpd.AnalogOutput;
            }
        }

        /// <summary>
        /// Shared Validating handler for the four numeric boxes; it picks the check by sender and
        /// passes the value as float.
        /// </summary>
        private void nudDetector_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try {

                if (sender == nudDetTemp) {
                    float temp = (float)nudDetTemp.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFIDTemp(temp);
                } else if (sender == nudDetAir) {
                    float air = (float)nudDetAir.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFIDAir(air);
                } else if (sender == nudDetH2) {
                    float h2 = (float)nudDetH2.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFIDH2(h2);
                } else if (sender == nudDetOffset) {
                    float offset = (float)nudDetOffset.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateDetFIDOffset(offset);
                }

            } catch (Exception ex) {
                // Any exception from a check counts as a rejection: cancelling keeps focus in the
                // box, and the message is logged with its stack trace and shown.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

    }
}
