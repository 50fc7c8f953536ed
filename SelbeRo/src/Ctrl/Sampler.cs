/*
 * Runs an autosampler through a list of sequence rows and times the analysis, hold and baseline
 * periods that the displays read back. Start picks the first usable waiting row through
 * GetValidNextSeq, which validates it with CheckSequence, and tells the instrument manager that
 * sampling has begun. Prepare, Inject and PreAnaly then move that row through its steps, and
 * PreAnaly arms waitTmr, whose callback calls AnalyStart after a configured delay. Stop reverses
 * whichever step is active, saves data through AnalyStop when asked, and closes the row according
 * to the StopMode. A separate baseline test runs on baseTmr. The mode field status and the step
 * field sstatus are shared by all of these paths, and both timers raise their callbacks on
 * thread-pool threads.
 */
using System;
using System.Collections.Generic;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.UserCtrls;
using System.IO;
using SelbeRo.Util;
using SelbeRo.Manage;
using SzIDataService.Data;
using System.Windows.Forms;
using CyroDor;
using SzUtil;
using System.Timers;
using SelbeRo.CtrlGLPUC;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 进样器控制模块
    /// </summary>
    public class Sampler : MyCtrl,CtrlUC.IUCSequen, IWinSamplerCtrl, IGLPUCSampler
    {
        /// <summary>
        /// 进样器状态
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// 停止
            /// </summary>
            Stop,
            /// <summary>
            /// 进样
            /// </summary>
            Sample,
            /// <summary>
            /// 基线测试
            /// </summary>
            BaseTest
        }
        /// <summary>
        /// 进样序列状态
        /// </summary>
        public enum SStatus
        {
            /// <summary>
            /// 空闲
            /// </summary>
            Idle,
            /// <summary>
            /// 准备
            /// </summary>
            Prepare,
            /// <summary>
            /// 打样
            /// </summary>
            Inject,
            /// <summary>
            /// 分析
            /// </summary>
            Analy
        }
        /// <summary>
        /// 分析保持状态
        /// </summary>
        public enum SSStatus
        {
            /// <summary>
            /// 进行中
            /// </summary>
            Analy,
            /// <summary>
            /// 停止
            /// </summary>
            Hold
        }
        /// <summary>
        /// 停止模式
        /// </summary>
        public enum StopMode
        {
            /// <summary>
            /// 停止整支进样
            /// </summary>
            Inj,
            /// <summary>
            /// 停止序列一行
            /// </summary>
            Row,
            /// <summary>
            /// 停止整个序列
            /// </summary>
            Seq
        }
        /// <summary>
        /// Row currently being run. SeqSampleStart sets it, and it is kept after the row ends, so
        /// the parameterless Start resumes from it instead of from the first row.
        /// </summary>
        protected SeqData currSeq = null;
 

        /// <summary>
        /// BaseTestStart stores these three baseline settings so that BaseTestStop can later decide
        /// whether to save the test and under which file name.
        /// </summary>
        protected float baseMinute = 0;
        protected bool baseIsSave = false;
        protected WinProjectMethod baseFileMethod = null;
        /// <summary>
        /// For each start/end pair, a null start means no run yet and gives a zero span. A null end
        /// means the run is still going and is measured against the current time.
        /// </summary>
        protected DateTime? analyStartTime = null;
        protected DateTime? analyEndTime = null;
        protected DateTime? baseStartTime = null;
        protected DateTime? baseEndTime = null;
        /// <summary>
        /// allSmplCount counts every Inject since construction. daySmplCount counts only the
        /// injections made on the calendar date stored in daySmplTime.
        /// </summary>
        protected int allSmplCount = 0;
        protected int daySmplCount = 0;
        protected DateTime? daySmplTime = null;

        /// <summary>
        /// 分析保持开始时间
        /// </summary>
        protected DateTime? analyHoldStartTime = null;
        /// <summary>
        /// 保存分析保持时间
        /// </summary>
        protected TimeSpan analyHoldTimeSpan = new TimeSpan(0);
        /// <summary>
        /// One-shot delay between PreAnaly and AnalyStart. Its handler disables it before doing any
        /// work.
        /// </summary>
        System.Timers.Timer waitTmr = new System.Timers.Timer();
        /// <summary>
        /// Its interval is the baseline length in milliseconds. BaseTestStop disables it, so it
        /// fires at most once per test.
        /// </summary>
        System.Timers.Timer baseTmr = new System.Timers.Timer();
        /// <summary>
        /// status is the overall mode and sstatus is the step within a sample run. Most step
        /// methods return early when status is Stop or currSeq is null.
        /// </summary>
        Status status = Status.Stop;
        SStatus sstatus = SStatus.Idle;
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
     
        /// <summary>
        /// The timer handlers are attached only here, once. SeqList starts empty, so rows must be
        /// added before the parameterless Start, which reads SeqList[0].
        /// </summary>
        public Sampler(string id, string name,
            string product, byte hwc,
            Com com, Common.Protocol protocol,
            string ctrlUcId)
            : base(id, name, product, hwc, com, protocol,
            ctrlUcId)
        {
         
            this.smallImage = Constant.IMAGE_SMALL_ASMPL;
            this.connImage = Constant.IMAGE_CTRL_CONN_ASMPL;
            this.disconnImage = Constant.IMAGE_CTRL_DISCONN_ASMPL;
            this.SeqList = new List<SeqData>();
            this.waitTmr.Elapsed += new System.Timers.ElapsedEventHandler(waitTmr_Elapsed);
            this.baseTmr.Elapsed += new System.Timers.ElapsedEventHandler(baseTmr_Elapsed);
            this.status = Status.Stop;
            this.sstatus = SStatus.Idle;
       
      
        }

        #region SmapleCtrl字段和属性
        public TimeSpan AnalySpan
        {
            get
            {
                // Gives the analysis duration. For example, a start at 10:00 with no end yet, read
                // at 10:05, gives 5 minutes. After AnalyStop at 10:12 the value stays at 12
                // minutes.
                TimeSpan span = (this.analyStartTime == null ? new TimeSpan(0) : (this.analyEndTime == null ? (DateTime.Now - this.analyStartTime.Value) :
                (this.analyEndTime.Value - this.analyStartTime.Value)));
                // A negative span is only logged. It is still returned to the caller.
                if (span.CompareTo(new TimeSpan(0)) < 0)
                    log.Debug("analyStartTime=" + analyStartTime + " analyEndTime=" + analyEndTime);
                return span;
            }
        }
        /// <summary>
        /// 分析保持持续时间
        /// </summary>
        public TimeSpan AnalyHoldSpan
        {
            get
            {
                // Adds the finished holds to the open hold, if there is one. For example, 2
                // minutes of earlier holds plus an open hold started 30 seconds ago gives 2:30.
                // AnalyStart resets both parts.
                return ((analyHoldStartTime == null ? analyHoldTimeSpan:(DateTime.Now-analyHoldStartTime.Value+analyHoldTimeSpan)));
            }
        }
      
        public TimeSpan BaseSpan
        {
            get
            {
                // Follows the same rules as AnalySpan. When baseTmr fires, its handler sets the
                // end to the start plus the timer interval.
                return (this.baseStartTime == null ? new TimeSpan(0) : (this.baseEndTime == null ? (DateTime.Now - this.baseStartTime.Value) :
                (this.baseEndTime.Value - this.baseStartTime.Value)));
            }
        }
        /// <summary>
        /// 获得基线时间
        /// </summary>
        public float BaseMinute
        {
            get
            {
                return this.baseMinute;
            }
        }
        public SeqData CurrSeq {
            get {
                return currSeq;
            }
        }
        public Sampler.SStatus SmplSStatus
        {
            get
            {
                return sstatus;
            }
        }
        /// <summary>
        /// 获得进样器状态
        /// </summary>
        public Status SmplStatus
        {
            get
            {
                return status;
            }
        }
       
        /// <summary>
        /// 当前序列信息
        /// </summary>
        public virtual List<KeyValuePair<string, string>> CurrSeqInfo
        {
            // Builds label and value pairs for display. With no current row, every label is still
            // listed with an empty value. errorStr records which entry was being built, so a
            // failure is logged with that entry's name, and the entries already added are still
            // returned.
            get
            {
                List<KeyValuePair<string, string>> info = new List<KeyValuePair<string, string>>();
                string errorStr = "";
                try
                {
                    #region 当前序列信息
                    errorStr = "当前序列行";
                    // Shows the row's position counting from 1. A row that is no longer in SeqList
                    // gets -1 from IndexOf, which shows as "0".
                    info.Add(new KeyValuePair<string, string>(Lang.PS("当前序列行"), (CurrSeq == null ?"":(SeqList.IndexOf(CurrSeq) + 1).ToString() )));
                    errorStr = "状态";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("状态"), (CurrSeq == null ? "" : CurrSeq.StatusValue)));
                    errorStr = "打印";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("打印"), (CurrSeq == null ? "" : (CurrSeq.Print ?Lang.PS("是"):Lang.PS("否") ))));
                    errorStr = "打印样式";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("打印样式"), (CurrSeq == null ? "" : CurrSeq.PrintStyle)));
                    errorStr = "文件名";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("文件名"), (CurrSeq == null ? "" : CurrSeq.FileFullName??"")));
                    errorStr = "IC";
                    info.Add(new KeyValuePair<string, string>("IC " + Lang.PS("文件"), (CurrSeq == null ? "" : Path.GetFileNameWithoutExtension(CurrSeq.IcFile))));
                    errorStr = "MTD";
                    info.Add(new KeyValuePair<string, string>("MTD " + Lang.PS("文件"), (CurrSeq == null ? "" : Path.GetFileNameWithoutExtension(CurrSeq.MtdFile))));
                    errorStr = "瓶号";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("瓶号"), (CurrSeq == null ? "" : CurrSeq.VialNo+"")));

                    errorStr = "进样针数";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("进样针数"), (CurrSeq == null ? "" : CurrSeq.InjCurrNum + "/"+CurrSeq.InjNum)));

                    errorStr = "进样体积";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("进样体积"), (CurrSeq == null ? "" : CurrSeq.InjVolume +" ul")));
                    // Adds only the analysis-time flag that matches the instrument style, LC for
                    // the pump gradient and GC for the oven program. Any other style adds neither.
                    if ((EnumWinInstruStyle)InsManage.Instru.Style == EnumWinInstruStyle.LC)
                    {
                        errorStr = "泵梯度时间为分析时间";
                        info.Add(new KeyValuePair<string, string>(Lang.PS("泵梯度时间为分析时间"),
                            (CurrSeq == null ? "" : (CurrSeq.IsAnalyTimeSetByPumpGradTime?Lang.PS("是"):Lang.PS("否")))));
                    }
                    else if ((EnumWinInstruStyle)InsManage.Instru.Style == EnumWinInstruStyle.GC)
                    {
                        errorStr = "柱箱温度时间为分析时间";
                        info.Add(new KeyValuePair<string, string>(Lang.PS("柱箱温度时间为分析时间"),
                            (CurrSeq == null ? "" : (CurrSeq.IsAnalyTimeSetByOvenRampTime ? Lang.PS("是") : Lang.PS("否")))));
                    }
                    errorStr = "分析时间";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("分析时间"), (CurrSeq == null ? "" : CurrSeq.AnalyTime + " min")));

                    errorStr = "重量";
                    // A null Weight shows an empty value rather than " g".
                    info.Add(new KeyValuePair<string, string>(Lang.PS("重量"), (CurrSeq == null || CurrSeq.Weight==null ? "" : CurrSeq.Weight+" g")));

                    errorStr = "稀释倍数";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("稀释倍数"), (CurrSeq == null ? "" : CurrSeq.Dilute + "")));

                    errorStr = "定容体积";
                    info.Add(new KeyValuePair<string, string>(Lang.PS("定容体积"), (CurrSeq == null ? "" : CurrSeq.ConstantVolume+"")));

                    #endregion
                   

                }
                catch (Exception ex)
                {
                    log.Error(ex.Message + "[" + errorStr + "]");
                    log.Error(ex.StackTrace);
                }
                return info;

            }
        }
       
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> info = new List<System.Collections.DictionaryEntry>();
                // Maps each status enum value to a translated label. A value not matched by the
                // chain shows as empty.
                info.Add(new System.Collections.DictionaryEntry(Lang.PS("状态"),
                        (this.SmplStatus == Sampler.Status.Stop?Lang.PS("停止"):(this.SmplStatus== Sampler.Status.BaseTest?Lang.PS("基线测试"):(this.SmplStatus == Sampler.Status.Sample?Lang.PS("进样"):"")))));
                info.Add(new System.Collections.DictionaryEntry(Lang.PS("进样状态"),
                       (this.SmplSStatus == Sampler.SStatus.Analy ?Lang.PS(  "分析"): (this.SmplSStatus == Sampler.SStatus.Idle ?Lang.PS("空闲"): (this.SmplSStatus == Sampler.SStatus.Inject ? Lang.PS("打样"):( this.SmplSStatus == Sampler.SStatus.Prepare ? Lang.PS("准备"):""))))));
                return info;
            }
        }
        #endregion
        /// <summary>
        /// 进样器序列列表
        /// </summary>
        public virtual List<SeqData> SeqList
        {
            get;
            set;
        }
        /// <summary>
        /// 检查序列
        /// </summary>
        public virtual void CheckSequence(SeqData seq)
        {
            // Throws with a translated message at the first rule that fails. GetValidNextSeq calls
            // it, so an invalid row aborts Start instead of being skipped.
            if (seq.FileFullName == null || seq.FileFullName == string.Empty)
                throw new Exception(Lang.PS("文件名不能为空"));
            if (seq.AnalyTime <= 0)
                throw new Exception(Lang.PS("分析时间必须大于0"));
            if (!(seq.InjNum > 0))
                throw new Exception(Lang.PS("进样次数必须大于0"));
            if (seq.InjVolume <= 0)
                throw new Exception(Lang.PS("进样量必须大于0"));

        }
        /// <summary>
        /// 开始运行
        /// </summary>
        public virtual void Start(SeqData startSeq)
        {
               // Checks the connection first and then requires at least one acquisition channel
               // before any state changes.
               CheckConnect();
            WinSignal[] chs = ((InsManage as InstruManage).Channels);
            if (chs.Length == 0)
                throw new Exception(Lang.PS("无通道,无法采集"));
            // Calling Start again while the current row is Ready or Running does nothing and
            // leaves status unchanged.
            if (this.currSeq != null && (currSeq.Status == (int)SeqData.StatusList.Ready || currSeq.Status == (int)SeqData.StatusList.Running))
                return;
            // Sample must be set before SeqSampleStart, because that method only ends the run on
            // "no row found" while in Sample mode. On any failure, the catch below puts status
            // back to Stop and rethrows.
            this.status = Status.Sample;
            try
            {
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("开始运行")));
                // Passing false keeps InjCurrNum, so a row that was interrupted partway keeps its
                // injection count.
                SeqSampleStart(startSeq,false);
            }
            catch (Exception ex)
            {
                this.status = Status.Stop;
                throw ex;
            }




        }
        public void Start()
        {
            // Resumes at the current row when there is one. GetValidNextSeq then searches forward
            // from that row.
            SeqData startSeq = (this.currSeq == null ? this.SeqList[0] : this.currSeq);

            Start(startSeq);
        }
        /// <summary>
        /// 停止运行
        /// </summary>
        public virtual void Stop(bool save, StopMode mode)
        {
            // Stopping an idle sampler is a no-op.
            if (this.status == Status.Stop)
                return;
           
            log.Debug("Stop " + "save=" + save.ToString() + " mode=" + mode);
            // Analysis is stopped first, saving when asked, and then the prepare step is cleared.
            // Both leave sstatus Idle, so the check below only matters when the run was stopped
            // while preparing.
            if (sstatus == SStatus.Analy)
            {
                AnalyStop(save);
                Prepare(false);
               
            }
            if (sstatus == SStatus.Prepare)
                Prepare(false);
            string msg="";
            switch(mode)
            {
                case StopMode.Inj:
                    // For Inj, a row with injections left has its status set to 0 and
                    // Sample(false) is not sent. Once all injections are done, the row is ended
                    // the same way as in Row mode.
                    if (currSeq.InjCurrNum < currSeq.InjNum)
                        currSeq.Status = (0);
                    else
                        SeqSampleStop(false);
                   // Here save only chooses the message wording. The data was already saved in
                   // AnalyStop.
                   msg = (save ? Lang.PS("结束针") : Lang.PS("放弃针"));
                    break;
                case StopMode.Row:
                   
                    SeqSampleStop(false);
                    msg = (save ? Lang.PS("结束行") : Lang.PS("放弃行"));
                    break;
                case StopMode.Seq:
                    SeqSampleStop(false);
                    msg = (save ? Lang.PS("结束序列") : Lang.PS("放弃序列"));

                    break;

            }
            // Set only after the switch, because SeqSampleStop and Prepare return early once
            // status is Stop.
            this.status = Status.Stop;
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, msg));

        }
        /// <summary>
        /// 修改分析时间
        /// </summary>
        public virtual void UpdateAnalyTime(float min)
        {
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("修改分析时间为{0} min",min)));

        }
        /// <summary>
        /// 开始基线测试
        /// </summary>
        public virtual void BaseTestStart(float baseMinute, bool isSave, WinProjectMethod saveFileMethod)
        {
            // The settings are stored for BaseTestStop. The minutes are converted to timer
            // milliseconds, so 30 minutes becomes 1,800,000 ms.
            this.baseMinute = baseMinute;
            this.baseIsSave = isSave;
            this.baseFileMethod = saveFileMethod;
            this.baseTmr.Interval = baseMinute * 60000;
            this.baseTmr.Enabled = true;
            this.status = Status.BaseTest;
            this.baseStartTime = DateTime.Now;
            this.baseEndTime = null;
            // Starts data collection on DataSampleUC only when the test is to be saved, passing
            // null where AnalyStart passes the base CDF files.
            if (isSave)
                ((InsManage as InstruManage).DataSampleUC as DataSampleUC).CdfSample(null);
            this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("开始基线测试:{0}", baseMinute + " min")));

        }
        /// <summary>
        /// 停止基线测试
        /// </summary>
        public virtual void BaseTestStop()
        {
            // The timer is disabled first so it cannot fire again after a manual stop.
            this.baseTmr.Enabled = false;
            this.baseEndTime = DateTime.Now;
            // Saves only when saving was requested at start and a DataSampleUC exists. The file
            // name comes from the method given to BaseTestStart, and each saved file is logged.
            if (baseIsSave && (InsManage as InstruManage).DataSampleUC != null)
            {
                List<string>lst= CdfSave(this.baseFileMethod.FileFullName, baseStartTime.Value);
                foreach (string str in lst)
                    this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("谱图保存成功:{0}",str )));
            }
            this.status = Status.Stop;
            this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("停止基线测试")));
        }
        #region 内部函数
        /// <summary>
        /// 序列开始进样
        /// </summary>
        /// <param name="startSeq">序列</param>
        /// <param name="clearInjCurrNum">清空InjCurrNum</param>
        protected virtual void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            // When no usable row is found, the run is ended (only if in Sample mode) and
            // NoSeqException is thrown. That exception type is distinct from the plain exceptions
            // CheckSequence throws.
            currSeq = GetValidNextSeq(startSeq);
            if (currSeq == null)
            {
                if (this.status == Status.Sample)
                {
                    SeqSampleStop(false);
                    this.status = Status.Stop;

                }
                throw new NoSeqException(Lang.PS("没有可进样行,结束运行"));
            }
            log.Debug("SeqSampleStart 当前行:" + currSeq + "(Title=" + currSeq.Title + ")");
                (InsManage as InstruManage).Sample(true);
                log.Debug("瓶号=" + currSeq.VialNo + " 状态变为准备");
                // Marks the row with status code 1 and tells the instrument manager to begin
                // sampling. Only a caller passing true resets the row's injection count.
                currSeq.Status = (1);
                if (clearInjCurrNum)
                    this.currSeq.InjCurrNum = 0;

                // Each new row starts from the Idle step.
                sstatus = SStatus.Idle;
           
        
           

        }
        /// <summary>
        /// 本序列停止进样
        /// </summary>
        protected virtual void SeqSampleStop(bool error)
        {
            // Does nothing when stopped or without a row. error marks the row with status code 3
            // and otherwise code 2, and then sampling is switched off on the instrument manager.
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
            this.currSeq.Status = (error?3:2);
            this.sstatus = SStatus.Idle;
            log.Debug("SeqSampleStop");
            (InsManage as InstruManage).Sample(false);
        }
        /// <summary>
        /// 准备进样
        /// </summary>
        protected virtual void Prepare(bool start)
        {
            // start true enters the Prepare step and false returns to Idle. Either way, the same
            // flag is forwarded to the instrument manager.
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
            this.sstatus = (start ? SStatus.Prepare : SStatus.Idle);
            log.Debug("Prepare start=" + start);
            (InsManage as InstruManage).Prepare(start);


        }


        /// <summary>
        /// 进样
        /// </summary>
        public virtual void Inject()
        {
            // The row's injection count and both counters are increased before the instrument is
            // told to inject.
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
                currSeq.InjCurrNum++;
            allSmplCount++;
            // Restarts the day count when no date is recorded or the date has changed. For
            // example, a last injection at 23:50 followed by one at 00:10 the next day leaves
            // daySmplCount at 1.
            if (daySmplTime == null || daySmplTime.Value.Date != DateTime.Now.Date)
            {
                daySmplTime = DateTime.Now;
                daySmplCount = 0;

          
            }
            daySmplCount++;
          

            this.sstatus = SStatus.Inject;
            log.Debug("Inject");
            (InsManage as InstruManage).Inject();
            


        }
        /// <summary>
        /// 开始分析前
        /// </summary>
        public virtual void PreAnaly()
        {
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
            log.Debug("PreAnaly");
            // The wait is read from the smpl_wait_interval setting, with 1000 passed as the
            // fallback value. The timer is armed before the instrument's PreAnaly call, and
            // AnalyStart runs on the timer thread once the wait ends.
            int interval = (int)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("smpl_wait_interval"), 1000, typeof(int));
            this.waitTmr.Interval = interval;
            this.waitTmr.Enabled = true;
            (InsManage as InstruManage).PreAnaly();



        }
        /// <summary>
        /// 开始分析
        /// </summary>
        protected virtual void AnalyStart()
        {
            // Called from the waitTmr callback. It starts analysis and CDF sampling with the base
            // CDF files, records the start, clears the end, and moves the row to status code 4.
            // The hold tracking is reset so that AnalyHoldSpan starts again from zero.
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
            log.Debug("AnalyStart");
            (InsManage as InstruManage).Analy(true);
            ((InsManage as InstruManage).DataSampleUC as DataSampleUC).CdfSample((InsManage as InstruManage).BaseCdfFiles);
            
            this.analyStartTime = DateTime.Now;
            this.analyEndTime = null;
            this.sstatus = SStatus.Analy;
            currSeq.Status = (4);
            analyHoldStartTime = null;
            analyHoldTimeSpan = new TimeSpan(0);
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("开始进样")));




        }
        /// <summary>
        /// 停止分析
        /// </summary>
        protected virtual void AnalyStop(bool save)
        {
            if (this.status == Status.Stop)
                return;
            if (this.currSeq == null)
                return;
            this.sstatus = SStatus.Idle;
            // Only a row that is Running changes status. Setting the end time freezes AnalySpan.
            if (currSeq.Status == (int)SeqData.StatusList.Running)//分析中
                currSeq.Status = (5);//分析完成
            this.analyEndTime = DateTime.Now;
            log.Debug("AnalyStop save=" + save.ToString());
            (InsManage as InstruManage).Analy(false);
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("停止分析")));
            
            
            // Saves only when asked and when the row has a file name. The sample file name is
            // derived from the row and the analysis start time, and each saved file is logged.
            if (save && currSeq.FileFullName != null && currSeq.FileFullName != string.Empty)
            {
                log.Debug("Save Analy==========");
                List<string> fileFullNames = CdfSave(currSeq.SampleFileFullName(analyStartTime.Value), analyStartTime.Value);
                foreach (string str in fileFullNames)
                    (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS(this.Name), Lang.PS("谱图保存成功:{0}",str)));

            }
            ((InsManage as InstruManage).DataSampleUC as DataSampleUC).CdfStart(null);


        }
        /// <summary>
        /// 分析保持-开始
        /// </summary>
        ///<return>成功为true,失败为false</return>
        public virtual bool AnalyHoldStart()
        {
            // Allowed only while analysing in Sample mode. A second call while a hold is open
            // moves that hold's start to the current time, so the earlier part of it is not
            // counted.
            if (this.status == Status.Sample && this.sstatus == SStatus.Analy && this.currSeq != null)
            {
                log.Debug("AnalyHoldStart");
                 analyHoldStartTime=DateTime.Now;
                 return true;
            }
            return false;
        }
        /// <summary>
        /// 分析保持-结束
        /// </summary>
        ///<return>成功为true,失败为false</return>
        public virtual bool AnalyHoldStop()
        {
            // Needs an open hold, whose length is added to the running total before the hold is
            // closed.
            if (this.status == Status.Sample && this.sstatus == SStatus.Analy && this.currSeq != null && analyHoldStartTime!=null)
            {
                log.Debug("AnalyHoldStop");
                analyHoldTimeSpan +=DateTime.Now - analyHoldStartTime.Value;
                this.analyHoldStartTime = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断设置为泵程序控制 1 或者 柱箱控制2 则返回相应时间，否则返回seq的分析时间
        /// </summary>
        /// <param name="seq"></param>
        /// <returns></returns>
        public float GetAnalyTimeMin(SeqData seq)
        {
            // Starts from the row's AnalyTime. The pump flag replaces it with the gradient end
            // time, and then the oven flag replaces it with the oven program total, so the oven
            // value wins when both flags are set. Any error is logged and posted as a message, and
            // the value reached so far is returned.
            if (seq == null)
                throw new Exception("seq is null,can't get analytime");
            float min = seq.AnalyTime;
            try
            {
                log.Debug("获得分析时间，IsAnalyTimeSetByPumpGradTime=" + seq.IsAnalyTimeSetByPumpGradTime + ",IsAnalyTimeSetByOvenRampTime=" + seq.IsAnalyTimeSetByOvenRampTime);
                if (seq.IsAnalyTimeSetByPumpGradTime)
                {
                    float gradmin = 0;

                    // Both branches read settings from a controls form built for the project
                    // method named by the row's IC file.
                    WinProjectMethod prjmethod = SysConfig.ProjectManage.GetProjectMethod(this.InsManage.Project, seq.IcFile);
                    WinCtrlsForm frm = this.InsManage.NewCtrlsForm(prjmethod) as WinCtrlsForm;
                    for (int i = 0; i < frm.CtrlUCs.Count; i++)
                    {
                        if (frm.CtrlUCs[i].UcData is PumpUCData)
                        {
                            PumpUCData pdata = frm.CtrlUCs[i].UcData as PumpUCData;
                            // A pump gradient with a single row is ignored, and the search moves
                            // on to the next pump control.
                            if (pdata.PumpGrads.Count > 1)
                            {
                                // Uses the time of the last gradient row. For example, rows at 0,
                                // 10 and 25 minutes give 25.
                                gradmin = pdata.PumpGrads[pdata.PumpGrads.Count - 1].Time;
                                break;
                            }


                        }
                    }
                    // A result of 0 or less means no usable gradient was found. The row's own
                    // AnalyTime is then kept.
                    if (gradmin <= 0)
                        throw new Exception(Lang.PS("分析时间更新为{0}min[泵梯度时间为{1}min，设置无效]", min, gradmin));
                    min = gradmin;
                    log.Debug("分析时间更新为泵梯度时间=" + min);

                }
                if (seq.IsAnalyTimeSetByOvenRampTime)
                {
                    float rampmin = 0;


                    WinProjectMethod prjmethod = SysConfig.ProjectManage.GetProjectMethod(this.InsManage.Project, seq.IcFile);
                    WinCtrlsForm frm = this.InsManage.NewCtrlsForm(prjmethod) as WinCtrlsForm;
                    for (int i = 0; i < frm.CtrlUCs.Count; i++)
                    {
                        if (frm.CtrlUCs[i].UcData is GCUCData)
                        {
                            GCUCData gdata = frm.CtrlUCs[i].UcData as GCUCData;
                            log.Debug("Count=" + gdata.OvenData.ProgList.Count);
                            // Uses the first GC control that has at least one oven program row.
                            if (gdata.OvenData != null && gdata.OvenData.ProgList.Count >=1)
                            {
                                rampmin = 0;
                                float lasttemp = 0;
                              
                                // Each row's hold is also added. For example, 50 degrees with a
                                // 2-minute hold, then 200 degrees at rate 10 with a 5-minute hold,
                                // gives 2 + 15 + 5 = 22 minutes.
                                for (int j = 0; j < gdata.OvenData.ProgList.Count; j++)//柱箱温度程序
                                {
                                    float curtemp = gdata.OvenData.ProgList[j].Temp;
                                    if (j > 0) //第2项开始才有rate,所以从j>0开始
                                    {
                                        float curRate = gdata.OvenData.ProgList[j].Rate;
                                        // Ramp minutes for each step are |temperature change /
                                        // rate|, rounded to two decimals. For example, going from
                                        // 50 to 200 at a rate of 10 adds 15 minutes. The first row
                                        // has no rate and only contributes its hold. A zero rate
                                        // produces infinity or NaN, which the check below rejects.
                                        rampmin += Math.Abs((float)Math.Round((curtemp - lasttemp) / curRate, 2));
                                    }
                                    rampmin += gdata.OvenData.ProgList[j].Hold;
                                    lasttemp = curtemp;
                                }
                                break;

                            }
                        }
                    }
                    // Rejects zero, negative, NaN and infinite totals. NaN fails the "> 0" test.
                    if (!(rampmin > 0) || float.IsInfinity(rampmin))
                        throw new Exception(Lang.PS("分析时间更新为{0}min[柱箱温度时间为{1}min，设置无效]", min, rampmin));
                    min = rampmin;
                    log.Debug("分析时间更新为柱箱温度时间=" + min);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
            }
            return min;


        }
        /// <summary>
        /// 保存谱图
        /// </summary>
        protected virtual List<string> CdfSave(string fileFileFullName, DateTime analyTime)
        {
            // Returns the names of the saved files, which the callers log.
            return ((InsManage as InstruManage).DataSampleUC as DataSampleUC).CdfSave(fileFileFullName, analyTime, false, true);
        }
       
        /// <summary>
        /// Scans SeqList from startSeq onward, matching by reference, and returns the first row
        /// that has Use set and the Wait status, after validating it. Rows before startSeq are
        /// never considered, and a startSeq not in the list gives null. A validation exception
        /// propagates instead of skipping the row.
        /// </summary>
        protected SeqData GetValidNextSeq(SeqData startSeq)
        {
            bool flg = false;
            for (int i = 0; i < SeqList.Count; i++)
            {
                if (startSeq == this.SeqList[i])
                    flg = true;
                if (flg && SeqList[i].Use && this.SeqList[i].Status == (int)SeqData.StatusList.Wait)
                {
                    CheckSequence(SeqList[i]);
                    return SeqList[i];
                }
            }
            return null;

        }
        #endregion

    


        #region 定时器函数
        /// <summary>
        /// 等待启动进样间隔结束
        /// </summary>
        private void waitTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Disabled first so the timer acts as a one-shot. Exceptions from AnalyStart have
                // no caller on this thread, so they are logged and posted here.
                waitTmr.Enabled = false;

                AnalyStart();
              
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
            }

        }
        private void baseTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The end is set to the planned length, start plus interval. The results are read
                // before BaseTestStop saves the data.
                this.baseEndTime = this.baseStartTime.Value.AddMilliseconds(baseTmr.Interval);
                string[] baseTestResult = ((InsManage as InstruManage).DataSampleUC as DataSampleUC).BaseTestResult();
                BaseTestStop();
                string msg = "";
                foreach (string str in baseTestResult)
                {
                    (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("基线测试结果") + ":" + str));
                    msg += str+"\n";
                }
                // The message box blocks this timer thread until it is closed, which delays the
                // final log entry.
                MessageBox.Show(msg, Lang.PS("基线测试"));
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("基线测试结束")));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Total injections since construction.
        /// </summary>
        public int AllSmplCount
        {
            get
            {
                return allSmplCount;
            }
        }
        /// <summary>
        /// Injections made on the date of the most recent injection.
        /// </summary>
        public int DaySmplCount
        {
            get
            {
                return daySmplCount;
            }
        }
      
    }
}
