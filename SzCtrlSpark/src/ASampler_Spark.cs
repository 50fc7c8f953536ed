/*
 * Drives an autosampler through a command queue: queries go out through com as Cmd objects built
 * by Protocol_Spark, and replies come back to Resolve, which passes them to the protocol. The
 * ASmplResolve callbacks wired in the constructor store the parsed values. They fill three shared
 * state objects: sysInfo and sysParam for settings, and actualStatus for live run status. A
 * one-second timer polls the six status values from Start until just after Stop, and a second
 * timer ends each analysis after the sequence's analysis time. The UI is refreshed only when the
 * reply group recorded in resItem matches the group that the open view asked for in item.
 */
using System;
using System.Timers;
using SzIDataService.Data;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SelbeRo.Ctrl;
using SelbeRo.Util;
using SzUtil;
using SzCtrlSpark.Data;
using System.Reflection;
using SzCtrlSpark.Win;
using System.Collections.Generic;
using System.Collections;
using log4net;


namespace SzCtrlSpark
{
    /// <summary>
    /// Every public and override method here wraps its work in the same catch. It logs the message
    /// and stack trace, posts an ERROR entry to the instrument manager's message log, and rethrows
    /// so the caller still sees the failure.
    /// </summary>
    public class ASampler_Spark : SelbeRo.Ctrl.Sampler, IUCASampler_Spark
    {
        #region eum
        /// <summary>
        /// SysInfo and SysParam name the two settings views. None is the starting value, and it is
        /// also what a status reply leaves behind, because status callbacks never set it.
        /// </summary>
        private enum UpdateItem
        {
            SysInfo,
            SysParam,
            None
        };
        #endregion

        #region 成员变量
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Typed view of the protocol given to the base constructor; all command bytes and all
        /// reply parsing go through it.
        /// </summary>
        private Protocol_Spark proto;
        /// <summary>Flag of the SA (read actual) queries; the protocol reads SA replies only under it.</summary>
        private const string SA = "1001";

        /// <summary>
        /// Status poll timer. It is enabled by Start and turns itself off one tick after Stop.
        /// </summary>
        private Timer sendTmr;
        /// <summary>
        /// Ends the current analysis once its time is up. Its interval is set for each sample in
        /// SeqSampleStart.
        /// </summary>
        private Timer analyTmr;
        /// <summary>
        /// Set by ViewSysInfo and ViewSysParam before their queries are queued, so both real
        /// replies and the Test-mode simulation are compared against the right group.
        /// </summary>
        private UpdateItem item = UpdateItem.None; /*打开一个UC时，更新到UI的项 */
        /// <summary>
        /// Reset to None at the start of each Resolve and set by the settings callbacks, so after
        /// parsing it names the group the reply belonged to.
        /// </summary>
        private UpdateItem resItem = UpdateItem.None; /*解析返回的状态值*/

        /// <summary>
        /// Created once in the constructor and never replaced, and the SysInfo and SysParam
        /// properties return these same instances. As a result, writes made by the callbacks show
        /// up directly in whatever the UI holds.
        /// </summary>
        private SysInfo sysInfo;
        private SysParam sysParam;
        /// <summary>
        /// Written only by the SA status callbacks and read by Info.
        /// </summary>
        private ActualStatus actualStatus;
        
        /// <summary>
        /// Poll ticks left before sendTmr disables itself. A value of 0 means no countdown is
        /// running, so polling continues.
        /// </summary>
        private int stopSendTmr = 0;
        #endregion

