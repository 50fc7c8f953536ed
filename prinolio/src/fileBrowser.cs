/*
 * Combines a folder tree, a path label and a file list into one browser control. Selecting a
 * folder in the tree shows its path, records it in a back/next history and fills the list from the
 * FolderTag on that node. Restore walks the tree by path, expanding nodes on the way, and serves
 * the history buttons, the application-folder button and re-initialisation. The history is kept in
 * three fields: the list of paths, the current position, and a flag that stops navigation caused
 * by back/next from being recorded again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace prinolio
{
	/// <summary>
	/// Chromatogram browser pane: folder tree (tvFS) over a list of the chromatogram files of the
	/// selected folder; a double-click on a file raises OnDbClickRow with its full path.
	/// </summary>
	public class fileBrowser : UserControl
	{
		public ToolStrip tsBrowser = new ToolStrip();
		public ToolStripButton btnBack = new ToolStripButton();
		public ToolStripButton btnNext = new ToolStripButton();
		public ToolStripButton btnUpLevel = new ToolStripButton();
		public ToolStripButton btnDesktop = new ToolStripButton();
		public ToolStripButton btnAppExe = new ToolStripButton();
		public ToolStripButton btnCollapseAll = new ToolStripButton();
		public ToolStripButton btnReinit = new ToolStripButton();
		public ToolStripButton btnClose = new ToolStripButton();
		public Label lbPath = new Label();
		public tvFS tvFileSys = new tvFS();
		public Splitter spltFiles = new Splitter();
		public ListView lvFiles = new ListView();

		public event DbClickRow OnDbClickRow;

		// visited folders, for back/next
		private List<string> history = new List<string>();
		/// <summary>
		/// Index of the current folder in history; it is -1 until the first selection.
		/// </summary>
		private int hisPos = -1;
		/// <summary>
		/// True only while back/next runs Restore, so the selection this causes moves through
		/// history without cutting it or adding to it.
		/// </summary>
		private bool hisMoving = false;

		public fileBrowser()
		{
			ImageList il = new ImageList();
			// Index order is tvFS's idxImgDesktop, idxImgDriver, idxImgFolder, idxImgFolderOpen.
			il.Images.Add(images.ChmBrowser.Desktop);
			il.Images.Add(images.ChmBrowser.Driver);
			il.Images.Add(images.ChmBrowser.Folder);
			il.Images.Add(images.ChmBrowser.FolderOpen);
			tvFileSys.ImageList = il;
			tvFileSys.Dock = DockStyle.Top;
			tvFileSys.Height = 250;
			tvFileSys.HideSelection = false;
			tvFileSys.AfterSelect += new TreeViewEventHandler(tvFileSys_AfterSelect);

			btnBack.Image = images.ChmBrowser.Back;
			btnNext.Image = images.ChmBrowser.Next;
			btnUpLevel.Image = images.ChmBrowser.UpLevel;
			btnDesktop.Image = images.ChmBrowser.Desktop;
			btnAppExe.Image = images.ChmBrowser.AppExe;
			btnCollapseAll.Image = images.ChmBrowser.CollapseAll;
			btnReinit.Image = images.ChmBrowser.Reinit;
			btnClose.Image = images.ChmBrowser.Close;
			btnClose.Alignment = ToolStripItemAlignment.Right;
			tsBrowser.Items.AddRange(new ToolStripItem[] { btnBack, btnNext, btnUpLevel, btnDesktop,
				btnAppExe, btnCollapseAll, btnReinit, btnClose });
			foreach (ToolStripItem item in tsBrowser.Items) item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsBrowser.GripStyle = ToolStripGripStyle.Hidden;
			tsBrowser.ItemClicked += new ToolStripItemClickedEventHandler(tsBrowser_ItemClicked);

			lbPath.Dock = DockStyle.Top;
			lbPath.AutoEllipsis = true;
			lbPath.Height = 18;

			spltFiles.Dock = DockStyle.Top;

			lvFiles.Dock = DockStyle.Fill;
			lvFiles.View = View.Details;
			lvFiles.FullRowSelect = true;
			lvFiles.MultiSelect = false;
			// Five columns: file name, analyst, injection time, time length and access.
			for (int i = 0; i < 5; i++) lvFiles.Columns.Add("", 80);
			lvFiles.DoubleClick += new EventHandler(lvFiles_DoubleClick);

			// Docked controls are laid out from the last added, so the toolbar ends up on top.
			Controls.Add(lvFiles);
			Controls.Add(spltFiles);
			Controls.Add(tvFileSys);
			Controls.Add(lbPath);
			Controls.Add(tsBrowser);
			// The five columns have to exist before this call, because RefreshLanguage sets their
			// captions by index.
			RefreshLanguage();
		}

		public void RefreshLanguage()
		{
			btnBack.Text = myTxt.Prinolio.Back;
			btnNext.Text = myTxt.Prinolio.Next;
			btnUpLevel.Text = myTxt.Prinolio.UpLevel;
			btnDesktop.Text = myTxt.Prinolio.Desktop;
			btnAppExe.Text = myTxt.Prinolio.AppExe;
			btnCollapseAll.Text = myTxt.Prinolio.CollapseAll;
			btnReinit.Text = myTxt.Prinolio.Reinit;
			btnClose.Text = myTxt.Prinolio.Close;
			lvFiles.Columns[0].Text = myTxt.Prinolio.FileName;
			lvFiles.Columns[1].Text = myTxt.Prinolio.Analyst;
			lvFiles.Columns[2].Text = myTxt.Prinolio.InjTime;
			lvFiles.Columns[3].Text = myTxt.Prinolio.TimeLen;
			lvFiles.Columns[4].Text = myTxt.Prinolio.CanRead + "/" + myTxt.Prinolio.CanWrite;
			tvFileSys.RefreshLanguage();
		}

		/// <summary>
		/// Opens the tree down to path and selects that folder; a path not under any root is ignored.
		/// </summary>
		public void Restore(string path)
		{
			if (string.IsNullOrEmpty(path)) return;
			// Each root is tried in turn; setting SelectedNode on the first match raises
			// AfterSelect, which fills the list.
			for (int i = 0; i < tvFileSys.Nodes.Count; i++)
			{
				TreeNode node = FindNode(tvFileSys.Nodes[i], path);
				if (node != null) { tvFileSys.SelectedNode = node; return; }
			}
		}

		private TreeNode FindNode(TreeNode node, string path)
		{
			string p = tvFileSys.GetPathFromNode(node);
			char sep = Path.DirectorySeparatorChar;
			// Trailing separators are trimmed on both sides, so a node path "C:\" matches a
			// requested "C:" or "C:\".
			if (p.TrimEnd(sep) == path.TrimEnd(sep)) return node;
			// A node is searched only when path lies strictly below it, with a separator after its
			// path, so C:\ab is not taken as a parent of C:\abc.
			if (!path.StartsWith(p.TrimEnd(sep) + sep)) return null;
			// Expanding fills the children's own subfolders (tvFS.OnBeforeExpand).
			node.Expand();
			for (int i = 0; i < node.Nodes.Count; i++)
			{
				TreeNode found = FindNode(node.Nodes[i], path);
				if (found != null) return found;
			}
			return null;
		}

		private void tvFileSys_AfterSelect(object sender, TreeViewEventArgs e)
		{
			lbPath.Text = tvFileSys.GetPathFromNode(e.Node);
			if (!hisMoving)
			{
				// A new selection after going back drops the forward entries: with history A,B,C
				// and hisPos 0, selecting D leaves A,D with hisPos 1.
				history.RemoveRange(hisPos + 1, history.Count - hisPos - 1);
				history.Add(lbPath.Text);
				hisPos = history.Count - 1;
			}
			lvFiles.Items.Clear();
			FolderTag tag = e.Node.Tag as FolderTag;
			// A node with no FolderTag leaves the list empty.
			if (tag == null) return;
			for (int i = 0; i < tag.files.Length; i++)
			{
				FileItem fi = tag.files[i];
				// The access column is blank for files with no full name; otherwise openRight 0
				// shows the write caption and any other value the read caption.
				ListViewItem lvi = new ListViewItem(new string[] { fi.name, fi.analyst, fi.injTime, fi.timeLen,
					fi.fullname == null ? "" : fi.openRight == 0 ? myTxt.Prinolio.CanWrite : myTxt.Prinolio.CanRead });
				lvi.Tag = fi;
				lvFiles.Items.Add(lvi);
			}
		}

		private void lvFiles_DoubleClick(object sender, EventArgs e)
		{
			if (lvFiles.SelectedItems.Count == 0) return;
			FileItem fi = lvFiles.SelectedItems[0].Tag as FileItem;
			// Files the list could not read have no full name.
			if (fi.fullname != null && OnDbClickRow != null) OnDbClickRow(fi.fullname);
		}

		private void tsBrowser_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode cur = tvFileSys.SelectedNode;
			if (e.ClickedItem == btnBack || e.ClickedItem == btnNext)
			{
				// Back moves one entry earlier and next one entry later; at either end of the
				// history the click does nothing.
				int pos = hisPos + (e.ClickedItem == btnBack ? -1 : 1);
				if (pos < 0 || pos >= history.Count) return;
				hisPos = pos;
				hisMoving = true;
				Restore(history[pos]);
				hisMoving = false;
			}
			// Up level does nothing on a root node, which has no parent.
			if (e.ClickedItem == btnUpLevel && cur != null && cur.Parent != null) tvFileSys.SelectedNode = cur.Parent;
			if (e.ClickedItem == btnDesktop) tvFileSys.SelectedNode = tvFileSys.desktop;
			if (e.ClickedItem == btnAppExe) Restore(Application.StartupPath);
			if (e.ClickedItem == btnCollapseAll) tvFileSys.CollapseAll();
			if (e.ClickedItem == btnReinit)
			{
				// The shown path is taken before Initlize, so Restore can find the same folder
				// again afterwards.
				string path = lbPath.Text;
				tvFileSys.Initlize(null);
				Restore(path);
			}
		}
	}
}
