/*
 * Grants one user a list of roles, Public or UpdateCdf, on one project, linked by ids; Roles is
 * null until assigned.
 */
using System.Collections.Generic;

namespace CyroDor
{
    public enum EnumWinProjectPublicRole
    {
        Public, UpdateCdf
    }

    public class WinProjectPublicRole
    {
        public string Id { get; set; }
        public string ProjectId { get; set; }
        public string UserId { get; set; }
        public List<EnumWinProjectPublicRole> Roles { get; set; }

        public WinProjectPublicRole()
        {
        }
    }
}
