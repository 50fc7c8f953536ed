/*
 * Drives a two-channel gas chromatograph through the Com link. Public methods queue request frames
 * built by Protocol_Clarus. The protocol parses each reply and calls the private Resolve*
 * handlers, which keep the latest configuration, method, status and readings in fields. View*
 * methods queue reads and record which screen is waiting (gcViewItem, onGCView). ResolveMethod, or
 * ResolveMethPpc for the carrier screen, then converts the stored records into a UI data object
 * and passes it to that callback. Set* methods copy UI data into those same records through
 * SetGCData and serialize the records back into commands, so the records must already be filled by
 * a connect or view reply; sample frames update the two display signals, and in test mode the same
 * handlers are fed from records built locally and from a timer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SzUtil;
using SelbeRo.UserCtrls;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using CyroDor;
using System.Windows.Forms;
using SelbeRo.Manage;
using System.Timers;
using SzIDataService;
using log4net;
using System.Linq;
using SzIDataService.Data;
using TalmeTec.Data;
using TalmeTec.Win;

namespace TalmeTec
{
    /// <summary>
    /// Clarus680色谱仪
    /// </summary>
    public class GC_Clarus : SelbeRo.Ctrl.GC, IUCGC_Clarus
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 次数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// 触发发送运行
        /// </summary>
        private bool sendRunByTrigger = false;

        /// <summary>
        /// 协议
        /// </summary>
        private Protocol_Clarus proto = null;

        /// <summary>
        /// 序列号
        /// </summary>
        private string serialNo;
        /// <summary>
        /// Latest method record, replaced whole by ResolveMethod. SetGCData edits it in place and
        /// the Set* methods serialize it back, so it must be non-null before any set that touches
        /// it.
        /// </summary>
        private ReturnMethod method;
        /// <summary>
        /// Latest configuration record. Its A/B injector, detector and valve names choose which
        /// branches SetGCData and the ConvertReturnValueTo* methods take.
        /// </summary>
        private ReturnConfig config;
        /// <summary>
        /// Cryo settings for the oven. Unlike the other records, the oven branch of SetGCData
        /// replaces it with a new object instead of editing the received one.
        /// </summary>
        private ReturnConfigCryo configCryo;
        /// <summary>
        /// Current readings (run time, oven, injector and detector temperatures) shown by Info;
        /// null until the first reply and again after ClearCurrInfo.
        /// </summary>
        private ReturnCurr curr;
        /// <summary>
        /// Latest status. Its GC code gates StartStopGC and indexes ReturnStatus.GCArray for
        /// display. ClearCurrInfo does not reset it, so it keeps its last value across reconnects.
        /// </summary>
        private ReturnStatus status;

        /// <summary>
        /// Extended method record that holds the programmed-injector ramps
        /// (InjTemp1/InjTime1/InjRate1 for inlet A, the 2-suffixed arrays for inlet B).
        /// </summary>
        private ReturnMethExt methExt;
        /// <summary>
        /// PPC method record with the carrier pressure ramps and split values for each channel. Its
        /// arrival is also what fires the carrier view callback.
        /// </summary>
        private ReturnMethPpc methPpc;
        /// <summary>
        /// Null until the hardware reply arrives. IsPPCInstalled reads null as false,
        /// ConvertReturnValueToCarrierData throws on null, and SetGCData edits carrier settings
        /// only when it is true.
        /// </summary>
        private bool? ppcInstalled;
        /// <summary>
        /// PPC configuration: column, split and carrier mode for each channel, plus the detector
        /// gas names DetGas with flows in DetFlow at the same indexes.
        /// </summary>
        private ReturnConfigPpc configPpc;
        /// <summary>
        /// Extended configuration. Its Valve names fill the valve slots from index 4 upward, and
        /// its Pmt strings feed the FPD detector data.
        /// </summary>
        private ReturnConfigExt configExt;

        /// <summary>
        /// Six ON/OFF strings, one per event valve. Slots 0–3 follow config.Valve and slots 4 and
        /// up follow configExt.Valve, the layout both SetGCData and ConvertReturnValueToEventData
        /// use.
        /// </summary>
        private string[] valve;
        /// <summary>
        /// 数据采集速率
        /// </summary>
        private float? rate;
        /// <summary>
        /// 通道数据采集
        /// </summary>
        private bool? multiChan;

        /// <summary>
        /// GC界面内容
        /// </summary>
        private enum OnGCViewItem
        {
            /// <summary>
            /// 无
            /// </summary>
            NONE = 0,
            /// <summary>
            /// 柱箱温度
            /// </summary>
            OVEN = 1,
            /// <summary>
            /// 进样口
            /// </summary>
            INLETS = 2,
            /// <summary>
            /// 载气
            /// </summary>
            CARRIER = 3,
            /// <summary>
            /// 检测器
            /// </summary>
            DETECTORS = 4,
            /// <summary>
            /// 事件
            /// </summary>
            EVENT = 5,
            /// <summary>
            /// 仪器设置
            /// </summary>
            CHANNEL = 6,
        }

        /// <summary>
        /// Which view request is waiting. ResolveMethod and ResolveMethPpc set it back to NONE
        /// after calling back, but onGCView stays set, so later replies reach the same callback
        /// with null data until another View call or a connect replaces it.
        /// </summary>
        private OnGCViewItem gcViewItem = OnGCViewItem.NONE;
        /// <summary>
        /// GC界面回调
        /// </summary>
        private DelegateGCView onGCView = null;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="name">名称</param>
        /// <param name="product">型号</param>
        /// <param name="hwc">与IO板相连的通道</param>
        /// <param name="com">与计算机连接的通讯</param>
        /// <param name="protocol">与该ctrl关联的协议</param>
        /// <param name="ctrlUcId">与该ctrl关联的界面</param>
        public GC_Clarus(string id, string name, string product, byte hwc, Com com, Protocol protocol,
            string ctrlUcId) : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol must be a Protocol_Clarus. The as-cast gives null for any other type,
            // and the handler assignment that follows would then throw.
            proto = protocol as Protocol_Clarus;
            //设置代理方法
            proto.OnGCResolveGscn = new DelegateGCResolveGscn(ResolveGscn);
            // The protocol calls each of these handlers when it parses the matching reply. Test
            // mode calls them directly with locally built records, so both paths fill the cached
            // fields the same way.
            proto.OnGCResolveConfig = new DelegateGCResolveConfig(ResolveConfig);
            proto.OnGCResolveConfigCryo = new DelegateGCResolveConfigCryo(ResolveConfigCryo);
            proto.OnGCResolveConfigPpc = new DelegateGCResolveConfigPpc(ResolveConfigPpc);
            proto.OnGCResolveMethod = new DelegateGCResolveMethod(ResolveMethod);
            proto.OnGCResolveMethExt = new DelegateGCResolveMethExt(ResolveMethExt);
            proto.OnGCResolveMethPpc = new DelegateGCResolveMethPpc(ResolveMethPpc);
            proto.OnGCResolvePpcInstalled = new DelegateGCResolvePpcInstalled(ResolvePpcInstalled);
            proto.OnGCResolveConfigExt = new DelegateGCResolveConfigExt(ResolveConfigExt);
            proto.OnGCResolveValve = new DelegateGCResolveValve(ResolveValve);
            proto.OnGCResolveRate = new DelegateGCResolveRate(ResolveRate);
            proto.OnGCResolveExtCommMultiChan = new DelegateGCResolveExtCommMultiChan(ResolveExtCommMultiChan);
            proto.OnGCResolveCurr = new DelegateGCResolveCurr(ResolveCurr);
            proto.OnGCResolveStatus = new DelegateGCResolveStatus(ResolveStatus);
            // Sample frames arrive here and drive both display signals, together with the
            // start-of-run trigger flag.
            proto.OnGCResolveSmplData = new DelegateGCResolveSmplData(ResolveSmplData);
            // Device error texts go to the instrument manager's message log, when one is attached.
            proto.OnGCResolveError = new DelegateGCResolveError(ResolveError);
            //添加com收到数据和发送命令时触发方法
            com.AddDataReceivedAndSend(new Com.OnComHandle(Resolve), null);

            // Zero means no frequency is known yet. ResolveRate adopts a rate reply as the display
            // frequency only while freq is 0 or less.
            freq = 0;//初始频率

            //信号初始化
            signals = new DtcrSignal[2];
            // Two signals, one for each detector channel. ResolveSmplData overwrites both for
            // every sample.
            signals[0] = new DtcrSignal();
            signals[1] = new DtcrSignal();

            // One WinSignal per signal. Each channel's DataId is its signal index (0 or 1).
            channels = new WinSignal[signals.Length];
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                // A 1-based number is added only when there is more than one channel. With two
                // channels the names end in 1 and 2, followed by the instrument name in
                // parentheses.
                channels[i].Name = Lang.PS("通道") + (channels.Length > 1 ? (i + 1).ToString() : "") + "(" + base.Name + ")";
                // Starts at 0 here. ResolveRate sets the real value on the first rate reply, and
                // SetChannel or SetAllGC change it later through UpdateFreq.
                channels[i].Freq = freq;
                channels[i].DataId = i;
            }
        }

        /// <summary>
        /// 进样口A类型
        /// </summary>
        public string InletAType
        {
            get
            {
                // Null until a configuration reply has arrived. After that, the injector name at
                // index 0 is upper-cased, e.g. "pssi" gives "PSSI".
                if (config == null || config.Injectors == null)
                {
                    return null;
                }
                return config.Injectors[0].ToUpper();
            }
        }

        /// <summary>
        /// 进样口B类型
        /// </summary>
        public string InletBType
        {
            get
            {
                if (config == null || config.Injectors == null)
                {
                    return null;
                }
                // Inlet B is the injector name at index 1 of the same configuration array.
                return config.Injectors[1].ToUpper();
            }
        }

        /// <summary>
        /// 检测器A类型
        /// </summary>
        public string DetectorAType
        {
            get
            {
                // Only config is checked here, not the Detector array inside it. Detector A is
                // index 0.
                if (config == null)
                {
                    return null;
                }
                return config.Detector[0].ToUpper();
            }
        }

        /// <summary>
        /// 检测器B类型
        /// </summary>
        public string DetectorBType
        {
            get
            {
                if (config == null)
                {
                    return null;
                }
                // Detector B is index 1 of config.Detector, upper-cased like the others.
                return config.Detector[1].ToUpper();
            }
        }

        public bool IsPPCInstalled
        {
            get
            {
                // A missing reply (null) reads as not installed.
                return ppcInstalled.HasValue && ppcInstalled.Value;
            }
        }

        /// <summary>
        /// 气相中的事件阀门
        /// </summary>
        public string[] EventValves
        {
            get
            {
                // Needs both configuration replies. The result lists config.Valve first and
                // configExt.Valve after it, e.g. four names plus two gives six, the same order as
                // the valve slots.
                if (config != null && configExt != null)
                {
                    List<string> tmpValves = new List<string>();
                    tmpValves.AddRange(config.Valve);
                    tmpValves.AddRange(configExt.Valve);
                    return tmpValves.ToArray();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 初始化通讯连接
        /// </summary>
        /// <param name="connect">建立 true 或 停止 false 连接</param>
        public override void InitComConn(bool connect)
        {
            if (connect)
            {
                // Drops every cached device record, so values from an earlier session cannot mix
                // with the new replies. CheckConnect then sees a null serial number until the
                // serial reply arrives.
                ClearCurrInfo();

                // Queue order matters: release, seize and the multi-channel setting go out before
                // the channel additions and parameter reads.
                com.AddCmd(new Cmd(true, proto.CmdRelease(), "CmdRelease"));
                com.AddCmd(new Cmd(true, proto.CmdSeize(), "CmdSeize"));
                // The multi-channel setting can be several frames, and each one is queued on its
                // own.
                List<byte[]> bytes = proto.ParamsSetExtCommMulti(true);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "ParamsSetExtCommMulti"));
                // Channels "dn", "c" and "s" are added in that order before any parameter is read.
                com.AddCmd(new Cmd(true, proto.CmdAddChan("dn"), "CmdAddChan"));
                com.AddCmd(new Cmd(true, proto.CmdAddChan("c"), "CmdAddChan"));
                com.AddCmd(new Cmd(true, proto.CmdAddChan("s"), "CmdAddChan"));
                // The serial number is read before the other parameters. Its reply sets serialNo,
                // which CheckConnect compares on every later View, Set and run call.
                com.AddCmd(new Cmd(true, proto.ParamsGetGcsn(), "查看ParamsGetGcsn"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsGetConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigExt(), "查看ParamsGetConfigExt"));
                com.AddCmd(new Cmd(true, proto.HardwarePpcInstalled(), "查看HardwarePpcInstalled"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethExt(), "查看ParamsGetMethExt"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethPpc(), "查看ParamsGetMethPpc"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigPpc(), "查看ParamsGetConfigPpc"));
                com.AddCmd(new Cmd(true, proto.ParamsGetRate(), "查看ParamsGetRate"));
                // The method read goes last. Its reply reaches ResolveMethod, but onGCView is
                // cleared below, so no view callback fires for this connect.
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsGetMethod"));

                // Set directly instead of waiting for a reply. ResolveExtCommMultiChan overwrites
                // it if a reply comes in.
                multiChan = true;//开启多通道不用初始化

                // A view still waiting from the previous session is dropped together with its
                // callback.
                gcViewItem = OnGCViewItem.NONE;
                onGCView = null;

                // In test mode each record is created, filled by Init and passed straight to its
                // handler, roughly in the order the reads were queued above.
                if (Test)
                {
                    ReturnCurr cu = new ReturnCurr();
                    cu.Init();

                    ReturnStatus bs = new ReturnStatus();
                    bs.Init();

                    ReturnConfig bc = new ReturnConfig();
                    bc.Init();

                    ReturnConfigExt bce = new ReturnConfigExt();
                    bce.Init();

                    ReturnMethExt bme = new ReturnMethExt();
                    bme.Init();

                    ReturnMethPpc bmp = new ReturnMethPpc();
                    bmp.Init();

                    ReturnConfigPpc bcp = new ReturnConfigPpc();
                    bcp.Init();

                    ReturnMethod bm = new ReturnMethod();
                    bm.Init();

                    proto.ParamsSetRate(10);

                    ResolveStatus(bs);
                    ResolveCurr(cu);
                    // Uses the serial number the protocol expects, so CheckConnect passes in test
                    // mode.
                    ResolveGscn(proto.SerialNo);
                    ResolveConfig(bc);
                    ResolveConfigExt(bce);
                    ResolvePpcInstalled(true);
                    ResolveExtCommMultiChan(true);
                    ResolveMethExt(bme);
                    ResolveMethPpc(bmp);
                    ResolveConfigPpc(bcp);
                    // When freq is still 0 (as after construction), this rate of 10 becomes the
                    // channel frequency through ResolveRate.
                    ResolveRate(10);
                    // Resolved last, as with the queued reads. onGCView is null at this point, so
                    // no callback runs.
                    ResolveMethod(bm);
                }
            }
            else
            {
                // On disconnect, the stop command is queued ahead of the release.
                com.AddCmd(new Cmd(true, proto.CmdStartStop(false), "CmdStop"));
                com.AddCmd(new Cmd(true, proto.CmdRelease(), "CmdRelease"));

                // Cached records are cleared on disconnect as well, so later View and Set calls
                // fail CheckConnect until a new connect delivers the serial number.
                ClearCurrInfo();
            }

            // The base class runs after all commands for this connect or disconnect are queued.
            base.InitComConn(connect);

            //测试模式时停止定时器
            if (Test)
            {
                // In test mode the simulation timer is kept off after a connect or disconnect. It
                // is started only by SampleCdf, BaseTestCdf or StartStopGC.
                signalTmr.Enabled = false;
            }
        }

        /// <summary>
        /// 返回主界面显示而外添加的信息
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                // Starts from the base class entries and appends GC readings. Each value is empty
                // text until its record has arrived.
                List<System.Collections.DictionaryEntry> di = base.Info;

                di.Add(new System.Collections.DictionaryEntry(Lang.PS("采集频率"), freq + " Hz"));
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("时间"), curr == null ? "" : curr.Time + " min"));
                // status.GC is used as an index into ReturnStatus.GCArray to get the display text.
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("状态"), status == null ? "" : ReturnStatus.GCArray[status.GC]));
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("柱箱"), curr == null ? "" : curr.Oven + " ℃"));
                // Injector and detector readings use index 0 for side A and index 1 for side B.
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("进样器") + "A", curr == null ? "" : curr.Inj[0] + " ℃"));
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("进样器") + "B", curr == null ? "" : curr.Inj[1] + " ℃"));

                di.Add(new System.Collections.DictionaryEntry(Lang.PS("检测器") + "A", curr == null ? "" : curr.Det[0] + " ℃"));
                di.Add(new System.Collections.DictionaryEntry(Lang.PS("检测器") + "B", curr == null ? "" : curr.Det[1] + " ℃"));

                if (configPpc != null)
                {
                    // One entry per detector gas, labelled with the gas name and its flow from the
                    // same index, e.g. DetGas "H2" with DetFlow 30 shows "30 mL/min".
                    for (int i = 0; i < configPpc.DetGas.Length; i++)
                        di.Add(new System.Collections.DictionaryEntry(configPpc.DetGas[i], configPpc.DetFlow[i] + " mL/min"));
                }

                return di;
            }
        }

        /// <summary>
        /// 检查连接状态，并查看仪器序列号是否一致
        /// </summary>
        public override void CheckConnect()
        {
            // The base check runs first. Its exception, if any, propagates before the serial
            // numbers are compared.
            base.CheckConnect();

            // Compares the serial number from the device (set by ResolveGscn) with the one the
            // protocol expects. A null serialNo, as after ClearCurrInfo, fails unless the expected
            // value is also null.
            if (serialNo != proto.SerialNo)
                throw new Exception(Lang.PS("请确认设备序列号为{0},已连接的设备序列号为{1}", proto.SerialNo, serialNo == null ? "null" : serialNo));
        }

        /// <summary>
        /// 采样开始或停止
        /// </summary>
        /// <param name="instruManage">仪器管理</param>
        /// <param name="sampleStart">是否采样开始</param>
        public override void SampleCdf(InstruManage instruManage, bool sampleStart)
        {
            //启动数据监控
            if (instruManage.DataSampleUC != null)
            {
                // Only the data-sampling control starts or stops here, and no command goes to the
                // device, unlike BaseTestCdf.
                if (sampleStart)
                    (instruManage.DataSampleUC as DataSampleUC).CdfStart();
                else
                    (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            }

            //测试模式时启动定时器
            if (Test)
            {
                // The interval is 10000 / freq ms, e.g. freq 10 gives 1000 ms between fixed frames
                // from signalTmr_Elapsed.
                signalTmr.Interval = 10000 / freq;
                signalTmr.Enabled = sampleStart;
            }
        }

        /// <summary>
        /// 基线检验开始或停止
        /// </summary>
        /// <param name="instruManage">仪器管理</param>
        /// <param name="sampleStart">是否采样开始（false时为停止）</param>
        public override void BaseTestCdf(InstruManage instruManage, bool sampleStart)
        {
            if (instruManage.DataSampleUC != null)
            {
                if (sampleStart)
                    (instruManage.DataSampleUC as DataSampleUC).CdfStart();
                else
                    (instruManage.DataSampleUC as DataSampleUC).CdfStop();
            }

            // Unlike SampleCdf, this also queues a start or a stop to the instrument, following
            // sampleStart.
            com.AddCmd(new Cmd(true, proto.CmdStartStop(sampleStart), "CmdStartStop start=" + sampleStart));

            //测试模式时启动定时器
            if (Test)
            {
                // Same timer rule as SampleCdf: the interval follows freq, and the timer runs only
                // while sampling.
                signalTmr.Interval = 10000 / freq;
                signalTmr.Enabled = sampleStart;
            }
        }

        /// <summary>
        /// 检验柱箱cryo Cutin Temp
        /// </summary>
        /// <param name="value"></param>
        public void ValidateOvenCutInTemp(float value)
        {
            // Each Validate method forwards the value to the matching protocol check. This class
            // adds no limits of its own, so any rejection comes from the protocol.
            proto.Validate_ConfigCryoCutInTemp(value);
        }

        /// <summary>
        /// 检验柱箱cryo Timeout
        /// </summary>
        /// <param name="value"></param>
        public void ValidateOvenCryoTimeout(float value)
        {
            proto.Validate_ConfigCryoTimeout(value);
        }

        /// <summary>
        /// 检验柱箱max Temp
        /// </summary>
        /// <param name="value"></param>
        public void ValidateOvenMaxTemp(float value)
        {
            proto.Validate_ConfigMaxTemp(value);
        }

        /// <summary>
        /// 检验柱箱Equil Time
        /// </summary>
        /// <param name="value"></param>
        public void ValidateOvenEquilTime(float value)
        {
            proto.Validate_ConfigEquilTime(value);
        }

        /// <summary>
        /// 检验柱箱过程时间
        /// </summary>
        /// <param name="hold"></param>
        public void ValidateOvenHold(float hold)
        {
            proto.Validate_MethodOvenTime(hold);
        }

        /// <summary>
        /// 检验柱箱过程速率
        /// </summary>
        /// <param name="rate"></param>
        public void ValidateOvenRate(float rate)
        {
            proto.Validate_MethodOvenRate(rate);
        }

        /// <summary>
        /// 检验柱箱过程温度
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="max"></param>
        public void ValidateOvenTemp(float temp, float max)
        {
            // The caller supplies the upper bound together with the temperature, so the check can
            // follow the configured oven maximum.
            proto.Validate_MethodOvenTemp(temp, max);
        }

        /// <summary>
        /// 检验进样口温度
        /// </summary>
        /// <param name="value"></param>
        public void ValidateInletsTemp(float value)
        {
            proto.Validate_MethodInjTemp(value);
        }

        /// <summary>
        /// 检验程序进样口好暖时间
        /// </summary>
        /// <param name="hold"></param>
        public void ValidateInjHold(float hold)
        {
            // Programmed-injector steps are checked against the extended method rules, not the
            // plain injector temperature rule used by ValidateInletsTemp.
            proto.Validate_MethExtInjTime(hold);
        }

        /// <summary>
        /// 检验程序进样口速率
        /// </summary>
        /// <param name="rate"></param>
        public void ValidateInjRate(float rate)
        {
            proto.Validate_MethExtInjRate(rate);
        }

        /// <summary>
        /// 检验程序进样口温度
        /// </summary>
        /// <param name="temp"></param>
        public void ValidateInjTemp(float temp)
        {
            proto.Validate_MethExtInjTemp(temp);
        }

        /// <summary>
        /// 检验色谱柱直径
        /// </summary>
        /// <param name="temp"></param>
        public void ValidateCarrDiameter(float temp)
        {
            proto.Validate_ConfigPpcColdia(temp);
        }

        /// <summary>
        /// 检验色谱柱长度
        /// </summary>
        /// <param name="temp"></param>
        public void ValidateCarrLength(float temp)
        {
            proto.Validate_ConfigPpcCollen(temp);
        }

        /// <summary>
        /// 检验色谱柱分流比
        /// </summary>
        /// <param name="value"></param>
        public void ValidateCarrRatio(float value)
        {
            // Split ratio and split flow use one protocol check, told apart by the second
            // argument: 0 here, 1 in ValidateCarrFlow.
            proto.Validate_MethPpcSplit(value, 0);
        }

        /// <summary>
        /// 检验色谱柱分流比
        /// </summary>
        /// <param name="value"></param>
        public void ValidateCarrFlow(float value)
        {
            // Same check as ValidateCarrRatio, with selector 1.
            proto.Validate_MethPpcSplit(value, 1);
        }

        /// <summary>
        /// 检验载气程序保留时间
        /// </summary>
        /// <param name="hold"></param>
        public void ValidateCarrHold(float hold)
        {
            proto.Validate_MethPpcInjPTime(hold);
        }

        /// <summary>
        /// 检验程序载气速率
        /// </summary>
        /// <param name="rate"></param>
        public void ValidateCarrRate(float rate)
        {
            proto.Validate_MethPpcInjPRate(rate);
        }

        /// <summary>
        /// 检验载气程序温度（压力）
        /// </summary>
        /// <param name="temp"></param>
        public void ValidateCarrTemp(float temp)
        {
            // The carrier ramp value passed as temp is checked as a pressure, since the carrier
            // ramp stores pressures in the ProgTemp.Temp field.
            proto.Validate_MethPpcInjPress(temp);
        }

        /// <summary>
        /// 检验ECD检测器的温度
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetECDTemp(float value)
        {
            // The detector type text is passed along, so one protocol check serves ECD, FID and
            // FPD temperatures.
            proto.Validate_MethodDetTemp("ECD", value);
        }

        /// <summary>
        /// 检验ECD检测器的MakUp流速
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetECDMakUp(float value)
        {
            // Every detector gas flow (ECD make-up, FID and FPD air and H2) goes through this same
            // flow check.
            proto.Validate_ConfigPpcDetFlow(value);
        }

        /// <summary>
        /// 检验ECD检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetECDOffset(float value)
        {
            // The offsets of all three detector types share the auto-zero offset check.
            proto.Validate_ConfigAZOff(value);
        }

        /// <summary>
        /// 检验FID检测器的温度
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFIDTemp(float value)
        {
            proto.Validate_MethodDetTemp("FID", value);
        }

        /// <summary>
        /// 检验FID检测器的Air流速
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFIDAir(float value)
        {
            proto.Validate_ConfigPpcDetFlow(value);
        }

        /// <summary>
        /// 检验FID检测器的H2流速
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFIDH2(float value)
        {
            proto.Validate_ConfigPpcDetFlow(value);
        }

        /// <summary>
        /// 检验FID检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFIDOffset(float value)
        {
            proto.Validate_ConfigAZOff(value);
        }

        /// <summary>
        /// 检验FPD检测器的温度
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFPDTemp(float value)
        {
            proto.Validate_MethodDetTemp("FPD", value);
        }


        /// <summary>
        /// 检验FPD检测器的Air流速
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFPDAir(float value)
        {
            proto.Validate_ConfigPpcDetFlow(value);
        }

        /// <summary>
        /// 检验FPD检测器的H2流速
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFPDH2(float value)
        {
            proto.Validate_ConfigPpcDetFlow(value);
        }

        /// <summary>
        /// 检验FPD检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFPDOffset(float value)
        {
            proto.Validate_ConfigAZOff(value);
        }

        /// <summary>
        /// 检验FPD检测器的PMT
        /// </summary>
        /// <param name="value"></param>
        public void ValidateDetFPDPMT(float value)
        {
            // PMT is the only FPD value checked against the extended configuration rules.
            proto.Validate_ConfigExtPMT(value);
        }

        /// <summary>
        /// 检验事件定义时间
        /// </summary>
        /// <param name="value"></param>
        public void ValidateEventTime(float value)
        {
            proto.Validate_MethodTimeEVTime(value);
        }

        /// <summary>
        /// 检验事件定义数值
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        public void ValidateEventValue(string item, float value)
        {
            // item names the event type whose value range applies.
            proto.Validate_MethodTimeEVValue(item, value);
        }

        /// <summary>
        /// 确认查看柱箱
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewOven(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                // A mismatch throws before anything is queued. The catch logs the error, posts it
                // to the message log and rethrows it to the caller.
                CheckConnect();

                // Reads cryo, config and method. ResolveMethod builds the oven data from all
                // three, and the method read is queued last.
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigCryo(), "查看ParamsConfigCryo"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsMethod"));

                // Stored after queueing. ResolveMethod reads this pair to know which data to build
                // and whom to call.
                gcViewItem = OnGCViewItem.OVEN;
                this.onGCView = onGCView;

                if (Test)
                {
                    // In test mode the existing records, if any, are edited in place with fixed
                    // values and resolved again. ResolveMethod then fires the callback before this
                    // method returns.
                    ReturnConfigCryo bcc = new ReturnConfigCryo();
                    if (configCryo != null)
                        bcc = configCryo;
                    bcc.CryoTemp = 52;
                    bcc.CryoTime = "902";

                    ReturnConfig bc = new ReturnConfig();
                    if (config != null)
                        bc = config;
                    bc.OvenCry = "OFF";
                    bc.OvenEquil = 2;
                    bc.OvenMax = 350;

                    ReturnMethod bm = new ReturnMethod();
                    if (method != null)
                        bm = method;
                    // Four temperatures and holds but three rates: rate i-1 leads into step i, the
                    // layout ConvertReturnValueToOvenData reads.
                    bm.OvenTemp = new float[] { -99999.9f, 200, 0, 0 };
                    bm.OvenTime = new float[] { 5, 60, 0, 0 };
                    bm.OvenRate = new float[3];

                    ResolveConfigCryo(bcc);
                    ResolveConfig(bc);
                    ResolveMethod(bm);
                }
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
        /// 确认查看进样口
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewInlets(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                CheckConnect();

                // Config gives the injector types, methExt the programmed ramps and method the
                // injector temperatures. Method goes last so the callback comes after the other
                // two.
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethExt(), "查看ParamsMethExt"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsMethod"));

                gcViewItem = OnGCViewItem.INLETS;
                this.onGCView = onGCView;

                if (Test)
                {
                    ReturnConfig bc = new ReturnConfig();
                    if (config != null)
                        bc = config;
                    // Side A is "NONE", so the inlet conversion leaves InletA null and builds PSS
                    // data only for B.
                    bc.Injectors = new string[] { "NONE", "PSSI" };

                    ReturnMethExt bme = new ReturnMethExt();
                    if (methExt != null)
                        bme = methExt;
                    // Three temperatures and holds and two rates per programmed inlet, the same
                    // sizes SetInletPSS writes.
                    bme.InjRate1 = new float[2];
                    bme.InjTemp1 = new float[3];
                    bme.InjTime1 = new float[] { 999, 0, 0 };
                    bme.InjRate2 = new float[2];
                    bme.InjTemp2 = new float[3];
                    bme.InjTime2 = new float[] { 999, 0, 0 };

                    ReturnMethod bm = new ReturnMethod();
                    if (method != null)
                        bm = method;
                    // Both injector temperatures are "OFF", so the converted PSS data for B has
                    // TempOff set.
                    bm.InjTemp = new string[] { "OFF", "OFF" };

                    ResolveConfig(bc);
                    ResolveMethExt(bme);
                    ResolveMethod(bm);
                }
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
        /// 确认查看载气
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewCarrier(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                CheckConnect();

                // Method is not read here. The carrier callback fires from ResolveMethPpc, whose
                // read is queued last after the PPC flag and configuration.
                com.AddCmd(new Cmd(true, proto.HardwarePpcInstalled(), "查看HardwarePpcInstalled"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigPpc(), "查看ParamsConfigPpc"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethPpc(), "查看ParamsMethPpc"));

                gcViewItem = OnGCViewItem.CARRIER;
                this.onGCView = onGCView;

                if (Test)
                {
                    ReturnConfigPpc bcp = new ReturnConfigPpc();
                    if (configPpc != null)
                        bcp = configPpc;
                    bcp.Carrier = new string[] { "OFF", "PFLOW" };
                    bcp.ColDia = new float[] { 320, 320 };
                    bcp.Collen = new float[] { 50, 50 };
                    bcp.Split = new string[] { "NONE", "FLOW" };
                    bcp.Vaccomp = new string[] { "OFF", "OFF" };

                    ReturnMethPpc bmp = new ReturnMethPpc();
                    if (methPpc != null)
                        bmp = methPpc;
                    bmp.InjPress1 = new float[4];
                    bmp.InjPTime1 = new float[] { 999, 999, 999, 999 };
                    bmp.InjPRate1 = new float[3];
                    bmp.InjPress2 = new float[] { 20, 20, 20, 20 };
                    bmp.InjPTime2 = new float[] { 999, 999, 999, 999 };
                    bmp.InjPRate2 = new float[3];
                    bmp.Split = new string[] { "OFF", "0.0" };

                    // The PPC flag is resolved first because ConvertReturnValueToCarrierData
                    // throws while ppcInstalled is null.
                    ResolvePpcInstalled(true);
                    ResolveConfigPpc(bcp);
                    ResolveMethPpc(bmp);
                }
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
        /// 确认查看检测器
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewDetectors(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                CheckConnect();

                // DetectorData needs config, configExt, configPpc and method, and method is queued
                // last so its reply triggers the conversion.
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigExt(), "查看ParamsConfigExt"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigPpc(), "查看ParamsConfigPpc"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsMethod"));

                gcViewItem = OnGCViewItem.DETECTORS;
                this.onGCView = onGCView;

                if (Test)
                {
                    ReturnConfig bc = new ReturnConfig();
                    if (config != null)
                        bc = config;
                    // A is FID and B is "NONE", so ConvertToDetectorBaseData returns data for A
                    // and null for B.
                    bc.Detector = new string[] { "FID", "NONE" };
                    bc.TimeC = new float[] { 200, 200 };
                    bc.AZOff = new string[] { "5.0", "5.0" };
                    bc.Output = new string[] { "INT", "INT" };

                    ReturnConfigExt bce = new ReturnConfigExt();
                    if (configExt != null)
                        bce = configExt;
                    bce.Pmt = new string[] { "OFF", "OFF" };

                    ReturnConfigPpc bcp = new ReturnConfigPpc();
                    if (configPpc != null)
                        bcp = configPpc;
                    // Four gases with zero flows. The FID conversion picks up the AIR and H2
                    // entries by name.
                    bcp.DetGas = new string[] { "AIR", "H2", "HE", "HE" };
                    bcp.DetFlow = new float[4];

                    ReturnMethod bm = new ReturnMethod();
                    if (method != null)
                        bm = method;
                    // A's "250.0" parses to 250. B's "OFF" is never parsed, because B's type
                    // matches no branch.
                    bm.DetTemp = new string[] { "250.0", "OFF" };
                    bm.Range = new int[] { 1, 0 };
                    bm.AutoZero = new string[] { "ON", "ON" };
                    bm.Atten = new int[] { 4, 4 };

                    ResolveConfig(bc);
                    ResolveConfigExt(bce);
                    ResolveConfigPpc(bcp);
                    ResolveMethod(bm);
                }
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
        /// 确认查看事件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewEvent(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                CheckConnect();

                // The valve states are read first and method last. The event conversion needs
                // valve, config, configExt and method.
                com.AddCmd(new Cmd(true, proto.ParamsGetValve(), "查看ParamsValve"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfigExt(), "查看ParamsConfigExt"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsMethod"));

                gcViewItem = OnGCViewItem.EVENT;
                this.onGCView = onGCView;

                if (Test)
                {
                    ReturnConfig bc = new ReturnConfig();
                    if (config != null)
                        bc = config;
                    // Four valve names in config plus two in configExt fill all six valve slots.
                    bc.Valve = new string[] { "VALVE", "SPLIT", "NONE", "NONE" };

                    ReturnConfigExt bce = new ReturnConfigExt();
                    if (configExt != null)
                        bce = configExt;
                    bce.Valve = new string[] { "NONE", "NONE" };

                    string[] valves = new string[] { "OFF", "ON", "OFF", "OFF", "OFF", "OFF" };

                    ReturnMethod bm = new ReturnMethod();
                    if (method != null)
                        bm = method;
                    // 32 rows: one defined event, then 31 END rows. This is the table size
                    // SetGCData writes, and the conversion turns every row, END rows included,
                    // into an EventItem.
                    bm.TimeEvs = new List<string[]>();
                    bm.TimeEvs.Add(new string[] { "0.01", "V1", "OFF" });
                    for (int i = 1; i < 32; i++)
                        bm.TimeEvs.Add(new string[] { "0.00", "END", "0" });

                    ResolveConfig(bc);
                    ResolveConfigExt(bce);
                    ResolveValve(valves);
                    ResolveMethod(bm);
                }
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
        /// 确认查看仪器设置
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        public void ViewChannel(InstruManage instruManage, DelegateGCView onGCView)
        {
            try
            {
                CheckConnect();

                // ChannelData needs both rate and method, and the method reply fires the callback.
                com.AddCmd(new Cmd(true, proto.ParamsGetRate(), "查看ParamsRate"));
                com.AddCmd(new Cmd(true, proto.ParamsGetMethod(), "查看ParamsMethod"));

                gcViewItem = OnGCViewItem.CHANNEL;
                this.onGCView = onGCView;

                if (Test)
                {
                    // ResolveRate stores 25 in rate, but it becomes freq only if freq is still 0
                    // or less.
                    float ra = 25;

                    ReturnMethod bm = new ReturnMethod();
                    if (method != null)
                        bm = method;
                    bm.Output = new string[] { "DET1", "DET2" };

                    ResolveRate(ra);
                    ResolveMethod(bm);
                }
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
        /// 确认设置柱箱
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="ovenData"></param>
        public void SetOven(InstruManage instruManage, OvenData ovenData)
        {
            try
            {
                // Order: connection check, then UI values copied into the cached records, then
                // serialization. If a later frame fails to build, the frames queued before it stay
                // queued.
                CheckConnect();
                SetGCData(ovenData);

                // A protocol setter can return several frames, and all are queued in order: cryo,
                // then config, then method.
                List<byte[]> bytes = proto.ParamsSetConfigCryo(configCryo);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfigCryo"));
                bytes = proto.ParamsSetConfig(config);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfig"));
                bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethod"));


                // Posted right after queueing. This method reads no device reply before reporting
                // success.
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("柱箱"))));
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
        /// 确认设置进样口
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="inletData"></param>
        public void SetInlets(InstruManage instruManage, InletData inletData)
        {
            try
            {
                CheckConnect();
                // Only the inlet sides whose configured type matches the data's subtype (PSSI or
                // CAP) are changed.
                SetGCData(inletData);

                // Config, methExt and method are sent in that order, since SetInletPSS and the CAP
                // branch change methExt and method.
                List<byte[]> bytes = proto.ParamsSetConfig(config);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfig"));
                bytes = proto.ParamsSetMethExt(methExt);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethExt"));
                bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethod"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("进样口"))));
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
        /// 确认设置载气
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="carrierData"></param>
        public void SetCarrier(InstruManage instruManage, CarrierData carrierData)
        {
            try
            {
                CheckConnect();
                // Carrier settings change only when ppcInstalled is true. Otherwise the records
                // are sent unchanged.
                SetGCData(carrierData);

                // Configuration frames are queued before the method frames.
                List<byte[]> bytes = proto.ParamsSetConfigPpc(configPpc);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfigPpc"));
                bytes = proto.ParamsSetMethPpc(methPpc);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethPpc"));
                bytes = proto.ParamsSetMethod(method);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("载气"))));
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
        /// 确认设置检测器
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="detectorData"></param>
        public void SetDetectors(InstruManage instruManage, DetectorData detectorData)
        {
            try
            {
                CheckConnect();
                // Each side is written only when its configured detector type matches the data's
                // subtype.
                SetGCData(detectorData);

                // Detector edits touch config (time constant, offset), configPpc (gas flows) and
                // method (temperature, range, auto-zero, attenuation), so all are sent, plus
                // configExt.
                List<byte[]> bytes = proto.ParamsSetConfig(config);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfig"));
                bytes = proto.ParamsSetConfigExt(configExt);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ConfigExt"));
                bytes = proto.ParamsSetConfigPpc(configPpc);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ConfigPpc"));
                bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置Method"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("检测器"))));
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
        /// 确认设置事件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="eventData"></param>
        public void SetEvent(InstruManage instruManage, EventData eventData)
        {
            try
            {
                CheckConnect();
                // Rebuilds the 32-row event table and the six valve states from the UI data.
                SetGCData(eventData);

                List<byte[]> bytes = proto.ParamsSetConfig(config);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfig"));
                bytes = proto.ParamsSetConfigExt(configExt);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ConfigExt"));
                // The valve states go as one frame, between the configuration frames and the
                // method frames.
                com.AddCmd(new Cmd(true, proto.ParamsSetValve(valve), "设置Valve"));
                bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置Method"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("仪器时间事件"))));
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
        /// 确认设置通道
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="channelData"></param>
        public void SetChannel(InstruManage instruManage, ChannelData channelData)
        {
            try
            {
                CheckConnect();
                // SetGCData stores the UI data rate in the rate field, which the next line sends.
                SetGCData(channelData);

                com.AddCmd(new Cmd(true, proto.ParamsSetRate((float)rate), "设置Rate"));
                List<byte[]> bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置Method"));

                // When the new rate differs from the display frequency, UpdateFreq moves the
                // channels to it, e.g. freq 10 and rate 25 switches both channels to 25.
                float tmp = (float)rate;
                if (freq != tmp)
                {
                    UpdateFreq(instruManage, tmp);
                }

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("通道"))));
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
        /// 确认设置所有气相
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="gcData"></param>
        public void SetAllGC(InstruManage instruManage, GCUCData_Clarus gcData)
        {
            try
            {
                CheckConnect();
                // All six parts go into the cached records before any frame is built. If a later
                // part throws, the earlier parts stay changed in the records and nothing is
                // queued.
                SetGCData(gcData.OvenData);
                SetGCData(gcData.InletData);
                SetGCData(gcData.CarrierData);
                SetGCData(gcData.DetectorData);
                SetGCData(gcData.EventData);
                SetGCData(gcData.ChannelData);

                // Sent in this order: cryo, config, configExt, configPpc, method, methExt,
                // methPpc, then valves and rate.
                List<byte[]> bytes = proto.ParamsSetConfigCryo(configCryo);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfigCryo"));
                bytes = proto.ParamsSetConfig(config);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfig"));
                bytes = proto.ParamsSetConfigExt(configExt);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ConfigExt"));
                bytes = proto.ParamsSetConfigPpc(configPpc);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsConfigPpc"));
                bytes = proto.ParamsSetMethod(method);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethod"));
                bytes = proto.ParamsSetMethExt(methExt);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethExt"));
                bytes = proto.ParamsSetMethPpc(methPpc);
                for (int i = 0; i < bytes.Count; i++)
                    com.AddCmd(new Cmd(true, bytes[i], "设置ParamsMethPpc"));
                bytes = proto.ParamsSetMethod(method);
                com.AddCmd(new Cmd(true, proto.ParamsSetValve(valve), "设置Valve"));
                com.AddCmd(new Cmd(true, proto.ParamsSetRate((float)rate), "设置Rate"));
                // CmdSetUp is queued after every parameter frame.
                com.AddCmd(new Cmd(true, proto.CmdSetUp(), "CmdSetUp"));

                // Same frequency update as SetChannel, based on the rate from the channel data.
                float tmp = (float)rate;
                if (freq != tmp)
                {
                    UpdateFreq(instruManage, tmp);
                }

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置{0}成功", Lang.PS("气相"))));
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
        /// 停止开始GC气相的运行
        /// </summary>
        /// <param name="instruManage">仪器管理</param>
        /// <param name="start">开始true或false</param>
        public void StartStopGC(InstruManage instruManage, bool start)
        {
            try
            {
                CheckConnect();

                if (start)
                {
                    // Starting is allowed only for GC status codes 2 to 5. Any other code, or no
                    // status yet, throws with the current status text, e.g. code 6.
                    if (status == null || (status.GC != 2 && status.GC != 3 && status.GC != 4 && status.GC != 5))
                        throw new Exception(Lang.PS("状态不可开始运行,当前状态为[{0}]", status == null ? Lang.PS("无") : ReturnStatus.GCArray[status.GC]));

                    // Start is queued before uninhibit.
                    com.AddCmd(new Cmd(true, proto.CmdStartStop(true), "CmdStart"));
                    com.AddCmd(new Cmd(true, proto.CmdInhibit(false), "CmdUninhibit"));
                }
                else
                {
                    //如果处于运行中，那么Step到下一阶段，然后Inhibit接受命令
                    if (status != null && (status.GC == 6))
                        com.AddCmd(new Cmd(true, proto.CmdStep(1), "CmdStep"));

                    // Inhibit is queued before stop. Without status code 6, no step command goes
                    // first.
                    com.AddCmd(new Cmd(true, proto.CmdInhibit(true), "CmdInhibit"));
                    com.AddCmd(new Cmd(true, proto.CmdStartStop(false), "CmdStop"));
                }

                //测试模式时启动定时器
                if (Test)
                {
                    // In test mode the timer follows the start or stop, with interval 10000 / freq
                    // ms.
                    signalTmr.Interval = 10000 / freq;
                    signalTmr.Enabled = start;
                }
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
        /// 确认运行GC气相
        /// </summary>
        /// <param name="instruManage"></param>
        public void RunGC(InstruManage instruManage)
        {
            try
            {
                CheckConnect();

                // Logs the trigger flag so traces show whether a run command was sent.
                log.Debug("RunGC sendRunByTrigger=" + sendRunByTrigger);
                // When the last sample frame carried the trigger, ResolveSmplData has already set
                // the flag, so no run command goes out.
                if (!sendRunByTrigger)
                {
                    com.AddCmd(new Cmd(true, proto.CmdRun(), "CmdRun"));
                }
                // The trigger covers this one run only.
                sendRunByTrigger = false;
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
        /// 设置气相的设置值型
        /// </summary>
        /// <param name="data">OvenData，InletData，CarrierData，DetectorData，EventData，ChannelData</param>
        private void SetGCData(object data)
        {
            // Type tests run in order and only the first match applies. The oven branch needs an
            // OvenData_Clarus, because the as-cast gives null for other OvenData types.
            if (data is OvenData)
            {
                OvenData_Clarus ovenData = data as OvenData_Clarus;
                // The cryo record is replaced with a new object, so only CryoTemp and CryoTime
                // come from the UI data.
                configCryo = new ReturnConfigCryo();
                configCryo.CryoTemp = ovenData.CryoCutInTemp;
                // CryoTime is the timeout as text, or "OFF" when the timeout is disabled, e.g. 15
                // becomes "15".
                if (ovenData.IsCryoTimeout) configCryo.CryoTime = string.Concat(ovenData.CryoTimeout); else configCryo.CryoTime = "OFF";
                // The selected coolant index picks the name stored in config.OvenCry, the reverse
                // of the lookup in ConvertReturnValueToOvenData.
                config.OvenCry = ovenData.CryoCoolants[ovenData.CryoCoolant];
                config.OvenEquil = ovenData.EquilTime;
                config.OvenMax = ovenData.MaxTemp;

                // Fixed sizes of four temperatures and holds and three rates. Step i's rate goes
                // to slot i-1, and step 0 has none. E.g. steps (50, hold 2) and (200, rate 10,
                // hold 5) give temp {50,200,0,0}, time {2,5,0,0}, rate {10,0,0}. More than four
                // steps throws IndexOutOfRangeException.
                float[] temp = new float[4];
                float[] time = new float[4];
                float[] rate = new float[3];
                for (int i = 0; i < ovenData.ProgList.Count; i++)
                {
                    temp[i] = ovenData.ProgList[i].Temp;
                    time[i] = ovenData.ProgList[i].Hold;
                    if (i > 0) rate[i - 1] = ovenData.ProgList[i].Rate;
                }
                method.OvenTemp = temp;
                method.OvenTime = time;
                method.OvenRate = rate;
            }
            else if (data is InletData)
            {
                InletData inletData = data as InletData;
                // The configured injector types choose the branch. UI data of a different subtype
                // for that side is ignored.
                string inletA = config.Injectors[0];
                string inletB = config.Injectors[1];
                if (inletA == "PSSI" && inletData.InletA is InletPSSData) SetInletPSS(inletData.InletA as InletPSSData, "A");
                else if (inletA == "CAP" && inletData.InletA is InletCAPData)
                {
                    // A CAP inlet carries only a temperature, stored as text in method.InjTemp.
                    method.InjTemp[0] = string.Concat((inletData.InletA as InletCAPData).Temp);
                }

                if (inletB == "PSSI" && inletData.InletB is InletPSSData) SetInletPSS(inletData.InletB as InletPSSData, "B");
                else if (inletB == "CAP" && inletData.InletB is InletCAPData)
                {
                    method.InjTemp[1] = string.Concat((inletData.InletB as InletCAPData).Temp);
                }
            }
            else if (data is CarrierData)
            {
                CarrierData cd = data as CarrierData;
                // Comparing with true excludes both false and null (no reply yet).
                if (ppcInstalled == true)
                {
                    SetCarrierSet(cd.CarrierA, "A");
                    SetCarrierSet(cd.CarrierB, "B");
                }
            }
            else if (data is DetectorData)
            {
                DetectorData dd = data as DetectorData;
                // Same rule as the inlets: a side changes only when the configured type and the
                // data subtype agree.
                string detA = config.Detector[0];
                string detB = config.Detector[1];
                if (detA == "FID" && (dd.DetectorA is DetectorFIDData)) SetDetectorFID(dd.DetectorA as DetectorFIDData, "A");
                else if (detA == "ECD" && (dd.DetectorA is DetectorECDData)) SetDetectorECD(dd.DetectorA as DetectorECDData, "A");
                else if (detA == "FPD" && (dd.DetectorA is DetectorFPDData)) SetDetectorFPD(dd.DetectorA as DetectorFPDData, "A");

                if (detB == "FID" && (dd.DetectorB is DetectorFIDData)) SetDetectorFID(dd.DetectorB as DetectorFIDData, "B");
                else if (detB == "ECD" && (dd.DetectorB is DetectorECDData)) SetDetectorECD(dd.DetectorB as DetectorECDData, "B");
                else if (detB == "FPD" && (dd.DetectorB is DetectorFPDData)) SetDetectorFPD(dd.DetectorB as DetectorFPDData, "B");
            }
            else if (data is EventData)
            {
                EventData ed = data as EventData;
                // The table always has 32 rows, pre-filled with END rows. Defined events overwrite
                // from the top, so more than 32 events throws.
                List<string[]> timeEvs = new List<string[]>();
                for (int i = 0; i < 32; i++)
                {
                    timeEvs.Add(new string[] { "0.00", "END", "0" });
                }
                for (int i = 0; i < ed.DefindEvents.Count; i++)
                {
                    // Event time as text, name and value, the row layout
                    // ConvertReturnValueToEventData parses back.
                    string[] ss = new string[3] { string.Concat(ed.DefindEvents[i].Time), ed.DefindEvents[i].Event, ed.DefindEvents[i].Value };
                    timeEvs[i] = ss;
                }
                method.TimeEvs = timeEvs;

                // Every valve starts OFF. A slot takes the UI state only when the UI entry names
                // the same valve as the configuration at that slot and has a state.
                valve = new string[] { "OFF", "OFF", "OFF", "OFF", "OFF", "OFF" };
                for (int i = 0; i < config.Valve.Length; i++)
                {
                    if (ed.Valves[i] != null && config.Valve[i] == ed.Valves[i].Valve && ed.Valves[i].On != null)
                        valve[i] = ed.Valves[i].On.Value ? "ON" : "OFF";
                }
                for (int i = 0; i < configExt.Valve.Length; i++)
                {
                    // Extended valves sit at offset 4, after the four config.Valve slots.
                    if (ed.Valves[i + 4] != null && configExt.Valve[i] == ed.Valves[i + 4].Valve && ed.Valves[i + 4].On != null)
                        valve[i + 4] = ed.Valves[i + 4].On.Value ? "ON" : "OFF";
                }
            }
            else if (data is ChannelData)
            {
                //改变通道采集频率后改变绘图框中通道以该频率
                ChannelData ccd = data as ChannelData;
                // Both outputs are fixed to the detector signals, whatever the UI sends.
                method.Output[0] = "DET1";
                method.Output[1] = "DET2";
                // This assigns the rate field. The float[] named rate in the oven branch is local
                // to that block.
                rate = ccd.DataRate;
            }
        }

        /// <summary>
        /// 更改频率
        /// </summary>
        /// <param name="freq">频率</param>
        private void UpdateFreq(InstruManage instruManage, float freq)
        {
            //通道改变采集数据速度
            this.freq = freq;
            //这里一定要更新通道！！！！！！！！
            for (int i = 0; i < channels.Length; i++)
            {
                // The channels must follow the new frequency, or the plotted time axis no longer
                // matches the sample rate.
                channels[i].Freq = freq;
            }
            //这个一定要更新列間隔,以刷新页面显示数据
            if (instruManage.DataSampleUC != null)
                (instruManage.DataSampleUC as DataSampleUC).CdfStart();
        }

        /// <summary>
        /// 信号定时接收(仅测试模式)
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Builds a fixed ASCII frame and feeds it through Resolve as if the device had sent
            // it, so the normal parse, trigger and display path runs.
            byte[] bytes = Encoding.ASCII.GetBytes("DDATA=505470,10,313081,313235,313247,313082,313083,313081,312928,312876,312877,312878,10,268434,268435,268435,268435,268437,268434,268435,268435,268435,268437,\n\rOK\n\r");
            Resolve(new Cmd(bytes, ""));
            count++;

            // Only on the twentieth tick a second fixed frame follows. count is never reset, so
            // this happens once per object.
            if (count == 20)
            {
                bytes = Encoding.ASCII.GetBytes("DDATA=0,10,313081,313235,313247,313082,313083,313081,312928,312876,312877,312878,10,268434,268435,268435,268435,268437,268434,268435,268435,268435,268437,\n\rOK\n\r");
                Resolve(new Cmd(bytes, ""));
            }
        }

        /// <summary>
        /// 清除当前信息
        /// </summary>
        private void ClearCurrInfo()
        {
            // Resets the device records but keeps status, rate and multiChan.
            serialNo = null;
            method = null;
            config = null;
            configCryo = null;
            curr = null;

            methExt = null;
            valve = null;
            configExt = null;

            configPpc = null;
            methPpc = null;
            ppcInstalled = null;
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="cmd"></param>
        private void Resolve(Cmd cmd)
        {
            // Replies are ignored until an instrument manager is attached.
            if (InsManage == null) return;

            byte[] tmp = cmd.Data;

            // A true parse result marks the command with this flag as answered. Parse errors are
            // logged with the raw bytes in hex and swallowed, so one bad frame does not stop the
            // receive path.
            try
            {
                //解析
                if (proto.Resolve(tmp))
                    com.RecResponse(cmd.Flag);
            }
            catch (Exception e)
            {
                log.Error(Util.GetBytesToX2Str(tmp, true) + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 解析序列号
        /// </summary>
        /// <param name="value"></param>
        private void ResolveGscn(string value)
        {
            // The serial reply is the value CheckConnect compares with the protocol's expected
            // serial number.
            serialNo = value;
        }

        /// <summary>
        /// Cryo配置
        /// </summary>
        /// <param name="value"></param>
        private void ResolveConfigCryo(ReturnConfigCryo value)
        {
            configCryo = value;
        }

        /// <summary>
        /// 解析配置
        /// </summary>
        /// <param name="value"></param>
        private void ResolveConfig(ReturnConfig value)
        {
            config = value;
        }

        /// <summary>
        /// 解析PPC配置
        /// </summary>
        /// <param name="value"></param>
        private void ResolveConfigPpc(ReturnConfigPpc value)
        {
            configPpc = value;
        }

        /// <summary>
        /// 解析配置扩展
        /// </summary>
        /// <param name="value"></param>
        private void ResolveConfigExt(ReturnConfigExt value)
        {
            configExt = value;
        }

        /// <summary>
        /// 解析方法
        /// </summary>
        /// <param name="value"></param>
        private void ResolveMethod(ReturnMethod value)
        {
            // With a callback set, this builds data for the waiting oven, inlet, detector, event
            // or channel view. NONE or CARRIER yields null. A converter exception leaves
            // gcViewItem unchanged and reaches the parse catch in Resolve.
            method = value;

            //界面回调
            if (onGCView == null) return;
            object od = null;
            if (gcViewItem == OnGCViewItem.OVEN)
                od = ConvertReturnValueToOvenData();
            else if (gcViewItem == OnGCViewItem.INLETS)
                od = ConvertReturnValueToInletData();
            else if (gcViewItem == OnGCViewItem.DETECTORS)
                od = ConvertReturnValueToDetectorData();
            else if (gcViewItem == OnGCViewItem.EVENT)
                od = ConvertReturnValueToEventData();
            else if (gcViewItem == OnGCViewItem.CHANNEL)
                od = ConvertReturnValueToChannelData();

            // Cleared before the call, so a View started inside the callback keeps its own waiting
            // item.
            gcViewItem = OnGCViewItem.NONE;
            onGCView(od);
        }

        /// <summary>
        /// 解析方法扩展
        /// </summary>
        /// <param name="value"></param>
        private void ResolveMethExt(ReturnMethExt value)
        {
            methExt = value;
        }

        /// <summary>
        /// 解析方法PPC
        /// </summary>
        /// <param name="value"></param>
        private void ResolveMethPpc(ReturnMethPpc value)
        {
            // The carrier view is the only one completed by the PPC method reply. Other waiting
            // items get a null callback and are cleared.
            methPpc = value;

            //界面回调
            if (onGCView == null) return;
            object od = null;
            if (gcViewItem == OnGCViewItem.CARRIER)
                od = ConvertReturnValueToCarrierData();

            gcViewItem = OnGCViewItem.NONE;
            onGCView(od);
        }

        /// <summary>
        /// 解析PPC安装情况
        /// </summary>
        /// <param name="value"></param>
        private void ResolvePpcInstalled(bool value)
        {
            // Any reply, true or false, makes ppcInstalled non-null, which
            // ConvertReturnValueToCarrierData requires.
            ppcInstalled = value;
        }

        /// <summary>
        /// 解析阀门
        /// </summary>
        /// <param name="valves"></param>
        private void ResolveValve(string[] valves)
        {
            // Expected to hold six ON/OFF strings in slot order, as the event conversion indexes
            // up to 4 + configExt.Valve.Length.
            valve = valves;
        }

        /// <summary>
        /// 解析频率
        /// </summary>
        /// <param name="rate"></param>
        private void ResolveRate(float rate)
        {
            // Always stores the rate, but only the first rate (while freq is 0 or less) becomes
            // the display frequency. E.g. freq 0 and a reply of 25 set the channels to 25; freq 25
            // and a reply of 10 store 10 and leave freq at 25.
            this.rate = rate;
            log.Debug("接收到采集频率：" + rate);
            //初始化首次频率，防止开始和上次的频率不符合
            if (freq <= 0)
            {
                log.Debug("首次设置通道采集频率为：" + rate);
                freq = rate;
                //通道改变采集数据速度
                for (int i = 0; i < channels.Length; i++)
                {
                    channels[i].Freq = freq;
                }
            }
        }

        /// <summary>
        /// 解析多通道数据采集
        /// </summary>
        /// <param name="multiChan"></param>
        private void ResolveExtCommMultiChan(bool multiChan)
        {
            this.multiChan = multiChan;
        }

        /// <summary>
        /// 解析当前状态
        /// </summary>
        /// <param name="value"></param>
        private void ResolveCurr(ReturnCurr value)
        {
            // The whole reading record is replaced, and Info shows its values on the next refresh.
            curr = value;
        }

        /// <summary>
        /// 解析状态
        /// </summary>
        /// <param name="value"></param>
        private void ResolveStatus(ReturnStatus value)
        {
            // The whole status record is replaced. StartStopGC reads its GC code.
            status = value;
        }

        /// <summary>
        /// 解析数据采样
        /// </summary>
        /// <param name="trigger">是否有触发</param>
        /// <param name="smplData1">采样数据1</param>
        /// <param name="smplData2">采样数据2（null代表没有第二个样品）</param>
        private void ResolveSmplData(bool trigger, float[] smplData1, float[] smplData2)
        {
            //GC开始分析
            if (trigger)
            {
                // Records that the instrument started the run itself, so the next RunGC sends no
                // run command. Each sampling manager among the channels is triggered once, even
                // when several channels share it.
                sendRunByTrigger = true;
                List<InstruManage> insMgrLst = new List<InstruManage>();
                foreach (WinSignal chnl in Channels)
                    if (chnl.InsManage != null && chnl.InsManage.IsSampling && !insMgrLst.Contains(chnl.InsManage as InstruManage))
                        insMgrLst.Add(chnl.InsManage as InstruManage);

                foreach (InstruManage im in insMgrLst)
                    im.AnalyTrigger();
            }

            // Each sample pair updates both signals and is displayed right away, so a frame of n
            // samples produces n display updates. The second array is indexed with the same
            // positions as the first; where it has no sample the second signal is null.
            for (int i = 0; i < smplData1.Length; i++)
            {
                signals[0].Signal = smplData1[i];
                signals[0].Unit = "mV";
                // E.g. smplData1 of length 3 and smplData2 of length 2 give a null second signal
                // on the third sample.
                signals[1].Signal = smplData2 != null && i < smplData2.Length ? smplData2[i] : (float?)null;
                signals[1].Unit = "mV";
                //显示信号更新
                DisplaySignal(signals, 0);
            }
        }

        /// <summary>
        /// 解析错误
        /// </summary>
        /// <param name="error"></param>
        private void ResolveError(string error)
        {
            // Errors that arrive before a manager is attached are dropped.
            if (InsManage != null)
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("错误") + ":" + error));
        }





        /// <summary>
        /// 方法中获取值转换为OvenData
        /// </summary>
        /// <returns></returns>
        private OvenData ConvertReturnValueToOvenData()
        {
            // Each required record is checked first, with an exception that names the missing one.
            if (config == null) throw new Exception("config=null");
            if (configCryo == null) throw new Exception("configCryo=null");
            if (method == null) throw new Exception("method=null");

            OvenData_Clarus ovenData = new OvenData_Clarus();
            // Defaults to coolant index 0 when config.OvenCry matches none of the names.
            ovenData.CryoCoolant = 0;
            for (int i = 0; i < ovenData.CryoCoolants.Length; i++)
            {
                if (config.OvenCry == ovenData.CryoCoolants[i])
                {
                    ovenData.CryoCoolant = i;
                    break;
                }
            }
            ovenData.EquilTime = config.OvenEquil;
            ovenData.MaxTemp = config.OvenMax;
            ovenData.CryoCutInTemp = configCryo.CryoTemp;
            // "OFF" means no timeout. Any other text must parse as a float, e.g. "15" gives 15.
            ovenData.IsCryoTimeout = configCryo.CryoTime != "OFF";
            if (ovenData.IsCryoTimeout)
                ovenData.CryoTimeout = float.Parse(configCryo.CryoTime);

            ReturnMethod rm = method;
            ovenData.ProgList = new List<ProgTemp>();
            //柱 箱过程温度只有4组(ProgTemp in Clarus = 7组 in Clarity)
            for (int j = 0; j < rm.OvenTime.Length; j++)
            {
                // One step per OvenTime entry. Step 0 gets no rate and step j takes OvenRate[j-1],
                // the reverse of SetGCData. Four entries always give four steps, trailing zero
                // steps included.
                ProgTemp pt = new ProgTemp();
                pt.Hold = rm.OvenTime[j];
                pt.Temp = rm.OvenTemp[j];
                if (j > 0)
                    pt.Rate = rm.OvenRate[j - 1];

                ovenData.ProgList.Add(pt);
            }

            return ovenData;
        }

        /// <summary>
        /// 方法中获取值转换为InletData
        /// </summary>
        /// <returns></returns>
        private InletData ConvertReturnValueToInletData()
        {
            if (config == null) throw new Exception("config=null");
            if (methExt == null) throw new Exception("methExt=null");
            if (method == null) throw new Exception("method=null");

            // An injector type other than PSSI or CAP, e.g. "NONE", leaves that side null.
            InletData inletData = new InletData();
            string inletA = config.Injectors[0];
            string inletB = config.Injectors[1];

            //进样口PSSI
            if (inletA == "PSSI")
                inletData.InletA = ConvertToInletPSSData("A");
            else if (inletA == "CAP")
            {
                InletCAPData inlet = new InletCAPData();
                // "OFF" sets TempOff and skips parsing. Any other text must parse as a float.
                inlet.TempOff = method.InjTemp[0] == "OFF";
                if (!inlet.TempOff)
                    inlet.Temp = float.Parse(method.InjTemp[0]);
                inletData.InletA = inlet;
            }

            if (inletB == "PSSI")
                inletData.InletB = ConvertToInletPSSData("B");
            else if (inletB == "CAP")
            {
                InletCAPData inlet = new InletCAPData();
                inlet.TempOff = method.InjTemp[1] == "OFF";
                if (!inlet.TempOff)
                    inlet.Temp = float.Parse(method.InjTemp[1]);
                inletData.InletB = inlet;
            }

            return inletData;
        }

        /// <summary>
        /// 方法中获取值转换为CarrierData
        /// </summary>
        /// <returns></returns>
        private CarrierData ConvertReturnValueToCarrierData()
        {
            if (configPpc == null) throw new Exception("configPpc=null");
            if (ppcInstalled == null) throw new Exception("ppcInstalled=null");
            if (methPpc == null) throw new Exception("methPpc=null");

            CarrierData carrierData = new CarrierData();
            // Safe to unbox here, because the null case was rejected above.
            carrierData.IsPPCInstalled = (bool)ppcInstalled;
            carrierData.CarrierA = ConvertToCarrierSetData("A");
            carrierData.CarrierB = ConvertToCarrierSetData("B");

            return carrierData;
        }

        /// <summary>
        /// 方法中获取值转换为DetectorData
        /// </summary>
        /// <returns></returns>
        private DetectorData ConvertReturnValueToDetectorData()
        {
            if (config == null) throw new Exception("config=null");
            if (configPpc == null) throw new Exception("configPpc=null");
            if (configExt == null) throw new Exception("configExt=null");
            if (method == null) throw new Exception("method=null");

            // Detector types other than FID, ECD or FPD turn into a null side.
            string detA = config.Detector[0];
            string detB = config.Detector[1];
            DetectorData dd = new DetectorData();
            dd.DetectorA = ConvertToDetectorBaseData(detA, "A");
            dd.DetectorB = ConvertToDetectorBaseData(detB, "B");

            return dd;
        }

        /// <summary>
        /// 方法中获取值转换为EventData
        /// </summary>
        /// <returns></returns>
        private EventData ConvertReturnValueToEventData()
        {
            if (config == null) throw new Exception("config=null");
            if (configExt == null) throw new Exception("configExt=null");
            if (valve == null) throw new Exception("valve=null");
            if (method == null) throw new Exception("method=null");

            EventData eventData = new EventData();
            eventData.DefindEvents = new List<EventItem>();
            // Every table row becomes an EventItem, END rows included, and each time text is
            // parsed as a float.
            for (int i = 0; i < method.TimeEvs.Count; i++)
            {
                EventItem ei = new EventItem();
                ei.Time = float.Parse(method.TimeEvs[i][0]);
                ei.Event = method.TimeEvs[i][1];
                ei.Value = method.TimeEvs[i][2];
                eventData.DefindEvents.Add(ei);
            }

            // Six slots. A slot with no configured valve stays null, e.g. four config valves and
            // one extended valve leave slot 5 null.
            eventData.Valves = new EventValve[6];
            for (int i = 0; i < config.Valve.Length; i++)
            {
                EventValve ev = new EventValve();
                ev.Valve = config.Valve[i];
                // A valve is on only for the exact text "ON".
                ev.On = valve[i] == "ON";
                eventData.Valves[i] = ev;
            }
            for (int i = 0; i < configExt.Valve.Length; i++)
            {
                EventValve ev = new EventValve();
                ev.Valve = configExt.Valve[i];
                ev.On = valve[i + 4] == "ON";
                eventData.Valves[i + 4] = ev;
            }

            return eventData;
        }

        /// <summary>
        /// 方法中获取值转换为仪器设置
        /// </summary>
        /// <returns></returns>
        private ChannelData ConvertReturnValueToChannelData()
        {
            if (rate == null) throw new Exception("rate=null");
            if (method == null) throw new Exception("method=null");

            ChannelData channelData = new ChannelData();
            ReturnMethod rm = method;
            // The mode is always Normal. Only the rate comes from the device.
            channelData.DataRateMode = ChannelData.DataRateModes.Normal;
            channelData.DataRate = (float)rate;

            return channelData;
        }

        /// <summary>
        /// 转换为进样口PSSI数据
        /// </summary>
        /// <param name="AorB">A or B</param>
        /// <returns></returns>
        private InletPSSData ConvertToInletPSSData(string AorB)
        {
            InletPSSData inlet = new InletPSSData();
            // "A" reads index 0 and the 1-suffixed ramp arrays, "B" reads index 1 and the
            // 2-suffixed ones. Any other text returns an object with nothing set.
            if (AorB == "A")
            {
                inlet.TempOff = method.InjTemp[0] == "OFF";
                inlet.ProgList = new List<ProgTemp>();
                // Step i takes rate i-1, so three temperatures and two rates give three steps.
                for (int i = 0; i < methExt.InjTemp1.Length; i++)
                {
                    ProgTemp pt = new ProgTemp();
                    if (i > 0)
                        pt.Rate = methExt.InjRate1[i - 1];
                    pt.Temp = methExt.InjTemp1[i];
                    pt.Hold = methExt.InjTime1[i];
                    inlet.ProgList.Add(pt);
                }
            }
            else if (AorB == "B")
            {
                inlet.TempOff = method.InjTemp[1] == "OFF";
                inlet.ProgList = new List<ProgTemp>();
                for (int i = 0; i < methExt.InjTemp2.Length; i++)
                {
                    ProgTemp pt = new ProgTemp();
                    if (i > 0)
                        pt.Rate = methExt.InjRate2[i - 1];
                    pt.Temp = methExt.InjTemp2[i];
                    pt.Hold = methExt.InjTime2[i];
                    inlet.ProgList.Add(pt);
                }
            }

            return inlet;
        }

        /// <summary>
        /// 转换为载气Carrier
        /// </summary>
        /// <param name="AorB">A or B</param>
        /// <returns></returns>
        private CarrierSetData ConvertToCarrierSetData(string AorB)
        {
            CarrierSetData cs = new CarrierSetData();
            // Any text other than "A" maps to index 1.
            int i = AorB == "A" ? 0 : 1;
            cs.ColumnDiameter = configPpc.ColDia[i];
            cs.ColumnLength = configPpc.Collen[i];
            cs.ColumnVacuumComp = configPpc.Vaccomp[i] == "ON";
            // Split and carrier modes are stored as positions in CarrierData's value tables.
            // Without a match, the field keeps its default.
            for (int j = 0; j < CarrierData.SplitControlModesV.Length; j++)
                if (configPpc.Split[i] == CarrierData.SplitControlModesV[j])
                {
                    cs.SplitControlMode = j;
                    break;
                }
            for (int j = 0; j < CarrierData.ModeControlsV.Length; j++)
                if (configPpc.Carrier[i] == CarrierData.ModeControlsV[j])
                {
                    cs.ModeControl = j;
                    break;
                }
            // Mode 1 reads the split as a flow and mode 2 as a ratio. Other modes leave both
            // unset, as in SetCarrierSet.
            if (cs.SplitControlMode == 1)
                cs.SplitControlFlow = float.Parse(methPpc.Split[i]);
            else if (cs.SplitControlMode == 2)
                cs.SplitControlRatio = float.Parse(methPpc.Split[i]);

            cs.ProgList = new List<ProgTemp>();
            // Carrier pressures go into ProgTemp.Temp. Pressure step j takes rate j-1.
            if (i == 0)
            {
                for (int j = 0; j < methPpc.InjPress1.Length; j++)
                {
                    ProgTemp pt = new ProgTemp();
                    if (j > 0)
                        pt.Rate = methPpc.InjPRate1[j - 1];
                    pt.Temp = methPpc.InjPress1[j];
                    pt.Hold = methPpc.InjPTime1[j];

                    cs.ProgList.Add(pt);
                }
            }
            else
            {
                for (int j = 0; j < methPpc.InjPress2.Length; j++)
                {
                    ProgTemp pt = new ProgTemp();
                    if (j > 0)
                        pt.Rate = methPpc.InjPRate2[j - 1];
                    pt.Temp = methPpc.InjPress2[j];
                    pt.Hold = methPpc.InjPTime2[j];

                    cs.ProgList.Add(pt);
                }
            }

            return cs;
        }

        /// <summary>
        /// 设置进样口PSSI
        /// </summary>
        /// <param name="inlet"></param>
        /// <param name="AorB"></param>
        private void SetInletPSS(InletPSSData inlet, string AorB)
        {
            // Any text other than "A" writes the B arrays.
            int index = AorB == "A" ? 0 : 1;

            // Three temperatures and holds and two rates, matching the extended method layout.
            float[] rates = new float[2];
            float[] temps = new float[3];
            float[] times = new float[3];

            // A list of more than three steps is not copied, so all three arrays stay zero instead
            // of throwing.
            if (inlet.ProgList.Count <= 3)
            {
                for (int i = 0; i < inlet.ProgList.Count; i++)
                {
                    if (i > 0) rates[i - 1] = inlet.ProgList[i].Rate;
                    temps[i] = inlet.ProgList[i].Temp;
                    times[i] = inlet.ProgList[i].Hold;
                }
            }

            if (index == 0)
            {
                methExt.InjRate1 = rates;
                methExt.InjTemp1 = temps;
                methExt.InjTime1 = times;
            }
            else
            {
                methExt.InjRate2 = rates;
                methExt.InjTemp2 = temps;
                methExt.InjTime2 = times;
            }

            // Unless off, the injector temperature is the first ramp temperature as text, e.g. 80
            // gives "80".
            if (inlet.TempOff)
                method.InjTemp[index] = "OFF";
            else
                method.InjTemp[index] = string.Concat(temps[0]);
        }

        /// <summary>
        /// 设置载气
        /// </summary>
        /// <param name="carrier"></param>
        /// <param name="AorB"></param>
        private void SetCarrierSet(CarrierSetData carrier, string AorB)
        {
            // A side with no data is skipped and its records stay unchanged.
            if (carrier == null) return;
            int index = AorB == "A" ? 0 : 1;
            configPpc.ColDia[index] = carrier.ColumnDiameter;
            configPpc.Collen[index] = carrier.ColumnLength;
            configPpc.Vaccomp[index] = carrier.ColumnVacuumComp ? "ON" : "OFF";
            // Mode indexes pick the stored texts from CarrierData's tables. An index outside a
            // table throws.
            configPpc.Split[index] = CarrierData.SplitControlModesV[carrier.SplitControlMode];
            configPpc.Carrier[index] = CarrierData.ModeControlsV[carrier.ModeControl];
            // Other split modes leave methPpc.Split for this side unchanged.
            if (carrier.SplitControlMode == 1)       // split flow
                methPpc.Split[index] = string.Concat(carrier.SplitControlFlow);
            else if (carrier.SplitControlMode == 2)  // split ratio
                methPpc.Split[index] = string.Concat(carrier.SplitControlRatio);

            // Same 4/4/3 layout as the oven program, with pressures taken from ProgTemp.Temp. More
            // than four steps throws IndexOutOfRangeException.
            float[] temp = new float[4];
            float[] time = new float[4];
            float[] rate = new float[3];
            for (int i = 0; i < carrier.ProgList.Count; i++)
            {
                temp[i] = carrier.ProgList[i].Temp;
                time[i] = carrier.ProgList[i].Hold;
                if (i > 0) rate[i - 1] = carrier.ProgList[i].Rate;
            }
            if (index == 0)
            {
                methPpc.InjPRate1 = rate;
                methPpc.InjPTime1 = time;
                methPpc.InjPress1 = temp;
            }
            else
            {
                methPpc.InjPRate2 = rate;
                methPpc.InjPTime2 = time;
                methPpc.InjPress2 = temp;
            }
        }

        /// <summary>
        /// 转换为检测器基本数据
        /// </summary>
        /// <param name="detType">检测器类型(FID, ECD, FPD)</param>
        /// <param name="AorB">A or B</param>
        private DetectorBaseData ConvertToDetectorBaseData(string detType, string AorB)
        {
            // Any text other than "A" reads index 1.
            int index = AorB == "A" ? 0 : 1;
            if (detType == "FID")
            {
                DetectorFIDData dd = new DetectorFIDData();
                // The detector temperature text must parse, so "OFF" for a configured FID throws
                // FormatException.
                dd.Temp = float.Parse(method.DetTemp[index]);
                dd.Range = method.Range[index];
                dd.TimeConstant = config.TimeC[index];
                dd.Autozero = method.AutoZero[index] == "ON";
                // Gas flows are found by gas name, not by detector side, so two FID sides report
                // the same AIR and H2 values.
                for (int i = 0; i < configPpc.DetGas.Length; i++)
                {
                    if (configPpc.DetGas[i] == "AIR")
                        dd.GasesAir = configPpc.DetFlow[i];
                    else if (configPpc.DetGas[i] == "H2")
                        dd.GasesH2 = configPpc.DetFlow[i];
                }
                dd.Attenuation = method.Atten[index];
                dd.Offset = float.Parse(config.AZOff[index]);
                dd.AnalogOutput = config.Output[index];

                return dd;
            }
            else if (detType == "ECD")
            {
                DetectorECDData dd = new DetectorECDData();
                dd.Temp = float.Parse(method.DetTemp[index]);
                dd.Range = method.Range[index];
                dd.TimeConstant = config.TimeC[index];
                dd.Autozero = method.AutoZero[index] == "ON";
                for (int i = 0; i < configPpc.DetGas.Length; i++)
                {
                    // ECD make-up is taken from the N2 entry. Without an N2 entry the field keeps
                    // its default.
                    if (configPpc.DetGas[i] == "N2")
                        dd.GasesMakeUp = configPpc.DetFlow[i];
                }
                dd.Attenuation = method.Atten[index];
                dd.Offset = float.Parse(config.AZOff[index]);
                dd.AnalogOutput = config.Output[index];

                return dd;
            }
            else if (detType == "FPD")
            {
                DetectorFPDData dd = new DetectorFPDData();
                dd.Temp = float.Parse(method.DetTemp[index]);
                // The FPD PMT text from the extended configuration must parse as a float.
                dd.PMT = float.Parse(configExt.Pmt[index]);
                dd.Range = method.Range[index];
                dd.TimeConstant = config.TimeC[index];
                dd.Autozero = (method.AutoZero[index] == "ON");
                for (int i = 0; i < configPpc.DetGas.Length; i++)
                {
                    if (configPpc.DetGas[i] == "H2")
                        dd.GasesH2 = configPpc.DetFlow[i];
                    else if (configPpc.DetGas[i] == "AIR")
                        dd.GasesAir = configPpc.DetFlow[i];
                }
                dd.Attenuation = method.Atten[index];
                dd.Offset = float.Parse(config.AZOff[index]);
                dd.AnalogOutput = config.Output[index];

                return dd;
            }

            // Reached for any other detector type.
            return null;
        }

        /// <summary>
        /// 设置检测器FID
        /// </summary>
        /// <param name="det"></param>
        /// <param name="AorB"></param>
        private void SetDetectorFID(DetectorFIDData det, string AorB)
        {
            int index = AorB == "A" ? 0 : 1;
            // The temperature is stored as text, e.g. 250 becomes "250".
            method.DetTemp[index] = string.Concat(det.Temp);
            method.Range[index] = (int)det.Range;
            config.TimeC[index] = det.TimeConstant;
            method.AutoZero[index] = det.Autozero ? "ON" : "OFF";
            // Flows are written by gas name into shared entries. SetGCData writes side A and then
            // side B, so with two FID detectors B's air and H2 values win.
            for (int i = 0; i < configPpc.DetGas.Length; i++)
            {
                if (configPpc.DetGas[i] == "AIR")
                    configPpc.DetFlow[i] = det.GasesAir;
                else if (configPpc.DetGas[i] == "H2")
                    configPpc.DetFlow[i] = det.GasesH2;
            }
            method.Atten[index] = det.Attenuation;
            config.AZOff[index] = string.Concat(det.Offset);
        }

        /// <summary>
        /// 设置检测器ECD
        /// </summary>
        /// <param name="det"></param>
        /// <param name="AorB"></param>
        private void SetDetectorECD(DetectorECDData det, string AorB)
        {
            int index = AorB == "A" ? 0 : 1;
            method.DetTemp[index] = string.Concat(det.Temp);
            method.Range[index] = (int)det.Range;
            config.TimeC[index] = det.TimeConstant;
            method.AutoZero[index] = det.Autozero ? "ON" : "OFF";
            for (int i = 0; i < configPpc.DetGas.Length; i++)
            {
                // Only N2 entries take the make-up flow. With two ECD sides, the last one written
                // wins.
                if (configPpc.DetGas[i] == "N2")
                    configPpc.DetFlow[i] = det.GasesMakeUp;
            }
            method.Atten[index] = det.Attenuation;
            config.AZOff[index] = string.Concat(det.Offset);
        }

        /// <summary>
        /// 设置检测器FPD
        /// </summary>
        /// <param name="det"></param>
        /// <param name="AorB"></param>
        private void SetDetectorFPD(DetectorFPDData det, string AorB)
        {
            int index = AorB == "A" ? 0 : 1;
            // The FPD writes match the FID ones, including flows shared by gas name. The PMT value
            // is not written here.
            method.DetTemp[index] = string.Concat(det.Temp);
            method.Range[index] = (int)det.Range;
            config.TimeC[index] = det.TimeConstant;
            method.AutoZero[index] = det.Autozero ? "ON" : "OFF";
            for (int i = 0; i < configPpc.DetGas.Length; i++)
            {
                if (configPpc.DetGas[i] == "AIR")
                    configPpc.DetFlow[i] = det.GasesAir;
                else if (configPpc.DetGas[i] == "H2")
                    configPpc.DetFlow[i] = det.GasesH2;
            }
            method.Atten[index] = det.Attenuation;
            config.AZOff[index] = string.Concat(det.Offset);
        }

    }//end class
}//end namespace
