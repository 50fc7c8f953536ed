/*
 * Hosts a list of MyBaseUC controls (ctrlUCs) as tab pages and passes sampling, preparation,
 * injection, analysis and timer calls on to each one. A LoadFile overload fills ctrlUCs through
 * LoadFileByFilePath, and the Load event then turns each entry into a TabPage, so a file must be
 * loaded before the form is shown. The form shares state with InstruManage: LoadCurrent makes it
 * the instrument's current form, FormClosing then hides that form instead of closing it, and Check
 * looks at every instrument's current form before a save.
 */
using SelbeRo.CtrlUC;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using CyroDor;
using SzIDataService;
using SzIDataService.Data;
using SzUtil;
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using log4net;

namespace SelbeRo.UserCtrls
{
    public partial class WinCtrlsForm : MyCtrlsForm, IWinMethodForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 

        #region Construction
        public WinCtrlsForm() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing an InstruManage lets later code take the instrument's controls and creation
        /// path, which LoadFileByFilePath and ShowMethodForm choose whenever instruManage is
        /// non-null.
        /// </summary>
        public WinCtrlsForm(InstruManage instruManage) : base(instruManage, EnumWinProjectMethodType.IC)
        {
            InitializeComponent();
        }

        public WinCtrlsForm(WinProject project, WinUser user, CyroDor.DelegateUpdateMethodFile onUpdateMethodFile)
            : base(project, user, onUpdateMethodFile, EnumWinProjectMethodType.IC)
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// True as soon as any hosted control reports use, and false for an empty list; LoadCurrent
        /// and Check rely on it to refuse loading or saving.
        /// </summary>
        public override bool IsUsing
        {
            get
            {
                foreach (MyBaseUC ctrlUC in ctrlUCs)
                    if (ctrlUC.IsUsing)
                        return true;
                return false;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// The guards run in order: with no instrument manager it returns quietly, and otherwise it
        /// throws if this form is already current, if sampling or a baseline test is running, or if
        /// the current form is in use; only after every check passes is this form installed.
        /// </summary>
        public override void LoadCurrent()
        {
            if (instruManage == null)
                return;

            if (this == instruManage.CurrCtrlsForm)
                throw new Exception(Lang.PS("已经是当前仪器配置"));

            if (instruManage.IsSampling)
                throw new Exception(Lang.PS("正在进样,不能载入"));

            if (instruManage.IsBaseTest)
                throw new Exception(Lang.PS("正在基线测试,不能载入"));

            if (instruManage.CurrCtrlsForm != null && instruManage.CurrCtrlsForm.IsUsing)
                throw new Exception(Lang.PS("当前配置文件正在被使用,不能载入"));

            instruManage.SetCurrCtrlsForm(this);
        }

        /// <summary>
        /// Saving is blocked only when some instrument's current form has the same FilePath and is
        /// in use; forms without a file method are skipped, and an idle form on the same path does
        /// not block.
        /// </summary>
        protected override void Check(WinProjectMethod saveMethod)
        {
            foreach (InstruManage item in SysConfig.ConfigManage.InstruManages)
            {
                if (item.CurrCtrlsForm != null && item.CurrCtrlsForm.fileMethod != null &&
                    item.CurrCtrlsForm.fileMethod.FilePath == saveMethod.FilePath &&
                    item.CurrCtrlsForm.IsUsing)
                    throw new Exception(Lang.PS("文件正在被{0}使用,不能保存", item.Instru.Name));
            }
        }

        protected override void TimerUpdate()
        {
            base.TimerUpdate();
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.TimerUpdate();
            }
        }

        /// <summary>
        /// Each control gets its own tab page, and the tab control only grows to fit. For example,
        /// a 700×500 control in the 712×421 tab control keeps width 712, because 710 is not larger,
        /// and raises the height to 510.
        /// </summary>
        private void WinCtrlsForm_Load(object sender, EventArgs e)
        {
            log.Debug("WinCtrlsForm_Load start");
            UpdateText();
            tcCtrls.TabPages.Clear();
            for (int index = 0; index < ctrlUCs.Count; index++)
            {
                MyBaseUC ctrlUC = ctrlUCs[index];
                log.Debug(ctrlUC.UcName + " TabPage start");
                TabPage tp = new TabPage();
                tp.Padding = new Padding(3);
                tp.Size = ctrlUC.Size + new Size(10, 10);
                tp.Text = ctrlUC.UcName;
                tp.Tag = ctrlUC;
                ctrlUC.Dock = DockStyle.Fill;
                log.Debug("TabPage new end");
                tp.Controls.Add(ctrlUC);
                log.Debug("Controls.Add end");
                if (ctrlUC.Width + 10 > tcCtrls.Width)
                    tcCtrls.Width = ctrlUC.Width + 10;
                if (ctrlUC.Height + 10 > tcCtrls.Height)
                    tcCtrls.Height = ctrlUC.Height + 10;
                tcCtrls.TabPages.Add(tp);
                log.Debug("TabPages.Add end");
                log.Debug(ctrlUC.UcName + " TabPage end");
            }
            // Removing the handler before adding it keeps a single subscription if Load runs more
            // than once.
            tcCtrls.SelectedIndexChanged -= TcCtrls_SelectedIndexChanged;
            tcCtrls.SelectedIndexChanged += TcCtrls_SelectedIndexChanged;
            tcCtrls.SelectedIndex = 0;
            // The extra 70 pixels of height leave room below the tabs for the save and load
            // controls.
            this.Size = tcCtrls.Size + new Size(10, 70);
            // The anchor is set only after the form has been sized, so that resize does not
            // stretch the tab control that was just fitted.
            tcCtrls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // All three editing controls share one permission check on the user's role.
            btnSave.Enabled = btnSaveAs.Enabled = llbDefault.Enabled = user.Role.HasAuth(WinUserRoleAuth.InstruManage_EditICFile);
            log.Debug("WinCtrlsForm_Load end");
        }

        /// <summary>
        /// Every hosted control receives the new index, not only the one on the selected tab.
        /// </summary>
        protected virtual void TcCtrls_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int index = 0; index < ctrlUCs.Count; index++)
            {
                ctrlUCs[index].TabChanged(tcCtrls.SelectedIndex);
            }
        }

        /// <summary>
        /// The instrument's current form is hidden and its close is cancelled, so it stays alive
        /// for later use; any other form closes normally.
        /// </summary>
        private void WinCtrlsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (instruManage == null)
                return;

            if (this == instruManage.CurrCtrlsForm)
            {
                Hide();
                e.Cancel = true;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// The search relies on each page's Tag being set to its MyBaseUC in Load, and it selects
        /// the first page whose Ctrls contain the control. If none match, the selection stays as it
        /// was.
        /// </summary>
        public void SetCurrentTabPage(MyCtrl ctrl)
        {
            if (ctrl == null)
                return;

            for (int index = 0; index < tcCtrls.TabPages.Count; index++)
            {
                if ((tcCtrls.TabPages[index].Tag as MyBaseUC).Ctrls.Contains(ctrl))
                {
                    tcCtrls.SelectedTab = tcCtrls.TabPages[index];
                    return;
                }
            }
        }

        /// <summary>
        /// Each of these fan-out methods calls the controls in ctrlUCs order and does no checks of
        /// its own.
        /// </summary>
        public void Sample(bool start)
        {
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.Sample(start);
            }
        }

        public void Prepare(bool start)
        {
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.Prepare(start);
            }
        }

        public void Inject()
        {
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.Inject();
            }
        }

        public void PreAnaly()
        {
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.PreAnaly();
            }
        }

        public void Analy(bool start)
        {
            foreach (MyBaseUC ctrlUC in ctrlUCs)
            {
                ctrlUC.Analy(start);
            }
        }

        /// <summary>
        /// The path is FILE_DIR_IC + FilePath + ".IC". A null icFile gives a null path, which
        /// builds the controls from defaults. fileMethod is set only after a successful load, so a
        /// throw leaves the previous one in place.
        /// </summary>
        public override void LoadFile(WinProjectMethod icFile)
        {
            base.LoadFile(icFile);
            string fileFullPath = icFile == null ? null : Constant.FILE_DIR_IC + icFile.FilePath + ".IC";
            if (fileFullPath != null && !File.Exists(fileFullPath))
                throw new Exception(Lang.PS("文件不存在") + ":" + icFile.FileName);
            LoadFileByFilePath(fileFullPath);
            fileMethod = icFile;
        }

        public override void LoadFile(string fileFullPath)
        {
            base.LoadFile(fileFullPath);
            LoadFileByFilePath(fileFullPath);
            Text = Path.GetFileName(fileFullPath);
            this.fileFullPath = fileFullPath; //不能删。
        }

        /// <summary>
        /// When the instrument manager has controls, they decide which controls are built even if a
        /// file is given, and the file data only fills in their values. Otherwise the file's ids
        /// are looked up in the global control list. With neither source, it throws.
        /// </summary>
        protected void LoadFileByFilePath(string fileFullPath)
        {
            MethodData ds = fileFullPath == null ? null : SysConfig.ConfigManage.GetDataFile(fileFullPath);
            List<MyBaseUC> ucs = new List<MyBaseUC>();
            if (instruManage != null && instruManage.Ctrls != null && instruManage.Ctrls.Count > 0)
            {
                List<string> ucIds = new List<string>();
                List<IUCCtrl> ctrls = new List<IUCCtrl>();
                foreach (WinCtrl ctrl in instruManage.Ctrls)
                {
                    // Only controls with a CtrlUcId add an id, but every control is passed on, so
                    // the two lists can differ in length.
                    if ((ctrl as MyCtrl).CtrlUcId != null)
                        ucIds.Add((ctrl as MyCtrl).CtrlUcId);
                    ctrls.Add(ctrl as IUCCtrl);
                }
                ucs = SysConfig.ConfigManage.NewCtrlUCs(this, ucIds, ctrls);
            }
            else if (ds != null)
            {
                List<IUCCtrl> ctrls = new List<IUCCtrl>();
                for (int index = 0; index < ds.CtrlIds.Count; index++)
                {
                    WinCtrl winCtrl = null;
                    // Ids with no match in the global list are dropped without an error.
                    if ((winCtrl = SysConfig.ConfigManage.Ctrls.Find(u => (u.Id == ds.CtrlIds[index]))) != null)
                        ctrls.Add(winCtrl as IUCCtrl);
                }
                ucs = SysConfig.ConfigManage.NewCtrlUCs(this, ds.CtrlUcIds, ctrls);
            }
            else
            {
                throw new Exception(Lang.PS("没有文件和仪器,不能生成仪器配置文件") + fileFullPath);
            }
            // The new list replaces ctrlUCs before the empty check, so an empty result still
            // discards the old controls even though it then throws.
            ctrlUCs = ucs;
            if (ds != null)
            {
                // File data and defaults differ only in the first step; both paths then run
                // UpdateDataByCtrls, InitData and InitOpeEnabled(false) in that order, skipping
                // null entries.
                foreach (MyBaseUC ctrlUC in ucs)
                {
                    if (ctrlUC == null)
                        continue;
                    ctrlUC.UcData.LoadUCData(ds.DsData);
                    ctrlUC.UpdateDataByCtrls();
                    ctrlUC.InitData();
                    ctrlUC.InitOpeEnabled(false);
                }
            }
            else
            {
                foreach (MyBaseUC ctrlUC in ucs)
                {
                    if (ctrlUC == null)
                        continue;
                    ctrlUC.DefaultUCData();
                    ctrlUC.UpdateDataByCtrls();
                    ctrlUC.InitData();    //只能在加载仪器或配置时使用.
                    ctrlUC.InitOpeEnabled(false);
                }
            }
            if (ucs == null || ucs.Count == 0)
                throw new Exception(Lang.PS("没有仪器配置方法"));
        }

        protected override IWinMethodForm ShowMethodForm(WinProjectMethod method)
        {
            // With an instrument, that instrument's manager creates the form; otherwise the config
            // manager builds it from this form's project, user and update callback.
            return instruManage != null ? instruManage.NewCtrlsForm(method) :
                                          SysConfig.ConfigManage.NewCtrlsForm(method, this.project, this.user, this.onUpdateMethodFile);
        }

        protected override IWinMethodForm ShowMethodForm(string fileFullPath)
        {
            return SysConfig.ConfigManage.NewCtrlsForm(fileFullPath, this.user);
        }

        /// <summary>
        /// The title changes only for a form opened from a project while it is visible, and the
        /// in-use suffix appears only when the full file name matches that of the instrument's
        /// current form.
        /// </summary>
        protected override void UpdateText()
        {
            if (!fromProject)
                return;

            if (this.Visible)
            {
                if (fileMethod == null)
                    Text = Lang.PS("新建IC文件");
                else
                {
                    string useString = instruManage != null && instruManage.CurrCtrlsForm != null &&
                        instruManage.CurrCtrlsForm.fileMethod != null &&
                        fileMethod.FileFullName == instruManage.CurrCtrlsForm.fileMethod.FileFullName ? "(" + Lang.PS("使用中") + ")" : "";
                    Text = fileMethod.FileFullName + useString;
                }
            }
        }
        #endregion
    }
}
