/*
 * A project record: group, identity, visibility with public roles, audit settings with audit
 * items, creator and status. EnumWinAuditItem lists the audit items.
 */
using System;
using System.Collections.Generic;

namespace CyroDor
{
    public class WinProject
    {
        public WinProjectGroup Group { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Descrip { get; set; }
        public bool IsPublic { get; set; }
        public List<WinProjectPublicRole> PublicRoles { get; set; }
        public bool IsAudit { get; set; }
        public bool IsAuditComment { get; set; }
        /// <summary>
        /// AuditItems and PublicRoles are null on a new project until assigned.
        /// </summary>
        public EnumWinAuditItem[] AuditItems { get; set; }
        public DateTime CreateTime { get; set; }
        public WinUser Creator { get; set; }
        /// <summary>
        /// A new project's Status is None, the enum's first value, until set.
        /// </summary>
        public EnumWinProjectStatus Status { get; set; }

        public WinProject()
        {
        }
    }

    public enum EnumWinAuditItem
    {
        None, InstruOperate, ICAddDeleteUpdate, SSAddDeleteUpdate,
        MTDAddDeleteUpdate, CDFAddDeleteUpdate, ProjectUpdate
    }

    public enum EnumWinProjectStatus
    {
        None, Start, Pause, Finish, Abandon
    }
}
