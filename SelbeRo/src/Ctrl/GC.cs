/*
 * A chromatograph controller built on the signal controller. It sets its images and logs a
 * zero-set operation for the given manager, but only after the connection check passes. It also
 * pushes each incoming channel value and unit to the data-sampling control of whichever manager
 * owns that channel. DisplaySignal runs the base bookkeeping first, which records the last-signal
 * time and posts the recovery message. Exceptions from this display path are written to the log
 * instead of being raised.
 */
using System;
using System.Timers;//定时器
using CyroDor;//仪器接口类
using SzDataService;
using System.Windows.Forms;
using SzUtil;
using SzIDataService;
using GalraLia;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SelbeRo.Communicate;
using SelbeRo.Manage;
using SelbeRo.Common;
using SelbeRo.CtrlGLPUC;

namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 色谱PC工作站仪器类--色谱仪
    /// </summary>
    public class GC : MySignalCtrl
    {
        /// <summary>
        /// 日志接口
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 色谱仪
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="name">仪器名称</param>
        /// <param name="product">产品</param>
        /// <param name="com">通信</param>
        /// <param name="hwc">通道数</param>
        /// <param name="ctrlUcId">仪器用户控件ID</param>
        public GC(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol,ctrlUcId)
        {
            smallImage = Constant.IMAGE_CTRL_CONN_GC;
            connImage = Constant.IMAGE_CTRL_CONN_GC;
            disconnImage = Constant.IMAGE_CTRL_DISCONN_GC;
        }
        #region IGC成员
        public virtual void SetZero(InstruManage instruManage)
        {
            // Throws when a com exists but is not open, so a disconnected instrument gets neither
            // the manager assignment nor the log entry.
            CheckConnect();
            //增加日志
            this.InsManage = instruManage;
            instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("调零")));
        }
        #endregion
        protected override void DisplaySignal(DtcrSignal[] signals, int id)
        {
            try
            {
                base.DisplaySignal(signals,id);
                // The loop is bounded by channels, so signals must have at least as many entries
                // as channels; the base constructor creates one of each.
                for (int i = 0; i < channels.Length; i++)
                {
                    if (channels[i].InsManage != null)
                    {
                        // The result is null when the manager has no sampling control or holds a
                        // different type; such channels are skipped by the check below.
                        DataSampleUC dataSampleUC = (channels[i].InsManage as InstruManage).DataSampleUC as DataSampleUC;
                        //如果该仪器有数据采集，更新信号                       
                        if (dataSampleUC != null && signals[i] != null)
                        {
                            // The double display value is narrowed to float before it is stored on
                            // the channel and shown.
                            channels[i].Signal = (float)signals[i].DisplaySignal;
                            channels[i].Unit = signals[i].Unit;
                            dataSampleUC.ShowSignals(channels[i]);
                        }
                    }
                }//for
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
            }
        }
    }
}
