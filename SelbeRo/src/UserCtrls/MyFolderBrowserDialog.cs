/*
 * A modal dialog that shows one method type's groups for a project as a lazily loaded folder tree.
 * From the tree the user can pick, create, rename, cut and paste, or delete groups. Each change is
 * first sent to SysConfig.ProjectManage, and only then are the in-memory group and the tree node
 * updated. After a paste, create or rename, OnUpdateMethodFile is raised. Errors in these handlers
 * are shown in a message box and logged, and are not passed on; Ok stores the selected node's
 * group in SelectedGroup.
 */
using System;
using CyroDor;
using System.IO;
using log4net;
using System.Reflection;
using SzUtil;
using System.Drawing;
using CyroDor.Win;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelbeRo.UserCtrls
{
	public class MyFolderBrowserDialog : Form
	{
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private WinProjectMethodGroup selectedGroup;

		private WinProjectMethodGroup oldGroup;

		private WinProject project;

		private EnumWinProjectMethodType type;

		/// <summary>
		/// Node marked by Cut and consumed by Paste; while it is null, the right-click menu hides
		/// Paste.
		/// </summary>
		private TreeNode cutTreeNode;

		private IWinManage fromManage;

		public WinProjectMethodGroup SelectedGroup
		{
			get
			{
				return selectedGroup;
			}
		}

		public DelegateUpdateMethodFile OnUpdateMethodFile { get; set; }

		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TreeView tvGroup;
		private System.Windows.Forms.ContextMenuStrip cmsOpe;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem parseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.Label lbText;

		public MyFolderBrowserDialog()
		{
			InitializeComponent();
		}

		public MyFolderBrowserDialog(EnumWinProjectMethodType type, WinProject project, WinProjectMethodGroup oldGroup, IWinManage fromManage)
		{
			InitializeComponent();
			this.type = type;
			this.project = project;
			this.oldGroup = oldGroup;
			this.cutTreeNode = null;
			this.fromManage = fromManage;

			ImageList ilimage = new ImageList();
			ilimage.Images.Add(Image.FromFile(Constant.IMAGE_ICON_CLOSE_FILE));

			tvGroup.ImageList = ilimage;

			// Shows the previously chosen group's path, or nothing when no group was given.
			lbText.Text = oldGroup != null ? oldGroup.GroupPath : "";
			this.Text = Lang.PS("选择文件夹");
			btnOk.Text = Lang.PS("确定");

			deleteToolStripMenuItem.Text = Lang.PS("删除");
			cutToolStripMenuItem.Text = Lang.PS("剪切");
			parseToolStripMenuItem.Text = Lang.PS("粘贴");
			newToolStripMenuItem.Text = Lang.PS("新建");
		}

		private void UpdateDir()
		{
			tvGroup.Nodes.Clear();

			// The root node has no Tag, and that is what marks it as the type level:
			// BeforeLabelEdit refuses to rename it, and right-click hides Delete and Cut on it.
			TreeNode tnMethod = new TreeNode(type.ToString());
			tnMethod.ContextMenuStrip = cmsOpe;
			// The blank child gives the node an expand button; BeforeExpand swaps it for real
			// children, so the Expand call below triggers the first load.
			tnMethod.Nodes.Add("");

			tvGroup.Nodes.Add(tnMethod);

			tnMethod.Expand();
		}

		private void FolderBrowserDialog_Load(object sender, EventArgs e)
		{
			UpdateDir();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (tvGroup.SelectedNode != null)
				{
					// With the root selected, Tag is null, so SelectedGroup becomes null while the
					// result is still OK.
					selectedGroup = tvGroup.SelectedNode.Tag as WinProjectMethodGroup;
					DialogResult = DialogResult.OK;
				}
				else
					DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Also overwrites selectedGroup. The store delete runs before the node is removed,
				// so a throwing delete leaves the tree as it was.
				selectedGroup = tvGroup.SelectedNode.Tag as WinProjectMethodGroup;

				if (selectedGroup != null)
				{
					if (MessageBox.Show(Lang.PS("若是文件夹,删除后,文件夹下所有文件将被删除,确认删除?"), Lang.PS("提示"), MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						SysConfig.ProjectManage.DeleteProjectMethodGroup(selectedGroup, fromManage);
						tvGroup.SelectedNode.Remove();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		private void cutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only nodes that carry a group can be cut; cutting the root clears the mark.
			cutTreeNode = tvGroup.SelectedNode.Tag != null ? tvGroup.SelectedNode : null;
		}

		private void parseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode tnNew = tvGroup.SelectedNode;

				if (tnNew == null)
					return;

				// Walks from the target up to the root and refuses to paste onto the cut node or
				// any of its descendants, which would make a node its own ancestor.
				for (TreeNode tn = tnNew; tn != null; tn = tn.Parent)
					if (tn == cutTreeNode)
						return;

				WinProjectMethodGroup winGroup = cutTreeNode.Tag as WinProjectMethodGroup;
				string newName = new DirectoryInfo(winGroup.GroupPath).Name;
				// The new path is the target's group path plus the cut group's last folder name
				// plus a backslash. For example, cutting "A\B\" onto "C\" gives "C\B\", and onto
				// the root gives "B\".
				string newPath = (tnNew != null && tnNew.Tag is WinProjectMethodGroup ? (tnNew.Tag as WinProjectMethodGroup).GroupPath : "") + newName + "\\";

				if (SysConfig.ProjectManage.GetProjectMethodGroup(project, type, newPath) != null)
					throw new Exception(Lang.PS("文件夹已存在,请重新命名"));

				SysConfig.ProjectManage.UpdateProjectMethodGroup(winGroup, newPath, fromManage);

				// The in-memory path changes only after the store update succeeded.
				winGroup.GroupPath = newPath;

				cutTreeNode.Remove();
				// Reattaches the same node object, so its already loaded children move with it.
				tvGroup.SelectedNode.Nodes.Add(cutTreeNode);

				if (OnUpdateMethodFile != null)
					OnUpdateMethodFile.Invoke(type, winGroup);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode tnNew = tvGroup.SelectedNode;

				if (tnNew == null)
					return;

				WinProjectMethodGroup winGroup = tnNew.Tag as WinProjectMethodGroup;
				string newName = Lang.PS("新建文件夹");
				// Tries the base name first, then appends "(1)", "(2)", and so on until
				// ProjectManage reports no group at that path. For example, "X\name\" taken leads
				// to "X\name(1)\".
				string newPath = (winGroup != null ? winGroup.GroupPath : "") + newName + "\\";
				int i = 1;

				while (SysConfig.ProjectManage.GetProjectMethodGroup(project, type, newPath) != null)
				{
					newPath = (winGroup != null ? winGroup.GroupPath : "") + newName + "(" + i++ + ")" + "\\";
				}

				WinProjectMethodGroup newGroup = SysConfig.ProjectManage.NewProjectMethodGroup(project, type, newPath, fromManage);
				TreeNode tnTemp = new TreeNode();
				tnTemp.ContextMenuStrip = cmsOpe;
				tnTemp.Tag = newGroup;
				tnTemp.Text = new DirectoryInfo(newGroup.GroupPath).Name;
				tnTemp.Nodes.Add("");

				tnNew.Nodes.Add(tnTemp);

				// Unlike paste, the handler receives the parent group, which is null when the
				// folder was created under the root.
				if (OnUpdateMethodFile != null)
					OnUpdateMethodFile.Invoke(type, winGroup);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
			}
		}

		private void tvGroup_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			try
			{
				string newName = e.Label;

				// A null label means the edit was cancelled; an unchanged trimmed text needs no
				// work.
				if (newName == null || e.Node.Text == newName.Trim())
					return;

				if (newName.Trim() == string.Empty)
					throw new Exception(Lang.PS("文件名不能为空"));

				if (e.Node.Tag is WinProjectMethodGroup)
				{
					WinProjectMethodGroup winGroup = e.Node.Tag as WinProjectMethodGroup;
					// The renamed group stays under its parent; under the root its path becomes
					// top-level.
					string newPath = (e.Node.Parent.Tag != null ? (e.Node.Parent.Tag as WinProjectMethodGroup).GroupPath : "") + newName + "\\";

					if (SysConfig.ProjectManage.GetProjectMethodGroup(project, type, newPath) != null)
						throw new Exception(Lang.PS("文件夹已存在,请重新命名"));

					SysConfig.ProjectManage.UpdateProjectMethodGroup(winGroup, newPath, fromManage);

					winGroup.GroupPath = newPath;

					if (OnUpdateMethodFile != null)
						OnUpdateMethodFile.Invoke(type, e.Node.Parent.Tag as WinProjectMethodGroup);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				log.Error(ex.Message);
				log.Error(ex.StackTrace);
				// Cancelling restores the old label so the tree does not show a name that was not
				// saved.
				e.CancelEdit = true;
			}
		}

		private void tvGroup_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Node.Tag == null)
				e.CancelEdit = true;
		}

		private void tvGroup_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Selects the clicked node so the menu handlers, which read SelectedNode, act on
				// it.
				tvGroup.SelectedNode = e.Node;
				deleteToolStripMenuItem.Visible = e.Node.Tag != null;
				cutToolStripMenuItem.Visible = e.Node.Tag != null;
				parseToolStripMenuItem.Visible = cutTreeNode != null;
			}
		}

		private void tvGroup_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Clearing first means every expansion reloads children from ProjectManage; the root
			// passes a null group.
			e.Node.Nodes.Clear();
			List<WinProjectMethodGroup> list = SysConfig.ProjectManage.GetNextProjectMethodGroup(project, type, e.Node.Tag as WinProjectMethodGroup);

			for (int i = 0; i < list.Count; i++)
			{
				TreeNode tnChid = new TreeNode(new DirectoryInfo(list[i].GroupPath).Name);
				tnChid.ContextMenuStrip = cmsOpe;
				tnChid.Tag = list[i];
				// Each child gets a placeholder so it can be expanded even before its subgroups
				// are known.
				tnChid.Nodes.Add("");
				e.Node.Nodes.Add(tnChid);
			}
		}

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

		#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnOk = new System.Windows.Forms.Button();
			this.tvGroup = new System.Windows.Forms.TreeView();
			this.cmsOpe = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lbText = new System.Windows.Forms.Label();
			this.cmsOpe.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(93, 274);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 14;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// tvGroup
			// 
			this.tvGroup.LabelEdit = true;
			this.tvGroup.Location = new System.Drawing.Point(12, 57);
			this.tvGroup.Name = "tvGroup";
			this.tvGroup.Size = new System.Drawing.Size(248, 208);
			this.tvGroup.TabIndex = 21;
			this.tvGroup.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvGroup_AfterLabelEdit);
			this.tvGroup.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvGroup_BeforeExpand);
			this.tvGroup.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGroup_NodeMouseClick);
			this.tvGroup.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvGroup_BeforeLabelEdit);
			// 
			// cmsOpe
			// 
			this.cmsOpe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.parseToolStripMenuItem,
            this.newToolStripMenuItem});
			this.cmsOpe.Name = "cmsOpe";
			this.cmsOpe.Size = new System.Drawing.Size(107, 92);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.cutToolStripMenuItem.Text = "Cut";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// parseToolStripMenuItem
			// 
			this.parseToolStripMenuItem.Name = "parseToolStripMenuItem";
			this.parseToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.parseToolStripMenuItem.Text = "Parse";
			this.parseToolStripMenuItem.Click += new System.EventHandler(this.parseToolStripMenuItem_Click);
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.newToolStripMenuItem.Text = "New";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// lbText
			// 
			this.lbText.Location = new System.Drawing.Point(12, 9);
			this.lbText.Name = "lbText";
			this.lbText.Size = new System.Drawing.Size(248, 45);
			this.lbText.TabIndex = 22;
			this.lbText.Text = "label1";
			// 
			// MyFolderBrowserDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(273, 309);
			this.Controls.Add(this.tvGroup);
			this.Controls.Add(this.lbText);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MyFolderBrowserDialog";
			this.Text = "FolderBrowserDialog";
			this.Load += new System.EventHandler(this.FolderBrowserDialog_Load);
			this.cmsOpe.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
