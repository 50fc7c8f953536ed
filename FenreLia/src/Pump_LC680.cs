/*
 * Drives an HPLC-style pump over a queued command link. The constructor registers Resolve as the
 * receive handler and points each protocol parse callback at a private PumpResolve* handler. Each
 * reply is parsed by the protocol, which calls one of those handlers to update cached identity,
 * flow, pressure and unit fields. Control methods validate their input, call the base
 * implementation and queue Cmd objects built by the protocol. OnNoResponseWithFlagCmd and
 * PumpResolveError share cmdErrCount: a failing command is resent up to three times, then an error
 * is logged and the counter resets. In Test mode, fixed values are fed straight to the handlers
 * and a timer keeps raising pressure and flow.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Timers;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SzUtil;
using SelbeRo;
using CyroDor;


namespace FenreLia
{
	/// <summary>
	/// 泵 680
	/// </summary>
	public class Pump_LC680:Pump,Win.IGLPUCPump_LC680,Win.IUCPump_LC680
	{
		 private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set in the constructor with an "as" cast, so it is null unless the protocol passed in is
        /// a Protocol_LC680_Pump.
        /// </summary>
        private Protocol_LC680_Pump proto;

        /// <summary>
        /// The identity and counter fields below are written only by the PumpResolve* handlers.
        /// InitComConn(true) resets them to empty or null, and Attr displays them.
        /// </summary>
        private string machineId;  // 机器识别码
        private string softId;//  软件id号
        private string hardId;  // 硬件id号
        private string snId;  // 机器串行号
        private float? opTime;  // 总运行时间  min

        private int? swCnt;  // 上电开机，关机次数

        /// <summary>
        /// Shared by timeouts and device error replies, and cleared by any OK reply. Values 0, 1
        /// and 2 each cause a resend and an increment, so the fourth consecutive failure logs an
        /// error and resets the counter to 0.
        /// </summary>
        private int cmdErrCount = 0;//命令错误计数

        /// <summary>
        /// Takes the flag of the first timed-out command that has one. Later timeouts do not
        /// overwrite it while it is non-null.
        /// </summary>
        private string noResFlag;//仪器响应超时标记

        /// <summary>
        /// 压力发送定时器
        /// </summary>
        protected Timer sendTmr;

        /// <summary>
        /// Fake reading used only in Test mode. It is reset on every connect or disconnect, and
        /// each signalTmr tick raises it by one.
        /// </summary>
        private int count;

        /// <summary>
        /// Serial number as last reported by the device; it is an empty string after a connect
        /// until the reply arrives.
        /// </summary>
        public string UID { get { return snId; } }
        public float? RunTime { get { return opTime; } }
        public Pump_LC680(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // If the protocol is of another type, proto is null and the callback assignments below
            // throw NullReferenceException, so the constructor requires a Protocol_LC680_Pump.
            proto = protocol as Protocol_LC680_Pump;

            GLPUC = new Win.PumpGLPUC_LC680(this);
            // Routes every received frame to Resolve; no send handler is registered.
            com.AddDataReceivedAndSend(Resolve, null);

            proto.OnPumpResolveError = PumpResolveError;
            proto.OnPumpResolveOk = PumpResolveOk;
            proto.OnPumpResolveFlow = PumpResolveFlow;
            proto.OnPumpResolveHardId = PumpResolveHardId;
            proto.OnPumpResolveMachineId = PumpResolveMachineId;
            proto.OnPumpResolveOpTime = PumpResolveOpTime;
            proto.OnPumpResolvePressKpa = PumpResolvePressKpa;
            proto.OnPumpResolveSnId = PumpResolveSnId;
            proto.OnPumpResolveSoftId = PumpResolveSoftId;
            proto.OnPumpResolveSwCnt = PumpResolveSwCnt;
            proto.OnPumpResolveUnit = PumpResolveUnit;

            comNote = Lang.PS("通讯连上后将停止泵")+"\n"+Lang.PS("请将仪器上泵地址设为1,否则将通讯失败");

            // Pressure poll timer, set to 1000 ms here but left disabled until InitComConn(true)
            // enables it.
            sendTmr = new Timer();
            sendTmr.Elapsed += sendTmr_Elapsed;
            sendTmr.Interval = 1000;
            DefPumpSetData = new SzIDataService.Data.PumpSetData(true, 0, 37, 1, SzUtil.PressUnit.Bar, false);

        }

        /// <summary>
        /// On connect, clears cached identity and queues one read per identity value, plus flow and
        /// pressure unit; the pressure poll then starts. Disconnect only stops the timers. Any
        /// exception is logged, posted to the message log and rethrown to the caller.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);

                if (connect)
                {
                    // Clearing first keeps values from an earlier connection from showing in Attr
                    // if a read now fails.
                    machineId = softId = hardId = snId = "";
                    opTime = null;
                    swCnt = null;
                    com.AddCmd(new Cmd(true, "PumpGetMachineId", proto.PumpGetMachineId(), "读机器识别码"));
                    com.AddCmd(new Cmd(true, "PumpGetSoftId", proto.PumpGetSoftId(), "读软件id号"));
                    com.AddCmd(new Cmd(true, "PumpGetHardId", proto.PumpGetHardId(), "读硬件id号"));
                    com.AddCmd(new Cmd(true, "PumpGetSnId", proto.PumpGetSnId(), "读机器串行码"));
                    com.AddCmd(new Cmd(true, "PumpGetOpTime", proto.PumpGetOpTime(), "读仪器总运行分钟数"));
                    com.AddCmd(new Cmd(true, "PumpGetSwCnt", proto.PumpGetSwCnt(), "读开机次数"));
                    com.AddCmd(new Cmd(true, "PumpGetFlow", proto.PumpGetFlow(), "查看流速"));
                    com.AddCmd(new Cmd(true, "PumpGetUnit", proto.PumpGetUnit(), "查看压力单位"));
                }
                // Set outside the connect branch so that disconnecting also stops the pressure
                // polling.
                sendTmr.Enabled = connect;

                if (Test)
                {
                    signalTmr.Interval = 1000;
                    signalTmr.Enabled = connect;
                    count = 0;
                    if (connect)
                    {
                        // Test mode calls the handlers directly with fixed values, so Attr and the
                        // flow and unit fields are filled without any device reply.
                        PumpResolveMachineId("LC");
                        PumpResolveSoftId("1");
                        PumpResolveHardId("1053");
                        PumpResolveSnId("1941209949");
                        PumpResolveOpTime(28.6f);
                        PumpResolveSwCnt(50);

                        PumpResolveFlow(10f);
                        PumpResolveUnit(PressUnit.Mpa);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                return base.Info;
            }
        }

        /// <summary>
        /// Extends the base attribute list with the cached identity values; opTime and swCnt appear
        /// as null until their replies arrive.
        /// </summary>
        public override List<DictionaryEntry> Attr
        {
            get
            {
                List<DictionaryEntry> attr = base.Attr;
                attr.Add(new DictionaryEntry(Lang.PS("机器识别码"), machineId));
                attr.Add(new DictionaryEntry(Lang.PS("软件id号"),softId));
                attr.Add(new DictionaryEntry(Lang.PS("硬件id号"),hardId));
                attr.Add(new DictionaryEntry(Lang.PS("机器串行码"),snId));
                attr.Add(new DictionaryEntry(Lang.PS("仪器总运行分钟数"),opTime));
                attr.Add(new DictionaryEntry(Lang.PS("开机次数"),swCnt));

                return attr;
            }
        }

        public override void OnNoResponseWithFlagCmd(Cmd cmd)
        {
            try
            {
                // Only the first flagged timeout is remembered, because the null check keeps later
                // flags from replacing it.
                if (noResFlag == null && cmd.Flag != null)
                {
                    noResFlag = cmd.Flag;
                }
                if (cmdErrCount < 3)
                {
                    cmdErrCount++;
                    log.Debug("resend noRes cmd(" + cmdErrCount + ")");
                    // The timed-out command is copied into a new Cmd, and the copy is queued
                    // through the resend path.
                    Cmd c = new Cmd(cmd);
                    com.AddResendCmd(c);
                }
                else if (InsManage != null && cmdErrCount >= 3)
                {
                    cmdErrCount = 0;
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Lang.PS(Name), Lang.PS("仪器没有返回信息") + cmd.Flag));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        #region Ctrl

        /// <summary>
        /// Order matters: validation throws before anything is queued, then the flow write and its
        /// read-back are queued, and the run command follows only when run is true.
        /// </summary>
        public override void SetFlow(float flow, bool run)
        {
            try
            {
                ValidateFlow(flow);
                base.SetFlow(flow, run);
                SetPumpFlow(flow);
                if (run)
                {
                    com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(1), "等度泵运行"));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Converts both limits to kPa, because the limit commands take kPa as ushort. Example: min
        /// 0.5 MPa becomes 500 kPa. Convert.ToUInt16 rounds to the nearest integer and throws
        /// OverflowException for values below 0 or above 65535.
        /// </summary>
        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);
                ValidatePressLimit(min, max, unit);
                float f_min = Util.ConvertPressUnit(min, unit, PressUnit.Kpa);
                float f_max = Util.ConvertPressUnit(max, unit, PressUnit.Kpa);
                
                ushort ush_min = Convert.ToUInt16(f_min);
                ushort ush_max = Convert.ToUInt16(f_max);

                // Compared against the stored limits and unit before they are updated, so a change
                // of unit resends both limits even when their numbers are unchanged.
                if (min != minPress || unit != this.unit)
                {
                    com.AddCmd(new Cmd(true, "PumpSetPressMinKpa", proto.PumpSetPressMinKpa(ush_min), "设置最小压力:" + min + unit + "(" + ush_min + "Kpa" + ")"));
                    minPress = min;
                }

                if (max != maxPress || unit != this.unit)
                {
                    com.AddCmd(new Cmd(true, "PumpSetPressMaxKpa", proto.PumpSetPressMaxKpa(ush_max), "设置最大压力:" + max + unit + "(" + ush_max + "Kpa" + ")"));
                    maxPress = max;
                }

                if (unit != this.unit)
                {
                    byte b_unit;
                    // Device unit codes do not follow the enum order: Bar 0, Atm 1, Psi 2, Mpa 3,
                    // and Kpa or any other value 4.
                    switch (unit)
                    {
                        case PressUnit.Bar:
                            b_unit = 0;
                            break;
                        case PressUnit.Psi:
                            b_unit = 2;
                            break;
                        case PressUnit.Atm:
                            b_unit = 1;
                            break;
                        case PressUnit.Mpa:
                            b_unit = 3;
                            break;
                        case PressUnit.Kpa:
                        default:
                            b_unit = 4;
                            break;
                    }
                    com.AddCmd(new Cmd(true, "PumpSetUnit", proto.PumpSetUnit(b_unit), "设置压力单位:" + unit));
                    // Stored only after the limit checks above have used the old unit.
                    this.unit = unit;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void Run(bool start)
        {
            try
            {
                base.Run(start);
                // State byte 1 runs the pump and 0 stops it; the same command is used with 2 for
                // purge and 3 for gradient.
                byte state = start ? (byte)1 : (byte)0;
                com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(state), start ? "等度泵运行" : "泵停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        #region 清洗泵

        /// <summary>
        /// Queues purge flow, purge time, state 2 and a flow read-back, then arms purgeTmr for the
        /// full purge time. Example: 5 min gives 300000 ms. The (uint) casts are exact because
        /// ValidatePurgeTime accepts only whole minutes.
        /// </summary>
        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                base.PurgeStart(flow, min);
                ValidatePurgeFlow(flow);
                ValidatePurgeTime(min);
                com.AddCmd(new Cmd(true, "PumpSetPurgeFlow", proto.PumpSetPurgeFlow((float)flow), "设置清洗流量:" + flow + " ml/min"));
                com.AddCmd(new Cmd(true, "PumpSetPurgeTime", proto.PumpSetPurgeTime((uint)min), "设置清洗时间:" + (uint)min + " min"));
                com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(2), "泵清洗"));
                com.AddCmd(new Cmd(true, "PumpGetFlow", proto.PumpGetFlow(), "查看流速"));
                purgeTmr.Interval = (int)(min * 60000);
                purgeTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void PurgeStop()
        {
            try
            {
                // The purge timer is disabled first so it cannot fire during the stop sequence.
                purgeTmr.Enabled = false;
                base.PurgeStop();
                com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(0), "泵停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        #endregion

        #region 梯度泵
        /// <summary>
        /// Puts the device in gradient state before base.StartGrad, then steps the gradient with
        /// gradTmr. The interval comes from the INI key lc680_pump_grad_interval and defaults to
        /// 2000 ms when the key cannot be parsed.
        /// </summary>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(3), "梯度泵运行"));
                base.StartGrad(gradEnd);
                gradTmr.Interval = (double)Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("lc680_pump_grad_interval"), 2000d, typeof(double)); 
                gradTmr.Enabled = true;
                log.Debug("梯度定时器开启");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Loads the first program point as the initial pump flow. GP 0 uses the first point of
        /// grad and GP 1 the first point of prog; any other GP value only runs the base method. The
        /// run command is resent only if the pump is already running.
        /// </summary>
        public override void SetInitFlow(int GP)
        {
            try
            {
                base.SetInitFlow(GP);

                if (GP == 0)//等度
                {
                    if (grad == null || grad.Length == 0 || grad[0].Count == 0)
                    {
                        return;
                    }
                    float gflow = grad[0][0].Y;
                    // This pump's flow is its percentage share of the total gradient flow.
                    // Example: total 1.0 ml/min at 40 % gives 0.4 ml/min. grad[1] must have a
                    // first point, because only grad[0] is checked above.
                    float pflow = ((grad[1][0].Y * gflow) / 100);
                    SetPumpFlow(pflow);
                    if (PumpStatus == Status.Run)
                    {
                        com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(1), "泵运行"));
                    }
                }
                else if (GP == 1)//梯度
                {
                    if (prog == null || prog.Count == 0)
                    {
                        return;
                    }
                    float pflow = prog[0].Y;
                    SetPumpFlow(pflow);

                    if (PumpStatus == Status.Run)
                    {
                        com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(1), "泵运行"));
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void SetEndGrad()
        {
            try
            {
                base.SetEndGrad();
                gradTmr.Enabled = false;
                log.Debug("梯度定时器结束");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Each gradient tick applies gflow * gpercents[0] / 100 if the result differs from the
        /// current flow. The step is final when either value is null, or when the next tick would
        /// reach the last point's time. The final step applies the last point's flow, sets
        /// gradEndTime and calls EndGrad.
        /// </summary>
        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            float? cflow = null;
            if (gpercents[0] != null && gflow != null)
            {
                cflow = gflow * gpercents[0] / 100;
                // The look-ahead adds one tick in minutes. Example: 2000 ms is 0.033 min, so at
                // 9.98 min with a last point at 10 min the sum is 10.013, which is not below 10,
                // and the final branch runs.
                if ((GradTimeSpan.TotalMinutes + gradTmr.Interval / 60000) < grad[0][grad[0].Count - 1].X)
                {
                    //控制泵流量
                    if (flow != cflow)
                    {
                        SetPumpFlow((float)cflow);
                    }
                    return;
                }
            }
            float gtime = grad[0][grad[0].Count - 1].X;
            //控制泵流量
            float maxgflow = grad[0][grad[0].Count - 1].Y;
            float maxgper = grad[1][grad[1].Count - 1].Y;
            cflow = maxgper * maxgflow / 100;
            if (flow != cflow)
            {
                SetPumpFlow((float)cflow);
            }
            // gradStartTime must already be set, because .Value on a null nullable throws.
            gradEndTime = gradStartTime.Value.AddMinutes(gtime);
            EndGrad();
        }

        #endregion

        #region 时间程序

        /// <summary>
        /// A non-null flow is an intermediate program step. Null marks the end: the last point's
        /// flow is applied, progEndTime is computed from progStartTime and EndProg is called.
        /// </summary>
        public override void ProgSet(float? flow)
        {
            if (flow != null)
            {
                SetPumpFlow((float)flow);
            }
            else
            {
                float lastTime = prog[prog.Count - 1].X;
                flow = prog[prog.Count - 1].Y;
                SetPumpFlow((float)flow);
                progEndTime = progStartTime.Value.AddMinutes(lastTime);
                EndProg();
            }
        }

        public override void StartProg(int progEnd)
        {
            try
            {
                // Starting the pump first puts its run command in the queue ahead of anything
                // base.StartProg sends.
                if (PumpStatus != Status.Run)//如果泵未在运行，启动泵
                {
                    Run(true);
                }
                base.StartProg(progEnd);
                // Program step interval from the INI key lc680_pump_prog_interval, defaulting to
                // 2000 ms when the key cannot be parsed.
                progTmr.Interval = (double)Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("lc680_pump_prog_interval"), 2000d, typeof(double)); 
                progTmr.Enabled = true;
                log.Debug("时间程序定时器开启");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void SetEndProg()
        {
            try
            {
                base.SetEndProg();
                progTmr.Enabled = false;
                log.Debug("梯度定时器结束");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// 流量补偿
        /// </summary>
        /// <param name="comp">流量补偿值 ml</param>
        public void PumpFlowComp(float comp)
        {
            try
            {
                CheckConnect();
                // The compensation is rounded to three decimals before it is sent and logged.
                // Example: 0.12345 ml becomes 0.123 ml.
                float flow = (float)Math.Round(comp, 3);
                com.AddCmd(new Cmd(true, "PumpSetFlowComp", proto.PumpSetFlowComp(flow), "流量补偿:" + flow + "ml"));
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("流量补偿:{0}", flow + "ml")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 压力清零
        /// </summary>
        public void PumpPressZero()
        {
            try
            {
                CheckConnect();
                // Control code 1 of PumpSetCtrl is the pressure-zero operation, as its command
                // description states.
                com.AddCmd(new Cmd(true, "PumpSetCtrl1", proto.PumpSetCtrl(1), "压力清零"));
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("压力清零")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 泵漏液传感器
        /// </summary>
        /// <param name="open">true:开</param>
        public void PumpLeak(bool open)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(true, "PumpSetLeakState", proto.PumpSetLeakState(open), "漏液传感器：" + (open ? "开" : "关")));
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("漏液传感器:{0}", open ? Lang.PS("开") : Lang.PS("关"))));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Test-mode feed: the same counter is reported as pressure in kPa and as flow in ml/min,
        /// so both climb by one per tick.
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            count++;
            PumpResolvePressKpa(count);
            PumpResolveFlow(count);
        }

        protected void sendTmr_Elapsed(object sender,ElapsedEventArgs e)
        {
            // Pressure read queued on each sendTmr tick; the reply reaches PumpResolvePressKpa
            // through Resolve.
            com.AddCmd(new Cmd(false, proto.PumpGetPressKpa(), "获得压力"));
        }

        /// <summary>
        /// Each flow write is followed by a flow read, so the cached flow reflects what the device
        /// accepted rather than the requested value.
        /// </summary>
        private void SetPumpFlow(float flow)
        {
            com.AddCmd(new Cmd(true, "PumpSetFlow", proto.PumpSetFlow(flow), "设置流速:" + flow + "ml/min"));
            com.AddCmd(new Cmd(true, "PumpGetFlow", proto.PumpGetFlow(), "查看流速"));
        }

        /// <summary>
        /// proto.Resolve parses the frame and fires the matching callback. A true result marks the
        /// command with this flag as answered. Parse exceptions are logged with a hex dump of the
        /// frame and are not passed on to the caller.
        /// </summary>
        private void Resolve(Cmd cmd)
        {
            byte[] data = cmd.Data;
            try
            {
                if (proto.Resolve(data))
                {
                    com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception ex)
            {
                log.Error(Util.GetBytesToX2Str(data, true) + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void PumpResolveError(byte cmd, string error)
        {
            try
            {
                // Error replies are ignored when no flagged command is pending, since there is
                // nothing to resend.
                if (com.FlagCmd == null || com.FlagCmd.Flag == null)
                {
                    return;
                }

                if (cmdErrCount < 3)
                {
                    cmdErrCount++;
                    log.Debug("resend error cmd("+cmdErrCount+"),error is :"+error);
                    // Requeues the pending flagged command itself, whereas the timeout path
                    // requeues a copy.
                    com.AddFlagCmdToResendCmd();
                }
                else if (InsManage != null && cmdErrCount >= 3)
                {
                    cmdErrCount = 0;
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
                }
            }
            catch(Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        private void PumpResolveOk(byte cmd)
        {
            // Any successful reply ends a failure streak, so retries count only consecutive
            // failures.
            cmdErrCount = 0;
        }

        private void PumpResolveFlow(float flow)
        {
            // Rounds through string formatting to three decimals; example: 1.23456 becomes 1.235.
            this.flow = float.Parse(flow.ToString("0.000"));//保留三位小数
        }

        private void PumpResolveHardId(string hardId)
        {
            this.hardId = hardId;
        }

        private void PumpResolveMachineId(string machineId)
        {
            this.machineId = machineId;
        }

        private void PumpResolveOpTime(float opTime)
        {
            this.opTime = opTime;
        }

        private void PumpResolvePressKpa(int pressKpa)
        {
            // The device reports kPa. Pressure is shown in the current unit, so 1500 kPa in MPa
            // is 1.5.
            float cp = Util.ConvertPressUnit(pressKpa, PressUnit.Kpa, unit);
            press = cp;
        }

        private void PumpResolveSnId(string snId)
        {
            this.snId = snId;
        }

        private void PumpResolveSoftId(string softId)
        {
            this.softId = softId;
        }

        private void PumpResolveSwCnt(int count)
        {
            this.swCnt = count;
        }

        /// <summary>
        /// Changing unit also changes how later pressure readings are converted and how
        /// SetPressLimitUnit detects a change of unit.
        /// </summary>
        private void PumpResolveUnit(PressUnit unit)
        {
            this.unit = unit;
        }
               
        #region  Validate

        /// <summary>
        ///命令验证流量补偿
        /// </summary>
        /// <param name="comp">流量补偿值 ml</param>
        public void ValidFlowComp(float comp)
        {
            // Range rules for these checks are held by the protocol; each validator throws instead
            // of returning a result.
            proto.ValidatePumpFlowComp(comp);
        }

        public override void ValidateFlow(float flow)
        {
            proto.ValidatePumpFlow(flow);
        }

        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            proto.ValidatePumpPressLimit(min, max, unit);
        }

        /// <summary>
        ///验证清洗流量
        /// </summary>
        /// <param name="flow">流量 ml/min</param>
        public void ValidatePurgeFlow(float? flow)
        {
            // Checked here because the protocol validator takes a non-nullable float and the cast
            // would throw InvalidOperationException on null.
            if(flow == null)
            {
                throw new Exception(Lang.PS("清洗流量不能为空"));
            }
            proto.ValidatePumpPurgeFlow((float)flow);
        }

        /// <summary>
        ///验证清洗时间
        /// </summary>
        /// <param name="min">时间 min</param>
        public void ValidatePurgeTime(float min)
        {
            // Rejects a fractional purge time. Example: 2.5 gives 25 % 10 = 5, which throws, while
            // 3 gives 30 % 10 = 0, which passes to the protocol's range check.
            if ((min * 10) % 10 != 0)
            {
                throw new Exception(Lang.PS("清洗时间必须为整数"));
            }
            proto.ValidatePumpPurgeTime((uint)min);
        }
        #endregion
	}
}
