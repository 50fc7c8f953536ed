/*
 * Drives the pump through a queued command channel. Each public operation turns into protocol
 * frames added to the shared com queue. Replies arrive in Resolve, which passes them to the
 * protocol parser, and the parser calls back into the PumpResolve handlers that store product id,
 * flow, pressure and run time. A two-second timer polls the pump, and a second timer fires once at
 * the gradient's last time point to end the gradient. Gradient hold stops that second timer, and
 * EndGradHold restarts it with only the remaining time. Five send errors without an intervening
 * success stop everything and drop the connection.
 */
using log4net;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

namespace SzCtrlP3000
{
    /// <summary>
    /// Fields below are read and written both by caller threads and by System.Timers callbacks,
    /// which run on thread-pool threads.
    /// </summary>
    public class Pump_P3000 : SelbeRo.Ctrl.Pump,SzCtrlP3000.Win.IUCPump_P3000
    {
        private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Boolean IsGradHold { get { return this.isGradHold; } }
        public Boolean IsGradPause { get { return this.isGradPause; } }

        private bool isGradStart = false;
        private bool isGradHold = false;
        private bool isGradPause = false;
        /// <summary>
        /// Nullable so Info can show an empty value; it is recomputed from pump run time on every
        /// run-time reply and once more when the gradient ends.
        /// </summary>
        private float? currGradPercent = 0;
        /// <summary>
        /// Hours, minutes and seconds arrive in three separate replies and are combined by
        /// GradTimeSpan, e.g. 0, 5 and 30 give 5.5 minutes.
        /// </summary>
        private int runtimeH;
        private int runtimeM;
        private int runtimeS;
        private string productId;
        public override TimeSpan GradTimeSpan { get { return new TimeSpan(this.runtimeH, this.runtimeM, this.runtimeS); } }

        private Protocol_P3000 proto;
        private System.Timers.Timer sendTmr;//定时检查压力，流速等
        private System.Timers.Timer pumpgradTmr;
        public Pump_P3000(string id,  string name, string product, byte hwc,  Com com,
            SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol must be a Protocol_P3000; otherwise proto is null and the callback
            // wiring below throws NullReferenceException.
            this.proto = protocol as Protocol_P3000;

            // Resolve receives every reply from the com channel; the send error and success hooks
            // drive comSendErrorCount.
            this.com.AddDataReceivedAndSend(new SelbeRo.Communicate.Com.OnComHandle(Resolve), null);
            this.com.AddComSendError(new Com.OnComMsgHandle(OnComSendError));
            this.com.AddComSendSuccess(new Com.OnComMsgHandle(OnComSendSuccess));

            // The parser invokes these delegates from inside PumpResolve, so the stored values
            // update on the receive path.
            this.proto.OnPumpResolveGetProductId = new SzCtrlP3000.DelegatePumpResolveGetProductId(PumpResolveGetProductId);
            this.proto.OnPumpResolveGetCurrFlow = new SzCtrlP3000.DelegatePumpResolveGetCurrFlow(PumpResolveGetCurrFlow);
            this.proto.OnPumpResolveGetCurrPress = new SzCtrlP3000.DelegatePumpResolveGetCurrPress(PumpResolveGetCurrPress);
            this.proto.OnPumpResolveGetCurrRunTime = new SzCtrlP3000.DelegatePumpResolveGetCurrRunTime(PumpResolveGetCurrRunTime);

            this.DefPumpSetData = new SzIDataService.Data.PumpSetData(true, 0, 40, 1, PressUnit.Bar, false);//默认测试值

            this.unit = PressUnit.Bar;
            this.chnlPress = new CyroDor.WinSignal(this, id + "_chnl0");//1路，输出到第一模拟信号接口
            this.chnlPress.Name = name;
            this.chnlPress.Unit = "Bar";
            // 0.5 samples per second matches the 2000 ms poll below, one pressure value every 2 s.
            this.chnlPress.Freq = 0.5f;//样本速率

            this.sendTmr = new System.Timers.Timer();
            // Created but not started; InitComConn(true) enables it and InitComConn(false)
            // disables it.
            this.sendTmr.Interval = 2000;
            this.sendTmr.Elapsed += new ElapsedEventHandler(sendTmr_Elapsed);
           

            // No interval is set here; SetGrad or EndGradHold must set it before StartGrad enables
            // the timer, otherwise it keeps the System.Timers default of 100 ms.
            this.pumpgradTmr = new System.Timers.Timer();
            this.pumpgradTmr.Elapsed += new ElapsedEventHandler(pumpgradTmr_Elapsed);
        }

