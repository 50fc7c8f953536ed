using System;
using System.Collections.Generic;
using System.Windows.Forms;
using General;
using prinolio;
using prinolio.cdf;
using SzUtil;

namespace GalraLia
{
    /// <summary>
    /// Live wavelength scan: points are added per wavelength to one myws trace shown in a CdfPanel
    /// and saved as a .WS file; saved scans can be loaded beside it.
    /// </summary>
    public class CDFScanUC : UserControl
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private prinolio.optionDlg dlgOpt;
        private option opt = new option();
        private object thisLock = new object();
        private myws ws;
        private bool scanning = false;
        private DateTime startTime;
        private DateTime? stopTime;

        /// <summary>
        /// 当前扫描时长
        /// </summary>
        public TimeSpan CdfTimeSpan
        {
            get
            {
                if (ws == null) return TimeSpan.Zero;
                return (stopTime.HasValue ? stopTime.Value : DateTime.Now) - startTime;
            }
        }

        public CDFScanUC()
        {
            InitializeComponent();
            cp.SetOption(opt);
            cp.dis.unitX = "[nm]";
            cp.dis.txtX = "Wave Length";
            timer1.Enabled = true;
        }

        /// <summary>
        /// Starts a new scan; the previous one leaves the display.
        /// </summary>
        public void Start(string name, string condition, float startWave, float endWave, float step)
        {
            lock (thisLock)
            {
                if (ws != null) cp.dis.DeleteCDF(ws);
                ws = new myws();
                // The display skips a trace whose fullname is already listed, so the scan needs one.
                ws.name = ws.fullname = name;
                ws.detector_name = name;
                ws.detection_method_comments = condition;
                ws.Clear_Start(startWave, step);
                cp.dis.AppendCDF(ws);
                startTime = DateTime.Now;
                stopTime = null;
                scanning = true;
            }
            log.Debug("开始扫描 " + name + ": " + startWave + " - " + endWave + " 步长 " + step);
        }

        public void Stop()
        {
            lock (thisLock)
            {
                if (!scanning) return;
                scanning = false;
                stopTime = DateTime.Now;
            }
            log.Debug("停止扫描");
        }

        public void AddSignals(float wave, float signal, string unit)
        {
            lock (thisLock)
            {
                if (ws == null || !scanning) return;
                ws.detector_unit = unit;
                ws.AddValue(wave, signal);
            }
        }

        /// <summary>
        /// 保存成功后返回逻辑路径
        /// </summary>
        public string SaveFile(string fileFullPath)
        {
            if (fileFullPath == null) throw new Exception(Lang.PS("保存文件为空,保存失败"));
            CdfChromFile cf = GetSaveWvFilePath(fileFullPath);
            string rFullPath = cf.RFullPath;
            lock (thisLock)
            {
                if (ws == null) throw new Exception(Lang.PS("光谱保存失败:{0}", cf.LFullPath));
                ws.CF = CDFUtil.ConvertToChromFile(cf);
                // An empty scan is not written.
                if (!ws.Save(ref rFullPath)) throw new Exception(Lang.PS("光谱保存失败:{0}", cf.LFullPath));
            }
            log.Debug("保存光谱 逻辑路径：" + cf.LFullPath + " 实际路径：" + rFullPath);
            return cf.LFullPath;
        }

        /// <summary>
        /// The path is used as it is; subclasses place it in a project.
        /// </summary>
        protected virtual CdfChromFile GetSaveWvFilePath(string fileFullPath)
        {
            return new CdfChromFile(null, false, null, null, fileFullPath, fileFullPath, 0);
        }

        /// <summary>
        /// Shows saved scans beside the live one; the key is the shown name.
        /// </summary>
        public void LoadFile(KeyValuePair<string, string>[] filesFullPath)
        {
            if (filesFullPath == null) return;
            foreach (KeyValuePair<string, string> kv in filesFullPath)
            {
                myws file = new myws();
                // Files that fail to load are skipped.
                if (!file.Load(kv.Value, false)) continue;
                file.name = kv.Key;
                cp.dis.AppendCDF(file);
            }
            cp.DisLgAll1st();
            cp.Invalidate();
        }

        /// <summary>
        /// Puts the current scan back on the display after it was closed there.
        /// </summary>
        public void ReaddChnlCdfs()
        {
            if (ws != null) cp.dis.AppendCDF(ws);
            cp.DisLgAll1st();
            cp.Invalidate();
        }

        public void OpenOption()
        {
            if (dlgOpt == null) dlgOpt = new optionDlg();
            g.Lang = (byte)Lang.LangID;
            dlgOpt.RefreshLanguage();
            dlgOpt.ShowDialog(cp.dis.opt, new ApplyOption(ApplyOption));
        }

        private void ApplyOption()
        {
            cp.Invalidate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                lock (thisLock)
                {
                    // Smooths the points added since the last tick; with none there is nothing to redraw.
                    if (ws == null || ws.analyse.smooth.Count == ws.ordinate_values.Count) return;
                    ws.Analysis(false, true, false);
                }
                cp.DisLgAll1st();
                cp.Invalidate();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cp = new CdfPanel();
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
            this.cp.Location = new System.Drawing.Point(0, 0);
            this.cp.Name = "cp";
            this.cp.Size = new System.Drawing.Size(689, 266);
            this.cp.TabIndex = 0;
            // 
            // CDFScanUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cp);
            this.Name = "CDFScanUC";
            this.Size = new System.Drawing.Size(689, 266);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer timer1;
        private CdfPanel cp = null;
    }
}
