/*
 * An autosampler controller that runs injection cycles around a single analysis timer. Start
 * prepares the sampler and, when no external trigger is set, injects and runs pre-analysis.
 * AnalyStart arms the timer with the sequence's analysis time. When the timer fires, the run is
 * stopped and saved and preparation ends. In Auto mode the next injection then starts, moving to
 * the next sequence row once the row's injection count is reached; otherwise the sampler stops.
 * Hold and resume disable and re-arm the same timer, and UpdateAnalyTime re-arms it for a new
 * total. The Elapsed handler runs on a thread-pool thread, not the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Reflection;//MethodBase
using System.Timers;
using SzIDataService.Data;
using SzDataService;
using SzUtil;
using CyroDor;
using GalraLia;
using SelbeRo.Common;//Option
using SelbeRo.UserCtrls;
using SelbeRo.Manage;
using SelbeRo.Communicate;
using SelbeRo.CtrlUC;
using SelbeRo.CtrlGLPUC;
using SelbeRo.Util;
namespace SelbeRo.Ctrl
{
    /// <summary>
    /// 自动进样器
    /// </summary>
    public class HSampler : Sampler, IUCHSeq, IUCSequen, IUCCtrl
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// When true, the elapsed handler chains the next injection and a non-sequence Stop
        /// restarts with the current row.
        /// </summary>
        public virtual bool Auto { get; set; }
        private System.Timers.Timer analyTmr = new System.Timers.Timer();
        public HSampler(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            smallImage = Constant.IMAGE_SMALL_HSMPL;
            connImage = Constant.IMAGE_CTRL_CONN_HSMPL;
            disconnImage = Constant.IMAGE_CTRL_DISCONN_HSMPL;
            Auto = false;
            // The handler is attached once here; AnalyStart, the hold methods and UpdateAnalyTime
            // only change Interval and Enabled.
            analyTmr.Elapsed += new ElapsedEventHandler(analyTmr_Elapsed);
            GLPUC = new CtrlGLPUC.SmplGLPUC(this);
        }
        /// <summary>
        /// 开始进样
        /// </summary>
        public override void Start(SeqData startSeq)
        {
            base.Start(startSeq);
            Prepare(true);//首先预处理
            if ((InsManage as InstruManage).Trigger == WinTriggerExt.None)
            {
                Inject();//进样后会触发进样事件                         
                PreAnaly();//--开始分析之前
            }
        }

        /// <summary>
        /// 停止进样
        /// </summary>
        public override void Stop(bool save, StopMode mode)
        {
            base.Stop(save, mode);
            // Any stop except one made by the sequence itself (StopMode.Seq) immediately restarts
            // with the current row while Auto is on.
            if (Auto && mode != StopMode.Seq)
            {
                this.Start(currSeq);
            }
        }
        public override void UpdateAnalyTime(float min)
        {
            base.UpdateAnalyTime(min);
            //分析定时器 
            //计算剩余毫秒时间                               
            double timeSpan = (DateTime.Now - analyStartTime.Value).TotalMilliseconds;
            if (min * 60 * 1000 - timeSpan < 1000)
            {
                throw new Exception(Lang.PS("必须大于已分析时间"));
            }
            // Assigning Interval restarts the countdown from now, which is why the elapsed part
            // was subtracted first.
            analyTmr.Interval = min * 60 * 1000 - timeSpan;
            log.Debug("修改分析时间为:" + min + " min,分析定时器时间改为" + analyTmr.Interval + "ms");
        }
        /// <summary>
        /// 分析开始
        /// </summary>
        protected override void AnalyStart()
        {
            // Without a current row nothing is timed, and the base AnalyStart is not run either.
            if (currSeq == null)
            {
                return;
            }
            base.AnalyStart();
            #region 分析定时器
            // Minutes become milliseconds; for example, 5 min gives an interval of 300000 ms.
            float analyTime = GetAnalyTimeMin(currSeq);
            double interval = analyTime * 60 * 1000;
            analyTmr.Interval = interval;
            analyTmr.Enabled = true;
            log.Debug("AnalyStart:" + analyTmr.Interval);
            // The row keeps this time so that resume and the elapsed handler compute from the same
            // value.
            CurrSeq.AnalyTime = analyTime;
            #endregion
        }
        /// <summary>
        /// 分析结束
        /// </summary>
        protected override void AnalyStop(bool save)
        {
            base.AnalyStop(save);
            //分析定时器                        
            analyTmr.Enabled = false;
            log.Debug("AnalyStop");
        }
        public override bool AnalyHoldStart()
        {
            // When the base refuses the hold, the timer keeps running.
            if (!base.AnalyHoldStart()) return false;

            analyTmr.Enabled = false;
            log.Debug("AnalyHoldStart");
            return true;
        }
        public override bool AnalyHoldStop()
        {
            if (!base.AnalyHoldStop()) return false;
            //分析定时器                                                 
            analyTmr.Interval = currSeq.AnalyTime * 60 * 1000 - (this.AnalySpan - this.AnalyHoldSpan).TotalMilliseconds;
            analyTmr.Enabled = true;
            log.Debug("AnalyHoldStop:" + analyTmr.Interval);
            return true;
        }
        /// <summary>
        /// 分析定时器事件
        /// </summary>            
        private void analyTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                log.Debug("进样结束时间到,分析时间=" + analyTmr.Interval / 60000 + " min,analyStartTime=" + analyStartTime);
                // The timer is disabled first because AutoReset would otherwise fire it again
                // during the stop and restart work below.
                analyTmr.Enabled = false;
                // The end time is the start plus the nominal analysis time, not the moment the
                // timer fired.
                analyEndTime = analyStartTime.Value.AddMilliseconds(currSeq.AnalyTime * 60 * 1000);
                log.Debug("准备AnalyStop");
                AnalyStop(true);
                log.Debug("准备PrepareStop");
                Prepare(false);
                #region 自动进样器
                if (Auto)
                {                                                                                                            
                    // Once this row's injections are used up, the sampling of the row is stopped
                    // and restarted through SeqSampleStart before the next injection.
                    if (currSeq.InjCurrNum >= currSeq.InjNum)
                    {
                        log.Debug("准备SeqSampleStop");
                        SeqSampleStop(false);
                        log.Debug("准备SeqSampleStart");         
                        SeqSampleStart(currSeq,true);
                    }
                    log.Debug("准备PrepareStart");
                    Prepare(true);//让泵有足够的准备时间，稳定流速，因为流路从阀1到阀2的时候可能产生较大的背压
                    if ((InsManage as InstruManage).Trigger == WinTriggerExt.None)
                    {
                        Inject();//进样后会触发进样事件                         
                        PreAnaly();//--开始分析之前
                    }
                }
                #endregion
                else
                {
                    // Without Auto, a full stop with saving ends the cycle.
                    Stop(true,StopMode.Inj);                    
                }
            }
            catch (NoSeqException noSeqEe)
            {
                // A NoSeqException is reported to the manager as an operation entry, not as an
                // error.
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, noSeqEe.Message));
            }
            catch (Exception ee)
            {
                log.Error(ee.Message);
                log.Error(ee.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, ee.Message));                
            }
        }
        /// <summary>
        /// These explicit interface members just forward to the base Name and Product.
        /// </summary>
        string IUCCtrl.Name
        {
            get { return Name; }
        }
        string IUCCtrl.Product
        {
            get { return Product; }
        }
    }
}
