/*
 * Overrides run control and gradient start for a pump built on the LC10tv2_10 base. Run sets the
 * status, adds up run seconds and passes a start or stop command to the port. StartGrad starts the
 * pump if it is not already running, marks the gradient state and arms the base class's gradient
 * timer. Both methods log through InsManage and rethrow after logging an error.
 */
using log4net;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Reflection;

namespace SzCtrlLC10tv2_10.App.STI
{
    public class Pump_STI : Pump_LC10tv2_10
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public Pump_STI(string id, string name, string product, byte hwc, Com com, Protocol protocol,
            string ctrlUcId) :
            base(id, name, product, hwc, com, protocol,  ctrlUcId)
        { }

        public override void Run(bool start)
        {
            try
            {
                CheckConnect();
                // The status and sub-status change before the command is handed to the port, so
                // they already reflect the request when AddCmd runs.
                this.status = start ? Status.Run : Status.Stop;
                this.sstatus = SStatus.None;
                if (start) runStartTime = DateTime.Now;
                else{
                    // On stop, the elapsed time since the recorded start is added to runSec, only
                    // if a start time exists. For example, starting and then stopping 30 s later
                    // adds 30.
                    if (runStartTime.HasValue)
                        runSec += (DateTime.Now - runStartTime.Value).TotalSeconds;
                }
                this.com.AddCmd(new Cmd(this.proto.PumpSetRun(this.hwc, start), start ? "开启" : "停止"));
                (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name,
                    start ? Lang.PS("运行") : Lang.PS("停止")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                // Rethrown after the error is logged and reported, so the caller still sees the
                // failure.
                throw e;
            }
        }

        public override void StartGrad(int gradEnd)
        {
            try
            {
                CheckConnect();
                // Run(true) is skipped when the pump is already running, so runStartTime is not
                // reset partway through a run.
                if (PumpStatus != Status.Run) Run(true);
                sstatus = SStatus.RunGrad;
                gradStartTime = DateTime.Now;
                gradEndTime = null;
                // 记录程序结束不恢复到哪个状态0:保持当前 1:初始值 
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("开始梯度程序,结束时:{0}", gradEnd == 0 ? Lang.PS("保持当前") : gradEnd == 1 ? Lang.PS("初始值") : Lang.PS("停止泵")))); // 此处不要改
                // Values other than 0 and 1 take the stop-pump wording in the message above.
                gradOrProgEnd = gradEnd;
                gradHoldStartTime = null;
                // Hold timing is cleared so a hold from an earlier program does not carry over.
                // The gradient timer then ticks every 800 ms.
                gradHoldTimeSpan = new TimeSpan();
                gradTmr.Interval = 800;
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
    }
}
