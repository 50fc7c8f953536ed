/*
 * Declares the user-account contract: login, reading and updating users and roles, saved login
 * entries, creating users and roles with checks, and message logging. Through IWinManage it also
 * carries the current User and a ManageName.
 */
using System.Collections.Generic;
using CyroDor.Win;

namespace CyroDor
{
    public interface IWinUserManage : IWinManage
    {
        WinUser Login(string userName, string password);
        List<WinUser> GetUserList();
        List<WinUserRole> GetRoleList();
        WinUser GetUser(string id);
        WinUserRole GetRole(string id);
        string[] GetUserNamesByIds(string[] p);
        void UpdateUser(WinUser user);
        void UpdateRole(WinUserRole userRole);
        void UpdateUserList(List<WinUser> list);
        void UpdateRoleList(List<WinUserRole> list);
        void DeleteRoleList(List<WinUserRole> list);
        void DeleteUserList(List<WinUser> UserList);
        List<WinUserLoginSet> GetLoginSets();
        void UpdateLoginSet(WinUser userInfo, bool remember);
        void DeleteLoginSet(string userName);
        /// <summary>
        /// UserNameUnique and CheckPwd return nothing, so a caller can learn of a failed check only
        /// through an exception or another side effect.
        /// </summary>
        void UserNameUnique(string username);
        void NewUser(string username, string password, WinUserRole role, bool valid, string comment, string creator);
        void NewRole(string name, string auth, bool valid, string comment, string creator);
        void CheckPwd(string password);
        void AddMsgLog(WinMsgLog winMsgLog);
    }
}
