/*
 * Drives the LC501 pump by turning each operation into Protocol_LC501 frames and queuing them on
 * the Com. Public operations call the base Pump first, then queue the device command. Failures are
 * logged, posted to the instrument message log and rethrown. SetFlow and GradSet send flow through
 * SetPumpFlow, which validates, rounds and records it. A gradient run starts its timer in
 * StartGrad, sets flow on each GradSet call and stops the timer in SetEndGrad.
 */
using System;
using System.IO.Ports;
using log4net;
using SzUtil;
using SzIDataService.Data;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SelbeRo.Ctrl;

namespace SzCtrlLC501
{
    public class Pump_LC501 : SelbeRo.Ctrl.Pump
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Protocol_LC501 proto;

        public Pump_LC501(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_LC501;
            // The 0 and 5400 in Psi match the range ValidatePumpPressLimit accepts.
            DefPumpSetData = new PumpSetData(true, 0, 5400, 1, PressUnit.Psi, false);
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
        }

        public override void SetFlow(float flow, bool run)
        {
            try
            {
                base.SetFlow(flow, run);
                // If base.SetFlow throws, nothing is queued.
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

        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);
                proto.ValidatePumpPressLimit(min, max, unit);
                // Convert.ToUInt16 rounds to the nearest whole Psi; the validation above keeps
                // both values within ushort range.
                ushort minVal = Convert.ToUInt16(Util.ConvertPressUnit(min, unit, PressUnit.Psi));
                ushort maxVal = Convert.ToUInt16(Util.ConvertPressUnit(max, unit, PressUnit.Psi));
                // A limit is sent only when its value or the unit has changed since the last call.
                // For example, if the limits were 100–5000 Psi and only the maximum changes, only
                // the maximum command is queued.
                if (min != minPress || (unit != this.unit))
                {
                    com.AddCmd(new Cmd(proto.PumpSetMinPress(hwc, minVal), "设置最小压力:" + min + unit + "(" + minVal + "Psi)"));
                    minPress = min;
                }
                if (max != maxPress || (unit != this.unit))
                {
                    com.AddCmd(new Cmd(proto.PumpSetMaxPress(hwc, maxVal), "设置最大压力:" + max + unit + "(" + maxVal + "Psi)"));
                    maxPress = max;
                }
                // The unit is stored after both comparisons, since each compares against the
                // previous unit.
                this.unit = unit;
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
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc, start), start ? "开启" : "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                base.PurgeStart(flow, min);
                com.AddCmd(new Cmd(proto.PumpSetPurge(hwc), "清洗:" + min + " min"));
                // Purge time is in minutes; 5 min gives a 300000 ms timer. The flow argument
                // reaches only the base class.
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
                // The purge timer is turned off first, and the stop frame is the run command with
                // start false (code 0x06).
                purgeTmr.Enabled = false;
                base.PurgeStop();
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc, false), "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void StartGrad(int gradEnd)
        {
            try
            {
                // Gradients need the pump running, so Run(true) is queued before the timer starts;
                // the timer then ticks every 800 ms.
                if (PumpStatus != Status.Run)
                    Run(true);
                base.StartGrad(gradEnd);
                gradTmr.Interval = 800;
                gradTmr.Enabled = true;
                log.Debug("梯度定时器开启");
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
        /// 设置初始流速
        /// </summary>
        /// <param name="GP">是否梯度模式：0梯度，1流速</param>
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            if (GP == 0)
            {
                // GP 0 uses the first gradient point: grad[0] holds percent and grad[1] holds
                // flow, so 50% of 1.0 ml/min sends 0.5. With no gradient, nothing is sent.
                if (grad == null || grad.Length == 0 || grad[0].Count == 0)
                    return;
                float percent = grad[0][0].Y;
                float flow_ = grad[1][0].Y;
                float realFlow = flow_ * percent / 100f;
                flow = (float)Math.Round(realFlow, 3);
                com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, flow), "设置流速:" + flow + "ml/min"));
                // Run is queued again after the flow only if the pump is already running.
                if (PumpStatus == Status.Run)
                    com.AddCmd(new Cmd(proto.PumpSetRun(hwc, true), "泵运行"));
            }
            else if (GP == 1)
            {
                // GP 1 takes the first program flow directly.
                if (prog == null || prog.Count == 0)
                    return;
                float flow_ = prog[0].Y;
                flow = (float)Math.Round(flow_, 3);
                com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, flow), "设置流速:" + flow + "ml/min"));
                if (PumpStatus == Status.Run)
                    com.AddCmd(new Cmd(proto.PumpSetRun(hwc, true), "泵运行"));
            }
        }

        public override void SetEndGrad()
        {
            try
            {
                gradTmr.Enabled = false;
                log.Debug("梯度定时器结束");
                base.SetEndGrad();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            proto.ValidatePumpPressLimit(min, max, unit);
        }

        public override void ValidateFlow(float flow)
        {
            proto.ValidatePumpFlow(flow);
        }

        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            float? flow_ = null;
            // A null flow or a null first percent leaves flow_ null, which sends control to the
            // final branch below.
            if (gpercents[0] != null && gflow != null)
                flow_ = gflow * gpercents[0] / 100f;

            // The gradient continues while the next tick is before the last point's time. The next
            // tick is the elapsed minutes plus the timer interval (800 ms, about 0.0133 min, from
            // StartGrad). With the last point at 10 min, 9.99 elapsed ends it.
            if (flow_ != null && GradTimeSpan.TotalMinutes + gradTmr.Interval / 60000.0 < grad[0][grad[0].Count - 1].X)
            {
                // A frame is queued only when the flow differs from the current one.
                if (flow_ != flow)
                    SetPumpFlow(flow_.Value);
            }
            else//时间到最后一点时，流速结束
            {
                float lastTime = grad[0][grad[0].Count - 1].X;
                float percent = grad[0][grad[0].Count - 1].Y;
                float flow_1 = grad[1][grad[1].Count - 1].Y;
                flow_ = flow_1 * percent / 100f;
                if (flow_ != flow)
                    SetPumpFlow(flow_.Value);

                // The end time is the start time plus the last point's time, not the actual
                // current time.
                gradEndTime = gradStartTime.Value.AddMinutes(lastTime);
                EndGrad();
            }
        }

        private void SetPumpFlow(float flow)
        {
            proto.ValidatePumpFlow(flow);
            // Rounds to three decimals, e.g. 1.23456 becomes 1.235, which is sent as 1235
            // thousandths.
            this.flow = (float)Math.Round(flow, 3);
            com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, this.flow), "设置流速:" + this.flow + "ml/min"));
        }
    }
}
