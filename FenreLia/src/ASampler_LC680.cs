/*
 * Drives one autosampler over the link held in com. Commands are queued with com.AddCmd, and
 * incoming frames pass through Resolve to proto, which calls back the Resolve* methods wired up in
 * the constructor. Those callbacks cache device state, such as the action-state array, the init
 * flag, tray types, LED and calibration position. Info shows that state, Start checks it before
 * letting the base class sample, and heartbeat changes start injection, analysis or the next
 * sequence. sendTmr polls a heartbeat every 15 seconds and can start reconnect handling after 45
 * silent seconds. Pipetting and mixing steps are sent in packets of 15. InitComConn(true) must run
 * first, because it clears the caches, starts polling and pushes the settings.
 */
using log4net;
using Newtonsoft.Json;
using FenreLia.Data;
using FenreLia.Win;
using SzIDataService.Data;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

namespace FenreLia
{
    /// <summary>
    /// Sampler subclass that also serves the two UI interfaces for sequences and sampler control.
    /// When the base Test flag is set, many methods call their own Resolve* callbacks with
    /// simulated replies, so the UI can run without a device.
    /// </summary>
    public class ASampler_LC680 : Sampler, Win.IUCASeq_LC680, Win.IUCASampler_LC680
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region 属性\变量\构造\初始化
        /// <summary>
        /// Builds every outgoing frame and decodes incoming ones. It comes from the constructor's
        /// protocol argument through an "as" cast, so the constructor needs a Protocol_LC680_ASmpl;
        /// any other type leaves this null, and the delegate assignments throw.
        /// </summary>
        protected Protocol_LC680_ASmpl proto;

        /// <summary>
        /// Set only from device replies: ResolveClean with state 1 turns it on, and
        /// ResolveStopClean or a new InitComConn turns it off. Start refuses to sample while it is
        /// true.
        /// </summary>
        public bool IsWashing { get { return isWashing; } }
        private bool isWashing = false;
        /// <summary>
        /// Reports false while the LED state is still unknown (null), as well as when it is off.
        /// </summary>
        public bool IsLEDOn { get { return ledOn != null && (bool)ledOn; } }

        /// <summary>
        /// Latest action-state array from the heartbeat. Start needs a 0 in it. ResolveHeartbeatR
        /// compares each new array with this one to find when a 1 first appears.
        /// </summary>
        public int[] ActionStates { get { return actionStates; } }

        public Protocol_LC680_ASmpl.CaliPosData CaliPos { get { return caliPos; } }
        public int? RingSpec { get { return ringSpec; } }
        public int? LTrayType { get { return lTrayType; } }
        public int? RTrayType { get { return rTrayType; } }

        /// <summary>
        /// The next four settings stay null until ResolveSysSet, SetSys or SetAdv fills them. If
        /// any of them is null, ResolveSysSet replaces all four with defaults.
        /// </summary>
        private int? ringSpec;
        private int? pumpSpec;
        private int? cleanNum;
        private Protocol_LC680_ASmpl.AdvSetData advSet;
        /// <summary>
        /// Null means no heartbeat has reported yet; Start needs it to be exactly true.
        /// </summary>
        private bool? init;
        private int? lTrayType;
        private int? rTrayType;
        /// <summary>
        /// Heartbeat state texts joined with no separator, shown in Info and in Start's "not ready"
        /// error.
        /// </summary>
        private string actionStatesStr;
        private int[] actionStates;
        private bool? ledOn;
        private string version;
        private Protocol_LC680_ASmpl.CaliPosData caliPos;
        /// <summary>
        /// Text in the form "step:num", for example "L-A1:1", built by ResolveInjectCurNum.
        /// </summary>
        private string injectCurNum;
        /// <summary>
        /// Last button value from ResolveAllState; 1 is shown as "injecting", any other value as
        /// "not injecting".
        /// </summary>
        private int? btn;
        private List<Protocol_LC680_ASmpl.AllStateListData> allStateList;
        /// <summary>
        /// Set by SeqSampleStop and cleared by ResolveInjectStop or a new InitComConn. While it is
        /// set, Start throws.
        /// </summary>
        private bool isInjectStoping;

        /// <summary>
        /// Used only in Test mode: it ends a simulated wash after the pump time passed to
        /// WashStart.
        /// </summary>
        private System.Timers.Timer testWashTmr;
        /// <summary>
        /// Heartbeat poll and loss check every 15 s. It runs only while InitComConn(true) has it
        /// enabled, and NoSigalThread also toggles it.
        /// </summary>
        private System.Timers.Timer sendTmr;
        /// <summary>
        /// One-shot timer that ends the analysis. AnalyStart sets its interval from the sequence,
        /// and its handler disables it on the first run.
        /// </summary>
        private System.Timers.Timer analyTmr;
        /// <summary>
        /// Seconds without a heartbeat reply before loss handling may start. With a 15 s poll this
        /// is about three unanswered polls.
        /// </summary>
        private int MAX_WAIT_SEC = 45;
        /// <summary>
        /// Pipetting and mixing packet state. pmListNext keeps the steps still waiting for the
        /// device's request, pmCur counts packets sent from ResolvePmNext, and pmTotal is
        /// ceil(steps/15).
        /// </summary>
        private List<Protocol_LC680_ASmpl.PmListData> pmListNext = new List<Protocol_LC680_ASmpl.PmListData>();
        private int pmCur = 0;
        private int pmTotal = 0;

        /// <summary>
        /// Registers Resolve for every received frame and NoResponseWithFlagCmds for flagged
        /// commands that get no answer. No timer starts here; sendTmr is enabled only by
        /// InitComConn.
        /// </summary>
        public ASampler_LC680(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId) : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = (protocol as Protocol_LC680_ASmpl);
            com.AddDataReceivedAndSend(Resolve, null);
            com.AddNoResponseWithFlagCmds(NoResponseWithFlagCmds);

            // sendTmr uses a fixed 15 s interval. The other two timers get their intervals when
            // they are started.
            sendTmr = new System.Timers.Timer();
            sendTmr.Interval = 15 * 1000;
            sendTmr.Elapsed += SendTmr_Elapsed;

            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += AnalyTmr_Elapsed;

            testWashTmr = new System.Timers.Timer();
            testWashTmr.Elapsed += TestWashTmr_Elapsed;

