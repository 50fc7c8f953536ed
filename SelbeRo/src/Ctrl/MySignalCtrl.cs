/*
 * Base for instruments that produce a live signal. It builds one signal slot and one matching
 * channel and records when the last signal arrived. A periodic no-signal timer uses that time to
 * detect a broken link. Subclasses call DisplaySignal when data arrives; it stamps the time and,
 * after an outage, posts a recovery message to each manager found through the channels.
 * NoSignalTmrStart and NoSignalTmrStop switch the watchdog on and off. The watchdog calls
 * HandleNoSignal while silence exceeds the configured interval and posts one outage message after
 * three intervals. In test mode a timer feeds random values in place of real data.
 */
using System;
using System.Collections.Generic;
using System.Timers;//定时器
using CyroDor;//WinDevice
using SelbeRo.UserCtrls;//数据采集控件
using System.Windows.Forms;
using System.Reflection;//MethodBase
using SzDataService;
using SzUtil;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SelbeRo.Common;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 带信号的仪器的基类
    /// </summary>
    public class MySignalCtrl : MyCtrl, IWinSignalCtrl
    {        
        /// <summary>
        /// 日志接口
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region IWinSignalCtrl成员

        /// <summary>
        /// 通道列表
        /// </summary>
        protected WinSignal[] channels;
        /// <summary>
        /// 通道列表
        /// </summary>
        public WinSignal[] Channels
        {
            get { return channels; }
        }
        /// <summary>
        /// 信号
        /// </summary>
        protected DtcrSignal[] signals;
        /// <summary>
        /// 信号
        /// </summary>
        public DtcrSignal[] Signals
        {
            get { return signals; }
        }
        /// <summary>
        /// 查询频率,一秒查询50次就绰绰有余了
        /// </summary>
        protected float freq;
        /// <summary>
        /// 信号定时器,如果仪器不需要主动查询，可以不用启动
        /// </summary>
        protected System.Timers.Timer signalTmr;
        /// <summary>
        /// 没有信号定时器
        /// </summary>
        protected System.Timers.Timer noSignalTmr;
        /// <summary>
        /// 没有信号定时器为了实验检测断线，间隔
        /// </summary>
        protected int noSignalInterval;
        /// <summary>
        /// 没有信号定时器，提示断线信息的间隔
        /// </summary>
        protected int noSignalMsgInterval;
        /// <summary>
        /// 没有信号标志
        /// </summary>
        protected bool isNoSignal;
        /// <summary>
        /// 没有信号定时器启动时间
        /// </summary>
        protected Nullable<DateTime> noSignalTmrStartTime;
        /// <summary>
        /// 最后一次接收到信号的时间
        /// </summary>
        protected Nullable<DateTime> lastSignalTime = null;
        #endregion

        #region 基本属性
        /// <summary>
        /// 仪器管理类
        /// </summary>
        protected List<IWinInstruManage> InsManages
        {
            // The list is rebuilt on every access, and a manager shared by several channels
            // appears once; loops that index InsManages[i] rebuild it on each pass.
            get
            {
                List<IWinInstruManage> insManages = new List<IWinInstruManage>();
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null && !insManages.Contains(channels[i].InsManage))
                    {
                        insManages.Add(channels[i].InsManage);
                    }
                }
                return insManages;
            }
        }
        #endregion

        #region 构造函数       
        /// <summary>
        /// 带信号的仪器
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="name">配置名称</param>
        /// <param name="product">产品</param>
        /// <param name="com">通信</param>
        /// <param name="hwc">通道数</param>
        /// <param name="ctrlUcId">仪器用户控件ID</param>
        public MySignalCtrl(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol,ctrlUcId)
        {
            #region 初始化变量
            // At 20 queries per second the test-mode signal timer ticks every 1000 / 20 = 50 ms.
            freq = 20;
            signals = new DtcrSignal[1];         
            signals[0] = new DtcrSignal();                      
            // Channels are sized from signals so that index i of each refers to the same data, and
            // DataId records that index.
            channels = new WinSignal[signals.Length];
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                // The name is the translated channel word, followed by a number starting at 1 only
                // when there are several channels, then the controller name in parentheses.
                channels[i].Name = Lang.PS("通道") + (channels.Length > 1 ? (i + 1) + "" : "") + "(" + Name + ")";
                channels[i].Freq = freq;
                channels[i].DataId = i;
            }
            #endregion
            #region 没有响应与信号时间
            string no_signal_inteval = SysConfig.ConfigManage.GetINIConfigValue("no_signal_interval");
            // A missing or non-numeric "no_signal_interval" gives 2000 ms, while "5000" gives 5000
            // ms. TryParse zeroes the field on failure, but the ternary then picks 2000.
            noSignalInterval = no_signal_inteval == null || !int.TryParse(no_signal_inteval, out noSignalInterval) ? 2 * 1000 : noSignalInterval;
            // For example, 2000 ms gives 4000 ms.
            noSignalMsgInterval = 2 * noSignalInterval;
            #endregion   
            #region 没有响应定时器         
            noSignalTmr = new System.Timers.Timer();
            noSignalTmr.Elapsed += new ElapsedEventHandler(noSignalTmr_Elapsed);            
            isNoSignal = false;
            #endregion
        }
        #endregion
        /// <summary>
        /// Unlike the base version, this posts the connection message to every manager reached
        /// through the channels.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            //初始化连接信息
            string info = connect ? Lang.PS("通讯连接") : Lang.PS("通讯断开");
            WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.OPE, Name, info);
            for (int i = 0; i < InsManages.Count; i++)
            {
                InsManages[i].AddMsgLog(msgLog);
            }
            //为了检测断线，断开后不再启动定时器
            if (connect) noSignalTmr.Interval = Math.Min(noSignalInterval, 3 * 1000);
            else noSignalTmr.Enabled = false;
            //初始化没有信号标志
            isNoSignal = false;
            // With no last signal, the watchdog measures silence from noSignalTmrStartTime
            // instead.
            lastSignalTime = null;
            //测试模式下用信号定时器模拟信号
            if (Test)
            {
                // The test timer is created once and reused, and its Enabled state follows the
                // connection state.
                if (signalTmr == null)
                {
                    signalTmr = new System.Timers.Timer();
                    signalTmr.Elapsed += new ElapsedEventHandler(signalTmr_Elapsed);
                    signalTmr.Interval = 1000 / freq;
                }
                signalTmr.Enabled = connect;
            }
        }
        #region 想要得到信号，重写所有实现的函数
        /// <summary>
        /// 没有信号定时器
        /// </summary>
        protected virtual void noSignalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Without either reference time there is nothing to measure.
                if (!lastSignalTime.HasValue && !noSignalTmrStartTime.HasValue ) return;
                DateTime tmp = (lastSignalTime == null)?noSignalTmrStartTime.Value:lastSignalTime.Value;
                // Despite its name, this value is in milliseconds.
                double second = (DateTime.Now - tmp).TotalMilliseconds;
                // HandleNoSignal runs on every tick while the silence lasts, not once per outage.
                if (second > noSignalInterval)
                {
                    log.Debug("发现断线，最后一次信号时间为"+lastSignalTime+"，断线时间为" + second + "ms，超过检测断线时间" + noSignalInterval + "ms");
                    HandleNoSignal();
                }
                // The message is posted once per outage, after three intervals (6000 ms by
                // default); isNoSignal blocks repeats until DisplaySignal or InitComConn clears
                // it.
                if (second > 3 * noSignalInterval && !isNoSignal)
                {
                    WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, Lang.PS("没有仪器信号"));
                    // Once any signal has arrived, the message states the last signal time instead
                    // of reporting that there was never a signal.
                    if (lastSignalTime != null)
                        msgLog = new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, Lang.PS("仪器信号断线,最后一次信号时间为{0}", "" + lastSignalTime));
                    for (int i = 0; i < InsManages.Count; i++)
                    {
                        InsManages[i].AddMsgLog(msgLog);
                    }
                    isNoSignal = true;
                }
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }
        }
        /// <summary>
        /// 处理没有信号
        /// </summary>
        protected virtual void HandleNoSignal()//处理没有信号的定时器事件
        {

        }
        /// <summary>
        /// 在获取信号之后
        /// </summary>
        /// <param name="signals"></param>
        protected virtual void DisplaySignal(DtcrSignal[] signals, int id)
        {
            // Overrides must call this base method, as GC does, or the watchdog sees no data and
            // reports a disconnect.
            lastSignalTime = DateTime.Now; //获取信号更新日期            
            //如果有信号，并且断线
            if (isNoSignal)
            {
                isNoSignal = false;
                WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("仪器信号恢复"));
                for (int i = 0; i < InsManages.Count; i++)
                {
                    InsManages[i].AddMsgLog(msgLog);
                }
            }
        }
        /// <summary>
        /// Display with id 0, for controllers that show one kind of signal.
        /// </summary>
        protected void DisplaySignal(DtcrSignal[] signals)
        {
            DisplaySignal(signals, 0);
        }
        //拿到信息便开启不响应定时器
        protected void NoSignalTmrStart()
        {
            // The start time is stamped only when the timer actually switches on, so repeated
            // calls do not move the reference.
            if (!noSignalTmr.Enabled)
            {
                noSignalTmr.Enabled = true;
                log.Debug("开启noSignalTmr");
                noSignalTmrStartTime = DateTime.Now;
            }
        }
        protected void NoSignalTmrStop()
        {
            //停止响应定时器
            noSignalTmr.Enabled = false;
            log.Debug("关闭noSignalTmr");
            // lastSignalTime is kept, so a later NoSignalTmrStart measures from the last signal if
            // there was one.
            noSignalTmrStartTime = null;
        }
        /// <summary>
        /// 仪器查询信号的定时器事件
        /// </summary>      
        protected virtual void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            for (int i = 0; i < signals.Length; i++)
            {
                // A new Random is made for each value, and each value lies between 0.00 and 0.99
                // in steps of 0.01.
                signals[i].Signal = new Random().Next(100) / 100f;
                signals[i].Unit = "mAU";
            }
            DisplaySignal(signals, 0);            
        }
        /// <summary>
        /// 没有回复的事件，不同的仪器根据需求在其子类中定义事件
        /// </summary>
        /// <param name="cmd"></param>
        public override void OnNoResponseWithFlagCmd(Cmd cmd)
        {
            for (int i = 0; i < InsManages.Count; i++)
            {
                InsManages[i].AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Lang.PS(Name), Lang.PS("仪器没有响应") + cmd.Flag));
            }
        }
        #endregion                
        /// <summary>
        /// 进样时处理CDF文件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="sampleStart">如果为true,代表是进样开始的处理;如果为false,代表是进样结束的处理;</param>
        public virtual void SampleCdf(InstruManage instruManage, bool sampleStart)
        {
            //进样行开始或结束后，重新开始CdfStart
            log.Debug("进样行开始或结束后，重新开始CdfStart");
            // sampleStart is ignored; both this method and BaseTestCdf restart the CDF with null
            // through the manager's sampling control when it has one.
            if (instruManage.DataSampleUC != null) (instruManage.DataSampleUC as DataSampleUC).CdfStart(null);            
        }
        /// <summary>
        /// 基线测试时处理CDF文件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="sampleStart">“false”基线开始；“true”基线结束</param>
        public virtual void BaseTestCdf(InstruManage instruManage, bool sampleStart)
        {
            //基线测试开始或结束后，重新开始CdfStart
            log.Debug("基线测试开始或结束后，重新开始CdfStart");
            if (instruManage.DataSampleUC != null) (instruManage.DataSampleUC as DataSampleUC).CdfStart(null);
        }
    }
}
