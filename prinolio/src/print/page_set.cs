/*
 * Edits a `pageset`'s print layout: paper size, orientation, margins, graph size, fonts and
 * colours, header, footer, background pattern, watermark and sign-off options. `Refresh(true, ps)`
 * copies `ps` into the controls, and `Refresh(false, ps)` writes the controls back into the same
 * object. Paper names come from the default printer. The first instance reads them on a
 * `BackgroundWorker` into the static `sizes`, and instances created after that fill the list
 * straight from it. Until the read finishes the list is empty, so `temp` remembers the index that
 * `Refresh` asked for and the completion handler applies it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using static prinolio.myTxt;

namespace prinolio.print
{
    public class page_set : UserControl
    {
        private GroupBox gbGraphSize;
        private TextBox tbgsW;
        private TextBox tbgsH;
        private Label lbgsW;
        private Label lbgsH;
        private TextBox tbPattern;
        private CheckBox cbPrintDate;
        private CheckBox cbSysInfo;
        private CheckBox cbUserSign;
        private fontButton fbTitle;
        private fontButton fbItem;
        private fontButton fbValue;
        private GroupBox gbFont;
        private Label lbPattern;
        private OpenFileDialog ofdPattern = new OpenFileDialog();
        private Label lbHeader;
        private TextBox tbHeader;
        private Label lbFooter;
        private TextBox tbFooter;
        private TextBox tbLeft;
        private TextBox tbRight;
        private TextBox tbTop;
        private TextBox tbBottom;
        private Label lbBottom;
        private Label lbTop;
        private Label lbRight;
        private Label lbLeft;
        private Label lbPaperSize;
        private ComboBox cbPaperSize;
        private GroupBox gbMargins;
        private GroupBox gbOrientation;
        private RadioButton rbLongitudinal;
        private RadioButton rbLandscape;
        private CheckBox cbWatermark;
        private TextBox tbWatermark;
        private System.Windows.Forms.Label lbWait;
        private System.Windows.Forms.Button btnClearPattern;
        /// <summary>
        /// Shared by all instances; stays null until a background read ends with a non-null list.
        /// </summary>
        private static string[] sizes;


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbGraphSize = new System.Windows.Forms.GroupBox();
            this.tbgsW = new System.Windows.Forms.TextBox();
            this.tbgsH = new System.Windows.Forms.TextBox();
            this.lbgsW = new System.Windows.Forms.Label();
            this.lbgsH = new System.Windows.Forms.Label();
            this.tbPattern = new System.Windows.Forms.TextBox();
            this.cbPrintDate = new System.Windows.Forms.CheckBox();
            this.cbSysInfo = new System.Windows.Forms.CheckBox();
            this.cbUserSign = new System.Windows.Forms.CheckBox();
            this.gbFont = new System.Windows.Forms.GroupBox();
            this.fbTitle = new prinolio.fontButton();
            this.fbValue = new prinolio.fontButton();
            this.fbItem = new prinolio.fontButton();
            this.lbPattern = new System.Windows.Forms.Label();
            this.lbHeader = new System.Windows.Forms.Label();
            this.tbHeader = new System.Windows.Forms.TextBox();
            this.lbFooter = new System.Windows.Forms.Label();
            this.tbFooter = new System.Windows.Forms.TextBox();
            this.tbLeft = new System.Windows.Forms.TextBox();
            this.tbRight = new System.Windows.Forms.TextBox();
            this.tbTop = new System.Windows.Forms.TextBox();
            this.tbBottom = new System.Windows.Forms.TextBox();
            this.lbBottom = new System.Windows.Forms.Label();
            this.lbTop = new System.Windows.Forms.Label();
            this.lbRight = new System.Windows.Forms.Label();
            this.lbLeft = new System.Windows.Forms.Label();
            this.lbPaperSize = new System.Windows.Forms.Label();
            this.cbPaperSize = new System.Windows.Forms.ComboBox();
            this.gbMargins = new System.Windows.Forms.GroupBox();
            this.gbOrientation = new System.Windows.Forms.GroupBox();
            this.rbLongitudinal = new System.Windows.Forms.RadioButton();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.cbWatermark = new System.Windows.Forms.CheckBox();
            this.tbWatermark = new System.Windows.Forms.TextBox();
            this.lbWait = new System.Windows.Forms.Label();
            this.btnClearPattern = new System.Windows.Forms.Button();
            this.gbGraphSize.SuspendLayout();
            this.gbFont.SuspendLayout();
            this.gbMargins.SuspendLayout();
            this.gbOrientation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGraphSize
            // 
            this.gbGraphSize.Controls.Add(this.tbgsW);
            this.gbGraphSize.Controls.Add(this.tbgsH);
            this.gbGraphSize.Controls.Add(this.lbgsW);
            this.gbGraphSize.Controls.Add(this.lbgsH);
            this.gbGraphSize.Location = new System.Drawing.Point(361, 31);
            this.gbGraphSize.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbGraphSize.Name = "gbGraphSize";
            this.gbGraphSize.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbGraphSize.Size = new System.Drawing.Size(96, 66);
            this.gbGraphSize.TabIndex = 17;
            this.gbGraphSize.TabStop = false;
            this.gbGraphSize.Text = "GraphSize";
            // 
            // tbgsW
            // 
            this.tbgsW.Location = new System.Drawing.Point(48, 17);
            this.tbgsW.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbgsW.Name = "tbgsW";
            this.tbgsW.Size = new System.Drawing.Size(42, 22);
            this.tbgsW.TabIndex = 10;
            // 
            // tbgsH
            // 
            this.tbgsH.Location = new System.Drawing.Point(48, 41);
            this.tbgsH.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbgsH.Name = "tbgsH";
            this.tbgsH.Size = new System.Drawing.Size(42, 22);
            this.tbgsH.TabIndex = 9;
            // 
            // lbgsW
            // 
            this.lbgsW.AutoSize = true;
            this.lbgsW.Location = new System.Drawing.Point(8, 22);
            this.lbgsW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbgsW.Name = "lbgsW";
            this.lbgsW.Size = new System.Drawing.Size(19, 14);
            this.lbgsW.TabIndex = 7;
            this.lbgsW.Text = "W";
            // 
            // lbgsH
            // 
            this.lbgsH.AutoSize = true;
            this.lbgsH.Location = new System.Drawing.Point(8, 44);
            this.lbgsH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbgsH.Name = "lbgsH";
            this.lbgsH.Size = new System.Drawing.Size(15, 14);
            this.lbgsH.TabIndex = 8;
            this.lbgsH.Text = "H";
            // 
            // tbPattern
            // 
            this.tbPattern.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tbPattern.Location = new System.Drawing.Point(62, 202);
            this.tbPattern.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbPattern.Name = "tbPattern";
            this.tbPattern.ReadOnly = true;
            this.tbPattern.Size = new System.Drawing.Size(292, 22);
            this.tbPattern.TabIndex = 4;
            this.tbPattern.Click += new System.EventHandler(this.tbPattern_Click);
            // 
            // cbPrintDate
            // 
            this.cbPrintDate.AutoSize = true;
            this.cbPrintDate.Checked = true;
            this.cbPrintDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrintDate.Enabled = false;
            this.cbPrintDate.Location = new System.Drawing.Point(317, 254);
            this.cbPrintDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbPrintDate.Name = "cbPrintDate";
            this.cbPrintDate.Size = new System.Drawing.Size(77, 18);
            this.cbPrintDate.TabIndex = 15;
            this.cbPrintDate.Text = "PrintDate";
            this.cbPrintDate.UseVisualStyleBackColor = true;
            // 
            // cbSysInfo
            // 
            this.cbSysInfo.AutoSize = true;
            this.cbSysInfo.Location = new System.Drawing.Point(185, 254);
            this.cbSysInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbSysInfo.Name = "cbSysInfo";
            this.cbSysInfo.Size = new System.Drawing.Size(66, 18);
            this.cbSysInfo.TabIndex = 13;
            this.cbSysInfo.Text = "SysInfo";
            this.cbSysInfo.UseVisualStyleBackColor = true;
            // 
            // cbUserSign
            // 
            this.cbUserSign.AutoSize = true;
            this.cbUserSign.Location = new System.Drawing.Point(78, 254);
            this.cbUserSign.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbUserSign.Name = "cbUserSign";
            this.cbUserSign.Size = new System.Drawing.Size(73, 18);
            this.cbUserSign.TabIndex = 14;
            this.cbUserSign.Text = "UserSign";
            this.cbUserSign.UseVisualStyleBackColor = true;
            // 
            // gbFont
            // 
            this.gbFont.Controls.Add(this.fbTitle);
            this.gbFont.Controls.Add(this.fbValue);
            this.gbFont.Controls.Add(this.fbItem);
            this.gbFont.Location = new System.Drawing.Point(6, 100);
            this.gbFont.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbFont.Name = "gbFont";
            this.gbFont.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbFont.Size = new System.Drawing.Size(451, 47);
            this.gbFont.TabIndex = 19;
            this.gbFont.TabStop = false;
            this.gbFont.Text = "Font";
            // 
            // fbTitle
            // 
            this.fbTitle.IsColor = true;
            this.fbTitle.Location = new System.Drawing.Point(72, -1);
            this.fbTitle.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.fbTitle.Name = "fbTitle";
            this.fbTitle.Size = new System.Drawing.Size(102, 48);
            this.fbTitle.TabIndex = 18;
            this.fbTitle.Text = "Title";
            this.fbTitle.UseVisualStyleBackColor = true;
            // 
            // fbValue
            // 
            this.fbValue.IsColor = true;
            this.fbValue.Location = new System.Drawing.Point(330, 16);
            this.fbValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.fbValue.Name = "fbValue";
            this.fbValue.Size = new System.Drawing.Size(102, 25);
            this.fbValue.TabIndex = 18;
            this.fbValue.Text = "Value";
            this.fbValue.UseVisualStyleBackColor = true;
            // 
            // fbItem
            // 
            this.fbItem.IsColor = true;
            this.fbItem.Location = new System.Drawing.Point(201, 16);
            this.fbItem.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.fbItem.Name = "fbItem";
            this.fbItem.Size = new System.Drawing.Size(102, 25);
            this.fbItem.TabIndex = 18;
            this.fbItem.Text = "Item";
            this.fbItem.UseVisualStyleBackColor = true;
            // 
            // lbPattern
            // 
            this.lbPattern.AutoSize = true;
            this.lbPattern.Location = new System.Drawing.Point(3, 207);
            this.lbPattern.Name = "lbPattern";
            this.lbPattern.Size = new System.Drawing.Size(48, 14);
            this.lbPattern.TabIndex = 20;
            this.lbPattern.Text = "Pattern";
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Location = new System.Drawing.Point(3, 155);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(46, 14);
            this.lbHeader.TabIndex = 21;
            this.lbHeader.Text = "Header";
            // 
            // tbHeader
            // 
            this.tbHeader.Location = new System.Drawing.Point(62, 152);
            this.tbHeader.Name = "tbHeader";
            this.tbHeader.Size = new System.Drawing.Size(326, 22);
            this.tbHeader.TabIndex = 22;
            // 
            // lbFooter
            // 
            this.lbFooter.AutoSize = true;
            this.lbFooter.Location = new System.Drawing.Point(3, 181);
            this.lbFooter.Name = "lbFooter";
            this.lbFooter.Size = new System.Drawing.Size(43, 14);
            this.lbFooter.TabIndex = 21;
            this.lbFooter.Text = "Footer";
            // 
            // tbFooter
            // 
            this.tbFooter.Location = new System.Drawing.Point(62, 177);
            this.tbFooter.Name = "tbFooter";
            this.tbFooter.Size = new System.Drawing.Size(326, 22);
            this.tbFooter.TabIndex = 22;
            // 
            // tbLeft
            // 
            this.tbLeft.Location = new System.Drawing.Point(42, 33);
            this.tbLeft.Name = "tbLeft";
            this.tbLeft.Size = new System.Drawing.Size(38, 22);
            this.tbLeft.TabIndex = 30;
            // 
            // tbRight
            // 
            this.tbRight.Location = new System.Drawing.Point(202, 34);
            this.tbRight.Name = "tbRight";
            this.tbRight.Size = new System.Drawing.Size(38, 22);
            this.tbRight.TabIndex = 29;
            // 
            // tbTop
            // 
            this.tbTop.Location = new System.Drawing.Point(124, 17);
            this.tbTop.Name = "tbTop";
            this.tbTop.Size = new System.Drawing.Size(38, 22);
            this.tbTop.TabIndex = 32;
            // 
            // tbBottom
            // 
            this.tbBottom.Location = new System.Drawing.Point(124, 41);
            this.tbBottom.Name = "tbBottom";
            this.tbBottom.Size = new System.Drawing.Size(38, 22);
            this.tbBottom.TabIndex = 31;
            // 
            // lbBottom
            // 
            this.lbBottom.AutoSize = true;
            this.lbBottom.Location = new System.Drawing.Point(81, 44);
            this.lbBottom.Name = "lbBottom";
            this.lbBottom.Size = new System.Drawing.Size(48, 14);
            this.lbBottom.TabIndex = 28;
            this.lbBottom.Text = "Bottom";
            // 
            // lbTop
            // 
            this.lbTop.AutoSize = true;
            this.lbTop.Location = new System.Drawing.Point(81, 20);
            this.lbTop.Name = "lbTop";
            this.lbTop.Size = new System.Drawing.Size(29, 14);
            this.lbTop.TabIndex = 25;
            this.lbTop.Text = "Top";
            // 
            // lbRight
            // 
            this.lbRight.AutoSize = true;
            this.lbRight.Location = new System.Drawing.Point(163, 37);
            this.lbRight.Name = "lbRight";
            this.lbRight.Size = new System.Drawing.Size(35, 14);
            this.lbRight.TabIndex = 24;
            this.lbRight.Text = "Right";
            // 
            // lbLeft
            // 
            this.lbLeft.AutoSize = true;
            this.lbLeft.Location = new System.Drawing.Point(4, 37);
            this.lbLeft.Name = "lbLeft";
            this.lbLeft.Size = new System.Drawing.Size(29, 14);
            this.lbLeft.TabIndex = 27;
            this.lbLeft.Text = "Left";
            // 
            // lbPaperSize
            // 
            this.lbPaperSize.AutoSize = true;
            this.lbPaperSize.Location = new System.Drawing.Point(7, 10);
            this.lbPaperSize.Name = "lbPaperSize";
            this.lbPaperSize.Size = new System.Drawing.Size(59, 14);
            this.lbPaperSize.TabIndex = 26;
            this.lbPaperSize.Text = "PaperSize";
            // 
            // cbPaperSize
            // 
            this.cbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaperSize.FormattingEnabled = true;
            this.cbPaperSize.Location = new System.Drawing.Point(100, 6);
            this.cbPaperSize.Name = "cbPaperSize";
            this.cbPaperSize.Size = new System.Drawing.Size(154, 22);
            this.cbPaperSize.TabIndex = 23;
            // 
            // gbMargins
            // 
            this.gbMargins.Controls.Add(this.tbTop);
            this.gbMargins.Controls.Add(this.tbLeft);
            this.gbMargins.Controls.Add(this.lbLeft);
            this.gbMargins.Controls.Add(this.tbRight);
            this.gbMargins.Controls.Add(this.lbRight);
            this.gbMargins.Controls.Add(this.lbTop);
            this.gbMargins.Controls.Add(this.tbBottom);
            this.gbMargins.Controls.Add(this.lbBottom);
            this.gbMargins.Location = new System.Drawing.Point(108, 31);
            this.gbMargins.Name = "gbMargins";
            this.gbMargins.Size = new System.Drawing.Size(246, 66);
            this.gbMargins.TabIndex = 33;
            this.gbMargins.TabStop = false;
            this.gbMargins.Text = "Margins";
            // 
            // gbOrientation
            // 
            this.gbOrientation.Controls.Add(this.rbLongitudinal);
            this.gbOrientation.Controls.Add(this.rbLandscape);
            this.gbOrientation.Location = new System.Drawing.Point(6, 31);
            this.gbOrientation.Name = "gbOrientation";
            this.gbOrientation.Size = new System.Drawing.Size(96, 66);
            this.gbOrientation.TabIndex = 34;
            this.gbOrientation.TabStop = false;
            this.gbOrientation.Text = "Orientation";
            // 
            // rbLongitudinal
            // 
            this.rbLongitudinal.AutoSize = true;
            this.rbLongitudinal.Location = new System.Drawing.Point(6, 39);
            this.rbLongitudinal.Name = "rbLongitudinal";
            this.rbLongitudinal.Size = new System.Drawing.Size(90, 18);
            this.rbLongitudinal.TabIndex = 35;
            this.rbLongitudinal.TabStop = true;
            this.rbLongitudinal.Text = "Longitudinal";
            this.rbLongitudinal.UseVisualStyleBackColor = true;
            // 
            // rbLandscape
            // 
            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Location = new System.Drawing.Point(6, 19);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(82, 18);
            this.rbLandscape.TabIndex = 35;
            this.rbLandscape.TabStop = true;
            this.rbLandscape.Text = "Landscape";
            this.rbLandscape.UseVisualStyleBackColor = true;
            // 
            // cbWatermark
            // 
            this.cbWatermark.AutoSize = true;
            this.cbWatermark.Location = new System.Drawing.Point(6, 229);
            this.cbWatermark.Name = "cbWatermark";
            this.cbWatermark.Size = new System.Drawing.Size(86, 18);
            this.cbWatermark.TabIndex = 35;
            this.cbWatermark.Text = "Watermark";
            this.cbWatermark.UseVisualStyleBackColor = true;
            // 
            // tbWatermark
            // 
            this.tbWatermark.Location = new System.Drawing.Point(97, 227);
            this.tbWatermark.Name = "tbWatermark";
            this.tbWatermark.Size = new System.Drawing.Size(291, 22);
            this.tbWatermark.TabIndex = 30;
            // 
            // lbWait
            // 
            this.lbWait.AutoSize = true;
            this.lbWait.Location = new System.Drawing.Point(271, 10);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new System.Drawing.Size(32, 14);
            this.lbWait.TabIndex = 36;
            this.lbWait.Text = "Wait";
            // 
            // btnClearPattern
            // 
            this.btnClearPattern.Location = new System.Drawing.Point(359, 201);
            this.btnClearPattern.Name = "btnClearPattern";
            this.btnClearPattern.Size = new System.Drawing.Size(27, 24);
            this.btnClearPattern.TabIndex = 37;
            this.btnClearPattern.Text = "X";
            this.btnClearPattern.UseVisualStyleBackColor = true;
            this.btnClearPattern.Click += new System.EventHandler(this.btnClearPattern_Click);
            // 
            // page_set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClearPattern);
            this.Controls.Add(this.lbWait);
            this.Controls.Add(this.cbWatermark);
            this.Controls.Add(this.tbWatermark);
            this.Controls.Add(this.gbOrientation);
            this.Controls.Add(this.gbMargins);
            this.Controls.Add(this.lbPaperSize);
            this.Controls.Add(this.cbPaperSize);
            this.Controls.Add(this.tbFooter);
            this.Controls.Add(this.lbFooter);
            this.Controls.Add(this.tbHeader);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.tbPattern);
            this.Controls.Add(this.lbPattern);
            this.Controls.Add(this.gbFont);
            this.Controls.Add(this.gbGraphSize);
            this.Controls.Add(this.cbPrintDate);
            this.Controls.Add(this.cbSysInfo);
            this.Controls.Add(this.cbUserSign);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "page_set";
            this.Size = new System.Drawing.Size(548, 316);
            this.gbGraphSize.ResumeLayout(false);
            this.gbGraphSize.PerformLayout();
            this.gbFont.ResumeLayout(false);
            this.gbMargins.ResumeLayout(false);
            this.gbMargins.PerformLayout();
            this.gbOrientation.ResumeLayout(false);
            this.gbOrientation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Index of the printer's default paper, set only by the instance that ran the background
        /// read; an instance that filled its list from `sizes` keeps -1.
        /// </summary>
        private int psdefault = -1;
        /// <summary>
        /// Paper index last requested through `Refresh(true, ...)`, kept so
        /// `bgw_RunWorkerCompleted` can select it once the list has been filled.
        /// </summary>
        private int temp = -1;
        public page_set()
        {
            InitializeComponent();
            
            // The "wait" label shows only while the paper list is still being read.
            lbWait.Visible = sizes == null;
            if (sizes == null)
            {
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                bgw.RunWorkerAsync();
            }
            else
            {
                for (int i = 0; i < sizes.Length; i++)
                    cbPaperSize.Items.Add(sizes[i]);
            }

            // Only .jpg files can be picked as a pattern.
            ofdPattern.Filter = "(*.jpg)|*.jpg";
        }
        /// <summary>
        /// Runs on a worker thread, so it sets only `psdefault` and `sizes` and touches no control.
        /// `psdefault` takes the first paper whose name matches the paper in the default page
        /// settings.
        /// </summary>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            PrinterSettings.PaperSizeCollection psc = doc.PrinterSettings.PaperSizes;
            string[] list = null;

            for (int i = 0; i < psc.Count; i++)
            {
                string psn = psc[i].PaperName;
                if (psdefault == -1 && doc.DefaultPageSettings.PaperSize.PaperName == psn)
                    psdefault = i;
                
                g.Append(ref list,psn);
            }
            if (list != null)
                sizes = list;
        }

        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lbWait.Visible = false;
            if (sizes == null)
                return;

            for (int i=0; i < sizes.Length; i++)
                cbPaperSize.Items.Add(sizes[i]);

            // Selects `temp` when it is a valid index, otherwise `psdefault`. For example, with 10
            // papers a `temp` of 3 selects the fourth entry, while a `temp` of -1 or 12 falls back
            // to the default paper.
            cbPaperSize.SelectedIndex = temp >=0 && temp < cbPaperSize.Items.Count ? temp : psdefault;
        }
        #region 语言切换
        /// <summary>
        /// Re-applies every caption from Prinolio. Call it again after the language changes.
        /// </summary>
        public void RefreshLanguage()
        {
            lbPaperSize.Text = Prinolio.PaperSize;
            lbWait.Text = Prinolio.PleaseWait;
            gbOrientation.Text = Prinolio.Orientation;
            rbLandscape.Text = Prinolio.Landscape;
            rbLongitudinal.Text = Prinolio.Longitudinal;
            gbMargins.Text = Prinolio.PaperMargins;
            lbLeft.Text = Prinolio.pmLeft;
            lbRight.Text = Prinolio.pmRight;
            lbTop.Text = Prinolio.pmTop;
            lbBottom.Text = Prinolio.pmBottom;
            gbGraphSize.Text = Prinolio.GraphSize;
            lbgsW.Text = Prinolio.gsW;
            lbgsH.Text = Prinolio.gsH;
            gbFont.Text = Prinolio.Font;

            fbTitle.Text = Prinolio.Title;
            fbItem.Text = Prinolio.Item;
            fbValue.Text = Prinolio.Value;

            lbHeader.Text = Prinolio.pgHeader;
            lbFooter.Text = Prinolio.pgFooter;
            lbPattern.Text = Prinolio.Pattern;
            ofdPattern.Title = Prinolio.ofdPatternTitle;
            cbWatermark.Text = Prinolio.Watermark;
            cbUserSign.Text = Prinolio.UserSign;
            cbSysInfo.Text = Prinolio.SysInfo;
            cbPrintDate.Text = Prinolio.PrintDate;
        }
        #endregion

        /// <summary>
        /// The full path is kept in `Tag` while `Text` shows only the file name. An empty `Tag`
        /// becomes null, so `GetDirectoryName` returns null and the dialog opens with no preset
        /// folder.
        /// </summary>
        private void tbPattern_Click(object sender, EventArgs e)
        {
            string piPath = tbPattern.Tag as string;
            if (string.IsNullOrEmpty(piPath))
                piPath = null;

            string initDir = System.IO.Path.GetDirectoryName(piPath);
            ofdPattern.InitialDirectory = initDir;

            if (ofdPattern.ShowDialog() != DialogResult.OK)
                return;

            tbPattern.Tag = ofdPattern.FileName;
            tbPattern.Text = System.IO.Path.GetFileName(ofdPattern.FileName);
        }

        private void btnClearPattern_Click(object sender, EventArgs e)
        {
            // Clears both `Tag` and `Text`, so the write side of `Refresh` stores an empty
            // pattern.
            tbPattern.Tag = tbPattern.Text = "";
        }
        /// <summary>
        /// `read` chooses the direction: true fills the controls from `ps`, false writes the
        /// controls into `ps`. In read mode a negative `pageSize` is replaced in `ps` itself by
        /// `psdefault` once that is known.
        /// </summary>
        public void Refresh(bool read, pageset ps)
        {
            if (read)
            {
                temp = ps.pageSize;
                if (ps.pageSize < 0 && psdefault >=0)
                    ps.pageSize = psdefault;

                // Skipped while the list is still loading, in which case `temp` carries the index
                // to `bgw_RunWorkerCompleted`. A `pageSize` of -1 that passes this check clears
                // the selection.
                if (cbPaperSize.Items.Count > 0 && ps.pageSize < cbPaperSize.Items.Count)
                    cbPaperSize.SelectedIndex = ps.pageSize;

                rbLandscape.Checked = ps.landscape;
                rbLongitudinal.Checked = !ps.landscape;

                tbLeft.Text = ps.pgMargins.Left.ToString();
                tbRight.Text = ps.pgMargins.Right.ToString();
                tbTop.Text = ps.pgMargins.Top.ToString();
                tbBottom.Text = ps.pgMargins.Bottom.ToString();

                tbgsW.Text = ps.graphSize.Width.ToString();
                tbgsH.Text = ps.graphSize.Height.ToString();

                fbTitle.Font = ps.titleFont;
                fbTitle.ForeColor = ps.titleColor;
                fbItem.Font = ps.itemFont;
                fbItem.ForeColor = ps.itemColor;
                fbValue.Font = ps.valueFont;
                fbValue.ForeColor = ps.valueColor;

                tbHeader.Text = ps.header;
                tbFooter.Text = ps.footer;

                tbPattern.Tag = ps.pattern;
                // `Text` stays blank when the file no longer exists. The write side turns a blank
                // `Text` into an empty pattern, so a missing file is dropped the next time the
                // settings are written back.
                tbPattern.Text = System.IO.File.Exists(ps.pattern) ? System.IO.Path.GetFileName(ps.pattern) : "";
                cbWatermark.Checked = ps.showWatermark;
                tbWatermark.Text = ps.watermark;
                cbUserSign.Checked = ps.userSign;
                cbSysInfo.Checked = ps.sysInfo;
            }
            else
            {
                // Stores -1 when no paper is selected.
                ps.pageSize = cbPaperSize.SelectedIndex;
                ps.landscape = rbLandscape.Checked;

                int w=0;
                // Margin and graph-size values are overwritten only when the trimmed text parses
                // as an int. For example, " 20 " stores 20, while "2cm" or an empty box keeps the
                // value `ps` already had.
                if (int.TryParse(tbLeft.Text.Trim(), out w))
                    ps.pgMargins.Left = w;
                if (int.TryParse(tbRight.Text.Trim(), out w))
                    ps.pgMargins.Right = w;
                if (int.TryParse(tbTop.Text.Trim(), out w))
                    ps.pgMargins.Top = w;
                if (int.TryParse(tbBottom.Text.Trim(), out w))
                    ps.pgMargins.Bottom = w;

                if (int.TryParse(tbgsW.Text.Trim(), out w))
                    ps.graphSize.Width = w;
                if (int.TryParse(tbgsH.Text.Trim(), out w))
                    ps.graphSize.Height = w;

                // Cloned so that `ps` holds its own `Font` objects rather than the ones the
                // buttons keep using.
                ps.titleFont = (Font)fbTitle.Font.Clone();
                ps.titleColor = fbTitle.ForeColor;
                ps.itemFont = (Font)fbItem.Font.Clone();
                ps.itemColor = fbItem.ForeColor;
                ps.valueFont = (Font)fbValue.Font.Clone();
                ps.valueColor = fbValue.ForeColor;

                ps.header = tbHeader.Text;
                ps.footer = tbFooter.Text;

                ps.pattern = tbPattern.Tag as string;
                

                // A blank file name or a non-string `Tag` both store "", so `pattern` is never
                // left null.
                if (tbPattern.Text.Trim() == "" || ps.pattern == null)
                    ps.pattern = "";

                ps.showWatermark = cbWatermark.Checked;
                ps.watermark = tbWatermark.Text;
                ps.userSign = cbUserSign.Checked;
                ps.sysInfo = cbSysInfo.Checked;
            }
        }
    }
}
