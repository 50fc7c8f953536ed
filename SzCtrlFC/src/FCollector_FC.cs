/*
 * Drives a fraction collector over the com link: it queues move, valve and rack commands, receives
 * parsed device replies through protocol callbacks, and runs a collection sequence. StartSeq loads
 * delay-shifted rows and starts a 200 ms polling timer. Its handler reads the analysis time, picks
 * the active row, chooses a vial, moves the needle there, and opens the valve once the reported
 * tube position matches. A second timer ends each collection period and advances to the next vial.
 * In peak mode, detector edges are queued with the delay time added and acted on by the polling
 * handler. Vials are strings of rack digit, column letter and two-digit row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using GalraLia;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzUtil;
using CyroDor;
using System.Reflection;
using SzCtrlFC.Data;

namespace SzCtrlFC
{
    #region 收集类
    /// <summary>
    /// 收集类
    /// </summary>
    public class FCollector_FC : Collector, SzCtrlFC.Win.IUCFCollect_FC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Protocol object cast from the constructor argument; it builds command bytes and raises
        /// the reply callbacks set in the constructor.
        /// </summary>
        private Protocol_FC proto;
        /// <summary>
        /// Model string last reported by the device; IsConnect and CheckConnect compare it with
        /// proto.Model.
        /// </summary>
        private string fcModel;
        /// <summary>
        /// Rack layout reported by the device; GetNextVial uses its Row1/Col1 limits for rack 1 and
        /// its Row2/Col2 limits for any other rack.
        /// </summary>
        private ReturnID fcId;
        /// <summary>
        /// Last reported tube position; the polling handler compares it with setVial before
        /// starting collection.
        /// </summary>
        private ReturnTube fcTube;
        /// <summary>
        /// Valve 1 state from the device; Info shows null as an empty value.
        /// </summary>
        private bool? fcValve1;

        /// <summary>
        /// Working rows with the delay shifts applied; null when StartSeq received no rows.
        /// </summary>
        private List<FCollectSeqData> collectSeqs;
        private string startVial;
        private string endVial;
        /// <summary>
        /// Vial currently chosen as the target; null means none has been chosen yet, which is also
        /// what makes GetNextVial return startVial.
        /// </summary>
        private string setVial;
        private float flow;
        private float volume;
        /// <summary>
        /// Delay in minutes: delay volume divided by flow, e.g. 2 ml at 4 ml/min gives 0.5.
        /// </summary>
        private float delayMin;
        private bool needDelay;
        /// <summary>
        /// When true, row end times are shifted by delayMin as well as start times.
        /// </summary>
        private bool delayOffset;
        /// <summary>
        /// Row and following row seen on the previous poll; they are compared with the fresh lookup
        /// to detect row changes.
        /// </summary>
        private FCollectSeqData currCollectSeq;
        private FCollectSeqData nextCollectSeq;
        /// <summary>
        /// Number of collection periods started; reset when the first vial is chosen.
        /// </summary>
        private int collectCount;
        private System.Timers.Timer collectTmr;
        /// <summary>
        /// Fires when the current collection period is over; StartCollect sets its interval.
        /// </summary>
        private System.Timers.Timer collectingTmr;
        /// <summary>
        /// Peak edges from the detector, each stamped with the time it should take effect.
        /// </summary>
        private Queue<FCPeak> peakQueue;
        /// <summary>
        /// Edge dequeued and waiting for its time; null when none is pending.
        /// </summary>
        private FCPeak? currPeak;
        /// <summary>
        /// Set by a due start edge and consumed when collection starts on the target vial.
        /// </summary>
        private bool peakStart;
        /// <summary>
        /// True while successive tube reports show a position change; null until two reports have
        /// been compared.
        /// </summary>
        private bool? isMoving = null;

        public FCollector_FC(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            proto = protocol as Protocol_FC;
            // Device answers reach this object only through these callbacks, which proto raises
            // while Resolve feeds it the received bytes.
            proto.OnFCResolveError = new DelegateFCResolveError(ResolveError);
            proto.OnFCResolveID = new DelegateFCResolveID(ResolveID);
            proto.OnFCResolveModel = new DelegateFCResolveModel(ResolveModel);
            proto.OnFCResolveValve1 = new DelegateFCResolveValve1(ResolveValve1);
            proto.OnFCResolveTube = new DelegateFCResolveTube(ResolveTube);
            // Every received frame is routed to Resolve.
            com.AddDataReceivedAndSend(new Com.OnComHandle(Resolve), null);

            collectTmr = new System.Timers.Timer();
            collectTmr.Interval = 200;
            collectTmr.Elapsed += new System.Timers.ElapsedEventHandler(collectTmr_Elapsed);
            collectingTmr = new System.Timers.Timer();
            // No interval is set here; StartCollect assigns one before enabling the timer.
            collectingTmr.Elapsed += new System.Timers.ElapsedEventHandler(collectingTmr_Elapsed);
        }

        /// <summary>
        /// 查询到的收集架ID
        /// </summary>
        public ReturnID RackInfo
        {
            get { return fcId; }
        }

        /// <summary>
        /// 取得控件信息
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                // Adds valve state, tube position, the 1-based index of the current row and the
                // collect count to the base entries, with blank values while these are unknown.
                List<System.Collections.DictionaryEntry> dict = base.Info;
                dict.Add(new System.Collections.DictionaryEntry(Lang.PS("设备状态"), fcValve1 == null ? "" : ((bool)fcValve1 ? Lang.PS("收集") : Lang.PS("停止"))));
                dict.Add(new System.Collections.DictionaryEntry(Lang.PS("收集位置"), fcTube == null ? "" : fcTube.ToPosiStr()));
                dict.Add(new System.Collections.DictionaryEntry(Lang.PS("当前收集行"), (collectSeqs == null || currCollectSeq == null) ? "" : (collectSeqs.IndexOf(currCollectSeq) + 1).ToString()));
                dict.Add(new System.Collections.DictionaryEntry(Lang.PS("当前行收集次数"), collectCount.ToString()));
                return dict;
            }
        }

        /// <summary>
        /// 初始化通讯连接时候，将相关状态置空，以防止通讯切换前的数据对本次连接起点数
        /// </summary>
        /// <param name="connect">true:连接,false:中断</param>
        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                if (connect)
                {
                    // Old model and rack data are dropped, so IsConnect stays false until this
                    // connection's model reply arrives.
                    ClearCurrInfo();
                    // These replies come back later through ResolveModel and ResolveID.
                    com.AddCmd(new Cmd(proto.ReadModel(), "获取型号"));
                    com.AddCmd(new Cmd(proto.ReadRackId(), "获取收集架ID"));

                    // Test mode fills in simulated rack, tube, valve and model values instead of
                    // waiting for replies.
                    if (Test)
                    {
                        fcId = new ReturnID(true, true, "01", "01", 12, 5, 12, 5);
                        fcTube = new ReturnTube(false, false, 1, "A", 1, 0, 0);
                        fcValve1 = false;
                        fcModel = "0256";
                        isMoving = false;
                    }
                }
                else
                {
                    ClearCurrInfo();
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                throw exc;
            }
        }

        /// <summary>
        /// 检查连接
        /// </summary>
        public override void CheckConnect()
        {
            base.CheckConnect();
            // Fails while the model reply is missing (fcModel null) or when it differs from the
            // expected model.
            if (fcModel != proto.Model)
            {
                throw new Exception(Lang.PS("请确认产品ID号为{0},已连接的设备版本为{1}", proto.Model, fcModel));
            }
        }

        /// <summary>
        /// 需读取到设备版本一致
        /// </summary>
        public override bool IsConnect
        {
            // A live base connection is not enough; the reported model must match too.
            get { return base.IsConnect && fcModel == proto.Model; }
        }

        /// <summary>
        /// 开始收集
        /// </summary>
        /// <param name="collectMin">收集定时器timer的值,null不开启定时器</param>
        /// <param name="showTime">显示收集时间</param>
        public override void StartCollect(float? collectMin, bool showTime)
        {
            try
            {
                CheckConnect();
                // A running period is closed first, so the valve is shut before a restart.
                if (collectingTmr.Enabled) StopCollect(null);
                // With null, the call only ends any running period.
                if (collectMin == null) return;
                // Converts minutes to milliseconds, e.g. 0.5 min gives 30000.
                collectingTmr.Interval = (float)collectMin * 60 * 1000;
                log.Debug("收集次数=" + (++collectCount));
                // Blocks the caller, polling every 500 ms, until tube reports stop showing
                // movement; an unknown (null) state does not wait.
                while (isMoving != null && (bool)isMoving)//由于收集架有延时，这里需等待停止
                {
                    Thread.Sleep(500);
                }
                log.Debug("isMoving=" + isMoving + " 开始收集");

                base.StartCollect(collectMin, showTime);
                // Opening valve 1 starts the collection; StopCollect closes it.
                com.AddCmd(new Cmd(proto.WriteValve(1, true), "WriteValve(1,true)"));//开始收集

                // When this timer elapses, collectingTmr_Elapsed closes the period and moves on.
                collectingTmr.Enabled = true;
                log.Debug("收集定时器开始:" + (collectingTmr.Interval / 1000.0) + "s");

                // No reply comes in test mode, so the valve state is set locally.
                if (Test) fcValve1 = true;
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 停止收集
        /// </summary>
        /// <param name="reason">说明</param>
        public override void StopCollect(string reason)
        {
            try
            {
                CheckConnect();
                log.Debug("停止收集，收集定时器关闭");
                // The timer is disabled before the valve is closed, so it cannot end this period a
                // second time.
                collectingTmr.Enabled = false;
                base.StopCollect(reason);
                com.AddCmd(new Cmd(proto.WriteValve(1, false), "WriteValve(1,false)"));//停止收集

                if (Test) fcValve1 = false;
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }
        #endregion

        #region 收集架功能(移动类)

        /// <summary>
        /// 移动到HOME
        /// </summary>
        /// <param name="instruManage"></param>
        public void MoveToHome(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                // Commands are only queued here; the rack's new position arrives later through
                // ResolveTube.
                com.AddCmd(new Cmd(proto.WriteHome(), "WriteHome"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到HOME")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 设置移动速度
        /// </summary>
        /// <param name="instruManage"></param>
        public void SetMoveSpeed(InstruManage instruManage, int speed)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.WriteMotorMoveSpeed(speed), "WriteMotorMoveSpeed"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置移动速度")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Move(InstruManage instruManage, int x, int y)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.WriteMotorMove(x, y), "WriteMotorMove(" + x + "," + y + ")"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动(" + x + "," + y + ")")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 校准对角
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="posi"></param>
        public void DiagonalPosi(InstruManage instruManage, int posi)
        {
            try
            {
                CheckConnect();
                // Appends "00" to the position, e.g. 2 gives "200".
                string key = posi.ToString() + "".PadLeft(2, '0');
                com.AddCmd(new Cmd(proto.WriteDiagonal(key), "WriteDiagonal posi=" + key));

                // Position 0 is logged as the waste position.
                string p = posi == 0 ? "Waste" : "P" + posi;
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("校准位置") + p));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 移动到废液
        /// </summary>
        /// <param name="instruManage"></param>
        public void MoveToWaste(InstruManage instruManage)
        {
            try
            {
                CheckConnect();
                com.AddCmd(new Cmd(proto.WriteWaste(), "WriteWaste"));

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到废液")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 设置收集架ID
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="rack1"></param>
        /// <param name="rack2"></param>
        public void SetRacks(InstruManage instruManage, int rack1, int rack2)
        {
            try
            {
                CheckConnect();
                // Rack numbers are sent as two digits, e.g. 3 becomes "03".
                string r1 = rack1.ToString().PadLeft(2, '0');
                string r2 = rack2.ToString().PadLeft(2, '0');
                com.AddCmd(new Cmd(proto.WriteRackId(r1, r2), "WriteRackId" + " rack1=" + rack1 + " rack2=" + rack2));
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置收集架ID")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }
        #endregion

        #region 收集功能

        /// <summary>
        /// 开始收集序列
        /// </summary>
        /// <param name="seqs">收集序列</param>
        /// <param name="startVial">收集瓶起始号</param>
        /// <param name="endVial">收集瓶终止号</param>
        /// <param name="flow">流速</param>
        /// <param name="volume">体积</param>
        /// <param name="delayVolume">延迟体积</param>
        /// <param name="delayOffset">否偏移延迟体积时间</param>
        public void StartSeq(List<FCollectSeqData> seqs, string startVial, string endVial, float flow, float volume, float delayVolume, bool delayOffset)
        {
            try
            {
                CheckConnect();
                log.Debug("开始收集序列(startVial=" + startVial + ",endVial=" + endVial + ",flow=" + flow + ",volume=" + volume + ",delayVolume=" + delayVolume + ",delayOffset=" + delayOffset + ")");
                this.startVial = startVial;
                this.endVial = endVial;
                this.flow = flow;
                this.volume = volume;
                this.delayOffset = delayOffset;

                currCollectSeq = null;
                nextCollectSeq = null;
                setVial = null;
                // Delay volume divided by flow gives minutes, e.g. 2 ml at 4 ml/min is 0.5 min.
                delayMin = delayVolume / flow;
                needDelay = delayMin > 0;
                collectSeqs = null;
                if (seqs != null && seqs.Count > 0)
                {
                    collectSeqs = new List<FCollectSeqData>();
                    for (int i = 0; i < seqs.Count; i++)
                    {
                        FCollectSeqData data = new FCollectSeqData();
                        data.Load(seqs[i]);

                        if (needDelay)
                        {
                            // Time and volume rows (modes 0 and 1) start later by the delay; peak
                            // rows are not shifted because NotifyFractionPeak delays each peak
                            // edge instead.
                            if (data.Param.Mode == 0 || data.Param.Mode == 1)
                            {
                                data.StartTime += delayMin;
                            }
                            // End times are moved only when delayOffset is set.
                            if (this.delayOffset && i <= seqs.Count - 1)
                            {
                                data.EndTime += delayMin;
                            }
                        }
                        // Used marks rows already past their end; GetCurrAndNextCollectSeq skips
                        // them.
                        data.Used = false;
                        collectSeqs.Add(data);
                    }

                    log.Debug("收集序列定时器开始");
                    // The first tick sees no tracked row and no chosen vial, so it takes the start
                    // path.
                    collectTmr.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 结束收集序列
        /// </summary>
        public void StopSeq()
        {
            try
            {
                CheckConnect();
                log.Debug("结束收集序列");
                // Returns early when no sequence is running, so a second call does nothing beyond
                // the connect check.
                if (!collectTmr.Enabled) return;
                log.Debug("收集序列定时器关闭");
                collectTmr.Enabled = false;
                // Closes the valve of an unfinished period before peak detection is stopped and
                // the needle is parked at waste.
                if (collectingTmr.Enabled) StopCollect(null);
                if (currCollectSeq != null && currCollectSeq.Param.Mode == 2)
                {
                    ClearFracPeak(currCollectSeq);
                }
                MoveToWaste(InsManage as InstruManage);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("结束收集序列")));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        public void NotifyFractionPeak(int mode)
        {
            try
            {
                CheckConnect();
                // Each edge takes effect after the delay, e.g. with delayMin 0.5 an edge received
                // now acts 30 s later.
                DateTime dt = DateTime.Now.AddMinutes(delayMin);
                // Mode 0 is a peak start and any other value is a peak end; peakQueue exists only
                // after SetFraction has run.
                peakQueue.Enqueue(new FCPeak(dt, mode == 0));
                log.Debug("按峰收集收到触发信号:mode(0开始，1停止)=" + mode + " 当前队列数=" + peakQueue.Count);
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 验证收集体积
        /// </summary>
        /// <param name="value">收集体积ml</param>
        public void ValidateVolume(float value)
        {
            if (value <= 0) throw new Exception(Lang.PS("体积必须{0}", ">0"));
        }

        /// <summary>
        /// 验证流速
        /// </summary>
        /// <param name="value">流速ml/min</param>
        public void ValidateFlow(float value)
        {
            if (value <= 0) throw new Exception(Lang.PS("流速必须{0}", ">0"));
        }

        /// <summary>
        /// 验证延迟体积
        /// </summary>
        /// <param name="value">延迟体积ml</param>
        public void ValidateDelayVolume(float value)
        {
            // Zero is allowed and leaves row times unshifted in StartSeq.
            if (value < 0) throw new Exception(Lang.PS("延迟体积必须{0}", ">=0"));
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 清除收集架当前所有状态
        /// </summary>
        private void ClearCurrInfo()
        {
            fcId = null;
            fcModel = null;
            fcTube = null;
            // The valve is set to false rather than null, so Info shows the stop state after a
            // reset.
            fcValve1 = false;
        }

        private void StopFraction(FCollectSeqParam param)
        {
            try
            {
                InstruManage im = InsManage as InstruManage;
                string ch_txt = param.Channel;
                log.Debug("param.Channel=" + ch_txt + " im.Channels=" + im.Channels);
                WinSignal ch = null;

                // Finds the signal channel by name; if several match, the last one wins, and with
                // no match ch stays null.
                for (int i = 0; i < im.Channels.Length; i++)
                {
                    if (im.Channels[i].Name == ch_txt) ch = im.Channels[i];
                }
                ((InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfFractionStop(ch);
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        private void SetFraction(FCollectSeqParam param)
        {
            InstruManage im = InsManage as InstruManage;
            string ch_txt = param.Channel;
            log.Debug("param.Channel=" + ch_txt + " im.Channels=" + im.Channels);
            WinSignal ch = null;

            for (int i = 0; i < im.Channels.Length; i++)
            {
                if (im.Channels[i].Name == ch_txt) ch = im.Channels[i];
            }
            int condition = param.Condition;
            float slop = 0;
            // Slope is only used when condition is 1; otherwise the detector receives 0.
            if (condition == 1) slop = param.Slope;
            log.Debug("按峰准备收集：condition(0阈值 1阈值和斜率)=" + condition + ",Channel=" + ch.Name + ",StartThreshold=" + param.StartThreshold + ",EndThreshold=" + param.EndThreshold + ",Slope=" + slop);

            ((InsManage as InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfFractionStart(
                ch, new CDFNotifyFraction(NotifyFractionPeak), param.StartThreshold, param.EndThreshold, slop);
            // The queue and start flag are reset each time peak detection is set up for a row.
            peakQueue = new Queue<FCPeak>();
            peakStart = false;

            string txt = "";
            if (condition == 0) txt = "条件=阈值,开始阈值=" + param.StartThreshold + ",结束阈值=" + param.EndThreshold;
            else if (condition == 1) txt = "条件=阈值和斜率,开始阈值=" + param.StartThreshold + ",结束阈值=" + param.EndThreshold + ",斜率=" + slop;
            txt += ",通道=" + ch.Name;
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("设置峰收集数据：{0}", txt)));
        }

        private void ClearFracPeak(FCollectSeqData seq)
        {
            // Stops detection on the row's channel, then drops queued and pending edges so none
            // carry over to the next row.
            StopFraction(seq.Param);
            if (peakQueue.Count > 0) peakQueue.Clear();
            currPeak = null;
        }

        /// <summary>
        /// 得到当前与下一行收集数据
        /// </summary>
        /// <param name="analyMin"></param>
        /// <returns></returns>
        private FCollectSeqData[] GetCurrAndNextCollectSeq(double analyMin)
        {
            FCollectSeqData curr = null;
            FCollectSeqData next = null;
            int currIdx = -1;
            // Walks rows in order and skips Used ones. Rows whose end time has passed are marked
            // Used for good. The first row with start <= analyMin < end becomes current. Rows not
            // yet started are passed over.
            for (int i = 0; i < collectSeqs.Count; i++)
            {
                if (collectSeqs[i].Used) continue;
                float startTime = collectSeqs[i].StartTime;
                float endTime = collectSeqs[i].EndTime;
                // A row ending exactly at analyMin counts as finished.
                if (analyMin >= endTime)
                {
                    collectSeqs[i].Used = true;
                    currIdx = i;
                }
                else if (analyMin >= startTime && analyMin < endTime)
                {
                    curr = collectSeqs[i];
                    currIdx = i;
                    break;
                }
            }
            // Next is the row after the last index touched, or row 0 when nothing matched. Example
            // with rows 0–5 and 5–10 min: at 3 the result is {row0, row1}; at 7 row0 becomes Used
            // and the result is {row1, null}; at 12 it is {null, null}.
            if (collectSeqs.Count > currIdx + 1) next = collectSeqs[currIdx + 1];
            return new FCollectSeqData[] { curr, next };
        }
        #endregion

        #region 控件事件
        private void Resolve(Cmd cmd)
        {
            byte[] data = cmd.Data;

            try
            {
                // Only frames that the protocol accepts get a response flag.
                if (proto.Resolve(data))
                {
                    // A reply containing the tube-status text is tagged with the same flag that
                    // MoveToVial attaches to its move command; other replies carry no flag.
                    if (Encoding.ASCII.GetString(data).IndexOf("FCTubeST") > -1)
                        cmd.Flag = "WriteMoveToTube";
                    else cmd.Flag = null;
                    com.RecResponse(cmd.Flag);
                }
            }
            catch (Exception exc)
            {
                // Frames that fail are logged as hex and dropped.
                log.Error(Util.GetBytesToX2Str(data, true) + " " + exc.Message);
                log.Error(exc.StackTrace);
            }
        }

        private void ResolveError(string error)
        {
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, error));
        }
        private void ResolveID(ReturnID id)
        {
            fcId = id;
        }
        private void ResolveModel(string model)
        {
            fcModel = model;
        }
        private void ResolveTube(ReturnTube tube)
        {
            // Movement means the reported X or Y differs from the previous report; on the first
            // report it is unknown (null), and StartCollect waits on this value.
            if (fcTube != null) isMoving = tube.X != fcTube.X || tube.Y != fcTube.Y;
            else isMoving = null;
            log.Debug("isMoving=" + isMoving);
            fcTube = tube;
        }
        private void ResolveValve1(bool on)
        {
            fcValve1 = on;
        }

        private void collectTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Only one tick at a time works on the sequence state.
                lock (this)
                {
                    // Elapsed analysis time in minutes is the clock that all row times are
                    // compared against.
                    double analyMin = (InsManage as InstruManage).AnalySpan.TotalMinutes;
                    FCollectSeqData[] dataArray = GetCurrAndNextCollectSeq(analyMin);
                    FCollectSeqData curr = dataArray[0];
                    FCollectSeqData next = dataArray[1];

                    // start means nothing is tracked and no vial is chosen, i.e. the first tick
                    // after StartSeq. nextRow means a different row has become active. finishedRow
                    // means the tracked row is no longer current and its end time is past.
                    bool start = currCollectSeq == null && nextCollectSeq == null && setVial == null;
                    bool nextRow = curr != null && currCollectSeq != curr && analyMin >= curr.StartTime;
                    bool finishedRow = currCollectSeq != null && currCollectSeq != curr && analyMin > currCollectSeq.EndTime;

                    if (start || nextRow || finishedRow)
                    {
                        log.Debug("curr = " + curr);
                        log.Debug("next = " + next);
                        log.Debug("currCollectSeq = " + currCollectSeq);
                        log.Debug("nextCollectSeq = " + nextCollectSeq);
                        log.Debug("start=" + start + ",nextRow=" + nextRow + ",finishedRow=" + finishedRow);
                        log.Debug("collectCount = " + collectCount);

                        if (start)
                        {
                            // The first vial is startVial; without one, the sequence ends at once.
                            collectCount = 0;
                            setVial = GetNextVial();
                            if (setVial == null)
                            {
                                StopSeq();
                                return;
                            }

                            if (curr == null)
                                MoveToWaste(InsManage as InstruManage);//按峰收集下,避免还在峰里面
                        }
                        if (finishedRow)
                        {
                            // Peak detection for the ended row is stopped before anything else.
                            if (currCollectSeq != null && currCollectSeq.Param.Mode == 2)
                            {
                                ClearFracPeak(currCollectSeq);
                            }
                            //按时间,体积才会出现,时间或体积已收集完，而该行时间未结束
                            if (collectingTmr.Enabled)
                            {
                                log.Debug("该行时间到，还在收集，将结束收集");
                                // The next vial is chosen before the valve closes, so the
                                // following row starts in a fresh vial; if the range is used up,
                                // the sequence ends.
                                setVial = GetNextVial();
                                log.Debug("下一瓶号:" + setVial);
                                StopCollect(Lang.PS("该行结束"));
                                if (setVial == null) StopSeq();
                            }
                            // Parks at waste between rows when another row follows and has not
                            // started yet.
                            if (setVial != null && next != null && !nextRow)
                                MoveToWaste(InsManage as InstruManage);
                        }
                        if (nextRow && setVial != null)
                        {
                            // A new row moves the needle to the chosen vial; peak rows first arm
                            // detection on their channel.
                            if (curr.Param.Mode == 2)
                            {
                                SetFraction(curr.Param);
                            }
                            MoveToVial(setVial);
                        }
                    }
                    // Tracking is updated after the decisions, so the next tick compares against
                    // this one.
                    currCollectSeq = curr;
                    nextCollectSeq = next;

                    if (currCollectSeq != null)
                    {
                        FCollectSeqParam param = currCollectSeq.Param;
                        if (param.Mode == 2)
                        {
                            // Only one edge is held at a time; the next is dequeued once the held
                            // one is consumed.
                            if (currPeak == null && peakQueue.Count > 0)
                            {
                                currPeak = peakQueue.Dequeue();
                            }
                            // An edge acts once its delayed time has passed. A start edge only
                            // raises peakStart. An end edge closes the valve and moves on to the
                            // next vial, or ends the sequence.
                            if (currPeak != null && ((FCPeak)currPeak).time <= DateTime.Now)
                            {
                                if (((FCPeak)currPeak).start)
                                {
                                    peakStart = true;
                                    currPeak = null;
                                }
                                else if (!((FCPeak)currPeak).start)
                                {
                                    //峰结束后，岗峰时间到，这里要移动到下一瓶
                                    currPeak = null;
                                    StopCollect(Lang.PS("按峰收集停止"));
                                    setVial = GetNextVial();
                                    if (setVial != null) MoveToVial(setVial);
                                    else StopSeq();
                                }
                            }
                        }

                        // Builds the reported position in vial format, e.g. rack 1, column B, row
                        // 7 gives "1B07".
                        string collVial = fcTube.RackNo + fcTube.Col + fcTube.Row.ToString("00");
                        // Nothing starts until the device reports the needle at the target vial,
                        // no collection is running, and a vial remains.
                        if (setVial == null || collVial != setVial || status == Status.Collect)
                        {
                            return;
                        }

                        if (param.Mode == 0)
                        {
                            //按时间收集
                            float collectMin = param.TimeMin;
                            // Time rows collect for TimeMin minutes per vial; the timer check
                            // keeps a tick from restarting a running period.
                            if (collectMin > 0 && !collectingTmr.Enabled)
                            {
                                log.Debug("按时间准备收集：已收集次数=" + collectCount + ",timeMin=" + collectMin);
                                float timer = (float)collectMin;
                                StartCollect(timer, true);
                            }
                        }
                        else if (param.Mode == 1)
                        {
                            //按体积收集
                            float collecVolume = param.Volume;
                            if (collecVolume > 0 && !collectingTmr.Enabled)
                            {
                                log.Debug("按体积准备收集：已收集次数=" + collectCount + ",volume=" + collecVolume);
                                // Volume divided by flow gives the period, e.g. 3 ml at 1.5 ml/min
                                // is 2 min.
                                float timer = collecVolume / flow;
                                StartCollect(timer, true);
                            }
                        }
                        else if (param.Mode == 2)
                        {
                            //按峰收集
                            if (peakStart && !collectingTmr.Enabled)
                            {
                                // The flag is consumed so that one start edge starts only one
                                // period.
                                peakStart = false;
                                log.Debug("按峰准备收集：已收集次数=" + collectCount);
                                // E.g. volume 2 ml at flow 4 ml/min caps the period at 0.5 min; a
                                // peak end edge may stop it sooner.
                                float timer = volume / flow;//将按体积的结束时间作为定时器，作峰定时器PeakTimer的补充
                                StartCollect(timer, false);
                            }
                        }
                    }
                    else if (nextCollectSeq == null)
                    {
                        // No active row and none following means every row is done, so the
                        // sequence ends.
                        StopSeq();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors in a tick are only logged; the timer keeps polling.
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
            }
        }

        private void collectingTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Runs on a timer thread, outside the lock taken by the polling handler.
                StopCollectAndMoveToNextVial(null);
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
            }
        }
        #endregion

        #region 瓶子转化
        /// <summary>
        /// 停止收集并移动到下一个瓶子
        /// </summary>
        /// <param name="reason">说明</param>
        private void StopCollectAndMoveToNextVial(string reason)
        {
            // The vial is chosen first, then the valve is closed, then the move is sent; an
            // exhausted range ends the sequence instead.
            setVial = GetNextVial();
            log.Debug("下一瓶号:" + setVial);
            StopCollect(reason);
            if (setVial != null) MoveToVial(setVial);
            else StopSeq();
        }

        /// <summary>
        /// 得到下一个瓶号
        /// </summary>
        /// <returns></returns>
        private string GetNextVial()
        {
            // With no vial chosen yet, the sequence begins at startVial.
            if (setVial == null) return startVial;

            int[] setVialC = VialConvert(setVial);
            int[] endVialC = VialConvert(endVial);
            if (HasNextVial(setVialC, endVialC))
            {
                // Steps the row first, then the column letter, then the rack, using the rack size
                // from fcId. With Row1 = 12 and Col1 = 5, "1A12" becomes "1B01" and "1E12" becomes
                // "2A01".
                int row = setVialC[0] == 1 ? fcId.Row1 : fcId.Row2;
                int col = setVialC[0] == 1 ? fcId.Col1 : fcId.Col2;
                if (setVialC[1] + 1 <= row)
                    setVialC[1]++;
                else if (setVialC[2] + 1 <= (64 + col))
                {
                    setVialC[2]++;
                    setVialC[1] = 1;
                }
                else
                {
                    setVialC[0]++;
                    setVialC[1] = 1;
                    setVialC[2] = 65;
                }
                return VialConvert(setVialC);
            }
            // Null when setVial is already at or past endVial.
            return null;
        }


        /// <summary>
        /// 移动到下一个瓶子
        /// </summary>
        /// <param name="vial"></param>
        public void MoveToVial(string vial)
        {
            try
            {
                CheckConnect();
                int[] vialC = VialConvert(vial);
                // Sent with the "WriteMoveToTube" flag, the same one Resolve sets on tube-status
                // replies; the column goes back out as its letter.
                com.AddCmd(new Cmd(true, "WriteMoveToTube", proto.WriteMoveToTube(vialC[0], ((char)vialC[2]).ToString(), vialC[1]),
                    "WriteMoveToTube:" + vial));

                //测试先赋值
                if (Test) fcTube = new ReturnTube(false, false, vialC[0], ((char)vialC[2]).ToString(), vialC[1], 0, 0);

                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("移动到瓶") + ":" + vial));
            }
            catch (Exception exc)
            {
                log.Error(exc.Message);
                log.Error(exc.StackTrace);
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, exc.Message));
                throw exc;
            }
        }

        /// <summary>
        /// 比较是否还存在下一瓶（按横排走）
        /// </summary>
        /// <param name="setVialC"></param>
        /// <param name="endVialC"></param>
        /// <returns></returns>
        private bool HasNextVial(int[] setVialC, int[] endVialC)
        {
            // Orders vials by rack, then column letter, then row; returns true only when setVial
            // comes strictly before endVial.
            if (setVialC[0] < endVialC[0]) return true;
            else if (setVialC[0] > endVialC[0]) return false;
            else if (setVialC[2] < endVialC[2]) return true;
            else if (setVialC[2] > endVialC[2]) return false;
            else if (setVialC[1] < endVialC[1]) return true;
            else if (setVialC[1] > endVialC[1]) return false;
            return false;
        }

        /// <summary>
        /// 瓶转化为数字
        /// </summary>
        /// <param name="vial"></param>
        /// <returns></returns>
        private int[] VialConvert(string vial)
        {
            // The format is rack digit, column letter, two-digit row: "1B07" gives {1, 7, 66},
            // with the column kept as its character code.
            int rackNo = int.Parse(vial.Substring(0, 1));
            int row = int.Parse(vial.Substring(2, 2));
            int col = vial[1];
            return new int[] { rackNo, row, col };
        }

        /// <summary>
        /// 数字转化为瓶
        /// </summary>
        /// <param name="vialC"></param>
        /// <returns></returns>
        private string VialConvert(int[] vialC)
        {
            // Reverses the parser: {1, 7, 66} gives "1B07", with the row padded to two digits.
            return vialC[0] + ((char)vialC[2]).ToString() + vialC[1].ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// A peak edge from the detector: the time it takes effect and whether it starts (true) or
        /// ends a peak.
        /// </summary>
        public struct FCPeak
        {
            public DateTime time;
            public bool start;

            public FCPeak(DateTime time, bool start)
            {
                this.time = time;
                this.start = start;
            }
        }
        #endregion
    }
}
