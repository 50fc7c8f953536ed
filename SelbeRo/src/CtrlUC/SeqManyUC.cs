/*
 * Shows a sequence of SeqData rows in a grid where the user can edit, add, copy, insert, delete,
 * move and reset them, and drives a sequence run through the control Ctrls[0], used as IUCSequen.
 * ConvertToPage rebuilds the grid from SeqUCData.SeqList, and each grid row keeps its SeqData in
 * Tag. Every row operation changes the grid and SeqList at the same index, so row i and SeqList[i]
 * stay paired. Cell edits and file pickers write straight into that SeqData, and ConvertToData
 * copies the whole grid back before a start. Start checks every row, may ask for confirmation,
 * hands the list and a starting row to the control and writes an audit entry. Stop and Abandom
 * audit first and then call the control, while TimerUpdate refreshes the status columns and run
 * buttons on each tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SzIDataService.Data;
using CyroDor;
using log4net;
using System.Reflection;
using static SelbeRo.Ctrl.Sampler;
using SelbeRo.UserCtrls;
using SelbeRo.Util;
using System.IO;
using GalraLia;
using SelbeRo.Ctrl;
using SelbeRo.Common;
using SzUtil;


namespace SelbeRo.CtrlUC
{
    /// <summary>
    /// Sequence editor and run panel built on SequenUC; ucData is always treated as SeqUCData and
    /// Ctrls[0] as IUCSequen by every run action below.
    /// </summary>
    public class SeqManyUC : SequenUC
    {
        /// <summary>
        /// Class-wide logger; each handler's catch block writes the exception message and stack
        /// trace here before telling the user.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Picker for IC project files used when the IC column is clicked; it is created only in
        /// the full constructor, so it stays null after the parameterless one.
        /// </summary>
        protected UserCtrls.MyFileSaveOpenDialog openIcDlg;
        
        /// <summary>
        /// Picker for method files; its update callback is first taken from ctrlsForm and then
        /// replaced with the instrument manager's callback before each use in dgvSeq_CellClick.
        /// </summary>
        protected UserCtrls.MyFileSaveOpenDialog openMtdDlg;
        /// <summary>
        /// Chooses the output CDF name and group for the file name column; the chosen group path
        /// plus name plus .CDF becomes SeqData.FileFullName.
        /// </summary>
        protected CDFFileSaveDialog saveNameDlg;
        /// <summary>
        /// Rebuilt on every click in the base line column and seeded with that row's current base
        /// line text.
        /// </summary>
        protected SeqBaseLineDlg seqBaseLineDlg;


        /// <summary>
        /// Toolbar buttons. The three stop buttons share tsbtnStop_Click and the three abandon
        /// buttons share tsbtnAbandom_Click, and each handler tells them apart by comparing the
        /// sender.
        /// </summary>
        protected ToolStripButton tsbtnNew;
        protected ToolStripButton tsbtnDelete;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripButton tsbtnResetStatus;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripButton tsbtnStart;
        protected ToolStripButton tsbtnStopSeq;
        protected ToolStripButton tsbtnAbandomSeq;
        protected ToolStripButton tsbtnInsert;
        protected ToolStripSeparator toolStripSeparator4;
        protected ToolStripButton tsbtnReset;
        protected ToolStripButton tsbtnCopyNew;
        protected ToolStripButton tsbtnStopRow;
        protected ToolStripButton tsbtnAbandomRow;
        protected ToolStripButton tsbtnPrintTest;
        protected OpenFileDialog openPrintStyleDlg;
        protected ContextMenuStrip cmsFile;
        protected ToolStripMenuItem newToolStripMenuItem;
        protected ToolStripMenuItem editToolStripMenuItem;
        protected ToolStripButton tsbtnAbandomInj;
        protected ToolStripButton tsbtnStopInj;
        protected ToolStripButton tsbtnMoveUp;
        protected ToolStripButton tsbtnMoveDowm;

        /// <summary>
        /// Read once in the constructor from the INI key is_promp_before_sample; when true, Start
        /// shows msgPrompBeforeSample and Cancel there prevents the run.
        /// </summary>
        protected bool isPrompBeforeSample;
        /// <summary>
        /// Prompt text read from the INI key msg_promp_before_sample_ plus the current language id,
        /// so each language keeps its own text.
        /// </summary>
        protected string msgPrompBeforeSample;

        


		#region 构造 析构
		/// <summary>
		/// Designer constructor: only the controls are built, while dialogs, ucData, images,
		/// localized texts and permission states stay unset.
		/// </summary>
		public SeqManyUC()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Builds the controls, then the dialogs, icons, texts and permission states in that order;
		/// the base constructor runs first, so this.ctrlsForm is already set for the steps below.
		/// </summary>
		public SeqManyUC(string id, MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService)
			: base(id, ctrlsForm, ctrlService)
		{
			// This must come first because every following step touches controls that
			// InitializeComponent creates.
			InitializeComponent();

            // The print style dialog lists only .sty files and starts in the configuration folder.
            openPrintStyleDlg.Filter = Lang.PS("打印样式") + "(*.sty)|*.sty";
            openPrintStyleDlg.RestoreDirectory = true;
            openPrintStyleDlg.InitialDirectory = Constant.FILE_DIR_CONFIG;

            // Both file pickers report file updates through ctrlsForm.OnUpdateMethodFile and go
            // back to their last folder between uses.
            openIcDlg = new MyFileSaveOpenDialog(false);
            openIcDlg.RestoreDir = true;
            openIcDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;

            openMtdDlg = new MyFileSaveOpenDialog(false);
            openMtdDlg.RestoreDir = true;
            openMtdDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;

            saveNameDlg = new CDFFileSaveDialog();
            saveNameDlg.RestoreDir = true;
            saveNameDlg.OnUpdateMethodFile = ctrlsForm.OnUpdateMethodFile;

            // The designer resource images are replaced with icons loaded from the paths in
            // Constant; Image.FromFile throws when a file is missing, which makes the constructor
            // fail.
            tsbtnAbandomInj.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_INJ);
            tsbtnAbandomRow.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_ROW);
            tsbtnAbandomSeq.Image = Image.FromFile(Constant.IMAGE_ICON_ABANDOM_SEQ);
            tsbtnDelete.Image = Image.FromFile(Constant.IMAGE_ICON_DELETE);
            tsbtnInsert.Image = Image.FromFile(Constant.IMAGE_ICON_INSERT);
            tsbtnNew.Image = Image.FromFile(Constant.IMAGE_ICON_ADD);
            tsbtnCopyNew.Image = Image.FromFile(Constant.IMAGE_ICON_COPYADD);
            tsbtnStart.Image = Image.FromFile(Constant.IMAGE_ICON_START);
            tsbtnResetStatus.Image = Image.FromFile(Constant.IMAGE_ICON_RESETSTATUS);
            tsbtnStopSeq.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_SEQ);
            tsbtnStopRow.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_ROW);
            tsbtnStopInj.Image = Image.FromFile(Constant.IMAGE_ICON_STOP_INJ);
            tsbtnReset.Image = Image.FromFile(Constant.IMAGE_ICON_RESET);
            tsbtnPrintTest.Image = Image.FromFile(Constant.IMAGE_ICON_PRINTTEST);
            tsbtnMoveUp.Image = Image.FromFile(Constant.IMAGE_ICON_MOVE_UP);
            tsbtnMoveDowm.Image = Image.FromFile(Constant.IMAGE_ICON_MOVE_DOWN);


            // The new-file menu item is shown only when an instrument manager exists.
            newToolStripMenuItem.Visible = this.ctrlsForm.InsManage != null;

			// ucName labels this panel in the message log entries that the handlers write; ucData
			// is the SeqUCData whose SeqList the grid mirrors row for row.
			ucName = Lang.PS("序列");
            ucData = new SeqUCData(ctrlService, id);

            // Button texts come from Lang.PS so they follow the current language; the designer
            // texts are only placeholders.
            tsbtnAbandomInj.Text = Lang.PS("放弃针");
            tsbtnAbandomSeq.Text = Lang.PS("放弃序列");
            tsbtnDelete.Text = Lang.PS("删除");
            tsbtnInsert.Text = Lang.PS("插入");
            tsbtnNew.Text = Lang.PS("添加");
            tsbtnCopyNew.Text = Lang.PS("复制添加");
            tsbtnResetStatus.Text = Lang.PS("重置状态");
            tsbtnReset.Text = Lang.PS("重置");
            tsbtnStart.Text = Lang.PS("开始");
            tsbtnStopSeq.Text = Lang.PS("结束序列");
            tsbtnStopRow.Text = Lang.PS("结束行");
            tsbtnStopInj.Text = Lang.PS("结束针");
            tsbtnAbandomRow.Text = Lang.PS("放弃行");
            tsbtnPrintTest.Text = Lang.PS("打印测试");
            tsbtnMoveDowm.Text = Lang.PS("下移");
            tsbtnMoveUp.Text = Lang.PS("上移");

            // Headers with a unit put it on a second line through a newline; the header style set
            // in InitializeComponent wraps text, so the unit appears under the name.
            clmAnalyTime.HeaderText = Lang.PS("分析时间") + "\n[min]";
            clmCheck.HeaderText = Lang.PS("选择");
            clmFileName.HeaderText = Lang.PS("文件名");
            clmIcFile.HeaderText = "IC " + Lang.PS("文件");
            clmMtdFile.HeaderText = "MTD " + Lang.PS("文件");
            clmInjCurrNum.HeaderText = Lang.PS("当前次数");
            clmInjNum.HeaderText = Lang.PS("重复次数");
            clmInjVolume.HeaderText = Lang.PS("进样体积") + "\n[ul]";
            clmStatus.HeaderText = Lang.PS("状态");
            clmVialNo.HeaderText = Lang.PS("瓶号");
            clmWeight.HeaderText = Lang.PS("重量") + "\n[g]";
            clmDilute.HeaderText = Lang.PS("稀释倍数");
            clmPrint.HeaderText = Lang.PS("打印");
            clmPrintStyle.HeaderText = Lang.PS("打印样式");
            clmBaseLine.HeaderText = Lang.PS("基线");
            clmAnalyTimeByPumpGradTime.HeaderText = Lang.PS("泵梯度时间为分析时间");
            clmAnalyTimeByOvenRampTime.HeaderText = Lang.PS("柱箱温度时间为分析时间");
            clmConstantVolume.HeaderText = Lang.PS("定容体积") + "\n[ml]";

            // Context menu texts for the IC, method and print style cells.
            newToolStripMenuItem.Text = Lang.PS("新建");
            editToolStripMenuItem.Text = Lang.PS("编辑");

            // New and Edit on the file context menu both need the IC file edit right, whichever
            // column they are used on.
            newToolStripMenuItem.Enabled = editToolStripMenuItem.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditICFile);

            
            // Editing buttons and the grid follow the sequence-file edit right; run buttons are
            // set elsewhere by InitOpeEnabled.
            tsbtnNew.Enabled = tsbtnMoveDowm.Enabled = tsbtnMoveUp.Enabled=  tsbtnCopyNew.Enabled=tsbtnInsert.Enabled =
           tsbtnDelete.Enabled = tsbtnReset.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);
            // Without the sequence-file edit right the whole grid is disabled, so no cell can be
            // clicked or edited.
            dgvSeq.Enabled = ctrlsForm.User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);

            // Setting seq_abandom_del to "1" hides all three abandon buttons together.
            tsbtnAbandomInj.Visible = tsbtnAbandomRow.Visible =
                (tsbtnAbandomSeq.Visible = SysConfig.ConfigManage.GetINIConfigValue("seq_abandom_del") != "1");
            // The prompt flag is true only for the exact value "1"; a missing or different value
            // leaves it off.
            isPrompBeforeSample = SysConfig.ConfigManage.GetINIConfigValue("is_promp_before_sample") == "1";
            msgPrompBeforeSample = SysConfig.ConfigManage.GetINIConfigValue("msg_promp_before_sample_" + Lang.LangID);
		}
		
		#endregion //构造 析构

        #region 实现基类方法
        /// <summary>
        /// Returns true only when the control was told to start; fromExt adds the external-trigger
        /// note to the audit entry.
        /// </summary>
        public override bool Start(bool fromExt)
        {
            try
            {

                // Commits a cell that is still being edited so that its CellValidating handler
                // updates SeqData before the list is read.
                this.dgvSeq.EndEdit();
                SeqUCData data = (ucData as SeqUCData);

                // seqs is the list held by SeqUCData, the same list the grid rows are paired with.
                List<SeqData> seqs = data.SeqList;

                // An empty sequence never starts; OK opens the form so the user can set one up.
                if (seqs.Count == 0)
                {
                    if (MessageBox.Show(Lang.PS("请先设置序列"), Lang.PS("警告"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                        ctrlsForm.Show();
                    return false;
                }

                // Every row is checked before anything starts, so one invalid row stops the run
                // before the instrument is touched.
                for (int i = 0; i < seqs.Count; i++)
                    (Ctrls[0] as IUCSequen).CheckSequence(seqs[i]);

                //检查当前是否需要弹出提示框
                if (isPrompBeforeSample &&
                    MessageBox.Show(msgPrompBeforeSample, Lang.PS("提示"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    // A cancel is logged at debug level only; nothing is started and no audit
                    // entry is written.
                    SeqManyUC.log.Debug("用户取消运行");
                    return false;
                }

                (Ctrls[0] as IUCSequen).SeqList = seqs;
                // The run starts at the selected row when there is one, otherwise at the first
                // row. The whole list is still handed to the control first.
                SeqData seq = seqs[0];
                // When several rows are selected, only SelectedRows[0] decides where the run
                // begins.
                if (dgvSeq.SelectedRows.Count > 0)
                    seq  = dgvSeq.SelectedRows[0].Tag as SeqData;
                (Ctrls[0] as IUCSequen).Start(seq);
                // The audit entry is written only after the control has started, and it records
                // whether the start came from an external trigger.
                SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, Lang.PS("开始进样"), fromExt ? Lang.PS("外部触发") : "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name, null);
                // Reaching this point means the checks passed, the control started and the audit
                // entry was written.
                return true;
            }
            catch (NoSeqException ex)
            {
                // A NoSeqException from the row checks or the start is passed to the owning form's
                // NoSeqShow instead of a message box; ctrlsForm must be a WinSeqForm for this
                // branch.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                (ctrlsForm as WinSeqForm).NoSeqShow();
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and shown to the user, and the method then falls
                // through to return false.
                SeqManyUC.log.Error(ex.Message);
                SeqManyUC.log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

            return false;
        }
        
        /// <summary>
        /// Commits edits, audits the stop, then calls the control's Stop with true; Abandom makes
        /// the same call with false, which is the only difference between the two at the control.
        /// </summary>
        public override void Stop(StopMode mode)
        {
            dgvSeq.EndEdit();
            // The audit text is chosen from the stop mode; anything that is neither sequence nor
            // row is recorded as an injection stop.
            string logContent = (mode == StopMode.Seq ? "结束序列" : mode == StopMode.Row ? "结束行" : "结束针");
            SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, Lang.PS(logContent), "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name,null);
            (Ctrls[0] as IUCSequen).Stop(true,mode);
        }

        /// <summary>
        /// Mirror of Stop with abandon texts in the audit entry; here too the mode picks the text,
        /// and anything that is neither sequence nor row is recorded as an injection.
        /// </summary>
        public override void Abandom(StopMode mode)
        {
            dgvSeq.EndEdit();
            string logContent = (mode == StopMode.Seq ? "放弃序列" : mode == StopMode.Row ? "放弃行" : "放弃针");
            SysConfig.ProjectManage.NewProjectAudit(ctrlsForm.Project, EnumWinAuditItem.InstruOperate, Lang.PS(logContent), "", ctrlsForm.User, ctrlsForm.InsManage.Instru.Name, null);
            (Ctrls[0] as IUCSequen).Stop(false,mode);
        }

        /// <summary>
        /// Returns true when no row qualifies, including for an empty list; it returns false only
        /// when the user declines after the warning.
        /// </summary>
        public override bool CheckIcFile()
        {
            List<SeqData> seqs = (ucData as SeqUCData).SeqList;
            bool hasEmptyICFile = false;
            for (int i = 0; i < seqs.Count; i++)
            {
                // Only rows that are in use, still waiting and have no IC file count here; one
                // such row is enough to ask the user.
                if (seqs[i].Use && seqs[i].Status == (int)SeqData.StatusList.Wait && seqs[i].IcFile == null)
                {
                    hasEmptyICFile = true;
                    break;
                }
            }

            // Anything but Yes cancels the start.
            if (hasEmptyICFile &&
                MessageBox.Show(Lang.PS("有序列未载入IC文件,可能导致没有采集信号，是否继续进样?"), Lang.PS("提示"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// Passes straight to SequenUC.Sample and adds nothing to it.
        /// </summary>
        public override void Sample(bool start)
        {
            base.Sample(start);
        }
        #endregion

        #region 修改UI

        /// <summary>
        /// 初始化可编辑状态
        /// </summary>
        /// <param name="canCtrl"></param>
        public override void InitOpeEnabled(bool canCtrl)
        {
            // canCtrl only drives the run buttons. Edit buttons keep the permission-based state
            // set in the constructor, and TimerUpdate later rewrites these run buttons from the
            // sampling state.
            tsbtnResetStatus.Enabled = canCtrl;
            tsbtnAbandomInj.Enabled = tsbtnAbandomRow.Enabled = tsbtnAbandomSeq.Enabled = tsbtnStopInj.Enabled = tsbtnStopRow.Enabled = tsbtnStopSeq.Enabled = tsbtnStart.Enabled =
            canCtrl;

            // When control is taken away every row is reset to waiting with an injection count of
            // 0.
            if (!canCtrl)tsbtnResetStatus_Click(null,null);
        }

        /// <summary>
        /// Runs on every timer tick and rewrites button states only when they disagree with the
        /// current sampling state, so most ticks only refresh the status cells.
        /// </summary>
        public override void TimerUpdate()
        {
            // Grid refresh runs only while this panel is shown and, when an instrument manager
            // exists, only for the sequence form that is current on it, so hidden or inactive
            // forms do no cell updates on every tick.
            if(Parent == null || !Parent.Visible ||  //未显示控件 不刷新
                ctrlsForm.InsManage != null && ctrlsForm != ctrlsForm.InsManage.CurrSeqForm)
                return;
            // Only the run-time columns, current injection count and status, are refreshed from
            // SeqData; user-edited columns are left alone so a timer tick cannot overwrite a cell
            // being edited.
            foreach (DataGridViewRow row in dgvSeq.Rows)
            {
                // Each row must carry a SeqData Tag, which ConvertToRow sets; the current count
                // and status come from that object as the control updates it.
                row.Cells[clmInjCurrNum.Index].Value = (row.Tag as SeqData).InjCurrNum;
                row.Cells[clmStatus.Index].Value = (row.Tag as SeqData).StatusValue;
                row.Cells[clmStatus.Index].Style.BackColor = 
                    row.Cells[clmStatus.Index].Style.SelectionBackColor =
                    GetStatusClr((row.Tag as SeqData).Status);
            }

            //什么时候 放弃进样按钮变为可用
            if (tsbtnStopInj.Enabled == (!IsSampling && !IsBaseTest) ||
                tsbtnStart.Enabled != (!IsSampling && !IsBaseTest))
            {
                // The test above is true when the stop button is enabled while idle or the start
                // button disagrees with idle. Stop and abandon are then enabled only while
                // sampling outside a base test, and start and reset status only when neither is
                // running, so during a base test all of them are off.
                tsbtnAbandomInj.Enabled =
                tsbtnAbandomSeq.Enabled =
                tsbtnAbandomRow.Enabled =
                tsbtnStopInj.Enabled = tsbtnStopSeq.Enabled = tsbtnStopRow.Enabled = IsSampling && !IsBaseTest;
                tsbtnResetStatus.Enabled = tsbtnStart.Enabled = !IsSampling && !IsBaseTest;
            }

        }
        /// <summary>
        /// 界面数据转换为序列数据
        /// </summary>
        public override void ConvertToData()
        {
            // ucData must be a SeqUCData here; the Mode assignment below fails otherwise.
            SeqUCData data = (ucData as SeqUCData);
            // Mode 0 is set before the rows are copied back into SeqData.
            data.Mode = 0;

            // Each grid row writes into the SeqData held in its own Tag, so SeqList gains or loses
            // no entries here and its order stays as the grid shows it.
            for (int i = 0; i < dgvSeq.Rows.Count; i++)
            {
                ConvertToSeq(dgvSeq.Rows[i]);
            }
        }
        /// <summary>
        /// 序列数据转为界面
        /// </summary>
        protected override void ConvertToPage()
        {
            // A null ucData, or one that is not a SeqUCData, leaves the grid exactly as it was.
            SeqUCData data = (ucData as SeqUCData);
            if (data == null)
                return;
            // Rows are rebuilt from SeqList each time, so grid row i always shows SeqList[i].
            dgvSeq.Rows.Clear();
            for (int i = 0; i < data.SeqList.Count; i++)
            {
                // After the Clear above the row count is always i at this point, so each pass adds
                // exactly one row.
                if (dgvSeq.Rows.Count < i + 1)
                {
                    dgvSeq.Rows.Add();
                }
                ConvertToRow(dgvSeq.Rows[i], (ucData as SeqUCData).SeqList[i]);
            }
        }

        /// <summary>
        /// Reads every editable cell of one row back into the SeqData in its Tag. File columns are
        /// read from cell Tags and plain fields from cell Values.
        /// </summary>
        protected virtual void ConvertToSeq(DataGridViewRow row)
        {
            WinProjectMethod fileMethod = row.Cells[clmFileName.Index].Tag as WinProjectMethod;
            WinProjectMethodGroup group = fileMethod == null ? null : fileMethod.MethodGroup;
            SeqData data = row.Tag as SeqData;
            // Cell values are turned to text and parsed, so an empty check or number cell throws
            // instead of being taken as false or zero.
            data.Use =bool.Parse(""+ row.Cells[clmCheck.Index].Value);
            data.VialNo = int.Parse(""+ row.Cells[clmVialNo.Index].Value);
            // The output path is the group path followed by the file name with the .CDF extension,
            // for example a group path ending in a backslash plus "S1" gives that path plus
            // "S1.CDF"; with no file it is an empty string.
            data.FileFullName = (group == null ? "" : group.GroupPath) + (fileMethod == null ? "" : fileMethod.FileName + ".CDF");
            data.InjNum = int.Parse(""+ row.Cells[clmInjNum.Index].Value);
            data.InjVolume = float.Parse(""+ row.Cells[clmInjVolume.Index].Value);
            data.IsAnalyTimeSetByPumpGradTime = bool.Parse(""+row.Cells[clmAnalyTimeByPumpGradTime.Index].Value);
            data.IsAnalyTimeSetByOvenRampTime = bool.Parse(""+row.Cells[clmAnalyTimeByOvenRampTime.Index].Value);
            data.AnalyTime = float.Parse(""+ row.Cells[clmAnalyTime.Index].Value);
            // IC and method paths come from the Tag objects and not from the displayed names, so a
            // cell whose Tag was cleared stores null even if text is still shown.
            data.IcFile = row.Cells[clmIcFile.Index].Tag is WinProjectMethod ?
                (row.Cells[clmIcFile.Index].Tag as WinProjectMethod).FileFullName : null;
            data.MtdFile = row.Cells[clmMtdFile.Index].Tag is WinProjectMethod ?
                (row.Cells[clmMtdFile.Index].Tag as WinProjectMethod).FileFullName : null;
            // Weight, dilution and constant volume are stored as nullable floats, so an empty cell
            // stays null.
            data.Weight = (float?)row.Cells[clmWeight.Index].Value;
            data.Dilute = (float?)row.Cells[clmDilute.Index].Value;
            data.Print = bool.Parse(""+ row.Cells[clmPrint.Index].Value);
            // The print style keeps the full path held in Tag, while the cell Value holds only the
            // bare file name.
            data.PrintStyle = (string)row.Cells[clmPrintStyle.Index].Tag;
            // Unlike the file columns, the base line is read from the cell Value, which holds the
            // same text the base line dialog returned.
            data.BaseLine = (string)row.Cells[clmBaseLine.Index].Value;
            data.ConstantVolume = (float?)row.Cells[clmConstantVolume.Index].Value;
            // Column visibility is saved into the row data so that the next ConvertToRow can
            // decide whether to show the same check box columns.
            data.ShowIsAnalyTimeSetByPumpGradTime = clmAnalyTimeByPumpGradTime.Visible;
            data.ShowIsAnalyTimeSetByOvenRampTime = clmAnalyTimeByOvenRampTime.Visible;
           
        }

        /// <summary>
        /// Fills one grid row from a SeqData and resolves stored paths into project method objects.
        /// Callers use it both to build new rows and to redraw existing rows after a move, copy or
        /// reset.
        /// </summary>
        protected virtual void ConvertToRow(DataGridViewRow row, SeqData seq)
        {
            WinProjectMethod fileMethod = null;
            // The output file keeps its group only if that group still exists in the project; a
            // path whose group is gone is cleared from the sequence.
            if (seq.FileFullName != null &&  seq.FileFullName != string.Empty)
            {
                string groupPath = Path.GetDirectoryName(seq.FileFullName);
                // Path.GetDirectoryName drops the trailing backslash, so it is put back to match
                // how group paths are stored.
                groupPath = groupPath == string.Empty ? "" : groupPath + "\\";
                WinProjectMethodGroup group = SysConfig.ProjectManage.GetProjectMethodGroup(ctrlsForm.Project, EnumWinProjectMethodType.CDF, groupPath);
                // A bare file name with no folder is always kept, together with whatever group the
                // lookup returned for the empty path.
                if (groupPath == string.Empty || (groupPath != string.Empty && group != null))
                {
                    fileMethod = new WinProjectMethod();

                    // For a path such as grp\S1.CDF, the stored name is S1; ConvertToSeq adds the
                    // .CDF extension back when it rebuilds the path.
                    fileMethod.FileName = Path.GetFileNameWithoutExtension(seq.FileFullName);
                    fileMethod.MethodGroup = group;
                    // ProjectId is null when no project is open.
                    fileMethod.ProjectId = ctrlsForm.Project != null ? ctrlsForm.Project.Id : null;
                    fileMethod.Type = EnumWinProjectMethodType.CDF;
                }
                else
                    seq.FileFullName = null;
            }

            // IC and method cells hold the project method object in Tag and only the bare file
            // name in Value; the full path is kept in the tooltip.
            WinProjectMethod icFile = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.IcFile);

            row.Cells[clmFileName.Index].Tag = fileMethod;
            row.Cells[clmIcFile.Index].Tag = icFile;
            row.Cells[clmMtdFile.Index].Tag = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.MtdFile);
            row.Cells[clmPrintStyle.Index].Tag = seq.PrintStyle;
            // The base line Tag is resolved as a project method, while the cell Value and SeqData
            // keep the plain base line text.
            row.Cells[clmBaseLine.Index].Tag = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.BaseLine);

            row.Cells[clmFileName.Index].ToolTipText = seq.FileFullName;
            row.Cells[clmIcFile.Index].ToolTipText = seq.IcFile;
            row.Cells[clmMtdFile.Index].ToolTipText = seq.MtdFile;
            row.Cells[clmPrintStyle.Index].ToolTipText = seq.PrintStyle;
            row.Cells[clmBaseLine.Index].ToolTipText = seq.BaseLine;


            row.Cells[clmCheck.Index].Value = seq.Use;
            row.Cells[clmStatus.Index].Value = seq.StatusValue;
            row.Cells[clmStatus.Index].Style.BackColor = row.Cells[clmStatus.Index].Style.SelectionBackColor = GetStatusClr(seq.Status);
            row.Cells[clmVialNo.Index].Value = seq.VialNo;
            // Path.GetFileNameWithoutExtension returns null for a null path, so an unset output
            // file shows an empty cell.
            row.Cells[clmFileName.Index].Value =Path.GetFileNameWithoutExtension(seq.FileFullName);
            row.Cells[clmInjNum.Index].Value = seq.InjNum;
            row.Cells[clmInjCurrNum.Index].Value = seq.InjCurrNum;
            row.Cells[clmInjVolume.Index].Value = seq.InjVolume;
            row.Cells[clmAnalyTimeByPumpGradTime.Index].Value = seq.IsAnalyTimeSetByPumpGradTime;
            row.Cells[clmAnalyTimeByOvenRampTime.Index].Value = seq.IsAnalyTimeSetByOvenRampTime;
            row.Cells[clmAnalyTime.Index].Value = seq.AnalyTime;

            row.Cells[clmIcFile.Index].Value = Path.GetFileNameWithoutExtension(seq.IcFile);
            row.Cells[clmMtdFile.Index].Value = Path.GetFileNameWithoutExtension(seq.MtdFile);
            row.Cells[clmWeight.Index].Value = seq.Weight;
            row.Cells[clmDilute.Index].Value = seq.Dilute;
            row.Cells[clmPrint.Index].Value = seq.Print;
            row.Cells[clmPrintStyle.Index].Value = Path.GetFileNameWithoutExtension(seq.PrintStyle);
            row.Cells[clmBaseLine.Index].Value = seq.BaseLine;
            row.Cells[clmConstantVolume.Index].Value = seq.ConstantVolume;
            // Tag is set last so the row points at the same SeqData that later edits change.
            row.Tag = seq;
            // The pump-gradient column is shown only for instrument style 0 with a pump, the
            // oven-ramp column only for style 1 with a GC, and each only if the row asks for it.
            clmAnalyTimeByPumpGradTime.Visible = seq.ShowIsAnalyTimeSetByPumpGradTime && ctrlsForm.InsManage != null &&
                ctrlsForm.InsManage.Instru.Style == 0 && ctrlsForm.InsManage.HasPump;
            clmAnalyTimeByOvenRampTime.Visible = seq.ShowIsAnalyTimeSetByOvenRampTime && ctrlsForm.InsManage != null && ctrlsForm.InsManage.Instru.Style == 1 && ctrlsForm.InsManage.HasGC;
        }
        /// <summary>
        /// 获取每一行的状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private Color GetStatusClr(int status)
        {

            // Status 0 is light blue, 1, 4 and 5 light pink, 2 light gray; any other status uses
            // the grid background.
            switch (status)
            {
                case 0:
                    return Color.LightBlue;
                case 1:
                case 4:
                case 5:
                    return Color.LightPink;
                case 2:
                    return Color.LightGray;
                default:
                    // Statuses not listed above fall back to the grid background colour, so their
                    // cells carry no status colour.
                    return dgvSeq.BackgroundColor;
            }

        }
        #endregion

        #region 界面事件
        /// <summary>
        /// Appends a default row at the end of both the grid and SeqList, so their indexes stay
        /// aligned.
        /// </summary>
        protected virtual void tsbtnNew_Click(object sender, EventArgs e)
        {
            try
            {

                // NewSeqData(null) asks for a fresh entry rather than a copy, and Default() then
                // fills in its default field values.
                SeqData seq = (ucData as SeqUCData).NewSeqData(null);
                seq.Default();
                // A new row takes the vial number of the row above plus one, for example 7 after
                // 6. The first row keeps the default vial number.
                int newRow = dgvSeq.Rows.Add();
                if (newRow >= 1)
                {
                    SeqData lastRowData = dgvSeq.Rows[newRow - 1].Tag as SeqData;
                    if (lastRowData != null)
                        seq.VialNo = lastRowData.VialNo + 1;
                }
                // ConvertToRow also sets the row's Tag, which the next added row reads to take its
                // vial number.
                ConvertToRow(dgvSeq.Rows[newRow], seq);

                (ucData as SeqUCData).SeqList.Add(seq);
                // Commits any cell still in edit mode so the grid and SeqData agree after the
                // change.
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                // Errors go to the log, to the instrument manager's message log when one exists,
                // and to a message box; every toolbar handler below follows this same pattern.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends a copy of the single selected row at the end of the list, not next to the row it
        /// was copied from.
        /// </summary>
        protected virtual void tsbtnCopyNew_Click(object sender, EventArgs e)
        {
            try
            {
                SeqData copy = null;
                // Copying needs exactly one selected row; the copy gets status 0 and an injection
                // count of 0 so it runs as a new sample.
                if (dgvSeq.SelectedRows.Count != 1)
                    throw new Exception("必须选择一行");

               
                // A selected row without a SeqData Tag leaves copy null, so NewSeqData then
                // receives null just as it does for a plain new row.
                if (dgvSeq.SelectedRows.Count == 1 && dgvSeq.SelectedRows[0].Tag is SeqData)
                {
                    copy = dgvSeq.SelectedRows[0].Tag as SeqData; 
                }

                SeqData seq = (ucData as SeqUCData).NewSeqData(copy);
                seq.Status = (int)SeqData.StatusList.Wait;
                seq.InjCurrNum = 0;
                // The vial number follows the last grid row, not the copied row; for example,
                // copying vial 3 into a list that ends at vial 9 gives vial 10.
                int newRow = dgvSeq.Rows.Add();
                if (newRow >= 1)
                {
                    SeqData lastRowData = dgvSeq.Rows[newRow - 1].Tag as SeqData;
                    if (lastRowData != null)
                        seq.VialNo = lastRowData.VialNo + 1;
                }
                ConvertToRow(dgvSeq.Rows[newRow], seq);

                (ucData as SeqUCData).SeqList.Add(seq);
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes each selected row that is not in a protected status from both the grid and
        /// SeqList in the same step.
        /// </summary>
        protected virtual void tsbtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgvSeq.SelectedRows)
                {
                    // Rows in status 1, 2, 4 or 5 are never deleted; only waiting rows and rows in
                    // other states are removed from both the grid and SeqList.
                    switch ((row.Tag as SeqData).Status)
                    {
                        case 1:
                        case 2:
                        case 4:
                        case 5:
                            continue;
                    }

                    // The same SeqData is then removed from SeqList by reference, which keeps grid
                    // row i paired with SeqList[i].
                    dgvSeq.Rows.Remove(row);
                    (ucData as SeqUCData).SeqList.Remove(row.Tag as SeqData);
                }

                // The grid is never left empty: when every row is gone one default row is added
                // again.
                if (dgvSeq.Rows.Count == 0)
                    tsbtnNew_Click(null, null);
                // Commits any pending edit after the rows are gone.
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Inserts one default row in front of the first selected row.
        /// </summary>
        protected virtual void tsbtnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                SeqData seq = (ucData as SeqUCData).NewSeqData(null);
                seq.Default();
                // Insert needs at least one selected row and places the new row in front of the
                // first selected row. Its vial number follows the row above the insert point.
                int index = dgvSeq.SelectedRows[0].Index;
                // Inserting at the top keeps the default vial number; for example, inserting at
                // index 3 below a row with vial 5 gives vial 6.
                if (index >= 1)
                {
                    SeqData rowData = dgvSeq.Rows[index - 1].Tag as SeqData;
                    if (rowData != null)
                        seq.VialNo = rowData.VialNo + 1;
                }
                // The grid insert and SeqList.Insert use the same index, so both shift the later
                // rows down by one and stay paired.
                dgvSeq.Rows.Insert(index, 1);
                ConvertToRow(dgvSeq.Rows[index], seq);

                (ucData as SeqUCData).SeqList.Insert(index,seq);
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Moves each selected waiting row up by one place by swapping SeqList entries and
        /// redrawing both rows, so the grid and the list stay in step.
        /// </summary>
        protected virtual void tsbtnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
               
                List<int> listSelects = new List<int>();
                // Every selected row must be waiting; one row in any other state aborts the whole
                // move before anything changes.
                for(int k=0;k<dgvSeq.SelectedRows.Count;k++)
                {
                    if ((dgvSeq.SelectedRows[k].Tag as SeqData).Status != (int)SeqData.StatusList.Wait)
                        throw new Exception(Lang.PS("只有等待行才能移动"));
                    listSelects.Add(dgvSeq.SelectedRows[k].Index);
                }
                // Indexes are handled top to bottom so every move sees the rows above it already
                // in their final place. SelectedRows comes back in no fixed order, so this sort is
                // needed.
                listSelects = listSelects.OrderBy<int,int> (c => int.Parse(c.ToString())).ToList<int> ();//排序
                 
                // minRow is one past the final index of the previously handled selected row. With
                // rows 0 and 1 selected, row 0 stays put, minRow becomes 1, and row 1 is not > 1,
                // so the pair keeps its order instead of swapping with each other.
                int minRow = 0;//上一次被上移的行
                for (int i = 0; i < listSelects.Count; i++)
                {
                    // Grid rows never move; only their contents are swapped through ConvertToRow.
                    // Because rows are handled from the top down, later indexes in listSelects
                    // still point at their unmoved data.
                    DataGridViewRow currRow = dgvSeq.Rows[listSelects[i]];
                    int currInde = currRow.Index;

                    if (currRow.Index > 0)
                    {
                        DataGridViewRow prevRow = dgvSeq.Rows[currRow.Index - 1];

                        int prevIndex = prevRow.Index;
                        // A row moves up only if its index is above minRow and the row above is
                        // still waiting (status 0), so a selected row never jumps over another
                        // selected row that was just moved or is pinned at the top, and never
                        // swaps with a running, finished or failed row.
                        if (currRow.Index > minRow && (prevRow.Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
                        {
                            (ucData as SeqUCData).SeqList[currInde] = prevRow.Tag as SeqData;
                            (ucData as SeqUCData).SeqList[prevIndex] = currRow.Tag as SeqData;

                            // Both rows are redrawn from SeqList, which also moves each row's Tag
                            // to its new data. For example, with rows 2 and 4 selected and rows 1
                            // and 3 waiting, row 2 moves to 1, minRow becomes 2, and row 4 then
                            // moves to 3.
                            ConvertToRow(prevRow, (ucData as SeqUCData).SeqList[prevIndex]);
                            ConvertToRow(currRow, (ucData as SeqUCData).SeqList[currInde]);

                            // The selection follows the moved data so that pressing the button
                            // again keeps moving the same samples.
                            prevRow.Selected = true;
                            currRow.Selected = false;

                            currInde = prevIndex;
                        }
                        

                    }
                    // When the row could not move, currInde stays at its old index, so the next
                    // selected row cannot pass it.
                    minRow = currInde + 1;
                }
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Moves each selected waiting row down by one place, the mirror of tsbtnMoveUp_Click, with
        /// the same swap-and-redraw of SeqList and grid.
        /// </summary>
        protected virtual void tsbtnMoveDowm_Click(object sender, EventArgs e)
        {
            try
            {

                List<int> listSelects = new List<int>();
                for (int k = 0; k < dgvSeq.SelectedRows.Count; k++)
                {
                    if ((dgvSeq.SelectedRows[k].Tag as SeqData).Status != (int)SeqData.StatusList.Wait)
                        throw new Exception(Lang.PS("只有等待行才能移动"));
                    listSelects.Add(dgvSeq.SelectedRows[k].Index);
                }
                // Indexes are handled bottom to top, the mirror of the move-up logic, so a lower
                // selected row moves before the one above it.
                listSelects = listSelects.OrderByDescending<int, int>(c => int.Parse(c.ToString())).ToList<int>();

                // maxRow is the highest index a row may still move from. It starts at the last row
                // and, after each row, becomes one below that row's final index, so with the last
                // two rows selected neither moves and their order is kept.
                int maxRow = dgvSeq.Rows.Count - 1;
                for (int i = 0; i < listSelects.Count; i++)
                {
                    DataGridViewRow currRow = dgvSeq.Rows[listSelects[i]];
                    int currInde = currRow.Index;
                    // The last row has no row below it and never moves down.
                    if (currRow.Index < dgvSeq.Rows.Count - 1)
                    {
                        DataGridViewRow nextRow = dgvSeq.Rows[currRow.Index + 1];

                        int nextIndex = nextRow.Index;
                        if (currRow.Index < maxRow && (nextRow.Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
                        {
                            (ucData as SeqUCData).SeqList[currInde] = nextRow.Tag as SeqData;
                            (ucData as SeqUCData).SeqList[nextIndex] = currRow.Tag as SeqData;

                            // For example, in an eight-row grid with rows 5 and 7 selected, row 7
                            // stays put and maxRow becomes 6, so row 5 can still move to 6 if that
                            // row is waiting.
                            ConvertToRow(nextRow, (ucData as SeqUCData).SeqList[nextIndex]);
                            ConvertToRow(currRow, (ucData as SeqUCData).SeqList[currInde]);

                            nextRow.Selected = true;
                            currRow.Selected = false;

                            currInde = nextIndex;
                        }


                    }
                    // A row that did not move leaves currInde at its own index, which stops the
                    // selected rows above it at the row just above it.
                    maxRow = currInde - 1;
                }
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets every row, selected or not, back to waiting with an injection count of 0 and
        /// recolours its status cell; InitOpeEnabled also calls this with null arguments.
        /// </summary>
        protected virtual void tsbtnResetStatus_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgvSeq.Rows)
                {

                    (row.Tag as SeqData).Status = (int)SeqData.StatusList.Wait;
                    (row.Tag as SeqData).InjCurrNum = 0;
                    // The status cell is refreshed right away instead of waiting for the next
                    // TimerUpdate, which may skip a hidden panel.
                    row.Cells[clmStatus.Index].Value = (row.Tag as SeqData).StatusValue;
                    row.Cells[clmStatus.Index].Style.BackColor =
                        row.Cells[clmStatus.Index].Style.SelectionBackColor = GetStatusClr((row.Tag as SeqData).Status);

                }
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Restores defaults on the selected rows; rows that are not waiting are left untouched.
        /// </summary>
        protected virtual void tsbtnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Only waiting rows are reset to defaults; vial number and output file name are
                // saved before Default() and put back after it, so reset never changes which vial
                // is sampled or where the data is written.
                foreach (DataGridViewRow row in dgvSeq.SelectedRows)
                {
                    if ((row.Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
                    {
                        int vialNo = (row.Tag as SeqData).VialNo;
                        string fileFullName = (row.Tag as SeqData).FileFullName;
                        (row.Tag as SeqData).Default();
                        (row.Tag as SeqData).VialNo = vialNo;
                        (row.Tag as SeqData).FileFullName = fileFullName;
                        // The row is redrawn from its reset data so every cell shows the default
                        // values.
                        ConvertToRow(row, row.Tag as SeqData);
                    }
                }
                this.dgvSeq.EndEdit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Start button: it checks the instrument, the IC files and the grid, then
        /// starts the run.
        /// </summary>
        protected virtual void tsbtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgvSeq.EndEdit();
                // The sender is logged at debug level.
                SeqManyUC.log.Debug("用户点击：" + sender);

                // Instrument readiness is checked first, then IC files, then the grid is written
                // back to SeqData, and only then is the run started, so Start always sees the
                // committed grid values.
                ctrlsForm.InsManage.CheckReadyToSampleOrBase();
                
                if (!CheckIcFile())
                    return;
                ConvertToData();
                // The return value of Start is ignored, because Start reports its own failures.
                Start(false);
            }
            catch (NoSeqException ex)
            {
                // A NoSeqException that reaches this handler is only logged; no form or message
                // box is shown.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            catch (Exception ex)
            {
                SeqManyUC.log.Error(ex.Message);
                SeqManyUC.log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        protected virtual void tsbtnStop_Click(object sender, EventArgs e)
        {
            try
            {
                SeqManyUC.log.Debug("用户点击Stop");
                // One handler serves all three stop buttons; the sender picks the mode, and
                // anything other than the injection or row button stops the sequence.
                StopMode mode = (sender == tsbtnStopInj ? StopMode.Inj : (sender == tsbtnStopRow ? StopMode.Row : StopMode.Seq));
                // Stop commits edits and writes the audit entry before the control stops.
                Stop(mode);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        protected virtual void tsbtnAbandom_Click(object sender, EventArgs e)
        {
            try
            {
                
                SeqManyUC.log.Debug("用户点击Abandom");
                // Same mapping as stop: the sender picks the mode, defaulting to the whole
                // sequence.
                StopMode mode = (sender == tsbtnAbandomInj ? StopMode.Inj : (sender == tsbtnAbandomRow ? StopMode.Row : StopMode.Seq));
                // Abandom also commits edits and writes its audit entry first.
                Abandom(mode);
               
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnPrintTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints a fixed test file with the current user's name and, when the signature
                // file exists, the signature image.
                CdfChromFile cdf = new CdfChromFile(null, false, null, null, Constant.FILE_PRINT_TEST, Constant.FILE_PRINT_TEST, 0);
                // The signature path is the signature folder constant joined with the user's
                // stored signature name; a missing file prints without an image.
                Image sign = File.Exists(Constant.USER_FILE_DIR_SIGN + ctrlsForm.User.Signature) ?
                    Image.FromFile(Constant.USER_FILE_DIR_SIGN + ctrlsForm.User.Signature) : null;
                // The test printout carries the current user's name and, when found, the signature
                // image.
                new CDFUtil().ChromOutput(cdf, ctrlsForm.User.UserName, sign, null);
                MessageBox.Show(Lang.PS("打印结束,请检查打印机"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                if (this.ctrlsForm.InsManage != null)
                    this.ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 修改dgvSeq 数据源DataGridView
        /// <summary>
        /// Empty hook that derived panels can override to adjust the editing control before it is
        /// shown.
        /// </summary>
        protected virtual void dgvSeq_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        /// <summary>
        /// Opens a picker for the clicked file, base line or print style column and writes the
        /// choice to the cell Value, Tag and tooltip and to SeqData together; clicks on other
        /// columns do nothing here.
        /// </summary>
        protected virtual void dgvSeq_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks arrive with a row index of -1 and are ignored.
                if (e.RowIndex < 0)
                    return;
                SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
                WinProjectMethod[] projectMthods;
                if (e.ColumnIndex == clmIcFile.Index)
                {

                    
                    // The dialog opens with the row's current IC file already selected.
                    openIcDlg.SetCurrMethod(SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.IcFile));
                    if (openIcDlg.ShowDlg(EnumWinProjectMethodType.IC, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        projectMthods = openIcDlg.OpenProjectMethod;
                        // Exactly one file must be picked; several or none raises an error and the
                        // cell is left as it was.
                        if (projectMthods.Length != 1) throw new Exception(Lang.PS("请选择一个文件"));
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = projectMthods[0].FileName;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = projectMthods[0];
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = projectMthods[0].FileFullName;
                        seq.IcFile = projectMthods[0].FileFullName;
                    }
                    // After the dialog, a file that no longer resolves in the project is cleared
                    // from both the cell and the sequence, even when the user cancelled.
                    if (SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.IcFile) == null)
                    {
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = seq.IcFile = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    }




                }
                else if (e.ColumnIndex == clmMtdFile.Index)
                {

                    // The instrument manager must exist here, because its callback is assigned
                    // before the dialog opens.
                    openMtdDlg.OnUpdateMethodFile = ctrlsForm.InsManage.OnUpdateMethodFile;
                    openMtdDlg.SetCurrMethod(SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seq.MtdFile));
                    if (openMtdDlg.ShowDlg(EnumWinProjectMethodType.MTD, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        projectMthods = openMtdDlg.OpenProjectMethod;
                        if (projectMthods.Length != 1) throw new Exception(Lang.PS("请选择一个文件"));
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = projectMthods[0].FileName;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = projectMthods[0];
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = projectMthods[0].FileFullName;
                        seq.MtdFile = projectMthods[0].FileFullName;
                    }
                    // This check resolves the method file against the instrument manager's
                    // project, while the IC branch above uses ctrlsForm.Project.
                    if (SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.InsManage.Project, seq.MtdFile) == null)
                    {
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = seq.MtdFile = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    }
                }
                else if (e.ColumnIndex == clmBaseLine.Index)
                {
                    // A new dialog is made on each click, and on OK the returned text is stored
                    // unchanged as the cell Value, Tag, tooltip and SeqData base line.
                    seqBaseLineDlg = new SeqBaseLineDlg(ctrlsForm.InsManage, seq.BaseLine);
                    if (seqBaseLineDlg.ShowDialog() == DialogResult.OK)
                    {
                        string blanks = seqBaseLineDlg.ReturnBaseLines;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = blanks;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = blanks;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = blanks;
                        seq.BaseLine = blanks;
                    }
                }
                else if (e.ColumnIndex == clmFileName.Index)
                {

                    // The output name dialog is set to allow multiple selection and to give no
                    // overwrite alert.
                    saveNameDlg.IsOverlapAlert = false;
                    saveNameDlg.MultiSelect = true;
                    WinProjectMethod winProjectMethod = dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as WinProjectMethod;
                    // The group is reloaded by id so the dialog opens on the group as it currently
                    // is.
                    if (winProjectMethod != null && winProjectMethod.MethodGroup != null)
                        winProjectMethod.MethodGroup = SysConfig.ProjectManage.GetProjectMethodGroup(winProjectMethod.MethodGroup.Id);
                    saveNameDlg.SetCurrMethod(winProjectMethod);
                    if (saveNameDlg.ShowDlg(EnumWinProjectMethodType.CDF, ctrlsForm.Project, ctrlsForm.InsManage) == DialogResult.OK)
                    {
                        // The full output path is the group path plus the file name plus .CDF, the
                        // same form ConvertToSeq builds; a null group contributes an empty path.
                        WinProjectMethodGroup group = saveNameDlg.SaveProjectMethod.MethodGroup;
                        string groupPath = group == null ? "" : group.GroupPath;
                        string fileName = saveNameDlg.SaveProjectMethod == null ? null : groupPath + saveNameDlg.SaveProjectMethod.FileName + ".CDF";
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                            saveNameDlg.SaveProjectMethod.FileName;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = saveNameDlg.SaveProjectMethod;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = fileName;
                        seq.FileFullName = fileName;

                    }
                    winProjectMethod = dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as WinProjectMethod;
                    // A chosen output file whose group has since been removed is cleared from the
                    // row.
                    if (winProjectMethod != null && winProjectMethod.MethodGroup != null && SysConfig.ProjectManage.GetProjectMethodGroup(winProjectMethod.MethodGroup.Id) == null)
                    {
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = seq.FileFullName = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    }
                }
                else if (e.ColumnIndex == clmPrintStyle.Index)
                {
                    // The dialog opens in the configuration folder and uses the .sty filter set in
                    // the constructor.
                    if (openPrintStyleDlg.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = openPrintStyleDlg.FileName;
                        // The full path goes to the cell Tag and to SeqData, while only the bare
                        // name is shown in the cell.
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag =
                        seq.PrintStyle=fileName;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = fileName;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value=
                            Path.GetFileNameWithoutExtension(fileName);
                    }

                    // A print style whose file no longer exists on disk is cleared from the row.
                    if (seq.PrintStyle != null && !File.Exists(seq.PrintStyle))
                    {
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = seq.PrintStyle = null;
                        dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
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

        protected virtual void dgvSeq_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The edit is never cancelled here, so focus always leaves the cell, even after a
                // bad value.
                SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
                // FormattedValue is the text being committed. A value that does not parse throws,
                // the error is shown and SeqData keeps its old value; CellValidated then writes
                // that old value back into the cell.
                object currValue = e.FormattedValue;
                if (e.ColumnIndex == clmVialNo.Index)
                {
                    // Parsing uses the current culture and rejects blank text, which then keeps
                    // the old value.
                    seq.VialNo = int.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmCheck.Index)
                {
                    seq.Use = bool.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmPrint.Index)
                {
                    seq.Print = bool.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmAnalyTimeByPumpGradTime.Index)
                {
                    seq.IsAnalyTimeSetByPumpGradTime = bool.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmAnalyTimeByOvenRampTime.Index)
                {
                    seq.IsAnalyTimeSetByOvenRampTime = bool.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmAnalyTime.Index)
                {
                    currValue = float.Parse(currValue.ToString());
                    float currValue2 = (float)currValue;
                    // The analysis time is rounded to two decimals by formatting and parsing
                    // again, so 12.345 becomes 12.35 and the grid, the data and any running row
                    // all get the same value.
                    currValue = float.Parse(currValue2.ToString("0.00"));
                    // A changed analysis time is pushed to the running control only when neither
                    // the pump gradient nor the oven ramp sets the time and the row's status is 1
                    // or 4; waiting rows just keep the new value for their own run.
                    if (!seq.IsAnalyTimeSetByPumpGradTime 
                        && !seq.IsAnalyTimeSetByOvenRampTime 
                        && (seq.Status == (int)SeqData.StatusList.Ready || seq.Status == (int)SeqData.StatusList.Running))
                        (Ctrls[0] as IUCSequen).UpdateAnalyTime((float)currValue);
                    // The rounded value is stored after the control update, so the control and
                    // SeqData hold the same number.
                    seq.AnalyTime = (float)currValue;
                }
                else if (e.ColumnIndex == clmInjNum.Index)
                {
                    // The repeat count is parsed as an integer, so text such as 2.5 is rejected.
                    seq.InjNum = int.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmInjVolume.Index)
                {
                    seq.InjVolume = float.Parse(currValue.ToString());
                }
                else if (e.ColumnIndex == clmWeight.Index)
                {
                    // An empty weight cell means no value, so the field is stored as null instead
                    // of failing to parse.
                    currValue = seq.Weight = currValue != null && !currValue.Equals(string.Empty) ? float.Parse(currValue.ToString()) : (float?)null;
                }
                else if (e.ColumnIndex == clmDilute.Index)
                {
                    // Dilution follows the same empty-means-null rule as weight.
                    currValue = seq.Dilute = currValue != null && !currValue.Equals(string.Empty) ? float.Parse(currValue.ToString()) : (float?)null;
                }
                else if (e.ColumnIndex == clmConstantVolume.Index)
                {
                    // Constant volume follows the same empty-means-null rule as weight.
                    currValue = seq.ConstantVolume = currValue != null && !currValue.Equals(string.Empty) ? float.Parse(currValue.ToString()) : (float?)null;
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
        /// The first cell turns orange while a row is being edited, so an uncommitted edit can be
        /// seen at a glance.
        /// </summary>
        private void dgvSeq_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            dgvSeq.Rows[e.RowIndex].Cells[0].Style.SelectionBackColor =
                dgvSeq.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.Orange;
            dgvSeq.Rows[e.RowIndex].Cells[0].ToolTipText =Lang.PS( "编辑中");
        }

        /// <summary>
        /// After validation the cell is overwritten with the SeqData value, so the grid always
        /// shows what was actually stored, such as the rounded analysis time or a value kept after
        /// a parse failure.
        /// </summary>
        private void dgvSeq_CellValidated(object sender, DataGridViewCellEventArgs e)
        { 
            SeqData seq = dgvSeq.Rows[e.RowIndex].Tag as SeqData;
            object currValue = dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == clmVialNo.Index)
                currValue = seq.VialNo;
            else if (e.ColumnIndex == clmAnalyTimeByPumpGradTime.Index)
                currValue = seq.IsAnalyTimeSetByPumpGradTime;
            else if (e.ColumnIndex == clmAnalyTimeByOvenRampTime.Index)
                currValue = seq.IsAnalyTimeSetByOvenRampTime;
            else if (e.ColumnIndex == clmAnalyTime.Index)
                currValue = seq.AnalyTime;
            else if (e.ColumnIndex == clmInjNum.Index)
                currValue = seq.InjNum;
            else if(e.ColumnIndex == clmInjVolume.Index)
                currValue = seq.InjVolume;
            else if(e.ColumnIndex == clmWeight.Index)
                currValue = seq.Weight;
            else if(e.ColumnIndex == clmDilute.Index)
                currValue = seq.Dilute;
            else if (e.ColumnIndex == clmConstantVolume.Index)
                currValue = seq.ConstantVolume;
            // Columns not listed above, such as the check boxes and file columns, keep the value
            // the cell already had.
            dgvSeq.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = currValue;

            // Clears the orange editing marker set on the first cell when editing began.
            dgvSeq.Rows[e.RowIndex].Cells[0].Style.SelectionBackColor =
               dgvSeq.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.Empty;
            // The first-cell tooltip switches to the committed text, replacing the editing text
            // set in CellBeginEdit.
            dgvSeq.Rows[e.RowIndex].Cells[0].ToolTipText = Lang.PS("已提交");
        }

        private void dgvSeq_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = (sender as DataGridView).HitTest(e.X, e.Y);
            // Clicks outside any row, including on headers, are ignored.
            if (hit.RowIndex < 0)
                return;
            // The file context menu opens only on a right click over the IC, method or print style
            // cell of a waiting row, and it makes that cell current so the menu handlers know
            // which column to act on.
            if (e.Button == MouseButtons.Right &&
                hit.ColumnIndex == clmIcFile.Index && (dgvSeq.Rows[hit.RowIndex].Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
            {
                // All three branches run the same steps; only the column test differs, and rows
                // that are not waiting get no menu.
                cmsFile.Show(dgvSeq, e.X, e.Y);
                dgvSeq.Rows[hit.RowIndex].Selected = true;
                dgvSeq.CurrentCell = dgvSeq.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
            else if (e.Button == MouseButtons.Right &&
                hit.ColumnIndex == clmMtdFile.Index && (dgvSeq.Rows[hit.RowIndex].Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
            {
                cmsFile.Show(dgvSeq, e.X, e.Y);
                dgvSeq.Rows[hit.RowIndex].Selected = true;
                dgvSeq.CurrentCell = dgvSeq.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
            else if (e.Button == MouseButtons.Right &&
                hit.ColumnIndex == clmPrintStyle.Index && (dgvSeq.Rows[hit.RowIndex].Tag as SeqData).Status == (int)SeqData.StatusList.Wait)
            {
                cmsFile.Show(dgvSeq, e.X, e.Y);
                dgvSeq.Rows[hit.RowIndex].Selected = true;
                dgvSeq.CurrentCell = dgvSeq.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu acts on the column of the current cell, which the right-click handler
                // set.
                if (dgvSeq.CurrentCell.ColumnIndex == clmIcFile.Index)
                {

                    // NewCtrlsForm(null) opens an empty IC form. The New item is visible only when
                    // an instrument manager exists, and on OK its FileMethod fills the current
                    // cell and the row's SeqData.
                    WinCtrlsForm winIc = ctrlsForm.InsManage.NewCtrlsForm(null) as WinCtrlsForm;
                    if (winIc.ShowDialog() == DialogResult.OK)
                    {
                        WinProjectMethod method = winIc.FileMethod;
                        dgvSeq.CurrentCell.Tag = method;
                        dgvSeq.CurrentCell.ToolTipText = method.FileFullName;
                        dgvSeq.CurrentCell.Value = method.FileName;
                        (dgvSeq.CurrentRow.Tag as SeqData).IcFile = method.FileFullName;
                    }

                }
                else if (dgvSeq.CurrentCell.ColumnIndex == clmMtdFile.Index)
                {

                    // The method branch only shows the chromatography window and writes nothing
                    // back to the row.
                    MyChrom chrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as MyChrom;

                    chrom.Show();
                }
                else if (dgvSeq.CurrentCell.ColumnIndex == clmPrintStyle.Index)
                {
                    MyChrom chrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as MyChrom;
                    string fileName=null;
                    // ShowPrintStyleDialog returns the chosen path through ref, and the row is
                    // updated only for an OK result.
                    DialogResult dr=  chrom.ShowPrintStyleDialog(ref fileName);
                    if (dr == DialogResult.OK)
                    {
                        dgvSeq.CurrentCell.Tag = fileName;
                        dgvSeq.CurrentCell.ToolTipText = fileName;
                        dgvSeq.CurrentCell.Value =
                            Path.GetFileNameWithoutExtension(fileName);
                        (dgvSeq.CurrentRow.Tag as SeqData).PrintStyle = fileName;
                    }
                }
            }
            catch (Exception ex)
            {
                SeqManyUC.log.Error(ex.Message);
                SeqManyUC.log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSeq.CurrentCell.ColumnIndex == clmIcFile.Index)
                {
                    SeqData seqData = dgvSeq.CurrentRow.Tag as SeqData;
                    WinProjectMethod winIcMethod = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seqData.IcFile);
                    // An IC file that no longer exists in the project is cleared from the row
                    // instead of being opened.
                    if (winIcMethod == null)
                    {
                        (dgvSeq.CurrentRow.Tag as SeqData).IcFile = null;
                        dgvSeq.CurrentCell.Value = null;
                        dgvSeq.CurrentCell.Tag = null;
                        dgvSeq.CurrentCell.ToolTipText = null;
                        return;
                    }
                    // Without an instrument manager the IC form is built from the configuration
                    // manager with the current project and user.
                    WinCtrlsForm winIc = ctrlsForm.InsManage != null ? ctrlsForm.InsManage.NewCtrlsForm(winIcMethod) as WinCtrlsForm : SysConfig.ConfigManage.NewCtrlsForm(winIcMethod, ctrlsForm.Project, ctrlsForm.User, null) as WinCtrlsForm;
                    if (winIc.ShowDialog() == DialogResult.OK)
                    {
                        winIcMethod = winIc.FileMethod;
                        string fileName = winIcMethod.FileFullName;
                        dgvSeq.CurrentCell.Tag = winIcMethod;
                        dgvSeq.CurrentCell.ToolTipText = fileName;
                        dgvSeq.CurrentCell.Value = winIcMethod.FileName;
                        (dgvSeq.CurrentRow.Tag as SeqData).IcFile = winIcMethod.FileFullName;
                    }
                }
                else if (dgvSeq.CurrentCell.ColumnIndex == clmMtdFile.Index)
                {
                    SeqData seqData = dgvSeq.CurrentRow.Tag as SeqData;
                    WinProjectMethod winMtdMethod = SysConfig.ProjectManage.GetProjectMethod(ctrlsForm.Project, seqData.MtdFile);
                    if (winMtdMethod == null)
                    {
                        (dgvSeq.CurrentRow.Tag as SeqData).MtdFile = null;
                        dgvSeq.CurrentCell.Value = null;
                        dgvSeq.CurrentCell.Tag = null;
                        dgvSeq.CurrentCell.ToolTipText = null;
                        return;
                    }
                    MyChrom chrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as MyChrom;
                    // The method file path is built from the type folder, FilePath and the type
                    // name as extension, then opened in the chromatography window; the row itself
                    // is not changed.
                    string fileName = SysConfig.ProjectManage.GetFileDirByType(winMtdMethod.Type) + winMtdMethod.FilePath + "." + winMtdMethod.Type;
                    chrom.Show(fileName);
                }
                else if (dgvSeq.CurrentCell.ColumnIndex == clmPrintStyle.Index)
                {
                    MyChrom chrom = SysConfig.ChromManage.GetWinChrcalByUser(ctrlsForm.User) as MyChrom;
                    string fileName = dgvSeq.CurrentCell.Tag +"";
                    // Appending an empty string turns a null Tag into "", so File.Exists decides
                    // whether the print style can be edited.
                    if (fileName == null || !File.Exists(fileName))
                        return;
                    // fileName is passed by ref, so an OK may return a different path, which then
                    // replaces the row's print style in the cell and SeqData.
                    DialogResult dr = chrom.ShowPrintStyleDialog(ref fileName);
                    if (dr == DialogResult.OK)
                    {
                        dgvSeq.CurrentCell.Tag = fileName;
                        dgvSeq.CurrentCell.ToolTipText = fileName;
                        dgvSeq.CurrentCell.Value =
                            Path.GetFileNameWithoutExtension(fileName);
                        (dgvSeq.CurrentRow.Tag as SeqData).PrintStyle = fileName;
                    }
                }
            }
            catch (Exception ex)
            {
                SeqManyUC.log.Error(ex.Message);
                SeqManyUC.log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 组控件
        /// <summary>
        /// Container for designer components such as cmsFile; Dispose releases it together with the
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Voids the Dispose(bool disposing)
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit dispose, never from a finalizer
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar sits above a panel that holds the grid, and the grid's
        /// columns follow the order added below. The cell events here connect the validation,
        /// click, edit marker and context menu handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeqManyUC));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopyNew = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbtnInsert = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMoveDowm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnResetStatus = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnStart = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStopInj = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStopRow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStopSeq = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAbandomInj = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAbandomRow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAbandomSeq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnPrintTest = new System.Windows.Forms.ToolStripButton();
            this.openPrintStyleDlg = new System.Windows.Forms.OpenFileDialog();
            this.cmsFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvSeq = new System.Windows.Forms.DataGridView();
            this.clmCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPrint = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmPrintStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIcFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMtdFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmVialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInjNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInjCurrNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInjVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAnalyTimeByPumpGradTime = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmAnalyTimeByOvenRampTime = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmAnalyTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDilute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmConstantVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBaseLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.cmsFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNew,
            this.tsbtnCopyNew,
            this.tsbtnDelete,
            this.tsbtnInsert,
            this.tsbtnMoveUp,
            this.tsbtnMoveDowm,
            this.toolStripSeparator2,
            this.tsbtnResetStatus,
            this.tsbtnReset,
            this.toolStripSeparator3,
            this.tsbtnStart,
            this.tsbtnStopInj,
            this.tsbtnStopRow,
            this.tsbtnStopSeq,
            this.tsbtnAbandomInj,
            this.tsbtnAbandomRow,
            this.tsbtnAbandomSeq,
            this.toolStripSeparator4,
            this.tsbtnPrintTest});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(884, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "tsMenu";
            // 
            // tsbtnNew
            // 
            this.tsbtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnNew.Image")));
            this.tsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNew.Name = "tsbtnNew";
            this.tsbtnNew.Size = new System.Drawing.Size(24, 24);
            this.tsbtnNew.Text = "New";
            this.tsbtnNew.Click += new System.EventHandler(this.tsbtnNew_Click);
            // 
            // tsbtnCopyNew
            // 
            this.tsbtnCopyNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopyNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCopyNew.Image")));
            this.tsbtnCopyNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCopyNew.Name = "tsbtnCopyNew";
            this.tsbtnCopyNew.Size = new System.Drawing.Size(24, 24);
            this.tsbtnCopyNew.Text = "toolStripButton1";
            this.tsbtnCopyNew.Click += new System.EventHandler(this.tsbtnCopyNew_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(24, 24);
            this.tsbtnDelete.Text = "Delete";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // tsbtnInsert
            // 
            this.tsbtnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnInsert.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnInsert.Image")));
            this.tsbtnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnInsert.Name = "tsbtnInsert";
            this.tsbtnInsert.Size = new System.Drawing.Size(24, 24);
            this.tsbtnInsert.Text = "Insert";
            this.tsbtnInsert.Click += new System.EventHandler(this.tsbtnInsert_Click);
            // 
            // tsbtnMoveUp
            // 
            this.tsbtnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnMoveUp.Image")));
            this.tsbtnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMoveUp.Name = "tsbtnMoveUp";
            this.tsbtnMoveUp.Size = new System.Drawing.Size(24, 24);
            this.tsbtnMoveUp.Text = "MoveUp";
            this.tsbtnMoveUp.Click += new System.EventHandler(this.tsbtnMoveUp_Click);
            // 
            // tsbtnMoveDowm
            // 
            this.tsbtnMoveDowm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMoveDowm.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnMoveDowm.Image")));
            this.tsbtnMoveDowm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMoveDowm.Name = "tsbtnMoveDowm";
            this.tsbtnMoveDowm.Size = new System.Drawing.Size(24, 24);
            this.tsbtnMoveDowm.Text = "MoveDowm";
            this.tsbtnMoveDowm.Click += new System.EventHandler(this.tsbtnMoveDowm_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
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
            this.tsbtnReset.Text = "toolStripButton1";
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
            this.tsbtnStopInj.Click += new System.EventHandler(this.tsbtnStop_Click);
            // 
            // tsbtnStopRow
            // 
            this.tsbtnStopRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnStopRow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnStopRow.Image")));
            this.tsbtnStopRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnStopRow.Name = "tsbtnStopRow";
            this.tsbtnStopRow.Size = new System.Drawing.Size(24, 24);
            this.tsbtnStopRow.Text = "StopRow";
            this.tsbtnStopRow.Click += new System.EventHandler(this.tsbtnStop_Click);
            // 
            // tsbtnStopSeq
            // 
            this.tsbtnStopSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnStopSeq.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnStopSeq.Image")));
            this.tsbtnStopSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnStopSeq.Name = "tsbtnStopSeq";
            this.tsbtnStopSeq.Size = new System.Drawing.Size(24, 24);
            this.tsbtnStopSeq.Text = "StopSeq";
            this.tsbtnStopSeq.Click += new System.EventHandler(this.tsbtnStop_Click);
            // 
            // tsbtnAbandomInj
            // 
            this.tsbtnAbandomInj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAbandomInj.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbandomInj.Image")));
            this.tsbtnAbandomInj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbandomInj.Name = "tsbtnAbandomInj";
            this.tsbtnAbandomInj.Size = new System.Drawing.Size(24, 24);
            this.tsbtnAbandomInj.Text = "AbandomInj";
            this.tsbtnAbandomInj.Click += new System.EventHandler(this.tsbtnAbandom_Click);
            // 
            // tsbtnAbandomRow
            // 
            this.tsbtnAbandomRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAbandomRow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbandomRow.Image")));
            this.tsbtnAbandomRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbandomRow.Name = "tsbtnAbandomRow";
            this.tsbtnAbandomRow.Size = new System.Drawing.Size(24, 24);
            this.tsbtnAbandomRow.Text = "AbortRow";
            this.tsbtnAbandomRow.Click += new System.EventHandler(this.tsbtnAbandom_Click);
            // 
            // tsbtnAbandomSeq
            // 
            this.tsbtnAbandomSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAbandomSeq.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAbandomSeq.Image")));
            this.tsbtnAbandomSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAbandomSeq.Name = "tsbtnAbandomSeq";
            this.tsbtnAbandomSeq.Size = new System.Drawing.Size(24, 24);
            this.tsbtnAbandomSeq.Text = "AbandomSeq";
            this.tsbtnAbandomSeq.Click += new System.EventHandler(this.tsbtnAbandom_Click);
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
            // dgvSeq
            // 
            this.dgvSeq.AllowUserToAddRows = false;
            this.dgvSeq.AllowUserToDeleteRows = false;
            this.dgvSeq.AllowUserToResizeRows = false;
            this.dgvSeq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSeq.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvSeq.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSeq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSeq.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSeq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSeq.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCheck,
            this.clmStatus,
            this.clmPrint,
            this.clmPrintStyle,
            this.clmFileName,
            this.clmIcFile,
            this.clmMtdFile,
            this.clmVialNo,
            this.clmInjNum,
            this.clmInjCurrNum,
            this.clmInjVolume,
            this.clmAnalyTimeByPumpGradTime,
            this.clmAnalyTimeByOvenRampTime,
            this.clmAnalyTime,
            this.clmWeight,
            this.clmDilute,
            this.clmConstantVolume,
            this.clmBaseLine});
            this.dgvSeq.Location = new System.Drawing.Point(4, -1);
            this.dgvSeq.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSeq.Name = "dgvSeq";
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSeq.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSeq.RowTemplate.Height = 23;
            this.dgvSeq.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSeq.Size = new System.Drawing.Size(868, 306);
            this.dgvSeq.TabIndex = 1;
            this.dgvSeq.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvSeq_CellBeginEdit);
            this.dgvSeq.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeq_CellClick);
            this.dgvSeq.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeq_CellValidated);
            this.dgvSeq.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSeq_CellValidating);
            this.dgvSeq.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSeq_EditingControlShowing);
            this.dgvSeq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvSeq_MouseClick);
            // 
            // clmCheck
            // 
            this.clmCheck.HeaderText = "Check";
            this.clmCheck.Name = "clmCheck";
            this.clmCheck.Width = 53;
            // 
            // clmStatus
            // 
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            this.clmStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmStatus.Width = 61;
            // 
            // clmPrint
            // 
            this.clmPrint.HeaderText = "Print";
            this.clmPrint.Name = "clmPrint";
            this.clmPrint.Width = 53;
            // 
            // clmPrintStyle
            // 
            this.clmPrintStyle.HeaderText = "PrintStyle";
            this.clmPrintStyle.Name = "clmPrintStyle";
            this.clmPrintStyle.ReadOnly = true;
            this.clmPrintStyle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmPrintStyle.Width = 93;
            // 
            // clmFileName
            // 
            this.clmFileName.HeaderText = "FileName";
            this.clmFileName.Name = "clmFileName";
            this.clmFileName.ReadOnly = true;
            this.clmFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmFileName.Width = 77;
            // 
            // clmIcFile
            // 
            this.clmIcFile.HeaderText = "IcFile";
            this.clmIcFile.Name = "clmIcFile";
            this.clmIcFile.ReadOnly = true;
            this.clmIcFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmIcFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmIcFile.Width = 61;
            // 
            // clmMtdFile
            // 
            this.clmMtdFile.HeaderText = "MtdFile";
            this.clmMtdFile.Name = "clmMtdFile";
            this.clmMtdFile.ReadOnly = true;
            this.clmMtdFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmMtdFile.Width = 69;
            // 
            // clmVialNo
            // 
            this.clmVialNo.HeaderText = "VialNo";
            this.clmVialNo.Name = "clmVialNo";
            this.clmVialNo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmVialNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmVialNo.Width = 61;
            // 
            // clmInjNum
            // 
            this.clmInjNum.HeaderText = "InjNum";
            this.clmInjNum.Name = "clmInjNum";
            this.clmInjNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmInjNum.Width = 61;
            // 
            // clmInjCurrNum
            // 
            this.clmInjCurrNum.HeaderText = "InjCurrNum";
            this.clmInjCurrNum.Name = "clmInjCurrNum";
            this.clmInjCurrNum.ReadOnly = true;
            this.clmInjCurrNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmInjCurrNum.Width = 93;
            // 
            // clmInjVolume
            // 
            this.clmInjVolume.HeaderText = "InjVolume";
            this.clmInjVolume.Name = "clmInjVolume";
            this.clmInjVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmInjVolume.Width = 85;
            // 
            // clmAnalyTimeByPumpGradTime
            // 
            this.clmAnalyTimeByPumpGradTime.HeaderText = "AnalyTimeByPumpGradTime";
            this.clmAnalyTimeByPumpGradTime.Name = "clmAnalyTimeByPumpGradTime";
            this.clmAnalyTimeByPumpGradTime.Width = 197;
            // 
            // clmAnalyTimeByOvenRampTime
            // 
            this.clmAnalyTimeByOvenRampTime.HeaderText = "AnalyTimeByOvenRampTime";
            this.clmAnalyTimeByOvenRampTime.Name = "clmAnalyTimeByOvenRampTime";
            this.clmAnalyTimeByOvenRampTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmAnalyTimeByOvenRampTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmAnalyTimeByOvenRampTime.Width = 220;
            // 
            // clmAnalyTime
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.clmAnalyTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmAnalyTime.HeaderText = "AnalyTime";
            this.clmAnalyTime.Name = "clmAnalyTime";
            this.clmAnalyTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmAnalyTime.Width = 85;
            // 
            // clmWeight
            // 
            this.clmWeight.HeaderText = "Weight";
            this.clmWeight.Name = "clmWeight";
            this.clmWeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmWeight.Width = 61;
            // 
            // clmDilute
            // 
            this.clmDilute.HeaderText = "Dilute";
            this.clmDilute.Name = "clmDilute";
            this.clmDilute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmDilute.Width = 61;
            // 
            // clmConstantVolume
            // 
            this.clmConstantVolume.HeaderText = "ConstV";
            this.clmConstantVolume.Name = "clmConstantVolume";
            this.clmConstantVolume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmConstantVolume.Width = 61;
            // 
            // clmBaseLine
            // 
            this.clmBaseLine.HeaderText = "BaseLine";
            this.clmBaseLine.Name = "clmBaseLine";
            this.clmBaseLine.ReadOnly = true;
            this.clmBaseLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmBaseLine.Width = 77;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dgvSeq);
            this.panel1.Location = new System.Drawing.Point(4, 40);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(876, 314);
            this.panel1.TabIndex = 2;
            // 
            // SeqManyUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SeqManyUC";
            this.Size = new System.Drawing.Size(884, 358);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeq)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		#region 成员变量
        protected ToolStrip toolStrip1;
        protected Panel panel1;

        /// <summary>
        /// The grid that every handler reads and writes; each row's Tag holds its SeqData and rows
        /// are added only by code.
        /// </summary>
        protected DataGridView dgvSeq;
        /// <summary>
        /// Column fields. Code addresses cells through each column's Index, so the display order
        /// set in InitializeComponent can change without touching the handlers.
        /// </summary>
        protected DataGridViewCheckBoxColumn clmCheck;
        /// <summary>
        /// Read-only; filled from SeqData.StatusValue and coloured by GetStatusClr.
        /// </summary>
        protected DataGridViewTextBoxColumn clmStatus;
        protected DataGridViewCheckBoxColumn clmPrint;
        protected DataGridViewTextBoxColumn clmPrintStyle;
        protected DataGridViewTextBoxColumn clmFileName;
        protected DataGridViewTextBoxColumn clmIcFile;
        protected DataGridViewTextBoxColumn clmMtdFile;
        protected DataGridViewTextBoxColumn clmVialNo;
        protected DataGridViewTextBoxColumn clmInjNum;
        protected DataGridViewTextBoxColumn clmInjCurrNum;
        protected DataGridViewTextBoxColumn clmInjVolume;
        /// <summary>
        /// These check box columns are shown only when the instrument conditions in ConvertToRow
        /// hold.
        /// </summary>
        protected DataGridViewCheckBoxColumn clmAnalyTimeByPumpGradTime;
        protected DataGridViewCheckBoxColumn clmAnalyTimeByOvenRampTime;
        /// <summary>
        /// Shaded grey by its designer default cell style; edits here are rounded to two decimals
        /// and may update a running row.
        /// </summary>
        protected DataGridViewTextBoxColumn clmAnalyTime;
        protected DataGridViewTextBoxColumn clmWeight;
        protected DataGridViewTextBoxColumn clmDilute;
        protected DataGridViewTextBoxColumn clmConstantVolume;
        protected DataGridViewTextBoxColumn clmBaseLine;
		#endregion //成员变量
    }
}
