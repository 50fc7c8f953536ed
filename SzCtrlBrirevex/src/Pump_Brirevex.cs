/*
 * Controls a pump over the same text protocol as the sampler. Commands go through com.AddCmd, and
 * replies return through Resolve to Protocol_Brirevex.PumpResolve, which calls the handlers wired
 * in the constructor. A one-second timer polls pump status, whose reply updates pressure, flow and
 * status name. Flows are held in the base class's unit but sent as integers scaled by 1000 and
 * labelled ul/min. Pressures are sent in MPa and converted back into the selected unit when read.
 * The item field decides which parameter or counter reply also raises the view callback that
 * ViewPulseReductMode or ViewCirculateCounter registered.
 */
using log4net;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.CtrlUC;
using SelbeRo.Ctrl;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using SelbeRo.Manage;
using SzCtrlBrirevex.Win;

using Timer = System.Timers.Timer;

namespace SzCtrlBrirevex
{
    public class Pump_Brirevex : Pump,IUCPump_Brirevex
    {
        /// <summary>
        /// Which reply should also raise OnUpdateUC; the View methods set it and nothing resets it
        /// to None.
        /// </summary>
        enum UpdateItem
        {
            CirculateCounter,
            PulseReductMode,
            None
        }

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 定义
        private Protocol_Brirevex proto;

        /// <summary>
        /// Status poll, every 1000 ms, enabled while connected.
        /// </summary>
        private Timer sendTmr;
        /// <summary>
        /// One-shot timer that stops the pump one second after connecting.
        /// </summary>
        private Timer initTmr;

        private UpdateItem item = UpdateItem.None;

        //输液泵
        //运行状态
        
        private Protocol_Brirevex.PumpStatus statusCode = Protocol_Brirevex.PumpStatus.Suspend;
        /// <summary>
        /// Last value from a counter reply; stays 0 until ViewCirculateCounter gets an answer.
        /// </summary>
        private long circulateCounter = 0;
        /// <summary>
        /// Refreshed from every parameter reply, not only those asked for by ViewPulseReductMode.
        /// </summary>
        private bool pulseReductModeOn = false;

        #endregion