            //委托赋值
            proto.OnASmplResolveSysSet = ResolveSysSet;
            // Each protocol reply type is routed to the handler below with the same suffix.
            // Because these are plain assignments, only this instance receives the callbacks of
            // this proto.
            proto.OnASmplResolveClean = ResolveClean;
            proto.OnASmplResolveStopClean = ResolveStopClean;
            proto.OnASmplResolveInjection = ResolveInjection;
            proto.OnASmplResolveInjectStop = ResolveInjectStop;
            proto.OnASmplResolveError = ResolveError;
            proto.OnASmplResolveHeartbeatR = ResolveHeartbeatR;
            proto.OnASmplResolveAskCaliPos = ResolveAskCaliPos;
            proto.OnASmplResolveToCaliPos = ResolveToCaliPos;
            proto.OnASmplResolveReply = ResolveReply;
            proto.OnASmplResolveInjectCurNum = ResolveInjectCurNum;
            proto.OnASmplResolveAllState = ResolveAllState;
            proto.OnASmplResolveInjectNext = ResolveInjectNext;
            proto.OnASmplResolvePmNext = ResolvePmNext;

            comNote = Lang.PS("通讯连上后将停止进样");
        }

        /// <summary>
        /// Called with true on connect and false on disconnect, including from NoSigalThread after
        /// reconnecting fails. The base runs first, then the cached state is reset.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);

            // These cached device values are cleared on both connect and disconnect, so Info shows
            // blanks until the device reports again. The system and advanced settings are kept, so
            // ResolveSysSet sends them again. hasReceive starts as true so that the first silence
            // can trigger HandleNoSignal.
            init = null;
            // Tray types, LED and button are also reported by the device, so they are blanked
            // until new replies arrive.
            lTrayType = null;
            rTrayType = null;
            ledOn = null;
            btn = null;
            allStateList = new List<Protocol_LC680_ASmpl.AllStateListData>();
            pmListNext = new List<Protocol_LC680_ASmpl.PmListData>();
            hasReceive = true;

            // On connect, a heartbeat query is queued at once instead of waiting 15 s for the
            // timer. Washing and stop flags are reset, and the settings are pushed again.
            if (connect)
            {
                //自动请求心跳包
                com.AddCmd(new Cmd(true, proto.SmplRunHeartbeat(), "查看心跳包"));

                isWashing = false;
                isInjectStoping = false;
                ResolveSysSet();

                if (Test)
                {
                    // In Test mode loss detection is kept off, and a simulated ready heartbeat
                    // (init true, state [0]) lets Start pass its checks.
                    needHandleNoSignal = false;
                    ResolveHeartbeatR("AUTOSAMPLE111", true, 3, 3, new int[] { 0 }, new string[] { Lang.PS("就绪") }, 1, "V1.0");
                    ResolveInjectCurNum(1, "L-A1", 1);
                }
            }

            // The loss-handling guard and the silence clock are reset for both connect and
            // disconnect. The 45 s window therefore counts from this call.
            isHandleNoSignal = false;
            log.Debug("sendTmr.Enabled=" + connect);
            sendTmr.Enabled = connect;
            disconStartTime = DateTime.Now;
        }

        /// <summary>
        /// Adds device rows to the base Info list. Each null cache shows as an empty value, and all
        /// advanced-setting rows stay blank until advSet is known.
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                // Shows the joined state text, followed by the init flag in parentheses. The flag
                // part is empty when init is null.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("设备状态"), actionStatesStr + "(" + Lang.PS("初始化") + ":" + (init == null ? "" : (init == true ? Lang.PS("完成") : Lang.PS("未完成"))) + ")"));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("当前进样次数"), injectCurNum));
                // Uses ConvertToTrayTypeStr, for example codes 3 and 3 give "L:9*6 R:9*6".
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("盘类型"), "L:" + ConvertToTrayTypeStr(lTrayType) + " R:" + ConvertToTrayTypeStr(rTrayType)));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("LED状态"), (ledOn == null ? "" : (ledOn == true ? Lang.PS("开") : Lang.PS("关")))));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("定量环规格"), (ringSpec == null ? "" : ringSpec + "")));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("注射泵规格"), (pumpSpec == null ? "" : pumpSpec + "")));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("机械臂X轴速度"), advSet == null ? "" : advSet.XStr));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("机械臂Y轴速度"), advSet == null ? "" : advSet.YStr));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("机械臂Z轴速度"), advSet == null ? "" : advSet.ZStr));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("延时时间"), (advSet == null ? "" : (advSet.Delay + " s"))));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("空气间隙"), (advSet == null ? "" : (advSet.AirGap + " ul"))));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("进样补偿体积"), (advSet == null ? "" : (advSet.BC + " ul"))));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("针距瓶底距离"), (advSet == null ? "" : (advSet.BDis + " mm"))));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("清洗速度"), advSet == null ? "" : advSet.WashStr));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("进样速度"), advSet == null ? "" : advSet.InjectStr));
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("排液速度"), advSet == null ? "" : advSet.DrainStr));
                return list;
            }
        }
        #endregion

        public override void CheckConnect()
        {
            base.CheckConnect();
        }

        public override void CheckSequence(SeqData seq)
        {
        }

        #region 通讯协议接收解析
        /// <summary>
        /// Called by com for each received frame. If proto.Resolve returns true, the frame's flag
        /// is passed to RecResponse, which marks that command as answered. Decoding errors are
        /// logged with a hex dump of the frame and are not rethrown.
        /// </summary>
        protected void Resolve(Cmd cmd)
        {
            try
            {
                if (proto.Resolve(cmd.Data))
                {
                    com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Runs on each connect and is also registered as the system-settings callback. It queues
        /// the system and then the advanced settings commands in that order.
        /// </summary>
        private void ResolveSysSet()
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查询系统设置和高级设置")));

                // If any setting is still unknown, all of them are replaced with defaults and
                // sent. Otherwise the cached values are sent again, so after a reconnect the
                // device is brought back in line with what the program last set.
                if (advSet == null || ringSpec == null || pumpSpec == null || cleanNum == null)
                {
                    // Defaults come from SysBean.Default and AdvBean.Default.
                    SysBean sysBean = new SysBean();
                    sysBean.Default();
                    AdvBean advBean = new AdvBean();
                    advBean.Default();

                    com.AddCmd(new Cmd(proto.SmplSetSysSet(sysBean.RingSpec, sysBean.PumpSpec, sysBean.CleanNum), "sysSet：ringSpec=" + sysBean.RingSpec + ",pumpSpec=" + sysBean.PumpSpec + ",cleanNum=" + sysBean.CleanNum));
                    com.AddCmd(new Cmd(proto.SmplSetAdvSet(new Protocol_LC680_ASmpl.AdvSetData(advBean.XSpeed, advBean.YSpeed, advBean.ZSpeed, advBean.Delay, advBean.AirGap, advBean.BC, advBean.BDis, advBean.Wash, advBean.Inject, advBean.Drain)), "advSet"));

                    // The caches take the defaults only after both commands are queued. If queuing
                    // throws, they stay null, and the next call sends defaults again.
                    ringSpec = sysBean.RingSpec;
                    pumpSpec = sysBean.PumpSpec;
                    cleanNum = sysBean.CleanNum;
                    advSet = new Protocol_LC680_ASmpl.AdvSetData(advBean.XSpeed, advBean.YSpeed, advBean.ZSpeed, advBean.Delay, advBean.AirGap, advBean.BC, advBean.BDis, advBean.Wash, advBean.Inject, advBean.Drain);
                }
                else
                {
                    // The casts are safe here, because the check above has ruled out null for all
                    // three values.
                    com.AddCmd(new Cmd(proto.SmplSetSysSet((int)ringSpec, (int)pumpSpec, (int)cleanNum), "sysSet：ringSpec=" + (int)ringSpec + ",pumpSpec=" + (int)pumpSpec + ",cleanNum=" + cleanNum));
                    com.AddCmd(new Cmd(proto.SmplSetAdvSet(advSet), "advSet"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Only state 1 means washing. Any other state clears the flag; for example, Test mode
        /// sends 2 when its timer ends and 4 for a manual stop.
        /// </summary>
        private void ResolveClean(int state, string stateStr)
        {
            try
            {
                isWashing = state == 1;
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, stateStr));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        private void ResolveStopClean()
        {
            try
            {
                isWashing = false;
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止清洗")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Only a step state of 1 matters, and only while the sampler is in Sample status; it then
        /// calls the base Prepare(true). All other replies are only logged.
        /// </summary>
        private void ResolveInjection(int id, string step, int stepState, string stateStr, string stepTime)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("进样状态反馈") + ":" + stateStr));

                log.Debug("SmplStatus=" + SmplStatus + ",stepState=" + stepState);
                if (SmplStatus == Status.Sample && stepState == 1)
                {
                    log.Debug("开始进样准备");
                    Prepare(true);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Clears the stop flag that SeqSampleStop set, so Start can be used again.
        /// </summary>
        private void ResolveInjectStop()
        {
            try
            {
                isInjectStoping = false;
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("进样停止返回")));
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("进样停止结束")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// The device asks for the next injection packet. The reply is built from currSeq, with the
        /// same field mapping as SeqSampleStart.
        /// </summary>
        private void ResolveInjectNext(int data)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("进样数据包获取")));
                // If currSeq is null or not a SeqData_LC680, seq is null, and the else branch
                // sends the empty list.
                SeqData_LC680 seq = currSeq as SeqData_LC680;
                Protocol_LC680_ASmpl.InjectListData data2 = new Protocol_LC680_ASmpl.InjectListData();
                if (seq != null)
                {
                    data2.InjMode = seq.InjMode;
                    // This is the same mapping as in SeqSampleStart, including the tenths-of-µl
                    // volume. When no sequence is current, an empty list is sent so the device
                    // still gets a reply.
                    data2.InjVolume = (int)Math.Round(seq.InjVolume * 10);
                    data2.InjNum = seq.InjNum;
                    // Analysis minutes become whole seconds by truncation, for example 1.255 min →
                    // 75.3 → 75 s.
                    data2.AnalyTimeSec = (int)(seq.AnalyTime * 60);
                    data2.PrePumpSec = seq.PrePumpSec;
                    data2.PreWashVolume = seq.PreWashVolume;
                    data2.AftPumpSec = seq.AftPumpSec;
                    data2.AftWashVolume = seq.AftWashVolume;
                    data2.SmpWashVolume = seq.SmpWashVolume;
                    data2.Pos = seq.Pos;
                    // A single entry is sent, so its Id is fixed at 1.
                    data2.Id = 1;

                    // This reply is queued without the "SmplSetInjectList" flag, so
                    // NoResponseWithFlagCmds does not resend it. The one from SeqSampleStart is
                    // flagged.
                    com.AddCmd(new Cmd(proto.SmplSetInjectList(new List<Protocol_LC680_ASmpl.InjectListData>() { data2 }), Lang.PS("发送进样信息:{0}", data2.Pos)));
                }
                else
                {
                    com.AddCmd(new Cmd(proto.SmplSetInjectList(new List<Protocol_LC680_ASmpl.InjectListData>() {  }), Lang.PS("发送进样信息:{0}", "null")));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Stores the step and count for Info. For example, step "L-A1" and num 1 give "L-A1:1".
        /// </summary>
        private void ResolveInjectCurNum(int id, string step, int num)
        {
            try
            {
                injectCurNum = step + ":" + num;
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("更新当前进样次数")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Every error is logged as ERROR. Codes 12 and 25 also open a confirmation dialog on a new
        /// thread, because ShowDialog blocks until the user answers and would otherwise hold up
        /// this callback.
        /// </summary>
        private void ResolveError(int code, string error)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));

                if (code == 12)
                {
                    System.Threading.Thread thread = new System.Threading.Thread(VialErrorThread);
                    thread.Start();
                }
                else if (code == 25)
                {
                    System.Threading.Thread thread = new System.Threading.Thread(VialNotFallOffThread);
                    thread.Start();
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Each reply resets disconStartTime, which restarts the 45 s silence window. It also sets
        /// hasReceive, which ends NoSigalThread's retry loop. The device values are cached next,
        /// and then the new action states are compared with the previous ones.
        /// </summary>
        private void ResolveHeartbeatR(string id, bool init, int lTrayType, int rTrayType, int[] actionStates, string[] actionStatesStr, int ledSta, string version)
        {
            try
            {
                disconStartTime = DateTime.Now;
                if (hasReceive == false) {
                    log.Debug("重新收到信号，hasReceive=true");
                    hasReceive = true;
                }
               
                string actionStatesStrNew = "";
                // Joins the state texts with no separator, for example {"进样","数据采集"} gives one
                // run-together string.
                for (int i = 0; i < actionStatesStr.Length; ++i) {
                    actionStatesStrNew += actionStatesStr[i]; 
                }
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("心跳包返回") + ":" + actionStatesStrNew));
                this.init = init;
                this.lTrayType = lTrayType;
                this.rTrayType = rTrayType;
                this.version = version;
                // ledSta 1 means on; any other value is stored as off.
                ledOn = ledSta == 1;

                // Fires only on the change to an array containing 1, from one that did not contain
                // it. For example, old [2] and new [2,1] call Inject and then PreAnaly while
                // sampling. With no stored previous array, this branch is skipped.
                if (actionStates != null && this.actionStates != null
                    && actionStates.Contains(1) && !this.actionStates.Contains(1))
                {
                    string log_ = "actionState（有1表示开始分析） old:";
                    foreach (int v in this.actionStates)
                    {
                        log_ += v + ",";
                    }
                    log_ += " new:";
                    foreach (int v in actionStates)
                    {
                        log_ += v + ",";
                    }
                    log.Debug(log_);

                    if (SmplStatus == Status.Sample)
                    {
                        Inject();

                        PreAnaly();
                    }
                }
                else if (SmplStatus == Status.Sample && actionStates != null && actionStates.Length == 1 && actionStates.Contains(0) && currSeq != null)
                {
                    // Reached when the device is idle with a single 0 while sampling. A current
                    // sequence that is Ready or Running, or Over with InjCurrNum equal to InjNum,
                    // is started again through SeqSampleStart with clearInjCurrNum true. A
                    // finished one is first stopped with SeqSampleStop(false).
                    if (currSeq.Status == (int)SeqData.StatusList.Ready || currSeq.Status == (int)SeqData.StatusList.Running || 
                        (currSeq.InjCurrNum == currSeq.InjNum && currSeq.Status == (int)SeqData.StatusList.Over))
                    {
                        string log_ = "actionState=";
                        foreach (int v in actionStates)
                        {
                            log_ += v + ",";
                        }
                        log_ += " currSeq.Status=" + currSeq.Status;
                        log.Debug(log_);

                        log.Debug("开始下一序列准备");
                        if (currSeq.Status == (int)SeqData.StatusList.Over)
                        {
                            SeqSampleStop(false);
                        }
                        SeqSampleStart(currSeq, true);
                    }
                }
                // Stored only after both branches, so the comparison above always sees the
                // previous heartbeat.
                this.actionStates = actionStates;
                this.actionStatesStr = actionStatesStrNew;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Caches the reported calibration position and calls the callback last registered by
        /// ViewCaliPos, if there is one.
        /// </summary>
        private void ResolveAskCaliPos(Protocol_LC680_ASmpl.CaliPosData cp)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("回复当前校准位置")));
                // The cached value is what CaliPos returns to the UI.
                caliPos = cp;
                if (OnUpdateUCCaliPos != null) OnUpdateUCCaliPos();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                
            }
        }

        private void ResolveToCaliPos(int type, string typeStr)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, typeStr));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));

            }
        }

        /// <summary>
        /// data 1 is logged as a normal reply. data 2 (busy) is logged as an error with the command
        /// type: 0 injection, 3 cleaning, anything else empty. Any other data, including null, is
        /// logged as an error with an empty message.
        /// </summary>
        private void ResolveReply(int? data, int? type)
        {
            try
            {
                string state = data == 1 ? Lang.PS("正常收到") : data == 2 ? Lang.PS("设备忙") : data == 4 ? Lang.PS("设备异常") : "";
                string typeStr = type == 0 ? Lang.PS("进样") : type == 3 ? Lang.PS("清洗") : "";

                string msg = state;
                if (data == 1)
                {
                    //显示
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, msg));
                }
                else if (data == 2)
                {
                    msg += ":" + typeStr;
                    //显示
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, msg));
                }
                else
                {
                    //显示
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, msg));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// Caches the button state and step list, then shows them in a message box. MessageBox.Show
        /// blocks the thread that delivered this reply until the user closes it.
        /// </summary>
        private void ResolveAllState(int btn, List<Protocol_LC680_ASmpl.AllStateListData> list)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("当前进样状态回复")));
                this.btn = btn;
                allStateList = list;

                string msg = Lang.PS("当前进样状态") + ":" + (this.btn == 1 ? Lang.PS("进样中") : Lang.PS("未进样"));
                for (int i = 0; i < allStateList.Count; ++i)
                {
                    // One line per step: step, state text and a localized count, for example
                    // "L-A1:开始 第1次".
                    msg += "\n" + allStateList[i].Step + ":" + allStateList[i].StepStateStr + " " + Lang.PS("第{0}次", allStateList[i].Num);
                }
                MessageBox.Show(msg, Lang.PS("当前进样状态"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// The device requests packet number data. It is answered only when data equals pmCur+1 and
        /// steps are still waiting in pmListNext; any other request is only logged. Ids restart at
        /// 0 in each packet.
        /// </summary>
        private void ResolvePmNext(int data)
        {
            try
            {
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移液混匀数据包获取") + ":" + data));
                log.Debug("当前数据包为：" + (pmCur+1) + ",pmListNext.count=" + pmListNext.Count);
                if (data == (pmCur + 1) && pmListNext != null && pmListNext.Count > 0)
                {
                    List<Protocol_LC680_ASmpl.PmListData> list = new List<Protocol_LC680_ASmpl.PmListData>();
                    int id = 0;

                    // Up to 15 waiting steps go out as one packet, numbered with the incremented
                    // pmCur. For example, 7 leftover steps and a request for 1 send the 7 steps as
                    // packet 1 of pmTotal.
                    if (pmListNext.Count <= 15)
                    {
                        for (int i = 0; i < pmListNext.Count; ++i)
                        {
                            var pmData = pmListNext[i];
                            pmData.Id = id++;
                            list.Add(pmData);
                        }
                        pmCur++;
                        com.AddCmd(new Cmd(proto.SmplSetPmList(list, pmTotal, pmCur), "发送移液混匀数据包"));

                        if (Test)
                        {
                            ResolveInjectNext(0);
                        }
                    }
                    else
                    {
                        // With more than 15 waiting, each full group of 15 is queued right away
                        // under its own pmCur. A partial remainder replaces pmListNext for the
                        // next request.
                        for (int i = 0; i < pmListNext.Count; ++i)
                        {
                            var pmData = pmListNext[i];
                            pmData.Id = id++;
                            list.Add(pmData);
                            if (list.Count == 15)
                            {
                                pmCur++;
                                com.AddCmd(new Cmd(proto.SmplSetPmList(list, pmTotal, pmCur), "发送移液混匀数据包"));
                                id = 0;
                                list.Clear();
                            }
                        }
                        if (list.Count > 0)
                        {
                            pmListNext = list;

                            if (Test)
                            {
                                ResolvePmNext(pmCur + 1);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// com calls this for flagged commands that got no response. Only the flagged injection
        /// list from SeqSampleStart is resent: same bytes, a "[重发]" prefix in the log, and built
        /// without the flag argument.
        /// </summary>
        private void NoResponseWithFlagCmds(Cmd cmd)
        {
            try
            {
                //针对进样指令的重发
                if (cmd.Flag == "SmplSetInjectList")
                {
                    log.Debug("准备重发进样命令");
                    com.AddCmd(new Cmd(cmd.Data, "[重发]" + cmd.Log.ToString()));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }
        }

        #endregion
        #region 交互界面调用
        /// <summary>
        /// Maps tray codes 1–4 to grid sizes. Null and any other code give the localized fallback
        /// text.
        /// </summary>
        private string ConvertToTrayTypeStr(int? type)
        {
            if (type == 1) return "6*4";
            else if (type == 2) return "5*3";
            else if (type == 3) return "9*6";
            else if (type == 4) return "12*8";
            return Lang.PS("无");
        }
        /// <summary>
        /// Type 0 builds a move step, 1 a mix step and 2 a wait step. Any other type returns null,
        /// which makes the Id assignment in SetMoveMixList throw.
        /// </summary>
        private Protocol_LC680_ASmpl.PmListData ConvertToPmListData(MoveMixBean bean)
        {
            if (bean.Type == 0)
            {
                return new Protocol_LC680_ASmpl.PmMoveListData()
                {
                    Type = bean.Type,
                    Cur = bean.MvCurWashP ? "C" : bean.MvCur,
                    InLiquidSpeed = bean.MvInLiquidSpeed,
                    InLiquidVolume = bean.MvInLiquidVolume,
                    Tar = bean.MvTar,
                    OutLiquidSpeed = bean.MvOutLiquidSpeed,
                    OutLiquidVolume = bean.MvOutLiquidVolume,
                    NeedWash = bean.MvNeedWash,
                    WashVolume = bean.MvWashVolume,
                    Pump = bean.MvPump,
                    DelayTime = bean.MvDelayTime,
                    AirGap = bean.MvAirGap
                };
            }
            else if (bean.Type == 1)
            {
                return new Protocol_LC680_ASmpl.PmMixListData()
                {
                    Type = bean.Type,
                    Tar = bean.MxTar,
                    InLiquidSpeed = bean.MxInLiquidSpeed,
                    InLiquidVolume = bean.MxInLiquidVolume,
                    OutLiquidSpeed = bean.MxOutLiquidSpeed,
                    NeedWash = bean.MxNeedWash,
                    DelayTime = bean.MxDelayTime,
                    Pump = bean.MxPump,
                    MixCount = bean.MxCount,
                    AirGap = bean.MxAirGap,
                    WashVolume = bean.MxWashVolume,
                };
            }
            else if (bean.Type == 2)
            {
                return new Protocol_LC680_ASmpl.PmWaitListData()
                {
                    Type = bean.Type,
                    WaitTime = (int)Math.Round(bean.WtWaitTimeMin * 60),
                };
            }
            return null;
        }

        /// <summary>
        /// The cache is updated before the command is queued, so a later reconnect resends these
        /// values through ResolveSysSet. Errors are logged and rethrown to the caller.
        /// </summary>
        public void SetSys(InstruManage instruManage, SysBean sysBean)
        {
            try
            {
                CheckConnect();

                ringSpec = sysBean.RingSpec;
                pumpSpec = sysBean.PumpSpec;
                cleanNum = sysBean.CleanNum;

                com.AddCmd(new Cmd(proto.SmplSetSysSet(sysBean.RingSpec, sysBean.PumpSpec, sysBean.CleanNum), "sysSet：ringSpec=" + sysBean.RingSpec + ",pumpSpec=" + sysBean.PumpSpec + ",cleanNum=" + sysBean.CleanNum));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("系统设置")));

                // Test mode simulates error 12 to show the vial dialog.
                if (Test)
                {
                    ResolveError(12, Lang.PS("未检测到小瓶"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Same pattern as SetSys: it caches advSet, which Info and ResolveSysSet read, then queues
        /// the command.
        /// </summary>
        public void SetAdv(InstruManage instruManage, AdvBean advBean)
        {
            try
            {
                CheckConnect();

                Protocol_LC680_ASmpl.AdvSetData data = new Protocol_LC680_ASmpl.AdvSetData(advBean.XSpeed, advBean.YSpeed, advBean.ZSpeed, advBean.Delay, advBean.AirGap, advBean.BC, advBean.BDis, advBean.Wash, advBean.Inject, advBean.Drain);
                advSet = data;
                com.AddCmd(new Cmd(proto.SmplSetAdvSet(data), "advSet"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("高级设置")));

                if (Test)
                {
                    ResolveError(25, Lang.PS("小瓶检测信号异常"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Queues a wash with volume v and pump time in seconds. isWashing changes only when the
        /// device's clean reply arrives. In Test mode the reply and an end after pumpSec seconds
        /// are simulated.
        /// </summary>
        public void WashStart(InstruManage instruManage, int v, int pumpSec)
        {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(proto.SmplSetClean(v, pumpSec), "clean:v=" + v + ",sockTime=" + pumpSec));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始清洗，体积：{0}ul，气泵动作时间：{1}s", v, pumpSec)));

                if (Test)
                {
                    ResolveClean(1, "清洗开始");
                    testWashTmr.Interval = pumpSec * 1000;
                    testWashTmr.Enabled = true;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// In Test mode the pending simulated end is cancelled first, so TestWashTmr cannot report
        /// a second end.
        /// </summary>
        public void WashStop(InstruManage instruManage)
        {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(proto.SmplStopClean(), "stopClean"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止清洗")));

                if (Test)
                {
                    testWashTmr.Enabled = false;
                    ResolveStopClean();
                    ResolveClean(4, "手动结束");
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Holds only the most recent UI callback. Each ViewCaliPos call replaces it.
        /// </summary>
        private DelegateUpdateUC OnUpdateUCCaliPos = null;
        /// <summary>
        /// Registers the callback before queuing the query, so the reply handled by
        /// ResolveAskCaliPos can refresh the UI.
        /// </summary>
        public void ViewCaliPos(InstruManage instruManage, DelegateUpdateUC onUpdateUC)
        {
            try
            {
                CheckConnect();

                OnUpdateUCCaliPos = onUpdateUC;

                com.AddCmd(new Cmd(true, proto.SmplGetAskCaliPos(), "查看校准位置"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看校准位置")));

                if (Test)
                {
                    ResolveAskCaliPos(caliPos);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Type 4 saves the whole position set in cp. The move methods below use types 1, 2 and 3
        /// with only their own fields filled in.
        /// </summary>
        public void SaveCaliPos(InstruManage instruManage, Protocol_LC680_ASmpl.CaliPosData cp)
        {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(true, proto.SmplSetToCaliPos(4, cp), "保存校准位置" + cp));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("保存校准位置")));

                if (Test)
                {
                    caliPos = cp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public void MoveCaliPosLeft(InstruManage instruManage, float x, float y, float z)
        {
            try
            {
                CheckConnect();

                Protocol_LC680_ASmpl.CaliPosData cp = new Protocol_LC680_ASmpl.CaliPosData();
                // Only the left-tray fields are filled in; the other fields of the new CaliPosData
                // keep their defaults.
                cp.LX = x; cp.LY = y; cp.LZ = z;
                com.AddCmd(new Cmd(true, proto.SmplSetToCaliPos(1, cp), "移动到左样品盘:type=1,x=" + x + ",y=" + y + ",z=" + z));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到左样品盘") + ":x =" + x + ",y=" + y + ",z=" + z));

                if (Test)
                {
                    ResolveToCaliPos(1, Lang.PS("移动到左样品盘"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }

        }

        public void MoveCaliPosRight(InstruManage instruManage, float x, float y, float z)
        {
            try
            {
                CheckConnect();

                Protocol_LC680_ASmpl.CaliPosData cp = new Protocol_LC680_ASmpl.CaliPosData();
                cp.RX = x; cp.RY = y; cp.RZ = z;
                com.AddCmd(new Cmd(true, proto.SmplSetToCaliPos(2, cp), "移动到右样品盘:type=2,x=" + x + ",y=" + y + ",z=" + z));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到右样品盘") + ":x=" + x + ",y=" + y + ",z=" + z));

                if (Test)
                {
                    ResolveToCaliPos(2, Lang.PS("移动到右样品盘"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
               InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public void MoveCaliPosWash(InstruManage instruManage, float x, float z)
        {
            try
            {
                CheckConnect();

                Protocol_LC680_ASmpl.CaliPosData cp = new Protocol_LC680_ASmpl.CaliPosData();
                // The wash position has only X and Z values.
                cp.CX = x; cp.CZ = z;
                com.AddCmd(new Cmd(true, proto.SmplSetToCaliPos(3, cp), "移动到清洗槽:type=3,x=" + x + ",z=" + z));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到清洗槽") + ":x=" + x + ",z=" + z));

                if (Test)
                {
                    ResolveToCaliPos(2, Lang.PS("移动到清洗槽"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// Queues the command only. No local state changes here.
        /// </summary>
        public void PlaceTray(InstruManage instruManage) {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(true, proto.SmplPlaceTray(), "放置托盘"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("放置托盘")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        public void IdentifyTray(InstruManage instruManage) {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(true, proto.SmplGetTrayType(), "识别托盘"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("识别托盘")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Answers error 12: true continues and false stops. VialErrorThread calls it after the
        /// user's choice.
        /// </summary>
        public void VialErrorConfirm(InstruManage instruManage, bool conti) {
            try
            {
                CheckConnect();

                string conti_ = conti ? Lang.PS("继续") : Lang.PS("停止");
                com.AddCmd(new Cmd(true, proto.SmplSetErrConfirm(conti), "未检测到小瓶确认：" + conti_));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("未检测到小瓶确认") + ":" + conti_));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// Answers error 25 in the same way. VialNotFallOffThread calls it.
        /// </summary>
        public void VialNotFallOff(InstruManage instruManage, bool conti) {
            try
            {
                CheckConnect();

                string conti_ = conti ? Lang.PS("继续") : Lang.PS("停止");
                com.AddCmd(new Cmd(true, proto.SmplSetNotFallOff(conti), "小瓶检测信号异常：" + conti_));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("小瓶检测信号异常") + ":" + conti_));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// The reply comes back through ResolveAllState, which shows the message box. Test mode
        /// feeds two sample entries.
        /// </summary>
        public void ViewCurrSampleState(InstruManage instruManage) 
        {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(true, proto.SmplGetAllState(), "查看当前进样状态"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看当前进样状态")));

                if (Test)
                {
                    List<Protocol_LC680_ASmpl.AllStateListData> list = new List<Protocol_LC680_ASmpl.AllStateListData>();
                    list.Add(new Protocol_LC680_ASmpl.AllStateListData(1, "L-A1", 1, "开始", "2023-04-23,17:00:00", "2023-04-23,17:06:00", 1));
                    list.Add(new Protocol_LC680_ASmpl.AllStateListData(2, "L-A2", 2, "开始", "2023-04-23,17:00:00", "2023-04-23,17:06:00", 2));
                    ResolveAllState(1, list);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// ledOn is changed here only in Test mode; otherwise it follows the ledSta of the next
        /// heartbeat.
        /// </summary>
        public void LEDOnOff(InstruManage instruManage, bool open) {
            try
            {
                CheckConnect();

                string msg = open ? Lang.PS("开灯") : Lang.PS("关灯");
                com.AddCmd(new Cmd(true, proto.SmplSetLedCon(open), msg));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, msg));

                if (Test)
                {
                    ledOn = open;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// An empty list returns after CheckConnect and sends nothing. Otherwise steps are split
        /// into packets of 15, and full packets are queued at once with packet number 0.
        /// </summary>
        public void SetMoveMixList(InstruManage instruManage, List<MoveMixBean> moveMixList)
        {
            try
            {
                CheckConnect();
                if (moveMixList.Count == 0) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("运行移液混匀")));

                // Clears the leftovers of any earlier run before the new list is split.
                pmListNext.Clear();
                pmCur = 0;
                // Example: 37 steps give ceil(37/15.0) = 3 packets.
                pmTotal = (int)Math.Ceiling((moveMixList.Count/15.0f));
                List<Protocol_LC680_ASmpl.PmListData> list = new List<Protocol_LC680_ASmpl.PmListData>();
                int id = 0;

                // With 15 or fewer steps, one packet carries everything and pmListNext stays
                // empty, so later requests to ResolvePmNext are ignored.
                if (moveMixList.Count <= 15)
                {
                    for (int i = 0; i < moveMixList.Count; ++i)
                    {
                        var pmData = ConvertToPmListData(moveMixList[i]);
                        pmData.Id = id++;
                        list.Add(pmData);
                    }
                    com.AddCmd(new Cmd(proto.SmplSetPmList(list, pmTotal, 0), "发送移液混匀数据包"));
                }
                else
                {
                    // For 37 steps, two packets of 15 (Ids 0–14 each) are queued here. The 7 left
                    // over wait in pmListNext until the device asks for packet pmCur+1 = 1.
                    for (int i = 0; i < moveMixList.Count; ++i)
                    {
                        var pmData = ConvertToPmListData(moveMixList[i]);
                        pmData.Id = id++;
                        list.Add(pmData);
                        if (list.Count == 15)
                        {
                            com.AddCmd(new Cmd(proto.SmplSetPmList(list, pmTotal, 0), "发送移液混匀数据包"));
                            id = 0;
                            list.Clear();
                        }
                    }
                    if (list.Count > 0)
                    {
                        pmListNext = list;

                        if (Test)
                        {
                            ResolvePmNext(pmCur+1);
                        }
                    }
                }
                if (Test)
                {
                    actionStates = new int[] { 4 };
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }

        }

        /// <summary>
        /// Sends the same stop command as SeqSampleStop but does not set isInjectStoping, so Start
        /// is not blocked afterwards.
        /// </summary>
        public void StopMoveMix(InstruManage instruManage)
        {
            try
            {
                CheckConnect();

                com.AddCmd(new Cmd(proto.SmplRunInjectStopApp(), "停止进样"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止移液混匀")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        #endregion
        #region 定时器处理
        /// <summary>
        /// One-shot: it disables itself and then reports the simulated wash end with state 2.
        /// </summary>
        private void TestWashTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            testWashTmr.Enabled = false;
            ResolveClean(2, "结束");
        }

        /// <summary>
        /// Runs on a thread-pool thread every 15 s, alongside the receive callbacks. The heartbeat
        /// query is always queued. Loss handling starts only when enabled, when more than 45 s have
        /// passed since the last reply, and when none is already running.
        /// </summary>
        private void SendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            com.AddCmd(new Cmd(true, proto.SmplRunHeartbeat(), "查看心跳包"));
            if (needHandleNoSignal)
            {
                //判断断线
                if ((DateTime.Now - disconStartTime).TotalSeconds > MAX_WAIT_SEC && isHandleNoSignal == false)
                {
                    log.Debug("发现断线");
                    HandleNoSignal();
                }
            }
        }

        /// <summary>
        /// Fires once after the analysis time. The end time is set to start plus interval, not to
        /// the firing moment. The analysis is stopped only if the sub-status is still Analy. A null
        /// analyStartTime throws, which is caught and logged.
        /// </summary>
        private void AnalyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                log.Debug("进样结束时间到,分析时间=" + (analyTmr.Interval / 1000 / 60.0) + " min");
                analyTmr.Enabled = false;
                analyEndTime = analyStartTime.Value.AddMilliseconds(analyTmr.Interval);
                if (SmplSStatus == SStatus.Analy)
                {
                    AnalyStop(true);
                }

                if (Test)
                {
                    ResolveInjection(1, "R-B3", 2, "结束", "2023-08-01,13:24:49");
                }

            }
            catch (Exception e1)
            {
                log.Error(e1.Message);
                log.Error(e1.StackTrace);
                //显示
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e1.Message));
            }
        }
        #endregion
        #region 断线处理
        /// <summary>
        /// Gates the silence check in SendTmr_Elapsed.
        /// </summary>
        private bool needHandleNoSignal = false;
        /// <summary>
        /// Time of the last heartbeat reply or of the last InitComConn; the 45 s silence is
        /// measured from it.
        /// </summary>
        private DateTime disconStartTime;
        /// <summary>
        /// True while a loss is being handled, so SendTmr_Elapsed does not start a second handler.
        /// </summary>
        private bool isHandleNoSignal = false;
        /// <summary>
        /// Cleared when loss handling starts and set again by the next heartbeat reply.
        /// NoSigalThread polls it to know when to stop retrying.
        /// </summary>
        private bool hasReceive = false;

        /// <summary>
        /// Starts at most one handler thread at a time. It clears hasReceive first, so only a
        /// heartbeat that arrives after this point counts as recovery.
        /// </summary>
        private void HandleNoSignal()
        {
            try
            {
                if (isHandleNoSignal || hasReceive == false) return;
                isHandleNoSignal = true;
                log.Debug("isHandleNoSignal=true");
                hasReceive = false;

                System.Threading.Thread thread = new System.Threading.Thread(NoSigalThread);
                thread.Start();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Up to three attempts, each closing and reopening the link and restarting the poll timer.
        /// Each attempt then waits 16 s, one poll interval plus a second, so at least one heartbeat
        /// can go out and return. The worst case is about 48 s.
        /// </summary>
        private void NoSigalThread()
        {
            log.Debug("断线处理开始");
            int reConn = 0;
            while (hasReceive == false && reConn < 3)
            {
                try
                {
                    reConn++;
                    log.Debug("开始重新连接" + reConn);
                    sendTmr.Enabled = false;
                    com.Close();
                    com.Open();
                    sendTmr.Enabled = true;
                    log.Debug("结束重新连接" + reConn);
                    System.Threading.Thread.Sleep((int)sendTmr.Interval + 1000);
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                }
            }

            log.Debug("断线处理结束");
            // After three silent attempts, InitComConn(false) drops the link and stops polling. If
            // disconnecting throws, the user is asked to disconnect by hand.
            if (hasReceive == false)
            {
                log.Debug("断线处理中没有收到心跳信号，断开通讯");

                try
                {
                    InitComConn(false);
                    MessageBox.Show(Lang.PS("发现断线，已断开通讯，请重新连接"));
                }
                catch (Exception e)
                {
                    log.Error("发现断线，通讯断开出错，请手动断开");
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                    MessageBox.Show(Lang.PS("发现断线，通讯断开出错，请手动断开"));
                }
                isHandleNoSignal = false;
            }
        }
        #endregion
        #region 特征弹窗处理
        /// <summary>
        /// Holds at most one dialog per message text. A closed (invisible) dialog is removed and
        /// replaced, and a visible one is brought to the front instead of opening a duplicate.
        /// </summary>
        private List<VialErrorConfirmDlg> dlgs = new List<VialErrorConfirmDlg>();
        /// <summary>
        /// Runs on its own thread, because ShowDialog blocks until the user answers. Yes confirms
        /// "continue" and ends the current row with SeqSampleStop(true). No confirms "stop" and
        /// calls Stop(false, StopMode.Row).
        /// </summary>
        private void VialErrorThread()
        {
            try
            {
                log.Debug("VialErrorThread 开始");
                string msg = Lang.PS("未检测到小瓶");
                VialErrorConfirmDlg dlg = dlgs.Find(u => u.Msg == msg);
                if (dlg != null && !dlg.Visible)
                {
                    dlgs.Remove(dlg);
                    dlg = null;
                }
                if (dlg == null)
                {
                    dlg = new VialErrorConfirmDlg();
                    dlgs.Add(dlg);
                    dlg.Msg = msg;
                    // Blocks this thread until the user picks. Any result other than Yes or No
                    // sends no confirmation.
                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        VialErrorConfirm(InsManage as InstruManage, true);
                        if (currSeq != null)
                        {
                            log.Debug("未检测到小瓶，选择继续，结束当前行，开始下一序列准备");
                            SeqSampleStop(true);
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        VialErrorConfirm(InsManage as InstruManage, false);
                        if (currSeq != null)
                        {
                            log.Debug("未检测到小瓶，选择停止，结束当前行");
                            Stop(false, StopMode.Row);
                        }
                    }
                }

                // Reached when a dialog with this text was already open. Setting TopMost on and
                // off through Invoke, on the dialog's own thread, brings it to the front without
                // keeping it on top.
                if (dlg != null && dlg.Visible)
                {
                    dlg.Invoke(
                    new EventHandler(delegate
                    {
                        dlg.TopMost = true;
                        dlg.TopMost = false;
                    }
                   )
                    );
                }
                log.Debug("VialErrorThread 结束,当前状态：" + SmplStatus);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as VialErrorThread, but for error 25, and it answers through VialNotFallOff.
        /// </summary>
        private void VialNotFallOffThread()
        {
            try
            {
                log.Debug("VialNotFallOffThread 开始");
                string msg = Lang.PS("小瓶检测信号异常");
                VialErrorConfirmDlg dlg = dlgs.Find(u => u.Msg == msg);
                if (dlg != null && !dlg.Visible)
                {
                    dlgs.Remove(dlg);
                    dlg = null;
                }
                if (dlg == null)
                {
                    dlg = new VialErrorConfirmDlg();
                    dlgs.Add(dlg);
                    dlg.Msg = msg;
                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        VialNotFallOff(InsManage as InstruManage, true);
                        if (currSeq != null)
                        {
                            log.Debug("小瓶检测信号异常，选择继续，结束当前行，开始下一序列准备");
                            SeqSampleStop(true);
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        VialNotFallOff(InsManage as InstruManage, false);
                        if (currSeq != null)
                        {
                            log.Debug("小瓶检测信号异常，选择停止，结束当前行");
                            Stop(false, StopMode.Row);
                        }
                    }
                }

                if (dlg != null && dlg.Visible)
                {
                    dlg.Invoke(
                    new EventHandler(delegate
                    {
                        dlg.TopMost = true;
                        dlg.TopMost = false;
                    }
                   )
                    );
                }
                log.Debug("VialNotFallOffThread 结束,当前状态：" + SmplStatus);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Checks in this order: washing, stop pending, not ready (no 0 in actionStates), init not
        /// true. The first check that fails throws with its own message. For example, actionStates
        /// [2] gives the "not ready" error with the state text appended.
        /// </summary>
        public override void Start(SeqData startSeq)
        {
            try
            {
                if (isWashing)
                {
                    throw new Exception(Lang.PS("正在清洗，不能进样"));
                }
                else if (isInjectStoping)
                {
                    throw new Exception(Lang.PS("正在进样停止中，请稍后进样"));
                }
                else if (actionStates == null || !actionStates.Contains(0))
                {
                    throw new Exception(Lang.PS("设备状态不是就绪，不能进样") + "[" + actionStatesStr + "]");
                }
                else if (init == null || init == false)
                {
                    throw new Exception(Lang.PS("初始化未完成，不能进样") + "[init is " + init + "]");
                }
                base.Start(startSeq);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// In Test mode a ready heartbeat is simulated after a full stop, so the next Start passes
        /// its checks.
        /// </summary>
        public override void Stop(bool save, StopMode mode)
        {
            base.Stop(save, mode);
            if (Test && SmplStatus == Status.Stop)
            {
                ResolveHeartbeatR("AUTOSAMPLE111", true, 3, 3, new int[] { 0 }, new string[] { Lang.PS("就绪") }, 0, "V1.0");
            }
        }

        /// <summary>
        /// The base runs first, so currSeq is already the sequence being started. currSeq must be a
        /// SeqData_LC680 here; otherwise seq is null and the field reads throw.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            base.SeqSampleStart(startSeq, clearInjCurrNum);
            SeqData_LC680 seq = currSeq as SeqData_LC680;

            Protocol_LC680_ASmpl.InjectListData data2 = new Protocol_LC680_ASmpl.InjectListData();
            data2.InjMode = seq.InjMode;
            // Volume is sent in tenths of a microlitre, rounded, for example 2.34 → 23.4 → 23.
            data2.InjVolume = (int)Math.Round(seq.InjVolume * 10);
            data2.InjNum = (int)seq.InjNum;
            // Analysis time in seconds, for example 2.5 min → 150 s.
            data2.AnalyTimeSec = (int)(seq.AnalyTime * 60);
            data2.PrePumpSec = seq.PrePumpSec;
            data2.PreWashVolume = seq.PreWashVolume;
            data2.AftPumpSec = seq.AftPumpSec;
            data2.AftWashVolume = seq.AftWashVolume;
            data2.SmpWashVolume = seq.SmpWashVolume;
            data2.Pos = seq.Pos;
            data2.Id = 1;

            // Flagged "SmplSetInjectList", so if no response comes, NoResponseWithFlagCmds queues
            // it once more.
            com.AddCmd(new Cmd(true, "SmplSetInjectList", proto.SmplSetInjectList(new List<Protocol_LC680_ASmpl.InjectListData>() { data2 }), "发送进样信息:" + data2.Pos));

            if (Test)
            {
                ResolveInjection(data2.Id, data2.Pos, 1, "开始", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ResolveHeartbeatR("AUTOSAMPLE111", true, 3, 3, new int[] { 2 }, new string[] { Lang.PS("进样") }, 0, "V1.0");
                // Simulates [2] and then [2,1], which makes ResolveHeartbeatR call Inject and
                // PreAnaly.
                ResolveHeartbeatR("AUTOSAMPLE111", true, 3, 3, new int[] { 2, 1 }, new string[] { Lang.PS("进样"), Lang.PS("数据采集") }, 0, "V1.0");
            }
        }

        protected override void SeqSampleStop(bool error)
        {
            base.SeqSampleStop(error);
            // The base stop runs first, then the device stop command is queued.
            com.AddCmd(new Cmd(proto.SmplRunInjectStopApp(), "停止进样"));
            // This flag blocks Start until the device confirms the stop through ResolveInjectStop.
            // If that reply never comes, the flag stays set until a new injection-stop reply
            // arrives or the link is connected again.
            isInjectStoping = true;
        }

        /// <summary>
        /// Does nothing without a current sequence. The interval is minutes times 60,000, for
        /// example 2.5 min gives 150,000 ms, after which AnalyTmr_Elapsed ends the analysis.
        /// </summary>
        protected override void AnalyStart()
        {
            if (currSeq == null) return;
            base.AnalyStart();
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60 * 1000;
            analyTmr.Enabled = true;
            log.Debug("分析定时器开启=" + analyTmr.Interval + "ms");
        }

        /// <summary>
        /// The timer is disabled before the base stop, so a manual stop also cancels the scheduled
        /// end.
        /// </summary>
        protected override void AnalyStop(bool save)
        {
            analyTmr.Enabled = false;
            base.AnalyStop(save);
        }
    }
}
