/*
 * Lists the projects of a group in a grid, filtered by status, and runs project actions on the
 * checked rows: create, view, edit, change status, delete, audit view, backup and restore. In
 * normal mode a double-click in groupTreeUC1 reaches NodeDoubleClick, which fetches projects into
 * list; clbShow_SelectedIndexChanged filters list by status and ConvertToDgv draws the rows.
 * GetLoadProjects starts load mode instead, where list holds projects read from a backup file and
 * group double-clicks are ignored until LoadProjects ends it. Each action reads the checked rows
 * through GetSelectedProjects, and Init must run first to connect the tree's double-click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using log4net;
using System.Reflection;
using CyroDor;
using SzUtil;

namespace TalteDor.Project
{
	public class ProjectInfoUC : UserControl
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// When true, NodeDoubleClick passes the current user's Id to GetProjects; when false it
		/// passes null.
		/// </summary>
		private bool myProject;
		/// <summary>
		/// Unfiltered projects of the current group, or of the loaded backup file; the status
		/// filter and ConvertToDgv only build views from it.
		/// </summary>
		private List<WinProject> list;
		/// <summary>
		/// Group last shown by NodeDoubleClick, reused to refresh after Edit and Operate; null is
		/// passed on as a null group id.
		/// </summary>
		private WinProjectGroup currGroup;

		/// <summary>
		/// Backup file path, set by GetLoadProjects and reset to null by Init and LoadProjects.
		/// </summary>
		private string loadFileFullName;
		public bool IsLoad
		{
			get { return isLoad; }
		}
		private bool isLoad;

		/// <summary>
		/// Last result of GetSelectedProjects; ConvertToDgv checks every row whose project
		/// List.Contains finds here, so checks survive a redraw.
		/// </summary>
		private List<WinProject> selectedProjects;

		public ProjectInfoUC()
		{
			InitializeComponent();

			// A bool value type lets GetSelectedProjects cast the check cell value straight to
			// bool.
			this.clmCheck.ValueType = typeof(bool);
			// Item order matters: the filter handler maps checked indices 0 to 3 to Start, Pause,
			// Finish and Abandon. Abandon starts unchecked, so abandoned projects are hidden at
			// first.
			this.clbShow.Items.Add(CommUtil.ConvertToProjectStatusStr(EnumWinProjectStatus.Start), true);
			this.clbShow.Items.Add(CommUtil.ConvertToProjectStatusStr(EnumWinProjectStatus.Pause), true);
			this.clbShow.Items.Add(CommUtil.ConvertToProjectStatusStr(EnumWinProjectStatus.Finish), true);
			this.clbShow.Items.Add(CommUtil.ConvertToProjectStatusStr(EnumWinProjectStatus.Abandon), false);

			#region//创建Export文件夹
			// The backup save dialog opens in this folder, so it is created up front.
			if (!Directory.Exists(Constant.FILE_DIR_EXPORT)) Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);
			#endregion

			this.selectedProjects = new List<WinProject>();
			this.sfdlgBackups.Filter = Lang.PS("备份文件") + "(*.bk)|*.bk";
			this.sfdlgBackups.InitialDirectory = Constant.FILE_DIR_EXPORT	;
			this.sfdlgBackups.RestoreDirectory = true;

			clmAudit.HeaderText = Lang.PS("审计");
			clmCheck.HeaderText = Lang.PS("选择");
			clmCreateTime.HeaderText = Lang.PS("创建时间");
			clmCreator.HeaderText = Lang.PS("创建者");
			clmGroup.HeaderText = Lang.PS("项目组");
			clmName.HeaderText = Lang.PS("项目");
			clmPublic.HeaderText = Lang.PS("公开");
			clmStatus.HeaderText = Lang.PS("状态");

			lbShow.Text = Lang.PS("显示项目");
		}


		/// <summary>
		/// Leaves load mode, enables the tree's context menu and routes its double-click to
		/// NodeDoubleClick before loading the tree.
		/// </summary>
		public void Init(bool my)
		{
			this.myProject = my;
			this.loadFileFullName = null;
			this.isLoad = false;
			this.groupTreeUC1.CmsEnable = true;
			this.groupTreeUC1.OnNodeDoubleClick = NodeDoubleClick;
			this.groupTreeUC1.Init();
		}

		public void NewProject()
		{
			ProjectForm frm = new ProjectForm();
			// The new project defaults to the group selected in the tree.
			frm.ProjectGroup = this.groupTreeUC1.SelectedGroup;
			frm.Init(WinOpe.New);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				MainForm.ProjectManage.NewProject(frm.Project);
				this.groupTreeUC1.Init();
				// Shows the new project's group so it appears in the grid. The tree is reloaded on
				// cancel as well.
				this.NodeDoubleClick(frm.Project.Group);
			}
			else
				this.groupTreeUC1.Init();
		}

		public void ViewProject()
		{
			List<WinProject> selProjects = this.GetSelectedProjects();
			if (selProjects.Count != 1) throw new Exception(Lang.PS("请选择一个项目"));

			// In load mode the row's project from the file is shown as is; otherwise it is fetched
			// again by Id.
			WinProject p = isLoad ? selProjects[0] : MainForm.ProjectManage.GetProject(selProjects[0].Id);
			ViewProjectForm vpf = new ViewProjectForm(p);
			vpf.ShowDialog();

		}

		public void EditProject()
		{
			List<WinProject> selProjects = this.GetSelectedProjects();
			if (selProjects.Count != 1) throw new Exception(Lang.PS("请选择一个项目"));

			#region Item为正在使用的项目不能进行操作
			// Editing is refused while any instrument manager holds a project with the same Id.
			for (int i = 0; i < MainForm.ConfigManage.InstruManages.Count; i++)
			{
				WinProject pro = MainForm.ConfigManage.InstruManages[i].Project;
				if (pro != null && pro.Id == selProjects[0].Id)
					throw new Exception(Lang.PS("{0} 项目正在使用仪器,不能编辑", pro.Name));
			}
			#endregion

			var frm = new ProjectForm();
			// In load mode the form edits the row's own in-memory object, so changes stay in list
			// without being stored.
			frm.Project = isLoad ? selProjects[0] : MainForm.ProjectManage.GetProject(selProjects[0].Id);
			frm.Init(WinOpe.Edit);
			var projectAudit = new ProjectAudit { Project = frm.Project, IsAudit = frm.Project.IsAudit, AuditItems = frm.Project.AuditItems };
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// Normal mode stores the change, then reloads the tree and the current group.
				if (!isLoad)
				{
					MainForm.ProjectManage.UpdateProject(frm.Project, MainForm.ProjectManage.User);
					this.groupTreeUC1.Init();
					this.NodeDoubleClick(this.currGroup);
				}
				else
				{
					// Load mode stores nothing, but a stored project with the same group id and
					// name and a different Id raises an error. Otherwise the grid is redrawn from
					// the unfiltered list.
					WinProject proj = MainForm.ProjectManage.GetProject(frm.Project.Group != null ? frm.Project.Group.Id : null, frm.Project.Name);
					if (proj != null && proj.Id != frm.Project.Id) throw new Exception(Lang.PS("项目名已存在,请重命名"));
					ConvertToDgv(list);
				}
			}
		}

		public void Operate()
		{
			List<WinProject> selProjects = this.GetSelectedProjects();
			// No checked rows means nothing happens and no error is raised.
			if (selProjects.Count == 0) return;

			#region Item为正在使用的项目不能进行操作
			// One selected project in use by an instrument aborts the whole action before the
			// dialog opens.
			for (int i = 0; i < selProjects.Count; i++)
                for (int j = 0; j < MainForm.ConfigManage.InstruManages.Count; j++)
				{
					WinProject pro=MainForm.ConfigManage.InstruManages[j].Project;
					if (pro != null && pro.Id == selProjects[i].Id)
						throw new Exception(Lang.PS("{0} 项目正在使用仪器,不能操作", pro.Name));
				}
			#endregion

			OperateDlg dlg = new OperateDlg(selProjects);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string[] ids = new string[selProjects.Count];
				for (int i = 0; i < selProjects.Count; i++) ids[i] = selProjects[i].Id;

				if (dlg.SelectedStatus == OperateDlg.Ope.Delete)
				{
					MainForm.ProjectManage.DeleteProjects(ids, dlg.Comment, MainForm.ProjectManage.User);
					for (int i = 0; i < selProjects.Count; i++)
					{
						// Path is the group's full path, a backslash and the name, e.g. group path
						// "A\B" and name "P" give "A\B\P"; without a group it is "\P".
						string path = (selProjects[i].Group == null ? "" : selProjects[i].Group.FullPath) + "\\" + selProjects[i].Name;
						MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("删除项目[{0}]", path)));
					}
				}
				else
				{
					// None is only a default. If the dialog returns an operation with no case
					// below, None is passed on as the status and the log message is empty.
					EnumWinProjectStatus status = EnumWinProjectStatus.None;
					// Only Abandon passes the dialog comment on; the other statuses pass null.
					string comment = null;
					switch (dlg.SelectedStatus)
					{
						case OperateDlg.Ope.Start:
							status = EnumWinProjectStatus.Start;
							break;
						case OperateDlg.Ope.Pause:
							status = EnumWinProjectStatus.Pause;
							break;
						case OperateDlg.Ope.Abandon:
							status = EnumWinProjectStatus.Abandon;
							comment = dlg.Comment;
							break;
						case OperateDlg.Ope.Finish:
							status = EnumWinProjectStatus.Finish;
							break;
					}
					MainForm.ProjectManage.UpdateProjectsStatus(ids, status, comment, MainForm.ProjectManage.User);
					for (int i = 0; i < selProjects.Count; i++)
					{
						string path = (selProjects[i].Group == null ? "" : selProjects[i].Group.FullPath) + "\\" + selProjects[i].Name;
						string msgInfo = null;
						switch (status)
						{
							case EnumWinProjectStatus.Start:
								msgInfo = Lang.PS("项目开始[{0}]", path);
								break;
							case EnumWinProjectStatus.Pause:
								msgInfo = Lang.PS("项目暂停[{0}]", path);
								break;
							case EnumWinProjectStatus.Abandon:
								msgInfo = Lang.PS("项目放弃[{0}]", path);
								break;
							case EnumWinProjectStatus.Finish:
								msgInfo = Lang.PS("项目完成[{0}]", path);
								break;
							default:
								msgInfo = "";
								break;

						}
						MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), msgInfo));
					}
				}
				// Reloads the current group so the grid shows new statuses. In load mode
				// NodeDoubleClick returns at once.
				NodeDoubleClick(currGroup);
			}
		}

 

		public void Backups()
		{
			List<WinProject> selProjects = GetSelectedProjects();
			if (selProjects.Count == 0) throw new Exception(Lang.PS("请至少选择一个项目"));

			// Cancelling the save dialog returns before any log entry is written.
			if (this.sfdlgBackups.ShowDialog() != DialogResult.OK) return;
			string[] ids = new string[selProjects.Count];
			for (int i = 0; i < selProjects.Count; i++)
			{
				ids[i] = selProjects[i].Id;
                // One log entry per project is added before BackupProjects is called.
                MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"),
					Lang.PS("备份项目[{0}]到[{1}]", selProjects[i].Name, sfdlgBackups.FileName))); 
			}
			MainForm.ProjectManage.BackupProjects(this.sfdlgBackups.FileName, selProjects, MainForm.ProjectManage.User);
			MessageBox.Show(Lang.PS("备份成功"));
		}



		/// <summary>
		/// Enters load mode. The file's projects replace list and are drawn without the status
		/// filter.
		/// </summary>
		public void GetLoadProjects(string fileFullName)
		{
			this.loadFileFullName = fileFullName;
			this.isLoad = true;
			this.list = MainForm.ProjectManage.GetLoadProjects(fileFullName, MainForm.ProjectManage.User);
			ConvertToDgv(list);
		}

		public void LoadProjects(bool ok)
		{
			// With ok false the method only leaves load mode. With ok true every checked project
			// needs a Creator, set through EditProject.
			if (ok)
			{
				List<WinProject> selProjects = GetSelectedProjects();
				if (selProjects.Count == 0) throw new Exception(Lang.PS("请至少选择一个项目"));
				if (selProjects.Find(f => f.Creator == null) != null) throw new Exception(Lang.PS("请先在编辑中设置还原项目的创建者等信息"));
				for (int i = 0; i < selProjects.Count; i++)
				{
                    MainForm.ProjectManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"),
						Lang.PS("还原备份文件[{0}]到项目[{1}]", loadFileFullName, selProjects[i].Name))); 
				}

				MainForm.ProjectManage.LoadProjects(loadFileFullName, selProjects, MainForm.ProjectManage.User);
				MessageBox.Show(Lang.PS("{0}个项目还原成功", selProjects.Count));
			}

			// Both paths end load mode and empty the grid and list. The group is not reloaded, so
			// the grid stays empty until the next group double-click.
			this.isLoad = false;
            this.loadFileFullName = null;
            this.dgvProject.Rows.Clear();
			this.list.Clear();
		}

		public void ViewAudit()
		{
			List<WinProject> selProjects = this.GetSelectedProjects();
			if (selProjects.Count != 1) throw new Exception(Lang.PS("请选择一个项目"));

			AuditForm frm = new AuditForm(selProjects[0]);
			frm.ShowDialog();
		}

		private List<WinProject> GetSelectedProjects()
		{
			List<WinProject> selProjects = new List<WinProject>();
			foreach (DataGridViewRow row in this.dgvProject.Rows)
			{
                // The null check covers cells that have no value yet. Tag holds the WinProject set
                // by ConvertToDgv.
                if (row.Cells[this.clmCheck.Index].Value != null && (bool)row.Cells[this.clmCheck.Index].Value)
					selProjects.Add(row.Tag as WinProject);
			}
			this.selectedProjects = selProjects;
			return selProjects;
		}

		private void ConvertToDgv(List<WinProject> list)
		{
			// Rows are cleared first and the user cannot add rows, so row i after Rows.Add always
			// matches list[i].
			dgvProject.Rows.Clear();
			for (int i = 0; i < list.Count; i++)
			{
				this.dgvProject.Rows.Add();
				this.dgvProject.Rows[i].Cells[this.clmAudit.Index].Value = list[i].IsAudit ? Lang.PS("是") : Lang.PS("否");
                this.dgvProject.Rows[i].Cells[this.clmCreateTime.Index].Value = list[i].CreateTime;
				this.dgvProject.Rows[i].Cells[this.clmCreator.Index].Value = list[i].Creator == null ? null : list[i].Creator.UserName;
				this.dgvProject.Rows[i].Cells[this.clmName.Index].Value = list[i].Name;
                this.dgvProject.Rows[i].Cells[this.clmPublic.Index].Value = list[i].IsPublic ? Lang.PS("完全") : Lang.PS("不完全");
                this.dgvProject.Rows[i].Cells[this.clmStatus.Index].Value = CommUtil.ConvertToProjectStatusStr(list[i].Status);
                this.dgvProject.Rows[i].Cells[this.clmGroup.Index].Value = list[i].Group == null ? "" : list[i].Group.Name;
				this.dgvProject.Rows[i].Tag = list[i];
				// Rechecks rows for projects checked at the last GetSelectedProjects call.
				this.dgvProject.Rows[i].Cells[this.clmCheck.Index].Value = this.selectedProjects.Contains(list[i]);
			}

		}

		private void NodeDoubleClick(WinProjectGroup group)
        {
	    	// Ignored in load mode so that browsing groups does not replace the projects read from
	    	// the file.
	    	if (isLoad) return;

			this.currGroup = group;
            this.list = MainForm.ProjectManage.GetProjects(
				currGroup == null ? null : currGroup.Id,	myProject ? MainForm.ProjectManage.User.Id : null);

			// Each fetched project gets the current group object, which the Group column and log
			// paths then read.
			if (currGroup != null)
			{
				foreach (var item in list)
					item.Group = this.currGroup;
			}
			// Calls the filter handler directly to apply the status filter and draw the grid.
			this.clbShow_SelectedIndexChanged(null, null);
		}

		private void clbShow_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.list == null) return;
			// E.g. with only Start and Finish checked, CheckedIndices holds 0 and 2, so Pause and
			// Abandon projects are left out. With none checked the grid is empty.
			List<WinProject> list = this.list.Where(u =>
				(clbShow.CheckedIndices.Contains(0) && u.Status == EnumWinProjectStatus.Start)
				  || (clbShow.CheckedIndices.Contains(1) && u.Status == EnumWinProjectStatus.Pause)
				  || (clbShow.CheckedIndices.Contains(2) && u.Status == EnumWinProjectStatus.Finish)
				  || (clbShow.CheckedIndices.Contains(3) && u.Status == EnumWinProjectStatus.Abandon)).ToList();

			ConvertToDgv(list);
		}

		#region Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView dgvProject;
		private System.Windows.Forms.CheckedListBox clbShow;
		private GroupTreeUC groupTreeUC1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn clmCheck;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmGroup;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmPublic;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmAudit;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmCreator;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmCreateTime;
		private System.Windows.Forms.Label lbShow;
		private System.Windows.Forms.SaveFileDialog sfdlgBackups;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column order in AddRange is the grid's display order; the header texts here are
		/// overwritten by translated text in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgvProject = new System.Windows.Forms.DataGridView();
			this.clmCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.clmGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmPublic = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmAudit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmCreator = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmCreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clbShow = new System.Windows.Forms.CheckedListBox();
			this.groupTreeUC1 = new TalteDor.Project.GroupTreeUC();
			this.lbShow = new System.Windows.Forms.Label();
			this.sfdlgBackups = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvProject
			// 
			this.dgvProject.AllowUserToAddRows = false;
			this.dgvProject.AllowUserToDeleteRows = false;
			this.dgvProject.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvProject.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvProject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProject.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCheck,
            this.clmGroup,
            this.clmName,
            this.clmStatus,
            this.clmPublic,
            this.clmAudit,
            this.clmCreator,
            this.clmCreateTime});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProject.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvProject.Location = new System.Drawing.Point(181, 3);
			this.dgvProject.Name = "dgvProject";
			this.dgvProject.RowTemplate.Height = 23;
			this.dgvProject.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvProject.Size = new System.Drawing.Size(591, 360);
			this.dgvProject.TabIndex = 1;
			// 
			// clmCheck
			// 
			this.clmCheck.HeaderText = "Select";
			this.clmCheck.Name = "clmCheck";
			this.clmCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clmCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clmCheck.Width = 66;
			// 
			// clmGroup
			// 
			this.clmGroup.HeaderText = "Group";
			this.clmGroup.Name = "clmGroup";
			this.clmGroup.ReadOnly = true;
			this.clmGroup.Width = 60;
			// 
			// clmName
			// 
			this.clmName.HeaderText = "Name";
			this.clmName.Name = "clmName";
			this.clmName.ReadOnly = true;
			this.clmName.Width = 54;
			// 
			// clmStatus
			// 
			this.clmStatus.HeaderText = "Status";
			this.clmStatus.Name = "clmStatus";
			this.clmStatus.ReadOnly = true;
			this.clmStatus.Width = 66;
			// 
			// clmPublic
			// 
			this.clmPublic.HeaderText = "Public";
			this.clmPublic.Name = "clmPublic";
			this.clmPublic.ReadOnly = true;
			this.clmPublic.Width = 66;
			// 
			// clmAudit
			// 
			this.clmAudit.HeaderText = "Audit";
			this.clmAudit.Name = "clmAudit";
			this.clmAudit.ReadOnly = true;
			this.clmAudit.Width = 60;
			// 
			// clmCreator
			// 
			this.clmCreator.HeaderText = "Creator";
			this.clmCreator.Name = "clmCreator";
			this.clmCreator.ReadOnly = true;
			this.clmCreator.Width = 72;
			// 
			// clmCreateTime
			// 
			this.clmCreateTime.HeaderText = "CreateTime";
			this.clmCreateTime.Name = "clmCreateTime";
			this.clmCreateTime.ReadOnly = true;
			this.clmCreateTime.Width = 90;
			// 
			// clbShow
			// 
			this.clbShow.CheckOnClick = true;
			this.clbShow.FormattingEnabled = true;
			this.clbShow.Location = new System.Drawing.Point(3, 257);
			this.clbShow.Name = "clbShow";
			this.clbShow.Size = new System.Drawing.Size(172, 100);
			this.clbShow.TabIndex = 3;
			this.clbShow.SelectedIndexChanged += new System.EventHandler(this.clbShow_SelectedIndexChanged);
			// 
			// groupTreeUC1
			// 
			this.groupTreeUC1.CmsEnable = false;
			this.groupTreeUC1.Location = new System.Drawing.Point(3, 3);
			this.groupTreeUC1.Name = "groupTreeUC1";
			this.groupTreeUC1.OnNodeDoubleClick = null;
			this.groupTreeUC1.SelectedGroup = null;
			this.groupTreeUC1.Size = new System.Drawing.Size(172, 231);
			this.groupTreeUC1.TabIndex = 5;
			// 
			// lbShow
			// 
			this.lbShow.AutoSize = true;
			this.lbShow.Location = new System.Drawing.Point(3, 239);
			this.lbShow.Name = "lbShow";
			this.lbShow.Size = new System.Drawing.Size(29, 12);
			this.lbShow.TabIndex = 6;
			this.lbShow.Text = "Show";
			// 
			// ProjectInfoUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lbShow);
			this.Controls.Add(this.groupTreeUC1);
			this.Controls.Add(this.dgvProject);
			this.Controls.Add(this.clbShow);
			this.Name = "ProjectInfoUC";
			this.Size = new System.Drawing.Size(775, 366);
			((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 子类
		/// <summary>
		/// Pairs a project with its audit flag and its audit items.
		/// </summary>
		public class ProjectAudit
		{
			public WinProject Project { get; set; }
			public bool IsAudit { get; set; }
			public EnumWinAuditItem[] AuditItems { get; set; }

		}


        #endregion 子类
    }
}
