/*
 * Drives a detector over the shared serial link. The constructor registers Resolve as the receive
 * handler, which passes raw frames to the protocol object; the protocol's status, sample,
 * programme-blank and scan-blank callbacks are wired to the Resolve* methods here, which update
 * the cached wave and signals[0] and push them to the display. Each control method calls the base
 * implementation first, then queues protocol commands with com.AddCmd, logging and rethrowing any
 * error. preWave records the wavelength before a scan or programme starts so that the stop methods
 * can send it back. The test region replaces the signal timer with random or synthetic data.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SelbeRo.Ctrl;
using SelbeRo.CtrlGLPUC;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using SzUtil;
using log4net;
using SzCtrlWelnoVel.Win;

namespace SzCtrlWelnoVel
{
    public class Detector_WelnoVel : Detector, IUCDetector_WelnoVel
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        Protocol_WelnoVel proto;
        public Detector_WelnoVel(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // protocol must be a Protocol_WelnoVel; otherwise the as-cast leaves proto null and
            // the callback assignments below throw NullReferenceException.
            proto = protocol as Protocol_WelnoVel;
            com.AddDataReceivedAndSend(Resolve, null);

            // The 20 set here is copied into every channel so the channels match the detector's
            // own rate.
            freq = 20;
            // Starts as on to match InitComConn, which queues a lamp-on command as soon as a
            // connection is made.
            lampDOn = true;
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].Freq = freq;
            }
            // These four assignments route every parsed frame type back into this instance, so
            // nothing reaches signals[0] until they are in place.
            proto.OnResolveDtcrProgBlank = ResolveDtcrProgBlank;
            proto.OnResolveDtcrSampleData = ResolveDtcrSampleData;
            proto.OnResolveDtcrStatus = ResolveDtcrStatus;
            proto.OnResolveDtcrScanBlank = ResolveDtcrScanBlank;

            GLPUC = new DtcrGLPUC(this);
        }



        /// <summary>
        /// 去除响应时间属性
        /// </summary>
        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                // Takes the base list and drops the entry whose key matches the localized
                // response-time label.
                var lst = base.Info;
                lst.Remove(lst.Find(u => u.Key.ToString() == Lang.PS("响应时间")));
                return lst;
            }
        }

        public override void InitComConn(bool connect)
        {
            try
            {
                base.InitComConn(connect);
                if (connect)
                {
                    com.AddCmd(new Cmd(proto.SetDtcrLamp(hwc, 1), "开氘灯"));
                }

                if (connect)
                    NoSignalTmrStart();
                else
                    NoSignalTmrStop();



            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
                foreach (var channel in channels)
                    channel.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override List<int> DisplayIds
        {
            get
            {
                // The display ids are a fixed list of 0, 1 and 4, built fresh on each read.
                List<int> lst = new List<int>();
                lst.Add(0);
                lst.Add(1);
                lst.Add(4);
                return lst;
            }
        }
        /// <summary>
        /// Receive handler for the shared link. Parse errors are logged with a hex dump of the
        /// frame and swallowed, so one bad frame does not break the receive path.
        /// </summary>
        void Resolve(Cmd cmd)
        {
            try
            {
                byte[] data = cmd.Data;
                proto.Resolve(data);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data, true));
                log.Error(e.StackTrace);
            }
        }
        /// <summary>
        /// 状态通知
        /// </summary>
        /// <param name="dtcrStatus"></param>
        /// <returns></returns>
        string ResolveDtcrStatus(DtcrStatus dtcrStatus)
        {
            // Only the wavelength is taken from the status; it is cached so that later sample
            // frames can be tagged with it.
            string strCmd = "状态通知:波长=" + dtcrStatus.Wave;
            this.wave = dtcrStatus.Wave;
            return strCmd;
        }
        /// <summary>
        /// 数据采集
        /// </summary>
        string ResolveDtcrSampleData(float[] sampleData)
        {
            // The array must hold at least three values: a status code, r and s; the absorbance
            // comes from Util.GetUV(r, s).
            int statusCode = (int)sampleData[0];
            float r = sampleData[1];
            float s = sampleData[2];
            float value = Util.GetUV(r, s);
            string strCmd = "数据采集:D=" + statusCode + " r=" + r + " s=" + s + " au=" + Util.GetUV(r, s);
            signals[0].Signal = value;
            signals[0].Unit = "mAU";
            signals[0].Wave = this.wave;


            if (statusCode == 0)
            {
                DisplaySignal(signals, 0);
            }
            else if (statusCode == 1)
            {
                // In the ScanPower state the raw r value divided by 128 replaces the computed
                // value, e.g. r = 256 shows 2.
                if (Detector.Status.ScanPower == this.DtcrStatus)
                    signals[0].Signal = r / 128;
                DisplaySignal(signals, 1);
            }
            else if (statusCode == 2)
            {
                // Codes other than 0, 1 and 2 still update signals[0] but trigger no display.
                DisplaySignal(signals, 2);
            }
            strCmd = strCmd + "采集数据:" + signals[0];
            return strCmd;

        }


        string ResolveDtcrProgBlank(float[] data)
        {
            // Unlike sample data, a programme-blank frame carries its own wavelength in data[0],
            // which also overwrites the cached wave.
            float wave = data[0];
            float r = data[1];
            float s = data[2];
            float value = Util.GetUV(r, s);

            string strCmd = "空白程序:波长=" + wave + "r=" + r + " s=" + s;
            signals[0].Signal = value;
            signals[0].Unit = "mAU";
            signals[0].Wave = wave;

            this.wave = wave;

            DisplaySignal(signals, 2);
            return strCmd;
        }
        string ResolveDtcrScanBlank(float[] data)
        {
            //回复实时数据
            float r = data[0];
            float s = data[1];
            float value = Util.GetUV(r, s);
            string strCmd = "空白扫描:r=" + r + " s=" + s;

            // The frame carries no wavelength, so the point is tagged with the cached wave; a new
            // signal object is built instead of reusing signals[0].
            DtcrSignal signal = new DtcrSignal(wave, value, "mAu");
            DisplaySignal(new DtcrSignal[] { signal }, 1);
            //如果扫描完成，关闭更新状态
            if (OnUpdateUC != null && item == UpdateItem.ScanBlank)
            {
                // Fires the update callback only while item is ScanBlank, then moves item on to
                // nextItem; the callback is not fired again unless nextItem is also ScanBlank.
                OnUpdateUC();
                item = nextItem;
            }

            return strCmd;

        }


        /// <summary>
        /// 设置波长
        /// </summary>
        /// <param name="wave"></param>
        public override void SetWave(InstruManage instruManage, float wave)
        {
            try
            {
                base.SetWave(instruManage, wave);
                // No command is queued when the cached wave already equals the request; the cache
                // is updated only after the command has been queued.
                if (this.wave == wave) return;
                com.AddCmd(new Cmd(proto.SetDtcrWave(hwc, wave), "设置波长:" + wave));
                this.wave = wave;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void SetZero(InstruManage instruManage)
        {
            try
            {
                base.SetZero(instruManage);
                // Queues the activity command that the log text labels as zeroing.
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 4), "调零"));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void SwitchLamp(InstruManage instruManage, bool open)
        {
            try
            {
                base.SwitchLamp(instruManage, open);
                // Lamp code 1 opens the lamp and 2 closes it; lampDOn follows the request once the
                // command is queued, not once the device replies.
                com.AddCmd(new Cmd(proto.SetDtcrLamp(hwc, open ? (byte)1 : (byte)2), "氘灯" + (open ? "开" : "关")));
                this.lampDOn = open;

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }



        public override void ScanBlankStart(InstruManage instruManage, float step, float begin, float end, DelegateUpdateUC onUpdateUC)
        {
            try
            {
                base.ScanBlankStart(instruManage, step, begin, end, onUpdateUC);
                // The cast truncates, e.g. 254.7 is stored as 254, and that value is sent back by
                // ScanBlankStop.
                preWave = (int)this.wave;

                // The scan range is queued before the start command, so the device receives the
                // range first.
                com.AddCmd(new Cmd(proto.SetDtcrScanWave(hwc, begin, end, step), "设置波长扫描,b=" + begin + ",e=" + end + ",s=" + step));
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 3), "启动空白校正"));


            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void ScanBlankStop(InstruManage instruManage)
        {
            try
            {
                base.ScanBlankStop(instruManage);
                // Restores the wavelength saved by the last start method; it is not checked
                // against the current wave.
                com.AddCmd(new Cmd(proto.SetDtcrWave(hwc, preWave), "设置波长:" + preWave));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        /// <summary>
        /// Wavelength saved by ScanBlankStart, ScanWaveStart, ProgBlankStart and ProgWaveStart,
        /// then sent back by the matching stop methods except ProgWaveStop.
        /// </summary>
        int preWave;


        public override void ScanWaveStart(InstruManage instruManage, ScanMode mode, float step, float begin, float end, List<float?[]> list)
        {
            try
            {
                base.ScanWaveStart(instruManage, mode, step, begin, end, list);
                // Resets the scan progress counter so each scan starts counting from its first
                // wavelength.
                currWaveNum = 0;
                preWave = (int)this.wave;


                com.AddCmd(new Cmd(proto.SetDtcrScanWave(hwc, begin, end, step), "设置波长扫描,b=" + begin + ",e=" + end + ",s=" + step));
                com.AddCmd(new Cmd(proto.SetDtcrWaveScanRun(hwc), "运行波长扫描"));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void ScanWaveStop(InstruManage instruManage)
        {
            try
            {
                base.ScanWaveStop(instruManage);
                com.AddCmd(new Cmd(proto.SetDtcrWave(hwc, preWave), "设置波长:" + preWave));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }



        public override void ProgBlankStart(InstruManage instruManage, List<float?[]> list, DelegateUpdateUC onUpdateUC, WinProjectMethod progBlankSaveMethod)
        {
            try
            {
                CheckConnect();
                base.ProgBlankStart(instruManage, list, onUpdateUC, progBlankSaveMethod);
                preWave = (int)this.wave;


                // Each entry holds time at [0] and wavelength at [1], and the protocol takes them
                // in wave-then-time order; a null in either slot makes the float cast throw
                // InvalidOperationException.
                for (int i = 0; i < list.Count; i++)
                {
                    com.AddCmd(new Cmd(proto.SetDtcrProgWaveTime(hwc, (float)list[i][1], (float)list[i][0]), "时间波长，时间" + list[i][0] + "波长" + list[i][1]));
                }
                // After all time/wave rows, the refresh command and then the blank-correction
                // start are queued in that order, so the device has the full table before it
                // starts.
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 2), "刷新时间程序"));
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 3), "启动时间程序空白校正"));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        public override void ProgBlankStop(InstruManage instruManage)
        {
            try
            {
                base.ProgBlankStop(instruManage);
                // The update callback is called before the restoring wavelength command is queued.
                if (OnUpdateUC != null)
                    OnUpdateUC();
                com.AddCmd(new Cmd(proto.SetDtcrWave(hwc, preWave), "设置波长:" + preWave));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }



        public override void ProgWaveStart(InstruManage instruManage, List<float?[]> list, int progEnd)
        {
            try
            {
                CheckConnect();
                base.ProgWaveStart(instruManage, list, progEnd);
                preWave = (int)this.wave;

                for (int i = 0; i < list.Count; i++)
                {
                    com.AddCmd(new Cmd(proto.SetDtcrProgWaveTime(hwc, (float)list[i][1], (float)list[i][0]), "时间波长，时间" + list[i][0] + "波长" + list[i][1]));
                }
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 2), "刷新时间程序"));
                // Same table upload as ProgBlankStart, but it ends with activity 0, which the log
                // labels as starting the time programme, rather than blank correction.
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 0), "启动时间程序"));

            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }
        public override void ProgWaveStop(InstruManage instruManage, int progEnd)
        {
            try
            {
                base.ProgWaveStop(instruManage, progEnd);
                // Only stops the programme; unlike the other stop methods it does not send preWave
                // back.
                com.AddCmd(new Cmd(proto.DtcrActivity(hwc, 1), "停止时间程序"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }



        public void ViewSpecialWave(InstruManage instruManage)
        {
            try
            {
                CheckConnect();

                // Stores the manager so later messages from this detector go to the same log.
                this.InsManage = instruManage;
                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("查找特征波长")));
                com.AddCmd(new Cmd(proto.QueryDtcrSpecialWave(hwc), "查找特征波长"));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);

                instruManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, e.Message));
                throw e;
            }
        }

        #region  测试
        int testScanCount = 0;
        /// <summary>
        /// Test timer: fills signals[0] with a random value from 0 to 9. The Prog state returns
        /// without displaying anything.
        /// </summary>
        protected override void signalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            signals[0].Signal = (float)new Random().Next(10);
            signals[0].Unit = "mAU";
            signals[0].Wave = this.wave;

            if (this.DtcrStatus == Detector.Status.Mau)
            {
                DisplaySignal(signals, 0);
            }
            else if (this.DtcrStatus == Detector.Status.Prog)
            {
                return;
            }
            else if (this.DtcrStatus == Detector.Status.ProgBlank)
            {
                DisplaySignal(signals, 2);
            }
            else if (this.DtcrStatus == Detector.Status.ScanBlank)
            {
                // Feeds synthetic scan-blank frames with r counting up and s = 1, and steps the
                // cached wave by 1 per tick, so a scan runs without hardware.
                this.ResolveDtcrScanBlank(new float[] { testScanCount++, 1 });
                wave += 1;
            }
        }
        #endregion
    }

}
