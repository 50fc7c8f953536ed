/*
 * Specializes the instrument manager: Init gathers every Pump found in Ctrls into the pumps list,
 * and AddMsgLog hands each message straight to the OnMsgAdd callback. While OnMsgAdd is unset,
 * messages are dropped.
 */
using log4net;
using CyroDor;
using SelbeRo.Manage;
using System.Collections.Generic;
using System.Reflection;
using SelbeRo.Ctrl;

namespace SzCtrlLC10tv2_10.App.STI
{
    public class InstruManage_STI : InstruManage
    {
        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public InstruManage_STI(WinInstru instru, ConfigManage configManage) : base(instru, configManage)
        {
        }

        public override void Init(DelegateUpdateMethodFile onUpdateMethodFile)
        {
            // The list is rebuilt on each call, so calling Init again does not add the same pumps
            // twice.
            pumps = new List<Pump>();
            foreach (var ctrl in Ctrls)
            {
                if (ctrl is Pump)
                {
                    this.pumps.Add(ctrl as Pump);
                }
            }
        }

        public override void AddMsgLog(WinMsgLog msgLog)
        {
            OnMsgAdd?.Invoke(msgLog);
        }
    }
}
