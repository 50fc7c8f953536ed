/*
 * User accounts, roles and saved logins, with permission ids as strings: a role's Auth is a
 * comma-separated list of ids, or "-1" for all.
 */
using System;
using System.Linq;

namespace CyroDor
{
    public class WinUser
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Valid { get; set; }
        public DateTime CreateTime { get; set; }
        public string Creator { get; set; }
        public WinUserRole Role { get; set; }
        public string Comment { get; set; }
        public string Signature { get; set; }

        public WinUser()
        {
        }
    }

    public class WinUserRole
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Valid { get; set; }
        public string Auth { get; set; }
        public  DateTime CreateTime { get; set; }
        public  string Creator { get; set; }
        public  string Comment { get; set; }

        /// <summary>
        /// An invalid role has no permission. Otherwise "-1" grants everything, and any other
        /// authId must equal one list entry exactly, so Auth "0,3_1" grants "3_1" but not "3". Auth
        /// must be non-null when Valid is true and Auth isn't "-1", because Split runs on it.
        /// </summary>
        public bool HasAuth(string authId)
        {
            return Valid && (Auth == "-1" || Auth.Split(',').Contains(authId));
        }
    }

    public class WinUserLoginSet
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public DateTime LastLoginTime { get; set; }
    }

    public class WinUserRoleAuth
    {
        public static string UserManage = "0";
        public static string ProjectManage = "1";
        public static string ConfigManage = "2";
        public static string InstruManage = "3";
        public static string Chrom = "4";
        public static string Calib = "5";
        /// <summary>
        /// Sub-permission ids extend the parent id with an underscore and a number, so
        /// InstruManage_EditICFile is "3_1"; HasAuth treats it as a separate id.
        /// </summary>
        public static string InstruManage_DelFile = InstruManage + "_0";
        public static string InstruManage_EditICFile = InstruManage + "_1";
        public static string InstruManage_EditSSFile = InstruManage + "_2";
        public static string Chrom_DelFile = Chrom + "_0";
        public static string Calib_DelFile = Calib + "_0"; 
    }    
}
