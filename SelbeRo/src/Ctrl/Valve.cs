/*
 * Runs a timed valve program. StartProg stores the valve ids and a list of (minute, operations)
 * steps and applies step 0 at once. It then starts a 100 ms timer whose handler applies each later
 * step whose minute mark has passed since the start time, and stops the program when the steps run
 * out. progLock serializes StartProg against the timer thread around progId, timeOpes, valveIds
 * and valveStatus. SetValveOpe is empty here, so a valve is only driven by an override.
 * ValveProgStep also records each requested state in valveStatus, which Info reads.
 */
using SzUtil;
using SelbeRo.Manage;
using SelbeRo.Common;
using SelbeRo.Communicate;
using log4net;
using System;
using System.Collections.Generic;

namespace SelbeRo.Ctrl
{
    public class Valve : MyCtrl, CtrlUC.IUCValve
    {
        #region 字段

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler can run
        /// alongside UI calls; this is why the handler and StartProg take progLock.
        /// </summary>
        protected System.Timers.Timer progTmr;

        protected int[] valveIds;
        /// <summary>
        /// Key is minutes since the program start; Value holds one operation per valve, indexed
        /// like valveIds. Steps are consumed strictly in list order, so a step with a smaller Key
        /// placed after a larger one only fires once the larger one has.
        /// </summary>
        protected List<KeyValuePair<float, int[]>> timeOpes;
        protected DateTime progStartTime;
        protected DateTime progEndTime;
        /// <summary>
        /// Index of the next step to apply; it equals timeOpes.Count once the program is finished.
        /// </summary>
        protected int progId = 0;
        private readonly object progLock = new object();

        protected int[] valveStatus;                                /* 阀状态，数值根据具体产品定义，一般用0表示未知 */
        protected string[] valveStatusStr;

        #endregion 字段

        #region 构造

        public Valve(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.smallImage = Constant.IMAGE_SMALL_VALVE;
            this.connImage = Constant.IMAGE_CTRL_CONN_VALVE;
            this.disconnImage = Constant.IMAGE_CTRL_DISCONN_VALVE;

            progTmr = new System.Timers.Timer();
            progTmr.Elapsed += new System.Timers.ElapsedEventHandler(progTmr_Elapsed);
        }

        #endregion 构造

        #region 抽象

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                if (valveIds != null)
                {
                    for (int i = 0; i < valveIds.Length; i ++)
                    {
                        list.Add(new System.Collections.DictionaryEntry(Lang.PS("阀") + (i + 1), valveStatus[i] == 1 ? Lang.PS("开") : (valveStatus[i] == 2 ? Lang.PS("关") : valveStatus[i].ToString())));
                    }
                }
                return list;
            }
        }

        #endregion 抽象

        #region 方法

        /// <summary>
        /// 开始时间程序
        /// </summary>
        /// <param name="timeOpes">time=时间(分) valve1=阀1(1开,2关) valve2=阀2(1开,2关)</param>
        public virtual void StartProg(int[] valveIds, List<KeyValuePair<float, int[]>> timeOpes)
        {
            CheckConnect();
            (this.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("开始时间程序")));

            lock (progLock)
            {
                this.valveIds = valveIds;
                this.timeOpes = timeOpes;
                // Reset to all zeros on each start, so a valve that no step touches shows 0 in
                // Info.
                this.valveStatus = new int[valveIds.Length];

                progTmr.Interval = 100;

                progStartTime = DateTime.Now;
                progId = 0;
                log.Debug("StartProg");
                // Step 0 is applied immediately, whatever its Key. An empty timeOpes throws here,
                // so the exception leaves StartProg and the timer is never enabled.
                ValveProgStep(progId);
                progId ++;
            }
            // Enabled after the lock is released, so the first tick arrives about 100 ms later.
            progTmr.Enabled = true;
        }

        public virtual void StopProg()
        {
            // The timer is disabled before CheckConnect, so it stops even if the connection check
            // throws.
            progTmr.Enabled = false;
            CheckConnect();
            (this.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("停止时间程序")));
        }

        public virtual void SetValveOpe(int valveNo, int ope)
        {
        }

        public virtual void ValveProgStep(int progId)
        {
            // Operations beyond valveIds.Length are ignored. If val is shorter than valveIds, the
            // remaining valves keep their previous state.
            int[] val = timeOpes[progId].Value;
            for (int i = 0; i < val.Length; i ++)
            {
                if (valveIds.Length > i)
                {
                    SetValveOpe(valveIds[i], val[i]);
                    valveStatus[i] = val[i];
                }
            }
        }

        #region 时间程序

        public virtual void progTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                lock (progLock)
                {
                    // Elapsed time in fractional minutes; for example, 90 seconds after the start
                    // gives 1.5.
                    float min = (float)(DateTime.Now - progStartTime).TotalMinutes;

                    // Catches up on every step that is due in a single tick. With min = 1.5, steps
                    // keyed 1.0 and 1.5 both run, and a step keyed 2.0 waits.
                    while (progId < timeOpes.Count && timeOpes[progId].Key <= min)
                    {
                        ValveProgStep(progId);
                        progId ++;
                    }
                    // After the last step, StopProg runs on the timer thread while the lock is
                    // still held; it disables the timer and logs the stop.
                    if (!(progId < timeOpes.Count))
                    {
                        StopProg();
                    }
                }
            }
            catch (Exception ee)
            {
                // The exception is logged and posted as an ERROR message instead of leaving the
                // handler. The timer stays enabled, so the next tick tries again.
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                base.InsManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.ERROR, this.Name,
                    ee.Message));
            }
        }

        #endregion 时间程序

        #endregion 方法

        #region 验证

        #endregion 验证

        #region 实现接口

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