        #region 构造方法
        public ASampler_Spark(string id, string name, string product, byte hwc, Com com, SelbeRo.Common.Protocol protocol
            , string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // protocol must be a Protocol_Spark. An as-cast of any other type leaves proto null,
            // and the callback assignments below dereference it.
            proto = protocol as Protocol_Spark;
            // Every Cmd received on this com is handed to Resolve.
            com.AddDataReceivedAndSend(Resolve);
            // Each reply type is routed to its matching ASmplResolve method. Plain assignment
            // replaces any handler set earlier on this protocol object.
            proto.OnASmplResolveConfiguration = ASmplResolveConfiguration;
            proto.OnASmplResolveUsePrepMode = ASmplResolveUsePrepMode;
            proto.OnASmplResolveLoopVolume = ASmplResolveLoopVolume;
            proto.OnASmplResolveSyringeVolume = ASmplResolveSyringeVolume;
            proto.OnASmplResolveTraySegmentSettings = ASmplResolveTraySegmentSettings;
            proto.OnASmplResolveAirSegment = ASmplResolveAirSegment;
            proto.OnASmplResolveHeadSpacePressure = ASmplResolveHeadSpacePressure;
            proto.OnASmplResolveInjectionMode = ASmplResolveInjectionMode;
            proto.OnASmplResolveSampleNeedleHeight = ASmplResolveSampleNeedleHeight;
            proto.OnASmplResolveSyringeSpeed = ASmplResolveSyringeSpeed;
            proto.OnASmplResolveTrayCoolingHeaterOnOff = ASmplResolveTrayCoolingHeaterOnOff;
            proto.OnASmplResolveASAnalysisTime = ASmplResolveASAnalysisTime;
            proto.OnASmplResolveASErrorCode = ASmplResolveASErrorCode;
            proto.OnASmplResolveASNumberOfInjections = ASmplResolveASNumberOfInjections;
            proto.OnASmplResolveASStatus = ASmplResolveASStatus;
            proto.OnASmplResolveASTrayTemperature = ASmplResolveASTrayTemperature;
            proto.OnASmplResolveASActualSampleNumber = ASmplResolveASActualSampleNumber;

            sysInfo = new SysInfo();
            sysParam = new SysParam();
            actualStatus = new ActualStatus();

            sendTmr = new Timer();
            // One status poll per second. With no SynchronizingObject set, Elapsed runs on a
            // thread-pool thread.
            sendTmr.Interval = 1000;
            sendTmr.Elapsed += new ElapsedEventHandler(sendTmr_Elapsed);

            // No interval is set here: SeqSampleStart sets it for each sample before AnalyStart
            // enables the timer.
            analyTmr = new Timer();
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);

            // In Test mode, sysParam is seeded with sample values. The simulated SendViewSysParam
            // later echoes these through the resolvers as if the device had replied.
            if (Test)
            {
                sysParam.LoopVolume = 10;
                sysParam.SampleNeedleHeight = 3;
                sysParam.SyringeVolume = 500;
                sysParam.SyringeSpeed = 2;
                sysParam.InjectionMode = 1;
                sysParam.IsTrayCoolingHeaterOn = true;
                sysParam.UseAirSegment = true;
                sysParam.UseHeadSpacePressure = true;
            }
        }

        #endregion

