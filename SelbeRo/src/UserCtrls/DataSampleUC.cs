/*
 * Feeds live detector readings into the chromatogram control it derives from, and drives the
 * acquisition lifecycle around it: configure, start with or without an injection record, pause,
 * resume, save, snapshot and load. Each incoming point passes through ShowSignals, which may queue
 * raw values for text files, apply a moving average and buffer a copy per channel; when the
 * average setting is off the point is also drawn at once. When it is on, a one-second timer drains
 * the buffers through RemoveSignals and compares the running total with elapsed time times channel
 * frequency, merging or inserting averaged points so the curve keeps its expected density.
 * CdfStart or CdfSample has to run first, because CdfStartBase allocates the per-channel buffers
 * and frequencies that the tick, ShowSignals and CdfSave index by channel position. The buffers,
 * the raw-value queues and the writer threads all synchronise on the same lock object.
 */
using CyroDor;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SelbeRo.Util;
using SzUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Per-channel arrays here are indexed by position in InsManage.Channels, and an incoming point
    /// is routed by comparing its DataId with Channels[i].DataId.
    /// </summary>
    public class DataSampleUC : GalraLia.CDFDataUC, IWinDataSampleUC
    {
        /// <summary>
        /// One logger for the declaring type, used for diagnostics and for the errors that the
        /// catch blocks swallow.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Read without null checks by the start, save, signal and attenuation methods, so it has
        /// to be assigned before any of them run.
        /// </summary>
        public InstruManage InsManage { get; set; }

        /// <summary>
        /// Passed unchanged to base.Start by both CdfStart and CdfSample.
        /// </summary>
        public int ColumnLength { get; set; }

        #region 余量 avg
        /// <summary>
        /// 智能平滑次数
        /// </summary>
        private int smoothNum;
        /// <summary>
        /// 平滑临时信号
        /// </summary>
        private List<float>[] smoothSignals;
        /// <summary>
        /// 临时信号
        /// </summary>
        private List<WinSignal>[] signals;
        /// <summary>
        /// 余量计算
        /// </summary>
        private float[] freqs;
        /// <summary>
        /// Created in the constructor but enabled only by CdfStartBase in average mode, with a 1000
        /// ms interval; its handler is signalTmr_Tick.
        /// </summary>
        private System.Windows.Forms.Timer signalTmr;
        /// <summary>
        /// Set from cdf_smooth; turns on the moving average applied in ShowSignals.
        /// </summary>
        private bool smooth = false;

        /// <summary>
        /// Set from cdf_average; when true, points are buffered and drawn by the timer instead of
        /// at once, and CdfSave flushes whatever is left in the buffers.
        /// </summary>
        private bool average = false;
        /// <summary>
        /// 处理信号的时间点
        /// </summary>
        private DateTime? averageTime;
        /// <summary>
        /// 多余的14毫秒已累计时间
        /// </summary>
        private int sum14MS;
        /// <summary>
        /// 每个信号需要的毫秒数
        /// </summary>
        private int msPerSignal;
        /// <summary>
        /// 多余的14毫秒已添加的数量
        /// </summary>
        private int extraFreq;
        /// <summary>
        /// 信号保留小数位
        /// </summary>
        private int signalValueNum;
        /// <summary>
        /// 停止信号定时器
        /// </summary>
        bool stopSignalTmr = false;
        /// <summary>
        /// 开始谱图前多少个信号
        /// </summary>
        private int[] beforeStartSignalNums;
        /// <summary>
        /// 每个通道信号理论值
        /// </summary>
        private int[] cdfsSignalNumTheory;
        /// <summary>
        /// Set to the run's start time by CdfStartBase; signalTmr_Tick derives the expected point
        /// count from it and does nothing while it is null, which is how CdfSave stops the timer's
        /// work after its final flush.
        /// </summary>
        private DateTime? startSignalTime;
        /// <summary>
        /// 每个通道上一秒所缺的信号数量
        /// </summary>
        private int[] nextSignalsNum;
        /// <summary>
        /// 记录处理谱图信号日志
        /// </summary>
        private bool isLogHandleSignal = false;
        /// <summary>
        /// 记录添加谱图信号日志
        /// </summary>
        private bool isLogAddSignal = false;
        #endregion
        /// <summary>
        /// 进样信息
        /// </summary>
        private GalraLia.CDFInfoItem cdfInfoItems = null;

        /// <summary>
        /// Container for designer components; created by InitializeComponent and released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads every behaviour switch from the INI configuration once, here, so changing those
        /// settings affects only controls created afterwards.
        /// </summary>
        public DataSampleUC()
        {
            log.Debug("DataSampleUC 开始");

            InitializeComponent();

            #region 余量 avg
            // The handler is attached once per control, so later runs only change the interval and
            // the enabled state.
            if (signalTmr == null)
            {
                signalTmr = new System.Windows.Forms.Timer();
                signalTmr.Tick += new EventHandler(signalTmr_Tick);
            }
            #endregion
            // Registers AfterSaveFile as the base control's callback after a chromatogram file is
            // saved.
            this.OnAfterSaveFile = new GalraLia.CDFDataUC.DelegateAfterSaveFile(AfterSaveFile);

            log.Debug("GetINIConfigValue 开始");
            // These flags are on only when the setting is exactly "1"; any other text, including
            // an absent setting, leaves them off.
            smooth = SysConfig.ConfigManage.GetINIConfigValue("cdf_smooth") == "1";
            smoothNum = (int)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("cdf_smooth_num"), 8, typeof(int));
            average = SysConfig.ConfigManage.GetINIConfigValue("cdf_average") == "1";
            signalValueNum = (int)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("cdf_signalvaluenum"), 4, typeof(int));
            // Attenuation choices come as two comma-separated lists; Attenuate later uses the
            // selected id to index attenuateTexts and parses that text as the factor sent to the
            // instrument.
            this.attenuateShow = SysConfig.ConfigManage.GetINIConfigValue("attenuate_show") == "1";
            string texts = (string)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("attenuate_texts"), "0", typeof(string));
            this.attenuateTexts = texts.Split(',');
            string values = (string)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("attenuate_values"), "1", typeof(string));
            string[] _attenuateValues = values.Split(',');
            // float.Parse throws on any entry that is not a number, which aborts construction; for
            // example "1,2,4" yields three values.
            this.attenuateValues = new float[_attenuateValues.Length];
            for (int i = 0; i < _attenuateValues.Length; i++)
                this.attenuateValues[i] = float.Parse(_attenuateValues[i]);


            #region 记录处理谱图原始信号日志
            // Unlike the switches above, these compare against "true", so a value of "1" leaves
            // logging off.
            isLogHandleSignal = SysConfig.ConfigManage.GetINIConfigValue("log_handlesignal") == "true";
            isLogAddSignal = SysConfig.ConfigManage.GetINIConfigValue("log_addsignal") == "true";
            #endregion
            #region 储存原始信号
            // Enables the raw-value queues filled in ShowSignals and written to per-channel text
            // files by SaveOrigSignalTxt.
            isSaveOrigSignal = SysConfig.ConfigManage.GetINIConfigValue("save_origsignal") == "true";
            #endregion
            log.Debug("DataSampleUC 结束");
        }

        #region 余量 avg
        
        /// <summary>
        /// 清空signal信号已拷贝到临时对象
        /// </summary>
        /// <returns></returns>
        private List<WinSignal>[] RemoveSignals()
        {
            // Locked on the same object as ShowSignals so points added during the copy are neither lost
            // nor moved twice. Only the count seen at entry is moved, and every list is replaced
            // by an empty one in the result.
            lock (thisLock)
            {
                // Sized from the current buffers, so the result has one list per channel of the
                // running acquisition.
                List<WinSignal>[] newSignals = new List<WinSignal>[signals.Length];
                int[] countSum = new int[signals.Length];
                for (int i = 0; i < signals.Length; i++)
                    countSum[i] = signals[i].Count;
                for (int i = 0; i < countSum.Length; i++)
                {
                    newSignals[i] = new List<WinSignal>();
                    // Taking from index 0 each time keeps arrival order in the result; with five
                    // points queued, five RemoveAt(0) calls empty the list.
                    for (int j = 0; j < countSum[i] && countSum[i] > 0; j++)
                    {
                        newSignals[i].Add(signals[i][0]);
                        signals[i].RemoveAt(0);
                    }
                }
                return newSignals;
            }
        }
        /// <summary>
        /// tick1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void signalTmr1_Tick(object sender, EventArgs e)
        {
            // Alternative per-second routine that budgets a fixed count per tick instead of
            // comparing against elapsed time; it carries any shortfall into the next tick and
            // spreads makeup points through the next batch.
            DateTime now = DateTime.Now;
            // Returning here also clears averageTime, so drift accumulation starts again from zero
            // on the next running tick.
            if (signals == null || stopSignalTmr)
            {
                averageTime = null;
                return;
            }
            log.Debug(InsManage.Instru.Name + " 信号定时器：signals=" + signals + " stopSignalTmr=" + stopSignalTmr);
            // The first tick only records its time; drift is measured from the second tick on.
            if (!averageTime.HasValue)
            {
                averageTime = now;
                sum14MS = 0;
                log.Debug("sum14MS=0");
            }
            else
            {
                extraFreq = 0;
                // Each tick adds how late it fired beyond the nominal interval; once that drift
                // reaches one sample period, whole extra samples are allowed. At 10 Hz
                // (msPerSignal 100) with ticks 14 ms late, the eighth late tick brings the sum to
                // 112, giving extraFreq 1 and leaving 12 carried over.
                sum14MS += (int)(now - averageTime.Value).TotalMilliseconds - signalTmr.Interval;
                averageTime = now;
                if (sum14MS >= msPerSignal)
                {
                    extraFreq = sum14MS / msPerSignal;
                    log.Debug("多余的14毫秒累计时间:" + sum14MS + ">每个信号需要的毫秒数:" + msPerSignal + " 增加" + extraFreq + "个额外采集频率");
                    sum14MS -= msPerSignal * extraFreq;
                }
            }
            List<WinSignal>[] sigs;
            try
            {
                sigs = RemoveSignals();
                for (int i = 0; i < sigs.Length; i++)
                {
                    // Expected count for this tick: nominal frequency plus drift extras minus
                    // points already buffered before the run started. For example 10 + 1 - 2 = 9.
                    // The subtraction applies only once, since the finally block zeroes those
                    // counts.
                    float freq = freqs[i] + extraFreq - beforeStartSignalNums[i];
                    if (beforeStartSignalNums[i] > 0)
                        log.Debug("beforeStartSignalNums[" + i + "]=" + beforeStartSignalNums[i]);
                    int intervalSignal = 0;
                    // A positive nextSignalsNum is the shortfall left by the previous tick;
                    // intervalSignal spaces the makeup points through this batch.
                    if (nextSignalsNum[i] > 0)
                    {
                        if (sigs[i].Count >= freq)
                        {
                            if (sigs[i].Count >= freq + nextSignalsNum[i])
                            {
                                log.Debug("上一秒缺" + nextSignalsNum[i] + "个信号，实际频率>=理论频率+所缺信号数,不用补信号");
                            }
                            else
                            {
                                // Example: shortfall 3, freq 10 and 11 points arrived. 11 is below
                                // 13, so the shortfall becomes 3 + 10 - 11 = 2 and intervalSignal
                                // is 11 / 2 = 5, putting makeup points at indexes 0 and 5.
                                nextSignalsNum[i] = nextSignalsNum[i] + (int)freq - sigs[i].Count;
                                intervalSignal=sigs[i].Count / nextSignalsNum[i];
                                log.Debug("实际频率>=理论频率,补上后上一秒还缺" + nextSignalsNum[i] + "个信号，间隔" + intervalSignal + "个补一个信号");
                            }
                        }
                        else
                        {
                            // Example: 9 points against a shortfall of 3 gives intervalSignal 3,
                            // so makeup points fall at indexes 0, 3 and 6.
                            intervalSignal = sigs[i].Count / nextSignalsNum[i];
                            log.Debug("上一秒缺" + nextSignalsNum[i] + "个信号，间隔" + intervalSignal + "个补一个信号");
                        }
                    }
                    int cdfsSignalNum = this.cdfsSignalNum[i];//已有
                    // A zero count in the base control is treated as a fresh chromatogram, so the
                    // running theoretical total restarts from zero.
                    if (cdfsSignalNum == 0)
                    {
                        cdfsSignalNumTheory[i] = 0;
                    }
                    // With enough points, the handler caps the count at freq plus the shortfall
                    // and the shortfall is cleared. With fewer, every point is drawn and the new
                    // shortfall is freq minus the count. An empty batch changes neither the totals
                    // nor the shortfall.
                    if (sigs[i].Count >= freq)
                    {
                        log.Debug("实际频率" + sigs[i].Count + " >= 理论频率" + freq + " 应有" + cdfsSignalNumTheory[i] + " 已有" + cdfsSignalNum);
                        cdfsSignalNumTheory[i] += (int)freq;
                        HandleSignalsMoreThanFreq(intervalSignal, (int)freq, sigs[i], cdfLastSignals[i], nextSignalsNum[i]);
                        nextSignalsNum[i] = 0;
                    }
                    else if (sigs[i].Count > 0)
                    {
                        log.Debug("实际频率" + sigs[i].Count + " < 理论频率" + freq + " 应有" + cdfsSignalNumTheory[i] + " 已有" + cdfsSignalNum);
                        cdfsSignalNumTheory[i] += (int)freq;
                        HandleSignalsLessThanFreq(intervalSignal, cdfLastSignals[i], (int)freq, nextSignalsNum[i], sigs[i]);//每个信号加一个线
                        nextSignalsNum[i] = (int)(freq - sigs[i].Count);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            finally
            {
                // Runs even when processing throws, so the points that were already buffered
                // before the run are subtracted on the first tick only.
                for (int i = 0; i < beforeStartSignalNums.Length; i++) beforeStartSignalNums[i] = 0;
            }
        }
        #endregion

        /// <summary>
        /// Timer handler attached in the constructor. Each second it moves the buffered points to
        /// the chart and corrects their number against the count expected from the elapsed time.
        /// </summary>
        private void signalTmr_Tick(object sender, EventArgs e)
        {
            List<WinSignal>[] sigs = null;
            try
            {
                DateTime now = DateTime.Now;
                // Does nothing before CdfStartBase allocates buffers, while paused by CdfStop, or
                // after CdfSave has cleared the start time.
                if (!(signals != null && !stopSignalTmr && startSignalTime.HasValue)) return;
                // Milliseconds since CdfStartBase, so the target below is cumulative for the whole
                // run rather than per tick.
                long mss = (long)(now - startSignalTime.Value).TotalMilliseconds;
                sigs = RemoveSignals();
                int[] sum = new int[sigs.Length];
                // Guards the indexing into cdfsSignalNum below when the base control holds a
                // different number of channels from the drained buffers.
                if (sigs != null && cdfsSignalNum != null && sigs.Length != cdfsSignalNum.Length) return;
                for (int i = 0; i < sigs.Length; i++)
                {
                    int num = cdfsSignalNum[i];//已有
                    // mss * freqs[i] is computed in float, so it does not overflow int before the
                    // division.
                    int target = (int)(mss * freqs[i] / 1000);//应有线
                    // cdfsSignalNum is the base control's per-channel count, used here as the
                    // number already drawn. Example at 10 Hz after 5000 ms: target 50; with 40
                    // drawn and 12 buffered the count is 52.
                    int count = num + sigs[i].Count;//总数
                    List<WinSignal> sig = sigs[i];
                    if (count >= target)
                    {
                        int chazhi = count - target;
                        if (isLogHandleSignal) log.Debug("[" + i + "]实际总信号量" + count + " >= 理论" + target + "(差" + chazhi + ") 已有" + num);

                        // The tolerance is half a second of samples (5 at 10 Hz). Above it, the
                        // buffer is squeezed by averaging pairs; within it, points are drawn
                        // unchanged. From the example, 52 against 50 passes through, while 60
                        // buffered (count 100, excess 50) goes to merging.
                        if (chazhi > freqs[i] / 2)
                        {
                            HandleSignalsAndAddSignal(true, chazhi, sig);
                        }
                        else
                        {
                            for (int j = 0; j < sig.Count; j++) AddSignals(sig[j]);
                        }
                    }
                    else if (target > count)
                    {
                        // Mirror case: the run is behind its target. A gap larger than half a
                        // second of samples makes HandleSignalsAndAddSignal insert averaged points
                        // between neighbours.
                        int chazhi = target - count;
                        if (isLogHandleSignal) log.Debug("[" + i + "]实际总信号量" + count + " < 理论" + target + "(差" + chazhi + ") 已有" + num);
                        if (chazhi > freqs[i] / 2)
                        {
                            HandleSignalsAndAddSignal(false, chazhi, sig);
                        }
                        else
                        {
                            for (int j = 0; j < sig.Count; j++) AddSignals(sig[j]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The lengths are logged because a mismatch between buffers and base-control
                // channels is one of the ways indexing in this loop can fail.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                log.Error(sigs != null ? "sigs.Length=" + sigs.Length : "sigs=null");
                log.Error(cdfsSignalNum != null ? "cdfsSignalNum.Length=" + cdfsSignalNum.Length : "cdfsSignalNum=null");
            }
        }

        /// <summary>
        /// 实际信号大于理论
        /// </summary>
        /// <param name="cdfLastSignal"></param>
        private void HandleSignalsMoreThanFreq(int intervalSignal, int freq, List<WinSignal> sig, float? cdfLastSignal,int nextSignalNum)
        {
            // Counts the makeup points actually added, so no more than nextSignalNum are inserted
            // in this batch.
            int nextFreq = 0;
            // At most freq plus the shortfall points are drawn; beyond that, the tail is folded
            // into the last drawn point below.
            for (int j = 0; j < sig.Count && j < freq + nextSignalNum; j++)//多余信号不添加
            {
                // A null entry is logged with the whole batch and skipped, but it still uses up
                // one of the allowed slots.
                if (sig[j] == null)
                {
                    if (j < sig.Count)
                    {
                        string str = "";
                        for (int k = 0; k < sig.Count; k++)
                        {
                            if (sig[k] != null) str += "(" + sig[k].DataId + "," + sig[k].Signal + ")";
                            else str += "null";
                        }
                        log.Error("signals=" + str);
                    }
                    continue;
                }
                // Makeup points go at multiples of intervalSignal; an intervalSignal of 0 means no
                // makeup is due.
                if (intervalSignal != 0 && j % intervalSignal == 0 && nextFreq<nextSignalNum)
                {
                    nextFreq+=MakeupSignals(sig, j, cdfLastSignal);
                }
                float signalValue = sig[j].Signal;
                // At the last allowed slot the value becomes the mean of that point and every
                // later one. Example: freq 10, no shortfall, 13 points: at j = 9 the points at
                // indexes 9 to 12 are averaged, dividing by 13 - 10 + 1 = 4.
                if (j + 1 >= freq + nextSignalNum && sig.Count > freq + nextSignalNum)
                {
                    float margin = 0;
                    for (int k = j; k < sig.Count; k++)
                        margin += sig[k].Signal;
                    signalValue = (float)Math.Round(margin / (sig.Count - freq - nextSignalNum + 1), signalValueNum);
                    if (isLogHandleSignal) log.Debug("实际信号量>freq + nextSignalNum,最后一个信号为平均值：" + signalValue);
                }
                // Written back into the buffered object so AddSignals draws the averaged value.
                sig[j].Signal = signalValue;

                AddSignals(sig[j]);
            }
        }

        /// <summary>
        /// 实际信号小于理论
        /// </summary>
        /// <param name="cdfLastSignal"></param>
        /// <param name="sig"></param>
        private void HandleSignalsLessThanFreq(int intervalSignal, float? cdfLastSignal, int freq,int nextSignalNum, List<WinSignal> sig)
        {
            // Counts makeup points so that no more than nextSignalNum are inserted.
            int nextFreq = 0;
            // Every non-null point is drawn here; the caller records the rest of the shortfall for
            // the next tick.
            for (int j = 0; j < sig.Count; j++)
            {
                if (sig[j] == null)
                {
                    string str = "";
                    for (int k = 0; k < sig.Count; k++)
                    {
                        if (sig[k] != null) str += "(" + sig[k].DataId + "," + sig[k].Signal + ")";
                        else str += "null";
                    }
                    log.Error("signals=" + str);
                    continue;
                }
                // Same spacing rule as in HandleSignalsMoreThanFreq: makeup at multiples of
                // intervalSignal while makeup is still owed.
                if (intervalSignal != 0 && j % intervalSignal == 0 && nextFreq < nextSignalNum)
                {
                    nextFreq+=MakeupSignals(sig, j, cdfLastSignal);
                }
                AddSignals(sig[j]);
            }
        }


        #region 补信号放O
        /// <summary>
        /// 处理本次信号和添加信号
        /// </summary>
        /// <param name="actualMoreThanThoery"></param>
        /// <param name="numCount"></param>
        /// <param name="cdfSignals"></param>
        private void HandleSignalsAndAddSignal(bool actualMoreThanThoery, int numCount, List<WinSignal> cdfSignals)
        {
            // Failures are logged and swallowed; points already passed to AddSignals stay drawn.
            try
            {
                // actualMoreThanThoery picks merging (too many points) or inserting (too few);
                // numCount is how many points to remove or add.
                if (actualMoreThanThoery)
                {
                    //2增为1，前后平均
                    int numCountFact = Math.Min(numCount, cdfSignals.Count / 2);
                    // The merge count is capped at half the batch, since each merge consumes two
                    // points.
                    if (isLogHandleSignal) log.Debug("本次有" + cdfSignals.Count + "个信号，合并前" + numCountFact * 2 + "个信号为" + numCountFact + "个信号");
                    // Works in place: the average of the pair at 2i and 2i+1 is stored at index i,
                    // which is never ahead of a pair still to be read. Example with 2, 4, 6, 8, 10
                    // and numCount 2: it draws 3 and 7, then the remaining 10, so three points
                    // stand for five.
                    for (int i = 0; i < numCountFact; i++)
                    {
                        float value = (cdfSignals[i * 2].Signal + cdfSignals[i * 2 + 1].Signal) / 2;
                        cdfSignals[i].Signal = value;
                        AddSignals(cdfSignals[i]);
                    }
                    // Points beyond the merged pairs are drawn unchanged.
                    for (int i = numCountFact * 2; i < cdfSignals.Count; i++)
                    {
                        AddSignals(cdfSignals[i]);
                    }
                }
                else
                {
                    //1增为2，在前一个添加一个平均值
                    int numCountFact = Math.Min(cdfSignals.Count - 1, numCount);
                    // Inserting needs a following neighbour, so a batch of one point, or a zero
                    // gap, falls through to drawing the batch unchanged.
                    if (numCountFact > 0)
                    {
                        if (isLogHandleSignal) log.Debug("本次有" + cdfSignals.Count + "个信号，在前" + numCountFact + "个信号后加" + numCountFact + "个信号");
                        // Each step draws a point, then overwrites it with the mean of itself and
                        // its successor and draws it again. Example with 2, 4, 6 and numCount 5:
                        // the cap is 2, and the output is 2, 3, 4, 5 followed by 6.
                        for (int i = 0; i < numCountFact; i++)
                        {
                            AddSignals(cdfSignals[i]);
                            float value = (cdfSignals[i].Signal + cdfSignals[i + 1].Signal) / 2;
                            cdfSignals[i].Signal = value;
                            AddSignals(cdfSignals[i]);
                        }
                        // The overwritten values are not read again, because each step reads only
                        // index i and i+1 before index i is changed.
                        for (int i = numCountFact; i < cdfSignals.Count; i++) AddSignals(cdfSignals[i]);
                    }
                    else
                    {
                        // No room to insert, so the batch goes through as received.
                        for (int i = 0; i < cdfSignals.Count; i++) AddSignals(cdfSignals[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }



        /// <summary>
        /// 补充信号
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="j"></param>
        /// <param name="cdfLastSignal"></param>
        /// <returns></returns>
        private int MakeupSignals(List<WinSignal> sig, int j, float? cdfLastSignal)
        {
            try
            {
                // The makeup value is the mean of this point and its predecessor; for the first
                // point of a batch the predecessor is cdfLastSignal, and when that is null the
                // value is left unchanged.
                float value = sig[j].Signal;
                // Example: the previous chart value is 2.0 and sig[0] is 4.0, so the makeup value
                // is 3.0.
                if (j == 0)
                {
                    if (cdfLastSignal != null) value = (sig[j].Signal + (float)cdfLastSignal) / 2;
                }
                else value = (sig[j].Signal + sig[j - 1].Signal) / 2;
                log.Debug("补信号：" + value);
                // The new value replaces sig[j].Signal, so callers that later read sig[j] see the
                // averaged value.
                sig[j].Signal = value;

                AddSignals(sig[j]);
                // Returns 1 when a point was drawn and 0 after a logged failure, so the caller's
                // makeup count only grows for points actually added.
                return 1;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// 添加信号
        /// </summary>
        /// <param name="signal"></param>
        private void AddSignals(WinSignal signal)
        {
            // Maps the point to its channel position by DataId.
            for (int i = 0; i < InsManage.Channels.Length; i++)
                if (InsManage.Channels[i].DataId == signal.DataId)
                {
                    // The value is drawn at the moment of the call, so callers may change the same
                    // WinSignal object afterwards without altering the drawn point.
                    base.AddSignals(i, signal.Signal, signal.Unit, signalValueNum);
                    if (isLogAddSignal)
                    log.Debug("AddSignals:" + InsManage.Instru.Name + " ,id=" + i + ",signal=" + signal.Signal);

                // Stops at the first matching channel; a point whose DataId matches no channel is
                // dropped without logging.
                return;
                }
        }

        #region IWinDataSampleUC

        /// <summary>
        /// 显示信号
        /// </summary>
        /// <param name="signal"></param>
        public void ShowSignals(WinSignal signal)
        {
            try
            {
                lock (thisLock)
                {
                    // Rounding happens first, so the raw queue, the smoothing window and the
                    // buffered copy all see the rounded value.
                    float signalValue = (float)Math.Round(signal.Signal, signalValueNum);
                    #region 算法2+
                    // startAddOrigSignal is off between CdfSave and the next CdfSample, so no raw
                    // values are queued outside an injection run.
                    if (isSaveOrigSignal && saveOrigSignals != null && startAddOrigSignal)
                    {
                        for (int i = 0; i < InsManage.Channels.Length; i++)
                        {
                            if (InsManage.Channels[i].DataId == signal.DataId)
                            {
                                saveOrigSignals[i].Enqueue(signalValue);

                                #region 原始信号保存到txt
                                // Once 1000 values are queued, a writer thread starts. Any further
                                // signals arriving before it drains the queue can start more
                                // threads, and those wait on the lock.
                                if (saveOrigSignals[i].Count >= 1000)
                                {
                                    log.Debug("准备写入文件，数量：" + saveOrigSignals[i].Count);
                                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrigSignalTxt));
                                    thread.Start(i);
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion
                    // Moving average over the last smoothNum points per channel. Until the window
                    // is full the rounded raw value passes through.
                    if (smooth && smoothSignals != null)
                    {
                        for (int i = 0; i < InsManage.Channels.Length; i++)
                        {
                            if (InsManage.Channels[i].DataId == signal.DataId)
                            {
                                // A channel with no window allocated is skipped.
                                if (smoothSignals[i] == null) continue;
                                smoothSignals[i].Add(signalValue);
                                // Example with smoothNum 3: after 1, 2, 3 the output is 2 and the
                                // window becomes 2, 3; a following 6 gives (2 + 3 + 6) / 3, about
                                // 3.67.
                                if (smoothSignals[i].Count >= smoothNum)
                                {
                                    float avgValue = 0;
                                    for (int j = 0; j < smoothNum; j++) avgValue += smoothSignals[i][j];
                                    // The average is rounded only when signalValueNum is positive;
                                    // otherwise it keeps its full precision.
                                    if (signalValueNum > 0) signalValue = (float)Math.Round(avgValue / smoothNum, signalValueNum);
                                    else signalValue = avgValue / smoothNum;
                                    smoothSignals[i].RemoveAt(0);
                                }
                            }
                        }
                    }

                    // Writes the processed value back into the caller's object.
                    signal.Signal = signalValue;
                    if (signals != null)
                    {
                        for (int i = 0; i < InsManage.Channels.Length; i++)
                        {
                            if (InsManage.Channels[i].DataId == signal.DataId)
                            {
                                if (signals[i] == null) continue;
                                // A new WinSignal is buffered, so the timer's in-place averaging
                                // never changes the caller's instance.
                                var sig = new WinSignal(signal.Parent, signal.Id);
                                sig.DataId = signal.DataId;
                                sig.Signal = signal.Signal;
                                sig.Unit = signal.Unit;
                                signals[i].Add(sig);
                                // Outside average mode the point is drawn at once, and the
                                // buffered copy is kept as well.
                                if (!average) base.AddSignals(i, signal.Signal, signal.Unit, signalValueNum);
                                // Only the first channel with this DataId receives the point.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }


        /// <summary>
        /// 显示压力信号
        /// </summary>
        /// <param name="signal"></param>
        public void ShowPressSignals(WinSignal signal)
        {
            try
            {
                // Pressure and flow go straight to the auxiliary curves by DataId, which
                // GetAuxsPump assigned at start. Errors log only the message.
                base.AddPressSignals(signal.DataId, signal.Signal, signal.Unit);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// 显示流量信号
        /// </summary>
        /// <param name="signal"></param>
        public void ShowFlowSignals(WinSignal signal)
        {
            try
            {
                base.AddFlowSignals(signal.DataId, signal.Signal, signal.Unit);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }
        /// <summary>
        /// 谱图开始
        /// </summary>
        /// <param name="baseFullFiles">基线首次测试文件信息</param>
        public void CdfStart(string[] baseFullFiles = null)
        {
            // The joined list of base files is used only in the log line.
            string strbaseFullFiles = "";
            if (baseFullFiles != null)
                for (int i = 0; i < baseFullFiles.Length; i++)
                    strbaseFullFiles = strbaseFullFiles + baseFullFiles[i] + ",";
            log.Debug(InsManage.Instru.Name + "谱图开始,非进样 baseFullFile=" + strbaseFullFiles);
            GalraLia.ChnlCdf[] chnlCdfs = GetChnlCdfs();
            // An instrument with no channels throws before base.Start, so nothing is started and
            // no buffers are reset.
            if (chnlCdfs.Length != 0)
            {
                string freq = "";
                for (int i = 0; i < chnlCdfs.Length; i++)
                    freq += chnlCdfs[i].Freq + " ";
                log.Debug("采集频率：" + freq);
            }
            else
                throw new Exception(Lang.PS("无通道,无法采集"));
            // The false flag and the null method file and info mark a run without an injection.
            base.Start(chnlCdfs, GetAuxsPump(), false, null, null, this.ColumnLength, baseFullFiles);

            // Buffers are reset only after base.Start returns, so if it throws the previous run's
            // buffers stay in place.
            CdfStartBase(chnlCdfs);
        }
        /// <summary>
        /// 谱图继续
        /// </summary>
        public void CdfContinue()
        {
            log.Debug("谱图继续");
            base.Continue();
            // Outside average mode the pause flag has no effect, so it is left as it is.
            if (average) stopSignalTmr = false;
        }
        /// <summary>
        /// 谱图开始
        /// </summary>
        /// <param name="baseFullFiles">基线首次测试文件信息</param>
        public void CdfSample(string[] baseFullFiles)
        {
            string strbaseFullFiles = "";
            if (baseFullFiles != null)
                for (int i = 0; i < baseFullFiles.Length; i++)
                    strbaseFullFiles = strbaseFullFiles + baseFullFiles[i] + ",";
            log.Debug("谱图开始,进样 baseFullFile=" + strbaseFullFiles);
            var currSeq = InsManage.CurrSeq;
            string mtdFile = null;
            if (currSeq != null && currSeq.MtdFile != null)
            {
                var mtd = SysConfig.ProjectManage.GetProjectMethod(InsManage.Project, currSeq.MtdFile);
                // The method file path is the method directory, then the method's FilePath, then
                // "." and its Type.
                mtdFile = mtd != null ? SysConfig.ProjectManage.MtdFileDir + mtd.FilePath + "." + mtd.Type : null;
                // A missing method file is logged to the user, and MtdFile is cleared on the
                // sequence itself, so later runs of that sequence go ahead without one.
                if (mtd == null && currSeq.MtdFile != null)
                {
                    InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("MTD文件[{0}]不存在", currSeq.MtdFile)));
                    currSeq.MtdFile = null;
                    mtdFile = null;
                }
            }
            // Uses the first connected Detector among the instrument's controllers; with none, the
            // detector fields stay unset.
            var detector = InsManage.Ctrls.Find(u => u is Detector && u.IsConnect) as Detector;
            cdfInfoItems = new GalraLia.CDFInfoItem();
            cdfInfoItems.DatasetCompleteness = "C1+C2";     //"C1+C2,either chromatogram can be inserted
            cdfInfoItems.DatasetOrigin = SysConfig.ConfigManage.GetINIConfigValue("version_name");
            cdfInfoItems.DatasetOwner = InsManage.User.UserName;
            cdfInfoItems.OperatorName = InsManage.User.UserName;
            if (detector != null)
            {
                cdfInfoItems.DetectionMethodName = "";
                cdfInfoItems.DetectorName = detector.Name;
                cdfInfoItems.DetectorUnit = "mAU";
            }
            // UseScaleF is on exactly when the sequence has a dilution value, and that value
            // becomes the scale factor.
            if (currSeq != null)
            {
                cdfInfoItems.SampleInjectionVolume = currSeq.InjVolume;
                cdfInfoItems.DetectionMethodName = Path.GetFileNameWithoutExtension(currSeq.IcFile);
                cdfInfoItems.UseScaleF = currSeq.Dilute != null;                      //"noScaleF,No Scale Factor" = No, 
                cdfInfoItems.SfScaleF = currSeq.Dilute;
                cdfInfoItems.ConstantVolume = currSeq.ConstantVolume;
                cdfInfoItems.SampleAmount = currSeq.Weight;
                cdfInfoItems.SampleIdComments = "" + currSeq.VialNo;
            }
            GalraLia.ChnlCdf[] chnlCdfs = GetChnlCdfs();
            if (chnlCdfs.Length != 0)
            {
                string freq = "";
                for (int i = 0; i < chnlCdfs.Length; i++)
                    freq += chnlCdfs[i].Freq + " ";
                log.Debug("采集频率：" + freq);
            }
            else
                throw new Exception(Lang.PS("无通道,无法采集"));
            // The true flag marks an injection run and passes the method file and the injection
            // record to the base control.
            base.Start(chnlCdfs, GetAuxsPump(), true, mtdFile, cdfInfoItems, this.ColumnLength, baseFullFiles);

            CdfStartBase(chnlCdfs);

            #region 储存原始信号
            // Raw saving is set up only for injection runs.
            if (isSaveOrigSignal)
            {
                try
                {
                    // Queueing is paused while the queues are replaced and reopened once the old
                    // files are gone.
                    startAddOrigSignal = false;
                    saveOrigSignals = new System.Collections.Generic.Queue<float>[chnlCdfs.Length];
                    for (int i = 0; i < saveOrigSignals.Length; i++)
                    {
                        saveOrigSignals[i] = new System.Collections.Generic.Queue<float>();
                        // One file per channel, with the index inserted before the extension, such
                        // as OriginalData(0).txt, relative to the working directory. Deleting it
                        // means the next write starts a new file with a header.
                        string path = Path.GetFileNameWithoutExtension(saveOrigSignalTxt) + "(" + i + ")" + Path.GetExtension(saveOrigSignalTxt);
                        if (File.Exists(path)) File.Delete(path);
                    }
                    isSavingOrigSignal = false;
                    startAddOrigSignal = true;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
            #endregion
        }
        /// <summary>
        /// 谱图暂停
        /// </summary>
        public void CdfStop()
        {
            log.Debug("谱图暂停");
            base.Stop();

            // The timer keeps firing, but signalTmr_Tick returns at once while this flag is set.
            stopSignalTmr = true;
        }
        /// <summary>
        /// 谱图保存
        /// </summary>
        /// <param name="saveFileFullPath">保存的文件路径</param>
        public List<string> CdfSave(string saveFileFullPath, DateTime analyTime, bool overlap, bool updateProjectMethodFile)
        {
            log.Debug("谱图保存");
            #region 信号txt保存
            string txt_dir = null;
            // Each text output is enabled only by "1"; when its path setting is absent, a default
            // under Constant.FILE_DIR_SIGNALTXT is used instead.
            if (SysConfig.ConfigManage.GetINIConfigValue("signaltxt_save") == "1")
                txt_dir = (string)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("signaltxt_dir"), Constant.FILE_DIR_SIGNALTXT, typeof(string));
            string txtcurr_filepath = null;
            if (SysConfig.ConfigManage.GetINIConfigValue("signaltxtcurr_save") == "1")
                txtcurr_filepath = (string)SzUtil.Util.ConvertParseValue(SysConfig.ConfigManage.GetINIConfigValue("signaltxtcurr_filepath"), Constant.FILE_DIR_SIGNALTXT + "CurrentData.txt", typeof(string));

            bool txt_res_save = SysConfig.ConfigManage.GetINIConfigValue("resulttxt_save") == "1";
            // Final flush in average mode: the remaining buffer is adjusted so the total matches
            // the full analysis time.
            if (average && signals != null)
            {
                var sigs = RemoveSignals();
                for (int i = 0; i < sigs.Length; i++)
                {
                    // Base tests use BaseMinute; other runs use the current sequence's AnalyTime.
                    float min = InsManage.IsBaseTest ? InsManage.BaseMinute : InsManage.CurrSeq.AnalyTime;
                    // Example: 10 minutes at 5 Hz expects 3000 points. With 2990 drawn and
                    // buffered, the gap of 10 makes HandleSignalsAndAddSignal insert points.
                    int countTheory = (int)(min * 60 * freqs[i]);
                    int countActual = sigs[i].Count + cdfsSignalNum[i];
                    log.Debug("cdfsSignalNum[i]=" + cdfsSignalNum[i] + " countTheory=" + countTheory + " countActual=" + countActual);
                    int chazhi = Math.Abs(countTheory - countActual);
                    HandleSignalsAndAddSignal(countActual >= countTheory, chazhi, sigs[i]);
                    log.Debug("处理后 cdfsSignalNum[i]=" + cdfsSignalNum[i]);
                    // Clearing the start time makes later timer ticks do nothing, so the buffers
                    // are not drained a second time.
                    startSignalTime = null;
                }
            }
            #endregion
            #region 生成info
            // Each info line has the form [label]|value, followed by sections for communication
            // state, sampling environment and method settings.
            string info = "[" + Lang.PS("版本号") + "]|" + SysConfig.ConfigManage.GetPublishInfo()["versionNo"] + "\r\n";
            bool print = false;
            string printStyle = null;
            if (InsManage.CurrSeq != null)
            {
                info += InsManage.CurrSeq.UpdateInfoStr() + "\r\n";
                print = InsManage.CurrSeq.Print;
                printStyle = InsManage.CurrSeq.PrintStyle;
            }
            info += "\r\n" + ">>>" + Lang.PS("通讯") + "\r\n";
            // Only controllers with a communication port are listed in the communication and
            // environment sections.
            for (int i = 0; i < InsManage.Ctrls.Count; i++)
                if ((InsManage.Ctrls[i] as MyCtrl).Com != null)
                    info += (InsManage.Ctrls[i].Name + "[" + InsManage.Ctrls[i].Product + "]|[" +
                        ((InsManage.Ctrls[i] as MyCtrl).IsConnect ? Lang.PS("已连接") : Lang.PS("未连接")) + "]\r\n");
            info += "\r\n";
            info += "\r\n" + ">>>" + Lang.PS("采样环境") + "\r\n";
            for (int i = 0; i < InsManage.Ctrls.Count; i++)
                if ((InsManage.Ctrls[i] as MyCtrl).Com != null)
                    info += (InsManage.Ctrls[i] as MyCtrl).CDFCurrInfo;
            if (InsManage.CurrCtrlsForm != null)
            {
                info += "\r\n";
                info += "\r\n" + ">>>" + Lang.PS("配置方法") + "\r\n";
                info += "\r\n" + InsManage.CurrCtrlsForm.Info;
            }
            // The user's signature image is attached only when its file exists.
            var sign = File.Exists(Constant.USER_FILE_DIR_SIGN + InsManage.User.Signature) ?
                Image.FromFile(Constant.USER_FILE_DIR_SIGN + InsManage.User.Signature) : null;
            if (txt_dir != null)
            {
                // A trailing backslash is added before the application directory is prefixed, so
                // the base control receives a full directory path.
                if (!txt_dir.EndsWith(@"\")) txt_dir += @"\";
                txt_dir = Constant.DIR_APP + txt_dir;
            }
            if (txtcurr_filepath != null) txtcurr_filepath = Constant.DIR_APP + txtcurr_filepath;
            #endregion
            #region 谱图文件相关信息
            // cdfInfoItems is only set by CdfSample, so it is only stamped when it has been set.
            if (cdfInfoItems != null)
                cdfInfoItems.InjectionDateTimeStamp = analyTime.ToString("yyyyMMddHHmmss");
            // Returns the names of the files the base control wrote.
            var cdfFileNames = base.SaveFile(saveFileFullPath, overlap, print, InsManage.User.UserName, sign, printStyle, info,
                txt_dir, txt_res_save, txtcurr_filepath, cdfInfoItems);
            #endregion
            if (updateProjectMethodFile)
            {
                var dir = Path.GetDirectoryName(saveFileFullPath);
                var projectMethodFiles = SysConfig.ProjectManage.GetProjectMethodGroup(InsManage.Project,
                    EnumWinProjectMethodType.CDF, dir != "" ? dir + @"\" : null);
                if (InsManage.OnUpdateMethodFile != null) InsManage.OnUpdateMethodFile(EnumWinProjectMethodType.CDF, projectMethodFiles);
            }
            // Queueing stops first, then a writer thread is started for each non-empty channel
            // queue to flush what is left.
            if (isSaveOrigSignal)
            {
                startAddOrigSignal = false;
                for (int i = 0; i < InsManage.Channels.Length; i++)
                {
                    if (saveOrigSignals != null && saveOrigSignals[i].Count > 0)
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(SaveOrigSignalTxt));
                        thread.Start(i);
                    }
                }
            }
            return cdfFileNames;
        }

        /// <summary>
        /// 谱图初始化
        /// </summary>
        public void CdfInit()
        {
            // The stored index defaults to 0 when the instrument has no value or the value cannot
            // be parsed.
            string attenuateId = SysConfig.ConfigManage.GetInstruSet(InsManage.Instru.Id, "attenuate_id");
            this.attenuateId = (int)SzUtil.Util.ConvertParseValue(attenuateId, 0, typeof(int));
            // Units and styles are shown only when the instrument has pumps.
            unitShow = styleShow = true;
            if (InsManage.Pumps == null || InsManage.Pumps.Count == 0)
            {
                unitShow = false;
                styleShow = false;
            }
            // Runs after the attenuation and display fields are set, so the base control
            // initialises with them.
            base.Init();
        }

        /// <summary>
        /// 谱图参数配置
        /// </summary>
        public void CdfOpenOption()
        {
            base.OpenOption();
        }

        /// <summary>
        /// 谱图快照
        /// </summary>
        public void CdfSnapshot(string fileFullPath)
        {
            log.Debug("谱图快照");
            var files = base.Snapshot(fileFullPath);
            // Throws before the method-file group is refreshed when the base control produced no
            // snapshot files.
            if (files.Length == 0) throw new Exception(Lang.PS("没有谱图"));
            var dir = Path.GetDirectoryName(fileFullPath);
            var projectMethodFiles = SysConfig.ProjectManage.GetProjectMethodGroup(InsManage.Project,
                EnumWinProjectMethodType.CDF, dir != "" ? dir + @"\" : null);
            if (InsManage.OnUpdateMethodFile != null) InsManage.OnUpdateMethodFile(EnumWinProjectMethodType.CDF, projectMethodFiles);
            foreach (var file in files)
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"), Lang.PS("快照保存成功:{0}", file)));
        }

        public void CdfLoadFile()
        {
            var files = CommUtil.ChooseOpenMethodFileProcess(InsManage, EnumWinProjectMethodType.CDF, null);
            // Each pair is the file name without extension and the file's RFullPath.
            var rfilles = new KeyValuePair<string, string>[files.Count];
            for (int i = 0; i < files.Count; i++)
            {
                rfilles[i] = new KeyValuePair<string, string>(Path.GetFileNameWithoutExtension(files[i].LFullPath), files[i].RFullPath);
            }
            base.LoadFile(rfilles);
        }
        /// <summary>
        /// 谱图结果展示
        /// </summary>
        /// <returns></returns>
        public UserControl CdfShowResult()
        {
            return base.ShowResult();
        }
        public void CdfReaddChnlCdfs()
        {
            base.ReaddChnlCdfs();
        }
        public void CdfFractionStart(WinSignal signal, GalraLia.CDFNotifyFraction onCDFNotifyFraction, float startMau, float endMau, float slope)
        {
            // Thresholds for fraction collection are sent for the channel named by the signal's
            // DataId, which uses the same string form as the ChnlCdf ids.
            var cdfFraction = new GalraLia.CDFFractionPeak();
            cdfFraction.StartMau = startMau;
            cdfFraction.EndMau = endMau;
            cdfFraction.Slope = slope;
            base.SetFractionStart("" + signal.DataId, cdfFraction, onCDFNotifyFraction);
        }

        public void CdfFractionStop(WinSignal signal)
        {
            // A null signal is ignored.
            if (signal != null)
                base.SetFractionStop("" + signal.DataId);
        }
        #region override
        /// <summary>
        /// 获得保存谱图文件的路径
        /// </summary>
        /// <param name="fileFullPath"></param>
        /// <returns></returns>
        protected override GalraLia.CdfChromFile GetSaveCdfFilePath(string fileFullPath, bool overLap)
        {
            // The save location is resolved by the shared helper for the CDF method type.
            return CommUtil.GetSaveFilePath(InsManage, EnumWinProjectMethodType.CDF, fileFullPath, overLap);
        }

        /// <summary>
        /// 衰减操作
        /// </summary>
        /// <param name="id"></param>
        protected override void Attenuate(int id)
        {
            // Attenuation cannot change during an injection; the exception reaches the caller.
            if (InsManage.IsSampling) throw new Exception(Lang.PS("正在进样,不能操作"));
            // The chosen index is stored per instrument and read back by CdfInit; the attenuation
            // text is then parsed as the factor sent to the instrument.
            SysConfig.ConfigManage.UpdateInstruSet(InsManage.Instru.Id, "attenuate_id", id + "");
            InsManage.Attenuate(float.Parse(attenuateTexts[id]));
            base.Attenuate(id);
        }
        #endregion
        /// <summary>
        /// 得到谱图项
        /// </summary>
        /// <returns></returns>
        private GalraLia.ChnlCdf[] GetChnlCdfs()
        {
            List<GalraLia.ChnlCdf> chnlCdfs = new List<GalraLia.ChnlCdf>();
            var channels = InsManage.Channels;
            if (channels.Length != 0)
            {
                // The channel list already held by the base control, used to carry visibility into
                // the new run.
                var tmpChnls = base.ChnlCdfs;
                for (int j = 0; j < channels.Length; j++)
                {
                    GalraLia.ChnlCdf chnlCdf = new GalraLia.ChnlCdf();
                    chnlCdf.Name = channels[j].Name;
                    chnlCdf.Freq = channels[j].Freq;
                    chnlCdf.Id = "" + channels[j].DataId;
                    // A channel stays visible only if a visible entry with the same id already
                    // exists; when the base control holds no channels yet, all are visible.
                    chnlCdf.Visible = tmpChnls.Length == 0 || tmpChnls.Count(u => u.Id == chnlCdf.Id && u.Visible) > 0;
                    // Every channel carries the current controller settings text, or null when no
                    // settings form is open.
                    chnlCdf.Ic = InsManage.CurrCtrlsForm == null ? null : InsManage.CurrCtrlsForm.Info;
                    chnlCdfs.Add(chnlCdf);
                }
            }

            return chnlCdfs.ToArray();
        }

        /// <summary>
        /// 得到辅助曲线
        /// </summary>
        /// <returns></returns>
        private GalraLia.AuxCdf[] GetAuxsPump()
        {
            List<GalraLia.AuxCdf> auxCdfs = new List<GalraLia.AuxCdf>();
            // Ids count from 0 across all listed curves, pressure before flow for each pump. Two
            // open pumps with both channels get 0, 1, 2 and 3.
            var baseDataId = 0;
            foreach (var pump in InsManage.Pumps)
            {
                // Pumps whose port is missing or closed add no curves.
                if (pump.Com != null && pump.Com.IsOpen)
                {
                    if (pump.ChnlPress != null && pump.ChnlPress.Freq != 0)
                    {
                        // The id is written both onto the pump channel and onto the curve, so both
                        // carry the same number.
                        pump.ChnlPress.DataId = baseDataId++;
                        GalraLia.AuxCdf auxCdf = new GalraLia.AuxCdf();
                        auxCdf.Name = pump.ChnlPress.Name;
                        // The channel frequency is multiplied by 60 for the curve.
                        auxCdf.Freq = pump.ChnlPress.Freq * 60;
                        auxCdf.Id = "" + pump.ChnlPress.DataId;
                        auxCdf.Style = 0;
                        auxCdfs.Add(auxCdf);
                    }
                    if (pump.ChnlFlow != null && pump.ChnlFlow.Freq != 0)
                    {
                        pump.ChnlFlow.DataId = baseDataId++;
                        GalraLia.AuxCdf auxCdf = new GalraLia.AuxCdf();
                        auxCdf.Name = pump.ChnlFlow.Name;
                        auxCdf.Freq = pump.ChnlFlow.Freq * 60;
                        auxCdf.Id = "" + pump.ChnlFlow.DataId;
                        auxCdf.Style = 1;
                        auxCdfs.Add(auxCdf);
                    }
                }
            }

            return auxCdfs.ToArray();
        }
        /// <summary>
        /// 谱图开始其他
        /// </summary>
        /// <param name="cdfs"></param>
        private void CdfStartBase(GalraLia.ChnlCdf[] cdfs)
        {
            // Timer state is set up only in average mode; the buffers below are allocated in every
            // mode.
            if (average)
            {
                nextSignalsNum = new int[cdfs.Length];
                signalTmr.Interval = 1000;
                if (!signalTmr.Enabled)
                    signalTmr.Enabled = true;
                stopSignalTmr = false;

                //余量 2014.4.29
                msPerSignal = (int)Math.Round(1000f / cdfs[0].Freq, 0);
                // msPerSignal, computed just above, uses only the first channel's frequency: 8 Hz
                // gives 125 ms.
                averageTime = null;
                beforeStartSignalNums = new int[cdfs.Length];
                // Counted from the old buffers before they are replaced below, so signalTmr1_Tick
                // can subtract them.
                for (int i = 0; i < cdfs.Length; i++) beforeStartSignalNums[i] = signals != null ? signals[i].Count : 0;
                startSignalTime = DateTime.Now;
                cdfsSignalNumTheory = new int[cdfs.Length];
            }
            // Fresh smoothing windows and buffers per channel, so nothing carries over from the
            // previous run.
            smoothSignals = new List<float>[cdfs.Length];
            signals = new List<WinSignal>[cdfs.Length];
            log.Debug("signals 清空");
            freqs = new float[cdfs.Length];
            for (int i = 0; i < cdfs.Length; i++)
            {
                smoothSignals[i] = new List<float>();
                signals[i] = new List<WinSignal>();
                // Per-channel frequencies used by the timer targets, the CdfSave flush and the
                // raw-file time column.
                freqs[i] = cdfs[i].Freq;
            }
        }
        /// <summary>
        /// Registered in the constructor as the base control's after-save callback.
        /// </summary>
        private void AfterSaveFile(GalraLia.CdfChromFile cf)
        {
        }
        /// <summary>
        /// Exposes the base control's TimeMinutes through the interface.
        /// </summary>
        System.Collections.Generic.KeyValuePair<string, float>[] IWinDataSampleUC.TimeMinutes
        {
            get { return TimeMinutes; }
        }
        #endregion

        #region 储存原始信号

        /// <summary>
        /// 储存原始信号
        /// </summary>
        private bool isSaveOrigSignal = false;
        /// <summary>
        /// Base file name for raw output; each channel's index is inserted before the extension.
        /// </summary>
        private string saveOrigSignalTxt = "OriginalData.txt";
        
        /// <summary>
        /// One queue per channel, replaced by CdfSample and drained by SaveOrigSignalTxt.
        /// </summary>
        private System.Collections.Generic.Queue<float>[] saveOrigSignals;
        /// <summary>
        /// ShowSignals queues raw values only while this is true.
        /// </summary>
        private bool startAddOrigSignal = false;
        /// <summary>
        /// Busy flag for the writer, set and cleared under thisLock.
        /// </summary>
        private bool isSavingOrigSignal=false;

        /// <summary>
        /// Shared by RemoveSignals, ShowSignals and SaveOrigSignalTxt.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// 保存原始信号到txt
        /// </summary>
        /// <param name="signalId"></param>
        private void SaveOrigSignalTxt(object signalId)
        {
            // With no file name, nothing is written and the lock is never taken.
            if (saveOrigSignalTxt == null) return;
            // Writers hold the same lock as ShowSignals, so only one writer runs at a time and
            // the queue is not changed during the write.
            Monitor.Enter(thisLock);
            // Checked after the lock is taken; the flag is cleared before the lock is released, so
            // a writer that gets the lock normally finds it clear.
            while (isSavingOrigSignal)
            {
                System.Threading.Thread.Sleep(1);
            }
            isSavingOrigSignal = true;

            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // The thread argument is the channel index, boxed as an int.
                int i = (int)signalId;
                string filePathTemp = Path.GetFileNameWithoutExtension(saveOrigSignalTxt) + "(" + signalId + ")" + Path.GetExtension(saveOrigSignalTxt);
                log.Debug("谱图原始信号准备写入" + filePathTemp);
                var saveOrigSignals_temp = saveOrigSignals[i];
                // Only the count seen here is written; the queue cannot grow meanwhile, because
                // ShowSignals needs the same lock.
                int temp_count = saveOrigSignals_temp.Count;
                // The spacing is one sample period in minutes. At 10 Hz, 600 per minute gives
                // about 0.001667 minutes per row.
                float temp_freq = freqs[i] * 60;
                float temp_min = temp_count / temp_freq;
                float temp_interval = temp_min / temp_count;
                // The header row is written only when the file is created.
                if (!System.IO.File.Exists(filePathTemp))
                {
                    System.IO.File.Create(filePathTemp).Dispose();
                    fs = new FileStream(filePathTemp, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs);
                    sw.WriteLine("Time[min]\tSignal[mv]");
                }
                else
                {
                    fs = new FileStream(filePathTemp, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs);
                }
                for (int j = 0; j < temp_count; j++)
                {
                    // Time is the row index times the spacing, rounded to four decimals; row 3 at
                    // 10 Hz gives 0.0050.
                    var min = Math.Round(temp_interval * j, 4, MidpointRounding.AwayFromZero);
                    var sig = saveOrigSignals_temp.Dequeue();
                    sw.WriteLine("    " + min.ToString("0.0000") + "\t   " + sig.ToString("0.0000"));
                }
                log.Debug("本次谱图原始信号[" + temp_count + "个]写入结束");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
            finally
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
                // The flag and the lock are released even when writing fails, so later writers are
                // not blocked.
                isSavingOrigSignal = false;
                Monitor.Exit(thisLock);
            }
        }
        
        #endregion

        /// <summary>
        /// Releases designer components, then lets the base control dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the designer container and font-based scaling; the constructor calls it before
        /// reading any settings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