        /// <summary>
        /// On connect, clears flow and the error count, then queues a product-id query, a stop
        /// pair, hold off and pause off, so the pump starts from a known stopped state. The poll
        /// timer follows the connect flag. Any exception is logged, reported to the message log and
        /// rethrown.
        /// </summary>
        public override void InitComConn(Boolean connect)
        {
            try
            {
               
                base.InitComConn(connect);
                if (connect)
                {
                    this.flow = 0;
                    this.comSendErrorCount = 0;
                    this.com.AddCmd(new Cmd(true, proto.PumpGetProductId(), "发送产品ID"));
                    this.com.AddCmd(new Cmd(true, proto.PumpRun(1, true), "<" + this.hwc + ">" + "InitComConn:停止1"));
                    this.com.AddCmd(new Cmd(true, proto.PumpRun(1, false), "<" + this.hwc + ">" + "InitComConn:停止2"));
                    this.com.AddCmd(new Cmd(true, proto.PumpGradHold(false), "InitComConn:梯度保持关"));
                    this.com.AddCmd(new Cmd(true, proto.PumpGradPause(false), "InitComConn:梯度暂停关"));
                }
                this.sendTmr.Enabled = connect;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// Adds the gradient percent rounded to one decimal (37.46 shows as 37.5) and the hold span
        /// in minutes with two decimals (90 s shows as 1.50 min).
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = base.Info;
                list.Add(new DictionaryEntry(Lang.PS("梯度百分比"),
                    this.currGradPercent == null ? "" : (Math.Round((double)this.currGradPercent.Value, 1) + "")));
                list.Add(new DictionaryEntry(Lang.PS("梯度保持"), this.GradHoldSpan.TotalMinutes.ToString("N2") + " min"));
                return list;
            }
        }
        /// <summary>
        /// Left empty, so a flagged command that gets no reply triggers nothing in this class.
        /// </summary>
        public override void OnNoResponseWithFlagCmd(Cmd cmd)
        {
        }

        /// <summary>
        /// Reset on connect and on every successful send outside test mode.
        /// </summary>
        private int comSendErrorCount = 0;//发送命令错误次数
        public void OnComSendError(Cmd cmd, String err)
        {
                this.comSendErrorCount++;
                log.Debug("监测到发送命令出错，comSendErrorCount=" + this.comSendErrorCount);
                //监测到错误计数达到5时，终止设备运行，断开连接，界面弹出消息盒子提示连接断开
                if (this.comSendErrorCount == 5)
                {
                    // The == test means the shutdown runs once, when the count first reaches 5;
                    // later errors only keep counting until a success or reconnect resets it.
                    this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, Lang.PS("连接可能断开，请检查![{0}]", err)));

