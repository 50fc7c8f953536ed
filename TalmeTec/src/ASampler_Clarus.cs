/*
 * Drives a Clarus autosampler as a Sampler. Commands built by Protocol_Clarus are queued on the
 * Com link, and received bytes go through Resolve to the protocol. The protocol then calls the
 * Resolve* callbacks, which cache the latest installed flag, config, control, auto-sampling and
 * status replies. Connecting clears that cache and queues the queries that refill it, so
 * SeqSampleStart and Set rely on those replies having arrived. A sequence row is started by
 * copying its vial and wash settings into the cached replies and sending them back; a timer sized
 * from the analysis time then ends each injection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using log4net;

using SzUtil;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;

using SelbeRo.Manage;
using SelbeRo.Util;

using CyroDor;
using SzIDataService.Data;

using TalmeTec.Win;
using TalmeTec.Data;


namespace TalmeTec
{
    public class ASampler_Clarus : Sampler, IUCASampler_Clarus, IUCSequen_Clarus
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null if the protocol passed in is not a Protocol_Clarus, in which case the constructor
        /// throws a NullReferenceException at the first callback assignment.
        /// </summary>
        private Protocol_Clarus proto;
        /// <summary>
        /// Set by View; from then on every control reply is converted and passed to it.
        /// </summary>
        private DelegateASmplView onASmplView;

        private System.Timers.Timer analyTmr;

        /// <summary>
        /// Null means no installed reply has been received since the last connect or disconnect.
        /// </summary>
        private Boolean? asInstalled;

        /// <summary>
        /// The four cached replies stay null until the device answers and are reset by
        /// ClearCurrInfo. SeqSampleStart and Set change them in place and send them back.
        /// </summary>
        private ReturnAutoSamp autoSamp;
        private ReturnConfig config;
        private ReturnControl control;
        private ReturnStatus status;

        public ASampler_Clarus(String id, String name, String product, byte hwc, Com com, Protocol protocol, String ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_Clarus;

            proto.OnGCResolveAsInstalled = ResolveAsInstalled;
            proto.OnGCResolveConfig = ResolveConfig;
            proto.OnGCResolveControl = ResolveControl;
            proto.OnGCResolveAutoSamp = ResolveAutoSamp;
            proto.OnGCResolveStatus = ResolveStatus;

            // Every received frame goes to Resolve, which lets the protocol parse it and fire the
            // callbacks above.
            com.AddDataReceivedAndSend(Resolve, null);

            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new System.Timers.ElapsedEventHandler(analyTmr_Elapsed);

            comNote = Lang.PS("通讯连上后将停止进样");
        }

        public override void InitComConn(Boolean connect)
        {
            base.InitComConn(connect);
            if(connect)
            {
                // The cache is cleared first so that values from a previous session are not
                // mistaken for fresh replies.
                ClearCurrInfo();
                // Release is queued before seize, and the channel additions follow, in that order
                // on the queue.
                com.AddCmd(new Cmd(true, proto.CmdRelease(), "CmdRelease"));
                com.AddCmd(new Cmd(true, proto.CmdSeize(), "CmdSeize"));
                com.AddCmd(new Cmd(true, proto.CmdAddChan("s"), "CmdAddChan"));
                com.AddCmd(new Cmd(true, proto.CmdAddChan("c"), "CmdAddChan"));
                // These queries refill the cache that SeqSampleStart, Set and View read.
                com.AddCmd(new Cmd(true, proto.HardwareAsInstalled(), "查看HardwareAsInstalled"));
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsGetConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetAutoSamp(), "查看ParamsGetAutoSamp"));
                com.AddCmd(new Cmd(true, proto.ParamsGetControl(), "查看ParamsGetControl"));
                // In test mode, default objects are fed through the same callbacks a real reply
                // would use.
                if(Test)
                {
                    ReturnConfig r1 = new ReturnConfig();
                    r1.Init();

                    ReturnControl r2 = new ReturnControl();
                    r2.Init();

                    ReturnAutoSamp r3 = new ReturnAutoSamp();
                    r3.Init();

                    ResolveAsInstalled(true);
                    ResolveConfig(r1);
                    ResolveControl(r2);
                    ResolveAutoSamp(r3);
                }
            }
            else
            {
                // Release is queued before the cache is cleared, so disconnecting leaves no cached
                // reply behind.
                com.AddCmd(new Cmd(true, proto.CmdRelease(), "CmdRelease"));
                ClearCurrInfo();
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = base.Info;

                // Shows an empty string until a status reply has been resolved.
                list.Add(new DictionaryEntry(Lang.PS("状态"), status == null ? "" : status.AutomationStr));

                return list;
            }
        }

        public override void CheckConnect()
        {
            base.CheckConnect();
        }

        protected override void SeqSampleStart(SeqData startSeq, Boolean clearInjCurrNum)
        {
            try
            {
                base.SeqSampleStart(startSeq, clearInjCurrNum);

                // Fails with NullReferenceException if currSeq is not a SeqData_Clarus, or if
                // autoSamp or control has not been received yet. That exception is caught by the
                // general handler below.
                SeqData_Clarus cr2hSeq = currSeq as SeqData_Clarus;

                // Start and Stop are both set to the row's vial, so the device runs just that one
                // vial.
                autoSamp.Start = cr2hSeq.VialNo;
                autoSamp.Stop = cr2hSeq.VialNo;
                autoSamp.Inj = cr2hSeq.Inlet;
                autoSamp.Meth = 5;
                // The device makes this many injections itself, and analyTmr_Elapsed counts them
                // against InjCurrNum.
                autoSamp.Num = cr2hSeq.InjNum;
                autoSamp.Size = cr2hSeq.InjVolume;

                control.Pre = cr2hSeq.PreSampleWashes;
                control.Sol = cr2hSeq.PreSolventWashes;
                control.Post = cr2hSeq.PostSolventWashes;

                // The protocol returns a list of frames, and each one is queued in order.
                List<byte[]> cmds = proto.ParamsSetAutoSamp(autoSamp);
                for (int i = 0; i < cmds.Count; i++) com.AddCmd(new Cmd(true, cmds[i], "ParamsSetAutoSamp"));

                cmds = proto.ParamsSetControl(control);
                for (int i = 0; i < cmds.Count; i++) com.AddCmd(new Cmd(true, cmds[i], "ParamsSetControl"));


                cmds = proto.ParamsSetControlExt(true);
                for (int i = 0; i < cmds.Count; i++) com.AddCmd(new Cmd(true, cmds[i], "ParamsSetControlExt true"));

                com.AddCmd(new Cmd(true, proto.CmdAuto(true), "CmdAuto true"));
                Prepare(true);
            }
            catch (NoSeqException nse)
            {
                // With sampling stopped, auto mode is switched off before the exception is passed
                // on to the caller.
                if (SmplStatus == Status.Stop)
                {
                    com.AddCmd(new Cmd(true, proto.CmdAuto(false), "CmdAuto false"));
                }

                throw nse;
            }
            catch (Exception exc)
            {
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
            }
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();

            // Minutes are turned into milliseconds; for example, 12.5 min gives 750000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60000f;
            analyTmr.Enabled = true;
            log.Debug("进样分析定时器开启");
        }

        protected override void AnalyStop(bool save)
        {
            base.AnalyStop(save);

            // Disabling the timer keeps a stopped analysis from reaching analyTmr_Elapsed.
            analyTmr.Enabled = false;
        }

        public void View(InstruManage instruManage, DelegateASmplView onASmplView)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(true, proto.ParamsGetConfig(), "查看ParamsGetConfig"));
                com.AddCmd(new Cmd(true, proto.ParamsGetControl(), "查看ParamsGetControl"));

                // Stored so that the control reply answering the query above, and any later one,
                // refreshes the view.
                this.onASmplView = onASmplView;
                if (Test)
                {
                    ReturnConfig r1 = new ReturnConfig();
                    // The cached object is reused, so the test values also change the cache.
                    if (config != null) r1 = config;
                    r1.Cap = 5f;

                    ReturnControl r2 = new ReturnControl();
                    if (control != null) r2 = control;
                    r2.Mode = "FAST";

                    // Config is resolved before control, so ResolveControl finds both and the
                    // callback gets a non-null SysInfo.
                    ResolveConfig(r1);
                    ResolveControl(r2);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        public void Set(InstruManage instruManage, SysInfo sysInfo)
        {
            try
            {
                CheckConnect();

                // Needs config and control already cached; if either is missing, a
                // NullReferenceException is logged, reported and rethrown.
                config.Cap = sysInfo.SyringCapacity;
                // InjectionSpeed is an index into InjectionSpeedItemsV, and an out-of-range index
                // throws. ConvertReturnValueToSysInfo maps the mode string back to this index.
                control.Mode = SysInfo.InjectionSpeedItemsV[sysInfo.InjectionSpeed];
                control.Pumps = sysInfo.SamplePumps;
                control.Visc = sysInfo.ViscosityDelay;

                List<byte[]> cmds = proto.ParamsSetConfig(config);
                for (int i = 0; i < cmds.Count; i++) com.AddCmd(new Cmd(true, cmds[i], "设置ParamsSetControl"));

                cmds = proto.ParamsSetControl(control);
                for (int i = 0; i < cmds.Count; i++) com.AddCmd(new Cmd(true, cmds[i], "设置ParamsSetControl"));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        private void analyTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            log.Debug("进样分析定时器结束");
            // A System.Timers.Timer repeats by default, so it is disabled here to make each
            // analysis fire only once.
            analyTmr.Enabled = false;
            // Ignored if the analysis has already left the Analy state by another path.
            if (SmplSStatus != SStatus.Analy) return;
            try
            {
                AnalyStop(true);
                Prepare(false);
                // The device makes InjNum injections of a vial itself, each one a GC trigger; after
                // the last of them the next row's settings are sent, which prepares again.
                if (currSeq.InjCurrNum >= currSeq.InjNum)
                {
                    SeqSampleStop(false);
                    SeqSampleStart(currSeq, true);
                }
                else Prepare(true);
            }
            catch (NoSeqException nse)
            {
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, nse.Message));
            }
        }


        private void ClearCurrInfo()
        {
            asInstalled = null;
            config = null;
            control = null;
            autoSamp = null;
            status = null;
        }

        private void Resolve(Cmd cmd)
        {
            // Until an instrument manager is set, received data is dropped without
            // acknowledgement.
            if (InsManage == null) return;

            byte[] data = cmd.Data;

            try
            {
                // The pending command is marked answered only when the protocol reports that it
                // recognised the data.
                if(proto.Resolve(data))
                    com.RecResponse(cmd.Flag);
            }
            catch (Exception exc)
            {
                // The raw frame is logged as hex next to the error to show what failed to parse.
                log.Error(SzUtil.Util.GetBytesToX2Str(data, true) + " " + exc.Message);
                log.Error(exc.StackTrace);
            }
        }

        private void ResolveAsInstalled(bool value)
        {
            asInstalled = value;
        }

        private void ResolveConfig(ReturnConfig value)
        {
            config = value;
        }

        private void ResolveControl(ReturnControl value)
        {
            control = value;

            if (onASmplView != null)
            {
                // Returns null if config has not arrived yet, and the callback is still invoked
                // with that null.
                SysInfo sysInfo = ConvertReturnValueToSysInfo();
                onASmplView(sysInfo);
            }
        }

        private void ResolveAutoSamp(ReturnAutoSamp value)
        {
            autoSamp = value;
        }

        private void ResolveStatus(ReturnStatus value)
        {
            status = value;
        }

        private SysInfo ConvertReturnValueToSysInfo()
        {
            // Both replies are needed because SysInfo takes values from each.
            if (config == null || control == null) return null;

            SysInfo sysInfo = new SysInfo();
            sysInfo.SyringCapacity = config.Cap;

            // The index of the last mode string equal to control.Mode is kept. If nothing matches,
            // InjectionSpeed keeps whatever value SysInfo starts with.
            for(int i = 0; i<SysInfo.InjectionSpeedItemsV.Length; i++)
                if(control.Mode == SysInfo.InjectionSpeedItemsV[i])
                    sysInfo.InjectionSpeed = i;

            sysInfo.SamplePumps = control.Pumps;
            sysInfo.ViscosityDelay = control.Visc;

            return sysInfo;
        }


        public void ValidateWashs(int num)
        {
        }
    }    
}