        #region 方法
        public override void InitComConn(bool connect)
        {
            try
            {
                // The base class connects first. The queries below are queued only when connect is
                // true: three system-info queries, then eight parameter queries.
                base.InitComConn(connect);

                if (connect)
                {
                    log.Debug("连接初始化先设置初始值开始================================");
                    log.Debug("结束================================");

                    log.Debug("连接初始化获得系统设置信息开始================================");
                    SendViewSysInfo();
                    SendViewSysParam();
                    log.Debug("结束================================");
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

        public override List<KeyValuePair<string, string>> CurrSeqInfo
        {
            get
            {
                // Adds the current sequence's wash volume in ul to the base list, or an empty
                // value when no sequence is current.
                List<KeyValuePair<string, string>> list = base.CurrSeqInfo;
                list.Add(new KeyValuePair<string, string>(SzUtil.Lang.PS("清洗量", new object[0])
                        , CurrSeq != null ? (CurrSeq as SeqData_Spark).WashVolume + " ul" : ""));
                return list;
            }
        }

        public override List<DictionaryEntry> Info
        {
            get
            {
                // Values are as last stored by the SA callbacks. Before any reply arrives they are
                // the ActualStatus defaults: null strings and zeros.
                List<DictionaryEntry> list = base.Info;
                list.Add(new DictionaryEntry(SzUtil.Lang.PS("程序状态", new object[0]), actualStatus.Status));
                list.Add(new DictionaryEntry(SzUtil.Lang.PS("当前瓶号", new object[0]), actualStatus.VialNo));
                list.Add(new DictionaryEntry(SzUtil.Lang.PS("当前针数", new object[0]), actualStatus.NumbersOfInjection));
                list.Add(new DictionaryEntry(SzUtil.Lang.PS("已分析", new object[0]) + "[min]", actualStatus.AnalyTimeM));
                return list;
            }
        }

        private void Resolve(Cmd cmd)
        {
            byte[] receData = cmd.Data;
            // Cleared first so that only a callback run during this parse can set it.
            resItem = UpdateItem.None;
            // SA replies are told from SP replies by the flag of the SA query ("1001").
            proto.ASmplResolve(cmd.Flag, receData);
            // Release the flagged query once the frame's ETX has arrived.
            if (receData.Length > 0 && receData[receData.Length - 1] == 0x03)
                com.RecResponse(cmd.Flag);
            // Refreshes the view only when the reply belongs to the group it asked for. Because
            // status callbacks never set resItem, a status reply passes this test only while item
            // is still None.
            if (OnUpdateUC != null && resItem == item)
                OnUpdateUC();
        }

        #region 解析返回值设置值
        /// <summary>
        /// Tray cooling counts as installed when either the cooling-only or the cooling-and-heating
        /// option is reported. Of the six flags, only the ISS, SSV and tray flags are stored in
        /// sysInfo.
        /// </summary>
        private string ASmplResolveConfiguration(bool valveAvail, bool issAvail, bool syringValveWashPort2Avail, bool ssvAvail, bool trayCoolingHeatingAvail, bool trayCoolingAvail)
        {
            resItem = UpdateItem.SysParam;
            // Every resolver returns a name=value text like this one to its protocol caller.
            string text = "valveAvail = " + valveAvail.ToString();
            text += "issAvail = " + issAvail.ToString();
            text += "syringValveWashPort2Avail = " + syringValveWashPort2Avail.ToString();
            text += "ssvAvail = " + ssvAvail.ToString();
            text += "trayCoolingHeatingAvail = " + trayCoolingHeatingAvail.ToString();
            text += "trayCoolingAvail = " + trayCoolingAvail.ToString();
            sysInfo.IsInstalledISS = issAvail;
            sysInfo.IsInstalledSSV = ssvAvail;
            sysInfo.IsInstalledTrayCooling = trayCoolingAvail | trayCoolingHeatingAvail;

            return text;
        }
        private string ASmplResolveUsePrepMode(bool use)
        {
            resItem = UpdateItem.SysInfo;
            string text = "UsePrepMode = " + use.ToString();
            sysInfo.IsPrepMode = use;
            return text;
        }
        /// <summary>
        /// Builds sysInfo.TrayType from two segment-setting codes and two tray-type codes.
        /// </summary>
        private string ASmplResolveTraySegmentSettings(char trayTypeSetLeft, char trayTypeSetRight
            , char leftTrayType, char rightTrayType)
        {
            resItem = UpdateItem.SysInfo;
            string text = "trayTypeSetLeft = " + trayTypeSetLeft.ToString();
            text += " trayTypeSetRight = " + trayTypeSetRight.ToString();
            text += " leftTrayType = " + leftTrayType.ToString();
            text += " rightTrayType = " + rightTrayType.ToString();

            string trayType = "";
            // When both segments are '0', each side is named by its tray-type code: '0' to '3' map
            // to the four listed types, and any other code maps to 12 VIALS. Example:
            // ('0','0','1','1') yields the left label, ":96 HIGH", a space, the right label and
            // ":96 HIGH".
            if (trayTypeSetLeft == '0' && trayTypeSetRight == '0')
            {
                trayType = SzUtil.Lang.PS("左盘", new object[0]) + ":";
                trayType += leftTrayType == '0' ? "96 LOW"
                    : leftTrayType == '1' ? "96 HIGH"
                    : leftTrayType == '2' ? "384 LOW"
                    : leftTrayType == '3' ? "48 VIALS"
                    : "12 VIALS";
                trayType += " " + SzUtil.Lang.PS("右盘", new object[0]) + ":";
                trayType += rightTrayType == '0' ? "96 LOW"
                    : rightTrayType == '1' ? "96 HIGH"
                    : rightTrayType == '2' ? "384 LOW"
                    : rightTrayType == '3' ? "48 VIALS"
                    : "12 VIALS";
            }
            else if (trayTypeSetLeft == '3' && trayTypeSetRight == '3')
            {
                // When both segments are '3', a single combined layout is reported with no
                // per-side types. Every other pairing of segment codes falls through and stores an
                // empty TrayType.
                trayType = " 84+3 VIALS";
            }

            sysInfo.TrayType = trayType;
            return text;
        }
        /// <summary>
        /// From here through TrayCoolingHeaterOnOff, each resolver marks the reply as SysParam and
        /// copies its value into sysParam.
        /// </summary>
        private string ASmplResolveLoopVolume(int volume)
        {
            resItem = UpdateItem.SysParam;
            string text = "LoopVolume = " + volume;
            sysParam.LoopVolume = volume;
            return text;
        }
        private string ASmplResolveSyringeVolume(int volume)
        {
            resItem = UpdateItem.SysParam;
            string text = "SyringeVolume = " + volume;
            sysParam.SyringeVolume = volume;
            return text;
        }
        private string ASmplResolveSyringeSpeed(int speed)
        {
            resItem = UpdateItem.SysParam;
            string text = "SyringeSpeed = " + speed;
            sysParam.SyringeSpeed = speed;
            return text;
        }
        private string ASmplResolveSampleNeedleHeight(float height)
        {
            resItem = UpdateItem.SysParam;
            string text = "SampleNeedleHeight = " + height;
            sysParam.SampleNeedleHeight = height;
            return text;
        }
        private string ASmplResolveAirSegment(bool use)
        {
            resItem = UpdateItem.SysParam;
            string text = "AirSegment = " + use.ToString();
            sysParam.UseAirSegment = use;
            return text;
        }
        private string ASmplResolveHeadSpacePressure(bool use)
        {
            resItem = UpdateItem.SysParam;
            string text = "HeadSpacePressure = " + use.ToString();
            sysParam.UseHeadSpacePressure = use;
            return text;
        }
        private string ASmplResolveInjectionMode(int mode)
        {
            resItem = UpdateItem.SysParam;
            string text = "InjectionMode = " + mode;
            sysParam.InjectionMode = mode;
            return text;
        }
        private string ASmplResolveTrayCoolingHeaterOnOff(bool on)
        {
            resItem = UpdateItem.SysParam;
            string text = "ASTrayCoolingHeaterOnOff = " + on.ToString();
            sysParam.IsTrayCoolingHeaterOn = on;
            return text;
        }
        /// <summary>
        /// The status resolvers from here down leave resItem untouched, so they never match a
        /// SysInfo or SysParam view.
        /// </summary>
        private string ASmplResolveASAnalysisTime(int h, int m, int s)
        {
            string text = "ASAnalysisTime = " + h + ":" + m + ":" + s;
            // Converts h:m:s to minutes rounded to one decimal. Example: 1:05:30 gives 60 + 5 +
            // 0.5 = 65.5, and 0:02:20 gives 2.333, stored as 2.3.
            actualStatus.AnalyTimeM = (float)Math.Round(h * 60 + m + s / 60f, 1);
            return text;
        }
        private string ASmplResolveASNumberOfInjections(int num)
        {
            string text = "ASNumberOfInjections = " + num;
            actualStatus.NumbersOfInjection = num;
            return text;
        }
        private string ASmplResolveASErrorCode(string code)
        {
            string text = "ASErrorCode = " + code;
            actualStatus.ErrorCode = code;
            return text;
        }
        private string ASmplResolveASStatus(string status)
        {
            string text = "ASStatus = " + status;
            actualStatus.Status = status;
            return text;
        }
        private string ASmplResolveASTrayTemperature(int temp)
        {
            string text = "ASTrayTemperature = " + temp;
            actualStatus.TrayTemperature = temp;
            return text;
        }
        /// <summary>
        /// Only the vial number is kept; plate, column and row are dropped.
        /// </summary>
        private string ASmplResolveASActualSampleNumber(int plateNo, int col, int row, int vialNo)
        {
            string text = "ASActualSampleNumber = " + vialNo;
            actualStatus.VialNo = vialNo;
            return text;
        }
        #endregion

        #endregion

        #region 属性
        /// <summary>
        /// Returns the live instance, not a copy.
        /// </summary>
        public SysParam SysParam
        {
            get { return sysParam; }
        }
        public SysInfo SysInfo
        {
            get { return sysInfo; }
        }
        #endregion

        #region 业务方法

        /// <summary>
        /// Opens the system-info view. The callback and item are stored before the queries go out,
        /// because in Test mode SendViewSysInfo compares resItem with item and calls OnUpdateUC
        /// before it returns.
        /// </summary>
        public void ViewSysInfo(DelegateUpdateUC onUpdateUC)
        {
            try
            {
                CheckConnect();
                OnUpdateUC = onUpdateUC;
                item = UpdateItem.SysInfo;
                SendViewSysInfo();
                (InsManage as SelbeRo.Manage.InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("查看系统信息", new object[0])));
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
        /// Follows the same order as ViewSysInfo. The Test simulation ends with a SysParam
        /// resolver, so the callback fires at once.
        /// </summary>
        public void ViewSysParam(DelegateUpdateUC onUpdateUC)
        {
            try
            {
                CheckConnect();
                OnUpdateUC = onUpdateUC;
                item = UpdateItem.SysParam;
                SendViewSysParam();
                (InsManage as SelbeRo.Manage.InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("查看系统参数", new object[0])));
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
        /// The protocol checks the loop volume before anything is queued. If that check throws,
        /// none of the eight set commands are sent, and the error is logged and rethrown.
        /// </summary>
        public void SetSysParam(SysParam sysParam)
        {
            try
            {
                CheckConnect();
                proto.ValidateLoopVolume(sysParam.LoopVolume);
                // This only writes to the device. The stored sysParam changes only when parameter
                // replies are resolved, or directly in Test mode.
                SendSetSysParam(sysParam);
                (InsManage as SelbeRo.Manage.InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Name, SzUtil.Lang.PS("查看系统参数", new object[0])));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        #endregion

        #region Sampler
        /// <summary>
        /// Clearing stopSendTmr cancels any countdown left by a recent Stop, so a restart within
        /// one tick keeps polling.
        /// </summary>
        public override void Start(SeqData startSeq)
        {
            try
            {
                base.Start(startSeq);
                stopSendTmr = 0;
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
        public override void Stop(bool save, StopMode mode)
        {
            try
            {
                base.Stop(save, mode);
                // One last status poll, then the poll timer stops.
                stopSendTmr = 1;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        protected override void SeqSampleStart(SeqData startSeq, bool clearInjCurrNum)
        {
            try
            {
                base.SeqSampleStart(startSeq, clearInjCurrNum);
                // The analysis length in minutes becomes milliseconds; for example, 2.5 min gives
                // 150000 ms. A result of zero or less makes the Interval setter throw, and the
                // catch logs and rethrows it.
                analyTmr.Interval = (int)(GetAnalyTimeMin(currSeq) * 60000f);
                SeqData_Spark seq = currSeq as SeqData_Spark;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, e.Message));
                throw e;
            }
        }

        protected override void AnalyStart()
        {
            try
            {
                // Without a current sequence, neither the base start nor the analysis timer runs.
                if (currSeq == null)
                    return;
                base.AnalyStart();
                // The timer auto-resets and would repeat. Its handler calls AnalyStop, which
                // disables it before doing anything else.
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

        protected override void AnalyStop(bool save)
        {
            try
            {
                // Disabled before the base stop so the timeout does not fire again once this
                // analysis has ended.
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

        #endregion

        #region "以时间为相隔校正状态"
        /// <summary>
        /// Worked countdown: after Stop, stopSendTmr is 1. This tick makes it 0 and disables the
        /// timer, and the poll below is still sent, so exactly one poll follows Stop. When
        /// stopSendTmr is 0 the block is skipped and polling continues every second.
        /// </summary>
        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (stopSendTmr > 0)
            {
                stopSendTmr--;
                if (stopSendTmr == 0) sendTmr.Enabled = false;
            }
            SendViewStatus(false);
        }
        /// <summary>
        /// Analysis time is up: the analysis is ended with save, then Prepare runs. AnalyStop
        /// disables this timer first.
        /// </summary>
        private void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            AnalyStop(true);
            Prepare(false);
        }

        /// <summary>
        /// Only the configuration query goes out as an SA read under the SA flag; the prep-mode and
        /// tray-segment queries are unflagged SP reads.
        /// </summary>
        private void SendViewSysInfo()
        {
            log.Debug("查看系统信息");
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0158"), "SA_Configuration"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0198"), "SP_UsePrepMode"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0200"), "SP_TraySegmentSettings"));

            // Test mode fakes the three replies with fixed values. The last one sets resItem to
            // SysInfo, so a system-info view gets refreshed.
            if (Test)
            {
                ASmplResolveConfiguration(false, false, false, false, false, true);
                ASmplResolveUsePrepMode(false);
                ASmplResolveTraySegmentSettings('0', '0', '1', '1');
                if (OnUpdateUC != null && resItem == item)
                    OnUpdateUC();
            }
        }

        /// <summary>
        /// Queues the eight parameter reads in the same order that SendSetSysParam writes them.
        /// </summary>
        private void SendViewSysParam()
        {
            log.Debug("查看系统参数");
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0107"), "SP_LoopVolume"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0130"), "SP_SampleNeedleHeight"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0125"), "SP_SyringeVolume"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0131"), "SP_SyringeSpeed"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0124"), "SP_InjectionMode"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0122"), "SP_TrayCoolingHeaterOnOff"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0192"), "SP_AirSegment"));
            com.AddCmd(new Cmd(true, proto.ASmplSendSP("0194"), "SP_HeadSpacePressure"));

            // Test mode replays the stored values through the resolvers, so the view shows
            // whatever the seed or the last SetSysParam left in sysParam.
            if (Test)
            {
                ASmplResolveLoopVolume(sysParam.LoopVolume);
                ASmplResolveSampleNeedleHeight(sysParam.SampleNeedleHeight);
                ASmplResolveSyringeVolume(sysParam.SyringeVolume);
                ASmplResolveSyringeSpeed(sysParam.SyringeSpeed);
                ASmplResolveInjectionMode(sysParam.InjectionMode);
                ASmplResolveTrayCoolingHeaterOnOff(sysParam.IsTrayCoolingHeaterOn);
                ASmplResolveAirSegment(sysParam.UseAirSegment);
                ASmplResolveHeadSpacePressure(sysParam.UseHeadSpacePressure);
                if (OnUpdateUC != null && resItem == item)
                    OnUpdateUC();
            }
        }

        /// <summary>
        /// 顺序发送配置值，需要等待ACK返回
        /// </summary>
        /// <param name="sysParam"></param>
        private void SendSetSysParam(SysParam sysParam)
        {
            log.Debug("设置系统参数");
            com.AddCmd(new Cmd(true, proto.ASmplSendPLoopVolume(sysParam.LoopVolume), "设置进样环体积为" + sysParam.LoopVolume));
            com.AddCmd(new Cmd(true, proto.ASmplSendPSampleNeedleHeight(sysParam.SampleNeedleHeight), "设置进样针深度为" + sysParam.SampleNeedleHeight));
            com.AddCmd(new Cmd(true, proto.ASmplSendPSyringeVolume(sysParam.SyringeVolume), "设置注射器体积为" + sysParam.SyringeVolume));
            com.AddCmd(new Cmd(true, proto.ASmplSendPSyringeSpeed(sysParam.SyringeSpeed), "设置注射器速度为(1=low 2=normal 3=high)" + sysParam.SyringeSpeed));
            com.AddCmd(new Cmd(true, proto.ASmplSendPInjectionMode(sysParam.InjectionMode), "设置进样模式为(0=None,1=Partial,2=Full,3=µL pick up)" + sysParam.InjectionMode));
            com.AddCmd(new Cmd(true, proto.ASmplSendPTrayCoolingHeaterOnOff(sysParam.IsTrayCoolingHeaterOn), "设置盘制冷制热开关" + sysParam.IsTrayCoolingHeaterOn.ToString()));
            com.AddCmd(new Cmd(true, proto.ASmplSendPAirSegment(sysParam.UseAirSegment), "设置使用空气段" + sysParam.UseAirSegment.ToString()));
            com.AddCmd(new Cmd(true, proto.ASmplSendPHeadSpacePressure(sysParam.UseHeadSpacePressure), "设置使用顶空压力" + sysParam.UseHeadSpacePressure.ToString()));

            // Test mode has no device to echo the values, so they are copied field by field into
            // the stored instance. The argument shadows the field, which is why this is needed.
            if (Test)
            {
                this.sysParam.LoopVolume = sysParam.LoopVolume;
                this.sysParam.SampleNeedleHeight = sysParam.SampleNeedleHeight;
                this.sysParam.SyringeVolume = sysParam.SyringeVolume;
                this.sysParam.SyringeSpeed = sysParam.SyringeSpeed;
                this.sysParam.InjectionMode = sysParam.InjectionMode;
                this.sysParam.IsTrayCoolingHeaterOn = sysParam.IsTrayCoolingHeaterOn;
                this.sysParam.UseAirSegment = sysParam.UseAirSegment;
                this.sysParam.UseHeadSpacePressure = sysParam.UseHeadSpacePressure;
            }
        }

        /// <summary>
        /// Queues six SA reads, one for each ActualStatus field, on every poll tick.
        /// </summary>
        private void SendViewStatus(bool showlog)
        {
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0112"), "SA_NumberOfInjections"));
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0100"), "SA_AnalysisTime"));
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0150"), "SA_ActualSampleNumber"));
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0151"), "SA_TrayTemperature"));
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0152"), "SA_Status"));
            com.AddCmd(new Cmd(true, SA, proto.ASmplSendSA("0155"), "SA_ErrorCode"));
        }
        #endregion
    }

    #region ActualStatus
    /// <summary>
    /// Holds the latest live values from the SA status replies. The resolver callbacks write it and
    /// ASampler_Spark.Info reads it.
    /// </summary>
    public class ActualStatus
    {
        public string Status
        {
            get;
            set;
        }
        public string ErrorCode
        {
            get;
            set;
        }
        public int VialNo
        {
            get;
            set;
        }
        /// <summary>
        /// Elapsed analysis time in minutes, rounded to one decimal.
        /// </summary>
        public float AnalyTimeM
        {
            get;
            set;
        }
        public int NumbersOfInjection
        {
            get;
            set;
        }
        public int TrayTemperature
        {
            get;
            set;
        }

        public ActualStatus()
        { 
        }
    }
    #endregion
}
