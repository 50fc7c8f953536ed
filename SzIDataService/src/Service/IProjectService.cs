/*
 * Declares project storage, arranged as nested groups that hold projects, each project holding
 * method groups, method files, an operation log and an audit trail. Status updates, edits,
 * deletes, backups and loads of projects take an oper string alongside the data. Lookups come in
 * pairs: by id, or by a parent key plus a name or path.
 */
using System.Collections.Generic;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface IProjectService {
        #region //项目组
        string InsertProjectGroup(ProjectGroupData group);
        /// <summary>
        /// Groups nest by parentId, and QueryProjectGroupsCount counts the children of one parent.
        /// </summary>
        List<ProjectGroupData> QueryProjectGroups(string parentId);
        ProjectGroupData QueryProjectGroup(string id);
        ProjectGroupData QueryProjectGroup(string parentId, string name);
        void UpdateProjectGroup(ProjectGroupData group);
        void DeleteProjectGroup(string id);
        int QueryProjectGroupsCount(string parentId);
        #endregion
        #region //项目
        List<ProjectData> QueryProjects(string groupId, string userId);
        /// <summary>
        /// Projects in a group can be listed by owning user or by a public user id, and
        /// QueryProjectPublicRoleData gives one user's public role in one project.
        /// </summary>
        List<ProjectData> QueryProjectsByPublicUser(string groupId, string publicUserId);
        ProjectData QueryProject(string projectId);
        ProjectData QueryProject(string groupId, string name);
        int QueryProjectsCountByCreator(string creatorId);
        int QueryProjectsCount(string groupId);
        ProjectData InsertProject(ProjectData projectData);
        void UpdateProjectsStatus(string[] ids, string status, string comment, string oper);
        void UpdateProject(ProjectData projectData, string oper);
        void DeleteProjects(string[] ids, string comment, string oper);
        void BackupProjects(string fileFullName, string[] projectIds, string oper);
        /// <summary>
        /// QueryLoadProjects reads the projects stored in a backup file, and LoadProjects takes a
        /// file name together with a project list, such as the one QueryLoadProjects returned.
        /// </summary>
        List<ProjectData> QueryLoadProjects(string fileFullName);
        void LoadProjects(string fileFullName, List<ProjectData> list, string oper);
        #endregion  
        #region //项目公共角色
        ProjectPublicRoleData QueryProjectPublicRoleData(string projectId, string userId);
        #endregion
        #region //项目日志
        void InsertProjectOperate(string projectId, string content, string comment, string creator);
        List<ProjectOperateData> QueryProjectOperates(string projectId);
        #endregion

        #region //项目方法组
        ProjectMethodGroupData InsertProjectMethodGroupData(string projectId, string type, string groupPath);
        /// <summary>
        /// Method groups are addressed either by their own id or by project, type and a groupPath
        /// string, and QueryNextProjectMethodGroupDatas takes the same three keys.
        /// </summary>
        List<ProjectMethodGroupData> QueryNextProjectMethodGroupDatas(string projectId, string type, string groupPath);
        ProjectMethodGroupData QueryProjectMethodGroupData(string methodGroupId);
        ProjectMethodGroupData QueryProjectMethodGroupData(string projectId, string type, string groupPath);
        void UpdateProjectMethodGroupPath(string methodGroupId, string groupPath);
        void DeleteProjectMethodGroup(string methodGroupId);
        #endregion
        #region //项目方法数据
        /// <summary>
        /// Method files are keyed by project, type, method group and file name without extension,
        /// or found by full file path and a valid flag.
        /// </summary>
        ProjectMethodData InsertProjectMethodData(string projectId, string type, string methodGroupId, string fileWithoutExt);
        List<ProjectMethodData> QueryProjectMethodDatas(string projectId, string type, string methodGroupId);
        List<ProjectMethodData> QueryProjectMethodDatas(string projectId, string type);
        ProjectMethodData QueryProjectMethodData(string projectId, string type, string methodGroupId, string fileNameWithoutExt);
        ProjectMethodData QueryProjectMethodData(string filePath, bool valid);
        void DeleteProjectMethodDatas(bool delete, string dir, List<ProjectMethodData> methods);
        void DeleteProjectMethodDatasByMethodGroupId(string methodGroupId);
        void UpdateProjectMethodData(ProjectMethodData projectMethodData);
        void SaveProjectMethodData(ProjectMethodData oldData, string newFilePath);
        #endregion

        #region //项目审计
        /// <summary>
        /// Each audit entry records an integer item, content, comment, creator and version,
        /// together with two file paths.
        /// </summary>
        void InsertProjectAudit(string projectId, int item, string content, string comment, string creator, string version
            , string rFilePath, string filePath);
        List<ProjectAuditData> QueryProjectAudits(string projectId);
        #endregion
    }
}
