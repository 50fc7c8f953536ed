/*
 * Drives one two-channel controller over a Com link using Protocol_LC10tv3. Commands are queued on
 * com with a flag; replies come back through Resolve, which passes the flag and bytes to the
 * protocol, and the protocol calls the Resolve* methods registered in the constructor. Connecting
 * queues a frequency read and an identify request; a passing identify reply queues a frequency
 * read (outside no-signal handling) and the switch to data mode, after which sample frames update
 * signals and the display. hasReceive and isHandleNoSignal are shared between sample handling,
 * HandleNoSignal and the reconnect thread, which retries up to three times before disconnecting
 * the instruments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using SzUtil;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.Communicate;
using CyroDor;
using SelbeRo;
using SelbeRo.Manage;

namespace SzCtrlLC10tv3
{
    /// <summary>
    /// 控制器
    /// </summary>
    public class Worksite_LC10tv3 : Worksite
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 协议。
        /// </summary>
        private Protocol_LC10tv3 proto;

        /// <summary>
        /// 处理断线标记，true:正在处理断线，false:没有处理断线
        /// </summary>
        protected bool isHandleNoSignal;

        /// <summary>
        /// 地址，null:未获取地址。
        /// </summary>
        private byte? addr = 0x11;

        /// <summary>
        /// true:已获得认证。
        /// </summary>
        private bool isIdentifyPass = false;

        /// <summary>
        /// true:有响应。
        /// </summary>
        private bool hasReceive = true;

        /// <summary>
        /// 计数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="product"></param>
        /// <param name="hwc"></param>
        /// <param name="com"></param>
        /// <param name="protocol"></param>
        /// <param name="ctrlUcId"></param>
        public Worksite_LC10tv3(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {

            // Starting frequency, the same 40 that the screen data uses as its default;
            // ResolveRFreq replaces it with the device's value.
            this.freq = 40;

            // protocol must be a Protocol_LC10tv3; otherwise proto is null and registering the
            // delegates below throws.
            this.proto = protocol as Protocol_LC10tv3;

            // 信号值。
            this.signals = new DtcrSignal[2];
            for (int i = 0; i < signals.Length; i++)
            {
                // Two signals, one per channel, indexed like the two SmplData entries each sample
                // frame yields.
                this.signals[i] = new DtcrSignal();
            }

            // 通道。
            this.channels = new WinSignal[2];
            for (int i = 0; i < this.channels.Length; i++)
            {
                // Each channel id is the controller id plus "_chnl" and its index; DataId is that
                // same index.
                this.channels[i] = new WinSignal(this, id + "_chnl" + i);
                this.channels[i].Name = Lang.PS("通道") + (i + 1);
                this.channels[i].Freq = this.freq;
                this.channels[i].DataId = i;
            }

            // 注册委托
            this.proto.OnWSiteResolveRFreq = this.ResolveRFreq;
            // The callbacks are attached before the receive handler is added, so replies arriving
            // after that always find them set.
            this.proto.OnWSiteResolveWFreq = this.ResolveWFreq;
            this.proto.OnWSiteResolveEIdentify = this.ResolveEIdentify;
            this.proto.OnWSiteResolveRSmplData = this.ResolveRSmplData;
            this.proto.OnWSiteResolveESwitchToModeA = this.ResolveESwitchToModeA;

            // 处理接收数据
            this.com.AddDataReceivedAndSend(this.Resolve, null);
        }

        /// <summary>
        /// 控制器信息
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                // Adds nothing to the base information.
                List<DictionaryEntry> info = base.Info;
                return info;
            }
        }

        /// <summary>
        /// 连接通讯
        /// 1.必须先设置为模式B
        /// 2.通讯准备。
        /// </summary>
        /// <param name="connect"></param>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            if (connect)
            {
                // Send interval comes from the config key lc10tv3_worksite_send_interval, with the
                // current value passed as the default.
                com.SendInterval = (int)Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("lc10tv3_worksite_send_interval"), com.SendInterval, typeof(int));

                // 设置为B模式。
                this.SwitchToModeB();

                // 获取权限。
                com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_Identify, this.proto.WSiteExecIdentify(this.addr.Value), "获取权限"));

                // Cleared so that a passing identify reply also queues a frequency read.
                this.isHandleNoSignal = false;

                // 测试模式，获得成功权限。
                if (Test)
                {
                    // In test mode the identify reply is faked as passed, which sets
                    // isIdentifyPass and queues the follow-up commands.
                    this.ResolveEIdentify(true);
                }
            }

            // The no-signal timer runs only while connected.
            if (connect) NoSignalTmrStart(); else NoSignalTmrStop();
        }

        /// <summary>
        /// 检测是否能通讯
        /// </summary>
        public override void CheckConnect()
        {
            base.CheckConnect();
            // Outside test mode both a known address and a passed identify are required; ViewFreq
            // relies on this to refuse sending.
            if (!Test && this.addr == null) throw new Exception(Lang.PS("地址为空,通讯失败"));
            if (!Test && !this.isIdentifyPass) throw new Exception(Lang.PS("认证未通过,通讯失败"));
        }

        /// <summary>
        /// 设置采集频率
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="freq"></param>
        public override void SetFreq(InstruManage instruManage, int freq)
        {
            base.SetFreq(instruManage, freq);
            // Commands are queued only when the new value differs from the stored freq: write,
            // then read back, then switch to data mode.
            if (this.freq != freq)
            {
                //设置选择频率
                com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_WFreq, this.proto.WSiteWriteFreq(this.addr.Value, (byte)freq), "设置频率:" + freq));

                // 查看频率
                this.ViewFreq();

                // 切换为数据模式
                com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_SwitchToModeA, this.proto.WSiteExecSwitchMode(this.addr.Value), "切换为数据模式"));
            }
        }

        /// <summary>
        /// 设置调零
        /// </summary>
        /// <param name="instruManage"></param>
        public override void SetZero(InstruManage instruManage)
        {
            base.SetZero(instruManage);
            for (int i = 0; i < this.Channels.Length; i++)
            {
                // 信号值做为调零值。
                if (this.Channels[i].InsManage != null && this.Channels[i].InsManage == instruManage) this.signals[i].ZeroSignal = this.signals[i].Signal;
            }
        }
        /// <summary>
        /// 查看采集频率。
        /// </summary>
        private void ViewFreq()
        {
            // Throws before queuing anything when there is no address or identify has not passed,
            // outside test mode.
            this.CheckConnect();
            //查看采集频率
            com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_RFreq, this.proto.WSiteReadFreq(this.addr.Value), "查看频率"));
        }

        /// <summary>
        /// 切换为模式B
        /// </summary>
        private void SwitchToModeB()
        {
            // 查看已设置频率
            this.com.AddCmd(new Cmd(true, this.proto.WSiteReadFreq(this.addr.Value), "查看频率，用于切换为控制模式"));
        }

        /// <summary>
        /// 处理断线
        /// </summary>
        protected override void HandleNoSignal()
        {
            try
            {
                // Runs from the no-signal timer; after the base call, returns unless a sample
                // arrived since the last run and no handling is under way.
                log.Debug("HandleNoSignal(),isHandleNoSignal=" + this.isHandleNoSignal + ",hasReceive=" + this.hasReceive);
                base.HandleNoSignal();
                if (this.isHandleNoSignal || !this.hasReceive) return;

                this.isHandleNoSignal = true;
                log.Debug("isHandleNoSignal=true");
                // Cleared here and set again only by ResolveRSmplData, so the thread below retries
                // until a sample frame arrives.
                this.hasReceive = false;
                // Reconnection runs on a separate thread so this timer callback returns at once.
                System.Threading.Thread t = new System.Threading.Thread(NoSigalThread);
                t.Start();
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 断线处理线程。
        /// </summary>
        private void NoSigalThread()
        {
            log.Debug("断线处理开始");
            int connectTimes = 0;
            // At most three attempts; a reply arriving during the sleep ends the loop early.
            while (!this.hasReceive && connectTimes < 3)
            {
                try
                {
                    // The counter rises before Close and Open, so an attempt that throws still
                    // counts.
                    log.Debug("开始重新连接" + (++connectTimes));
                    this.com.Close();
                    this.com.Open();
                    this.SwitchToModeB();

                    // 获取权限。
                    com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_Identify, this.proto.WSiteExecIdentify(this.addr.Value), "获取权限"));

                    log.Debug("结束重新连接" + (connectTimes));
                    // Waits one send interval so the queued commands can be sent and answered
                    // before the next check.
                    System.Threading.Thread.Sleep(this.com.SendInterval);
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                }
            }
            log.Debug("断线处理结束");
            if (!this.hasReceive)
            {
                log.Debug("断线处理中没有收到信号，断开通讯");
                try
                {
                    // Tracks managers already warned, so one manager shared by both channels gets
                    // one disconnect message.
                    List<IWinInstruManage> addedInsManage = new List<IWinInstruManage>();
                    foreach (WinSignal signal in this.Channels)
                    {
                        if (signal.InsManage == null) continue;
                        if (!addedInsManage.Contains(signal.InsManage))
                        {
                            addedInsManage.Add(signal.InsManage);
                            (signal.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("仪器断线")));
                        }
                        if (signal.InsManage != null && signal.InsManage.IsBaseTest)
                        {
                            // 停止基线测试
                            signal.InsManage.BaseTest(false);
                        }
                        else if (signal.InsManage != null && signal.InsManage.IsSampling)
                        {
                            //强制停止采集。
                            signal.InsManage.StopSample(2);
                        }
                        //仪器断开连接。
                        signal.InsManage.ComConnect(false, this);
                    }
                    //控制器断开连接。
                    this.InitComConn(false);
                    // Shown from the reconnect thread after the controller itself is disconnected.
                    MessageBox.Show(Lang.PS("发现断线，已断开通讯，请重新连接"));
                }
                catch (Exception e)
                {
                    log.Error("发现断线，通讯断开出错，请手动断开");
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                    MessageBox.Show(Lang.PS("发现断线，通讯断开出错，请手动断开"));
                }
            }
            // Reset whether or not the reconnect worked, so a later timer run can start handling
            // again.
            this.isHandleNoSignal = false;
        }

        /// <summary>
        /// 解析返回报文
        /// </summary>
        /// <param name="cmd"></param>
        private void Resolve(Cmd cmd)
        {
            // Every reply is forwarded with the flag of the command it answers, which
            // WSiteResolveData uses to pick a branch.
            this.proto.WSiteResolve(cmd.Flag, cmd.Data);
        }

        private string ResolveRAddr(byte data)
        {
            // Stores the reported address and queues identify with it; this method is not among
            // the callbacks the constructor registers.
            this.addr = data;
            this.com.AddCmd(new Cmd(this.proto.WSiteExecIdentify(this.addr.Value), "获取权限"));

            return "获得地址:" + data.ToString("X2");
        }

        private string ResolveEIdentify(bool pass)
        {
            // Marks the identify command as answered before acting on the result.
            this.com.RecResponse(Protocol_LC10tv3.Flag_Identify);
            this.isIdentifyPass = pass;
            if (pass)
            {
                // 通信测试中不对仪器进行通信。
                if (!this.isHandleNoSignal) this.ViewFreq();
                // Queued for pass results in and out of no-signal handling; a failed identify
                // leaves isIdentifyPass false, so CheckConnect then throws.
                com.AddCmd(new Cmd(true, Protocol_LC10tv3.Flag_SwitchToModeA, this.proto.WSiteExecSwitchMode(this.addr.Value), "切换为数据模式"));
            }
            return "认证结果:" + pass;
        }

        private string ResolveRFreq(int freq)
        {
            this.com.RecResponse(Protocol_LC10tv3.Flag_RFreq);
            // Channel frequencies are updated and sampling displays restarted via CdfStart only
            // when the device reports a new value.
            if (this.freq != freq)
            {
                log.Debug("原来采集频率为:" + this.freq);
                this.freq = freq;
                for (int i = 0; i < this.channels.Length; i++) this.channels[i].Freq = this.freq;
                for (int i = 0; i < this.channels.Length; i++)
                {
                    if (this.channels[i].InsManage != null && (this.channels[i].InsManage as InstruManage).DataSampleUC != null) (this.channels[i].InsManage as InstruManage).DataSampleUC.CdfStart(null);
                }
            }
            return "获得采集频率:" + freq;
        }

        private string ResolveWFreq(string error)
        {
            // Marks the write command as answered; error is null on success and may be empty for
            // an unknown device error code.
            this.com.RecResponse(Protocol_LC10tv3.Flag_WFreq);
            if (error != null)
            {
                for (int i = 0; i < this.channels.Length; i++)
                {
                    // The error goes to each channel's instrument message log, so a manager shared
                    // by both channels receives it twice.
                    if (this.channels[i].InsManage != null) (this.channels[i].InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
                }
                return "设置采集频率失败:" + error;
            }
            else
            {
                // 更新通道频率
                foreach (WinSignal ch in this.channels) ch.Freq = this.freq;
                //刷新量程钮
                for (int i = 0; i < this.channels.Length; i++)
                {
                    if (this.channels[i].InsManage != null && (this.channels[i].InsManage as InstruManage).DataSampleUC != null) (this.channels[i].InsManage as InstruManage).DataSampleUC.CdfStart(null);
                }
                return "设置采集频率成功";
            }
        }

        private string ResolveESwitchToModeA(string error)
        {
            // Marks the mode-switch command as answered; failures are only logged to the
            // instruments, with no retry.
            this.com.RecResponse(Protocol_LC10tv3.Flag_SwitchToModeA);
            if (error != null)
            {
                for (int i = 0; i < this.channels.Length; i++)
                {
                    if (this.channels[i].InsManage != null) (this.channels[i].InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
                }
                return "切换为数据模式失败:" + error;
            }
            else return "切换为数据模式成功";
        }

        /// <summary>
        /// 解析采集数据
        /// </summary>
        /// <param name="bean"></param>
        private string ResolveRSmplData(SmplData[] bean)
        {
            // Any sample, real or from the test timer, marks the link alive for the no-signal
            // handling.
            if (!this.hasReceive)
            {
                log.Debug("重新收到信号，hasReceive=true");
                this.hasReceive = true;
            }

            string str = "";
            for (int i = 0; i < bean.Length; i++)
            {
                // Relies on bean holding no more entries than signals, which the protocol's two
                // samples meet.
                signals[i].Signal = bean[i].Data;
                signals[i].Unit = "mAU";
                str += "通道" + i + " 采集数据=" + signals[i] + "  ";
                if (bean[i].Trigger)
                {
                    // 报警
                    str += "[触发] ";
                    if (this.channels[i].InsManage != null) log.Debug("InsManage=" + this.channels[i].InsManage.Instru.Name + " InsManage.IsSampling=" + this.channels[i].InsManage.IsSampling);
                    // A trigger is acted on only while that channel's instrument is sampling;
                    // otherwise it only shows in the log text.
                    if (this.channels[i].InsManage != null && this.channels[i].InsManage.IsSampling) (this.channels[i].InsManage as InstruManage).AnalyTrigger(); ;
                }
            }
            // 显示。
            this.DisplaySignal(signals, 0);
            return str;
        }

        protected override void signalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Test timer feeds a rising counter (1, 2, 3…) to both channels without triggers,
            // through the same path as real samples.
            SmplData bean = new SmplData(false, ++count);
            SmplData bean2 = new SmplData(false, count);
            string str = ResolveRSmplData(new SmplData[] { bean, bean2 });
        }
    }

    /// <summary>
    /// 通道数据
    /// </summary>
    public class SmplData
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="trigger"></param>
        /// <param name="data"></param>
        public SmplData(bool trigger, float data)
        {
            // Data holds the scaled value, raw counts divided by 1000 by the protocol.
            this.Trigger = trigger;
            this.Data = data;
        }

        /// <summary>
        /// 是否报警
        /// </summary>
        public bool Trigger { get; set; }

        /// <summary>
        /// 采集数据
        /// </summary>
        public float Data { get; set; }
    }

    /// <summary>
    /// 认证。
    /// </summary>
    /// <param name="pass">true:通过。</param>
    public delegate string DelegateWSiteResolveEIdentify(bool pass);

    /// <summary>
    /// 切换为数据模式失败。
    /// </summary>
    /// <param name="error">为空:成功。</param>
    public delegate string DelegateWSiteResolveESwitchToModeA(string error);

    /// <summary>
    /// 读取频率。
    /// </summary>
    /// <param name="freq"></param>
    public delegate string DelegateWSiteResolveRFreq(int freq);

    /// <summary>
    /// 数据采集。
    /// </summary>
    /// <param name="bean"></param>
    public delegate string DelegateWSiteResolveRSmplData(SmplData[] bean);

    /// <summary>
    /// 写入频率。
    /// </summary>
    /// <param name="error">为空:成功。</param>
    public delegate string DelegateWSiteResolveWFreq(string error);
} 
