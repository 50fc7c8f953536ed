/*
 * Connects the LC10tvp worksite's two signal channels to incoming USB data. The constructor
 * registers WorksiteResolve as the com receive handler and installs WorksiteResolveSmplData as the
 * protocol's delegate. Each received buffer is framed by the protocol and split into two samples,
 * which are written into signals and displayed. Any trigger starts analysis on a channel that is
 * sampling. A frequency change reaches both the UsbCom receive rate and the channels, and test
 * mode uses a timer with random values instead of device data.
 */
using log4net;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;
using System;
using System.Timers;

namespace SzCtrlLC10tvp
{
    public class Worksite_LC10tvp:Worksite
    {
        #region 变量和属性
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        SelbeRo.Product.LC10tvp.Protocol_LC10tvp proto;
        #endregion
        #region 构造函数和方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public Worksite_LC10tvp(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The default of 20 feeds both the UsbCom receive rate and each channel's Freq below.
            this.freq = 20; //设置默认频率
            proto = protocol as SelbeRo.Product.LC10tvp.Protocol_LC10tvp;
            // The receive handler is registered before the delegate is set at the end of the
            // constructor; frames completed in between are dropped by the protocol.
            com.AddDataReceivedAndSend(new Com.OnComHandle(WorksiteResolve), null);
            (com as SelbeRo.Communicate.UsbCom).ReceFreq = (int)this.freq;

            // Two signals and two channels match the two samples per frame, and
            // WorksiteResolveSmplData indexes signals by sample index.
            signals = new DtcrSignal[2];
            for (int i = 0; i < signals.Length; i++) 
            {
                signals[i] = new DtcrSignal();
            }
            channels = new WinSignal[2];
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                // Display names count from 1, while DataId below counts from 0.
                channels[i].Name = Lang.PS("通道") + (i + 1);
                channels[i].Freq = this.freq;
                channels[i].DataId = i;
            }

            proto.OnWorksiteResolveSmplData = new SelbeRo.Product.LC10tvp.DelegateWorksiteResolveSmplData(WorksiteResolveSmplData);

            signalTmr = new System.Timers.Timer();
            // Timer period for the simulated signal.
            signalTmr.Interval = 100;

        }

        /// <summary>
        /// 工位信号模拟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each simulated signal is a random integer from 0 to 9.
            signals[0].Signal = new Random().Next(10); ;
            signals[1].Signal = new Random().Next(10); ;
            signals[0].Unit = "mAU";
            signals[1].Unit = "mAU";
            this.DisplaySignal(signals);
        }
        /// <summary>
        /// 连接状态改变
        /// </summary>
        /// <param name="connect">是否连接</param>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                // Signals are reset to 0 whenever the connection state changes.
                for (int i = 0; i < channels.Length; i++)
                    this.channels[i].Signal = 0;
                // Simulation runs only in test mode while connected, so disconnecting stops it.
                signalTmr.Enabled = this.Test & connect;
            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                for (int i = 0; i < channels.Length; i++)
                    channels[i].InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;

            }
        }
        /// <summary>
        /// 处理接收到的命令
        /// </summary>
        /// <param name="cmd">命令</param>
        private void WorksiteResolve(Cmd cmd)
        {
            byte[] datas = cmd.Data;
            try
            {
                // Errors from framing are caught here and logged with a hex dump of the buffer, so
                // the receive path keeps running.
                proto.WorksiteResolve(datas);
            }
            catch (Exception er)
            {
                log.Error(SzUtil.Util.GetBytesToX2Str(datas, true) + " " + er.Message);
                log.Error(er.StackTrace);
            }
        }

        /// <summary>
        /// 工位解析采样数据
        /// </summary>
        /// <param name="bean"></param>
        /// <returns></returns>
        private string WorksiteResolveSmplData(SelbeRo.Product.LC10tvp.SmplData[] bean)
        {
            string text = "";
            for (int i = 0; i < bean.Length; i++)
            {
                // The protocol's value is stored as this channel's signal, labelled mAU.
                signals[i].Signal = bean[i].Data;
                signals[i].Unit = "mAU";
                text += "通道" + i + " 采集数据=" + signals[i] + "  ";
                if (bean[i].Trigger)
                {
                    text += "[触发] ";
                    // AnalyTrigger runs only when the channel has a manager that is sampling;
                    // otherwise the trigger only appears in the text.
                    if ((channels[i].InsManage != null) &&
                        (channels[i].InsManage.IsSampling))
                        (channels[i].InsManage as InstruManage).AnalyTrigger();
                }
            }
            this.DisplaySignal(signals);
            // The protocol uses the returned text for its debug log line.
            return text;
        }
        /// <summary>
        /// 设置工位频率
        /// </summary>
        /// <param name="freq">频率</param>
        public override void SetFreq(InstruManage instruManage, int freq)
        {
            try
            {
                // CheckConnect runs before any frequency change is made.
                this.CheckConnect();
                (this.com as SelbeRo.Communicate.UsbCom).ReceFreq = freq;
                base.SetFreq(instruManage, freq);
                this.freq = freq;
                foreach (var channel in channels)
                    channel.Freq = this.freq;
                // Each manager's DataSampleUC.CdfStart is called after the channels carry the new
                // frequency.
                for (int i = 0; i < channels.Length; i++)
                    if (channels[i].InsManage != null)
                        (channels[i].InsManage as InstruManage).DataSampleUC.CdfStart();

            }
            catch (Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                instruManage.AddMsgLog(new
                    WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;
            }
        }
        /// <summary>
        /// 设置漂移
        /// </summary>
        /// <param name="instruManage"></param>
        public override void SetZero(InstruManage instruManage)
        {
            try
            {
                base.SetZero(instruManage);
                for (int i = 0; i < signals.Length; i++)
                {
                    // The baseline is taken on the host from the current signal values; this
                    // method queues no protocol frame.
                    signals[i].ZeroSignal = signals[i].Signal;
                }

            }catch(Exception er)
            {
                log.Error(er.Message);
                log.Error(er.StackTrace);
                instruManage.AddMsgLog(new
                    WinMsgLog(WinMsgLog.MsgType.ERROR, Name, er.Message));
                throw er;
           }
        }
        #endregion
    }
}
