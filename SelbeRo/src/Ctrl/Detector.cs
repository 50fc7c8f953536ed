/*
 * Drives a detector through absorbance collection, program blank, program wavelength and
 * wavelength scan modes. Each mode is entered by a Start method and left by a Stop method that
 * returns status to Mau. Each tick, the signal timer fills the signals array with simulated values
 * chosen by status and passes it to DisplaySignal with a route number: 0 for collection, 1 for
 * scans and 2 for program runs. DisplaySignal updates the data or scan views, records blank
 * points, subtracts stored blanks and saves the spectrum once a scan passes its end wavelength.
 * Lamp switching keeps running totals of run time and lamp-on time.
 */
using System;
using System.Collections.Generic;
using SelbeRo.CtrlUC;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Manage;
using System.Timers;
using CyroDor;
using SzUtil;
using SelbeRo.CtrlGLPUC;
using SelbeRo.UserCtrls;

namespace SelbeRo.Ctrl
{
    public class Detector : MySignalCtrl, IUCDetector, IGLPUCDetector
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        // 状态
        public enum Status { Mau, ProgBlank, Prog, ScanBlank, ScanMau, ScanPower }
        /// <summary>
        /// Set by the Start and Stop methods. The timer reads it each tick to pick the simulated
        /// signal and the display route.
        /// </summary>
        private Detector.Status status;

        // 扫描模式
        public enum ScanMode { Mau, Power }

        // 方法中使用,静态状态切换使用
        private DateTime? progBlankStartTime = null;
        /// <summary>
        /// Set by ProgWaveStart and cleared by ProgWaveStop; while it is null, ProgSpan is zero.
        /// </summary>
        private DateTime? progStartTime = null;
        /// <summary>
        /// Set by ScanWaveStart and cleared by ScanWaveStop; while it is null, ScanSpan is zero.
        /// </summary>
        private DateTime? scanStartTime = null;

        // 程序波长
        private int progEnd;

        // 当前波长,当前响应时间,氘灯开关
        protected float wave; 
        protected float ristTime;
        protected bool lampDOn;

        // 运行
        protected double runSec;
        /// <summary>
        /// runSec and allLampOnSec hold time from closed lamp periods. The start times mark the
        /// open period, which AllRunSec and AllLampOnSec add live.
        /// </summary>
        protected DateTime? runStartTime = null;
        // 灯
        protected DateTime? lampOnStartTime = null;
        protected int allLampOnCount = 0;
        protected double allLampOnSec = 0;

        // 程序空白
        protected List<float?[]> progBlankValues;
        protected WinProjectMethod progBlankSaveMethod;
        protected WinProjectMethod progSaveMethod;

        // 波长扫描 
        private List<float?[]> scanBlankValues;
        protected DtcrScanBean scanData;
        /// <summary>
        /// One-based position into scanBlankValues for the point shown in an absorbance scan. Every
        /// Start method resets it to 0, and at 0 no blank is subtracted.
        /// </summary>
        protected int currWaveNum;
        protected DtcrSignal[] scanSignals;
        protected enum UpdateItem { ScanBlank, None};
        protected UpdateItem item = UpdateItem.None;
        protected UpdateItem nextItem = UpdateItem.None;

        /// <summary>
        /// simMau is the simulated mAU value shown in collection mode and heldTicks counts the ticks
        /// it has been held. SetZero resets simMau to 1.
        /// </summary>
        private float simMau = 0;
        private float heldTicks = 0;

        public Detector(string id, string name, string product, byte hwc, Com com, Protocol protocol, String ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            smallImage = Constant.IMAGE_SMALL_DTCR;
            connImage = Constant.IMAGE_CTRL_CONN_DTCR;
            disconnImage = Constant.IMAGE_CTRL_DISCONN_DTCR;
            status = Status.Mau;
            scanSignals = new DtcrSignal[] { new DtcrSignal() };
            scanBlankValues = new List<float?[]>();
            progBlankValues = new List<float?[]>();
            // The default scan runs from 190 to 690 with step 1 in absorbance mode until a scan
            // start replaces it.
            scanData = new DtcrScanBean(190, 690, 1, Detector.ScanMode.Mau);
        }

