/*
 * Adapts the user service to the CyroDor user-management interfaces, converting between the
 * service's UserData and UserRoleData records and CyroDor WinUser and WinUserRole objects. It
 * wraps login, user, role and remembered-login operations. Passwords go through SzUtil.Util.Encode
 * before reaching the service in Login and NewUser. Several list methods check each entry against
 * the users held by the project, user, config and instrument managers in SysConfig and throw
 * before calling the service, so a rejected batch writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SzUtil;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SelbeRo.Manage
{
    public class UserManage : CyroDor.IWinUserManage, CyroDor.Win.IWinManage
    {
        protected SzIDataService.Service.IUserService userService;
        public UserManage(IUserService userService)
        {
            this.userService = userService;
        }

        /// <summary>
        /// The signed-in user; AddMsgLog reads its UserName, so it must be set before NewUser or
        /// DeleteUserList log anything.
        /// </summary>
        public CyroDor.WinUser User { get; set; }

        public string ManageName
        {
            get
            {
                return Lang.PS("用户管理");
            }
        }

        public CyroDor.WinUser Login(string userName, string password)
        {
            // The plain password is encoded before the query, so the service matches on the
            // encoded form; a missing account and an account that is not Valid both give null.
            UserData userData = userService.QueryUser(userName, SzUtil.Util.Encode(password));
            if (userData != null && userData.Valid)
            {
                return ConvertToUserInfor(userData);
            }
            else
                return null;
        }

        public List<CyroDor.WinUser> GetUserList()
        {
            List<CyroDor.WinUser> list = new List<CyroDor.WinUser>();
            // Each record is converted one to one, its role included.
            List<UserData> userDatas = userService.QueryUserList();
            for (int i = 0; i < userDatas.Count; i++)
                list.Add(ConvertToUserInfor(userDatas[i]));
            return list;
        }

        public void NewUser(string username, string password, CyroDor.WinUserRole role, bool valid, string comment, string creator)
        {
            // CheckPwd throws before anything is built, so a rejected password inserts nothing and
            // logs nothing.
            CheckPwd(password);
            CyroDor.WinUser userInfo = new CyroDor.WinUser();
            userInfo.UserName = username;
            // Only the encoded password is stored; Id and CreateTime are left at their defaults on
            // the new object.
            userInfo.Password = SzUtil.Util.Encode(password);
            userInfo.Role = role;
            userInfo.Valid = valid;
            userInfo.Creator = creator;
            userInfo.Comment = comment;
            userService.InsertUser(ConvertToUserData(userInfo));
            //存储基本信息
            AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("新建用户[{0}]", username)));
        }

        public void UpdateUser(CyroDor.WinUser user)
        {
            // The record is passed through unchecked; the signed-in guard exists only in
            // UpdateUserList.
            userService.UpdateUser(ConvertToUserData(user));
        }

        public void UpdateUserList(List<CyroDor.WinUser> list)
        {
            List<UserData> userDatas = new List<UserData>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only entries being set invalid are checked. If such a user is the current user
                // of the project, user or config manager, or of any instrument manager, the whole
                // call throws and no entry is saved. The test is the same as in IsUserLogin.
                if (!list[i].Valid && (SysConfig.ProjectManage.User != null && SysConfig.ProjectManage.User.Id == list[i].Id || SysConfig.UserManage.User != null && SysConfig.UserManage.User.Id == list[i].Id || SysConfig.ConfigManage.User != null && SysConfig.ConfigManage.User.Id == list[i].Id || SysConfig.ConfigManage.InstruManages.Find(u => u.User != null && u.User.Id == list[i].Id) != null))
                    throw new Exception(Lang.PS("用户[{0}]登录中,不能设置无效", list[i].UserName));
                userDatas.Add(ConvertToUserData(list[i]));
            }
            userService.UpdateUserList(userDatas);
        }

        public void UserNameUnique(string username)
        {
            // Any reaction to a duplicate name comes from the service; nothing is returned here.
            userService.UserNameUnique(username);
        }

        public void DeleteUserList(List<CyroDor.WinUser> list)
        {
            List<UserData> userDatas = new List<UserData>();
            for (int i = 0; i < list.Count; i++)
            {
                // A user is refused if they created any project or are signed in. All entries are
                // checked before the single delete call, so one refusal leaves the whole list in
                // place.
                if (SysConfig.ProjectManage.GetProjectsCountByCreator(list[i].Id) > 0)
                    throw new Exception(Lang.PS("用户[{0}]已创建项目,不能删除", list[i].UserName));
                if (IsUserLogin(list[i].Id))
                    throw new Exception(Lang.PS("用户[{0}]登录中,不能删除", list[i].UserName));
                userDatas.Add(ConvertToUserData(list[i]));
            }
            userService.DeleteUserList(userDatas);
            // Log entries are written after the delete call returns, one per removed user.
            for (int i = 0; i < userDatas.Count; i++)
                AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("删除用户[{0}]", userDatas[i].UserName)));
        }

        public CyroDor.WinUser GetUser(string id)
        {
            // Looks up by id, unlike Login, and returns the account even when it is not Valid.
            UserData userData = userService.QueryUser(id);
            if (userData != null)
                return ConvertToUserInfor(userData);
            else
                return null;
        }

        public string[] GetUserNamesByIds(string[] ids)
        {
            return userService.QueryUserNames(ids);
        }

        /// <summary>
        /// Checks in two steps so the messages differ. First the whole string must be exactly six
        /// ASCII letters or digits, then it must contain both kinds. For example "abc12" fails the
        /// first test, "abcdef" passes it but fails the second, and "ab12cd" is accepted.
        /// </summary>
        public void CheckPwd(string password)
        {
            bool hasLetter = false;//至少1个字母
            bool hasDigit = false;//至少1个数字
            for (int i = 0; i < password.Length; i++)
            {
                // The flags only record whether a letter or a digit occurs; any other character is
                // rejected afterwards by the regular expression.
                if (password[i] >= 'a' && password[i] <= 'z' && !hasLetter) hasLetter = true;
                else if (password[i] >= 'A' && password[i] <= 'Z' && !hasLetter) hasLetter = true;
                else if (password[i] >= '0' && password[i] <= '9' && !hasDigit) hasDigit = true;
            }
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(password, "^[A-Za-z0-9]{6}$");
            if (!m.Success)
            {
                throw new Exception(Lang.PS("密码必须为数字,字母,长度为6"));
            }
            else if (!hasLetter || !hasDigit)
            {
                throw new Exception(Lang.PS("密码必须包含字母和数字"));
            }
        }

        public List<CyroDor.WinUserRole> GetRoleList()
        {
            List<CyroDor.WinUserRole> list = new List<CyroDor.WinUserRole>();
            List<UserRoleData> roleDatas = userService.QueryRoleList();
            for (int i = 0; i < roleDatas.Count; i++)
                list.Add(ConvertToUserRoleInfor(roleDatas[i]));
            return list;
        }

        public CyroDor.WinUserRole GetRole(string id)
        {
            UserRoleData userRoleData = userService.QueryRole(id);
            if (userRoleData != null)
                return ConvertToUserRoleInfor(userRoleData);
            else
                return null;
        }

        public void NewRole(string name, string auth, bool valid, string comment, string creator)
        {
            // Names are compared exactly, so names that differ only by case are both allowed.
            int nameCount = userService.QueryRoleList().Count(u => u.Name == name);
            if (nameCount > 0)
                throw new Exception(Lang.PS("角色名已存在"));
            CyroDor.WinUserRole userRole = new CyroDor.WinUserRole();
            // The id is the current tick count written as a decimal string.
            userRole.Id = DateTime.Now.Ticks + "";
            userRole.Name = name;
            userRole.Valid = valid;
            userRole.Auth = auth;
            userRole.Comment = comment;
            userRole.Creator = creator;
            userService.InsertUserRole(ConvertToUserRoleData(userRole));
        }

        public void UpdateRole(CyroDor.WinUserRole userRole)
        {
            // Editing a role is refused while any user holding it is signed in, whatever field
            // changes.
            List<UserData> users = userService.QueryUserByRole(userRole.Id);
            for (int i = 0; i < users.Count; i++)
                if (IsUserLogin(users[i].Id))
                    throw new Exception(Lang.PS("拥有该角色的用户[{0}]登录中,不能修改角色", users[i].UserName));
            // The role's own id is excluded, so saving it under its unchanged name passes.
            int nameCount = userService.QueryRoleList().Count(u => u.Name == userRole.Name && u.Id != userRole.Id);
            if (nameCount > 0)
                throw new Exception(Lang.PS("角色名已存在"));
            userService.UpdateUserRole(ConvertToUserRoleData(userRole));
        }

        public void UpdateRoleList(List<CyroDor.WinUserRole> list)
        {
            List<UserRoleData> userRoleDatas = new List<UserRoleData>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only roles being set invalid trigger the signed-in check, and list updates make
                // no name uniqueness check.
                if (!list[i].Valid)
                {
                    List<UserData> users = userService.QueryUserByRole(list[i].Id);
                    for (int j = 0; j < users.Count; j++)
                        if (IsUserLogin(users[j].Id))
                            throw new Exception(Lang.PS("拥有该角色的用户[{0}]登录中,不能修改角色", users[j].UserName));
                }
                userRoleDatas.Add(ConvertToUserRoleData(list[i]));
            }
            userService.UpdateRoleList(userRoleDatas);
        }

        public void DeleteRoleList(List<CyroDor.WinUserRole> list)
        {
            List<UserRoleData> userRoleDatas = new List<UserRoleData>();
            for (int i = 0; i < list.Count; i++)
            {
                // A role held by any user, signed in or not, blocks the whole delete before the
                // service is called.
                if (userService.QueryUserCountByRole(list[i].Id) > 0)
                    throw new Exception(Lang.PS("不能删除,[{0}]角色已被使用", list[i].Name));
                userRoleDatas.Add(ConvertToUserRoleData(list[i]));
            }
            userService.DeleteRoleList(userRoleDatas);
        }

        public List<CyroDor.WinUserLoginSet> GetLoginSets()
        {
            // Copies name, password and last login time only.
            List<LoginSetData> datas = userService.QueryLoginSets();
            List<CyroDor.WinUserLoginSet> infors = new List<CyroDor.WinUserLoginSet>();
            for (int i = 0; i < datas.Count; i++)
            {
                CyroDor.WinUserLoginSet infor = new CyroDor.WinUserLoginSet();
                infor.UserName = datas[i].UserName;
                infor.Password = datas[i].Password;
                infor.LastLoginTime = datas[i].LastLoginTime;
                infors.Add(infor);
            }
            return infors;
        }

        public void UpdateLoginSet(CyroDor.WinUser userInfo, bool remember)
        {
            // When remember is false an empty password is saved, so the entry keeps the name
            // without a password. Otherwise the saved password is whatever the WinUser holds,
            // which for a converted user is the service's stored Password field.
            LoginSetData data = new LoginSetData(userInfo.UserName, remember ? userInfo.Password : "");
            userService.UpdateLoginSet(data);
        }

        public void DeleteLoginSet(string userName)
        {
            userService.DeleteLoginSet(userName);
        }

        public void AddMsgLog(CyroDor.WinMsgLog winMsgLog)
        {
            // Entries are filed under the localized user-management source name and the current
            // User's name.
            SysConfig.LoggerManage.NewMsgLog(winMsgLog, Lang.PS("用户管理"), User.UserName);
        }

        private CyroDor.WinUser ConvertToUserInfor(UserData data)
        {
            // Null passes through, and the nested role is converted the same way, so a user
            // without a role gets a null Role.
            if (data == null)
                return null;
            CyroDor.WinUser infor = new CyroDor.WinUser();
            infor.Id = data.Id;
            infor.UserName = data.UserName;
            infor.Comment = data.Comment;
            infor.CreateTime = data.CreateTime;
            infor.Creator = data.Creator;
            infor.Password = data.Password;
            infor.Role = ConvertToUserRoleInfor(data.UserRole);
            infor.Valid = data.Valid;
            infor.Signature = data.Signature;
            return infor;
        }

        /// <summary>
        /// Mirror of ConvertToUserInfor; the Password is copied as held, with no encoding here.
        /// </summary>
        private UserData ConvertToUserData(CyroDor.WinUser infor)
        {
            if (infor == null)
                return null;
            UserData data = new UserData();
            data.Id = infor.Id;
            data.UserName = infor.UserName;
            data.Comment = infor.Comment;
            data.CreateTime = infor.CreateTime;
            data.Creator = infor.Creator;
            data.Password = infor.Password;
            data.UserRole = ConvertToUserRoleData(infor.Role);
            data.Valid = infor.Valid;
            data.Signature = infor.Signature;
            return data;
        }

        private CyroDor.WinUserRole ConvertToUserRoleInfor(UserRoleData data)
        {
            if (data == null)
                return null;
            CyroDor.WinUserRole infor = new CyroDor.WinUserRole();
            infor.Id = data.Id;
            infor.Name = data.Name;
            infor.Auth = data.Auth;
            infor.Comment = data.Comment;
            infor.CreateTime = data.CreateTime;
            infor.Creator = data.Creator;
            infor.Valid = data.Valid;
            return infor;
        }

        /// <summary>
        /// Role conversions carry the Auth string unchanged in both directions.
        /// </summary>
        private UserRoleData ConvertToUserRoleData(CyroDor.WinUserRole infor)
        {
            if (infor == null)
                return null;
            UserRoleData data = new UserRoleData();
            data.Id = infor.Id;
            data.Name = infor.Name;
            data.Auth = infor.Auth;
            data.Comment = infor.Comment;
            data.CreateTime = infor.CreateTime;
            data.Creator = infor.Creator;
            data.Valid = infor.Valid;
            return data;
        }

        /// <summary>
        /// 判断用户是否登录
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private bool IsUserLogin(string userId)
        {
            // A user counts as signed in if they are the current user of the project, user or
            // config manager, or of any instrument manager in ConfigManage.InstruManages.
            if ((SysConfig.ProjectManage.User != null && SysConfig.ProjectManage.User.Id == userId)
                || (SysConfig.UserManage.User != null && SysConfig.UserManage.User.Id == userId)
                || (SysConfig.ConfigManage.User != null && SysConfig.ConfigManage.User.Id == userId)
                || SysConfig.ConfigManage.InstruManages.Find(u => u.User != null && u.User.Id == userId) != null)
                return true;
            else
                return false;
        }
    }
}
