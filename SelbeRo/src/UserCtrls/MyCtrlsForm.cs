/*
 * Base window for editing a method made of a list of MyBaseUC controls, saved either as a method
 * of the current project or as a standalone file. Subclasses fill ctrlUCs and override LoadFile,
 * LoadCurrent, Check, UpdateText and ShowMethodForm, while this class runs the Save, Save As,
 * Default and Load buttons. Save copies each control's values into its data, picks a target
 * through saveDlg or saveFileDlg, writes the controls with SaveIcSsFile and calls
 * onUpdateMethodFile. The fromProject flag, set by the LoadFile overloads, decides which save
 * branch runs. When built from an InstruManage, a 300 ms timer calls UpdateText while stopTimer is
 * cleared by InCurrent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using CyroDor;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// 方法界面
    /// </summary>
    public class MyCtrlsForm : Form
    {
        #region 成员

        /// <summary>
        /// 方法
        /// </summary>
        protected WinProjectMethod fileMethod;

        /// <summary>
        /// 连接字符串
        /// </summary>
        protected string connectStr;

        /// <summary>
        /// 项目
        /// </summary>
        protected WinProject project;

        /// <summary>
        /// 用户
        /// </summary>
        protected WinUser user;

        /// <summary>
        /// 方法更新事件
        /// </summary>
        protected DelegateUpdateMethodFile onUpdateMethodFile;

        /// <summary>
        /// 操作管理
        /// </summary>
        protected InstruManage instruManage;

        /// <summary>
        /// 控件
        /// </summary>
        protected List<MyBaseUC> ctrlUCs;

        /// <summary>
        /// 类别
        /// </summary>
        protected EnumWinProjectMethodType type;

        /// <summary>
        /// 另存为
        /// </summary>
        protected MyFileSaveOpenDialog saveDlg;

        /// <summary>
        /// 是否从项目中
        /// </summary>
        protected bool fromProject;

        /// <summary>
        /// 文件全路径
        /// </summary>
        protected string fileFullPath;

        /// <summary>
        /// 停止刷新定时器
        /// </summary>
        protected bool stopTimer = true;

        /// <summary>
        /// Records whether the previous tick saw stopTimer set. After OutCurrent this lets exactly
        /// one more TimerUpdate run before the ticks go idle.
        /// </summary>
        protected bool timerStoped = true;
        #endregion

        #region 窗体成员
        protected Button btnSave;
        protected Button btnSaveAs;
        protected LinkLabel llbLoad;
        protected LinkLabel llbDefault;
        /// <summary>
        /// The designer creates this timer inside components. The InstruManage constructor and the
        /// VisibleChanged handler replace it with timers that are not added to components.
        /// </summary>
        private Timer timer1;
        private SaveFileDialog saveFileDlg;
        private IContainer components = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MyCtrlsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Project-only constructor: llbLoad is hidden and the timer is not enabled here, so no
        /// periodic refresh runs.
        /// </summary>
        public MyCtrlsForm(WinProject project, WinUser user, DelegateUpdateMethodFile onUpdateMethodFile, EnumWinProjectMethodType type)
        {
            InitializeComponent();
            this.type = type;
            this.project = project;
            this.user = user;
            this.onUpdateMethodFile = onUpdateMethodFile;
            llbLoad.Visible = false;

            // The INI value "app_ico" is appended to the icon directory and converted to a path,
            // with Constant.IMAGE_ICON_VI passed alongside; that path is loaded as a bitmap and
            // becomes the window icon.
            string iconPath = SysConfig.ConfigManage.GetINIConfigValue("app_ico");
            string icoFileName = (string) SzUtil.Util.ConvertParseValue(Constant.FILE_DIR_ICON + iconPath, Constant.IMAGE_ICON_VI,
                                                                 typeof (string));
            Icon = Icon.FromHandle(new Bitmap(icoFileName).GetHicon());
            // saveDlg is given the same update callback that this form holds.
            saveDlg = new MyFileSaveOpenDialog(true) {OnUpdateMethodFile = onUpdateMethodFile};
            // For a type named Abc, the filter reads "Abc <translated file>(*.Abc)|*.Abc", so Save
            // As offers only that extension.
            saveFileDlg.Filter = type + " " + Lang.PS("文件") +
                "(*." + type + ")|*." + type;
            saveFileDlg.RestoreDirectory = true;

            btnSave.Text = Lang.PS("保存");
            btnSaveAs.Text = Lang.PS("另存为");
            llbDefault.Text = Lang.PS("默认");
            llbLoad.Text = Lang.PS("载入当前");
        }


        /// <summary>
        /// Instrument constructor: project, user and callback come from instruManage, and llbLoad
        /// stays visible. instruManage is dereferenced at once, so a null argument throws before
        /// the timer is set up.
        /// </summary>
        public MyCtrlsForm(InstruManage instruManage, EnumWinProjectMethodType type)
        {
            InitializeComponent();
            this.type = type;
            this.instruManage = instruManage;
            this.project = instruManage.Project;
            this.user = instruManage.User;
            onUpdateMethodFile = instruManage.OnUpdateMethodFile;
            string iconPath = SysConfig.ConfigManage.GetINIConfigValue("app_ico");
            string icoFileName = (string) SzUtil.Util.ConvertParseValue(Constant.FILE_DIR_ICON + iconPath, Constant.IMAGE_ICON_VI,
                                                                 typeof (string));
            Icon = Icon.FromHandle(new Bitmap(icoFileName).GetHicon());
            saveDlg = new MyFileSaveOpenDialog(true) {OnUpdateMethodFile = onUpdateMethodFile};
            timer1 = new Timer();
            timer1.Interval = 300;
            timer1.Tick += timer1_Tick;
            // A null instruManage would already have thrown above, so the timer always starts
            // enabled in this constructor.
            timer1.Enabled = instruManage != null;

            btnSave.Text = Lang.PS("保存");
            btnSaveAs.Text = Lang.PS("另存为");
            llbDefault.Text = Lang.PS("默认");
            llbLoad.Text = Lang.PS("载入当前");
        }

        #endregion

        #region 属性

        /// <summary>
        /// 得到控件列表
        /// </summary>
        public List<MyBaseUC> CtrlUCs
        {
            // Stays null until a subclass assigns ctrlUCs. Info, OutCurrent, InCurrent, Save and
            // DefaultData all iterate it, so it must be set before any of them runs.
            get { return ctrlUCs; }
        }

        /// <summary>
        /// 得到仪器管理
        /// </summary>
        public InstruManage InsManage { get { return instruManage; } }

        /// <summary>
        /// 得到方法
        /// </summary>
        public WinProjectMethod FileMethod
        {
            get { return fileMethod; }
        }

        /// <summary>
        /// 得到项目
        /// </summary>
        public WinProject Project
        {
            get { return project; }
        }

        /// <summary>
        /// 得到用户
        /// </summary>
        public WinUser User
        {
            get { return user; }
        }

        /// <summary>
        /// 得到方法更新事件
        /// </summary>
        public DelegateUpdateMethodFile OnUpdateMethodFile
        {
            get { return onUpdateMethodFile; }
        }

        /// <summary>
        /// 是否正在使用
        /// </summary>
        public virtual bool IsUsing { get { return false; } }

        /// <summary>
        /// 得到信息
        /// </summary>
        public virtual string Info
        {
            get
            {
                // Each control's UpdateInfoStr is joined with a CRLF after every entry: controls
                // giving "a" and "b" yield "a\r\nb\r\n", and an empty list yields "".
                string str = "";
                foreach (MyBaseUC ucCtrl in ctrlUCs)
                {
                    str += ucCtrl.UcData.UpdateInfoStr() + "\r\n";
                }
                return str;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 载入方法
        /// </summary>
        /// <param name="ssFile"></param>
        public virtual void LoadFile(WinProjectMethod ssFile)
        {
            // The base only marks the form as project-backed, which sends Save down the
            // project-method branch.
            fromProject = true;
        }

        /// <summary>
        /// 从文件名载入方法
        /// </summary>
        /// <param name="fileFullPath"></param>
        public virtual void LoadFile(string fileFullPath)
        {
            // Marks the form as file-backed. The parameter shadows the field and the base does not
            // store it, while Save's file branch reads the field.
            fromProject = false;
        }

        /// <summary>
        /// 载入当前
        /// </summary>
        public virtual void LoadCurrent()
        {
        }

        /// <summary>
        /// 退出当前
        /// </summary>
        public virtual void OutCurrent()
        {
            // Each control's operations are disabled on its own; a failing control is logged and
            // skipped, so the others are still disabled.
            foreach (MyBaseUC uc in ctrlUCs)
            {
                try
                {
                    uc.InitOpeEnabled(false);
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
            // The next tick runs one final TimerUpdate and then sets timerStoped, after which
            // ticks return early.
            stopTimer = true;
        }

        /// <summary>
        /// 进入当前
        /// </summary>
        public virtual void InCurrent()
        {
            // Mirrors OutCurrent: enables each control, logs failures, and clears stopTimer so the
            // ticks resume updating.
            foreach (MyBaseUC uc in ctrlUCs)
            {
                try
                {
                    uc.InitOpeEnabled(true);
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
            stopTimer = false;
        }

        /// <summary>
        /// 显示方法窗体封装
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        protected virtual IWinMethodForm ShowMethodForm(WinProjectMethod method)
        {
            // The base returns null, so the open-after-Save-As prompt in Save shows nothing unless
            // overridden.
            return null;
        }

        /// <summary>
        /// 显示方法窗体封装
        /// </summary>
        /// <param name="fileFullPath"></param>
        /// <returns></returns>
        protected virtual IWinMethodForm ShowMethodForm(string fileFullPath)
        {
            return null;
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected bool Save(bool showMsg, bool saveAs)
        {
            // Control values must be converted into their data first, because everything written
            // below reads that data.
            foreach (MyBaseUC ucCtrl in ctrlUCs)
                ucCtrl.ConvertToData();
            // A plain Save of a method owned by another project throws. With no project, ProjectId
            // is compared with null. Save As skips this check.
            if (fileMethod != null && !saveAs && fileMethod.ProjectId != (project != null ? project.Id : null)) //非该项目所属
                throw new Exception("非当前项目,保存失败,请另存为");
            // When the project manager no longer finds the method by FilePath, it is treated as
            // new, so the dialog branch below runs.
            if (fileMethod != null && SysConfig.ProjectManage.GetProjectMethod(fileMethod.FilePath) == null) //数据库中已删除
                fileMethod = null;
            string saveFileFullPath = null;
            WinProjectMethod saveMethod = null;
            var isNew = false;
            if (fromProject)
            {
                saveMethod = fileMethod;
                if (fileMethod == null || saveAs) //新建或另存为
                {
                    // Cancelling the dialog returns false before anything is written.
                    if (saveDlg.ShowDlg(type, project, instruManage) != DialogResult.OK)
                        return false;
                    saveMethod = saveDlg.SaveProjectMethod;
                    isNew = true;
                }
                // Runs before any project write. An override can throw to abort the save, and the
                // button handlers show that message.
                Check(saveMethod);
                if (isNew)
                {
                    // Registers one new method whose name is the dialog's file name without
                    // extension, for example "abc.x" becomes "abc". The first returned method
                    // replaces saveMethod.
                    saveMethod = SysConfig.ProjectManage.NewProjectMethodFiles(project, type, saveMethod.MethodGroup,
                                                                     new string[]
                                                                     {
                                                                         Path.GetFileNameWithoutExtension(
                                                                             saveMethod.FileName)
                                                                     }, "", instruManage)[0];
                }
                else
                {
                    // An existing method gets a fresh GUID name on every save. FilePath is updated
                    // after SaveProjectMethod so the path built below uses the new name.
                    var fileName = Guid.NewGuid().ToString();
                    SysConfig.ProjectManage.SaveProjectMethod(saveMethod, fileName, user);
                    saveMethod.FilePath = fileName;
                }
                // For a directory "M\", FilePath "g" and type T, the result is "M\g.T".
                saveFileFullPath = SysConfig.ProjectManage.GetFileDirByType(saveMethod.Type) + saveMethod.FilePath + "." + type;
            } else
            {
                // A plain Save writes back to the field fileFullPath; Save As asks for a path
                // instead.
                saveFileFullPath = fileFullPath;
                if (saveAs)
                {
                    if (saveFileDlg.ShowDialog() != DialogResult.OK)
                        return false;
                    saveFileFullPath = saveFileDlg.FileName;
                }
            }
            // When the path is null the write is skipped, and the method still goes on to report
            // success.
            if (saveFileFullPath != null)
                SysConfig.ConfigManage.SaveIcSsFile(saveFileFullPath, ctrlUCs);

            // Only project-backed saves notify listeners, passing the type and the method group.
            if (fromProject && onUpdateMethodFile != null)
                onUpdateMethodFile(type, saveMethod.MethodGroup);
            if (saveAs&&showMsg)
            {
                if (MessageBox.Show(Lang.PS("保存成功,是否打开"), Lang.PS("消息"), MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    var form = fromProject ? ShowMethodForm(saveMethod) as Form : ShowMethodForm(saveFileFullPath) as Form;
                    if (form != null)
                    {
                        // Setting TopMost to true and then false brings the new form to the front
                        // without keeping it above other windows.
                        form.Show();
                        form.TopMost = true;
                        form.TopMost = false;
                    }
                }
            }else if (!saveAs&&showMsg)
            {
                // A plain Save adopts saveMethod as the current method. In the file branch
                // saveMethod is null, so fileMethod becomes null.
                fileMethod = saveMethod;
                UpdateText();
                MessageBox.Show(Lang.PS("保存成功"));
            }
            // When shown modally, setting DialogResult closes the dialog with OK.
            if (Modal)
                DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// 默认数据
        /// </summary>
        protected void DefaultData()
        {
            foreach (MyBaseUC uc in ctrlUCs)
            {
                // Null entries in the list are skipped; each other control is reset to defaults,
                // its data is refreshed from the controls, and then it is re-initialised.
                if (uc == null)
                    continue;
                uc.DefaultUCData();
                uc.UpdateDataByCtrls();
                uc.InitData();
            }
        }

        /// <summary>
        /// 检查参数正确性
        /// </summary>
        protected virtual void Check(WinProjectMethod saveMethod)
        {
        }

        /// <summary>
        /// 依据文件刷新文本
        /// </summary>
        protected virtual void UpdateText()
        {
            // The base refreshes nothing in either case; overrides supply the text update that the
            // timer and VisibleChanged rely on.
            if (!fromProject)
            {
               
            }
        }

        /// <summary>
        /// 定时更新
        /// </summary>
        protected virtual void TimerUpdate()
        {
            // Errors are logged and shown; this also runs from timer ticks, so a repeating error
            // shows a box on each tick that reaches it.
            try
            {
                UpdateText();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 界面事件

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Also catches the other-project exception from Save and shows its message.
                Save(true, false);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                Save(true, true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 载入当前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbLoad_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The success message is shown only when LoadCurrent returns without throwing.
                LoadCurrent();
                MessageBox.Show(Lang.PS("载入当前成功"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbDefault_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                DefaultData();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // With both flags true the tick returns early. Clearing stopTimer gives
                // update-and-clear; setting it again gives one last update and sets timerStoped
                // back to true.
                var stop = stopTimer;
                if (timerStoped&&stop)
                    return;
                TimerUpdate();
                timerStoped = stop;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }



        /// <summary>
        /// With an instrument, text is refreshed on every show or hide. When this form becomes
        /// visible as the instrument's current form, the timer is replaced by a fresh enabled 300
        /// ms timer.
        /// </summary>
        private void MyCtrlsForm_VisibleChanged(object sender, EventArgs e)
        {
            if (instruManage!=null)
                TimerUpdate();
            if (instruManage != null && instruManage.CurrCtrlsForm == this && Visible)
            {
                if (timer1 != null)
                {
                    timer1.Dispose();
                    timer1 = new Timer();
                    timer1.Interval = 300;
                    timer1.Tick += timer1_Tick;
                    timer1.Enabled = instruManage != null;
                }
            }
        }

        private void MyCtrlsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops ticks after close so UpdateText no longer runs against a closed form.
            timer1.Enabled = false;
        }

        #endregion

        #region 窗体设置生成代码

        /// <summary>
        /// Logger named after the declaring type, shared by every handler in this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 窗体设计器代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created timer and is disposed with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.llbLoad = new System.Windows.Forms.LinkLabel();
            this.llbDefault = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.Location = new System.Drawing.Point(161, 249);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 29);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSaveAs.Location = new System.Drawing.Point(288, 249);
            this.btnSaveAs.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(100, 29);
            this.btnSaveAs.TabIndex = 1;
            this.btnSaveAs.Text = "SaveAs";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // llbLoad
            // 
            this.llbLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.llbLoad.AutoSize = true;
            this.llbLoad.Location = new System.Drawing.Point(413, 256);
            this.llbLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbLoad.Name = "llbLoad";
            this.llbLoad.Size = new System.Drawing.Size(39, 15);
            this.llbLoad.TabIndex = 5;
            this.llbLoad.TabStop = true;
            this.llbLoad.Text = "Load";
            this.llbLoad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbLoad_LinkClicked);
            // 
            // llbDefault
            // 
            this.llbDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.llbDefault.AutoSize = true;
            this.llbDefault.Location = new System.Drawing.Point(492, 255);
            this.llbDefault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.llbDefault.Name = "llbDefault";
            this.llbDefault.Size = new System.Drawing.Size(63, 15);
            this.llbDefault.TabIndex = 4;
            this.llbDefault.TabStop = true;
            this.llbDefault.Text = "Default";
            this.llbDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDefault_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MyCtrlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 280);
            this.Controls.Add(this.llbLoad);
            this.Controls.Add(this.llbDefault);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnSave);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyCtrlsForm";
            this.Text = "MyCtrlsForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyCtrlsForm_FormClosed);
            this.VisibleChanged += new System.EventHandler(this.MyCtrlsForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
