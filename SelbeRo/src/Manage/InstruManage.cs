/*
 * Manages one configured instrument. It keeps the device controls placed in Ctrls, and Init sorts
 * them and picks out the sampler, pumps, detector, worksite, column and GC; the manager then
 * serves as the object behind all of its data-center interfaces. Sampling runs through the current
 * sequence window: StartSample, StopSample and AbandomSample hand off to its SequenUC, while
 * Sample, Prepare, Inject, PreAnaly and Analy forward to the current instrument-control window and
 * the signal controls. The current windows, project and user are shared state, and most operations
 * need Init to have run with User set. Exit clears that state and sets NeedInit again, and the
 * trigger mode is read from and written to the instrument settings through ConfigManage.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzIDataService.Data;
using CyroDor;
using CyroDor.Win;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.CtrlPbUC;
using SelbeRo.UserCtrls;
using SzUtil;
using System.Linq;

namespace SelbeRo.Manage
{
    /**
     * 仪器管理类
     */
    public class InstruManage : IWinInstruManage, IWinManage, IWinDataDC, IWinDC, IWinScanDC, IWinSampleDC, IWinInfoDC, IWinCtrlDC, IWinMsgDC
    {
        /// <summary>
        /// One logger for all instances, named after the declaring type found by reflection.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// 当前方法文件窗口
        /// </summary>
        protected WinSeqForm currSeqForm;

        /// <summary>
        /// 当前方法文件窗口
        /// </summary>
        protected WinCtrlsForm currCtrlsForm;

        /// <summary>
        /// 进样器
        /// </summary>
        protected Sampler sampler;

        /// <summary>
        /// 检测器
        /// </summary>
        protected Detector detector;

        /// <summary>
        /// 工作站
        /// </summary>
        protected Worksite worksite;

        /// <summary>
        /// 泵集合
        /// </summary>
        protected List<Pump> pumps;

        /// <summary>
        /// 四元泵自由梯度管理器
        /// </summary>
        protected QPumpGrad qpumpGrad;

        /// <summary>
        /// 色谱柱
        /// </summary>
        protected Column column;

        /// <summary>
        /// GC
        /// </summary>
        protected SelbeRo.Ctrl.GC gc;

        /// <summary>
        /// 控制模块用户界面集合
        /// </summary>
        protected List<BasePbUC> ctrlPbUCs;
        /// <summary>
        /// 仪器通讯集合
        /// </summary>
        protected List<Com> coms;

        /// <summary>
        /// 传入仪器配置信息
        /// </summary>
        protected WinInstru instru;

        /// <summary>
        /// 泵信息窗口
        /// </summary>
        protected PumpInfoForm pumpInfoForm;

        /// <summary>
        /// 快照文件组
        /// </summary>
        protected WinProjectMethodGroup snapshotFileGroup;

        /// <summary>
        /// 通道信号器
        /// </summary>
        protected WinSignal[] channels;

        /// <summary>
        /// 扫描窗口
        /// </summary>
        protected DtcrScanDlg dtcrScanDlg;

        /// <summary>
        /// 更新方法文件
        /// </summary>
        protected DelegateUpdateMethodFile onUpdateMethodFile;

        /// <summary>
        /// 方法管理
        /// </summary>
        protected ConfigManage configManage;

        /// <summary>
        /// 项目
        /// </summary>
        protected WinProject project;

        /// <summary>
        /// 外部触发配置
        /// </summary>
        protected WinTriggerExt trigger;

        /// <summary>
        /// 仪器操作窗口是否打开
        /// </summary>
        protected bool isInstruFormOpen = false;

        /// <summary>
        /// 开始进样时的IC文件配置窗窗口
        /// </summary>
        public WinCtrlsForm CurrCtrlsForm
        {
            // Set only by SetCurrCtrlsForm and cleared by ClearCurrCtrlsForm, Exit or Sample; null
            // while no control file is active.
            get { return currCtrlsForm; }
        }

        /// <summary>
        /// 当前测试序列(只有进样器有效(主要用于采集状态下修改序列表))
        /// </summary>
        public SeqData CurrSeq
        {
            get
            {
                // Only a sampler carries a sequence, so an instrument without one yields null
                // here.
                if (sampler != null && sampler.CurrSeq != null)
                {
                    return sampler.CurrSeq;
                }
                return null;
            }
        }


        /// <summary>
        /// 每个通道信息
        /// </summary>
        public WinSignal[] Channels
        {
            // Built by Init from the signal controls' channels that belong to this manager; null
            // until Init has run.
            get { return channels; }
        }

        /// <summary>
        /// 检测器
        /// </summary>
        public Detector Detector
        {
            get { return detector; }
        }

        /// <summary>
        /// 泵集合
        /// </summary>
        public List<Pump> Pumps
        {
            get { return pumps; }
        }

        /// <summary>
        /// 基准CDF文件
        /// </summary>
        public string[] BaseCdfFiles { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="instru"></param>
        /// <param name="configManage"></param>
        public InstruManage(WinInstru instru, ConfigManage configManage)
        {
            this.instru = instru;
            this.configManage = configManage;
            // Starts empty; the device controls must be added to Ctrls before Init, which throws
            // on an empty list.
            this.Ctrls = new List<WinCtrl>();

            // Stays true until Init completes, and Exit sets it back to true.
            this.NeedInit = true;
            this.isInstruFormOpen = false;

            //get trigger
            this.trigger = WinTriggerExt.None;
            // Without a config service the trigger stays None; otherwise the stored text is
            // parsed, and missing or unparsable text also falls back to None.
            if(configManage != null && configManage.Service != null)
            {
                // Instru reads the field assigned above, so that assignment must come first.
                string triggerTxt = configManage.GetInstruSet(Instru.Id, "trigger");
                Nullable<WinTriggerExt> triggerTmp = ConvertTxtToTrigger(triggerTxt);
                // For example, stored text "2" becomes StartStart, while "7" or "abc" converts to
                // null and so to None.
                this.trigger = triggerTmp == null ? WinTriggerExt.None : (WinTriggerExt)triggerTmp;
            }
        }
        /// <summary>
        /// public IWinInstruManage
        /// </summary>
        public WinUser User
        {
            // Used for audit entries and message logs; AddMsgLog does nothing while this is null,
            // and Exit clears it.
            get; set;
        }

        /// <summary>
        /// 仪器管理名称
        /// </summary>
        public string ManageName
        {
            get
            {
                return Lang.PS("仪器配置");
            }
        }

        /// <summary>
        /// 需要初始化
        /// </summary>
        public bool NeedInit
        {
            // Read by callers to decide whether Init must run before the manager is used.
            get;set;
        }

        /// <summary>
        /// 判断仪器操作窗口是否打开
        /// </summary>
        public bool IsInstruFormOpen
        {
            get { return this.isInstruFormOpen; }
        }

        /// <summary>
        /// 采样状态
        /// </summary>
        public bool IsSampling
        {
            get
            {
                // Sampling means the sampler reports Status.Sample; an instrument without a
                // sampler never counts as sampling.
                return this.sampler != null && this.sampler.SmplStatus == SelbeRo.Ctrl.Sampler.Status.Sample;
            }
        }

        /// <summary>
        /// True while the sampler reports Status.BaseTest; CheckOperate refuses device operations
        /// in that state.
        /// </summary>
        public bool IsBaseTest
        {
            get {
                return this.sampler != null && this.sampler.SmplStatus == SelbeRo.Ctrl.Sampler.Status.BaseTest; 
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public WinInstruStatus Status
        {
            get
            {
                // Sampling takes priority over connection, so a sampling instrument reports Sample
                // even though its ports are open.
                if (this.sampler != null && this.sampler.SmplStatus == SelbeRo.Ctrl.Sampler.Status.Sample) return WinInstruStatus.Sample;
                // Otherwise one open port on any control is enough to count as connected; controls
                // that are not MyCtrl are skipped.
                foreach (WinCtrl rl in this.Ctrls)
                {
                    MyCtrl ctrl = rl as MyCtrl;
                    if (ctrl != null && ctrl.Com != null && ctrl.Com.IsOpen) return WinInstruStatus.Connect;
                }
                // Reached only with no sampling and no open port.
                return WinInstruStatus.UnUse;
            }
        }

        /// <summary>
        /// 状态描述
        /// </summary>
        public string StatusValue
        {
            get
            {
                // Status may be evaluated twice here, and each evaluation re-reads the live
                // sampler and port state.
                return Status == WinInstruStatus.Connect ? Lang.PS("已连接")
                    : Status == WinInstruStatus.Sample ? Lang.PS("采集")
                    : Lang.PS("未使用");
            }
        }

        /// <summary>
        /// 使用的设备id
        /// </summary>
        public List<WinCtrl> Ctrls
        {
            // Init replaces this list with the sorted copy from SortCtrls, so a reference taken
            // before Init keeps the unsorted order.
            get; set;
        }

        /// <summary>
        /// 当前项目
        /// </summary>
        public WinProject Project
        {
            // Set by SetProject and cleared by Exit; every audit entry made by this manager is
            // filed under it.
            get { return this.project; }
        }

        /// <summary>
        /// 外部触发
        /// </summary>
        public WinTriggerExt Trigger {
            get { return this.trigger; }
        }

        /// <summary>
        /// 方法文件管理器
        /// </summary>
        public IWinConfigManage ConfigManage {
            get { return this.configManage; }
        }

        /// <summary>
        /// 更新方法文件管理器委托
        /// </summary>
        public DelegateUpdateMethodFile OnUpdateMethodFile
        {
            // Assigned by Init from its argument and handed on to the snapshot folder dialog; null
            // before Init.
            get { return this.onUpdateMethodFile; }
        }

        /// <summary>
        /// 能否设定仪器扫描参数
        /// </summary>
        public bool CanDtcrScan
        {
            get {
                // The type test alone is false for null, so the result depends only on the
                // detector implementing IDtcrScan.
                return this.detector != null && this.detector is IDtcrScan;
            }
        }

        /// <summary>
        /// 检测器是否可调零
        /// </summary>
        public bool CanDtcrZero
        {
            get { return this.detector != null;}
        }

        /// <summary>
        /// 工作站是否可调零
        /// </summary>
        public bool CanWsiteZero
        {
            get { return this.worksite != null; }
        }

        /// <summary>
        /// 是否可外部触发
        /// </summary>
        public bool CanTrigger
        {
            // External triggering is offered only when the sampler is an HSampler.
            get { return this.sampler != null && this.sampler is HSampler; }
        }

        /// <summary>
        /// 存在泵
        /// </summary>
        public bool HasPump
        {
            // The pumps list is null before the first Init, which this check covers.
            get { return this.pumps != null && this.pumps.Count > 0; }
        }

        /// <summary>
        /// 存在色谱柱
        /// </summary>
        public bool HasColumn
        {
            get { return this.column != null; }
        }

        /// <summary>
        /// 存在进样器
        /// </summary>
        public bool HasSmpler
        {
            get { return this.sampler != null; }
        }

        /// <summary>
        /// 存在GC
        /// </summary>
        public bool HasGC
        {
            get { return this.gc != null; }
        }

        /// <summary>
        /// 创建方法文件窗口
        /// </summary>
        /// <param name="ssFile"></param>
        /// <returns></returns>
        public IWinMethodForm NewSeqForm(WinProjectMethod ssFile, Nullable<int> defaultMode = null)
        {
            // A sequence window needs a sampler, so this throws for instruments without one; Init
            // calls it only when a sampler was found.
            if (this.sampler == null) throw new Exception(Lang.PS("没有进样器"));
            WinSeqForm seqForm = new WinSeqForm(this);
            seqForm.DefaultMode = defaultMode;
            // Init passes a null file here for its initial sequence window.
            seqForm.LoadFile(ssFile);
            return seqForm;
        }

        /// <summary>
        /// 创建仪器方法文件窗口
        /// </summary>
        /// <param name="icFile"></param>
        /// <returns></returns>
        public IWinMethodForm NewCtrlsForm(WinProjectMethod icFile)
        {
            // Throws when no device controls are configured, before any window is built.
            if(this.Ctrls.Count == 0) throw new Exception(Lang.PS("没有仪器"));
            WinCtrlsForm ctrlsForm = new WinCtrlsForm(this);
            // Sample opens the IC file of the current sequence through this method.
            ctrlsForm.LoadFile(icFile);
            return ctrlsForm;
        }
        #region 设备操作
        /// <summary>
        /// 检测器调零
        /// </summary>
        /// <returns></returns>
        public void DtcrZero()
        {
            // Refused while sampling or during a baseline test.
            CheckOperate();
            // The detector is set only by Init, so a detector must have been found there;
            // CanDtcrZero reports whether one exists.
            detector.SetZero(this);
        }

        /// <summary>
        /// 工作站调零
        /// </summary>
        /// <returns></returns>
        public void WSiteZero()
        {
            CheckOperate();
            // Same guard as DtcrZero; CanWsiteZero tells whether Init found a worksite.
            worksite.SetZero(this);
        }

        /// <summary>
        /// 基线测试
        /// </summary>
        /// <returns></returns>
        public void BaseTest(bool start)
        {
            // Starting shows a dialog and proceeds only on OK with a sampler present; stopping
            // skips both the dialog and the ready check.
            if (start)
            {
                // Throws while the current control file is in use, before the dialog opens.
                CheckReadyToSampleOrBase();
                BaseTestDlg dlg = new BaseTestDlg(this);
                if (dlg.ShowDialog() == DialogResult.OK && this.sampler != null)
                {
                    float time = dlg.Time;
                    bool isSave = dlg.IsSave;
                    WinProjectMethod saveFile = dlg.SaveFileMethod;
                    // Every signal control is told to start baseline CDF recording before the
                    // sampler begins the timed baseline run.
                    foreach (WinCtrl ctrl in Ctrls)
                    {
                        // Only signal controls record CDF data; the other controls are skipped.
                        if (!(ctrl is IWinSignalCtrl)) continue;
                        (ctrl as MySignalCtrl).BaseTestCdf(this, start);
                    }
                    // The run length, the save flag and the target file all come from the dialog.
                    this.sampler.BaseTestStart(time, isSave, saveFile);
                }
            }
            else
            {
                if (this.sampler != null)
                {
                    // As on start, the signal controls are told before the sampler.
                    foreach (WinCtrl ctrl in Ctrls)
                    {
                        if (!(ctrl is IWinSignalCtrl)) continue;
                        (ctrl as MySignalCtrl).BaseTestCdf(this, start);
                    }
                    this.sampler.BaseTestStop();
                }
            }
        }

        /// <summary>
        /// 添加仪错误日志
        /// </summary>
        /// <param name="msgLog"></param>
        public virtual void AddMsgLog(WinMsgLog msgLog)
        {
            // Messages are dropped while no user is set, since the log entry is written under the
            // user's name.
            if (this.User == null) return;
            SysConfig.LoggerManage.NewMsgLog(msgLog, this.Instru.Name, this.User.UserName);
            // The log entry is written before any listener on OnMsgAdd is notified; with no
            // listener only the entry is made.
            if (OnMsgAdd != null) OnMsgAdd(msgLog);
        }

        /// <summary>
        /// 获得泵溶剂瓶信息
        /// </summary>
        /// <returns></returns>
        public SolventAlarmInfo GetSolventAlarmInfo()
        {
            // Returns null when there are no pumps; otherwise the alarm switch, the alarm amount
            // and the per-solvent amounts are read from the instrument settings.
            SolventAlarmInfo ralInfo = null;
            if (this.pumps.Count > 0)
            {
                ralInfo = new SolventAlarmInfo();
                string solventAlarm = SysConfig.ConfigManage.GetInstruSet(this.Instru.Id, "solventalarm_alarm");
                ralInfo.SolventAlarm = (bool)SzUtil.Util.ConvertParseValue(solventAlarm, false, typeof(bool));
                string solventAlarmAmount = SysConfig.ConfigManage.GetInstruSet(this.Instru.Id, "solventalarm_alarmamount");
                ralInfo.SolventAlarmAmount = (float)SzUtil.Util.ConvertParseValue(solventAlarmAmount, 0f, typeof(float));

                String solventAmount = SysConfig.ConfigManage.GetInstruSet(this.Instru.Id, "solventalarm_amount");
                // The stored amounts are one comma-separated string, read in solvent order across
                // the pumps; a missing setting gives an empty array.
                String[] solventAmounts = solventAmount == null ? new string[0] : solventAmount.Split(',');

                List<PumpSolvent> solvents = new List<PumpSolvent>();
                // The solvents of all pumps are flattened in pump order, so the i-th stored amount
                // belongs to the i-th solvent overall.
                for (int i = 0; i < this.Pumps.Count; i++)
                {
                    solvents.AddRange(this.Pumps[i].Solvents);
                }
                for (int i = 0; i < solvents.Count; i++)
                {
                    // Solvents beyond the stored list get 1000. For example, stored "500,800" with
                    // three solvents gives 500, 800 and 1000. The list holds the pumps' own
                    // solvent objects, so the amounts are set on them as well.
                    solvents[i].Amount =  solventAmounts.Length  > i ? (float)SzUtil.Util.ConvertParseValue(solventAmounts[i], 1000, typeof(float)) : 1000;
                }
                ralInfo.Solvents = solvents;
            }
            return ralInfo;
        }
        #endregion

        #region 更新仪器状态 更新使用文件 更新工作状态

        /// <summary>
        /// 清除当前仪器方法文件窗口
        /// </summary>
        /// <returns></returns>
        public void ClearCurrCtrlsForm()
        {
            // Drops the reference without calling OutCurrent on the window, unlike
            // SetCurrCtrlsForm(null).
            this.currCtrlsForm = null;
        }

        /// <summary>
        /// 切换用户
        /// </summary>
        /// <param name="winUser"></param>
        public void SwitchUser(WinUser winUser)
        {
            // Both the current and the new user must be set, because their names go into the audit
            // text. The text's placeholders start at {1}, as in the language files, so {0} is empty.
            SysConfig.ProjectManage.NewProjectAudit(
                this.Project,
                EnumWinAuditItem.InstruOperate,//仪器管理
                Lang.PS("切换用户[{1}]为[{2}]","",this.User.UserName,winUser.UserName),
                ""
                , this.User, this.Instru.Name);
            // Switched only after the audit entry, so the entry is made under the previous user.
            this.User = winUser;
        }

        /// <summary>
        /// 窗口打开
        /// </summary>
        /// <param name="open"></param>
        public void FormOpen(bool open)
        { 
            // Both opening and closing are audited under the current user before the flag changes.
            string msg = open ? Lang.PS("打开仪器") : Lang.PS("关闭仪器");
            SysConfig.ProjectManage.NewProjectAudit(this.Project, EnumWinAuditItem.InstruOperate, msg, "", this.User, this.Instru.Name);
            this.isInstruFormOpen = open;
        }

        /// <summary>
        /// 打开关闭串口
        /// </summary>
        /// <param name="connect"></param>
        public void ComConnect(bool connect, WinCtrl ctrl)
        {
            log.Debug("ComConnect connect=" + connect + " ctrl=" + ctrl.Name);
            // The control must be a MyCtrl with a Com, because the port is read directly below.
            SelbeRo.Ctrl.MyCtrl myCtrl = ctrl as MyCtrl;
            log.Debug("myCtrl.Com.IsOpen=" + myCtrl.Com.IsOpen + " connect=" + connect);
            // Nothing happens, not even an audit entry, when the port is already in the requested
            // state.
            if(myCtrl.Com.IsOpen == connect) return;
            string msg = connect ? Lang.PS("连接设备[{0}]", ctrl.Name) : Lang.PS("断开设备[{0}]", ctrl.Name);
            // The audit entry is written before the port is opened or closed, so it exists even if
            // Open throws.
            SysConfig.ProjectManage.NewProjectAudit(this.Project, EnumWinAuditItem.InstruOperate, msg, "", this.User, this.Instru.Name);
            if (connect)
            {
                if (!myCtrl.Com.IsOpen) myCtrl.Com.Open();
            }
            else
            {
                if (myCtrl.Com.IsOpen) myCtrl.Com.Close();
            }
        }

        /// <summary>
        /// 外部触发
        /// </summary>
        public void SampleTrigger()
        {
            log.Debug("外部触发 " + Trigger);
            // Start only begins a run when idle. StartStart always restarts, stopping the current
            // injection first. StartStop toggles. StopSample(0) is stopping at the injection
            // level.
            if (Trigger == WinTriggerExt.Start)
            {
                if (!IsSampling)
                {
                    // fromExt marks the start as coming from the external trigger, and checkIc
                    // false skips the IC file check.
                    StartSample(false, true);
                }
            }
            else if (Trigger == WinTriggerExt.StartStart)
            {
                // With None no branch matches, so the trigger is ignored.
                if (IsSampling) StopSample(0);
                StartSample(false, true);
            }
            else if (Trigger == WinTriggerExt.StartStop)
            {
                if (IsSampling) StopSample(0);
                else StartSample(false, true);
            }
        }

        /// <summary>
        /// 进样分析外部触发
        /// </summary>
        public void AnalyTrigger()
        {
            log.Debug("外部触发进样分析 " + Trigger);
            // An analysis trigger does nothing without a sampler. It injects only while the
            // sampler is in its prepare stage; with StartStop, a trigger during analysis stops
            // the injection instead. StartStart and None ignore this trigger.
            if (this.sampler == null) return;
            if(Trigger == WinTriggerExt.Start)
            {
                if (IsSampling && this.sampler.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Prepare)
                {
                    this.sampler.Inject();
                    this.sampler.PreAnaly();
                }
            }
            else if(Trigger == WinTriggerExt.StartStop)
            {
                // In the Analy stage the trigger ends the current injection; in any stage other
                // than Analy or Prepare, neither branch runs.
                if (IsSampling && this.sampler.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Analy)
                    StopSample(0);
                else if(IsSampling && this.sampler.SmplSStatus == SelbeRo.Ctrl.Sampler.SStatus.Prepare)
                {
                    this.sampler.Inject();
                    this.sampler.PreAnaly();
                }
            }
        }

        /// <summary>
        /// 设置当前仪器设备配置窗口
        /// </summary>
        /// <param name="ctrlsForm"></param>
        public void SetCurrCtrlsForm(IWinMethodForm ctrlsForm)
        {
            // The new window is marked current before the old one is released, and passing null
            // only releases the old one. A form that is not a WinCtrlsForm becomes null here.
            WinCtrlsForm oldCtrlsForm = this.currCtrlsForm;
            this.currCtrlsForm = ctrlsForm as WinCtrlsForm;
            if (this.currCtrlsForm != null) this.currCtrlsForm.InCurrent();
            if (oldCtrlsForm != null) oldCtrlsForm.OutCurrent();
        }

        /// <summary>
        /// 设当前序列控制
        /// </summary>
        /// <param name="seqForm"></param>
        public void SetCurrSeqForm(WinSeqForm seqForm)
        {
            // Same hand-over as SetCurrCtrlsForm: InCurrent on the new window runs before
            // OutCurrent on the old one.
            WinSeqForm oldSeqForm = currSeqForm;
            currSeqForm = seqForm;
            if(currSeqForm != null) currSeqForm.InCurrent();
            if (oldSeqForm != null) oldSeqForm.OutCurrent();
        }

        /// <summary>
        /// 业务动作检核
        /// </summary>
        public virtual void CheckOperate()
        {
            // Sampling is checked before baseline testing, so its message wins if both hold. The
            // method is virtual, so derived managers can add checks.
            if (this.IsSampling) throw new Exception(Lang.PS("正在进样,不能操作"));
            if (this.IsBaseTest) throw new Exception(Lang.PS("正在基线测试,不能操作"));
        }

        /// <summary>
        /// 获得控制模块通道显示描述
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <returns></returns>
        public List<int> GetCtrlDisplay(string ctrlId)
        {
            // Reads the channel display numbers straight from the method manager, and
            // UpdateCtrlDisplay writes them back there.
            return this.configManage.GetCtrlDisplay(ctrlId);
        }

        /// <summary>
        /// 更新控制模块通道显示描述
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <param name="displayNos"></param>
        public void UpdateCtrlDisplay(string ctrlId, List<int> displayNos)
        {
            configManage.UpdateCtrlDisplay(ctrlId, displayNos);
        }

        /// <summary>
        /// 开始进样或基线校正检核
        /// </summary>
        public void CheckReadyToSampleOrBase()
        {
            // Only an in-use control window blocks; no window, or an idle one, passes.
            if (this.currCtrlsForm != null && this.currCtrlsForm.IsUsing)
                throw new Exception(Lang.PS("当前配置文件正在被使用,不能开始进样"));
        }

        /// <summary>
        /// 修改衰减值
        /// </summary>
        /// <param name="value"></param>
        public void Attenuate(float value)
        {
            // The value is only recorded, in the project audit and in the message log; this method
            // sends nothing to a device.
            SysConfig.ProjectManage.NewProjectAudit(this.Project, EnumWinAuditItem.InstruOperate,
                Lang.PS("修改衰减值为{0}", value), "", this.User, this.Instru.Name);
            WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("修改衰减值为{0}", value));
            // Unlike AddMsgLog, this logs under a fixed source text rather than the instrument
            // name, reads User's name directly, and notifies no OnMsgAdd listener.
            SysConfig.LoggerManage.NewMsgLog(msgLog, Lang.PS("仪器管理"), this.User.UserName);
        }
        #endregion

        #region 属性

        /// <summary>
        /// 对应配置WinInstru
        /// </summary>
        public WinInstru Instru {
            get { return this.instru; }
        }

        /// <summary>
        /// 仪器通讯跟踪
        /// </summary>
        public virtual string ComStatus
        {
            get
            {
                string result = "";
                if (coms != null)
                {
                    foreach (Com com in coms)
                    {
                        // Each port adds its name with its send and receive queue counts. For
                        // example, port A with 2 queued to send and 0 received gives "A(S:2 R:0)
                        // ". Before Init the result is empty.
                        result += com.Name + "(S:" + com.SendQueueCount + " R:" + com.ReceQueueCount + ") ";
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 仪器操作窗口
        /// </summary>
        public Form InstruForm
        {
            get;set;
        }

        /// <summary>
        /// 数据仓储
        /// </summary>
        public IWinDataDC WinDataDC { get { return this; } }//数据仓储

        /// <summary>
        /// 扫描数据仓储
        /// </summary>
        public IWinScanDC WinScanDC { get { return this; } }//扫描数据仓储

        /// <summary>
        /// 进样数据仓储
        /// </summary>
        public IWinSampleDC WinSampleDC { get { return this; } }//进样数据仓储

        /// <summary>
        /// 控制模块数据仓储
        /// </summary>
        public IWinCtrlDC WinCtrlDC { get { return this; } }//控制模块数据仓储

        /// <summary>
        /// 消息数据仓储
        /// </summary>
        public IWinMsgDC WinMsgDC { get { return this; } }//消息数据仓储

        /// <summary>
        /// 泵信息数据仓储
        /// </summary>
        public IWinInfoDC WinInfoDC { get { return this; } }//泵信息数据仓储

        /// <summary>
        /// 设置快照文件目录
        /// </summary>
        public void SetSnapshotFileDir()
        {
            // The dialog starts from the current snapshot group, and its selection is adopted only
            // on OK.
            MyFolderBrowserDialog dlg = new MyFolderBrowserDialog(EnumWinProjectMethodType.CDF, this.Project, this.snapshotFileGroup, this);
            dlg.OnUpdateMethodFile = OnUpdateMethodFile;
            if (dlg.ShowDialog() == DialogResult.OK) this.snapshotFileGroup = dlg.SelectedGroup;
        }

        /// <summary>
        /// 设置项目
        /// </summary>
        /// <param name="project"></param>
        public void SetProject(WinProject project)
        {
            // The project can change only while neither a sequence window nor a control window is
            // current; Exit clears both.
            if (this.currCtrlsForm != null || this.currSeqForm != null)
                throw new Exception(Lang.PS("项目设置失败"));
            this.project = project;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init(DelegateUpdateMethodFile onUpdateMethodFile)
        {
            // Throws before touching any state when no controls are configured.
            if (this.Ctrls.Count == 0) throw new Exception(Lang.PS("没有仪器"));
            this.onUpdateMethodFile = onUpdateMethodFile;
            this.pumpInfoForm = new PumpInfoForm();
            // Sorting first fixes the order of the channels, pumps and ports built below.
            this.Ctrls = SortCtrls(this.Ctrls);
            this.ctrlPbUCs = NewCtrlPbUCs();
            List<WinSignal> channelList = new List<WinSignal>();
            // Every device reference is reset, so a repeated Init starts from scratch.
            this.sampler = null;
            this.detector = null;
            this.worksite = null;
            this.pumps = new List<Pump>();
            this.qpumpGrad = null;
            this.column = null;
            this.gc = null;
            foreach (WinCtrl ctrl in this.Ctrls)
            {
                if (ctrl is IWinSignalCtrl)
                {
                    // From each signal control, only the channels whose InsManage is this manager
                    // are taken.
                    WinSignal[] signals = (ctrl as IWinSignalCtrl).Channels.Where(u => u.InsManage == this).ToArray();
                    for (int i = 0; i < signals.Length; i++)
                    {
                        if (signals[i].Freq == 0) continue;
                        signals[i].DataId = i++;//DataId不太重要 不要作为判断使用
                    }
                    channelList.AddRange(signals);
                }
                //获取设备对象
                if (ctrl is SelbeRo.Ctrl.Sampler && this.sampler == null)
                {
                    this.sampler = ctrl as SelbeRo.Ctrl.Sampler;
                }
                else if (ctrl is Pump)
                {
                    // Every pump is kept and is also listed in the pump information window.
                    this.pumps.Add(ctrl as Pump);
                    this.pumpInfoForm.Ctrls.Add(ctrl as Pump); //泵信息显示在窗口
                }
                else if (ctrl is QPumpGrad)
                {
                    // A later QPumpGrad replaces an earlier one, and the same holds for the
                    // detector, worksite, column and GC branches below.
                    this.qpumpGrad = ctrl as QPumpGrad;
                }
                else if (ctrl is IDtcrScan)
                {
                    // The detector is chosen by the IDtcrScan interface, and a scan dialog is
                    // built for each such control.
                    this.detector = ctrl as Detector;
                    this.dtcrScanDlg = new DtcrScanDlg(this);//初始化时候加载 解决界面上导致处理异常的bug 当没有检测器的时候这里会出现异常
                }
                else if (ctrl is Worksite)//工作站
                {
                    this.worksite = ctrl as Worksite;
                }
                else if (ctrl is Column)//色谱柱
                {
                    this.column = ctrl as Column;
                }
                else if (ctrl is SelbeRo.Ctrl.GC)
                {
                    this.gc = ctrl as SelbeRo.Ctrl.GC;
                }
            }
            this.channels = channelList.ToArray();

            // The pump window is initialised only after all pumps have been added above.
            this.pumpInfoForm.Init();


            //初始化 序列窗口
            if (this.sampler != null && this.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile))
            {
                WinSeqForm seqForm = this.NewSeqForm(null, null) as WinSeqForm;
                this.SetCurrSeqForm(seqForm);
            }

            // Controls that share one port object add it once, since ports are compared by
            // reference. For example, three controls on ports P, P and Q give P and Q.
            this.coms = new List<Com>();
            foreach (MyCtrl ctrl in Ctrls)
            {
                bool hasAdd = false;
                Com userCom = ctrl.Com;
                // Controls without a port are skipped.
                if (userCom == null) continue;
                foreach (Com com in this.coms)
                {
                    if (userCom == com)
                    {
                        hasAdd = true;
                        break;
                    }
                }
                if (!hasAdd) this.coms.Add(userCom);
            }

            // Cleared once devices, channels and ports are set up, before the sampling views are
            // built.
            this.NeedInit = false;
            // The data view comes from the virtual factory below, so a derived manager can supply
            // its own; both views get this manager as their owner.
            dataSampleUC = CreateDataSampleUC();
            dataSampleUC.InsManage = this;

            scanSampleUC = new ScanSampleUC();
            scanSampleUC.InsManage = this;
        }
        protected DataSampleUC dataSampleUC;
        protected ScanSampleUC scanSampleUC;
        /// <summary>
        /// Factory for the data sampling view, called once per Init.
        /// </summary>
        public virtual DataSampleUC CreateDataSampleUC()
        {
            return new DataSampleUC();
        }
        /// <summary>
        /// 初始化检测
        /// </summary>
        public void InitStart()
        {
            // Starts data capture only when the first signal control has an open port and Init has
            // built the data view; any failure is logged and reported, not thrown.
            try
            {
                // Find returns the first MySignalCtrl in Ctrls, or null when there is none.
                MyCtrl ctrl = (MyCtrl)Ctrls.Find(u => u is MySignalCtrl);
                if (ctrl != null && ctrl.Com != null && ctrl.Com.IsOpen && this.dataSampleUC != null)
                    this.dataSampleUC.CdfStart(null);
            }
            catch (Exception ex)
            {
                // Reported through AddMsgLog, so nothing reaches the message log when no user is
                // set; log4net still gets the message and the stack trace.
                this.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Lang.PS("仪器"), ex.Message));
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void Exit()
        {
            // Resets session state without closing windows or ports; the windows are dropped
            // without OutCurrent, and NeedInit signals that Init must run again.
            this.User = null;
            this.project = null;
            this.NeedInit = true;
            this.currCtrlsForm = null;
            this.currSeqForm = null;
        }
        #endregion

        #region 动作

        /// <summary>
        /// 仪器扫描
        /// </summary>
        public void ShowScanDlg()
        {
            // Refused during sampling or a baseline test; the dialog exists only when Init found a
            // scan-capable detector.
            CheckOperate();
            this.dtcrScanDlg.Show();
            // Turning TopMost on and off again brings the window to the front without keeping it
            // above other windows.
            this.dtcrScanDlg.TopMost = true;
            this.dtcrScanDlg.TopMost = false;
        }

        /// <summary>
        /// 连接配置窗口
        /// </summary>
        public void ShowConnectCtrlsDlg()
        {
            ConnectCtrlsDlg connectCtrlsDlg = new ConnectCtrlsDlg(this);
            connectCtrlsDlg.ShowDialog();
        }

        /// <summary>
        /// 设置色谱柱
        /// </summary>
        public void ShowSetColumnsDlg()
        {
            ColumnsSetDlg columnsSetDlg = new ColumnsSetDlg();
            columnsSetDlg.ShowDialog();
        }

        /// <summary>
        /// 设置溶剂报警
        /// </summary>
        public void ShowSolventAlarmDlg()
        {
            SolventAlarmDlg solventAlarmDlg = new SolventAlarmDlg(this);
            solventAlarmDlg.ShowDialog();
        }

        /// <summary>
        /// 设置外部触发
        /// </summary>
        public void ShowTriggerDlg()
        {
            // The dialog starts from the current mode. On OK the new mode is kept and stored as
            // its integer text, which the constructor reads back through ConvertTxtToTrigger;
            // Cancel changes nothing.
            TriggerDlg triggerDlg = new TriggerDlg(this.trigger);
            if (triggerDlg.ShowDialog() == DialogResult.OK)
            {
                this.trigger = triggerDlg.Trigger;
                configManage.UpdateInstruSet(this.Instru.Id, "trigger", (int)(this.trigger) + "");
            }
        }

        /// <summary>
        /// 控制模块展示窗口组件
        /// </summary>
        public List<UserControl> CtrlPbUCs
        {
            get
            {
                // Builds a new list on each call, so callers can change it without touching
                // ctrlPbUCs, which is null before Init.
                List<UserControl> ucs = new List<UserControl>();
                for (int i = 0; i < ctrlPbUCs.Count; i++) ucs.Add(ctrlPbUCs[i]);
                return ucs;
            }
        }

        /// <summary>
        /// 模拟进样窗口
        /// </summary>
        public IWinDataSampleUC DataSampleUC
        {
            get
            {
                return dataSampleUC;
            }
        }

        /// <summary>
        /// 获得快照窗口
        /// </summary>
        public WinProjectMethodGroup SnapshotFileGroup
        {
            get { return this.snapshotFileGroup; }
        }

        /// <summary>
        /// 扫描进样窗口
        /// </summary>
        public IWinScanSampleUC ScanSampleUC
        {
            get {  return this.scanSampleUC; }
        }

        /// <summary>
        /// 仪器扫描文件目录
        /// </summary>
        public WinProjectMethodGroup WaveScanlFileGroup
        {
            // Null when Init found no scan-capable detector.
            get { return this.dtcrScanDlg == null ? null : this.dtcrScanDlg.SaveMethodGroup; }
        }

        /// <summary>
        /// 进样器对象
        /// </summary>
        public WinCtrl Smpler
        {
            // Exposes the sampler as a plain WinCtrl.
            get { return this.sampler; }
        }

        /// <summary>
        /// 进样周期
        /// </summary>
        public TimeSpan AnalySpan
        {
            // This and the next three timing values read through to the sampler and are zero when
            // there is none.
            get { return this.sampler == null ? default(TimeSpan) : this.sampler.AnalySpan; }
        }

        /// <summary>
        /// 进样周期
        /// </summary>
        public TimeSpan AnalyHoldSpan
        {
            get { return this.sampler == null ? default(TimeSpan) : this.sampler.AnalyHoldSpan; }
        }

        /// <summary>
        /// 基线时间
        /// </summary>
        public TimeSpan BaseSpan
        {
            get { return this.sampler == null ? default(TimeSpan) : this.sampler.BaseSpan; }
        }

        /// <summary>
        /// 基线分钟时间
        /// </summary>
        public float BaseMinute
        {
            get { return this.sampler == null ? 0 : this.sampler.BaseMinute; }
        }

        /// <summary>
        /// 获得当前序列信息
        /// </summary>
        /// <returns></returns>
        public virtual List<KeyValuePair<string, string>> GetCurrSeq()
        {
            // Without a sampler an empty list is returned, never null.
            if (sampler != null) return this.sampler.CurrSeqInfo;
            return new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// 当前方法文件窗口
        /// </summary>
        public IWinMethodForm CurrSeqForm
        {
            get { return currSeqForm; }
        }

        /// <summary>
        /// 采样
        /// </summary>
        /// <param name="checkIc"></param>
        /// <param name="fromExt"></param>
        public virtual void StartSample(bool checkIc, bool fromExt)
        {
            // Does nothing without a current sequence window; the ready check throws while the
            // current control file is in use.
            if (currSeqForm == null) return;
            CheckReadyToSampleOrBase();
            // With checkIc, the IC file check runs first, and a failed check ends the call without
            // starting.
            if (checkIc && !(currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).CheckIcFile()) return;
            (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Start(fromExt);
        }

        /// <summary>
        /// 停止采样
        /// </summary>
        /// <param name="mode"></param>
        public virtual void StopSample(int mode)
        {
            log.Debug("StopSample mode=" + mode);
            if (currSeqForm == null) return;
            // Mode 0 stops the current injection, 1 the current row and 2 the whole sequence; any
            // other value does nothing.
            switch (mode)
            {
                case 0:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Stop(Sampler.StopMode.Inj);
                    break;
                case 1:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Stop(Sampler.StopMode.Row);
                    break;
                case 2:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Stop(Sampler.StopMode.Seq);
                    break;
            }
        }

        /// <summary>
        /// 放弃采样
        /// </summary>
        /// <param name="mode"></param>
        public virtual void AbandomSample(int mode)
        {
            if (currSeqForm == null) return;
            // Same mode mapping as StopSample, but the run is abandoned rather than stopped.
            switch (mode)
            {
                case 0:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Abandom(Sampler.StopMode.Inj);
                    break;
                case 1:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Abandom(Sampler.StopMode.Row);
                    break;
                case 2:
                    (currSeqForm.SeqUC as SelbeRo.CtrlUC.SequenUC).Abandom(Sampler.StopMode.Seq);
                    break;
            }
        }

        /// <summary>
        /// 采样
        /// </summary>
        /// <param name="start"></param>
        public void Sample(bool start)
        {
            log.Debug("sample start=" + start);
            // On start, the sequence's IC file and baseline files are resolved before any control
            // is told to sample.
            if (start)
            {
                // An earlier control window is released first, so the sequence's own IC file can
                // take its place.
                if (currCtrlsForm != null)
                {
                    SetCurrCtrlsForm(null);
                }
                WinProjectMethod icFile = SysConfig.ProjectManage.GetProjectMethod(this.Project, this.sampler.CurrSeq.IcFile);
                WinProjectMethod[] baseLines = new WinProjectMethod[0];
                // BaseLine holds method names separated by ';'. For example, "b1;b2" gives two
                // lookups, while an empty or null value gives none.
                if (sampler.CurrSeq.BaseLine != null && !sampler.CurrSeq.BaseLine.Equals(string.Empty))
                {
                    string[] baseLinesStr = sampler.CurrSeq.BaseLine.Split(';');
                    baseLines = new WinProjectMethod[baseLinesStr.Length];
                    for (int i = 0; i < baseLinesStr.Length; i++)
                        baseLines[i] = SysConfig.ProjectManage.GetProjectMethod(this.Project, baseLinesStr[i]);
                }

                try
                {
                    // An IC file that is named but cannot be found is logged, and its name is
                    // cleared from the sequence, so the run continues without a control file.
                    if (sampler.CurrSeq.IcFile != null && !sampler.CurrSeq.IcFile.Equals(string.Empty) && icFile == null)
                    {
                        AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("IC文件[{0}]不存在", sampler.CurrSeq.IcFile)));
                        icFile = null;
                        sampler.CurrSeq.IcFile = null;
                    }
                    if (icFile != null)
                    {
                        WinCtrlsForm ctrlsForm = NewCtrlsForm(icFile) as WinCtrlsForm;
                        log.Debug("SetCurrCtrlsForm start");
                        SetCurrCtrlsForm(ctrlsForm);
                        log.Debug("SetCurrCtrlsForm end");
                    }

                    // Reset on each start, then filled with one path per baseline, built from the
                    // CDF folder constant, the file path and the type.
                    BaseCdfFiles = new string[0];
                    if (baseLines != null) log.Debug("baseLines.Length=" + baseLines.Length);
                    if (baseLines != null && baseLines.Length > 0)
                    {
                        BaseCdfFiles = new string[baseLines.Length];
                        for (int i = 0; i < baseLines.Length; i++)
                        {
                            log.Debug(baseLines[i]);
                            BaseCdfFiles[i] = Constant.FILE_DIR_CDF + baseLines[i].FilePath + "." + baseLines[i].Type;
                            log.Debug(BaseCdfFiles[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors while preparing the files are only logged, so sampling still proceeds
                    // below.
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                }
            }

            log.Debug("Sample start");
            // The control window, if any, is told to start or stop in both directions.
            if(currCtrlsForm != null)
            {
                currCtrlsForm.Sample(start);
            }
            log.Debug("Sample end");
            // On stop, the control window is released only after it has been told to stop.
            if (!start && currCtrlsForm != null)
            {
                SetCurrCtrlsForm(null);
            }
            // Last, each signal control starts or stops its CDF recording.
            foreach(WinCtrl ctrl in Ctrls)
            {
                log.Debug(ctrl.Name);
                if (ctrl is IWinSignalCtrl)
                {
                    (ctrl as MySignalCtrl).SampleCdf(this, start);
                }
            }
        }

        /// <summary>
        /// 准备
        /// </summary>
        /// <param name="start"></param>
        public void Prepare(bool start)
        {
            // Prepare, Inject, PreAnaly and Analy forward to the current control window and do
            // nothing without one.
            if (currCtrlsForm != null) currCtrlsForm.Prepare(start);
        }

        /// <summary>
        /// 注射
        /// </summary>
        public void Inject()
        {
            if (currCtrlsForm != null) currCtrlsForm.Inject();
        }

        /// <summary>
        /// 暂停分析
        /// </summary>
        public void PreAnaly()
        {
            if(currCtrlsForm != null)currCtrlsForm.PreAnaly();
        }

        /// <summary>
        /// 分析
        /// </summary>
        /// <param name="start"></param>
        public void Analy(bool start)
        {
            if (currCtrlsForm != null)currCtrlsForm.Analy(start);
        }

        /// <summary>
        /// Listener that AddMsgLog calls after writing a log entry; null means no listener.
        /// </summary>
        public DelegateMsgAdd OnMsgAdd { get; set; }

        /// <summary>
        /// 绘制控件类型
        /// </summary>
        /// <returns></returns>
        protected virtual List<BasePbUC> NewCtrlPbUCs()
        {
            // The base manager shows no control panels; derived managers can override this.
            return new List<BasePbUC>();
        }

        /// <summary>
        /// 获得排列后的集合
        /// </summary>
        /// <param name="ctrls"></param>
        /// <returns></returns>
        protected virtual List<WinCtrl> SortCtrls(List<WinCtrl> ctrls)
        {
            // Groups controls by type in a fixed order: sampler, pumps, gradient, valves, column,
            // thermostat, detector, worksite, GC, collector. Order within each group follows the
            // input list, and a control matching none of these types is left out.
            List<WinCtrl> ctrlsSort = new List<WinCtrl>();
            ctrlsSort.AddRange(ctrls.FindAll(u => u is SelbeRo.Ctrl.Sampler));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Pump));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is QPumpGrad));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Valve));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Column));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Therm));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Detector));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Worksite));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is SelbeRo.Ctrl.GC));
            ctrlsSort.AddRange(ctrls.FindAll(u => u is Collector));
            return ctrlsSort;
        }

        /// <summary>
        /// 将文本装成触发器
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public Nullable<WinTriggerExt> ConvertTxtToTrigger(string txt)
        {
            // Returns null for null, blank, non-numeric or out-of-range text, because parse errors
            // are caught. For example, "3" gives StartStop and "4" gives null.
            try
            {
                if (txt == null || txt.Trim().Equals(string.Empty)) return null;
                switch(int.Parse(txt))
                {
                    case 0: return WinTriggerExt.None;
                    case 1: return WinTriggerExt.Start;
                    case 2: return WinTriggerExt.StartStart;
                    case 3: return WinTriggerExt.StartStop;
                }
                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
