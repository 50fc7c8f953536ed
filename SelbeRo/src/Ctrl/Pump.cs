/*
 * Models a pump controller and tracks its state: a main status for stopped, running, purging or
 * error, a sub-status for whether a gradient or time program is running, and start and end times
 * for runs, purges, programs and gradient holds. Most command methods call CheckConnect, update
 * that state and log the action through the instrument manager; the hardware hooks GradSet,
 * ProgSet and the Validate methods are empty here. Timer handlers do the periodic work: gradTmr
 * and progTmr read the stored curves at the elapsed minutes, solvTmr turns flow into used solvent
 * volume and raises the solvent alarm, and displayTmr pushes pressure and flow to two signal
 * channels. The mode passed to StartGrad or StartProg is kept in gradOrProgEnd, and EndGrad or
 * EndProg later uses it to choose what the pump does next.
 */
using log4net;
using GalraLia;
using SzIDataService.Data;
using CyroDor;
using SelbeRo.CtrlGLPUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// Base pump shared by both controller interfaces; because the hardware hooks do nothing here,
    /// calling its commands only changes the in-memory state and writes operation log entries.
    /// </summary>
    public class Pump : MyCtrl, IUCPump, IGLPUCPump
    {
        #region 私有字段
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected Status status;
        protected SStatus sstatus;
        protected int gradOrProgEnd;
        protected Timer signalTmr;
        protected Timer purgeTmr;
        protected Timer gradTmr;
        protected Timer solvTmr;
        protected Timer progTmr;
        protected Timer displayTmr;
        /// <summary>
        /// Remaining volume in ml at or below which a solvent triggers the alarm; it is reloaded
        /// from the instrument manager by Run(true), StartGrad and StartProg.
        /// </summary>
        protected float solvAlarmAmount;
        protected bool isSolvAlarm;
        /// <summary>
        /// Seconds from finished runs only; RunSec adds the time of the run in progress.
        /// </summary>
        protected double runSec;
        protected DateTime? runStartTime;
        /// <summary>
        /// Total ml pumped as summed by solvTmr; it only grows and no shown code resets it.
        /// </summary>
        protected double volume;//流量
        protected WinSignal chnlPress;   //压力
        protected WinSignal chnlFlow;    //流速
        protected string statusName;
        #endregion

        public Pump(string id, string name,
            string product, byte hwc, Communicate.Com com,
            Common.Protocol protocol, string ctrlUcId) :
            base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.smallImage = Constant.IMAGE_SMALL_PUMP;
            this.connImage = Constant.IMAGE_CTRL_CONN_PUMP;
            this.disconnImage = Constant.IMAGE_CTRL_DISCONN_PUMP;
            // Default settings object exposed through DefPumpSetData for callers to read.
            DefPumpSetData = new PumpSetData(true, 0, 5400, 1, PressUnit.Bar, false);

            //模拟信号
            chnlPress = new WinSignal(this, id + "_chnl0");
            chnlPress.Name = name + "(" + Lang.PS("压力") + ")";
            // Starting unit only: every displayTmr tick replaces it with the current pressure
            // unit.
            chnlPress.Unit = "Psi";
            chnlPress.Freq = 1;
            chnlFlow = new WinSignal(this, id + "_chnl1");
            chnlFlow.Name = name + "(" + Lang.PS("流速") + ")";
            chnlFlow.Unit = "ml/min";
            chnlFlow.Freq = 1;
            this.comNote = Lang.PS("通讯连上后将停止泵");

            //溶剂
            this.solvs = new PumpSolvent[] { new PumpSolvent(name, false, 100) };

            //梯度计时器
            this.gradTmr = new Timer();
            this.gradTmr.Elapsed += new ElapsedEventHandler(gradTmr_Elapsed);

            //程序计时器
            this.progTmr = new Timer();
            this.progTmr.Elapsed += new ElapsedEventHandler(progTmr_Elapsed);
            this.progTmr.Interval = 1000;

            //清洗计时器
            this.purgeTmr = new Timer();
            this.purgeTmr.Elapsed += new ElapsedEventHandler(purgeTmr_Elapsed);

            //溶剂计时器
            this.solvTmr = new Timer();
            // Besides setting the tick rate, this interval is used in the volume formula in
            // solvTmr, so changing it keeps the ml counted per tick consistent.
            this.solvTmr.Interval = 500;
            this.solvTmr.Elapsed += new ElapsedEventHandler(solvTmr_Elapsed);

            //显示计时器
            displayTmr = new Timer();
            displayTmr.Elapsed += new ElapsedEventHandler(displayTmr_Elapsed);

            //模拟信号计时器
            if (Test)
            {
                signalTmr = new Timer();
                signalTmr.Elapsed += new ElapsedEventHandler(signalTmr_Elapsed);
                signalTmr.Interval = 1000;
            }
        }

        #region 公共属性
        public int GradOrProgEnd
        {
            get { return this.gradOrProgEnd; }
        }

        public List<PointF>[] Grad
        {
            get { return this.grad; }
        }

        public List<PointF> Prog
        {
            get { return this.prog; }
        }

        public virtual TimeSpan PurgeTimeSpan
        {
            get
            {
                // Purge has ended: end minus start; still purging: now minus start; never purged:
                // zero.
                return purgeStartTime != null ? purgeEndTime != null ? purgeEndTime.Value - purgeStartTime.Value : DateTime.Now - purgeStartTime.Value : new TimeSpan();
            }
        }

        public virtual TimeSpan GradTimeSpan
        {
            get
            {
                // Same three cases as PurgeTimeSpan, using the gradient start and end times.
                return gradStartTime != null ?
                    gradEndTime != null ? gradEndTime.Value - gradStartTime.Value :
                    DateTime.Now - gradStartTime.Value :
                    (new TimeSpan());
            }
        }

        public virtual TimeSpan ProgTimeSpan
        {
            get
            {
                return progStartTime != null ?
                    progEndTime != null ? progEndTime.Value - progStartTime.Value :
                    DateTime.Now - progStartTime.Value :
                    (new TimeSpan());
            }
        }

        public virtual TimeSpan GradHoldSpan
        {
            get
            {
                // Total hold time so far, including a hold still in progress; e.g. 30 s of
                // finished holds plus a hold started 10 s ago gives 40 s.
                return (gradHoldStartTime == null ? gradHoldTimeSpan : (DateTime.Now - gradHoldStartTime.Value + gradHoldTimeSpan));
            }
        }

        /// <summary>
        /// Builds label and value rows for display; every call computes the values afresh from the
        /// current fields.
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = new List<DictionaryEntry>();
                list.Add(new DictionaryEntry(Lang.PS("状态"), ConvertToStatusStr(this.status) + "(" + ConvertToSStatusStr(this.sstatus) + ")"));
                list.Add(new DictionaryEntry(Lang.PS("压力"), press + " " + unit.ToString()));
                list.Add(new DictionaryEntry(Lang.PS("流速"), flow + " ml/min"));
                for (int i = 0; i < this.solvs.Length; i++)
                {
                    // Shows remaining over total; e.g. Amount 500 and UsedAmount 120.5 give
                    // "379.5/500.0 ml".
                    list.Add(new DictionaryEntry("[" + this.solvs[i].Name + "]" + Lang.PS("剩余") + "/" + Lang.PS("溶剂量"),
                    (solvs[i].Amount - solvs[i].UsedAmount).ToString("0.0") + "/" + solvs[i].Amount.ToString("0.0") + " ml"));
                }
                list.Add(new DictionaryEntry(Lang.PS("最小压力"), minPress + " " + unit.ToString()));
                list.Add(new DictionaryEntry(Lang.PS("最大压力"), maxPress + " " + unit.ToString()));
                list.Add(new DictionaryEntry(Lang.PS("梯度程序"), GradTimeSpan.TotalMinutes.ToString("N2") + " min"));
                list.Add(new DictionaryEntry(Lang.PS("时间程序"), ProgTimeSpan.TotalMinutes.ToString("N2") + " min"));
                list.Add(new DictionaryEntry(Lang.PS("清洗"), PurgeTimeSpan.TotalMinutes.ToString("N2") + " min"));
                return list;
            }
        }
        #endregion

        #region 公共方法
        protected string ConvertToStatusStr(Status status)
        {
            switch (status)
            {
                case Status.Error: return Lang.PS("错误");
                case Status.Purge: return Lang.PS("清洗");
                case Status.Run: return Lang.PS("运行");
                case Status.Stop: return Lang.PS("停止");
            }
            // Values with no case in the switch come back as null, which shows as empty text
            // inside the status string.
            return null;
        }

        protected string ConvertToSStatusStr(SStatus sstatus)
        {
            switch (sstatus)
            {
                case SStatus.None: return Lang.PS("无");
                case SStatus.RunGrad: return Lang.PS("梯度程序");
                case SStatus.RunProg: return Lang.PS("时间程序");
            }
            return null;
        }

        /// <summary>
        /// Besides the base connection work, this starts or stops data capture in the sample view
        /// and runs the display timer only while connected.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);

            if (InsManage != null && (InsManage as InstruManage).DataSampleUC != null)
            {
                if (connect)
                    ((InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfStart(null);
                else
                    ((InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfStop();
            }


            // Both channels take the higher of their two rates, and the display interval follows
            // from it in ms; e.g. rates 1 and 4 give 4, so displayTmr fires every 250 ms.
            float freq = Math.Max(chnlFlow.Freq, chnlPress.Freq);
            chnlFlow.Freq = chnlPress.Freq = freq;
            displayTmr.Interval = 1000 / freq;
            displayTmr.Enabled = connect;
        }

        public Status PumpStatus
        {
            get { return this.status; }
        }

        public SStatus PumpSStatus
        {
            get { return this.sstatus; }
        }

        public PumpSetData DefPumpSetData
        {
            get;
            set;
        }

        public PumpSolvent[] Solvents
        {
            get { return solvs; }
        }

        public virtual void SetFlow(float flow, bool run)
        {
            CheckConnect();
            string rstr = run ? "设置流速并运行:{0} ml/min" : "设置流速:{0} ml/min";
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS(rstr, flow)));
        }

        public virtual void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            CheckConnect();
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("设置最小压力:{0} 最大压力:{1} 单位:{2}", min + " " + unit, max + " " + unit, unit)));
        }

        public virtual void SetPercents(params float[] percents)
        {
            CheckConnect();
            // Joins the values with commas; (30, 70) becomes "30,70" and no values give an empty
            // string.
            string pstr = percents.Length > 0 ? percents[0] + "" : "";
            for (int i = 1; i < percents.Length; i++)
                pstr += "," + percents[i];
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("设置百分比:{0}", pstr)));
        }

        public virtual void Run(bool start)
        {
            CheckConnect();
            // Starting or stopping always clears the program sub-status, so a running gradient or
            // program is no longer marked as running.
            this.status = start ? Status.Run : Status.Stop;
            this.sstatus = SStatus.None;
            if (start)
            {
                isSolvAlarm = (InsManage as InstruManage).GetSolventAlarmInfo().SolventAlarm;
                solvAlarmAmount = (InsManage as InstruManage).GetSolventAlarmInfo().SolventAlarmAmount;
                runStartTime = DateTime.Now;
            }
            else
            {
                // Stopping adds the length of the run that just ended to runSec; a stop with no
                // recorded start adds nothing.
                if (runStartTime != null)
                    runSec += (DateTime.Now - runStartTime.Value).TotalSeconds;
            }

            if (start)
            {
                SolventAlarmInfo info = (InsManage as InstruManage).GetSolventAlarmInfo();
                isSolvAlarm = info.SolventAlarm;
                solvAlarmAmount = info.SolventAlarmAmount;
                // Only a start changes solvTmr, turning it on or off to match the alarm setting; a
                // stop leaves solvTmr as it was.
                if (solvTmr.Enabled != isSolvAlarm && start)
                    solvTmr.Enabled = isSolvAlarm && start;
            }
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, start ? Lang.PS("运行") : Lang.PS("停止")));
        }

        public virtual void SetInitFlow(int GP)
        {
            CheckConnect();
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置程序初始流速")));
        }

        public virtual void PurgeStart(float? flow, float min)
        {
            CheckConnect();
            // Flow and minutes are only written to the log; this method neither sends them nor
            // starts purgeTmr.
            this.status = Status.Purge;
            purgeStartTime = DateTime.Now;
            // Clearing the end time makes PurgeTimeSpan count live from the new start.
            purgeEndTime = null;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, flow == null ? Lang.PS("开始清洗") : Lang.PS("开始清洗:{0} ml/min 时间:{1} min", flow, min)));
        }

        public virtual void PurgeStop()
        {
            CheckConnect();
            this.status = Status.Stop;
            purgeEndTime = DateTime.Now;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("停止清洗")));
        }

        public virtual void SetGrad(List<PointF>[] grad)
        {
            CheckConnect();
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置梯度程序")));
            this.grad = grad;
        }

        public virtual void SetProg(List<PointF> prog)
        {
            CheckConnect();
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置时间程序")));
            this.prog = prog;
        }

        /// <summary>
        /// gradEnd chooses what EndGrad does: 0 keeps the current output, 1 restores the initial
        /// flow, 2 stops the pump, matching the log text below.
        /// </summary>
        public virtual void StartGrad(int gradEnd)
        {
            CheckConnect();
            this.sstatus = SStatus.RunGrad;
            gradStartTime = DateTime.Now;
            gradEndTime = null;
            SolventAlarmInfo info = (InsManage as InstruManage).GetSolventAlarmInfo();
            isSolvAlarm = info.SolventAlarm;
            solvAlarmAmount = info.SolventAlarmAmount;
            if (solvTmr.Enabled != isSolvAlarm)
                solvTmr.Enabled = isSolvAlarm;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("开始梯度程序,结束时:{0}", gradEnd == 0 ? Lang.PS("保持当前") : (gradEnd == 1 ? Lang.PS("初始值") : Lang.PS("停止泵")))));
            this.gradOrProgEnd = gradEnd;
            // A new gradient starts with no hold, so GradHoldSpan counts from zero again.
            gradHoldStartTime = null;
            gradHoldTimeSpan = new TimeSpan(0);
        }

        /// <summary>
        /// 停止梯度
        /// </summary>
        public void EndGrad()
        {
            // SetEndGrad runs first, so sstatus is already None before the end mode is applied;
            // mode 0 changes nothing more.
            SetEndGrad();
            solvTmr.Enabled = false;
            if (gradOrProgEnd == 1)
            {
                SetInitFlow(0);
            }
            else if (gradOrProgEnd == 2)
            {
                Run(false);
            }
        }

        public virtual void SetEndGrad()
        {
            CheckConnect();
            this.sstatus = SStatus.None;
            // Only the first end is stored, so calling it again does not move the gradient end
            // time.
            if (gradEndTime == null) gradEndTime = DateTime.Now;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("停止梯度程序")));            
        }

        public virtual bool StartGradHold()
        {
            // A hold is allowed only while a gradient is running; a second call before EndGradHold
            // moves the hold start to now.
            if (status != Status.Run || sstatus != SStatus.RunGrad) return false;
            log.Debug("开始梯度保持");
            gradHoldStartTime = DateTime.Now;
            return true;
        }

        public virtual bool EndGradHold()
        {
            // Adds the finished hold to the running total; without an open hold it returns false
            // and changes nothing.
            if (!(status == Status.Run && sstatus == SStatus.RunGrad) || gradHoldStartTime == null) return false;
            log.Debug("结束梯度保持");
            gradHoldTimeSpan += DateTime.Now - gradHoldStartTime.Value;
            gradHoldStartTime = null;
            return true;
        }
        
        /// <summary>
        /// Like StartGrad but sets the time-program sub-status; hold times are not touched because
        /// progTmr does not use them.
        /// </summary>
        public virtual void StartProg(int progEnd)
        {
            CheckConnect();
            this.sstatus = SStatus.RunProg;
            progStartTime = DateTime.Now;
            progEndTime = null;
            SolventAlarmInfo info = (InsManage as InstruManage).GetSolventAlarmInfo();
            isSolvAlarm = info.SolventAlarm;
            solvAlarmAmount = info.SolventAlarmAmount;
            if (solvTmr.Enabled != isSolvAlarm)
                solvTmr.Enabled = isSolvAlarm;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name,
              Lang.PS("开始时间程序,结束时:{0}", progEnd == 0 ? Lang.PS("保持当前") : (progEnd == 1 ? Lang.PS("初始值") : Lang.PS("停止泵")))));
            this.gradOrProgEnd = progEnd;
        }

        /// <summary>
        /// 停止时间程序
        /// </summary>
        public void EndProg()
        {
            // Same order as EndGrad, but mode 1 calls SetInitFlow with 1 instead of 0.
            SetEndProg();
            solvTmr.Enabled = false;
            if (GradOrProgEnd == 1)
            {
                SetInitFlow(1);
            }
            else if (GradOrProgEnd == 2)
            {
                Run(false);
            }
        }

        public virtual void SetEndProg()
        {
            CheckConnect();
            this.sstatus = SStatus.None;
            // Only the first end is stored, as in SetEndGrad.
            if (progEndTime == null) progEndTime = DateTime.Now;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("停止时间程序")));
        }

        public virtual void ValidatePressLimit(float min, float max, PressUnit unit)
        {
        }

        public virtual void ValidateFlow(float flow)
        {
        }

        /// <summary>
        /// Finished runs plus the current one; this needs runStartTime to be set whenever status is
        /// Run, which Run(true) does.
        /// </summary>
        public virtual double RunSec
        {
            get
            {
                double ls = runSec;
                if (status == Status.Run)
                    ls += (DateTime.Now - runStartTime.Value).TotalSeconds;
                return ls;
            }
        }

        public virtual double Volume
        {
            get { return volume; }
        }

        /// <summary>
        /// A new two-item array on each call, with pressure first and flow second.
        /// </summary>
        public WinSignal[] Channels { get { return new WinSignal[] { chnlPress, chnlFlow }; } }

        public WinSignal ChnlPress { get { return chnlPress; } }

        public WinSignal ChnlFlow { get { return chnlFlow; } }

        /// <summary>
        /// Hook that receives the curve values from gradTmr: the flow from the last curve and one
        /// percent from each earlier curve, any of which may be null.
        /// </summary>
        public virtual void GradSet(float? gflow, params float?[] gpercents)
        {
        }

        public virtual void ProgSet(float? flow)
        {
        }

        /// <summary>
        /// Explicit interface members that return the base Name, Product and Id.
        /// </summary>
        string IUCCtrl.Name
        {
            get { return this.Name; }
        }

        string IUCCtrl.Product
        {
            get { return this.Product; }
        }

        string IGLPUC.Id
        {
            get { return this.Id; }
        }

        /// <summary>
        /// 溶剂警报
        /// </summary>
        protected virtual void HandleSolventAlarm()
        {
            try
            {
                // The timer is disabled first so that further ticks during this shutdown do not
                // raise the alarm again.
                solvTmr.Enabled = false;
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, Lang.PS("溶剂警报")));
                // Ending a program with end mode 2 already stops the pump, so the Run(false) check
                // below then finds the status is Stop and skips it.
                if (this.sstatus == SStatus.RunGrad) this.EndGrad();
                if (this.sstatus == SStatus.RunProg) this.EndProg();
                if (this.status == Status.Run) this.Run(false);
                else if (this.status == Status.Purge) this.PurgeStop();

                // After the pump, any sampling in progress or base test is stopped as well; only
                // one of the two is handled.
                if (InsManage.IsSampling) InsManage.StopSample(2);
                else if (InsManage.IsBaseTest) InsManage.BaseTest(false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
            }
        }
        #endregion

        #region 私有方法
        public virtual void ResetSolvUsedAmount()
        {
            // Sets the used amount to zero for every solvent, so remaining volume returns to the
            // full Amount; a null array is skipped.
            if (this.solvs != null)
            {
                for (int i = 0; i < solvs.Length; i++)
                {
                    solvs[i].UsedAmount = 0;
                }
            }
        }
        protected void DisplayPressSignal(WinSignal signal)
        {
            try
            {
                SelbeRo.UserCtrls.DataSampleUC dsUC = (InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC;
                // Returns without doing anything when no sample view is open; other errors are
                // only logged.
                if (dsUC == null) return;
                dsUC.ShowPressSignals(signal);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        protected void DisplayFlowSignal(WinSignal signal)
        {
            try
            {
                SelbeRo.UserCtrls.DataSampleUC dsUC = (InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC;
                if (dsUC == null) return;
                dsUC.ShowFlowSignals(signal);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        private void purgeTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                PurgeStop();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
            }
        }
        private void gradTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                float? gflow = null;//最后一个流量
                // All curves but the last give solvent percents and the last gives flow, so the
                // percent array has one slot fewer than grad; a null or empty grad throws here and
                // the error is logged below.
                var gpercents = new float?[grad.Length - 1];
                for (int i = 0; i < grad.Length; i++)
                {
                    // Curves are read at gradient time minus hold time; e.g. 5 min since start
                    // with a 1 min hold reads every curve at x = 4.
                    float? py = SzUtil.Util.GetYByX(grad[i], (float)(this.GradTimeSpan - GradHoldSpan).TotalMinutes);                   
                    if (i == grad.Length - 1) gflow = py;
                    else gpercents[i] = py;
                }
                GradSet(gflow, gpercents);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
            }
        }
        private void progTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The time program is read at plain elapsed minutes, since holds do not apply to
                // it.
                float? f = SzUtil.Util.GetYByX(prog, (float)ProgTimeSpan.TotalMinutes);
                ProgSet(f);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
            }
        }
        private void solvTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Flow in ml/min times the tick in ms, divided by 60000 ms per minute, gives ml for
            // this tick; e.g. 1.2 ml/min at 500 ms gives 0.01 ml.
            float amount = (float)(flow * solvTmr.Interval / 60000);
            volume += amount;
            for (int i = 0; i < solvs.Length; i++)
            {
                PumpSolvent solvent = solvs[i];
                // Each solvent is charged its Percent share of the tick volume; at 100 percent it
                // takes all of it.
                solvent.UsedAmount += (amount * solvs[i].Percent / 100);
                if (solvs[i].Amount - solvs[i].UsedAmount <= solvAlarmAmount)
                {
                    // Used amount is capped so the remaining volume equals the threshold exactly;
                    // e.g. Amount 500, threshold 50 and used 450.004 becomes used 450 before the
                    // alarm runs.
                    solvs[i].UsedAmount = solvs[i].Amount - solvAlarmAmount;
                    HandleSolventAlarm();
                }
            }
        }
        private void displayTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Copies the live readings into the channels first, so the display calls below
                // show the latest values and the current unit.
                chnlPress.Signal = press;
                chnlPress.Unit = unit + "";
                chnlFlow.Signal = flow;
                chnlFlow.Unit = "ml/min";
                DisplayPressSignal(chnlPress);
                DisplayFlowSignal(chnlFlow);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        protected virtual void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Test reading: a fixed 3 bar written on each tick in place of a device reading.
                press = 3f;
                unit = PressUnit.Bar;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }
        #endregion

        #region 保护属性
        /// <summary>
        /// Current flow in ml/min, which solvTmr, Info and the flow channel all read.
        /// </summary>
        protected float flow;
        /// <summary>
        /// Current pressure, given in the unit held in the unit field.
        /// </summary>
        protected float press;
        protected PressUnit unit;
        protected float minPress;
        protected float maxPress;
        protected PumpSolvent[] solvs;
        protected DateTime? gradStartTime;
        protected DateTime? gradEndTime;
        protected DateTime? gradHoldStartTime;
        /// <summary>
        /// Sum of finished gradient holds; GradHoldSpan adds any hold still open.
        /// </summary>
        protected TimeSpan gradHoldTimeSpan;
        protected List<PointF>[] grad;//梯度程序
        protected List<PointF> prog;//时间程序
        protected DateTime? progStartTime;
        protected DateTime? progEndTime;
        protected int progId = 0;//当前程序的Id
        DateTime? purgeStartTime;
        DateTime? purgeEndTime;
        #endregion

        public enum Status
        {
            /// <summary>
            /// Stop is the first value, so a new pump reports Stop until Run or PurgeStart changes
            /// it.
            /// </summary>
            Stop, Run, Purge, Error
        };

        //梯度或时间程序
        public enum SStatus
        {
            /// <summary>
            /// None is the first value, so a new pump has no program running.
            /// </summary>
            None, RunGrad, RunProg
        }
    }

    /// <summary>
    /// One solvent reservoir: Amount and UsedAmount are in ml as shown by Info, and Percent is its
    /// share of the flow used by the solvTmr handler.
    /// </summary>
    public class PumpSolvent
    {
        public PumpSolvent()
        { }

        public PumpSolvent(string name, bool hasPercent, float percent)
        {
            this.Name = name;
            this.HasPercent = hasPercent;
            this.Percent = percent;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 溶剂量
        /// </summary>
        public float Amount { get; set; }

        /// <summary>
        /// 已使用
        /// </summary>
        public float UsedAmount { get; set; }

        /// <summary>
        /// 有百分比
        /// </summary>
        public bool HasPercent { get; set; }

        /// <summary>
        /// 百分比
        /// </summary>
        public float Percent { get; set; }
        /// <summary>
        /// 默认比例
        /// </summary>
        public float DefPercent { get; set; }
    }
}
