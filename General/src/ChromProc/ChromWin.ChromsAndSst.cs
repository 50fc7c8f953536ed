/*
 * Drives the chromatogram window's chromatogram, method, result, performance, system-suitability
 * (SST) and spectrum views, and the static printing of runs. Most UI paths end in WinRefresh,
 * which redraws only the selected tab and its selected inner tab and is guarded against re-entry.
 * Selecting a run re-labels grid headers with the run's detector unit, and applying a method
 * rebuilds the custom-calculation headers and manual-integration list. Opening a linked file
 * dispatches on its extension. Printing stores the runs and settings in static fields, so
 * chromOutput must set them before chmBeginPrint and chmPrintPage run.
 */
namespace General.ChromProc {
    using prinolio;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using prinolio.analysis;
    using prinolio.display;
    using prinolio.language;
    using prinolio.cdf;
    using prinolio.print;

    public partial class ChromWin : Form {
        /// <summary>
        /// Updates the window title and unit-dependent grid headers for the given item, which is
        /// treated as no run unless it is a MyCDF. It then refreshes custom headers and the visible
        /// tab.
        /// </summary>
        private void SelectChrom(object current) {
            MyCDF mycdf = current as MyCDF;
            string name;
            // The title changes only while the chromatogram tab is shown. A linked ChromFile's
            // project plus path takes precedence over the run's own full name.
            if (tcMain.SelectedTab == tpChroms) {
                name =
                    mycdf != null ?
                        mycdf.CF != null ?
                            mycdf.CF.Proj + mycdf.CF.lFullPath :
                            mycdf.fullname :
                        "";
                Text = prinolio.myTxt.Chrom.Chromm + name;
            }

            // With no run the unit defaults to "mV". The area unit is derived from it: "mV" (any
            // case, trimmed) gives "uV", "?" stays "?", and any other unit such as "AU" gives
            // "uAU". Area headers then read "[uV.s]" or "[uAU.s]".
            string uit = mycdf != null ? mycdf.detector_unit : "mV";
            string if3 = uit == "?" ? "?" : uit.ToLower().Trim() == "mv" ? "uV" : "uAU";
            string s;
            cgblSlope.HeaderText = ctppSlope.HeaderText = s = myTxt.Chrom.Slope;
            cgblMinHeight.HeaderText = ctppMinHeight.HeaderText = s =
                myTxt.Chrom.MinHeight + "\n[" + uit + "]";
            cgblMinArea.HeaderText = ctppMinArea.HeaderText = s =
                myTxt.Chrom.MinArea + "\n[" + if3 + ".s]";
            cgblDrift.HeaderText = ctppDrift.HeaderText = s =
                myTxt.Chrom.Drift + "\n[" + uit + "/min]";
            cgblShoulder.HeaderText = ctppShoulder.HeaderText = s =
                myTxt.Chrom.rltpsShoulder;
            cgblNegtive.HeaderText = ctppNegtive.HeaderText = s =
                myTxt.Chrom.Negtive;

            uit = mycdf != null ? mycdf.detector_unit : "mV";
            crltArea.HeaderText =
                myTxt.Chrom.Area + "\n[" + if3 + ".s]";
            crltHeight.HeaderText =
                myTxt.Chrom.Height + "\n[" + uit + "]";

            RefCustomHeader();
            WinRefresh();
        }

        /// <summary>
        /// Labels the four custom result columns, named cus_name plus index 0 to 3, from the
        /// current run's calibration. Each Tag holds the calculation or null. For example, with two
        /// calculations columns 0 and 1 take their headers, and columns 2 and 3 read Custom3 and
        /// Custom4.
        /// </summary>
        private void RefCustomHeader() {
            MyCDF cur = cpChroms.CurCDF;
            Calib calib = cur != null ? cur.Calib : null;
            CusCalcu[] cus_calcus = calib != null ? calib.cus_calcus : new CusCalcu[0];
            int i = 0;
            CusCalcu calcu;
            DataGridViewColumn clm;
            for (; i < cus_calcus.Length; i++) {
                calcu = cus_calcus[i];
                clm = gvResult.Columns[cus_name + i];
                clm.HeaderText = calcu.header;
                clm.Tag = calcu;
            }
            i = cus_calcus.Length;
            for (; i < 4; i++) {
                clm = gvResult.Columns[cus_name + i];
                clm.HeaderText = prinolio.myTxt.Chrom.Custom + (i + 1);
                clm.Tag = null;
            }
        }

