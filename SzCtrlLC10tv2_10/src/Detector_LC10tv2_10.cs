/*
 * Drives a deuterium-lamp detector by queuing protocol commands on com (set wavelength, zero, lamp
 * on/off, read wavelength) and parsing its replies. Replies go through DtcrResolve into the
 * protocol, which calls back DtcrResolveSmplData for samples and DtcrResolveWave for the reported
 * wavelength. Blank and wavelength scans are paced by samples. A one-shot timer sends one
 * wavelength and sets signalSBCount to STABLE_SIGNAL. Incoming samples count it down, and at -1
 * the sample is shown and the timer is re-armed for the next wavelength. Programmed runs step
 * through progBlankValues on a timer whose interval comes from each row, and most start methods
 * save the current wavelength in preWave for their stop method to send back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using SzCtrlLC10tv2_10.Win;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using Timer = System.Timers.Timer;
using System.Windows.Forms;
using SelbeRo.CtrlGLPUC;
using log4net;

namespace SzCtrlLC10tv2_10 {
    /// <summary>
    /// Samples and wavelengths are kept in fields shared with the base Detector (signals, wave,
    /// currWaveNum, scanData, progBlankValues), which the timer handlers and the receive callbacks
    /// both read and write.
    /// </summary>
    public class Detector_LC10tv2_10 : Detector, IUCDetector_LC10tv2_10,IDtcrScan {
        protected Protocol_LC10tv2_10 proto;

        #region 定时器

        /// <summary>
        /// Left repeating; each tick sends one programmed row and then restarts itself with that
        /// row's interval.
        /// </summary>
        private Timer progWaveSendTmr;
        private Timer scanBlankSendTmr;
        private Timer scanWaveSendTmr;

        #endregion

        #region 扫描空白相关参数

        /// <summary>
        /// Wavelength before a scan or program run, truncated to int, sent back by the stop
        /// methods.
        /// </summary>
        private int preWave;
        /// <summary>
        /// Next integer wavelength the scan timers will send; it advances by the step after each
        /// send.
        /// </summary>
        private int setWave;
        /// <summary>
        /// Samples discarded after each wavelength change before one is kept: with 3 the counter
        /// goes 3→2→1→0→-1, so the fourth sample after the command is displayed.
        /// </summary>
        public int STABLE_SIGNAL { get; set; }
        private int signalSBCount; //扫描空白数据小于n次采集取消

        #endregion

        #region 构造函数

        public Detector_LC10tv2_10(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId) {
            //基本信息
            proto = protocol as Protocol_LC10tv2_10;
            // Every frame received on com goes through DtcrResolve, which feeds the protocol
            // parser.
            com.AddDataReceivedAndSend(DtcrResolve);
            progWaveSendTmr = new Timer();
            progWaveSendTmr.Elapsed += new System.Timers.ElapsedEventHandler(progWaveSendTmr_Elapsed);
            // One-shot: a repeating 1 ms timer could send the next wave twice before it disables itself.
            scanBlankSendTmr = new Timer() { AutoReset = false };
            scanBlankSendTmr.Elapsed += new System.Timers.ElapsedEventHandler(scanBlankSendTmr_Elapsed);
            scanWaveSendTmr = new Timer() { AutoReset = false };
            scanWaveSendTmr.Elapsed += new System.Timers.ElapsedEventHandler(scanWaveSendTmr_Elapsed);
            // One frequency value is copied onto every channel so they all report the same rate.
            freq = 20;
            lampDOn = true;
            CanScanPower = false; //氘灯检测器不支持扫描外控能量
            for (var i = 0; i < Channels.Length; i++) {
                Channels[i].Freq = freq;
            }
            // Parsed samples and wavelength replies come back into this object through these
            // callbacks.
            proto.OnDtcrResolveSmplData = DtcrResolveSmplData;
            proto.OnDtcrResolveWave = DtcrResolveWave;
            GLPUC = new DtcrGLPUC(this);
        }

        #endregion
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> l = base.Info;
                //响应时间 氘灯实现不了
                l.Remove(l.Find(u => { return u.Key.ToString() == Lang.PS("响应时间"); }));
                return l;
            }
        }

        #region 实现IUCDetector接口

        /// <summary>
        /// On connect it queues a wavelength query and lamp-on before starting the no-signal timer,
        /// and on disconnect it stops that timer. In Test mode the signal timer runs every 200 ms
        /// to feed simulated samples.
        /// </summary>
        public override void InitComConn(bool connect) {
            try {
                base.InitComConn(connect);
                if (connect) {
                    com.AddCmd(new Cmd(proto.DtcrGetWave(hwc), "查看波长"));
                    com.AddCmd(new Cmd(proto.DtcrSetLampD(hwc, 1), "开氘灯")); //测试机器使用
                }
                if (connect)
                    NoSignalTmrStart();
                else
                    NoSignalTmrStop();
                if (Test) {
                    signalTmr.Interval = 200;
                }
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Each channel's message log gets the error before it is rethrown to the caller.
                foreach (var s in Channels) s.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        #endregion

        public override List<int> DisplayIds {
            get {
                // A new list is built on each call, so callers may change it freely.
                var list = new List<int>();
                list.Add(0);
                list.Add(1);
                list.Add(4);
                return list;
            }
        }

        #region 解析数据

        /// <summary>
        /// Parse errors are logged with the raw frame as hex and then swallowed, so one bad frame
        /// does not stop the receive handler.
        /// </summary>
        private void DtcrResolve(Cmd cmd) {
            var data = cmd.Data;
            try {
                proto.DtcrResolve(data);
            } catch (Exception ex) {
                log.Error(Util.GetBytesToX2Str(data) + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        int testSignal = 0;
        int testStep = 1;
        int count = 0;
        /// <summary>
        /// Simulated samples form a triangle wave between 0 and 50. The value climbs by 1 to 50,
        /// reverses, falls to 0 and reverses again. Only the 20000th and 40000th samples carry a
        /// trigger.
        /// </summary>
        protected override void signalTmr_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            testSignal += testStep;
            if (testSignal % 50 == 0)
                testStep = -testStep;
            var smpl = new SmplData(++count == 20000 || count == 40000, testSignal);
            DtcrResolveSmplData(smpl); //注意此行代码影响 氘灯检测器Test参数
        }

        /// <summary>
        /// The sample is stored in signals[0] with the current wavelength. A trigger then starts
        /// analysis on each sampling manager. Display and scan pacing depend on DtcrStatus, and the
        /// returned text is for logging.
        /// </summary>
        protected string DtcrResolveSmplData(SmplData bean) {
            string info = "[" + DtcrStatus + "]";
            signals[0].Signal = bean.Data;
            signals[0].Unit = "mAU";
            signals[0].Wave = wave;
            if (bean.Trigger) {
                var managers = new List<InstruManage>();
                // Several channels can share one manager, so the list keeps each one once and
                // AnalyTrigger runs only once per manager.
                foreach (var s in Channels) if (s.InsManage != null && s.InsManage.IsSampling && !managers.Contains(s.InsManage as InstruManage)) managers.Add(s.InsManage as InstruManage);
                foreach (var manage in managers) manage.AnalyTrigger();
            }

            if (DtcrStatus == Status.Mau) {
                DisplaySignal(signals,0);
            } else if (DtcrStatus == Status.ScanBlank) {
                signalSBCount--;
                log.Debug(DtcrStatus + " signalSBCount=" + signalSBCount);
                // Only the sample that brings the counter to exactly -1 is shown and schedules the
                // next wavelength. Later samples go to -2, -3… and are ignored until the timer
                // sets the counter again.
                if (signalSBCount == -1) {
                    DisplaySignal(signals,1);
                    scanBlankSendTmr.Enabled = true;
                }
            } else if (DtcrStatus == Status.ScanMau) {
                signalSBCount--;
                log.Debug(DtcrStatus + " signalSBCount=" + signalSBCount);
                if (signalSBCount == -1) {
                    DisplaySignal(signals, 1);
                    scanWaveSendTmr.Enabled = true;
                }
            } else if (DtcrStatus == Status.ProgBlank) {
                DisplaySignal(signals, 2);
            } else if (DtcrStatus == Status.Prog) {
                DisplaySignal(signals,2);
            }
            info += "采集数据:" + signals[0] + (bean.Trigger ? " 触发" : "");
            return info;
        }

        /// <summary>
        /// Records the wavelength the detector reports, which later samples are tagged with.
        /// </summary>
        private string DtcrResolveWave(float bean) {
            string info = "[" + DtcrStatus + "]";
            wave = bean;
            info += "波长=" + wave;
            return info;
        }

        /// <summary>
        /// bean[0] is the wavelength and bean[1] the signal. The unit depends on the state, and
        /// ProgBlank or Prog leaves it empty.
        /// </summary>
        private string DtcrResolveWaveScan(float[] bean) {
            string info = "[" + DtcrStatus + "]";
            string unit = "";
            if (DtcrStatus == Status.ScanMau) {
                unit = "mV";
            } else if (DtcrStatus == Status.Mau ) {
                unit = "mAU";
            }else if (DtcrStatus == Status.ScanBlank) {
                unit = "mAU";
            }
             DtcrSignal signal = new DtcrSignal(bean[0], bean[1], unit);
            wave = bean[0];
            currWaveNum++;

            info += "扫描数据:(" + bean[0] + "," + bean[1] +unit+")  " + (DtcrStatus == Status.Mau ? "空白扫描" : "");

            
            // The dialog is shown on its own thread because MessageBox.Show blocks until it is
            // closed, which would otherwise hold up the caller.
            if ((this.DtcrStatus == Status.ScanMau || this.DtcrStatus == Status.ScanBlank)
                && (signal.Signal < 0 || signal.Signal > 3500))
                new Thread(() => { MessageBox.Show("波长:" + signal.Wave + " 信号值：" +
                    ((uint)(signal.Signal != null ? signal.Signal : 0)) + " 已挡光或信号超范围，请查看"); }).Start();

            else
                new Thread(() => { MessageBox.Show("波长:" + signal.Wave + " 信号值：" +
                    ((uint)(signal.Signal != null ? signal.Signal : 0)) + ""); }).Start();
            DisplaySignal(new DtcrSignal[] { signal },1);
            // During a blank scan the UI is refreshed and item moves on to nextItem.
            if (OnUpdateUC != null && item == UpdateItem.ScanBlank) {
                OnUpdateUC.Invoke();
                item = nextItem;
            }
            return info;
        }

        #endregion 解析数据

        #region 方法 修改波长或调零 开关灯

        /// <summary>
        /// The requested value is compared exactly with the stored float, and an equal value sends
        /// no command.
        /// </summary>
        public override void SetWave(InstruManage instruManage, float wave) {
            try {
                base.SetWave(instruManage, wave);
                if (this.wave == wave) return;
                SendSetWave(wave, "设置波长:" + wave);
                this.wave = wave;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        
        public override void SetZero(InstruManage instruManage) {
            try {
                base.SetZero(instruManage);
                com.AddCmd(new Cmd(proto.DtcrSetZero(hwc), "调零"));
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void SwitchLamp(InstruManage instruManage, bool open) {
            try {
                base.SwitchLamp(instruManage, open);
                // lampDOn is updated only after the command is queued; if queuing throws, the old
                // state stays.
                com.AddCmd(new Cmd(proto.DtcrSetLampD(hwc, open ? (byte) 1 : (byte) 0), "氘灯" + (open ? "开" : "关")));
                lampDOn = open;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Truncates begin (for example 200.7 becomes 200) and fires the timer after 1 ms, so the
        /// first wavelength is sent almost at once.
        /// </summary>
        public override void ScanBlankStart(InstruManage instruManage, float step, float begin, float end,
                                            DelegateUpdateUC onUpdateUC) {
            try {
                log.Debug("ScanBlankStart");
                // A reading that comes in before the first wavelength is sent only counts down
                // below -1, so none from the old wavelength is recorded.
                signalSBCount = -1;
                base.ScanBlankStart(instruManage, step, begin, end, onUpdateUC);
                preWave = (int) wave;
                setWave = (int)begin;
                scanBlankSendTmr.Interval =1;
                scanBlankSendTmr.Enabled = true;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ScanBlankStop(InstruManage instruManage) {
            try {
                log.Debug("ScanBlankStop");
                base.ScanBlankStop(instruManage);
                // SetWave sends the saved wavelength only if the current one differs.
                SetWave(instruManage, preWave);
                if (OnUpdateUC != null) OnUpdateUC.Invoke();
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Same sequence as the blank scan, but it uses the wave-scan timer, which counts
        /// currWaveNum and does not refresh the UI.
        /// </summary>
        public override void ScanWaveStart(InstruManage instruManage, ScanMode mode, float step, float begin, float end, List<float?[]> list)
        {
            try
            {
                log.Debug("ScanWaveStart");
                signalSBCount = -1;
                base.ScanWaveStart(instruManage, mode,step, begin, end,list);
                preWave = (int)wave;
                setWave = (int)begin;
                scanWaveSendTmr.Interval = 1;
                scanWaveSendTmr.Enabled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        public override void ScanWaveStop(InstruManage instruManage)
        {
            try
            {
                log.Debug("ScanWaveStop");
                base.ScanWaveStop(instruManage);
                SetWave(instruManage, preWave);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// The detector is zeroed before the first programmed wavelength is sent. The timer then
        /// fires the first row after 1 ms.
        /// </summary>
        public override void ProgBlankStart(InstruManage instruManage, List<float?[]> list, DelegateUpdateUC onUpdateUC, WinProjectMethod progBlankSaveMethod) {
            try {
                CheckConnect();
                base.ProgBlankStart(instruManage, list, onUpdateUC, progBlankSaveMethod);
                log.Debug("程序空白前先调零");
                com.AddCmd(new Cmd(proto.DtcrSetZero(hwc), "调零"));
                preWave = (int) wave;
                progWaveSendTmr.Interval = 1;
                progWaveSendTmr.Enabled = true;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ProgBlankStop(InstruManage instruManage) {
            try {
                // The timer is stopped first so no further row is sent while stopping. The saved
                // wavelength is then restored and read back to confirm it.
                progWaveSendTmr.Enabled = false;
                base.ProgBlankStop(instruManage);
                if (OnUpdateUC != null) OnUpdateUC.Invoke();
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, preWave), "设置波长:" + preWave));
                com.AddCmd(new Cmd(proto.DtcrGetWave(hwc), "查看波长"));
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd) {
            try {
                CheckConnect();
                base.ProgWaveStart(instruManage, list, progEnd);
                preWave = (int) wave;
                progWaveSendTmr.Interval = 1;
                progWaveSendTmr.Enabled = true;
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the blank run, this stop only halts the timer and does not restore preWave.
        /// </summary>
        public override void ProgWaveStop(InstruManage instruManage, int progEnd) {
            try {
                progWaveSendTmr.Enabled = false;
                base.ProgWaveStop(instruManage, progEnd);
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        #endregion 方法 修改波长或调零

        #region ID200检测器特有方法 查看加载波长

        /// <summary>
        /// 查看波长
        /// </summary>
        /// <param name="instruManage"></param>
        /// <returns></returns>
        public void ViewWave(InstruManage instruManage) {
            try {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看波长")));
                com.AddCmd(new Cmd(proto.DtcrGetWave(hwc), "查看波长"));
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        #endregion

        public override void ValidateWave(float wave)
        {
            // The range check is done by the protocol on the truncated value, so 254.9 is checked
            // as 254.
            proto.ValidateDtcrWave((int)wave);
        }


        #region 定时器 程序波长 扫描空白 波长扫描

        /// <summary>
        /// Each row is {minutes, wavelength}. The wavelength is sent, and the next tick comes after
        /// minutes×60000 ms. For example, row {0.5, 254} sends 254 and waits 30000 ms. The tick
        /// after the last row finds currWaveNum at the end and calls the stop method that matches
        /// the status.
        /// </summary>
        private void progWaveSendTmr_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            if (currWaveNum >= progBlankValues.Count) {
                log.Debug("结束程序波长定时器");
                progWaveSendTmr.Enabled = false;
                if (DtcrStatus == Status.Prog) ProgWaveStop(InsManage as InstruManage, ProgEnd);
                else if (DtcrStatus == Status.ProgBlank) ProgBlankStop(InsManage as InstruManage);
            } else {
                log.Debug("程序波长:设置波长[currWaveNum=" + currWaveNum + "]" + progBlankValues[currWaveNum][1]);
                SendSetWave((float) progBlankValues[currWaveNum][1], "程序波长:设置波长" + progBlankValues[currWaveNum][1]);
                if (Test) wave = (float) progBlankValues[currWaveNum][1];
                currWaveNum++;
                progWaveSendTmr.Stop(); //先取消，启用时保证正确间隔
                progWaveSendTmr.Interval = (int) ((float) progBlankValues[currWaveNum - 1][0]*60000);
                progWaveSendTmr.Enabled = true;
            }
        }

        /// <summary>
        /// Pacing comes from DtcrResolveSmplData re-enabling this one-shot timer after the stable
        /// sample. With begin 200, end 204 and step 2 the sends are 200, 202 and 204. Then 206 &gt;
        /// 204 ends the scan with a UI refresh.
        /// </summary>
        private void scanBlankSendTmr_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            scanBlankSendTmr.Enabled = false;
            if (setWave > scanData.EndWave) {
                if (DtcrStatus == Status.ScanBlank) {
                    OnUpdateUC.Invoke();
                }
            } else {
                log.Debug("空白扫描:设置波长1:" + setWave);
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, setWave), Lang.PS("空白扫描:设置波长1:{0}",setWave)));
                wave = setWave;
                signalSBCount = STABLE_SIGNAL;
                // Step is truncated to an integer, with a minimum of 1 so setWave always advances.
                setWave += Math.Max(1, (int)scanData.Step);
                OnUpdateUC.Invoke();
            }
        }

        /// <summary>
        /// When setWave passes EndWave nothing is sent and the timer stays off, which ends the
        /// stepping.
        /// </summary>
        private void scanWaveSendTmr_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            scanWaveSendTmr.Enabled = false;
            if (setWave <= scanData.EndWave) {
                currWaveNum++;
                log.Debug("波长扫描:设置波长1:" + setWave);
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, setWave), Lang.PS("波长扫描:设置波长1:{0}", setWave)));
                wave = setWave;
                signalSBCount = STABLE_SIGNAL;
                setWave += Math.Max(1, (int)scanData.Step);
            }
        }

        #endregion

        /// <summary>
        /// The command gets the truncated integer but the float is stored, so 254.6 sends 254 while
        /// wave holds 254.6.
        /// </summary>
        private void SendSetWave(float wave, string info) {
            CheckConnect();
            com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, (int) wave), info));
            this.wave = wave;
        }

        

        /// <summary>
        /// These explicit members expose base members through IDtcrScan.
        /// </summary>
        List<float?[]> IDtcrScan.ScanBlankValues { get { return ScanBlankValues; } }
        DtcrScanBean IDtcrScan.ScanBean { get { return base.ScanBean; } }
        string IDtcrScan.Name { get { return base.Name; } }

        
    }

    public class DetectorW_LC10tv2_10 : Detector_LC10tv2_10 {
        public DetectorW_LC10tv2_10(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId) : base(id, name, product, hwc, com, protocol, ctrlUcId) {
        }
        /// <summary>
        /// Replaces the protocol check with a fixed inclusive range: 190 and 800 pass, while 189.9
        /// throws.
        /// </summary>
        public override void ValidateWave(float wave)
        {
            if (wave < 190F || wave > 800F)
                throw new Exception(Lang.PS("波长:{0} nm 错误,必须{1}", wave, "190-800 nm"));
        }
    }
}
