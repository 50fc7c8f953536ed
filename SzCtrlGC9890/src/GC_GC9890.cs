/*
 * Drives a two-detector gas chromatograph over a queued serial link and keeps a local cache of its
 * parameters and live readings. The constructor registers parse callbacks on the protocol object
 * and sends every reply through GCResolve, so each ResolveXX method writes its part of the reply
 * into gcParams, the detector type texts or the signal display. Public setters check the
 * connection and compare the request with the cached value. Only when they differ do they queue an
 * RK,RQ and RK,PR pair, so the cache must be filled by the connect sequence before comparisons
 * mean anything. Two timers keep traffic going: sendTmr polls keypad and live temperatures, and
 * signalSDTmr requests sample batches and catches up on missed ones. Sampling must be started with
 * DtcrSignalStart, which resets the counters the sample timer relies on, and ended with
 * DtcrSignalEnd.
 */
using log4net;
using SzCtrlGC9890.Data;
using System;
using System.Collections.Generic;
using System.Reflection;
using SelbeRo.UserCtrls;
using SzUtil;
using CyroDor;
using System.IO.Ports;
using System.Collections;
using System.Timers;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Manage;
using SelbeRo.Ctrl;

namespace SzCtrlGC9890
{
    /// <summary>
    /// Nearly every public setter follows one shape. It calls CheckConnect, returns early when the
    /// cached gcParams value already equals the request, writes an operation message to the
    /// manager's log, and queues an RK,RQ followed by an RK,PR whose payload is a letter code, the
    /// value and a trailing "@". In Test mode it also writes the value into the cache. Failures are
    /// logged to both logs and rethrown.
    /// </summary>
    public class GC_GC9890 : SelbeRo.Ctrl.GC, Win.IUCGC_GC9890
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set from the constructor's protocol argument with "as", so the protocol passed in must
        /// be a Protocol_GC9890; any other type leaves this null and the first callback assignment
        /// throws.
        /// </summary>
        private Protocol_GC9890 proto;
        /// <summary>
        /// Enabled and disabled only by InitComConn, so polling runs exactly between a connect call
        /// and the next disconnect call.
        /// </summary>
        private Timer sendTmr;  //定时器，连接成功发送命令
        /// <summary>
        /// No interval is set at construction; DtcrStartComp or DtcrSignalStart chooses it from
        /// freq before the timer is enabled.
        /// </summary>
        private Timer signalSDTmr;  //定时器，结束采样时发送SDTmr
        /// <summary>
        /// Set by DtcrStartComp and cleared by DtcrAbandomComp and DtcrSignalEnd; while set,
        /// DtcrSignalStart leaves the sample timer interval alone.
        /// </summary>
        private bool isStartComp;   //是否开始录制
        /// <summary>
        /// Set only through RunProgTemp and reset to false by every InitComConn call, whether
        /// connecting or disconnecting.
        /// </summary>
        private bool isColumnProgTemp;  //是否在执行温度程序
        /// <summary>
        /// Holds the keypad value from the previous IK poll and starts as null, so the very first
        /// "^" or "=" seen is treated as a new press.
        /// </summary>
        private string ikValue;
        /// <summary>
        /// Counts samples as requested, adding 5 per SD,CO queued, rather than counting values
        /// actually received. It is reset to 0 by DtcrSignalStart.
        /// </summary>
        private long signalNumFromIns;   //仪器截止到某时刻总共获得的采集信号数量
        /// <summary>
        /// Null whenever sampling is not running, which switches off the catch-up arithmetic in
        /// signalSDTmr_Elapsed.
        /// </summary>
        private DateTime? signalStartTime;  //开始采集时间
        /// <summary>
        /// Filled by the LA1, LA2, LA3, LA5 and AT callbacks. It is read by Info, by every setter's
        /// skip check and by CheckSampleData.
        /// </summary>
        private GCParams gcParams;  //仪器参数
        /// <summary>
        /// Attached to every DtcrSignal built from incoming sample data; SetDtcrSignalUnit replaces
        /// it, and earlier signals keep the unit they were built with.
        /// </summary>
        private String signalUnit = "mv";  //检测器信号单位
        /// <summary>
        /// Used only by the Test branches of signalSDTmr_Elapsed, where it alternates between 0 and
        /// 1; ResolveSD has a parameter of the same name that hides this field.
        /// </summary>
        private int chnlNo = 0; //测试数据当前通道

        /// <summary>
        /// The order matters: proto must be assigned before the callbacks are attached, and signals
        /// must exist before channels is sized from it. freq is set before the loop so each channel
        /// copies 20. Both timers are created here but neither is started.
        /// </summary>
        public GC_GC9890(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            //协议
            proto = protocol as Protocol_GC9890;
            //返回检测器类型
            proto.OnResolveIC = new Protocol_GC9890.DelegateIC(ResolveIC);
            //返回仪器型号参数
            proto.OnResolveLA = new Protocol_GC9890.DelegateLA(ResolveLA);
            //返回GC参数1参数
            proto.OnResolveLA1 = new Protocol_GC9890.DelegateLA1(ResolveLA1);
            //返回GC参数2参数
            proto.OnResolveLA2 = new Protocol_GC9890.DelegateLA2(ResolveLA2);
            //返回GC参数3参数
            proto.OnResolveLA3 = new Protocol_GC9890.DelegateLA3(ResolveLA3);
            //返回GC参数5参数
            proto.OnResolveLA5 = new Protocol_GC9890.DelegateLA5(ResolveLA5);
            //返回实时温度参数
            proto.OnResolveAT = new Protocol_GC9890.DelegateAT(ResolveAT);
            //返回采样数据
            proto.OnResolveSD = new Protocol_GC9890.DelegateSD(ResolveSD);
            //从色谱键盘获取的按键
            proto.OnResolveIK = new Protocol_GC9890.DelegateIK(ResolveIK);
            // Every reply received on the port goes through GCResolve, which dispatches to the
            // ResolveXX callbacks registered above.
            com.AddDataReceivedAndSend(GCResolve, null);

            //检测器
            signals = new DtcrSignal[2];
            // Two signal slots are created, and that length drives the channel count, the
            // expected-sample arithmetic in signalSDTmr_Elapsed and the loop in SetDtcrZero.
            signals[0] = new DtcrSignal();
            signals[1] = new DtcrSignal();
            //频率
            this.freq = 20f;
            // Compensation recording starts off, so the first DtcrSignalStart applies the default
            // sample timer interval.
            this.isStartComp = false;

            //检测器信号通道
            this.channels = new WinSignal[signals.Length];
            // One WinSignal is created per detector signal slot, so with the two slots above there
            // are channels 0 and 1.
            for (int i = 0; i < this.channels.Length; i++)
            {
                // Each channel id is the device id with a suffix; for a device id "gc1" the
                // channels become "gc1_chnl0" and "gc1_chnl1".
                this.channels[i] = new WinSignal(this, id + "_chnl" + i);
                // A 1-based number is appended only when there is more than one channel. With two
                // channels on a device named X, channel 0 becomes the localized channel text plus
                // "1(X)".
                this.channels[i].Name = SzUtil.Lang.PS("通道") + (this.channels.Length > 1 ? (i + 1).ToString() : "") + "(" + Name + ")";
                this.channels[i].Freq = this.freq;
                // DataId is the channel's 0-based index, the same position used for that channel
                // in the signal arrays built elsewhere in this class.
                this.channels[i].DataId = i;
            }

            //仪器参数
            this.gcParams = new GCParams();
            //检测器状态
            this.dtcrDetStatusA = this.dtcrDetStatusB = 2;

            //创建发送心跳包的定时器
            sendTmr = new Timer();
            // The interval comes from the INI setting gc9890_temp_send_interval, with 1000 ms used
            // when the setting is missing or cannot be parsed.
            sendTmr.Interval = (double)Util.ConvertParseValue(SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("gc9890_temp_send_interval"), 1000, typeof(double));
            // No SynchronizingObject is set, so System.Timers.Timer raises Elapsed on a
            // thread-pool thread rather than on the UI thread.
            sendTmr.Elapsed += new ElapsedEventHandler(sendTmr_Elapsed);
            //发送采集信号命令的定时器
            signalSDTmr = new Timer();
            // Its Elapsed handler both queues sample requests and, in Test mode, produces display
            // values.
            signalSDTmr.Elapsed += new ElapsedEventHandler(signalSDTmr_Elapsed);
        }

