using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Project step of opening or saving a file: Yes goes on to the file step with the chosen
    /// project, No goes back to the type step.
    /// </summary>
    public class ChromChooseProjectDialog : Form
    {
        private ListView lvProject;
        private ColumnHeader clmName;
        private ColumnHeader clmCreator;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnCancel;
        private IContainer components = null;

        public ChromChooseProjectDialog()
        {
            InitializeComponent();

            this.Text = Lang.PS("选择项目");
            clmName.Text = Lang.PS("项目");
            clmCreator.Text = Lang.PS("创建者");
            btnPrevious.Text = Lang.PS("上一步");
            btnNext.Text = Lang.PS("下一步");
            btnCancel.Text = Lang.PS("取消");
        }

        public WinUser User { get; set; }

        /// <summary>
        /// The chosen project, preset by the caller.
        /// </summary>
        public WinProject SelectProject { get; set; }

        public WinProject Project
        {
            get { return SelectProject; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;
            // The user's own projects and those open to the user.
            List<WinProject> projects = SysConfig.ProjectManage.GetProjects(null, User.Id);
            foreach (WinProject p in SysConfig.ProjectManage.GetProjectsByPublicUser(null, User.Id))
                if (!projects.Exists(q => q.Id == p.Id))
                    projects.Add(p);

            lvProject.Items.Clear();
            foreach (WinProject p in projects)
            {
                ListViewItem item = new ListViewItem(p.Name);
                item.SubItems.Add(p.Creator == null ? "" : p.Creator.UserName);
                item.Tag = p;
                item.Selected = SelectProject != null && SelectProject.Id == p.Id;
                lvProject.Items.Add(item);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (lvProject.SelectedItems.Count == 0)
            {
                MessageBox.Show(Lang.PS("请选择项目"));
                return;
            }
            SelectProject = lvProject.SelectedItems[0].Tag as WinProject;
            this.DialogResult = DialogResult.Yes;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvProject = new ListView();
            this.clmName = new ColumnHeader();
            this.clmCreator = new ColumnHeader();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lvProject
            // 
            this.lvProject.Columns.AddRange(new ColumnHeader[] { this.clmName, this.clmCreator });
            this.lvProject.FullRowSelect = true;
            this.lvProject.HideSelection = false;
            this.lvProject.Location = new Point(12, 12);
            this.lvProject.MultiSelect = false;
            this.lvProject.Name = "lvProject";
            this.lvProject.Size = new Size(360, 200);
            this.lvProject.TabIndex = 0;
            this.lvProject.UseCompatibleStateImageBehavior = false;
            this.lvProject.View = View.Details;
            this.lvProject.DoubleClick += new EventHandler(this.btnNext_Click);
            // 
            // clmName
            // 
            this.clmName.Text = "Project";
            this.clmName.Width = 220;
            // 
            // clmCreator
            // 
            this.clmCreator.Text = "Creator";
            this.clmCreator.Width = 120;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new Point(135, 222);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(75, 23);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new Point(216, 222);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ChromChooseProjectDialog
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 257);
            this.Controls.Add(this.lvProject);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChromChooseProjectDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ChromChooseProjectDialog";
            this.ResumeLayout(false);
        }
    }
}
