/*
 * Hosts one sequence control inside a sizable dialog, bound either to an instrument manager or to
 * a project and user. LoadFile or LoadFileByFilePath must run first: it builds the candidate
 * controls, picks the multi or single variant by mode, fills its data and stores it in seqUC,
 * which Load, IsUsing and TimerUpdate then depend on. A form set as its manager's current sequence
 * is hidden instead of closed. NoSeqShow sets a flag that the next TimerUpdate turns into a
 * prompt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelbeRo.Manage;
using CyroDor;
using log4net;
using SelbeRo.CtrlUC;
using System.Reflection;
using SzUtil;
using SzIDataService.Data;
using System.IO;

namespace SelbeRo.UserCtrls
{
    public partial class WinSeqForm : MyCtrlsForm, IWinMethodForm
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IWinUC SeqUC { get { return seqUC; } }

        /// <summary>
        /// Stays null until a file or default sequence is loaded; the Load handler and IsUsing
        /// would fail on a form shown before that.
        /// </summary>
        private MyBaseUC seqUC { get; set; }

        /// <summary>
        /// Null lets the loaded or default data decide the variant; 0 forces SeqManyUC and any
        /// other value forces SeqOneUC with that value stored as Mode.
        /// </summary>
        public int? DefaultMode { get; set; }

        /// <summary>
        /// Set by NoSeqShow and cleared by TimerUpdate once the prompt is answered; isShowNoSeqDlg
        /// keeps timer ticks that arrive while the modal box is open from stacking a second prompt.
        /// </summary>
        private bool needShowNoSeqDlg = false;
        private bool isShowNoSeqDlg = false;

        #region construct

        public WinSeqForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instrument-bound form: save, load-current and in-use checks consult this manager.
        /// </summary>
        public WinSeqForm(InstruManage instruManage)
            : base(instruManage, EnumWinProjectMethodType.SS)
        {
            InitializeComponent();

            DefaultMode = null;
        }

        /// <summary>
        /// Project-bound form with no instrument manager, so LoadCurrent and FormClosing return
        /// early.
        /// </summary>
        public WinSeqForm(WinProject project, WinUser user, DelegateUpdateMethodFile onUpdateMethodFile)
            : base(project, user, onUpdateMethodFile, EnumWinProjectMethodType.SS)
        {
            InitializeComponent();

            DefaultMode = null;
        }

        #endregion

        #region event handler

        private void WinSeqForm_Load(object sender, EventArgs e)
        {
            // Sizes the form around the hosted control, e.g. a 560x200 control gives a 570x280
            // form, before docking it to fill panel1.
            this.Width = seqUC.Width + 10;
            this.Height = seqUC.Height + 80;
            seqUC.Location = new Point(0, 0);
            seqUC.Dock = DockStyle.Fill;
            panel1.Controls.Add(seqUC);
      
            UpdateText();
            btnSave.Enabled = btnSaveAs.Enabled = llbDefault.Enabled = User.Role.HasAuth(WinUserRoleAuth.InstruManage_EditSSFile);
        }

        private void WinSeqForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (instruManage == null) return;
            // The current sequence form stays alive so the manager keeps using it; closing only
            // hides it.
            if (this == instruManage.CurrSeqForm)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion

        #region

        public override bool IsUsing { get { return seqUC.IsUsing; } }

        public override void LoadCurrent()
        {
            if (instruManage == null) return;
            if (this == instruManage.CurrSeqForm) throw new Exception(Lang.PS("已经是当前序列"));
            if (instruManage.IsSampling)  throw new Exception(Lang.PS("正在进样,不能载入"));
            if (instruManage.IsBaseTest) throw new Exception(Lang.PS("正在基线测试,不能载入"));
            // Refuses to swap while the existing current sequence is in use.
            if(instruManage.CurrSeqForm != null && (instruManage.CurrSeqForm as WinSeqForm).IsUsing) throw new Exception(Lang.PS("当前序列文件正在被使用,不能载入"));

            instruManage.SetCurrSeqForm(this);
        }

        protected override void Check(WinProjectMethod saveMethod)
        {
            // A file may be open in several forms; saving is refused if any instrument's current
            // sequence points at the same path and is in use.
            foreach (InstruManage manage in SysConfig.ConfigManage.InstruManages)
            {
                if (manage.CurrSeqForm != null && manage.CurrSeqForm.FileMethod != null
                    && manage.CurrSeqForm.FileMethod.FilePath == saveMethod.FilePath && (manage.CurrSeqForm as WinSeqForm).IsUsing)
                    throw new Exception(Lang.PS("文件正在被{0}使用,不能保存",manage.Instru.Name));
            }
        }

        protected override void UpdateText()
        {
            if (!fromProject) return;
            // Shows the file name or a new-file label, with an in-use suffix only when this form
            // is its manager's current sequence.
            this.Text = (fileMethod != null ? fileMethod.FileFullName : Lang.PS("新建SS文件"))
                + ((!(instruManage == null || this != instruManage.CurrSeqForm)) ? "(" + Lang.PS("使用中") + ")" : "");
        }

        protected override void TimerUpdate()
        {
            if (seqUC == null) return;

            base.TimerUpdate();
            
            seqUC.TimerUpdate();

            // prompt to set seq file
            if (needShowNoSeqDlg && !isShowNoSeqDlg)
            {
                isShowNoSeqDlg = true;
                DialogResult dr = MessageBox.Show(Lang.PS("没有可进样行,设置进样序列?"), Lang.PS("警告"), MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    Show();
                    // Toggling TopMost brings the shown form to the front without leaving it
                    // pinned above other windows.
                    TopMost = true;
                    TopMost = false;
                }
                needShowNoSeqDlg = false;
                isShowNoSeqDlg = false;
            }
        }

        #endregion

        #region call back

        protected override IWinMethodForm ShowMethodForm(WinProjectMethod method)
        {
            // With a manager the new form inherits this form's DefaultMode; otherwise it is built
            // from the project, user and update callback.
            return instruManage != null?
                instruManage.NewSeqForm(
                method,
                DefaultMode)
                : (IWinMethodForm)SysConfig.ConfigManage.NewSeqForm(
                method,
                project,
                user,
                onUpdateMethodFile);
        }

        protected override IWinMethodForm ShowMethodForm(string fileFullPath)
        {
            return SysConfig.ConfigManage.NewSeqForm(fileFullPath, user);
        }

        #endregion

        #region

        public override void LoadFile(WinProjectMethod ssFile)
        {
            base.LoadFile(ssFile);

            // A null file yields a null path, which makes LoadFileByFilePath build a default
            // sequence; otherwise FilePath "x" resolves to FILE_DIR_SS + "x.SS".
            string fileFullPath = ssFile == null? null : 
                Constant.FILE_DIR_SS + ssFile.FilePath + ".SS";

            if(fileFullPath != null && !File.Exists(fileFullPath)) throw new Exception(Lang.PS("文件不存在")+":"+ssFile.FileName);
          
            LoadFileByFilePath(fileFullPath);
            // Assigned only after loading succeeds, so a throw leaves the previous file reference
            // in place.
            fileMethod = ssFile;
        }

        public override void LoadFile(string fileFullPath)
        {
            base.LoadFile(fileFullPath);

            LoadFileByFilePath(fileFullPath);

            Text = Path.GetFileName(fileFullPath);
            this.fileFullPath = fileFullPath;
        }

        protected void LoadFileByFilePath(string fileFullPath)
        {
            MethodData data = fileFullPath != null?SysConfig.ConfigManage.GetDataFile(fileFullPath):null;

            // 新建序列
            List < MyBaseUC> ucs = null;

            // The instrument's sampler takes precedence; the file's first control ids are used
            // only without one.
            if (instruManage != null && instruManage.Smpler != null)
            {
                ucs = SysConfig.ConfigManage.NewSeqUC(
                    this, (instruManage.Smpler as SelbeRo.Ctrl.MyCtrl).CtrlUcId,
                    instruManage.Smpler as IUCCtrl);
            }
            else if(data != null)
            {
                SelbeRo.CtrlUC.IUCCtrl cuc = SysConfig.ConfigManage.Ctrls.Find(u => u.Id == data.CtrlIds[0]) as SelbeRo.CtrlUC.IUCCtrl;
                ucs = SysConfig.ConfigManage.NewSeqUC(this, data.CtrlUcIds[0], cuc);
            }
            else
            {
                throw new Exception(Lang.PS("没有文件和仪器,不能生成序列文件") + fileFullPath);
            }

            if (ucs == null || ucs.Count == 0) throw new Exception(Lang.PS("文件解析出错"));

            // SeqManyUC is the starting variant and must exist even when SeqOneUC ends up chosen.
            MyBaseUC seqUc = ucs.Find(u => u is SelbeRo.CtrlUC.SeqManyUC);
            if (seqUc == null) throw new Exception("没有可使用的序列");

            //从文件载入数据时，默认是双针序列
            if (data != null)
            {
                seqUc.UcData.LoadUCData(data.DsData);
                // Mode 1 in the file switches to SeqOneUC, which reloads the same data; any other
                // mode keeps SeqManyUC.
                if ((seqUc.UcData as SzIDataService.Data.SeqUCData).Mode == 1)
                {
                    seqUc = ucs.Find(u => u is SelbeRo.CtrlUC.SeqOneUC);
                    if (seqUc == null) throw new Exception("没有可使用的单针");
                    seqUc.UcData.LoadUCData(data.DsData);
                }
            }            
            else
            {
                //仪器管理界面，载入进样序列
                if (DefaultMode != null)
                {
                    //双针
                    seqUc = DefaultMode == 0 ? ucs.Find(u => u is SelbeRo.CtrlUC.SeqManyUC) : ucs.Find(u => u is SelbeRo.CtrlUC.SeqOneUC);
                    // E.g. DefaultMode 2 selects SeqOneUC, resets it and stores Mode 2.
                    if (seqUc == null) throw new Exception(DefaultMode == 0?"没有可使用的序列":"没有可使用的单针");

                    seqUc.DefaultUCData();
                    (seqUc.UcData as SzIDataService.Data.SeqUCData).Mode = DefaultMode.Value;
                }
                else
                {
                    seqUc.DefaultUCData();
                    // Without a forced mode the default data's Mode picks the variant just as file
                    // data does.
                    if ((seqUc.UcData as SzIDataService.Data.SeqUCData).Mode == 1)
                    {
                        seqUc = ucs.Find(u => u is SelbeRo.CtrlUC.SeqOneUC);
                        if (seqUc == null) throw new Exception("没有可使用的单针");
                        seqUc.DefaultUCData();

                    }
                }
            }

            // Only a sampler-backed sequence is synced from live controls before initialisation.
            if (instruManage != null && instruManage.Smpler != null)
                seqUc.UpdateDataByCtrls();          
            seqUc.InitData();
            seqUc.InitOpeEnabled(false);

            this.seqUC = seqUc;
            // The list is replaced, so the base form tracks only the chosen sequence control.
            ctrlUCs = new List<SelbeRo.CtrlUC.MyBaseUC>();
            ctrlUCs.Add(seqUC);
        }

        public void NoSeqShow()
        {
            // Only raises the flag; the prompt appears on a later TimerUpdate tick.
            if (!needShowNoSeqDlg) needShowNoSeqDlg = true;
        }
        #endregion
    }
}
