/*
 * Lets a user pick one project from a grid filled through MainForm.ProjectManage. The group tree
 * calls NodeDoubleClick with the group that was double-clicked. The constructor calls it with
 * null, which asks the manager for projects of every group. Each row keeps its project in Tag, so
 * OK can return it through Project with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using log4net;
using SzUtil;
using TalteDor.Project;

namespace TalteDor.Dlg
{
    /// <summary>
    /// Chooses the project an instrument works in: the started projects the user created, the
    /// public ones and those shared with the user (the rule of the instrument window's user
    /// switch). Double-clicking a group lists its projects; at first all groups are listed.
    /// </summary>
    public class ChooseProjectDlg : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private WinUser user;
        private GroupTreeUC groupTreeUC1;
        private DataGridView dgvProject;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Null until OK is pressed with a row selected.
        /// </summary>
        public WinProject Project { get; private set; }

        public ChooseProjectDlg(WinUser user)
        {
            InitializeComponent();
            this.user = user;
            var fileUrl = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            fileUrl = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + fileUrl, Constant.IMAGE_ICON_VI, typeof(string));
            Icon = Icon.FromHandle(new Bitmap(fileUrl).GetHicon());

            Text = Lang.PS("选择项目");
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");
            dgvProject.Columns.Add("clmName", Lang.PS("名称"));
            dgvProject.Columns.Add("clmGroup", Lang.PS("项目组"));
            dgvProject.Columns.Add("clmCreator", Lang.PS("创建者"));
            dgvProject.Columns.Add("clmCreateTime", Lang.PS("创建时间"));
            dgvProject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            groupTreeUC1.CmsEnable = false;
            // Wired before the first fill, so later double-clicks in the tree refill the same
            // grid.
            groupTreeUC1.OnNodeDoubleClick = NodeDoubleClick;
            groupTreeUC1.Init();
            NodeDoubleClick(null);
        }

        private void NodeDoubleClick(WinProjectGroup group)
        {
            try
            {
                string groupId = group == null ? null : group.Id;
                // First the projects tied to the user, then those public or shared with the user;
                // merging by Id gives a project reached both ways a single row.
                List<WinProject> list = MainForm.ProjectManage.GetProjects(groupId, user.Id);
                foreach (WinProject p in MainForm.ProjectManage.GetProjectsByPublicUser(groupId, user.Id))
                    if (!list.Exists(u => u.Id == p.Id)) list.Add(p);
                dgvProject.Rows.Clear();
                // Only started projects are listed, ordered by name; a missing group or creator
                // shows as an empty cell.
                foreach (WinProject p in list.Where(u => u.Status == EnumWinProjectStatus.Start).OrderBy(u => u.Name))
                {
                    int index = dgvProject.Rows.Add(p.Name, p.Group == null ? "" : p.Group.Name,
                        p.Creator == null ? "" : p.Creator.UserName, p.CreateTime);
                    // OK reads the project back from this Tag instead of from the cell texts.
                    dgvProject.Rows[index].Tag = p;
                }
            }
            catch (Exception ex)
            {
                // A failing manager call is logged with its trace and shown, and the grid keeps
                // whatever rows it held when the failure came.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // There is no current row when the filtered list is empty.
            if (dgvProject.CurrentRow == null)
            {
                MessageBox.Show(Lang.PS("请选择一个项目"));
                return;
            }
            Project = dgvProject.CurrentRow.Tag as WinProject;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void dgvProject_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which must not pick a project.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.groupTreeUC1 = new GroupTreeUC();
            this.dgvProject = new DataGridView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            this.SuspendLayout();
            this.groupTreeUC1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupTreeUC1.Location = new Point(12, 12);
            this.groupTreeUC1.Name = "groupTreeUC1";
            this.groupTreeUC1.Size = new Size(200, 360);
            this.dgvProject.AllowUserToAddRows = false;
            this.dgvProject.AllowUserToDeleteRows = false;
            this.dgvProject.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvProject.BackgroundColor = SystemColors.Window;
            this.dgvProject.Location = new Point(222, 12);
            this.dgvProject.MultiSelect = false;
            this.dgvProject.Name = "dgvProject";
            this.dgvProject.ReadOnly = true;
            this.dgvProject.RowHeadersVisible = false;
            this.dgvProject.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProject.Size = new Size(450, 360);
            this.dgvProject.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvProject_CellDoubleClick);
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(492, 382);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(85, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(587, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(684, 419);
            this.Controls.AddRange(new Control[] { this.groupTreeUC1, this.dgvProject, this.btnOk, this.btnCancel });
            this.MinimizeBox = false;
            this.Name = "ChooseProjectDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
