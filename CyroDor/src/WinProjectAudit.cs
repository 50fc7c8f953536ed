/*
 * One audit entry for a project: the EnumWinAuditItem it concerns, the affected object by name and
 * id, the operator and time, and its content, comment and version.
 */
using System;

namespace CyroDor
{
    public class WinProjectAudit
    {
        public string Id { get; set; }
        public WinProject Project { get; set; }
        public string Content { get; set; }
        public string Comment { get; set; }
        public string Operator { get; set; }
        public DateTime OpeTime { get; set; }
        public EnumWinAuditItem Item { get; set; }
        public string Version { get; set; }
        public string ObjName { get; set; }
        public string ObjId { get; set; }

        public WinProjectAudit()
        {
        }
    }
}
