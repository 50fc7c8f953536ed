/*
 * Simulated LC detector that replays signal points from a text file on a timer instead of reading
 * the device. InitComConn reads the file name, rate and base value from the demo_lc_* INI keys and
 * loads the points. It builds the timer once and enables it only when connecting with at least one
 * point. Each tick fills one value per channel and passes the first channel's value to the
 * inherited sample handler. Channels in Sample state take the next file point and the others get
 * the base value, all sharing one read position that wraps at the end of the list.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace SzCtrlTest
{
    /// <summary>
    /// Detector模拟类，用于测试
    /// </summary>
    public class Detector_Test : SzCtrlLC10tv2_10.Detector_LC10tv2_10
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Points in file order; null until the first connect.
        /// </summary>
        private System.Collections.Generic.List<float> demoSignals;//模拟采集点
        /// <summary>
        /// Shared read position into demoSignals, advanced once for each channel in Sample state on
        /// each tick.
        /// </summary>
        private int demoSignalsCount;
        private int signalBase;//模拟采集基值
        /// <summary>
        /// Instrument status seen in the previous loop iteration, used to detect entry into Sample.
        /// </summary>
        private CyroDor.WinInstruStatus insStatus;
        /// <param name="product">检测器厂家型号</param>
        public Detector_Test(string id, string name, String product, byte hwc,
            SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // Ticks per second, overridden by demo_lc_signal_freq on connect.
            freq = 10;
            demoSignalsCount = 0;
            signalBase = 0;
        }
        System.Timers.Timer demoSignalTmr;

        public override void InitComConn(bool connect)
        {
            if (connect)
            {
                String demoSignalStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_lc_signal_file");
                String demoSignalFreqStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_lc_signal_freq");
                String demoSignalBaseStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_lc_signal_base");

                String fileName = (string)SzUtil.Util.ConvertParseValue(demoSignalStr, "Table/demo.txt", typeof(string));
                freq = (int)SzUtil.Util.ConvertParseValue(demoSignalFreqStr, freq, typeof(int));
                signalBase = (int)SzUtil.Util.ConvertParseValue(demoSignalBaseStr, signalBase, typeof(int));

                // Reloaded on every connect, restarting playback from the first point.
                demoSignals = GetSignalsFromFile(fileName);
                demoSignalsCount = 0;
                if (demoSignals.Count == 0)
                    log.Debug("没有模拟采集数据");
            }

            // Built once, so Interval is fixed from freq at the first call: a later freq change
            // reaches channel Freq but not the tick period. Integer division means freq 10 gives
            // 100 ms, freq 3 gives 333 ms, and freq 0 throws.
            if (demoSignalTmr == null)
            {
                demoSignalTmr = new System.Timers.Timer();
                demoSignalTmr.Elapsed += new System.Timers.ElapsedEventHandler(demoSignalTmr_Elapsed);
                demoSignalTmr.Interval = 1000 / freq;
            }
            for (int i = 0; i < channels.Length; i++)
                channels[i].Freq = freq;
            base.InitComConn(connect);
            // Disabled after the base call so that, of the two timers, only demoSignalTmr keeps
            // running.
            if (signalTmr != null) signalTmr.Enabled = false;
            // An empty point list leaves the timer off, which also keeps the tick handler from
            // indexing an empty list.
            demoSignalTmr.Enabled = connect && (demoSignals != null && demoSignals.Count > 0);
            log.Debug("模拟采集定时器开启：" + demoSignalTmr.Enabled);
            if (connect)
                NoSignalTmrStart();
            else
                NoSignalTmrStop();
        }
        private void demoSignalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            for (int i = 0; i < signals.Length; i++)
            {
                bool hasIns = Channels[i].InsManage.Status == CyroDor.WinInstruStatus.Sample;
                // Example with two sampling channels and points [1,2,3]: tick one gives 1 and 2,
                // tick two gives 3 and then 1 after the wrap.
                signals[i].Signal = hasIns ? (float?)demoSignals[demoSignalsCount++] : signalBase;
                signals[i].Unit = "mAU";
                if (demoSignalsCount >= demoSignals.Count) demoSignalsCount = 0;
                // Restarts playback when a channel enters Sample, so a run begins at the first
                // point. Because insStatus is overwritten for each channel, the comparison is
                // against the previous channel's status, or the last channel's from the previous
                // tick.
                if (Channels[i].InsManage.Status == CyroDor.WinInstruStatus.Sample && insStatus!=CyroDor.WinInstruStatus.Sample)
                    demoSignalsCount = 0;
                insStatus = Channels[i].InsManage.Status;
            }
            // Through the base's sample handler, as a device sample: it shows the signal, and during a
            // scan it steps to the next wavelength.
            DtcrResolveSmplData(new SzCtrlLC10tv2_10.SmplData(false, (float)signals[0].Signal));
        }
        /// <summary>
        /// 获取模拟采集点
        /// </summary>
        /// <param name="fileName">包括模拟信号点的文件名</param>
        /// <returns></returns>
        private System.Collections.Generic.List<float> GetSignalsFromFile(String fileName)
        {
            log.Debug("从文件" + fileName + "获取模拟采集点");
            System.Collections.Generic.List<float> signals = new System.Collections.Generic.List<float>();
            // The file name is taken relative to the application directory.
            if (File.Exists(SzUtil.Constant.DIR_APP + "\\" + fileName))
            {
                FileStream fileStream = new FileStream(SzUtil.Constant.DIR_APP + "\\" + fileName, FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                while (!streamReader.EndOfStream)
                {
                    String str = streamReader.ReadLine();
                    try
                    {
                        // Only the last space-separated token is parsed, so "0.1 25.3" yields
                        // 25.3. A blank line or trailing space leaves an empty token, which fails
                        // to parse and is logged and skipped.
                        String[] stmp = str.Split(' ');
                        str = stmp[stmp.Length - 1].Trim();
                        signals.Add(float.Parse(str));
                    }
                    catch (Exception ex)
                    {
                        log.Error(str + " 解析错误：" + ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
                streamReader.Close();
                fileStream.Close();
            }
            else
            {
                log.Debug("模拟采集文件不存在");
            }
            log.Debug("获取模拟采集点结束，共" + signals.Count + "个采集点");
            return signals;
        }
    }
}
