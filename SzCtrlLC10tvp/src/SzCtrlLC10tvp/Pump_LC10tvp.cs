/*
 * Controls the LC10tvp pump through the protocol. Flow, pressure limits and unit, run/stop, purge,
 * and gradient or program flow changes become frames queued on com, usually after the base Pump
 * method has run. Flow is always sent in thousandths of ml/min and pressures always in psi,
 * whatever display unit is chosen. The cached flow, minPress, maxPress and unit let repeated
 * settings be skipped. Most public methods log errors, report them to the instrument manager and
 * rethrow.
 */
using log4net;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using System;

namespace SzCtrlLC10tvp
{
    public class Pump_LC10tvp:Pump
    {
        #region 变量和属性
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        SelbeRo.Product.LC10tvp.Protocol_LC10tvp proto;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pump_LC10tvp(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as SelbeRo.Product.LC10tvp.Protocol_LC10tvp;
            // The 0 and 5400 in these defaults match the psi range that ValidatePumpPressLimit
            // accepts.
            this.DefPumpSetData = new SzIDataService.Data.PumpSetData(true, 0, 5400, 1.0f, SzUtil.PressUnit.Psi,false);
        }
        /// <summary>
        /// 设置流速
        /// </summary>
        /// <param name="flow">流速 (单位 ml/min)</param>
        /// <param name="run">是否立即启动 </param>
        public override void SetFlow(float flow, bool run)
        {
            try
            {
                // The base call runs first; if it throws, no flow command is queued.
                base.SetFlow(flow, run);
                SetPumpFlow(flow);
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;
            }

        }
        /// <summary>
        /// 设置泵最小 大压力
        /// </summary>
        /// <param name="min">最小压力</param>
        /// <param name="max">最大压力</param>
        /// <param name="unit">压力单位</param>
        public override void SetPressLimitUnit(float min, float max, SzUtil.PressUnit unit)
        {
            try
            {
                base.SetPressLimitUnit(min, max, unit);

                // Both limits are converted to psi because the frames carry psi regardless of the
                // unit sent later.
                float minpress =(float)SzUtil.Util.ConvertPressUnit(min,  unit, SzUtil.PressUnit.Psi);
                float maxpress = (float)SzUtil.Util.ConvertPressUnit(max, unit, SzUtil.PressUnit.Psi);

                // Convert.ToUInt16 rounds to the nearest integer (ties to even). It throws
                // OverflowException when a value rounds outside 0 to 65535, before the protocol
                // check runs.
                ushort minPress = Convert.ToUInt16(minpress);
                ushort maxPress = Convert.ToUInt16(maxpress);
                // Validation happens before any queueing, so an invalid pair sends neither limit.
                proto.ValidatePumpPressLimit(minPress, maxPress);
                // Compares the requested limit, in the caller's unit, with the cached one. A unit
                // change alone resends both limits because their psi values change.
                if ((min != this.minPress) || (unit != this.unit))
                {
                    com.AddCmd(new Cmd(proto.PumpSetMinPress(hwc, minPress), "设置最小压力:" + min + unit + "(" + minPress + "Psi)"));
                    this.minPress = min;
                }
                if ((max != this.maxPress) || (unit != this.unit))
                {
                    com.AddCmd(new Cmd(proto.PumpSetMaxPress(hwc, maxPress), "设置最大压力:" + max + unit + "(" + maxPress + "Psi)"));
                    this.maxPress = max;
                }
                // The unit is cached last. If it were updated before the limit checks above, a
                // unit-only change would not resend the limits.
                if (unit != this.unit)
                {
                    // Any SzUtil unit other than Bar, Kgf or Mpa maps to the Psi code.
                    SelbeRo.Product.LC10tvp.Protocol_LC10tvp.PressUnit pressUnit = unit == SzUtil.PressUnit.Bar ? SelbeRo.Product.LC10tvp.Protocol_LC10tvp.PressUnit.Bar :
                                unit == SzUtil.PressUnit.Kgf ? SelbeRo.Product.LC10tvp.Protocol_LC10tvp.PressUnit.Kfg :
                                unit == SzUtil.PressUnit.Mpa ? SelbeRo.Product.LC10tvp.Protocol_LC10tvp.PressUnit.Mpa :
                                SelbeRo.Product.LC10tvp.Protocol_LC10tvp.PressUnit.Psi;

                    com.AddCmd(new Cmd(proto.PumpSetUnit(hwc, pressUnit),
                            "设置压力单位:" + unit));
                    this.unit = unit;
                }
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 泵启动停止 
        /// 只有启动后，信号曲线才能生成(setflow方法)
        /// </summary>
        public override void Run(bool start)
        {
            try
            {
                base.Run(start);
                // Start sends 1 and stop sends 0 on command 52.
                com.AddCmd(new Cmd(proto.PumpSetRun(hwc, start), start?"开启":"停止"));
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 清洗开始 自动延时单位为 分
        /// </summary>
        /// <param name="flow">清洗时需要强制切换的流速，为null是不进行切换</param>
        /// <param name="min">清洗时间</param>
        public override void PurgeStart(float? flow, float min)
        {
            try
            {
                base.PurgeStart(flow, min);
                // Purge is value 2 on the run command. The flow argument only reaches the base
                // call; no flow frame is sent here.
                com.AddCmd(new Cmd(this.proto.PumpSetPurge(this.hwc), "清洗:" + min + " min"));
                // Minutes are converted to milliseconds, so 5 min gives 300000.
                purgeTmr.Interval = (int)(min * 1000 * 60);
                purgeTmr.Enabled = true;

            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 停止清洗
        /// </summary>
        public override void PurgeStop()
        {
            try
            {
                // The timer is disabled before the stop is sent.
                this.purgeTmr.Enabled = false;
                base.PurgeStop();
                // Purge shares command 52, so sending run value 0 ends it.
                com.AddCmd(new Cmd(this.proto.PumpSetRun(this.hwc, false), "停止清洗"));
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }

        /// <summary>
        /// 设置初始流速
        /// </summary>
        /// <param name="GP"></param>
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            // GP 0 takes the gradient path and GP 1 the program path. Any other value gets only
            // the base behaviour.
            if (GP == 0)  //梯度
            {
                if ((grad == null) || (grad.Length == 0) || (grad[0].Count == 0))
                    return;
                // The first Y of grad[0] is read as a percentage of the first Y of grad[1]; for
                // example, 50 and 2.0 give 1.0 ml/min.
                float f = (grad[0][0].Y / 100) * grad[1][0].Y;
                if (f != this.flow)
                    SetPumpFlow((float)f);
            }
            else if (GP == 1)  //程序
            {
                if ((prog == null) || (prog.Count == 0))
                    return;
                float f = prog[0].Y;
                // Rounding to 3 decimals matches the 0.001 ml/min step of the ×1000 encoding; for
                // example, 1.23456 becomes 1.235.
                f = (float)Math.Round(f, 3);
                if (f != this.flow)
                    SetPumpFlow((float)f);
            }
        }
        /// <summary>
        /// 停止梯度
        /// </summary>
        public override void SetEndGrad()
        {
            try
            {
                // The gradient timer stops before the base class ends the gradient.
                gradTmr.Enabled = false;
                base.SetEndGrad();
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;
            }
        }
        /// <summary>
        /// 启用梯度
        /// </summary>
        /// <param name="gradEnd">梯度结束时间 单位(s)</param>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                base.StartGrad(gradEnd);
                // The timer ticks every 500 ms. gradEnd is only passed to the base class.
                gradTmr.Interval = 500;
                gradTmr.Enabled = true;
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 梯度设置
        /// </summary>
        /// <param name="gflow"></param>
        /// <param name="gpercents"></param>
        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            // Only gpercents[0] is read, so the array needs at least one element. For example,
            // gflow 2.0 and gpercents[0] 30 give 0.6 ml/min; if either is null, f is null.
            float? f = (gpercents[0] != null) && (gflow != null) ? (gflow * gpercents[0] / 100) : null;
            if (f != null)
            {
                if (f != flow)
                    SetPumpFlow((float)f);
            }
            else //没有流速结束梯度
            {
                // A step with no resulting flow ends the gradient through the base class.
                base.EndGrad();
            }
        }
        /// <summary>
        /// 验证流速
        /// </summary>
        /// <param name="flow"></param>
        public override void ValidateFlow(float flow)
        {
            proto.ValidatePumpFlow(flow);
        }
        /// <summary>
        /// 验证压力
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="unit"></param>
        public override void ValidatePressLimit(float min, float max, SzUtil.PressUnit unit)
        {
            // Uses the same conversion and rounding as SetPressLimitUnit, so this check agrees
            // with what would be sent.
            float minpress = (float)SzUtil.Util.ConvertPressUnit(min, unit, SzUtil.PressUnit.Psi);
            float maxpress = (float)SzUtil.Util.ConvertPressUnit(max, unit, SzUtil.PressUnit.Psi);

            ushort minPress = Convert.ToUInt16(minpress);
            ushort maxPress = Convert.ToUInt16(maxpress);
            proto.ValidatePumpPressLimit(minPress, maxPress);
        }
        /// <summary>
        /// 设置泵的流速
        /// </summary>
        /// <param name="flow"></param>
        void SetPumpFlow(float flow)
        {
            // Validation before scaling keeps the scaled value at or below 9999.
            this.proto.ValidatePumpFlow(flow);
            // Scales to thousandths of ml/min, so 0.5 becomes 500.
            com.AddCmd(new Cmd(proto.PumpSetFlow(hwc, Convert.ToUInt16(flow * 1000)), "设置流速" + flow + "ml/min"));
            // The cache is updated only after the frame is queued.
            this.flow = flow;
        }

    }
}
