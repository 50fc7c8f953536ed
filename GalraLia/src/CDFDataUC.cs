/*
 * Hosts a live chromatogram display: a chart panel (cp) holds one data channel per configured
 * detector plus auxiliary pump channels, and a toolbar sets axis range, pressure unit and
 * attenuation. Start rebuilds the channels from the given configuration and method. AddSignals,
 * AddPressSignals and AddFlowSignals then push samples into cp while PAUSE is false. A one-second
 * timer re-analyses every channel, reapplies the chosen layout and repaints. SaveFile and Snapshot
 * write each channel that has points to a path supplied by GetSaveCdfFilePath. Fraction collection
 * is armed by SetFractionStart, fed by NotifyFraction callbacks, and evaluated per sample inside
 * AddSignals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using prinolio.display;
using prinolio.cdf;
using General;
using General.ChromProc;
using prinolio;
using SzUtil;

namespace GalraLia{
    /// <summary>
    /// SaveFile and Snapshot take every output path from the virtual GetSaveCdfFilePath, whose base
    /// version returns null, so saving works only through a subclass that overrides it.
    /// </summary>
    public class CDFDataUC : UserControl
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//取得当前类的全名    
        /// <summary>
        /// Created on the first OpenOption call and reused after that.
        /// </summary>
        private prinolio.optionDlg dlgOpt;
        /// <summary>
        /// Handed to the panel in Init through cp.SetOption.
        /// </summary>
        private option opt = new option();
        /// <summary>
        /// Position of the last mouse-down on the panel; cp_MouseUp compares against it to detect a
        /// leftward drag.
        /// </summary>
        private Point ptMsDown;
        /// <summary>
        /// Layout mode that the timer reapplies on every tick: 0 leaves the view alone, and 2 to 4
        /// select one of the panel's layout calls. It stays set until a mouse-up without a drag, or
        /// AdjustXY, puts it back to 0.
        /// </summary>
        private int auto_style = 0;
        /// <summary>
        /// Because applyS is compared before it is incremented, the full method reapply happens on
        /// every 11th tick, not every 10th.
        /// </summary>
        private int APPLY_INTERVAL_S = 10;
        private int applyS = 0;
        /// <summary>
        /// While true, the three Add*Signals methods drop incoming values; Start, Continue and the
        /// end of SaveFile clear it.
        /// </summary>
        bool PAUSE = false;
        /// <summary>
        /// Source unit for the next pressure conversion in tscbUnit_SelectedIndexChanged;
        /// AddNewCdfs also gives it to every new aux channel.
        /// </summary>
        string auxUnit;
        /// <summary>
        /// Renders IC images when channels are created and writes result text during SaveFile.
        /// </summary>
        ChromWin chromWin;
        /// <summary>
        /// Rebuilt on every timer tick as each channel's sample_lost value followed by ", ".
        /// </summary>
        private string sampleLost = "";
        /// <summary>
        /// Start and AddSignals both lock on this, so rebuilding the channels never overlaps adding
        /// a detector sample.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Last value stored per channel by AddSignals, after attenuation; Start sizes it from the
        /// channel configuration.
        /// </summary>
        protected Nullable<float>[] cdfLastSignals;
        /// <summary>
        /// Holds the fallback channel that AddNewCdfs creates when only pump aux channels are
        /// configured; AddNewCdfs sets it to null when detector channels exist.
        /// </summary>
        private MyCDF defCdf;
        /// <summary>
        /// The array belongs to the panel and is replaced whenever cp clears and re-adds channels,
        /// so SaveFile copies the reference before clearing.
        /// </summary>
        protected MyCDF[] cdfs { get { return cp.chnls; } }
        /// <summary>
        /// Point count of each channel, in channel order.
        /// </summary>
        protected int[] cdfsSignalNum
        {
            get
            {
                int[] nums = new int[cp.chnls.Length];
                for (int i = 0; i < cp.chnls.Length; i++)
                    nums[i] = cp.chnls[i].ordinate_values.Count;
                return nums;
            }
        }
        protected bool attenuateShow { get; set; }
        protected string[] attenuateTexts { get; set; }
        protected float[] attenuateValues { get; set; }
        protected int attenuateId { get; set; }
        protected bool unitShow { get; set; }
        protected bool styleShow { get; set; }
        /// <summary>
        /// 所有通道分析时长(分钟)
        /// </summary>
        public KeyValuePair<string, float>[] TimeMinutes 
        { 
            // Each channel adds its own entry first, then one entry per aux channel. A channel
            // that throws is logged and skipped, but any entries it added before the throw stay in
            // the list.
            get
            {
                List<KeyValuePair<string, float>> timeList = new List<KeyValuePair<string, float>>();
                if (cdfs != null)
                    for (int i = 0; i < cdfs.Length; i++)
                    {
                        try
                        {
                            timeList.Add(new KeyValuePair<string, float>(cdfs[i].name, cdfs[i].analyse.Minutes));
                            if (cdfs[i].auxs.Length != 0)
                            {
                                for (int j = 0; j < cdfs[i].auxs.Length; j++)
                                {
                                    KeyValuePair<string, float> tm = new KeyValuePair<string, float>(cdfs[i].auxs[j].name, cdfs[i].auxs[j].Time);
                                    timeList.Add(tm);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message + ":cdfs.Length=" + cdfs.Length+",current i="+i);
                            log.Error(ex.StackTrace);
                        }
                    }
                return timeList.ToArray();
            }
        }
        /// <summary>
        /// 丢失数据序列
        /// </summary>
        public String SampleLost 
        { 
            get
            {
                return sampleLost;
            }
        }
        /// <summary>
        /// CDF文件名和保存路径转换为完整路径
        /// </summary>
        public DelegateGetSaveCdfFilePath OnGetSaveCdfFilePath { get; set; }
        public DelegateAfterSaveFile OnAfterSaveFile { get; set; }
        public delegate void DelegateAfterSaveFile(CdfChromFile cf);
        public delegate string DelegateGetSaveCdfFilePath(string fileName);
        /// <summary>
        /// 得到配置参数
        /// </summary>
        /// <returns></returns>
        public ChnlCdf[] ChnlCdfs 
        {
            get
            {
                // Builds new config objects from the live channels, copying only id, full name and
                // visibility.
                ChnlCdf[] allCdfs = new ChnlCdf[cp.chnls.Length];
                for (int i = 0; i < cp.chnls.Length; i++)
                {
                    allCdfs[i] = new ChnlCdf();
                    allCdfs[i].Id = cp.chnls[i].ID;
                    allCdfs[i].Name = cp.chnls[i].fullname;
                    allCdfs[i].Visible = cp.chnls[i].visible;
                }
                return allCdfs;
            } 
        }
        /// <summary>
        /// Set by SetFractionStart; AddSignals calls it with 0 when a fraction starts and with 1
        /// when it ends.
        /// </summary>
        private CDFNotifyFraction OnCDFNotifyFraction { get; set; }
        
        /// <summary>
        /// chnlCdfs starts empty, but pumpAuxs stays null until Start runs. SaveFile rebuilds
        /// channels through AddNewCdfs, which reads pumpAuxs, so Start must come first. The timer
        /// starts here, but each tick returns at once while no channels exist.
        /// </summary>
        public CDFDataUC()
        {
            InitializeComponent();
            log.Debug("new ChromWin() 开始");
            chromWin = new ChromWin();
            log.Debug("new ChromWin() 结束");
            chnlCdfs = new ChnlCdf[] { };
            cp.dis.auxStyle = AuxStyle.None;
            tslbStyle.Text = GetAuxStyleStr(AuxStyle.None);
            timer1.Enabled = true;

            // The default attenuation table has one entry that divides by 1, which leaves signals
            // unchanged.
            attenuateTexts = new string[] { "0" };
            attenuateValues = new float[] { 1f };
            tslbXFrom.Text = Lang.PS("X从");
            tslbXTo.Text =  Lang.PS("到");
            tslbYFrom.Text = Lang.PS("Y从");
            tslbYTo.Text =  Lang.PS("到");
            tscbAttenuate.ToolTipText = Lang.PS("衰减");
        }
        /// <summary>
        /// 保存成功后返回逻辑路径
        /// </summary>
        /// <param name="print">是否打印</param>
        public List<string> SaveFile(string fileFullPath, bool overlap,bool print,string user,System.Drawing.Image signature,string printStyleFile,string icInfo,string saveSignalTxtDir, bool saveResultTxt, string saveCurrDataFilePath, CDFInfoItem items)
        {
            if (fileFullPath == null) throw new Exception(Lang.PS("保存文件为空,保存失败"));
            // Replace removes every occurrence of the extension text, so "a.cdf" becomes "a".
            string saveFilePath = fileFullPath.Replace(Path.GetExtension(fileFullPath), "");
            // The local reference keeps the channels that hold the data. The next calls give the
            // panel fresh, empty channels built from the same configuration without a method,
            // ready for the next run, while the loop saves the old ones.
            MyCDF[] cdfs = this.cdfs;
            cp.ClearAllCdfs();
            // Every saved channel receives this fixed first line followed by the caller's IC text.
            string icInfoText = "SOLMETEC001\r\n"+icInfo;
            AddNewCdfs(null);
            List<string> ret = new List<string>();
            for (int i = 0; i < cdfs.Length; i++)
            {
                ConvertToItems(cdfs[i], items);
                // Channels with no points are skipped and contribute no path, so the returned list
                // can be shorter than the channel count.
                if (cdfs[i].ordinate_values.Count != 0)
                {
                    log.Debug("injection_date_time_stamp=" + cdfs[i].injection_date_time_stamp);
                    // Each channel asks for its own path, using the extension-less base path and
                    // the overlap flag.
                    CdfChromFile cf = GetSaveCdfFilePath(saveFilePath, overlap);
                    log.Debug("保存cdf谱图 共采集点数为=" + cdfs[i].ordinate_values.Count + " 逻辑路径：" + cf.LFullPath + " 实际路径：" + cf.RFullPath+" 打印："+print.ToString()+"打印样式："+printStyleFile);
                    string rFullPathBeforeExt = cf.RFullPath.Replace(Path.GetExtension(cf.RFullPath),"");
                    cdfs[i].zalsanor_ic_info = icInfoText;
                   
                    cdfs[i].CF = CDFUtil.ConvertToChromFile(cf);

                    cdfs[i].Save(ref rFullPathBeforeExt);
                    // Text export runs if either destination is given; SaveSignalTxt decides which
                    // file is written and which is copied.
                    if (saveSignalTxtDir != null || saveCurrDataFilePath != null)
                    {
                        string projNameStr = cf.ProjectName == null ? "" : "[" + cf.ProjectName + "]";
                        // When saveSignalTxtDir is null, no text file path is built. Backslashes
                        // in the logical path become underscores, so the whole
                        // path folds into one file name.
                        string txtFilePath = saveSignalTxtDir == null ? null : saveSignalTxtDir + projNameStr + Path.GetFileNameWithoutExtension(cf.LFullPath.Replace("\\", "_")) + ".txt";
                        SaveSignalTxt(chromWin, cdfs[i],items,txtFilePath, saveCurrDataFilePath);
                    }
                    if (saveResultTxt)
                    {
                        chromWin.ToResultTxt(cdfs[i]);
                    }

                    // Runs once per saved channel, before printing.
                    if (OnAfterSaveFile != null) OnAfterSaveFile(cf);
                    if (print)
                    {
                        CDFUtil cdfUtil = new CDFUtil();
                        cdfUtil.ChromOutput(cf, user, signature, printStyleFile);
                    }
                    ret.Add(cf.LFullPath);
                }
                else
                {
                    log.Debug("不保存cdf谱图 共采集点数为=" + cdfs[i].ordinate_values.Count);
                }
            }
            // A finished save resumes acquisition even if Stop had paused it.
            PAUSE = false;
            return ret;
        }
        protected virtual CdfChromFile GetSaveCdfFilePath(string fileFullPath, bool overLap) 
        {
            return null;
        }
        /// <summary>
        /// Only records the index. AddSignals then divides every later sample by attenuateValues at
        /// this index.
        /// </summary>
        protected virtual void Attenuate(int id)
        {
            attenuateId = id;
            log.Debug("修改信号衰减值为" + attenuateTexts[attenuateId] + "(即信号除以" + attenuateValues[attenuateId] + ")");
        }
        public void Init()
        {
            // The visibility flags, attenuation tables and attenuateId are read here, so they must
            // be set before Init is called.
            cp.SetOption(opt);
            DisLg dp = cp.dis.disChain.Current.Clone();
            tstbXFrom.Text = "" + dp.xFrom;
            tstbXTo.Text = "" + dp.xTo;
            tstbYFrom.Text = "" + dp.yFrom;
            tstbYTo.Text = "" + dp.yTo;
            //unit            
            tscbUnit.Visible = unitShow;
            tscbUnit.Items.AddRange(new object[]{"Bar", "Mpa", "Psi", "Kgf/cm2"});
            // auxUnit is assigned before SelectedItem, so the change event that follows converts
            // Psi to Psi at rate 1 and leaves the data unscaled.
            tscbUnit.SelectedItem = auxUnit = "Psi";
            //衰减
            tscbAttenuate.Visible = attenuateShow;
            tscbAttenuate.Items.Clear();
            for (int i = 0; i < attenuateTexts.Length; i++ )
                tscbAttenuate.Items.Add(attenuateTexts[i]);
            // The change handler fires with the new index equal to attenuateId, so it goes back to
            // the same index and shows no confirmation prompt.
            tscbAttenuate.SelectedIndex = attenuateId;
            //样式
            tslbStyle.Visible = styleShow;
        }
        public void Start(ChnlCdf[] chnlCdfs, AuxCdf[] pumpAuxs, bool sample, string methodFile, CDFInfoItem items, int columnLen,string[] baseFullFiles)
        {
            lock (thisLock)
            {
                ChromMethod method = new ChromMethod();
                this.chnlCdfs = chnlCdfs;
                this.pumpAuxs = pumpAuxs;
                // This array is sized from chnlCdfs, not from cdfs, so it is empty when only pumps
                // are configured, even though a default channel exists.
                cdfLastSignals = new Nullable<float>[chnlCdfs.Length];
                // With no method file, a default ChromMethod is used. A file that exists but fails
                // to load throws before the old channels are cleared.
                if (File.Exists(methodFile))
                {
                    if (!g.Load(method.Read, methodFile, new string[] { Lang.PS("载入处理方法") }))
                        throw new Exception(Lang.PS("处理方法载入失败"));
                }
                method.pfmClmLength = columnLen;
                log.Debug("methodFile = " + methodFile);
                cp.ClearAllCdfs();
                AddNewCdfs(method);
                for (int i = 0; i < cdfs.Length; i++)
                {
                    ConvertToItems(cdfs[i], items);
                    // Sample runs get state 2 and other runs get state 1; the timer passes state
                    // != 2 to Analysis.
                    cdfs[i].state = sample?2:1;
                    // Baseline files are matched by index, so a shorter array or a null entry
                    // leaves the remaining channels without baseline subtraction.
                    if (baseFullFiles!=null && baseFullFiles.Length>i)
                    {
                        log.Debug(chnlCdfs[i].Name + " 设置基线扣除文件 " + baseFullFiles[i]);
                        if (baseFullFiles[i] != null)
                        {
                            float baseFreq = cdfs[i].SetBaseFile(baseFullFiles[i]);
                            // SetBaseFile returns the file's sampling frequency. For example, a
                            // channel at 10 given a file recorded at 20 has its baseline cleared,
                            // and the user is told.
                            if (baseFreq < 0 || baseFreq != chnlCdfs[i].Freq)
                            {
                                cdfs[i].SetBaseFile(null);
                                log.Debug("基线扣除文件设置失败,其中扣除基线文件采集频率为" + baseFreq);
                                MessageBox.Show(Lang.PS("{0}: 基线扣除文件[{1}] 设置失败,其中文件采集频率为{2},将取消基线扣除.", chnlCdfs[i].Name, baseFullFiles[i], baseFreq));
                            }
                        }
                    }
                }
                
                PAUSE = false;
            }
        }
        public void Stop()
        {
            PAUSE = true;
            log.Debug("暂停走谱图");
        }
        public void Continue()
        {
            PAUSE = false;
            log.Debug("继续走谱图");
        }
        /// <summary>
        /// Setting 3 makes the next tick apply the whole-view one-layer layout, and every tick
        /// after that until something resets it.
        /// </summary>
        public void ReaddChnlCdfs()
        {
            cp.ReaddAllCdfs();
            auto_style = 3;
        }
        /// <summary>
        /// Each key is the display name and each value the file path. Files that fail to load are
        /// skipped without notice, and loaded ones get the default method.
        /// </summary>
        public void LoadFile(KeyValuePair<string,string>[] filesFullPath)
        {
            if (filesFullPath == null) return;
            foreach (KeyValuePair<string, string> kv in filesFullPath)
            {
                MyCDF cdf = new MyCDF();
                if (!cdf.Load(kv.Value, false)) continue;
                cdf.name = kv.Key;
                cdf.ApplyChromMethod(null);
                cp.AppendCDF(cdf);
            }
        }
        /// <summary>
        /// 保存谱图文件中的信号到某txt中
        /// </summary>
        /// <param name="cdf"></param>
        /// <param name="txtFilePath"></param>
        protected virtual void SaveSignalTxt(ChromWin chromWin, MyCDF cdf, CDFInfoItem item,string txtFilePath,string currFilePath)
        {
            bool hasCurr = false;
            string saveFilePath = null;
            string currFile = null;
            // Cases: only a txt path writes that file; only a current path writes that file; two
            // different paths write the txt file and then copy it; two equal paths write once.
            if (txtFilePath == null && currFilePath == null) return;

            if (txtFilePath != null)
            {
                saveFilePath = txtFilePath;
            }
            if (currFilePath != null)
            {
                if (txtFilePath != null && txtFilePath != currFilePath)
                {
                    hasCurr = true;
                    currFile = currFilePath;
                }
                else
                    saveFilePath = currFilePath;
            }
            log.Debug("谱图信号文件准备写入" + saveFilePath);
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {

                ArrayList al = cdf.ordinate_values;
                int pointCount = al.Count;
                float freq60 = cdf.analyse.Freq60;
                // min1Col works out to 1/freq60 minutes per point. For example, with freq60 = 60,
                // point 30 is labelled 0.5000.
                float min60Col = pointCount / freq60;
                float min1Col = min60Col / pointCount;
                string spath = Path.GetDirectoryName(saveFilePath);
                if (!Directory.Exists(spath))
                {
                    Directory.CreateDirectory(spath);
                }
                // Create truncates an existing file, and FileShare.ReadWrite lets other readers
                // open it during the write.
                fs = new FileStream(saveFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sw = new StreamWriter(fs);
                sw.WriteLine("Time[min]\tSignal[" + cdf.detector_unit + "]");
                for (int i = 0; i < al.Count; i++)
                {
                    double time = Math.Round(min1Col * i, 4, MidpointRounding.AwayFromZero);
                    sw.WriteLine("    " + time.ToString("0.0000") + "\t   " + ((float)al[i]).ToString("0.0000"));
                }
                log.Debug("谱图信号文件写完成");
                // Both streams are closed before the copy so the whole file is on disk. Closing
                // them again in finally does nothing for these types.
                if (hasCurr && currFile!=null)
                {
                    if (sw != null) sw.Close();
                    if (fs != null) fs.Close();
                    log.Debug("谱图信号文件开始复制到" + currFile);
                    string spath2 = Path.GetDirectoryName(currFile);
                    if (!Directory.Exists(spath2))
                    {
                        Directory.CreateDirectory(spath2);
                    }
                    File.Copy(saveFilePath, currFile, true);
                    log.Debug("谱图信号文件复制结束");
                }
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
            }
        }
        public void OpenOption()
        {
            // The dialog edits the panel's display options and calls back into ApplyOption, which
            // only repaints.
            if (dlgOpt == null) dlgOpt = new optionDlg();
            g.Lang = (byte)Lang.LangID;
            dlgOpt.RefreshLanguage();
            dlgOpt.ShowDialog(cp.dis.opt,new ApplyOption(ApplyOption));
        }
        /// <summary>
        /// Writes each channel that has points without clearing channels or changing PAUSE, always
        /// with overlap false, and returns the logical paths.
        /// </summary>
        public string[] Snapshot(string fileFullPath)
        {
            List<string> ret = new List<string>();
            for (int i = 0; i < cdfs.Length; i++)
            {
                if (cdfs[i].ordinate_values.Count == 0) continue;
                CdfChromFile cf = GetSaveCdfFilePath(fileFullPath, false);
                string rFullPathBeforeExt = cf.RFullPath.Replace(Path.GetExtension(cf.RFullPath), "");
                cdfs[i].Save(ref rFullPathBeforeExt);
                ret.Add(cf.LFullPath);
            }
            return ret.ToArray();
        }
        public UserControl ShowResult()
        {
            List<MyCDF> sl = new List<MyCDF>();
            // When chnlCdfs is empty, the result view gets no channels, even if a default
            // pump-only channel exists.
            if (chnlCdfs != null && chnlCdfs.Length != 0)
            {
                for (int i = 0; i < cdfs.Length; i++)
                {
                    sl.Add(cdfs[i]);
                }
            }
            resultUC = new CDFResultUC(sl.ToArray());
            return resultUC;
        }
        public string[] BaseTestResult()
        {
            string[] ret = new string[cdfs.Length];
            for (int i = 0; i < cdfs.Length; i++)
            {
                ret[i] = "[" + cdfs[i].name + "] ";
                // Noise and drift are appended only when BaseTest succeeds; otherwise the entry is
                // just "[name] ".
                if (cdfs[i].BaseTest())
                {
                    ret[i] += cdfs[i].BaseNoise + " " + cdfs[i].BaseDrift;
                }
            }
            return ret;
        }

        #region 馏分接口
        private CDFResultUC resultUC;
        /// <summary>
        /// Resets the state of every channel, then arms the channel whose ID matches, provided the
        /// callback is non-null, and disarms all the others. If nothing matches, every channel is
        /// disarmed and the previous thresholds and callback are kept.
        /// </summary>
        public void SetFractionStart(string cdfid, CDFFractionPeak fraction, CDFNotifyFraction OnCDFNotifyFraction)
        {
            // The arrays are sized to the current channels, so this must follow Start or the
            // indexes will not line up.
            fracPeakNotify = new int[cdfs.Length];
            fracPeakStatus = new FracPeakStatus[cdfs.Length];
            for (int i = 0; i < fracPeakStatus.Length; i++)
            {
                fracPeakStatus[i] = FracPeakStatus.WaitForStart;
            }
            for (int i = 0; i < cdfs.Length; i++)
            {
                if (cdfid == cdfs[i].ID && OnCDFNotifyFraction != null)//完成初始化
                {
                    this.fraction = fraction;
                    log.Debug("OnCDFNotifyFraction");
                    this.OnCDFNotifyFraction = OnCDFNotifyFraction;
                    log.Debug("开启FC收集触发：" + cdfs[i].name + " id=" + cdfs[i].ID);
                    cdfs[i].analyse.InitFractions(cdfs[i].ID, NotifyFraction);
                    cdfs[i].analyse.OutFracColl = true;
                }
                else//解除初始化
                {
                    cdfs[i].analyse.InitFractions(cdfs[i].ID, null);
                    cdfs[i].analyse.OutFracColl = false;
                }
            }
        }
        public void SetFractionStop(string cdfid)
        {
            for (int i = 0; i < cdfs.Length; i++)
            {
                if (cdfid == cdfs[i].ID)
                {
                    log.Debug("关闭FC收集触发：" + cdfs[i].name);
                    cdfs[i].analyse.InitFractions(cdfs[i].ID, null);
                    // The callback is removed and OutFracColl is switched off.
                    cdfs[i].analyse.OutFracColl = false;
                }
            }
        }
        /// <summary>
        /// Holds the StartMau and EndMau thresholds. While it is null, AddSignals skips all
        /// fraction checks.
        /// </summary>
        CDFFractionPeak fraction = null;
        enum FracPeakStatus
        {
            WaitForStart = 0,
            WaitForEnd = 1,
        }
        FracPeakStatus[] fracPeakStatus = null;
        /// <summary>
        /// Latest notification per channel: 0 means none yet, 1 means start is true, 2 means start
        /// is null, and 3 means start is false.
        /// </summary>
        int[] fracPeakNotify = null;
        void NotifyFraction(string ID, float time, bool? start, float baseValue, float curValue)
        {
            log.Debug("收到NotifyFraction");
            int id = 0;
            // The parsed ID is used directly as an array index, so notifications are recorded only
            // for numeric IDs that match channel positions. Non-numeric IDs are ignored.
            if (!int.TryParse(ID, out id)) return;
            // For example, start = null yields 2, which is the only value that lets AddSignals end
            // a fraction.
            fracPeakNotify[id] = start.HasValue && start.Value ? 1: !start.HasValue ? 2 : 3;
            log.Debug("NotifyFraction:" + ID + " " + time.ToString("0.00min") + "  " + (fracPeakNotify[id] == 1 ? "↑" : fracPeakNotify[id] == 2 ? "^" : fracPeakNotify[id] == 3 ? "↓" : "None") + " " + baseValue.ToString("0.000") + ", " + curValue.ToString("0.000") + "\r\n");
        }
        #endregion
        private void tstbXY_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter applies the typed range. Parse errors from AdjustXY are logged and shown
                // here.
                if (e.KeyChar == '\r')
                {
                    AdjustXY();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 双击调整尺度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tstbXY_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                AdjustXY();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        private void tstbXY_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                float xFrom = float.Parse(tstbXFrom.Text.Trim());
                float xTo = float.Parse(tstbXTo.Text.Trim());
                float yFrom = float.Parse(tstbYFrom.Text.Trim());
                float yTo = float.Parse(tstbYTo.Text.Trim());
                // Cancelling keeps focus in the box. Equal bounds such as xFrom 5 and xTo 5 are
                // rejected as well.
                if (xFrom >= xTo || yFrom >= yTo) throw new Exception(Lang.PS("坐标错误"));
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                MessageBox.Show(ex.Message);
            }
        }
        private void tscbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            string nextUnit = "" + tscbUnit.SelectedItem;
            // For example, switching from Psi to Bar passes a rate of 0.06901409 to the panel.
            // auxUnit is updated afterwards so that the next switch starts from Bar.
            cp.ChangePressUnit(nextUnit, GetPressUnitRate(auxUnit, nextUnit));
            auxUnit = nextUnit;
        }
        public void AddSignals(int id, float signal, string detectorUnit,int signalValueNum)
        {
            lock (thisLock)
            {
                // id is the channel index. Samples are discarded while paused or before any
                // channel exists.
                if (cdfs == null || cdfs.Length == 0 || PAUSE) return;
                if (attenuateShow)
                    signal = (float)Math.Round(signal / attenuateValues[attenuateId], signalValueNum);
                cdfs[id].detector_unit = detectorUnit;
                cp.CdfData(id, signal);
                cdfLastSignals[id] = signal;
                try
                {
                    if (cdfs[id].analyse.OutFracColl && fraction!=null)
                    {
                        float tmSignal = signal;
                        // A fraction starts only when the latest notification is 1 and the signal
                        // reaches StartMau.
                        if (fracPeakStatus[id] == FracPeakStatus.WaitForStart && fracPeakNotify[id]==1 && tmSignal>=fraction.StartMau)
                        {
                            fracPeakStatus[id] = FracPeakStatus.WaitForEnd;
                            log.Debug("达到收集条件 signal(fraction.StartMau="+fraction.StartMau+")=" + tmSignal);
                            OnCDFNotifyFraction(0);
                        }
                        // It ends only when the notification is 2 and the signal falls to EndMau.
                        // A single sample cannot trigger both checks, and a notification of 3
                        // changes nothing.
                        if (fracPeakStatus[id] == FracPeakStatus.WaitForEnd && fracPeakNotify[id] == 2 && tmSignal <= fraction.EndMau)
                        {
                            fracPeakStatus[id] = FracPeakStatus.WaitForStart;
                            log.Debug("达到结束条件 signal(fraction.EndMau=" + fraction.EndMau + ")=" + tmSignal);
                            OnCDFNotifyFraction(1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error("馏分收集出错："+ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
        }
        public void AddPressSignals(int pressId, float signal, string unit)
        {
            // The unit argument is unused here, and this path takes no lock.
            if (cdfs == null || cdfs.Length == 0 || PAUSE || pressId >= cp.auxs.Length) return;
            cp.CdfAux(pressId, signal);
        }
        public void AddFlowSignals(int flowId, float signal, string unit)
        {
            if (cdfs == null || cdfs.Length == 0 || PAUSE || flowId >= cp.auxs.Length) return;
            // Flow channels take on the caller's unit with every sample.
            cp.auxs[flowId].unit = unit;
            cp.CdfAux(flowId, signal);
        }

        /// <summary>
        /// Both are captured by Start and read again by AddNewCdfs whenever SaveFile rebuilds the
        /// channels.
        /// </summary>
        ChnlCdf[] chnlCdfs { get; set; }
        AuxCdf[] pumpAuxs { get; set; }
        /// <summary>
        /// Adds aux channels first, then detector channels. With no detectors but some pumps, a
        /// default channel at frequency 10 is added; with neither, no detector channel is added.
        /// </summary>
        private void AddNewCdfs(ChromMethod method)
        {
            for (int i = 0; i < pumpAuxs.Length; i++)
                cp.AddAux(pumpAuxs[i].GetAuxStyle(), pumpAuxs[i].Name, auxUnit, pumpAuxs[i].Freq);
            if (chnlCdfs.Length == 0 && pumpAuxs.Length != 0)
                defCdf = cp.AddNewCdf(null, Lang.PS("默认通道"), 10f, method, true);
            else if (chnlCdfs.Length != 0)
            {
                defCdf = null;
                for (int i = 0; i < chnlCdfs.Length; i++)
                {
                    try
                    {
                        // A non-positive frequency falls back to 1.
                        float freq = chnlCdfs[i].Freq > 0?chnlCdfs[i].Freq:1;
                        MyCDF mycdf = cp.AddNewCdf(chnlCdfs[i].Ic, chnlCdfs[i].Name,freq , method, chnlCdfs[i].Visible);
                        mycdf.ID = chnlCdfs[i].Id;
                        // Channels that carry IC text get it parsed, and the image and tables
                        // built from it.
                        if (mycdf.zalsanor_ic_info != null)
                        {
                            mycdf.InitIcParser();
                            mycdf.IcImage = chromWin.CreateIC(mycdf.IcParser, mycdf.zalsanor_ic_info, true);
                            mycdf.icTables = mycdf.IcParser.icTables;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
            }
        }
        #region 设置
        private void ApplyOption()
        {
            cp.Invalidate();
        }
        private string GetAuxStyleStr(AuxStyle style)
        {
            // Styles not listed below show their enum name.
            string s = "" + style;
            switch (style)
            {
                case AuxStyle.FlowRate: s = "<" + Lang.PS("流速") + ">"; break;
                case AuxStyle.icFlowRate: s = "IC<" + Lang.PS("流速") + ">"; break;
                case AuxStyle.icGradient: s = "IC<" + Lang.PS("梯度") + ">"; break;
                case AuxStyle.icProgTemp: s = "IC<" + Lang.PS("程温") + ">"; break;
                case AuxStyle.icProgWave: s = "IC<" + Lang.PS("程波") + ">"; break;
                case AuxStyle.None: s = "<  >"; break;
                case AuxStyle.Pressure: s = "<" + Lang.PS("压力") + ">"; break;
                case AuxStyle.Temperature: s = "<" + Lang.PS("温度") + ">"; break;
            }
            return s;
        }
        #endregion
        /// <param name="toUnit">转换的单位</param>
        /// <returns></returns>
        private float GetPressUnitRate(string unit, string toUnit)
        {
            // Returns the factor for converting from unit to toUnit, e.g. Bar to Mpa is 0.1 and
            // Mpa to Bar is 10. Any unknown name on either side gives -1.
            if (toUnit == "Bar")
            {
                if (unit == "Bar") return 1f;
                else if (unit == "Mpa") return 10f;
                else if (unit == "Psi") return 0.06901409f;
                else if (unit == "Kgf/cm2") return 0.98f;
                else return -1;
            }
            else if (toUnit == "Mpa")
            {
                if (unit == "Bar") return 0.1f;
                else if (unit == "Mpa") return 1f;
                else if (unit == "Psi") return 0.0069014085f;
                else if (unit == "Kgf/cm2") return 0.098f;
                else return -1;
            }
            else if (toUnit == "Psi")
            {
                if (unit == "Bar") return 14.489796f;
                else if (unit == "Mpa") return 144.89796f;
                else if (unit == "Psi") return 1f;
                else if (unit == "Kgf/cm2") return 14.2f;
                else return -1;
            }
            else if(toUnit=="Kgf/cm2")
            {
                if (unit == "Bar") return 1.0204082f;
                else if (unit == "Mpa") return 10.204082f;
                else if (unit == "Psi") return 0.07042254f;
                else if (unit == "Kgf/cm2") return 1f;
                else return -1;
            }
            else return -1;
        }
        private void AdjustXY()
        {
            // Parse errors propagate to the calling handlers, which catch them.
            float xFrom = float.Parse(tstbXFrom.Text.Trim());
            float xTo = float.Parse(tstbXTo.Text.Trim());
            float yFrom = float.Parse(tstbYFrom.Text.Trim());
            float yTo = float.Parse(tstbYTo.Text.Trim());
            DisLg p = cp.dis.disChain.Current.Clone();
            p.xFrom = xFrom;
            p.yFrom = yFrom;
            p.xTo = xTo;
            p.yTo = yTo;
            // Replaces the current display state with the typed range. Writing the values back
            // shows them as the panel stored them.
            cp.dis.disChain.Replace(p, true);
            tstbXFrom.Text = "" + p.xFrom;
            tstbXTo.Text = "" + p.xTo;
            tstbYFrom.Text = "" + p.yFrom;
            tstbYTo.Text = "" + p.yTo;
            // Resetting auto_style stops the timer from overriding the manual range on its next
            // tick.
            auto_style = 0;
            cp.Invalidate();
        }
        private void ConvertToItems(MyCDF cdf,CDFInfoItem items)
        {
            // With null items nothing changes. Nullable values are copied only when present, and
            // every other field is overwritten even if the source is null.
            if (items == null) return;
            cdf.dataset_origin = items.DatasetOrigin;
            cdf.dataset_owner = items.DatasetOwner;
            cdf.sample_injection_volume = items.SampleInjectionVolume;
            cdf.sample_id_comments = items.SampleIdComments;
            cdf.detector_name = items.DetectorName;
            cdf.detection_method_comments = items.DetectionMethodComments;
            cdf.injection_date_time_stamp = items.InjectionDateTimeStamp;
            cdf.detector_unit = items.DetectorUnit;
            cdf.operator_name = items.OperatorName;
            cdf.detection_method_name = items.DetectionMethodName;
            if (items.SampleAmount.HasValue) cdf.sample_amount = items.SampleAmount.Value;
            cdf.method.useScaleF = items.UseScaleF;
            if (items.SfScaleF.HasValue) cdf.method.sfScaleF = items.SfScaleF.Value;
            if (items.ConstantVolume.HasValue) cdf.constant_volume = items.ConstantVolume.Value;
        }
        #region UI事件
        private void cp_MouseDown(object sender, MouseEventArgs e)
        {
            ptMsDown = e.Location;
        }
        private void cp_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse-up first clears the layout mode. Only a left-button drag more than 5
            // pixels leftward picks a new one.
            auto_style = 0;
            if (e.Button == MouseButtons.Left)
            {
                if (e.X < ptMsDown.X - 5)
                {
                    // ModifierKeys is compared for equality, so Alt+Ctrl together falls through to
                    // mode 2.
                    if (Control.ModifierKeys == Keys.Alt) auto_style = 3;//整体分一层显示
                    else if (Control.ModifierKeys == Keys.Control) auto_style = 4;//整体分二层显示
                    else auto_style = 2;//当前检测器分二层显示
                }
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (cdfs == null || cdfs.Length == 0) return;
                // Trace: applyS starts at 0, ticks 1 to 10 run Analysis, tick 11 sees 10 >= 10 and
                // reapplies the method, then the count starts over.
                if (applyS++ >= APPLY_INTERVAL_S)
                {
                    applyS = 0;
                    for (int i = 0; i < cdfs.Length; i++)
                        cdfs[i].ApplyChromMethod(null);
                }
                else
                {
                    for (int i = 0; i < cdfs.Length; i++)
                        cdfs[i].Analysis(false, cdfs[i].state != 2,false);
                }
                switch (auto_style)
                {
                    case 1: cp.DisLgCur1st(); break;//当前检测器分一层显示
                    case 2: cp.DisLgCur2th(); break;//当前检测器分二层显示
                    case 3: cp.DisLgAll1st(); break;//整体分一层显示
                    case 4: cp.DisLgAll2th(); break;//整体分二层显示
                }
                cp.Invalidate();
                //显示进样状态
                sampleLost = "";
                for (int i = 0; i < cdfs.Length; i++)
                {
                    sampleLost += cdfs[i].sample_lost + ", ";
                }


            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        private void tslbStyle_Click(object sender, EventArgs e)
        {
            tslbStyle.Text = cp.dis.SetAuxStyle(true);
        }
        private void tscbAttenuate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idBacked = attenuateId;
            try
            {
                string gname = tscbAttenuate.Text;
                int gId = tscbAttenuate.SelectedIndex;
                // The prompt appears only when a previous index exists and the selection really
                // changed. Declining reverts the selection.
                if (idBacked != -1 && gId!=idBacked && MessageBox.Show(Lang.PS("确定修改衰减值为[{0}]?", gname), Lang.PS("提示"),MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Attenuate(gId);
                }
                else
                {
                    // Reverting fires the handler again, but the index then equals idBacked, so it
                    // reaches this branch without prompting.
                    tscbAttenuate.SelectedIndex = idBacked;
                }
            }
            catch (Exception ex)
            {
                // If Attenuate throws, the selection goes back and attenuateId is left as it was.
                tscbAttenuate.SelectedIndex = idBacked;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer ticks every 1000 ms. The four range boxes share the same Validating,
        /// DoubleClick and KeyPress handlers, and cp fills the area below the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cp = new CdfPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslbStyle = new System.Windows.Forms.ToolStripLabel();
            this.tslbXFrom = new System.Windows.Forms.ToolStripLabel();
            this.tstbXFrom = new System.Windows.Forms.ToolStripTextBox();
            this.tslbXTo = new System.Windows.Forms.ToolStripLabel();
            this.tstbXTo = new System.Windows.Forms.ToolStripTextBox();
            this.tslbYFrom = new System.Windows.Forms.ToolStripLabel();
            this.tstbYFrom = new System.Windows.Forms.ToolStripTextBox();
            this.tslbYTo = new System.Windows.Forms.ToolStripLabel();
            this.tstbYTo = new System.Windows.Forms.ToolStripTextBox();
            this.tscbUnit = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbAttenuate = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cp
            // 
            this.cp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cp.Location = new System.Drawing.Point(0, 25);
            this.cp.Name = "cp";
            this.cp.Size = new System.Drawing.Size(689, 241);
            this.cp.TabIndex = 0;
            this.cp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cp_MouseDown);
            this.cp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cp_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslbStyle,
            this.tslbXFrom,
            this.tstbXFrom,
            this.tslbXTo,
            this.tstbXTo,
            this.tslbYFrom,
            this.tstbYFrom,
            this.tslbYTo,
            this.tstbYTo,
            this.tscbUnit,
            this.toolStripLabel1,
            this.tscbAttenuate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(689, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslbStyle
            // 
            this.tslbStyle.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslbStyle.Name = "tslbStyle";
            this.tslbStyle.Size = new System.Drawing.Size(35, 22);
            this.tslbStyle.Text = "Style";
            this.tslbStyle.Click += new System.EventHandler(this.tslbStyle_Click);
            // 
            // tslbXFrom
            // 
            this.tslbXFrom.Name = "tslbXFrom";
            this.tslbXFrom.Size = new System.Drawing.Size(46, 22);
            this.tslbXFrom.Text = "XFrom";
            // 
            // tstbXFrom
            // 
            this.tstbXFrom.Name = "tstbXFrom";
            this.tstbXFrom.Size = new System.Drawing.Size(50, 25);
            this.tstbXFrom.Validating += new System.ComponentModel.CancelEventHandler(this.tstbXY_Validating);
            this.tstbXFrom.DoubleClick += new System.EventHandler(this.tstbXY_DoubleClick);
            this.tstbXFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbXY_KeyPress);
            // 
            // tslbXTo
            // 
            this.tslbXTo.Name = "tslbXTo";
            this.tslbXTo.Size = new System.Drawing.Size(31, 22);
            this.tslbXTo.Text = "XTo";
            // 
            // tstbXTo
            // 
            this.tstbXTo.Name = "tstbXTo";
            this.tstbXTo.Size = new System.Drawing.Size(50, 25);
            this.tstbXTo.Validating += new System.ComponentModel.CancelEventHandler(this.tstbXY_Validating);
            this.tstbXTo.DoubleClick += new System.EventHandler(this.tstbXY_DoubleClick);
            this.tstbXTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbXY_KeyPress);
            // 
            // tslbYFrom
            // 
            this.tslbYFrom.Name = "tslbYFrom";
            this.tslbYFrom.Size = new System.Drawing.Size(45, 22);
            this.tslbYFrom.Text = "YFrom";
            // 
            // tstbYFrom
            // 
            this.tstbYFrom.Name = "tstbYFrom";
            this.tstbYFrom.Size = new System.Drawing.Size(50, 25);
            this.tstbYFrom.Validating += new System.ComponentModel.CancelEventHandler(this.tstbXY_Validating);
            this.tstbYFrom.DoubleClick += new System.EventHandler(this.tstbXY_DoubleClick);
            this.tstbYFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbXY_KeyPress);
            // 
            // tslbYTo
            // 
            this.tslbYTo.Name = "tslbYTo";
            this.tslbYTo.Size = new System.Drawing.Size(30, 22);
            this.tslbYTo.Text = "YTo";
            // 
            // tstbYTo
            // 
            this.tstbYTo.Name = "tstbYTo";
            this.tstbYTo.Size = new System.Drawing.Size(50, 25);
            this.tstbYTo.Validating += new System.ComponentModel.CancelEventHandler(this.tstbXY_Validating);
            this.tstbYTo.DoubleClick += new System.EventHandler(this.tstbXY_DoubleClick);
            this.tstbYTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbXY_KeyPress);
            // 
            // tscbUnit
            // 
            this.tscbUnit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tscbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbUnit.Name = "tscbUnit";
            this.tscbUnit.Size = new System.Drawing.Size(75, 25);
            this.tscbUnit.SelectedIndexChanged += new System.EventHandler(this.tscbUnit_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 22);
            // 
            // tscbAttenuate
            // 
            this.tscbAttenuate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tscbAttenuate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbAttenuate.Name = "tscbAttenuate";
            this.tscbAttenuate.Size = new System.Drawing.Size(75, 25);
            this.tscbAttenuate.SelectedIndexChanged += new System.EventHandler(this.tscbAttenuate_SelectedIndexChanged);
            // 
            // CDFDataUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cp);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CDFDataUC";
            this.Size = new System.Drawing.Size(689, 266);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The chart panel; the cdfs property reads its channel array directly.
        /// </summary>
        private CdfPanel cp = null;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslbStyle;
        private System.Windows.Forms.ToolStripLabel tslbXFrom;
        private System.Windows.Forms.ToolStripTextBox tstbXFrom;
        private System.Windows.Forms.ToolStripLabel tslbXTo;
        private System.Windows.Forms.ToolStripTextBox tstbXTo;
        private System.Windows.Forms.ToolStripLabel tslbYFrom;
        private System.Windows.Forms.ToolStripTextBox tstbYFrom;
        private System.Windows.Forms.ToolStripLabel tslbYTo;
        private System.Windows.Forms.ToolStripTextBox tstbYTo;
        private System.Windows.Forms.ToolStripComboBox tscbUnit;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscbAttenuate;
    }
}
