/*
 * Drives a worksite signal controller derived from MySignalCtrl. Info lists the frequency and each
 * channel's latest signal and unit. InitComConn starts or stops each channel's DataSampleUC when
 * connecting or disconnecting and resets count. DisplaySignal copies the incoming signals into the
 * channels and pushes each one to its sample control. In this class the signal timer does not read
 * the device: each tick calls NoSignalTest, which fills signals with random mAU values for a
 * limited number of ticks after InitComConn. SetFreq and SetZero only check the connection and
 * log.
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
    public class Worksite : MySignalCtrl, CtrlUC.IUCWorksite
    {
        #region 字段

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by NoSignalTest and NormalSignalTest and reset by InitComConn, so each connect or
        /// disconnect restarts the run of test samples.
        /// </summary>
        private int count = 0;

        #endregion 字段

        #region 构造

        public Worksite(string id, string name, string product, byte hwc, Com com, Protocol protocol,
            string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.smallImage = Constant.IMAGE_SMALL_WSITE;
            this.connImage = Constant.IMAGE_CTRL_CONN_WSITE;
            this.disconnImage = Constant.IMAGE_CTRL_DISCONN_WSITE;
        }

        #endregion 构造

        #region 抽象

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = new List<System.Collections.DictionaryEntry>();
                // freq, channels and signals are inherited from the base class.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("频率"), freq + " Hz"));
                for (int i = 0; i < channels.Length; i++)
                {
                    // Each signal is shown with three decimals plus its unit, for example 0.5 in
                    // mAU becomes "0.500 mAU".
                    list.Add(new System.Collections.DictionaryEntry(
							Lang.PS("通道") + (i + 1), channels[i].Signal.ToString("0.000") + " " + channels[i].Unit));
                }
                return list;
            }
        }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            for (int i = 0; i < channels.Length; i ++)
            {
                // Channels with no InsManage, or whose manager has no DataSampleUC, are skipped.
                if (channels[i].InsManage != null && (channels[i].InsManage as InstruManage).DataSampleUC != null)
                {
                    if (connect)
                        ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStart(null);
                    else ((channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC).CdfStop();
                }
            }
            // Reset after the base call and the per-channel start or stop, so the random-sample
            // limit counts from this point.
            count = 0;
        }

        #endregion 抽象

        #region 方法

        /// <summary>
        /// Logs to the InstruManage the caller passes in, not to this controller's own InsManage.
        /// </summary>
        public virtual void SetFreq(InstruManage instruManage, int freq)
        {
            CheckConnect();
            instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("设置频率:{0}", freq + " Hz")));
        }

        public virtual void SetZero(InstruManage instruManage)
        {
            CheckConnect();
            instruManage.AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, this.Name,
                Lang.PS("调零")));
        }

        #endregion 方法

        #region 系统函数

        /// <summary>
        /// 显示连续采集到的电信号数据。
        /// </summary>
        /// <param name="signals">信号值队列</param>
        /// <param name="id">数据顺序号</param>
        protected override void DisplaySignal(DtcrSignal[] signals, int id)
        {
            try
            {
                // The base handling runs first, before the channels are updated.
                base.DisplaySignal(signals, id);
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null)
                    {
                        // signals is indexed by channel, so it needs at least channels.Length
                        // entries. A channel whose Signal has no value is skipped, and
                        // DisplaySignal is the value that gets stored.
                        if (!signals[i].Signal.HasValue) continue;
                        channels[i].Signal = (float)(signals[i].DisplaySignal.Value);
                        channels[i].Unit = signals[i].Unit;
                        // DataId receives the channel index; the id parameter is passed only to
                        // the base call.
                        channels[i].DataId = i;
                        /* 采集一个显示一个 */
                        UserCtrls.DataSampleUC smpl = (channels[i].InsManage as InstruManage).DataSampleUC as UserCtrls.DataSampleUC;
                        if (smpl != null) smpl.ShowSignals(channels[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so an error in one channel ends the loop
                // for the rest in this call but does not reach the timer.
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Replaces the base handler entirely, so each tick produces test data only.
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            NoSignalTest();
        }

        private void NormalSignalTest()
        {
            count++;
            for (int i = 0; i < signals.Length; i++)
            {
                // Next(100) gives 0 to 99, so each value ranges from 0.00 to 0.99 in steps of
                // 0.01.
                signals[i].Signal = new Random().Next(100) / 100f;
                signals[i].Unit = "mAU";
                log.Debug("测试采集：" + signals[i] + " " + count);
            }
            // Always passes id 0.
            DisplaySignal(signals, 0);
        }

        private void NoSignalTest()
        {
            // count rises twice on each productive tick, once here and once in NormalSignalTest.
            // Tick 50 ends at 100; tick 51 reaches 101 and returns, so only 50 ticks produce data
            // until count is reset.
            count++;
            if (count > 100) return;
            NormalSignalTest();
        }

        #endregion 系统函数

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
