/*
 * Settings panel for an LC680 detector that holds single or dual wavelength mode, a second
 * wavelength and an output range. ConvertToPage fills the controls from the DtcrUCData_LC680 held
 * in ucData, and ConvertToData reads them back. Sample and SetWave send the stored values to the
 * detectors, while the button handlers send the values typed on screen. Every send casts each
 * entry of Ctrls to IUCDetector_LC680 and passes ctrlsForm.InsManage.
 */
using SzUtil;

using FenreLia.Data;

using SzIDataService.Service;

using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public partial class DtcrUC_LC680 : DtcrUC
    {
        /// <summary>
        /// One logger for the class, named after DtcrUC_LC680.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DtcrUC_LC680(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // Replaces the base data object once the controls exist; every later cast of ucData to
            // DtcrUCData_LC680 relies on this assignment.
            ucData = new DtcrUCData_LC680(ctrlService, id);

            lbWave.Visible = false;

            rbWaveSingle.Text = SzUtil.Lang.PS("单波长");
            rbWaveDouble.Text = SzUtil.Lang.PS("双波长");
            // Adding the integer appends a digit to the text, so the two labels differ only by a
            // trailing 1 or 2.
            lbWave1.Text = SzUtil.Lang.PS("波长") + 1;
            lbWave2.Text = SzUtil.Lang.PS("波长") + 2;
            btnSetOutput.Text = SzUtil.Lang.PS("设置");
            lbOutput.Text = SzUtil.Lang.PS("输出范围");
            btnZero.Text = SzUtil.Lang.PS("调零");
            clmProgWave.HeaderText = SzUtil.Lang.PS("波长") + "[nm]";

        }
      

        public override void Sample(bool start)
        {
            // The base sampling step runs first, and its exceptions are not caught here; only the
            // LC680 commands below are guarded.
            base.Sample(start);
            try
            {
                if (start)
                {
                    var ucDataLocal= ucData as DtcrUCData_LC680;

                    foreach (IUCCtrl ctrl in Ctrls)
                    {
                        // A command goes to a controller only when it has no port or its port is
                        // open.
                        if (ctrl.Com==null||ctrl.Com.IsOpen)
                        {
                            (ctrl as IUCDetector_LC680).SetLambdaMode(ctrlsForm.InsManage, ucDataLocal.IsSingleWave);
                            // OutputRange is nullable, and with no value only the wavelength mode
                            // command is sent.
                            if (ucDataLocal.OutputRange.HasValue)
                            {
                                (ctrl as IUCDetector_LC680).SetOutputRange(this.ctrlsForm.InsManage, (float)ucDataLocal.OutputRange.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with their stack trace and posted to the instrument message
                // log under this panel's name, with no dialog.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.ctrlsForm.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.ucName, ex.Message));
            }
        }

        public override void InitOpeEnabled(bool canCtrl)
        {
            base.InitOpeEnabled(canCtrl);
            // The output-range button follows the same control permission as the base controls.
            btnSetOutput.Enabled = canCtrl;
        }

        public override void ConvertToData()
        {
            base.ConvertToData();
            DtcrUCData_LC680 ucDataLocal = this.ucData as DtcrUCData_LC680;
            // float.Parse throws on empty or non-numeric text, and nothing here catches it, so the
            // conversion stops with the base fields already written.
            ucDataLocal.Wave1 = float.Parse(this.tbWave1.Text.Trim());
            ucDataLocal.OutputRange = float.Parse(this.cbOutput.Text.Trim());
            // Double mode is stored as the negation of the single-wave button.
            ucDataLocal.IsSingleWave = this.rbWaveSingle.Checked;
        }

        protected override void SetWave()
        {
            DtcrUCData_LC680 ucDataLocal = this.ucData as DtcrUCData_LC680;
            foreach (IUCCtrl ctrl in Ctrls)
            {
                if (ctrl.Com==null||ctrl.Com.IsOpen)
                {
                    (ctrl as IUCDetector_LC680).SetLambdaMode(this.ctrlsForm.InsManage, ucDataLocal.IsSingleWave);
                    (ctrl as IUCDetector_LC680).SetWave(this.ctrlsForm.InsManage, (float)ucDataLocal.Wave);
                    // Wave1 is sent only in double mode; in single mode just the lambda mode and
                    // the main wavelength go out. All values come from ucData, not from the text
                    // boxes.
                    if (!ucDataLocal.IsSingleWave)
                    {
                        (ctrl as IUCDetector_LC680).SetWave1(this.ctrlsForm.InsManage, (float)ucDataLocal.Wave1);
                    }
                }
            }
        }

        protected override void ConvertToPage()
        {
            base.ConvertToPage();
            DtcrUCData_LC680 ucDataLocal = this.ucData as DtcrUCData_LC680;
            this.tbWave1.Text = ucDataLocal.Wave1.ToString();
            // Both buttons are set explicitly, and when this changes rbWaveSingle its
            // CheckedChanged handler enables or disables tbWave1 to match.
            this.rbWaveSingle.Checked = ucDataLocal.IsSingleWave;
            this.rbWaveDouble.Checked = !ucDataLocal.IsSingleWave;
            foreach (float v in ucDataLocal.OutputRanges)
            {
                this.cbOutput.Items.Add(v);
            }
            // A null OutputRange turns into an empty string here.
            this.cbOutput.Text = ucDataLocal.OutputRange.ToString();
        }

        protected override void btnSetWave_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckOperate runs before any command, and any exception it throws is reported by
                // the catch below like any other failure.
                this.CheckOperate(sender);
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector_LC680).SetLambdaMode(this.ctrlsForm.InsManage, this.rbWaveSingle.Checked);
                    // Wavelengths are read from the text boxes, not from ucData, so unsaved edits
                    // are what get sent.
                    float wave0 = float.Parse(this.tbWave.Text.Trim());
                    (ctrl as IUCDetector_LC680).SetWave(this.ctrlsForm.InsManage, wave0);
                    if (!this.rbWaveSingle.Checked)
                    {
                        float wav1 = float.Parse(this.tbWave1.Text.Trim());
                        (ctrl as IUCDetector_LC680).SetWave1(this.ctrlsForm.InsManage, wav1);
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

        private void btnSetOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // The text is parsed once before the loop, so text that cannot be parsed sends no
                // command to any controller.
                float outPut=float.Parse(cbOutput.Text.Trim());
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector_LC680).SetOutputRange(ctrlsForm.InsManage, outPut);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the pair of wavelengths against each detector's rule; setting e.Cancel keeps
        /// focus in tbWave1 until the entry passes.
        /// </summary>
        private void tbWave1_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            try
            {
                float wav0 = float.Parse(tbWave.Text.Trim().ToString());
                float wav1 = float.Parse(tb.Text.Trim().ToString());
                foreach (IUCCtrl ctrl in Ctrls)
                {
                    (ctrl as IUCDetector_LC680).ValidateWave1(wav0, wav1);
                }
            }
            catch (FormatException)
            {
                // Non-numeric text in either tbWave or tbWave1 ends up here.
                MessageBox.Show(SzUtil.Lang.PS("格式错误[{0}]", tb.Text));
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // Any other exception, for example one thrown by ValidateWave1, shows its message
                // and also cancels the validation.
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }

        private void rbWaveSingle_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbWaveSingle is wired, but both radio buttons sit in gbSet, so checking Double
            // unchecks Single and this handler still runs.
            tbWave1.Enabled = !rbWaveSingle.Checked;

        }
    }
}