        public Pump_Brirevex(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // A protocol of any other type gives null, and the handler assignments below then
            // throw NullReferenceException.
            proto = protocol as Protocol_Brirevex;
            com.AddDataReceivedAndSend(Resolve);
            DefPumpSetData = new SzIDataService.Data.PumpSetData(true, 0, 20, 1, PressUnit.Mpa);
            unit = PressUnit.Mpa;
            sendTmr = new System.Timers.Timer();
            sendTmr.Interval = 1000/*ms*/;
            sendTmr.Elapsed += sendTmr_Elapsed;
            initTmr = new System.Timers.Timer();
            initTmr.Elapsed += new System.Timers.ElapsedEventHandler(initTmr_Elapsed);
            // Flow channel frequency follows the poll interval in seconds: 1000 ms gives 1.
            chnlFlow.Freq = (float)(sendTmr.Interval / 1000);

            proto.OnResolvePumpCirculatCounterReturn = ResolvePumpCirculatCounterReturn;
            proto.OnResolvePumpErrorReply = ResolvePumpErrorReply;
            proto.OnResolvePumpOk = ResolvePumpOk;
            proto.OnResolvePumpSetValueReturn = ResolvePumpSetValueReturn;
            proto.OnResolvePumpStatusReturn = ResolvePumpStatusReturn;
        }

        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                // On connect, parameters and status are requested once, and initTmr is armed to
                // send a stop one second later.
                if (connect)
                {
                    initTmr.Interval = 1000;
                    initTmr.Enabled = true;
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpSetValueRequest()), "查看参数"));
                    com.AddCmd(new Cmd(false,Encoding.ASCII.GetBytes(proto.PumpStatusRequest()),"查看状态"));
                }
                // Polling follows the connection: on when connecting, off when disconnecting.
                sendTmr.Enabled = connect;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        

        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> its = base.Info;
                // Status row goes second in the list, right after the first base entry.
                its.Insert(1, new DictionaryEntry(Lang.PS("设备状态"), (statusName != null ? "" + statusName : "")));
                return its;
            }
        }

        /// <summary>
        /// A reply that fails to parse is logged with its hex dump and swallowed, so the exception
        /// does not reach the caller of Resolve.
        /// </summary>
        private void Resolve(Cmd cmd)
        {
            try
            {
                byte[] cutData = cmd.Data;

                proto.PumpResolve(cutData);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data));
                log.Error(e.StackTrace);
            }
        }

        string ResolvePumpStatusReturn(PumpStatusBean bean)
        {
            string s = "";
            // Device pressure arrives in MPa and is kept in the selected unit.
            press =Util.ConvertPressUnit(bean.Press,PressUnit.Mpa,unit);
            // Reverses the ×1000 scaling used when sending, e.g. 1500 becomes 1.5.
            flow = bean.Flow/1000f;
            statusCode = bean.Status;
            statusName = Protocol_Brirevex.ConvertToPumpStatusStr(bean.Status);

            s = bean.ToString();

            return s;
        }

        string ResolvePumpSetValueReturn(PumpParamBean bean)
        {
            string s = "";
            // Limits are stored in the current unit, which SetPressLimitUnit compares against when
            // deciding whether to resend.
            minPress = Util.ConvertPressUnit(bean.MinPressLimit,PressUnit.Mpa,unit);
            maxPress = Util.ConvertPressUnit(bean.MaxPressLimit,PressUnit.Mpa,unit);
            pulseReductModeOn = bean.PulseReductModeOn;

            s = bean.ToString();


            // The view callback fires only while the last View call asked for this value; item
            // stays set, so later parameter replies, such as the one SetPressLimitUnit requests,
            // fire it too.
            if (OnUpdateUC != null && item == UpdateItem.PulseReductMode)
                OnUpdateUC();

            return s;
        }

        string ResolvePumpCirculatCounterReturn(long bean)
        {
            string s = "";
            s = "循环次数" + bean;
            circulateCounter = bean;

            if (OnUpdateUC != null && item == UpdateItem.CirculateCounter)
                OnUpdateUC();
            return s;
        }

        string ResolvePumpOk()
        {
            return "OK";
        }

        string ResolvePumpErrorReply(string bean)
        {
            string s = "";
            s = bean;
            ((InstruManage)InsManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, Lang.PS("错误:{0}",bean)));
            return s;
        }

        void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            com.AddCmd(new Cmd(true, Encoding.ASCII.GetBytes(proto.PumpStatusRequest()),"查看状态"));
        }

        void initTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            initTmr.Enabled = false;
            Run(false);
        }

        #region 方法
        /// <summary>
        /// With both values given, the pump flow is gflow times the first percent: gflow 2.0 and 25
        /// give 0.5. If either is null, the flow comes from the last point of grad[0] as percent
        /// and grad[1] as volume, e.g. 40 and 1.5 give 0.6, and the gradient is ended. A command is
        /// sent only when the result differs from the current flow.
        /// </summary>
        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            float? pflow = gpercents[0] != null && gflow != null ? (gflow * gpercents[0] / 100) : null;
            if (pflow == null)
            {
                float finalPercent = grad[0][grad[0].Count - 1].Y;
                float finalVolume = grad[1][grad[1].Count - 1].Y;

                pflow = finalVolume * finalPercent / 100;
                if (pflow != flow)
                    SetPumpFlow((float)pflow);
                EndGrad();
            }
            else
            {
                if (pflow != flow)
                    SetPumpFlow((float)pflow);
            }
        }

        public override void SetFlow(float flow, bool run)
        {
            try
            {
                base.SetFlow(flow, run);
                SetPumpFlow(flow);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Limits are converted to MPa and validated before sending. The limit command is skipped
        /// when both values and the unit match what is held.
        /// </summary>
        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);
                float minMpa = (float)Util.ConvertPressUnit(min, unit, PressUnit.Mpa);
                float maxMpa = (float)Util.ConvertPressUnit(max, unit, PressUnit.Mpa);
                proto.ValidPumpPressLimit(minMpa, maxMpa);
                if (min != minPress || max != maxPress || unit != this.unit)
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpPressLimitSet(minMpa, maxMpa)), "设置最小压力:" + minMpa + " Mpa,设置最大压力:" + maxMpa + " Mpa"));
                // The unit is switched before the parameter request below, so the minPress and
                // maxPress that reply fills in are converted into the new unit.
                if (unit != this.unit)
                {
                    this.unit = unit;

                }
                // Parameters are always requested again, so the held limits come from the device
                // rather than from the arguments.
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpSetValueRequest()), "查看参数"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void Run(bool start)
        {
            try
            {
                base.Run(start);
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpRun(start)), start ? "运行" : "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// The flow command is sent only when the purge flow differs from the current one, e.g. 0.8
        /// is sent as 800. The pump is then started and purgeTmr armed for min minutes: 2.5 gives
        /// 150000 ms.
        /// </summary>
        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                base.PurgeStart(flow, min);
                if (this.flow != (float)flow)
                {
                    int flowInt = (int)Math.Round((float)(flow * 1000), 0);
                    com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpFlowSet(flowInt)), "设置流速" + flowInt + " ul/min"));
                }
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpRun(true)), "开启"));

                purgeTmr.Interval = (int)(min * 60000);
                purgeTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void PurgeStop()
        {
            try
            {
                // The timer is stopped first so it cannot fire while the purge is being stopped.
                purgeTmr.Enabled = false;
                base.PurgeStop();
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpRun(false)), "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Starts the pump first if it is not running. The base then sets up the gradient, and
        /// gradTmr steps it every 500 ms.
        /// </summary>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                if (PumpStatus != Status.Run)
                    Run(true);
                base.StartGrad(gradEnd);
                gradTmr.Interval = 500;
                gradTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Sends the starting flow before a run. GP 0 uses the first gradient points: 30 percent of
        /// volume 1.5 gives 0.45, sent as 450. GP 1 uses the first prog point as a flow. Either
        /// way, an empty or missing program sends nothing.
        /// </summary>
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            if (GP == 0)
            {
                if (grad == null || grad.Length == 0 || grad[0].Count == 0)
                    return;
                float percent = grad[0][0].Y;
                float bpVolume = grad[1][0].Y;
                float bpVolFlow = bpVolume * percent / 100;
                int bpVolFlowInt = (int)Math.Round((bpVolFlow * 1000d), 0);
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpFlowSet(bpVolFlowInt)), "设置流速" + bpVolFlowInt + " ul/min"));
            }
            else if (GP == 1)
            {
                if (prog == null || prog.Count == 0)
                    return;
                float bpVolFlow = prog[0].Y;
                int bpVolFlowInt = (int)Math.Round((bpVolFlow * 1000d), 0);
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpFlowSet(bpVolFlowInt)), "设置流速" + bpVolFlowInt + " ul/min"));
            }
        }

        /// <summary>
        /// Does nothing unless a gradient is running; otherwise the gradient timer is stopped
        /// before EndGrad so no further step follows.
        /// </summary>
        public override void SetEndGrad()
        {
            try
            {
                if (PumpSStatus != SStatus.RunGrad)
                    return;
                gradTmr.Enabled = false;
                EndGrad();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        

        /// <summary>
        /// Uses the same ×1000 rounding as SetPumpFlow, so the checked value is the one that would
        /// be sent, e.g. 1.2346 checks 1235.
        /// </summary>
        public override void ValidateFlow(float flow)
        {
            proto.ValidPumpFlow((int)Math.Round((float)(flow * 1000), 0));
        }

        /// <summary>
        /// Limits are checked in MPa, the unit the device is sent.
        /// </summary>
        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            proto.ValidPumpPressLimit((float)(Util.ConvertPressUnit(min, unit, PressUnit.Mpa)), (float)(Util.ConvertPressUnit(max, unit, PressUnit.Mpa)));
        }

        #region 个性化方法
        /// <summary>
        /// 获取循环次数
        /// </summary>
        public long CirculateCounter
        {
            get { return circulateCounter; }
        }

        public bool PulseReductModeOn
        {
            get
            {
                return pulseReductModeOn;
            }
        }

        /// <summary>
        /// Registers onUpdateUC and asks for parameters; ResolvePumpSetValueReturn calls it when
        /// the reply arrives.
        /// </summary>
        public void ViewPulseReductMode(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC)
        {

            try
            {
                CheckConnect();
                this.OnUpdateUC = onUpdateUC;
                item = UpdateItem.PulseReductMode;
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpSetValueRequest()), "查看参数"));
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, Lang.PS("查看参数")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Only the command is sent; pulseReductModeOn changes when a later parameter reply reports
        /// the new mode.
        /// </summary>
        public void SetPulseReductMode(bool on)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpPulseReductionModeSet(on)), (on ? "开启" : "关闭") + "脉冲降低模式"));
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, Lang.PS(on ? "开启脉冲降低模式" : "关闭脉冲降低模式")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// The same text from ConvertToPumpResetCodeStr labels the command and the operation log
        /// entry.
        /// </summary>
        public void Reset(Protocol_Brirevex.PumpResetCode pumpResetCode)
        {

            try
            {
                
                CheckConnect();
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpReset(pumpResetCode)),Protocol_Brirevex.ConvertToPumpResetCodeStr(pumpResetCode)));
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, Protocol_Brirevex.ConvertToPumpResetCodeStr(pumpResetCode)));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Registers onUpdateUC and asks for the counter; ResolvePumpCirculatCounterReturn stores
        /// it and calls the callback.
        /// </summary>
        public void ViewCirculateCounter(SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC)
        {

            try
            {
                CheckConnect();
                this.OnUpdateUC = onUpdateUC;
                item = UpdateItem.CirculateCounter;
                com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpCirculatCounterRequest()), "查看循环次数"));
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, Lang.PS("查看循环次数")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Scales the flow by 1000 and rounds to an integer before sending, e.g. 0.3 becomes 300,
        /// matching the ul/min label.
        /// </summary>
        private void SetPumpFlow(float flow)
        {
            int flowInt = (int)Math.Round((float)(flow * 1000), 0);
            com.AddCmd(new Cmd(Encoding.ASCII.GetBytes(proto.PumpFlowSet(flowInt)), "设置流速" + flowInt + " ul/min"));
        }
    }
}
