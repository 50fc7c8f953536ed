/*
 * Serves users, roles and remembered logins from the USER, ROLE and LOGIN_SET tables through
 * TableXmlService. Every query reloads the table file, and every change loads the whole table,
 * edits rows in memory and writes the whole file back. User rows store only a role id; reads
 * resolve it against a fresh role list, and writes store the id of the attached role object.
 * Passwords are stored and compared exactly as the caller passes them.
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
    /// 用户、角色、登录设置(USER, ROLE, LOGIN_SET表)；密码按调用者编码后的值存取
    /// </summary>
    public class UserXmlService : IUserService
    {
        /// <summary>
        /// Protected so subclasses share the same table reader and writer; its shown members keep
        /// no per-instance state.
        /// </summary>
        protected TableXmlService service = new TableXmlService();

        #region 查询
        public UserData QueryUser(string user, string pwd)
        {
            // Exact string match on both fields, with the first match or null; each call also
            // reloads the role list for the result.
            return QueryUsers(u => u["username"] as string == user && u["password"] as string == pwd).FirstOrDefault();
        }

        public UserData QueryUserByUserName(string userName)
        {
            return QueryUsers(u => u["username"] as string == userName).FirstOrDefault();
        }

        /// <summary>
        /// A linear scan over all user rows rather than a keyed Find, with null when the id is
        /// absent.
        /// </summary>
        public UserData QueryUser(string id)
        {
            return QueryUsers(u => u["id"] as string == id).FirstOrDefault();
        }

        public UserRoleData QueryRole(string id)
        {
            // Returns null when no role has this id.
            return QueryRoleList().Find(u => u.Id == id);
        }

        public List<UserData> QueryUserList()
        {
            return QueryUsers(u => true);
        }

        public List<UserRoleData> QueryRoleList()
        {
            // All role rows are returned, valid or not, in file order.
            return service.GetTBRole(true).Rows.Cast<DataRow>().Select(ConvertToRoleData).ToList();
        }

        public List<LoginSetData> QueryLoginSets()
        {
            List<LoginSetData> list = new List<LoginSetData>();
            foreach (DataRow row in service.GetTBLoginSet(true).Rows)
            {
                LoginSetData data = new LoginSetData(row["username"] as string, row["password"] as string);
                // A missing time becomes DateTime.MinValue instead of null.
                data.LastLoginTime = row["lastlogintime"] as DateTime? ?? DateTime.MinValue;
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// 用户名按ids的顺序，找不到的id为null
        /// </summary>
        public string[] QueryUserNames(string[] ids)
        {
            List<UserData> users = QueryUserList();
            // Loads the users once and maps each id in order; for example ids {u1, u9} where only
            // u1 exists give {u1's name, null}.
            return ids.Select(id => users.Find(u => u.Id == id)).Select(u => u == null ? null : u.UserName).ToArray();
        }

        public int QueryUserCountByRole(string roleId)
        {
            return QueryUserByRole(roleId).Count;
        }

        public List<UserData> QueryUserByRole(string roleId)
        {
            // A row without a role_id reads as null, so passing null returns the users that have
            // no role.
            return QueryUsers(u => u["role_id"] as string == roleId);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 新建用户，id为空时生成，创建时间为当前时间
        /// </summary>
        public void InsertUser(UserData user)
        {
            DataTable table = service.GetTBUser(true);
            DataRow row = table.NewRow();
            // A null Id gets a new GUID, but only the row gets it: user.Id stays null; an Id
            // already in the table makes Rows.Add throw and nothing is written.
            row["id"] = user.Id ?? Guid.NewGuid().ToString();
            // The creation time is set here because ConvertUserTB never writes it.
            row["createtime"] = DateTime.Now;
            ConvertUserTB(user, row);
            // User name uniqueness is not checked here; UserNameUnique does that as a separate
            // call.
            table.Rows.Add(row);
            service.WriteTB(table, service.DefaultDir);
        }

        public void InsertUserRole(UserRoleData role)
        {
            DataTable table = service.GetTBRole(true);
            DataRow row = table.NewRow();
            // Same id rule as InsertUser: GUID only for a null Id, and a duplicate id throws
            // before the write.
            row["id"] = role.Id ?? Guid.NewGuid().ToString();
            row["createtime"] = DateTime.Now;
            ConvertRoleTB(role, row);
            table.Rows.Add(row);
            service.WriteTB(table, service.DefaultDir);
        }

        public void UpdateUser(UserData user)
        {
            // Single updates reuse the list path, so they share its skip-unknown rule.
            UpdateUserList(new List<UserData> { user });
        }

        public void UpdateUserRole(UserRoleData role)
        {
            UpdateRoleList(new List<UserRoleData> { role });
        }

        public void UpdateUserList(List<UserData> list)
        {
            DataTable table = service.GetTBUser(true);
            foreach (UserData user in list)
            {
                DataRow row = table.Rows.Find(user.Id);
                // Ids not in the table are skipped silently, not inserted.
                if (row == null) continue;
                // Unlike insert, an update takes the creation time from the caller, so a default
                // CreateTime overwrites the stored one.
                row["createtime"] = user.CreateTime;
                ConvertUserTB(user, row);
            }
            // The file is rewritten even when no row matched.
            service.WriteTB(table, service.DefaultDir);
        }

        public void UpdateRoleList(List<UserRoleData> list)
        {
            DataTable table = service.GetTBRole(true);
            foreach (UserRoleData role in list)
            {
                DataRow row = table.Rows.Find(role.Id);
                if (row == null) continue;
                row["createtime"] = role.CreateTime;
                ConvertRoleTB(role, row);
            }
            // Same as UpdateUserList: unknown ids are skipped and the file is always rewritten.
            service.WriteTB(table, service.DefaultDir);
        }

        /// <summary>
        /// 保存登录设置，登录时间为当前时间
        /// </summary>
        public void UpdateLoginSet(LoginSetData data)
        {
            DataTable table = service.GetTBLoginSet(true);
            DataRow row = table.Rows.Find(data.UserName);
            // Rows.Add with one value fills the first column, username; the other columns are set
            // just below.
            if (row == null)
                row = table.Rows.Add(data.UserName);
            row["password"] = data.Password;
            // Each save records the current time, not a value from data.
            row["lastlogintime"] = DateTime.Now;
            service.WriteTB(table, service.DefaultDir);
        }

        public void DeleteRoleList(List<UserRoleData> list)
        {
            DataTable table = service.GetTBRole(true);
            // Ids not present are ignored; the rest of the table is written back unchanged.
            Remove(table, list.Select(u => u.Id));
            service.WriteTB(table, service.DefaultDir);
        }

        public void DeleteUserList(List<UserData> UserList)
        {
            DataTable table = service.GetTBUser(true);
            Remove(table, UserList.Select(u => u.Id));
            service.WriteTB(table, service.DefaultDir);
        }

        public void DeleteLoginSet(string userName)
        {
            DataTable table = service.GetTBLoginSet(true);
            // A name with no saved login leaves the table as it was, though the file is still
            // rewritten.
            Remove(table, new string[] { userName });
            service.WriteTB(table, service.DefaultDir);
        }

        /// <summary>
        /// 用户名已存在时抛出异常
        /// </summary>
        public void UserNameUnique(string username)
        {
            // The message is passed through Lang.PS before the generic Exception is thrown.
            if (QueryUserByUserName(username) != null)
                throw new Exception(Lang.PS("用户名已存在"));
        }
        #endregion

        #region 转换
        private List<UserData> QueryUsers(Func<DataRow, bool> match)
        {
            // Roles are loaded once per query so every converted user can be matched to its role
            // object.
            List<UserRoleData> roles = QueryRoleList();
            return service.GetTBUser(true).Rows.Cast<DataRow>().Where(match).Select(row => ConvertToUserData(row, roles)).ToList();
        }

        private static UserData ConvertToUserData(DataRow row, List<UserRoleData> roles)
        {
            UserData data = new UserData();
            data.Id = row["id"] as string;
            data.UserName = row["username"] as string;
            data.Password = row["password"] as string;
            // A missing valid flag reads as false.
            data.Valid = row["valid"] as bool? ?? false;
            data.CreateTime = row["createtime"] as DateTime? ?? DateTime.MinValue;
            data.Creator = row["creator"] as string;
            // A role_id with no matching role gives a null UserRole, and a later update would then
            // write a null role_id.
            data.UserRole = roles.Find(u => u.Id == row["role_id"] as string);
            data.Comment = row["comment"] as string;
            data.Signature = row["signature"] as string;
            return data;
        }

        private static UserRoleData ConvertToRoleData(DataRow row)
        {
            UserRoleData data = new UserRoleData();
            data.Id = row["id"] as string;
            data.Name = row["name"] as string;
            data.Valid = row["valid"] as bool? ?? false;
            data.Auth = row["auth"] as string;
            data.CreateTime = row["createtime"] as DateTime? ?? DateTime.MinValue;
            data.Creator = row["creator"] as string;
            data.Comment = row["comment"] as string;
            return data;
        }

        /// <summary>
        /// Writes every field except id and createtime, which the insert and update methods set
        /// themselves.
        /// </summary>
        private static void ConvertUserTB(UserData data, DataRow row)
        {
            row["username"] = data.UserName;
            row["password"] = data.Password;
            row["valid"] = data.Valid;
            row["creator"] = data.Creator;
            // Only the role's id is stored; the role object itself lives in the ROLE table.
            row["role_id"] = data.UserRole == null ? null : data.UserRole.Id;
            row["comment"] = data.Comment;
            row["signature"] = data.Signature;
        }

        private static void ConvertRoleTB(UserRoleData data, DataRow row)
        {
            row["name"] = data.Name;
            row["valid"] = data.Valid;
            row["auth"] = data.Auth;
            row["creator"] = data.Creator;
            row["comment"] = data.Comment;
        }

        private static void Remove(DataTable table, IEnumerable<string> keys)
        {
            foreach (string key in keys)
            {
                // Find uses the table's primary key: id for users and roles, username for login
                // sets.
                DataRow row = table.Rows.Find(key);
                if (row != null)
                    table.Rows.Remove(row);
            }
        }
        #endregion
    }
}
