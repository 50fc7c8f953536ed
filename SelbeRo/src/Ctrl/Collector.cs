/*
 * Models a collector device that is either collecting or stopped, and writes each start and stop
 * to the instrument manager's operation log. Both commands call CheckConnect first and then change
 * the status field that CollectorStatus exposes. The constructor picks the collector images and
 * starts in Stop.
 */
using System;
using SelbeRo.CtrlUC;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Manage;
using System.Timers;
using CyroDor;
using SzUtil;

namespace SelbeRo.Ctrl
{
    public class Collector : MyCtrl, IUCCollector
    {
        public enum Status { Collect, Stop}

        public Collector.Status status;

        public Collector(string id, string name, string product, byte hwc, Com com, Protocol protocol, String ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            smallImage = Constant.IMAGE_SMALL_COLLECT;
            connImage = Constant.IMAGE_CTRL_CONN_COLLECT;
            disconnImage = Constant.IMAGE_CTRL_DISCONN_COLLECT;
            status = Status.Stop;
        }

        public Collector.Status CollectorStatus
        {
            get
            {
                return status;
            }
        }

        public virtual void StartCollect(float? collectTimMin, bool showTime)
        {
            CheckConnect();
            // A null duration ends the call after the connection check, so status stays unchanged
            // and nothing is logged.
            if (collectTimMin==null) return;            
            status = Status.Collect;
            String msg = Lang.PS("开始收集");
            // The duration is rounded to two decimals for the message, so 1.2345 shows as 1.23.
            if (showTime) msg += "[" + Lang.PS("收集时间{0}min", Math.Round((float)collectTimMin, 2)) + "]";
            (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, msg));
        }

        public virtual void StopCollect(string reason)
        {           
            CheckConnect();
            // Only a change away from a non-Stop status is logged, so a second stop in a row
            // writes nothing. A null reason leaves off the bracketed suffix.
            if (status!=Status.Stop)
            {
                status = Status.Stop;
                String msg = Lang.PS("停止收集");
                if (reason != null) msg += "[" + reason + "]";
                (InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, msg));
            }
        }
    }
}
