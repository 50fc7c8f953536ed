/*
 * A window with two tabs, each holding a ProjectInfoUC control: one tab for the signed-in user's
 * own projects and one for other users' projects. The second tab is removed when the user's role
 * lacks the ProjectManage right. Each button handler passes its work to the tab's control and
 * turns any exception into two log entries and a message box. The user tab also runs a two-step
 * restore: the first click stages projects from a .bk file, a second click commits them, and
 * cancel discards them. The form reads MainForm.ProjectManage.User when it is built and clears it
 * when it closes.
 */
using System;
using System.Windows.Forms;

using log4net;
using System.Drawing;
using SzUtil;


namespace TalteDor.Project
{
    /// <summary>
    /// 项目管理
    /// </summary>
    public class ProjectManageForm : Form
    {
        /// <summary>
        /// log4net日志引用
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造函数，初始化或国际化界面显示数据
        /// </summary>
        public ProjectManageForm()
        {
            // InitializeComponent sits outside the try, so a failure here reaches the caller
            // instead of a message box. It must run first because every later line uses the
            // controls it creates.
            InitializeComponent();
            try
            {
                string appIco = MainForm.ConfigManage.GetINIConfigValue("app_ico");
                // The icon directory and the configured name are passed with
                // Constant.IMAGE_ICON_VI through Util.ConvertParseValue. The string it returns is
                // loaded as a bitmap and turned into the window icon.
                string ico = Util.ConvertParseValue(Constant.FILE_DIR_ICON + appIco, Constant.IMAGE_ICON_VI, typeof(string)) as string;
                this.Icon = Icon.FromHandle(new Bitmap(ico).GetHicon());
                //初始化
                this.Text = Lang.PS("项目管理") + "(" + MainForm.ProjectManage.User.UserName+")";
                // The own-projects tab is loaded here because it is already selected
                // (SelectedIndex 0), and SelectedIndexChanged does not fire for the starting tab.
                this.infoUCMy.Init(true);
                // Once the page is removed it cannot be selected, so none of the user-tab handlers
                // below can be reached.
                if (!MainForm.ProjectManage.User.Role.HasAuth(CyroDor.WinUserRoleAuth.ProjectManage)) this.tcProject.TabPages.Remove(this.tpUserProject);
                // The restore dialog lists only *.bk files. RestoreDirectory puts the working
                // directory back after the dialog closes.
                this.ofdlgLoad.Filter = Lang.PS("备份文件") + "(*.bk)|*.bk";
                this.ofdlgLoad.InitialDirectory = Constant.FILE_DIR_EXPORT;
                this.ofdlgLoad.RestoreDirectory = true;
                // The cancel button stays hidden until a restore has been staged in
                // btnUserLoad_Click.
                this.btnUserLoadCancel.Visible = false;

                //国际化
                this.tpMyProject.Text = Lang.PS("我的项目");
                this.tpUserProject.Text = Lang.PS("用户项目");
                // Edit, Operate, View and Audit share their labels across both tabs, so each pair
                // is set in one statement.
                this.btnMyEdit.Text = this.btnUserEdit.Text = Lang.PS("编辑");
                this.btnMyOperate.Text = this.btnUserOperate.Text= Lang.PS("操作");
                this.btnMyView.Text = this.btnUserView.Text= Lang.PS("查看");
                this.btnMyAudit.Text = this.btnUserAudit.Text = Lang.PS("审计追踪");
                this.btnMyNew.Text = Lang.PS("新建");                
                this.btnUserLoad.Text = Lang.PS("还原");
                this.btnUserLoadCancel.Text = Lang.PS("取消还原");
                this.btnUserBackups.Text = Lang.PS("备份");                
            }
            catch (Exception ex)
            {
                // An exception here skips the remaining steps, so later controls keep the English
                // text set in InitializeComponent.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 窗口关闭事件，记录用户退出并清除当前用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProjectManageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The exit is logged before the user is cleared because the message reads
            // User.UserName, which the next line sets to null.
            MainForm.ProjectManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]退出", MainForm.ProjectManage.User.UserName)));
            MainForm.ProjectManage.User = null;
        }