        public Detector.Status DtcrStatus
        {
            get
            {
                return status;
            }
        }

        public TimeSpan ProgSpan
        {
            get
            {
                // A TimeSpan of zero is returned when no program wavelength run has a start time.
                return progStartTime != null ? DateTime.Now - (DateTime)progStartTime : new TimeSpan();
            }
        }

        public TimeSpan ScanSpan
        {
            get
            {
                return scanStartTime != null ? DateTime.Now - (DateTime)scanStartTime : new TimeSpan();
            }
        }

        public int ProgEnd
        {
            get
            {
                return progEnd;
            }
        }

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = new List<System.Collections.DictionaryEntry>();
                // Nested conditionals map each status to its label. A status not matched earlier
                // can only be ScanPower, so it falls to the last label.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("状态"), DtcrStatus == Status.Mau ? Lang.PS("采集") : DtcrStatus == Status.Prog ? Lang.PS("程序扫描") : DtcrStatus == Status.ProgBlank ? Lang.PS("空白程序") : DtcrStatus == Status.ScanBlank ? Lang.PS("空白扫描") : (DtcrStatus == Status.ScanMau) ? Lang.PS("吸光度扫描") : Lang.PS("能量扫描")));
                foreach (WinSignal ws in Channels)
                {
                    // Channel signals are shown with three decimals followed by the channel unit.
                    list.Add(new System.Collections.DictionaryEntry(ws.Name, ws.Signal.ToString("0.000") + ws.Unit));
                }
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("波长"), wave + " nm"));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("响应时间"), ristTime + " "));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("频率"), freq + " Hz"));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("氘灯"), lampDOn ? Lang.PS("开") : Lang.PS("关")));
                // This entry shows ProgSpan in minutes with two decimals, so it reads 0.00 when no
                // program run is active.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("程序波长"), ProgSpan.TotalMinutes.ToString("0.00") + " min"));
                return list;
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            // A new connection counts as lamp on and starts both clocks, but does not add to
            // allLampOnCount.
            if (connect)
            {
                lampDOn = true;
                runStartTime = DateTime.Now;
                lampOnStartTime = DateTime.Now;
            }

            // Every channel whose manager has a data view starts capture on connect and stops it
            // on disconnect; channels without one are skipped.
            for (int i = 0; i < channels.Length; i++)
            {
                if (channels[i].InsManage != null && (channels[i].InsManage as InstruManage).DataSampleUC != null)
                {
                    if (connect) ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStart(null);
                    else ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStop();
                }
            }
        }

        protected override void DisplaySignal(DtcrSignal[] signals, int id)
        {

            // Any exception is logged with its stack trace and swallowed, so a failing display
            // does not propagate to the timer that called it.
            try
            {
                base.DisplaySignal(signals, id);

                // Route 0 is absorbance collection: each channel takes its corrected DisplaySignal
                // and unit and is redrawn in its data view.
                if (id == 0)
                {
                    for (int i = 0; i < channels.Length; i++)
                    {
                        if (channels[i].InsManage == null) continue;

                        UserCtrls.DataSampleUC dataSampleUC = (channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC;
                        if (dataSampleUC == null) return;
                        // A channel whose reading is missing keeps its previous value.
                        if (signals[i] == null || signals[i].Signal == null) continue;
                        channels[i].Signal = (float)signals[i].DisplaySignal;
                        channels[i].Unit = signals[i].Unit;
                        dataSampleUC.ShowSignals(channels[i]);
                    }
                }
                else if (id == 1)
                {
                    // Route 1 is a wavelength scan. Only signals[0] is used, and nothing happens
                    // without a scan view.
                    UserCtrls.ScanSampleUC scanSampleUC = (InsManage as InstruManage).ScanSampleUC as UserCtrls.ScanSampleUC;
                    if (scanSampleUC == null) return;

                    float signal = (float)signals[0].Signal;

                    if (status == Status.ScanMau)
                    {
                        // The blank is the second value of the stored row at position currWaveNum,
                        // counted from one. It is 0 when currWaveNum is 0, when the position is
                        // past the list end or when the row is null. For example, with currWaveNum
                        // 3 and row [192, 4], a reading of 10 shows as 6.
                        float? blank = scanBlankValues != null && scanBlankValues.Count >= currWaveNum && currWaveNum > 0 ? ((scanBlankValues[currWaveNum - 1] != null) ? scanBlankValues[currWaveNum - 1][1] : 0) : 0;
                        signal = (float)signals[0].Signal - (blank == null ? 0 : (float)blank);
                    }
                    else if (status == Status.ScanBlank)
                    {
                        log.Debug("Blank:" + signals[0].Wave + " " + signals[0].Signal);
                        // Each blank point is stored in arrival order as wavelength, signal and an
                        // empty third slot, for use by later absorbance scans.
                        scanBlankValues.Add(new float?[] { signals[0].Wave, signals[0].Signal, null });
                    }
                    scanSampleUC.ShowSignals((float)signals[0].Wave, signal, signals[0].Unit);


                    // The scan ends when one more step would pass EndWave. With EndWave 200 and
                    // step 1, the point at 200 is the last, because 201 > 200 while 199 + 1 is
                    // not.
                    if (signals[0].Wave + scanData.Step > scanData.EndWave)
                    {
                        // Reaching the end outside a scan status does nothing, so once a stop has
                        // reset status, further end points are not saved again.
                        if (status != Status.ScanBlank && status != Status.ScanMau && status != Status.ScanPower) return;
                        // The file name is the wave-scan group's path (empty when there is no
                        // group) followed by the detector name; blank scans get an extra suffix.
                        string path = (((InsManage as InstruManage).WaveScanlFileGroup != null) ? (InsManage as InstruManage).WaveScanlFileGroup.GroupPath : "") + Name;

                        if (status == Status.ScanBlank) path += "-" + Lang.PS("空白");

                        // ScanBlankStop is used for every scan mode here. It returns status to
                        // Mau, stops the scan view and resumes data capture before the spectrum is
                        // saved.
                        ScanBlankStop(InsManage as InstruManage);

                        // WsSave receives the name with the .WS extension and returns the path
                        // that is written to the log.
                        string path_ = ((InsManage as InstruManage).ScanSampleUC as UserCtrls.ScanSampleUC).WsSave(path + ".WS");
                        (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(Name), Lang.PS("光谱保存成功:{0}", path_)));
                    }
                }
                else if (id == 2)
                {
                    // Route 2 serves program blank and program wavelength runs. It redraws every
                    // channel that has a manager, without route 0's check for a missing reading;
                    // DisplaySignal turns a null Signal into 0.
                    for (int i = 0; i < channels.Length; i++)
                    {
                        if (channels[i].InsManage == null) continue;
                        UserCtrls.DataSampleUC dataSampleUC = (channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC;
                        if (dataSampleUC == null) return;
                        channels[i].Signal = (float)signals[i].DisplaySignal;
                        channels[i].Unit = signals[i].Unit;
                        dataSampleUC.ShowSignals(channels[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Produces simulated readings on each tick; which branch runs depends only on status.
        /// </summary>
        protected override void signalTmr_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (status == Status.Mau)
            {
                // Collection raises simMau by 3 per tick but holds for three ticks at each
                // multiple of 24 without redrawing. From 0, three silent ticks come first, then 3,
                // 6, … 24, then three silent ticks, then 27. After SetZero, the sequence 1, 4, 7,
                // … never reaches a multiple of 24, so it never pauses.
                if (simMau % 24 == 0 && heldTicks < 3) heldTicks++;
                else
                {
                    simMau += 3; heldTicks = 0;
                    for (int i = 0; i < signals.Length; i++)
                    {
                        signals[i].Signal = simMau;
                        signals[i].Unit = "mAU";
                    }
                    DisplaySignal(signals, 0);
                }
            }
            else if (status == Status.ScanBlank || status == Status.ScanMau || status == Status.ScanPower)
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    // Scan readings are random whole numbers from 0 to 9, and wave rises by one
                    // for each signal written. ScanBlankStart and ScanWaveStart set wave to the
                    // begin value only in Test mode.
                    signals[i].Signal = new Random().Next(10);
                    signals[i].Unit = "mAU";
                    signals[i].Wave = wave++;
                }
                DisplaySignal(signals, 1);
            }
            else if (status == Status.ProgBlank)
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    // Program blank and program wavelength runs both show a fixed 5 mAU at the
                    // current wave through route 2.
                    signals[i].Signal = 5;
                    signals[i].Unit = "mAU";
                    signals[i].Wave = wave;
                }
                DisplaySignal(signals, 2);
            }
            else if (DtcrStatus == Status.Prog)
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    signals[i].Signal = 5;
                    signals[i].Unit = "mAU";
                    signals[i].Wave = wave;
                }
                DisplaySignal(signals, 2);
            }
        }

        public float Wave
        {
            get { return wave; }
        }

        /// <summary>
        /// Whether the detector can scan energy; deuterium-lamp models clear it.
        /// </summary>
        public bool CanScanPower { get; set; } = true;

        public bool LampDOn
        {
            get
            {
                return lampDOn;
            }
        }

        public List<float?[]> ProgBlankValues
        {
            get
            {
                return progBlankValues;
            }
        }

        public bool IsProgScanEnd
        {
            get
            {
                // A program run counts as ended whenever status is Mau, which every Stop method
                // sets; this is also true before any run starts.
                return status == Detector.Status.Mau;
            }
        }

        /// <summary>
        /// Setting the wavelength here only checks the link, records the manager and logs the
        /// request; the wave field is left as it is.
        /// </summary>
        public virtual void SetWave(InstruManage instruManage, float wave)
        {
            CheckConnect();
            InsManage = instruManage;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置波长:{0}", wave)));
        }

        /// <summary>
        /// Like SetWave, this only logs and records the manager; ristTime is left as it is.
        /// </summary>
        public virtual void SetRistTime(InstruManage instruManage, float rist)
        {
            CheckConnect();
            InsManage = instruManage;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置响应时间:{0}", rist)));
        }

        public virtual void SetFreq(InstruManage instruManage, int freq)
        {
            CheckConnect();
            InsManage = instruManage;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置频率:{0}", freq)));
            // Data capture restarts only when the requested frequency differs from the current
            // freq field; the field itself is not assigned here.
            if (this.freq != freq)
            {
                (instruManage.DataSampleUC as UserCtrls.DataSampleUC).CdfStart(null);
            }
        }

        public virtual void SetZero(InstruManage instruManage)
        {
            CheckConnect();
            InsManage = instruManage;
            // Zeroing restarts the simulated collection ramp at 1.
            simMau = 1;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("调零")));
        }

        public virtual void ProgBlankStart(InstruManage instruManage, List<float?[]> list, CtrlUC.DelegateUpdateUC onUpdateUC, WinProjectMethod progBlankSaveMethod)
        {
            // Stores the update callback, the save target and the blank list, and stamps the start
            // time that ProgBlankStop saves from. Capture then restarts on every channel that has
            // a manager.
            CheckConnect();
            InsManage = instruManage;
            OnUpdateUC = onUpdateUC;
            this.progBlankSaveMethod = progBlankSaveMethod;
            status = Status.ProgBlank;
            progBlankValues = list;
            progBlankStartTime = DateTime.Now;
            currWaveNum = 0;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始程序空白")));
            for (int i = 0; i < channels.Length; i++)
            {
                if (channels[i].InsManage != null) ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStart(null);
            }
        }

        public virtual void ProgBlankStop(InstruManage instruManage)
        {
            // Must follow ProgBlankStart, because it reads progBlankSaveMethod and casts
            // progBlankStartTime, which throws if that time is still null.
            CheckConnect();
            InsManage = instruManage;
            status = Status.Mau;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止程序空白")));
            for (int i = 0; i < channels.Length; i++)
            {
                // Each channel's capture since the blank start is saved to the method file, and
                // capture then starts afresh.
                if (channels[i].InsManage != null)
                {
                    ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfSave(progBlankSaveMethod.FileFullName, (DateTime)progBlankStartTime, true, true);

                    ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStart(null);
                }
            }
        }

        public virtual void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd)
        {
            CheckConnect();
            InsManage = instruManage;
            status = Status.Prog;
            // The program list replaces progBlankValues and is reused by ProgWaveStop to pick the
            // return wavelength.
            progBlankValues = list;
            this.progEnd = progEnd;
            progStartTime = DateTime.Now;
            log.Debug("currWaveNum=0");
            currWaveNum = 0;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始程序波长")));
        }

        public virtual void ProgWaveStop(InstruManage instruManage, int progEnd)
        {
            CheckConnect();
            InsManage = instruManage;
            this.progEnd = progEnd;
            // progEnd 1 returns to the second value of the first program row, so row {0, 254}
            // gives SetWave 254. This needs a non-empty list with that value set. Any other value
            // leaves the wavelength alone.
            switch (this.progEnd)
            {
                case 1: SetWave(instruManage, (float)progBlankValues[0][1]); break;
                default: break;
            }
            // Clearing the start time makes ProgSpan read zero, and BaseCdfFiles is dropped after
            // the log entry.
            progStartTime = null;
            status = Status.Mau;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止程序波长")));
            instruManage.BaseCdfFiles = null;
        }

        /// <summary>
        /// Closing adds the elapsed run and lamp time to the totals. Opening restarts both clocks
        /// and counts one more lamp start. lampDOn is set to the new state.
        /// </summary>
        public virtual void SwitchLamp(InstruManage instruManage, bool open)
        {
            CheckConnect();
            InsManage = instruManage;
            if (open)
            {
                runStartTime = DateTime.Now;
                lampOnStartTime = DateTime.Now;
                allLampOnCount++;
            }
            else
            {
                // Each open period is added to its total when it closes; a null start time adds
                // nothing.
                if (runStartTime != null) runSec += (DateTime.Now - (DateTime)runStartTime).TotalSeconds;
                if (lampOnStartTime != null) allLampOnSec += (DateTime.Now - (DateTime)lampOnStartTime).TotalSeconds;
            }
            lampDOn = open;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, open ? Lang.PS("开灯") : Lang.PS("关灯")));
        }

        public virtual void ValidateWave(float wave)
        {

        }

        public List<float?[]> ScanBlankValues
        {
            get
            {
                return scanBlankValues;
            }
        }

        public DtcrScanBean ScanBean
        {
            get { return scanData; }
        }

        public virtual string ScanCondition
        {
            get
            {
                string msg = Name;
                msg += "\n" + Lang.PS("模式:{0}", scanData.Mode);
                msg += "\n" + Lang.PS("开始波长:{0}", scanData.StartWave);
                msg += "\n" + Lang.PS("结束波长:{0}", scanData.EndWave);
                msg += "\n" + Lang.PS("步长:{0}", scanData.Step);

                if (scanData.Mode == ScanMode.Mau)
                {
                    msg += "\n[" + Lang.PS("空白") + "]";
                    // Blank rows are listed only in absorbance mode, one line per stored point
                    // with its wavelength and blank value.
                    foreach (float?[] f in scanBlankValues)
                    {
                        msg += "\n" + Lang.PS("波长[nm]:{0} 空白值[mAu]:{1}", f[0], f[1]);
                    }
                }
                return msg;
            }
        }

        /// <summary>
        /// 脉冲波长扫描
        /// </summary>
        public virtual void ScanBlankStart(InstruManage instruManage, float step, float begin, float end, CtrlUC.DelegateUpdateUC onUpdateUC)
        {
            CheckConnect();
            InsManage = instruManage;
            OnUpdateUC = onUpdateUC;
            // Both update markers are set to ScanBlank; ScanBlankStop later clears nextItem.
            item = UpdateItem.ScanBlank;
            nextItem = UpdateItem.ScanBlank;
            status = Status.ScanBlank;
            scanData = new DtcrScanBean(begin, end, step, ScanMode.Mau);
            // A fresh list is used so points from an earlier blank scan are not mixed in.
            scanBlankValues = new List<float?[]>();
            currWaveNum = 0;
            // In Test mode the simulator starts from begin. The scan view then takes this detector
            // as its source, and data capture is stopped for the length of the scan.
            if (Test) wave = begin;

            (instruManage.ScanSampleUC as ScanSampleUC).WsStart(this as UserCtrls.IDtcrScan);
            (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始空白扫描:步长 {0} ,开始波长 {1} ,结束波长 {2}", step, begin, end)));
        }

        public virtual void ScanBlankStop(InstruManage instruManage)
        {
            CheckConnect();
            InsManage = instruManage;
            // After the scan view stops, capture is resumed with CdfContinue rather than
            // restarted.
            nextItem = UpdateItem.None;
            status = Status.Mau;
            (instruManage.ScanSampleUC as ScanSampleUC).WsStop();
            (instruManage.DataSampleUC as DataSampleUC).CdfContinue();
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止空白扫描")));
        }

        /// <summary>
        /// 波长扫描
        /// </summary>
        public virtual void ScanWaveStart(InstruManage instruManage, ScanMode mode, float step, float begin, float end, List<float?[]> list)
        {
            CheckConnect();
            InsManage = instruManage;
            // Power mode maps to ScanPower, and every other mode maps to ScanMau.
            status = mode == ScanMode.Mau ? Status.ScanMau : Status.ScanPower;
            scanData = new DtcrScanBean(begin, end, step, mode);
            // The caller's list becomes the blank that route 1 subtracts point by point during an
            // absorbance scan.
            scanBlankValues = list;
            scanStartTime = DateTime.Now;
            currWaveNum = 0;
            if (Test) wave = begin;

            (instruManage.ScanSampleUC as ScanSampleUC).WsStart(this as UserCtrls.IDtcrScan);
            (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始波长扫描:{0} 步长 {1} 开始波长 {2} 结束波长 {3}", scanData.Mode, step, begin, end)));
        }

        public virtual void ScanWaveStop(InstruManage instruManage)
        {
            CheckConnect();
            InsManage = instruManage;
            status = Status.Mau;
            // Clearing the start time makes ScanSpan read zero.
            scanStartTime = null;
            (instruManage.ScanSampleUC as ScanSampleUC).WsStop();
            (instruManage.DataSampleUC as DataSampleUC).CdfContinue();
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止波长扫描:{0}", scanData.Mode == ScanMode.Power ? Lang.PS("能量扫描") : Lang.PS("吸光度扫描"))));
        }

        /// <summary>
        /// These explicit interface members forward to the base controller's Name, Product and Id.
        /// </summary>
        string IUCCtrl.Name => base.Name;

        string IUCCtrl.Product => base.Product;

        string IGLPUC.Id => base.Id;

        public double AllRunSec
        {
            get
            {
                double ret = runSec;
                // While the lamp is on, the open period since runStartTime is added live. When it
                // is off, only the stored total is returned, so the figure stops growing after
                // SwitchLamp closes.
                if (lampDOn && runStartTime != null) ret += (DateTime.Now - (DateTime)runStartTime).TotalSeconds;
                return ret;
            }
        }

        public int AllLampOnCount
        {
            get
            {
                return allLampOnCount;
            }
        }

        public double AllLampOnSec
        {
            get
            {
                double ret = allLampOnSec;
                // Follows the same rule as AllRunSec, using the lamp-on clock.
                if (lampDOn && lampOnStartTime != null) ret += (DateTime.Now - (DateTime)lampOnStartTime).TotalSeconds;
                return ret;
            }
        }
    }
}
