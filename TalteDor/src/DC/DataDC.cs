/*
 * Hosts a data-sample view, taken from the window data container passed in, inside a panel with a
 * left tool strip and a bottom status strip. The constructor builds the designer controls, puts
 * them in order around the sample view, swaps in icon files and translated captions, and starts a
 * 500 ms timer. Each tool button hands its work to the sample view: options, re-adding channels,
 * loading a file, a timestamped snapshot that can then be opened in a chart window, and a result
 * dialog. The timer writes the sample view's time pairs into the status strip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using TalteDor.Dlg;
using GalraLia;
using CyroDor;
using SzIDataService;
using SzUtil;
using System.Threading;

namespace TalteDor.DC
{
    public class DataDC : BaseDC
    {
        /// <summary>
        /// Set once in the constructor from the window data container. Every button handler and
        /// every timer tick calls through it, so it must be assigned before the timer is enabled.
        /// </summary>
        private CyroDor.IWinDataSampleUC dataSampleUC;

        public bool NeedUpdateCDFFile { get; set; }

        /// <summary>
        /// The same container goes to the base as a general window container and is read here as a
        /// data container, for its sample view.
        /// </summary>
        public DataDC(CyroDor.IWinDataDC winDC, InstruForm instruForm)
            : base(winDC as CyroDor.IWinDC, instruForm)
        {
            // Setting SelectedIndex fires SelectedIndexChanged, which fills the grid for the first
            // controller and starts the timer. With no controllers nothing is selected and the
            // timer stays off.
            InitializeComponent();
            dataSampleUC = winDC.DataSampleUC;

            (dataSampleUC as UserControl).Dock = DockStyle.Fill;
            (dataSampleUC as UserControl).Location = new System.Drawing.Point(32, 0);
            (dataSampleUC as UserControl).TabIndex = 11;

            // The designer's controls are removed and re-added so that the sample view is added
            // first. Docking lays out the last-added control first, so the fill view takes only
            // the space the status strip and tool strip leave. Adding it later would let it sit
            // under them.
            this.Controls.Clear();
            this.Controls.Add((dataSampleUC as UserControl));
            this.Controls.Add(statusStrip1);
            this.Controls.Add(toolStrip2);

            // CdfInit runs only after the view has been added to the control tree, and before the
            // icons and the timer are set up.
            dataSampleUC.CdfInit();
            // These icons replace the designer's resource images. Image.FromFile throws if a file
            // is missing, which fails the whole panel's construction.
            tsbtnSmplOption.Image = Image.FromFile(Constant.IMAGE_ICON_OPTION);
            tsbtnReadd.Image = Image.FromFile(Constant.IMAGE_ICON_CHANNELS);
            tsbtnLoad.Image = Image.FromFile(Constant.IMAGE_ICON_LOADCDF);
            tsbtnSnapshot.Image = Image.FromFile(Constant.IMAGE_ICON_SNAPSHOT);
            tsbtnResult.Image = Image.FromFile(Constant.IMAGE_ICON_RESULT);
            // This clears the designer placeholders "Time" and "File" until the first tick writes
            // real values.
            tsslbFile.Text = "";
            tsslbTime.Text = "";
            // The timer starts after the sample view is assigned and initialised, so the first
            // tick can already read TimeMinutes.
            timer1.Enabled = true;

            // Every caption goes through Lang.PS. The tool buttons use image-only display, so
            // their translated text is not drawn on the buttons.
            this.Text = SzUtil.Lang.PS("数据采集");
            tsbtnLoad.Text = SzUtil.Lang.PS("载入谱图");
            tsbtnSmplOption.Text = SzUtil.Lang.PS("选项");
            tsbtnReadd.Text = SzUtil.Lang.PS("通道");
            tsbtnSnapshot.Text = SzUtil.Lang.PS("快照");
            tsbtnResult.Text = SzUtil.Lang.PS("组分结果");
        }


        #region Event Handler

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private void tsbtnSmplOption_Click(object sender, EventArgs e)
        {

            dataSampleUC.CdfOpenOption();
        }

        private void tsbtnSnapshot_Click(object sender, EventArgs e)
        {
            try
            {
                // winDC comes from the base class. If it is not a data container, the cast gives
                // null, and the exception that follows is caught below, logged and shown.
                CyroDor.WinProjectMethodGroup fileGroup = (winDC as CyroDor.IWinDataDC).SnapshotFileGroup;
                // Colons are not allowed in Windows file names, so the time uses underscores, e.g.
                // "yy-MM-dd HH_mm_ss(snapshot).CDF". With no snapshot group the name has no folder
                // part.
                string file = (fileGroup == null ? "" : fileGroup.GroupPath) + DateTime.Now.ToString("yy-MM-dd HH_mm_ss")
                    + "(" + SzUtil.Lang.PS("快照") + ").CDF";

                // The snapshot is written before the prompt, so answering No still keeps the saved
                // file.
                dataSampleUC.CdfSnapshot(file);

                if (System.Windows.Forms.MessageBox.Show(SzUtil.Lang.PS("保存成功,是否打开谱图"),
                    SzUtil.Lang.PS("消息"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The chart window is chosen for the user of the instrument's manager, so the
                    // snapshot opens in that user's view.
                    CyroDor.IWinChrcal winChrcal = MainForm.ChromManage.GetWinChrcalByUser((instruForm.InstruManage as CyroDor.Win.IWinManage).User);
                    // The file is looked up by group id and by name without extension, so it must
                    // match the name the snapshot was saved under.
                    winChrcal.Show(MainForm.ProjectManage.GetProjectMethod(instruForm.InstruManage.Project,
                            CyroDor.EnumWinProjectMethodType.CDF,
                            fileGroup == null ? null : fileGroup.Id
                            , Path.GetFileNameWithoutExtension(file)));
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as separate entries, and then the
                // message is shown. Nothing is rethrown, so a failed snapshot leaves the panel
                // usable.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnLoad_Click(object sender, EventArgs e)
        {
            dataSampleUC.CdfLoadFile();
        }

        private void tsbtnReadd_Click(object sender, EventArgs e)
        {
            dataSampleUC.CdfReaddChnlCdfs();
        }


        #endregion


        /// <summary>
        /// Disposing the designer container also disposes the timer that was created inside it. The
        /// base is then disposed in both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataDC));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbtnSmplOption = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReadd = new System.Windows.Forms.ToolStripButton();
            this.tsbtnLoad = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSnapshot = new System.Windows.Forms.ToolStripButton();
            this.tsbtnResult = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslbTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslbFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSmplOption,
            this.tsbtnReadd,
            this.tsbtnLoad,
            this.tsbtnSnapshot,
            this.tsbtnResult});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip2.Size = new System.Drawing.Size(32, 332);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbtnSmplOption
            // 
            this.tsbtnSmplOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSmplOption.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSmplOption.Image")));
            this.tsbtnSmplOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSmplOption.Name = "tsbtnSmplOption";
            this.tsbtnSmplOption.Size = new System.Drawing.Size(30, 24);
            this.tsbtnSmplOption.Text = "SmplOption";
            this.tsbtnSmplOption.Click += new System.EventHandler(this.tsbtnSmplOption_Click);
            // 
            // tsbtnReadd
            // 
            this.tsbtnReadd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReadd.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnReadd.Image")));
            this.tsbtnReadd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReadd.Name = "tsbtnReadd";
            this.tsbtnReadd.Size = new System.Drawing.Size(30, 24);
            this.tsbtnReadd.Text = "toolStripButton1";
            this.tsbtnReadd.Click += new System.EventHandler(this.tsbtnReadd_Click);
            // 
            // tsbtnLoad
            // 
            this.tsbtnLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnLoad.Image")));
            this.tsbtnLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnLoad.Name = "tsbtnLoad";
            this.tsbtnLoad.Size = new System.Drawing.Size(30, 24);
            this.tsbtnLoad.Text = "Load";
            this.tsbtnLoad.Click += new System.EventHandler(this.tsbtnLoad_Click);
            // 
            // tsbtnSnapshot
            // 
            this.tsbtnSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSnapshot.Image")));
            this.tsbtnSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSnapshot.Name = "tsbtnSnapshot";
            this.tsbtnSnapshot.Size = new System.Drawing.Size(30, 24);
            this.tsbtnSnapshot.Text = "snapshot";
            this.tsbtnSnapshot.Click += new System.EventHandler(this.tsbtnSnapshot_Click);
            // 
            // tsbtnResult
            // 
            this.tsbtnResult.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnResult.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnResult.Image")));
            this.tsbtnResult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnResult.Name = "tsbtnResult";
            this.tsbtnResult.Size = new System.Drawing.Size(30, 24);
            this.tsbtnResult.Text = "Result";
            this.tsbtnResult.Click += new System.EventHandler(this.tsbtnResult_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslbTime,
            this.tsslbFile});
            this.statusStrip1.Location = new System.Drawing.Point(32, 310);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(613, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslbTime
            // 
            this.tsslbTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslbTime.Name = "tsslbTime";
            this.tsslbTime.Size = new System.Drawing.Size(29, 17);
            this.tsslbTime.Text = "Time";
            // 
            // tsslbFile
            // 
            this.tsslbFile.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsslbFile.Name = "tsslbFile";
            this.tsslbFile.Size = new System.Drawing.Size(23, 17);
            this.tsslbFile.Text = "File";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DataDC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 332);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip2);
            this.HideOnClose = true;
            this.Name = "DataDC";
            this.Text = "DataDC";
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslbFile;
        private System.Windows.Forms.ToolStripStatusLabel tsslbTime;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbtnLoad;
        private System.Windows.Forms.ToolStripButton tsbtnSnapshot;
        private System.Windows.Forms.ToolStripButton tsbtnReadd;
        private System.Windows.Forms.ToolStripButton tsbtnResult;
        private System.Windows.Forms.ToolStripButton tsbtnSmplOption;

        /// <summary>
        /// Created in InitializeComponent as the owner of the timer, and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void tsbtnResult_Click(object sender, EventArgs e)
        {
            // Tag holds the last dialog this handler created. It is null until the first click.
            ResultDlg resultDlg = tsbtnResult.Tag as ResultDlg;
            // The dialog kept in Tag is reused only while it is still visible. A closed or hidden
            // one is replaced by a new dialog over a fresh result view.
            if (resultDlg == null || !resultDlg.Visible)
            {
                // The value from CdfShowResult is cast with as, so if it is not a CDFResultUC the
                // dialog receives null.
                resultDlg = new ResultDlg(dataSampleUC.CdfShowResult() as CDFResultUC);
                tsbtnResult.Tag = resultDlg;
            }
            resultDlg.Show();
            // Toggling TopMost brings the dialog to the front without leaving it always on top.
            resultDlg.TopMost = true;
            resultDlg.TopMost = false;
        }

        //显示时间
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Rebuilt every 500 ms from all pairs, e.g. a value of 3.456 shows as "A:3.46 min ".
            // An empty array leaves the label blank.
            tsslbTime.Text = "";
            // TimeMinutes is read again on each pass and for each element, so the label shows
            // whatever the view returns at that moment.
            for (int i = 0; i < dataSampleUC.TimeMinutes.Length; i++)
            {
                tsslbTime.Text += dataSampleUC.TimeMinutes[i].Key + ":" + dataSampleUC.TimeMinutes[i].Value.ToString("0.00 min ");
            }
        }
    }
}
