/*
 * Drives a two-channel absorbance detector through a queued command link. Each setter checks the
 * connection, logs the operation, queues an encoded command on com and stores the new value
 * locally. Replies arrive in DtcrResolve, which passes each frame to proto.Resolve; the protocol
 * then calls back into the private DtcrResolve* handlers wired up in the constructor. Those
 * handlers fill the identity fields and settings, or turn absorbance readings into mAU signals for
 * display. InitComConn queues a read-back of every setting on connect, and progWaveSendTmr steps a
 * wavelength program by sending one wavelength per step and re-arming itself with that step's
 * duration.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using SzUtil;

using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.Communicate;
using System.Collections;

using log4net;
using System.Reflection;

using CyroDor;
using FenreLia.Win;
using SzIDataService;
using SelbeRo.Common;
using SelbeRo.UserCtrls;

namespace FenreLia
{
    /// <summary>
    /// Detector with two signal channels and two wavelengths. Wavelength 1 is kept in the inherited
    /// wave field and wavelength 2 in wave1. Device values are only written by the resolve
    /// callbacks or by the setters after their command is queued.
    /// </summary>
    public class Detector_LC680 : SelbeRo.Ctrl.Detector, IUCDetector_LC680
    {
        /// <summary>
        /// One logger for every instance of this class, named after the declaring type.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Typed view of the protocol passed to the constructor. It builds every outgoing command
        /// and decodes incoming frames.
        /// </summary>
        protected Protocol_LC680_Dtcr proto;

        /// <summary>
        /// Drives the wavelength program. Each tick sends one step and sets the interval to that
        /// step's duration.
        /// </summary>
        private Timer progWaveSendTmr;
        protected List<float?[]> progBlankValues1;

        private String machineId;//机器识别码
        private String softId;//软件Id号
        private String hardId;//硬件Id号
        private String snId;//机器串行码
        private float? opTime;//仪器总运营分钟数
        private int? swCnt;//开机次数
        private float? wave1;//波长2
        /// <summary>
        /// Output range as last read from or sent to the device. It is not shown in Info or Attr.
        /// </summary>
        private float outputRange;
        /// <summary>
        /// 0 until the device reports a mode, 1 for single wavelength, 2 for dual. Info maps it to
        /// a label and shows a blank for any other value.
        /// </summary>
        private int LambdaMode;

        private int con;

        public Detector_LC680(string id, string name, string product, byte hwc,
            Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // protocol must be a Protocol_LC680_Dtcr. Otherwise proto is null and the delegate
            // assignments below throw a NullReferenceException.
            proto = protocol as Protocol_LC680_Dtcr;

            // Every frame received on com is routed to DtcrResolve.
            com.AddDataReceivedAndSend(new Com.OnComHandle(DtcrResolve), null);

            // Total sample frequency read from the INI key, with 20 given as the default argument
            // to the conversion.
            freq = (int)Util.ConvertParseValue(SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("lc680_detector_freq"), 20, typeof(int));
            lampDOn = true;

            // One signal slot per absorbance reading. Slot 0 is filled by AU1 and slot 1 by AU2,
            // and both slots are passed to DisplaySignal together.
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
                channels[i].DataId = i;
            }
            // The total frequency is split evenly across both channels. For example, 20 gives 10
            // each, and 25 gives 12.5, truncated to 12.
            channels[0].Freq = (int)(freq / 2f);
            channels[1].Freq = (int)(freq / 2f);

            // Each decoded reply type from the protocol is routed to the matching private handler
            // below. Without these assignments, replies would be decoded but never stored.
            proto.OnDtcrResolveHardId = new DelegateDtcrResolveHardId(DtcrResolveHardId);
            proto.OnDtcrResolveSoftId = new DelegateDtcrResolveSoftId(DtcrResolveSoftId);
            proto.OnDtcrResolveSwCnt = new DelegateDtcrResolveSwCnt(DtcrResolveSwCnt);
            proto.OnDtcrResolveMachineId = new DelegateDtcrResolveMachineId(DtcrResolveMachineId);
            proto.OnDtcrResolveSnId = new DelegateDtcrResolveSnId(DtcrResolveSnId);
            proto.OnDtcrResolveOpTime = new DelegateDtcrResolveOpTime(DtcrResolveOpTime);
            proto.OnDtcrResolveLambda1 = new DelegateDtcrResolveLambda(DtcrResolveLambda1);
            proto.OnDtcrResolveLambda2 = new DelegateDtcrResolveLambda(DtcrResolveLambda2);
            proto.OnDtcrResolveResponse = new DelegateDtcrResolveResponse(DtcrResolveResponse);
            proto.OnDtcrResolveRange = new DelegateDtcrResolveRange(DtcrResolveRange);
            proto.OnDtcrResolveLambdaMode = new DelegateDtcrResolveLambdaMode(DtcrResolveLambdaMode);
            proto.OnDtcrResolveAU1 = new DelegateDtcrResolveAU(DtcrResolveAU1);
            proto.OnDtcrResolveAU2 = new DelegateDtcrResolveAU(DtcrResolveAU2);
            proto.OnDtcrResolveInput = new DelegateDtcrResolveInput(DtcrResolveInput);

            progWaveSendTmr = new Timer();
            progWaveSendTmr.Elapsed += new ElapsedEventHandler(progWaveSendTmr_Elapsed);

            progBlankValues1 = new List<float?[]>();
        }

        /// <summary>
        /// Builds on the base info list by swapping its single wavelength entry for three entries
        /// at positions 3 to 5: the mode, wavelength 1 and wavelength 2. A null wave1 shows as "
        /// nm".
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = base.Info;
                list.Remove(list.Find(u => u.Key.Equals(Lang.PS("波长"))));
                list.Insert(3, new DictionaryEntry(Lang.PS("波长模式"), LambdaMode == 1 ? Lang.PS("单波长") : LambdaMode == 2 ? Lang.PS("双波长") : " "));
                list.Insert(4, new DictionaryEntry(Lang.PS("波长") + "1", wave + " nm"));
                list.Insert(5, new DictionaryEntry(Lang.PS("波长") + "2", wave1 + " nm"));
                return list;
            }
        }
        /// <summary>
        /// Appends the identity values read on connect. They stay empty strings or null until the
        /// device answers.
        /// </summary>
        public override List<DictionaryEntry> Attr
        {
            get
            {
                List<DictionaryEntry> list = base.Attr;
                list.Add(new DictionaryEntry(Lang.PS("机器识别码"), machineId));
                list.Add(new DictionaryEntry(Lang.PS("软件id号"), softId));
                list.Add(new DictionaryEntry(Lang.PS("硬件id号"), hardId));
                list.Add(new DictionaryEntry(Lang.PS("机器串行码"), snId));
                list.Add(new DictionaryEntry(Lang.PS("仪器总运行分钟数"), opTime));
                list.Add(new DictionaryEntry(Lang.PS("开机次数"), swCnt));
                return list;
            }
        }

        /// <summary>
        /// On connect, the stored identity values are cleared first so stale values from an earlier
        /// connection never show. The read commands are then queued in a fixed order, and their
        /// replies fill the fields through the resolve callbacks. Any exception is logged, reported
        /// to each channel's manager that is not null, and rethrown.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);

                if (connect)
                {
                    // Reset before the reads are queued, so Attr shows blanks until each reply
                    // arrives.
                    this.machineId = this.softId = this.hardId = this.snId = "";
                    this.opTime = null;
                    this.swCnt = null;
                    LambdaMode = 0;                        

                    com.AddCmd(new Cmd(true, proto.DtcrGetMachineId(), "读机器识别码"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetSoftId(), "读软件id号"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetHardId(), "读硬件id号"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetSnId(), "读机器串行码"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetOpTime(), "读仪器总运行分钟数"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetSwCnt(), "读开机次数"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetLambda1(), "获得波长1"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetLambda2(), "获得波长2"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetResponse(), "获得响应时间"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetRange(), "获得输出范围"));
                    com.AddCmd(new Cmd(true, proto.DtcrGetLambdaMode(), "获得波长模式"));

                    List<IWinInstruManage> insManages = new List<IWinInstruManage>();
                    for (int i = 0; i < channels.Length; i++)
                    {
                        if (channels[i].InsManage != null && !insManages.Contains(channels[i].InsManage))
                        {
                            insManages.Add(channels[i].InsManage);
                        }
                    }
                }

                if (connect)
                {
                    base.NoSignalTmrStart();
                }
                else
                {
                    base.NoSignalTmrStop();
                }
                // In Test mode, the signal timer ticks once a second and the resolve handlers are
                // fed fixed values directly. No device replies are needed to fill Info and Attr.
                if (Test)
                {
                    signalTmr.Interval = 1000;
                    signalTmr.Enabled = connect;

                    if (connect)
                    {
                        DtcrResolveMachineId("1");
                        DtcrResolveSoftId("1");
                        DtcrResolveHardId("1053");
                        DtcrResolveSnId("1941209949");
                        DtcrResolveOpTime(28.6f);
                        DtcrResolveSwCnt(50);
                        DtcrResolveLambda1(254);//wave
                        DtcrResolveLambda2(255);//wave1
                        DtcrResolveResponse(1);
                        DtcrResolveRange(0.01f);
                        DtcrResolveLambdaMode(1);                        
                    }
                }
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null)
                    {
                        channels[i].InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                    }
                }
                throw expt;
            }
        }

        /// <summary>
        /// Display ids offered for this detector: 0, 1 and 4.
        /// </summary>
        public override List<int> DisplayIds
        {
            get
            {
                return new List<int> { 0, 1, 4 };
            }
        }

        /// <summary>
        /// Called by com for each received frame. If proto.Resolve reports a recognised reply, the
        /// pending command identified by cmd.Flag is acknowledged. A frame that throws is logged as
        /// hex and swallowed, so the exception never reaches com.
        /// </summary>
        private void DtcrResolve(Cmd cmd)
        {
            byte[] buffer = cmd.Data;
            try
            {
                if (proto.Resolve(buffer))
                {
                    com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception expt)
            {
                log.Error(Util.GetBytesToX2Str(buffer, true)+" "+expt.Message);
                log.Error(expt.StackTrace);
            }
        }
        /// <summary>
        /// The requested wavelength is truncated to an int for the command, so 254.7 is sent as
        /// 254. this.wave keeps the float that was passed in.
        /// </summary>
        public override void SetWave(InstruManage instruManage, float wave)
        {
            try
            {
                this.CheckConnect();

                InsManage = instruManage;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置波长1:{0}", wave)));

                com.AddCmd(new Cmd(true, proto.DtcrSetLambda1((int)wave), "设置波长1:" + wave));
                this.wave = wave;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// Same flow as SetWave, but for the second wavelength. The value is stored in wave1.
        /// </summary>
        public void SetWave1(InstruManage instruManage, float wave)
        {
            try
            {
                this.CheckConnect();

                InsManage = instruManage;

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置波长2:{0}", wave)));

                com.AddCmd(new Cmd(true, proto.DtcrSetLambda2((int)wave), "设置波长2:" + wave));

                this.wave1 = wave;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// The base call runs first. The response time is then cast to a byte for the command, so
        /// 1.5 is sent as 1.
        /// </summary>
        public override void SetRistTime(InstruManage instruManage, float rist)
        {
            try
            {
                base.SetRistTime(instruManage, rist);

                com.AddCmd(new Cmd(true, proto.DtcrSetResponse((byte)rist), "设置响应时间:" + rist));
                ristTime = rist;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// Sends the output range as a float and stores it locally once the command is queued.
        /// </summary>
        public void SetOutputRange(InstruManage instruManage, float outputRange)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置输出范围") + ":" + outputRange));
                com.AddCmd(new Cmd(true, proto.DtcrSetRange(outputRange), "设置输出范围:" + outputRange));
                this.outputRange = outputRange;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// Sets the total frequency and redistributes it over the channels. Dual mode halves it per
        /// channel, so 20 gives 10 and 10. Single mode gives channel 0 the full value and channel 1
        /// zero. The sampling view is then restarted through CdfStart so the new rates take effect.
        /// </summary>
        private void ChangeFreq(InstruManage instruManage, int freq, bool single)
        {
            try
            {
                this.freq = freq;
                if (!single)
                {
                    channels[0].Freq = (int)(freq / 2);
                    channels[1].Freq = (int)(freq / 2);
                }
                else
                {
                    channels[0].Freq = (int)freq;
                    channels[1].Freq = 0;
                }
                (instruManage.DataSampleUC as DataSampleUC).CdfStart(null);
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// Zeroes both absorbance readings: control code 01 for AU1, then 02 for AU2.
        /// </summary>
        public override void SetZero(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                InsManage = instruManage;
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("调零")));
                com.AddCmd(new Cmd(true, proto.DtcrSetCtrl(01), "AU1清零"));
                com.AddCmd(new Cmd(true, proto.DtcrSetCtrl(02), "AU2清零"));
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// The base call runs first. Then 01 or 00 is queued for on or off, and lampDOn is updated.
        /// </summary>
        public override void SwitchLamp(InstruManage instruManage, bool open)
        {
            try
            {
                base.SwitchLamp(instruManage, open);
                com.AddCmd(new Cmd(true, proto.DtcrSetLamp((open ? 01 : 00)), "氘灯" + (open ? "开" : "关")));
                lampDOn = open;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// Sends the mode (1 single, 2 dual) and stores it. The channel frequencies are then
        /// changed to match.
        /// </summary>
        public void SetLambdaMode(InstruManage instruManage, bool isSingleWave)
        {
            try
            {
                CheckConnect();
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name,
                    Lang.PS("设置波长模式") + ":" + (isSingleWave ? Lang.PS("单波长") : Lang.PS("双波长"))));
                int mode = isSingleWave ? 1 : 2;

                com.AddCmd(new Cmd(true, proto.DtcrSetLambdaMode(mode), "设置波长模式(1单波长2双波长):" + mode));
                LambdaMode = mode;

                // Single mode reuses the current this.freq, for example 20, giving channel 0 a
                // rate of 20. Dual mode passes 2, which ChangeFreq splits into 1 per channel and
                // stores as this.freq. A later single-mode call therefore starts from 2.
                int freq = isSingleWave ? (int)this.freq : 2;
                log.Debug("设置频率:" + freq);
                ChangeFreq(instruManage, freq, isSingleWave);
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// AU1 is zeroed before the program starts. A 1 ms interval makes the first timer tick,
        /// which sends step 0, fire almost at once.
        /// </summary>
        public override void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd)
        {
            try
            {
                this.CheckConnect();

                base.ProgWaveStart(instruManage, list, progEnd);

                com.AddCmd(new Cmd(true, proto.DtcrSetCtrl(01), "AU1清零"));

                progWaveSendTmr.Interval = 1;
                progWaveSendTmr.Enabled = true;
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// The timer is stopped before the base call, so no further step is sent while the program
        /// ends.
        /// </summary>
        public override void ProgWaveStop(InstruManage instruManage, int progEnd)
        {
            try
            {
                progWaveSendTmr.Enabled = false;

                base.ProgWaveStop(instruManage, progEnd);

                // With progEnd 1, the detector returns to the wavelength of the first program
                // step, which is column 1 of row 0.
                if (progEnd == 1)
                {
                    SetWave(instruManage, (int)progBlankValues[0][1]);
                }
            }
            catch (Exception expt)
            {
                log.Error(expt.Message);
                log.Error(expt.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, expt.Message));
                throw expt;
            }
        }

        /// <summary>
        /// The handlers below are called by proto while resolving a frame, and by InitComConn in
        /// Test mode. Each one only stores the decoded value.
        /// </summary>
        private void DtcrResolveHardId(string hardId)
        {
            this.hardId = hardId;
        }

        private void DtcrResolveMachineId(string machineId)
        {
            this.machineId = machineId;
        }

        private void DtcrResolveOpTime(float opTime)
        {
            this.opTime = opTime;
        }

        private void DtcrResolveSnId(string snId)
        {
            this.snId = snId;
        }

        private void DtcrResolveSoftId(string softId)
        {
            log.Debug("this.softId = softId："+softId);
            this.softId = softId;
        }

        private void DtcrResolveSwCnt(int count)
        {
            this.swCnt = count;
        }
        private void DtcrResolveLambda1(int lambda)
        {
            log.Debug("this.wave = lambda："+lambda);
            this.wave = lambda;
        }
        private void DtcrResolveLambda2(int lambda)
        {
            this.wave1 = lambda;
        }
        private void DtcrResolveResponse(short ristTime)
        {
            this.ristTime = ristTime;
        }
        private void DtcrResolveRange(float outputRange)
        {
            this.outputRange = outputRange;
        }
        private void DtcrResolveLambdaMode(int mode)
        {
            this.LambdaMode = mode;
        }

        /// <summary>
        /// The reading arrives in AU and is stored as mAU, so 0.005 becomes 5, tagged with the
        /// current wavelength 1. Both slots are displayed together, using display id 0 in Mau
        /// status or 2 in Prog status, and other statuses only update the slot.
        /// </summary>
        private void DtcrResolveAU1(float au)
        {

            signals[0].Signal = au * 1000;
            signals[0].Unit = "mAU";
            signals[0].Wave = this.wave;
            if (DtcrStatus == Status.Mau)
            {
                DisplaySignal(signals, 0);
            }
            else if (DtcrStatus == Status.Prog)
            {
                DisplaySignal(signals, 2);
            }
        }
        /// <summary>
        /// Same as AU1 for slot 1, tagged with wavelength 2.
        /// </summary>
        private void DtcrResolveAU2(float au)
        {
            signals[1].Signal = au * 1000;
            signals[1].Unit = "mAU";
            signals[1].Wave = this.wave1;
            if (DtcrStatus == Status.Mau)
            {
                DisplaySignal(signals, 0);
            }
            else if (DtcrStatus == Status.Prog)
            {
                DisplaySignal(signals, 2);
            }
        }

        /// <summary>
        /// An input value of 1 triggers analysis once on each distinct manager that is currently
        /// sampling. The list removes duplicates, so a manager shared by both channels is triggered
        /// once. Any other value is ignored.
        /// </summary>
        private void DtcrResolveInput(byte input)
        {
            if (input == (byte)1)
            {
                List<InstruManage> list = new List<InstruManage>();
                foreach (WinSignal winSignal in Channels)
                {
                    if (winSignal.InsManage != null && winSignal.InsManage.IsSampling && !list.Contains(winSignal.InsManage as InstruManage))
                    {
                        list.Add(winSignal.InsManage as InstruManage);
                    }
                }
                foreach (InstruManage instruManage in list)
                {
                    instruManage.AnalyTrigger();
                }
            }
        }

        /// <summary>
        /// Validates only wavelength 1. The flag true is passed with 0 as the unused second
        /// wavelength.
        /// </summary>
        public override void ValidateWave(float wave)
        {
            proto.ValidateDtcrWave(true, (int)wave, 0);
        }

        /// <summary>
        /// Validates the pair for dual mode, with both values truncated to int.
        /// </summary>
        public void ValidateWave1(float wave, float wave1)
        {
            proto.ValidateDtcrWave(false, (int)wave, (int)wave1);
        }

        /// <summary>
        /// 信号值定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void signalTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Used in Test mode. Each tick produces freq/2 pairs of random readings from 0 to 9
            // mAU. With freq 20, that is 10 pairs per one-second tick, matching the per-channel
            // rate.
            for (double d = 0; d < (freq / 2f); d++)
            {
                DtcrResolveAU1(new Random().Next(10) / 1000f);
                DtcrResolveAU2(new Random().Next(10) / 1000f);
            }
        }

        #region 程序波长发送定时器
        /// <summary>
        /// Each program row holds a duration in minutes in column 0 and a wavelength in column 1.
        /// Row n's wavelength is sent, and the timer then waits row n's duration before sending row
        /// n+1. For example, a row of {0.5, 254} sends 254 and waits 30000 ms.
        /// </summary>
        private void progWaveSendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is disabled on entry and only re-enabled at the end, so a tick never
            // overlaps the next one. Once currWaveNum passes the last row, the program is stopped,
            // provided the status is still Prog.
            progWaveSendTmr.Enabled = false;
            if (currWaveNum >= progBlankValues.Count)
            {
                log.Debug("结束程序波长定时器 "+DtcrStatus);
                progWaveSendTmr.Enabled = false;
                if (DtcrStatus == Status.Prog)
                {
                    ProgWaveStop(InsManage as InstruManage, ProgEnd);
                }
                return;
            }
            log.Debug("程序波长:设置波长1[currWaveNum="+currWaveNum+"]"+progBlankValues[currWaveNum][1]);
            com.AddCmd(new Cmd(true, proto.DtcrSetLambda1((int)progBlankValues[currWaveNum][1]),
                "程序波长:设置波长1=" + progBlankValues[currWaveNum][1]));

            // With no device to reply in Test mode, the wavelength is set locally so that signals
            // are tagged with the program's wavelength.
            if (Test)
            {
                this.wave = (float)progBlankValues[currWaveNum][1];
            }
            currWaveNum++;

            // currWaveNum has already been advanced, so currWaveNum - 1 is the row just sent. Its
            // duration is converted from minutes to milliseconds for the next tick.
            progWaveSendTmr.Interval = (int)(((float)progBlankValues[currWaveNum - 1][0] * 60 * 1000));
            progWaveSendTmr.Enabled = true;
        }
        #endregion
    }
}
