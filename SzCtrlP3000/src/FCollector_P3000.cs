/*
 * Runs a fraction collector over a serial link and steps a timed collection sequence through a
 * range of vials. On connect it queues a product-id request and starts a one-second status poll.
 * Replies pass through Resolve into the protocol object, whose callbacks store the product id,
 * store the current vial or log an error. CheckConnect lets a command through only when the stored
 * product id equals the protocol's. StartSeq copies the method rows and starts a 200 ms timer that
 * opens, advances and closes each row against the minutes elapsed since the start, with NextVial
 * moving seqVialNo from the start vial to the end vial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;
using SzCtrlP3000.Data;
using SzUtil;

namespace SzCtrlP3000
{
    /// <summary>
    /// P3000 馏分收集器: checks the product id on connect, polls the status every second and runs
    /// the collection rows of the method over the vial range.
    /// </summary>
    public class FCollector_P3000 : Collector, Win.IUCCollector_P3000
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Protocol_P3000_FCollector proto;
        private string productId;
        /// <summary>
        /// Vial reported by the status reply, null when the device reports it is not collecting or
        /// after a connect or disconnect; in Test mode the sequence sets it directly.
        /// </summary>
        private int? currVialNo;
        /// <summary>
        /// Status poll, enabled only while connected.
        /// </summary>
        private System.Timers.Timer sendTmr;
        /// <summary>
        /// Sequence clock; each tick compares elapsed minutes with the row times.
        /// </summary>
        private System.Timers.Timer seqTmr;

        private List<FCollectSeqData> seqs;
        private FCollectSeqData currSeq;
        /// <summary>
        /// Vial range and volume and flow settings captured by StartSeq; Interval and NextVial read
        /// them on every tick.
        /// </summary>
        private int startVialNo;
        private int endVialNo;
        private float volume;
        private float flow;
        private bool backToStartVial;
        private bool stopAfterEnd;
        private DateTime seqStartTime;
        /// <summary>
        /// Minutes after the sequence start when the next vial is due.
        /// </summary>
        private double nextVialMin;
        /// <summary>
        /// The vial the sequence is filling; null before its first row.
        /// </summary>
        private int? seqVialNo;

        public FCollector_P3000(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol passed in must be a Protocol_P3000_FCollector, otherwise the cast
            // yields null and the next line throws.
            proto = protocol as Protocol_P3000_FCollector;
            proto.OnFCollecrResolveProductID = ResolveProductId;
            proto.OnFCollecrResolveStatus = ResolveStatus;
            proto.OnFCollecrResolveErrorId = ResolveErrorId;
            com.AddDataReceivedAndSend(Resolve, null);

            sendTmr = new System.Timers.Timer(1000);
            sendTmr.Elapsed += sendTmr_Elapsed;
            seqTmr = new System.Timers.Timer(200);
            seqTmr.Elapsed += seqTmr_Elapsed;
        }

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("设备状态"), status == Status.Collect ? Lang.PS("收集") : Lang.PS("停止")));
                // A null vial number prints as an empty string.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("收集瓶号"), currVialNo + ""));
                return list;
            }
        }

        /// <summary>
        /// 当前收集管
        /// </summary>
        public int? CurrVialNo { get { return currVialNo; } }

        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            // Cleared so that CheckConnect rejects commands until the device answers the
            // product-id request below.
            productId = null;
            currVialNo = null;
            if (connect)
            {
                com.AddCmd(new Cmd(proto.GetProductID(), "获取产品ID"));
                // In Test mode no reply is expected, so the product id is copied from the protocol
                // and CheckConnect passes.
                if (Test) productId = proto.ProductID;
            }
            else
                seqTmr.Enabled = false;
            // Polling follows the connection state: on while connected, off otherwise.
            sendTmr.Enabled = connect;
        }

        public override void CheckConnect()
        {
            base.CheckConnect();
            // Also throws when no reply has arrived yet, because productId is still null.
            if (productId != proto.ProductID)
                throw new Exception(Lang.PS("请确认产品ID号为{0},已连接的设备产品ID为{1}", proto.ProductID, productId));
        }

        public override void StartCollect(float? collectTimMin, bool showTime)
        {
            CheckConnect();
            com.AddCmd(new Cmd(proto.StartCollect(), "开始收集"));
            status = Status.Collect;
            base.StartCollect(collectTimMin, showTime);
        }

        public override void StopCollect(string reason)
        {
            CheckConnect();
            com.AddCmd(new Cmd(proto.StopCollect(), "停止收集"));
            base.StopCollect(reason);
        }

        public void StartSeq(List<FCollectSeqData> seqs, int startVialNo, int endVialNo, float volume, float flow, bool backToStartVial, bool stopAfterEnd)
        {
            CheckConnect();
            // Copies, so marking rows used never touches the method's rows.
            this.seqs = seqs.Select(u => new FCollectSeqData { StartTime = u.StartTime, EndTime = u.EndTime, Param = u.Param }).ToList();
            this.startVialNo = startVialNo;
            this.endVialNo = endVialNo;
            this.volume = volume;
            this.flow = flow;
            this.backToStartVial = backToStartVial;
            this.stopAfterEnd = stopAfterEnd;
            currSeq = null;
            // Null makes the first row set the start vial instead of advancing to a next vial.
            seqVialNo = null;
            // Row StartTime and EndTime are read as minutes from this moment.
            seqStartTime = DateTime.Now;
            seqTmr.Enabled = true;
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("开始收集序列")));
        }

        public void StopSeq()
        {
            // Returns when no sequence is running, so a second call does nothing, including the
            // call from NextVial.
            if (!seqTmr.Enabled) return;
            seqTmr.Enabled = false;
            if (status == Status.Collect) StopCollect(null);
            currSeq = null;
            InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Name, Lang.PS("结束收集序列")));
        }

        /// <summary>
        /// Starts a row when its start time comes, changes vial at each interval of the row's mode
        /// (0 time, 1 volume over flow; 2 has no signal here, so it changes vial when the vial is
        /// full) and stops the row at its end time.
        /// </summary>
        private void seqTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                double min = (DateTime.Now - seqStartTime).TotalMinutes;
                if (currSeq != null)
                {
                    // Once the row has ended it is marked used and collection stops; a later tick
                    // can then pick the next row.
                    if (min >= currSeq.EndTime)
                    {
                        currSeq.Used = true;
                        currSeq = null;
                        StopCollect(null);
                    }
                    else if (min >= nextVialMin)
                    {
                        // The next change is counted from the previous due time, not from now, so
                        // late ticks do not shift the schedule: a row starting at 5.0 min with a 2
                        // min interval changes vial at 7, 9, 11 even if a tick lands at 7.1.
                        nextVialMin += Interval(currSeq);
                        NextVial();
                    }
                    // While a row is open no other row is looked at.
                    return;
                }
                // Rows whose time has passed unused are skipped.
                foreach (FCollectSeqData seq in seqs.Where(u => !u.Used && min >= u.EndTime)) seq.Used = true;
                // Takes the first unused row in list order whose start time has passed.
                FCollectSeqData next = seqs.FirstOrDefault(u => !u.Used && min >= u.StartTime);
                if (next == null)
                {
                    // If rows remain unused, waits for their start time; otherwise the sequence
                    // ends.
                    if (seqs.All(u => u.Used)) StopSeq();
                    return;
                }
                currSeq = next;
                // The first vial change falls one interval after the row opens.
                nextVialMin = min + Interval(next);
                if (seqVialNo == null)
                {
                    seqVialNo = startVialNo;
                    com.AddCmd(new Cmd(proto.SetCollectVialNo(startVialNo), "设置收集瓶号:" + startVialNo));
                    if (Test) currVialNo = startVialNo;
                }
                else
                    NextVial();
                // NextVial may already have ended the sequence and cleared currSeq (end vial
                // reached with stopAfterEnd), and then nothing is started. The duration passed is
                // the row length, for example 8 − 3 = 5 min.
                if (currSeq != null) StartCollect(next.EndTime - next.StartTime, true);
            }
            catch (Exception ex)
            {
                // Errors are logged and the next tick runs as usual.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private double Interval(FCollectSeqData seq)
        {
            // Mode 0 uses the row's fixed time. Mode 1 uses the row volume divided by the flow.
            // Any other mode uses the collector volume divided by the flow: for example, 10 ml at
            // 5 ml/min gives 2 min. With a flow of 0 the float division gives infinity or NaN, so
            // `min >= nextVialMin` is never true and the vial is never changed.
            if (seq.Param.Mode == 0) return seq.Param.TimeMin;
            return (seq.Param.Mode == 1 ? seq.Param.Volume : volume) / flow;
        }

        /// <summary>
        /// Past the end vial: back to the start vial, or stop the sequence, or stay in the last vial.
        /// </summary>
        private void NextVial()
        {
            // Below the end vial it moves one vial up with the next-vial command rather than
            // setting the number.
            if (seqVialNo < endVialNo)
            {
                seqVialNo++;
                com.AddCmd(new Cmd(proto.StartCollectNextVial(), "下一瓶:" + seqVialNo));
            }
            else if (backToStartVial)
            {
                // Wraps to the start vial by setting its number explicitly.
                seqVialNo = startVialNo;
                com.AddCmd(new Cmd(proto.SetCollectVialNo(startVialNo), "设置收集瓶号:" + startVialNo));
            }
            else if (stopAfterEnd)
            {
                // Stops collection and the sequence; the return skips the Test-mode update. With
                // neither flag set, no command is sent and collection stays in the last vial.
                StopSeq();
                return;
            }
            if (Test) currVialNo = seqVialNo;
        }

        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The reply comes back through Resolve into ResolveStatus.
            com.AddCmd(new Cmd(false, proto.GetStatus(), "查看状态"));
        }

        private void Resolve(Cmd cmd)
        {
            try
            {
                proto.Resolve(cmd.Data);
            }
            catch (Exception ex)
            {
                // The raw received bytes are logged as hex with the error.
                log.Error(ex.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(ex.StackTrace);
            }
        }

        private void ResolveProductId(string productId)
        {
            this.productId = productId;
        }

        private void ResolveStatus(bool isCollect, int vialNo)
        {
            // A vial number is kept only while the device reports that it is collecting.
            currVialNo = isCollect ? vialNo : (int?)null;
        }

        private void ResolveErrorId(int errorId)
        {
            // The error is logged only once InsManage has been set.
            if (InsManage != null)
                InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, Name, Lang.PS("系统故障编号:{0}", errorId)));
        }
    }
}
