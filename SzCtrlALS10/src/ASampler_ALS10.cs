/*
 * Drives the sampler device. Commands are built as ASCII strings by Protocol_ALS10 and queued on
 * com, while every received chunk goes through Resolve to the protocol parser, which calls back
 * into the ResolveSmpl methods here. After connect, sendTmr polls status and parameters each
 * second. Status replies update statusBean and end rows, injection reports run Prepare, Inject and
 * PreAnaly, and analyTmr ends the analysis after the row's analysis time. The pause flag decides
 * whether the next row starts by itself, and pump speeds are written and read back through
 * SysParam.
 */
using log4net;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SzIDataService.Data;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CyroDor;
using SzCtrlALS10.Data;
using SzCtrlALS10.Win;
using System.Timers;

namespace SzCtrlALS10
{
    /// <summary>
    /// ALS10 自动进样器: a status reply falling back to Pause ends the current sample, and an
    /// injection report for the current vial starts its analysis. Also sets/views the pump speeds.
    /// </summary>
    public class ASampler_ALS10 : Sampler, IUCASampler_ALS10, IUCASeq_ALS10
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The same object as the protocol passed to the base constructor, typed for its ALS10
        /// commands and callbacks.
        /// </summary>
        protected Protocol_ALS10 proto;

        /// <summary>
        /// Poll timer; InitComConn enables it only while connected.
        /// </summary>
        private System.Timers.Timer sendTmr;
        /// <summary>
        /// Its Interval is the analysis time in ms, set in AnalyStart and UpdateAnalyTime;
        /// analyTmr_Elapsed disables it on its first tick.
        /// </summary>
        private System.Timers.Timer analyTmr;
        /// <summary>
        /// Set by Pause(false) and cleared on resume and on Start; while set, a status change into
        /// Pause ends the row without starting the next one.
        /// </summary>
        private bool pause = false;

        /// <summary>
        /// Last parameters read back by the Q3 poll; null until the first reply and after a
        /// disconnect.
        /// </summary>
        private SmplParamBean paramBean;
        /// <summary>
        /// Last status read back; null means unknown, which Start accepts as if paused.
        /// </summary>
        protected SmplStatusBean statusBean;

        /// <summary>
        /// Replaced as a whole on each speed reply, never edited in place.
        /// </summary>
        private SysParam sysParam = new SysParam();
        /// <summary>
        /// Set by ViewSysParam and kept, so every later speed reply calls it too.
        /// </summary>
        private DelegateUpdateUC onUpdateSysParam;

        public ASampler_ALS10(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // Requires protocol to be a Protocol_ALS10; otherwise proto is null and the callback
            // assignments below fail.
            proto = protocol as Protocol_ALS10;
            com.AddDataReceivedAndSend(Resolve);

            // status and parameters are polled once a second after connect
            sendTmr = new System.Timers.Timer();
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += sendTmr_Elapsed;

            // Not enabled here; AnalyStart sets its interval first.
            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);

            // Each callback returns a text that the parser logs together with the raw reply.
            proto.OnResolveSmplCurrentStatus = ResolveSmplCurrentStatus;
            proto.OnResolveSmplParamValue = ResolveSmplParamValue;
            proto.OnResolveSmplEndSeq = ResolveSmplEndSeq;
            proto.OnResolveSmplError = ResolveSmplError;
            proto.OnResolveSmplInjection = ResolveSmplInjection;
            proto.OnResolveSmplNoVial = ResolveSmplNoVial;
            proto.OnResolveSmplOk = ResolveSmplOk;
            proto.OnResolveSmplSpeedPump = ResolveSmplSpeedPump;

