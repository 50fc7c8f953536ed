/*
 * Drives an autosampler over a text protocol. Commands are built as ASCII strings by
 * Protocol_Brirevex and handed to com.AddCmd. Replies come back through Resolve, which passes them
 * to the protocol's parser, and the parser calls the Resolve* handlers wired in the constructor.
 * Once connected, a one-second timer polls status and parameters. A finished injection cycle is
 * noticed in the status handler, when the device status falls back to Pause. Injection reports for
 * the current vial move the base sampler through Prepare, Inject and PreAnaly, and a second timer
 * ends the analysis after the sequence's analysis time.
 */
using log4net;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SzIDataService.Data;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SelbeRo.Manage;
using SzCtrlBrirevex.Data;
using SzCtrlBrirevex.Win;
using System.Timers;


namespace SzCtrlBrirevex
{
    public class ASampler_Brirevex : Sampler,IUCASeq_Brirevex
    {
        /// <summary>
        /// Protocol given to the constructor, cast once; it builds each command string sent here
        /// and parses each reply.
        /// </summary>
        protected Protocol_Brirevex proto;

        /// <summary>
        /// Fires every 1000 ms once the connection is opened, asking for current status and
        /// parameter values.
        /// </summary>
        private System.Timers.Timer sendTmr;
        /// <summary>
        /// Analysis timer, armed by AnalyStart for the sequence's analysis time and re-armed by
        /// UpdateAnalyTime; its handler closes the analysis.
        /// </summary>
        private System.Timers.Timer analyTmr;
        /// <summary>
        /// Set by Pause(false) and cleared by Pause(true) and Start; while set, a cycle ended in
        /// ResolveSmplCurrentStatus does not start the next sample.
        /// </summary>
        private bool pause = false;

        /// <summary>
        /// Read by Info and cleared on disconnect; Info shows blanks for the parameter rows while
        /// it is null.
        /// </summary>
        private SmplParamBean paramBean;
        /// <summary>
        /// Last status parsed from the device, replaced on each status reply and cleared on
        /// disconnect; null until the first reply arrives.
        /// </summary>
        protected SmplStatusBean statusBean;

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public ASampler_Brirevex(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // A protocol of any other type gives null here, and the handler assignments below then
            // throw NullReferenceException.
            proto = protocol as Protocol_Brirevex;
            com.AddDataReceivedAndSend(Resolve);

            sendTmr = new System.Timers.Timer();
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += sendTmr_Elapsed;

            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);

            // Each reply kind the parser recognises is routed to its handler; every handler
            // returns a text form of the reply.
            proto.OnResolveSmplCurrentStatus = ResolveSmplCurrentStatus;
            proto.OnResolveSmplParamValue = ResolveSmplParamValue;
            proto.OnResolveSmplEndSeq = ResolveSmplEndSeq;
            proto.OnResolveSmplError = ResolveSmplError;
            proto.OnResolveSmplInjection = ResolveSmplInjection;
            proto.OnResolveSmplNoVial = ResolveSmplNoVial;
            proto.OnResolveSmplOk = ResolveSmplOk;

