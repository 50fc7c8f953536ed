using System;

using SzIDataService.Data;

namespace SzIDataService.Data {
    public class ProjectData {
        public ProjectData() { }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目组
        /// </summary>
        public ProjectGroupData Group { get; set; }

        /// <summary>
        /// 项目名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 项目状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 项目描述
        /// </summary>
        public string Descrip { get; set; }

        /// <summary>
        /// 项目创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 项目创建者
        /// </summary>
        public UserData User { get; set; }

        /// <summary>
        /// IsAudit, IsAuditComment and AuditItems hold the project's audit settings.
        /// PublicRoleDatas lists per-user roles, which apply when IsPublic is set.
        /// </summary>
        public bool IsAudit { get; set; }

        public bool IsAuditComment { get; set; }

        public string[] AuditItems { get; set; }

        public bool IsPublic { get; set; }

        public ProjectPublicRoleData[] PublicRoleDatas { get; set; }
    }

    /// <summary>
    /// 项目组数据
    /// </summary>
    public class ProjectGroupData {

        public ProjectGroupData() {
        }

        /// <summary>
        /// userId is accepted but not stored. Id and CreateTime are left unset.
        /// </summary>
        public ProjectGroupData(string parentId, string name, string descrip, string userId) {
            ParentId = parentId;
            Name = name;
            Descrip = descrip;
        }

        /// <summary>
        /// 项目组ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目组父ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 项目组名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 项目组描述
        /// </summary>
        public string Descrip { get; set; }

        /// <summary>
        /// 项目组创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 子项目组, 项目个数
        /// </summary>
        public int ChildCount { get; set; }
    }

    /// <summary>
    /// 项目操作记录
    /// </summary>
    public class ProjectOperateData {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OpeTime { get; set; }

        public ProjectOperateData() { }


    }

    /// <summary>
    /// 项目审计记录
    /// </summary>
    public class ProjectAuditData {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// 顺序ID
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Item { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OpeTime { get; set; }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 对象名称
        /// </summary>
        public string ObjName { get; set; }

        /// <summary>
        /// 对象编号名称
        /// </summary>
        public string ObjId { get; set; }

        public ProjectAuditData() { }


    }

    /// <summary>
    /// 项目方法数据
    /// </summary>
    public class ProjectMethodData {
        public ProjectMethodData() { }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 方法组ID
        /// </summary>
        public string MethodGroupId { get; set; }

        /// <summary>
        /// 分析结果路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 分析结果名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }

    /// <summary>
    /// 项目方法组数据
    /// </summary>
    public class ProjectMethodGroupData {
        public ProjectMethodGroupData() { }

        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// 项目类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 分组路径
        /// </summary>
        public string GroupPath { get; set; }
    }

    public class ProjectPublicRoleData {

        public ProjectPublicRoleData() { }

        /// <summary>
        /// Roles is kept as a single string; its format is set by whoever builds it.
        /// </summary>
        public ProjectPublicRoleData(string id, string projectId, string userId, string roles) {
            Id = id;
            ProjectId = projectId;
            UserId = userId;
            Roles = roles;
        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 角色
        /// </summary>
        public string Roles { get; set; }
    }
}
