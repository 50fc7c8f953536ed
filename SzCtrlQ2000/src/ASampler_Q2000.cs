/*
 * Drives a Q2000 sample pre-treatment sampler over its Com link. For each sequence row, the method
 * panel's command list is sent one frame at a time; every device answer comes back through the
 * protocol callbacks into StepDone, which sends the next frame. When the list is used up, RunEnd
 * injects and starts the analysis, and analyTmr later ends it and either prepares the same row
 * again or moves to the next row. Manual medical and assist commands send single frames outside
 * any run. Parameter pages read raw module blocks, convert them for the panels, and merge edits
 * back into the last block read. SPE and TIP hole counters advance as rows and steps use them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.Util;
using SzCtrlQ2000.Data;
using SzIDataService.Data;
using SzUtil;

namespace SzCtrlQ2000
{
    /// <summary>
    /// Q2000 样品前处理进样器. Each sequence row runs the pre-treatment command list of the method
    /// panel (one frame a step, the next step on the device's answer), then injects and analyses.
    /// Also carries the manual (medical, assist) commands, the module parameters and the
    /// consumable counters.
    /// </summary>
    public class ASampler_Q2000 : Sampler, Win.IUCASampler_Q2000, Win.IUCASeq_Q2000
    {
        /// <summary>
        /// Used wherever an exception is caught and swallowed, so failures on timer threads and in
        /// parsing still leave a trace.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 反应杯(试剂盘)类型: 6孔, 20孔
        /// </summary>
        public enum RD { RD1_6, RD2_20 }

        /// <summary>
        /// Set from the constructor argument by an 'as' cast; every frame sent here is built by it
        /// and every received frame is parsed by it.
        /// </summary>
        private Protocol_Q2000_ASmpl proto;
        /// <summary>
        /// Inject counter store: NewInject adds one per injection, GetInjectCount reads totals or a
        /// time range, ClearInject resets.
        /// </summary>
        private Manage.ManageQ2000 manage;
        /// <summary>
        /// Acts as a one-shot: its Interval is the analysis length, and its Elapsed handler
        /// disables it first.
        /// </summary>
        private System.Timers.Timer analyTmr;
        /// <summary>
        /// Polls the sensors every 1000 ms while the sensor view is on.
        /// </summary>
        private System.Timers.Timer sensorTmr;

        /// <summary>
        /// 1-based SPE hole of the current row, among HoleNumSPE (96); NextRow advances it, and
        /// after hole 96 it becomes 0.
        /// </summary>
        private int currHoleNoSPE = 1;
        /// <summary>
        /// Next TIP hole to load, 1 to 96; each add-tip step takes it and advances it, and 0 means
        /// no TIP is left, so the next add-tip step throws.
        /// </summary>
        private int currHoleNoTIP = 1;
        /// <summary>
        /// Chooses the reagent probe position (RD1 or RD2) for reagent steps and the hole count
        /// HoleNumRD.
        /// </summary>
        private RD rdType = RD.RD1_6;
        /// <summary>
        /// Replaced by a new list on each sensor answer rather than edited in place.
        /// </summary>
        private List<KeyValuePair<string, string>> medSensors = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Only the last callback given is kept; a later MedSensorView or ParSetRead replaces the
        /// earlier one.
        /// </summary>
        private DelegateUpdateUC onSensorUpdate;
        private DelegateUpdateUC onParUpdate;

        // Last blocks read from the device: their fields that the panels do not show are sent back unchanged.
        private PTreatParamProbe probe = new PTreatParamProbe();
        /// <summary>
        /// These blocks keep X2Pos to Y3Pos of pu and TopPosTip/TopPosAdd of probe, fields the
        /// panels cannot edit.
        /// </summary>
        private PTreatParamPu pu = new PTreatParamPu();
        private PTreatParamCb cb = new PTreatParamCb();
        private PTreatParamCp cp = new PTreatParamCp();

        /// <summary>
        /// The command list being run and the index of the step waiting for its answer; null when
        /// no list runs.
        /// </summary>
        private List<PTreatCmd> runCmds;
        /// <summary>
        /// 0-based index of the step awaiting its answer; the log label shows runIndex + 1.
        /// </summary>
        private int runIndex;
        /// <summary>
        /// Set by Run and cleared at the start of Prepare, so Prepare can tell whether the base
        /// preparation ran a list.
        /// </summary>
        private bool runCalled;

        /// <summary>
        /// Registers Resolve for received data and routes the protocol's answer callbacks into this
        /// class.
        /// </summary>
        public ASampler_Q2000(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_Q2000_ASmpl;
            manage = new Manage.ManageQ2000(new XmlServiceQ2000());
            com.AddDataReceivedAndSend(Resolve, null);

            // Every step-answer callback drops its other arguments and passes only the error to
            // StepDone, so an answer of any of these kinds advances the current run.
            proto.OnPTreatResolveRsp = (module, order, error) => StepDone(error);
            proto.OnPTreatResolveMove = (order, error) => StepDone(error);
            proto.OnPTreatResolvePuMove = (order, error, type, step) => StepDone(error);
            proto.OnPTreatResolveProbeIn = (order, error, height) => StepDone(error);
            proto.OnPTreatResolveProbeOut = (order, error, height) => StepDone(error);
            proto.OnPTreatResolveCombRsp = (order, error) => StepDone(error);
            proto.OnPTreatResolveMidHK = ResolveMidHK;
            proto.OnPTreatResolveMidSensor = ResolveMidSensor;
            // A module parameter answer replaces the stored raw block, rebuilds the panel data
            // from it and calls the page's update callback.
            proto.OnPTreatResolveProbeModuleId = u => { probe = u; ParParamsTip = ToTip(u); ParUpdated(); };
            proto.OnPTreatResolvePuModuleId = u => { pu = u; ParParamsInflate = ToInflate(u); ParUpdated(); };
            proto.OnPTreatResolveCbModuleId = u => { cb = u; ParParamsRack = ToRack(u); ParUpdated(); };
            proto.OnPTreatResolveCpModuleId = u => { cp = u; ParParamsNeedle = ToNeedle(u); ParUpdated(); };

            // No interval here; AnalyStart sets it for each analysis.
            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += analyTmr_Elapsed;
            sensorTmr = new System.Timers.Timer(1000);
            // Each tick queues a sensor query; its answer arrives in ResolveMidSensor.
            sensorTmr.Elapsed += (s, e) => Send(proto.ModMidSensor(), "查询传感器");
        }

        #region 耗材
        public int CurrHoleNoSPE { get { return currHoleNoSPE; } }
        public int CurrHoleNoTIP { get { return currHoleNoTIP; } }
        public int HoleNumSPE { get { return 96; } }
        public int HoleNumTIP { get { return 96; } }
        public RD RDType { get { return rdType; } }
        /// <summary>
        /// 6 holes for RD1_6, 20 for RD2_20.
        /// </summary>
        public int HoleNumRD { get { return rdType == RD.RD1_6 ? 6 : 20; } }

        /// <summary>
        /// Stored as given; setting TIP to 0 makes the next add-tip step throw.
        /// </summary>
        public void SetCurrHoleNoSPE(int no) { currHoleNoSPE = no; }
        public void SetCurrHoleNoTIP(int no) { currHoleNoTIP = no; }
        public void SetRDType(RD no) { rdType = no; }
        #endregion

        #region 进样
        public override void Start(SeqData startSeq)
        {
            CheckConnect();
            base.Start(startSeq);
        }

        /// <summary>
        /// A row starts with its preparation, which runs the command list.
        /// </summary>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            // The base sets up the row first, so currSeq is the row that the step frames read.
            base.SeqSampleStart(startSeq, clearInjCurrNum);
            Prepare(true);
        }

        /// <summary>
        /// The method panel runs the command list while preparing; without one (no IC file) there
        /// is nothing to run and the injection follows at once.
        /// </summary>
        protected override void Prepare(bool start)
        {
            // Cleared before base.Prepare, so only a Run during this preparation counts.
            runCalled = false;
            base.Prepare(start);
            // When start is false, or the sampler has left Sample status, nothing is injected
            // here.
            if (start && !runCalled && SmplStatus == Status.Sample) RunEnd();
        }

        public void Run(List<PTreatCmd> cmds)
        {
            runCalled = true;
            // A null list is treated as empty: RunStep then finds index 0 >= count 0 and goes
            // straight to RunEnd.
            runCmds = cmds ?? new List<PTreatCmd>();
            runIndex = 0;
            RunStep();
        }

        /// <summary>
        /// Sends the step at runIndex; the answer to it (StepDone) sends the next one.
        /// </summary>
        private void RunStep()
        {
            // Null after Stop, after a failed step and after the last step, so a late answer does
            // nothing.
            if (runCmds == null) return;
            if (runIndex >= runCmds.Count)
            {
                // Cleared before RunEnd, so an extra answer arriving afterwards cannot end the run
                // a second time.
                runCmds = null;
                RunEnd();
                return;
            }
            PTreatCmd cmd = runCmds[runIndex];
            try
            {
                // For runIndex 2 the log label begins with "<3>", followed by the command's
                // description.
                Send(StepFrame(cmd), "<" + (runIndex + 1) + ">" + cmd.Describ);
            }
            catch (Exception ex)
            {
                // A step whose frame cannot be built (unknown id, unparsable parameter, no TIP
                // left) is handled like a step whose answer carried this error.
                StepDone(ex.Message);
                return;
            }
            // In Test mode no answer comes back, so the step completes at once; the whole list
            // then runs through nested calls before Run returns.
            if (Test) StepDone(null);
        }

        private void StepDone(string error)
        {
            // Logged even with no run active, so errors in answers to manual commands are reported
            // too.
            if (error != null) Error(error);
            if (runCmds == null) return;
            if (error != null)
            {
                // A failed step ends the run; the row ends with an error.
                runCmds = null;
                // The row is stopped as failed and the next row is started.
                if (SmplStatus == Status.Sample) NextRow(true);
                return;
            }
            runIndex++;
            RunStep();
        }

        private void RunEnd()
        {
            // Reached from Prepare and from the last step; a stopped or paused sampler does not
            // inject.
            if (SmplStatus != Status.Sample) return;
            Inject();
            PreAnaly();
        }

        public override void Inject()
        {
            // Counted like the base counts: only an injection of a running row.
            if (SmplStatus == Status.Stop || currSeq == null) return;
            base.Inject();
            try
            {
                // Counts the injection under the logged-in user's name, or null when there is no
                // manager or user.
                manage.NewInject(InsManage == null || InsManage.User == null ? null : InsManage.User.UserName);
            }
            catch (Exception ex)
            {
                // A failed count write is only logged; the injection has already gone ahead.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();
            // Minutes to milliseconds: 15 minutes gives 15 * 60 * 1000 = 900000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 60 * 1000;
            analyTmr.Enabled = true;
        }

        protected override void AnalyStop(bool save)
        {
            // Disabled before the base stops, so Elapsed cannot end an analysis that has already
            // been stopped.
            analyTmr.Enabled = false;
            base.AnalyStop(save);
        }

        public override void UpdateAnalyTime(float min)
        {
            // Milliseconds already analysed, or 0 when no start time is set.
            double ms = analyStartTime == null ? 0 : (DateTime.Now - analyStartTime.Value).TotalMilliseconds;
            // The new total must leave at least 1 s: 10 minutes after 9 min 59.5 s leaves 500 ms
            // and throws.
            if (min * 60 * 1000 - ms < 1000)
                throw new Exception(Lang.PS("必须大于已分析时间"));
            // Only the remainder is timed: 10 minutes after 4 minutes gives 360000 ms; setting
            // Interval on an enabled System.Timers.Timer restarts its count.
            analyTmr.Interval = min * 60 * 1000 - ms;
            base.UpdateAnalyTime(min);
        }

        public override void Stop(bool save, StopMode mode)
        {
            // Dropping the list makes answers to a step still in flight do nothing.
            runCmds = null;
            analyTmr.Enabled = false;
            base.Stop(save, mode);
        }

        /// <summary>
        /// At the end of an analysis the row runs again for its next injection, or the next row starts.
        /// </summary>
        private void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed runs on a pool thread; the timer is disabled first so it does not fire
                // again while the row moves on.
                analyTmr.Enabled = false;
                AnalyStop(true);
                // With InjNum 3 the row is prepared again after each analysis until InjCurrNum
                // reaches 3, and only then does the next row start.
                if (currSeq.InjCurrNum < currSeq.InjNum)
                    Prepare(true);
                else
                    NextRow(false);
            }
            catch (Exception ex)
            {
                // No caller to pass the exception to on the timer thread, so it is only logged.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void NextRow(bool error)
        {
            // Ends the current row, marked as failed when error is true.
            SeqSampleStop(error);
            // The SPE cartridge of the row is used up.
            currHoleNoSPE = currHoleNoSPE >= HoleNumSPE ? 0 : currHoleNoSPE + 1;
            try
            {
                // Starts the next row; a NoSeqException from the start is reported as an operation
                // message instead of being thrown.
                SeqSampleStart(currSeq, true);
            }
            catch (NoSeqException ex)
            {
                ((InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, ex.Message));
            }
        }

        /// <summary>
        /// The frame of one pre-treatment step (command ids of the method panel's list).
        /// Positions of the current row: S sample cup, R1-R6 reagent holes.
        /// </summary>
        private byte[] StepFrame(PTreatCmd cmd)
        {
            // The row's reagent and sample positions are read by the reagent (6 to 16) and sample
            // (18) steps.
            SeqData_Q2000 seq = currSeq as SeqData_Q2000;
            switch (cmd.Id)
            {
                // Mix: parameter 0 is the probe position, and the cup is the one Cup gives for
                // that position.
                case 1: return proto.TipProbeModuleIdProbeMix((Protocol_Q2000_ASmpl.PROBE_POS)Pm(cmd, 0), Cup(Pm(cmd, 0)), Pm(cmd, 1), (ushort)Pm(cmd, 2));
                case 2: return proto.CpModuleIdCollectProbeWash(PmF(cmd, 1), Pm(cmd, 0));
                case 3: return proto.CbModuleIdCollectBottleTo((Protocol_Q2000_ASmpl.COLLECT_BOTTLE_POS)Pm(cmd, 0), currHoleNoSPE);
                case 4: return proto.PuModuleIdIn(PmF(cmd, 0));
                case 5:
                    if (currHoleNoTIP < 1) throw new Exception(Lang.PS("TIP头已用完"));
                    int tip = currHoleNoTIP;
                    currHoleNoTIP = currHoleNoTIP >= HoleNumTIP ? 0 : currHoleNoTIP + 1;
                    return proto.TipProbeModuleIdProbeAddTip(tip);
                // Reagent aspirations map to R1 to R6 by (Id - 6) / 2; for example, id 10 gives
                // index 2, which is R3Posi.
                case 6: case 8: case 10: case 12: case 14: case 16:
                    int[] rs = { seq.R1Posi, seq.R2Posi, seq.R3Posi, seq.R4Posi, seq.R5Posi, seq.R6Posi };
                    return proto.TipProbeModuleIdProbeIn(rdType == RD.RD1_6 ? Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_RD1 : Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_RD2,
                        (byte)rs[(cmd.Id - 6) / 2], 0, (ushort)Pm(cmd, 0));
                // Drain steps: parameter 1 is the probe position, passed on as given, with its cup
                // from Cup; parameter 0 is the volume.
                case 7: case 9: case 11: case 13: case 15: case 17: case 19:
                    return proto.TipProbeModuleIdProbeOut(Pm(cmd, 1), (byte)Cup(Pm(cmd, 1)), 0, (ushort)Pm(cmd, 0));
                case 18:
                    // Sample aspiration: ContainType 0 uses SD0, and any other value uses SD1.
                    return proto.TipProbeModuleIdProbeIn(seq.ContainType == 0 ? Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_SD0 : Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_SD1,
                        (byte)SampleCup(seq), 0, (ushort)Pm(cmd, 0));
                case 20: return proto.TipProbeModuleIdProbeThrow();
                case 21: return proto.PuModuleIdOut(currHoleNoSPE, PmF(cmd, 0), PmF(cmd, 1), 0);
                case 22: return proto.PuModuleIdStop();
                case 23: return proto.CombCleanGroove(PmF(cmd, 1), Pm(cmd, 0));
                case 24: return proto.CombImRec(currHoleNoSPE, Pm(cmd, 0));
                case 25: return proto.CpModuleIdCollectProbeBackIm(Pm(cmd, 0));
                // The valve list shows "1","2" for the indexes 0,1.
                case 26: return proto.CpModuleIdCollectProbeRotaryValve(Pm(cmd, 0) + 1);
            }
            // An id with no case throws; RunStep then ends the run as a failed step.
            throw new Exception("cmd id=" + cmd.Id);
        }

        /// <summary>
        /// Parameters are text parsed with the invariant culture, so "2.5" reads the same under any
        /// locale; the cast truncates, so "2.7" gives 2.
        /// </summary>
        private static int Pm(PTreatCmd cmd, int i) { return (int)float.Parse(cmd.Pms[i].Value, CultureInfo.InvariantCulture); }

        private static float PmF(PTreatCmd cmd, int i) { return float.Parse(cmd.Pms[i].Value, CultureInfo.InvariantCulture); }

        /// <summary>
        /// The cup at a probe position (TipPosiNames order): the TIP hole, the SPE hole for the
        /// dispensing positions, the row's sample cup, or the row's R1 hole on a reagent rack.
        /// </summary>
        private int Cup(int posi)
        {
            SeqData_Q2000 seq = currSeq as SeqData_Q2000;
            // Positions without a case give 0.
            switch ((Protocol_Q2000_ASmpl.PROBE_POS)posi)
            {
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_TIP: return currHoleNoTIP;
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_ADD:
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_DI_ADD: return currHoleNoSPE;
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_SD0:
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_SD1: return SampleCup(seq);
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_RD1:
                case Protocol_Q2000_ASmpl.PROBE_POS.PROBE_POS_RD2: return seq.R1Posi;
            }
            return 0;
        }

        /// <summary>
        /// "area-place" of the sample rack (SPosiNames: 4 areas of 7) as one cup number, e.g. "02-3" is 10.
        /// </summary>
        private static int SampleCup(SeqData_Q2000 seq)
        {
            // Also "01-1" gives 1 and "04-7" gives (4 - 1) * 7 + 7 = 28; a value without '-' makes
            // s[1] throw.
            string[] s = seq.SPosi.Split('-');
            return (int.Parse(s[0]) - 1) * 7 + int.Parse(s[1]);
        }
        #endregion

        #region 注射计数
        public int SearchInjectCount(DateTime? startTime, DateTime? endTime)
        {
            // Both bounds null gives the total; if one is null, it is opened to DateTime.MinValue
            // or MaxValue.
            if (startTime == null && endTime == null) return manage.GetInjectCount();
            return manage.GetInjectCount(startTime ?? DateTime.MinValue, endTime ?? DateTime.MaxValue, null);
        }

        public void ClearInject()
        {
            manage.ClearInject();
        }
        #endregion

        #region 医技指令
        /// <summary>
        /// Manual commands each queue one frame; their answers only reach StepDone or the resolvers
        /// and advance no run.
        /// </summary>
        public void MedSetIP(string ip) { Send(proto.ModMidSetIp(ip), "设置IP:" + ip); }
        public void MedHandShake() { Send(proto.ModMidHk(), "握手"); }
        public void MedReset() { Send(proto.CombRst(), "整机复位"); }
        public void MedInfusion() { Send(proto.CombPrefusion(), "整机灌注"); }
        public void MedWash(int liquidType, float time) { Send(proto.CombCleanGroove(time, liquidType), "清洗废液槽"); }
        public void MedAspiration(int cupNo, int volume) { Send(proto.CombImRec(cupNo, volume), "吸液"); }

        public void MedControl(bool outPump, bool inPump, bool wastePump, bool inValve, bool inflationValve, bool inflationPump, bool washValve)
        {
            Send(proto.ModMidValve(outPump, inPump, wastePump, inValve, inflationValve, inflationPump, washValve), "泵阀操作");
        }

        /// <summary>
        /// The first query goes out when the timer first fires, about 1 s after the view starts.
        /// </summary>
        public void MedSensorView(DelegateUpdateUC onUpdateUC)
        {
            CheckConnect();
            onSensorUpdate = onUpdateUC;
            sensorTmr.Enabled = true;
        }

        public void MedSensorStop()
        {
            sensorTmr.Enabled = false;
        }

        public List<KeyValuePair<string, string>> MedSensors { get { return medSensors; } }

        /// <summary>
        /// Names are numbered from 1; a value of 1 reads as present, and any other value reads as
        /// absent.
        /// </summary>
        private void ResolveMidSensor(string error, int[] sensors)
        {
            if (error != null) { Error(error); return; }
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < sensors.Length; i++)
                list.Add(new KeyValuePair<string, string>(Lang.PS("传感器") + (i + 1), sensors[i] == 1 ? Lang.PS("有") : Lang.PS("无")));
            medSensors = list;
            if (onSensorUpdate != null) onSensorUpdate();
        }

        /// <summary>
        /// The five version numbers are logged as one operation message, in the order received.
        /// </summary>
        private void ResolveMidHK(byte order, string error, ushort sysVer, ushort coolVer, ushort fpga, ushort mcu, ushort driveVer)
        {
            if (error != null) { Error(error); return; }
            if (InsManage != null)
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("版本") + ":" + sysVer + "," + coolVer + "," + fpga + "," + mcu + "," + driveVer));
        }
        #endregion

        #region 辅助指令
        /// <summary>
        /// Assist commands cast the panel's int indexes straight to the protocol's enums.
        /// </summary>
        public void AssTipReset(int type) { Send(proto.TipProbeModuleIdRst(type), "TIP复位"); }
        public void AssTipElecMove(int elec, int direct, int step) { Send(proto.TipProbeModuleIdMove((Protocol_Q2000_ASmpl.MT_PROBE)elec, direct, step), "TIP电机运动"); }
        public void AssTipPosiMove(int posi, int height, int hole) { Send(proto.TipProbeModuleIdProbeTo(posi, hole, height), "TIP运动指定位置"); }
        public void AssTipLoad(int pipe) { Send(proto.TipProbeModuleIdProbeAddTip(pipe), "加载TIP头"); }
        public void AssTipThrow() { Send(proto.TipProbeModuleIdProbeThrow(), "抛TIP头"); }
        public void AssTipAsp(int posi, int cup, int margin, int volume) { Send(proto.TipProbeModuleIdProbeIn((Protocol_Q2000_ASmpl.PROBE_POS)posi, (byte)cup, (ushort)margin, (ushort)volume), "TIP吸液"); }
        public void AssTipDrain(int posi, int cup, int margin, int volume) { Send(proto.TipProbeModuleIdProbeOut(posi, (byte)cup, (ushort)margin, (ushort)volume), "TIP排液"); }

        public void AssInflateReset(int type) { Send(proto.PuModuleIdRst(type), "打气组件复位"); }
        public void AssInflateElecMove(int elec, int direct, int step) { Send(proto.PuModuleIdMove((Protocol_Q2000_ASmpl.MT_ADD_AIR)elec, direct, step), "打气组件电机运动"); }
        public void AssInflateInhale(float atmos) { Send(proto.PuModuleIdIn(atmos), "吸气"); }
        public void AssInflatePosiMove(int height, int cup) { Send(proto.PuModuleIdTo(height, cup), "打气组件运动指定位置"); }
        public void AssInflateInflate(int cup, float time, float atmos, float dev) { Send(proto.PuModuleIdOut(cup, time, atmos, dev), "打气"); }

        public void AssVialReset(int type) { Send(proto.CbModuleIdRst(type), "收集瓶复位"); }
        public void AssVialElecMove(int elec, int direct, int step) { Send(proto.CbModuleIdMove((Protocol_Q2000_ASmpl.MT_COLLECT_BOTTLE)elec, direct, step), "收集瓶电机运动"); }
        public void AssVialPosiMove(int posi, int hole) { Send(proto.CbModuleIdCollectBottleTo((Protocol_Q2000_ASmpl.COLLECT_BOTTLE_POS)posi, hole), "收集瓶运动指定位置"); }

        public void AssNeedleReset(int type) { Send(proto.CpModuleIdRst(type), "采集针复位"); }
        public void AssNeedleElecMove(int elec, int direct, int step) { Send(proto.CpModuleIdMove((Protocol_Q2000_ASmpl.MT_COLLECT_PROBE)elec, direct, step), "采集针电机运动"); }
        public void AssNeedlePosiMove(int posi, int height, int cup) { Send(proto.CpModuleIdCollectProbeTo(posi, cup, height), "采集针运动指定位置"); }
        public void AssNeedleSuck(int volume) { Send(proto.CpModuleIdCollectProbeBackIm(volume), "回吸"); }
        public void AssNeedleValve(int posi) { Send(proto.CpModuleIdCollectProbeRotaryValve(posi), "旋转阀控制"); }
        public void AssNeedleWash(int washType, float time) { Send(proto.CpModuleIdCollectProbeWash(time, washType), "清洗针"); }
        #endregion

        #region 参数
        /// <summary>
        /// Set from read answers, or from the panel data as written by ParSetSetParam without
        /// reading it back.
        /// </summary>
        public PTreatParamTipData ParParamsTip { get; private set; }
        public PTreatParamNeedleData ParParamsNeedle { get; private set; }
        public PTreatParamInflateData ParParamsInflate { get; private set; }
        public PTreatParamRackData ParParamsRack { get; private set; }

        /// <summary>
        /// moduleId is the page (ParSetPage); updateUC is called when the block has come.
        /// </summary>
        public void ParSetRead(DelegateUpdateUC updateUC, int moduleId)
        {
            // The callback fires from the module answer callback; an id outside ParSetPage sends
            // nothing.
            onParUpdate = updateUC;
            switch ((ParSetPage)moduleId)
            {
                case ParSetPage.Tip: Send(proto.GetModuleTpParams(), "读取TIP参数"); break;
                case ParSetPage.Needle: Send(proto.GetModuleCpParams(), "读取采集针参数"); break;
                case ParSetPage.Inflate: Send(proto.GetModulePuParams(), "读取打气参数"); break;
                case ParSetPage.Rack: Send(proto.GetModuleCbParams(), "读取收集架参数"); break;
            }
        }

        public void ParSetSetParam(int moduleId, PTreatParamData param)
        {
            switch ((ParSetPage)moduleId)
            {
                // Tip and Inflate merge the edit into the last block read; Needle and Rack are
                // built entirely from the panel data. The block sent becomes the stored block.
                case ParSetPage.Tip: Send(proto.SetModuleProbeParams(probe = ToProbe((PTreatParamTipData)param, probe)), "设置TIP参数"); ParParamsTip = (PTreatParamTipData)param; break;
                case ParSetPage.Needle: Send(proto.SetModuleCpParams(cp = ToCp((PTreatParamNeedleData)param)), "设置采集针参数"); ParParamsNeedle = (PTreatParamNeedleData)param; break;
                case ParSetPage.Inflate: Send(proto.SetModulePuParams(pu = ToPu((PTreatParamInflateData)param, pu)), "设置打气参数"); ParParamsInflate = (PTreatParamInflateData)param; break;
                case ParSetPage.Rack: Send(proto.SetModuleCbParams(cb = ToCb((PTreatParamRackData)param)), "设置收集架参数"); ParParamsRack = (PTreatParamRackData)param; break;
            }
        }

        private void ParUpdated()
        {
            // Called from the protocol's answer callbacks, on whatever thread delivers received
            // data.
            if (onParUpdate != null) onParUpdate();
        }

        // Tip positions Tip/Sample/Rack1/Rack2/Standard/Micro/ThrowTip/Direct are the probe's
        // Tip/Add/RD1/RD2/SD0/SD1/Throw/DiAdd; the panel has no top for Tip and Sample.
        private static PTreatParamTipData ToTip(PTreatParamProbe p)
        {
            // TopPosTip and TopPosAdd have no panel field; ToProbe restores them from the last
            // block.
            return new PTreatParamTipData
            {
                AirSuckSamp = p.AirSuckSamp, AirDrain = p.AirDrain, AirWash = p.AirWash, AirSuckRea = p.AirSuckRea, In = p.In, Out = p.Out,
                TipXPos = p.XPosTip, SampleXPos = p.XPosAdd, Rack1XPos = p.XPosRD1, Rack2XPos = p.XPosRD2, StandardXPos = p.XPosSD0, MicroXPos = p.XPosSD1, ThrowTipXPos = p.XPosThrow, DirectXPos = p.XPosDiAdd,
                TipYPos = p.YPosTip, SampleYPos = p.YPosAdd, Rack1YPos = p.YPosRD1, Rack2YPos = p.YPosRD2, StandardYPos = p.YPosSD0, MicroYPos = p.YPosSD1, ThrowTipYPos = p.YPosThrow, DirectYPos = p.YPosDiAdd,
                Rack1Top = p.TopPosRD1, Rack2Top = p.TopPosRD2, StandardTop = p.TopPosSD0, MicroTop = p.TopPosSD1, ThrowTipTop = p.TopPosThrow, DirectTop = p.TopPosDiAdd,
                TipBottom = p.BottomodPosTip, SampleBottom = p.BottomodPosAdd, Rack1Bottom = p.BottomodPosRD1, Rack2Bottom = p.BottomodPosRD2, StandardBottom = p.BottomodPosSD0, MicroBottom = p.BottomodPosSD1, ThrowTipBottom = p.BottomodPosThrow, DirectBottom = p.BottomodPosDiAdd,
                ThrowPos = p.ThrowPos
            };
        }

        private static PTreatParamProbe ToProbe(PTreatParamTipData t, PTreatParamProbe last)
        {
            // The two tops missing from the panel come from last, so a write does not change them.
            return new PTreatParamProbe
            {
                AirSuckSamp = t.AirSuckSamp, AirDrain = t.AirDrain, AirWash = t.AirWash, AirSuckRea = t.AirSuckRea, In = t.In, Out = t.Out,
                XPosTip = t.TipXPos, XPosAdd = t.SampleXPos, XPosRD1 = t.Rack1XPos, XPosRD2 = t.Rack2XPos, XPosSD0 = t.StandardXPos, XPosSD1 = t.MicroXPos, XPosThrow = t.ThrowTipXPos, XPosDiAdd = t.DirectXPos,
                YPosTip = t.TipYPos, YPosAdd = t.SampleYPos, YPosRD1 = t.Rack1YPos, YPosRD2 = t.Rack2YPos, YPosSD0 = t.StandardYPos, YPosSD1 = t.MicroYPos, YPosThrow = t.ThrowTipYPos, YPosDiAdd = t.DirectYPos,
                TopPosTip = last.TopPosTip, TopPosAdd = last.TopPosAdd, TopPosRD1 = t.Rack1Top, TopPosRD2 = t.Rack2Top, TopPosSD0 = t.StandardTop, TopPosSD1 = t.MicroTop, TopPosThrow = t.ThrowTipTop, TopPosDiAdd = t.DirectTop,
                BottomodPosTip = t.TipBottom, BottomodPosAdd = t.SampleBottom, BottomodPosRD1 = t.Rack1Bottom, BottomodPosRD2 = t.Rack2Bottom, BottomodPosSD0 = t.StandardBottom, BottomodPosSD1 = t.MicroBottom, BottomodPosThrow = t.ThrowTipBottom, BottomodPosDiAdd = t.DirectBottom,
                ThrowPos = t.ThrowPos
            };
        }

        // Needle wash groove / suck / needle wash are the collect probe's Out / In / Wash places.
        private static PTreatParamNeedleData ToNeedle(PTreatParamCp p)
        {
            // Each panel field maps to exactly one collect probe field, and ToCp is its exact
            // inverse.
            return new PTreatParamNeedleData { WashXPos = p.OutPos, SuckXPos = p.InPos, NeedleXPos = p.WashPos, WashBottom = p.OutHighPos, SuckBottom = p.InCupdownPos, NeedleBottom = p.WashHighPos };
        }

        private static PTreatParamCp ToCp(PTreatParamNeedleData n)
        {
            return new PTreatParamCp { OutPos = n.WashXPos, InPos = n.SuckXPos, WashPos = n.NeedleXPos, OutHighPos = n.WashBottom, InCupdownPos = n.SuckBottom, WashHighPos = n.NeedleBottom };
        }

        private static PTreatParamInflateData ToInflate(PTreatParamPu p)
        {
            return new PTreatParamInflateData { PressXPos = p.XPos, PressYPos = p.YPos, BeginPressPos = p.BeginPressPos, EndPressPos = p.EndPressPos };
        }

        private static PTreatParamPu ToPu(PTreatParamInflateData i, PTreatParamPu last)
        {
            // X2Pos to Y3Pos have no panel field and are carried over from last.
            return new PTreatParamPu { XPos = i.PressXPos, YPos = i.PressYPos, BeginPressPos = i.BeginPressPos, EndPressPos = i.EndPressPos, X2Pos = last.X2Pos, Y2Pos = last.Y2Pos, X3Pos = last.X3Pos, Y3Pos = last.Y3Pos };
        }

        // Rack waste / direct out are the collect bottle's Out / DiOut places.
        private static PTreatParamRackData ToRack(PTreatParamCb p)
        {
            // A one-to-one rename; ToCb reverses it field for field.
            return new PTreatParamRackData
            {
                CollectPosX = p.CollectPosX, WashPosX = p.WashPosX, WastePosX = p.OutPosX, DirectOutPosX = p.DiOutPosX, RecImPosX = p.RecImPosX, WasteToWashPosX = p.WasteToWashPosX,
                CollectPosY = p.CollectPosY, WashPosY = p.WashPosY, WastePosY = p.OutPosY, DirectOutPosY = p.DiOutPosY, RecImPosY = p.RecImPosY, WasteToWashPosY = p.WasteToWashPosY
            };
        }

        private static PTreatParamCb ToCb(PTreatParamRackData r)
        {
            return new PTreatParamCb
            {
                CollectPosX = r.CollectPosX, WashPosX = r.WashPosX, OutPosX = r.WastePosX, DiOutPosX = r.DirectOutPosX, RecImPosX = r.RecImPosX, WasteToWashPosX = r.WasteToWashPosX,
                CollectPosY = r.CollectPosY, WashPosY = r.WashPosY, OutPosY = r.WastePosY, DiOutPosY = r.DirectOutPosY, RecImPosY = r.RecImPosY, WasteToWashPosY = r.WasteToWashPosY
            };
        }
        #endregion

        #region 通讯
        /// <summary>
        /// All frames, manual or run steps, pass through here, so the connection is checked before
        /// each one is queued.
        /// </summary>
        private void Send(byte[] frame, string info)
        {
            CheckConnect();
            com.AddCmd(new Cmd(frame, info));
        }

        private void Resolve(Cmd cmd)
        {
            try
            {
                // Parsing calls the assigned callbacks from inside this call.
                proto.Resolve(cmd.Data);
            }
            catch (Exception ex)
            {
                // A frame that fails to parse is logged with its bytes in hex and then dropped.
                log.Error(ex.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(ex.StackTrace);
            }
        }

        private void Error(string error)
        {
            // Always logged; also shown in the message log when a manager is set.
            log.Error(error);
            if (InsManage != null)
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
        }
        #endregion
    }
}
