/*
 * Drives a detector over a serial command queue and runs blank and wavelength scans one wavelength
 * at a time. Received frames pass through DtcrResolve to the protocol, which calls back
 * DtcrResolveSmplData for readings and DtcrResolveWave for wavelength replies. During a scan, a
 * one-shot timer sends the next wavelength. DisplaySignal then skips STABLE_SIGNAL readings,
 * records the next one and re-arms the timer, so sending and recording alternate. Blank scans fill
 * ScanBlankValues, and wavelength scans subtract the matching blank entry from each reading. Once
 * the scan passes its end wavelength, the spectrum may be saved and the detector is sent back to
 * the wavelength it had before the scan.
 */
using log4net;
using SzDataService.Util;
using CyroDor;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.UserCtrls;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SzCtrlLC10tv2_10.App.DS
{
    public class Detector_DS : Detector, IDtcrScan
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Typed view of the protocol passed to the constructor. Every command built and every
        /// frame parsed here goes through it, and the "as" cast leaves it null for a protocol of
        /// another type.
        /// </summary>
        protected Protocol_LC10tv2_10 proto;

        /// <summary>
        /// Enabled also serves as the flag DisplaySignal checks: it stays false from the moment the
        /// timer fires until a reading has been recorded and the timer is re-armed.
        /// </summary>
        private System.Timers.Timer scanBlankSendTmr;
        private System.Timers.Timer scanWaveSendTmr;

        /// <summary>
        /// Number of readings discarded after each wavelength change before one is recorded; with
        /// 3, the countdown goes 2, 1, 0, -1 and the fourth reading after the send is kept.
        /// </summary>
        public Int32 STABLE_SIGNAL { get; set; }

        /// <summary>
        /// Wavelength in force when a scan started, sent again by the stop methods.
        /// </summary>
        private Int32 preWave;
        /// <summary>
        /// Next wavelength to send, in whole units, advanced by the step after each send.
        /// </summary>
        private Int32 setWave;
        /// <summary>
        /// Countdown of readings at the current step. A reading is recorded only when it reaches
        /// exactly -1, so later readings drive it lower and are ignored.
        /// </summary>
        private int signalSBCount;

        public Detector_DS(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_LC10tv2_10;
            // Every received command is handed to DtcrResolve, which forwards its bytes to the
            // protocol.
            com.AddDataReceivedAndSend(DtcrResolve);
            // One-shot send timers: each step is re-armed by DisplaySignal.
            scanBlankSendTmr = new System.Timers.Timer() { AutoReset = false };
            scanBlankSendTmr.Elapsed += new System.Timers.ElapsedEventHandler(scanBlankSendTmr_Elapsed);
            scanWaveSendTmr = new System.Timers.Timer() { AutoReset = false };
            scanWaveSendTmr.Elapsed += new System.Timers.ElapsedEventHandler(scanWaveSendTmr_Elapsed);
            // freq is copied to every channel below, and signalTmr_Elapsed also derives its
            // simulated sample count from it.
            freq = 20;
            lampDOn = true;
            for (var i = 0; i < Channels.Length; i++)
            {
                Channels[i].Freq = freq;
            }
            // The protocol calls back into these two methods as it parses frames, so readings and
            // wavelength replies arrive here.
            proto.OnDtcrResolveSmplData = DtcrResolveSmplData;
            proto.OnDtcrResolveWave = DtcrResolveWave;
        }

        #region IDtcrScan 成员

        SelbeRo.Ctrl.DtcrScanBean IDtcrScan.ScanBean { get { return base.ScanBean; } }

        String IDtcrScan.Name { get { return base.Name; } }

        List<Single?[]> IDtcrScan.ScanBlankValues { get { return base.ScanBlankValues; } }

        #endregion

        /// <summary>
        /// On connect, after the base setup, queues a wavelength query and DtcrSetLampD with 1.
        /// Errors are logged, added to each channel's message log and rethrown.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                if (connect)
                {
                    com.AddCmd(new Cmd(proto.DtcrGetWave(hwc), "查看波长"));
                    com.AddCmd(new Cmd(proto.DtcrSetLampD(hwc,1), "开氘灯"));
                }
                NoSignalTmrStop();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                for (int i = 0; i < channels.Length; i++)
                    channels[i].InsManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public float Wave { get { return wave; } }

        /// <summary>
        /// Queues a wavelength query whose reply reaches DtcrResolveWave through the protocol. In
        /// Test mode the reply is simulated as 300, so Wave updates without hardware.
        /// </summary>
        public void ViewWave(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("查看波长")));
                com.AddCmd(new Cmd(proto.DtcrGetWave(hwc), "查看波长"));
                if (Test)
                    DtcrResolveWave(300f);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ValidateWave(float wave)
        {
            // The float is truncated to Int32 before the protocol checks it, so 254.9 is validated
            // as 254.
            proto.ValidateDtcrWave((Int32)wave);
        }

        public override void ScanBlankStart(InstruManage instruManage, Single step, Single begin, Single end, SelbeRo.CtrlUC.DelegateUpdateUC onUpdateUC)
        {
            try
            {
                log.Debug("ScanBlankStart");
                // A reading that comes in once the status is ScanBlank, before the first wavelength
                // is sent, only counts down below -1, so none from the old wavelength is recorded.
                signalSBCount = -1;
                base.ScanBlankStart(instruManage, step, begin, end, onUpdateUC);
                // Remembered so ScanBlankStop can send the detector back to this wavelength.
                this.preWave = (Int32)wave;
                this.setWave = (Int32)begin;
                // A 1 ms interval makes the first wavelength go out almost at once, on a timer
                // thread.
                scanBlankSendTmr.Interval = 1;
                scanBlankSendTmr.Enabled = true;
                // Restarts the simulated sample counter used by signalTmr_Elapsed.
                this.s = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        private void scanBlankSendTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            scanBlankSendTmr.Enabled = false;
            // The end wavelength is inclusive: begin 200, end 210 and step 5 send 200, 205 and
            // 210, and the pass where setWave is 215 ends the scan.
            if (setWave > scanData.EndWave)
            {
                // If the scan was already stopped elsewhere, nothing is saved or stopped again.
                if (DtcrStatus == Detector.Status.ScanBlank)
                {
                    if ((InsManage as InstruManage_DS).WvSave) SaveWv(true);
                    ScanBlankStop(InsManage as InstruManage);
                    OnUpdateUC();
                }
            }
            else
            {
                log.Debug("空白扫描:设置波长1:" + setWave);
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, setWave), SzUtil.Lang.PS("空白扫描:设置波长1:{0}",setWave)));
                // Readings that arrive from now on are tagged with this wavelength by
                // DtcrResolveSmplData.
                this.wave = setWave;
                // Arms the countdown that DisplaySignal uses to skip readings taken while the
                // wavelength settles.
                signalSBCount = STABLE_SIGNAL;
                // The step is truncated to whole units before it is added.
                setWave += (Int32)scanData.Step;
                OnUpdateUC();
            }
        }

        public override void ScanBlankStop(InstruManage instruManage)
        {
            try
            {
                log.Debug("ScanBlankStop");
                base.ScanBlankStop(instruManage);
                // Sends the detector back to the wavelength saved at scan start.
                SetWave(instruManage, preWave);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        public override void ScanWaveStart(InstruManage instruManage, Detector.ScanMode mode, float step, float begin, float end, List<float?[]> list)
        {
            try
            {
                log.Debug("ScanWaveStart");
                // As in ScanBlankStart, no reading from before the first wavelength is recorded.
                signalSBCount = -1;
                base.ScanWaveStart(instruManage, mode, step, begin, end, list);
                this.preWave = (Int32)wave;
                this.setWave = (Int32)begin;
                scanWaveSendTmr.Interval = 1;
                scanWaveSendTmr.Enabled = true;
                this.s = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        private void scanWaveSendTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            scanWaveSendTmr.Enabled = false;
            if (setWave > scanData.EndWave)
            {
                // As in the blank scan, a scan already stopped elsewhere is neither saved nor
                // stopped again.
                if (DtcrStatus == Detector.Status.ScanMau)
                {
                    if ((InsManage as InstruManage_DS).WvSave) SaveWv(false);
                    ScanWaveStop(InsManage as InstruManage);
                }
            }
            else
            {
                // currWaveNum is a 1-based index into ScanBlankValues for the blank at the same
                // step.
                currWaveNum++;
                log.Debug("波长扫描:设置波长1:" + setWave);
                com.AddCmd(new Cmd(proto.DtcrSetWave(hwc, setWave), SzUtil.Lang.PS("波长扫描:设置波长1:{0}",setWave)));
                this.wave = setWave;
                signalSBCount = STABLE_SIGNAL;
                setWave += (Int32)scanData.Step;
            }
        }

        public override void ScanWaveStop(InstruManage instruManage)
        {
            try
            {
                log.Debug("ScanWaveStop");
                base.ScanWaveStop(instruManage);
                // Sends the detector back to the wavelength saved at scan start.
                SetWave(instruManage, preWave);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                instruManage.AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// Builds the file name from WvSavePath with its extension dropped, adds a localized suffix
        /// for blank spectra, and lets the scan view write it with a .WS extension. For dir\run.txt
        /// this gives dir\run.WS or dir\run-suffix.WS. Nothing is saved when no path is set.
        /// </summary>
        private void SaveWv(Boolean blank)
        {
            if ((InsManage as InstruManage_DS).WvSavePath == null || (InsManage as InstruManage_DS).WvSavePath == String.Empty) return;
            String path = System.IO.Path.GetDirectoryName((InsManage as InstruManage_DS).WvSavePath);
            String name = System.IO.Path.GetFileNameWithoutExtension((InsManage as InstruManage_DS).WvSavePath);
            path = path + "\\" + name;
            if (blank) path = path + "-" + SzUtil.Lang.PS("空白");
            String savePath = ((InsManage as InstruManage).ScanSampleUC as ScanSampleUC_DS).SaveFile(path+".WS");
            (InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(WinMsgLog.MsgType.OPE, SzUtil.Lang.PS(Name), SzUtil.Lang.PS("光谱保存成功:{0}", savePath)));
        }

        /// <summary>
        /// Handles only id 1, and only while the matching send timer is idle, that is, after a
        /// wavelength was sent and before the next send.
        /// </summary>
        protected override void DisplaySignal(DtcrSignal[] signals, Int32 id)
        {
            try
            {
                if (id == 1)
                {
                    ScanSampleUC uc = (InsManage as InstruManage).ScanSampleUC as ScanSampleUC;
                    if (uc == null) return;
                    Single value = signals[0].Signal.Value;
                    if ((DtcrStatus == Status.ScanMau && !scanWaveSendTmr.Enabled))
                    {
                        signalSBCount--;
                        if (signalSBCount == -1)
                        {
                            Single? sb = 0;
                            // The blank is subtracted only when an entry exists for this step and
                            // its wavelength equals the reading's; otherwise 0 is used. A reading
                            // of 12.5 with a blank of 2.0 at the same wavelength shows 10.5.
                            if (ScanBlankValues != null && currWaveNum > 0 && ScanBlankValues.Count >= currWaveNum && ScanBlankValues[currWaveNum - 1] != null && signals[0].Wave == ScanBlankValues[currWaveNum - 1][0])
                            {
                                sb = ScanBlankValues[currWaveNum - 1][1];
                            }
                            value = signals[0].Signal.Value - (sb == null ? 0 : sb.Value);
                            log.Debug("ScanWave:" + signals[0].Wave + " " + signals[0].Signal + "-" + sb + "=" + value);
                            uc.ShowSignals(signals[0].Wave.Value, value, signals[0].Unit);
                            // Re-arming the timer sends the next wavelength 1 ms later, so the
                            // scan advances only after a reading has been recorded.
                            scanWaveSendTmr.Enabled = true;
                        }
                    }
                    else if ((DtcrStatus == Status.ScanBlank && !scanBlankSendTmr.Enabled))
                    {
                        signalSBCount--;
                        if (signalSBCount == -1)
                        {
                            log.Debug("Blank:" + signals[0].Wave + " " + signals[0].Signal);
                            // Entries hold the wavelength, the signal and an empty third slot. The
                            // wavelength scan matches on slot 0 and subtracts slot 1.
                            ScanBlankValues.Add(new Single?[3] { signals[0].Wave, signals[0].Signal, null });
                            uc.ShowSignals(signals[0].Wave.Value, signals[0].Signal.Value, signals[0].Unit);
                            scanBlankSendTmr.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown to the caller.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void DtcrResolve(Cmd cmd)
        {
            Byte[] bean = cmd.Data;
            try
            {
                proto.DtcrResolve(bean);
            }
            catch (Exception ex)
            {
                // A frame that fails to parse is logged as hex together with the error, and is
                // then dropped.
                log.Error(SzUtil.Util.GetBytesToX2Str(bean, true) + " " + ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Counter for simulated samples, reset at each scan start.
        /// </summary>
        private Int32 s = 0;

        /// <summary>
        /// Simulated readings: each tick feeds freq / 2 samples through the same path as real data,
        /// 1 ms apart; at the default freq of 20 that is 10 per tick.
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            for (int i = 0; i < freq / 2f; i++)
            {
                s++;
                SmplData m = new SmplData(false, s);
                DtcrResolveSmplData(m);
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Stores the reading in signals[0] in mAU with the current wavelength, and passes it to
        /// DisplaySignal only during a blank or wavelength scan. Returns a text line describing the
        /// reading.
        /// </summary>
        private String DtcrResolveSmplData(SmplData bean)
        {
            String str = "[" + DtcrStatus + "]";
            signals[0].Signal =(Single)bean.Data;
            signals[0].Unit = "mAU";
            signals[0].Wave = wave;
            if (DtcrStatus == Detector.Status.ScanBlank || DtcrStatus == Detector.Status.ScanMau)
            { 
                DisplaySignal(signals, 1);
            }            
            str += "采集数据:" + signals[0] + (bean.Trigger ? " 触发" : "");
            return str;
        }

        /// <summary>
        /// Stores the wavelength reported by the detector. Later readings and the scan start
        /// methods use this value. Returns a text line describing it.
        /// </summary>
        private String DtcrResolveWave(Single bean)
        {
            String str = "[" + DtcrStatus + "]";
            wave = bean;
            str += "波长=" + wave;
            return str;
        }
    }
}
