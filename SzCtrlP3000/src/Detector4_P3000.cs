/*
 * Drives a four-wavelength detector over a communication link. It queues protocol commands for the
 * lamp, zeroing, response time and wavelengths, and hands every received frame to the protocol
 * object. The protocol then calls back the DtcrResolve* methods, which update the signals, the
 * wavelengths, the lamp state and the response time. A 500 ms timer polls absorbance, and missed
 * replies to the flagged poll are counted in comSendErrorCount; at five misses, sampling stops and
 * the link is closed. A second timer steps through a wavelength program table, and in Test mode
 * replies are simulated by calling the resolve callbacks directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SzUtil;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using CyroDor;
using SelbeRo.Common;
using System.Timers;

namespace SzCtrlP3000
{
    /// <summary>
    /// Exposes four channels. Each one is a WinSignal with DataId 0 to 3, fed from the DtcrSignal
    /// at the same index.
    /// </summary>
    public class Detector4_P3000 : Detector, SzCtrlP3000.Win.IUCDetector4_P3000
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Protocol_P3000_Detector4 proto;

        /// <summary>
        /// Callback stored by the latest GetWaveSetValues or GetRistSetValue call. It is shared by
        /// both, so the last caller wins, and it runs whenever a wavelength or response-time reply
        /// is resolved.
        /// </summary>
        private DelegateUpdateUC updateUC;
        /// <summary>
        /// Wavelengths of channels 2 to 4; channel 1 is kept in the inherited wave field, so the
        /// names are offset by one from the channel numbers.
        /// </summary>
        float wave1;
        float wave2;
        float wave3;

        public Detector4_P3000(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol passed in must be a Protocol_P3000_Detector4; otherwise proto is null
            // and the callback assignments below throw.
            proto = protocol as Protocol_P3000_Detector4;
            com.AddDataReceivedAndSend(new Com.OnComHandle(DtcrResolve), null);
            freq = 10;
            lampDOn = true;
            signals = new DtcrSignal[4];
            for (int i = 0; i < signals.Length; i++)
            {
                signals[i] = new DtcrSignal();
            }
            channels = new WinSignal[4];
            for (int i = 0; i < channels.Length; i++)
            {
                // Ids are zero-based and display names one-based: for id "D1", channel 0 gets id
                // "D1_chnl0" and name suffix 1.
                channels[i] = new WinSignal(this, id + "_chnl" + i);
                channels[i].Name = Lang.PS("通道") + (i + 1).ToString();
                channels[i].Freq = freq;
                channels[i].DataId = i;
            }
            // Callbacks are wired here, before any command can be sent, so that the first replies
            // already have handlers.
            proto.OnDtcrResolve4Au = new DelegateDtcrResolve4Au(DtcrResolve4Au);
            proto.OnDtcrResolveLampStatus = new DelegateDtcrResolveLampStatus(DtcrResolveLampStatus);
            proto.OnDtcrResolveRistTime = new DelegateDtcrResolveRistTime(DtcrResolveRistTime);
            proto.OnDtcrResolveWave = new DelegateDtcrResolveWave(DtcrResolveWave);
            // Its interval is set in ProgWaveStart and is then rescheduled row by row in its own
            // Elapsed handler.
            progWaveSendTmr = new System.Timers.Timer();
            progWaveSendTmr.Elapsed += new ElapsedEventHandler(progWaveSendTmr_Elapsed);
            signalSendTmr = new System.Timers.Timer();
            // Absorbance poll period: 500 ms.
            signalSendTmr.Interval = 500;
            signalSendTmr.Elapsed += new ElapsedEventHandler(signalSendTmr_Elapsed);
        }
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> l = base.Info;
                // Replaces the base entry at index 5 with four wavelength entries, so the base
                // list needs at least six entries. For example, a0..a7 becomes a0..a4, then the
                // four wavelengths, then a6 and a7.
                l.RemoveAt(5);
                l.Insert(5, new DictionaryEntry(Lang.PS("波长") + 1, wave));
                l.Insert(6, new DictionaryEntry(Lang.PS("波长") + 2, wave1));
                l.Insert(7, new DictionaryEntry(Lang.PS("波长") + 3, wave2));
                l.Insert(8, new DictionaryEntry(Lang.PS("波长") + 4, wave3));
                return l;
            }
        }

        #region Detector
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                if (connect)
                {
                    // The lamp is switched on only when connecting, and the error counter starts
                    // from zero for the new connection.
                    com.AddCmd(new Cmd(proto.DtcrOpenLamp(true), "开氘灯"));
                    this.comSendErrorCount = 0;
                }
                if (connect) NoSignalTmrStart(); else NoSignalTmrStop();
                signalSendTmr.Enabled = connect;
                // These status and wavelength queries are queued after the base call, both on
                // connect and on disconnect.
                com.AddCmd(new Cmd(proto.DtcrGetLampStatus(), "查看氘灯状态"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(1), "查看波长1"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(2), "查看波长2"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(3), "查看波长3"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(4), "查看波长4"));
                if (Test) lampDOn = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                for (int i = 0; i < channels.Length; i++)
                    channels[i].InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        /// <summary>
        /// Tick counter used only by the Test-mode disconnect simulation in signalSendTmr_Elapsed.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Only misses of the "get4au" poll raise the counter, but every miss is logged. The test
        /// is for equality, so the shutdown runs once, when the count reaches 5; later misses push
        /// the count past 5 without repeating the shutdown until a reconnect or a resolved reply
        /// resets it.
        /// </summary>
        public override void OnNoResponseWithFlagCmd(Cmd cmd)
        {
            if (cmd.Flag!=null && cmd.Flag == "get4au")
            {
                comSendErrorCount++;
            }
            log.Debug("监测到发送命令出错，comSendErrorCount=" + comSendErrorCount);
            if (comSendErrorCount ==5)
            {
                //强制停止运行,断开连接
                List<IWinInstruManage> iwims = new List<IWinInstruManage>();
                // Collects distinct managers, so a manager shared by several channels gets a
                // single message and a single StopSample call.
                for (int i = 0; i < Channels.Length; i++)
                    if (Channels[i].InsManage != null && !iwims.Contains(Channels[i].InsManage))
                        iwims.Add(Channels[i].InsManage);
                foreach (IWinInstruManage iwim in iwims)
                {
                    iwim.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("连接可能断开，请检查![{0}]", "NoResponseWithFlagCmd")));
                    if (iwim.IsSampling) iwim.StopSample(2);
                }
                // A running wavelength program is also stopped for each manager, passing the
                // current ProgEnd.
                if (DtcrStatus == Status.Prog || DtcrStatus == Status.ProgBlank)
                {
                    foreach (IWinInstruManage iwim in iwims)
                    {
                        ProgWaveStop(iwim as InstruManage, ProgEnd);
                    }
                }
                // Disconnecting stops the poll timer and the no-signal timer, so no further
                // flagged polls are queued.
                InitComConn(false);
                MessageBox.Show(Lang.PS("监测到[{0}]连接可能断开[{1}]，设备已结束运行，请重新连接！", Name, "NoResponseWithFlagCmd"));
            }
        }
        #endregion

        #region IWinDtcr
        /// <summary>
        /// Queues the set command followed by a readback; the stored ristTime changes only when the
        /// readback is resolved, or directly in Test mode.
        /// </summary>
        public override void SetRistTime(InstruManage instruManage, float rist)
        {
            try
            {
                base.SetRistTime(instruManage, rist);
                com.AddCmd(new Cmd(proto.DtcrSetRistTime(rist), "设置响应时间:" + rist));
                com.AddCmd(new Cmd(proto.DtcrGetRistTime(), "查看响应时间"));

                if (Test) DtcrResolveRistTime(rist);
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

        public override void SwitchLamp(InstruManage instruManage, bool open)
        {
            try
            {
                base.SwitchLamp(instruManage, open);
                com.AddCmd(new Cmd(proto.DtcrOpenLamp(open), (open ? "开" : "关") + "氘灯"));

                // Outside Test mode, lampDOn changes only when a lamp-status reply is resolved.
                if (Test) lampDOn = open;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ValidateWave(float wave)
        {
            proto.ValidateDtcrWave(wave);
        }

        System.Timers.Timer progWaveSendTmr;
        /// <summary>
        /// A 1 ms interval makes the first program row fire almost at once; the Elapsed handler
        /// then sets each following delay itself.
        /// </summary>
        public override void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd)
        {
            try
            {
                CheckConnect();
                base.ProgWaveStart(instruManage, list, progEnd);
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
                // The timer is disabled first, so no further program row is sent while stopping.
                progWaveSendTmr.Enabled = false;
                //强制结束
                base.ProgWaveStop(instruManage, progEnd);

                #region 恢复波长
                // Only progEnd 1 restores wavelengths, using columns 1 to 4 of row 0, truncated to
                // int. For example, row 0 {10, 254.7, 280, 214, 230} gives SetWaves(254, 280, 214,
                // 230). Any other progEnd leaves whatever the program last set.
                switch (progEnd)
                {
                    case 1://自然结束
                        SetWaves(instruManage, (int)progBlankValues[0][1].Value, (int)progBlankValues[0][2].Value, (int)progBlankValues[0][3].Value, (int)progBlankValues[0][4].Value);
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }
        #endregion

        #region IWinDtcrResolve
        private void DtcrResolve(Cmd cmd)
        {
            byte[] bytes = cmd.Data;
            try
            {
                // Resolve returns true for a recognised frame. The response is then acknowledged
                // by the command's flag, and outside Test mode the error counter is cleared.
                if (proto.Resolve(bytes))
                {
                    com.RecResponse(cmd.Flag);
                    if (!Test) comSendErrorCount = 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(Util.GetBytesToX2Str(bytes, true) + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        private void DtcrResolve4Au(float au1, float au2, float au3, float au4)
        {
            float[] aus = { au1, au2, au3, au4 };
            for (int i = 0; i < signals.Length; i++)
            {
                // Converts AU to mAU, for example 0.0123 AU becomes 12.3 mAU. Values are always
                // stored but shown only in the Mau or Prog states.
                signals[i].Signal = aus[i] * 1000;
                signals[i].Unit = "mAU";
            }
            if (DtcrStatus == Status.Mau)
            {
                DisplaySignal(signals, (int)Status.Mau);
            }
            if (DtcrStatus == Status.Prog)
            {
                DisplaySignal(signals, (int)Status.Prog);
            }
        }
        private void DtcrResolveLampStatus(bool on)
        {
            lampDOn = on;
        }
        private void DtcrResolveRistTime(float ristTime)
        {
            this.ristTime = ristTime;

            if (updateUC!=null) updateUC();
        }
        private void DtcrResolveWave(int chnlNo, float wave)
        {
            // chnlNo is 1-based. A value above 4 skips the signal update and matches none of the
            // field assignments below.
            if (chnlNo <= signals.Length)
            {
                signals[chnlNo - 1].Wave = wave;
            }
            if (chnlNo == 1) this.wave = wave;
            if (chnlNo == 2) wave1 = wave;
            if (chnlNo == 3) wave2 = wave;
            if (chnlNo == 4) wave3 = wave;

            if (updateUC!=null)updateUC();
        }
        #endregion

        #region IUCDtcrP3000
        public int[] WaveSetValues
        {
            get
            {
                // The wavelengths are truncated to int, for example 254.9 becomes 254.
                return new int[]{(int)wave,(int)wave1,(int)wave2,(int) wave3 };
            }
        }
        public float RistSetValue
        {
            get { return ristTime; }
        }
        /// <summary>
        /// After setting all four wavelengths, it queues lamp-status and wavelength reads, so the
        /// fields take the values the device reports. In Test mode, the requested values are fed
        /// back as if the device had replied.
        /// </summary>
        public void SetWaves(InstruManage instruManage, int wave1, int wave2, int wave3, int wave4)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置波长") + "[nm]:" + wave1 + "," + wave2 + "," + wave3 + "," + wave4));
                com.AddCmd(new Cmd(proto.DtcrSetWave(1, wave1), "设置波长1[nm]:" + wave1));
                com.AddCmd(new Cmd(proto.DtcrSetWave(2, wave2), "设置波长2[nm]:" + wave2));
                com.AddCmd(new Cmd(proto.DtcrSetWave(3, wave3), "设置波长3[nm]:" + wave3));
                com.AddCmd(new Cmd(proto.DtcrSetWave(4, wave4), "设置波长4[nm]:" + wave4));
                com.AddCmd(new Cmd(proto.DtcrGetLampStatus(), "查看氘灯状态"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(1), "查看波长1"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(2), "查看波长2"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(3), "查看波长3"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(4), "查看波长4"));
                if (Test)
                {
                    DtcrResolveWave(1, wave1);
                    DtcrResolveWave(2, wave2);
                    DtcrResolveWave(3, wave3);
                    DtcrResolveWave(4, wave4);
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
        public void GetWaveSetValues(InstruManage instruManage, DelegateUpdateUC updateUC)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看波长")));
                com.AddCmd(new Cmd(proto.DtcrGetWave(1), "查看波长1"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(2), "查看波长2"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(3), "查看波长3"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(4), "查看波长4"));
                // In Test mode the callback is stored before the simulated replies, so it fires
                // four times, once per channel.
                this.updateUC = updateUC;
                if (Test)
                {
                    DtcrResolveWave(1, wave);
                    DtcrResolveWave(2, wave1);
                    DtcrResolveWave(3, wave2);
                    DtcrResolveWave(4, wave3);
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

        public void GetRistSetValue(InstruManage instruManage, DelegateUpdateUC updateUC)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看响应时间")));
                com.AddCmd(new Cmd(proto.DtcrGetRistTime(), "查看响应时间"));
                this.updateUC = updateUC;
                if (Test)
                {
                    // In Test mode the current value is re-reported, so the callback fires with no
                    // change.
                    DtcrResolveRistTime(ristTime);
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
        #endregion

        /// <summary>
        /// Each row of progBlankValues holds a duration in minutes at column 0 and four wavelengths
        /// at columns 1 to 4. A row is sent, and the timer then waits that row's duration before
        /// the next row. For example, a duration of 2.5 gives 150000 ms. The duration must be
        /// positive, because Timer.Interval rejects zero.
        /// </summary>
        private void progWaveSendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (currWaveNum < progBlankValues.Count)
            {
                //对波长组表第currWaveNum行进行操作
                float w1 = (float)progBlankValues[currWaveNum][1].Value;
                float w2 = (float)progBlankValues[currWaveNum][2].Value;
                float w3 = (float)progBlankValues[currWaveNum][3].Value;
                float w4 = (float)progBlankValues[currWaveNum][4].Value;
                log.Debug("程序波长:设置波长[currWaveNum=" + currWaveNum + "]" + w1 + "," + w2 + "," + w3 + "," + w4);
                com.AddCmd(new Cmd(proto.DtcrSetWave(1, w1), "程序波长1:设置波长[nm]:" + w1));
                com.AddCmd(new Cmd(proto.DtcrSetWave(2, w2), "程序波长2:设置波长[nm]:" + w2));
                com.AddCmd(new Cmd(proto.DtcrSetWave(3, w3), "程序波长3:设置波长[nm]:" + w3));
                com.AddCmd(new Cmd(proto.DtcrSetWave(4, w4), "程序波长4:设置波长[nm]:" + w4));
                com.AddCmd(new Cmd(proto.DtcrGetLampStatus(), "查看氘灯状态"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(1), "查看波长1"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(2), "查看波长2"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(3), "查看波长3"));
                com.AddCmd(new Cmd(proto.DtcrGetWave(4), "查看波长4"));
                //模拟返回测试
                if (Test)
                {
                    DtcrResolveWave(1, w1);
                    DtcrResolveWave(2, w2);
                    DtcrResolveWave(3, w3);
                    DtcrResolveWave(4, w4);
                }
                // The index is advanced before rescheduling, so the next tick reads the next row,
                // and the delay uses the row just sent via currWaveNum - 1.
                currWaveNum++;
                // The timer is stopped before the interval changes and then restarted, so the new
                // delay counts from now.
                progWaveSendTmr.Stop();
                progWaveSendTmr.Interval = (int)((float)progBlankValues[currWaveNum - 1][0].Value * 60 * 1000);
                progWaveSendTmr.Enabled = true;
            }
            else
            {
                // Reached on the tick after the last row's duration, so the last row also gets its
                // full time. ProgWaveStop is called only if the detector is still in Prog.
                log.Debug("结束程序波长定时器");
                progWaveSendTmr.Enabled = false;
                if (DtcrStatus == Status.Prog)
                    ProgWaveStop(InsManage as InstruManage, ProgEnd);
            }
        }

        System.Timers.Timer signalSendTmr;
        private void signalSendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick queues five four-wavelength reads. Only the first carries the "get4au"
            // flag, so misses are judged on that one, in OnNoResponseWithFlagCmd.
            com.AddCmd(new Cmd(true, "get4au", proto.DtcrGet4Au(),"读吸光度(四波长)"));
            com.AddCmd(new Cmd(proto.DtcrGet4Au(), "读吸光度(四波长)"));
            com.AddCmd(new Cmd(proto.DtcrGet4Au(), "读吸光度(四波长)"));
            com.AddCmd(new Cmd(proto.DtcrGet4Au(), "读吸光度(四波长)"));
            com.AddCmd(new Cmd(proto.DtcrGet4Au(), "读吸光度(四波长)"));
            //test
            if (Test)
            {
                count++;
                // The simulation starts once count exceeds 20, about 10 s of polling. Each tick
                // after that feeds one miss, so a counter reset on connect reaches 5 at tick 25
                // and triggers the shutdown, which also stops this timer.
                if (count > 20) OnNoResponseWithFlagCmd(new Cmd(true, "get4au", new byte[0],""));
            }
        }
        /// <summary>
        /// Misses of the flagged absorbance poll. Reset on connect, and outside Test mode on every
        /// resolved frame.
        /// </summary>
        int comSendErrorCount;
    }
}
