/*
 * Turns data received on a communication link into detector readings for one channel. Incoming
 * commands go to DtcrResolve, which passes the bytes to the Protocol_BCT_Detector and acknowledges
 * the command when parsing succeeds. The protocol calls back ResolveSmplData, wired in the
 * constructor, with a raw sample and a trigger flag. That callback stores the sample in the single
 * signal slot, displays it, and on a trigger starts analysis if the channel's manager is sampling.
 * InitComConn starts or stops the no-signal timer with the connection, and SetZero makes the
 * current reading the zero reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SzUtil;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.Communicate;
using SzCtrlLC501.Win;
using CyroDor;

namespace SzCtrlBCT {
    /// <summary>
    /// Matches ResolveSmplData: an unsigned 16-bit raw sample plus a flag saying whether this
    /// sample carries a trigger.
    /// </summary>
    public delegate void DelegateDtcrResolveSmplData(ushort signal, bool trigger);

    public class Detector_BCT : Detector, IUCDetector_LC501 {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private Protocol_BCT_Detector proto;

        public Detector_BCT(string id, string name, string product, byte hwc, SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol,
            string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId) {
                // Set before the channel is built so that wsChnl.Freq below copies 200 rather than
                // the base default.
                this.freq = 200;
                // The protocol must be a Protocol_BCT_Detector, because proto is dereferenced when
                // the callback is wired below.
                this.proto = protocol as Protocol_BCT_Detector;
                com.AddDataReceivedAndSend(this.DtcrResolve, null);
                WinSignal wsChnl = new WinSignal(this, id + "_chnl");
                wsChnl = new WinSignal(this, id + "_chnl");
                wsChnl.Name = Lang.PS("通道");
                wsChnl.Freq = this.freq;
                this.signals = new SelbeRo.Ctrl.DtcrSignal[] { new SelbeRo.Ctrl.DtcrSignal() };
                this.channels = new WinSignal[] {wsChnl };
                // The protocol parses frames and calls ResolveSmplData with each decoded sample,
                // which closes the receive path started at DtcrResolve.
                this.proto.OnDtcrResolveSmplData = this.ResolveSmplData;
        }


        /// <summary>
        /// Exposes freq truncated to int, so 200 reads as 200.
        /// </summary>
        public int Freq {
            get { return (int)this.freq; }
        }

        public override void InitComConn(bool connect) {
            try {
                base.InitComConn(connect);
                if (connect) {
                    List<IWinInstruManage> iwims = new List<IWinInstruManage>();
                    for (int i = 0; i < this.channels.Length; i++) {
                        if (this.channels[i].InsManage != null) {
                            if (!iwims.Contains(this.channels[i].InsManage)) iwims.Add(this.channels[i].InsManage);
                        }
                    }
                }
                // While connected, the no-signal timer watches whether samples keep arriving, and
                // it is stopped on disconnect.
                if (connect) this.NoSignalTmrStart(); else this.NoSignalTmrStop();  //检测采样状态
                // In Test mode the signal timer ticks every second, but only while connected.
                if (Test) {
                    this.signalTmr.Interval = 1000;
                    this.signalTmr.Enabled = connect;
                }
            }
            catch (Exception exp) {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                
                // Every channel that has a manager gets the error in its message log before the
                // exception is rethrown to the caller.
                for (int i = 0; i < this.channels.Length; i++) {
                    if (this.channels[i].InsManage != null) this.channels[i].InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, exp.Message));
                }
                
                throw exp;
            }
        }

        /// <summary>
        /// 用于显示的检测信号ids 
        /// </summary>
        public override List<int> DisplayIds {
            // Builds a fixed list of signal ids 0, 1 and 4 on every read.
            get {
                List<int> idList = new List<int>();
                idList.Add(0);
                idList.Add(1);
                idList.Add(4);
                return idList;
            }
        }

        /// <summary>
        /// 调零
        /// </summary>
        public override void SetZero(SelbeRo.Manage.InstruManage instruManage) {
            try {
                // Runs first, so the zero is copied only if this check does not throw.
                this.CheckConnect();
                // Whatever raw value was last received becomes the zero reference, e.g. a reading
                // of 1200 makes 1200 the new zero.
                this.signals[0].ZeroSignal = this.signals[0].Signal;
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("调零")));
            } catch (Exception exp) {
                log.Error(exp.Message);
                log.Error(exp.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, exp.Message));
                throw exp;
            }
        }

        private void DtcrResolve(Cmd cmd) {
            byte[] data = cmd.Data;
            try {
                // The command is acknowledged only when Resolve reports a complete parse, so
                // partial or rejected frames get no response.
                if (this.proto.Resolve(data)) this.com.RecResponse(cmd.Flag);
            } catch (Exception exp) {
                // Errors are logged with a hex dump of the frame and swallowed, so one bad frame
                // does not propagate out of the receive handler.
                log.Error(Util.GetBytesToX2Str(data, true) + " " + exp.Message);
                log.Error(exp.StackTrace);
            }
        }

        /// <summary>
        /// 采集数据
        /// </summary>
        public void ResolveSmplData(ushort signal, bool trigger) {
            string stringValue = "";
            // The raw ushort is widened to float unchanged, so 65535 becomes 65535.0, and the unit
            // is always mAU.
            this.signals[0].Signal = (float)signal;
            this.signals[0].Unit = "mAU";
            this.signals[0].Wave = this.wave;

            stringValue += "采集数据=" + this.signals[0] + "  ";
            if (trigger) {
                // A trigger is ignored unless the channel has a manager that is currently
                // sampling, and that manager must be a concrete InstruManage for the cast.
                if (this.channels[0].InsManage != null && this.channels[0].InsManage.IsSampling) ((InstruManage)this.channels[0].InsManage).AnalyTrigger();
            }
            this.DisplaySignal(this.signals, 0);
        }

        protected override void signalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
        }
    }

}