        /// <summary>
        /// Runs after a method is applied to a run. It repaints the chart, re-labels custom
        /// columns, and rebuilds the manual-integration grid from the run's method so the grid
        /// lists exactly its commands.
        /// </summary>
        private void OnApplyMethodFinish(MyCDF cdf) {
            cpChroms.Invalidate();
            RefCustomHeader();
            ManuCommand[] mcs = cdf.method.integral.mcs;
            gvItgManuls.Rows.Clear();
            for (int i = 0; i < mcs.Length; i++) Append_Manu(mcs[i]);
            gvItgManuls.ClearSelection();
        }

        private void OnApplyMethodAllFinish(MyCDF cdf) {
            WinRefresh();
        }

        /// <summary>
        /// Ends a manual-integration tool action and unchecks its toolbar item first, even when the
        /// command is null or no run is open.
        /// </summary>
        private void ExitManual(ManuCommand command) {
            if (lstManualChecked != null)
                lstManualChecked.Checked = false;
            if (command == null)
                return;

            MyCDF cur = cpChroms.CurCDF;
            if (cur == null)
                return;

            // Group commands are not appended yet. The command waits in the group-name box's Tag
            // until a name is typed. Other styles are appended and applied at once by invoking the
            // Apply button handler.
            if (command.style == ManualStyle.Group) {
                lbGrpName.Visible = tbGrpName.Visible = true;
                tbGrpName.Tag = command;
                tbGrpName.Focus();
            } else {
                Append_Manu(command);
                btnMethods_Click(btnMtdApply, null);
            }
        }

        /// <summary>
        /// Returns the text of the first toolbar button whose Tag equals the style, or null if none
        /// matches. The cast assumes every ToolStripButton in the collection carries a ManualStyle
        /// tag.
        /// </summary>
        private string ManualStyleText(ToolStripItemCollection items, ManualStyle style) {
            for (int i = 0; i < items.Count; i++)
                if (items[i] is ToolStripButton && (ManualStyle)items[i].Tag == style)
                    return items[i].Text;
            return null;
        }

        /// <summary>
        /// Synchronises peak selection between the result grid and the peaks. When dis_click is
        /// true the rows copy each peak's flag. Otherwise the peaks copy the rows and the chart is
        /// repainted to show them. Rows without a Peak tag are skipped.
        /// </summary>
        private void SelectPeak(bool dis_click) {
            MyCDF cur = cpChroms.CurCDF;
            if (cur == null) return;
            for (int i = 0; i < gvResult.RowCount; i++) {
                DataGridViewRow row = gvResult.Rows[i];
                Peak lt = row.Tag as Peak;
                if (lt == null) continue;
                if (dis_click) row.Selected = lt.selected;
                else lt.selected = row.Selected;
            }
            if (!dis_click) cpChroms.Invalidate();
        }
        
        /// <summary>
        /// Renders the instrument-configuration text into an image. The parser draws onto an
        /// 800x2000 scratch bitmap and reports the height it used through htn. Only that height
        /// plus one pixel is copied to the returned bitmap, so htn = 350.4 yields an 800x351 image.
        /// </summary>
        public Bitmap CreateIC(IicParser parser, string ic_info, bool name) {
            Bitmap scratch = new Bitmap(800, 2000);
            Graphics newg = Graphics.FromImage(scratch);
            newg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Rectangle ic_rect = new Rectangle(new Point(), scratch.Size);
            float htn = 0;
            // A null parser falls back to SOLMETEC001.
            if (parser == null) parser = new SOLMETEC001();
            parser.InitIC(wInfo.option, ic_info, name);
            parser.PrintIC(newg, wInfo.printset.prt_ps, ic_rect, ref htn);
            newg.Dispose();
            Bitmap trimmed = new Bitmap(scratch.Width, (int)htn + 1);
            newg = Graphics.FromImage(trimmed);
            newg.DrawImage(scratch, 0, 0);
            newg.Dispose();
            return trimmed;
        }

