/*
 * Gives each user who has calibration authority one calibration window object. The object is
 * created on the first request and reused after that, matched by user id. A user with no role, or
 * whose role lacks the Calib authority, gets an exception with a localized message, and no object
 * is created.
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


namespace SelbeRo.Manage
{
    public class CalibManage : IWinChrcalManage
    {
        /// <summary>
        /// Windows created so far, at most one per user id. Entries are only added here, never
        /// removed.
        /// </summary>
        private List<MyCalib> calibList;

        public CalibManage()
        {
            calibList = new List<MyCalib>();
        }

          #region IWinManage 成员

        public WinUser User { get; set; }
        public string ManageName { get { return Lang.PS("谱图校正"); } }

        #endregion

        #region IWinChrcalManage 成员

        public IWinChrcal GetWinChrcalByUser(WinUser user)
        {
            if (user.Role == null || !user.Role.HasAuth(WinUserRoleAuth.Calib))
                throw new Exception(Lang.PS("没有权限"));
            MyCalib c = calibList.Find(u => u.User.Id == user.Id);
            if (c != null)
            {
                // Swap in the caller's user object so the reused window holds the one just passed
                // in.
                c.User = user;
                return c;
            }
            else
            {
                this.User = user;
                MyCalib chrom = new MyCalib(this);
                // A new window starts its message log with an operation-type login entry naming
                // the user.
                chrom.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("用户[{0}]登录", user.UserName)));
                calibList.Add(chrom);
                return chrom;
            }
        }
        #endregion

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
