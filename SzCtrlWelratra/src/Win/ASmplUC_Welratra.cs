/*
 * Lets a user edit the autosampler's system parameters. The constructor fills the lists, localizes
 * the captions and creates ucData. ConvertToPage and ConvertToData copy values between that data
 * object and the controls. Set copies the page into ucData and sends it to the first entry of
 * Ctrls. Default resets ucData and redraws the page. View passes UpdateSysData as a callback,
 * which copies the device's SysData into the controls. Advance opens DefaultSetForm for the same
 * entry.
 */
using System;
using System.Windows.Forms;

using System.Reflection;
using log4net;

using SzUtil;
using SelbeRo.CtrlUC;
using SzCtrlWelratra.Data;

namespace SzCtrlWelratra.Win
{
    public partial class ASmplUC_Welratra : MyBaseUC
    {
        /// <summary>
        /// One logger for the declaring type; each click handler writes both the exception message
        /// and its stack trace to it.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplUC_Welratra(String id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // Must run first, because it creates every control that the lines below fill and
            // relabel.
            InitializeComponent(); 
        
            this.ucName = Lang.PS("自动进样器");
            this.ucData = new ASmplUCData_Welratra(ctrlService, id);

            // The items are boxed ints, so ConvertToData can unbox SelectedItem to int, and
            // assigning an int SyringSpec selects the matching item by value.
            cbSpec.Items.Add(500);
            cbSpec.Items.Add(1000);
            // The insertion order fixes the meaning of SyringType, which is stored as the list
            // index: the first item is 0, the second is 1.
            cbSType.Items.Add(Lang.PS("大驱动"));
            cbSType.Items.Add(Lang.PS("小驱动"));
           
            // These Lang.PS captions replace the English texts set in InitializeComponent.
            lbASegment.Text = Lang.PS("空气段");
            lbEVolume.Text = Lang.PS("额外体积");
            lbILength.Text = Lang.PS("脉冲");
            lbLWTime.Text = Lang.PS("液体等待时间");
            lbSLVolume.Text = Lang.PS("定量环");
            lbSpec.Text = Lang.PS("进样器规格");
            lbSType.Text = Lang.PS("注射类型");
            lbTSegment.Text = Lang.PS("转换段");
            lbUVSensor.Text = Lang.PS("使用小瓶传感器");
            lbVSDepth.Text = Lang.PS("小瓶传感器深度");
            gbSysSet.Text = Lang.PS("系统设置");

            btnSDefault.Text = Lang.PS("默认");
            btnSSet.Text = Lang.PS("设置");
            btnSView.Text = Lang.PS("查看");
            btnSAdvance.Text = Lang.PS("高级");
        }

        #region data converts
        protected override void ConvertToPage()
        {
            ASmplUCData_Welratra d = ucData as ASmplUCData_Welratra;
            // Calls the private overload that takes the concrete data type.
            ConvertToPage(d);
        }

        public override void ConvertToData()
        {
            ASmplUCData_Welratra d = ucData as ASmplUCData_Welratra;
            // If nothing is selected, SelectedItem is null and the unboxing throws; the Set
            // handler catches this and shows the message.
            d.SyringSpec = (int)cbSpec.SelectedItem;
            d.AirSegment = (Single)nudASegment.Value;
            d.TransferSegment = (Single)nudTSegment.Value;
            d.ExtraVolume = (Single)nudEVolume.Value;
            // The decimal-to-int casts truncate toward zero; those boxes have no decimal places,
            // so their values are already whole.
            d.SampleLoopVolume = (int)nudSLVolume.Value;
            d.UseVialSensor = cbUVSensor.Checked;
            d.VialSensorDepth = (int)nudVSDepth.Value;
            d.LiquidWaitTime = (int)nudLWTime.Value;
            d.ImpulseLength = (int)nudILength.Value;
            // Stores -1 when no syringe type is selected.
            d.SyringType = cbSType.SelectedIndex;
        }

