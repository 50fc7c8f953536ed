/*
 * Configures and runs a single injection: the page edits one SeqData entry kept in a SeqUCData,
 * and its buttons start, stop, abandon, reset or print-test that entry. ConvertToData builds a
 * fresh one-entry list from the text boxes and their Tag objects, and ConvertToPage writes the
 * stored entry back into them; between the two, the Validating and Click handlers update the entry
 * field by field as the operator edits. Start hands the list to the first child control, an
 * IUCSequen, which runs it, and Stop and Abandom forward to the same child after writing an audit
 * entry. TimerUpdate mirrors the entry's status into the status label, the run buttons and the
 * edit locks. Nearly every handler reads SeqList[0], so the list must already hold an entry when
 * they run.
 */
using SzIDataService.Data;
using CyroDor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeRo.CtrlUC
{
    /// <summary>
    /// Subclass of SequenUC. The class is not partial, so ucData, ctrlsForm, Ctrls, ucName,
    /// IsSampling and IsBaseTest, which are used here but not declared, all come from the base.
    /// </summary>
    public class SeqOneUC : SequenUC
    {
        /// <summary>
        /// Created once in the constructor and reused for every IC click, so tb_Click sets its
        /// current method again with SetCurrMethod before each showing.
        /// </summary>
        protected SelbeRo.UserCtrls.MyFileSaveOpenDialog openIcDlg;
        /// <summary>
        /// Created in the constructor with the form's update callback, which tb_Click replaces with
        /// the instrument's callback before each MTD selection.
        /// </summary>
        protected SelbeRo.UserCtrls.MyFileSaveOpenDialog openMtdDlg;
        /// <summary>
        /// Picker for the result file name. tb_Click turns off its overlap alert and turns on
        /// multi-select each time before showing it.
        /// </summary>
        protected SelbeRo.UserCtrls.CDFFileSaveDialog saveNameDlg;
        /// <summary>
        /// Replaced with a new dialog on each baseline click, built from the instrument and the
        /// current baseline string.
        /// </summary>
        protected SeqBaseLineDlg seqBaseLineDlg;

        /// <summary>
        /// Read once in the constructor, so an INI change made after this panel is built is not
        /// picked up.
        /// </summary>
        protected bool isPrompBeforeSample;
        /// <summary>
        /// Text of the OK/Cancel prompt that Start shows before running. It is read from an INI key
        /// suffixed with the language ID.
        /// </summary>
        protected string msgPrompBeforeSample;

        /// <summary>
        /// Builds only the designer controls. The dialogs, ucData, translated texts and permission
        /// checks are set up only by the other constructor.
        /// </summary>
        public SeqOneUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up data, dialogs, icons, texts and permission-based enabling. InitializeComponent
        /// runs first, so every value set here overrides the designer's value.
        /// </summary>
        public SeqOneUC(string id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
            :base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();

            // The localised panel name is also used as the source name in the error messages that
            // the button handlers add to the instrument's message log.
            ucName = SzUtil.Lang.PS("单次进样");

            // The data object starts here. Its SeqList is filled by ConvertToData, and
            // ConvertToPage leaves the page untouched while the list is empty.
            ucData = new SeqUCData(ctrlService, id);

            //打印
            openPrintStyleDlg.Filter = SzUtil.Lang.PS("打印样式") + "(*.sty)|*.sty";
            // The print style dialog opens first in the configuration folder and afterwards
            // returns to the last folder used.
            openPrintStyleDlg.RestoreDirectory = true;
            openPrintStyleDlg.InitialDirectory = SzUtil.Constant.FILE_DIR_CONFIG;

            //初始化打开文件对话框
            openIcDlg = new SelbeRo.UserCtrls.MyFileSaveOpenDialog(false);
            openIcDlg.RestoreDir = true;
            // All three file dialogs start with the form's update callback. Only the MTD dialog
            // later gets a different one.
            openIcDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;
            openMtdDlg = new SelbeRo.UserCtrls.MyFileSaveOpenDialog(false);
            openMtdDlg.RestoreDir = true;
            openMtdDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;
            saveNameDlg = new SelbeRo.UserCtrls.CDFFileSaveDialog();
            saveNameDlg.RestoreDir = true;
            saveNameDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;

            // The designer's embedded icons are replaced with images loaded from disk.
            // Image.FromFile throws if a path does not exist, which ends the constructor.
            tsbtnAbandomInj.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_ABANDOM_INJ);
            tsbtnStart.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_START);
            tsbtnStopInj.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_STOP_INJ);
            tsbtnReset.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_RESET);
            tsbtnResetStatus.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_RESETSTATUS);
            tsbtnPrintTest.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_PRINTTEST);

            // Each visible button and its toolbar twin get the same text. The designer hides
            // toolStrip1, so on screen the button row carries these labels.
            btnAbandomInj.Text = tsbtnAbandomInj.Text = SzUtil.Lang.PS("放弃针");
            btnReset.Text = tsbtnReset.Text = SzUtil.Lang.PS("重置");
            btnResetStatus.Text = tsbtnResetStatus.Text = SzUtil.Lang.PS("重置状态");
            btnStart.Text = tsbtnStart.Text = SzUtil.Lang.PS("开始");
            btnStopInj.Text = tsbtnStopInj.Text = SzUtil.Lang.PS("结束针");
            btnPrintTest.Text = tsbtnPrintTest.Text = SzUtil.Lang.PS("打印测试");
            // Units are appended after translation, so the bracketed part is the same in every
            // language.
            lbAnalyTime.Text = SzUtil.Lang.PS("分析时间") + "[min]";
            lbFileName.Text = SzUtil.Lang.PS("文件名");
            lbIcFile.Text = "IC " + SzUtil.Lang.PS("文件");
            lbMtdFile.Text = "MTD " + SzUtil.Lang.PS("文件");
            lbInjVolume.Text = SzUtil.Lang.PS("进样体积") + "[ul]";
            lbStatus.Text = SzUtil.Lang.PS("状态");
            lbVialNo.Text = SzUtil.Lang.PS("瓶号");
            lbWeight.Text = SzUtil.Lang.PS("重量") + "[g]";
            lbDilute.Text = SzUtil.Lang.PS("稀释倍数");
            cboxPrint.Text = SzUtil.Lang.PS("打印");
            lbPrintStyle.Text = SzUtil.Lang.PS("打印样式");
            lbBaseLine.Text = SzUtil.Lang.PS("基线");
            lbConstantVolume.Text = SzUtil.Lang.PS("定容体积") + "[ml]";
            cboxAnalyTimeByPumpGradTime.Text = SzUtil.Lang.PS("泵梯度时间为分析时间");
            cboxAnalyTimeByOvenRampTime.Text = SzUtil.Lang.PS("柱箱温度时间为分析时间");
            btnEditAnalyTime.Text = SzUtil.Lang.PS("编辑");
            newToolStripMenuItem.Text = SzUtil.Lang.PS("新建");
            editToolStripMenuItem.Text = SzUtil.Lang.PS("编辑");

            // New is shown only when an instrument is attached, because creating an IC file needs
            // InsManage.
            newToolStripMenuItem.Visible = this.ctrlsForm.InsManage != null;
            // New and Edit are both gated by the EditICFile right, although the same menu also
            // serves the MTD and print style boxes.
            editToolStripMenuItem.Enabled = newToolStripMenuItem.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditICFile);

            // Without the EditSSFile right the whole parameter group box is disabled. A disabled
            // parent disables its children in WinForms, whatever UpdateSeqSetStatus sets on them.
            tsbtnReset.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);
            gbSeqOne.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);
            // The abandon button is hidden when seq_abandom_del is "1".
            btnAbandomInj.Visible = tsbtnAbandomInj.Visible = SysConfig.ConfigManage.GetINIConfigValue("seq_abandom_del") != "1";
            // Starts disabled; UpdateSeqSetStatus enables it only while a run is in progress and
            // the time is entered by hand.
            btnEditAnalyTime.Enabled = false;

            // The comparison is an exact string check, so a missing key or any value other than
            // "1" leaves the prompt off.
            isPrompBeforeSample = SysConfig.ConfigManage.GetINIConfigValue("is_promp_before_sample") == "1";
            // The INI key name ends with the current language ID, so each language can carry its
            // own prompt text.
            msgPrompBeforeSample = SysConfig.ConfigManage.GetINIConfigValue("msg_promp_before_sample_" + SzUtil.Lang.LangID);
        }


        /// <summary>
        /// 将控件中的值转化为ucData数据体
        /// </summary>
        public override void ConvertToData()
        {
            // Single-injection mode always rebuilds SeqList as exactly one entry with InjNum 1,
            // dropping any earlier list.
            SeqUCData ucd = this.ucData as SeqUCData;
            // Mode 1 marks the list as single injection.
            ucd.Mode = 1;//单针
            ucd.SeqList = new List<SeqData>();

            SeqData d = new SeqData();
            // The result file name comes from the Tag object set by ConvertToPage or the name
            // dialog, not from the text box.
            WinProjectMethod wpm = tbFileName.Tag as WinProjectMethod;
            WinProjectMethodGroup wpmg = wpm == null ? null : wpm.MethodGroup;
            d.Use = true;
            // int.Parse and float.Parse throw on empty or non-numeric text; the start handler
            // catches this and shows the message, so nothing is started.
            d.VialNo = int.Parse(tbVialNo.Text);
            // The result path is the group path followed by the file name plus ".CDF"; with no
            // file chosen both parts are empty and the path is "".
            d.FileFullName = (wpmg == null ? "" : wpmg.GroupPath) + (wpm == null ? "" : wpm.FileName + ".CDF");
            // A single injection always records one shot.
            d.InjNum = 1;
            d.InjVolume = float.Parse(tbInjVolume.Text ?? "");
            d.IsAnalyTimeSetByPumpGradTime = cboxAnalyTimeByPumpGradTime.Checked;
            d.IsAnalyTimeSetByOvenRampTime = cboxAnalyTimeByOvenRampTime.Checked;
            // The analysis time is parsed as typed here, without the two-decimal rounding that
            // tb_Validating applies when the box loses focus.
            d.AnalyTime = float.Parse(tbAnalyTime.Text);
            // IC and MTD paths come from the Tag, not the text. A box whose Tag is not a
            // WinProjectMethod stores null even when it still shows a name.
            d.IcFile = tbIcFile.Tag is WinProjectMethod ? (tbIcFile.Tag as WinProjectMethod).FileFullName : null;
            d.MtdFile = tbMtdFile.Tag is WinProjectMethod ? (tbMtdFile.Tag as WinProjectMethod).FileFullName : null;
            // An empty weight, dilution or constant volume is stored as null rather than zero, so
            // "not given" differs from 0.
            d.Weight = tbWeight.Text == null || tbWeight.Text == string.Empty ? (float?)null : float.Parse(tbWeight.Text);
            d.Dilute = tbDilute.Text == null || tbDilute.Text == string.Empty ? (float?)null : float.Parse(tbDilute.Text);
            d.Print = cboxPrint.Checked;
            // The print style Tag holds the full path of the style file, while the text box shows
            // only the name without extension.
            d.PrintStyle = (string)tbPrintStyle.Tag;
            // The baseline is taken from the text, whereas ConvertToPage puts a method lookup in
            // its Tag; the Tag is not read here.
            d.BaseLine = tbBaseLine.Text;
            d.ConstantVolume = tbConstantVolume.Text == null || tbConstantVolume.Text == string.Empty ? (float?)null : float.Parse(tbConstantVolume.Text);

            // After this call the list holds exactly this one entry, and Start later runs entry 0.
            ucd.SeqList.Add(d);
        }

        /// <summary>
        /// Writes SeqList[0] back into the page. The result name, IC, MTD and baseline Tags are
        /// rebuilt from stored paths through project lookups, then the texts, tooltips and option
        /// visibility are set from the entry.
        /// </summary>
        protected override void ConvertToPage()
        {
            SeqUCData ucd = this.ucData as SeqUCData;
            // With no stored entry the page is left unchanged.
            if (ucd == null || ucd.SeqList == null || ucd.SeqList.Count == 0)
                return;

            // Only the first entry is shown; a single-injection list holds no other.
            SeqData d = ucd.SeqList[0];
            //获取几个文本框的WinProjectMethod对象
            string fileFullName = d.FileFullName;
            WinProjectMethod wpmInsSeq = null;
            if (fileFullName != null && fileFullName != string.Empty)
            {
                // Example: "Results\A\run1.CDF" gives the directory "Results\A", which becomes
                // "Results\A\" below, and the file name "run1". A bare "run1.CDF" gives "".
                string groupPath = System.IO.Path.GetDirectoryName(fileFullName);
                // A non-empty group path gets a trailing backslash so it has the same form as
                // GroupPath, which ConvertToData puts directly in front of the file name.
                groupPath = groupPath == string.Empty ? "" : groupPath + "\\";
                // The group is looked up by type CDF and path in the form's project, and its
                // result decides whether the name is kept.
                WinProjectMethodGroup wpmgInsSeq = SysConfig.ProjectManage.GetProjectMethodGroup(ctrlsForm.Project, EnumWinProjectMethodType.CDF, groupPath);
                // A path whose group no longer exists in the project is dropped, so the result
                // file name shows empty instead of pointing at a missing group.
                if (groupPath == string.Empty || (groupPath != string.Empty && wpmgInsSeq != null))
                {
                    wpmInsSeq = new WinProjectMethod();
                    wpmInsSeq.FileName = System.IO.Path.GetFileNameWithoutExtension(fileFullName);
                    wpmInsSeq.MethodGroup = wpmgInsSeq;
                    // A file with no directory part gets a method whose group is null;
                    // ConvertToData then writes just the bare name plus ".CDF".
                    wpmInsSeq.ProjectId = ctrlsForm.Project == null ? null : ctrlsForm.Project.Id;
                    wpmInsSeq.Type = EnumWinProjectMethodType.CDF;
                }
                else
                    d.FileFullName = null;
            }

            // A null result here leaves the Tag null while the text below still shows the name, so
            // a later ConvertToData stores a null IC file.
            WinProjectMethod wpmIc = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.IcFile);

            tbFileName.Tag = wpmInsSeq;
            tbIcFile.Tag = wpmIc;
            tbMtdFile.Tag = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.MtdFile);
            // The print style keeps its raw path string in the Tag instead of a project method.
            tbPrintStyle.Tag = d.PrintStyle;
            // The baseline Tag gets a method lookup of the baseline string, but ConvertToData
            // reads the baseline from the text.
            tbBaseLine.Tag = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.BaseLine);

            // Tooltips carry the full stored paths, while the boxes show only names without
            // extensions.
            ttSeq.SetToolTip(tbFileName, d.FileFullName);
            ttSeq.SetToolTip(tbIcFile, d.IcFile);
            ttSeq.SetToolTip(tbMtdFile, d.MtdFile);
            ttSeq.SetToolTip(tbPrintStyle, d.PrintStyle);
            ttSeq.SetToolTip(tbBaseLine, d.BaseLine);
            //显示
            lbStatusV.Text = d.StatusValue;
            tbVialNo.Text = d.VialNo.ToString();
            // For a null path GetFileNameWithoutExtension returns null, which the text box shows
            // as empty.
            tbFileName.Text = System.IO.Path.GetFileNameWithoutExtension(d.FileFullName);
            tbInjVolume.Text = d.InjVolume.ToString();
            cboxAnalyTimeByPumpGradTime.Checked = d.IsAnalyTimeSetByPumpGradTime;
            cboxAnalyTimeByOvenRampTime.Checked = d.IsAnalyTimeSetByOvenRampTime;
            // Numbers are formatted with the current culture, and ConvertToData parses with the
            // current culture, so the values round-trip.
            tbAnalyTime.Text = d.AnalyTime.ToString();
            tbIcFile.Text = System.IO.Path.GetFileNameWithoutExtension(d.IcFile);
            tbMtdFile.Text = System.IO.Path.GetFileNameWithoutExtension(d.MtdFile);
            // ToString on a null float? gives "", which ConvertToData reads back as null again.
            tbWeight.Text = d.Weight.ToString();
            tbDilute.Text = d.Dilute.ToString();
            tbConstantVolume.Text = d.ConstantVolume.ToString();
            // The print flag is copied straight from the entry into the check box.
            cboxPrint.Checked = d.Print;
            tbPrintStyle.Text = System.IO.Path.GetFileNameWithoutExtension(d.PrintStyle);
            tbBaseLine.Text = d.BaseLine;

            // Both options stay hidden without an attached instrument; the pump option shows only on style 0 instruments
            // with a pump, and the oven option only on style 1 instruments with GC.
            cboxAnalyTimeByPumpGradTime.Visible = d.ShowIsAnalyTimeSetByPumpGradTime && ctrlsForm.InsManage != null && ctrlsForm.InsManage.Instru.Style == 0 && ctrlsForm.InsManage.HasPump;
            cboxAnalyTimeByOvenRampTime.Visible = d.ShowIsAnalyTimeSetByOvenRampTime && ctrlsForm.InsManage != null && ctrlsForm.InsManage.Instru.Style == 1 && ctrlsForm.InsManage.HasGC;
        }

        /// <summary>
        /// Applies only to Start, Stop and Abandon in both button sets. Reset, Reset Status and
        /// Print Test are not affected, and TimerUpdate can later reset these from the sampling
        /// state.
        /// </summary>
        public override void InitOpeEnabled(bool canCtrl)
        {
            tsbtnAbandomInj.Enabled = tsbtnStopInj.Enabled = tsbtnStart.Enabled = btnStart.Enabled = btnStopInj.Enabled = btnAbandomInj.Enabled = canCtrl;
        }

        #region 定时刷新
        /// <summary>
        /// Called periodically. It copies the entry's status into the label, puts the run buttons
        /// in line with the sampling state and updates the edit locks.
        /// </summary>
        public override void TimerUpdate()
        {
            // A detached or hidden panel is not refreshed; it catches up on the first call after
            // it is shown again.
            if (this.Parent == null || !this.Parent.Visible)
                return;
            // When an instrument is attached, only the form that is its current sequence form
            // refreshes, so a second open panel does not overwrite shared status.
            if (ctrlsForm.InsManage != null && ctrlsForm != ctrlsForm.InsManage.CurrSeqForm)
                return;

            // Assumes ConvertToData or a load has already put one entry in SeqList; an empty list
            // throws here on every tick.
            SeqData d = (ucData as SeqUCData).SeqList[0];

            // The status text is copied on every tick, even when nothing else changes.
            lbStatusV.Text = d.StatusValue;

            // The buttons are rewritten only when their enabled state disagrees with the sampling
            // state, so an idle tick never touches the controls.
            if (tsbtnStopInj.Enabled == (!IsSampling && !IsBaseTest) || tsbtnStart.Enabled != (!IsSampling && !IsBaseTest))
            {
                // Stop and abandon are open only while a real sample runs; during a baseline test
                // all run buttons stay disabled, Start included.
                tsbtnAbandomInj.Enabled = btnAbandomInj.Enabled = tsbtnStopInj.Enabled = btnStopInj.Enabled = IsSampling && !IsBaseTest;
                // Example: sampling true and baseline false give a target of false for Start. If
                // Stop is disabled, the check above holds, so Stop and Abandon become enabled and
                // Start disabled. On the next tick neither condition holds and nothing is
                // rewritten.
                tsbtnStart.Enabled = btnStart.Enabled = !IsSampling && !IsBaseTest;
            }

            // Runs on every tick, so the field locks follow status changes made by the running
            // sequence without any extra call.
            UpdateSeqSetStatus();
        }
        #endregion

        #region 运行相关
        /// <summary>
        /// Asks once for the whole list whether to go on when any used, waiting entry has no IC
        /// file; returns false only if the operator declines.
        /// </summary>
        public override bool CheckIcFile()
        {
            // The list is read directly from the data object, so CheckIcFile must run after the
            // list exists. tsbtnStart_Click calls it before ConvertToData, so it checks the list
            // as it was before the page is read.
            List<SeqData> list = (ucData as SeqUCData).SeqList;
            bool b = false;
            for (int i = 0; i < list.Count; i++)
            {
                // Entries that are not in use or are not waiting are skipped, so an entry that has
                // already run never triggers the prompt.
                if (list[i].Use && list[i].Status == (int)SeqData.StatusList.Wait && list[i].IcFile == null)
                {
                    b = true;
                    break;
                }
            }
            // An empty list, or one where every used waiting entry has an IC file, returns true
            // without a prompt.
            if (b)
                if (MessageBox.Show(SzUtil.Lang.PS("未载入IC文件,是否继续进样?"), SzUtil.Lang.PS("提示"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return false;

            return true;
        }

        /// <summary>
        /// Checks every entry, can ask the operator to confirm, then hands the list to the first
        /// child control and starts entry 0 from the waiting state. Returns false when checks fail
        /// or the operator cancels; the audit entry is written only after a successful start.
        /// </summary>
        public override bool Start(bool fromExt)
        {
            try
            {
                SeqUCData ucData = this.ucData as SeqUCData;
                List<SeqData> seqDatas = ucData.SeqList;
                // CheckSequence may throw for any entry. A NoSeqException goes to NoSeqShow, any
                // other exception to a message box, and in both cases the child's Start is not
                // reached.
                for (int i = 0; i < seqDatas.Count; i++)
                {
                    (this.Ctrls[0] as IUCSequen).CheckSequence(seqDatas[i]);
                }

                // The prompt text comes from a per-language INI key; it applies only when
                // is_promp_before_sample is "1".
                if (isPrompBeforeSample && MessageBox.Show(msgPrompBeforeSample, SzUtil.Lang.PS("提示"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    log.Debug("用户取消运行");
                    return false;
                }

                (this.Ctrls[0] as IUCSequen).SeqList = seqDatas;

                // Only entry 0 is passed to the child's Start; in single mode it is the only
                // entry.
                SeqData seqData = seqDatas[0];

                log.Debug("单针运行：状态设置为等待（原状态为" + seqData.Status + "）");
                // Forces entry 0 back to waiting so that an entry already finished or stopped runs
                // again.
                seqData.Status = (int)SeqData.StatusList.Wait;
                (this.Ctrls[0] as IUCSequen).Start(seqData);
                // The audit text is the localised "start injection" label, with the
                // external-trigger note added only when fromExt is true.
                SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, SzUtil.Lang.PS("开始进样"), fromExt ? SzUtil.Lang.PS("外部触发") : "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name);
                return true;
            }
            catch (SelbeRo.Util.NoSeqException ex)
            {
                // For this exception the form's own NoSeqShow presents it instead of a plain
                // message box.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (this.ctrlsForm as SelbeRo.UserCtrls.WinSeqForm).NoSeqShow();

                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged, shown to the operator and reported to the caller as
                // false.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);

                return false;
            }
        }

        /// <summary>
        /// The audit entry is written before the stop call, so it is recorded even if stopping then
        /// throws. The mode argument is ignored and Inj is always used.
        /// </summary>
        public override void Stop(SelbeRo.Ctrl.Sampler.StopMode mode)
        {
            // The string is the localisation key for the audit text, so the audit record appears
            // in the current language.
            string msg = "结束针";
            SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, SzUtil.Lang.PS(msg), "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name);
            (this.Ctrls[0] as IUCSequen).Stop(true, SelbeRo.Ctrl.Sampler.StopMode.Inj);
        }

        /// <summary>
        /// Same as Stop but passes false, which sets it apart from an ordinary stop for the child
        /// control; the audit entry again comes first.
        /// </summary>
        public override void Abandom(SelbeRo.Ctrl.Sampler.StopMode mode)
        {
            // Uses the abandon key for the audit text; the child receives false where Stop passes
            // true.
            string msg = "放弃针";
            SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, SzUtil.Lang.PS(msg), "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name);
            (this.Ctrls[0] as IUCSequen).Stop(false, SelbeRo.Ctrl.Sampler.StopMode.Inj);
        }

        /// <summary>
        /// Locks or unlocks the page from the status of entry 0. TimerUpdate calls it on every
        /// tick, so the locks follow the running sequence.
        /// </summary>
        public void UpdateSeqSetStatus()
        {
            SeqData d = (ucData as SeqUCData).SeqList[0];
            // Sample fields can be edited only while the injection is waiting (Status 0); any
            // other status locks them.
            cboxAnalyTimeByPumpGradTime.Enabled = cboxAnalyTimeByOvenRampTime.Enabled = cboxPrint.Enabled = tbWeight.Enabled = tbVialNo.Enabled = tbPrintStyle.Enabled = tbMtdFile.Enabled = tbInjVolume.Enabled = tbIcFile.Enabled = tbFileName.Enabled = tbDilute.Enabled = tbBaseLine.Enabled = d.Status == (int)SeqData.StatusList.Wait;
            // Analysis time can be changed during a run (Status 1 or 4) only when it is typed by
            // hand, not taken from the pump gradient or oven ramp time.
            btnEditAnalyTime.Enabled = !d.IsAnalyTimeSetByPumpGradTime && !d.IsAnalyTimeSetByOvenRampTime && (d.Status == (int)SeqData.StatusList.Ready || d.Status == (int)SeqData.StatusList.Running);
        }
        #endregion

        #region 方法
        /// <summary>
        /// Spreads the visible controls over lenX pixels from startX, giving each the same width
        /// and a gap of width divided by ctrl_gap_rate, and keeps each control's Y.
        /// </summary>
        protected void UpdateLocation(Control[] controls, int startX, int lenX, float ctrl_gap_rate)
        {
            // Only visible controls take part in the layout, so a hidden abandon button lets the
            // rest spread across the full width.
            int c = 0;
            for (int i = 0; i < controls.Length; i++)
                if (controls[i].Visible)
                    c++;

            // Each of c visible controls gets width w and the c-1 gaps between them get w/rate, so
            // c*w + (c-1)*w/rate = lenX. Example: lenX=729, rate=9, c=6 gives width
            // 729*9/(54+5)=111 and split (729-666)/5=12.
            int width = (int)(lenX * ctrl_gap_rate / (c * ctrl_gap_rate + c - 1f));
            // With exactly one visible control this divides by c-1 = 0 and throws; with none, the
            // width line above already divides by zero.
            int split = (lenX - c * width) / (c - 1);

            int j = 0;
            int v = 0;
            for (int i = 0; i < controls.Length; i++)
            {
                if (!controls[i].Visible)
                    continue;
                // Every visible control gets the same computed width, whatever its designer width
                // was.
                controls[i].Width = width;
                // j and v always advance together, so the position is startX + k*(width+split) for
                // the k-th visible control; hidden controls take no slot.
                controls[i].Location = new System.Drawing.Point(startX + j * width + v * split, controls[i].Location.Y);
                j++;
                v++;
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Shared Validating handler. Boxes without a branch, such as the read-only file boxes,
        /// pass through unchanged.
        /// </summary>
        private void tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                TextBox tb = (sender as TextBox);
                if (tb == null)
                    return;

                // The entry is changed in place. tsbtnStart_Click replaces the list through
                // ConvertToData before starting, so a value reaches the run only through the text
                // it leaves in the box.
                SeqData d = (ucData as SeqUCData).SeqList[0];

                // o is another name for the same entry, so writes through it change d.
                SeqData o = d;

                string val = tb.Text;
                // Example for the analysis time: "3.14159" parses to 3.14159, is formatted as
                // "3.14" and parsed back to 3.14, which is both stored and written to the box.
                object back = null;
                // Each edited box is parsed into the shared entry and the parsed value written
                // back, so "05" becomes "5". A parse failure is reported and the entry keeps its
                // old value.
                if (tb == tbVialNo)
                    back = o.VialNo = int.Parse(val.ToString());
                else if (tb == tbAnalyTime)
                    back = o.AnalyTime = float.Parse(float.Parse(val).ToString("0.00"));
                else if (tb == tbInjVolume)
                    back = o.InjVolume = float.Parse(val);
                else if (tb == tbWeight)
                    back = o.Weight = val == null || val.Equals(string.Empty) ? (float?)null : float.Parse(val);
                else if (tb == tbDilute)
                    back = o.Dilute = val == null || val.Equals(string.Empty) ? (float?)null : float.Parse(val);
                else if (tb == tbConstantVolume)
                    back = o.ConstantVolume = val == null || val.Equals(string.Empty) ? (float?)null : float.Parse(val);

                // back stays null for boxes with no branch here and for empty optional fields, so
                // their text is left as typed.
                if (back != null)
                    tb.Text = back.ToString();
            }
            catch (Exception ex)
            {
                // e.Cancel is left false, so focus still leaves the box, and the rejected text
                // stays in it until it is edited again.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the picker for the read-only box that was clicked. On OK it sets the Text, Tag,
        /// tooltip and entry field together, so the four stay in step for ConvertToData and
        /// ConvertToPage.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txtBox = sender as TextBox;
                if (txtBox == null)
                    return;

                SeqData d = (ucData as SeqUCData).SeqList[0];
                if (txtBox == tbIcFile)
                {
                    // The dialog opens with the current IC method selected, or with none if the
                    // stored path is no longer in the project.
                    openIcDlg.SetCurrMethod(SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.IcFile));
                    if (openIcDlg.ShowDlg(EnumWinProjectMethodType.IC, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        WinProjectMethod[] winPrjMethod = openIcDlg.OpenProjectMethod;
                        // Multiple selection is not accepted for a single injection; the exception
                        // ends up in the message box below.
                        if (winPrjMethod.Length != 1)
                            throw new Exception(SzUtil.Lang.PS("请选择一个文件"));
                        // The box shows the bare name, and the Tag holds the method object whose
                        // full path ConvertToData stores.
                        tbIcFile.Text = winPrjMethod[0].FileName;
                        tbIcFile.Tag = winPrjMethod[0];
                        ttSeq.SetToolTip(tbIcFile, winPrjMethod[0].FileFullName);
                        d.IcFile = winPrjMethod[0].FileFullName;
                    }
                    // Runs even when the dialog is cancelled, so an IC reference that has
                    // disappeared from the project is cleared on the next click.
                    if (SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.IcFile) == null)
                    {
                        ttSeq.SetToolTip(tbIcFile, null);
                        tbIcFile.Tag = d.IcFile = null;
                        tbIcFile.Text = "";
                    }
                }
                else if (txtBox == tbMtdFile)
                {
                    // Swaps the update callback set in the constructor for the instrument's own
                    // callback before the method dialog opens.
                    openMtdDlg.OnUpdateMethodFile = ctrlsForm.InsManage.OnUpdateMethodFile;
                    openMtdDlg.SetCurrMethod(SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.MtdFile));
                    if (openMtdDlg.ShowDlg(EnumWinProjectMethodType.MTD, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        WinProjectMethod[] winPrjMethod = openMtdDlg.OpenProjectMethod;
                        if (winPrjMethod.Length != 1)
                            throw new Exception(SzUtil.Lang.PS("请选择一个文件"));
                        tbMtdFile.Text = winPrjMethod[0].FileName;
                        tbMtdFile.Tag = winPrjMethod[0];
                        ttSeq.SetToolTip(tbMtdFile, winPrjMethod[0].FileFullName);
                        d.MtdFile = winPrjMethod[0].FileFullName;
                    }
                    // Looks the method up through the instrument's project, unlike the IC check,
                    // which uses the form's project.
                    if (SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.InsManage.Project, d.MtdFile) == null)
                    {
                        ttSeq.SetToolTip(tbMtdFile, null);
                        tbMtdFile.Tag = d.MtdFile = null;
                        tbMtdFile.Text = "";
                    }
                }
                else if (txtBox == tbBaseLine)
                {
                    // The current baseline string is given to the dialog so that it opens with the
                    // existing selection.
                    seqBaseLineDlg = new SeqBaseLineDlg(ctrlsForm.InsManage, d.BaseLine);
                    if (seqBaseLineDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The returned baseline string goes unchanged into the text, Tag, tooltip
                        // and entry.
                        string s = seqBaseLineDlg.ReturnBaseLines;
                        tbBaseLine.Text = s;
                        tbBaseLine.Tag = s;
                        ttSeq.SetToolTip(tbBaseLine, s);
                        d.BaseLine = s;
                    }
                }
                else if (txtBox == tbFileName)
                {
                    // With the overlap alert off, choosing a name that already exists gives no
                    // warning from this dialog.
                    saveNameDlg.IsOverlapAlert = false;
                    saveNameDlg.MultiSelect = true;
                    WinProjectMethod wpm = tbFileName.Tag as WinProjectMethod;
                    // Reloads the group by Id so that a renamed or moved group gives the dialog
                    // its current path.
                    if (wpm != null && wpm.MethodGroup != null)
                        wpm.MethodGroup = SysConfig.ProjectManage.GetProjectMethodGroup(wpm.MethodGroup.Id);
                    saveNameDlg.SetCurrMethod(wpm);
                    if (saveNameDlg.ShowDlg(EnumWinProjectMethodType.CDF, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        WinProjectMethodGroup wpmg = saveNameDlg.SaveProjectMethod.MethodGroup;
                        // Example: group path "Results\" and name "run1" give "Results\run1.CDF".
                        // Without a group the full name is just "run1.CDF".
                        string groupPath = wpmg == null ? "" : wpmg.GroupPath;
                        string fileFullName = saveNameDlg.SaveProjectMethod == null ? null : groupPath + saveNameDlg.SaveProjectMethod.FileName + ".CDF";
                        tbFileName.Text = saveNameDlg.SaveProjectMethod.FileName;
                        tbFileName.Tag = saveNameDlg.SaveProjectMethod;
                        ttSeq.SetToolTip(tbFileName, fileFullName);
                        d.FileFullName = fileFullName;
                    }

                    // The Tag is read again because the dialog may have replaced it with the new
                    // choice.
                    wpm = tbFileName.Tag as WinProjectMethod;
                    // Clears the result name when its group has been deleted since it was chosen.
                    if (wpm != null && wpm.MethodGroup != null && SysConfig.ProjectManage.GetProjectMethodGroup(wpm.MethodGroup.Id) == null)
                    {
                        ttSeq.SetToolTip(tbFileName, null);
                        tbFileName.Tag = d.FileFullName = null;
                        tbFileName.Text = "";
                    }
                }
                else if (txtBox == tbPrintStyle)
                {
                    if(openPrintStyleDlg.ShowDialog() ==  DialogResult.OK){
                        // The dialog returns a full path, which is kept in the Tag and entry,
                        // while the box shows only the name.
                        string fileName = openPrintStyleDlg.FileName;
                        tbPrintStyle.Tag = d.PrintStyle =  fileName;
                        ttSeq.SetToolTip(tbPrintStyle, fileName);

						tbPrintStyle.Text = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    }

                    // A style file deleted from disk is cleared even when the dialog was
                    // cancelled.
                    if (d.PrintStyle != null && !System.IO.File.Exists(d.PrintStyle))
                    {
                        ttSeq.SetToolTip(tbPrintStyle, null);
						tbPrintStyle.Tag = d.PrintStyle = null;
                        tbPrintStyle.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        private void tsbtnResetStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the status changes, so Start, which also forces waiting, is the usual path;
                // this lets the fields be edited again without running.
                SeqData d = (ucData as SeqUCData).SeqList[0];
                // Only puts the entry back to waiting; the fields keep their values.
                d.Status = (int)SeqData.StatusList.Wait;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void tsbtnReset_Click(object sender, EventArgs e)
        {
            try
            {
                SeqData d = (ucData as SeqUCData).SeqList[0];
                // Reset works only while waiting; it restores defaults but keeps the vial number
                // and result file name.
                if (d.Status == (int)SeqData.StatusList.Wait)
                {
                    // Vial number and result path are saved before Default clears them and are put
                    // back afterwards.
                    int vialNo = d.VialNo;
                    string fileFullName = d.FileFullName;
                    d.Default();
                    d.VialNo = vialNo;
                    d.FileFullName = fileFullName;
                    // Redisplays the defaulted entry, which also rebuilds the Tag objects from the
                    // restored paths.
                    ConvertToPage();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        private void tsbtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The readiness check comes before the IC prompt and ConvertToData, so an
                // instrument that is not ready throws before any page values are parsed.
                ctrlsForm.InsManage.CheckReadyToSampleOrBase();
                // A declined IC prompt returns quietly, without reading the page or starting
                // anything.
                if (CheckIcFile())
                {
                    // ConvertToData builds a new SeqData from the page, so the entry Start runs is
                    // a new object. Fields not shown on the page, such as the status, are not
                    // carried over from the old entry.
                    ConvertToData();
                    Start(false);
                }
            }
            catch (SelbeRo.Util.NoSeqException ex)
            {
                // Start handles its own NoSeqException, so one caught here comes from the earlier
                // readiness or IC checks. It is only logged, with no message box.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 结束针
        /// </summary>
        private void tsbtnStopInj_Click(object sender, EventArgs e)
        {
            try
            {
                // The debug line records the operator's click before Stop writes its audit entry.
                log.Debug("用户点击StopInj");
                Stop(SelbeRo.Ctrl.Sampler.StopMode.Inj);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 放弃针
        /// </summary>
        private void tsbtnAbandomInj_Click(object sender, EventArgs e)
        {
            try
            {
                // The mode passed here is not used by Abandom, which always stops the injection.
                Abandom(SelbeRo.Ctrl.Sampler.StopMode.Inj);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 打印测试
        /// </summary>
        private void tsbtnPrintTest_Click(object sender, EventArgs e)
        {
            try
            {

                // Builds a chromatogram object from the fixed print test file, so no run result is
                // needed for the test page.
                GalraLia.CdfChromFile chrom = new GalraLia.CdfChromFile(null, false, null, null, SzUtil.Constant.FILE_PRINT_TEST, SzUtil.Constant.FILE_PRINT_TEST, 0);
                // The signature image is added only if the user's signature file exists; otherwise
                // the test page prints without one.
                Image signImg = System.IO.File.Exists(SzUtil.Constant.USER_FILE_DIR_SIGN + ctrlsForm.User.Signature) ? Image.FromFile(SzUtil.Constant.USER_FILE_DIR_SIGN + ctrlsForm.User.Signature) : null;
                // Prints the test chromatogram with the user's name and optional signature image.
                new GalraLia.CDFUtil().ChromOutput(chrom, ctrlsForm.User.UserName, signImg, null);
                // The confirmation appears after output returns; whether paper actually came out
                // is left to the operator.
                MessageBox.Show(SzUtil.Lang.PS("打印结束,请检查打印机"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (ctrlsForm.InsManage != null)
                    ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 编辑分析时间
        /// </summary>
        private void btnEditAnalyTime_Click(object sender, EventArgs e)
        {
            // Uses the same two-decimal rounding as validation, and sends the value straight to
            // the running sequence without storing it in the entry.
            try
            {
                // Bad text in the box throws here and is shown in the message box, and the running
                // sequence is left unchanged.
                float newAnalyTime = float.Parse(float.Parse(tbAnalyTime.Text).ToString("0.00"));
                (this.Ctrls[0] as IUCSequen).UpdateAnalyTime(newAnalyTime);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #region 右键菜单
        /// <summary>
        /// SourceControl is the box the context menu was opened on. Only the IC, MTD and print
        /// style boxes carry cmsFile, so these three branches cover all cases.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txtBox = cmsFile.SourceControl as TextBox;
                if (txtBox == null)
                    return;

                SeqData d = (ucData as SeqUCData).SeqList[0];

                if (txtBox == tbIcFile)
                {
                    // InsManage is used without a null check; the constructor shows New only when
                    // an instrument is attached.
                    SelbeRo.UserCtrls.WinCtrlsForm icForm = ctrlsForm.InsManage.NewCtrlsForm(null) as SelbeRo.UserCtrls.WinCtrlsForm;
                    if (icForm.ShowDialog() == DialogResult.OK)
                    {
                        WinProjectMethod prjMethod = icForm.FileMethod;
                        tbIcFile.Tag = prjMethod;
                        ttSeq.SetToolTip(tbIcFile, prjMethod.FileFullName);
                        tbIcFile.Text = prjMethod.FileName;
                        //更新ic文件的路径
                        d.IcFile = prjMethod.FileFullName;
                    }
                }
                else if (txtBox == tbMtdFile)
                {
                    // For MTD, New only opens the chromatogram window; the entry and the box are
                    // not changed.
                    SelbeRo.Common.MyChrom myChrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as SelbeRo.Common.MyChrom;
                    myChrom.Show();
                }
                else if (txtBox == tbPrintStyle)
                {
                    SelbeRo.Common.MyChrom myChrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as SelbeRo.Common.MyChrom;
                    string  fileName = null;
                    // fileName starts as null and is filled in by the dialog through the ref
                    // parameter; it is used only on OK.
                    DialogResult dr = myChrom.ShowPrintStyleDialog(ref fileName);
                    if (dr == DialogResult.OK)
                    {
                        tbPrintStyle.Tag = fileName;
                        ttSeq.SetToolTip(tbPrintStyle, fileName);
                        tbPrintStyle.Text = System.IO.Path.GetFileNameWithoutExtension(fileName);
						
						d.PrintStyle = fileName;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the existing file for the box the menu came from. A stored IC or MTD reference
        /// missing from the project is cleared instead of opened.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txtBox = cmsFile.SourceControl as TextBox;
                if (txtBox == null)
                    return;

                SeqData d = (ucData as SeqUCData).SeqList[0];

                if (txtBox == tbIcFile)//编辑ic文件
                {
                    // The method is looked up in the form's project by the stored full path.
                    WinProjectMethod prjMethod = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.IcFile);
                    // An IC reference that is no longer in the project is cleared instead of
                    // opened.
                    if (prjMethod == null)
                    {
                        d.IcFile = null;
                        tbIcFile.Text = null;
                        tbIcFile.Tag = null;
                        ttSeq.SetToolTip(tbIcFile, null);
                        return;
                    }
                    // Without an attached instrument the editor is built from the configuration,
                    // so IC files can still be edited offline.
                    SelbeRo.UserCtrls.WinCtrlsForm icForm = ctrlsForm.InsManage != null ?
                        ctrlsForm.InsManage.NewCtrlsForm(prjMethod) as SelbeRo.UserCtrls.WinCtrlsForm :
                        SysConfig.ConfigManage.NewCtrlsForm(prjMethod, ctrlsForm.Project, ctrlsForm.User, null) as SelbeRo.UserCtrls.WinCtrlsForm;
                    if (icForm.ShowDialog() == DialogResult.OK)
                    {
                        // The editor may return a different method object, so the text, Tag and
                        // entry all take its name and path.
                        prjMethod = icForm.FileMethod;
                        string fileFullName = prjMethod.FileFullName;
                        tbIcFile.Tag = prjMethod;
                        ttSeq.SetToolTip(tbIcFile, fileFullName);
                        tbIcFile.Text = prjMethod.FileName;
                        //更新ic文件的路径
                        d.IcFile = prjMethod.FileFullName;
                    }
                }
                else if (txtBox == tbMtdFile)
                {
                    WinProjectMethod prjMethod = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, d.MtdFile);
                    if (prjMethod == null)
                    {
                        d.MtdFile = null;
                        tbMtdFile.Text = null;
                        tbMtdFile.Tag = null;
                        ttSeq.SetToolTip(tbMtdFile, null);
                        return;
                    }

                    SelbeRo.Common.MyChrom myChrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as SelbeRo.Common.MyChrom;
                    // The method path is the folder for its type, then its relative path, then the
                    // type as the extension.
                    string methodFile = SysConfig.ProjectManage.GetFileDirByType(prjMethod.Type) + prjMethod.FilePath + "." + prjMethod.Type;
                    // Opens the chromatogram window on that method file; the entry keeps its MTD
                    // path.
                    myChrom.Show(methodFile);
                }
                else if (txtBox == tbPrintStyle)
                {
                    SelbeRo.Common.MyChrom myChrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as SelbeRo.Common.MyChrom;
                    // The Tag holds the full style path. A missing or deleted file leaves the menu
                    // doing nothing.
                    String fileName = (string)tbPrintStyle.Tag;
                    if (fileName == null || !System.IO.File.Exists(fileName))
                        return;
                        
                    DialogResult dr = myChrom.ShowPrintStyleDialog(ref fileName);
                    if (dr == DialogResult.OK)
                    {
                        tbPrintStyle.Tag = fileName;
                        ttSeq.SetToolTip(tbPrintStyle, null);
                        tbPrintStyle.Text = System.IO.Path.GetFileNameWithoutExtension(fileName);
                        d.PrintStyle = fileName;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Runs when the control first loads. By then the constructor has already hidden the
        /// abandon button if so configured, so the layout sees the final visibility.
        /// </summary>
        private void SeqOneUC_Load(object sender, EventArgs e)
        {
            // The array order is the left-to-right order. With all six visible, gbSeqOne at X 54
            // and 729 wide gives width 111, gap 12 and left edges 54, 177, 300, 423, 546 and 669.
            // With abandon hidden it gives width 133, gap 16 and left edges 54, 203, 352, 501 and
            // 650.
            Control[] controls = { btnPrintTest, btnReset, btnResetStatus, btnStart, btnStopInj ,btnAbandomInj};
            // Lays out the bottom button row across the width of the group box with a 9:1
            // width-to-gap ratio.
            UpdateLocation(controls, gbSeqOne.Location.X, gbSeqOne.Width, 9);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// The designer hides this toolbar, but its buttons still take the same enabled states and
        /// texts as the visible buttons.
        /// </summary>
        protected System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton tsbtnReset;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected System.Windows.Forms.ToolStripButton tsbtnStart;
        protected System.Windows.Forms.ToolStripButton tsbtnStopInj;
        protected System.Windows.Forms.ToolStripButton tsbtnAbandomInj;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        protected System.Windows.Forms.ToolStripButton tsbtnPrintTest;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbStatusV;
        /// <summary>
        /// Chooses .sty print style files. Its filter and folder are set in the constructor, and
        /// tb_Click shows it.
        /// </summary>
        protected System.Windows.Forms.OpenFileDialog openPrintStyleDlg;
        /// <summary>
        /// Context menu shared by the IC, MTD and print style boxes; its handlers branch on
        /// SourceControl.
        /// </summary>
        protected System.Windows.Forms.ContextMenuStrip cmsFile;
        protected System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        /// <summary>
        /// Holds every sample field, so disabling it locks them all at once.
        /// </summary>
        private System.Windows.Forms.GroupBox gbSeqOne;
        private System.Windows.Forms.TextBox tbBaseLine;
        private System.Windows.Forms.CheckBox cboxAnalyTimeByPumpGradTime;
        private System.Windows.Forms.TextBox tbDilute;
        private System.Windows.Forms.CheckBox cboxPrint;
        private System.Windows.Forms.TextBox tbWeight;
        private System.Windows.Forms.Label lbPrintStyle;
        private System.Windows.Forms.TextBox tbAnalyTime;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.TextBox tbInjVolume;
        private System.Windows.Forms.Label lbIcFile;
        private System.Windows.Forms.TextBox tbVialNo;
        private System.Windows.Forms.Label lbMtdFile;
        private System.Windows.Forms.TextBox tbMtdFile;
        private System.Windows.Forms.Label lbVialNo;
        private System.Windows.Forms.TextBox tbIcFile;
        private System.Windows.Forms.Label lbInjVolume;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Label lbWeight;
        private System.Windows.Forms.TextBox tbPrintStyle;
        private System.Windows.Forms.Label lbDilute;
        private System.Windows.Forms.Label lbAnalyTime;
        private System.Windows.Forms.Label lbBaseLine;
        /// <summary>
        /// Shared tooltip that shows full paths for the file boxes. Handlers clear a tooltip by
        /// setting null.
        /// </summary>
        private System.Windows.Forms.ToolTip ttSeq;
        private System.Windows.Forms.Button btnEditAnalyTime;
        private System.Windows.Forms.ToolStripButton tsbtnResetStatus;
        private System.Windows.Forms.Button btnResetStatus;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStopInj;
        private System.Windows.Forms.Button btnAbandomInj;
        private System.Windows.Forms.Button btnPrintTest;
        private System.Windows.Forms.TextBox tbConstantVolume;
        private System.Windows.Forms.Label lbConstantVolume;
        private System.Windows.Forms.CheckBox cboxAnalyTimeByOvenRampTime;

        /// <summary>
        /// Container for the menu and tooltip components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The constructor runs afterwards and overrides the
        /// texts and toolbar images set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeqOneUC));
            this.openPrintStyleDlg = new System.Windows.Forms.OpenFileDialog();
            this.cmsFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ttSeq = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnResetStatus = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnStart = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStopInj = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAbandomInj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnPrintTest = new System.Windows.Forms.ToolStripButton();
            this.lbStatusV = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.gbSeqOne = new System.Windows.Forms.GroupBox();
            this.tbBaseLine = new System.Windows.Forms.TextBox();
            this.btnEditAnalyTime = new System.Windows.Forms.Button();
            this.cboxAnalyTimeByPumpGradTime = new System.Windows.Forms.CheckBox();
            this.tbConstantVolume = new System.Windows.Forms.TextBox();
            this.tbDilute = new System.Windows.Forms.TextBox();
            this.cboxPrint = new System.Windows.Forms.CheckBox();
            this.tbWeight = new System.Windows.Forms.TextBox();
            this.lbPrintStyle = new System.Windows.Forms.Label();
            this.tbAnalyTime = new System.Windows.Forms.TextBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.tbInjVolume = new System.Windows.Forms.TextBox();
            this.lbIcFile = new System.Windows.Forms.Label();
            this.lbConstantVolume = new System.Windows.Forms.Label();
            this.lbBaseLine = new System.Windows.Forms.Label();
            this.tbVialNo = new System.Windows.Forms.TextBox();
            this.lbMtdFile = new System.Windows.Forms.Label();
            this.tbMtdFile = new System.Windows.Forms.TextBox();
            this.lbVialNo = new System.Windows.Forms.Label();
            this.tbIcFile = new System.Windows.Forms.TextBox();
            this.lbInjVolume = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.lbWeight = new System.Windows.Forms.Label();
            this.tbPrintStyle = new System.Windows.Forms.TextBox();
            this.lbDilute = new System.Windows.Forms.Label();
            this.lbAnalyTime = new System.Windows.Forms.Label();
            this.btnResetStatus = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStopInj = new System.Windows.Forms.Button();
            this.btnAbandomInj = new System.Windows.Forms.Button();
            this.btnPrintTest = new System.Windows.Forms.Button();
            this.cboxAnalyTimeByOvenRampTime = new System.Windows.Forms.CheckBox();
            this.cmsFile.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.gbSeqOne.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsFile
            // 
            this.cmsFile.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem});
            this.cmsFile.Name = "cmsFile";
            this.cmsFile.Size = new System.Drawing.Size(112, 52);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(111, 24);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(111, 24);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnResetStatus,
            this.tsbtnReset,
            this.toolStripSeparator3,
            this.tsbtnStart,
            this.tsbtnStopInj,
            this.tsbtnAbandomInj,
            this.toolStripSeparator4,
            this.tsbtnPrintTest});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(864, 27);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "tsMenu";
            this.toolStrip1.Visible = false;
            // 
            // tsbtnResetStatus
            // 
            this.tsbtnResetStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnResetStatus.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnResetStatus.Image")));
            this.tsbtnResetStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnResetStatus.Name = "tsbtnResetStatus";
            this.tsbtnResetStatus.Size = new System.Drawing.Size(24, 24);
            this.tsbtnResetStatus.Text = "ResetStatus";
            this.tsbtnResetStatus.Click += new System.EventHandler(this.tsbtnResetStatus_Click);
            // 
            // tsbtnReset
            // 
            this.tsbtnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnReset.Image")));
            this.tsbtnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReset.Name = "tsbtnReset";
            this.tsbtnReset.Size = new System.Drawing.Size(24, 24);
            this.tsbtnReset.Text = "Reset";
            this.tsbtnReset.Click += new System.EventHandler(this.tsbtnReset_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbtnStart
            // 
            this.tsbtnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnStart.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnStart.Image")));
            this.tsbtnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnStart.Name = "tsbtnStart";
            this.tsbtnStart.Size = new System.Drawing.Size(24, 24);
            this.tsbtnStart.Text = "Start";
            this.tsbtnStart.Click += new System.EventHandler(this.tsbtnStart_Click);
            // 
            // tsbtnStopInj
            // 
            this.tsbtnStopInj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnStopInj.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnStopInj.Image")));
            this.tsbtnStopInj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnStopInj.Name = "tsbtnStopInj";
            this.tsbtnStopInj.Size = new System.Drawing.Size(24, 24);
            this.tsbtnStopInj.Text = "StopInj";
            this.tsbtnStopInj.Click += new System.EventHandler(this.tsbtnStopInj_Click);
            // 
            // tsbtnAbandomInj
            // 
            this.tsbtnAbandomInj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAbandomInj.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbandomInj.Image")));
            this.tsbtnAbandomInj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbandomInj.Name = "tsbtnAbandomInj";
            this.tsbtnAbandomInj.Size = new System.Drawing.Size(24, 24);
            this.tsbtnAbandomInj.Text = "AbandomInj";
            this.tsbtnAbandomInj.Click += new System.EventHandler(this.tsbtnAbandomInj_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbtnPrintTest
            // 
            this.tsbtnPrintTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPrintTest.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPrintTest.Image")));
            this.tsbtnPrintTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrintTest.Name = "tsbtnPrintTest";
            this.tsbtnPrintTest.Size = new System.Drawing.Size(24, 24);
            this.tsbtnPrintTest.Text = "PrintTest";
            this.tsbtnPrintTest.Click += new System.EventHandler(this.tsbtnPrintTest_Click);
            // 
            // lbStatusV
            // 
            this.lbStatusV.AutoSize = true;
            this.lbStatusV.Location = new System.Drawing.Point(176, 23);
            this.lbStatusV.Name = "lbStatusV";
            this.lbStatusV.Size = new System.Drawing.Size(63, 15);
            this.lbStatusV.TabIndex = 1;
            this.lbStatusV.Text = "StatusV";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(75, 22);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(55, 15);
            this.lbStatus.TabIndex = 1;
            this.lbStatus.Text = "Status";
            // 
            // gbSeqOne
            // 
            this.gbSeqOne.Controls.Add(this.tbBaseLine);
            this.gbSeqOne.Controls.Add(this.btnEditAnalyTime);
            this.gbSeqOne.Controls.Add(this.cboxAnalyTimeByOvenRampTime);
            this.gbSeqOne.Controls.Add(this.cboxAnalyTimeByPumpGradTime);
            this.gbSeqOne.Controls.Add(this.tbConstantVolume);
            this.gbSeqOne.Controls.Add(this.tbDilute);
            this.gbSeqOne.Controls.Add(this.cboxPrint);
            this.gbSeqOne.Controls.Add(this.tbWeight);
            this.gbSeqOne.Controls.Add(this.lbPrintStyle);
            this.gbSeqOne.Controls.Add(this.tbAnalyTime);
            this.gbSeqOne.Controls.Add(this.lbFileName);
            this.gbSeqOne.Controls.Add(this.tbInjVolume);
            this.gbSeqOne.Controls.Add(this.lbIcFile);
            this.gbSeqOne.Controls.Add(this.lbConstantVolume);
            this.gbSeqOne.Controls.Add(this.lbBaseLine);
            this.gbSeqOne.Controls.Add(this.tbVialNo);
            this.gbSeqOne.Controls.Add(this.lbMtdFile);
            this.gbSeqOne.Controls.Add(this.tbMtdFile);
            this.gbSeqOne.Controls.Add(this.lbVialNo);
            this.gbSeqOne.Controls.Add(this.tbIcFile);
            this.gbSeqOne.Controls.Add(this.lbInjVolume);
            this.gbSeqOne.Controls.Add(this.tbFileName);
            this.gbSeqOne.Controls.Add(this.lbWeight);
            this.gbSeqOne.Controls.Add(this.tbPrintStyle);
            this.gbSeqOne.Controls.Add(this.lbDilute);
            this.gbSeqOne.Controls.Add(this.lbAnalyTime);
            this.gbSeqOne.Location = new System.Drawing.Point(54, 48);
            this.gbSeqOne.Name = "gbSeqOne";
            this.gbSeqOne.Size = new System.Drawing.Size(729, 292);
            this.gbSeqOne.TabIndex = 5;
            this.gbSeqOne.TabStop = false;
            // 
            // tbBaseLine
            // 
            this.tbBaseLine.Location = new System.Drawing.Point(504, 237);
            this.tbBaseLine.Name = "tbBaseLine";
            this.tbBaseLine.ReadOnly = true;
            this.tbBaseLine.Size = new System.Drawing.Size(192, 25);
            this.tbBaseLine.TabIndex = 27;
            this.tbBaseLine.Click += new System.EventHandler(this.tb_Click);
            this.tbBaseLine.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // btnEditAnalyTime
            // 
            this.btnEditAnalyTime.Location = new System.Drawing.Point(631, 62);
            this.btnEditAnalyTime.Name = "btnEditAnalyTime";
            this.btnEditAnalyTime.Size = new System.Drawing.Size(64, 31);
            this.btnEditAnalyTime.TabIndex = 28;
            this.btnEditAnalyTime.Text = "Edit";
            this.btnEditAnalyTime.UseVisualStyleBackColor = true;
            this.btnEditAnalyTime.Click += new System.EventHandler(this.btnEditAnalyTime_Click);
            // 
            // cboxAnalyTimeByPumpGradTime
            // 
            this.cboxAnalyTimeByPumpGradTime.AutoSize = true;
            this.cboxAnalyTimeByPumpGradTime.Location = new System.Drawing.Point(148, 24);
            this.cboxAnalyTimeByPumpGradTime.Name = "cboxAnalyTimeByPumpGradTime";
            this.cboxAnalyTimeByPumpGradTime.Size = new System.Drawing.Size(213, 19);
            this.cboxAnalyTimeByPumpGradTime.TabIndex = 7;
            this.cboxAnalyTimeByPumpGradTime.Text = "AnalyTimeByPumpGradTime";
            this.cboxAnalyTimeByPumpGradTime.UseVisualStyleBackColor = true;
            // 
            // tbConstantVolume
            // 
            this.tbConstantVolume.Location = new System.Drawing.Point(504, 200);
            this.tbConstantVolume.Name = "tbConstantVolume";
            this.tbConstantVolume.Size = new System.Drawing.Size(192, 25);
            this.tbConstantVolume.TabIndex = 25;
            this.tbConstantVolume.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // tbDilute
            // 
            this.tbDilute.Location = new System.Drawing.Point(504, 166);
            this.tbDilute.Name = "tbDilute";
            this.tbDilute.Size = new System.Drawing.Size(192, 25);
            this.tbDilute.TabIndex = 25;
            this.tbDilute.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // cboxPrint
            // 
            this.cboxPrint.AutoSize = true;
            this.cboxPrint.Location = new System.Drawing.Point(25, 29);
            this.cboxPrint.Name = "cboxPrint";
            this.cboxPrint.Size = new System.Drawing.Size(69, 19);
            this.cboxPrint.TabIndex = 6;
            this.cboxPrint.Text = "Print";
            this.cboxPrint.UseVisualStyleBackColor = true;
            // 
            // tbWeight
            // 
            this.tbWeight.Location = new System.Drawing.Point(504, 132);
            this.tbWeight.Name = "tbWeight";
            this.tbWeight.Size = new System.Drawing.Size(192, 25);
            this.tbWeight.TabIndex = 24;
            this.tbWeight.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbPrintStyle
            // 
            this.lbPrintStyle.AutoSize = true;
            this.lbPrintStyle.Location = new System.Drawing.Point(25, 67);
            this.lbPrintStyle.Name = "lbPrintStyle";
            this.lbPrintStyle.Size = new System.Drawing.Size(87, 15);
            this.lbPrintStyle.TabIndex = 8;
            this.lbPrintStyle.Text = "PrintStyle";
            // 
            // tbAnalyTime
            // 
            this.tbAnalyTime.Location = new System.Drawing.Point(504, 64);
            this.tbAnalyTime.Name = "tbAnalyTime";
            this.tbAnalyTime.Size = new System.Drawing.Size(121, 25);
            this.tbAnalyTime.TabIndex = 23;
            this.tbAnalyTime.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(25, 103);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(71, 15);
            this.lbFileName.TabIndex = 9;
            this.lbFileName.Text = "FileName";
            // 
            // tbInjVolume
            // 
            this.tbInjVolume.Location = new System.Drawing.Point(504, 100);
            this.tbInjVolume.Name = "tbInjVolume";
            this.tbInjVolume.Size = new System.Drawing.Size(192, 25);
            this.tbInjVolume.TabIndex = 22;
            this.tbInjVolume.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbIcFile
            // 
            this.lbIcFile.AutoSize = true;
            this.lbIcFile.Location = new System.Drawing.Point(25, 135);
            this.lbIcFile.Name = "lbIcFile";
            this.lbIcFile.Size = new System.Drawing.Size(63, 15);
            this.lbIcFile.TabIndex = 10;
            this.lbIcFile.Text = "IC File";
            // 
            // lbConstantVolume
            // 
            this.lbConstantVolume.AutoSize = true;
            this.lbConstantVolume.Location = new System.Drawing.Point(363, 204);
            this.lbConstantVolume.Name = "lbConstantVolume";
            this.lbConstantVolume.Size = new System.Drawing.Size(119, 15);
            this.lbConstantVolume.TabIndex = 15;
            this.lbConstantVolume.Text = "ConstantVolume";
            // 
            // lbBaseLine
            // 
            this.lbBaseLine.AutoSize = true;
            this.lbBaseLine.Location = new System.Drawing.Point(363, 240);
            this.lbBaseLine.Name = "lbBaseLine";
            this.lbBaseLine.Size = new System.Drawing.Size(71, 15);
            this.lbBaseLine.TabIndex = 16;
            this.lbBaseLine.Text = "BaseLine";
            // 
            // tbVialNo
            // 
            this.tbVialNo.Location = new System.Drawing.Point(129, 200);
            this.tbVialNo.Name = "tbVialNo";
            this.tbVialNo.Size = new System.Drawing.Size(192, 25);
            this.tbVialNo.TabIndex = 21;
            this.tbVialNo.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbMtdFile
            // 
            this.lbMtdFile.AutoSize = true;
            this.lbMtdFile.Location = new System.Drawing.Point(25, 167);
            this.lbMtdFile.Name = "lbMtdFile";
            this.lbMtdFile.Size = new System.Drawing.Size(71, 15);
            this.lbMtdFile.TabIndex = 11;
            this.lbMtdFile.Text = "MTD File";
            // 
            // tbMtdFile
            // 
            this.tbMtdFile.ContextMenuStrip = this.cmsFile;
            this.tbMtdFile.Location = new System.Drawing.Point(129, 167);
            this.tbMtdFile.Name = "tbMtdFile";
            this.tbMtdFile.ReadOnly = true;
            this.tbMtdFile.Size = new System.Drawing.Size(192, 25);
            this.tbMtdFile.TabIndex = 20;
            this.tbMtdFile.Click += new System.EventHandler(this.tb_Click);
            this.tbMtdFile.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbVialNo
            // 
            this.lbVialNo.AutoSize = true;
            this.lbVialNo.Location = new System.Drawing.Point(25, 200);
            this.lbVialNo.Name = "lbVialNo";
            this.lbVialNo.Size = new System.Drawing.Size(55, 15);
            this.lbVialNo.TabIndex = 12;
            this.lbVialNo.Text = "VialNo";
            // 
            // tbIcFile
            // 
            this.tbIcFile.ContextMenuStrip = this.cmsFile;
            this.tbIcFile.Location = new System.Drawing.Point(129, 132);
            this.tbIcFile.Name = "tbIcFile";
            this.tbIcFile.ReadOnly = true;
            this.tbIcFile.Size = new System.Drawing.Size(192, 25);
            this.tbIcFile.TabIndex = 19;
            this.tbIcFile.Click += new System.EventHandler(this.tb_Click);
            this.tbIcFile.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbInjVolume
            // 
            this.lbInjVolume.AutoSize = true;
            this.lbInjVolume.Location = new System.Drawing.Point(363, 103);
            this.lbInjVolume.Name = "lbInjVolume";
            this.lbInjVolume.Size = new System.Drawing.Size(79, 15);
            this.lbInjVolume.TabIndex = 13;
            this.lbInjVolume.Text = "InjVolume";
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(129, 100);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ReadOnly = true;
            this.tbFileName.Size = new System.Drawing.Size(192, 25);
            this.tbFileName.TabIndex = 18;
            this.tbFileName.Click += new System.EventHandler(this.tb_Click);
            this.tbFileName.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbWeight
            // 
            this.lbWeight.AutoSize = true;
            this.lbWeight.Location = new System.Drawing.Point(363, 137);
            this.lbWeight.Name = "lbWeight";
            this.lbWeight.Size = new System.Drawing.Size(55, 15);
            this.lbWeight.TabIndex = 14;
            this.lbWeight.Text = "Weight";
            // 
            // tbPrintStyle
            // 
            this.tbPrintStyle.ContextMenuStrip = this.cmsFile;
            this.tbPrintStyle.Location = new System.Drawing.Point(129, 64);
            this.tbPrintStyle.Name = "tbPrintStyle";
            this.tbPrintStyle.ReadOnly = true;
            this.tbPrintStyle.Size = new System.Drawing.Size(192, 25);
            this.tbPrintStyle.TabIndex = 26;
            this.tbPrintStyle.Click += new System.EventHandler(this.tb_Click);
            this.tbPrintStyle.Validating += new System.ComponentModel.CancelEventHandler(this.tb_Validating);
            // 
            // lbDilute
            // 
            this.lbDilute.AutoSize = true;
            this.lbDilute.Location = new System.Drawing.Point(363, 169);
            this.lbDilute.Name = "lbDilute";
            this.lbDilute.Size = new System.Drawing.Size(55, 15);
            this.lbDilute.TabIndex = 15;
            this.lbDilute.Text = "Dilute";
            // 
            // lbAnalyTime
            // 
            this.lbAnalyTime.AutoSize = true;
            this.lbAnalyTime.Location = new System.Drawing.Point(363, 73);
            this.lbAnalyTime.Name = "lbAnalyTime";
            this.lbAnalyTime.Size = new System.Drawing.Size(79, 15);
            this.lbAnalyTime.TabIndex = 17;
            this.lbAnalyTime.Text = "AnalyTime";
            // 
            // btnResetStatus
            // 
            this.btnResetStatus.Location = new System.Drawing.Point(173, 364);
            this.btnResetStatus.Name = "btnResetStatus";
            this.btnResetStatus.Size = new System.Drawing.Size(117, 40);
            this.btnResetStatus.TabIndex = 6;
            this.btnResetStatus.Text = "ResetStatus";
            this.btnResetStatus.UseVisualStyleBackColor = true;
            this.btnResetStatus.Click += new System.EventHandler(this.tsbtnResetStatus_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(315, 364);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(100, 40);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.tsbtnReset_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(440, 364);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 40);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.tsbtnStart_Click);
            // 
            // btnStopInj
            // 
            this.btnStopInj.Location = new System.Drawing.Point(565, 364);
            this.btnStopInj.Name = "btnStopInj";
            this.btnStopInj.Size = new System.Drawing.Size(100, 40);
            this.btnStopInj.TabIndex = 6;
            this.btnStopInj.Text = "StopInj";
            this.btnStopInj.UseVisualStyleBackColor = true;
            this.btnStopInj.Click += new System.EventHandler(this.tsbtnStopInj_Click);
            // 
            // btnAbandomInj
            // 
            this.btnAbandomInj.Location = new System.Drawing.Point(690, 364);
            this.btnAbandomInj.Name = "btnAbandomInj";
            this.btnAbandomInj.Size = new System.Drawing.Size(100, 40);
            this.btnAbandomInj.TabIndex = 6;
            this.btnAbandomInj.Text = "AbandomInj";
            this.btnAbandomInj.UseVisualStyleBackColor = true;
            this.btnAbandomInj.Click += new System.EventHandler(this.tsbtnAbandomInj_Click);
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Location = new System.Drawing.Point(48, 364);
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Size = new System.Drawing.Size(100, 40);
            this.btnPrintTest.TabIndex = 6;
            this.btnPrintTest.Text = "PrintTest";
            this.btnPrintTest.UseVisualStyleBackColor = true;
            this.btnPrintTest.Click += new System.EventHandler(this.tsbtnPrintTest_Click);
            // 
            // cboxAnalyTimeByOvenRampTime
            // 
            this.cboxAnalyTimeByOvenRampTime.AutoSize = true;
            this.cboxAnalyTimeByOvenRampTime.Location = new System.Drawing.Point(398, 24);
            this.cboxAnalyTimeByOvenRampTime.Name = "cboxAnalyTimeByOvenRampTime";
            this.cboxAnalyTimeByOvenRampTime.Size = new System.Drawing.Size(213, 19);
            this.cboxAnalyTimeByOvenRampTime.TabIndex = 7;
            this.cboxAnalyTimeByOvenRampTime.Text = "AnalyTimeByOvenRampTime";
            this.cboxAnalyTimeByOvenRampTime.UseVisualStyleBackColor = true;
            // 
            // SeqOneUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPrintTest);
            this.Controls.Add(this.btnAbandomInj);
            this.Controls.Add(this.btnStopInj);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnResetStatus);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lbStatusV);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.gbSeqOne);
            this.Name = "SeqOneUC";
            this.Size = new System.Drawing.Size(864, 423);
            this.Load += new System.EventHandler(this.SeqOneUC_Load);
            this.cmsFile.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbSeqOne.ResumeLayout(false);
            this.gbSeqOne.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region logger
        /// <summary>
        /// One logger for the class, named after its type; it records the error and stack trace in
        /// every catch.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion


    }
}
