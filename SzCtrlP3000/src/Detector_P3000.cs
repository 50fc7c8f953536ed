/*
 * Drives a two-channel detector by queuing protocol commands on `com` and taking replies back
 * through `DtcrResolve`, which hands the bytes to the protocol object. The protocol then calls the
 * private `DtcrResolve*` handlers, which cache the device state (set wavelengths, rise time,
 * output range, lamp, current wave, product id, error) and push absorbance readings to the
 * display. The public set and get methods check the connection, log the operation, and queue a
 * command followed by a read-back. Getters return values cached from earlier replies; in `Test`
 * mode the handlers are called directly to simulate replies. One timer polls lamp status while
 * connected, another steps through a wavelength program, and five consecutive send errors force a
 * disconnect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelbeRo.Communicate;
using System.Windows.Forms;
using System.Timers;
using SzUtil;
using CyroDor;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.Common;
using SelbeRo.Manage;

namespace SzCtrlP3000
{
    public class Detector_P3000 : Detector,  Win.IUCDetector_P3000 
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Protocol_P3000 proto;

        /// <summary>
        /// Registers the receive and send-result handlers on `com`, seeds defaults, builds two
        /// signal slots and two channels, and binds the protocol callbacks. Channel 0 starts at 20
        /// and channel 1 at 0, the same split `SetChannelFreqByWaves` gives when only the first
        /// wavelength is nonzero.
        /// </summary>
        public Detector_P3000(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.proto = protocol as Protocol_P3000;
            com.AddDataReceivedAndSend(DtcrResolve, null);
            com.AddComSendSuccess(OnComSendSuccess);
            com.AddComSendError(OnComSendError);

            freq = 20f;
            lampDOn = true;

            // `signals` and `channels` both have two entries, and `DtcrResolveAu` indexes
            // `signals` directly by the channel number it receives.
            signals = new DtcrSignal[2];
            for (int i = 0; i < signals.Length; i++)
            {
                signals[i] = new DtcrSignal();
            }
            channels = new WinSignal[2];
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                channels[i].Name = Lang.PS("通道") + (i + 1);
                // `DataId` is 0-based while the display name uses a 1-based index.
                channels[i].DataId = i;
            }
            channels[0].Freq = 20;
            channels[1].Freq = 0;
            // Once these are bound, every frame parsed by `proto.DtcrResolve` lands in one of the
            // private handlers below.
            proto.OnDtcrResolveSetWave = DtcrResolveSetWave;
            proto.OnDtcrResolveRistTimeAndOutputRange = DtcrResolveSetRistTimeAndOutputRange;
            proto.OnDtcrResolveLampStatusAndWave = DtcrResolveLampStatusAndWave;
            proto.OnDtcrResolveProductId = DtcrResolveProductId;
            proto.OnDtcrResolveError = DtcrResolveError;
            proto.OnDtcrResolveAu = DtcrResolveAu;
            proto.OnDtcrResolveInputEvent = DtcrResolveInputEvent;

            // Its interval is set in `ProgWaveStart` and then rescheduled by each step of the
            // program.
            progWaveSendTmr = new System.Timers.Timer();
            progWaveSendTmr.Elapsed += new ElapsedEventHandler(progWaveSendTmr_Elapsed);

            sendTmr = new System.Timers.Timer();
            // Polls once a second, but only while `InitComConn(true)` has it enabled.
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += new System.Timers.ElapsedEventHandler(sendTmr_Elapsed);

            progBlankValues1 = new List<float?[]>();
        }

        /// <summary>
        /// Takes the base entries, drops the one at index 5 (so the base list needs at least six
        /// entries), then appends both channel frequencies, the last reported wave and the last
        /// reported error.
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = base.Info;
                list.RemoveAt(5);
                list.Add(new DictionaryEntry(Lang.PS("频率") + 1, channels[0].Freq));
                list.Add(new DictionaryEntry(Lang.PS("频率") + 2, channels[1].Freq));
                list.Add(new DictionaryEntry(Lang.PS("当前波长"), wave));
                list.Add(new DictionaryEntry(Lang.PS("系统错误"), error));
                return list;
            }
        }

        /// <summary>
        /// The fields from here down to `error` hold the last values the device reported back, not
        /// the last values requested.
        /// </summary>
        private int setWave1 = 0;
        private int setWave2 = 0;
        private float setRistTime = 0f;
        private float setOutputRange = 0f;
        private string error;

        private System.Timers.Timer progWaveSendTmr;
        private System.Timers.Timer sendTmr;
        /// <summary>
        /// `preWave1` and `preWave2` are written only in `ProgWaveStart`, from the wave current at
        /// program start.
        /// </summary>
        private int preWave1 = 0;
        private int preWave2 = 0;
        protected List<float?[]> progBlankValues1;
        /// <summary>
        /// Stays empty until the product id reply arrives, and until then `CheckConnect` throws.
        /// </summary>
        private string productId = "";
        private int count = 0;
        /// <summary>
        /// Counts send failures in a row; a successful send outside `Test` mode resets it, and
        /// reaching exactly 5 triggers the disconnect path.
        /// </summary>
        private int comSendErrorCount = 0;

        /// <summary>
        /// Connecting queues a product id request before the lamp-on command and clears the failure
        /// counter. Both connecting and disconnecting switch the no-signal timer and the poll timer
        /// to match `connect`.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);

                if (connect)
                {
                    com.AddCmd(new Cmd(proto.DtcrGetProductId(), "发送产品ID"));
                    com.AddCmd(new Cmd(proto.DtcrOpenLamp(true), "开氘灯"));
                    comSendErrorCount = 0;
                }
                if (connect) NoSignalTmrStart();
                else NoSignalTmrStop();
                sendTmr.Enabled = connect;
                // In `Test` mode a fixed product id is stored directly, with no device reply.
                if (Test) DtcrResolveProductId("51");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Errors are logged, reported to each channel's instrument manager, and rethrown
                // so the caller sees the failure.
                for (int i = 0; i < channels.Length; i++) channels[i].InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Adds a product check to the base check. The id must have been reported by the device and
        /// must match the protocol's expected id, so calls made before the id reply arrives are
        /// rejected.
        /// </summary>
        public override void CheckConnect()
        {
            base.CheckConnect();
            if (productId != proto.DtcrProductId)
            {
                throw new Exception(Lang.PS("请确认产品ID号为{0},已连接的设备产品ID为{1}", proto.DtcrProductId, productId));
            }
        }

        /// <summary>
        /// The pre-increment counts this failure before the comparison. On the fifth failure the
        /// distinct instrument managers of the channels each get an error entry and any running
        /// sample is stopped with code 2. A running wavelength program is stopped, the link is
        /// disconnected and the user is alerted. Because the test is `==`, later failures do
        /// nothing until a reconnect resets the counter.
        /// </summary>
        public void OnComSendError(Cmd cmd, string err)
        {
            log.Debug("监测到发送命令出错，comSendErrorCount=" + ++comSendErrorCount);
            if (comSendErrorCount == 5)
            {
                // Both channels can share one manager, so the list collects each manager once and
                // the steps below do not run twice for it.
                List<IWinInstruManage> iMan = new List<IWinInstruManage>();
                for (int i = 0; i < Channels.Length; i++)
                {
                    if (Channels[i].InsManage != null && !iMan.Contains(Channels[i].InsManage)) iMan.Add(Channels[i].InsManage);
                }
                foreach (IWinInstruManage insMan in iMan)
                {
                    insMan.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("连接可能断开，请检查![{0}]", err)));
                    if (insMan.IsSampling) insMan.StopSample(2);
                }

                if (DtcrStatus == Status.Prog || DtcrStatus == Status.ProgBlank)
                {
                    foreach (IWinInstruManage insMan in iMan)
                    {
                        ProgWaveStop(insMan as InstruManage, ProgEnd);
                    }
                }
                InitComConn(false);//断开连接
                MessageBox.Show(Lang.PS("监测到[{0}]连接可能断开[{1}]，设备已结束运行，请重新连接！", Name, err));
            }
        }

        public void OnComSendSuccess(Cmd cmd, string msg)
        {
            // In `Test` mode successes do not reset the counter.
            if (!Test) comSendErrorCount = 0;
        }

        /// <summary>
        /// Single-wave setting is ignored on this device; wavelengths are set as a pair through
        /// `SetWaves`.
        /// </summary>
        public override void SetWave(InstruManage instruManage, float wave)
        {
            return;
        }

        /// <summary>
        /// Queues the set command, then a read-back that refreshes `setWave1`/`setWave2` when its
        /// reply arrives. The channel frequencies are switched at once from the requested pair,
        /// without waiting for the reply.
        /// </summary>
        public void SetWaves(InstruManage instruManage, int wave1, int wave2)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置波长") + "[nm]:" + wave1 + "," + wave2));
                com.AddCmd(new Cmd(proto.DtcrSetWave(wave1, wave2), "设置波长[nm]:" + wave1 + "," + wave2));
                com.AddCmd(new Cmd(proto.DtcrGetSetWave(), "查看波长"));
                SetChannelFreqByWaves(wave1, wave2);
                if (Test) DtcrResolveSetWave(wave1, wave2);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Returns the cached pair from the previous reply, not the result of the query it just
        /// queued. Right after connecting it returns 0,0 unless a reply has already arrived; in
        /// `Test` it simply re-stores the same cached pair.
        /// </summary>
        public int[] GetWaveSetValues(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看波长")));
                com.AddCmd(new Cmd(proto.DtcrGetSetWave(), "查看波长"));
                if (Test) DtcrResolveSetWave(setWave1, setWave2);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
            return new int[] { setWave1, setWave2 };
        }

        public override void SetRistTime(InstruManage instruManage, float rist)
        {
            try
            {
                // One device reply carries both rise time and output range. The simulated `Test`
                // reply below therefore pairs the new rise time with the cached output range.
                base.SetRistTime(instruManage, rist);
                com.AddCmd(new Cmd(proto.DtcrSetRistTime(rist), "设置时间常数:" + rist));
                com.AddCmd(new Cmd(proto.DtcrGetRistTimeAndOutputRange(), "查看时间常数"));
                if (Test)
                {
                    DtcrResolveSetRistTimeAndOutputRange(rist, setOutputRange);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors `SetRistTime`: the queued read-back refreshes both cached values, and `Test`
        /// pairs the new range with the cached rise time.
        /// </summary>
        public void SetOutputRange(InstruManage instruManage, float outputRange)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置输出范围") + ":" + outputRange));
                com.AddCmd(new Cmd(proto.DtcrSetOutputRange(outputRange), "设置输出范围:" + outputRange));
                com.AddCmd(new Cmd(proto.DtcrGetRistTimeAndOutputRange(), "查看时间常数和输出范围"));
                if (Test)
                {
                    DtcrResolveSetRistTimeAndOutputRange(setRistTime, outputRange);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Like `GetWaveSetValues`, it returns the values cached from earlier replies.
        /// </summary>
        public float[] GetRistAndOutputSetValues(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看时间常数和输出范围")));
                com.AddCmd(new Cmd(proto.DtcrGetRistTimeAndOutputRange(), "查看时间常数和输出范围"));
                if (Test) DtcrResolveSetRistTimeAndOutputRange(setRistTime, setOutputRange);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
            return new float[] { setRistTime, setOutputRange };
        }

        /// <summary>
        /// 切换灯. open=true灯开
        /// </summary>
        /// <param name="open"></param>
        public override void SwitchLamp(InstruManage instruManage, bool open)
        {
            try
            {
                base.SwitchLamp(instruManage, open);
                com.AddCmd(new Cmd(proto.DtcrOpenLamp(open), "开氘灯:" + open.ToString()));
                // Simulates a lamp status reply that keeps the current wave.
                if (Test) DtcrResolveLampStatusAndWave(open ? 1 : 0, wave);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void SetZero(InstruManage instruManage)
        {
            try
            {
                base.SetZero(instruManage);
                com.AddCmd(new Cmd(proto.DtcrSetZero(), "调零"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public void InitWave(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("波长初始化")));
                com.AddCmd(new Cmd(proto.DtcrInitWave(), "波长初始化"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// The device only takes an on/off flag for sending Au values, so any nonzero frequency
        /// maps to 1. For example, 20 gives 1 and 0 gives 0.
        /// </summary>
        public override void SetFreq(InstruManage instruManage, int freq)
        {
            try
            {
                base.SetFreq(instruManage, freq);
                int setFreq = freq == 0 ? 0 : 1;
                com.AddCmd(new Cmd(proto.DtcrSetAuSendFreq(setFreq), "设定Au值发送频率命令:" + setFreq));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Sets a 1 ms interval so the first program row is applied almost at once. After that,
        /// each timer step reschedules itself from the row it has just applied.
        /// </summary>
        public override void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd)
        {
            try
            {
                CheckConnect();
                base.ProgWaveStart(instruManage, list, progEnd);
                preWave1 = (int)wave;
                preWave2 = (int)wave;
                progWaveSendTmr.Interval = 1;
                progWaveSendTmr.Enabled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ProgWaveStop(InstruManage instruManage, int progEnd)
        {
            try
            {
                // The timer is disabled before the base stop runs, so no further program step can
                // fire during or after the stop.
                progWaveSendTmr.Enabled = false;
                base.ProgWaveStop(instruManage, progEnd);
                if (progEnd == 1)
                {
                    // With `progEnd` 1 the wavelengths are returned to those of the first program
                    // row (columns 1 and 2). This needs a non-empty list with both values present,
                    // otherwise it throws.
                    SetWaves(instruManage, (int)progBlankValues[0][1].Value, (int)progBlankValues[0][2].Value);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 根据波长设置通道频率
        /// </summary>
        /// <param name="wave1"></param>
        /// <param name="wave2"></param>
        private void SetChannelFreqByWaves(float wave1, float wave2)
        {
            float freq1 = 0, freq2 = 0;
            if (wave1 == 0 && wave2 == 0)
            {
                freq1 = 0;
                freq2 = 0;
            }
            else if (wave1 == 0)
            {
                freq1 = 0;
                freq2 = 20;
            }
            else if (wave2 == 0)
            {
                freq1 = 20;
                freq2 = 0;
            }
            else
            {
                freq1 = 10;
                freq2 = 10;
            }
            // Only a real change restarts acquisition. `CdfStart` runs once for each distinct
            // non-null manager, and a null channel-0 manager is added but then skipped by the null
            // check.
            if (channels[0].Freq != freq1 || channels[1].Freq != freq2)
            {
                channels[0].Freq = freq1;
                channels[1].Freq = freq2;
                List<InstruManage> iml = new List<InstruManage>();
                iml.Add(channels[0].InsManage as InstruManage);
                if (!iml.Contains(channels[1].InsManage as InstruManage)) iml.Add(channels[1].InsManage as InstruManage);
                for (int i = 0; i < iml.Count; i++)
                {
                    if (iml[i] != null) iml[i].DataSampleUC.CdfStart();
                }
            }
        }

        /// <summary>
        /// 设置程序波长的定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progWaveSendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(currWaveNum >= progBlankValues.Count)
            {
                log.Debug("结束程序波长定时器");
                progWaveSendTmr.Enabled = false;
                if (DtcrStatus == Status.Prog) ProgWaveStop(InsManage as InstruManage, ProgEnd);
                else if (DtcrStatus == Status.ProgBlank) ProgBlankStop(InsManage as InstruManage);
                return;
            }
            log.Debug("程序波长:" + "设置波长[currWaveNum=" + currWaveNum + "]" + progBlankValues[currWaveNum][1] + "," + progBlankValues[currWaveNum][2]);
            int wave1 = (int)progBlankValues[currWaveNum][1].Value;
            int wave2 = (int)progBlankValues[currWaveNum][2].Value;
            com.AddCmd(new Cmd(proto.DtcrSetWave(wave1, wave2), "程序波长:设置波长[nm]:" + wave1 + "," + wave2));
            SetChannelFreqByWaves(wave1, wave2);
            // In `Test` mode only the first wavelength is reported as the current wave.
            if (Test) DtcrResolveLampStatusAndWave(1, (float)progBlankValues[currWaveNum][1].Value);
            currWaveNum++;
            progWaveSendTmr.Stop();
            // The row just applied sets how long its wavelengths are held before the next step.
            // For example, 0.5 minutes gives 0.5*60*1000 = 30000 ms. `Stop` followed by `Enabled =
            // true` restarts the countdown with this new interval.
            progWaveSendTmr.Interval = (int)(progBlankValues[currWaveNum - 1][0].Value * 60 * 1000);
            progWaveSendTmr.Enabled = true;
        }

        /// <summary>
        /// The reply to this poll updates `lampDOn` and `wave` through
        /// `DtcrResolveLampStatusAndWave`, which keeps the `Info` output and the wave stamped on Au
        /// readings current.
        /// </summary>
        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            com.AddCmd(new Cmd(proto.DtcrGetLampStatusAndWave(), "读取灯状态和当前波长"));
            if (Test)
            {
            }
        }

        /// <summary>
        /// Fills both channels with random values from 0 to 0.99 mAU and shows them in display mode
        /// 0.
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            for (int i = 0; i < signals.Length; i++)
            {
                signals[i].Signal = new Random().Next(100) / 100f;
                signals[i].Unit = "mAU";
            }
            DisplaySignal(signals, 0);
        }

        /// <summary>
        /// A frame that fails to parse is logged with its bytes in hex and then dropped, so one bad
        /// frame does not break the receive handler.
        /// </summary>
        private void DtcrResolve(Cmd cmd)
        {
            byte[] data = cmd.Data;
            try
            {
                proto.DtcrResolve(data);
            }
            catch (Exception ex)
            {
                log.Error(Util.GetBytesToX2Str(data, true) + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void DtcrResolveSetWave(int wave1, int wave2)
        {
            setWave1 = wave1;
            setWave2 = wave2;
        }

        private void DtcrResolveSetRistTimeAndOutputRange(float rist, float output)
        {
            setRistTime = rist;
            setOutputRange = output;
        }

        private void DtcrResolveLampStatusAndWave(int status, float wave)
        {
            lampDOn = status == 1;
            this.wave = wave;
        }

        private void DtcrResolveProductId(string productId)
        {
            this.productId = productId;
        }

        private void DtcrResolveError(string error)
        {
            this.error = error;
        }

        /// <summary>
        /// Clears both slots first so only the channel named in this frame carries a value, tagged
        /// with the last reported wave. `chnlNo` must be 0 or 1. The display uses mode 0 in `Mau`
        /// and mode 2 during a program; in any other status the value is stored but not shown.
        /// </summary>
        private void DtcrResolveAu(int chnlNo, float au)
        {
            foreach (DtcrSignal s in signals) s.Signal = null;
            signals[chnlNo].Signal = au;
            signals[chnlNo].Unit = "mAU";
            signals[chnlNo].Wave = wave;
            if (DtcrStatus == Status.Mau)
            {
                DisplaySignal(signals, 0);
            }
            else if (DtcrStatus == Status.Prog)
            {
                DisplaySignal(signals, 2);
            }
            else if (DtcrStatus == Status.ProgBlank)
            {
                DisplaySignal(signals, 2);
            }
        }

        private void DtcrResolveInputEvent(int eventNo)
        {
            // Only input event 1 is handled: it fires `AnalyTrigger` once on each distinct manager
            // that is sampling. Other event numbers are ignored.
            if (eventNo == 1)
            {
                List<InstruManage> iml = new List<InstruManage>();
                foreach (WinSignal ws in this.Channels) if (ws.InsManage != null && ws.InsManage.IsSampling && !iml.Contains(ws.InsManage as InstruManage)) iml.Add(ws.InsManage as InstruManage);
                foreach (InstruManage im in iml) im.AnalyTrigger();
            }
        }

        public override void ValidateWave(float wave)
        {
            // The wave is truncated before the protocol check, so 254.7 is checked as 254.
            proto.ValidateDtcrWave((int)wave);
        }
    }
}