        private void ConvertToPage(ASmplUCData_Welratra data)
        {
            cbSpec.SelectedItem = data.SyringSpec;
            // Unlike UpdateSysData, these assignments skip FitToBox, so a value outside a box's
            // Minimum..Maximum makes the assignment throw.
            nudASegment.Value=(Decimal)data.AirSegment;
            nudTSegment.Value=(Decimal)data.TransferSegment;
            nudEVolume.Value=(Decimal) data.ExtraVolume;
            nudSLVolume.Value=data.SampleLoopVolume;
            cbUVSensor.Checked=data.UseVialSensor ;
            nudILength.Value=data.ImpulseLength;
            nudLWTime.Value=data.LiquidWaitTime;
            nudVSDepth.Value=data.VialSensorDepth;
            cbSType.SelectedIndex=data.SyringType;
        }

        #endregion

        #region control-events

        private void btnSSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Must run before SetSysParam, which sends the same ucData object, so the device
                // receives what is on the page.
                ConvertToData();
                (Ctrls[0] as IUCASampler_Welratra).SetSysParam(ucData as ASmplUCData_Welratra);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }

        private void btnSDefault_Click(object sender, EventArgs e)
        {
            try
            {
                ASmplUCData_Welratra data_ = ucData as ASmplUCData_Welratra;
                // Changes only the local data and the page; nothing reaches the device until Set
                // is clicked.
                data_.Default();
                ConvertToPage();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }   
        }

        private void btnSView_Click(object sender, EventArgs e)
        {
            try
            {
                (Ctrls[0] as IUCASampler_Welratra).ViewSysParam(this.UpdateSysData);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAdvance_Click(object sender, EventArgs e)
        {
            try
            {
                // Show is modeless and returns at once, so each click opens one more form.
                DefaultSetForm frm_ = new DefaultSetForm(Ctrls[0] as IUCASampler_Welratra);
                frm_.Show();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        void UpdateSysData()
        {
            // Invoke on a disposed control throws, so a callback that arrives after the control is
            // closed returns here.
            if (IsDisposed) return;

            // Read once, so every box below is filled from the same snapshot; each Invoke is a
            // separate synchronous call to the UI thread.
            SysParam data = (Ctrls[0] as IUCASampler_Welratra).SysData;

            // Assigning a NumericUpDown Value outside its Minimum..Maximum throws. Most boxes keep
            // the 0..100 range and the loop volume allows 0..500, so each device value is held
            // to its box's limits before it is assigned.
            cbSpec.Invoke(new EventHandler((sender, evt) => {
                cbSpec.SelectedItem = data.SyringSpec;
            }));
            nudASegment.Invoke(new EventHandler((sender, evt) => {
                nudASegment.Value = FitToBox(nudASegment, (Decimal)data.AirSegment);
            }));
            nudTSegment.Invoke(new EventHandler((sender, evt) => {
                nudTSegment.Value = FitToBox(nudTSegment, (Decimal)data.TransferSegment);
            }));
            nudEVolume.Invoke(new EventHandler((sender, evt) => {
                nudEVolume.Value = FitToBox(nudEVolume, (Decimal)data.ExtraVolume);
            }));
            nudSLVolume.Invoke(new EventHandler((sender, evt) => {
                nudSLVolume.Value = FitToBox(nudSLVolume, data.SampleLoopVolume);
            }));
            cbUVSensor.Invoke(new EventHandler((sender, evt) =>
            {
                cbUVSensor.Checked = data.UseVialSensor;
            }));
            nudILength.Invoke(new EventHandler((sender, evt) =>
            {
                nudILength.Value = FitToBox(nudILength, data.ImpulseLength);
            }));
            nudLWTime.Invoke(new EventHandler((sender, evt) =>
            {
                nudLWTime.Value = FitToBox(nudLWTime, data.LiquidWaitTime);
            }));
            nudVSDepth.Invoke(new EventHandler((sender, evt) =>
            {
                nudVSDepth.Value = FitToBox(nudVSDepth, data.VialSensorDepth);
            }));
            cbSType.Invoke(new EventHandler((sender, evt) =>
            {
                // Not clamped: SelectedIndex throws for any value below -1 or not less than the
                // item count, which is 2.
                cbSType.SelectedIndex = data.SyringType;
            }));
        }

        /// <summary>
        /// Clamps v into the box's Minimum..Maximum range. For example, nudSLVolume (0..500) turns
        /// 650 into 500 and -3 into 0, and nudASegment (0..100) turns 120.5 into 100.
        /// </summary>
        private static Decimal FitToBox(NumericUpDown nud, Decimal v)
        {
            return Math.Max(nud.Minimum, Math.Min(nud.Maximum, v));
        }
    }
}