            // Presetting a paused status lets Start's pause check pass in Test mode with no device
            // attached.
            if (Test)
            {
                statusBean = new SmplStatusBean(Protocol_Brirevex.SmplStatus.Pause, 1, 1,10);
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            // Polling starts only on connect; on disconnect the cached beans are dropped so Info
            // shows blanks rather than stale values.
            if (connect)
            {
                sendTmr.Enabled = true;
            }
            else
            {
                statusBean = null;
                paramBean = null;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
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
            // Start is refused unless the device reports Pause; a null status, before any reply,
            // is let through. Before throwing, OK and injection code 0 are queued, the same code 0
            // Stop sends, so a retry can succeed once the status reads Pause.
            if (statusBean != null && !statusBean.Status.Equals(Protocol_Brirevex.SmplStatus.Pause))
            {
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplOk()),"开始进样前OK"));
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)),"开始进样前停止进样"));
                throw new Exception(Lang.PS("请在状态变为暂停后再次操作"));
            }
            base.Start(startSeq);
            pause = false;
            // Test mode runs the injection steps at once instead of waiting for the device's
            // injection report.
            if (Test)
            {
                Prepare(true);
                Inject();
                PreAnaly();
            }
        }

        /// <summary>
        /// Queues OK, then the parameter set built from the current sequence, then the start
        /// command for its vial; the parameters go ahead of the start. NoSeqException is rethrown,
        /// after an end-injection command when the overall state is Stop. Other errors are logged
        /// and swallowed.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            try
            {
                base.SeqSampleStart(startSeq,clearInjCurrNum);

                SeqData_Brirevex seq = currSeq as SeqData_Brirevex;
                // The (int) cast truncates the injection volume, e.g. 10.7 becomes 10.
                SmplParamBean paramBean = new SmplParamBean(
                seq.WashNum,
                (int)seq.InjVolume,
                seq.AnalyTime,
                seq.InjNum
                );

                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplOk()),"开始进样前OK"));
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSet(paramBean)), "抽样设定:"+paramBean));
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInjectStart(seq.VialNo)),"个别抽样开始,瓶号:"+seq.VialNo));
            }
            catch (SelbeRo.Util.NoSeqException e)
            {
                if (SmplStatus == Status.Stop)
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)),"结束进样"));
                throw e;
            }
            catch (Exception e)
            {
                ((InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();
            // Minutes become timer milliseconds, e.g. 15 min gives 900000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60000;
            analyTmr.Enabled = true;

            log.Debug("进样分析定时器开启");
        }

        protected override void AnalyStop(bool save)
        {
            base.AnalyStop(save);
            analyTmr.Enabled = false;
        }

        public override void Stop(bool save, StopMode mode)
        {
           
            base.Stop(save, mode);
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(0)),"结束进样"));
        }

        /// <summary>
        /// Resuming when the current sequence's Status is 2 or 3 resends the whole sample start;
        /// otherwise injection code 1 is sent. Pausing sends code 2.
        /// </summary>
        public void Pause(bool restart)
        {
            CheckConnect();
            ((InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, restart ? Lang.PS("恢复进样") : Lang.PS("暂停进样")));
            if (restart)
            {
                if (currSeq != null && (currSeq.Status == 2||currSeq.Status==3))
                    SeqSampleStart(currSeq,true);
                else
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(1)),"恢复进样"));
                pause = false;
            }
            else
            {
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplInject(2)),"暂停进样"));
                pause = true;
            }
        }

        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {

                List<KeyValuePair<string, string>> sts = base.CurrSeqInfo;
                sts.Add(new KeyValuePair<string, string>(Lang.PS("清洗次数"), (CurrSeq==null?"":(CurrSeq as SeqData_Brirevex).WashNum + "")));
                return sts;
            }
        }

        public override void UpdateAnalyTime(float min)
        {
            // Time left is the new analysis time minus time already spent, e.g. min 10 gives
            // 600000 ms; after 590000 ms elapsed 10000 ms remain, but after 599500 ms only 500
            // remain, which is under 1000 and refused.
            double analyAlreadyTimeMs = analyStartTime == null ? 0 : (DateTime.Now - analyStartTime.Value).TotalMilliseconds;
            if (min * 60000 - analyAlreadyTimeMs < 1000)
                throw new Exception(Lang.PS("必须大于已分析时间"));
            analyTmr.Interval = min * 60000 - analyAlreadyTimeMs;


            // The device gets the same parameters as at sample start, with only the analysis time
            // replaced by min.
            SeqData_Brirevex seq = currSeq as SeqData_Brirevex;
            SmplParamBean paramBean = new SmplParamBean(
            seq.WashNum,
            (int)seq.InjVolume,
            min,
            seq.InjNum
            );
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.SmplSet(paramBean)), "抽样设定:" + paramBean));
        }

        /// <summary>
        /// A reply that fails to parse is logged with its hex dump and swallowed, so the exception
        /// does not reach the caller of Resolve.
        /// </summary>
        protected void Resolve(Cmd cmd)
        {
            try
            {
                proto.SmplResolve(cmd.Data);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data));
                log.Error(e.StackTrace);
            }
        }

        string ResolveSmplCurrentStatus(SmplStatusBean bean)
        {
            string s = "";
            // A cycle end is the status changing from non-Pause to Pause; the first status reply,
            // with statusBean still null, is never counted.
            if (statusBean!=null && !statusBean.Status.Equals(Protocol_Brirevex.SmplStatus.Pause) && bean.Status.Equals(Protocol_Brirevex.SmplStatus.Pause))
            {
                if (SmplStatus == Status.Sample)
                {
                    if (SmplSStatus == SStatus.Analy)
                    {
                        // The timer handler is called directly with null arguments, ending the
                        // analysis as if the time had run out, before the sample is stopped.
                        analyTmr_Elapsed(null, null);
                    }
                    SeqSampleStop(false);
                    // While paused, the cycle stops here until Pause(true) resumes it.
                    if (!pause)
                        SeqSampleStart(currSeq,true);
                }
            }
            statusBean = bean;
            s = statusBean.ToString();
            return s;
        }

        string ResolveSmplParamValue(SmplParamBean bean)
        {
            return bean.ToString();
        }

        string ResolveSmplOk()
        {
            return "OK";
        }

        string ResolveSmplError(string bean)
        {
            return bean;
        }

        string ResolveSmplInjection(int[] bean)
        {
            string s = "";
            s = "sample num=" + bean[0] + " inject num=" + bean[1];

            // Reports for another vial, or outside sampling, are only described, not acted on.
            if (SmplStatus == Status.Sample && currSeq.VialNo == bean[0])
            {
                Prepare(true);
                Inject();
                PreAnaly();
            }

            return s;
        }

        string ResolveSmplEndSeq()
        {
            return "当前序列结束";
        }

        string ResolveSmplNoVial()
        {
            string s = "";
            s = "检测到没有瓶";
            // During sampling a missing vial is logged as an error, and the sample for the same
            // current sequence is stopped and started again.
            if (SmplStatus == Status.Sample)
            {
                ((InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name,Lang.PS("检测到没有{0}号瓶",currSeq.VialNo)));
                SeqSampleStop(true);
                SeqSampleStart(currSeq,true);
            }

            return s;
        }

        void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            com.AddCmd(new Cmd(false,Encoding.ASCII.GetBytes(proto.SmplCurrentStatus()),"查看状态"));
            com.AddCmd(new Cmd(false,Encoding.ASCII.GetBytes(proto.SmplParamValue()),"查看参数"));
        }

        void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            log.Debug("进样分析定时器结束");
            // Disabled first so the interval timer does not fire again; this handler is also
            // reached from ResolveSmplCurrentStatus.
            analyTmr.Enabled = false;
            AnalyStop(true);
            Prepare(false);
        }

        public SmplStatusBean SmplStatusBean
        {
            get
            {
                return statusBean;
            }
        }
        public bool IsPause
        {
            get
            {
                return pause;
            }
        }

    }
}
