/*
 * Keeps installation-qualification and GLP records in table files through TableXmlService, and
 * copies the user tables for backup. Every method reads its table fresh from the default
 * directory, edits rows in memory and writes the whole table back with WriteTB, so nothing is
 * cached between calls. The three GLP record kinds share one pattern: they are queried by control
 * id sorted by time, inserted with a generated GUID id and deleted by primary key. The control
 * table holds one row per control id and is updated in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 认证信息：程序文件IQ记录(IQ表)，GLP记录(GLP_INSTALL, GLP_MAINTAIN, GLP_PERFORM, GLP_CTRL表)，用户表备份
    /// </summary>
    public class IdentifyXmlService : IIdentifyService
    {
        protected TableXmlService service = new TableXmlService();

        #region IQ
        /// <summary>
        /// 记录程序目录下(不含子目录)的所有文件，路径为"\\"+文件名
        /// </summary>
        public void UpdateIQDatas()
        {
            // The queries pass true, but this call passes false, the same flag
            // LoggerXmlService.Delete uses to clear its log. Each run therefore rewrites the IQ
            // list from the current files only.
            DataTable table = service.GetTBIQ(false);
            // Values go in column order: name, "\"-prefixed path, file version, size, write time,
            // MD5. FileVersion is null for files without version information.
            foreach (FileInfo fi in new DirectoryInfo(SzUtil.Constant.DIR_APP).GetFiles())
                table.Rows.Add(fi.Name, "\\" + fi.Name, FileVersionInfo.GetVersionInfo(fi.FullName).FileVersion,
                    fi.Length, fi.LastWriteTime, SzUtil.Util.GetFileMD5(fi.FullName));
            service.WriteTB(table, service.DefaultDir);
        }

        public List<IQData> QueryIQDatas()
        {
            List<IQData> list = new List<IQData>();
            // A row with a missing or differently typed size or time falls back to 0 or
            // DateTime.MinValue instead of throwing.
            foreach (DataRow row in service.GetTBIQ(true).Rows)
                list.Add(new IQData
                {
                    FileName = row["filename"] as string,
                    FilePath = row["filepath"] as string,
                    Version = row["version"] as string,
                    Size = row["size"] as long? ?? 0,
                    UpdateTime = row["updatetime"] as DateTime? ?? DateTime.MinValue,
                    MD5 = row["md5"] as string
                });
            return list;
        }
        #endregion

        #region GLP
        public List<GLPInstallData> QueryGLPInstallDatas(List<string> ctrlIds)
        {
            // Only rows whose ctrl_id is in ctrlIds are returned; they are converted after
            // RowsOfCtrls has ordered them by time.
            return RowsOfCtrls(service.GetTBGLPInstall(true), ctrlIds).Select(row => new GLPInstallData
            {
                Id = row["id"] as string,
                Time = row["time"] as DateTime? ?? DateTime.MinValue,
                CtrlId = row["ctrl_id"] as string,
                Content = row["content"] as string,
                Oper = row["oper"] as string
            }).ToList();
        }

        public List<GLPMaintainData> QueryGLPMaintainDatas(List<string> ctrlIds)
        {
            return RowsOfCtrls(service.GetTBGLPMaintain(true), ctrlIds).Select(row => new GLPMaintainData
            {
                Id = row["id"] as string,
                Time = row["time"] as DateTime? ?? DateTime.MinValue,
                CtrlId = row["ctrl_id"] as string,
                Content = row["content"] as string,
                Reason = row["reason"] as string,
                Result = row["result"] as string,
                Oper = row["oper"] as string
            }).ToList();
        }

        public List<GLPPerformData> QueryGLPPerformDatas(List<string> ctrlIds)
        {
            return RowsOfCtrls(service.GetTBGLPPerform(true), ctrlIds).Select(row => new GLPPerformData
            {
                Id = row["id"] as string,
                Time = row["time"] as DateTime? ?? DateTime.MinValue,
                CtrlId = row["ctrl_id"] as string,
                Content = row["content"] as string,
                Reason = row["reason"] as string,
                Result = row["result"] as string,
                Oper = row["oper"] as string
            }).ToList();
        }

        /// <summary>
        /// id为空时生成
        /// </summary>
        public void InsertGLPInstallData(GLPInstallData data)
        {
            DataTable table = service.GetTBGLPInstall(true);
            // Only null triggers a new GUID, so an empty string id is stored as given. Columns are
            // positional: id, time, ctrl_id, content, oper.
            table.Rows.Add(data.Id ?? Guid.NewGuid().ToString(), data.Time, data.CtrlId, data.Content, data.Oper);
            service.WriteTB(table, service.DefaultDir);
        }

        public void InsertGLPMaintainData(GLPMaintainData data)
        {
            DataTable table = service.GetTBGLPMaintain(true);
            // Same positional order as the install row, with reason and result placed before oper.
            table.Rows.Add(data.Id ?? Guid.NewGuid().ToString(), data.Time, data.CtrlId, data.Content, data.Reason, data.Result, data.Oper);
            service.WriteTB(table, service.DefaultDir);
        }

        public void InsertGLPPerformData(GLPPerformData data)
        {
            DataTable table = service.GetTBGLPPerform(true);
            table.Rows.Add(data.Id ?? Guid.NewGuid().ToString(), data.Time, data.CtrlId, data.Content, data.Reason, data.Result, data.Oper);
            service.WriteTB(table, service.DefaultDir);
        }

        public void DeleteGLPInstallDatas(string[] ids)
        {
            DeleteRows(service.GetTBGLPInstall(true), ids);
        }

        public void DeleteGLPMaintainDatas(string[] ids)
        {
            DeleteRows(service.GetTBGLPMaintain(true), ids);
        }

        public void DeleteGLPPerformDatas(string[] ids)
        {
            DeleteRows(service.GetTBGLPPerform(true), ids);
        }

        /// <summary>
        /// 没有记录时返回null
        /// </summary>
        public GLPCtrlData QueryGLPCtrlData(string ctrlId)
        {
            // Find searches the primary key, so ctrl_id is the key of GLP_CTRL and there is at
            // most one row per control.
            DataRow row = service.GetTBGLPCtrl(true).Rows.Find(ctrlId);
            if (row == null)
                return null;
            return new GLPCtrlData
            {
                CtrlId = row["ctrl_id"] as string,
                Content = row["content"] as string,
                UpdateTime = row["updatetime"] as DateTime? ?? DateTime.MinValue
            };
        }

        public void UpdateGLPCtrlData(GLPCtrlData data)
        {
            DataTable table = service.GetTBGLPCtrl(true);
            DataRow row = table.Rows.Find(data.CtrlId);
            // Upsert: a missing control gets a new row holding only ctrl_id, and content and
            // updatetime are filled in below.
            if (row == null)
                row = table.Rows.Add(data.CtrlId);
            row["content"] = data.Content;
            row["updatetime"] = data.UpdateTime;
            service.WriteTB(table, service.DefaultDir);
        }

        // Rows of the given controls, oldest first.
        private static IEnumerable<DataRow> RowsOfCtrls(DataTable table, List<string> ctrlIds)
        {
            // A row with an empty time sorts first as DateTime.MinValue. Rows with equal times
            // keep their table order because OrderBy is stable.
            return table.Rows.Cast<DataRow>().Where(row => ctrlIds.Contains(row["ctrl_id"] as string))
                .OrderBy(row => row["time"] as DateTime? ?? DateTime.MinValue);
        }

        private void DeleteRows(DataTable table, string[] ids)
        {
            // Ids with no matching row are skipped, and the table is written even when nothing was
            // removed.
            foreach (string id in ids)
            {
                DataRow row = table.Rows.Find(id);
                if (row != null)
                    table.Rows.Remove(row);
            }
            service.WriteTB(table, service.DefaultDir);
        }
        #endregion

        #region 备份
        /// <summary>
        /// 复制USER和ROLE表文件到backupdir(文件名加时间)，每个表只保留最新的count个备份
        /// </summary>
        public void BackupTableUser(string backupdir, int count)
        {
            string dir = TableXmlService.FullPath(backupdir);
            // A fixed-width stamp from year down to millisecond, shared by both copies made in one
            // call.
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            foreach (string name in new string[] { "USER", "ROLE" })
            {
                string file = TableXmlService.FullPath(service.DefaultDir + name + TableXmlService.EXT_TB);
                if (!File.Exists(file))
                    continue;
                // The directory is created only when a source file exists, so a call with neither
                // USER nor ROLE present leaves backupdir untouched.
                Directory.CreateDirectory(dir);
                // Overwrite true lets a second copy in the same millisecond replace the first
                // rather than throw.
                File.Copy(file, Path.Combine(dir, name + "_" + stamp + TableXmlService.EXT_TB), true);
                // The stamp sorts by time, so the oldest copies come first.
                List<string> copies = Directory.GetFiles(dir, name + "_*" + TableXmlService.EXT_TB).ToList();
                copies.Sort();
                // Example: with count 3 and four copies, only the oldest is deleted. A count of 0
                // or less deletes every copy, including the one just made.
                while (copies.Count > count)
                {
                    File.Delete(copies[0]);
                    copies.RemoveAt(0);
                }
            }
        }
        #endregion
    }
}