            // In test mode a paused status is preset so Start passes its check with no device.
            if (Test)
            {
                statusBean = new SmplStatusBean(Protocol_ALS10.SmplStatus.Pause, 1, 1, 10);
            }
        }

        /// <summary>
        /// Polling runs only while connected; a disconnect drops both snapshots, so Info shows
        /// blanks and Start treats the status as unknown.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            sendTmr.Enabled = connect;
            if (!connect)
            {
                statusBean = null;
                paramBean = null;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                // A blank value means that snapshot has not been received; times are shown in
                // minutes and the volume in ul.
                List<DictionaryEntry> sts = base.Info;
                sts.Add(new DictionaryEntry(Lang.PS("设备状态"), (statusBean == null ? "" : statusBean.Status + "")));
                sts.Add(new DictionaryEntry(Lang.PS("进样瓶号"), (statusBean == null ? "" : statusBean.SampleNum + "")));
                sts.Add(new DictionaryEntry(Lang.PS("当前次数"), (statusBean == null ? "" : statusBean.InjNum + "")));
                sts.Add(new DictionaryEntry(Lang.PS("剩余时间"), (statusBean == null ? "" : statusBean.RemainIntervalTime + " min")));
                sts.Add(new DictionaryEntry(Lang.PS("重复次数"), (paramBean == null ? "" : paramBean.InjCount + "")));
                sts.Add(new DictionaryEntry(Lang.PS("进样体积"), (paramBean == null ? "" : paramBean.InjVolume + " ul")));
                sts.Add(new DictionaryEntry(Lang.PS("分析时间"), (paramBean == null ? "" : paramBean.Interval + " min")));
                sts.Add(new DictionaryEntry(Lang.PS("清洗次数"), (paramBean == null ? "" : paramBean.WashCycle + "")));
                return sts;
            }
        }

        public override void CheckSequence(SeqData seq)
        {
        }

        public override void Start(SeqData startSeq)
        {
            // Any known status other than Pause is refused: OK and stop are queued first.
            if (statusBean != null && !statusBean.Status.Equals(Protocol_ALS10.SmplStatus.Pause))
            {
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplOk()), "开始进样前OK"));
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)), "开始进样前停止进样"));
                throw new Exception(Lang.PS("请在状态变为暂停后再次操作"));
            }
            // From here the base class runs the sequence; pause is cleared so the end of the first
            // row goes on to the next.
            base.Start(startSeq);
            pause = false;
            if (Test)
            {
                // With no device, no injection report arrives, so the injection steps are run
                // directly.
                Prepare(true);
                Inject();
                PreAnaly();
            }
        }

        /// <summary>
        /// OK first, then this sample's settings, then the vial start.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            try
            {
                base.SeqSampleStart(startSeq, clearInjCurrNum);

                // currSeq, as left by the base call, must be a SeqData_ALS10 here.
                SeqData_ALS10 seq = currSeq as SeqData_ALS10;
                // A local that shadows the field: these are the settings being sent, not the
                // values last read back. AnalyTime goes through as minutes, and InjVolume is cut
                // to an int.
                SmplParamBean paramBean = new SmplParamBean(seq.WashNum, (int)seq.InjVolume, seq.AnalyTime, seq.InjNum);

                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplOk()), "开始进样前OK"));
                // If SmplSet throws for a wash or repeat count outside 1-9, the OK above is
                // already queued, the vial start is not, and the general catch below only logs.
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSet(paramBean)), "抽样设定:" + paramBean));
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInjectStart(seq.VialNo)), "个别抽样开始,瓶号:" + seq.VialNo));
            }
            catch (SelbeRo.Util.NoSeqException e)
            {
                // When the base class is already in Stop, the device is also told to stop
                // injecting (G1,0), and the exception is passed on.
                if (SmplStatus == Status.Stop)
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)), "结束进样"));
                throw e;
            }
            catch (Exception e)
            {
                // Other errors are reported to the message log and swallowed, so the caller
                // carries on.
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();
            // The result is multiplied by 60000, so it is used as minutes: 2.5 gives 150000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60000;
            analyTmr.Enabled = true;
            log.Debug("进样分析定时器开启");
        }

        protected override void AnalyStop(bool save)
        {
            base.AnalyStop(save);
            // Stops the timer so it does not fire for an analysis that has already ended.
            analyTmr.Enabled = false;
        }

        public override void Stop(bool save, StopMode mode)
        {
            base.Stop(save, mode);
            // After the base stop, the device is told to stop injecting with G1,0.
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)), "结束进样"));
        }

        public void Pause(bool restart)
        {
            CheckConnect();
            // CheckConnect runs first, and the operation is logged before any command is queued.
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, restart ? Lang.PS("恢复进样") : Lang.PS("暂停进样")));
            // On resume a row that already ended (status 2/3) restarts from the next row.
            if (restart)
            {
                if (currSeq != null && (currSeq.Status == 2 || currSeq.Status == 3))
                    SeqSampleStart(currSeq, true);
                else
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(1)), "恢复进样"));
                pause = false;
            }
            else
            {
                // G1,2 pauses the device; the flag keeps ResolveSmplCurrentStatus from starting
                // the next row when the current one ends.
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(2)), "暂停进样"));
                pause = true;
            }
        }

        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {
                List<KeyValuePair<string, string>> sts = base.CurrSeqInfo;
                // CurrSeq must be a SeqData_ALS10 when set; its WashNum is added to the base list.
                sts.Add(new KeyValuePair<string, string>(Lang.PS("清洗次数"), (CurrSeq == null ? "" : (CurrSeq as SeqData_ALS10).WashNum + "")));
                return sts;
            }
        }

        public override void UpdateAnalyTime(float min)
        {
            // Time already spent analysing; 0 when no analysis start is recorded.
            double analyAlreadyTimeMs = analyStartTime == null ? 0 : (DateTime.Now - analyStartTime.Value).TotalMilliseconds;
            // Example: 5 min after 4 min 59.5 s leaves 500 ms, under 1000, so it is refused; after
            // 4 min it leaves 60000 ms, which becomes the new interval.
            if (min * 60000 - analyAlreadyTimeMs < 1000)
                throw new Exception(Lang.PS("必须大于已分析时间"));
            // Setting Interval on a running System.Timers.Timer restarts its count, so the
            // remaining time is set, not the total.
            analyTmr.Interval = min * 60000 - analyAlreadyTimeMs;

            // the device gets the new analysis time too
            SeqData_ALS10 seq = currSeq as SeqData_ALS10;
            // Sends min with the row's other settings; the row's own AnalyTime is left unchanged.
            SmplParamBean paramBean = new SmplParamBean(seq.WashNum, (int)seq.InjVolume, min, seq.InjNum);
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSet(paramBean)), "抽样设定:" + paramBean));
        }

        #region 泵速度
        /// <summary>
        /// 系统设置参数 (as last read from the device)
        /// </summary>
        public SysParam SysParam
        {
            // Holds default values until the first speed reply arrives.
            get { return sysParam; }
        }

        /// <summary>
        /// 设置泵速度
        /// </summary>
        public void SetSysParam(SysParam sysParam)
        {
            CheckConnect();
            // SmplSpeedSet throws for a speed outside 0-999 before anything is queued or logged.
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSpeedSet(sysParam)), "设置速度"));
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置速度") + ":" + sysParam.SpeedStart + "," + sysParam.SpeedKeep + "," + sysParam.SpeedStop));
        }

        /// <summary>
        /// 查看泵速度; onUpdateUC is called when the reply has arrived
        /// </summary>
        public void ViewSysParam(DelegateUpdateUC onUpdateUC)
        {
            CheckConnect();
            onUpdateSysParam = onUpdateUC;
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSpeedValue()), "查看速度"));
        }
        #endregion

        /// <summary>
        /// Called for each received chunk; a parse error is logged with the bytes in hex and
        /// swallowed, so reception goes on.
        /// </summary>
        protected void Resolve(Cmd cmd)
        {
            try
            {
                // The parser may call any of the ResolveSmpl methods below from inside this call.
                proto.SmplResolve(cmd.Data);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data));
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Runs for every Q2 reply from the poll. Only the step from a non-Pause status to Pause
        /// counts; repeated Pause replies, and the first reply after connect while statusBean is
        /// null, just update the snapshot.
        /// </summary>
        string ResolveSmplCurrentStatus(SmplStatusBean bean)
        {
            // A change into Pause while sampling ends the sample; the next one starts unless paused.
            if (statusBean != null && !statusBean.Status.Equals(Protocol_ALS10.SmplStatus.Pause) && bean.Status.Equals(Protocol_ALS10.SmplStatus.Pause))
            {
                if (SmplStatus == Status.Sample)
                {
                    // The analysis timer has not fired yet, so the analysis is ended now as if it
                    // had.
                    if (SmplSStatus == SStatus.Analy)
                    {
                        analyTmr_Elapsed(null, null);
                    }
                    SeqSampleStop(false);
                    if (!pause)
                        SeqSampleStart(currSeq, true);
                }
            }
            // Stored last, so the edge test above always compares with the previous reply.
            statusBean = bean;
            return statusBean.ToString();
        }

        string ResolveSmplParamValue(SmplParamBean bean)
        {
            // Each Q3 reply overwrites the snapshot that Info shows.
            paramBean = bean;
            return bean.ToString();
        }

        string ResolveSmplSpeedPump(int speedStart, int speedKeep, int speedStop)
        {
            SysParam sp = new SysParam();
            sp.SpeedStart = speedStart;
            sp.SpeedKeep = speedKeep;
            sp.SpeedStop = speedStop;
            // A new object is built for each reply, so a SysParam reference a caller already holds
            // keeps the old values.
            sysParam = sp;
            if (onUpdateSysParam != null) onUpdateSysParam();
            return "speed=" + speedStart + "," + speedKeep + "," + speedStop;
        }

        string ResolveSmplOk()
        {
            return "OK";
        }

        string ResolveSmplError(string bean)
        {
            return bean;
        }

        /// <summary>
        /// bean[0] is the vial number and bean[1] the injection number.
        /// </summary>
        string ResolveSmplInjection(int[] bean)
        {
            // Only a report for the vial in progress moves on to Prepare, Inject and analysis.
            if (SmplStatus == Status.Sample && currSeq.VialNo == bean[0])
            {
                Prepare(true);
                Inject();
                PreAnaly();
            }
            return "sample num=" + bean[0] + " inject num=" + bean[1];
        }

        string ResolveSmplEndSeq()
        {
            return "当前序列结束";
        }

        string ResolveSmplNoVial()
        {
            // The missing vial's sample ends as failed and the sequence goes on.
            if (SmplStatus == Status.Sample)
            {
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("检测到没有{0}号瓶", currSeq.VialNo)));
                // The same row advance as in the status handler, but stop is called with true, and
                // the pause flag is not checked.
                SeqSampleStop(true);
                SeqSampleStart(currSeq, true);
            }
            return "检测到没有瓶";
        }

        void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Both queries are queued on every tick, whether or not the previous replies have
            // arrived.
            com.AddCmd(new Cmd(false, Encoding.ASCII.GetBytes(proto.SmplCurrentStatus()), "查看状态"));
            com.AddCmd(new Cmd(false, Encoding.ASCII.GetBytes(proto.SmplParamValue()), "查看参数"));
        }

        void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            log.Debug("进样分析定时器结束");
            // switched off first: it is also called directly from ResolveSmplCurrentStatus
            analyTmr.Enabled = false;
            // Ends the analysis with save true, then calls Prepare(false), the counterpart of
            // Prepare(true) on injection.
            AnalyStop(true);
            Prepare(false);
        }

        /// <summary>
        /// Read-only views for the panels; SmplStatusBean may be null.
        /// </summary>
        public SmplStatusBean SmplStatusBean
        {
            get { return statusBean; }
        }

        public bool IsPause
        {
            get { return pause; }
        }
    }
}
