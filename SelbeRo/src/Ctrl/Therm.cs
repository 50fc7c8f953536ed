/*
 * Models a temperature controller on top of MyCtrl. The constructor sets image constants and a
 * connection note. Run records Stop or Run in the protected status field, which Info and
 * ThermStatus read back. SetTemp and Run both call CheckConnect first and then log an operation
 * message through InsManage cast to InstruManage. In this class they do nothing beyond those two
 * steps, and they are virtual, so a derived class can override them to add device commands.
 */
using SzUtil;
using SelbeRo.Manage;
using SelbeRo.Common;
using SelbeRo.Communicate;
using System.Collections.Generic;

namespace SelbeRo.Ctrl
{
    public class Therm : MyCtrl, CtrlUC.IUCTherm
    {
        #region 字段

        public enum Status
        {
            Stop = 0,
            Run = 1,
            Error = 2,
        }
        /// <summary>
        /// Starts as Stop because an enum field defaults to 0. Only Run changes it here: SetTemp
        /// leaves it alone, and Error is never assigned in this class.
        /// </summary>
        protected Status status;

        #endregion 字段

        #region 字符串

        /// <summary>
        /// Returns null for any value outside the three named members, for example (Status)5, so
        /// Info would then show a null state.
        /// </summary>
        protected string ConvertToStatusStr(Status status)
        {
            switch (status)
            {
                case Status.Error: return Lang.PS("错误");
                case Status.Run:   return Lang.PS("运行");
                case Status.Stop:  return Lang.PS("停止");
            }
            return null;
        }

        #endregion 字符串

        #region 构造

        public Therm(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.smallImage = Constant.IMAGE_SMALL_THERM;
            this.connImage = Constant.IMAGE_CTRL_CONN_THERM;
            this.disconnImage = Constant.IMAGE_CTRL_DISCONN_THERM;
            this.comNote = Lang.PS("通讯连上后将停止柱温箱");
        }

        #endregion 构造

        #region 抽象

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = new List<System.Collections.DictionaryEntry>();
                // Builds a fresh one-entry list on each get and does not add base.Info entries,
                // unlike Valve.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("状态"), ConvertToStatusStr(status)));
                return list;
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
        }

        #endregion 抽象

        #region 方法

        public Status ThermStatus
        {
            get { return status; }
        }

        public virtual void SetTemp(float temp)
        {
            CheckConnect();
            (this.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("设置温度:{0} ", temp + "℃")));
        }

        public virtual void Run(bool start)
        {
            CheckConnect();
            // Assigned only after CheckConnect returns, so if that call throws, the recorded
            // status stays unchanged.
            status = start ? Status.Run : Status.Stop;
            (this.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                start ? Lang.PS("运行") : Lang.PS("停止")));
        }

        #endregion 方法

        #region 验证

        public virtual void ValidateTemp(float temp)
        {

        }

        #endregion 验证

        #region 实现接口

        /// <summary>
        /// Explicit interface members forward to the base class properties.
        /// </summary>
        string CtrlUC.IUCCtrl.Name
        {
            get { return base.Name; }
        }

        string CtrlUC.IUCCtrl.Product
        {
            get { return base.Product; }
        }

        #endregion 实现接口
    }
}
