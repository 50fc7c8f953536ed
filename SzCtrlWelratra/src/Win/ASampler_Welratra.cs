/*
 * Drives an autosampler over a serial link: it turns each sequence row into register writes and
 * turns the device's replies back into displayed state. Outgoing requests go through SendCmd,
 * which has the protocol object build a frame for the device address and queues it on the port,
 * with the register's name as the command flag. Incoming bytes reach Resolve, which cuts them into
 * frames and hands each one to resolve, where that flag picks which field a reply updates. Three
 * timers shape a run: sendTmr polls program status every second, analyTmr ends an injection's
 * analysis after the configured time, and initTmr stops the device program one second after
 * connecting. CheckConnect lets user operations proceed only once the device identity read at
 * connect matches the protocol's constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using SzCtrlWelratra.Data;
using SelbeRo;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlUC;
using SzUtil;
using SzIDataService.Data;
using System.Windows.Forms;
using CyroDor;

namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// 进样器程序
    /// </summary>
    public class ASampler_Welratra : Sampler, IUCASampler_Welratra
    {
        /// <summary>
        /// One logger for the class, named after the declaring type. It holds both the debug lines
        /// for parsed replies and the error records written by every catch block.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 协议
        /// </summary>
        private Protocol_Welratra proto;

        /// <summary>
        /// 方法序号
        /// </summary>
        private int methodNo = 1;

        /// <summary>
        /// 发送Timer
        /// </summary>
        private System.Timers.Timer sendTmr;

        /// <summary>
        /// 分析Timer
        /// </summary>
        private System.Timers.Timer analyTmr;

        /// <summary>
        /// 初始化Timer
        /// </summary>
        private System.Timers.Timer initTmr;

        #region 状态

        /// <summary>
        /// sys设置
        /// </summary>
        private SysParam sysData;
        /// <summary>
        /// 程序状况
        /// </summary>
        private ProgramStatus progStatus;
        /// <summary>
        /// 方法
        /// </summary>
        private Method method;
        /// <summary>
        /// 设备状态
        /// </summary>
        private Protocol_Welratra.ASmplTag? tagStatus;
        /// <summary>
        /// 默认参数
        /// </summary>
        private DefaultParam defaultParam;
        #endregion

        #region 程序参数
        /// <summary>
        /// 版本
        /// </summary>
        private string version;

        #endregion
        #region 停止信号Timer
        /// <summary>
        /// 剩余停止信号数量
        /// </summary>
        int stopSendTmr = 0;
        #endregion

        /// <summary>
        /// 更新项目类型
        /// </summary>
        enum UpdateItem
        {
            /// <summary>
            /// 默认参数
            /// </summary>
            DefaultParam,
            /// <summary>
            /// 体统参数
            /// </summary>
            SysParam,
            /// <summary>
            /// 无
            /// </summary>
            None
        }
        /// <summary>
        /// 请求查看的私有数据项
        /// </summary>
        private UpdateItem item = UpdateItem.None;
        /// <summary>
        /// 构造进样器
        /// </summary>
        /// <param name="hwc">进样器地址</param>
        /// <param name="com">进样器端口,与进样器分离,重启进样器仪器状态数据不会丢失</param>
        public ASampler_Welratra
         (string id, string name, string product, byte hwc,
         SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol must be a Protocol_Welratra. Otherwise proto is null and the first command
            // sent fails.
            this.proto = protocol as Protocol_Welratra;
            // Registers Resolve as the receive handler, so every chunk of bytes read from the port
            // goes through the frame splitter below. No send handler is given.
            com.AddDataReceivedAndSend(Resolve, null);

            // The display state starts as empty objects so Info can read their fields before any
            // reply arrives. In this class resolve only writes into these objects and never
            // replaces them.
            this.progStatus = new ProgramStatus();
            this.sysData = new SysParam();
            this.method = new Method();
            this.defaultParam = new DefaultParam();

            // Collects one timestamped line for each status tag message parsed in resolve. Start
            // clears it at the beginning of each run.
            InfoLog = new List<string>();



            // Status poll timer. Once Start enables it, it queues the six program-status reads
            // every 1000 ms, and those replies drive injection counting and row completion in
            // resolve.
            sendTmr = new System.Timers.Timer();
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += new System.Timers.ElapsedEventHandler(sendTmr_Elapsed);


            // No interval is set here for analyTmr or initTmr. SeqSampleStart sets analyTmr's
            // interval for each row, and InitComConn sets initTmr's interval when a connection is
            // made.
            analyTmr = new System.Timers.Timer();
            analyTmr.Elapsed += new System.Timers.ElapsedEventHandler(analyTmr_Elapsed);
            initTmr = new System.Timers.Timer();
            initTmr.Elapsed += new System.Timers.ElapsedEventHandler(initTmr_Elapsed);

            // The note shown for the connection matches what initTmr_Elapsed does after
            // connecting: it queues a stop-program command.
            comNote = Lang.PS("通讯连上后将停止进样");
        }
        /// <summary>
        /// 当前序列信息
        /// </summary>
        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {
                // Adds the row's wait time and its four wash counts to the base rows. When no
                // sequence is current, each of these rows shows an empty value.
                List<KeyValuePair<string, string>> infos = base.CurrSeqInfo;
                // Each row assumes CurrSeq is a SeqData_Welratra. With no sequence, empty strings are
                // shown.
                infos.Add(new KeyValuePair<string, string>(Lang.PS("等待时间"),
                  CurrSeq != null ? "" + (CurrSeq as Data.SeqData_Welratra).WaitTime : ""));
                infos.Add(new KeyValuePair<string, string>(Lang.PS("前清洗IP"),
                    CurrSeq != null ? "" + (CurrSeq as Data.SeqData_Welratra).BeforeWashNumIP : ""));
                infos.Add(new KeyValuePair<string, string>(Lang.PS("前清洗WP"),
                    CurrSeq != null ? "" + (CurrSeq as Data.SeqData_Welratra).BeforeWashNumWP : ""));
                infos.Add(new KeyValuePair<string, string>(Lang.PS("后清洗IP"),
                    CurrSeq != null ? "" + (CurrSeq as Data.SeqData_Welratra).AfterWashNumIP : ""));
                infos.Add(new KeyValuePair<string, string>(Lang.PS("后清洗WP"),
                 CurrSeq != null ? "" + (CurrSeq as Data.SeqData_Welratra).AfterWashNumWP : ""));
                return infos;
            }
        }

        /// <summary>
        /// 进样器信息区显示
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                // The values come from progStatus, method and tagStatus, which hold whatever
                // resolve last parsed. Reading this property sends nothing to the device.
                List<DictionaryEntry> infos = base.Info;

                // Shows the caption for the last status tag line received, or an empty string when
                // there is none.
                infos.Add(new DictionaryEntry(Lang.PS("设备状态"), TagStatusStr));

                // Rows with a null key act as section headings that separate program status from
                // method values.
                infos.Add(new DictionaryEntry(null, Lang.PS("当前程序状态")));
                infos.Add(new DictionaryEntry(Lang.PS("程序状态"), progStatus.ProgStatus));
                infos.Add(new DictionaryEntry(Lang.PS("当前瓶号"), progStatus.CurrentVial));
                infos.Add(new DictionaryEntry(Lang.PS("当前针数"), progStatus.CurrentInjection));
                infos.Add(new DictionaryEntry(Lang.PS("已等待") + "[min]", progStatus.CurrentWaitTime));
                infos.Add(new DictionaryEntry(Lang.PS("已分析") + "[min]", progStatus.CurrentAnalysisTime));
                infos.Add(new DictionaryEntry(Lang.PS("清洗数"), progStatus.CurrentWashCycle));

                infos.Add(new DictionaryEntry(null, Lang.PS("当前分析方法")));
                // The method values are filled only by method read-backs: SendViewMethod, run
                // after each row start or by ViewMethod.
                infos.Add(new DictionaryEntry(Lang.PS("进样体积") + "[ul]", method.InjectionVolume));


                infos.Add(new DictionaryEntry(Lang.PS("清洗设置"), method.WashProgram));
                infos.Add(new DictionaryEntry(Lang.PS("等待时间") + "[min]", method.WaitTime));
                infos.Add(new DictionaryEntry(Lang.PS("分析时间") + "[min]", method.AnalysisTime));
                return infos;
            }
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        private string TagStatusStr
        {
            get
            {
                // tagStatus is null after a disconnect or a row stop, so the display shows nothing
                // instead of a stale step.
                if (!tagStatus.HasValue) return "";
                switch (tagStatus.Value)
                {
                    case Protocol_Welratra.ASmplTag.CVS: return Lang.PS("检查小瓶传感器");
                    case Protocol_Welratra.ASmplTag.GTV: return Lang.PS("移动到小瓶");
                    case Protocol_Welratra.ASmplTag.IAA: return Lang.PS("初始所有轴");
                    case Protocol_Welratra.ASmplTag.IJS: return Lang.PS("进样口进样");
                    case Protocol_Welratra.ASmplTag.INJECT: return Lang.PS("打样");
                    case Protocol_Welratra.ASmplTag.MTIP: return Lang.PS("移动到进样口");
                    case Protocol_Welratra.ASmplTag.MTWP: return Lang.PS("移动到清洗口");
                    case Protocol_Welratra.ASmplTag.NTIP: return Lang.PS("进样针插入进样口");
                    case Protocol_Welratra.ASmplTag.NTV: return Lang.PS("进样针插入小瓶");
                    case Protocol_Welratra.ASmplTag.NTWP: return Lang.PS("进样针插入清洗口");
                    case Protocol_Welratra.ASmplTag.NU: return Lang.PS("进样针收回");
                    case Protocol_Welratra.ASmplTag.RDY: return Lang.PS("准备");
                    case Protocol_Welratra.ASmplTag.START: return Lang.PS("开始");
                    case Protocol_Welratra.ASmplTag.STS: return Lang.PS("注入转换段");
                    case Protocol_Welratra.ASmplTag.TAA: return Lang.PS("注入空气段");
                    case Protocol_Welratra.ASmplTag.TSA: return Lang.PS("取样");
                    case Protocol_Welratra.ASmplTag.VERROR: return Lang.PS("瓶未检测到");
                    case Protocol_Welratra.ASmplTag.WAIP: return Lang.PS("进样口后清洗");
                    case Protocol_Welratra.ASmplTag.WAWP: return Lang.PS("清洗口后清洗");
                    case Protocol_Welratra.ASmplTag.WBIP: return Lang.PS("进样口前清洗");
                    case Protocol_Welratra.ASmplTag.WBWP: return Lang.PS("清洗口前清洗");
                    // A tag with no caption here is shown by its enum name.
                    default: return tagStatus + "";
                }
            }
        }

        /// <summary>
        /// 初始化连接
        /// </summary>
        /// <param name="connect"></param>
        public override void InitComConn(bool connect)
        {
            try
            {
                // On connect, the base connection step runs first. The device identity is then
                // requested, and initTmr is armed to stop any running program one second later. On
                // disconnect only the tag status is cleared.
                base.InitComConn(connect);
                if (connect)
                {
                    log.Debug("连接初始化获得仪器信息开始================================");
                    // Requests the identity register block. The reply is decoded in resolve's
                    // identity branch into version, which CheckConnect later compares.
                    SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.WELRATRA_u16_DeviceID, "000A", "[WELRATRA]设备编号");
                    log.Debug("连接初始化获得仪器信息结束================================");
                    // In Test mode version is set to the expected constant, so CheckConnect passes
                    // without an identity reply from a device.
                    if (Test)
                        this.version = proto.ASmplVersionS5300;

                    // After one second initTmr_Elapsed queues a stop-program command. It disables
                    // the timer first, so only one stop is sent per connect.
                    initTmr.Interval = 1000;
                    initTmr.Enabled = true;
                }
                else
                {
                    // Clears the step shown under the device status so the display does not keep a
                    // stale step while disconnected.
                    this.tagStatus = null;
                }
            }
            catch (Exception e)
            {
                // Errors are logged with their stack trace, added to the instrument message log
                // and rethrown to the caller. The same pattern repeats in each public operation
                // below.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// 序列检查
        /// </summary>
        /// <param name="seq"></param>
        public override void CheckSequence(SeqData seq)
        {
            // The base checks run first. The Welratra-specific limits below only apply to rows
            // that pass them.
            base.CheckSequence(seq);

            // The cast assumes a SeqData_Welratra. Any other sequence type gives a null reference
            // here.
            SeqData_Welratra eseq = seq as SeqData_Welratra;
            // Each wash count must fit in one decimal digit, because SeqSampleStart packs the four
            // counts into a four-digit number. A count of 10 would carry into the neighbouring
            // digit.
            if (!(
                eseq.AfterWashNumIP >= 0 && eseq.AfterWashNumIP <= 9 &&
            eseq.AfterWashNumWP >= 0 && eseq.AfterWashNumWP <= 9 &&
            eseq.BeforeWashNumWP >= 0 && eseq.BeforeWashNumWP <= 9 &&
            eseq.BeforeWashNumIP >= 0 && eseq.BeforeWashNumIP <= 9)
            ) throw new Exception(Lang.PS("清洗次数必须{0}", "0-9"));
            // Vial numbers are limited to 1 through 120. The number is written unchanged as both
            // the start vial and the end vial.
            if (eseq.VialNo > 120 || eseq.VialNo < 1)
                throw new Exception(Lang.PS("瓶号必须为1-120"));
        }
        /// <summary>
        /// 进样器开始
        /// </summary>
        /// <param name="startSeq"></param>
        public override void Start(SeqData startSeq)
        {
            try
            {
                base.Start(startSeq);
                // Resets the row-stop countdown, so a countdown left over from an earlier
                // Stop(Row) cannot switch off polling partway through this run.
                stopSendTmr = 0;
                // The tag log starts empty for each run, so it only shows device steps from this
                // run.
                InfoLog.Clear();
                // Starts the once-per-second status polling that lets resolve detect injection
                // starts and row ends.
                sendTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 进样器停止
        /// </summary>
        /// <param name="save"></param>
        public override void Stop(bool save, StopMode mode)
        {
            try
            {
                // The base stop runs first. The device commands below are queued only if it does
                // not throw.
                base.Stop(save, mode);

                //发送送停止和初始化指令
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_StopProgram, null, "[User Commands]停止进样程序");

                // The stop-program command and the XY-axis homing command are queued in that
                // order, so homing follows the stop.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsOwner_u16_InitXYAxis, null, "[User Commands]初始化XY轴");
                // Row mode keeps polling for 20 more sendTmr ticks, about 20 s at 1000 ms, so the
                // final replies for the current vial are still read. sendTmr_Elapsed counts this
                // down and switches the timer off. In every other mode this method leaves the
                // polling timer as it was.
                if (mode == StopMode.Row) //完成当前瓶后停止
                {
                    // The tag is cleared so the display does not show the interrupted step.
                    tagStatus = null;
                    stopSendTmr = 20;
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }




        /// <summary>
        /// 序列分析开始
        /// </summary>
        /// <param name="clearInjCurrNum">是否清楚进针计数</param>
        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            try
            {
                // Programs the device for one row: it writes the method parameters into program
                // methodNo, saves them, sets a one-vial sample sequence, starts it, and queues a
                // read-back of the method.
                base.SeqSampleStart(startSeq, clearInjCurrNum);

              
                // Converts the analysis time from minutes to milliseconds, for example 12.5 min ×
                // 60 × 1000 = 750000 ms. The cast drops any fraction of a millisecond.
                // System.Timers.Timer rejects an interval of zero or less, so a zero analysis time
                // throws here, and the catch below logs and rethrows it.
                analyTmr.Interval = (int)(GetAnalyTimeMin(currSeq) * 60 * 1000);

                // Assumes currSeq is a SeqData_Welratra. Any other type leaves seq null, and the
                // first field access below throws.
                SeqData_Welratra seq = currSeq as SeqData_Welratra;

                // Packs the wash counts into decimal digits from thousands to ones: after-WP,
                // before-WP, after-IP, before-IP. Example: after WP 2, before WP 1, after IP 0,
                // before IP 3 gives 2000 + 100 + 0 + 3 = 2103. CheckSequence keeps each count at
                // 0–9, so no digit carries.
                int Clean = seq.AfterWashNumWP * 1000 + seq.BeforeWashNumWP * 100 + seq.AfterWashNumIP * 10 + seq.BeforeWashNumIP;

                // Needle depths in mm and syringe speeds come from defaultParam, which this class
                // fills only from device replies in resolve. A field that is still 0, because it
                // was never read or was read as 0, falls back to 20 mm for the air needle, 45 mm
                // for the injection needle, 50 for sample speed and 100 for wash speed.
                int depthNA = (defaultParam != null && defaultParam.MethodANeedle != 0) ? defaultParam.MethodANeedle : 20;

                int depthNI = (defaultParam != null && defaultParam.MethodINeedle != 0) ? defaultParam.MethodINeedle : 45;

                int syringeSpeedSample = (defaultParam != null && defaultParam.MethodISpeed != 0) ? defaultParam.MethodISpeed : 50;

                int syringeSpeedWash = (defaultParam != null && defaultParam.MethodWSpeed != 0) ? defaultParam.MethodWSpeed : 100;

                // The method registers are written into program methodNo first, then saved. Only
                // after that are the sample-sequence registers set and the start command queued.
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_ProgNumber, methodNo, "[Analysis]设置方法编号" + methodNo);

                float analy = GetAnalyTimeMin(seq);
                // Times and the injection volume are sent in tenths: 2.5 min becomes 25. resolve
                // divides by 10 when it reads them back.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_AnalysisTime, analy * 10, "[Analysis]设置分析时间min:" + analy);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_InjectionVolume, seq.InjVolume * 10, "[Analysis]设置进样量ul:" + seq.InjVolume);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_WaitTime, seq.WaitTime * 10, "[Analysis]设置等待时间min:" + seq.WaitTime);

                // The packed wash number is passed as decimal text, for example "2103". resolve
                // reads the register back one character per count.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_WashProgram, Clean.ToString(), "[Analysis]设置清洗(AW BW AI BI):" + Clean.ToString());





                // Depth registers are 32-bit and take motor steps, which the protocol helper
                // converts from mm. They are written with the multiple-register function.
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NI, Protocol_Welratra.ConvertMMToSteps(depthNI), "[Analysis]设置进样针深度" + depthNI + "mm");
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NA, Protocol_Welratra.ConvertMMToSteps(depthNA), "[Analysis]设置空气针深度" + depthNA + "mm");


                // Speeds are encoded with ConvertSpeedToData. resolve decodes the read-back with
                // ConvertDataToSpeed.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Sample, Protocol_Welratra.ConvertSpeedToData(syringeSpeedSample), "[Analysis]设置进样速度" + syringeSpeedSample);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Wash, Protocol_Welratra.ConvertSpeedToData(syringeSpeedWash), "[Analysis]设置洗针速度" + syringeSpeedWash);
                //保存程序
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_SaveProgram, null, "[User Commands]保存设置");

                // The start and end vial are both the row's vial, so the device's sequence covers
                // exactly one vial. InjNum sets how many injections are made from it.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.SS_u16_Vial_Start, seq.VialNo, "[Sample Sequence]设置开始瓶号:" + seq.VialNo);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.SS_u16_Vial_End, seq.VialNo, "[Sample Sequence]设置结束瓶号:" + seq.VialNo);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.SS_u16_Injections, seq.InjNum, "[Sample Sequence]设置进样次数:" + seq.InjNum);

                // The sample sequence refers to the same program number, methodNo, that the
                // parameters above were written and saved into.
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.SS_u32_Program, methodNo, "[Sample Sequence]设置方法编号:" + methodNo);




                // The start command carries the vial number as its value.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_StartProgram, seq.VialNo, "[User Commands]开始序列:" + seq.VialNo);

          
                // Queues a read-back of the method registers. Info then shows what the device
                // stored, and defaultParam picks up the depths and speeds used for the next row.
                SendViewMethod();

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// With no current sequence nothing starts, not even the base step. Otherwise the base step
        /// runs and analyTmr is started for the interval set in SeqSampleStart.
        /// </summary>
        protected override void AnalyStart()
        {
            try
            {
                if (currSeq == null) return;
                base.AnalyStart();

                analyTmr.Enabled = true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Disables analyTmr before the base stop so the auto-resetting timer cannot fire a second
        /// time for the same analysis.
        /// </summary>
        protected override void AnalyStop(bool save)
        {
            try
            {
                analyTmr.Enabled = false;
                base.AnalyStop(save);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }

        }


        /// <summary>
        /// Frame assembly state kept between receive callbacks. A frame that arrives split across
        /// two chunks is completed on the next call.
        /// </summary>
        bool start = false;
        /// <summary>
        /// Holds the bytes of the frame being built. A new list replaces it at each ':'.
        /// </summary>
        List<byte> validDatas = new List<byte>();
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="cmd"></param>
        private void Resolve(Cmd cmd)
        {
            // Scans each received chunk for frames that start with ':' (0x3A) and end with LF
            // (0x0A). Bytes outside a frame are dropped, and a new ':' throws away any unfinished
            // frame.
            byte[] bs = cmd.Data;
            int i = 0;
            while (i < bs.Length)
            {
                if (bs[i] == 0x3a)
                {//遇到开始符
                    start = true;
                    validDatas = new List<byte>();
                }

                if (start)
                {
                    validDatas.Add(bs[i]);
                    if (bs[i] == 0x0A)
                    {
                        start = false;

                        // Each complete frame gets its own Cmd with the chunk's flag and info.
                        // resolve compares that flag with register names, which is the same text
                        // SendCmd gives a command as its flag.
                        Cmd frame = new Cmd(cmd.Flag, validDatas.ToArray(), cmd.Info);
                        // The port is told a response arrived only when resolve accepts the frame.
                        // Malformed frames, exception replies and parse errors get no
                        // acknowledgement.
                        if (resolve(frame))
                            com.RecResponse(frame.Flag);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// 解析返回内容
        /// </summary>
        /// <param name="cmd"></param>
        private bool resolve(Cmd cmd)
        {

            // Parses one frame. Frames that do not contain the device address in hex are free-text
            // status tags. All others are register replies, whose meaning comes from cmd.Flag.
            // Returns true when the frame is accepted.
            string v = Encoding.ASCII.GetString(cmd.Data);
            string origin = v;
            // level decides whether the parsed line goes to the debug log. The frequent
            // status-poll branches switch it off, except when a reply marks an injection boundary
            // or a row end.
            bool level = true;//解析消息是debug级，否则为app级
            // Records which settings group a reply belongs to. It must equal item, which
            // ViewSysParam or ViewDefaultParam sets, for OnUpdateUC to fire.
            UpdateItem updateItem = UpdateItem.None;

            try
            {
                // A frame needs a ':' and a CRLF after position zero. Anything else is rejected
                // before any parsing.
                if (v.IndexOf(':') < 0 || v.IndexOf("\r\n") <= 0)
                    return false;
                String validValue = v.Substring(v.IndexOf(':'), (v.IndexOf("\r\n") - v.IndexOf(':')));

                // With CRLF removed, the two LRC characters are the last two characters of v.
                v = v.Replace("\r\n", "");

                string info = "";
                // Address test: hwc 1 gives "01". If those two characters appear nowhere in the
                // text, the frame is treated as a status tag line rather than a register reply.
                if (v.IndexOf(hwc.ToString("X2")) < 0)
                {//判断是否有单片机地址符
                    // Tags are matched by substring in this order, and the first match wins, with
                    // INJECT tested first. If no known tag appears, tagStatus keeps its previous
                    // value.
                    if (v.IndexOf(Protocol_Welratra.ASmplTag.INJECT + "") >= 0)
                    {//进样口进样
                        this.tagStatus = Protocol_Welratra.ASmplTag.INJECT;

                        // Pre-injection work runs only while a run is active. An INJECT seen
                        // while idle or stopped only updates the displayed status.
                        if (SmplStatus == Status.Sample)
                        {
                            // 进样前操作、PS状态、更新参数

                            PreAnaly();
                        }
                    }
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.RDY + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.RDY;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.CVS + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.CVS;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.GTV + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.GTV;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.IAA + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.IAA;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.IJS + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.IJS;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.MTIP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.MTIP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.MTWP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.MTWP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.NTIP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.NTIP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.NTV + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.NTV;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.NTWP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.NTWP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.NU + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.NU;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.START + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.START;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.STS + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.STS;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.TAA + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.TAA;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.TSA + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.TSA;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.VERROR + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.VERROR;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.WAIP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.WAIP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.WAWP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.WAWP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.WBIP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.WBIP;
                    else if (v.IndexOf(Protocol_Welratra.ASmplTag.WBWP + "") >= 0)
                        this.tagStatus = Protocol_Welratra.ASmplTag.WBWP;

                    // Every tag line is added to InfoLog, including one that matched no tag, in
                    // which case the previous tag is logged again.
                    InfoLog.Add(DateTime.Now + " " + tagStatus + " " + TagStatusStr);

                    // A tag line answers no command, so the flag is cleared and the
                    // acknowledgement after resolve carries null.
                    cmd.Flag = null;
                }
                else
                {
                    // Removes the ':' and the two address characters at the front and the two LRC
                    // characters at the end. Example: ":010302001EXX" becomes "0302001E", that is
                    // function 03, byte count 02 and data 001E.
                    v = v.Substring(3, v.Length - 5);//去lrc校验符

                    // 解析功能码
                    String fun = v.Substring(0, 2); /* Functions */

                    string strData = null;
                    // A function code with the high bit set, such as 83, marks an exception reply.
                    // The next two characters are the exception code, parsed as hex and mapped to
                    // the standard Modbus exception names.
                    if (fun.StartsWith("8"))
                    {
                        string resp = v.Substring(2, 2);
                        string errMsg = "";
                        switch (Int32.Parse(resp, System.Globalization.NumberStyles.HexNumber))
                        {
                            case 1: errMsg = "Illegal function"; break;
                            case 2: errMsg = "Illegal data address"; break;
                            case 3: errMsg = "Illegal data value"; break;
                            case 4: errMsg = "Slave device failure"; break;
                            case 5: errMsg = "Acknowledge"; break;
                            case 6: errMsg = "Slave device busy"; break;
                            case 8: errMsg = "Memory parity error"; break;
                            case 10: errMsg = "Gateway path unavailable"; break;
                            case 11: errMsg = "Gateway target device failed to response"; break;
                            // An unknown code shows the original frame instead, with CR, LF and
                            // NUL escaped so the message stays on one line.
                            default: errMsg = origin.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0"); break;
                        }

                        (InsManage as SelbeRo.Manage.InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name,
                            Lang.PS("命令[{0}]失败,返回[{1}]", cmd.Flag, errMsg)));
                        // The failure goes to the instrument message log with the command flag,
                        // and the frame is rejected, so no value is taken from it.
                        return false;
                    }
                    else
                    {
                        // The byte count is read as decimal digits, and strData keeps two hex
                        // characters per byte. In the example above, count "02" gives strData
                        // "001E".
                        int length = Int32.Parse(v.Substring(2, 2));
                        strData = v.Substring(4, 2 * length);
                    }

                    // Echo replies to write commands (0x06 single, 0x10 multiple) carry no new
                    // values and are skipped. An exception reply has already been reported as a
                    // parse failure above, so no value is taken from it.
                    if (fun != 0x10.ToString("X2")
                && fun != 0x06.ToString("X2"))
                    {


                        // Each branch compares the flag with one register's enum name. 16-bit
                        // values are parsed as signed hex, so raw values from 0x8000 upward come
                        // out negative. Values sent in tenths are divided by 10, for example
                        // 0x001E = 30 gives 3.0.
                        if (Protocol_Welratra.ASmplAddr.Sys_u16_Air_Segment + "" == cmd.Flag)
                        {
                            this.SysData.AirSegment = Convert.ToInt16(strData, 16) / 10f;
                            info = "[System setting]空气段=" + this.SysData.AirSegment;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Syr_u16_Syringe_Volume + "" == cmd.Flag)
                        {
                            // Integer division here, and in the impulse-length and sample-loop
                            // branches, drops the fraction: raw 255 gives 25, while SetSysParam
                            // multiplies by 10 when writing.
                            this.SysData.SyringSpec = Convert.ToInt16(strData, 16) / 10;
                            info = "[System setting]注射针规格=" + this.SysData.SyringSpec;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u32_VialSensorDepth + "" == cmd.Flag)
                        {
                            // 32-bit registers arrive low word first, so swapping the two
                            // four-character halves gives the real number. Example: "86A00001"
                            // becomes "000186A0" = 100000 steps, which is then converted to mm.
                            this.SysData.VialSensorDepth = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[System setting]小瓶传感器深=" + this.SysData.VialSensorDepth;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_TransferSegment + "" == cmd.Flag)
                        {
                            this.SysData.TransferSegment = Convert.ToInt16(strData, 16) / 10f;
                            info = "[System setting]转换段=" + this.SysData.TransferSegment;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_SyringeType + "" == cmd.Flag)
                        {
                            // The device counts syringe types from 1 and SysData counts from 0.
                            // SetSysParam adds the 1 back when writing.
                            this.SysData.SyringType = Convert.ToInt16(strData, 16) - 1;
                            info = "[System setting]注射类型=" + this.SysData.SyringType;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_Liquid_WaitTime + "" == cmd.Flag)
                        {
                            this.SysData.LiquidWaitTime = Convert.ToInt16(strData, 16);
                            info = "[System setting]液体等待时间=" + this.SysData.LiquidWaitTime;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_ImpulseLength + "" == cmd.Flag)
                        {
                            this.SysData.ImpulseLength = Convert.ToInt16(strData, 16) / 10;
                            info = "[System setting]脉冲=" + this.SysData.ImpulseLength;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_ExtraVolume + "" == cmd.Flag)
                        {
                            this.SysData.ExtraVolume = Convert.ToInt16(strData, 16) / 10f;
                            info = "[System setting]额外体积=" + this.SysData.ExtraVolume;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_SampleLoop + "" == cmd.Flag)
                        {
                            this.SysData.SampleLoopVolume = Convert.ToInt16(strData, 16) / 10;
                            info = "[System setting]进样环体积=" + this.SysData.SampleLoopVolume;
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.Sys_u16_VialSensor + "" == cmd.Flag)
                        {
                            // Only a raw value of exactly 1 reads as on. Any other value reads as
                            // off.
                            this.SysData.UseVialSensor = Convert.ToInt16(strData, 16) == 1;
                            info = "[System setting]使用小瓶传感器=" + this.SysData.UseVialSensor + "";
                            updateItem = UpdateItem.SysParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_CurrentAnalysisTime + "" == cmd.Flag)
                        {
                            // Analysis time is refreshed on every poll, so it is kept out of the
                            // debug log.
                            level = false;
                            this.progStatus.CurrentAnalysisTime = Convert.ToInt16(strData, 16) / 10f;
                            info = "[program status]当前分析时间=" + this.progStatus.CurrentAnalysisTime;
                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_CurrentInjection + "" == cmd.Flag)
                        {
                            //==============进样次数==========================
                            level = false;
                            this.progStatus.CurrentInjection = Convert.ToInt16(strData, 16);
                            info = "[program status]当前进样数=" + this.progStatus.CurrentInjection;

                            // Injection boundary: the device's injection count is one ahead of the
                            // sequence's count. Example: the sequence is at 0 and the device
                            // reports 1, so only a new injection starts. The sequence is at 1 and
                            // the device reports 2, so the previous injection is closed first and
                            // then the next one starts. Any other pair changes nothing here.
                            if (currSeq != null && currSeq.InjCurrNum + 1 == this.progStatus.CurrentInjection)
                            {//进样器当前针数=序列当前针数+1
                                level = true;
                                if (currSeq.InjCurrNum > 0)
                                {
                                    //多针分析结束
                                    Prepare(false);
                                    info += " 当前针结束";
                                }
                                // 多针分析开始
                                Prepare(true);
                                info += " 新针开始";
                            }

                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_CurrentVial + "" == cmd.Flag)
                        {
                            level = false;
                            this.progStatus.CurrentVial = Convert.ToInt16(strData, 16);
                            info = "[program status]当前瓶=" + this.progStatus.CurrentVial;
                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_CurrentWaitTime + "" == cmd.Flag)
                        {
                            level = true;
                            this.progStatus.CurrentWaitTime = Convert.ToInt16(strData, 16) / 10f;
                            info = "[program status]当前等待时间=" + this.progStatus.CurrentWaitTime;
                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_CurrentWashCycle + "" == cmd.Flag)
                        {
                            level = false;
                            this.progStatus.CurrentWashCycle = Convert.ToInt16(strData, 16);
                            info = "[program status]当前清洗次数=" + this.progStatus.CurrentWashCycle;
                        }
                        else if (Protocol_Welratra.ASmplAddr.PS_u16_ProgramState + "" == cmd.Flag)
                        {
                            level = true;
                            int status = Convert.ToInt16(strData, 16);
                            // 0 is Idle, 1 is Busy, 2 is Error, and every other value is shown as
                            // Waiting.
                            this.progStatus.ProgStatus = status == 0 ? "Idle" : status == 1 ? "Busy" : status == 2 ? "Error" : "Waiting";
                            info = "[program status]状态=" + this.progStatus.ProgStatus;

                            // Row end: while sampling, with IAA as the last tag, the program idle
                            // and all requested injections counted, the row is stopped and the
                            // sample start is run again with the injection count cleared. currSeq
                            // must be set whenever SmplStatus is Sample, because it is read here
                            // without a check.
                            if (SmplStatus == Status.Sample &&
                                tagStatus == Protocol_Welratra.ASmplTag.IAA && status == 0
                                && currSeq.InjNum <= currSeq.InjCurrNum)
                            {//分析结束
                                level = true;
                                info += " 该行进样结束";
                                SeqSampleStop(false);
                                SeqSampleStart(currSeq, true);
                            }
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u32_ProgNumber + "" == cmd.Flag)
                        {
                            // The program number counts as part of the DefaultParam group, so the
                            // default-parameter view refreshes when it arrives.
                            this.method.ProgNumber = Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16);
                            info = "[program status]当前分析方法=" + this.method.ProgNumber;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u32_Depth_NI + "" == cmd.Flag)
                        {
                            // Depth replies update both the method display and defaultParam.
                            // SeqSampleStart sends the defaultParam value for the next row.
                            defaultParam.MethodINeedle = this.method.DepthNI = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Method]进样针深度=" + this.method.DepthNI;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u32_Depth_NA + "" == cmd.Flag)
                        {
                            defaultParam.MethodANeedle = this.method.DepthNA = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Method]空气针深度=" + this.method.DepthNA;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_WashProgram + "" == cmd.Flag)
                        {
                            string Clean = strData;

                            // Reads the first four characters of strData as single counts, in the
                            // order the packed number was built: index 0 after-WP, 1 before-WP, 2
                            // after-IP, 3 before-IP. The caption lists the before-washes first.
                            // updateItem stays None here.
                            this.method.WashProgram = Lang.PS("前清洗:WP({0}) IP({1}) 后清洗:WP({2}) IP({3})",
                                Int32.Parse(strData.Substring(1, 1)), Int32.Parse(strData.Substring(3, 1)),
                                Int32.Parse(strData.Substring(0, 1)), Int32.Parse(strData.Substring(2, 1)));

                            info = "[Method]清洗程序=" + this.method.WashProgram;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_WaitTime + "" == cmd.Flag)
                        {

                            // The wait time and injection volume branches below only feed the
                            // method display, so they leave updateItem at None.
                            this.method.WaitTime = Convert.ToInt16(strData, 16) / 10f;
                            info = "[Method]当前等待时间=" + this.method.WaitTime;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Wash + "" == cmd.Flag)
                        {
                            // Wash and sample speeds are decoded from device units and stored in
                            // both method and defaultParam.
                            defaultParam.MethodWSpeed = this.method.SyringeSpeedWash = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Method]当前清洗速度=" + this.method.SyringeSpeedWash;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Sample + "" == cmd.Flag)
                        {
                            defaultParam.MethodISpeed = this.method.SyringeSpeedSample = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Method]当前进样速度=" + this.method.SyringeSpeedSample;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_InjectionVolume + "" == cmd.Flag)
                        {
                            this.method.InjectionVolume = Convert.ToInt16(strData, 16) / 10f;
                            info = "[Method]当前进样体积=" + this.method.InjectionVolume;
                        }
                        else if (Protocol_Welratra.ASmplAddr.AP_u16_AnalysisTime + "" == cmd.Flag)
                        {
                            this.method.AnalysisTime = Convert.ToInt16(strData, 16) / 10f;
                            info = "[Method]当前分析时间=" + this.method.AnalysisTime;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_X + "" == cmd.Flag)
                        {
                            // Motor acceleration and speed replies only update defaultParam, and
                            // they count as the DefaultParam group.
                            defaultParam.XAcc = Convert.ToInt16(strData, 16);
                            info = "[Motor setting]X加速度=" + defaultParam.XAcc;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_Y + "" == cmd.Flag)
                        {
                            defaultParam.YAcc = Convert.ToInt16(strData, 16);
                            info = "[Motor setting]Y加速度=" + defaultParam.YAcc;
                            updateItem = UpdateItem.DefaultParam;

                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_X + "" == cmd.Flag)
                        {
                            defaultParam.XSpeed = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Motor setting]X速度=" + defaultParam.XSpeed;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_Y + "" == cmd.Flag)
                        {
                            defaultParam.YSpeed = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Motor setting]Y速度=" + defaultParam.YSpeed;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_X + "" == cmd.Flag)
                        {
                            // Motor limits are 16-bit step counts, converted with the 16-bit
                            // helper, which SetDefaultParam mirrors when writing.
                            defaultParam.XMax = Protocol_Welratra.ConvertStepsToMM16(Convert.ToInt16(strData, 16));
                            info = "[Motor limits]X最大值=" + defaultParam.XMax;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_Y + "" == cmd.Flag)
                        {
                            defaultParam.YMax = Protocol_Welratra.ConvertStepsToMM16(Convert.ToInt16(strData, 16));
                            info = "[Motor limits]Y最大值=" + defaultParam.YMax;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_AirNeedle + "" == cmd.Flag)
                        {
                            defaultParam.ANAcc = Convert.ToInt16(strData, 16);
                            info = "[Motor setting]空气针加速度=" + defaultParam.ANAcc;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_InjectionNeedle + "" == cmd.Flag)
                        {
                            defaultParam.INAcc = Convert.ToInt16(strData, 16);
                            info = "[Motor setting]进样针加速度=" + defaultParam.INAcc;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_AirNeedle + "" == cmd.Flag)
                        {
                            defaultParam.ANSpeed = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Motor setting]空气针速度=" + defaultParam.ANSpeed;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_InjectionNeedle + "" == cmd.Flag)
                        {
                            defaultParam.INSpeed = Protocol_Welratra.ConvertDataToSpeed(Convert.ToInt16(strData, 16));
                            info = "[Motor setting]进样针速度=" + defaultParam.INSpeed;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.WELRATRA_u16_DeviceID + "" == cmd.Flag)
                        {
                            // Identity reply: the text after the function code and byte count is
                            // read as one character per two hex digits. NULs are removed, and the
                            // result becomes version, which CheckConnect compares.
                            string str = "";
                            String strErr = v.Substring(4, v.Length - 4);
                            byte[] values = new byte[strErr.Length / 2];
                            for (int i = 0; i < strErr.Length; i += 2)
                            {
                                str += ((char)Int32.Parse(strErr.Substring(i, 2), System.Globalization.NumberStyles.HexNumber)) + "";

                            }
                            this.version = str.Replace("\0", "");
                            info = "[WELRATRA]版本为:" + version;
                        }
                        else if (Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NA + "" == cmd.Flag)
                        {
                            defaultParam.IPortANeedle = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Inject Port]进样口空气针深度=" + defaultParam.IPortANeedle;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NI + "" == cmd.Flag)
                        {
                            defaultParam.IPortINeedle = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Inject Port]进样口进样针深度=" + defaultParam.IPortINeedle;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NA + "" == cmd.Flag)
                        {
                            defaultParam.WPortANeedle = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Wash Port]清洗口空气针深度=" + defaultParam.WPortANeedle;
                            updateItem = UpdateItem.DefaultParam;
                        }
                        else if (Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NI + "" == cmd.Flag)
                        {
                            defaultParam.WPortINeedle = Protocol_Welratra.ConvertStepsToMM(Convert.ToInt32(strData.Substring(4) + strData.Substring(0, 4), 16));
                            info = "[Wash Port]清洗口进样针深度=" + defaultParam.WPortINeedle;
                            updateItem = UpdateItem.DefaultParam;
                        }
                    }
                }

                // CR, LF and NUL are escaped so each parsed frame becomes one debug line together
                // with its flag and the parsed text.
                if (level) log.Debug("解析：<" + origin.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> {" + cmd.Flag + "} " + info);

                // Refreshes the open settings view only for replies in the group it asked for.
                // item starts as None, so until a view method runs, replies that set no group also
                // match whenever a callback is present.
                if (OnUpdateUC != null && updateItem == item)
                    OnUpdateUC();
                return true;
            }
            catch (Exception e)
            {
                // Any parse exception is logged with the escaped frame and the flag. The frame is
                // rejected and the port gets no acknowledgement.
                log.Error("解析失败：<" + origin.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\0", "\\0") + "> {" + cmd.Flag + "} [" + e.Message + "]");
                log.Error(e.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="data"></param>
        public void SetSysParam(ASmplUCData_Welratra data)
        {
            try
            {
                // Throws before anything is sent if the device identity read at connect is not one
                // of the supported values.
                CheckConnect();
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置系统参数")));

                // Queues one write per system field. Values handled in tenths are multiplied by
                // 10, for example an air segment of 2.5 gives 25. The sensor depth goes out as
                // 32-bit steps, the vial-sensor flag as 1 or 0, and the syringe type shifted up by
                // 1.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Syr_u16_Syringe_Volume, (data.SyringSpec * 10), "[Syringe]设置注射器规格:" + data.SyringSpec);

                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.Sys_u32_VialSensorDepth, Protocol_Welratra.ConvertMMToSteps(
                  data.VialSensorDepth),
                  "[System settings]设置传感器深度:" + data.VialSensorDepth);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_Air_Segment, data.AirSegment * 10, "[System settings]设置空气段:" + data.AirSegment);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_Liquid_WaitTime, data.LiquidWaitTime, "[System settings]设置液体等待时间:" + data.LiquidWaitTime);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_TransferSegment, data.TransferSegment * 10, "[System settings]设置转换段:" + data.TransferSegment);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_ExtraVolume, data.ExtraVolume * 10, "[System settings]设置额外体积:" + data.ExtraVolume);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_ImpulseLength, data.ImpulseLength * 10, "[System settings]设置脉冲:" + data.ImpulseLength);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_SampleLoop, data.SampleLoopVolume * 10, "[System settings]设置进样环体积:" + data.SampleLoopVolume);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_VialSensor, (data.UseVialSensor ? 1 : 0), "[System settings]设置使用小瓶传感器:" + data.UseVialSensor);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.Sys_u16_SyringeType, (data.SyringType + 1), "[System settings]设置注射器类型:" + data.SyringType);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// 查看系统参数
        /// </summary>
        public void ViewSysParam(DelegateUpdateUC onUpdateUC)
        {
            try
            {
                CheckConnect();
                // The callback and the SysParam group are stored before the reads are queued, so
                // replies handled in resolve can already refresh the caller's view.
                this.OnUpdateUC = onUpdateUC;
                item = UpdateItem.SysParam;
                SendViewSysParam();
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看系统设置")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// 查看方法
        /// </summary>
        public void ViewMethod()
        {
            try
            {
                CheckConnect();
                // No callback or group is set here. The replies only update method and, for
                // depths, speeds and the program number, defaultParam.
                SendViewMethod();
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看方法")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            try
            {
                CheckConnect();
                // Queues the XY-axis homing command, the same one Stop sends after stopping the
                // program.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsOwner_u16_InitXYAxis, null, "[User Commands]初始化XY轴");
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("初始化")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }
        /// <summary>
        /// 系统参数
        /// </summary>
        public SysParam SysData { get { return sysData; } }
        /// <summary>
        /// 默认参数
        /// </summary>
        public DefaultParam DParams { get { return defaultParam; } }
        /// <summary>
        /// 查看电机参数
        /// </summary>
        public void ViewDefaultParam(DelegateUpdateUC onUpdateUC)
        {
            try
            {
                CheckConnect();
                // The DefaultParam group is selected before the reads are queued, so the motor,
                // method and port replies refresh the caller's view as they arrive.
                this.OnUpdateUC = onUpdateUC;
                item = UpdateItem.DefaultParam;
                SendViewDefaultParam();
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("查看默认参数")));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// 设置默认参数
        /// </summary>
        /// <param name="set"></param>
        public void SetDefaultParam(DefaultParam set)
        {
            try
            {
                CheckConnect();
                ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置默认参数")));



                // Only writes are queued here. In this class defaultParam is not assigned from
                // set; it changes only when replies are read back later, for example through
                // ViewDefaultParam.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_X, set.XAcc, "[Motor setting]设置X加速度" + set.XAcc);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_Y, set.YAcc, "[Motor setting]设置Y加速度" + set.YAcc);

                // Motor speeds are encoded with ConvertSpeedToData, and the motor limits are
                // converted to 16-bit steps.
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_X, Protocol_Welratra.ConvertSpeedToData(set.XSpeed), "[Motor setting]设置X速度" + set.XSpeed);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_Y, Protocol_Welratra.ConvertSpeedToData(set.YSpeed), "[Motor setting]设置Y速度" + set.YSpeed);

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_X, Protocol_Welratra.ConvertMMToSteps16(set.XMax), "[Motor limit]设置X最大值" + set.XMax + "mm");
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_Y, Protocol_Welratra.ConvertMMToSteps16(set.YMax), "[Motor limit]设置Y最大值" + set.YMax + "mm");
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_AirNeedle, set.ANAcc, "[Motor setting]设置空气针加速度" + set.ANAcc);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_InjectionNeedle, set.INAcc, "[Motor setting]设置进样针加速度" + set.INAcc);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_AirNeedle, Protocol_Welratra.ConvertSpeedToData(set.ANSpeed), "[Motor setting]设置空气针速度" + set.ANSpeed);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_InjectionNeedle, Protocol_Welratra.ConvertSpeedToData(set.INSpeed), "[Motor setting]设置进样针速度" + set.INSpeed);



                // The method depths and speeds are written into program methodNo, with the same
                // conversions SeqSampleStart uses.
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_ProgNumber, methodNo, "[Analysis]设置方法编号" + methodNo);

                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NI, Protocol_Welratra.ConvertMMToSteps(set.MethodINeedle), "[Analysis]设置进样针深度" + set.MethodINeedle + "mm");
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NA, Protocol_Welratra.ConvertMMToSteps(set.MethodANeedle), "[Analysis]设置空气针深度" + set.MethodANeedle + "mm");

                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Sample, Protocol_Welratra.ConvertSpeedToData(set.MethodISpeed), "[Analysis]设置进样速度" + set.MethodISpeed);
                SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Wash, Protocol_Welratra.ConvertSpeedToData(set.MethodWSpeed), "[Analysis]设置洗针速度" + set.MethodWSpeed);

                // Wash-port and inject-port needle depths go out as 32-bit step values, like the
                // method depths.
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NI, Protocol_Welratra.ConvertMMToSteps(set.WPortINeedle), "[Wash Port]设置进样针深度" + set.WPortINeedle + "mm");
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NA, Protocol_Welratra.ConvertMMToSteps(set.WPortANeedle), "[Wash Port]设置空气针深度" + set.WPortANeedle + "mm");

                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NI, Protocol_Welratra.ConvertMMToSteps(set.IPortINeedle), "[Inject Port]设置进样针深度" + set.IPortINeedle + "mm");
                SendCmd(Protocol_Welratra.Func.WriteMuti, Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NA, Protocol_Welratra.ConvertMMToSteps(set.IPortANeedle), "[Inject Port]设置空气针深度" + set.IPortANeedle + "mm");
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread once per second. During a
        /// row-stop countdown it decrements the count and disables the timer at zero. The poll
        /// below still goes out on that last tick, so Stop(Row) yields 20 more polls.
        /// </summary>
        void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            //分析完数据前不断开连接,之前设计有问题，现在设置一个后续发送timer
            if (stopSendTmr > 0)
            {
                stopSendTmr--;
                if (stopSendTmr == 0) sendTmr.Enabled = false;
            }
            // Status reads are queued with logging off, so the once-per-second polling does not
            // fill the command log.
            SendViewProgramStatus(false);
        }

        void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Fires once per analysis because AnalyStop disables analyTmr. It then closes the
            // injection with Prepare(false), the same call resolve uses to end an injection.
            AnalyStop(true);
            Prepare(false); ;
        }
        /// <summary>
        /// 初始化Timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void initTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabled first, so this auto-resetting timer sends only one stop command per
            // connect.
            initTmr.Enabled = false;
            SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_StopProgram, null, "[User Commands]停止进样程序");

            ((SelbeRo.Manage.InstruManage)InsManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("停止进样")));
        }


        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="func"></param>
        /// <param name="addr"></param>
        /// <param name="value"></param>
        void SendCmd(Protocol_Welratra.Func func, System.Enum addr, object value, string info)
        {
            // 查询和设置方法类操作日志输出（调整log参数）、不会导致重复查询
            SendCmd(true, func, addr, value, info);
        }

        /// <summary>
        /// Has the protocol object build the frame for this device address, function, register and
        /// value, then queues it on the port. The register's enum name becomes the command flag
        /// that resolve matches replies against, and log is passed to the Cmd unchanged.
        /// </summary>
        void SendCmd(bool log, Protocol_Welratra.Func func, System.Enum addr, object value, string info)
        {
            // proto must be set, which needs a Protocol_Welratra passed to the constructor;
            // otherwise every send throws here.
            byte[] bs = proto.DataTrim(hwc, func, addr, value);
            com.AddCmd(new Cmd(log, addr + "", bs, "SendCmd " + info));
        }

        /// <summary>
        /// 发送查看系统参数命令
        /// </summary>
        void SendViewSysParam()
        {
            // Each read's reply sets one SysData field in resolve and counts as the SysParam
            // group.
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Syr_u16_Syringe_Volume, null, "[System settings]查看注射器规格");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u32_VialSensorDepth, null, "[System settings]查看传感器深度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_Air_Segment, null, "[System settings]查看空气段");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_Liquid_WaitTime, null, "[System settings]查看液体等待时间");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_TransferSegment, null, "[System settings]查看转换段");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_ExtraVolume, null, "[System settings]查看额外体积");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_ImpulseLength, null, "[System settings]查看脉冲");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_SampleLoop, null, "[System settings]查看进样环体积");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_VialSensor, null, "[System settings]查看使用小瓶传感器");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.Sys_u16_SyringeType, null, "[System settings]注射器类型");
        }

        /// <summary>
        /// 查看程序状态
        /// <param name="showlog">是否显示日志</param>
        /// </summary>
        void SendViewProgramStatus(bool showlog)
        {
            try
            {
                // These are the six status registers read on every poll. Their replies drive
                // progStatus, the injection-boundary check and the row-end check in resolve.
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_CurrentAnalysisTime, null, "[Program Status]查看当前分析时间");
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_CurrentInjection, null, "[Program Status]查看当前进样数");
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_CurrentVial, null, "[Program Status]查看当前瓶号");
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_CurrentWaitTime, null, "[Program Status]查看当前等待时间");
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_CurrentWashCycle, null, "[Program Status]查看当前清洗次数");
                SendCmd(showlog, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.ASmplAddr.PS_u16_ProgramState, null, "[Program Status]查看当前程序状态");
            }
            catch (Exception e)
            {
                // Unlike the public operations, this only logs and rethrows; it adds nothing to
                // the instrument message log.
                log.Error(e.Message);
                log.Error(e.StackTrace);
                throw e;
            }

        }

        /// <summary>
        /// 查看方法参数
        /// </summary>
        void SendViewMethod()
        {
            // The load-program command is queued ahead of the reads and carries no value. methodNo
            // appears only in the log text.
            SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_LoadProgram, null, "[User Commands]查看前载入分析方法" + methodNo);
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_ProgNumber, null, "[Analysis]查看方法编号");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Sample, null, "[Analysis]查看进样速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Wash, null, "[Analysis]查看清洗速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NI, null, "[Analysis]查看进样注射针");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NA, null, "[Analysis]查看进样空气针");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_WaitTime, null, "[Analysis]查看进样等待时间");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_InjectionVolume, null, "[Analysis]查看进样量");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_AnalysisTime, null, "[Analysis]查看进样分析时间");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_WashProgram, null, "[Analysis]查看是否清洗");

        }

        /// <summary>
        /// 查看电机参数
        /// </summary>
        void SendViewDefaultParam()
        {
            // Motor setting and limit reads come first. Their replies only update defaultParam.
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_X, null, "[Motor setting]查看X加速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_Y, null, "[Motor setting]查看Y加速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_X, null, "[Motor setting]查看Y速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_Y, null, "[Motor setting]查看Y速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_X, null, "[Motor limit]查看X最大值");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.ML_u16_MaxMotor_Y, null, "[Motor limit]查看Y最大值");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_AirNeedle, null, "[Motor setting]查看空气针加速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Acc_Motor_InjectionNeedle, null, "[Motor setting]查看进样针加速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_AirNeedle, null, "[Motor setting]查看空气针速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.MS_u16_Speed_Motor_InjectionNeedle, null, "[Motor setting]查看进样针速度");

            // The same load-program command is queued before the method reads, as in
            // SendViewMethod.
            SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.ASmplAddr.S5151CmdsUser_u16_LoadProgram, null, "[User Commands]查看前载入分析方法" + methodNo);
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_ProgNumber, null, "[Analysis]查看方法编号");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NI, null, "[Analysis]查看进样针深度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u32_Depth_NA, null, "[Analysis]查看空气针深度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Sample, null, "[Analysis]查看进样速度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.AP_u16_Syringe_Speed_Wash, null, "[Analysis]查看洗针速度");

            // The port depth reads fill the wash-port and inject-port fields of defaultParam.
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NI, null, "[Wash Port]查看进样针深度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.WPP_u32_WPort_Depth_NA, null, "[Wash Port]查看空气针深度");

            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NI, null, "[Inject Port]查看进样针深度");
            SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.ASmplAddr.IPP_u32_IPort_Depth_NA, null, "[Inject Port]查看空气针深度");
        }
        /// <summary>
        /// 检查进样器sykam的版本是否支持
        /// </summary>
        public override void CheckConnect()
        {
            // After the base check, only the two identity strings from the protocol are accepted.
            // version stays null until the identity reply or Test mode sets it, so every operation
            // that calls this throws until then.
            base.CheckConnect();
            if (this.version != proto.ASmplVersionS5300 && this.version != proto.ASmplVersionS5300OEM)
            {
                // The message shows both accepted identities and the one that was read.
                throw new Exception(Lang.PS("请确认设备ID为{0},已连接的设备ID为{1}", proto.ASmplVersionS5300 + "或" + proto.ASmplVersionS5300OEM, version));
            }
        }

    }
}
