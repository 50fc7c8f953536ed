/*
 * Drives a GS24 automatic gas sampler through repeated sample-and-inject cycles on top of the
 * Sampler base class. SeqSampleStart picks the next sequence, wrapping to the first one and
 * raising the cycle counter while cycles remain. It then sets the analysis and cycle timer
 * intervals and calls Prepare(true), which runs SampleThread: fill, balance, inject, start signal,
 * optional delayed start, then AnalyStart. Three System.Timers.Timer instances take over from
 * there on thread-pool threads: eventTmr switches the sampling and event valves every 500 ms
 * relative to the injection moment, analyTmr ends the analysis, and cycleTmr either injects the
 * same sequence again or moves to the next one. Device replies reach Resolve, which hands them to
 * the protocol object; that object calls ResolveGetDeviceInformation to fill in the model and
 * firmware text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SzCtrlGC9890.Data;
using SzIDataService.Data;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Util;
using SzUtil;
using log4net;
using System.Timers;
using System.Threading;
using System.IO;

namespace SzCtrlGC9890
{
    public class ASampler_GS24 : Sampler, Win.IUCASeq_GS24
    {
        
        public ASampler_GS24(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            :base(id,name,product,hwc,com,protocol,ctrlUcId)
        {
            // protocol is expected to be a Protocol_GS24, because proto is dereferenced right
            // after this cast.
            proto = protocol as Protocol_GS24;

            // Every frame received on com is routed to Resolve; no send callback is registered.
            com.AddDataReceivedAndSend(Resolve, null);
            proto.OnResolveGetDeviceInformation = ResolveGetDeviceInformation;

            // The intervals for analyTmr and cycleTmr are set for each sequence in SeqSampleStart;
            // only eventTmr has a fixed 500 ms polling interval.
            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);
            cycleTmr = new System.Timers.Timer();
            cycleTmr.Elapsed += new ElapsedEventHandler(cycleTmr_Elapsed);
            eventTmr = new System.Timers.Timer();
            eventTmr.Interval = 500;
            eventTmr.Elapsed += new ElapsedEventHandler(eventTmr_Elapsed);

            devStatus = Lang.PS("无");
            // Index 0 is the sampling valve and indexes 1 to 3 are event valves A, B and C; all
            // start closed (false).
            eventValves = new bool[4];
        }

        public int CurrCycleNum
        {
            get
            {
                return currCycleNum;
            }
        }

        /// <summary>
        /// Maximum number of passes over SeqList; SeqSampleStart only wraps to a new pass while
        /// currCycleNum is below this value.
        /// </summary>
        public void SetCycleNum(int cycleNum)
        {
            this.cycleNum = cycleNum;
        }

        /// <summary>
        /// Stored here and copied onto each sequence that SeqSampleStart selects.
        /// </summary>
        public void SetIcFile(string icFile)
        {
            this.icFile = icFile;
        }

        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {
                // If the current sequence is missing or is not a SeqData_GS24, every value is
                // empty but the labels are still listed.
                SeqData_GS24 seq = currSeq as SeqData_GS24;
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>(Lang.PS("状态"), seq == null ? "" : seq.StatusValue));
                list.Add(new KeyValuePair<string, string>(Lang.PS("打印"), seq == null ? "" : (seq.Print?Lang.PS("是"):Lang.PS("否"))));
                list.Add(new KeyValuePair<string, string>(Lang.PS("打印样式"), seq == null ? "" : (seq.PrintStyle)));
                list.Add(new KeyValuePair<string, string>(Lang.PS("文件名"), seq == null ? "" : (seq.FileFullName??"")));
                // IcFile and MtdFile are shown without their directory or extension.
                list.Add(new KeyValuePair<string, string>("IC "+Lang.PS("文件"), seq == null ? "" : (Path.GetFileNameWithoutExtension(seq.IcFile))));
                list.Add(new KeyValuePair<string, string>("MTD "+Lang.PS("文件"), seq == null ? "" : (Path.GetFileNameWithoutExtension(seq.MtdFile))));
                list.Add(new KeyValuePair<string, string>(Lang.PS("通路"), seq == null ? "" : (""+seq.VialNo)));
                // Event start and end values are minutes, matching how eventTmr_Elapsed multiplies
                // them by 60.
                list.Add(new KeyValuePair<string, string>(Lang.PS("事件控制")+"A(S)/(E)", seq == null ? "" : (seq.EventStartA + "/"+seq.EventEndA+" min")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("事件控制")+"B(S)/(E)", seq == null ? "" : (seq.EventStartB + "/" + seq.EventEndB + " min")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("事件控制") + "C(S)/(E)", seq == null ? "" : (seq.EventStartC + "/" + seq.EventEndC + " min")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("进样次数"), seq == null ? "" : (seq.InjCurrNum+"/"+seq.InjNum)));
                list.Add(new KeyValuePair<string, string>(Lang.PS("分析时间"), seq == null ? "" : (seq.AnalyTime + " min")));
                // Fill, balance and sample times are seconds, while the delay and the cycle period
                // are minutes, as SampleThread and eventTmr_Elapsed treat them.
                list.Add(new KeyValuePair<string, string>(Lang.PS("充样时间"), seq == null ? "" : (seq.FillTime + " s")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("平衡时间"), seq == null ? "" : (seq.BalanceTime + " s")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("进样时间"), seq == null ? "" : (seq.SampleTime + " s")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("延迟启动"), seq == null ? "" : (seq.DelaySampleTime + " min")));
                list.Add(new KeyValuePair<string, string>(Lang.PS("进样循环周期"), seq == null ? "" : (seq.SampleCycleTime + " min")));
                return list;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> list = new List<DictionaryEntry>();
                // modelName and FWver stay null until the device-information reply arrives, so
                // before then this shows only "()".
                list.Add(new DictionaryEntry(Lang.PS("产品名称"),modelName+"("+FWver+")"));
                list.AddRange(base.Info);
                list.Add(new DictionaryEntry(Lang.PS("设备状态"), devStatus));
                // Only elements 1 to 3 are shown; element 0, the sampling valve, is left out.
                string eventStr = "A" + (eventValves[1]?Lang.PS("开"):Lang.PS("关"))
                    +" B" + (eventValves[2] ? Lang.PS("开") : Lang.PS("关"))
                    + " C" + (eventValves[3] ? Lang.PS("开") : Lang.PS("关"));
                list.Add(new DictionaryEntry(Lang.PS("事件控制"), eventStr));
                list.Add(new DictionaryEntry(Lang.PS("当前循环周期"), currCycleNum));
                return list;
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);

            if (connect)
            {
                // Queues the device-information request; the reply is parsed later by Resolve and
                // ends up in ResolveGetDeviceInformation.
                com.AddCmd(new Cmd(true,proto.RequestGetDeviceInformation(),"获得产品名称"));
                // In test mode, placeholder strings are stored at once instead of waiting for a
                // reply.
                if(Test)
                    ResolveGetDeviceInformation("测试型号", "测试版本", "CPU类型");
            }
        }

        public override void CheckSequence(SeqData seq)
        {
            // seq is expected to be a SeqData_GS24; each check throws on its first failure, so
            // only one message is reported.
            SeqData_GS24 seq2 = seq as SeqData_GS24;

            if (seq2.FileFullName == null || seq2.FileFullName == string.Empty)
                throw new Exception(Lang.PS("文件名不能为空"));
            if (seq2.AnalyTime <= 0)
                throw new Exception(Lang.PS("分析时间必须大于0"));
            if (seq2.InjNum < 0)
                throw new Exception(Lang.PS("进样次数必须{0}", ">=0"));
            if (seq2.BalanceTime < 0)
                throw new Exception(Lang.PS("平衡时间必须{0}", ">=0"));
            if (seq2.DelaySampleTime < 0)
                throw new Exception(Lang.PS("延迟启动时间必须{0}", ">=0"));
            if (seq2.SampleCycleTime < 0)
                throw new Exception(Lang.PS("进样循环时间必须{0}", ">=0"));
            // The cycle period must exceed the analysis minutes plus the delayed-start minutes.
            // For example, a 10 min analysis with a 2 min delay needs SampleCycleTime above 12, so
            // the analysis, which starts after the delay, normally ends before cycleTmr fires.
            float analyTime = GetAnalyTimeMin(seq2) + seq2.DelaySampleTime;
            if (seq2.SampleCycleTime <= analyTime)
                throw new Exception(Lang.PS("进样循环周期必须大于{0}", analyTime + " min"));
        }

        public override void Start(SeqData startSeq)
        {
            CheckConnect();
            // Cycle counting restarts at 1 on every Start.
            currCycleNum = 1;
            base.Start(startSeq);
        }
        public override void Stop(bool save, StopMode mode)
        {
            base.Stop(save, mode);
            // Aborting ends SampleThread even in mid-sleep; its ThreadAbortException handler
            // swallows the abort.
            if (thread != null && thread.IsAlive)
                thread.Abort();
            eventTmr.Enabled = false;
            cycleTmr.Enabled = false;
            analyTmr.Enabled = false;
            devStatus = "";
        }

        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            // GetValidNextSeq gives null when no sequence remains in the current pass.
            currSeq = GetValidNextSeq(startSeq);
            // When the pass is used up and cycles remain, every sequence's status and injection
            // count are cleared and the pass restarts from SeqList[0]. With cycleNum 3 and
            // currCycleNum 3, no wrap happens.
            if (currSeq == null && currCycleNum < cycleNum)
            {
                this.currCycleNum++;
                for (int i = 0; i < SeqList.Count; i++)
                {
                    SeqList[i].Status = 0;
                    SeqList[i].InjCurrNum = 0;
                }
                startSeq = SeqList[0];
            }
            // Only a sequence found by GetValidNextSeq receives the IC file here.
            if (currSeq != null)
                currSeq.IcFile = icFile;
            base.SeqSampleStart(startSeq, clearInjCurrNum);
            SeqData_GS24 seq = currSeq as SeqData_GS24;
            // Converts minutes to milliseconds; for example, 10 min gives 600000 ms.
            analyTmr.Interval = GetAnalyTimeMin(currSeq) * 1000 * 60;
            // The cycle period is read from currSeq, the sequence about to be injected.
            cycleTmr.Interval = seq.SampleCycleTime * 1000 * 60;
            // Starts SampleThread for the first injection of this sequence.
            Prepare(true);
        }

        protected override void AnalyStart()
        {
            base.AnalyStart();
            // analyTmr counts from the start of acquisition, not from injection, so the delay and
            // the 1 s pre-start pause are not part of the analysis time.
            analyTmr.Enabled = true;
        }

        protected override void Prepare(bool start)
        {
            base.Prepare(start);

            if (start)
            {
                // A new thread is created for each injection; the reference is kept so Stop can
                // abort it.
                thread = new Thread(new ThreadStart(SampleThread));
                thread.Start();
            }
            else
            {
                log.Debug("停止事件控制定时器，进样循环周期定时器");
                // Only the event-valve timer stops here; cycleTmr keeps running, so the next
                // injection stays scheduled.
                eventTmr.Enabled = false;
                
            }
        }

        protected override List<string> CdfSave(string fileFileFullName, DateTime analyTime)
        {
            // Path.GetFileNameWithoutExtension drops the directory, so C:\data\run.cdf in cycle 2
            // becomes run_2.cdf.
            string newPath = Path.GetFileNameWithoutExtension(fileFileFullName)+"_"+currCycleNum+Path.GetExtension(fileFileFullName);
            return base.CdfSave(newPath, analyTime);
        }

        private Protocol_GS24 proto;

        #region 数据接受处理
        void Resolve(Cmd cmd)
        {
            try
            {
                // proto.Resolve parses the bytes and fires callbacks such as
                // OnResolveGetDeviceInformation.
                proto.Resolve(cmd.Data);
            }
            catch (Exception ex)
            {
                // Parse errors are logged with a hex dump of the frame and are not rethrown, so
                // they do not escape the receive callback.
                log.Error(ex.Message+" "+Util.GetBytesToX2Str(cmd.Data,true));
                log.Error(ex.StackTrace);
            }
        }

        string modelName;
        string FWver;
        /// <summary>
        /// CPUtype is stored but not shown by Info.
        /// </summary>
        string CPUtype;
        void ResolveGetDeviceInformation(string modelName, string FWver, string CPUtype)
        {
            this.modelName = modelName;
            this.FWver = FWver;
            this.CPUtype = CPUtype;
        }
        #endregion

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 进样分析定时器
        private System.Timers.Timer analyTmr;
        /// <summary>
        /// 分析时间定时器，先于循环周期定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            log.Debug("进样分析定时器触发");
            // Disabled first so the timer fires once per analysis; AnalyStart enables it again for
            // the next one.
            analyTmr.Enabled = false;
            log.Debug("准备AnalyStop");
            // AnalyStop(true) runs first, then Prepare(false), which halts eventTmr.
            AnalyStop(true);
            log.Debug("准备PrepareStop");
            Prepare(false);
        }
        #endregion

        #region 进样循环周期定时器
        private System.Timers.Timer cycleTmr;

        /// <summary>
        /// 进样循环周期定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cycleTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                log.Debug("进样循环周期定时器触发");
                // The timer fires once per injection; SampleThread enables it again at the next
                // injection.
                cycleTmr.Enabled = false;
                // Once the injection count is reached, the sequence is closed and the next one
                // started, and SeqSampleStart may wrap to a new cycle. Otherwise the same sequence
                // is injected again through Prepare(true).
                if (currSeq.InjCurrNum >= currSeq.InjNum)
                {
                    log.Debug("准备SeqSampleStop");
                    SeqSampleStop(false);
                    log.Debug("准备SeqSampleStart");
                    SeqSampleStart(currSeq, true);
                }
                else
                {
                log.Debug("准备PrepareStart");
                Prepare(true);
                }
            }
            catch (NoSeqException no)
            {
                log.Error(no.Message);
                log.Error(no.StackTrace);
                // A NoSeqException ends the chain of injections; its message goes to the operation
                // log and no timer is re-armed.
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, no.Message));
            }
        }

        #endregion

        #region 进样循环周期事件控制定时器
        private System.Timers.Timer eventTmr;
        /// <summary>
        /// The moment of injection; it stays null until the first injection, and eventTmr_Elapsed
        /// does nothing while it is null.
        /// </summary>
        DateTime? sampleValveTime;
        bool[] eventValves;
        void eventTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!sampleValveTime.HasValue)
                return;

            double time = (DateTime.Now - sampleValveTime.Value).TotalSeconds;

            bool[] currValves = new bool[4];
            // Event windows are half-open and measured in seconds. With EventStartA 1 and
            // EventEndA 2, valve A is open for elapsed times in [60, 120), so at 90 s it is open.
            currValves[1] = time >= ((currSeq as SeqData_GS24).EventStartA * 60) && time < ((currSeq as SeqData_GS24).EventEndA * 60);
            currValves[2] = time >= ((currSeq as SeqData_GS24).EventStartB * 60) && time < ((currSeq as SeqData_GS24).EventEndB * 60);
            currValves[3] = time >= ((currSeq as SeqData_GS24).EventStartC * 60) && time < ((currSeq as SeqData_GS24).EventEndC * 60);
            // The sampling valve stays open for SampleTime seconds after injection.
            currValves[0] = time >= 0 && time < (currSeq as SeqData_GS24).SampleTime;

            bool need = false;
            // One differing valve is enough, because the whole new state is sent in a single
            // command.
            for (int i = 0; i < eventValves.Length; i++)
            {
                if (currValves[i] != eventValves[i])
                {
                    if (!need)
                    {
                        need = true;
                    }
                    break;
                }
            }
            if (need)
            {
                // Four characters, sampling valve first and then A, B and C; for example, "0100"
                // opens only A, on channel 0.
                string valveStr = (currValves[0] ? "1" : "0") + (currValves[1] ? "1" : "0") + (currValves[2] ? "1" : "0") + (currValves[3]?"1":"0");
                com.AddCmd(new Cmd(true, proto.RequestSendData(valveStr, 0), "设置通道，事件控制阀关通道"));
                // When the sampling valve goes from open to closed, devStatus moves to the
                // cycle-period state.
                if(eventValves[0] && !currValves[0])
                    devStatus = Lang.PS("进样循环周期");
                // The new array replaces the old one, so the next comparison and Info both use the
                // state last sent.
                eventValves = currValves;
            }
        }
        #endregion

        private void SampleThread()
        {
            try
            {
                SeqData_GS24 seq = currSeq as SeqData_GS24;
                // Opens channel VialNo with all valves closed for the fill period.
                com.AddCmd(new Cmd(true, proto.RequestSendData("0000", seq.VialNo), "设置通道，关阀开通道"));
                if (seq.FillTime > 0)
                {
                    devStatus = Lang.PS("充样中");
                    log.Debug("等待充样时间[s]:"+seq.FillTime);
                    Thread.Sleep(seq.FillTime * 1000);
                }
                // Switches to channel 0 to close the vial channel before balancing.
                com.AddCmd(new Cmd(true, proto.RequestSendData("0000", 0),"设置通道，关阀关通道"));
                if (seq.BalanceTime > 0)
                {
                    devStatus = Lang.PS("平衡中");
                    log.Debug("等待平衡时间[s]:"+seq.BalanceTime);
                    Thread.Sleep(seq.BalanceTime * 1000);
                }
                com.AddCmd(new Cmd(true, proto.RequestSendData("1000", 0), "设置通道，开默认阀关通道开始进样"));
                Inject();
                //开启进样定时器
                sampleValveTime = DateTime.Now;
                devStatus = Lang.PS("进样中");
                log.Debug("开启进样事件控制阀，进样阀开启时间=" + sampleValveTime);
                log.Debug("开启进样循环周期定时器");
                // cycleTmr counts from injection, while analyTmr only starts in AnalyStart after
                // the 1 s pause and any delay.
                cycleTmr.Enabled = true;
                log.Debug("开启进样定时器关默认阀，控制事件控制开关");
                eventTmr.Enabled = true;
                log.Debug("启动信号前延时1s");
                Thread.Sleep(1000);
                com.AddCmd(new Cmd(true, proto.RequestSendStartSignal(true, false), "启动信号"));
                devStatus = Lang.PS("启动信号");
                
                if (seq.DelaySampleTime > 0)
                {
                    devStatus = Lang.PS("延迟启动");
                    log.Debug("等待延迟启动[min]:"+seq.DelaySampleTime);
                    // DelaySampleTime is in minutes; for example, 0.5 gives 30000 ms.
                    Thread.Sleep((int)(seq.DelaySampleTime*1000*60));
                    com.AddCmd(new Cmd(true, proto.RequestSendStartSignal(false,true), "延迟启动信号"));
                }
                log.Debug("准备AnalyStart");
                AnalyStart();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Any other failure shows the message, stops all three timers and stops the
                // sequence without saving.
                MessageBox.Show(ex.Message);
                cycleTmr.Enabled = false;
                analyTmr.Enabled = false;
                eventTmr.Enabled = false;
                Stop(false, StopMode.Seq);
            }
        }
        /// <summary>
        /// Holds the running SampleThread so that Stop can abort it.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 设备状态
        /// </summary>
        string devStatus;
        /// <summary>
        /// 允许最大循环次数
        /// </summary>
        int cycleNum;
        /// <summary>
        /// 当前循环，cycleNum为允许最大执行次数，起始值为1
        /// </summary>
        int currCycleNum;
        /// <summary>
        /// 启动IC文件
        /// </summary>
        string icFile;

    }
}
