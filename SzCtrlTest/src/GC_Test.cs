/*
 * Simulated GC controller that replays signal points from a text file instead of reading the
 * device. InitComConn first runs the base connect, then starts or stops the data-sample control of
 * each instrument manager that has one and stops the inherited signalTmr. On connect it also
 * reloads the file name, rate and base value from the demo_gc_* INI keys. The timer is created
 * once and runs only while connected with at least one point. Each tick fills signals and passes
 * them to DisplaySignal, and Info adds every channel's current reading to the base entries.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace SzCtrlTest
{
    /// <summary>
    /// GC模拟类，用于测试
    /// </summary>
    public class GC_Test : SelbeRo.Ctrl.GC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Points in file order, shared by all channels through demoSignalsCount.
        /// </summary>
        private System.Collections.Generic.List<float> demoSignals;//模拟采集点
        private int demoSignalsCount;
        /// <summary>
        /// Value reported by channels that are not in Sample state.
        /// </summary>
        private int signalBase;//模拟采集基值
        private System.Timers.Timer demoSignalTmr;
        public GC_Test(string id, string name, string product, byte hwc,SelbeRo.Communicate.Com com, SelbeRo.Common.Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc,com, protocol, ctrlUcId)
        {
            // Ticks per second until demo_gc_signal_freq overrides it.
            freq = 10;
            demoSignalsCount = 0;
            signalBase = 0;
        }
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            for (int i = 0; i < InsManages.Count; i++)
            {
                // Only managers that have a data-sample control are started or stopped with the
                // connection.
                if ((InsManages[i] as SelbeRo.Manage.InstruManage).DataSampleUC != null)
                {
                    if (connect)
                        ((InsManages[i] as SelbeRo.Manage.InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfStart(null);
                    else
                        ((InsManages[i] as SelbeRo.Manage.InstruManage).DataSampleUC as SelbeRo.UserCtrls.DataSampleUC).CdfStop();
                }
            }
            // Disabled after base.InitComConn so that, of the two timers, only demoSignalTmr keeps
            // running.
            if (signalTmr != null) signalTmr.Enabled = false;
            if (connect)
            {
                String demoSignalStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_gc_signal_file");
                String demoSignalFreqStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_gc_signal_freq");
                String demoSignalBaseStr = SelbeRo.SysConfig.ConfigManage.GetINIConfigValue("demo_gc_signal_base");

                String fileName = (string)SzUtil.Util.ConvertParseValue(demoSignalStr, "Table/demo.txt", typeof(string));
                freq = (int)SzUtil.Util.ConvertParseValue(demoSignalFreqStr, freq, typeof(int));
                signalBase = (int)SzUtil.Util.ConvertParseValue(demoSignalBaseStr, signalBase, typeof(int));
            
                // Reloading on each connect resets playback to the first point.
                demoSignals = GetSignalsFromFile(fileName);
                demoSignalsCount = 0;
                if (demoSignals.Count == 0)
                    log.Debug("没有模拟采集数据");
            }

            // Created once, so Interval keeps the freq of the first call; with freq 10 a tick
            // comes every 100 ms, and freq 0 throws.
            if (demoSignalTmr == null)
            {
                demoSignalTmr = new System.Timers.Timer();
                demoSignalTmr.Elapsed += new System.Timers.ElapsedEventHandler(demoSignalTmr_Elapsed);
                demoSignalTmr.Interval = 1000 / freq;
            }
            for (int i = 0; i < channels.Length; i++)
                channels[i].Freq = freq;

            // Stays off when no points were loaded, so the tick handler never indexes an empty
            // list.
            demoSignalTmr.Enabled = connect && (demoSignals != null && demoSignals.Count > 0);
            log.Debug("模拟采集定时器开启：" + demoSignalTmr.Enabled);
            if (connect)
                NoSignalTmrStart();
            else
                NoSignalTmrStop();
        }
        public override System.Collections.Generic.List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                // Entries are appended to the list the base returns, one per channel after the
                // base's own entries.
                System.Collections.Generic.List<System.Collections.DictionaryEntry> infos = base.Info;
                for (int i = 0; i < channels.Length; i++)
                    infos.Add(new System.Collections.DictionaryEntry(channels[i].Name, channels[i].Signal + channels[i].Unit));//必须先将两个对象转成字符串，再添加进去.
                return infos;
            }
        }
        private void demoSignalTmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            for (int i = 0; i < signals.Length; i++)
            {
                // Entering Sample does not reset the position here, so playback continues where
                // the previous run stopped.
                bool hasIns = Channels[i].InsManage.Status == CyroDor.WinInstruStatus.Sample;
                signals[i].Signal = hasIns ? (float?)demoSignals[demoSignalsCount++] : signalBase;
                signals[i].Unit = "mAU";
                // Wraps after the last point: with three points and one sampling channel the
                // values repeat 1, 2, 3, 1, and so on.
                if (demoSignalsCount >= demoSignals.Count) demoSignalsCount = 0;
            }
            // Hands the whole signals array to the inherited display.
            this.DisplaySignal(signals, 0);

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
                    try
                    {
                        // A failed read or parse is logged with only the exception details, and
                        // that line is skipped.
                        String str = streamReader.ReadLine();
                        String[] stmp = str.Split(' ');
                        // Only the last space-separated token counts, so "0.1 25.3" adds 25.3,
                        // while an empty line fails to parse and is skipped.
                        str = stmp[stmp.Length - 1].Trim();
                        signals.Add(float.Parse(str));
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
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
