/*
 * Drives a four-valve low-pressure gradient pump through a serial link, keeping a local copy of
 * the valve shares and exchanging commands through the protocol object. The constructor hooks
 * Resolve onto the link; Resolve lets the protocol parse each reply, which then calls back into
 * PumpResolveLowGrad, PumpResolveError or PumpResolveOk. StartGrad sends the first gradient point
 * and starts a timer that works out the B–D shares at the elapsed minute and sends them when they
 * change. Once the program passes its last time point, the timer sets the final point and ends the
 * gradient. The no-reply and device-error paths share one retry counter, which any good reply
 * clears.
 */
namespace FenreLia
{
    using log4net;
    using Newtonsoft.Json;
    using FenreLia.Win;
    using SzIDataService.Data;
    using CyroDor;
    using SelbeRo.Communicate;
    using SelbeRo.Common;
    using SelbeRo.Ctrl;
    using SzUtil;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Timers;
    using System.Windows.Forms;

    /// <summary>
    /// 低压梯度泵
    /// </summary>
    public class QPumpGrad_LC680 : QPumpGrad
    {
        /// <summary>
        /// Marks which query's answer should refresh the bound control; only SetValve sets it to
        /// Valve.
        /// </summary>
        enum UpdateItem
        {
            Valve,
            None
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Same object as the protocol passed to the base class, cast so the pump-specific builders
        /// and callbacks can be used.
        /// </summary>
        private Protocol_LC680_Pump proto;

        /// <summary>
        /// Checked in PumpResolveLowGrad, so a valve reply refreshes the view only after SetValve
        /// has asked for it.
        /// </summary>
        private UpdateItem item = UpdateItem.None;

        /// <summary>
        /// 梯度定时器
        /// </summary>
        private System.Timers.Timer gradTmr;

        /// <summary>
        /// 连续错误总数
        /// </summary>
        private int cmdErrCount;

        /// <summary>
        /// 没有返回的命令标示
        /// </summary>
        private string noResFlag;
        /// <summary>
        /// 防止无效情况
        /// </summary>
        private float?[] valves;

        /// <summary>
        /// 是否显示4个阀
        /// </summary>
        private bool show4Valves;
        /// <summary>
        /// 是否梯度功能
        /// </summary>
        private bool gradLiner;

        /// <summary>
        /// QPumpGrad_LC680 构造函数
        /// </summary>
        /// <param name="id">
        /// </param>
        /// <param name="name">
        /// </param>
        /// <param name="product">
        /// </param>
        /// <param name="hwc">
        /// </param>
        /// <param name="com">
        /// </param>
        /// <param name="protocol">
        /// </param>
        /// <param name="ctrlUcId">
        /// </param>
        public QPumpGrad_LC680(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol must be set before the callbacks below are assigned through it.
            this.proto = protocol as Protocol_LC680_Pump;
            // Every frame the link receives goes to Resolve, which answers for commands this pump
            // sent.
            com.AddDataReceivedAndSend(Resolve, null);
            this.proto.OnPumpResolveLowGrad = PumpResolveLowGrad;
            this.proto.OnPumpResolveError = PumpResolveError;
            this.proto.OnPumpResolveOk = PumpResolveOk;
            this.gradTmr = new System.Timers.Timer();
            this.gradTmr.Elapsed += this.gradTmr_Elapsed;
            this.ViewDetailForm = new QPumpGradInfoForm() { Ctrl = this };

            // One share per valve, indexed A–D. Index 0 is the remainder share, and indexes 1–3
            // are Sv1–Sv3. Null means the share is not known yet.
            valves = new float?[4];
        }

        /// <summary>
        /// 初始化com连接
        /// </summary>
        /// <param name="connect">
        /// true=连接
        /// </param>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);

                //停止
                com.AddCmd(new Cmd(true, "PumpSetPumpState", proto.PumpSetPumpState(0), "梯度停止"));
                // Stop is queued ahead of the valve query, so the reported valve reflects the
                // stopped pump.
                com.AddCmd(new Cmd(true, "PumpGetLowGrad", proto.PumpGetLowGrad(),"查看阀"));

                // Clears the known shares and switches Info back to one valve letter until a
                // gradient sets all four shares again.
                valves = new float?[4];
                show4Valves = false;

