/*
 * Drives an autosampler through a command queue. Each request is built as ASCII text by
 * Protocol_Skas and queued with com.AddCmd. Replies arrive in Resolve and go to proto.SmplResolve,
 * which calls the ResolveSmpl* handlers registered in the constructor. Injection and
 * end-of-sequence replies move the base Sampler through Prepare, Inject, PreAnaly and AnalyStop,
 * while analyTmr times each analysis from the row's analysis minutes. The fields statusBean,
 * cannextseq and numF3 are shared between device callbacks and timer callbacks, and together they
 * decide when SeqSampleStop and SeqSampleStart are called. In Test mode the device replies are
 * simulated locally.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.Util;
using SzUtil;
using System.Windows.Forms;
using log4net;
using SelbeRo.Ctrl;
using System.Threading;
using System.Timers;

namespace SzCtrlSkas
{
    /// <summary>
    /// Sampler implementation for this protocol. Public operations queue commands, and state
    /// updates come back asynchronously through the registered protocol callbacks.
    /// </summary>
    public class ASampler_Skas : Sampler, Win.IUCASeq_Skas
    {
        private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected Protocol_Skas proto;
        /// <summary>
        /// Polls status and injection settings every second. It is enabled by the first model reply
        /// and disabled on disconnect.
        /// </summary>
        private System.Timers.Timer sendTmr; //状态
        /// <summary>
        /// One-shot timer covering a single analysis. Its interval is set in AnalyStart or
        /// UpdateAnalyTime, and it is disabled again in its own handler and in AnalyStop.
        /// </summary>
        private System.Timers.Timer analyTmr; //分析
        private System.Timers.Timer washTmr; //后清洗
        /// <summary>
        /// Set by Pause, cleared by Start and by resuming. It is only exposed through IsPause.
        /// </summary>
        private bool pause = false;
        /// <summary>
        /// Model string from the device's mode reply. ResolveSmplInjection compares it against one
        /// specific model string.
        /// </summary>
        private string version;
        /// <summary>
        /// Injection mode as last reported by the device (1 partial, 2 full loop, per the command
        /// text). In Test mode SetInjMode also sets it directly.
        /// </summary>
        private int injMode;
        private SmplParamBean paramBean;
        protected SmplStatusBean statusBean;
        public int InjMode
        {
            get { return injMode; }
        }
        public SmplStatusBean StatusBean
        {
            get { return statusBean; }
        }
        /// <summary>
        /// Last wash count accepted by WashStart. Defaults to 2 until a wash is started.
        /// </summary>
        private int washNum = 2;
        public int WashNum { get { return washNum; } }
        /// <summary>
        /// Set when the device reports a row's injections finished while an analysis is still
        /// running. analyTmr_Elapsed clears it and then does the row-completion check that was put
        /// off.
        /// </summary>
        private bool cannextseq = false;
        /// <summary>
        /// Counts empty-vial reports for the current row. It is reset in SeqSampleStart, and the
        /// third report in a row stops and restarts the row instead of retrying.
        /// </summary>
        private int numF3 = 0;

        public ASampler_Skas(string id, string name, string product, byte hwc, SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id,name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol must be a Protocol_Skas. Otherwise proto is null, and the callback
            // assignments below fail with a NullReferenceException.
            this.proto = protocol as Protocol_Skas;
            // Registers Resolve so every received frame is parsed by the protocol.
            com.AddDataReceivedAndSend(Resolve, null);
            //设置定时器，定时发送性能
            sendTmr = new System.Timers.Timer();
            // 1000 ms poll period. The other two timers get their intervals only when they are
            // started.
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += new ElapsedEventHandler(sendTmr_Elapsed);

            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);
            washTmr = new System.Timers.Timer();
            washTmr.Elapsed += new ElapsedEventHandler(washTmr_Elapsed);

            // Each handler below stores device state or advances the sequence, then returns a text
            // description of the reply.
            proto.OnResolveSmplStatus = new DelegateResolveSmplStatus(ResolveSmplStatus);
            proto.OnResolveSmplEndSeq = new DelegateResolveSmplEndSeq(ResolveSmplEndSeq);
            proto.OnResolveSmplError = new DelegateResolveSmplError(ResolveSmplError);
            proto.OnResolveSmplInjection = new DelegateResolveSmplInjection(ResolveSmplInjection);
            proto.OnResolveSmplInjMode = new DelegateResolveSmplInjMode(ResolveSmplInjMode);
            proto.OnResolveSmplMode = new DelegateResolveSmplMode(ResolveSmplMode);
            proto.OnResolveSmplInjSet = new DelegateResolveSmplInjSet(ResolveSmplInjSet);
            proto.OnResolveSmplOk = new DelegateResolveSmplOk(ResolveSmplOk);
            proto.OnResolveSmplF3 = new DelegateResolveSmplF3(ResolveSmplF3);

            this.comNote = SzUtil.Lang.PS("通讯连上后将停止进样");
        }

        /// <summary>
        /// On connect, queues model and injection-mode queries; the model reply is what starts the
        /// status poll. On disconnect, clears the cached beans so Info shows blanks, and stops
        /// polling.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            if (connect)
            {
                com.AddCmd(new SelbeRo.Communicate.Cmd(true, System.Text.Encoding.ASCII.GetBytes(proto.SmplQMode()), "查看机型信息"));
                com.AddCmd(new SelbeRo.Communicate.Cmd(true, System.Text.Encoding.ASCII.GetBytes(proto.SmplQInjMode()), "查看进样模式"));
                // Test mode feeds fake replies: a model string, which also starts polling, and a
                // Standby status, so Start is accepted.
                if (Test)
                {
                    ResolveSmplMode(proto.Version);
                    ResolveSmplStatus(new SmplStatusBean(Protocol_Skas.SmplStatus.Standby, 1, 1, 0));
                }
            }
            else
            {
                this.statusBean = null;
                this.paramBean = null;
                this.sendTmr.Enabled = false;
            }
        }

        /// <summary>
        /// Adds device fields to the base info. A field shows an empty string while its bean has
        /// not been received.
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("设备状态"), statusBean == null ? "" : statusBean.Status+""));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("进样瓶号"), statusBean == null ? "" : statusBean.SampleNum+""));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("当前次数"), statusBean == null ? "" : statusBean.InjNum+""));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("剩余时间"), statusBean == null ? "" : statusBean.RemainIntervalTime + " min"));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("重复次数"), paramBean == null ? "" : paramBean.InjCount+""));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("进样体积"), paramBean == null ? "" : paramBean.InjVolume + " ul"));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("分析时间"), paramBean == null ? "" : paramBean.Interval+" min"));
                list.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("清洗次数"), paramBean == null ? "" : paramBean.WashCycle+""));
                return list;
            }
        }


        public SmplStatusBean SmplStatusBean
        {
            get { return statusBean; }
        }

        public bool IsPause
        {
            get { return pause; }
        }

        public override void CheckConnect()
        {
            base.CheckConnect();
        }
        public override void CheckSequence(SeqData seq)
        {
        }

        /// <summary>
        /// Sends the new mode and then queries it back, so injMode is updated from the device's
        /// reply through ResolveSmplInjMode. Failures are shown in the message log, logged and
        /// rethrown.
        /// </summary>
        public void SetInjMode(SelbeRo.Manage.InstruManage instruManage, int injMode)
        {
            try
            {
                this.CheckConnect();
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInjMode(injMode)), "设置进样模式为(1部分,2满环):" + injMode));
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplQInjMode()), "查看进样模式"));
                if (Test) this.injMode = injMode;
            }
            catch (Exception ex)
            {
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        public void ViewInjMode(SelbeRo.Manage.InstruManage instruManage)
        {
            try
            {
                this.CheckConnect();
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplQInjMode()), "查看进样模式"));
            }
            catch (Exception ex)
            {
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Validates the count before anything is sent. For example, 0 or 10 throws and is
        /// reported, and washNum stays unchanged. In Test mode statusBean must already exist, which
        /// the poll guarantees.
        /// </summary>
        public void WashStart(SelbeRo.Manage.InstruManage instruManage, int count)
        {
            try
            {
                this.CheckConnect();
                if(count > 9 || count < 1)
                    throw new Exception(SzUtil.Lang.PS("清洗次数必须{0}","1-9"));
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplWash(count)), "开始清洗,次数为" + count));
                this.washNum = count;
                if (Test)
                    statusBean.Status = Protocol_Skas.SmplStatus.Washing;
            }
            catch (Exception ex)
            {
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        public void WashStop(SelbeRo.Manage.InstruManage instruManage)
        {
            try
            {
                this.CheckConnect();
                // A wash count of 0 is the stop request for the same command.
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplWash(0)), "停止清洗"));
                if (Test)
                    statusBean.Status = Protocol_Skas.SmplStatus.Init;
            }
            catch (Exception ex)
            {
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Only starts from Standby, or when no status has been received yet. In any other state it
        /// first queues SmplInject(0), the same end-injection command Stop sends, then throws so
        /// the user retries after the device reaches standby.
        /// </summary>
        public override void Start(SeqData startSeq)
        {
            this.CheckConnect();
            if (statusBean != null && statusBean.Status != Protocol_Skas.SmplStatus.Standby)
            {
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInject(0)), "开始进样前停止进样"));
                throw new Exception(SzUtil.Lang.PS("请在状态变为待机后再次操作"));
            }
            base.Start(startSeq);
            pause = false;
            if (Test)
            {
                // Test mode runs one injection cycle immediately, because no injection reply will
                // arrive.
                Prepare(true);
                Inject();
                PreAnaly();
            }
        }

        /// <summary>
        /// After the base picks the row, sends its settings and then the go command for its vial.
        /// The settings bean holds wash count, volume, analysis minutes and injection count; the
        /// volume is truncated by the int cast, so 20.7 becomes 20.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            try
            {
                base.SeqSampleStart(startSeq, clearInjCurrNum);
                SzCtrlSkas.Data.SeqData_Skas skas = currSeq as SzCtrlSkas.Data.SeqData_Skas;
                SmplParamBean b = new SmplParamBean(skas.WashNum, (int)skas.InjVolume, GetAnalyTimeMin(skas), skas.InjNum);
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplSet(b)), "进液设置:" + b));
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplGo(skas.VialNo)), "个别位置开始进样:" + skas.VialNo));
                // A new row starts with a fresh empty-vial retry budget.
                numF3 = 0;
            }
            catch (NoSeqException uex)
            {
                // When the base has no further row and ended in Stop, the device is told to end
                // injection before the exception propagates. Other failures are only reported and
                // logged, not rethrown.
                if (this.SmplStatus == Sampler.Status.Stop)
                    com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInject(0)), "结束进样"));
                throw uex;
            }
            catch (Exception ex)
            {
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();
            // Converts minutes to milliseconds, e.g. 5 min gives 300000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60 * 1000;
            analyTmr.Enabled = true;
            log.Debug("进样分析定时器开启");
        }

        protected override void AnalyStop(bool save)
        {
            log.Debug("analyTmr.Enabled = false");
            // Disabled before the base saves, so a pending tick cannot end the analysis a second
            // time.
            analyTmr.Enabled = false;
            base.AnalyStop(save);
        }

        public override void Stop(bool save,StopMode mode)
        {
            base.Stop(save,mode);
            // Ends injection on the device after the base has stopped the run.
            com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInject(0)), "结束进样"));
        }

        /// <summary>
        /// SmplInject takes 0 to end, 1 to resume and 2 to pause, as used in this class.
        /// </summary>
        public void Pause(bool restart)
        {
            this.CheckConnect();
            ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, base.Name, restart ? SzUtil.Lang.PS("恢复进样") : SzUtil.Lang.PS("暂停进样")));
            if (restart)
            {
                // When the current row's status is 2 or 3, resuming restarts the row through
                // SeqSampleStart with its injection counter cleared, instead of sending a plain
                // resume.
                if (currSeq != null && (currSeq.Status == 2 || currSeq.Status == 3))
                    SeqSampleStart(currSeq, true);
                else
                    com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInject(1)), "恢复进样"));
                pause = false;
            }
            else
            {
                com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplInject(2)), "暂停进样"));
                pause = true;
            }
        }

        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {
                List<KeyValuePair<string, string>> list = base.CurrSeqInfo;
                list.Add(new KeyValuePair<string, string>(SzUtil.Lang.PS("清洗次数"), (base.CurrSeq == null ? "" : ((SzCtrlSkas.Data.SeqData_Skas)base.CurrSeq).WashNum + "")));
                return list;
            }
        }

        /// <summary>
        /// Resets the running analysis to a new total length. Setting Interval on an enabled
        /// System.Timers.Timer restarts its countdown, so only the remaining time is set.
        /// </summary>
        public override void UpdateAnalyTime(float min)
        {
            DateTime now = DateTime.Now;
            double ms = (analyStartTime == null ? 0 : (now - analyStartTime.Value).TotalMilliseconds);
            // Example: min = 10 with 4 min elapsed gives 600000 − 240000 = 360000 ms. The new
            // total must leave at least one second, and with no start time the whole length is
            // used.
            if (min * 60 * 1000 - ms < 1000)
                throw new Exception(SzUtil.Lang.PS("必须大于已分析时间"));
            analyTmr.Interval = min * 60 * 1000 - ms;
            SzCtrlSkas.Data.SeqData_Skas skas = currSeq as SzCtrlSkas.Data.SeqData_Skas;
            // The device is also sent the new analysis minutes, with the row's other settings
            // unchanged.
            SmplParamBean b = new SmplParamBean(skas.WashNum, (int)skas.InjVolume, min, skas.InjNum);
            com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplSet(b)), "进液设置:" + b));
        }

        /// <summary>
        /// Parse errors are logged with a hex dump of the frame and are not passed back to the
        /// communication layer.
        /// </summary>
        protected void Resolve(SelbeRo.Communicate.Cmd cmd)
        {
            try
            {
                proto.SmplResolve(cmd.Data);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Enabling an already running timer changes nothing, so repeated mode replies only refresh
        /// version.
        /// </summary>
        private string ResolveSmplMode(string mode)
        {
            string str = "机型信息为:" + mode;
            version = mode;
            if (!sendTmr.Enabled) sendTmr.Enabled = true;
            return str;
        }

        /// <summary>
        /// Latest device status. Start, ResolveSmplEndSeq, WashStart, WashStop and Info all read
        /// it.
        /// </summary>
        private string ResolveSmplStatus(SmplStatusBean bean)
        {
            string str = "";
            statusBean = bean;
            str = this.statusBean.ToString();
            return str;
        }

        private string ResolveSmplInjSet(SmplParamBean bean)
        {
            return bean.ToString();
        }

        private string ResolveSmplOk()
        {
            return "OK";
        }


        private string ResolveSmplError(int code, string error)
        {
            log.Debug("收到E:" + code + "," + error);
            // Error code 35 is only written to the debug log. Every other code is also shown in
            // the instrument message log.
            if(code != 35)
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, error));
            return error;
        }

        /// <summary>
        /// bean[0] is the vial number and bean[1] the injection count, per the description text.
        /// The reply is acknowledged first, then the sequence state is advanced.
        /// </summary>
        private string ResolveSmplInjection(int[] bean)
        {
            string str = "";
            str = "瓶号为=" + bean[0] + " 进样次数为=" + bean[1];
            /*收到确认
            */
            com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplOK()), "收信确认"));
            log.Debug("currSeq.InjCurrNum=" + currSeq.InjCurrNum + " currSeq.InjNum=" + currSeq.InjNum + " SmplSStatus=" + SmplSStatus);
            // A new injection that arrives while the previous one is still in Analy means the
            // analysis timer has not finished. The previous analysis is closed and saved before
            // the next one begins.
            if (base.SmplStatus == SelbeRo.Ctrl.Sampler.Status.Sample && base.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Analy)
            {//未收到反应在分析时绑定为未分析
                AnalyStop(true);
                Prepare(false);
            }
            // Reports for a vial other than the current row's are acknowledged but otherwise
            // ignored.
            if (base.SmplStatus == Sampler.Status.Sample && currSeq.VialNo == bean[0])
            {
                // While the row still has injections left, a new Prepare/Inject/PreAnaly cycle
                // starts for this report.
                if (currSeq.InjCurrNum < currSeq.InjNum)
                {
                    Prepare(true);
                    Inject();
                    PreAnaly();
                }
                else if (version == "AS-210,000,V107")
                {
                    if (base.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Analy)
                    {
                        cannextseq = true;
                    }
                    else
                    {
                        if (!(currSeq.InjCurrNum < currSeq.InjNum))
                        {
                            SeqSampleStop(false);
                            SeqSampleStart(currSeq, true);
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Acknowledges the end of an injection sequence. statusBean must already hold a polled
        /// status.
        /// </summary>
        private string ResolveSmplEndSeq()
        {
            //收到确认
            com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplOK()), "收信确认"));
            //进样结束
            if (statusBean.Status == Protocol_Skas.SmplStatus.Stopsample)
                return "本次进液结束(暂停进样)";
            else
            {
                log.Debug("this.SmplSStatus=" + this.SmplSStatus);
                // Advancing now would cut the running analysis short, so cannextseq defers the
                // check to analyTmr_Elapsed.
                if (base.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Analy)
                {
                    cannextseq = true;
                }
                else
                {
                    // The row is stopped and restarted only once its injection count is reached,
                    // e.g. InjCurrNum 3 of InjNum 3.
                    if (!(currSeq.InjCurrNum < currSeq.InjNum))
                    {
                        SeqSampleStop(false);
                        SeqSampleStart(currSeq, true);
                    }
                }
                return "本次进液结束";
            }
        }

        /// <summary>
        /// Stores the mode the device reports, whether it came from an explicit query or follows
        /// SetInjMode.
        /// </summary>
        private string ResolveSmplInjMode(int injMode)
        {
            string str = "";
            str = "进样模式为（1注射器计量进样模式（Partial）,2定量环定量进样模式（Full)）:" + injMode;
            this.injMode = injMode;
            return str;
        }

        /// <summary>
        /// Handles an empty-vial report, which is acknowledged first. While sampling outside
        /// analysis, the go command is resent for the same vial: numF3 going to 1 or 2 retries, and
        /// 3 logs an error, stops the row with true and restarts it. Outside that state the report
        /// is only logged as an error.
        /// </summary>
        private string ResolveSmplF3()
        {
            log.Debug("收到F3");
            //收到确认
            com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplOK()), "收信确认"));
            string str = SzUtil.Lang.PS("检测到空瓶");
            if (base.SmplStatus == Sampler.Status.Sample && base.SmplSStatus != SelbeRo.Ctrl.Sampler.SStatus.Analy)
            {
                if (++numF3 <= 2)
                {
                    SzCtrlSkas.Data.SeqData_Skas skas = currSeq as SzCtrlSkas.Data.SeqData_Skas;
                    SmplParamBean b = new SmplParamBean(skas.WashNum, (int)skas.InjVolume, GetAnalyTimeMin(skas), skas.InjNum);
                    com.AddCmd(new SelbeRo.Communicate.Cmd(System.Text.Encoding.ASCII.GetBytes(proto.SmplGo(skas.VialNo)), "个别位置开始进样:" + skas.VialNo));
                }
                else
                {
                    //停止进样，重新进样
                    ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, str));
                    SeqSampleStop(true);
                    SeqSampleStart(currSeq, true);
                }
            }
            else
            {
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, base.Name, str));
            }
            return str;
        }

        /// <summary>
        /// 定时发送指令测试有无连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sendTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick queues the status and injection-setting queries. Their replies update
            // statusBean through the callbacks.
            com.AddCmd(new SelbeRo.Communicate.Cmd(false, System.Text.Encoding.ASCII.GetBytes(proto.SmplQStatus()), "查看状态"));
            com.AddCmd(new SelbeRo.Communicate.Cmd(false, System.Text.Encoding.ASCII.GetBytes(proto.SmplQInjSet()), "查看进液设定值"));
            if (Test)
            {
                // In Test mode the first tick creates an Init status, and later ticks re-feed it
                // so the status handler runs as if polled.
                if (statusBean == null)
                    statusBean = new SmplStatusBean(Protocol_Skas.SmplStatus.Init, 1, 1, 0);

                ResolveSmplStatus(statusBean);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, separately from the receive callbacks. It ends and saves
        /// the analysis, then makes the row-completion check that cannextseq deferred.
        /// </summary>
        private void analyTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            log.Debug("进样分析定时器结束");
            analyTmr.Enabled = false;
            AnalyStop(true);
            Prepare(false);
            if (cannextseq)
            {
                // Cleared before checking, so a deferred end is handled by at most one timer tick.
                cannextseq = false;
                log.Debug("判断是否结束该行");
                if (!(currSeq.InjCurrNum < currSeq.InjNum))
                {
                    SeqSampleStop(false);
                    SeqSampleStart(currSeq, true);
                }
            }
        }

        /// <summary>
        /// Ends the post-wash wait. The row is stopped and restarted only if all of its injections
        /// are done.
        /// </summary>
        private void washTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            log.Debug("后清洗定时器结束");
            washTmr.Enabled = false;
            if (!(currSeq.InjCurrNum < currSeq.InjNum))
            {
                SeqSampleStop(false);
                SeqSampleStart(currSeq, true);
            }
        }
    }
}