                    // Order matters: sampling stops first, then the gradient ends, the pump stops,
                    // and the link is closed, which also disables the poll timer, before the
                    // blocking message box.
                    if (this.InsManage.IsSampling) this.InsManage.StopSample((int)Sampler.StopMode.Seq);// 泵连接失败
                    if (this.PumpSStatus == SelbeRo.Ctrl.Pump.SStatus.RunGrad)
                        this.EndGrad();
                    if (this.PumpStatus != SelbeRo.Ctrl.Pump.Status.Stop)
                        Run(false);
                    this.InitComConn(false);
                    MessageBox.Show(Lang.PS("监测到[{0}]连接可能断开[{1}]，设备已结束运行，请重新连接！", this.Name, err));
                    
                }
        }
        public void OnComSendSuccess(Cmd cmd, String msg)
        {
            // In test mode successes do not reset the count, so errors accumulate.
            if (!this.Test)
                this.comSendErrorCount = 0;
        }
        public override void CheckConnect()
        {
            base.CheckConnect();
        }

        #region 对接ctrl子类对象

        /// <summary>
        /// Turns gradient mode off before sending a fixed flow. The flow and run commands are each
        /// sent as a pair, with the protocol's second argument true and then false.
        /// </summary>
        public override void SetFlow(float flow, bool run)
        {
            try
            {
                base.SetFlow(flow, run);
                this.com.AddCmd(new Cmd(true, proto.PumpGradOn(false), "<" + this.hwc + ">" + "梯度关"));
                this.com.AddCmd(new Cmd(proto.PumpSetFlow(flow, true), "<" + this.hwc + ">" + "设置流速1:" + flow));
                this.com.AddCmd(new Cmd(proto.PumpSetFlow(flow, false), "<" + this.hwc + ">" + "设置流速2:" + flow));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            try
            {
                // Base validation and PumpValidatePressLimit both run before anything is queued,
                // so a rejected limit sends no command.
                base.SetPressLimitUnit(min, max, unit);//检查压力极限值
                float minBar = Util.ConvertPressUnit(min, unit, PressUnit.Bar);
                float maxBar = Util.ConvertPressUnit(max, unit, PressUnit.Bar);//现在压力极限下限无效
                // Rounds to one decimal in bar, e.g. 12.34 becomes 12.3.
                minBar = (float)Math.Round(minBar, 1);//四舍五入
                maxBar = (float)Math.Round(maxBar, 1);
                proto.PumpValidatePressLimit(minBar, maxBar);
                // Only the maximum is sent to the pump, and only when max or unit differ from the
                // stored values; the minimum is kept locally.
                if (max != this.maxPress || unit != this.unit)
                {
                    this.com.AddCmd(new Cmd(proto.PumpSetMaxPress(maxBar), "<" + this.hwc + ">" + "设置最大压力:" + max + unit + "(" + maxBar + " Bar)"));
                    this.maxPress = max;
                }
                this.minPress = minBar;
                this.maxPress = maxBar;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }


        private int count = 0;
        public override void Run(Boolean start)
        {

            try
            {
                base.Run(start);
              

                int stop = (start ? 0 : 1);//从0-运行 开始到1-停止

                this.com.AddCmd(new Cmd(true, proto.PumpRun(stop, true), "<" + this.hwc + ">" + (start ? "开启1" : "停止1")));
                this.com.AddCmd(new Cmd(true, proto.PumpRun(stop, false), "<" + this.hwc + ">" + (start ? "开启2" : "停止2")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// grad[0][i] gives time in minutes (X) and percent (Y), and grad[1][i] gives flow (Y), so
        /// grad[1] needs at least as many points as grad[0].
        /// </summary>
        public override void SetGrad(List<PointF>[] grad)
        {
            try
            {
                base.SetGrad(grad);
                List<GradParam> Glist = new List<GradParam>();

                for (int i = 0; i < grad[0].Count; i++)
                {
                    //获得梯度程序时间和流速//ml/min
                    PointF timeP = grad[0][i];
                    PointF flowP = grad[1][i];
                    float time = timeP.X;
                    float timePercent = timeP.Y;//百分比
                    float flow = flowP.Y;
                    //获得格式化pump需要的信息,用于发送
                    GradParam param = new GradParam(time, timePercent, flow);
                    //保存到list中
                    Glist.Add(param);

                }

                // The point list goes out in two blocks, starting at index 0 and index 10.
                this.com.AddCmd(new Cmd(proto.PumpGradSetTimePercentFlow(Glist, 0, 10),
                    "<" + this.hwc + ">" + "设置梯度:start=" + 0 + ",len=" + 10));
                this.com.AddCmd(new Cmd(proto.PumpGradSetTimePercentFlow(Glist, 10, 11),
                    "<" + this.hwc + ">" + "设置梯度:start=" + 10 + ",len=" + 10));

                // The end timer runs for the last point's time, e.g. 30 min gives 1,800,000 ms. An
                // empty gradient makes Glist[-1] throw after both blocks were queued, and that
                // exception is logged and rethrown.
                this.pumpgradTmr.Interval = Glist[Glist.Count - 1].Time * 60000;
                log.Debug("设置梯度定时器间隔为(ms)" + this.pumpgradTmr.Interval);

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Enables the end timer with the interval from SetGrad or EndGradHold, switches gradient
        /// mode on and runs the pump. Setting isGradStart makes the poll also ask for run time.
        /// </summary>
        public override void StartGrad(int gradEnd)
        {
            try
            {
                base.StartGrad(gradEnd);
               
                this.pumpgradTmr.Enabled = true;
               
                log.Debug("梯度定时器开启，间隔为(ms)"+ this.pumpgradTmr.Interval);
                startTime = DateTime.Now;
                this.com.AddCmd(new Cmd(proto.PumpGradOn(true), "<" + this.hwc + ">" + "梯度开"));
                this.com.AddCmd(new Cmd(true, proto.PumpRun(0, true), "<" + this.hwc + ">" + "开启1"));
                this.com.AddCmd(new Cmd(true, proto.PumpRun(0, false), "<" + this.hwc + ">" + "开启2"));
                this.isGradStart = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// GP is only passed to base. The starting flow is the first point's share of the total,
        /// e.g. 20 % of 1.5 ml/min gives 0.3, rounded to three decimals. There is no try/catch
        /// here, so failures propagate without being logged.
        /// </summary>
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
                //按照梯度的特性，比如有A、B两相，A相占总流量的百分比越多，B相越少，在工作曲线上体现B相越大 ，
                //GP指梯度程序中的第一个点;需B相，根据梯度曲线上关系，计算得到
                float percent, totalFlow, flow;
                percent = grad[0][0].Y;
                totalFlow = grad[1][0].Y;
                flow = totalFlow * percent / 100;
                flow = (float)Math.Round(flow, 3);

                com.AddCmd(new Cmd(proto.PumpSetFlow(flow, true), "<" + this.hwc + ">" + "设置流速1:" + flow + "ml/min"));
                com.AddCmd(new Cmd(proto.PumpSetFlow(flow, false), "<" + this.hwc + ">" + "设置流速2:" + flow + "ml/min"));

                this.com.AddCmd(new Cmd(true, null, proto.PumpRun(0, true), "<" + this.hwc + ">" + "开启1"));
               this.com.AddCmd(new Cmd(true, proto.PumpRun(0, false), "<" + this.hwc + ">" + "开启2"));
        }
        public override void SetEndGrad()
        {
            try
            {
                // Disabled first so the end timer cannot fire a second EndGrad while this runs.
                this.pumpgradTmr.Enabled = false;
                log.Debug("梯度结束EndGrad");
                base.SetEndGrad();

                // The final percent is read at non-held run time, e.g. 12 min run with 2 min hold
                // looks up x = 10 on grad[0].
                float timeSpan = (float)Math.Round((GradTimeSpan - GradHoldSpan).TotalMinutes, 2);
                this.currGradPercent = Util.GetYByX(grad[0], timeSpan);
                this.com.AddCmd(new Cmd(true, null, proto.PumpRun(1, true), "<" + this.hwc + ">"  + "停止1"));
                   this.com.AddCmd(new Cmd(true, proto.PumpRun(1, false), "<" + this.hwc + ">" + "停止2"));

                // Clearing the flag stops the poll from asking for run time.
                this.isGradStart = false;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        #region 梯度保持值计算
        /// <summary>
        /// Used only for the debug log of total gradient duration.
        /// </summary>
        DateTime startTime;
        DateTime endTime;
        public override bool StartGradHold()
        {
            if (!base.StartGradHold()) return false;
            // While held, the end timer is off so the hold does not count toward the gradient
            // length.
            this.pumpgradTmr.Enabled = false;//下边EndGradHold里重新计算一次，这样保持时间会算进去。
            return true;
        }
        public override bool EndGradHold()
        {
            if (!base.EndGradHold()) return false;
            // Remaining time equals last point time minus non-held run time, e.g. 30 min last
            // point, 12 min run, 2 min hold gives 1,800,000 − 600,000 = 1,200,000 ms. Run time
            // comes from the latest poll, so it can lag by up to one 2 s cycle. A result of zero
            // or less makes the Interval setter throw ArgumentException.
            this.pumpgradTmr.Interval = grad[0][grad[0].Count - 1].X * 60000 - (this.GradTimeSpan - this.GradHoldSpan).TotalMilliseconds;
            this.pumpgradTmr.Enabled = true;
            return true;
        }
        /// <summary>
        /// Checks the connection, logs the operation and sends the hold command. It then tells the
        /// sampler, if any, to start or stop its hold, and pauses or resumes the end timer. The
        /// return values of StartGradHold and EndGradHold are ignored.
        /// </summary>
        public void GradHold(Boolean start)
        {
            try
            {
                this.CheckConnect();
                (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("梯度保持") + ":" + (start ? Lang.PS("开") : Lang.PS("关"))));
                com.AddCmd(new Cmd(true, proto.PumpGradHold(start), "梯度保持:" + (start ? "开" : "关")));
                this.isGradHold = start;
                if (start)
                {
                    if ((this.InsManage as InstruManage).Smpler != null)
                        ((this.InsManage as InstruManage).Smpler as Sampler).AnalyHoldStart();
                    this.StartGradHold();
                }
                else
                {
                    if ((this.InsManage as InstruManage).Smpler != null) 
                        ((this.InsManage as InstruManage).Smpler as Sampler).AnalyHoldStop();

                    this.EndGradHold();
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// Unlike GradHold, this only sends the pause command and sets the flag; the end timer
        /// keeps running, so paused time still counts toward the gradient end.
        /// </summary>
        public void GradPause(Boolean start)
        {
            try
            {
                this.CheckConnect();

                (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("梯度暂停") + ":" + (start ? Lang.PS("开") : Lang.PS("关"))));
                com.AddCmd(new Cmd(true,proto.PumpGradPause(start), "梯度暂停:" + (start ? "开" : "关")));
                this.isGradPause=start;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        #endregion

        #endregion

        #region 自定义方法

        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            //流量和压力强制发送，没有优先级
            this.com.AddCmd(new Cmd(true,"currflow", proto.PumpGetCurrFlow(), "查看当前流量"));
            // Flow is queued before this check, so it is still polled when the queue is backed up;
            // pressure and run time are skipped.
            if (this.com.SendQueueCount > 8) return;//如果集合里面命令太多（比如梯度命令），就不发了
            this.com.AddCmd(new Cmd(true,"currpress", proto.PumpGetCurrPress(), "查看当前压力"));

            //梯度运行中才发送
            if (this.isGradStart )
            {
                // Each of the three replies updates one part of the run time through
                // PumpResolveGetCurrRunTime.
                this.com.AddCmd(new Cmd(false, "currruntime_h", proto.PumpGetRunTime(0), "查看当前运行时间(hour)"));
                this.com.AddCmd(new Cmd(false, "currruntime_m", proto.PumpGetRunTime(1), "查看当前运行时间(min)"));
                this.com.AddCmd(new Cmd(true, "currruntime_s", proto.PumpGetRunTime(2), "查看当前运行时间(sec)"));
            }
        }
        private void pumpgradTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling itself makes this a one-shot timer per gradient.
            this.pumpgradTmr.Enabled = false;
            this.endTime = DateTime.Now;
            log.Debug("梯度定时器结束，梯度总时长为(s)" + (endTime - startTime).TotalSeconds);
            this.EndGrad();
        }

        protected void Resolve(Cmd cmd)
        {
            try
            {
                // The parser returns true when the reply matched, and RecResponse then tells the
                // queue that the command with this flag was answered.
                if (proto.PumpResolve(cmd.Data, cmd.Flag))
                {
                    this.com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the raw bytes formatted by Util.GetBytesToX2Str and
                // swallowed, so one bad frame does not break the receive path.
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }
        }
        #region 梯度执行状态和时间ctrl没有，但是泵获得信息可以修改。目前实时流速在界面，不会改动，插件收到压力也会修改
        private void PumpResolveGetProductId(string productId)
        {
            this.productId = productId;
        }
        private void PumpResolveGetCurrFlow(float flow)
        {
            this.flow = flow;
        }
        private void PumpResolveGetCurrPress(float press)
        {
            this.press = press;
        }
        /// <summary>
        /// hms 0, 1 and 2 select hours, minutes and seconds; other values change nothing but still
        /// trigger the recompute.
        /// </summary>
        private void PumpResolveGetCurrRunTime(int hms,ushort value) 
        {

            if (hms == 0) this.runtimeH = value;
            if (hms == 1) this.runtimeM = value;
            if (hms == 2) this.runtimeS = value;
            // Looks up grad[0] at non-held minutes rounded to two decimals, e.g. 5:30 run with 0.5
            // min hold gives x = 5.0. grad must already be set.
            this.currGradPercent = Util.GetYByX(this.grad[0], (float)Math.Round((this.GradTimeSpan - this.GradHoldSpan).TotalMinutes, 2));
        }
        #endregion


        public override void ValidateFlow(float flow)
        {
            proto.PumpValidateFlow(flow);
        }
        /// <summary>
        /// 默认是Bar，插件直接传递压力上下限
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            // Converts both limits to bar without rounding and only checks them; nothing is
            // queued.
            float minBar = Util.ConvertPressUnit(min, unit, PressUnit.Bar);
            float maxBar = Util.ConvertPressUnit(max, unit, PressUnit.Bar);
            proto.PumpValidatePressLimit(minBar, maxBar);
        }
        #endregion
    }
}
