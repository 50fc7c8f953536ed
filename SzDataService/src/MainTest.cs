/*
 * Console maintenance tool for the XML table store and its log folder; Main runs only
 * HandleLostCDF, and the other routines run only if Main is changed to call them. HandleLostCDF
 * and HandleLostLogger scan the log files in the application's log folder, parse matching lines
 * into string arrays through SearchNewCdf and SearchNewLogger, and compare each entry with records
 * already queried from the store. They then merge the new entries with the stored ones and write
 * the whole table back. DecryptFile and EncryptFile copy every file from one folder to another,
 * reading with one flag value and writing with the opposite one; ResolveUser picks between them
 * from the first character typed. The remaining methods print stored data to the debug log or run
 * a single test update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SzIDataService.Data;
using log4net;
using System.IO;
using System.Reflection;
using System.Data;
using SzDataService.Base;
using SzDataService.Base.DB;
using System.Data.SqlClient;


namespace SzDataService
{
    /// <summary>
    /// Holds only static members; the shared logger is the only static state, and each routine
    /// creates its own service objects.
    /// </summary>
    static class MainTest
    {
        /// <summary>
        /// Debug sink for LogAuditsAndMessages and LogProjectIdsWithoutAudit; the other routines
        /// report to the console instead.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        static void Main()
        {
            // HandleLostCDF blocks on Console.ReadKey at the end, so the process stays open until
            // a key is pressed.
            HandleLostCDF();
        }

        /// <summary>
        /// Writes every stored project audit and then every stored message log entry to the debug
        /// log, with a separator line between the two lists.
        /// </summary>
        private static void LogAuditsAndMessages()
        {
            ProjectXmlService projectservice = new ProjectXmlService();
            List<ProjectAuditData> list1 = projectservice.QueryProjectAudits();
            for (int i = 0; i < list1.Count; i++)
            {
                log.Debug(list1[i].OpeTime + " " + list1[i].ProjectId + " " + list1[i].Content);
            }
            log.Debug("================================");
            LoggerXmlService service = new LoggerXmlService();
            List<MsgLogData> list = service.QueryLoggers();
            for (int i = 0; i < list.Count; i++)
            {
                log.Debug(list[i].Time + " " + list[i].Message );
            }
           
            Console.ReadKey();
        }
         
        /// <summary>
        /// Console.Read returns the code of the first character once a line is entered: 100 is 'd'
        /// and runs DecryptFile, 101 is 'e' and runs EncryptFile, and any other input does nothing.
        /// </summary>
        private static void ResolveUser()
        {
            int ret = Console.Read();
            if (ret == 100)
            {
                // The folders are relative to the working directory, and the trailing backslash
                // matters because desDir is joined to file names by plain concatenation.
                DecryptFile("User\\","User1\\");
            }
            else if (ret == 101)
            {
                EncryptFile("User1\\", "User2\\");
            }

            Console.ReadKey();
        }

        /// <param name="resDir">源文件夹</param>
        /// <param name="desDir">目的文件夹名称</param>
        private static void DecryptFile(string resDir,string desDir)
        {
            try
            {
                // The existence check is printed first; a missing source folder then makes the
                // method return with no further message.
                Console.WriteLine("文件存在：" + Directory.Exists(resDir));
                if (!Directory.Exists(resDir))
                {
                    return;
                }

                // CreateDirectory does nothing when the folder already exists, so a rerun writes
                // over earlier output.
                Directory.CreateDirectory(desDir);

                string[] files = Directory.GetFiles(resDir);

                foreach (var item in files)
                {
                    // Each file has its own try, so one unreadable file is reported and the loop
                    // moves on to the next file.
                    try
                    {
                        Console.WriteLine("文件：" + item);
                        // The choice is by extension: ".tb" files go through TableXmlService as a
                        // single table, and every other file is read as a DataSet.
                        if (Path.GetExtension(item) == ".tb")
                        {
                            TableXmlService txservce = new TableXmlService();
                            // ReadXML receives the folder and the ".tb" extension rather than the
                            // file path, so the file name reaches it only through this table name.
                            DataTable table = new DataTable(Path.GetFileNameWithoutExtension(item));
                            // Reading uses true and writing uses false; EncryptFile uses the same
                            // calls with the flags swapped.
                            table = txservce.ReadXML(table,resDir, ".tb", true);
                            txservce.WriteTB(table, desDir, ".tb", false);
                        }
                        else
                        {
                            SetXmlService sxservce = new SetXmlService();
                            DataSet ds = new DataSet(Path.GetFileNameWithoutExtension(item));
                            ds = sxservce.ReadXML(ds,  item, true);
                            // The output path is desDir plus the bare file name, so desDir must
                            // end with a separator.
                            sxservce.WriteSet(ds, desDir+Path.GetFileName(item), false);
                        }
                        Console.WriteLine("解密成功");
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        Console.WriteLine(e.StackTrace);
                        // The pause waits for console input after every failed file before the
                        // loop goes on.
                        Console.Read();
                    }
               }


                // This is printed whenever the loop finishes, even if some files failed inside it.
                Console.WriteLine("成功，已解析到" + desDir + "目录下");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Console.Read();
            }
        }

        /// <param name="resDir">源文件夹</param>
        /// <param name="desDir">目的文件夹名称</param>
        private static void EncryptFile(string resDir,string desDir)
        {
            try
            {
                Console.WriteLine("文件存在：" + Directory.Exists(resDir));
                if (!Directory.Exists(resDir))
                {
                    return;
                }

                Directory.CreateDirectory(desDir);

                string[] files = Directory.GetFiles(resDir);

                foreach (var item in files)
                {
                    try
                    {
                        Console.WriteLine("文件：" + item);
                        if (Path.GetExtension(item) == ".tb")
                        {
                            TableXmlService txservce = new TableXmlService();
                            var type = Path.GetFileNameWithoutExtension(item);
                            DataTable table = null;
                            // The file's base name picks an empty table schema for one of seven
                            // known names; any other ".tb" file is skipped by the continue without
                            // a message.
                            if (type == "USER")
                                table = new TableXmlService().GetTBUser(false);
                            else if (type == "PROJECT")
                                table = new TableXmlService().GetTBProject(false);
                            else if (type == "PROJECT_METHOD")
                                table = new TableXmlService().GetTBProjectMethod(false);
                            else if (type == "PROJECT_METHOD_GROUP")
                                table = new TableXmlService().GetTBProjectMethodGroup(false);
                            else if (type == "PROJECT_AUDIT")
                                table = new TableXmlService().GetTBProjectAudit(false);
                            else if (type == "INSTRU_SET")
                                table = new TableXmlService().GetTBInstruSet(false);
                            else if (type == "LOGGER")
                                table = new TableXmlService().GetTBLogger(false);
                            else
                                continue;
                            
                            // The schema table from above is filled by reading with false, and the
                            // result is written with true.
                            DataTable resTable = txservce.ReadXML(table, resDir, ".tb", false);
                            txservce.WriteTB(resTable, desDir, ".tb", true);
                            Console.WriteLine("加密成功");
                        }
                        else
                        {
                            // Non-table files are handled as in DecryptFile with the flags
                            // reversed; unlike tables, they print no success line.
                            SetXmlService sxservce = new SetXmlService();
                            DataSet ds = new DataSet(Path.GetFileNameWithoutExtension(item));
                            ds = sxservce.ReadXML(ds, item, false);
                            sxservce.WriteSet(ds, desDir + Path.GetFileName(item), true);
                        }
                      
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        Console.WriteLine(e.StackTrace);
                        Console.Read();
                    }
                }


                Console.WriteLine("成功，已加密到" + desDir + "目录下");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Console.Read();
            }
        }

        /// <summary>
        /// 特殊情况下的措施 比如说数据库损坏 需要将系统@log文件夹下的日志cdf保存记录解析出来重新写到数据库里
        /// 该操作在新建的空数据库上操作
        /// 思路为：先读出所有数据库里的cdf数据 然后检查每一个cdf文件存在的文件是否在数据库里; 不存在的话就添加并直接保存
        /// </summary>
        private static void HandleLostCDF()
        {

            try
            {
                //找出所有的日志文件
                string dir = TableXmlService.FullPath(SzUtil.Constant.DIR_APP + "\\log\\");
                // A missing log folder goes to the outer catch, which prints the error; "已完成" is
                // still printed afterwards.
                if (!Directory.Exists(dir))
                {
                    throw new Exception("文件夹不存在"+dir);
                }

                List<string[]> lists = new List<string[]>();

                // Only files directly in the log folder are scanned; subfolders are not searched.
                string[] files = Directory.GetFiles(dir);
                foreach (var item in files)
                {
                    // Any file whose name contains "log" is scanned, and files whose full path
                    // contains today's date are skipped.
                    if (Path.GetFileName(item).IndexOf("log") > -1)
                    {
                        if (item.IndexOf(DateTime.Now.ToString("yyyyMMdd")) > 0)
                        {
                            continue;
                        }
                        Console.WriteLine(item);
                        // SearchNewCdf opens the file itself, and an exception there is not caught
                        // per file, so it ends the whole run in the outer catch.
                        List<string[]> entries = SearchNewCdf(item);
                        lists.AddRange(entries);
                        Console.WriteLine("获得当天新建的CDF文件" + entries.Count+"个");
                    }
                }

                // Audits and method records are each queried once before the loop, and every log
                // entry is matched against these in-memory lists.
                ProjectXmlService service = new ProjectXmlService();
                //查出数据库的所有 项目保存记录
                List<ProjectAuditData> auditlist = service.QueryProjectAudits();
                //查出数据库的所有 方法文件数据
                List<ProjectMethodData> methodlist = service.QueryProjectMethodDatas();

                //依次判断日志里提取出的新建CDF信息的数据库中是否命中
                for (int i = 0; i < lists.Count; i++)
                {
                    // A fresh record is built for each log entry, but it is kept only when a
                    // project id is found.
                    ProjectMethodData methoddata = new ProjectMethodData();
                    // The array layout is fixed by SearchNewCdf: time, logical path, real path,
                    // then the project code seen last in the same log file.
                    string time = lists[i][0];
                    string logicpath = lists[i][1];
                    string truepath = lists[i][2];
                    string projectname = lists[i][3];
                    Console.WriteLine("===================");
                    Console.WriteLine("时间=" + time);
                    Console.WriteLine("逻辑文件=" + logicpath);
                    Console.WriteLine("实际路径=" + truepath);
                    Console.WriteLine("项目名称=" + projectname);
                    // Each entry has its own try, so a malformed timestamp or a failing query
                    // skips only that entry.
                    try
                    {
                        //查找保存记录是否已有记录
                        string projectid = null;
                        // The log timestamp looks like "2016-01-13 09:38:51,045": the part before
                        // the comma is parsed as a date and the part after is added as
                        // milliseconds, giving 09:38:51.045.
                        string dateText =time.Split(',')[0];
                        // A timestamp without a comma makes index 1 throw, and the inner catch
                        // reports that entry.
                        string millisText = time.Split(',')[1];
                        DateTime date = Convert.ToDateTime(dateText);
                        date = date.AddMilliseconds(int.Parse(millisText));
                        
                        // For a logical path "A\B\CdfAA.cdf", cdfname is "CdfAA" and methodpath
                        // below becomes "A\B\"; cdfpath is the real file name without its
                        // extension.
                        string cdfname = Path.GetFileNameWithoutExtension(logicpath);
                        string cdfpath = Path.GetFileNameWithoutExtension(truepath);
                        // A logical path with no folder, such as "CdfAA.cdf", yields null, so the
                        // project has to be found by name instead of by method group.
                        string methodpath = Path.GetDirectoryName(logicpath) == string.Empty ? null : Path.GetDirectoryName(logicpath) + "\\";
                        //是否方法文件已经存在了
                        if (methodlist.Count > 0 && methodlist.Find(u => u.FilePath == cdfpath && u.Type == "CDF"
                            ) != null)
                        {
                            // A stored CDF record with the same real-path name means the file is
                            // already known, so the entry is skipped with no output.
                            continue;
                        }
                        
                        // When the logical path has a folder, the project is found through the
                        // method group registered for that folder.
                        if (methodpath != null)
                        {
                            //通过cdf 方法路径查询
                            List<ProjectMethodGroupData> pmgdatalist = service.QueryProjectMethodGroupDatas("CDF", methodpath);
                            // A project id is taken only when exactly one method group matches;
                            // zero or several matches leave projectid null and the record is not
                            // rebuilt.
                            if (pmgdatalist.Count == 1 && pmgdatalist[0] != null)
                                projectid = pmgdatalist[0].ProjectId;
                        }
                        else
                        {
                            // projectname is the code taken from the last new-project line before
                            // this save in the same file; it is null when no such line came
                            // earlier.
                            List<ProjectData> prolist = service.QueryProjectsByName(projectname);
                            // The same rule applies to a project name: only one matching project
                            // gives an id.
                            if (prolist != null && prolist.Count == 1)
                                projectid = prolist[0].Id;
                        }

                        //如果项目id不为空
                        if (projectid != null)
                        {
                            // Status is set to "0" and UpdateTime to the time taken from the log
                            // line, including its milliseconds.
                            methoddata.ProjectId = projectid;
                            methoddata.FileName = cdfname;
                            methoddata.FilePath = cdfpath;
                            methoddata.Status = "0";
                            methoddata.UpdateTime = date;
                            methoddata.Type = "CDF";
                            if (methodpath != null)
                            {
                                // The second query narrows the group to the chosen project to get
                                // its id; if it returns null, MethodGroupId is left unset.
                                ProjectMethodGroupData pmgdata = service.QueryProjectMethodGroupData(projectid, "CDF", methodpath);
                                if (pmgdata != null)
                                  methoddata.MethodGroupId = pmgdata.Id;
                            }
                            // Adding to methodlist here makes the duplicate check above see this
                            // record for later log lines with the same real path.
                            methodlist.Add(methoddata);
                            Console.WriteLine("完成该CDF文件");
                        }
                    }
                    catch (Exception e)
                    {
                        // The logical path is printed with the error so the failing entry can be
                        // found in the logs.
                        Console.WriteLine("谱图文件"+logicpath + "出错："+e.Message);
                        Console.WriteLine(e.StackTrace);
                    }
                }

                
                // Matching is done; from here on the merged list is turned into rows and written.
                Console.WriteLine("\n================================");


                // The output table holds every method record, both the ones read from the store
                // and the rebuilt ones, so the write replaces the stored table with the merged
                // set.
                TableXmlService txservice = new TableXmlService();
                // The table from GetTBProjectMethod(false) supplies the schema that
                // ConvertProjectMethodTB fills by column name.
                DataTable table = txservice.GetTBProjectMethod(false);
              
                // Rows follow methodlist order: the records read from the store come first, then
                // the rebuilt ones in log order.
                for (int i = 0; i < methodlist.Count; i++)
                {
                    //生成方法数据行
                    DataRow row = table.Rows.Add();
                    ProjectMethodData data = methodlist[i];
                    // Each row is filled in place after Rows.Add has already attached it to the
                    // table.
                    ConvertProjectMethodTB(data, row);
                }


                //关键一步 保存到数据路径
                txservice.WriteTB(table, dir, true);


                // The count message appears only when at least one row was written.
                if (table.Rows.Count > 0)
                    Console.WriteLine("数量：" + table.Rows.Count+",保存到" + table.TableName + "文件,文件路径为" + dir);


            }
            catch (Exception e)
            {
                // Errors outside the per-entry loop, such as a missing folder, a failing query or
                // a failing write, end up here, so nothing is written after them.
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
            // This is printed on success and on failure alike.
            Console.WriteLine("已完成");
            Console.ReadKey();
        }
        /// <summary>
        /// 特殊情况下的措施 比如说数据库损坏 需要将系统@log文件夹下的日志信息记录解析出来重新写到数据库里
        /// 该操作在新建的空数据库上操作
        /// 思路为：先读出所有数据库里的log数据 然后检查每一条日志数据是否在数据库里; 不存在的话就添加并直接保存
        /// </summary>
        private static void HandleLostLogger()
        {

            try
            {
                //找出所有的日志文件
                string dir =TableXmlService.FullPath(SzUtil.Constant.DIR_APP+ "\\log\\");
                if (!Directory.Exists(dir))
                {
                    throw new Exception("文件夹不存在"+dir);
                }

                List<string[]> lists = new List<string[]>();

               // Files are picked with the same rules as in HandleLostCDF: the name contains "log"
               // and the full path does not contain today's date.
               string[] files = Directory.GetFiles(dir);
               foreach (var item in files)
                {
                    if (Path.GetFileName(item).IndexOf("log") > -1)
                    {
                        if (item.IndexOf(DateTime.Now.ToString("yyyyMMdd")) > 0)
                        {
                            continue;
                        }
                        Console.WriteLine(item);
                        // A file that cannot be opened or read throws out of SearchNewLogger and
                        // stops the whole run.
                        List<string[]> entries = SearchNewLogger(item);
                        lists.AddRange(entries);
                        Console.WriteLine("获得当天新增的日志" + entries.Count + "个");
                    }
                }

                LoggerXmlService service = new LoggerXmlService();
               //查出数据库的记录
                List<MsgLogData> loggerlist = service.QueryLoggers();
                List<MsgLogData> newlist = new List<MsgLogData>();

                for (int i = 0; i < lists.Count; i++)
                {
                    // A new entry object is built for each parsed line but added only when no
                    // stored entry matches it.
                    MsgLogData data = new MsgLogData();
                    // The array order comes from SearchNewLogger: Time, Type, Obj, Message, From,
                    // Oper, Version.
                    string time = lists[i][0];
                    string type = lists[i][1];
                    string obj = lists[i][2];
                    string  message = lists[i][3];
                    string from = lists[i][4];
                    string oper = lists[i][5];
                    string version = lists[i][6];
                    Console.WriteLine("===================");
                    Console.Write("Time=" + time+"|");
                    Console.Write("Type=" + type + "|");
                    Console.Write("Obj=" + obj+"|");
                    Console.Write("Message=" + message+"|");
                    Console.Write("From=" + from+"|");
                    Console.Write("Oper=" + oper+"|");
                    Console.Write("Version=" + version+"\n");
                    try
                    {
                        // The date comes from the Time= field inside the message rather than from
                        // the log line prefix, and a value that cannot be parsed is reported by
                        // the inner catch.
                        DateTime date = Convert.ToDateTime(time);
                        //同秒同参数的话默认是一条日志信息
                        if (loggerlist.Find(u => 
                            Math.Abs((u.Time - date).TotalSeconds) < 1 && 
                            u.Obj == obj && 
                            u.Message.Equals(message)  && 
                            u.From == from &&
                            u.Oper.Equals(oper)) == null)
                        {
                            // The check looks only at loggerlist, and newlist is merged after the
                            // loop, so two matching lines from the logs are both added; for
                            // example, stored 16:31:17.500 and logged 16:31:18.200 are 0.7 s apart
                            // and count as the same entry.
                            data.Time =date;
                            // A non-numeric Type throws here before the entry is added, so that
                            // line is skipped.
                            data.Type = int.Parse(type);
                            data.Obj = obj;
                            data.Message = message;
                            data.From = from;
                            data.Oper = oper;
                            data.Version = version;
                            newlist.Add(data);
                            Console.WriteLine("完成该日志信息");
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("日志信息出错：" + e.Message);
                        Console.WriteLine(e.StackTrace);
                    }
                }

                Console.WriteLine("\n================================");
                // The count covers only lines that were not found among the stored entries.
                Console.WriteLine("新增日志个数：" + newlist.Count);

                TableXmlService txservice = new TableXmlService();
                // This empty logger schema receives every entry, stored and new, so the write
                // replaces the whole table.
                DataTable table = txservice.GetTBLogger(false);

                // New entries are appended to the stored ones before sorting, so the output mixes
                // both by time.
                loggerlist.AddRange(newlist);
                
                //按时间排序
                loggerlist= loggerlist.OrderBy(u => u.Time).ToList();
                // This throws on an empty list, and the outer catch then ends the run without
                // writing anything.
                Console.WriteLine(loggerlist[loggerlist.Count - 1].Time);
                // Values are added by position, so their order must match the column order of the
                // table from GetTBLogger.
                for (int i = 0; i < loggerlist.Count; i++)
                {
                    MsgLogData data = loggerlist[i];
                    // Every row gets a fresh GUID key, so stored rows get new ids on each run.
                    string ramKey = Guid.NewGuid().ToString();
                    table.Rows.Add(ramKey, data.Time, data.Type, data.From, data.Obj, data.Message, data.Oper,data.Version);
                }
                
                //关键一步 保存到数据路径
                txservice.WriteTB(table, dir);


                // The message appears only when the merged table has rows.
                if (table.Rows.Count > 0)
                    Console.WriteLine("保存到" + table.TableName + "文件,文件路径为" + dir);
               

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
            Console.WriteLine("已完成");
            Console.ReadKey();
        }

        /// <summary>
        /// 搜索新建的cdf文件
        /// </summary>
        /// <param name="fileName"></param>
        private static List<string[]> SearchNewCdf(string fileName)
        {
            // One string array is added per save line found; lines that do not match add nothing.
            List<string[]> list = new List<string[]>();
            
            // The stream and reader are closed only after the whole loop, so an exception while
            // reading leaves them open until collected.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("GB2312"));
            //2016-01-13 09:38:50,515
            int length = "2016-01-13 09:38:50,515".Length;
           
            // prjCode carries over from line to line: each save line is tagged with the code from
            // the most recent new-project line, or null if none came earlier.
            string prjCode = null;
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (str.Length > length)
                {
                    //如果是记录新建项目 就获取该项目的编码是多少 便于接下来的获取
                    if (str.IndexOf("日志记录:新建项目") > 0)
                    {
                        // IndexOf > 0 requires the marker to come after the timestamp, so a line
                        // that begins with a marker is ignored.
                        int start = str.IndexOf("日志记录:新建项目[");
                        int end = str.IndexOf("CDF文件[");
                        if (start > 0 && end > 0)
                        {
                            // 10 is the length of the marker "日志记录:新建项目[", so the code runs from
                            // after the bracket up to just before "CDF文件[", minus one more
                            // character for the closing bracket.
                            prjCode = str.Substring(start + 10, end - start - 1 - 10);
                        }
                        // A new-project line only updates prjCode and never adds an entry.
                        continue;
                    }

                    //如果记录保存谱图 就取出附加的信息 此时应该用到上面获取的项目编码信息 放到数组里返回
                    if(str.IndexOf("保存cdf谱图")>0)
                    {
                        // The first 23 characters of the line are taken as the timestamp that
                        // HandleLostCDF later splits at the comma.
                        string time = str.Substring(0, length);
                        //2016-01-13 09:38:51,045 DEBUG [1] [DefaultLogger] 日志记录:保存cdf谱图[方法ID  6b0b0b80-f4ff-4e94-a899-6838c5c9136b 保存时间 1452649131012 逻辑路径  菲律宾大宗海产品\山竹虾条\CdfAA.cdf 实际路径  94f3504c-1a80-4de4-aef0-414ce6358ad3.cdf 打印 TRUE]
                        int logicstart = str.IndexOf("逻辑路径");
                        int truestart = str.IndexOf("实际路径");
                        int printstart = str.IndexOf("打印");
                        // Any missing label drops the line, which avoids negative Substring
                        // lengths below.
                        if ((logicstart < 0 || truestart < 0) || printstart < 0)
                        {
                            continue;
                        }
                        // The 5 skips the four-character label plus one space. Any remaining
                        // spaces around the value are trimmed.
                        string logicpath = str.Substring(logicstart + 5, truestart - logicstart - 5).Trim();
                        // The real path runs from after its label to just before "打印", and
                        // trimming removes the spaces on both sides.
                        string truepath = str.Substring(truestart + 5, printstart - truestart - 5).Trim();

                        // The order here is the one HandleLostCDF reads back: time, logical path,
                        // real path, project code.
                        list.Add(new string[] { time, logicpath, truepath,prjCode });
                    }
                }
                
            }


            sr.Close();
            fs.Close();

            return list;
        }

        /// <summary>
        /// Extracts the seven labelled fields from each line that contains "日志记录:" and skips any
        /// line missing one of the labels.
        /// </summary>
        private static List<string[]> SearchNewLogger(string fileName)
        {
            List<string[]> list = new List<string[]>();
            
            FileStream fs = new FileStream(fileName, FileMode.Open);
            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("GB2312"));
            //2016-01-13 09:38:50,515
            int length = "2016-01-13 09:38:50,515".Length;
            while (!sr.EndOfStream)
            {
                // Lines are read with the GB2312 encoding, and every line is tested on its own; no
                // state is kept between lines.
                string str = sr.ReadLine();
                if (str.Length > length)
                {
                    //2016-02-20 16:31:17,031 DEBUG [1] [DefaultLogger] 日志记录:Time=2016-02-20 16:31:17,031  Type=0 Obj= 基本信息  Message=在[Product]中有51条修改Undo 
                    //From=客户端-用户审核  Oper=admin Version=

                    if (str.IndexOf("日志记录:") > 0)
                    {
                        string time = str.Substring(0, length);
                        // Each IndexOf finds the first occurrence, so text in an earlier field
                        // that looks like a later label moves that field's bounds.
                        int timestart = str.IndexOf("Time=");
                        int typestart = str.IndexOf("Type=");
                        int objstart = str.IndexOf("Obj=");
                        int messagestart = str.IndexOf("Message=");
                        int fromstart = str.IndexOf("From=");
                        int operstart = str.IndexOf("Oper=");
                        int versionstart = str.IndexOf("Version=");
                        if ((timestart < 0 || typestart < 0 || objstart < 0 || messagestart < 0 || fromstart < 0 || operstart < 0) || versionstart < 0)
                        {
                            continue;
                        }
                        // Each -6 cuts off the label's own length plus the field separator, so for
                        // example the Type value ends one character before "Obj=". This assumes
                        // the fields appear in the order shown in the sample line above.
                        string timestr = str.Substring(timestart + 5, typestart - timestart - 6);
                        // For "Type=0 Obj=", objstart is typestart + 7, so the length is 7 - 6 = 1
                        // and the value is "0".
                        string typestr = str.Substring(typestart + 5, objstart - typestart - 6);
                        // Values are not trimmed: with the sample's two spaces before "Message=",
                        // the Obj value keeps one leading and one trailing space.
                        string objstr = str.Substring(objstart + 4, messagestart - objstart - 5);

                        string messagestr = str.Substring(messagestart + 8, fromstart - messagestart - 9);
                        string fromstr = str.Substring(fromstart + 5, operstart - fromstart - 6);
                        string operstr = str.Substring(operstart + 5, versionstart - operstart - 6);
                        // Version takes the rest of the line and may be empty.
                        string versionstr = str.Substring(versionstart + 8, str.Length - versionstart - 8);
                        // These raw strings are compared as they are with stored entries in
                        // HandleLostLogger's duplicate check.
                        list.Add(new string[] { timestr, typestr, objstr, messagestr, fromstr, operstr ,versionstr});
                    }
                }

            }


            // The reader is closed before the stream it wraps.
            sr.Close();
            fs.Close();

            return list;
        }

        /// <summary>
        /// Copies a method record into an existing row by column name, so every named column must
        /// exist in the table passed in.
        /// </summary>
        private static void ConvertProjectMethodTB(ProjectMethodData data, DataRow row)
        {
            row["project_id"] = data.ProjectId;
            row["type"] = data.Type;
            row["method_group_id"] = data.MethodGroupId;
            row["filepath"] = data.FilePath;
            row["filename"] = data.FileName;
            // Leaving updatetime unset keeps the column at DBNull instead of writing a null.
            if (data.UpdateTime.HasValue)
                row["updatetime"] = data.UpdateTime;
            row["status"] = data.Status;
        }

        /// <summary>
        /// Builds an empty USER table whose three columns default to string type; because id is the
        /// primary key, adding a duplicate id throws.
        /// </summary>
        public static DataTable GetTBUser()
        {
            DataTable table = new DataTable("USER");
            table.Columns.AddRange(new DataColumn[] { new DataColumn("id"),new DataColumn("username"), new DataColumn("password") });
            table.PrimaryKey = new DataColumn[]{ table.Columns["id"]};
            return table;
        }

        /// <summary>
        /// Logs each distinct project id that appears in the method table but not in the audit
        /// table.
        /// </summary>
        private static void LogProjectIdsWithoutAudit()
        {
            TableXmlService crservice = new TableXmlService();
            DataTable ptable = crservice.GetTBProjectMethod(true);
            DataTable pdtable = crservice.GetTBProjectAudit(true);
            // Field<string> reads project_id from every row, and Distinct removes repeats before
            // the comparison.
            var x = ptable.AsEnumerable().Select(po => po.Field<string>("project_id"));
            List<string> cx = x.ToList();
            List<string> cxlist = cx.Distinct().ToList();

            var y = pdtable.AsEnumerable().Select(p => p.Field<string>("project_id"));
            List<string> cy = y.ToList();
            List<string> cylist = cy.Distinct().ToList();
            
            foreach (var item in cxlist)
            {
                // The inner loop is a linear search, so the cost grows with the product of the two
                // distinct-id counts.
                int found = 0;
                foreach (var itemy in cylist)
                {
                    if (item == itemy)
                    {
                        found = 1;
                        break;
                    }
                }

                if(found==0)
                    log.Debug(item);
            }
        }
        /// <summary>
        /// Runs one fixed update through SqlHelper with an empty parameter array and ignores the
        /// result.
        /// </summary>
        private static void TestDB()
        {
            SqlHelper helper = new SqlHelper();
            helper.ExecuteNonQuery("update [USER] set username = '里斯三' where id='0'", new SqlParameter[]{});
            
        }
    }
}
