/*
 * Autosampler settings page for three speeds. It copies ucData.sysParam into the numeric boxes and
 * back, and pushes the stored speeds to the first control when sampling starts. Set sends the
 * boxes' current values straight to the device. View asks the device for its values and passes
 * ConvertToSysParamPage as a callback. That callback reads the control's SysParam and invokes each
 * label update on the label's thread.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using SzIDataService.Data;
using SzIDataService.Service;
using SzCtrlALS10.Data;
using SelbeRo.CtrlUC;
using SzUtil;

namespace SzCtrlALS10.Win
{
    public partial class ASmplUC_ALS10 : MyBaseUC
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ASmplUC_ALS10(string id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            ucName = Lang.PS("自动进样器");

            // sysParam stays null until Default or LoadUCData sets it.
            ucData = new ASmplUCData_ALS10(ctrlService, id);

            lbSpeedStart.Text = Lang.PS("启动速度");
            lbSpeedKeep.Text = Lang.PS("保持速度");
            lbSpeedStop.Text = Lang.PS("停止速度");
            btnSet.Text = Lang.PS("设置");
            btnView.Text = Lang.PS("查看");
            // The value labels stay blank until a View reply fills them.
            lbSpeedStartV.Text = lbSpeedKeepV.Text = lbSpeedStopV.Text = "";
        }

        public override void Sample(bool start)
        {
            // Base handling runs first, and the speeds are sent only on start, not on stop.
            base.Sample(start);

            try
            {
                if(start)
                {
                    ASmplUCData_ALS10 smplData = ucData as ASmplUCData_ALS10;
                    (Ctrls[0] as IUCASampler_ALS10).SetSysParam(smplData.sysParam);
                }
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        protected override void ConvertToPage()
        {
            ASmplUCData_ALS10 smplUCData = this.ucData as ASmplUCData_ALS10;
            // NumericUpDown throws if a value falls outside its range, 0 to 999 as set in the
            // designer, so stored speeds must stay within it.
            nudSpeedStart.Value = smplUCData.sysParam.SpeedStart;
            nudSpeedKeep.Value = smplUCData.sysParam.SpeedKeep;
            nudSpeedStop.Value = smplUCData.sysParam.SpeedStop;
        }

        public override void ConvertToData()
        {
            ASmplUCData_ALS10 smplUCData = this.ucData as ASmplUCData_ALS10;
            smplUCData.sysParam.SpeedStart = (int)nudSpeedStart.Value;
            smplUCData.sysParam.SpeedKeep = (int)nudSpeedKeep.Value;
            smplUCData.sysParam.SpeedStop = (int)nudSpeedStop.Value;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // A new SysParam is sent, so Set leaves ucData unchanged; only ConvertToData
                // writes the boxes back into ucData.
                SysParam sysParam = new SysParam();
                sysParam.SpeedStart = (int)nudSpeedStart.Value;
                sysParam.SpeedKeep = (int)nudSpeedKeep.Value;
                sysParam.SpeedStop = (int)nudSpeedStop.Value;

                (Ctrls[0] as IUCASampler_ALS10).SetSysParam(sysParam);
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                (Ctrls[0] as IUCASampler_ALS10).ViewSysParam(new DelegateUpdateUC(ConvertToSysParamPage));
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                MessageBox.Show(ee.Message);
            }
        }

        private void ConvertToSysParamPage()
        {
            // The callback can arrive after the page is closed, and returning here avoids invoking
            // on a disposed control.
            if (IsDisposed == true) return;//如果控件已经释放，则返回

            SysParam sysParam = (Ctrls[0] as IUCASampler_ALS10).SysParam;

            // Invoke runs each assignment on the thread that owns the label.
            lbSpeedStartV.Invoke(new EventHandler((sender, e) =>
            {
                lbSpeedStartV.Text = sysParam.SpeedStart + "";
            }));

            lbSpeedKeepV.Invoke(new EventHandler((sender, e) =>
            {
                lbSpeedKeepV.Text = sysParam.SpeedKeep + "";
            }));

            lbSpeedStopV.Invoke(new EventHandler((sender, e) =>
            {
                lbSpeedStopV.Text = sysParam.SpeedStop + "";
            }));
        }
    }
}