        /// <summary>
        /// Opens a linked file by its lowercased extension, and does nothing if the file is
        /// missing.
        /// </summary>
        public void LinkOpen(ChromFile file) {
            if (!File.Exists(file.rFullPath)) return;
            string ext = Path.GetExtension(file.rFullPath).ToLower();
            switch (ext) {
                case ".cdf":
                    // Without overlay the chart is cleared first, so the new run replaces the
                    // shown ones. The ChromFile is attached only if open returns a run.
                    if (!miFiOverlay.Checked) cpChroms.ClearItems();
                    MyCDF cdf = open(file.rFullPath, new ApplyMethodFinishHandler(cpChroms.AppendCDF));
                    if (cdf != null) cdf.CF = file;
                    return;
                case ".mtd":
                    // A method file is loaded into the shared method object, shown, applied to the
                    // current run via the Apply handler, and the first tabs are selected.
                    if (!prinolio.g.Load(new ReadB(method.Read), file.rFullPath, new string[0])) return;
                    method.CF = file;
                    Ref_Method(true, method);
                    btnMethods_Click(btnMtdApply, null);
                    tcMain.SelectedIndex = 0;
                    tcChrom.SelectedIndex = 0;
                    return;
                case ".sst":
                    if (!prinolio.g.Load(new ReadB(sstCmpds.Read), file.rFullPath, new string[0])) return;
                    sstCmpds.CF = file;
                    sstCmpds.file = file.lFullPath;
                    Text = prinolio.myTxt.Chrom.SstFile + sstCmpds.file;
                    // Switching to the SST tab triggers its own refresh. Only when it is already
                    // selected is WinRefresh called directly, and the spectrum case below follows
                    // the same pattern.
                    if (tcMain.SelectedTab == tpSST) WinRefresh();
                    else tcMain.SelectedTab = tpSST;
                    return;
                case ".ws":
                    myws ws = new myws();
                    if (!ws.Load(file.rFullPath, false)) return;
                    ws.CF = file;
                    cpSpectrum.dis.AppendCDF(ws);
                    if (tcMain.SelectedTab != tpSpectrum) tcMain.SelectedTab = tpSpectrum;
                    else WinRefresh();
                    return;
                default:
                    MessageBox.Show(ext + " File", "LinkOpen",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                    return;
            }
        }

        /// <summary>
        /// The three events only forward subscriptions to private delegate fields.
        /// </summary>
        public event ShowOpenDialog OnShowOpenDialog {
            add { showOpenDialog += value; }
            remove { showOpenDialog -= value; }
        }
        public event ShowSaveDialog OnShowSaveDialog {
            add { showSaveDialog += value; }
            remove { showSaveDialog -= value; }
        }
        public event ChangeFile OnChangeFile {
            add { changeFile += value; }
            remove { changeFile -= value; }
        }
        public void OpenChrom(string file) {
            open(file, new ApplyMethodFinishHandler(cpChroms.AppendCDF));
        }
        /// <summary>
        /// Prints or previews runs without an open window. It loads the user's ".ui1" settings,
        /// falling back to a fixed print-test file. If neither exists or loading fails, a message
        /// is shown and nothing is printed.
        /// </summary>
        public static void ChromOutput(string user, Image sign_file, string style_file, bool preview, params MyCDF[] cdfs) {
            win_info win = null;
            string ui = Application.StartupPath + "/Config/"+user+".ui1";
            if (!File.Exists(ui)) ui = Application.StartupPath + "/Config/}PrintTEST{.ui1";
            if (!File.Exists(ui)) {
                MessageBox.Show(prinolio.myTxt.Chrom.OpenChromWin.Replace("{0}",user),
                    prinolio.myTxt.Chrom.PreviewPrint,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                );
            } else {
                win = new win_info();
                if (!prinolio.g.Load(new ReadB(win.Read), ui, new string[0])) {
                    MessageBox.Show(prinolio.myTxt.Chrom.UiFailed,
                        prinolio.myTxt.Chrom.PreviewPrint,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    win = null;
                }
            }
            if (win == null) return;

            printset printset = new printset();
            // 样式设置文件
            if (File.Exists(style_file) && prinolio.g.Load(new ReadB(printset.Read), style_file, new string[0]))
                win.printset = printset;
            chromOutput(user, sign_file, win, preview, null, cdfs);
        }

        /// <summary>
        /// Builds the list of report sections from the print flags in fixed order: IC, attributes,
        /// graph, method, result, performance. Each run receives the same list and its own page
        /// handler. Nothing happens for an empty run list.
        /// </summary>
        static void chromOutput(string user, Image sign_file, win_info wInfo, bool preview, DisLg current, params MyCDF[] cdfs) {
            if (cdfs.Length == 0) return;
            string[] chmItems = new string[0];
            if (wInfo.printset.prt_chmIC) prinolio.g.Append(ref chmItems, "chmIC");
            if (wInfo.printset.prt_chmAttrib) prinolio.g.Append(ref chmItems, "chmAttrib");
            if (wInfo.printset.prt_chmGraph) prinolio.g.Append(ref chmItems, "chmGraph");
            if (wInfo.printset.prt_chmMethod) prinolio.g.Append(ref chmItems, "chmMethod");
            if (wInfo.printset.prt_chmResult) prinolio.g.Append(ref chmItems, "chmResult");
            if (wInfo.printset.prt_chmPerform) prinolio.g.Append(ref chmItems, "chmPerform");

            // These statics are the only channel to chmBeginPrint and chmPrintPage, so a second
            // print started before this one ends would overwrite them.
            bpcdfs = cdfs;
            bpwInfo = wInfo;
            bpcurrent = current;
            printPages = new PrintPageEventHandler[0];
            for (int i = 0; i < bpcdfs.Length; i++) {
                bpcdfs[i].chmItems = chmItems;
                prinolio.g.Append(ref printPages, new PrintPageEventHandler(bpcdfs[i].PrintPage));
            }

            // Preview drives all runs through the single chmPrintPage handler, which chains them. Printing
            // passes one page handler per run.
            if (preview)
                prinolio.g.Rpt.Preview(sign_file, wInfo.printset.prt_ps,
                    new PrintEventHandler(chmBeginPrint), null, new PrintPageEventHandler(chmPrintPage)
                );
            else
                prinolio.g.Rpt.Print(sign_file, wInfo.printset.prt_ps,
                    new PrintEventHandler(chmBeginPrint), null, printPages
                );
            // EndPrint is called on every run after Preview or Print returns, whichever path was
            // taken.
            for (int i = 0; i < cdfs.Length; i++) cdfs[i].EndPrint();
        }

        /// <summary>
        /// Prepares every run before the first page and restarts the page chain at run 0. chmPrintPage
        /// depends on this reset.
        /// </summary>
        private static void chmBeginPrint(object sender, PrintEventArgs e) {
            // Each run is prepared with the same settings, current display and report object, plus
            // the sections chosen in chromOutput.
            for (int i = 0; i < bpcdfs.Length; i++) bpcdfs[i].BeginPrint(bpwInfo, 
                bpcurrent, prinolio.g.Rpt, bpcdfs[i].chmItems
            );
            chmno = 0;
        }

        /// <summary>
        /// Prints the current run's page. When that run reports no more pages, the next run starts
        /// on the following page with page numbering reset. For two runs of three pages each, the
        /// third page advances chmno to 1 and keeps printing. The sixth advances it to 2 and ends
        /// the job.
        /// </summary>
        private static void chmPrintPage(object sender, PrintPageEventArgs e) {
            bpcdfs[chmno].PrintPage(sender, e);
            if (!e.HasMorePages) {
                chmno++;
                if (chmno < bpcdfs.Length) {
                    e.HasMorePages = true;
                    prinolio.g.Rpt.pgnum = 0;
                }
            }
        }

        /// <summary>
        /// SST result columns start as a copy of the summary defaults, and the compound set gets
        /// its own copy, so editing one leaves the others unchanged.
        /// </summary>
        private void SstInit() {
            dftSstResults = CloneFrom(dftSmyResults);
            sstCmpds.cisSstResults = CloneFrom(dftSstResults);
            SstResult.win = this;
        }

        /// <summary>
        /// Rebuilds the SST view. It sets the columns, recalculates against the loaded runs, lists
        /// the compounds, and sizes the detail grid. Rows 0 to 5 hold the limits and statistics,
        /// and each run gets one read-only row from row 6 on, numbered from 1.
        /// </summary>
        private void ShowSst() {
            set_sst_columns(sstCmpds.cisSstResults);
            sstCmpds.Calculate(cpChroms);

            gvSstCmpds.SuspendLayout();
            gvSstCmpds.Rows.Clear();
            for (int i = 0; i < sstCmpds.compounds.Length; i++) {
                SstCmpd one = sstCmpds.compounds[i];
                DataGridViewCellCollection cells = gvSstCmpds.AddNewRow(one, false).Cells;
                cells[cscUse.Name].Value = one.used;
                cells[cscRlt.Name].Value = one.vr;
                cells[cscCmpdName.Name].Value = one.name;
                cells[cscRetainT.Name].Value = one.retainT;
            }
            gvSstCmpds.ResumeLayout();
            gvSstCmpds.EndEdit();

            gvSstCmpd.RowCount = 6 + cpChroms.ListCount;
            for (int i = 0; i < cpChroms.ListCount; i++) {
                MyCDF cdf = cpChroms.RetCDF(i);
                DataGridViewRow row = gvSstCmpd.Rows[6 + i];
                DataGridViewCell cell = row.Cells[cstChromName.Name];
                row.ReadOnly = true;
                row.HeaderCell.Value = (i + 1).ToString();
                // A linked file's extracted name is preferred over the run's own name.
                cell.Value = cdf.CF != null ? prinolio.g.ExtractName(cdf.CF.lFullPath) : cdf.name;
                cell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            ShowSstCmpd();
        }

        /// <summary>
        /// Resets the SST detail grid to its first two columns and appends one float column per
        /// visible result item. Each column copies the name, header, width and style of the result
        /// or performance column it links to.
        /// </summary>
        private void set_sst_columns(gvColumnItem[] results) {
            myGridView gv = gvSstCmpd;
            gv.ColumnCount = 2;
            for (int i = 0; i < results.Length; i++) {
                gvColumnItem one = results[i];
                // 取此变量原始size值。动态分配的gvcolumn,是引用的现有的gvcolumnn[]中的对象
                if ( !one.visible) continue;
                one.LinkColumn(gvResult, gvPerform);
                int cindex = gv.Columns.Add(one.clm_name, one.clm.HeaderText);
                DataGridViewColumn clm = gv.Columns[cindex];
                clm.Width = one.clm.Width;
                clm.DefaultCellStyle = one.clm.DefaultCellStyle;
                clm.SortMode = DataGridViewColumnSortMode.NotSortable;
                clm.ValueType = typeof(float);
            }
        }

        /// <summary>
        /// Selects the first compound row if none is selected, then shows the selected compound, or
        /// clears the grid when there are no rows.
        /// </summary>
        private void ShowSstCmpd() {
            sstCmpd = null;
            if (gvSstCmpds.SelectedRows.Count == 0 && gvSstCmpds.RowCount != 0)
                gvSstCmpds.Rows[0].Selected = true;
            if (gvSstCmpds.SelectedRows.Count != 0)
                sstCmpd = gvSstCmpds.SelectedRows[0].Tag as SstCmpd;
            ShowSstCmpd(sstCmpd, gvSstCmpd);
        }

        /// <summary>
        /// Clears every cell except the run-name column, then fills the columns whose names match
        /// the compound's results.
        /// </summary>
        private void ShowSstCmpd(SstCmpd sstcmpd, myGridView gv) {
            gv.SuspendLayout();

            for (int i = 0; i < gv.RowCount; i++) {
                for (int j = 0; j < gv.ColumnCount; j++)
                    if (j != cstChromName.Index)
                        gv.Rows[i].Cells[j].Value = null;
            }

            if (sstcmpd == null) {
                gv.ResumeLayout();
                return;
            }

            // Rows 0 to 5 take upper limit, lower limit, RSD limit, mean, RSD and the vr value.
            // The mean and RSD are coloured by the result's own colour rules. Per-run values go to
            // row 6 plus run index and turn red outside [lowerL, upperL]. For example, limits 1.0
            // to 2.0 make 2.3 red.
            for (int i = 0; i < sstcmpd.results.Length; i++) {
                SstResult results = sstcmpd.results[i];
                for (int j = 0; j < gv.ColumnCount; j++)
                    if (gv.Columns[j].Name == results.name) {
                        gv.Rows[0].Cells[j].Value = FloatCell(results.upperL);
                        gv.Rows[1].Cells[j].Value = FloatCell(results.lowerL);
                        gv.Rows[2].Cells[j].Value = FloatCell(results.rsdperL);
                        DataGridViewCell cell = gv.Rows[3].Cells[j];
                        cell.Value = FloatCell(results.mean);
                        Color color = results.UpLowColor;
                        cell.Style.SelectionForeColor = cell.Style.ForeColor = color;
                        cell = gv.Rows[4].Cells[j];
                        cell.Value = FloatCell(results.rsdper);
                        color = results.RsdPerColor;
                        cell.Style.SelectionForeColor = cell.Style.ForeColor = color;
                        gv.Rows[5].Cells[j].Value = results.vr;
                        gv.Rows[5].Cells[j].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        for (int k = 0; k < results.values.Length; k++) {
                            float f = results.values[k];
                            cell = gv.Rows[6 + k].Cells[j];
                            cell.Value = FloatCell(f);
                            cell.Style.ForeColor = cell.Style.SelectionForeColor =
                                (f < results.lowerL || results.upperL < f) ? Color.Red : Color.Black;
                        }
                    }
            }

            // Marks each run row in column 0 with √ or × by scanning columns from index 2. Any red
            // value gives ×. Rows with no values at all stay unmarked.
            for (int i = 0; i < cpChroms.ListCount; i++) {
                DataGridViewRow row = gv.Rows[6 + i];
                bool ok = true, have = false;
                for (int j = 2; j < gv.ColumnCount; j++) {
                    DataGridViewCell cell = row.Cells[j];
                    object value = cell.Value;
                    if (value == null) continue;
                    have = true;
                    if (cell.Style.ForeColor == Color.Red) {
                        ok = false;
                        break;
                    }
                }
                if (have) row.Cells[0].Value = ok ? "√" : "×";
            }

            gv.ResumeLayout();
        }

        /// <summary>
        /// NaN becomes null so the cell shows blank instead of "NaN".
        /// </summary>
        private object FloatCell(float f) {
            return float.IsNaN(f) ? null : (object)f;
        }

        /// <summary>
        /// Redraws only what the selected tabs show. The winfreshing flag stops nested calls from
        /// tab-change handlers, and the finally block clears it even on early returns.
        /// </summary>
        private void WinRefresh() {
            if (winfreshing) return;
            winfreshing = true;
            try {
                lbGrpName.Visible = tbGrpName.Visible = false;
                MyCDF cur = cpChroms.CurCDF;
                if (tcMain.SelectedTab == tpChroms) {
                    cpChroms.Invalidate();
                    // With the info panel hidden, only the chart is repainted.
                    if (!btnChmInfo.Checked) return;
                    if (tcChrom.SelectedTab == tpMethod) {
                        if (cur != null) Ref_Method(true, cur.method);
                        // Method editing and apply controls are enabled when no run is open or
                        // when the run's OpenRight is 0.
                        bool ok = cur == null || cur != null && cur.OpenRight == 0;
                        tpItgGlobal.Enabled = tpItgManual.Enabled = tpResultSets.Enabled =
                            btnMtdApplyOther.Enabled = btnMtdApply.Enabled = gbCurrent.Enabled =
                            dlgWidthCalcu.btnApply.Enabled = ok;
                    }
                    if (tcChrom.SelectedTab == tpResult) ShowResult();
                    if (tcChrom.SelectedTab == tpPerformance) {
                        // The performance grid is refilled from the current run's result peaks.
                        // Each row keeps the peak's selection, and the grid stays empty when no
                        // run is open.
                        gvPerform.Rows.Clear();
                        if (cur == null) return;
                        Peak[] peaks = cur.RltPeaks;
                        for (int i = 0; i < peaks.Length; i++) {
                            Peak pk = peaks[i];
                            DataGridViewCellCollection cells =
                                gvPerform.AddNewRow(pk, pk.selected).Cells;
                            cells[cpfmCmpdName.Name].Value = pk.name;
                            prinolio.g.gvCell(cells, cpfmRetainT.Name, pk.pkv.X);
                            prinolio.g.gvCell(cells, cpfmHalfW.Name, pk.halfw);
                            prinolio.g.gvCell(cells, cpfmTail.Name, pk.SymmTail);
                            prinolio.g.gvCell(cells, cpfmCapacity.Name, pk.Capacity);
                            prinolio.g.gvCell(cells, cpfmEfficiency.Name, pk.Efficiency);
                            prinolio.g.gvCell(cells, cpfmEffRelative.Name, pk.EffRelative);
                            prinolio.g.gvCell(cells, cpfmHETP.Name, pk.HETP);
                            prinolio.g.gvCell(cells, cpfmResolution.Name, pk.Resolution);
                        }
                    }
                    if ( tcChrom.SelectedTab == tpInformation ) {
                        if ( tabControl2.SelectedTab == tpAttribute ) {
                            show_attributes(gvCdfAttrib, cur);
                        } else if ( tabControl2.SelectedTab == tpInsConfig ) {
                            pbIC.Image = cur != null ? cur.IcImage : null;
                        }
                    }
                }
                if (tcMain.SelectedTab == tpSummary) ShowSummary();
                if (tcMain.SelectedTab == tpSST) ShowSst();
                if (tcMain.SelectedTab == tpSpectrum) ShowSpectrum();
            } finally {
                winfreshing = false;
            }
        }
    }
}
