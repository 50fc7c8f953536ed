/*
 * Drives one pump over the shared serial link. The hardware channel chosen in the constructor
 * (0xc0 or 0xc1) decides which protocol status callback feeds ResolvePumpStatus, which copies the
 * reported flow, pressure and status name into the cached fields. Control methods call the base
 * first, then queue protocol commands, and flow changes go through SetPumpFlow, which validates
 * and skips commands when the flow is unchanged. For gradients, StartGrad arms gradTmr with an
 * interval read from the configuration. GradSet then turns total flow and percentage into this
 * pump's flow and ends the gradient once the next tick would pass the last time point.
 */
using System;
using System.Collections.Generic;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.CtrlGLPUC;
using SelbeRo;
using SzUtil;
using log4net;
using System.Reflection;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using SzIDataService.Data;

namespace SzCtrlWelnoVel
{
    /// <summary>
    /// Pump driver for the WelnoVel protocol. Commands are queued on the shared serial link, and
    /// status replies come back through the protocol's per-channel callbacks.
    /// </summary>
    public class Pump_WelnoVel : Pump
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        Protocol_WelnoVel proto;
        public Pump_WelnoVel(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_WelnoVel;
            com.AddDataReceivedAndSend(Resolve, null);
            GLPUC = new PumpGLPUC(this);
            DefPumpSetData = new PumpSetData(true, 0, 40, 1, PressUnit.Mpa, false);
            // Any other channel registers no status callback, so device replies never update flow
            // or pressure for that pump.
            if (hwc == 0xc0)
            {
                proto.OnResolvePumpAStatus = ResolvePumpStatus;
            }
            else if (hwc == 0xc1)
            {
                proto.OnResolvePumpBStatus = ResolvePumpStatus;
            }
        }


        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                if (connect)
                {
                    // The cached flow is zeroed and a stop command is queued on every connect, so
                    // the pump never carries an old run state into a new session.
                    this.flow = 0;
                    this.Run(false);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 去除压力属性
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                var lst = base.Info;
                // The pressure entry is removed from the base list by matching its localized key.
                lst.Remove(lst.Find(u => (string)u.Key == Lang.PS("压力")));
                return lst;
            }
        }
        public override void SetFlow(float flow, bool run)
        {
            try
            {
                base.SetFlow(flow, run);
                // The base call runs first; the device command then goes through the change check
                // in SetPumpFlow.
                SetPumpFlow(flow);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);
                float pmin = 0, pmax = 0;
                proto.ValidatePress(min, max, unit);
                // Limits are converted to MPa and scaled by 1000 into kPa, e.g. 40 MPa becomes
                // 40000 kPa.
                pmin = (float)Util.ConvertPressUnit(min, unit, PressUnit.Mpa) * 1000;
                pmax = (float)Util.ConvertPressUnit(max, unit, PressUnit.Mpa) * 1000;
                // The comparison uses the original values and unit, so a request equal to the
                // cached limits queues nothing; validation has already run by then.
                if (this.minPress == min && this.maxPress == max && this.unit == unit) return;

                // Mode 3 with a flow of 0 carries only the pressure limits in the shared
                // limit/flow command.
                com.AddCmd(new Cmd(proto.SetPumpPressLimitFlow(hwc, 3, pmin, pmax, 0), "设置压力上下限(" + pmin + "kpa," + pmax + "kpa)"));
                this.minPress = min;
                this.maxPress = max;
                this.unit = unit;

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void Run(bool start)
        {
            try
            {
                base.Run(start);
                if (start)
                    com.AddCmd(new Cmd(proto.PumpActivity(hwc, 4), "开启"));
                else
                    com.AddCmd(new Cmd(proto.PumpActivity(hwc, 0), "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                // A null flow is treated as 0 before it reaches the base class or the command.
                if (flow == null) flow = 0;
                base.PurgeStart(flow, min);
                // Flow is in ml/min; the log text shows it in µl/min, e.g. 1.5 becomes 1500.
                com.AddCmd(new Cmd(proto.PumpActivity(hwc, 3, flow.Value, min), "清洗:流速" + (float?)(flow * 1000) + "ul/min 时间" + min + " min"));
                // Minutes become milliseconds, e.g. 2.5 min gives 150000 ms.
                this.purgeTmr.Interval = (int)(min * 60 * 1000);
                this.purgeTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }

        }

        public override void PurgeStop()
        {
            try
            {
                // The purge timer is disabled before the base stop runs, so it cannot fire again
                // during the stop.
                purgeTmr.Enabled = false;
                base.PurgeStop();

                com.AddCmd(new Cmd(proto.PumpActivity(hwc, 0), "停止"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void StartGrad(int gradEnd)
        {
            try
            {
                // The pump is started only if it is not already running, so a gradient never
                // begins on a stopped pump.
                if (this.PumpStatus != Pump.Status.Run)
                    Run(true);

                base.StartGrad(gradEnd);
                // The tick interval is read from the welnovel_pump_grad_interval setting as a
                // double, with 800 passed as the default.
                gradTmr.Interval = (double)Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("welnovel_pump_grad_interval"), 800, typeof(double));

                gradTmr.Enabled = true;
                log.Debug("梯度定时器开启");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }

        }
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            if (GP == 0)
            {
                // grad[1] must also hold a first row, because only grad and grad[0] are checked.
                if (grad == null || grad.Length == 0 || grad[0].Count == 0) return;
                float x0 = grad[0][0].Y;
                float y0 = grad[1][0].Y;
                //Pump 只计算初始值
                float y = (float)((float)y0 * x0 / 100);
                // SetPumpFlow runs before flow is assigned, so its change check compares against
                // the old cached flow.
                this.SetPumpFlow((float)Math.Round(y, 3));
                flow = (float)Math.Round(y, 3);
                if (this.PumpStatus == Pump.Status.Run)
                    com.AddCmd(new Cmd(proto.PumpActivity(hwc, 4), "泵开启"));

                log.Debug(Lang.Str("x梯度y=", y) + x0);
            }
            else if (GP == 1)
            {
                if (prog == null || prog.Count == 0) return;
                float x0 = prog[0].Y;
                // In programme mode the first Y value is used directly as the flow, rounded to
                // three decimals.
                this.SetPumpFlow((float)Math.Round(x0, 3));
                flow = (float)Math.Round(x0, 3);
                if (this.PumpStatus == Pump.Status.Run)
                    com.AddCmd(new Cmd(proto.PumpActivity(hwc, 4), "泵开启"));
                log.Debug(Lang.Str("程序") + x0);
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

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }

        }
        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            // Flow is the total times the first percentage over 100, e.g. 2.0 and 25 give 0.5; a
            // null in either input gives null, which leads to the end branch.
            float? flow = gpercents[0] == null || gflow == null ? null : (float?)(gflow * gpercents[0] / 100);
            // Continues while elapsed minutes plus one tick still fall before the last time point,
            // e.g. an 800 ms tick adds about 0.0133 min, so with a last X of 30 the end branch is
            // taken from about 29.987 min.
            if (flow != null && GradTimeSpan.TotalMinutes + gradTmr.Interval / 60000 < grad[0][grad[0].Count - 1].X)
            {
                if (this.flow != flow)
                    this.SetPumpFlow((float)flow);
            }
            else
            {
                float x1 = grad[0][grad[0].Count - 1].X;
                float x2 = grad[0][grad[0].Count - 1].Y;
                float y2 = grad[1][grad[1].Count - 1].Y;
                //Pump 只计算初始值
                flow = (float?)(y2 * x2 / 100);
                if (this.flow != flow)
                    this.SetPumpFlow((float)flow);

                // gradStartTime must be set here; the end time is the start plus the last time
                // point in minutes.
                this.gradEndTime = this.gradStartTime.Value.AddMinutes(x1);
                EndGrad();
            }
        }

        public string ResolvePumpStatus(PumpStatus pumpStatus)
        {
            // Replies overwrite the cached flow, so SetPumpFlow's change check compares against
            // the flow last reported by the device.
            this.flow = pumpStatus.Flow;
            this.press = pumpStatus.Press;

            this.statusName = pumpStatus.StatusName;

            return pumpStatus.ToString();
        }

        public override void ValidateFlow(float flow)
        {
            proto.ValidateFlow(flow);
        }

        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            proto.ValidatePress(min, max, unit);
        }


        /// <summary>
        /// Parse errors are logged with a hex dump of the frame and swallowed, so the receive
        /// handler keeps running.
        /// </summary>
        void Resolve(Cmd cmd)
        {
            try
            {
                byte[] data = cmd.Data;
                proto.Resolve(data);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }

        }
        void SetPumpFlow(float flow)
        {
            // Validation comes first, so if it throws nothing is queued.
            ValidateFlow(flow);
            if (flow != this.flow)
                com.AddCmd(new Cmd(proto.SetPumpPressLimitFlow(hwc, 1, 0, 0, flow), "设置流速:" + flow + "ml/min"));
        }



    }
}
