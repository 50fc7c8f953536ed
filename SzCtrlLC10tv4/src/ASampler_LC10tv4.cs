/*
 * Controls a sampler device over a Com link. Commands are byte frames built by Protocol_LC10tv4
 * and queued with com.AddCmd. Received bytes pass through Resolve into proto.SmplResolve, which
 * calls back ResolveSmplTrigger on sync frames and ResolveSmplStatus on status frames. The status
 * field keeps the last reported device state, and Start only proceeds when that state is 8 or 16.
 * In a run, SeqSampleStart sends vial data and then start; a sync frame runs Prepare, Inject and
 * PreAnaly; AnalyStart arms analyTmr, whose elapse ends the analysis; a change into state 8 with
 * all injections done starts sampling over.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using log4net;
using System.Reflection;
using log4net.Config;
using log4net.Repository;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;
using System.Timers;
using SzIDataService.Data;
using SzCtrlLC10tv4.Data;
using SelbeRo.Util;
using System.Diagnostics;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using CyroDor;

namespace SzCtrlLC10tv4
{
    /// <summary>
    /// Adds three things to the Sampler base: the device link, a status check on Start and an
    /// analysis timer. It reads base state such as currSeq, Test, SmplStatus and analyStartTime.
    /// </summary>
    public class ASampler_LC10tv4 : Sampler, SzCtrlLC10tv4.Win.IUCASampler_LC10tv4, SelbeRo.CtrlUC.IUCCtrl
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #region 变量属性

        /// <summary>
        /// This is the constructor's protocol argument, cast with as. The constructor dereferences
        /// it at once, so a protocol of any other type makes construction throw
        /// NullReferenceException.
        /// </summary>
        private Protocol_LC10tv4 proto;
        /// <summary>
        /// 瓶数
        /// </summary>
        private const int VIAL_COUNT = 50;
        /// <summary>
        /// 设备状态
        /// </summary>
        private int status;
        /// <summary>
        /// Maps the device state codes to localized text: 0, 1 to 8, and 16, the same values as the
        /// DATA_STATE_* constants of Protocol_LC10tv4. Any other code yields an empty string, so
        /// Info then shows a blank status.
        /// </summary>
        private string StatusStr
        {
            get
            {
                if (status == 0) return Lang.PS("无");
                if (status == 1) return Lang.PS("初始化");
                if (status == 2) return Lang.PS("清洗中");
                if (status == 3) return Lang.PS("前清洗");
                if (status == 4) return Lang.PS("进样中");
                if (status == 5) return Lang.PS("分析中");
                if (status == 6) return Lang.PS("后清洗");
                if (status == 7) return Lang.PS("一针结束");
                if (status == 8) return Lang.PS("序列结束");
                if (status == 16) return Lang.PS("初始化结束");
                return "";
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so analyTmr_Elapsed runs
        /// apart from the receive callbacks. The timer is armed in AnalyStart, retimed by
        /// UpdateAnalyTime, and disabled in AnalyStop and in its own handler.
        /// </summary>
        private System.Timers.Timer analyTmr = new System.Timers.Timer();
        /// <summary>
        /// Planned total analysis time in ms, counted from analyStartTime.
        /// </summary>
        private double analyTotalMs;

        #endregion  
        
        #region 构造

        public ASampler_LC10tv4(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.proto = protocol as Protocol_LC10tv4;

            // Every received Cmd is handed to Resolve, which feeds its bytes into the protocol
            // parser.
            com.AddDataReceivedAndSend(Resolve, null);//加载解析方法
            //
            this.proto.OnResolveSmplTrigger = new DelegateResolveSmplTrigger(this.ResolveSmplTrigger);
            // Only the trigger and status callbacks are wired here. OnResolveSmplVialNo is not set
            // here, so unless something else assigns it, vial-number frames are only logged by the
            // protocol.
            this.proto.OnResolveSmplStatus = new DelegateResolveSmplStatus(this.ResolveSmplStatus);
            //
            analyTmr.Elapsed += analyTmr_Elapsed;
            comNote = Lang.PS("通讯连上后将停止进样");
        }

        #endregion

        #region 属性
        /// <summary>
        /// Extends the base list with the current device state text from StatusStr.
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("设备状态"), StatusStr));
                return list;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// In Test mode no device reports state 16, so that state is injected here to let Start
        /// pass its status check.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            log.Debug("==============");
            base.InitComConn(connect);

            if (this.Test)
                this.ResolveSmplStatus(16);//初始化结束
        }

        public override void CheckConnect()
        {
            base.CheckConnect();
        }

        /// <summary>
        /// Start is allowed only when the last reported state is 8 (sequence end) or 16
        /// (initialization end). For example, state 5 (analysing) throws before the base is called.
        /// Failures are logged, posted to the message log and rethrown to the caller.
        /// </summary>
        public override void Start(SeqData startSeq)
        {
            try
            {
                //序列状态检查:序列结束或初始化结束
                if (status != 8 && status != 16)
                    throw new Exception(Lang.PS("当前状态不能进样"));

                base.Start(startSeq);
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// After the base stop, a give-up write to register 33 is queued, which is the frame 01 06
        /// 00 21 FF FF FF FF.
        /// </summary>
        public override void Stop(bool save, StopMode mode)
        {
            try
            {
                base.Stop(save, mode);
                com.AddCmd(new Cmd(proto.SmplSendCmdGiveup(), "放弃针或结束针"));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// Retimes the running analysis to a new total. Example: min = 2 gives 120000 ms. After
        /// 90000 ms have passed, the interval becomes 30000 ms; at 119500 ms passed, the remaining
        /// 500 ms is under 1000 and the call throws. A null analyStartTime counts as 0 ms passed.
        /// Setting Interval on an enabled System.Timers.Timer restarts its count, so the remaining
        /// time is measured from this call.
        /// </summary>
        public override void UpdateAnalyTime(float min)
        {
            double passMs = analyStartTime == null ? 0 : (DateTime.Now - analyStartTime.Value).TotalMilliseconds;
            if ((min * 60 * 1000) - passMs < 1000)
            {
                throw new Exception(Lang.PS("必须大于已分析时间"));
            }

            // analyTotalMs keeps the full planned time, so analyTmr_Elapsed computes the end time
            // from the start rather than from this call.
            analyTotalMs = min * 60 * 1000;
            analyTmr.Interval = (min * 60 * 1000) - passMs;
            log.Debug("修改分析时间为:" + min + " min,分析定时器时间改为" + analyTmr.Interval + "ms");
        }

        #region IUC

        /// <summary>
        /// Queues a manual sync frame, 01 06 00 11 FF FF FF FF. It uses the same register the
        /// device uses to report a trigger.
        /// </summary>
        public void Verification(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.SmplSendCmdTriggerSync(), "Verification"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("修正")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// Queues the wash-count write and then the start write. For example, washCount 3 gives 01
        /// 06 00 02 00 03 FF FF followed by 01 06 00 05 FF FF FF FF.
        /// </summary>
        public void Wash(InstruManage instruManage, int washCount)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.SmplSendCmdWashCount(washCount), "清洗，次数为" + washCount));
                com.AddCmd(new Cmd(proto.SmplSendCmdStart(), "开始"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("清洗,次数为{0}", washCount)));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// Air separation and needle depth are sent only when their check flags are set; take mode,
        /// sync signal, loop volume and syringe volume are always sent. TakeMode 0 is sent as
        /// 0x0000 (fast) and any other value as 0xFFFF (slow), while SynSignal goes out as its raw
        /// value. The message-log entries mirror the queued frames.
        /// </summary>
        public void Set(InstruManage instruManage, SzCtrlLC10tv4.Data.ASmplUCData_LC10tv4 data)
        {
            try
            {
                CheckConnect();

                if (data.CheckAirSeparation)
                    com.AddCmd(new Cmd(proto.SmplSendCmdAirSeparationUL(data.AirSeparation), "设置空气段为" + data.AirSeparation));
                if (data.CheckNeedleDown)
                    com.AddCmd(new Cmd(proto.SmplSendCmdNeedleDownMM(data.NeedleDown), "设置针插入深度为" + data.NeedleDown));
                com.AddCmd(new Cmd(proto.SmplSendCmdTakeMode(data.TakeMode), "设置吸样方式:" + (data.TakeMode == 0 ? "快" : "慢")));
                com.AddCmd(new Cmd(proto.SmplSendCmdSyncEffective(data.SynSignal), "设置同步信号:" + (data.SynSignal == 0 ? "高效" : "低效")));
                com.AddCmd(new Cmd(proto.SmplSendCmdQuantitativeRingMaxUL(data.LoopVolume), "设置进样环体积:" + data.LoopVolume));
                com.AddCmd(new Cmd(proto.SmplSendCmdInjectionPumpMaxUl(data.SyringVolume), "设置注射器体积:" + data.SyringVolume));

                if (data.CheckAirSeparation)
                    instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                        Lang.PS("设置空气段:{0}", data.AirSeparation)));
                if (data.CheckNeedleDown)
                    instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                        Lang.PS("设置针插入深度:{0}", data.NeedleDown)));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置吸样方式:{0}", data.TakeMode == 0 ? Lang.PS("快") : Lang.PS("慢"))));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置同步信号:{0}", data.SynSignal == 0 ? Lang.PS("高效") : Lang.PS("低效"))));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置进样环体积:{0}", data.LoopVolume)));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置注射器体积:{0}", data.SyringVolume)));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// true writes 0xFFFF and false writes 0x0000 to register 0x16.
        /// </summary>
        public void ChangePipe(InstruManage instruManage, bool change)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.SmplSendCmdChangeGlassNeedlePipe(change), "是否换玻璃针管:" + change.ToString()));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("是否换玻璃针管:{0}", change ? Lang.PS("是") : Lang.PS("否"))));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// Converts the 1-based vial number to 0-based and swaps the two halves of 25. For example,
        /// vial 1 gives 0 and then 25, and vial 30 gives 29 and then 4. The queued frame and the
        /// debug text use the swapped index, while the message log shows the caller's number.
        /// </summary>
        public void Switch(InstruManage instruManage, int vialNo)
        {
            try
            {
                int no = vialNo - 1;
                CheckConnect();

                //瓶架转换:A、B两架的瓶号互换
                if (no >= 25)
                {
                    no -= 25;
                }
                else
                    no = 25 + no;

                com.AddCmd(new Cmd(proto.SmplSendCmdSelectVial(no), "选择转换到瓶" + no));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("转换到瓶") + vialNo));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }
        #endregion

        #endregion

        #region 网络通讯:解析、协议处理、发送
        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="cmd"></param>
        protected void Resolve(Cmd cmd)
        {
            // Parse errors are logged with a hex dump of the received bytes and are not rethrown,
            // so the receive path keeps running.
            try
            {
                proto.SmplResolve(cmd.Data);
            }
            catch (Exception exc)
            {
                log.Error(exc.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(exc.StackTrace);
            }
        }
        #endregion

        #region 业务逻辑、序列
        /// <summary>
        /// After the base start, the current sequence is converted to vial data and queued ahead of
        /// the start write. In Test mode the trigger is called at once in place of the device's
        /// sync frame.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            base.SeqSampleStart(startSeq, clearInjCurrNum);

            // currSeq is cast with as, so a sequence of another type becomes null and
            // ConvertToTVial throws NullReferenceException.
            T_VIAL v = ConvertToTVial(currSeq as SeqData_LC10tv4);
            com.AddCmd(new Cmd(proto.SmplSendCmdVialInfo(v), "发送进样瓶信息" + v));
            com.AddCmd(new Cmd(proto.SmplSendCmdStart(), "开始"));
            if (Test)
            {
                //测试:模拟同步进样触发
                ResolveSmplTrigger();
            }
        }

        /// <summary>
        /// Without a current sequence nothing starts, not even the base analysis. The interval is
        /// the sequence's analysis minutes times 60000; for example, 15 min gives 900000 ms.
        /// System.Timers.Timer rejects an interval of zero or less with ArgumentException.
        /// </summary>
        protected override void AnalyStart()
        {
            if (currSeq == null) return;

            base.AnalyStart();

            analyTotalMs = GetAnalyTimeMin(currSeq) * 60 * 1000;
            analyTmr.Interval = analyTotalMs;
            analyTmr.Enabled = true;
        }

        /// <summary>
        /// The timer is disabled before the base stop, so it does not fire for an analysis that is
        /// being stopped.
        /// </summary>
        protected override void AnalyStop(bool save)
        {
            analyTmr.Enabled = false;
            base.AnalyStop(save);
        }

        /// <summary>
        /// Adds the device limit to the base checks: vial numbers must be 1 to 50 (VIAL_COUNT).
        /// </summary>
        public override void CheckSequence(SeqData seq)
        {
            base.CheckSequence(seq);
            if (seq.VialNo < 1 || seq.VialNo > VIAL_COUNT) throw new Exception(Lang.PS("瓶号必须{0}", "1-50"));
        }
        #endregion

        #region IN线程具体处理方法
        /// <summary>
        /// INIT:进样器进样完成和 IN线程处理的事件
        /// </summary>
        private string ResolveSmplTrigger()
        {
            // Runs when the protocol sees a sync frame on register 0x11, and is called directly in
            // Test mode. It acts only while the sampler is in the Sample state, and then calls
            // Prepare, Inject and PreAnaly in that order. Exceptions are logged and not rethrown,
            // because this runs inside the receive parser. The returned tag is appended to the
            // protocol's log line.
            string res = "SmplTrigger";
            try
            {//如果是样本运行状态，下一针准备 注射和分析
                if (SmplStatus == SelbeRo.Ctrl.Sampler.Status.Sample)
                {
                    base.Prepare(true);
                    base.Inject();
                    base.PreAnaly();
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
            }
            return res;
        }

        private string ResolveSmplStatus(int status)
        {
            // The parameter shadows the field: status is the new code and this.status is the
            // previous one. Only a change into 8 counts, so repeated state-8 frames do not advance
            // twice. When the current sequence has done all its injections, sampling is stopped
            // without saving and started again with the injection counter cleared.
            string res = "SmplStatus = " + status;

            try
            {
                if (currSeq != null && this.status != 8
                    && status == 8)
                {//如果线程运行了并且状态变为序列结束

                    log.Debug("currSeq.InjCurrNum=" + currSeq.InjCurrNum);
                    if (currSeq.InjCurrNum >= currSeq.InjNum)
                    {
                        //序列结束
                        base.SeqSampleStop(false);
                        SeqSampleStart(currSeq, true);
                    }

                }//

                // The field is stored after the check so the comparison above sees the previous
                // state. An exception before this line keeps the old state, so the next state-8
                // frame repeats the check.
                this.status = status;
            }
            catch (NoSeqException exc)
            {
                // A NoSeqException is posted as an operation message rather than as an error.
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, exc.Message));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
            }
            return res;
        }
        #endregion

        #region 定时器、数据参数转换
        /// <summary>
        /// 分析单针定时分析运行时间器
        /// </summary>
        private void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is disabled first because System.Timers.Timer repeats by default.
            // analyStartTime.Value throws InvalidOperationException when no start time is set, and
            // the general catch below logs it. In the Analy state the analysis is stopped and
            // saved; in the Prepare state the preparation is cancelled.
            try
            {
                log.Debug("进样结束时间到,分析时间=" + (analyTmr.Interval / (60 * 1000)) + " min");
                analyTmr.Enabled = false;
                // The end time is the start plus the planned analysis time, not the moment this handler
                // runs.
                analyEndTime = analyStartTime.Value.AddMilliseconds(analyTotalMs);

                if (base.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Analy)
                {
                    AnalyStop(true);
                }

                //如果是准备、则停止准备
                if (base.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Prepare)
                {
                    base.Prepare(false);
                }

                //序列测试
                if (this.Test)
                {
                    if (currSeq.InjCurrNum >= currSeq.InjNum)
                    {
                        //序列结束
                        base.SeqSampleStop(false);
                        SeqSampleStart(currSeq, true);
                    }
                    else ResolveSmplTrigger();
                }
            }
            catch (NoSeqException exc)
            {
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, exc.Message));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
            }
        }

        /// <summary>
        /// Builds the vial data sent by SeqSampleStart. The vial number becomes 0-based without the
        /// half swap Switch uses, so VialNo 30 gives 29. nNum is the 1-based position of currSeq
        /// (not seq) in SeqList, so a missing entry gives 0. nInjectionCount holds the remaining
        /// injections; for example, InjNum 3 with 1 done gives 2. nMode is not set and stays 0.
        /// </summary>
        private T_VIAL ConvertToTVial(SeqData_LC10tv4 seq)
        {
            T_VIAL v = new T_VIAL();

            v.bEnable = seq.Use ? 1 : 0;
            v.SampleName = System.IO.Path.GetFileNameWithoutExtension(seq.FileFullName);
            v.nVialNum = seq.VialNo - 1;
            v.nNum = SeqList.IndexOf(currSeq) + 1;
            v.fInjectionV = seq.InjVolume;
            v.nInjectionCount = seq.InjNum - seq.InjCurrNum;
            v.fFlushV = seq.FlushVolume;
            v.nAfterWashCount = seq.AfterCleanTimes;
            v.nBeforeWashCount = seq.BeforeCleanTimes;
            v.fAnalysisTime = GetAnalyTimeMin(seq);
            return v;
        }
        #endregion
    }
}
