/*
 * Connects the Windows project screens to IProjectService. It converts between the Win* view
 * objects and the service's *Data records, and writes operation logs and audit rows around most
 * changes. Project groups and projects go through short query-convert-return calls. Method folders
 * and method files also touch disk, with one storage directory per EnumWinProjectMethodType chosen
 * by GetFileDirByType. Audits go either through NewProjectAudit, which filters by the project's
 * audit settings and may ask for a comment, or through NewProjectAuditWithoutCheck, which skips
 * that filter. The constructor prepares the storage directories, and User must be set before
 * AddMsgLog or the backup and restore audits run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Windows.Forms;
using SzIDataService.Data;
using SzIDataService.Service;
using CyroDor;
using CyroDor.Win;
using System.Reflection;
using SzUtil;
using System.Diagnostics;
using SelbeRo.UserCtrls;

namespace SelbeRo.Manage
{
    /// <summary>
    /// 和项目相关的信息管理(Manage中，IWinProjectManage接口)
    /// 项目组、项目、项目操作等
    /// </summary>
    public class ProjectManage:IWinProjectManage, IWinManage
    {
        /// <summary>
        /// Service behind every query and write in this class. It is set once by the constructor
        /// and dereferenced without a null check wherever it is used.
        /// </summary>
        protected IProjectService projectService;

        #region 构造函数...
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="projectService">项目service</param>
        public ProjectManage(IProjectService projectService)
        {
            this.projectService = projectService;

            //结果目录不存在则创建
            if (!Directory.Exists(Constant.DIR_DATA))
                Directory.CreateDirectory(Constant.DIR_DATA);


            // Each folder checked here is the one GetFileDirByType returns for a method type.
            // Directory.CreateDirectory also creates missing parent folders, and it does nothing
            // for a folder that already exists.
            if (!Directory.Exists(Constant.FILE_DIR_IC))
                Directory.CreateDirectory(Constant.FILE_DIR_IC);
            if (!Directory.Exists(Constant.FILE_DIR_SS))
                Directory.CreateDirectory(Constant.FILE_DIR_SS);
            if (!Directory.Exists(Constant.FILE_DIR_CDF))
                Directory.CreateDirectory(Constant.FILE_DIR_CDF);
            if (!Directory.Exists(Constant.FILE_DIR_MTD))
                Directory.CreateDirectory(Constant.FILE_DIR_MTD);
            if (!Directory.Exists(Constant.FILE_DIR_SST))
                Directory.CreateDirectory(Constant.FILE_DIR_SST);
            if (!Directory.Exists(Constant.FILE_DIR_CAL))
                Directory.CreateDirectory(Constant.FILE_DIR_CAL);
            if (!Directory.Exists(Constant.FILE_DIR_WS))
                Directory.CreateDirectory(Constant.FILE_DIR_WS);
            // Created folders must exist before any file is copied into them. The export directory
            // is only recorded here and is not created.
            ExportMethodDir =Constant.FILE_DIR_EXPORT;
        }
        #endregion

        #region IWinProjectManage接口

        /// <summary>
        /// User.UserName is read by AddMsgLog and by the backup and restore audits, so this must be
        /// set before those run. Folder and file operations use fromManage.User instead.
        /// </summary>
        public WinUser User
        {
            get;
            set;
        }

        /// <summary>
        /// Used as the source name in log entries when this instance is passed to other methods as
        /// fromManage.
        /// </summary>
        public string ManageName
        {
            get
            {
                return Lang.PS("项目管理");
            }
        }

        #region 项目组...

        /// <summary>
        /// 项目组列表
        /// </summary>
        /// <param name="parentId">父项目组ID</param>
        public List<WinProjectGroup> GetProjectGroups(string parentId)
        {
            // Rows are converted one by one in the service's order. Each converted group carries
            // only its parent's Id, not the parent's name.
            List<ProjectGroupData> infors = projectService.QueryProjectGroups(parentId);
            List<WinProjectGroup> groups = new List<WinProjectGroup>();
            foreach (ProjectGroupData infor in infors)
                groups.Add(ConvertToProjectGroupInfor(infor));
            return groups;
        }

        /// <summary>
        /// 项目组Id-Name列表
        /// </summary>
        /// <param name="parentId">父项目组ID</param>
        /// <returns></returns>
        public KeyValuePair<string, string>[] GetProjectGroupKeyValuePairs(string parentId)
        {
            // Returns the raw Id and Name of each group with no conversion to WinProjectGroup. An
            // empty query result gives an empty array, not null.
            List<ProjectGroupData> infors = projectService.QueryProjectGroups(parentId);
            List<KeyValuePair<string, string>> kvs = new List<KeyValuePair<string, string>>();
            foreach (ProjectGroupData infor in infors)
                kvs.Add(new KeyValuePair<string, string>(infor.Id, infor.Name));
            return kvs.ToArray();
        }



        /// <summary>
        /// 项目组个数
        /// </summary>
        /// <param name="parentId">父项目组ID</param>
        public int GetProjectGroupsCount(string parentId)
        {
            return projectService.QueryProjectGroupsCount(parentId);
        }

        /// <summary>
        /// 项目组数据
        /// </summary>
        /// <param name="id">项目组ID</param>
        public WinProjectGroup GetProjectGroup(string id)
        {
            // A null id returns null without calling the service. An id the service cannot find
            // also gives null, because the converter passes null through.
            if (id == null)
                return null;
            ProjectGroupData data = projectService.QueryProjectGroup(id);
            return ConvertToProjectGroupInfor(data);
        }

        /// <summary>
        /// 项目组数据
        /// </summary>
        /// <param name="parentId">父项目组ID</param>
        /// <param name="name">项目组名称</param>
        public WinProjectGroup GetProjectGroup(string parentId, string name)
        {
            // Unlike the id overload there is no null check, so a null parentId or name goes
            // straight to the service. No match gives null.
            ProjectGroupData data = projectService.QueryProjectGroup(parentId, name);
            return ConvertToProjectGroupInfor(data);
        }


        /// <summary>
        /// 新建(继续日志)
        /// </summary>
        /// <param name="name">项目组名称</param>
        /// <param name="parentGroup">父项目组</param>
        public WinProjectGroup NewProjectGroup(string name, WinProjectGroup parentGroup)
        {
            // The group's Id is known only after the insert, which returns it. The object returned
            // is this same entity with Id filled in.
            WinProjectGroup entity = new WinProjectGroup();
            entity.Name = name;
            entity.ParentGroup = parentGroup;
            // ConvertToProjectGroupData takes ParentId from parentGroup, so a null parentGroup
            // inserts a group with a null ParentId.
            entity.Id = projectService.InsertProjectGroup(ConvertToProjectGroupData(entity));

            // A group at the root gets a path that starts with "\", for example "\Name".
            string path = (parentGroup == null ? "" : parentGroup.FullPath) + "\\" + name;
            // The log entry is written only after the insert has returned. If the insert throws,
            // nothing is logged.
            AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("新建项目组[{0}]", path)));
            return entity;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">项目组ID</param>
        public void DeleteProjectGroup(string id)
        {
            // Only the service delete runs here. No log entry or audit row is written, unlike
            // group creation.
            projectService.DeleteProjectGroup(id);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void UpdateProjectGroup(WinProjectGroup group)
        {
            // The whole group is written back, including ChildCount and the ParentId taken from
            // ParentGroup. A group object whose ParentGroup is null is saved with a null ParentId.
            ProjectGroupData data = ConvertToProjectGroupData(group);
            projectService.UpdateProjectGroup(data);
        }
        #endregion

        #region 项目...
        /// <summary>
        /// 项目列表
        /// </summary>
        /// <param name="groupId">项目组ID,null表示选择全部</param>
        /// <param name="creatorId">创建者ID</param> 
        public List<WinProject> GetProjects(string groupId, string creatorId)
        {
            // Every row goes through ConvertToProjectInfor, which parses Status with int.Parse.
            // One row with a non-numeric status makes the whole list call throw.
            List<ProjectData> datas = projectService.QueryProjects(groupId,creatorId);
            List<WinProject> infors = new List<WinProject>();
            foreach (ProjectData data in datas)
                infors.Add(ConvertToProjectInfor(data));
            return infors;
        }

        /// <summary>
        /// 项目列表(公共用户有的项目)
        /// </summary>
        /// <param name="groupId">项目组ID,null表示选择全部</param>
        /// <param name="publicUserId">公共用户ID</param> 
        public List<WinProject> GetProjectsByPublicUser(string groupId, string publicUserId)
        {
            // Same conversion as GetProjects, but the service picks projects by the public user
            // instead of the creator.
            List<ProjectData> datas = projectService.QueryProjectsByPublicUser(groupId, publicUserId);
            List<WinProject> infors = new List<WinProject>();
            foreach (ProjectData data in datas)
                infors.Add(ConvertToProjectInfor(data));
            return infors;
        }

        /// <summary>
        /// 项目数据
        /// </summary>
        /// <param name="projectId">项目ID</param>
        public WinProject GetProject(string projectId)
        {
            // A null id returns null without a service call. A missing project also returns null.
            if (projectId == null)
                return null;
            ProjectData data = projectService.QueryProject(projectId);
            return ConvertToProjectInfor(data);
        }


        /// <summary>
        /// 项目数据
        /// </summary>
        /// <param name="groupId">项目组ID</param>
        /// <param name="name">项目名称</param>
        public WinProject GetProject(string groupId, string name)
        {
            // Returns null when the service finds no project with this name under groupId.
            ProjectData data = projectService.QueryProject(groupId, name);
            return ConvertToProjectInfor(data);
        }

        /// <summary>
        /// 用户项目个数
        /// </summary>
        /// <param name="creatorId">创建者的ID</param>
        public int GetProjectsCountByCreator(string creatorId)
        {
            return projectService.QueryProjectsCountByCreator(creatorId);
        }

        /// <summary>
        /// 项目组的项目个数
        /// </summary>
        /// <param name="groupId">项目组ID</param>
        public int GetProjectsCount(string groupId)
        {
            return projectService.QueryProjectsCount(groupId);
        }

        /// <summary>
        /// 新建(继续日志)
        /// </summary>
        /// <param name="project"></param>
        public void NewProject(WinProject project)
        {
            // A name clash is allowed only with the same Id. A new project with any existing
            // same-name project in the group is rejected.
            ProjectData existPJ = projectService.QueryProject(project.Group == null ? null : project.Group.Id, project.Name);
            if (existPJ != null && existPJ.Id != project.Id)
                throw new Exception("项目名已存在,请重命名");

            // The service returns the stored record. Its Id, not project.Id, is used for the first
            // operation row and the debug line. The project object passed in is not updated with
            // that Id.
            ProjectData insertProjectData = projectService.InsertProject(ConvertToProjectData(project));
            // Every new project gets an initial operation row under the creator's user name
            // returned by the insert.
            projectService.InsertProjectOperate(insertProjectData.Id, Lang.PS("开始"), "", insertProjectData.User.UserName);

            string path = (project.Group == null ? "" : project.Group.FullPath) + "\\" + project.Name;
            // Written only after both the insert and the first operation row have succeeded, so a
            // failure there leaves no log entry.
            AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("新建项目[{0}]", path)));
            log.Debug("新建项目，项目ID=" + insertProjectData.Id);
        }


        /// <summary>
        /// 编辑(继续日志)
        /// </summary>
        /// <param name="ids">项目ID</param>
        public void UpdateProjectsStatus(string[] ids, EnumWinProjectStatus status, string comment, WinUser oper)
        {
            // Maps the status to the stored codes "0" to "3". This is the same table as
            // ConvertToProjectData and the reverse of ConvertToProjectInfor. A value with no case,
            // such as None, leaves statusStr null and passes it on as is.
            string statusStr = null;
            switch (status)
            {
                case EnumWinProjectStatus.Start:
                    statusStr = "0";
                    break;
                case EnumWinProjectStatus.Pause:
                    statusStr = "1";
                    break;
                case EnumWinProjectStatus.Abandon:
                    statusStr = "2";
                    break;
                case EnumWinProjectStatus.Finish:
                    statusStr = "3";
                    break;
            }

            // All ids go to the service in one call, with the comment and the operator's name.
            // This method writes no log entry or audit row of its own.
            projectService.UpdateProjectsStatus(ids, statusStr, comment, oper.UserName);
        }

        /// <summary>
        /// 编辑(继续日志)
        /// </summary>
        public void UpdateProject(WinProject project, WinUser oper)
        {
            // Same duplicate-name rule as NewProject. Another project with this name in the same
            // group blocks the edit, while the project's own row is accepted.
            ProjectData existPJ = projectService.QueryProject(project.Group == null ? null : project.Group.Id, project.Name);
            if (existPJ != null && existPJ.Id != project.Id)
                throw new Exception("项目名已存在,请重命名");

            // oldProject is read from the service before anything is written, so it reflects the
            // stored state. The rename check and the audit-setting comparison both rely on that.
            WinProject oldProject = GetProject(project.Id);
            // A rename is audited only when the old name is non-blank and differs from the new
            // name after trimming the old one.
            if (oldProject.Name != null && oldProject.Name.Trim() != String.Empty && oldProject.Name.Trim() != project.Name)
            {
                //记录日志
                AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("项目[{0}]编辑项目名为{1}", oldProject.Name, project.Name)));

                //审计追踪
                NewProjectAudit(project, EnumWinAuditItem.ProjectUpdate, Lang.PS("项目[{0}]编辑项目名为{1}", oldProject.Name, project.Name), "", oper, oldProject.Name, oldProject.Id);
            }

            // The audit-setting difference is recorded before the service update, with the old and
            // new project each wrapped in a one-item list.
            AddAuditAfterEditAudit(new List<WinProject>(){oldProject}, new List<WinProject>(){project}, oper);

            // The stored row is replaced last. The rename audit above is filtered by the edited
            // project's new audit settings. If its comment prompt is cancelled, the exception
            // stops the method before this update runs.
            projectService.UpdateProject(ConvertToProjectData(project), oper.UserName);
        }
        /// <summary>
        /// Compares each edited project's audit settings with its stored state. It writes one
        /// ProjectUpdate audit row and one log entry per project whose setting changed. The rows
        /// bypass the item filter, so they are recorded even when ProjectUpdate itself is not
        /// audited.
        /// </summary>
        private void AddAuditAfterEditAudit(List<WinProject> projectsBeforeEdit, List<WinProject> projectsAfterEdit, WinUser oper)
        {
            for (int j = 0; j < projectsAfterEdit.Count; j++)
            {
                WinProject projectAfterEdit = projectsAfterEdit[j];
                // Before and after are paired by Id. A project missing from the before list gives
                // null here and throws when the audit items are read.
                WinProject projectBeforeEdit = projectsBeforeEdit.Find(u => u.Id == projectAfterEdit.Id);
                // When auditing is on after the edit, only a change in the item set is recorded.
                // Switching auditing on while keeping the same items writes nothing, because the
                // before-edit list is compared whatever its IsAudit value was.
                if (projectAfterEdit.IsAudit)
                {
                    bool isChange = false;
                    // The comparison works as a set: only membership matters, not order.
                    // Reordering items alone is not counted as a change.
                    for (int i = 0; i < projectAfterEdit.AuditItems.Length; i++)
                        if (!(projectBeforeEdit.AuditItems.Contains(projectAfterEdit.AuditItems[i])))
                        {
                            isChange = true;
                            break;
                        }
                    // This pass runs only if the first found no new item, and it catches removed
                    // items. For example, before [InstruOperate, ICAddDeleteUpdate] and after
                    // [ICAddDeleteUpdate] passes the first loop and is flagged here on
                    // InstruOperate.
                    for (int i = 0; i < projectBeforeEdit.AuditItems.Length && !isChange; i++)
                        if (!(projectAfterEdit.AuditItems.Contains(projectBeforeEdit.AuditItems[i])))
                        {
                            isChange = true;
                            break;
                        }

                    if (isChange)
                    {
                        string str = "";
                        // The names follow the after-edit order, one space after each. For
                        // example, InstruOperate then ProjectUpdate gives their two display names
                        // with a space between and, once trimmed, none at the end.
                        for (int i = 0; i < projectAfterEdit.AuditItems.Length; i++)
                            str += ConvertToAuditItemStr(projectAfterEdit.AuditItems[i]) + " ";
                        // Removes the trailing space added after the last item name. An empty list
                        // stays "".
                        str = (str == string.Empty) ? str : str.Substring(0, str.Length - 1);

                        //审计追踪
                        NewProjectAuditWithoutCheck(projectAfterEdit, EnumWinAuditItem.ProjectUpdate, Lang.PS("设置{0}审计追踪", "[" + str + "]"), "", oper, null, null);

                        //日志记录
                        string pjPath = (projectAfterEdit.Group == null ? "" : projectAfterEdit.Group.FullPath) + "\\" + projectAfterEdit.Name;
                        AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("设置项目[{0}]审计追踪{1}", pjPath, "[" + str + "]")));
                    }
                }
                else
                    if (projectBeforeEdit.IsAudit)
                    {
                        //审计追踪
                        NewProjectAuditWithoutCheck(projectAfterEdit, EnumWinAuditItem.ProjectUpdate, Lang.PS("取消{0}审计追踪", ""), "", oper, null, null);

                        //日志记录
                        string pjPath = (projectAfterEdit.Group == null ? "" : projectAfterEdit.Group.FullPath) + "\\" + projectAfterEdit.Name;
                        // Turning auditing off is recorded with an empty item list in both the
                        // audit row and the log entry. No item names are listed.
                        AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("取消项目[{0}]审计追踪{1}", pjPath, "")));
                    }
            }
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="ids">项目ID</param>
        public void DeleteProjects(string[] ids, string comment, WinUser oper)
        {
            // The service deletes all ids in one call with the comment and the operator's name.
            // This class writes no log or audit rows for the delete.
            projectService.DeleteProjects(ids, comment, oper.UserName);
        }

        /// <summary>
        /// 备份项目
        /// </summary>
        public void BackupProjects(string fileFullName, List<WinProject> projects, WinUser oper)
        {
            // ids keeps the order of projects, one slot per project, and is filled in the same
            // loop that writes the audit rows.
            string[] ids = new string[projects.Count];
            for (int i = 0; i < projects.Count; i++)
            {
                ids[i] = projects[i].Id;
                string pjPath = (projects[i].Group == null ? "" : projects[i].Group.FullPath) + "\\" + projects[i].Name;
                // Audit rows are written before the backup runs and are attributed to User, not
                // oper.
                NewProjectAuditWithoutCheck(projects[i], EnumWinAuditItem.InstruOperate, Lang.PS("备份项目[{0}]到[{1}]", pjPath, fileFullName), "", User, null, null);
            }

            // The service backup runs after every audit row has been written, so an exception from
            // it still leaves those rows in place.
            projectService.BackupProjects(fileFullName,ids, oper.UserName);
        }

        #region 还原项目...
        /// <summary>
        /// 获得还原项目
        /// </summary>
        /// <returns></returns>
        public List<WinProject> GetLoadProjects(string fileFullName, WinUser oper)
        {
            // Reads the projects the service finds in fileFullName and converts them in order.
            // oper is not used here.
            List<WinProject> infors = new List<WinProject>();
            List<ProjectData> cdatas = projectService.QueryLoadProjects(fileFullName);
            foreach (ProjectData data in cdatas)
                infors.Add(ConvertToProjectInfor(data));

            return infors;
        }
        /// <summary>
        /// 还原项目(还原后更新项目)
        /// </summary>
        public void LoadProjects(string fileFullName, List<WinProject> projects, WinUser oper)
        {
            // The projects are converted before the restore, so the service receives the settings
            // held in the caller's objects, not the stored ones.
            List<ProjectData> cdatas = new List<ProjectData>();
            foreach (WinProject infor in projects)
                cdatas.Add(ConvertToProjectData(infor));
            // Restore runs first, then each project is updated through UpdateProject. This can
            // trigger name-clash errors and audit-difference entries per project.
            projectService.LoadProjects(fileFullName, cdatas, oper.UserName);

            for (int i = 0; i < projects.Count; i++)
            {
                // Each project is updated and audited before the next. An exception from
                // UpdateProject, such as a name clash or a cancelled comment prompt, stops the
                // loop, and later projects get no update and no restore audit row.
                UpdateProject(projects[i], oper);
                string pjPath = (projects[i].Group == null ? "" : projects[i].Group.FullPath) + "\\" + projects[i].Name;
                // Arguments here are source file then project path, the reverse of the backup
                // message.
                NewProjectAuditWithoutCheck(projects[i], EnumWinAuditItem.InstruOperate, Lang.PS("还原项目[{0}]到[{1}]", fileFullName, pjPath), "", User, null, null);
            }
        }
        #endregion

        #region 项目权限...

        /// <summary>
        /// 项目打开权限
        /// </summary>
        public int GetOpenRightByProjectAndUser(string projectId, string userId)
        {
            // A null project id always yields 0.
            if (projectId == null)
                return 0;
            // Only 0 and 1 can be returned: 0 by default and 1 when the single condition below
            // holds.
            int openRight = 0;
            ProjectData projectData = projectService.QueryProject(projectId);
            ProjectPublicRoleData roleData = projectService.QueryProjectPublicRoleData(projectId, userId);
            // Returns 1 only when another user's project has a role row for this user that lacks
            // "1". Contains tests the raw role string, so a value like "10" would also match "1".
            if (projectData != null && projectData.User.Id != userId && roleData != null && !roleData.Roles.Contains("1"))
                openRight = 1;

            return openRight;
        }
        #endregion 项目权限...

        #region 项目操作...
        /// <summary>
        /// 项目操作列表
        /// </summary>
        public List<WinProjectOperate> GetProjectOperates(WinProject project)
        {
            // A null project yields an empty list rather than null, so callers can iterate the
            // result directly.
            if (project == null)
                return new List<WinProjectOperate>();

            List<ProjectOperateData> infors = projectService.QueryProjectOperates(project.Id);
            List<WinProjectOperate> files = new List<WinProjectOperate>();
            foreach (ProjectOperateData infor in infors)
                files.Add(ConvertToProjectOperateInfor(infor));
            return files;
        }
        #endregion

        #region 项目审计...
        /// <summary>
        /// 项目审计列表
        /// </summary>
        public List<WinProjectAudit> GetProjectAudits(string projectId)
        {
            // The stored item numbers are mapped back to EnumWinAuditItem. A number outside 0 to 5
            // becomes None.
            List<ProjectAuditData> infors = projectService.QueryProjectAudits(projectId);
            List<WinProjectAudit> files = new List<WinProjectAudit>();
            foreach (ProjectAuditData infor in infors)
                files.Add(ConvertToProjectAuditInfor(infor));
            return files;
        }
        /// <summary>
        /// Writes one audit row for project when its settings include item, and may first ask for a
        /// comment. objName and objId name the affected folder or file. Callers pass a stored
        /// FilePath as objId for file operations.
        /// </summary>
        public void NewProjectAudit(WinProject project, EnumWinAuditItem item, string content, string comment, WinUser creator, string objName, string objId = null)
        {
            // Returns before anything else for a null project or a None item. None is what
            // GetAuditItemByType gives for method types that have no audit item.
            if (project == null || item == EnumWinAuditItem.None)
                return;

            // Audit rows are written only when the project audits this item.
            // NewProjectAuditWithoutCheck bypasses this filter and never prompts.
            if (project.IsAudit && project.AuditItems != null && project.AuditItems.Contains(item))
            {
                int type;
                // These type numbers must match ConvertToServiceAuditItem and
                // ConvertToProjectAuditInfor. Items that do not map are stored as -1.
                switch (item)
                {
                    case EnumWinAuditItem.InstruOperate:
                        type = 0;
                        break;
                    case EnumWinAuditItem.ICAddDeleteUpdate:
                        type = 1;
                        break;
                    case EnumWinAuditItem.SSAddDeleteUpdate:
                        type = 2;
                        break;
                    case EnumWinAuditItem.MTDAddDeleteUpdate:
                        type = 3;
                        break;
                    case EnumWinAuditItem.CDFAddDeleteUpdate:
                        type = 4;
                        break;
                    case EnumWinAuditItem.ProjectUpdate:
                        type = 5;
                        break;
                    default:
                        type = -1;
                        break;
                }

                // A prompt appears only when the caller passed exactly "" and the project requires
                // comments. A null comment skips the dialog.
                if (comment == string.Empty && project.IsAuditComment)
                {
                    // The dialog is built from content. On OK its Content becomes the comment that
                    // is stored and written to the debug line.
                    CommentDlg dlg = new CommentDlg(content);
                    // Cancelling the dialog throws, so the caller's whole operation is aborted and
                    // no audit row is written.
                    if (dlg.ShowDialog() != DialogResult.OK)
                        throw new Exception(Lang.PS("操作取消"));
                    else
                        comment = dlg.Content;
                }

                //审计追踪
                string auditLine = "";
                // auditLine repeats each value sent to the service, so the debug log shows the row
                // as written. A null objName or objId appears as nothing after its label, because
                // string concatenation treats null as empty.
                auditLine += "project=" + project.Id;
                auditLine += " item=" + type;
                auditLine += " content=" + content;
                auditLine += " comment=" + comment;
                // creator must be non-null, because its UserName is read here and again for the
                // insert.
                auditLine += " UserName=" + creator.UserName;
                auditLine += " Version=" + SysConfig.Version;
                auditLine += " objName=" + objName;
                auditLine += " objId=" + objId;
                log.Debug("审计追踪:" + auditLine);
                // The service receives the numeric item code, not the enum, along with
                // SysConfig.Version as the version.
                projectService.InsertProjectAudit(project.Id, type, content, comment, creator.UserName, SysConfig.Version, objName, objId);
            }
        }
        /// <summary>
        /// Lets folder and file operations audit by method type. The mapped item then decides,
        /// through the project's settings, whether a row is written at all.
        /// </summary>
        public void NewProjectAudit(WinProject project, EnumWinProjectMethodType type, string content, string comment, WinUser creator, string objName, string objId)
        {
            NewProjectAudit(project, GetAuditItemByType(type), content, comment, creator, objName, objId);
        }
        /// <summary>
        /// Used for backup, restore and audit-setting changes, which must be recorded even when the
        /// project's item list omits them.
        /// </summary>
        public void NewProjectAuditWithoutCheck(WinProject project, EnumWinAuditItem item, string content, string comment, WinUser creator, string objName, string objId)
        {
            // Only the null-project and None checks remain. IsAudit, AuditItems and IsAuditComment
            // are ignored, and a null or empty comment is stored as given, without a prompt.
            if (project == null || item == EnumWinAuditItem.None)
                return;

            // This is the same item-to-number table as in NewProjectAudit. Keep both in step.
            int type;
            switch (item)
            {
                case EnumWinAuditItem.InstruOperate:
                    type = 0;
                    break;
                case EnumWinAuditItem.ICAddDeleteUpdate:
                    type = 1;
                    break;
                case EnumWinAuditItem.SSAddDeleteUpdate:
                    type = 2;
                    break;
                case EnumWinAuditItem.MTDAddDeleteUpdate:
                    type = 3;
                    break;
                case EnumWinAuditItem.CDFAddDeleteUpdate:
                    type = 4;
                    break;
                case EnumWinAuditItem.ProjectUpdate:
                    type = 5;
                    break;
                default:
                    type = -1;
                    break;
            }

            //审计追踪
            string auditLine = "";
            auditLine += "project=" + project.Id;
            auditLine += " item=" + type;
            auditLine += " content=" + content;
            auditLine += " comment=" + comment;
            auditLine += " UserName=" + creator.UserName;
            auditLine += " Version=" + SysConfig.Version;
            auditLine += " objName=" + objName;
            auditLine += " objId=" + objId;
            log.Debug("审计追踪:" + auditLine);
            // The insert is the same as in NewProjectAudit, and the debug line before it has the
            // same layout, so both paths read alike in the log.
            projectService.InsertProjectAudit(project.Id, type, content, comment, creator.UserName, SysConfig.Version, objName, objId);
        }
        #endregion

        #region 项目方法有效文件夹，方法文件 ...
        /// <summary>
        /// 获得有效的(object只是WinProjectMethodGroup 或WinProjectMethod)
        /// </summary>
        public List<Object> GetValidProjectMethodFoldersOrFiles(WinProject project, EnumWinProjectMethodType type, string methodGroupId)
        {
            // Lists one level of a method folder tree: subfolders first, then files, in one object
            // list. Callers tell the two kinds apart with an is test.
            log.Debug("获得有效方法文件type=" + type + " methodGroupId=" + methodGroupId);
            string fileDir = GetFileDirByType(type);
            List<object> ff = new List<object>();


            //下一层目录和文件
            List<ProjectMethodGroupData> mgds = new List<ProjectMethodGroupData>();
            string groupFullPath = null;
            // A null methodGroupId means the top level. groupFullPath stays null for the subfolder
            // query, and null is passed as the group id for the file query.
            if (methodGroupId != null)
            {
                ProjectMethodGroupData methodGrp = projectService.QueryProjectMethodGroupData(methodGroupId);
                groupFullPath = methodGrp == null ? null : methodGrp.GroupPath;
            }
            // Subfolders are looked up by the parent's path, while files are looked up by the
            // group id below.
            mgds = projectService.QueryNextProjectMethodGroupDatas(project == null ? null : project.Id, type + "", groupFullPath);
            foreach (ProjectMethodGroupData mgd in mgds)
            {
                    ff.Add(ConvertToProjectMethodGroup(mgd));
            }

            // type + "" turns the enum into its name, for example IC becomes "IC".
            // ConvertToProjectMethodData writes the Type field the same way.
            List<ProjectMethodData> mds = projectService.QueryProjectMethodDatas(project == null ? null : project.Id, type + "", methodGroupId);
            foreach (ProjectMethodData md in mds)
            {
                ff.Add(ConvertToProjectMethod(md));
            }
            return ff;
        }
        #endregion

        #region 项目方法文件夹...
        /// <summary>
        /// Builds the group field by field, including Type. The path overload below does not set
        /// Type.
        /// </summary>
        public WinProjectMethodGroup GetProjectMethodGroup(string methodGroupId)
        {
            if (methodGroupId == null)
                return null;

            ProjectMethodGroupData gd = projectService.QueryProjectMethodGroupData(methodGroupId);
            if (gd == null)
                return null;

            WinProjectMethodGroup g = new WinProjectMethodGroup();
            g.Id = gd.Id;
            g.ProjectId = gd.ProjectId;
            g.GroupPath = gd.GroupPath;
            g.Type = ConvertToProjectMethodType(gd.Type);
            return g;
        }
        /// <summary>
        /// Looks up a folder by project, type and full folder path, and returns null for a blank
        /// path. GetProjectMethod(project, lFileFullName) calls this with a trailing backslash
        /// added.
        /// </summary>
        public WinProjectMethodGroup GetProjectMethodGroup(WinProject project, EnumWinProjectMethodType type, string methodGroupPath)
        {
            if (methodGroupPath == null || methodGroupPath.Trim() == String.Empty)
                return null;
            ProjectMethodGroupData gd = projectService.QueryProjectMethodGroupData(project == null ? null : project.Id, type + "", methodGroupPath);
            if (gd == null)
                return null;

            // Type is not copied here, so the result keeps the enum's default Type. The caller in
            // this class reads only its Id.
            WinProjectMethodGroup g = new WinProjectMethodGroup();
            g.Id = gd.Id;
            g.ProjectId = gd.ProjectId;
            g.GroupPath = gd.GroupPath;
            return g;
        }
        /// <summary>
        /// 获得下一层级的文件夹
        /// </summary>
        public List<WinProjectMethodGroup> GetNextProjectMethodGroup(WinProject project, EnumWinProjectMethodType type, WinProjectMethodGroup parent)
        {
            List<WinProjectMethodGroup> mgs = new List<WinProjectMethodGroup>();
            string projectId = project == null ? null : project.Id;
            // The service is queried with the parent's GroupPath, not its Id. A null parent passes
            // a null path.
            string parentId = parent == null ? null : parent.GroupPath;
            List<ProjectMethodGroupData> mgds = projectService.QueryNextProjectMethodGroupDatas(projectId, type + "", parentId);
            foreach (ProjectMethodGroupData mgd in mgds)
            {
                mgs.Add(ConvertToProjectMethodGroup(mgd));
            }
            return mgs;
        }
        public WinProjectMethodGroup NewProjectMethodGroup(WinProject project, EnumWinProjectMethodType type, string groupPath, IWinManage fromManage)
        {
            // The service creates the folder row and returns it. Its GroupPath, rather than the
            // groupPath argument, is used in the audit text and objName.
            ProjectMethodGroupData gd = projectService.InsertProjectMethodGroupData(project == null ? null : project.Id, type + "", groupPath);

            //审计追踪
            NewProjectAudit(project, type, Lang.PS("添加文件夹[{0}]", gd.GroupPath), "", fromManage.User, gd.GroupPath, null);

            //日志记录
            WinMsgLog log = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("新建项目[{0}]{1}文件夹[{2}]", project.Name, type.ToString(), type + "\\" + groupPath));
            // The log entry is attributed to fromManage's name and user. The audit prompt comes
            // after the insert, so cancelling it throws with the new folder row already in place.
            SysConfig.LoggerManage.NewMsgLog(log, fromManage.ManageName, fromManage.User.UserName);
            return ConvertToProjectMethodGroup(gd);
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public void UpdateProjectMethodGroup(WinProjectMethodGroup group, string newPath, IWinManage fromManage)
        {
            // A null group returns without querying, auditing or logging anything.
            if (group == null)
                return;

            //更新path
            ProjectMethodGroupData gd = projectService.QueryProjectMethodGroupData(group.Id);

            //新路径在原路径下，出错
            if (newPath != null && newPath != String.Empty && newPath.StartsWith(gd.GroupPath))
                throw new Exception(Lang.PS("移动出错"));

            // gd.GroupPath is the stored path before the move. The prefix check above refuses a
            // move into the folder itself or below it: from "A\" to "A\B\" throws, while "AB\"
            // does not start with "A\" and is allowed.
            WinProject project = GetProject(group.ProjectId);
            DirectoryInfo tddd = new DirectoryInfo(newPath);
            // The same text serves as both the audit content and the log message.
            string str = Lang.PS("更新文件夹[{0}]为[{1}]", group.GroupPath, newPath);

            //审计追踪
            NewProjectAudit(project, group.Type, str, "", fromManage.User, group.GroupPath, null);

            //日志记录
            WinMsgLog msgLog = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), str);
            SysConfig.LoggerManage.NewMsgLog(msgLog, fromManage.ManageName, fromManage.User.UserName);

            // The group path is updated before the children are queried, and the children are then
            // found through the old gd.GroupPath. Reordering these steps would change which rows
            // the loop sees.
            projectService.UpdateProjectMethodGroupPath(group.Id, newPath);


            //遍历下一层级的文件夹
            List<ProjectMethodGroupData> mgds = projectService.QueryNextProjectMethodGroupDatas(project.Id, group.Type + "", gd.GroupPath);
            // Only direct children are looped here. Deeper levels are moved when each child's own
            // call runs this loop with its old and new path.
            for (int i = 0; i < mgds.Count; i++)
            {
                string id = mgds[i].Id;
                string lpath = mgds[i].GroupPath;
                // Maps a child path from the old prefix onto the new one: old "A\", child "A\B\"
                // and new "C\" give "C\B\" (group paths end in "\").
                string path = newPath + lpath.Substring(lpath.IndexOf(group.GroupPath) + group.GroupPath.Length);
                log.Debug(lpath + " => " + path);

                // Each child is moved by a recursive call, which also writes its own audit and log
                // entries, so one move produces one entry per folder in the subtree.
                UpdateProjectMethodGroup(GetProjectMethodGroup(id), path, fromManage);
            }
        }

        /// <summary>
        /// Deletes depth-first. Each subfolder's audit rows, method rows, folder row and log entry
        /// are done before its parent's.
        /// </summary>
        public void DeleteProjectMethodGroup(WinProjectMethodGroup methodGroup, IWinManage fromManage)
        {
            if (methodGroup == null)
                return;

            //遍历下一层级的文件夹
            List<ProjectMethodGroupData> mgds = projectService.QueryNextProjectMethodGroupDatas(methodGroup.ProjectId, methodGroup.Type + "", methodGroup.GroupPath);
            foreach (ProjectMethodGroupData mgd in mgds)
                DeleteProjectMethodGroup(ConvertToProjectMethodGroup(mgd), fromManage);

            //遍历文件夹下的文件
            WinProject project = GetProject(methodGroup.ProjectId);
            // The files are listed before any row is deleted, so their names and stored paths are
            // still available for the audit rows.
            List<ProjectMethodData> mds = projectService.QueryProjectMethodDatas(project.Id, methodGroup.Type + "", methodGroup.Id);
            // Path.GetDirectoryName on a path ending in "\" returns the folder itself without the
            // trailing separator, for example "A\B\" gives "A\B".
            string groupPathStr = Lang.PS("删除文件夹[{0}]", Path.GetDirectoryName(methodGroup.GroupPath));

            //审计追踪
            NewProjectAudit(project, methodGroup.Type, groupPathStr, "", fromManage.User, methodGroup.GroupPath, null);
            // One audit entry is written per file, and the folder's delete text is passed as the
            // comment, so the entries can be read together.
            for (int i = 0; i < mds.Count; i++)
            {
                // Folder path plus name and type: group "A\" and file "x" of type IC give
                // "A\x.IC". The file's stored FilePath is passed as objId.
                string fileFullName = methodGroup.GroupPath + mds[i].FileName + "." + mds[i].Type;
                NewProjectAudit(project, methodGroup.Type, Lang.PS("删除文件[{0}]", mds[i].FileName + "." + mds[i].Type), groupPathStr, fromManage.User, fileFullName, mds[i].FilePath);
            }
            // Method rows are removed before the folder row, so no file row is left pointing at a
            // deleted group.
            projectService.DeleteProjectMethodDatasByMethodGroupId(methodGroup.Id);

            //删除文件夹
            projectService.DeleteProjectMethodGroup(methodGroup.Id);

            //日志记录
            WinMsgLog log = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("删除项目[{0}]{1}文件夹[{2}]", project.Name, methodGroup.Type.ToString(), methodGroup.Type + "\\" + methodGroup.GroupPath));
            // The log shows the type name and then the folder path. For example, IC with "A\"
            // gives "IC\A\".
            SysConfig.LoggerManage.NewMsgLog(log, fromManage.ManageName, fromManage.User.UserName);
        }

        /// <summary>
        /// Copies a method folder and everything below it to disk. Each file is read from its
        /// type's storage directory under its stored FilePath and written under its shown FileName.
        /// Subfolders become nested folders.
        /// </summary>
        public void ExportProjectMethodGroup(string currFolder,WinProject project,WinProjectMethodGroup group,EnumWinProjectMethodType type,string defFolderName)
        {
            // A null group means the top level. groupId then lists the top-level subfolders and
            // files.
            string groupId = group == null ? null : group.Id;
            // The target folder gets the group's last path segment, or defFolderName at the root.
            // Export recurses into subfolders below it.
            currFolder = currFolder + (group == null ? defFolderName : new DirectoryInfo(group.GroupPath).Name) + @"\";
            // currFolder must end in a backslash, because the folder name is appended directly.
            // For example, "out\" with group path "A\B\" becomes "out\B\".
            if (!Directory.Exists(currFolder))
            {
                Directory.CreateDirectory(currFolder);
            }

            // The recursion passes the same type, so every level is listed under the method type
            // the export started with.
            List<Object> ff = GetValidProjectMethodFoldersOrFiles(project, type, groupId);
            for (int i = 0; i < ff.Count; i++)
            {
                if (ff[i] is WinProjectMethod)
                {
                    WinProjectMethod infor = ff[i] as WinProjectMethod;
                    //复制文件到目标文件夹
                    string memFileDir = GetFileDirByType(infor.Type);
                    // "".ToLower() lowers only the empty string, so the extension keeps the casing
                    // of the enum name, for example ".IC".
                    string sourceFileFullName = memFileDir + infor.FilePath + "." + infor.Type + "".ToLower();

                    // The source uses FilePath and the target uses FileName, so exported files
                    // carry the names shown in the tree, not their storage names.
                    string desFileFullName = currFolder + infor.FileName + "." + infor.Type + "".ToLower();
                    // Existing files in the target folder are overwritten.
                    File.Copy(sourceFileFullName, desFileFullName, true);
                }
                else
                {
                    WinProjectMethodGroup newGroup = ff[i] as WinProjectMethodGroup;
                    // newGroup's own name is appended inside the recursive call, so currFolder is
                    // passed here unchanged.
                    ExportProjectMethodGroup(currFolder, project, newGroup, type, defFolderName);
                }
            }
        }
        #endregion

        #region 项目方法文件...
        /// <summary>
        /// Finds a file by project, type, folder id and name without extension. A blank name
        /// returns null before any query.
        /// </summary>
        public WinProjectMethod GetProjectMethod(WinProject project, EnumWinProjectMethodType type, string methodGroupId, string fileNameWithoutExt)
        {
            if (fileNameWithoutExt == null || fileNameWithoutExt.Trim() == String.Empty)
                return null;

            ProjectMethodData md = projectService.QueryProjectMethodData(project == null ? null : project.Id, type + "", methodGroupId, fileNameWithoutExt);
            if (md == null)
                return null;
            return ConvertToProjectMethod(md);
        }

        /// <summary>
        /// Resolves a relative name such as "A\x.IC". The folder part selects the group, the
        /// extension selects the type and the rest is the name. An unknown folder gives null.
        /// </summary>
        public WinProjectMethod GetProjectMethod(WinProject project, string lFileFullName)
        {
            //校验文件
            if (lFileFullName == null || lFileFullName.Trim() == String.Empty)
                return null;

            // Gives "A" for "A\x.IC" and an empty string for "x.IC". An empty result skips the
            // folder lookup and leaves groupId null.
            string dir = Path.GetDirectoryName(lFileFullName);
            // Substring(1) drops the dot. A name without an extension throws here.
            string ext = Path.GetExtension(lFileFullName).Substring(1);
            EnumWinProjectMethodType type = ConvertToProjectMethodType(ext);
            string groupId = null;
            if (dir != null && dir != String.Empty)
            {
                // Folder paths are stored with a trailing "\", so one is appended before the
                // lookup.
                if (GetProjectMethodGroup(project, type, dir + @"\") == null)
                    return null;
                else
                    groupId = GetProjectMethodGroup(project, type, dir + @"\").Id;
            }
            return GetProjectMethod(project, type, groupId, Path.GetFileNameWithoutExtension(lFileFullName));
        }

        /// <summary>
        /// 根据调用的绝对路径获得项目文件
        /// </summary>
        public WinProjectMethod GetProjectMethod(string filePath)
        {
            // The same lookup as GetInvalidProjectMethod, but with the flag set to true.
            // GetDeletedProjectMethods uses both flags together.
            if (filePath == null || filePath.Trim() == String.Empty)
                return null;

            ProjectMethodData md = projectService.QueryProjectMethodData(filePath, true);
            return ConvertToProjectMethod(md);
        }
        public WinProjectMethod GetInvalidProjectMethod(string filePath)
        {
            if (filePath == null || filePath.Trim() == String.Empty)
                return null;

            ProjectMethodData md = projectService.QueryProjectMethodData(filePath, false);
            return ConvertToProjectMethod(md);
        }
        public List<WinProjectMethod> GetValidProjectMethods(WinProject project, EnumWinProjectMethodType type)
        {
            List<WinProjectMethod> ff = new List<WinProjectMethod>();
            // This overload takes no group id. Each result still costs one folder lookup inside
            // ConvertToProjectMethod.
            List<ProjectMethodData> mds = projectService.QueryProjectMethodDatas(project == null ? null : project.Id, type + "");
            foreach (ProjectMethodData md in mds)
                ff.Add(ConvertToProjectMethod(md));
            return ff;
        }

        /// <summary>
        /// 新建
        ///  审计追踪-add
        /// </summary>
        public List<WinProjectMethod> NewProjectMethodFiles(WinProject project, EnumWinProjectMethodType type, WinProjectMethodGroup methodGroup, string[] filesWithoutExt, string comment, IWinManage fromManage)
        {
            List<WinProjectMethod> mts = new List<WinProjectMethod>();
            string projectId = project == null ? null : project.Id;

            // A null comment becomes "", so NewProjectAudit may ask for a comment on each new file
            // when the project requires one. A replaced file carries the overwrite marker as its
            // comment and is not asked.
            if (comment == null)
                comment = "";
            // Each name is fully handled, through replace, insert, log and audit, before the next.
            // A cancelled comment prompt therefore stops the loop with the earlier files already
            // added.
            foreach (string fileWithoutExt in filesWithoutExt)
            {
                //删除已存在的（删除是不产生审计日志）
                ProjectMethodData existData = projectService.QueryProjectMethodData(projectId, type + "", methodGroup == null ? null : methodGroup.Id, fileWithoutExt);

                // An existing file with the same name is replaced. The delete writes no audit
                // entry, and the overwrite is marked in the comment of the add entry.
                if (existData != null)
                    projectService.DeleteProjectMethodDatas(true, GetFileDirByType(type), new List<ProjectMethodData>() { existData });


                // The service creates the row and returns it. Its FilePath is the key later used
                // to find the stored file on disk.
                ProjectMethodData insertData = projectService.InsertProjectMethodData(projectId, type + "", methodGroup == null ? null : methodGroup.Id, fileWithoutExt);
                WinProjectMethod method = ConvertToProjectMethod(insertData);
                mts.Add(method);

                //日志记录
                WinMsgLog log = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("新建项目[{0}]{1}文件[{2}]", project.Name, type.ToString(), type + "\\" + method.FileFullName));
                SysConfig.LoggerManage.NewMsgLog(log, fromManage.ManageName, fromManage.User.UserName);

                //审计追踪
                string fileWithRelativePath = (methodGroup == null ? "" : methodGroup.GroupPath) + fileWithoutExt + "." + type;
                // The replaced file's stored path is kept as objId, so the overwritten content can
                // be traced.
                NewProjectAudit(project, type, Lang.PS("添加文件[{0}]", method.FileName + "." + method.Type), comment + (existData == null ? "" : "[" + Lang.PS("覆盖原文件") + "]"), fromManage.User, fileWithRelativePath, existData == null ? null : existData.FilePath);
            }
            return mts;
        }

        /// <summary>
        /// method must be non-null. Its row is deleted first, and the log and audit follow, so a
        /// cancelled comment prompt does not undo the delete.
        /// </summary>
        public void DeleteProjectMethod(WinProjectMethod method, IWinManage fromManage)
        {
            string fileDir = GetFileDirByType(method.Type);
            ProjectMethodData md = ConvertToProjectMethodData(method);
            projectService.DeleteProjectMethodDatas(true, fileDir, new List<ProjectMethodData>() { md });

            //日志记录
            WinProject project = GetProject(method.ProjectId);
            WinMsgLog log = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("删除项目[{0}]{1}文件[{2}]", project.Name, method.Type.ToString(), method.Type + "\\" + method.FileFullName));
            SysConfig.LoggerManage.NewMsgLog(log, fromManage.ManageName, fromManage.User.UserName);

            //审计追踪
            NewProjectAudit(project, method.Type, Lang.PS("删除文件[{0}]", method.FileName + "." + method.Type), "", fromManage.User, method.FileFullName, method.FilePath);
        }

        /// <summary>
        /// Deleted methods whose files are still on disk (kept so audits can reopen them).
        /// </summary>
        public List<WinProjectMethod> GetDeletedProjectMethods()
        {
            List<WinProjectMethod> methods = new List<WinProjectMethod>();
            foreach (EnumWinProjectMethodType type in Enum.GetValues(typeof(EnumWinProjectMethodType)))
            {
                // Directories come from GetFileDirByType. A type without one yields null,
                // Directory.Exists(null) returns false and the type is skipped.
                string fileDir = GetFileDirByType(type);
                if (!Directory.Exists(fileDir))
                    continue;
                // Files are matched by "*." plus the enum name, for example "*.IC". On Windows
                // this pattern ignores case.
                foreach (string file in Directory.GetFiles(fileDir, "*." + type))
                {
                    // The name without extension is taken as the stored FilePath. For example,
                    // "abc.IC" is looked up as "abc".
                    string filePath = Path.GetFileNameWithoutExtension(file);
                    // A file whose FilePath has a record under the true flag is skipped. Only
                    // files found under the false flag are returned, and files with no record at
                    // all are ignored.
                    if (projectService.QueryProjectMethodData(filePath, true) != null)
                        continue;
                    ProjectMethodData md = projectService.QueryProjectMethodData(filePath, false);
                    if (md != null)
                        methods.Add(ConvertToProjectMethod(md));
                }
            }
            return methods;
        }

        /// <summary>
        /// Removes the files of deleted methods for good.
        /// </summary>
        public void ClearUpProjectMethods(List<WinProjectMethod> methods, IWinManage fromManage)
        {
            // Their records are already invalid: only the files go.
            foreach (WinProjectMethod method in methods)
                File.Delete(GetFileDirByType(method.Type) + method.FilePath + "." + method.Type);

            //日志记录
            WinMsgLog log = new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("方法清理") + "[" + methods.Count + "]");
            // The log counts the methods passed in. For example, three methods give "[3]" after
            // the text, even when the list is empty or a delete above threw.
            SysConfig.LoggerManage.NewMsgLog(log, fromManage.ManageName, fromManage.User.UserName);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void UpdateProjectMethod(WinProjectMethod method, IWinManage fromManage)
        {
            if (method == null)
                return;

            WinProject project = GetProject(method.ProjectId);
            // The old record is read before the update so the audit entry can name the previous
            // file name.
            WinProjectMethod oldMethod = GetProjectMethod(method.FilePath);
            // The audit row follows the update, so a cancelled comment prompt throws with the new
            // data already saved. oldMethod must have been found for the audit text.
            projectService.UpdateProjectMethodData(ConvertToProjectMethodData(method));

            //审计追踪
            NewProjectAudit(project, method.Type, Lang.PS("更新文件为[{0}]", method.FileFullName), "", fromManage.User, oldMethod.FileFullName, null);
        }


        /// <summary>
        /// 保存
        /// </summary>
        public void SaveProjectMethod(WinProjectMethod oldMethod, string newFilePath, WinUser user)
        {
            if (oldMethod == null)
                return;

            WinProject project = GetProject(oldMethod.ProjectId);
            // The audit entry is written before saving. If the comment dialog is cancelled, the
            // save does not happen.
            NewProjectAudit(project, oldMethod.Type, Lang.PS("修改文件内容"), "", user, oldMethod.FileFullName, oldMethod.FilePath);

            projectService.SaveProjectMethodData(ConvertToProjectMethodData(oldMethod), newFilePath);
        }

        /// <summary>
        /// 
        /// FilePath
        /// </summary>
        public bool IsExistProjectMethod(WinProjectMethod method)
        {
            if (method == null)
                return false;

            // A method counts as existing only if its disk file, its database row by FilePath, the
            // file name and the folder all agree.
            if (!File.Exists(GetFileDirByType(method.Type) + method.FilePath + "." + method.Type))
                return false;

            // GetProjectMethod(filePath) queries with the true flag, so a record found only under
            // false counts as not existing.
            WinProjectMethod methodInDb = GetProjectMethod(method.FilePath);
            if (methodInDb == null || methodInDb.FileName != method.FileName)
                return false;

            // When method has a folder, that folder must still exist and match the stored record's
            // folder by Id. When it has none, the stored record must have none either.
            if (method.MethodGroup != null)
            {
                WinProjectMethodGroup group = GetProjectMethodGroup(method.MethodGroup.Id);
                if (group != null && methodInDb.MethodGroup != null && group.Id == methodInDb.MethodGroup.Id)
                    return true;
                else
                    return false;
            }
            else
            {
                if (methodInDb.MethodGroup == null)
                    return true;
                else
                    return false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddMsgLog(WinMsgLog winMsgLog)
        {
            // Every message logged this way is attributed to the current User and the manage name
            // given here.
            SysConfig.LoggerManage.NewMsgLog(winMsgLog, Lang.PS("项目管理"), User.UserName);
        }
        #endregion

        #region 目录...
        /// <summary>
        /// 配置文件目录
        /// </summary>
        public string IcFileDir
        {
            get { return Constant.FILE_DIR_IC; }
        }
        /// <summary>
        /// 序列文件目录
        /// </summary>
        public string SsFileDir
        {
            get { return Constant.FILE_DIR_SS; }
        }
        /// <summary>
        /// 处理方法文件目录
        /// </summary>
        public string MtdFileDir
        {
            get { return Constant.FILE_DIR_MTD; }
        }
        /// <summary>
        /// 谱图文件目录
        /// </summary>
        public string CdfFileDir
        {
            get { return Constant.FILE_DIR_CDF; }
        }
        /// <summary>
        /// 自动进样方法文件目录
        /// </summary>
        public string SstFileDir
        {
            get { return Constant.FILE_DIR_SST; }
        }
        /// <summary>
        /// 工作站文件目录
        /// </summary>
        public string WsFileDir
        {
            get { return Constant.FILE_DIR_WS; }
        }
        /// <summary>
        /// 标准文件目录
        /// </summary>
        public string CalFileDir
        {
            get { return Constant.FILE_DIR_CAL; }
        }

        /// <summary>
        /// 导出文件目录
        /// </summary>
        public string ExportMethodDir
        {
            get;
            set;
        }

        /// <summary>
        /// 获取1.ic/2.ss/3.mtd/4.cdf/5.sst这些文件的存储目录
        /// </summary>
        /// <param name="type">ic/ss/mtd/cdf/sst</param>
        /// <returns></returns>
        public string GetFileDirByType(EnumWinProjectMethodType type)
        {
            // Unknown types return null, and callers then concatenate a path that starts at the
            // file name alone.
            switch (type)
            {
                case EnumWinProjectMethodType.IC:
                    return IcFileDir;
                case EnumWinProjectMethodType.SS:
                    return SsFileDir;
                case EnumWinProjectMethodType.MTD:
                    return MtdFileDir;
                case EnumWinProjectMethodType.CDF:
                    return CdfFileDir;
                case EnumWinProjectMethodType.SST:
                    return SstFileDir;
                case EnumWinProjectMethodType.WS:
                    return WsFileDir;
                case EnumWinProjectMethodType.CAL:
                    return CalFileDir;
            }
            return null;
        }

        /// <summary>
        /// 项目方法类型获得审计追踪的项
        /// </summary>
        private EnumWinAuditItem GetAuditItemByType(EnumWinProjectMethodType type)
        {
            // WS, SST and CAL have no audit item, so NewProjectAudit with those types returns
            // without writing anything.
            switch (type)
            {
                case EnumWinProjectMethodType.IC:
                    return EnumWinAuditItem.ICAddDeleteUpdate;
                case EnumWinProjectMethodType.SS:
                    return EnumWinAuditItem.SSAddDeleteUpdate;
                case EnumWinProjectMethodType.MTD:
                    return EnumWinAuditItem.MTDAddDeleteUpdate;
                case EnumWinProjectMethodType.CDF:
                    return EnumWinAuditItem.CDFAddDeleteUpdate;
            }
            return EnumWinAuditItem.None;
        }
        #endregion

        #region 类型转换...
        /// <summary>
        /// Only ParentGroup's Id is carried over, as ParentId. A null input returns null.
        /// </summary>
        private ProjectGroupData ConvertToProjectGroupData(WinProjectGroup infor)
        {
            if (infor == null)
                return null;

            ProjectGroupData data = new ProjectGroupData();
            data.Id = infor.Id;
            data.Name = infor.Name;
            data.ParentId = infor.ParentGroup == null ? null : infor.ParentGroup.Id;
            data.Descrip = infor.Descrip;
            data.ChildCount = infor.ChildCount;

            return data;
        }


        /// <summary>
        /// The parent is rebuilt as a stub with only its Id set. Its Name and other fields stay
        /// unset, and a null ParentId leaves ParentGroup null.
        /// </summary>
        private WinProjectGroup ConvertToProjectGroupInfor(ProjectGroupData data)
        {
            if (data == null)
                return null;

            WinProjectGroup infor = new WinProjectGroup();
            infor.Id = data.Id;
            infor.Name = data.Name;
            if (data.ParentId != null)
            {
                infor.ParentGroup = new WinProjectGroup();
                infor.ParentGroup.Id = data.ParentId;
            }
            infor.Descrip = data.Descrip;
            infor.ChildCount = data.ChildCount;

            return infor;
        }

        /// <summary>
        /// Uses the same status table as UpdateProjectsStatus. A status with no case, such as None,
        /// is sent as null.
        /// </summary>
        private ProjectData ConvertToProjectData(WinProject infor)
        {
            if (infor == null)
                return null;

            string statusStr = null;
            switch (infor.Status)
            {
                case EnumWinProjectStatus.Start:
                    statusStr = "0";
                    break;
                case EnumWinProjectStatus.Pause:
                    statusStr = "1";
                    break;
                case EnumWinProjectStatus.Abandon:
                    statusStr = "2";
                    break;
                case EnumWinProjectStatus.Finish:
                    statusStr = "3";
                    break;
            }


            ProjectData data = new ProjectData();
            data.AuditItems = ConvertToServiceAuditItem(infor.AuditItems);
            data.CreateTime = infor.CreateTime;
            data.Descrip = infor.Descrip;
            data.Group = ConvertToProjectGroupData(infor.Group);
            data.Id = infor.Id;
            data.IsAudit = infor.IsAudit;
            data.IsAuditComment = infor.IsAuditComment;
            data.IsPublic = infor.IsPublic;
            // PublicRoleDatas starts as an empty array and is refilled only for non-public
            // projects, so public projects send no role rows.
            data.PublicRoleDatas = new ProjectPublicRoleData[0];
            data.Name = infor.Name;
            data.Status = statusStr;
            data.User = ConvertToUserData(infor.Creator);

            //私有
            if (!data.IsPublic)
            {
                // For a non-public project infor.PublicRoles must be non-null. An empty list sends
                // an empty array.
                data.PublicRoleDatas = new ProjectPublicRoleData[infor.PublicRoles.Count];
                for (int i = 0; i < infor.PublicRoles.Count; i++)
                {
                    // Roles are written as a comma list of their enum integers, for example roles
                    // [0,1] become "0,1". An empty role list gives "", which ConvertToProjectInfor
                    // cannot parse back.
                    string roleStr = infor.PublicRoles[i].Roles.Count == 0 ? "" : (int)infor.PublicRoles[i].Roles[0] + "";
                    for (int j = 1; j < infor.PublicRoles[i].Roles.Count; j++)
                        roleStr += "," + (int)infor.PublicRoles[i].Roles[j];
                    data.PublicRoleDatas[i] = new ProjectPublicRoleData(infor.PublicRoles[i].Id, infor.PublicRoles[i].ProjectId, infor.PublicRoles[i].UserId, roleStr);
                }
            }

            return data;
        }

        private WinProject ConvertToProjectInfor(ProjectData data)
        {
            if (data == null)
                return null;

            EnumWinProjectStatus status = EnumWinProjectStatus.None;
            // data.Status must hold an integer string: int.Parse throws on null or non-numeric
            // text, and any number outside 0..3 leaves the status as 无.
            switch (int.Parse(data.Status))
            {
                case 0:
                    status = EnumWinProjectStatus.Start;
                    break;
                case 1:
                    status = EnumWinProjectStatus.Pause;
                    break;
                case 2:
                    status = EnumWinProjectStatus.Abandon;
                    break;
                case 3:
                    status = EnumWinProjectStatus.Finish;
                    break;
            }

            WinProject infor = new WinProject();
            // AuditItems are parsed leniently by ConvertToWinAuditItem, while Status and the role
            // strings below are parsed with int.Parse and throw on bad text.
            infor.AuditItems = ConvertToWinAuditItem(data.AuditItems);
            infor.CreateTime = data.CreateTime;
            infor.Descrip = data.Descrip;
            infor.Group = ConvertToProjectGroupInfor(data.Group);
            infor.Id = data.Id;
            infor.IsAudit = data.IsAudit;
            infor.IsAuditComment = data.IsAuditComment;
            infor.IsPublic = data.IsPublic;
            // Starts empty, so a public project returns an empty role list rather than null.
            infor.PublicRoles = new List<WinProjectPublicRole>();
            infor.Name = data.Name;
            infor.Status = status;
            infor.Creator = ConvertToUserInfor(data.User);

            //私有
            if (!infor.IsPublic)
            {
                infor.PublicRoles = new List<WinProjectPublicRole>();
                for (int i = 0; i < data.PublicRoleDatas.Length; i++)
                {
                    // Each role string is a comma list of integers such as "0,1". An empty string
                    // splits to one empty entry, and int.Parse then throws, so a role row with no
                    // roles cannot be read back.
                    string[] roleStrs = data.PublicRoleDatas[i].Roles.Split(new char[1] { ',' });
                    List<EnumWinProjectPublicRole> roles = new List<EnumWinProjectPublicRole>();
                    for (int j = 0; j < roleStrs.Length; j++)
                    {
                        // A number other than 0 or 1 falls back to Public. For example, "0,5"
                        // yields Public twice.
                        EnumWinProjectPublicRole role = EnumWinProjectPublicRole.Public;
                        switch (int.Parse(roleStrs[j]))
                        {
                            case 0:
                                role = EnumWinProjectPublicRole.Public;
                                break;
                            case 1:
                                role = EnumWinProjectPublicRole.UpdateCdf;
                                break;
                        }
                        roles.Add(role);
                    }
                    WinProjectPublicRole winProjectPublicRole = new WinProjectPublicRole();
                    winProjectPublicRole.Id = data.PublicRoleDatas[i].Id;
                    winProjectPublicRole.ProjectId = data.PublicRoleDatas[i].ProjectId;
                    winProjectPublicRole.UserId = data.PublicRoleDatas[i].UserId;
                    winProjectPublicRole.Roles = roles;
                    infor.PublicRoles.Add(winProjectPublicRole);
                }
            }

            return infor;
        }


        public WinProjectMethod ConvertToProjectMethod(ProjectMethodData data)
        {
            if (data == null)
                return null;

            WinProjectMethod infor = new WinProjectMethod();
            infor.FileName = data.FileName;
            infor.FilePath = data.FilePath;
            // Every conversion queries the service for the folder, so a list of n files costs n
            // extra lookups.
            infor.MethodGroup = ConvertToProjectMethodGroup(projectService.QueryProjectMethodGroupData(data.MethodGroupId));
            infor.ProjectId = data.ProjectId;
            // The type string is mapped through ConvertToProjectMethodType, so "IC" as written by
            // ConvertToProjectMethodData comes back as IC.
            infor.Type = ConvertToProjectMethodType(data.Type);
            infor.UpdateTime = data.UpdateTime;
            infor.Status = data.Status;
            return infor;
        }

        private WinProjectMethodGroup ConvertToProjectMethodGroup(ProjectMethodGroupData data)
        {
            if (data == null)
                return null;

            WinProjectMethodGroup infor = new WinProjectMethodGroup();
            infor.GroupPath = data.GroupPath;
            infor.Id = data.Id;
            infor.ProjectId = data.ProjectId;
            infor.Type = ConvertToProjectMethodType(data.Type);

            return infor;
        }

        private EnumWinAuditItem[] ConvertToWinAuditItem(string[] auditItems)
        {
            // Reverses ConvertToServiceAuditItem. For example, ["0","5"] gives InstruOperate and
            // ProjectUpdate, and a null array gives an empty one.
            if (auditItems == null)
                return new EnumWinAuditItem[0];

            List<EnumWinAuditItem> rss = new List<EnumWinAuditItem>();
            for (int i = 0; i < auditItems.Length; i++)
            {
                // A non-numeric entry is swallowed by the empty catch and dropped, so a bad stored
                // item loses that one entry instead of failing the whole project.
                try
                {
                    // Empty entries are skipped before parsing, so a stored list like "" or "1,,3"
                    // still converts; unknown numbers such as 7 are dropped silently.
                    if (auditItems[i] != "")
                        switch (int.Parse(auditItems[i]))
                        {
                            case 1:
                                rss.Add(EnumWinAuditItem.ICAddDeleteUpdate);
                                break;
                            case 0:
                                rss.Add(EnumWinAuditItem.InstruOperate);
                                break;
                            case 3:
                                rss.Add(EnumWinAuditItem.MTDAddDeleteUpdate);
                                break;
                            case 2:
                                rss.Add(EnumWinAuditItem.SSAddDeleteUpdate);
                                break;
                            case 4:
                                rss.Add(EnumWinAuditItem.CDFAddDeleteUpdate);
                                break;
                            case 5:
                                rss.Add(EnumWinAuditItem.ProjectUpdate);
                                break;
                        }
                }
                catch
                {
                }
            }
            return rss.ToArray();
        }

        private string[] ConvertToServiceAuditItem(EnumWinAuditItem[] auditItems)
        {
            // Maps each item to its stored number and keeps the order. For example,
            // ICAddDeleteUpdate and ProjectUpdate give ["1","5"].
            if (auditItems == null)
                return new string[0];

            // An item with no case here leaves a null slot in the array, for example 无 is sent to
            // the service as null.
            string[] strs = new string[auditItems.Length];
            for (int i = 0; i < auditItems.Length; i++)
            {
                switch (auditItems[i])
                {
                    case EnumWinAuditItem.ICAddDeleteUpdate:
                        strs[i] = "1";
                        break;
                    case EnumWinAuditItem.InstruOperate:
                        strs[i] = "0";
                        break;
                    case EnumWinAuditItem.MTDAddDeleteUpdate:
                        strs[i] = "3";
                        break;
                    case EnumWinAuditItem.SSAddDeleteUpdate:
                        strs[i] = "2";
                        break;
                    case EnumWinAuditItem.CDFAddDeleteUpdate:
                        strs[i] = "4";
                        break;
                    case EnumWinAuditItem.ProjectUpdate:
                        strs[i] = "5";
                        break;
                }
            }
            return strs;
        }
        private WinProjectOperate ConvertToProjectOperateInfor(ProjectOperateData data)
        {
            if (data == null)
                return null;

            WinProjectOperate infor = new WinProjectOperate();
            infor.Id = data.Id;
            infor.Comment = data.Comment;
            infor.Content = data.Content;
            infor.Operator = data.Operator;
            infor.OpeTime = data.OpeTime;

            return infor;
        }


        private WinProjectAudit ConvertToProjectAuditInfor(ProjectAuditData data)
        {
            if (data == null)
                return null;

            WinProjectAudit infor = new WinProjectAudit();
            infor.Id = data.Id;
            // Reads back the same 0 to 5 table that NewProjectAudit writes. Any other number,
            // including the -1 stored for unmapped items, becomes None.
            infor.Item = data.Item == 0 ? EnumWinAuditItem.InstruOperate : (data.Item == 1 ? EnumWinAuditItem.ICAddDeleteUpdate : (data.Item == 2 ? EnumWinAuditItem.SSAddDeleteUpdate : (data.Item == 3 ? EnumWinAuditItem.MTDAddDeleteUpdate : (data.Item == 4 ? EnumWinAuditItem.CDFAddDeleteUpdate : (data.Item == 5 ? EnumWinAuditItem.ProjectUpdate : EnumWinAuditItem.None)))));
            infor.Comment = data.Comment;
            infor.Content = data.Content;
            infor.Operator = data.Operator;
            infor.OpeTime = data.OpeTime;
            infor.Version = data.Version;
            infor.ObjId = data.ObjId;
            infor.ObjName = data.ObjName;

            return infor;
        }
        /// <summary>
        /// Every user field, password and role included, is copied, so the whole user record goes
        /// with each project sent to the service.
        /// </summary>
        private UserData ConvertToUserData(WinUser infor)
        {
            if (infor == null)
                return null;

            UserData data = new UserData();
            data.Id = infor.Id;
            data.UserName = infor.UserName;
            data.Comment = infor.Comment;
            data.CreateTime = infor.CreateTime;
            data.Creator = infor.Creator;
            data.Password = infor.Password;
            data.UserRole = ConvertToUserRoleData(infor.Role);
            data.Valid = infor.Valid;
            return data;
        }
        private UserRoleData ConvertToUserRoleData(WinUserRole infor)
        {
            if (infor == null)
                return null;

            UserRoleData data = new UserRoleData();
            data.Id = infor.Id;
            data.Name = infor.Name;
            data.Auth = infor.Auth;
            data.Comment = infor.Comment;
            data.CreateTime = infor.CreateTime;
            data.Creator = infor.Creator;
            data.Valid = infor.Valid;
            return data;
        }
        private WinUser ConvertToUserInfor(UserData data)
        {
            if (data == null)
                return null;

            WinUser infor = new WinUser();
            infor.Id = data.Id;
            infor.UserName = data.UserName;
            infor.Comment = data.Comment;
            infor.CreateTime = data.CreateTime;
            infor.Creator = data.Creator;
            infor.Password = data.Password;
            infor.Role = ConvertToUserRoleInfor(data.UserRole);
            infor.Valid = data.Valid;
            return infor;
        }
        private WinUserRole ConvertToUserRoleInfor(UserRoleData data)
        {
            if (data == null)
                return null;

            WinUserRole infor = new WinUserRole();
            infor.Id = data.Id;
            infor.Name = data.Name;
            infor.Auth = data.Auth;
            infor.Comment = data.Comment;
            infor.CreateTime = data.CreateTime;
            infor.Creator = data.Creator;
            infor.Valid = data.Valid;
            return infor;
        }

        private EnumWinProjectMethodType ConvertToProjectMethodType(string type)
        {
            // This matching ignores case. Any unrecognised extension, including "ws", maps to WS.
            // A null type throws.
            return type.ToLower().Equals("ic") ? EnumWinProjectMethodType.IC
                : (type.ToLower().Equals("ss") ? EnumWinProjectMethodType.SS
                : (type.ToLower().Equals("mtd") ? EnumWinProjectMethodType.MTD
                : (type.ToLower().Equals("sst") ? EnumWinProjectMethodType.SST
                : (type.ToLower().Equals("cdf") ? EnumWinProjectMethodType.CDF
                : (type.ToLower().Equals("cal") ? EnumWinProjectMethodType.CAL
                : EnumWinProjectMethodType.WS)))));
        }

        /// <summary>
        /// Type is written as the enum name, for example IC gives "IC". This matches the type + ""
        /// strings used in this class's queries.
        /// </summary>
        public ProjectMethodData ConvertToProjectMethodData(WinProjectMethod method)
        {
            if (method == null)
                return null;

            ProjectMethodData data = new ProjectMethodData();
            data.FileName = method.FileName;
            data.FilePath = method.FilePath;
            data.MethodGroupId = method.MethodGroup == null ? null : method.MethodGroup.Id;
            data.ProjectId = method.ProjectId;
            data.Type = method.Type + "";
            data.UpdateTime = method.UpdateTime;
            data.Status = method.Status;
            return data;
        }


        public WinProjectPublicRole ConvertToProjectPublicRole(ProjectPublicRoleData data)
        {
            if (data == null)
                return null;

            WinProjectPublicRole infor = new WinProjectPublicRole();
            infor.Id = data.Id;
            infor.ProjectId = data.ProjectId;
            infor.UserId = data.UserId;

            infor.Roles = new List<EnumWinProjectPublicRole>();
            // Parsed like the role strings in ConvertToProjectInfor, except that numbers other
            // than 0 and 1 are dropped instead of becoming Public. An empty Roles string throws in
            // int.Parse.
            string[] roleStrs = data.Roles.Split(new char[1] { ',' });
            for (int j = 0; j < roleStrs.Length; j++)
            {
                switch (int.Parse(roleStrs[j]))
                {
                    case 0:
                        infor.Roles.Add(EnumWinProjectPublicRole.Public);
                        break;
                    case 1:
                        infor.Roles.Add(EnumWinProjectPublicRole.UpdateCdf);
                        break;
                }
            }

            return infor;
        }

        #endregion

        /// <summary>
        /// Names each item for the audit-setting text in AddAuditAfterEditAudit. None and any value
        /// without a case get the default text.
        /// </summary>
        private string ConvertToAuditItemStr(EnumWinAuditItem item)
        {
            string str;
            switch (item)
            {
                case EnumWinAuditItem.InstruOperate:
                    str = Lang.PS("仪器操作");
                    break;
                case EnumWinAuditItem.ICAddDeleteUpdate:
                    str = Lang.PS("配置IC");
                    break;
                case EnumWinAuditItem.SSAddDeleteUpdate:
                    str = Lang.PS("序列SS");
                    break;
                case EnumWinAuditItem.MTDAddDeleteUpdate:
                    str = Lang.PS("处理MTD");
                    break;
                case EnumWinAuditItem.CDFAddDeleteUpdate:
                    str = Lang.PS("谱图CDF");
                    break;
                case EnumWinAuditItem.ProjectUpdate:
                    str = Lang.PS("项目编辑");
                    break;
                default:
                   str = Lang.PS("无");
                    break;
            }
            return str;
        }

       /// <summary>
       /// One log4net logger shared by the class and named after ProjectManage. Several methods
       /// declare a local WinMsgLog named log, which hides this field inside those methods.
       /// </summary>
       private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
