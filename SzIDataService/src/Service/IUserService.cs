/*
 * Declares user and role storage: lookups, list-wide updates and deletes, saved login settings,
 * and a user-name uniqueness call that returns nothing.
 */
using System.Collections.Generic;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface IUserService {
        #region //User端口
        /// <summary>
        /// QueryUser is overloaded: two strings look up by user and password, one string by id.
        /// </summary>
        UserData QueryUser(string user, string pwd);
        UserData QueryUserByUserName(string userName);
        UserData QueryUser(string id);
        UserRoleData QueryRole(string id);
        List<UserData> QueryUserList();
        List<UserRoleData> QueryRoleList();
        List<LoginSetData> QueryLoginSets();
        string[] QueryUserNames(string[] ids);
        /// <summary>
        /// Users are linked to roles by role id, which both the count query and the list query
        /// take.
        /// </summary>
        int QueryUserCountByRole(string roleId);
        List<UserData> QueryUserByRole(string roleId);

        void InsertUser(UserData user);
        void InsertUserRole(UserRoleData role);
        void UpdateUser(UserData user);
        void UpdateUserRole(UserRoleData role);
        void UpdateUserList(List<UserData> list);
        void UpdateRoleList(List<UserRoleData> list);
        void UpdateLoginSet(LoginSetData data);
        void DeleteRoleList(List<UserRoleData> list);
        void DeleteUserList(List<UserData> UserList);
        void DeleteLoginSet(string userName);
        void UserNameUnique(string username);
        #endregion
    }
}
