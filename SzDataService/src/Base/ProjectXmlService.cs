/*
 * Stores project groups, projects, public roles, the operation log, method groups, method records
 * and the audit trail as table files through TableXmlService. Every public method reads fresh
 * tables with GetTB...(true), changes rows in memory and writes each changed table back whole
 * through Write. A multi-table operation therefore saves its tables one after another. Rows are
 * matched by string comparison through Rows and Str rather than by primary key. Method records are
 * never removed: deletion and replacement switch their status to INVALID so old files stay
 * reachable by filepath. Backup copies the six project tables, filtered to the chosen ids, into
 * one DataSet file, and restore replaces those ids' rows table by table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

namespace SzDataService.Base
{
    /// <summary>
    /// 项目组、项目、项目方法、审计追踪(表文件)
    /// </summary>
    public class ProjectXmlService : IProjectService
    {
        /// <summary>
        /// Tables are not kept: each method fetches its own copies through this service, so a table
        /// read in one call is never seen by another.
        /// </summary>
        protected TableXmlService tbService = new TableXmlService();

        // Method record status: deleted or replaced records stay as invalid, so audits can reopen their files.
        private const string VALID = "0";
        private const string INVALID = "1";

        #region //项目组
        public string InsertProjectGroup(ProjectGroupData group)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            // The caller gets back the GUID that becomes the new group's id. Columns are id,
            // parent_id, name, descrip, createtime.
            string id = NewId();
            table.Rows.Add(id, group.ParentId, group.Name, group.Descrip, DateTime.Now);
            Write(table);
            return id;
        }

        public List<ProjectGroupData> QueryProjectGroups(string parentId)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            // Rows treats a null parentId as matching rows whose parent_id is empty, so null lists
            // the top-level groups. Each result also counts its children by scanning the same
            // table again.
            return Rows(table, "parent_id", parentId).Select(r => ConvertToGroupData(r, table)).ToList();
        }

        public ProjectGroupData QueryProjectGroup(string id)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            return ConvertToGroupData(Rows(table, "id", id).FirstOrDefault(), table);
        }

        public ProjectGroupData QueryProjectGroup(string parentId, string name)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            // When several groups under one parent share a name, the first in table order is
            // returned.
            return ConvertToGroupData(Rows(table, "parent_id", parentId).Find(r => Str(r, "name") == name), table);
        }

        public void UpdateProjectGroup(ProjectGroupData group)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            // createtime is left as it was; only the three editable columns change.
            foreach (DataRow row in Rows(table, "id", group.Id))
            {
                row["parent_id"] = group.ParentId;
                row["name"] = group.Name;
                row["descrip"] = group.Descrip;
            }
            Write(table);
        }

        public void DeleteProjectGroup(string id)
        {
            DataTable table = tbService.GetTBProjectGroup(true);
            // Only the group row goes; its child groups and the projects pointing at it are left
            // unchanged.
            Remove(Rows(table, "id", id));
            Write(table);
        }

        public int QueryProjectGroupsCount(string parentId)
        {
            return Rows(tbService.GetTBProjectGroup(true), "parent_id", parentId).Count;
        }
        #endregion

        #region //项目
        /// <summary>
        /// groupId或userId为null表示全部
        /// </summary>
        public List<ProjectData> QueryProjects(string groupId, string userId)
        {
            // Here a null argument turns that filter off, whereas in Rows a null matches empty
            // values.
            return QueryProjects(r => (groupId == null || Str(r, "group_id") == groupId) && (userId == null || Str(r, "creator_id") == userId));
        }

        /// <summary>
        /// 公开的项目和对该用户公开的项目
        /// </summary>
        public List<ProjectData> QueryProjectsByPublicUser(string groupId, string publicUserId)
        {
            List<DataRow> roles = Rows(tbService.GetTBProjectPublicRole(true), "user_id", publicUserId);
            // A project qualifies if its ispublic is true or the user has a public-role row for
            // it. ispublic must hold a bool in every row because of the cast.
            return QueryProjects(r => (groupId == null || Str(r, "group_id") == groupId)
                && ((bool)r["ispublic"] || roles.Exists(u => Str(u, "project_id") == Str(r, "id"))));
        }

        public ProjectData QueryProject(string projectId)
        {
            return QueryProjects(r => Str(r, "id") == projectId).FirstOrDefault();
        }

        public ProjectData QueryProject(string groupId, string name)
        {
            return QueryProjects(r => Str(r, "group_id") == groupId && Str(r, "name") == name).FirstOrDefault();
        }

        public List<ProjectData> QueryProjectsByName(string name)
        {
            return QueryProjects(r => Str(r, "name") == name);
        }

        public int QueryProjectsCountByCreator(string creatorId)
        {
            return Rows(tbService.GetTBProject(true), "creator_id", creatorId).Count;
        }

        public int QueryProjectsCount(string groupId)
        {
            return Rows(tbService.GetTBProject(true), "group_id", groupId).Count;
        }

        public ProjectData InsertProject(ProjectData projectData)
        {
            DataTable table = tbService.GetTBProject(true);
            string id = NewId();
            // The new row gets a fresh id and createtime; projectData.Id is not used.
            DataRow row = table.Rows.Add(id);
            row["createtime"] = DateTime.Now;
            ConvertToProjectRow(projectData, row);
            Write(table);
            // Roles are saved after the project table in a separate write. The project is then
            // read back, so Group, User and roles come from the tables.
            WritePublicRoles(id, projectData.PublicRoleDatas);
            return QueryProject(id);
        }

        public void UpdateProjectsStatus(string[] ids, string status, string comment, string oper)
        {
            DataTable table = tbService.GetTBProject(true);
            foreach (string id in ids)
                foreach (DataRow row in Rows(table, "id", id))
                    row["status"] = status;
            // The table is saved before the status word is looked up: status "2" picks the third
            // word. A status outside "0" to "3", or a non-numeric one, throws with the new status
            // already saved.
            Write(table);

            // Operation words as offered by the operate dialog, by status code
            string content = Lang.PS(new string[] { "开始", "暂停", "放弃", "完成" }[int.Parse(status)]);
            // One operation row per id, each written on its own.
            foreach (string id in ids)
                InsertProjectOperate(id, content, comment, oper);
        }

        public void UpdateProject(ProjectData projectData, string oper)
        {
            DataTable table = tbService.GetTBProject(true);
            // id and createtime are kept. All public roles of the project are then replaced with
            // PublicRoleDatas.
            foreach (DataRow row in Rows(table, "id", projectData.Id))
                ConvertToProjectRow(projectData, row);
            Write(table);
            WritePublicRoles(projectData.Id, projectData.PublicRoleDatas);
        }

        /// <summary>
        /// 删除项目及其公共角色、方法组；方法记录置为无效，操作记录和审计保留
        /// </summary>
        public void DeleteProjects(string[] ids, string comment, string oper)
        {
            // Project rows, public roles and method groups are removed outright; operation and
            // audit rows stay.
            foreach (DataTable table in new DataTable[] { tbService.GetTBProject(true), tbService.GetTBProjectPublicRole(true), tbService.GetTBProjectMethodGroup(true) })
            {
                // ToList collects the matches before Remove, because removing rows while
                // enumerating table.Rows would break the enumeration. KeyColumn gives "id" for
                // PROJECT and "project_id" for the other two.
                Remove(table.Rows.Cast<DataRow>().Where(r => ids.Contains(Str(r, KeyColumn(table)))).ToList());
                Write(table);
            }
            DataTable methods = tbService.GetTBProjectMethod(true);
            // Method rows are kept and only switched to INVALID, so their files can still be found
            // by filepath.
            SetInvalid(methods.Rows.Cast<DataRow>().Where(r => ids.Contains(Str(r, "project_id"))));
            Write(methods);

            foreach (string id in ids)
                InsertProjectOperate(id, Lang.PS("删除"), comment, oper);
        }

        /// <summary>
        /// 备份所选项目的各表记录到一个DataSet文件
        /// </summary>
        public void BackupProjects(string fileFullName, string[] projectIds, string oper)
        {
            DataSet ds = new DataSet("PROJECT_BACKUP");
            foreach (DataTable table in GetProjectTables())
            {
                // These are fresh copies from GetProjectTables that are never written back.
                // Dropping unselected rows here changes only the backup, not the stored tables.
                Remove(table.Rows.Cast<DataRow>().Where(r => !projectIds.Contains(Str(r, KeyColumn(table)))).ToList());
                ds.Tables.Add(table);
            }
            // Each table keeps its own name in the DataSet; QueryLoadProjects and LoadProjects
            // look tables up by those names.
            new SetXmlService().WriteSet(ds, fileFullName, true);
        }

        /// <summary>
        /// 备份文件中的项目(创建者、项目组取当前库中的，不存在时为null)
        /// </summary>
        public List<ProjectData> QueryLoadProjects(string fileFullName)
        {
            DataSet ds = new SetXmlService().ReadXML(new DataSet(), fileFullName, true);
            // The backup file must contain the PROJECT and PROJECT_PUBLIC_ROLE tables for this
            // lookup.
            return ConvertToProjectDatas(ds.Tables["PROJECT"].Rows.Cast<DataRow>(), ds.Tables["PROJECT_PUBLIC_ROLE"]);
        }

        /// <summary>
        /// 用备份文件中的记录替换所选项目的记录
        /// </summary>
        public void LoadProjects(string fileFullName, List<ProjectData> list, string oper)
        {
            DataSet ds = new SetXmlService().ReadXML(new DataSet(), fileFullName, true);
            List<string> ids = list.Select(p => p.Id).ToList();
            // For each of the six tables, the current rows of the chosen ids are removed and the
            // file's rows for those ids imported. Example: ids {A}, table rows A1 and B1, and file
            // rows A2 and B2 give B1 and A2. A chosen project absent from the file ends with no
            // rows, and every table must exist in the file, else indexing gives null.
            foreach (DataTable table in GetProjectTables())
            {
                string key = KeyColumn(table);
                Remove(table.Rows.Cast<DataRow>().Where(r => ids.Contains(Str(r, key))).ToList());
                foreach (DataRow row in ds.Tables[table.TableName].Rows)
                    if (ids.Contains(Str(row, key)))
                        table.ImportRow(row);
                Write(table);
            }
        }
        #endregion

        #region //项目公共角色
        public ProjectPublicRoleData QueryProjectPublicRoleData(string projectId, string userId)
        {
            DataRow row = Rows(tbService.GetTBProjectPublicRole(true), "project_id", projectId).Find(r => Str(r, "user_id") == userId);
            return row == null ? null : ConvertToPublicRoleData(row);
        }
        #endregion

        #region //项目日志
        public void InsertProjectOperate(string projectId, string content, string comment, string creator)
        {
            DataTable table = tbService.GetTBProjectOperate(true);
            // Column order is id, project_id, content, operator, comment, opetime. creator goes in
            // before comment although the parameters list it last.
            table.Rows.Add(NewId(), projectId, content, creator, comment, DateTime.Now);
            Write(table);
        }

        public List<ProjectOperateData> QueryProjectOperates(string projectId)
        {
            // Results keep table order; opetime must be non-null for the cast.
            return Rows(tbService.GetTBProjectOperate(true), "project_id", projectId).Select(r => new ProjectOperateData
            {
                Id = Str(r, "id"),
                ProjectId = Str(r, "project_id"),
                Content = Str(r, "content"),
                Operator = Str(r, "operator"),
                Comment = Str(r, "comment"),
                OpeTime = (DateTime)r["opetime"]
            }).ToList();
        }
        #endregion

        #region //项目方法组
        public ProjectMethodGroupData InsertProjectMethodGroupData(string projectId, string type, string groupPath)
        {
            DataTable table = tbService.GetTBProjectMethodGroup(true);
            // Columns are id, project_id, type, grouppath; the returned object is converted from
            // the added row.
            DataRow row = table.Rows.Add(NewId(), projectId, type, groupPath);
            Write(table);
            return ConvertToMethodGroupData(row);
        }

        /// <summary>
        /// 下一层方法组：路径以"\"结尾，"A\"的下一层如"A\B\"；groupPath为null时为第一层
        /// </summary>
        public List<ProjectMethodGroupData> QueryNextProjectMethodGroupDatas(string projectId, string type, string groupPath)
        {
            // Example with groups "A\", "A\B\", "A\B\C\" and "D\": null gives "A\" and "D\". "A\"
            // gives only "A\B\", since "B\C\" still holds a backslash after trimming and "A\"
            // itself is not longer than the parent. Matching is ordinal and case-sensitive.
            string parent = groupPath ?? "";
            return QueryMethodGroups(projectId, type).FindAll(g => g.GroupPath.Length > parent.Length
                && g.GroupPath.StartsWith(parent, StringComparison.Ordinal)
                && g.GroupPath.Substring(parent.Length).TrimEnd('\\').IndexOf('\\') < 0);
        }

        public ProjectMethodGroupData QueryProjectMethodGroupData(string methodGroupId)
        {
            return Rows(tbService.GetTBProjectMethodGroup(true), "id", methodGroupId).Select(ConvertToMethodGroupData).FirstOrDefault();
        }

        public ProjectMethodGroupData QueryProjectMethodGroupData(string projectId, string type, string groupPath)
        {
            // Exact ordinal match, so "A" and "A\" are different groups.
            return QueryMethodGroups(projectId, type).Find(g => g.GroupPath == groupPath);
        }

        /// <summary>
        /// 所有项目中该类型、该路径的方法组
        /// </summary>
        public List<ProjectMethodGroupData> QueryProjectMethodGroupDatas(string type, string groupPath)
        {
            return Rows(tbService.GetTBProjectMethodGroup(true), "grouppath", groupPath).FindAll(r => Str(r, "type") == type)
                .Select(ConvertToMethodGroupData).ToList();
        }

        public void UpdateProjectMethodGroupPath(string methodGroupId, string groupPath)
        {
            DataTable table = tbService.GetTBProjectMethodGroup(true);
            // Only this group's path changes; the paths of groups beneath it are left as they are.
            foreach (DataRow row in Rows(table, "id", methodGroupId))
                row["grouppath"] = groupPath;
            Write(table);
        }

        public void DeleteProjectMethodGroup(string methodGroupId)
        {
            DataTable table = tbService.GetTBProjectMethodGroup(true);
            // The group's method records are not touched here;
            // DeleteProjectMethodDatasByMethodGroupId invalidates them separately.
            Remove(Rows(table, "id", methodGroupId));
            Write(table);
        }
        #endregion

        #region //项目方法数据
        /// <summary>
        /// 新方法记录，文件名(FilePath)为新的GUID
        /// </summary>
        public ProjectMethodData InsertProjectMethodData(string projectId, string type, string methodGroupId, string fileWithoutExt)
        {
            ProjectMethodData data = new ProjectMethodData();
            data.ProjectId = projectId;
            data.Type = type;
            data.MethodGroupId = methodGroupId;
            // The GUID in FilePath is what later updates, deletions and replacements match on;
            // FileName holds the name without extension.
            data.FilePath = NewId();
            data.FileName = fileWithoutExt;
            data.UpdateTime = DateTime.Now;
            data.Status = VALID;

            DataTable table = tbService.GetTBProjectMethod(true);
            AddMethodRow(table, data);
            Write(table);
            return data;
        }

        public List<ProjectMethodData> QueryProjectMethodDatas(string projectId, string type, string methodGroupId)
        {
            // Filtered in memory over the valid methods of that type.
            return QueryProjectMethodDatas(projectId, type).FindAll(m => m.MethodGroupId == methodGroupId);
        }

        /// <summary>
        /// 项目中该类型的有效方法
        /// </summary>
        public List<ProjectMethodData> QueryProjectMethodDatas(string projectId, string type)
        {
            // Only rows with status VALID are returned, so a record with null status never appears
            // here.
            return Rows(tbService.GetTBProjectMethod(true), "project_id", projectId)
                .FindAll(r => Str(r, "type") == type && Str(r, "status") == VALID).Select(ConvertToMethodData).ToList();
        }

        /// <summary>
        /// 所有方法记录(含无效的)
        /// </summary>
        public List<ProjectMethodData> QueryProjectMethodDatas()
        {
            return tbService.GetTBProjectMethod(true).Rows.Cast<DataRow>().Select(ConvertToMethodData).ToList();
        }

        public ProjectMethodData QueryProjectMethodData(string projectId, string type, string methodGroupId, string fileNameWithoutExt)
        {
            // When names repeat within a group, the first valid row wins.
            return QueryProjectMethodDatas(projectId, type, methodGroupId).Find(m => m.FileName == fileNameWithoutExt);
        }

        /// <summary>
        /// valid为false时查找已删除或被覆盖的记录
        /// </summary>
        public ProjectMethodData QueryProjectMethodData(string filePath, bool valid)
        {
            // The comparison flips with valid: false returns the first row for that filepath whose
            // status is anything but "0", including an empty one.
            return Rows(tbService.GetTBProjectMethod(true), "filepath", filePath).Where(r => (Str(r, "status") == VALID) == valid)
                .Select(ConvertToMethodData).FirstOrDefault();
        }

        /// <summary>
        /// 记录置为无效，文件保留在dir中，审计追踪可再打开
        /// </summary>
        public void DeleteProjectMethodDatas(bool delete, string dir, List<ProjectMethodData> methods)
        {
            DataTable table = tbService.GetTBProjectMethod(true);
            foreach (ProjectMethodData method in methods)
                SetInvalid(Rows(table, "filepath", method.FilePath));
            Write(table);
        }

        public void DeleteProjectMethodDatasByMethodGroupId(string methodGroupId)
        {
            DataTable table = tbService.GetTBProjectMethod(true);
            SetInvalid(Rows(table, "method_group_id", methodGroupId));
            Write(table);
        }

        public void UpdateProjectMethodData(ProjectMethodData projectMethodData)
        {
            DataTable table = tbService.GetTBProjectMethod(true);
            // Only valid rows change; invalidated copies keep their old group, name and time.
            foreach (DataRow row in Rows(table, "filepath", projectMethodData.FilePath).FindAll(r => Str(r, "status") == VALID))
            {
                row["method_group_id"] = projectMethodData.MethodGroupId;
                row["filename"] = projectMethodData.FileName;
                row["updatetime"] = DateTime.Now;
            }
            Write(table);
        }

        /// <summary>
        /// 原记录置为无效(保留原文件)，新文件newFilePath为有效记录
        /// </summary>
        public void SaveProjectMethodData(ProjectMethodData oldData, string newFilePath)
        {
            DataTable table = tbService.GetTBProjectMethod(true);
            // The old rows are invalidated and the replacement added in the same table copy, so
            // one write saves both. The new row copies project, type, group and name, and takes
            // only the new filepath.
            SetInvalid(Rows(table, "filepath", oldData.FilePath));

            ProjectMethodData data = new ProjectMethodData();
            data.ProjectId = oldData.ProjectId;
            data.Type = oldData.Type;
            data.MethodGroupId = oldData.MethodGroupId;
            data.FilePath = newFilePath;
            data.FileName = oldData.FileName;
            data.UpdateTime = DateTime.Now;
            data.Status = VALID;
            AddMethodRow(table, data);
            Write(table);
        }
        #endregion

        #region //项目审计
        /// <summary>
        /// rFilePath为对象名称，filePath为对象编号(文件)
        /// </summary>
        public void InsertProjectAudit(string projectId, int item, string content, string comment, string creator, string version
            , string rFilePath, string filePath)
        {
            DataTable table = tbService.GetTBProjectAudit(true);
            // orderid counts across all projects, not per project: existing 1, 2 and 5 give 6, and
            // an empty table gives 1. Every orderid must be a non-null long for the cast.
            long orderId = table.Rows.Count == 0 ? 1 : table.Rows.Cast<DataRow>().Max(r => (long)r["orderid"]) + 1;
            // Columns are id, project_id, orderid, item, content, operator, comment, opetime,
            // version, objname, objid. rFilePath goes to objname and filePath to objid.
            table.Rows.Add(NewId(), projectId, orderId, item, content, creator, comment, DateTime.Now, version, rFilePath, filePath);
            Write(table);
        }

        public List<ProjectAuditData> QueryProjectAudits(string projectId)
        {
            return ConvertToAuditDatas(Rows(tbService.GetTBProjectAudit(true), "project_id", projectId));
        }

        /// <summary>
        /// 所有项目的审计追踪
        /// </summary>
        public List<ProjectAuditData> QueryProjectAudits()
        {
            return ConvertToAuditDatas(tbService.GetTBProjectAudit(true).Rows.Cast<DataRow>());
        }
        #endregion

        #region 表行
        private static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        private static string Str(DataRow row, string column)
        {
            // DBNull and any non-string value both give null.
            return row[column] as string;
        }

        /// <summary>
        /// column值等于value的行(null匹配空值)
        /// </summary>
        private static List<DataRow> Rows(DataTable table, string column, string value)
        {
            // String == is ordinal. Str turns DBNull into null, so a null value selects rows whose
            // column is empty. The list is built eagerly so callers can remove its rows
            // afterwards.
            return table.Rows.Cast<DataRow>().Where(r => Str(r, column) == value).ToList();
        }

        private static void Remove(List<DataRow> rows)
        {
            // Each row is removed through its own Table.
            foreach (DataRow row in rows)
                row.Table.Rows.Remove(row);
        }

        private static void SetInvalid(IEnumerable<DataRow> rows)
        {
            // Rows already INVALID, or with any other status, are left unchanged.
            foreach (DataRow row in rows)
                if (Str(row, "status") == VALID)
                    row["status"] = INVALID;
        }

        private void Write(DataTable table)
        {
            tbService.WriteTB(table, tbService.DefaultDir);
        }

        /// <summary>
        /// 项目备份、还原的表
        /// </summary>
        private DataTable[] GetProjectTables()
        {
            // Six tables, each linked to a project through the column KeyColumn picks.
            return new DataTable[] { tbService.GetTBProject(true), tbService.GetTBProjectPublicRole(true), tbService.GetTBProjectOperate(true),
                tbService.GetTBProjectMethodGroup(true), tbService.GetTBProjectMethod(true), tbService.GetTBProjectAudit(true) };
        }

        /// <summary>
        /// 表中的项目ID列
        /// </summary>
        private static string KeyColumn(DataTable table)
        {
            // Every table except PROJECT links to a project through project_id.
            return table.TableName == "PROJECT" ? "id" : "project_id";
        }

        private void WritePublicRoles(string projectId, ProjectPublicRoleData[] roles)
        {
            DataTable table = tbService.GetTBProjectPublicRole(true);
            // Roles are replaced, not merged: all existing roles of the project are removed first.
            // Null roles just clears them, and a role without an Id gets a new GUID. The table is
            // written even when nothing changed.
            Remove(Rows(table, "project_id", projectId));
            if (roles != null)
                foreach (ProjectPublicRoleData role in roles)
                    table.Rows.Add(role.Id ?? NewId(), projectId, role.UserId, role.Roles);
            Write(table);
        }

        private static void AddMethodRow(DataTable table, ProjectMethodData data)
        {
            // The method table has no id column: project_id comes first, and records are told
            // apart by filepath and status.
            table.Rows.Add(data.ProjectId, data.Type, data.MethodGroupId, data.FilePath, data.FileName, data.UpdateTime, data.Status);
        }
        #endregion

        #region 类型转换
        private ProjectGroupData ConvertToGroupData(DataRow row, DataTable table)
        {
            if (row == null)
                return null;

            ProjectGroupData data = new ProjectGroupData();
            data.Id = Str(row, "id");
            data.ParentId = Str(row, "parent_id");
            data.Name = Str(row, "name");
            data.Descrip = Str(row, "descrip");
            data.CreateTime = (DateTime)row["createtime"];
            // Counts direct children only, rescanning the table for each group converted.
            data.ChildCount = Rows(table, "parent_id", data.Id).Count;
            return data;
        }

        private List<ProjectData> QueryProjects(Func<DataRow, bool> match)
        {
            // The role table is read once per query and shared by all rows.
            return ConvertToProjectDatas(tbService.GetTBProject(true).Rows.Cast<DataRow>().Where(match), tbService.GetTBProjectPublicRole(true));
        }

        /// <summary>
        /// 创建者取自USER表，项目组取自PROJECT_GROUP表
        /// </summary>
        private List<ProjectData> ConvertToProjectDatas(IEnumerable<DataRow> rows, DataTable roles)
        {
            // Users and groups are read once per conversion and reused for every row.
            DataTable users = tbService.GetTBUser(true);
            DataTable groups = tbService.GetTBProjectGroup(true);
            List<ProjectData> list = new List<ProjectData>();
            foreach (DataRow row in rows)
            {
                ProjectData data = new ProjectData();
                data.Id = Str(row, "id");
                // Group is null when group_id is empty or not found, and User stays null in the
                // same way.
                data.Group = ConvertToGroupData(Rows(groups, "id", Str(row, "group_id")).FirstOrDefault(), groups);
                data.Name = Str(row, "name");
                data.Status = Str(row, "status");
                data.Descrip = Str(row, "descrip");
                data.CreateTime = (DateTime)row["createtime"];
                DataRow user = Rows(users, "id", Str(row, "creator_id")).FirstOrDefault();
                if (user != null)
                    data.User = new UserData() { Id = Str(user, "id"), UserName = Str(user, "username") };
                // isaudit, isauditcomment and ispublic must hold bools; a null in any of them
                // makes the cast throw.
                data.IsAudit = (bool)row["isaudit"];
                data.IsAuditComment = (bool)row["isauditcomment"];
                // "1,3" becomes ["1","3"], and an empty string gives one empty item. This reverses
                // the Join in ConvertToProjectRow, so items must not contain commas.
                data.AuditItems = Str(row, "audititems") == null ? null : Str(row, "audititems").Split(',');
                data.IsPublic = (bool)row["ispublic"];
                data.PublicRoleDatas = Rows(roles, "project_id", data.Id).Select(ConvertToPublicRoleData).ToArray();
                list.Add(data);
            }
            return list;
        }

        private static void ConvertToProjectRow(ProjectData data, DataRow row)
        {
            // Group and User are stored by id only, and the other fields are copied as they are.
            // id and createtime are never written here.
            row["group_id"] = data.Group == null ? null : data.Group.Id;
            row["name"] = data.Name;
            row["status"] = data.Status;
            row["descrip"] = data.Descrip;
            row["creator_id"] = data.User == null ? null : data.User.Id;
            row["isaudit"] = data.IsAudit;
            row["isauditcomment"] = data.IsAuditComment;
            row["audititems"] = data.AuditItems == null ? null : string.Join(",", data.AuditItems);
            row["ispublic"] = data.IsPublic;
        }

        private static ProjectPublicRoleData ConvertToPublicRoleData(DataRow row)
        {
            return new ProjectPublicRoleData(Str(row, "id"), Str(row, "project_id"), Str(row, "user_id"), Str(row, "roles"));
        }

        private static ProjectMethodGroupData ConvertToMethodGroupData(DataRow row)
        {
            ProjectMethodGroupData data = new ProjectMethodGroupData();
            data.Id = Str(row, "id");
            data.ProjectId = Str(row, "project_id");
            data.Type = Str(row, "type");
            data.GroupPath = Str(row, "grouppath");
            return data;
        }

        private List<ProjectMethodGroupData> QueryMethodGroups(string projectId, string type)
        {
            return Rows(tbService.GetTBProjectMethodGroup(true), "project_id", projectId).FindAll(r => Str(r, "type") == type)
                .Select(ConvertToMethodGroupData).ToList();
        }

        private static ProjectMethodData ConvertToMethodData(DataRow row)
        {
            ProjectMethodData data = new ProjectMethodData();
            data.ProjectId = Str(row, "project_id");
            data.Type = Str(row, "type");
            data.MethodGroupId = Str(row, "method_group_id");
            data.FilePath = Str(row, "filepath");
            data.FileName = Str(row, "filename");
            // An empty updatetime leaves UpdateTime at its default value.
            if (row["updatetime"] != DBNull.Value)
                data.UpdateTime = (DateTime)row["updatetime"];
            data.Status = Str(row, "status");
            return data;
        }

        private static List<ProjectAuditData> ConvertToAuditDatas(IEnumerable<DataRow> rows)
        {
            // Sorted by orderid, so the audit list follows insertion order across projects.
            return rows.OrderBy(r => (long)r["orderid"]).Select(r => new ProjectAuditData
            {
                Id = Str(r, "id"),
                ProjectId = Str(r, "project_id"),
                OrderId = (long)r["orderid"],
                Item = (int)r["item"],
                Content = Str(r, "content"),
                Operator = Str(r, "operator"),
                Comment = Str(r, "comment"),
                OpeTime = (DateTime)r["opetime"],
                Version = Str(r, "version"),
                ObjName = Str(r, "objname"),
                ObjId = Str(r, "objid")
            }).ToList();
        }
        #endregion
    }
}
