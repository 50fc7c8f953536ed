/*
 * Plain data carriers for user accounts, roles, authorization nodes and saved logins; users, roles
 * and logins are passed through IUserService. A user holds its role as an object, and an
 * authorization node holds its parent node, so both are linked by reference rather than by id.
 */
using System;

namespace SzIDataService.Data {
    public class UserData {
        public UserData() {}
        /// <summary>
        /// Sets every field except Id, which stays null until it is assigned.
        /// </summary>
        public UserData(string userName, string password, bool valid,
            DateTime createTime, string creator, UserRoleData userRole,
            string comment, string signature) {
            UserName = userName;
            Password = password;
            Valid = valid;
            CreateTime = createTime;
            Creator = creator;
            UserRole = userRole;
            Comment = comment;
            Signature = signature;
        }

        public string Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Valid { get; set; }
        public DateTime CreateTime { get; set; }
        public string Creator { get; set; }
        public UserRoleData UserRole { get; set; }
        public string Comment { get; set; }
        public string Signature { get; set; }
    }

    public class UserRoleData {
        public UserRoleData() {}
        /// <summary>
        /// As with users, Id is left null here, and Auth is kept as a single string.
        /// </summary>
        public UserRoleData(string name, bool valid, string auth,
            DateTime createTime, string creator, string comment) {
            Name = name;
            Valid = valid;
            Auth = auth;
            CreateTime = createTime;
            Creator = creator;
            Comment = comment;
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Valid { get; set; }
        public string Auth { get; set; }
        public DateTime CreateTime { get; set; }
        public string Creator { get; set; }
        public string Comment { get; set; }
    }

    public class UserRoleAuthData {
        public UserRoleAuthData() {}
        /// <summary>
        /// Parent takes the parent node itself, so following Parent walks up a chain of nodes.
        /// </summary>
        public UserRoleAuthData(string name, string id, UserRoleAuthData parent) {
            Name = name;
            Id = id;
            Parent = parent;
        }       
        public string Id { get; set; }
        public string Name { get; set; }
        public UserRoleAuthData Parent { get; set; }
    }

    public class LoginSetData {
        public LoginSetData() {}
        /// <summary>
        /// LastLoginTime is not set here, so it stays at DateTime.MinValue, the default for
        /// DateTime.
        /// </summary>
        public LoginSetData(string userName, string password) {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; set; }
        public string Password { get; set; }
        public DateTime LastLoginTime { get; set; }
    }
}
