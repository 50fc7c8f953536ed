/*
 * Gives each user who has chromatogram authority one chromatogram window object. The object is
 * created on the first request and reused after that, matched by user id. A user with no role, or
 * whose role lacks the Chrom authority, gets an exception with a localized message.
 */
using System;
using System.Collections.Generic;

using CyroDor;
using SzUtil;
using CyroDor.Win;

using SelbeRo.Common;
using SzIDataService.Data;
using SzIDataService.Service;

using SelbeRo.UserCtrls;

using SelbeRo.Communicate;
namespace SelbeRo.Manage
{
    public class ChromManage : IWinChrcalManage
    {
        /// <summary>
        /// Windows created so far, at most one per user id. Entries are only added here, never
        /// removed.
        /// </summary>
        private List<MyChrom> chromList;

        public ChromManage()
        {
            chromList = new List<MyChrom>();
        }

        public WinUser User { get; set; }
        public string ManageName { get { return Lang.PS("谱图处理"); } }

        #region IWinChrcalManage 成员

        public IWinChrcal GetWinChrcalByUser(WinUser user)
        {
            if (user.Role == null || !user.Role.HasAuth(WinUserRoleAuth.Chrom))
                throw new Exception(Lang.PS("没有权限"));
            MyChrom c = chromList.Find(u => u.User.Id == user.Id);
            if (c != null)
            {
                // Swap in the caller's user object so the reused window holds the one just passed
                // in.
                c.User = user;
                return c;
            }
            else
            {
                log.Debug("准备添加一个谱图界面");
                // User is set to the most recently added user before the window is built with this
                // manager.
                this.User = user;
                MyChrom chrom = new MyChrom(this);
                chrom.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]登录", user.UserName)));
                chromList.Add(chrom);
                log.Debug("返回一个谱图界面");
                return chrom;
            }
        }

        #endregion

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
