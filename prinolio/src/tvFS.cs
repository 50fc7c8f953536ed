/*
 * Shows a folder tree rooted at the desktop and each fixed drive, loading subfolders lazily.
 * AddDirs fills one node with its subfolders and tags it with a FolderTag holding the path and
 * FileItems for files with listed extensions, built by an optional callback. Expanding a node runs
 * AddDirs on each child, so children show their own subfolders. GetPathFromNode rebuilds paths
 * from node texts.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace prinolio
{
	public class tvFS:TreeView
	{
		private string[] extions = new string[0];
		private string dsk=Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

		private const int idxImgDesktop=0;
		private const int idxImgDriver=1;
		private const int idxImgFolder=2;
		private const int idxImgFolderOpen=3;
		private RefFileItem refFileItem;
		public TreeNode desktop;
		/// <summary>
		/// Handlers are combined under a lock; Initlize replaces the whole delegate when given a
		/// non-null callback.
		/// </summary>
		public event RefFileItem OnRefFileItem
		{
			add
			{
				lock(this) this.refFileItem=((RefFileItem) System.Delegate.Combine(refFileItem, value));
			}
			remove
			{
				lock(this) this.refFileItem=((RefFileItem) System.Delegate.Remove(this.refFileItem, value));
			}
		}
		public void Initlize(RefFileItem onRefFileItem,params string[] extions)
		{
			if(onRefFileItem!=null) refFileItem=onRefFileItem;
			// An empty list keeps the previous extensions, which start empty, so no files are
			// listed until some are given.
			if (extions.Length!=0) this.extions=extions;
			Nodes.Clear();
			GC.Collect();

			// 创建desktop目录
			desktop=new TreeNode(dsk);
			desktop.SelectedImageIndex=desktop.ImageIndex=idxImgDesktop;
			Nodes.Add(desktop);

			AddDirs(desktop);
			// The text becomes a display label after loading; paths for this node still come from
			// dsk.
			desktop.Text=myTxt.Prinolio.Desktop;

			//创建其他根目录
			String[] drivers=Environment.GetLogicalDrives();
			for(int i=0;i<drivers.Length;++i)
			{
				// Removable, network and optical drives are skipped.
				if (new DriveInfo(drivers[i]).DriveType==DriveType.Fixed)
				{
					TreeNode tn=new TreeNode(drivers[i]);
					tn.SelectedImageIndex=tn.ImageIndex=idxImgDriver;
					Nodes.Add(tn);
					AddDirs(tn);
				}
			}	
		}
		public void RefreshLanguage()
		{
			if(desktop!=null) desktop.Text=myTxt.Prinolio.Desktop;
		}
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			FolderTag tag=(FolderTag)e.Node.Tag;
			// Tag stays null when AddDirs failed on this node. refsubsub stops a second expansion
			// from adding duplicate grandchildren.
			if(tag!=null&&!tag.refsubsub)
			{
				for (int i=0;i<e.Node.Nodes.Count;++i) AddDirs(e.Node.Nodes[i]);
				tag.refsubsub=true;
			}

			//不是desktop时才改变图标
			if (e.Node.Level!=0) e.Node.ImageIndex=idxImgFolderOpen;
		}
		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			if (e.Node.Level!=0) e.Node.ImageIndex=idxImgFolder;
		}
		public void AddDirs(TreeNode node)
		{
			// Any exception is swallowed, leaving the node untagged and possibly with some folders
			// already added.
			try
			{
				string fullpath=GetPathFromNode(node);
				DirectoryInfo parent=new DirectoryInfo(fullpath);
				DirectoryInfo[] tmpChild=parent.GetDirectories();
				int i;

				for (i=0;i<tmpChild.Length;++i)
				{
					string name=tmpChild[i].Name;
					if((name.Equals(".")||
					    name.Equals(".."))||
					   ((tmpChild[i].Attributes&System.IO.FileAttributes.System ) != 0)||
					   ((tmpChild[i].Attributes&System.IO.FileAttributes.Hidden ) != 0))
						continue;
					node.Nodes.Add(new TreeNode(name,idxImgFolder,idxImgFolderOpen));
				}

				FileItem[] fitems=new FileItem[0];
				FileInfo[] finfos=parent.GetFiles();
				for(i=0;i<finfos.Length;++i)
				{
					FileInfo file=finfos[i];
					string exton=file.Extension.ToLower();
					// Matches the lower-cased extension with its dot, e.g. ".txt".
					if(Array.IndexOf(extions,exton)<0) continue;

					if(       
					   ((file.Attributes&FileAttributes.System)!=0)||
					   ((file.Attributes&FileAttributes.Offline)!=0)               
					  ) continue;

					FileItem fi=null;
					if(refFileItem!=null) fi=refFileItem(file);
					// Without a callback, or when it returns null, a plain item holding only the
					// file name is used.
					if(fi==null) fi=new FileItem(file.Name);
					g.Append(ref fitems,fi);
				}
				node.Tag=new FolderTag(fullpath,fitems);
			}
			catch
			{
			}
		}
		//完整路径
		public string GetPathFromNode(TreeNode node)
		{
			// Checked first because the desktop text is a label. A node "Docs" under root "C:\"
			// yields "C:\Docs"; null yields "".
			if(node==desktop) return dsk;
			if(node==null) return "";
			if(node.Parent==null) return node.Text;
			return System.IO.Path.Combine(GetPathFromNode(node.Parent),node.Text);
		}
		// windows消息
		const int WM_ERASEBKGND = 0x14;
		protected override void WndProc(ref Message m)
		{
			// Erase-background messages never reach the base handler.
			if(m.Msg==WM_ERASEBKGND) return;
			base.WndProc(ref m);
		}

		//watcher
		private void fsHandler(string[] dcreates,string[] dchanges,string[] drenames,string[] ddeletes,
		                       string[] fcreates,string[] fchanges,string[] frenames,string[] fdeletes)
		{
			// Parameters match the order in which WatcherTimer passes its lists; names are joined
			// one per line under dir and file headings.
			string str="dir:\n";
			str+="creates\n";
			for(int i=0;i<dcreates.Length;++i)
				str+=dcreates[i]+"\n";
			str+="\nchanges\n";
			for(int i=0;i<dchanges.Length;++i)
				str+=dchanges[i]+"\n";
			str+="\nrenames\n";
			for(int i=0;i<drenames.Length;++i)
				str+=drenames[i]+"\n";
			str+="\ndeletes\n";
			for(int i=0;i<ddeletes.Length;++i)
				str+=ddeletes[i]+"\n";

			str+="\nfile:\n";
			str+="creates\n";
			for(int i=0;i<fcreates.Length;++i)
				str+=fcreates[i]+"\n";
			str+="\nchanges\n";
			for(int i=0;i<fchanges.Length;++i)
				str+=fchanges[i]+"\n";
			str+="\nrenames\n";
			for(int i=0;i<frenames.Length;++i)
				str+=frenames[i]+"\n";
			str+="\ndeletes\n";
			for(int i=0;i<fdeletes.Length;++i)
				str+=fdeletes[i]+"\n";
		}
	}

	//数据类
	public class FileItem
	{
		public string fullname;
		public int openRight;
		public string name;
		public string analyst;
		public string injTime;
		public string timeLen;
		public FileItem(string name)
		{
			this.name=name;
		}
	}
	
	class FolderTag
	{
		public string path;
		public FileItem[] files;
		/// <summary>
		/// Set once this node's children have had their own subfolders loaded.
		/// </summary>
		public bool refsubsub=false;
		public FolderTag(string path,FileItem[] files)
		{
			this.path=path;
			this.files=files;
		}
	}
}