                if (Test)
                {
                    // In Test mode there is no device reply, so a report of valve 2 (index 1,
                    // shown as B) is simulated.
                    PumpResolveLowGrad(2);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 泵简要信息
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = new List<DictionaryEntry>();

                list.Add(new DictionaryEntry(Lang.PS("梯度程序"), this.GradTimeSpan.TotalMinutes.ToString("N2") + "min"));
                if (!show4Valves)
                {
                    // The valve index maps to a letter by adding 65: 0 gives A and 3 gives D. An
                    // index of -1 or lower shows an empty value.
                    list.Add(new DictionaryEntry(Lang.PS("阀"), valve <= -1 ? "" : ((char)(valve + 65)).ToString()));
                }
                else
                {
                    for (int i = 0; i < valves.Length; i++)
                    {
                        // A share that is not known yet shows as an empty value followed by the
                        // percent sign.
                        string s1 = valves[i] == null ? "" : ((float)valves[i]).ToString("0.0");
                        list.Add(new DictionaryEntry(Lang.PS("阀") + ((char)(i + 65)).ToString(), s1 + "%"));
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// 当发送命令无返回时处理
        /// </summary>
        /// <param name="cmd">
        /// </param>
        public override void OnNoResponseWithFlagCmd(Cmd cmd)
        {
            try
            {
                // Only the first missing flag is kept; later ones do not overwrite it.
                if (noResFlag == null && cmd.Flag != null)
                {
                    noResFlag = cmd.Flag;
                }

                // Retries up to three times. Trace: the counter goes 0→1→2→3 over three resends.
                // On the fourth failure it is 3, so the error is logged and the counter goes back
                // to 0.
                if (cmdErrCount < 3)
                {
                    cmdErrCount++;
                    log.Debug("resend noRes cmd(" + cmdErrCount + ")");

                    // A copy: the link clears the flag of the unanswered command once this returns.
                    com.AddResendCmd(new Cmd(cmd));
                }
                else
                {
                    // This counter is shared with PumpResolveError, so failures from both paths
                    // add up until PumpResolveOk clears it.
                    if (InsManage != null && cmdErrCount >= 3)
                    {
                        cmdErrCount = 0;
                        InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Lang.PS(Name), Lang.PS("仪器没有返回信息") + cmd.Flag));
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// 开始梯度
        /// </summary>
        /// <param name="gradEnd">
        /// </param>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                base.StartGrad(gradEnd);

                //开启梯度情况计时器
                if (gradTmr.Enabled)
                {
                    gradTmr.Stop();
                }

                if (grad != null && grad.Count > 0)
                {
                    // Linear mode ticks every 5 s and step mode every 1 s.
                    gradTmr.Interval = gradLiner ? 5 * 1000 : 1 * 1000;
                    gradTmr.Enabled = true;
                    log.Debug("梯度定时器开启");
                    // Sends the first point right away instead of waiting for the first tick.
                    this.SetInitGrad();
                }
                // Set even when the gradient has no points, so Info lists all four shares.
                show4Valves = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 结束梯度
        /// </summary>
        public override void EndGrad()
        {
            try
            {
                // The timer is disabled before the base class ends the run, so a tick arriving
                // afterwards does not start another end.
                gradTmr.Enabled = false;
                base.EndGrad();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 定位初始梯度
        /// </summary>
        public override void SetInitGrad()
        {
            base.SetInitGrad();
            show4Valves = true;

            // Example: Sv1=20, Sv2=30, Sv3=10 gives a remainder of 40. The protocol gets
            // (20,30,10), and valves becomes [40,20,30,10].
            if (this.grad != null && this.grad.Count > 0)
            {
                float sv1 = this.grad[0].Sv1;
                float sv2 = this.grad[0].Sv2;
                float sv3 = grad[0].Sv3;
                float sv4 = 100 - sv1 - sv2 - sv3;

                com.AddCmd(new Cmd(true, "PumpSetLowGrad", proto.PumpSetLowGrad(sv1, sv2, sv3), "设置阀比例为" + sv4 + "," + sv1 + "," + sv2 + "," + sv3));
                valves[0] = sv4;
                valves[1] = sv1;
                valves[2] = sv2;
                valves[3] = sv3;
            }
        }

        /// <summary>
        /// 设置定位阀
        /// </summary>
        public override void SetValve(int valve)
        {
            try
            {
                base.SetValve(valve);

                // Puts the chosen valve fully open. Example: valve=2 gives sv3=100, so the
                // protocol gets (0,100,0) for B–D and A's share is 0.
                float sv1 = valve == 0 ? 100 : 0;
                float sv2 = valve == 1 ? 100 : 0;
                float sv3 = valve == 2 ? 100 : 0;
                float sv4 = valve == 3 ? 100 : 0;

                com.AddCmd(new Cmd(true, "PumpSetLowGrad", proto.PumpSetLowGrad(sv2, sv3, sv4), "设置阀比例为" + sv1 + "," + sv2 + "," + sv3 + "," + sv4));
                item = UpdateItem.Valve;
                // Reads back the valve the pump actually reports; with item set, the reply
                // refreshes the control.
                com.AddCmd(new Cmd(true, "PumpGetLowGrad", proto.PumpGetLowGrad(), "查看阀"));

                // Info shows the single valve letter again instead of the four shares.
                show4Valves = false;
                if (Test)
                {
                    // Test mode simulates the device's 1-based reply for the chosen valve.
                    PumpResolveLowGrad(valve + 1);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置初始梯度
        /// </summary>
        public override void SetInitGrad(QPumpGradData data)
        {
            try
            {
                base.SetInitGrad(data);

                float sv1 = data.Sv1;
                float sv2 = data.Sv2;
                float sv3 = data.Sv3;
                float sv4 = 100 - sv1 - sv2 - sv3;

                // The protocol takes only the B–D shares; A's share is what remains of 100.
                com.AddCmd(new Cmd(true, "PumpSetLowGrad", proto.PumpSetLowGrad(sv1, sv2, sv3), "设置阀比例为" + sv4 + "," + sv1 + "," + sv2 + "," + sv3));
                valves[0] = sv4;
                valves[1] = sv1;
                valves[2] = sv2;
                valves[3] = sv3;
                show4Valves = true;
            }
            catch (Exception e)
            {
                log.Error( e.Message);
                log.Error( e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="cmd">
        /// </param>
        private void Resolve(Cmd cmd)
        {
            var buf = cmd.Data;
            try
            {
                // A true result means the frame was a reply to a sent command, so the pending
                // command's flag is acknowledged and the link can move on.
                if (proto.Resolve(buf))
                {
                    com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception e)
            {
                // The raw frame is logged in hex so a frame that cannot be parsed can be examined.
                log.Error( Util.GetBytesToX2Str(buf, true) + " " + e.Message);
                log.Error( e.StackTrace);
            }
        }

        /// <summary>
        /// 梯度定时
        /// </summary>
        private void gradTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                float[] gpercents = new float[4];

                // One list of points per valve. List 0 stays empty because A's share is derived
                // from the others in GradSet.
                List<PointF>[] list = new List<PointF>[4];
                for(int i = 0;i<list.Length; i++ )
                {
                    list[i] = new List<PointF>();
                }

                for(int i=0; i<this.grad.Count; i++)
                {
                    list[1].Add(new PointF(grad[i].Time, grad[i].Sv1));
                    list[2].Add(new PointF(grad[i].Time, grad[i].Sv2));
                    list[3].Add(new PointF(grad[i].Time, grad[i].Sv3));
                }

                if(gradLiner)
                {
                    for(int i = 1; i<list.Length; i++)
                    {
                        // Linear mode reads each curve at the elapsed minute through Util.GetYByX.
                        // A null result becomes 0.
                        float? val = Util.GetYByX(list[i], (float)this.GradTimeSpan.TotalMinutes);
                        gpercents[i] = val == null ? 0 : (float)val;
                    }
                }
                else
                {
                    for (int i = 1; i < list.Length; i++)
                    {
                        // Step mode holds each point's value until the next point's time.
                        float? val = GetYByXNonLiner(list[i], (float)this.GradTimeSpan.TotalMinutes);
                        gpercents[i] = val == null ? 0 : (float)val;
                    }
                }
                GradSet(gpercents);
            }
            catch (Exception ex)
            {
                log.Error( ex.Message);
                log.Error( ex.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
            }
        }
        //given the table x,solve the value x of Y, with nonliner method to mark value
        private float? GetYByXNonLiner(List<PointF> list, float x)
        {
            if(list == null)
            {
                return null;
            }

            float? result = null;
            for(int i=0; i<list.Count -1;i++)
            {
                if(x >= list[i].X)
                {
                    if(x < list[i + 1].X)
                    {
                        result = list[i].Y;
                        break;
                    }
                }
            }
            return result;
        }

        private void GradSet(float[] gpercents)
        {
            //如果没有超出最后一个梯度时间，那么梯度赋值
            if ((this.GradTimeSpan.TotalMinutes + (this.gradTmr.Interval / 60000.0)) < grad[grad.Count - 1].Time)
            {
                float sv1 = gpercents[1];
                float sv2 = gpercents[2];
                float sv3 = gpercents[3];
                float sv4 = 100 - sv1 - sv2 - sv3;
                // A command is sent only when a share differs from the last one sent, so unchanged
                // ticks cause no serial traffic.
                if (valves[0] != sv4 || valves[1] != sv1 || valves[2] != sv2 || valves[3] != sv3)
                {
                    com.AddCmd(new Cmd(true, "PumpSetLowGrad", proto.PumpSetLowGrad(sv1, sv2, sv3), "设置阀比例为" + sv4 + "," + sv1 + "," + sv2 + "," + sv3));
                    valves[0] = sv4;
                    valves[1] = sv1;
                    valves[2] = sv2;
                    valves[3] = sv3;
                }
            }
            //超出梯度时间，则认为是最后的梯度结束，同时梯度结束
            else
            {
                // In this branch sv1 holds the last point's time, and sv2–sv4 hold its three
                // shares.
                float sv1 = grad[grad.Count - 1].Time;
                float sv2 = grad[grad.Count - 1].Sv1;
                float sv3 = grad[grad.Count - 1].Sv2;
                float sv4 = grad[grad.Count - 1].Sv3;
                float sv5 = 100 - sv2 - sv3 - sv4;

                com.AddCmd(new Cmd(true, "PumpSetLowGrad", proto.PumpSetLowGrad(sv2, sv3, sv4), "设置阀比例为" + sv5 + "," + sv2 + "," + sv3 + "," + sv4));
                valves[0] = sv5;
                valves[1] = sv2;
                valves[2] = sv3;
                valves[3] = sv4;
                // The end time is the start time plus the last point's time in minutes, not the
                // moment this tick fired.
                this.gradEndTime = this.gradStartTime.Value.AddMinutes(sv1);
                // EndGrad disables the timer, so this branch runs only once per program unless the
                // timer is started again.
                this.EndGrad();
            }
        }

        /// <summary>
        /// 泵查询低压梯度返回返回值
        /// </summary>
        /// <param name="valve">
        /// 阀位 1 a 2 b 3 c 4 d
        /// </param>
        private void PumpResolveLowGrad(int valve)
        {
            try
            {
                // The device reports valves 1–4, and they are stored as 0–3 to match the letter
                // mapping in Info.
                this.valve = valve - 1;
                if (OnUpdateUC != null && item == UpdateItem.Valve)
                {
                    OnUpdateUC();
                }
            }
            catch (Exception e)
            {
                log.Error( e.Message);
                log.Error( e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// 泵返回错误回调
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="error"></param>
        private void PumpResolveError(byte cmd, string error)
        {
            // Called when the device answers with an error. It uses the same three-try counter as
            // the no-reply path, but resends the flagged command held by the link instead of a
            // copy.
            try
            {
                if (cmdErrCount < 3)
                {
                    cmdErrCount++;
                    log.Debug("resend error cmd(" + cmdErrCount + "),error is :" + error);

                    com.AddFlagCmdToResendCmd();
                }
                else
                {
                    // After three failed retries the error text from the device is logged and the
                    // counter starts again at 0.
                    if (InsManage != null && cmdErrCount >= 3)
                    {
                        cmdErrCount = 0;
                        InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
            }
        }

        /// <summary>
        /// 泵返回
        /// </summary>
        /// <param name="cmd"></param>
        private void PumpResolveOk(byte cmd)
        {
            // Any good reply clears the shared retry counter, so later failures get a full three
            // retries again.
            cmdErrCount = 0;
        }
    }
}
