/*
 * Collects change events under one folder tree into eight name lists, split into directories and
 * files and by create, change, rename and delete, then hands them to a callback as one batch.
 * OnFileChanged files each event and restarts a one-shot timer. OnTimer runs once events stop,
 * passes array copies to the handler and empties the lists. Both take the same mutex around the
 * lists.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;

namespace prinolio
{
	class WatcherTimer
	{
		
		#region fields
			/// <summary>
			/// Compared against the lower-cased extension with its dot, so entries must look like
			/// ".txt".
			/// </summary>
			private string[] extions;
			
		
			Mutex mutex;
			/// <summary>
			/// Events at 0, 400 and 900 ms push the firing to 1900 ms and yield one batch.
			/// </summary>
			int TimeoutMillis = 1000;
			System.Threading.Timer m_timer = null;
			FSHandler fsHandler=null;
			List<string> dcreate=new List<string>();
			List<string> dchange=new List<string>();
			List<string> drename=new List<string>();
			List<string> ddelete=new List<string>();
			List<string> fcreate=new List<string>();
			List<string> fchange=new List<string>();
			List<string> frename=new List<string>();
			List<string> fdelete=new List<string>();
		#endregion
		
		public WatcherTimer(string path,string[] extions,FSHandler handler)
		{
			
			this.extions=(string[]) extions.Clone();
			
			FileSystemWatcher fs=new FileSystemWatcher();
			fs.Path=path;
			fs.IncludeSubdirectories=true;
			fs.EnableRaisingEvents=true;
			fs.Created+=new FileSystemEventHandler(OnFileChanged);
			fs.Changed+=new FileSystemEventHandler(OnFileChanged);
			fs.Renamed+=new RenamedEventHandler(OnFileChanged);
			fs.Deleted+=new FileSystemEventHandler(OnFileChanged);
			// A due time of -1 leaves the timer stopped until the first event arms it.
			m_timer = new System.Threading.Timer(new TimerCallback(OnTimer),
                null, -1, -1);
            fsHandler=handler;
		}
		#region 文件变化
		
		public void OnFileChanged(object sender, FileSystemEventArgs e)
		{
			// OnTimer relies on this mutex existing, which holds because only this method starts
			// the timer.
			if(mutex==null) mutex=new Mutex();
			mutex.WaitOne();
			// 处理此次消息
            
            FileInfo tfinfo=new FileInfo(e.FullPath);
            
	        bool hasCommonAttr=(tfinfo.Attributes&FileAttributes.Archive)!=0||
		        (tfinfo.Attributes&FileAttributes.Directory)!=0||
		        (tfinfo.Attributes&FileAttributes.Normal )!=0||
		        (tfinfo.Attributes&FileAttributes.ReadOnly )!=0;
	    	bool hasExcludedAttr=(tfinfo.Attributes&FileAttributes.Hidden )!=0||
		        (tfinfo.Attributes&FileAttributes.Offline )!=0||
		        (tfinfo.Attributes&FileAttributes.System )!=0||
		        (tfinfo.Attributes&FileAttributes.Temporary )!=0;
		    // Deleted paths pass whatever their attributes and never reach the directory branch,
		    // so they are sorted by extension alone.
		    bool gone=e.ChangeType==System.IO.WatcherChangeTypes.Deleted;
		    if(gone || (hasCommonAttr && ! hasExcludedAttr))
		    {
				List<string> target=null;
				if(!gone && (tfinfo.Attributes&System.IO.FileAttributes.Directory)!=0)
				{
					switch(e.ChangeType)
					{
						case System.IO.WatcherChangeTypes.Created:       
						 	target=dcreate;
						 	break;
						case System.IO.WatcherChangeTypes.Changed:       
						 	target=dchange;
						 	break;
						case System.IO.WatcherChangeTypes.Renamed:       
						 	target=drename;
						 	break;
						case System.IO.WatcherChangeTypes.Deleted:       
						 	target=ddelete;break;
					}
				}else
				{
					string exton=tfinfo.Extension.ToLower();
					if(Array.IndexOf(extions,exton)>=0)
					{
						switch (e.ChangeType)
						{
							case System.IO.WatcherChangeTypes.Created: target=fcreate;break;
							case System.IO.WatcherChangeTypes.Changed: target=fchange;break;
							case System.IO.WatcherChangeTypes.Renamed: target=frename;break;
							case System.IO.WatcherChangeTypes.Deleted: target=fdelete;break;
						}
					}
					else if(gone) target=ddelete;
				}
				// Names are relative to the watched folder; a path repeated within one batch is
				// kept once.
				if(target!=null && !target.Contains(e.Name)) target.Add(e.Name);
		    }
			// The next call restarts the countdown to a full timeout on every event.
			mutex.ReleaseMutex();
			// 全部转换完毕，重设Timer计数器
            m_timer.Change( TimeoutMillis, -1 );
		}

		#endregion

		private void OnTimer(object state)
		{
			mutex.WaitOne();
			// The handler runs while the mutex is held, so new events wait until it returns.
			fsHandler(dcreate.ToArray(),dchange.ToArray(),drename.ToArray(),ddelete.ToArray(),
			          fcreate.ToArray(),fchange.ToArray(),frename.ToArray(),fdelete.ToArray());

	            dcreate.Clear();
				dchange.Clear();
				drename.Clear();
				ddelete.Clear();
				fcreate.Clear();
				fchange.Clear();
				frename.Clear();
				fdelete.Clear();
            m_timer.Change(-1,-1);
			mutex.ReleaseMutex();
		}
	}
}