        #region "我的项目"相关处理
        /// <summary>
        /// 新建项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMyNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCMy.NewProject();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 查看项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMyView_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCMy.ViewProject();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Shows the audit trail for the project selected on the own-projects tab.
        /// </summary>
        private void btnMyAudit_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCMy.ViewAudit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 编辑项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMyEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCMy.EditProject();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 操作项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMyOperate_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCMy.Operate();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region "用户项目"相关处理
        /// <summary>
        /// 查看项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUserView_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCUser.ViewProject();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 编辑项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUserEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCUser.EditProject();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }        
        /// <summary>
        /// 操作项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUserOperate_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCUser.Operate();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 项目标签页切换事件，加载指定页项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads whichever tab becomes selected, so the list is fetched again on every
            // switch. The argument true goes with the own-projects control and false with the
            // user-projects control.
            if (this.tcProject.SelectedTab == this.tpMyProject) this.infoUCMy.Init(true);
            else this.infoUCUser.Init(false);
        }

        /// <summary>
        /// 备份项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackups_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCUser.Backups();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 还原项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUserLoad_Click(object sender, EventArgs e)
        {
            try
            {
                //开始还原
                if (!this.infoUCUser.IsLoad)
                {
                    DialogResult dr = this.ofdlgLoad.ShowDialog();
                    // If the dialog is cancelled, nothing is staged and the buttons stay
                    // unchanged.
                    if (dr == DialogResult.OK)
                    {
                        // If staging throws, the buttons below are never disabled, so the form
                        // stays in its normal state.
                        this.infoUCUser.GetLoadProjects(this.ofdlgLoad.FileName);

                        // While a restore is staged, View, Backup, Operate and Audit are disabled.
                        // Edit stays enabled so the staged project details can be edited, as the
                        // following message asks.
                        this.btnUserView.Enabled = false;
                        this.btnUserBackups.Enabled = false;
                        this.btnUserOperate.Enabled = false;
                        this.btnUserAudit.Enabled = false;
                        this.btnUserLoad.Text = Lang.PS("确认还原");
                        this.btnUserLoadCancel.Visible = true;
                        MessageBox.Show(Lang.PS("请编辑待还原项目的详细信息后点击确认还原"));
                    }
                }//确认还原
                else
                {
                    // The buttons are re-enabled only if the commit returns normally. If it
                    // throws, the form stays in the staged state and the user can confirm again or
                    // cancel.
                    this.infoUCUser.LoadProjects(true);

                    this.btnUserView.Enabled = true;
                    this.btnUserBackups.Enabled = true;
                    this.btnUserOperate.Enabled = true;
                    this.btnUserAudit.Enabled = true;
                    this.btnUserLoad.Text = Lang.PS("还原");
                    this.btnUserLoadCancel.Visible = false;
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
        /// 取消还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUserLoadCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // LoadProjects(false) discards the staged projects. This handler does not check
                // IsLoad; it relies on the button being visible only while a restore is staged.
                this.infoUCUser.LoadProjects(false);
                this.btnUserLoad.Text = Lang.PS("还原");
                this.btnUserBackups.Enabled = true;
                this.btnUserOperate.Enabled = true;
                this.btnUserView.Enabled = true;
                this.btnUserAudit.Enabled = true;
                this.btnUserLoadCancel.Visible = false;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Shows the audit trail for the project selected on the user-projects tab.
        /// </summary>
        private void btnUserAudit_Click(object sender, EventArgs e)
        {
            try
            {
                this.infoUCUser.ViewAudit();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null; the child controls are released
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成的代码
        /// <summary>
        /// Layout for both tabs: the buttons sit in a column at x 789, roughly 29 px apart, beside
        /// a 777×366 project control. This method also wires every click handler, the tab switch
        /// and FormClosed. The user tab's backup button is wired to btnBackups_Click. The English
        /// texts set here are replaced by localized ones in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcProject = new System.Windows.Forms.TabControl();
            this.tpMyProject = new System.Windows.Forms.TabPage();
            this.btnMyAudit = new System.Windows.Forms.Button();
            this.btnMyOperate = new System.Windows.Forms.Button();
            this.btnMyEdit = new System.Windows.Forms.Button();
            this.btnMyView = new System.Windows.Forms.Button();
            this.btnMyNew = new System.Windows.Forms.Button();
            this.infoUCMy = new TalteDor.Project.ProjectInfoUC();
            this.tpUserProject = new System.Windows.Forms.TabPage();
            this.btnUserAudit = new System.Windows.Forms.Button();
            this.btnUserLoadCancel = new System.Windows.Forms.Button();
            this.btnUserLoad = new System.Windows.Forms.Button();
            this.btnUserBackups = new System.Windows.Forms.Button();
            this.btnUserOperate = new System.Windows.Forms.Button();
            this.btnUserEdit = new System.Windows.Forms.Button();
            this.btnUserView = new System.Windows.Forms.Button();
            this.infoUCUser = new TalteDor.Project.ProjectInfoUC();
            this.ofdlgLoad = new System.Windows.Forms.OpenFileDialog();
            this.tcProject.SuspendLayout();
            this.tpMyProject.SuspendLayout();
            this.tpUserProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcProject
            // 
            this.tcProject.Controls.Add(this.tpMyProject);
            this.tcProject.Controls.Add(this.tpUserProject);
            this.tcProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcProject.Location = new System.Drawing.Point(0, 0);
            this.tcProject.Name = "tcProject";
            this.tcProject.SelectedIndex = 0;
            this.tcProject.Size = new System.Drawing.Size(885, 411);
            this.tcProject.TabIndex = 0;
            this.tcProject.SelectedIndexChanged += new System.EventHandler(this.tcProject_SelectedIndexChanged);
            // 
            // tpMyProject
            // 
            this.tpMyProject.Controls.Add(this.btnMyAudit);
            this.tpMyProject.Controls.Add(this.btnMyOperate);
            this.tpMyProject.Controls.Add(this.btnMyEdit);
            this.tpMyProject.Controls.Add(this.btnMyView);
            this.tpMyProject.Controls.Add(this.btnMyNew);
            this.tpMyProject.Controls.Add(this.infoUCMy);
            this.tpMyProject.Location = new System.Drawing.Point(4, 22);
            this.tpMyProject.Name = "tpMyProject";
            this.tpMyProject.Padding = new System.Windows.Forms.Padding(3);
            this.tpMyProject.Size = new System.Drawing.Size(877, 385);
            this.tpMyProject.TabIndex = 0;
            this.tpMyProject.Text = "MyProject";
            this.tpMyProject.UseVisualStyleBackColor = true;
            // 
            // btnMyAudit
            // 
            this.btnMyAudit.Location = new System.Drawing.Point(789, 119);
            this.btnMyAudit.Name = "btnMyAudit";
            this.btnMyAudit.Size = new System.Drawing.Size(75, 23);
            this.btnMyAudit.TabIndex = 5;
            this.btnMyAudit.Text = "Audit";
            this.btnMyAudit.UseVisualStyleBackColor = true;
            this.btnMyAudit.Click += new System.EventHandler(this.btnMyAudit_Click);
            // 
            // btnMyOperate
            // 
            this.btnMyOperate.Location = new System.Drawing.Point(789, 90);
            this.btnMyOperate.Name = "btnMyOperate";
            this.btnMyOperate.Size = new System.Drawing.Size(75, 23);
            this.btnMyOperate.TabIndex = 4;
            this.btnMyOperate.Text = "Operate";
            this.btnMyOperate.UseVisualStyleBackColor = true;
            this.btnMyOperate.Click += new System.EventHandler(this.btnMyOperate_Click);
            // 
            // btnMyEdit
            // 
            this.btnMyEdit.Location = new System.Drawing.Point(789, 61);
            this.btnMyEdit.Name = "btnMyEdit";
            this.btnMyEdit.Size = new System.Drawing.Size(75, 23);
            this.btnMyEdit.TabIndex = 3;
            this.btnMyEdit.Text = "Edit";
            this.btnMyEdit.UseVisualStyleBackColor = true;
            this.btnMyEdit.Click += new System.EventHandler(this.btnMyEdit_Click);
            // 
            // btnMyView
            // 
            this.btnMyView.Location = new System.Drawing.Point(789, 32);
            this.btnMyView.Name = "btnMyView";
            this.btnMyView.Size = new System.Drawing.Size(75, 23);
            this.btnMyView.TabIndex = 2;
            this.btnMyView.Text = "View";
            this.btnMyView.UseVisualStyleBackColor = true;
            this.btnMyView.Click += new System.EventHandler(this.btnMyView_Click);
            // 
            // btnMyNew
            // 
            this.btnMyNew.Location = new System.Drawing.Point(789, 148);
            this.btnMyNew.Name = "btnMyNew";
            this.btnMyNew.Size = new System.Drawing.Size(75, 23);
            this.btnMyNew.TabIndex = 1;
            this.btnMyNew.Text = "New";
            this.btnMyNew.UseVisualStyleBackColor = true;
            this.btnMyNew.Click += new System.EventHandler(this.btnMyNew_Click);
            // 
            // infoUCMy
            // 
            this.infoUCMy.Location = new System.Drawing.Point(6, 6);
            this.infoUCMy.Name = "infoUCMy";
            this.infoUCMy.Size = new System.Drawing.Size(777, 366);
            this.infoUCMy.TabIndex = 0;
            // 
            // tpUserProject
            // 
            this.tpUserProject.Controls.Add(this.btnUserAudit);
            this.tpUserProject.Controls.Add(this.btnUserLoadCancel);
            this.tpUserProject.Controls.Add(this.btnUserLoad);
            this.tpUserProject.Controls.Add(this.btnUserBackups);
            this.tpUserProject.Controls.Add(this.btnUserOperate);
            this.tpUserProject.Controls.Add(this.btnUserEdit);
            this.tpUserProject.Controls.Add(this.btnUserView);
            this.tpUserProject.Controls.Add(this.infoUCUser);
            this.tpUserProject.Location = new System.Drawing.Point(4, 22);
            this.tpUserProject.Name = "tpUserProject";
            this.tpUserProject.Padding = new System.Windows.Forms.Padding(3);
            this.tpUserProject.Size = new System.Drawing.Size(877, 385);
            this.tpUserProject.TabIndex = 1;
            this.tpUserProject.Text = "UserProject";
            this.tpUserProject.UseVisualStyleBackColor = true;
            // 
            // btnUserAudit
            // 
            this.btnUserAudit.Location = new System.Drawing.Point(789, 122);
            this.btnUserAudit.Name = "btnUserAudit";
            this.btnUserAudit.Size = new System.Drawing.Size(75, 23);
            this.btnUserAudit.TabIndex = 11;
            this.btnUserAudit.Text = "Audit";
            this.btnUserAudit.UseVisualStyleBackColor = true;
            this.btnUserAudit.Click += new System.EventHandler(this.btnUserAudit_Click);
            // 
            // btnUserLoadCancel
            // 
            this.btnUserLoadCancel.Location = new System.Drawing.Point(790, 210);
            this.btnUserLoadCancel.Name = "btnUserLoadCancel";
            this.btnUserLoadCancel.Size = new System.Drawing.Size(75, 23);
            this.btnUserLoadCancel.TabIndex = 10;
            this.btnUserLoadCancel.Text = "Cancel";
            this.btnUserLoadCancel.UseVisualStyleBackColor = true;
            this.btnUserLoadCancel.Click += new System.EventHandler(this.btnUserLoadCancel_Click);
            // 
            // btnUserLoad
            // 
            this.btnUserLoad.Location = new System.Drawing.Point(789, 180);
            this.btnUserLoad.Name = "btnUserLoad";
            this.btnUserLoad.Size = new System.Drawing.Size(75, 23);
            this.btnUserLoad.TabIndex = 9;
            this.btnUserLoad.Text = "Load";
            this.btnUserLoad.UseVisualStyleBackColor = true;
            this.btnUserLoad.Click += new System.EventHandler(this.btnUserLoad_Click);
            // 
            // btnUserBackups
            // 
            this.btnUserBackups.Location = new System.Drawing.Point(789, 151);
            this.btnUserBackups.Name = "btnUserBackups";
            this.btnUserBackups.Size = new System.Drawing.Size(75, 23);
            this.btnUserBackups.TabIndex = 8;
            this.btnUserBackups.Text = "Backups";
            this.btnUserBackups.UseVisualStyleBackColor = true;
            this.btnUserBackups.Click += new System.EventHandler(this.btnBackups_Click);
            // 
            // btnUserOperate
            // 
            this.btnUserOperate.Location = new System.Drawing.Point(789, 93);
            this.btnUserOperate.Name = "btnUserOperate";
            this.btnUserOperate.Size = new System.Drawing.Size(75, 23);
            this.btnUserOperate.TabIndex = 7;
            this.btnUserOperate.Text = "Operate";
            this.btnUserOperate.UseVisualStyleBackColor = true;
            this.btnUserOperate.Click += new System.EventHandler(this.btnUserOperate_Click);
            // 
            // btnUserEdit
            // 
            this.btnUserEdit.Location = new System.Drawing.Point(789, 64);
            this.btnUserEdit.Name = "btnUserEdit";
            this.btnUserEdit.Size = new System.Drawing.Size(75, 23);
            this.btnUserEdit.TabIndex = 6;
            this.btnUserEdit.Text = "Edit";
            this.btnUserEdit.UseVisualStyleBackColor = true;
            this.btnUserEdit.Click += new System.EventHandler(this.btnUserEdit_Click);
            // 
            // btnUserView
            // 
            this.btnUserView.Location = new System.Drawing.Point(789, 35);
            this.btnUserView.Name = "btnUserView";
            this.btnUserView.Size = new System.Drawing.Size(75, 23);
            this.btnUserView.TabIndex = 5;
            this.btnUserView.Text = "View";
            this.btnUserView.UseVisualStyleBackColor = true;
            this.btnUserView.Click += new System.EventHandler(this.btnUserView_Click);
            // 
            // infoUCUser
            // 
            this.infoUCUser.Location = new System.Drawing.Point(6, 6);
            this.infoUCUser.Name = "infoUCUser";
            this.infoUCUser.Size = new System.Drawing.Size(777, 366);
            this.infoUCUser.TabIndex = 1;
            // 
            // ProjectManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 411);
            this.Controls.Add(this.tcProject);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectManageForm";
            this.Text = "ProjectManageForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProjectManageForm_FormClosed);
            this.tcProject.ResumeLayout(false);
            this.tpMyProject.ResumeLayout(false);
            this.tpUserProject.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TabControl tcProject;
        private TabPage tpMyProject;
        private TabPage tpUserProject;
        /// <summary>
        /// infoUCMy and infoUCUser are separate instances of the same control, one per tab, so the
        /// staged restore state exists only in infoUCUser.
        /// </summary>
        private ProjectInfoUC infoUCMy;
        private Button btnMyOperate;
        private Button btnMyEdit;
        private Button btnMyView;
        private Button btnUserOperate;
        private Button btnUserEdit;
        private Button btnUserView;
        private ProjectInfoUC infoUCUser;
        private Button btnMyNew;
        private Button btnUserBackups;
        /// <summary>
        /// This button serves both steps of the restore; its text switches between the restore and
        /// confirm labels to show which step comes next.
        /// </summary>
        private Button btnUserLoad;
        private OpenFileDialog ofdlgLoad;
        private Button btnUserLoadCancel;
        private Button btnMyAudit;
        private Button btnUserAudit;

        #endregion
    }
}