        //Com连接
        public override void InitComConn(bool connect)
        {
            // Exceptions from base connect handling or from queuing are logged to the file log and
            // the instrument message log before being rethrown.
            try
            {
                // Base connection handling runs first in both directions; the commands below are
                // queued only when connecting.
                base.InitComConn(connect);
                // The connect sequence is queued in order: reset, remote keycode mode, detector
                // type, the LA parameter dump, channel selection, and then the keyed setup steps.
                // Each RK,PR is preceded by an RK,RQ request.
                if (connect)
                {
                    //复位
                    com.AddCmd(new Cmd(true, proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.TS, null, "#", "#"), "Reset System"));
                    //设置为远程启动
                    com.AddCmd(new Cmd(true, "RK,AB", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.AB, null), "to send Remote Keycode to GC"));
                    
                    //查看检测器类型
                    com.AddCmd(new Cmd(true, "IC,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.IC, Protocol_GC9890.StageCmd.RQ), "查看检测器类型"));
                    //查看仪器的各种参数
                    ViewGCParams();

                    //请求CP
                    com.AddCmd(new Cmd(true, "CP,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.CP, Protocol_GC9890.StageCmd.RQ), "请求CP"));
                    //选择2个通道
                    com.AddCmd(new Cmd(true, "CP,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.CP, Protocol_GC9890.StageCmd.PR, "1010"), "选择两个通道"));

                    /*******************************Start******************************/
                    //	1.	通知10对通讯开启（将每阶段指令发送和PC指令应答设为一组）
                    com.AddCmd(new Cmd(true, "HR,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.HR, Protocol_GC9890.StageCmd.RQ), "通知GC主机已准备"));
                    // HR,RQ goes first, and each following RK,PR payload has its own RK,RQ placed
                    // directly before it, the same pairing every setter in this class uses.
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求RK"));
                    //	2.	设置进样器温度
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "M"), "进样器A温度"));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求RK"));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "N"), "进样器B温度"));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求RK"));
                    //	3.	设置检测器温度 
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "O"), "检测器A温度"));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求RK"));
                    //	4.	设置检测器状态——A、B开
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??>A"), "检测器A检测状态"));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求RK"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??>B"), "检测器B检测状态"));
                    /*******************************End******************************/
                }
                // The polling timer runs only while connected. Program-temperature state and the
                // no-signal timer are cleared on both connect and disconnect. The SD timer is
                // stopped on disconnect.
                sendTmr.Enabled = connect;
                isColumnProgTemp = false;
                // signalTmr belongs to the base class and is tested for null before being switched
                // off.
                if (signalTmr != null) signalTmr.Enabled = false;
                if (!connect) signalSDTmr.Enabled = false;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                // The exception is rethrown after logging so the caller sees the connection
                // failure.
                throw e;
            }
        }

        //临时变量
        private String dtcrTypeA;
        private String dtcrTypeB;
        /// <summary>
        /// States: 0 means not installed, 1 means installed but idle, and 2 means heated and
        /// working. Set methods return early when the requested state already holds.
        /// </summary>
        private Byte dtcrDetStatusA; //0:未安装 1：已安装但未工作状态 2：已加热，温度已到，正在工作状态
        private Byte dtcrDetStatusB;
        /// <summary>
        /// Model text from the LA reply; it stays null and appears as such in Info until that reply
        /// is parsed.
        /// </summary>
        private String gcModel;

        /// <summary>
        /// Base items come first, then model and detector types, then live readings. Nullable
        /// readings show the localized "none" text when absent. Temperatures go through Math.Round
        /// with its default to-even rule, so 249.6 shows as 250 and 248.5 shows as 248.
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> items = base.Info;
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("仪器型号"), gcModel));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("检测器")+ "A", dtcrTypeA));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("检测器") + "B", dtcrTypeB));

                // The oven reading is not nullable and is added unrounded, unlike the other
                // temperatures below.
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("当前柱温"), gcParams.OvenTemp));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("检测器温度") + "(A)", gcParams.DtcrTempA == null ? SzUtil.Lang.PS("无") : Math.Round((Single)gcParams.DtcrTempA, 0).ToString()));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("检测器温度") + "(B)", gcParams.DtcrTempB == null ? SzUtil.Lang.PS("无") : Math.Round((Single)gcParams.DtcrTempB, 0).ToString()));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("进样器温度") + "(A)", gcParams.InjTempA == null ? SzUtil.Lang.PS("无") : Math.Round((Single)gcParams.InjTempA, 0).ToString()));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("进样器温度") + "(B)", gcParams.InjTempB == null ? SzUtil.Lang.PS("无") : Math.Round((Single)gcParams.InjTempB, 0).ToString()));
                // Flows are shown with plain ToString and no rounding.
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("流量") + "(A)", gcParams.FlowA == null ? SzUtil.Lang.PS("无") : gcParams.FlowA.ToString()));
                items.Add(new System.Collections.DictionaryEntry(SzUtil.Lang.PS("流量") + "(B)", gcParams.FlowB == null ? SzUtil.Lang.PS("无") : gcParams.FlowB.ToString()));
                return items;
            }
        }

        //采样
        public override void SampleCdf(InstruManage instruManage, bool sampleStart)
        {
            // Only the data sample control is switched; no command is sent to the instrument. The
            // control is cast with "as", so it must be a DataSampleUC or the call throws.
            if (instruManage.DataSampleUC != null)
            {
                if (sampleStart)
                    (instruManage.DataSampleUC as DataSampleUC).CdfStart();
                else
                    (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            }
        }
        //基线走平
        public override void BaseTestCdf(InstruManage instruManage, bool sampleStart)
        {
            // Starts or stops the data sample control the same way SampleCdf does, then also
            // drives the instrument.
            if (instruManage.DataSampleUC != null)
            {
                if (sampleStart)
                    (instruManage.DataSampleUC as DataSampleUC).CdfStart();
                else
                    (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            }

            // On start, Run queues the start key ahead of the ST,RQ and SD,RQ from
            // DtcrSignalStart. On stop, DtcrSignalEnd halts the sample timer and queues SD,EN
            // before Run queues the stop key.
            if (sampleStart)
            {
                Run(true);
                DtcrSignalStart(instruManage);
            }
            else
            {
                DtcrSignalEnd(instruManage);
                Run(false);
            }
        }

        /// <summary>
        /// Tcom接收
        /// </summary>
        private void GCResolve(Cmd cmd)
        {
            // Parse errors are logged here and not rethrown, so a malformed reply never reaches
            // the port's receive handler as an exception.
            try
            {
                //解析数据报文
                bool resolve = proto.Resolve(cmd);
                // The response is acknowledged to the port only when the protocol reports a
                // complete, parsed message.
                if (resolve)
                    com.RecResponse(cmd.Flag);
            }
            catch (Exception e)
            {
                // The reply bytes in cmd.Data are formatted into the log line together with the
                // error message.
                log.Error(Util.GetBytesToX2Str(cmd.Data, true) + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 返回检测器类型
        /// </summary>
        private void ResolveIC(Protocol_GC9890.DtcrType detAType, Protocol_GC9890.DtcrType detBType)
        {
            // An installed detector shows its enum member name through ToString; only NotInstalled
            // gets the localized text.
            dtcrTypeA = detAType == Protocol_GC9890.DtcrType.NotInstalled ? SzUtil.Lang.PS("未安装") : detAType.ToString();
            dtcrTypeB = detBType == Protocol_GC9890.DtcrType.NotInstalled ? SzUtil.Lang.PS("未安装") : detBType.ToString();
            // A not-installed detector is forced to state 0. Otherwise the state set elsewhere is
            // kept.
            if (detAType == Protocol_GC9890.DtcrType.NotInstalled)
                dtcrDetStatusA = 0;
            if (detBType == Protocol_GC9890.DtcrType.NotInstalled)
                dtcrDetStatusB = 0;
        }

        /// <summary>
        /// 获取仪器型号
        /// </summary>
        private void ResolveLA(string GCmodel, string INETaddress)
        {
            // Only the model text is kept; the address argument is not stored.
            gcModel = GCmodel;
        }

        /// <summary>
        /// Gc参数1参数解析
        /// </summary>
        private void ResolveLA1(string FWVersion, Single initTemp, bool ovenOn, bool cryoOn, Single ovenMax, Single equilTime, Single initTime)
        {
            // These are the values SetColumnTemp, SetColumnTempStatus, SetColumnMaxTemp,
            // SetColumnBalanceTime and the init-value SetColumnProgTemp compare against to decide
            // whether to send anything. The firmware and cryo arguments are not stored.
            gcParams.ProgTempInitTemp = initTemp;
            gcParams.ProgTempInitTime = initTime;
            gcParams.IsColumnTempOpen = ovenOn;
            gcParams.OvenMaxTemp = ovenMax;
            gcParams.OvenEquibTime = equilTime;
        }

        /// <summary>
        /// Gc参数2参数解析
        /// </summary>
        private void ResolveLA2(Single rate, Single finalTemp, Single finalTime, Single rateA, Single finalTempA, Single finalTimeA, Single rateB, Single finalTempB, Single finalTimeB)
        {
            // The list is rebuilt on every LA2 reply. Index 0 is the main ramp, and indexes 1 and
            // 2 are the A and B stages. SetColumnProgTemp and CheckSampleData index it by those
            // positions.
            gcParams.ProgTemps= new List<ColumnProgTemp>();
            gcParams.ProgTemps.Add(new ColumnProgTemp(rate, finalTemp, finalTime));
            gcParams.ProgTemps.Add(new ColumnProgTemp(rateA, finalTempA, finalTimeA));
            gcParams.ProgTemps.Add(new ColumnProgTemp(rateB, finalTempB, finalTimeB));
        }

        /// <summary>
        /// Gc参数3参数解析
        /// </summary>
        private void ResolveLA3(Single injATemp, bool injAOn, Single injBTemp, bool injBOn, Single detATemp, bool detAOn, Single detBTemp, bool detBOn)
        {
            // These are set points, kept apart from the live readings ResolveAT writes. The
            // injector and detector temperature setters compare against these set points, while
            // CheckSampleData compares against the live readings.
            gcParams.DtcrSetTempA = detATemp;
            gcParams.DtcrSetTempB = detBTemp;
            gcParams.InjSetTempA = injATemp;
            gcParams.InjSetTempB = injBTemp;
            gcParams.IsInjTempOpenA = injAOn;
            gcParams.IsInjTempOpenB = injBOn;
            gcParams.IsDtcrTempOpenA = detAOn;
            gcParams.IsDtcrTempOpenB = detBOn;
        }

        /// <summary>
        /// Gc参数5参数解析
        /// </summary>
        private void ResolveLA5(bool purgeAOn, Single purgeAOnTime, Single purgeAOffTime, bool purgeBOn, Single purgeBOnTime, Single purgeBOffTime)
        {
            // The wash setters compare against these cached times and flags, and CheckSampleData
            // compares the sample's wash times against them exactly.
            gcParams.InjWashOnTimeA = purgeAOnTime;
            gcParams.InjWashOffTimeA = purgeAOffTime;
            gcParams.InjWashOnTimeB = purgeBOnTime;
            gcParams.InjWashOffTimeB = purgeBOffTime;
            gcParams.IsInjWashOpenA = purgeAOn;
            gcParams.IsInjWashOpenB = purgeBOn;
        }
        

        /// <summary>
        /// 返回实时温度
        /// </summary>
        private void ResolveAT(Single ovenTemp, Single? injATemp, Single? injBTemp, Single? detATemp, Single? detBTemp, Single? flowA, Single? flowB)
        {
            // Every AT poll overwrites all live readings. A null from the protocol hides that
            // reading in Info and makes CheckSampleData skip the matching check.
            gcParams.OvenTemp = ovenTemp;
            gcParams.InjTempA = injATemp;
            gcParams.InjTempB = injBTemp;
            gcParams.DtcrTempA = detATemp;
            gcParams.DtcrTempB = detBTemp;
            gcParams.FlowA = flowA;
            gcParams.FlowB = flowB;
        }

        /// <summary>
        /// 返回采样到的检测器数据
        /// </summary>
        /// <param name="chnlNo">通道号</param>
        /// <param name="sig">数据</param>
        private void ResolveSD(int chnlNo, Single[] sig)
        {
            try
            {
                // A fresh local array hides the field of the same name, so the slot of the other
                // channel stays null in what is displayed.
                DtcrSignal[] signals = new DtcrSignal[this.signals.Length];
                // The same slot is overwritten for each value. For chnlNo 2 with three values,
                // index 1 is set three times and DisplaySignal is called three times, once per
                // value.
                for (int i = 0; i < sig.Length; i++)
                {
                    // Incoming channel numbers are 1-based, so chnlNo 1 maps to index 0. An
                    // out-of-range channel throws and is caught and logged below. Each value is
                    // displayed on its own, with the other slots left null.
                    signals[chnlNo - 1] = new DtcrSignal(sig[i], signalUnit);
                    base.DisplaySignal(signals);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 从色谱键盘获取的按键
        /// "^"：开始采样，"="：停止采样
        /// </summary>
        private void ResolveIK(string data)
        {
            // Keys are acted on only at a transition, because IK is polled every timer tick. A key
            // that is repeated or held does not restart or stop sampling again.
            if (ikValue != "^" && data == "^")
            {
                // Start goes through the IWinInstruManage interface, while the stop branch below
                // needs each manager to be an InstruManage.
                List<IWinInstruManage> imList = new List<IWinInstruManage>();
                // Several channels may share one manager, so each manager is collected once and is
                // started or stopped only once.
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null && !imList.Contains(channels[i].InsManage))
                        imList.Add(channels[i].InsManage);
                }
                // Each distinct manager is started once, using the argument values shown.
                for (int i = 0; i < imList.Count; i++)
                    imList[i].StartSample(false, true);
            }
            else if (ikValue != "=" && data == "=")
            {
                // The manager list is collected again in the same way for the stop path.
                List<IWinInstruManage> imList = new List<IWinInstruManage>();
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null && !imList.Contains(channels[i].InsManage))
                        imList.Add(channels[i].InsManage);
                }
                // The "as" cast means a manager of another type yields null here and the call
                // throws.
                for (int i = 0; i < imList.Count; i++)
                    (imList[i] as InstruManage).StopSample(0);
            }
            // The last key is remembered on every poll, including keys that are neither "^" nor
            // "=". This lets the same key act again after any other value has been seen.
            ikValue = data;
        }

        /// <summary>
        /// 定时发送命令
        /// 发送队列不为空时重新发送通知GC主机已准备
        /// 发送获取按键命令
        /// 发送实时温度命令
        /// </summary>
        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The heartbeat is sent only while commands are still waiting in the send queue. The
            // key and live-temperature polls are queued on every tick.
            if (com.SendQueueCount != 0)
            {
                //心跳包
                com.AddCmd(new Cmd(false, "HR,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.HR, Protocol_GC9890.StageCmd.RQ), "通知GC主机已准备"));
            }
            //获取按键
            com.AddCmd(new Cmd(true, "IK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.IK, Protocol_GC9890.StageCmd.RQ), "从按键获得key"));
            //获取实时温度
            com.AddCmd(new Cmd(true, "AT,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.AT, Protocol_GC9890.StageCmd.RQ), "获得实时温度"));
        }

        
        //定时器，结束采样时发送SDTmr
        protected void signalSDTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // One SD,CO is queued on every tick before any catch-up. At a 125 ms tick, 20 Hz and
            // two channels, expected samples grow by 125*20*2/1000 = 5 per tick, which equals the
            // 5 counted here, so catch-up fires only when ticks fall behind.
            com.AddCmd(new Cmd(true, "SD,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.SD, Protocol_GC9890.StageCmd.CO), "继续采集信号"));
            // Every SD,CO is counted as five samples. This must match the five added in the
            // catch-up loop, or the expected-versus-received gap drifts.
            signalNumFromIns += 5;
            // The running requested total is logged on every tick.
            log.Debug("继续采集信号,从仪器获取的采集信号总数为" + signalNumFromIns);
            // In Test mode, random samples for one channel at a time stand in for instrument data.
            // chnlNo then alternates between 0 and 1 on each tick.
            if (Test)
            {
                // A fresh local array per tick, filled in one slot only, mirrors how ResolveSD
                // displays one channel at a time.
                DtcrSignal[] signals = new DtcrSignal[this.signals.Length];
                for (int i = 0; i < 5; i++)
                {
                    // Next(100) yields a whole number from 0 to 99, and the current signalUnit is
                    // attached.
                    signals[chnlNo] = new DtcrSignal(new Random().Next(100), signalUnit);
                    log.Debug("测试数据[通道" + chnlNo + "]：" + signals[chnlNo]);
                    base.DisplaySignal(signals);
                }
                // Channels alternate per tick, so each channel gets five values every second tick.
                chnlNo = chnlNo==0? 1: 0;
            }
            // Catch-up runs only between DtcrSignalStart and DtcrSignalEnd, while a start time is
            // set.
            if (signalStartTime != null)
            {
                // This is wall-clock time since DtcrSignalStart, so a stall in the thread pool
                // shows up as a larger gap on the next tick.
                double timeMs = (DateTime.Now - (DateTime)signalStartTime).TotalMilliseconds;
                // Elapsed time times freq times the channel count gives the number of samples the
                // instrument should have sent by now. Example: 2000 ms at 20 Hz over 2 channels
                // gives 2000*20*2/1000 = 80.
                long signalNum = (long)(timeMs * freq * signals.Length / 1000);
                // This is the shortfall between the expected total and the total already
                // requested. It is narrowed to int, so it assumes the gap stays small.
                int smpTmr = (int)(signalNum - signalNumFromIns);
                // Each SD,CO request is counted as five samples, so a gap of fewer than five is
                // carried into the next tick instead of being requested now.
                if (smpTmr >= 5)
                {
                    // The integer division sends one extra SD,CO for each full five samples of
                    // gap. Example: a gap of 17 queues 3 requests and leaves 2 for the next tick.
                    for (int i = 0; i < smpTmr / 5; i++)
                    {
                        // This log line is written once per extra request, each time with the same
                        // gap and count of requests.
                        log.Debug("在" + timeMs + "ms内,理论采集信号数[" + signalNum + "]-实际采集信号数[" + signalNumFromIns + "]>=5,再发送" + smpTmr / 5 + "次继续采集信号");
                        com.AddCmd(new Cmd(true, "SD,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.SD, Protocol_GC9890.StageCmd.CO), "继续采集信号"));
                        // After the loop the counter is within five of the expected total.
                        // Example: expected 40, counted 30, gap 10 gives two more requests and a
                        // count of 40.
                        signalNumFromIns += 5;
                        log.Debug("继续采集信号,从仪器获取的采集信号总数为" + signalNumFromIns);
                        if (Test)
                        {
                            DtcrSignal[] signals = new DtcrSignal[this.signals.Length];
                            for (int a = 0; a < 5; a++)
                            {
                                // In this catch-up path the displayed value is the channel number
                                // itself, with unit "mAU", instead of a random value with
                                // signalUnit.
                                signals[chnlNo] = new DtcrSignal(chnlNo, "mAU");
                                log.Debug("测试数据[通道" + chnlNo + "]：" + signals[chnlNo]);
                                base.DisplaySignal(signals);
                            }
                            chnlNo = chnlNo == 0 ? 1 : 0;
                        }
                    }
                }
            }
            
        }

        #region 公共接口
        /// <summary>
        /// Gives the UI the cached parameter object that the callbacks write into.
        /// </summary>
        public GCParams GCCurrParams { get { return gcParams; } }
        /// <summary>
        /// These expose the 0, 1 or 2 detector state tracked by this class.
        /// </summary>
        public Byte DtcrDetStatusA { get { return dtcrDetStatusA; } }
        public Byte DtcrDetStatusB { get { return dtcrDetStatusB; } }

        /// <summary>
        /// 是否正在程序升温
        /// </summary>
        public bool IsColumnProgTemp { get { return isColumnProgTemp; } }

        /// <summary>
        /// 运行
        /// </summary>
        public void Run(bool run)
        {
            // Start sends "??^" and stop sends "??=", the same symbols ResolveIK treats as keypad
            // start and stop; neither has a trailing "@". No manager is passed, so failures reach
            // only the file log before being rethrown.
            try
            {
                CheckConnect();
                if (run)
                {
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求开始"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??^"), "开始"));
                }
                else
                {
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求停止"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??="), "停止"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                throw e;
            }
        }

        //程序升温是否开启
        public void RunProgTemp(bool run)
        {
            // The flag is set only after Run returns, so if Run throws the previous flag value
            // stays.
            Run(run);
            this.isColumnProgTemp = run;
        }

        /// <summary>
        /// 设置柱温
        /// </summary>
        /// <param name="temp">柱温</param>
        public void SetColumnTemp(InstruManage instruManage, Single temp)
        {
            // A request of 120 is sent as the payload "G120@".
            try
            {
                CheckConnect();
                // Setting the value already reported by the instrument sends nothing. In Test mode
                // the cached values are updated directly, since no reply will arrive.
                if (gcParams.ProgTempInitTemp == temp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置柱温:{0}", temp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置柱温"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "G" + temp + "@"), "设置柱温:" + temp));
                if (Test)
                {
                    gcParams.ProgTempInitTemp = temp;
                    gcParams.OvenTemp = temp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置柱温状态
        /// </summary>
        public void SetColumnTempStatus(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // Open sends "GE@" and closed sends "GF@"; the skip uses the on/off flag from LA1.
                if (gcParams.IsColumnTempOpen == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置柱温状态:") + SzUtil.Lang.PS(open ? "开" : "关")));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置柱温状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "G" + (open ? "E" : "F") + "@"), "设置柱温状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsColumnTempOpen = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置最大柱温
        /// </summary>
        /// <param name="maxTemp">柱温</param>
        public void SetColumnMaxTemp(InstruManage instruManage, Single maxTemp)
        {
            try
            {
                CheckConnect();
                // A maximum of 300 is sent as "Q300@"; the skip uses the LA1 oven maximum.
                if (gcParams.OvenMaxTemp == maxTemp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置最大柱温:{0}", maxTemp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置最大柱温"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "Q" + maxTemp + "@"), "设置最大柱温:" + maxTemp));
                if (Test)
                    gcParams.OvenMaxTemp = maxTemp;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置柱子平衡时间
        /// </summary>
        /// <param name="time">时间</param>
        public void SetColumnBalanceTime(InstruManage instruManage, Single time)
        {
            try
            {
                CheckConnect();
                // The balance time is sent with prefix R, for example "R5@" for 5; the skip uses
                // the LA1 equilibration time.
                if (gcParams.OvenEquibTime == time) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置柱子平衡时间:{0}", time)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置柱子平衡时间"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "R" + time + "@"), "设置柱子平衡时间:" + time));
                if (Test)
                    gcParams.OvenEquibTime = time;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        //设置程序升温
        public void SetColumnProgTemp(InstruManage instruManage, bool check, Single initTemp, Single initTime)
        {
            // This overload has no try/catch, so errors go straight to the caller without any log
            // entry. When checked, the operation message is logged even if neither value differs
            // and nothing is sent.
            CheckConnect();
            if (check)
            {
                // Each field is compared on its own, so changing only the init time queues a
                // single RQ/PR pair with payload "I" plus the time plus "@".
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置程序升温初始值")));
                //程序升温初始温度
                if (gcParams.ProgTempInitTemp != initTemp)
                {
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温初始温度"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "H" + initTemp + "@"), "设置程序升温初始温度" + initTemp));
                }
                //程序升温初始时间
                if (gcParams.ProgTempInitTime != initTime)
                {
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温初始时间"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "I" + initTime + "@"), "设置程序升温初始时间" + initTime));
                }

                // Test mode writes both values even if no command was needed.
                if (Test)
                {
                    gcParams.ProgTempInitTemp = initTemp;
                    gcParams.ProgTempInitTime = initTime;
                }
            }
            else
            {
                // The unchecked path never compares with the cache, so it queues its pair on every
                // call.
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温初始时间"));
                // When the program is unchecked, only the init time is written, with the value
                // 650. No other part of the program is changed.
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "I" + 650 + "@"), "设置程序升温初始时间" + 650));
                // Test mode records the same init time that was sent.
                if (Test)
                {
                    gcParams.ProgTempInitTime = 650;
                }
            }
        }

        //设置第几阶程序升温
        public void SetColumnProgTemp(InstruManage instruManage, bool check, List<ColumnProgTemp> list)
        {
            // Also without try/catch. Index 0 uses bare letters, and every index from 1 up maps to
            // A for 1 and B for anything higher. The cached ProgTemps from LA2 holds three
            // entries, so a list longer than three makes the comparison index past its end.
            CheckConnect();
            if (check)
            {
                // The operation message is logged once for the whole list, before any comparison.
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置程序升温阶数")));
                for (int i = 0; i < list.Count; i++)
                {
                    // The per-stage debug line is written only once LA2 has filled ProgTemps.
                    if(gcParams.ProgTemps != null)
                    log.Debug(i + " set rate=" + list[i].Rate + "(" + gcParams.ProgTemps[i].Rate + ") endtemp=" + list[i].EndTemp + "(" + gcParams.ProgTemps[i].EndTemp + ") endtime=" + list[i].EndTime + "(" + gcParams.ProgTemps[i].EndTime + ")");
                    // Stage 0 uses the bare letters. Stages 1 and 2 add A or B to pick the
                    // matching stage of the instrument's program.
                    string strK = i == 0 ? "K" : (i == 1 ? "KA" : "KB");
                    string strJ = i == 0 ? "J" : (i == 1 ? "JA" : "JB");
                    string strL = i == 0 ? "L" : (i == 1 ? "LA" : "LB");
                    //程序升温速率
                    if (gcParams.ProgTemps != null && gcParams.ProgTemps[i].Rate != list[i].Rate)
                    {
                        com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温速率"));
                        com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, strJ + list[i].Rate + "@"), "设置程序升温速率" + list[i].Rate));
                    }
                    //程序升温终止数值
                    if (gcParams.ProgTemps != null && gcParams.ProgTemps[i].EndTemp != list[i].EndTemp)
                    {
                        com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温终止数值"));
                        // End temperature is the only stage field sent with a "??" prefix. Stage 1
                        // with end temperature 200 gives "??KA200@".
                        com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??" + strK + list[i].EndTemp + "@"), "设置程序升温终止数值" + list[i].EndTemp));
                    }
                    //程序升温终止时间
                    if (gcParams.ProgTemps != null && gcParams.ProgTemps[i].EndTime != list[i].EndTime)
                    {
                        com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温终止时间"));
                        // End time uses L, LA or LB. Stage 2 with end time 10 gives "LB10@".
                        com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, strL + list[i].EndTime + "@"), "设置程序升温终止时间" + list[i].EndTime));
                    }
                }
                // Test mode stores the caller's list object as the cache, so later edits to that
                // list show up in gcParams.
                if (Test)
                {
                    gcParams.ProgTemps = list;
                }
            }
            else
            {
                //程序升温速率
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置程序升温速率"));
                // Turning the program off sets only the first stage rate to 0.
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "J" + 0 + "@"), "设置程序升温速率" + 0));

                // Test mode zeroes only the first cached stage rate, and only when the list exists
                // and is not empty.
                if (Test)
                {
                    if(gcParams.ProgTemps != null && gcParams.ProgTemps.Count>0)
                    gcParams.ProgTemps[0].Rate = 0;
                }
            }
        }

        /// <summary>
        /// 设置进样器A温度
        /// </summary>
        public void SetInjTempA(InstruManage instruManage, Single temp)
        {
            try
            {
                CheckConnect();
                // The skip compares the set point from LA3; the live reading from AT is not
                // consulted.
                if (gcParams.InjSetTempA == temp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器A温度:{0}", temp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器A温度"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "M" + temp + "@"), "设置进样器A温度:" + temp));
                // Test mode writes both the live reading and the set point so that Info and later
                // skip checks agree.
                if (Test)
                {
                    gcParams.InjTempA = temp;
                    gcParams.InjSetTempA = temp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样器B温度
        /// </summary>
        public void SetInjTempB(InstruManage instruManage, Single temp)
        {
            try
            {
                CheckConnect();
                // Same as SetInjTempA with prefix N; a request of 250 is sent as "N250@".
                if (gcParams.InjSetTempB == temp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器B温度:{0}", temp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器B温度"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "N" + temp + "@"), "设置进样器B温度:" + temp));
                if (Test)
                {
                    gcParams.InjTempB = temp;
                    gcParams.InjSetTempB = temp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样器A温度状态
        /// </summary>
        public void SetInjTempStatusA(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // The on/off flag from LA3 decides the skip. Open sends "ME@" and closed sends
                // "MF@".
                if (gcParams.IsInjTempOpenA == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器A温度状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器A温度状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "M" + (open ? "E" : "F") + "@"), "设置进样器A温度状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsInjTempOpenA = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样器B温度状态
        /// </summary>
        public void SetInjTempStatusB(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // Injector B uses "NE@" and "NF@".
                if (gcParams.IsInjTempOpenB == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器B温度状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器B温度状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "N" + (open ? "E" : "F") + "@"), "设置进样器B温度状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsInjTempOpenB = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样清洗状态A
        /// </summary>
        public void SetInjWashStatusA(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // Wash on/off for injector A is sent as "MUE@" or "MUF@"; injector B uses "NUE@"
                // or "NUF@".
                if (gcParams.IsInjWashOpenA == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器A清洗状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器A清洗状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "MU" + (open ? "E" : "F") + "@"), "设置进样器A清洗状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsInjWashOpenA = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样清洗状态B
        /// </summary>
        public void SetInjWashStatusB(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                if (gcParams.IsInjWashOpenB == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样器B清洗状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器B清洗状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "NU" + (open ? "E" : "F") + "@"), "设置进样器B清洗状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsInjWashOpenB = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样清洗时间A
        /// </summary>
        public void SetInjWashTimeA(InstruManage instruManage, Single onTime, Single offTime)
        {
            try
            {
                CheckConnect();
                // The skip needs both times to match, and otherwise both are resent. Changing only
                // the off time from 3 to 4 still queues the on time again.
                if (gcParams.InjWashOnTimeA == onTime && gcParams.InjWashOffTimeA == offTime) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样清洗A开时间:{0},关时间:{1}", onTime, offTime)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器A清洗开时间"));
                // On and off times use UTAE and UTAF, for example "UTAE2@" and "UTAF4@"; injector
                // B uses UTBE and UTBF.
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "UTAE" + onTime + "@"), "设置进样器A清洗开时间:" + onTime));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器A清洗关时间"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "UTAF" + offTime + "@"), "设置进样器A清洗关时间:" + offTime));
                if (Test)
                {
                    gcParams.InjWashOnTimeA = onTime;
                    gcParams.InjWashOffTimeA = offTime;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置进样清洗时间B
        /// </summary>
        public void SetInjWashTimeB(InstruManage instruManage, Single onTime, Single offTime)
        {
            try
            {
                CheckConnect();
                if (gcParams.InjWashOnTimeB == onTime && gcParams.InjWashOffTimeB == offTime) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置进样清洗B开时间:{0},关时间:{1}", onTime, offTime)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器B清洗开时间"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "UTBE" + onTime + "@"), "设置进样器B清洗开时间:" + onTime));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置进样器B清洗关时间"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "UTBF" + offTime + "@"), "设置进样器B清洗关时间:" + offTime));
                if (Test)
                {
                    gcParams.InjWashOnTimeB = onTime;
                    gcParams.InjWashOffTimeB = offTime;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器A温度
        /// </summary>
        public void SetDtcrTempA(InstruManage instruManage, Single temp)
        {
            try
            {
                CheckConnect();
                // The skip compares the LA3 set point for detector A.
                if (gcParams.DtcrSetTempA == temp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器A温度:{0}", temp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器A温度"));
                // The detector temperature payload has its own form, with a trailing E after "@".
                // A request of 250 is sent as ">AFO250@E", and detector B uses ">BFP".
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, ">AFO" + temp + "@E"), "设置检测器A温度:" + temp));
                if (Test)
                {
                    gcParams.DtcrTempA = temp;
                    gcParams.DtcrSetTempA = temp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器B温度
        /// </summary>
        public void SetDtcrTempB(InstruManage instruManage, Single temp)
        {
            try
            {
                CheckConnect();
                if (gcParams.DtcrSetTempB == temp) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器B温度:{0}", temp)));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器B温度"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, ">BFP" + temp + "@E"), "设置检测器B温度:" + temp));
                if (Test)
                {
                    gcParams.DtcrTempB = temp;
                    gcParams.DtcrSetTempB = temp;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器A温度状态
        /// </summary>
        public void SetDtcrTempStatusA(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // The heater flag from LA3 decides the skip. Detector A sends "OE@" or "OF@", and
                // detector B sends "PE@" or "PF@".
                if (gcParams.IsDtcrTempOpenA == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器A温度状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器A温度状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, open ? "OE@" : "OF@"), "设置检测器A温度状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsDtcrTempOpenA = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器B温度状态
        /// </summary>
        public void SetDtcrTempStatusB(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                if (gcParams.IsDtcrTempOpenB == open) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器B温度状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器B温度状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, open ? "PE@" : "PF@"), "设置检测器B温度状态:" + (open ? "开" : "关")));
                if (Test)
                    gcParams.IsDtcrTempOpenB = open;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器A检测状态
        /// </summary>
        public void SetDtcrDetStatusA(InstruManage instruManage, bool open)
        {
            try
            {
                // Only states 1 and 2 cause a skip. A detector in state 0 still gets the commands,
                // so calling with open true moves its tracked state from 0 to 2.
                CheckConnect();
                // The request is skipped when the detector is already in the target state. The
                // local state is updated right after queuing, without waiting for the instrument
                // to confirm.
                if ((open && dtcrDetStatusA == 2) || (!open && dtcrDetStatusA == 1)) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器A检测状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器A检测状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, open ? ">AE@" : ">AF@"), "设置检测器A检测状态:" + (open ? "开" : "关")));
                dtcrDetStatusA = open ? (byte)2 : (byte)1;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器B检测状态
        /// </summary>
        public void SetDtcrDetStatusB(InstruManage instruManage, bool open)
        {
            try
            {
                CheckConnect();
                // Same rules as detector A, using ">BE@" and ">BF@".
                if ((open && dtcrDetStatusB == 2) || (!open && dtcrDetStatusB == 1)) return;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器B检测状态:{0}", open ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置检测器B检测状态"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, open ? ">BE@" : ">BF@"), "设置检测器B检测状态:" + (open ? "开" : "关")));
                dtcrDetStatusB = open ? (byte)2 : (byte)1;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器信号
        /// </summary>
        public void SetDtcrSignal(InstruManage instruManage, Byte signal1, Byte signal2)
        {
            try
            {
                // The A check comes first, so when both detectors are off only the A message is
                // thrown. Example: signal1 is A_1 while detector A is in state 1, so the call
                // throws before anything is queued.
                CheckConnect();
                // Any signal output derived from a detector needs that detector to be in state 2.
                // Detector A is checked before detector B.
                if ((signal1 == (byte)DtcrSignalOut.A || signal2 == (byte)DtcrSignalOut.A ||
                        signal1 == (byte)DtcrSignalOut.A_1 || signal2 == (byte)DtcrSignalOut.A_1 ||
                         signal1 == (byte)DtcrSignalOut.A_2 || signal2 == (byte)DtcrSignalOut.A_2) && dtcrDetStatusA != 2)
                {
                    throw new Exception(SzUtil.Lang.PS("请先打开检测器{0}检测状态", "A"));
                }
                else if ((signal1 == (byte)DtcrSignalOut.B || signal2 == (byte)DtcrSignalOut.B ||
                        signal1 == (byte)DtcrSignalOut.B_1 || signal2 == (byte)DtcrSignalOut.B_1 ||
                         signal1 == (byte)DtcrSignalOut.B_2 || signal2 == (byte)DtcrSignalOut.B_2) && dtcrDetStatusB != 2)
                {
                    throw new Exception(SzUtil.Lang.PS("请先打开检测器{0}检测状态", "B"));
                }

                // Labels are built only for the log message; an unknown value gives a null label.
                String sigStr1 = GetSignalStrBySignal(signal1);
                String sigStr2 = GetSignalStrBySignal(signal2);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器信号:信号1为{0},信号2为{1}", sigStr1, sigStr2)));
                // A byte is always at least 0, so these blocks always run. A value outside the
                // enum produces an empty code in front of "@V".
                if (signal1 >= 0)
                {
                    // Each output value maps to a code followed by "@V". B_1 gives "VB-C@V", and
                    // SIMULATION gives "??V9@V".
                    String sig1 = signal1 == (byte)DtcrSignalOut.A ? "VA"
                                : (signal1 == (byte)DtcrSignalOut.B ? "VB"
                                : (signal1 == (byte)DtcrSignalOut.A_1 ? "VA-C"
                                : (signal1 == (byte)DtcrSignalOut.A_2 ? "VA-D"
                                : (signal1 == (byte)DtcrSignalOut.B_1 ? "VB-C"
                                : (signal1 == (byte)DtcrSignalOut.B_2 ? "VB-D"
                                : (signal1 == (byte)DtcrSignalOut.SIMULATION ? "??V9" : ""))))));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置信号1输出"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, sig1 + "@V"), "设置信号1输出:" + sigStr1));
                }
                if (signal2 >= 0)
                {
                    // Signal 2 uses the W codes and ends with "@W", so A_2 gives "WA-D@W".
                    String sig2 = signal2 == (byte)DtcrSignalOut.A ? "WA"
                                : (signal2 == (byte)DtcrSignalOut.B ? "WB"
                                : (signal2 == (byte)DtcrSignalOut.A_1 ? "WA-C"
                                : (signal2 == (byte)DtcrSignalOut.A_2 ? "WA-D"
                                : (signal2 == (byte)DtcrSignalOut.B_1 ? "WB-C"
                                : (signal2 == (byte)DtcrSignalOut.B_2 ? "WB-D"
                                : (signal2 == (byte)DtcrSignalOut.SIMULATION ? "??W9" : ""))))));
                    com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置信号2输出"));
                    com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, sig2 + "@W"), "设置信号2输出:" + sigStr2));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器信号输出单位
        /// </summary>
        public void SetDtcrSignalUnit(InstruManage instruManage, String unit)
        {
            try
            {
                // The unit is stored only on this side and is applied to signals that arrive
                // afterwards. Nothing is sent to the instrument.
                this.signalUnit = unit;
                // The log message is written after the unit is stored.
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("设置检测器信号单位为{0}:", unit)));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 开始录制单柱补偿
        /// </summary>
        /// <param name="signal1">补偿信号1</param>
        /// <param name="signal2">补偿信号2</param>
        /// <param name="signalMode">补偿模式：0：补偿1 1：补偿2 2：同时输出</param>
        public void DtcrStartComp(InstruManage instruManage, Byte signal1, Byte signal2, Byte signalMode)
        {
            try
            {
                CheckConnect();
                // Signal value 0 selects detector A, and any other value selects B.
                String sig1 = (signal1 == (byte)0 ? "A" : "B");
                String sig2 = (signal2 == (byte)0 ? "A" : "B");
                String sig1Str = SzUtil.Lang.PS("检测器") + (signal1 == (byte)0 ? "A" : "B");
                String sig2Str = SzUtil.Lang.PS("检测器") + (signal2 == (byte)0 ? "A" : "B");
                // Any mode above 1 is labelled, and handled, as recording both together.
                String sigModStr = (signalMode == (byte)0 ? (SzUtil.Lang.PS("录制单柱补偿1")) : (signalMode == (byte)1 ? SzUtil.Lang.PS("录制单柱补偿2") : SzUtil.Lang.PS("同时录制1和2")));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("开始录制单柱补偿:单柱补偿1={0},单柱补偿2={1},模式={2}", sig1Str, sig2Str, sigModStr)));
                // Mode 0 records compensation 1 on sig1, and mode 1 records compensation 2 on
                // sig2. Any other mode records both and ignores the chosen signals.
                String cmdStr = signalMode == (byte)0 ? ("??C" + sig1 + "@") : (signalMode == (byte)1 ? ("??D" + sig2 + "@") : "??CA.@");
                // With both compensations recorded together, the interval is 500/freq ms (25 ms at
                // 20 Hz). For a single compensation it is 1000/freq ms (50 ms at 20 Hz).
                signalSDTmr.Interval = (signalMode == (byte)2) ? (500 / this.freq) : (1000 / this.freq);
                // While this flag is set, DtcrSignalStart keeps the SD interval chosen here.
                isStartComp = true;
                // The compensation choice is queued ahead of the "??^" start, so the instrument
                // receives the mode before recording begins.
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求设置单柱补偿"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, cmdStr), sigModStr + "(同时录制时不考虑具体单柱补偿信号) 单柱补偿1=" + sig1Str + " 单柱补偿2=" + sig2Str));
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求开始录制"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "??" + "^"), "开始录制"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 停止录制单柱补偿
        /// </summary>
        public void DtcrAbandomComp(InstruManage instruManage)
        {
            // The stop payload is a bare "=" without the "??" prefix that Run(false) uses. The
            // flag is cleared first, so a later DtcrSignalStart applies the default interval
            // again.
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("停止录制")));
                isStartComp = false;
                com.AddCmd(new Cmd(true, "RK,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.RQ), "请求停止录制"));
                com.AddCmd(new Cmd(true, "RK,PR", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.RK, Protocol_GC9890.StageCmd.PR, "=" + ""), "停止录制"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 开始信号采集
        /// </summary>
        public void DtcrSignalStart(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("开始信号采集")));
                // ST,RQ and SD,RQ are queued before the timer is enabled, so they lead the first
                // SD,CO in the queue.
                com.AddCmd(new Cmd(true, "ST,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.ST, Protocol_GC9890.StageCmd.RQ), "Start GC Cycle"));
                //请求开始采样
                com.AddCmd(new Cmd(true, "SD,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.SD, Protocol_GC9890.StageCmd.RQ), "请求开始采样"));
                // The base class's no-signal timer is started together with sampling and stopped
                // in DtcrSignalEnd.
                NoSignalTmrStart();
                // The start time and the counter are reset together so that the catch-up
                // arithmetic in signalSDTmr_Elapsed starts from zero.
                signalStartTime = DateTime.Now;
                signalNumFromIns = 0;
                // Without compensation recording, the timer fires every 2500/freq ms. At 20 Hz
                // this is 125 ms, which is 2.5 sample periods per five-sample request.
                // DtcrStartComp sets the interval itself, so it is left unchanged while recording.
                if(!isStartComp)    signalSDTmr.Interval = 2500 / this.freq;
                // The timer is enabled only after the start time, counter and interval are all in
                // place.
                signalSDTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 停止采样
        /// </summary>
        public void DtcrSignalEnd(InstruManage instruManage)
        {
            try
            {
                // The compensation flag is cleared here too, so ending sampling also ends any
                // compensation interval override.
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("结束信号采集")));
                isStartComp = false;
                // The SD timer is stopped before SD,EN is queued, so no further SD,CO requests are
                // queued behind the end command.
                signalSDTmr.Enabled = false;
                //结束采样
                com.AddCmd(new Cmd(true, null, proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.SD, Protocol_GC9890.StageCmd.EN), "结束采样"));
                // The base no-signal timer stops together with sampling.
                NoSignalTmrStop();
                // A null start time turns off the catch-up computation on any tick that is still
                // pending.
                signalStartTime = null;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置检测器信号零点
        /// </summary>
        public void SetDtcrZero(InstruManage instruManage)
        {
            // No connection check and no instrument command; the base zero handling runs first,
            // then each of the two signal slots records its own current value.
            base.SetZero(instruManage);
            //备用
            for (int i = 0; i < signals.Length; i++)
            {
                // A zero baseline is recorded for each channel from its current value.
                signals[i].ZeroSignal = signals[i].Signal;
            }
        }
        #endregion

        /// <summary>
        /// 查看GC仪器的各种参数
        /// </summary>
        public void ViewGCParams()
        {
            // Runs as part of InitComConn and can be called again to refresh the cached LA
            // parameters. It queues eight commands in a fixed order.
            log.Debug("查看参数");
            // The LA request is followed by seven LA,CO continuations, each of which fetches the
            // next parameter block. The LA, LA1, LA2, LA3 and LA5 replies are decoded by the
            // callbacks.
            Cmd cmdLA = new Cmd(true, "LA,RQ", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.RQ), "请求LA");
            // Each command object is kept in a local only for queuing.
            com.AddCmd(cmdLA);
            Cmd cmdLA1 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA1");
            com.AddCmd(cmdLA1);
            Cmd cmdLA2 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA2");
            com.AddCmd(cmdLA2);
            Cmd cmdLA3 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA3");
            com.AddCmd(cmdLA3);
            Cmd cmdLA4 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA4");
            com.AddCmd(cmdLA4);
            Cmd cmdLA5 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA5");
            com.AddCmd(cmdLA5);
            Cmd cmdLA6 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA6");
            com.AddCmd(cmdLA6);
            Cmd cmdLA7 = new Cmd(true, "LA,CO", proto.ReqestDataTrim(Protocol_GC9890.RequestCmd.LA, Protocol_GC9890.StageCmd.CO), "继续请求LA7");
            com.AddCmd(cmdLA7);
        }


        #region 界面配置验证
        /// <summary>
        /// Every validation is passed unchanged to the protocol object. None of them read gcParams
        /// or queue commands, and checks that take maxTemp use the caller's limit rather than the
        /// cached oven maximum.
        /// </summary>
        public void ValidateColumnTemp(Single temp, Single maxTemp)
        {
            proto.ValidateColumnTemp(temp, maxTemp);
        }

        public void ValidateColumnMaxTemp(Single temp)
        {
            proto.ValidateColumnMaxTemp(temp);
        }

        public void ValidateColumnBalanceTime(Single time)
        {
            proto.ValidateColumnBalanceTime(time);
        }

        public void ValidateColumnProgInitTime(Single time)
        {
            proto.ValidateColumnProgInitTime(time);
        }

        /// <summary>
        /// The program's initial temperature is checked against the upper limit the caller passes
        /// in.
        /// </summary>
        public void ValidateColumnProgInitTemp(Single temp, Single maxTemp)
        {
            proto.ValidateColumnProgInitTemp(temp, maxTemp);
        }

        public void ValidateColumnProgFinalTime(Single time)
        {
            proto.ValidateColumnProgFinalTime(time);
        }

        public void ValidateColumnProgFinalTemp(Single temp, Single maxTemp)
        {
            proto.ValidateColumnProgFinalTemp(temp, maxTemp);
        }

        public void ValidateColumnProgRate(Single rate)
        {
            proto.ValidateColumnProgRate(rate);
        }

        /// <summary>
        /// Injector, wash time and detector checks take a single value, so any range is up to the
        /// protocol.
        /// </summary>
        public void ValidateInjTemp(Single temp)
        {
            proto.ValidateInjTemp(temp);
        }

        public void ValidateInjWashTime(Single time)
        {
            proto.ValidateInjWashTime(time);
        }

        public void ValidateDtcrTemp(Single temp)
        {
            proto.ValidateDtcrTemp(temp);
        }
        #endregion

        /// <summary>
        /// 检测样品数据
        /// </summary>
        public void CheckSampleData(GCUCData_GC9890 data)
        {
            // The sample data is compared with the cache in a fixed order: column, program,
            // injectors, wash times, detectors. The first mismatch throws, with the instrument
            // value first in the message and the sample value second.
            if (data.ColumnData.BalanceTime != gcParams.OvenEquibTime)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("平衡时间")+gcParams.OvenEquibTime, data.ColumnData.BalanceTime));
            if (data.ColumnData.MaxTemp != gcParams.OvenMaxTemp)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("最高柱温")+gcParams.OvenMaxTemp, data.ColumnData.MaxTemp));
            // The oven temperature is compared after rounding, because the live reading varies a
            // little. Set-point fields are compared exactly.
            if (Math.Round(data.ColumnData.Temp) != Math.Round(gcParams.OvenTemp))
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("柱温")+gcParams.OvenTemp, data.ColumnData.Temp));
            // Program values are checked only when the sample enables temperature programming.
            if (data.ColumnData.IsProgTemp)
            {
                if (data.ColumnData.ProgInitTemp != gcParams.ProgTempInitTemp)
                    throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("初始数值")+gcParams.ProgTempInitTemp, data.ColumnData.ProgInitTemp));
                if (data.ColumnData.ProgInitTime != gcParams.ProgTempInitTime)
                    throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("初始时间")+gcParams.ProgTempInitTime, data.ColumnData.ProgInitTime));
                // This relies on ProgTemps having at least as many entries as the sample's
                // ProgList. The LA2 reply provides three.
                for (int i = 0; i < data.ColumnData.ProgList.Count; i++)
                {
                    // ProgTemps is indexed directly here, so it must have been filled by LA2
                    // before a programmed sample is checked.
                    if (gcParams.ProgTemps[i].Rate != data.ColumnData.ProgList[i].Rate)
                        throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("程序升温") +gcParams.ProgTemps[i].Rate, data.ColumnData.ProgList[i].Rate));
                    if (gcParams.ProgTemps[i].EndTemp != data.ColumnData.ProgList[i].EndTemp)
                        throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("程序升温") +gcParams.ProgTemps[i].EndTemp, data.ColumnData.ProgList[i].EndTemp));
                    if (gcParams.ProgTemps[i].EndTime != data.ColumnData.ProgList[i].EndTime)
                        throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("程序升温") +gcParams.ProgTemps[i].EndTime, data.ColumnData.ProgList[i].EndTime));
                }
            }
            // A null live reading, meaning no injector, skips the check.
            if (gcParams.InjTempA != null && Math.Round(data.InjData.InjTempA) != Math.Round((Single)gcParams.InjTempA))
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器A温度")+gcParams.InjTempA, data.InjData.InjTempA));
            if (gcParams.InjTempB != null && Math.Round(data.InjData.InjTempB) != Math.Round((Single)gcParams.InjTempB))
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器B温度")+gcParams.InjTempB, data.InjData.InjTempB));
            // Wash times are set points and are compared exactly, without rounding.
            if (data.InjData.InjWashOnTimeA != gcParams.InjWashOnTimeA)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器A开时间")+gcParams.InjWashOnTimeA, data.InjData.InjWashOnTimeA));
            if (data.InjData.InjWashOffTimeA != gcParams.InjWashOffTimeA)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器A关时间")+gcParams.InjWashOffTimeA, data.InjData.InjWashOffTimeA));
            if (data.InjData.InjWashOnTimeB != gcParams.InjWashOnTimeB)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器B开时间")+gcParams.InjWashOnTimeB, data.InjData.InjWashOnTimeB));
            if (data.InjData.InjWashOffTimeB != gcParams.InjWashOffTimeB)
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("进样器B关时间")+gcParams.InjWashOffTimeB, data.InjData.InjWashOffTimeB));
            // The sample's detector temperature is compared against the rounded live reading
            // without being rounded itself.
            if (gcParams.DtcrTempA != null && data.DtcrData.DtcrTempA != Math.Round((Single)gcParams.DtcrTempA))
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("检测器A温度")+gcParams.DtcrTempA, data.DtcrData.DtcrTempA));
            if (gcParams.DtcrTempB != null && data.DtcrData.DtcrTempB != Math.Round((Single)gcParams.DtcrTempB))
                throw new Exception(SzUtil.Lang.PS("[{0}]与配置中[{1}]不一致,请重新设置", SzUtil.Lang.PS("检测器B温度")+gcParams.DtcrTempB, data.DtcrData.DtcrTempB));
        }

        /// <summary>
        /// Builds the localized labels used in SetDtcrSignal's log message, one per output value in
        /// the same order as the command codes there.
        /// </summary>
        private String GetSignalStrBySignal(byte signal)
        {
            // Any value not listed returns null, and that null is shown in the log message.
            string str = 
                signal == (byte)DtcrSignalOut.A ? SzUtil.Lang.PS("检测器信号") + "(A)"
                : (signal == (byte)DtcrSignalOut.B ? SzUtil.Lang.PS("检测器信号") + "(B)"
                : (signal == (byte)DtcrSignalOut.A_1 ? SzUtil.Lang.PS("检测器信号") + "(A)-" + SzUtil.Lang.PS("单补") + 1
                : (signal == (byte)DtcrSignalOut.A_2 ? SzUtil.Lang.PS("检测器信号") + "(A)-" + SzUtil.Lang.PS("单补") + 2
                : (signal == (byte)DtcrSignalOut.B_1 ? SzUtil.Lang.PS("检测器信号") + "(B)-" + SzUtil.Lang.PS("单补") + 1
                : (signal == (byte)DtcrSignalOut.B_2 ? SzUtil.Lang.PS("检测器信号") + "(B)-" + SzUtil.Lang.PS("单补") + 2
                : (signal == (byte)DtcrSignalOut.SIMULATION ? SzUtil.Lang.PS("模拟信号") : null))))));
            return str;
        }
    }
}
