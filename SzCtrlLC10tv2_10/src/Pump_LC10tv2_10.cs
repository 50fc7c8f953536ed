/*
 * Adapts the shared Pump base class to one instrument protocol. Each operation first calls the
 * base implementation to update shared state, then builds device frames through proto and queues
 * them on com as Cmd objects with a readable label. Flow changes go through SetPumpFlow, which
 * rounds the value, queues a set-flow frame and, if the pump is already running, queues a run
 * frame after it. GradSet and ProgSet apply per-step flows and, once the last point is due, apply
 * the final flow and end the run. Most overrides log, post an error message and rethrow any
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CyroDor;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;
using log4net;
using System.Reflection;
using SelbeRo.CtrlGLPUC;
using SzIDataService.Data;

namespace SzCtrlLC10tv2_10
{
    public class Pump_LC10tv2_10 : Pump
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled with an `as` cast in the constructor, so it is null when the protocol passed in
        /// is of another type; every frame-building call below depends on it.
        /// </summary>
        protected Protocol_LC10tv2_10 proto;

        public Pump_LC10tv2_10(string id, string name, string product, byte hwc, Com com, Protocol protocol,string ctrlUcId)
            : base(id, name, product, hwc, com, protocol,ctrlUcId)
        {
            proto = protocol as Protocol_LC10tv2_10;

            GLPUC = new PumpGLPUC(this);
            DefPumpSetData = new PumpSetData(true, 0f, 40f, 1f, PressUnit.Mpa, false);
            // The connection note tells the user that connecting stops the pump and that the
            // instrument's pump address must be 1.
            comNote = Lang.PS("通讯连上后将停止泵") + "\n" + Lang.PS("请将仪器上泵地址设为1,否则将通讯失败");
        }

        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                // On connect the cached flow is cleared and a stop frame is queued, which is what
                // the note in the constructor warns about.
                if (connect)
                {
                    flow = 0;
                    Run(false);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = base.Info;
                // Drops the pressure row from the base list, matched by its localized key, so this
                // pump shows no pressure reading.
                list.Remove(list.Find(u => (string)u.Key == Lang.PS("压力")));
                return list;
            }
        }
        
        //以下覆写父类方法

        public override void SetFlow(float flow, bool run)
        {
            try
            {
                base.SetFlow(flow, run);
                
                // The base call runs first, then the rounded flow frame is queued; the run
                // argument is acted on only by the base class here.
                SetPumpFlow(flow);
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);
                
                // Validation runs before any conversion, so out-of-range limits throw before any
                // frame is queued.
                proto.ValidatePumpPressLimit(min, max, unit);
                // Both limits are sent to the device in Psi whatever the chosen unit.
                // Convert.ToUInt16 rounds to nearest-even, so 5801.5 becomes 5802, and it throws
                // OverflowException below 0 or above 65535.
                float fminMpa = (float)Util.ConvertPressUnit(min, unit, PressUnit.Psi);
                float fmaxMpa = (float)Util.ConvertPressUnit(max, unit, PressUnit.Psi);
                ushort uminMpa = Convert.ToUInt16(fminMpa);
                ushort umaxMpa = Convert.ToUInt16(fmaxMpa);
                // A limit is resent only when it changed or the unit changed. this.unit is updated
                // last, so both checks still compare against the old unit.
                if (min != minPress || unit != this.unit)
                {
                    com.AddCmd(new Cmd(proto.PumpSetMinPress(hwc, uminMpa),
                        "设置最小压力:" + min + unit 
                        + "(" + uminMpa + "Psi)"));
                    minPress = min;
                }
                if (max != maxPress || unit != this.unit)
                {
                    com.AddCmd(new Cmd(proto.PumpSetMaxPress(hwc, umaxMpa),
                        "设置最大压力:" + max + unit 
                        + "(" + umaxMpa + "Psi)"));
                    maxPress = max;
                }
                if (unit != this.unit)
                {
                    com.AddCmd(new Cmd(proto.PumpSetUnit(hwc, unit),
                        "设置压力单位:" + unit));
                    this.unit = unit;
                }
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void Run(bool start)
        {
            try
            {
                base.Run(start);
                
                // The base state changes first, then a start or stop frame is queued according to
                // start.
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc, start), start ? "开启" : "停止"));
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                base.PurgeStart(flow, min);
                
                com.AddCmd(new Cmd(proto.PumpSetPurge(hwc),
                    "清洗:" + min + " min"));
                // Converts minutes to milliseconds for the purge timer, for example 2.5 min gives
                // 150000 ms.
                purgeTmr.Interval = (int)(min * 60 * 1000);
                purgeTmr.Enabled = true;
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void PurgeStop()
        {
            try
            {
                // The purge timer is disabled before the stop frame is queued.
                purgeTmr.Enabled = false;
                base.PurgeStop();
                
                // Purge is ended by queuing an ordinary stop frame.
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc,false),"停止"));
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void StartGrad(int gradEnd)
        {
            try
            {
                // Starts the pump first, so the flow frames sent during the gradient are each
                // followed by a run frame.
                if (PumpStatus != Status.Run)
                    Run(true);

                base.StartGrad(gradEnd);

                // Tick interval in ms comes from the INI key, with 800 passed to ConvertParseValue
                // as the fallback. GradSet uses the same interval for its look-ahead.
                gradTmr.Interval = (double)Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("lc10tv2.10_pump_grad_interval"), 800, typeof(double));
                gradTmr.Enabled = true;
                log.Debug("梯度定时器开启");
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            
            // GP 0 takes the start flow from the gradient tables, and GP 1 takes it from the time
            // program. Any other value changes only base state.
            if (GP == 0)
            {
                if (grad == null || grad.Length == 0 || grad[0].Count == 0)
                    return;
                // The first Y of grad[0] is a percentage applied to the first Y of grad[1]. For
                // example, 30 and 1.0 give 0.3 ml/min. grad[1] must also have a first point.
                float fstartX = grad[0][0].Y;
                float fstartY = grad[1][0].Y;
                float ffactFlow = fstartY * fstartX / 100f;
                this.flow = (float)Math.Round(ffactFlow, 3);
                com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, flow), 
                    "设置流速:" + flow + "ml/min"));
                if (PumpStatus == Status.Run)
                    com.AddCmd(new Cmd(proto.PumpSetRun(hwc, true), "泵运行"));
            }
            else if (GP == 1)
            {
                if (prog == null || prog.Count == 0)
                    return;
                float ffactFlow = prog[0].Y;
                this.flow = (float)Math.Round(ffactFlow, 3);
                com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, flow),
                    "设置流速:" + flow + "ml/min"));
                if (PumpStatus == Status.Run)
                    com.AddCmd(new Cmd(proto.PumpSetRun(hwc, true), "泵运行"));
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
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            // The step flow is the first percentage applied to the total flow, for example 40 ×
            // 2.0 / 100 = 0.8. It is null if either input is null.
            float? flow = gpercents[0] * gflow / 100;
            // Looks ahead one timer interval. With 800 ms, a step is applied only if elapsed
            // minutes plus 0.0133 are still before the last gradient point's time. Otherwise the
            // final point is applied and the gradient ends.
            if (flow != null && GradTimeSpan.TotalMinutes + (double)gradTmr.Interval / 60 / 1000 < grad[0][grad[0].Count - 1].X)
            {
                // The flow is sent only when it changed, so repeated ticks at the same flow queue
                // nothing.
                if (this.flow != flow)
                    SetPumpFlow((float)flow);
            }
            else
            {
                // Final flow is the last percentage of grad[0] applied to the last flow of
                // grad[1], mirroring the start calculation in SetInitFlow.
                float fendTime = grad[0][grad[0].Count - 1].X;
                float percentB = grad[0][grad[0].Count - 1].Y;
                float flowA = grad[1][grad[1].Count - 1].Y;
                flow = flowA * percentB / 100; 
                if (this.flow != flow)
                    SetPumpFlow((float)flow);
                // The end time is set to the planned end of the gradient, not the moment this tick
                // ran. gradStartTime must have a value here.
                gradEndTime = gradStartTime.Value.AddMinutes(fendTime);
                EndGrad();
            }
        }

        public override void ProgSet(float? flow)
        {
            // A null flow marks the end of the program. A non-null flow is sent on every call,
            // with no change check.
            if (flow != null)
                SetPumpFlow((float)flow);
            else
            {
                // The last program point supplies both the final flow and the planned end offset
                // in minutes from progStartTime.
                float fendTime = prog[prog.Count - 1].X;
                flow = prog[prog.Count - 1].Y;
                SetPumpFlow((float)flow);
                progEndTime = progStartTime.Value.AddMinutes(fendTime);
                EndProg();
            }
        }

        public override void StartProg(int progEnd)
        {
            try
            {
                // As in StartGrad, the pump is started before the program timer is enabled.
                if (PumpStatus != Status.Run)
                    Run(true);

                base.StartProg(progEnd);
                
                progTmr.Enabled = true;
                log.Debug("时间程序定时器开启");
            }
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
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
            catch (System.Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }


        //以下实现父类虚方法

        public override void ValidateFlow(float flow)
        {
            // The flow range rules live in the protocol class. SetFlow's callers can check a value
            // here without queuing anything.
            proto.ValidatePumpFlow(flow);
        }

        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            proto.ValidatePumpPressLimit(min, max, unit);
        }


        //以下为当前类方法
        
        private void SetPumpFlow(float flow)
        {
            // The rounded value is cached in this.flow, so GradSet's change check compares against
            // what was sent. For example, 1.23456 becomes 1.235.
            this.flow = (float)Math.Round(flow, 3);
            com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, this.flow),
                "设置流速:" + this.flow + "ml/min"));
            // A running pump gets a run frame queued after the flow frame, in the same order
            // SetInitFlow uses.
            if (PumpStatus == Status.Run)
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc, true), "泵运行"));
        }
    }
}
