/*
 * Builds and tears down the chromatogram window. The constructor sets images, menu and button
 * tags, grid column types, file dialog filters and event handlers, timing each stage into a list
 * that is written to a text file under a "Track" folder before LoadSys runs. Load removes the
 * spectrum menu item, toolbar items and tab when HasSpectrum is false, and Shown fills in default
 * axis ranges. Show records the login user, role and signature, ticks the version menu item
 * matching g.Version, then shows the form and calls LoadUI. Closing asks for confirmation and then
 * hides the window and calls SaveUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using prinolio;
using prinolio.analysis;
using prinolio.cdf;
using prinolio.display;
using prinolio.language;

using myTxt = prinolio.myTxt;

namespace General.ChromProc
{
    public partial class ChromWin : Form
    {
        #region 显示地址信息
        /// <summary>
        /// Appends the label and the milliseconds elapsed since dt, tab-separated; for example
        /// label "3" at 120.5 ms gives "3\t120.5". Every mark measures from the same start time, so
        /// the values are cumulative, not per stage.
        /// </summary>
        private void AddDebugLine(List<string> lines, DateTime dt, string s)
        {
            TimeSpan ts = DateTime.Now.Subtract(dt);
            lines.Add(s + "\t" + ts.TotalMilliseconds.ToString());
        }
        #endregion

        #region 窗口大小控制
        private void ChromWin_Load(object sender, EventArgs e)
        {
            toolStripSeparator10.Visible = miVwLanguage.Visible = g.TEST_SHOW_LANGUAGE;
            // Calls the handler that cpChroms raises on selection change, passing null, so the
            // window starts with no chromatogram selected.
            SelectChrom(null);
            // The spectrum items are removed from their collections rather than hidden.
            if (!HasSpectrum)
            {
                miFiOpen.DropDownItems.Remove(miFiOpenWS);
                tsMain.Items.Remove(toolStripSeparator24);
                tsMain.Items.Remove(btnOpenWS);
                tcMain.TabPages.Remove(tpSpectrum);
            }
        }
        private void ChromWin_Shown(object sender, EventArgs e)
        {
            // Runs the resize handler once so cbCombRlt is aligned after the controls are laid
            // out.
            tcChrom_Resize(null, null);
            tbTimeFrom.Text = "0";
            tbTimeTo.Text = "45";
            // Both signal range box pairs start at -10 to 130.
            tbSignalFrom.Text = tbSglFrom.Text = "-10";
            tbSignalTo.Text = tbSglTo.Text = "130";
            tbWaveFrom.Text = "180";
            tbWaveTo.Text = "800";
        }
        public ChromWin()
        {
            components = null;
            List<string> lines = new List<string>();
            // dt is taken before InitializeComponent, so mark "0" includes the designer setup
            // time.
            DateTime dt = DateTime.Now;

            InitializeComponent();

            // Places the window at the left edge, 20 pixels above the bottom of the primary
            // screen.
            Location = new Point(0, Screen.PrimaryScreen.Bounds.Height - 20);

            AddDebugLine(lines, dt, "0");

            gvItgManuls.AllowUserToDeleteRows = true;
            tsManual1.Visible = tsSpectrum.Visible = true;
            cbUseScaleF.Top = gbUseScaleF.Top;

            // Moving cbCombRlt to the tab control's parent lets it sit over the tab header;
            // tcChrom_Resize keeps its top in line.
            cbCombRlt.Parent = tcChrom.Parent;
            cbCombRlt.BringToFront();
            lbCalibFile2.Text = "";
            // The three grids share one end-edit handler.
            gvItgGlobal.OnEnterEndEdit += new GeneralHandler(gvItgGlobal_OnEnterEndEdit);
            gvItgTimePP.OnEnterEndEdit += new GeneralHandler(gvItgGlobal_OnEnterEndEdit);
            gvIstdManu.OnEnterEndEdit += new GeneralHandler(gvItgGlobal_OnEnterEndEdit);

            AddDebugLine(lines, dt, "1");

            // Only ToolStripButton items are restyled; separators and other item types fail the
            // as-cast and are skipped.
            for (int i = 0; i < tsMain.Items.Count; i++)
            {
                ToolStripButton btn = tsMain.Items[i] as ToolStripButton;
                if (btn == null) continue;

                btn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                btn.TextImageRelation = TextImageRelation.ImageAboveText;
            }

            bmpWS = new Bitmap[]{
                prinolio.images.ChmButtons.WS1,
                prinolio.images.ChmButtons.WS2,
                prinolio.images.ChmButtons.WS3
            };
            bmpND = new Bitmap[]{
                prinolio.images.ChmButtons.ND1,
                prinolio.images.ChmButtons.ND2,
                prinolio.images.ChmButtons.ND3
            };

            AddDebugLine(lines, dt, "2");

            Icon = System.Drawing.Icon.FromHandle(prinolio.images.ChmButtons.Icon.GetHicon());
            miFiOverlay.Image = prinolio.images.ChmMenu.Overlay;
            miFiChmBrowser.Image = prinolio.images.ChmMenu.ChmBrowser;
            miFiCloseAll.Image = prinolio.images.ChmMenu.CloseAll;
            miFiOpen.Image = prinolio.images.ChmMenu.Open;
            miFiSave.Image = prinolio.images.ChmMenu.Save;
            miVwOption.Image = prinolio.images.ChmMenu.Option;

            mistNew.Image = prinolio.images.ChmMenu.New;
            mistOpen.Image = prinolio.images.ChmMenu.Open2;
            mistSave.Image = prinolio.images.ChmMenu.Save2;
            mistUpdateCmpds.Image = prinolio.images.ChmMenu.UpdateFromCalib;

            btnOverlay.Image = prinolio.images.ChmShortcut.Overlay;
            btnChmBrowser.Image = prinolio.images.ChmShortcut.ChmBrowser;
            btnOpenCDF.Image = prinolio.images.ChmShortcut.Open;
            btnCloseAll.Image = prinolio.images.ChmShortcut.CloseAll;
            btnSave.Image = prinolio.images.ChmShortcut.Save;
            btnOption.Image = prinolio.images.ChmShortcut.Option;
            btnPreview.Image = prinolio.images.ChmShortcut.Preview;
            btnPrint.Image = prinolio.images.ChmShortcut.Print;
            btnCalcuStyle.Image = prinolio.images.ChmShortcut.WidthStyle;
            btnOpenWS.Image = prinolio.images.ChmShortcut.OpenSpec;
            btnBack.Image = btnspecBack.Image = prinolio.images.ChmButtons.Back;
            btnNext.Image = btnspecNext.Image = prinolio.images.ChmButtons.Next;
            // The WS and ND images are picked by the current display state values, which must lie
            // in 0 to 2 to index the three-image arrays.
            btnWS.Image = bmpWS[cpChroms.dis.pk_show];
            btnND.Image = bmpND[cpChroms.dis.nd_show];
            btnCloseAllSpec.Image = prinolio.images.ChmButtons.CloseAllSpec;
            btnChmInfo.Image = prinolio.images.ChmButtons.ChmInfo;
            // The noise and drift buttons reuse the second and third ND images.
            btnMuNoise.Image = bmpND[1];
            btnMuDrift.Image = bmpND[2];

            btnClearCalibFile.Image = prinolio.images.ChmButtons.ClearCalibFile;

            AddDebugLine(lines, dt, "3");

            miLgChinese.Tag = (byte)Languages.Chinese;
            miLgEnglish.Tag = (byte)Languages.English;
            miLgJapan.Tag = (byte)Languages.Japan;
            // The version tags are boxed uint values; Show unboxes them with a (uint) cast, so
            // they must stay uint literals.
            miVerGeneral.Tag = 100u;
            miVerTVOC.Tag = 101u;

            // Combo items are added in enum declaration order, so a combo index matches the enum
            // position.
            Array vs = Enum.GetValues(typeof(CaliStyle));
            for (int i = 0; i < vs.Length; i++)
            {
                CaliStyle cs = (CaliStyle)vs.GetValue(i);
                cbCalcu.Items.Add(CaliStyleStr(cs));
            }
            vs = Enum.GetValues(typeof(RespStyle));
            for (int i = 0; i < vs.Length; i++)
            {
                RespStyle cs = (RespStyle)vs.GetValue(i);
                cbupRespStyle.Items.Add(RespStyleStr(cs));
            }

            AddDebugLine(lines, dt, "4");

            cpChroms.SetOption(wInfo.option);
            cpChroms.OnCdfChanged += new SelectionChanged(SelectChrom);
            cpSpectrum.SetOption(wInfo.option);
            cpSpectrum.dis.unitX = wd.unitX = "[nm]";
            cpSpectrum.dis.txtX = wd.txtX = "Wave Length";
            cpSpectrum.OnCdfChanged += new SelectionChanged(SelectSpectrum);

            fbChrom.btnClose.Click += new EventHandler(btnClose_Click);
            fbChromInit(false);

            AddDebugLine(lines, dt, "5");

            // The file tree lists only .dat and .cdf files.
            fbChrom.tvFileSys.Initlize(new RefFileItem(tvFileSys_OnRefFileItem), ".dat", ".cdf");
            fbChrom.OnDbClickRow += new DbClickRow(fbChrom_OnDbClickRow);

            // Setting float value types makes these grid cells hold numbers rather than text.
            cgblWidth.ValueType = typeof(float);
            cgblSlope.ValueType = typeof(float);
            cgblSampleAmount.ValueType = typeof(float);
            cgblMinHeight.ValueType = typeof(float);
            cgblMinArea.ValueType = typeof(float);
            cgblLockTime.ValueType = typeof(float);
            cgblAutoWidthT.ValueType = typeof(float);
            cgblDrift.ValueType = typeof(float);
            // The global integration grid always has exactly one row.
            gvItgGlobal.RowCount = 1;
            ctppTimeA.ValueType = ctppTimeB.ValueType = ctppWidth.ValueType =
                ctppSlope.ValueType = ctppDrift.ValueType = ctppMinHeight.ValueType =
                ctppMinArea.ValueType = cmulTime1.ValueType = cmulTime2.ValueType = typeof(float);
            cimAmount.ValueType = typeof(float);

            // Each manual-integration button carries its ManualStyle in Tag, so the style can be
            // read from the clicked button.
            btnMuAddPosi.Tag = ManualStyle.AddPosi;
            btnMuAddNeg.Tag = ManualStyle.AddNeg;
            btnMuDel.Tag = ManualStyle.Del;

            btnMuSinglePeak.Tag = ManualStyle.SinglePeak;

            btnMuHoldBase.Tag = ManualStyle.HoldBase;
            btnMuTgntHead.Tag = ManualStyle.TgntHead;
            btnMuTgntTail.Tag = ManualStyle.TgntTail;

            btnMuMoveV.Tag = ManualStyle.MoveV;
            btnMuSplit.Tag = ManualStyle.Split;
            btnMuForwH.Tag = ManualStyle.ForwH;
            btnMuBackH.Tag = ManualStyle.BackH;

            btnMuGroup.Tag = ManualStyle.Group;

            btnMuNoise.Tag = ManualStyle.Noise;
            btnMuDrift.Tag = ManualStyle.Drift;

            ofdChrom.Filter = "(*.CDF)|*.CDF|(*.DAT)|*.DAT";
            ofdChrom.Multiselect = true;
            sfdChrom.Filter = "(*.CDF)|*.CDF";
            ofdMtd.Filter = sfdMtd.Filter = "(*.mtd)|*.mtd";
            ofdCal.Filter = "(*.CAL)|*.CAL";
            ofdSpec.Filter = "(*.WS)|*.WS";
            ofdSpec.Multiselect = true;
            ofdChrom.InitialDirectory = sfdChrom.InitialDirectory = ofdMtd.InitialDirectory =
                sfdMtd.InitialDirectory = ofdSpec.InitialDirectory = Environment.CurrentDirectory;
            // Selects the default method by invoking its click handler with null event arguments.
            btnMethods_Click(btnMtdDefault, null);

            AddDebugLine(lines, dt, "6");

            // The SST grid has six rows: rows 0 to 2 lock only the result and name cells, rows 3
            // to 5 are fully read-only, and rows 2 and 4 get RSD labels.
            gvSstCmpd.RowCount = 6;
            gvSstCmpd.Rows[2].Cells[cstChromName.Name].Value = "RSD% :";
            gvSstCmpd.Rows[4].Cells[cstChromName.Name].Value = "RSD[%]";
            for (int i = 0; i < 6; i++)
            {
                DataGridViewRow row = gvSstCmpd.Rows[i];
                row.HeaderCell.Value = "";
                if (i < 3)
                {
                    row.Cells[cstRlt.Name].ReadOnly = true;
                    row.Cells[cstChromName.Name].ReadOnly = true;
                }
                else row.ReadOnly = true;
            }

            AddDebugLine(lines, dt, "7");

            ofdSST.Filter = sfdSST.Filter = "(*.sst)|*.sst";
            ofdSST.InitialDirectory = sfdSST.InitialDirectory = Environment.CurrentDirectory;

            // The sensor value runs from 10 to 5000 in steps of 10.
            nudSpecSensor.Minimum = new decimal(10);
            nudSpecSensor.Maximum = new decimal(5000);
            nudSpecSensor.Increment = new decimal(10);
            // The numeric box is hosted in the spectrum toolbar at a fixed 50-pixel width,
            // right-aligned, followed by its label.
            ToolStripControlHost tch = new ToolStripControlHost(nudSpecSensor);
            tch.AutoSize = false;
            tch.Width = 50;
            tch.Alignment = ToolStripItemAlignment.Right;
            tsSpectrum.Items.Add(tch);
            tsSpectrum.Items.Add(lbspecSensor);
            nudSpecSensor.ValueChanged += new EventHandler(nudSpecSensor_ValueChanged);

            AddDebugLine(lines, dt, "8");
            // A relative path, so the Track folder is created under the current directory.
            string path = "Track";
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            // The file name is dt's text with '/' replaced by '-' and ':' by a space.
            string filePath = dt.ToString().Replace('/', '-').Replace(':', ' ');

            using (StreamWriter sw = new StreamWriter(Path.Combine(path, filePath + ".TXT")))
            {
                for (int i = 0; i < lines.Count; i++) sw.WriteLine(lines[i]);
            }

            // LoadSys runs after the timing file is written, so its duration is not recorded.
            LoadSys();
            sfdResultTxt.Filter = "(*.txt)|*.txt";
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        private void tcChrom_Resize(object sender, EventArgs e)
        {
            // Keeps cbCombRlt 2 pixels below the tab control's top edge.
            cbCombRlt.Top = tcChrom.Top + 2;
        }

        #region 窗口控制
        protected override void OnClosing(CancelEventArgs e)
        {
            // e.Cancel is set first and never reset, so the form is not closed even after OK; it
            // is only hidden and its UI state saved.
            e.Cancel = true;
            if (MessageBox.Show(myTxt.Prinolio.ConfirmExit, myTxt.Chrom.Express,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.Visible = false;
                base.OnClosing(e);
                SaveUI();
            }
        }
        private void ChromWin_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape in the group-name box hides that box and its label and clears the text
            // instead of closing the window.
            if (tbGrpName.Focused && e.KeyCode == Keys.Escape)
            {
                lbGrpName.Visible = tbGrpName.Visible = false;
                tbGrpName.Text = "";
            }
            else if (e.KeyCode == Keys.Escape)// close this window
            {
                // Goes through Close, so the exit confirmation in OnClosing still applies.
                Close();
            }
        }
        #endregion
        #region 登录
        /// <summary>
        /// Records the login before showing the window; the version check below unboxes every
        /// drop-down Tag as uint.
        /// </summary>
        public void Show(string user, string role, byte[] sign)
        {
            tslbUser.Text = Loginer.name = user;
            Loginer.role = role;
            // A null signature is treated as an empty one.
            if (sign == null)
                sign = new byte[0];
            if (sign.Length == 0)
            {
                Loginer.sign = new byte[] { };
                user_sign_file = null;

            }
            else
            {
                // The bytes are cloned so Loginer keeps its own copy, and the signature image is
                // decoded from them.
                Loginer.sign = (byte[])sign.Clone();
                user_sign_file = Image.FromStream(new MemoryStream(sign));
            }
            for (int i = 0; i < miVwVersion.DropDownItems.Count; i++)
            {
                ToolStripMenuItem vi = miVwVersion.DropDownItems[i] as ToolStripMenuItem;
                // Only the item whose tag equals g.Version stays checked.
                vi.Checked = (uint)vi.Tag == g.Version;
            }
            RefreshVersion();
            // The form is shown before LoadUI and the tab refresh run.
            base.Show();

            LoadUI();
            // Refreshes the content for the currently selected main tab.
            tcMain_SelectedIndexChanged(null, null);
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The file browser's close button resets it with the same call the constructor makes.
            fbChromInit(false);
        }
    }
}
