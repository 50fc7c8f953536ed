/*
 * Handles the chromatogram window's menu, toolbar, tab and graph events. miFile_Click tells apart
 * the menu item or toolbar button that was clicked and then opens, saves, exports, previews or
 * prints files through cpChroms (chromatograms) and cpSpectrum (spectra). In g.TEST_MAIN mode it
 * uses the plain file dialogs, and otherwise it uses showOpenDialog/showSaveDialog with ChromFile
 * records. Most actions tell listeners through changeFile and finish with WinRefresh. The zoom
 * handlers share cpChroms.dis.disChain and keep the Back/Next buttons in step with its position.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using prinolio;
using prinolio.cdf;
using prinolio.print;

namespace General.ChromProc
{
    public partial class ChromWin : Form
    {
        private void miFile_Click(Object sender, EventArgs e)
        {
            // The handler is shared by menu items and toolbar buttons, so one of these casts is
            // null; each branch below tests both, which lets a menu item and its toolbar button
            // run the same code.
            ToolStripMenuItem miClicked = sender as ToolStripMenuItem;
            ToolStripButton btnClicked = sender as ToolStripButton;
            if (miClicked == miFiOverlay || btnClicked == btnOverlay)
            {
                // The menu item is the single source of the overlay state, and the button mirrors
                // it. The open branches below read miFiOverlay.Checked to decide whether to keep
                // the loaded chromatograms.
                miFiOverlay.Checked = !miFiOverlay.Checked;
                btnOverlay.Checked = miFiOverlay.Checked;
            }
            if (miClicked == miFiChmBrowser || btnClicked == btnChmBrowser)
            {
                // Passes the opposite of the current check state, so each click toggles the
                // browser.
                fbChromInit(!miFiChmBrowser.Checked);
            }

            String[] fileNames;
            int i;
            if (miClicked == miFiOpenCDF || btnClicked == btnOpenCDF)
            {
                if (g.TEST_MAIN)
                {
                    fileNames = new String[0];
                    ofdChrom.Filter = "(*.CDF)|*.CDF";
                    if (ofdChrom.ShowDialog() != DialogResult.OK) { return; }
                    // Remembers the folder of the chosen file so the next dialog starts there.
                    ofdChrom.InitialDirectory = Path.GetDirectoryName(ofdChrom.FileName);
                    fileNames = ofdChrom.FileNames;
                    if (fileNames.Length == 0) { return; }
                    // The list is cleared only after the user has confirmed a non-empty choice, so
                    // cancelling keeps the chromatograms already shown; with overlay on, new files
                    // are appended to them.
                    if (!miFiOverlay.Checked) { cpChroms.ClearItems(); }
                    for (i = 0; i < fileNames.Length; i++) { this.open(fileNames[i], cpChroms.AppendCDF); }
                }
                else
                {
                    // Returns the chosen files as ChromFile records, whose rFullPath is the path
                    // actually opened.
                    ChromFile[] cfx = showOpenDialog(Loginer.name, 0, null);
                    if (cfx.Length == 0) { return; }
                    if (!miFiOverlay.Checked) { cpChroms.ClearItems(); }
                    for (i = 0; i < cfx.Length; i++)
                    {
                        MyCDF mycdf = this.open(cfx[i].rFullPath, cpChroms.AppendCDF);
                        // A null result means the file could not be opened; only opened files get
                        // their ChromFile attached, which the save and export code later reads
                        // through mycdf.CF.
                        if (mycdf == null) { continue; }
                        mycdf.CF = cfx[i];
                    }
                }
            }
            // The DAT and TXT branches follow the same steps as the test-mode CDF branch, with
            // only the filter changed, and both load through cpChroms.AppendCDF.
            if (miClicked == miFiOpenDAT)
            {
                ofdChrom.Filter = "(*.DAT)|*.DAT";
                if (ofdChrom.ShowDialog() != DialogResult.OK) { return; }
                ofdChrom.InitialDirectory = Path.GetDirectoryName(ofdChrom.FileName);
                fileNames = ofdChrom.FileNames;
                if (fileNames.Length == 0) { return; }
                if (!miFiOverlay.Checked) { cpChroms.ClearItems(); }
                for (i = 0; i < fileNames.Length; i++) { this.open(fileNames[i], cpChroms.AppendCDF); }
            }
            if (miClicked == miFiOpenTXT)
            {
                ofdChrom.Filter = "(*.TXT)|*.TXT";
                if (ofdChrom.ShowDialog() != DialogResult.OK) { return; }
                ofdChrom.InitialDirectory = Path.GetDirectoryName(ofdChrom.FileName);
                fileNames = ofdChrom.FileNames;
                if (fileNames.Length == 0) { return; }
                if (!miFiOverlay.Checked) { cpChroms.ClearItems(); }
                for (i = 0; i < fileNames.Length; i++) { this.open(fileNames[i], cpChroms.AppendCDF); }
            }
            if (miClicked == miFiOpenWS || btnClicked == btnOpenWS)
            {
                if (g.TEST_MAIN)
                {
                    if (ofdSpec.ShowDialog() != DialogResult.OK) { return; }
                    ofdSpec.InitialDirectory = Path.GetDirectoryName(ofdSpec.FileName);
                    fileNames = ofdSpec.FileNames;
                    for (i = 0; i < fileNames.Length; i++)
                    {
                        myws ws = new myws();
                        // A spectrum that fails to load is skipped, and the remaining files are
                        // still loaded.
                        if (ws.Load(fileNames[i], false) == false) { continue; }
                        cpSpectrum.dis.AppendCDF(ws);
                    }
                    // When the spectrum tab is not shown, switching to it is what updates the
                    // view; WinRefresh is called directly only when that tab is already selected.
                    if (tcMain.SelectedTab != tpSpectrum) { tcMain.SelectedTab = tpSpectrum; }
                    else { this.WinRefresh(); }
                }
                else
                {
                    ChromFile[] cfs = showOpenDialog(Loginer.name, 3, null);
                    for (i = 0; i < cfs.Length; i++)
                    {
                        myws ws = new myws();
                        if (ws.Load(cfs[i].rFullPath, false) == false) { continue; }
                        // Attaching the ChromFile links the spectrum to its record, like the CDF
                        // branch does.
                        ws.CF = cfs[i];
                        cpSpectrum.dis.AppendCDF(ws);
                        if (changeFile != null) { changeFile(cfs[i].rFullPath, 1); }
                    }
                    if (tcMain.SelectedTab != tpSpectrum) { tcMain.SelectedTab = tpSpectrum; }
                    else { this.WinRefresh(); }
                }
            }
            if (miClicked == miFiCloseAll || btnClicked == btnCloseAll)
            {
                cpChroms.ClearItems();
                this.WinRefresh();
            }

            if (miClicked == miFiSave || btnClicked == btnSave)
            {
                MyCDF mycdf = cpChroms.CurCDF;
                if (mycdf == null) return;
                // Saving goes ahead only if Ref_Method(false, ...) returns true for the
                // chromatogram's method.
                if (this.Ref_Method(false, mycdf.method))
                {
                    if (g.TEST_MAIN)
                    {
                        // The file is written back to its own path; the path is passed by ref, so
                        // Save can change mycdf.fullname.
                        mycdf.Save(ref mycdf.fullname);
                    }
                    else
                    {
                        ChromFile LF = showSaveDialog(false, 0, mycdf.CF);
                        // The name and ChromFile record are updated only when the dialog returned
                        // a target and Save succeeded, so a failed save leaves the old path in
                        // place.
                        if (LF != null && mycdf.Save(ref LF.rFullPath))
                        {
                            mycdf.fullname = LF.rFullPath;
                            mycdf.CF = LF;
                            LF.HintSaveFinish();
                            if (changeFile != null) { changeFile(LF.rFullPath, 2); }
                        }
                    }
                }
                // Runs after every save attempt, including when Ref_Method or Save failed.
                ToResultTxt(mycdf, true);
            }
            if (miClicked == miFiSaveAs)
            {
                MyCDF mycdf = cpChroms.CurCDF;
                if (mycdf == null) return;
                ChromFile LF = null;
                string filepath = null;
                // Commits any pending cell edits in both integration grids before saving, and
                // cancels the Save As if either grid refuses.
                if (!this.gvItgGlobal.EndEdit() || !this.gvItgTimePP.EndEdit()) return;
                if (g.TEST_MAIN)
                {
                    if (sfdChrom.ShowDialog() != DialogResult.OK) return;
                    sfdChrom.InitialDirectory = Path.GetDirectoryName(sfdChrom.FileName);
                    filepath = sfdChrom.FileName;
                }
                else
                {
                    LF = showSaveDialog(true, 0, mycdf.CF);
                    if (LF == null) return;
                    filepath = LF.rFullPath;
                }
                // If the save fails, fullname, name and the title stay unchanged.
                if (this.Ref_Method(false, mycdf.method) && mycdf.Save(ref filepath))
                {
                    mycdf.fullname = filepath;
                    mycdf.name = Path.GetFileNameWithoutExtension(filepath);
                    if (!g.TEST_MAIN)
                    {
                        // LF is non-null here, because outside test mode a null LF has already
                        // returned.
                        mycdf.CF = LF; LF.HintSaveFinish();
                    }
                    // Once the new path is recorded, the attributes and string form are
                    // regenerated, and the title shows the project and local path when a ChromFile
                    // exists, or the raw path otherwise.
                    mycdf.WriteAttributes();
                    mycdf.ToStringArr();
                    this.Text = myTxt.Chrom.Chromm + ((LF != null) ? LF.Proj + LF.lFullPath : filepath);
                    if (changeFile != null) { changeFile(filepath, 3); }
                    this.WinRefresh();
                }
            }

            MyCDF cdf;
            #region export
            if (miClicked == miN2kDAT)
            {
                cdf = cpChroms.CurCDF;
                if (cdf == null) return;
                // Each export branch writes into an Export folder under the application's startup
                // directory and creates it on first use.
                string dirpath = Application.StartupPath + "\\Export\\";
                if (!Directory.Exists(dirpath)) { Directory.CreateDirectory(dirpath); }
                // The output name comes from the ChromFile's local path when there is one,
                // otherwise from the chromatogram's name; an existing file with that name is
                // overwritten.
                string name = (cdf.CF != null) ? Path.GetFileNameWithoutExtension(cdf.CF.lFullPath) : cdf.name;
                string filepath = dirpath + name + ".dat";
                float _interval = cdf.analyse.argu.freq / 20.0f;
                // Averages the signal in blocks of about freq/20 samples, with at least one sample
                // per block. Convert.ToInt32 rounds half to even, so freq 100 gives 5, freq 50
                // gives 2.5 and then 2, and freq 10 gives 0.5, then 0, then 1.
                int interval = Math.Max(1, Convert.ToInt32(_interval));
                float sum = 0;
                int count;
                using (FileStream fs = new FileStream(filepath, FileMode.Create))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // Each full block becomes one 8-byte record: the block mean times 1000 as
                        // an Int32, then an Int32 zero. With interval 5 and samples 1,2,3,4,5 the
                        // record is 3000 followed by 0. Leftover samples that do not fill a last
                        // block are dropped.
                        for (i = 0, count = 0; i < cdf.ordinate_values.Count; i++)
                        {
                            sum += (float)cdf.ordinate_values[i];
                            count++;
                            if (count < interval) { continue; }
                            bw.Write(Convert.ToInt32(sum / interval * 1000));
                            bw.Write(0);
                            sum = 0;
                            count = 0;
                        }
                    }
                }
            }
            if (miClicked == miExpSignalText)
            {
                cdf = cpChroms.CurCDF;
                if (cdf == null) return;
                string dirpath = Application.StartupPath + "\\Export\\";
                if (!Directory.Exists(dirpath)) { Directory.CreateDirectory(dirpath); }
                string name = (cdf.CF != null) ? Path.GetFileNameWithoutExtension(cdf.CF.lFullPath) : cdf.name;
                string filepath = dirpath + name + ".TXT";
                // The file is created before the try, so a failure to open it is not caught by the
                // catch below, which only covers the writing.
                StreamWriter sw = new StreamWriter(filepath);
                try
                {
                    string txt = "Time[min]\tSignal[" + cdf.detector_unit + "]";
                    sw.WriteLine(txt);
                    for (i = 0; i < cdf.ordinate_values.Count; i++)
                    {
                        // The row index divided by analyse.Freq60 gives the time column, which the
                        // header labels in minutes. Time has 4 decimals padded to 10 characters,
                        // signal has 3 decimals padded to 8, and a tab separates them.
                        string s1 = (i / cdf.analyse.Freq60).ToString("F04").PadLeft(10, ' ');
                        string s2 = ((float)cdf.ordinate_values[i]).ToString("F03").PadLeft(8, ' ');
                        sw.WriteLine(s1 + "\t" + s2);
                    }
                    // The message box shows the folder and the file name on two lines.
                    string finalfile = Path.GetDirectoryName(dirpath) + "\n" + name + ".TXT";
                    if (changeFile != null) { changeFile(filepath, 4); }
                    MessageBox.Show(finalfile, myTxt.Chrom.FiExport, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, (sender as ToolStripMenuItem).Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                sw.Close();
            }
            if (miClicked == miExpFinger)
            {
                cdf = cpChroms.CurCDF;
                if (cdf == null) return;
                string dirpath = Application.StartupPath + "\\Export\\";
                if (!Directory.Exists(dirpath)) { Directory.CreateDirectory(dirpath); }
                string name = (cdf.CF != null) ? Path.GetFileNameWithoutExtension(cdf.CF.lFullPath) : cdf.name;
                string filepath = dirpath + name + ".TXT";
                // Encoding.Default is the system ANSI code page, so the non-ASCII header lines are
                // written in that encoding and not UTF-8.
                StreamWriter sw = new StreamWriter(filepath, false, Encoding.Default);
                try
                {
                    sw.WriteLine("指纹图谱采样信号数据");
                    string txt = myTxt.Chrom.Time + "[min]   " + myTxt.Chrom.Signal + "[" + cdf.detector_unit + "]";
                    sw.WriteLine(txt);
                    for (i = 0; i < cdf.ordinate_values.Count; i++)
                    {
                        // The signal section uses fixed-width fields with width 0, and the two
                        // columns are joined directly without a separator.
                        string s1 = this.FixedWidthField(false, i / cdf.analyse.Freq60, 0);
                        string s2 = this.FixedWidthField(true, (float)cdf.ordinate_values[i], 0);
                        sw.WriteLine(s1 + s2);
                    }
                    sw.WriteLine("指纹图谱积分数据");
                    txt = "峰序     保留时间[min]       峰高      峰面积";
                    sw.WriteLine(txt);
                    // This is the separator string put between the fixed-width columns of each
                    // peak row. It is produced by FixedWidthField from NaN with width 12.
                    string s = this.FixedWidthField(true, Single.NaN, 12);
                    for (i = 0; i < cdf.RltPeaks.Length; i++)
                    {
                        Peak p = cdf.RltPeaks[i];
                        // Each peak row is the 1-based peak number, pkv.X (the retention time
                        // column), height and area, each of the first three at width 12 and joined
                        // by the separator s; the last field uses width 0.
                        txt = this.FixedWidthField(false, i + 1, 12) + s + this.FixedWidthField(false, p.pkv.X, 12) + s + this.FixedWidthField(false, p.height, 12) + s + this.FixedWidthField(false, p.area, 0);
                        sw.WriteLine(txt);
                    }
                    string finalfile = Path.GetDirectoryName(dirpath) + "\n" + name + ".TXT";
                    if (changeFile != null) { changeFile(filepath, 4); }
                    MessageBox.Show(finalfile, myTxt.Chrom.FiExport, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, (sender as ToolStripMenuItem).Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                sw.Close();
            }
            if (miClicked == miExpGraph)
            {
                try
                {
                    string dirpath = Application.StartupPath + "\\Export\\";
                    if (!Directory.Exists(dirpath)) { Directory.CreateDirectory(dirpath); }
                    string filepath = dirpath + "Graph.wmf";
                    // The bitmap only provides a reference device context sized to the display
                    // rectangle dskRC. The drawing itself goes into the metafile at filepath,
                    // framed in pixels by the same rectangle.
                    Bitmap bmp = new Bitmap(Convert.ToInt32(this.cpChroms.dis.dskRC.Width), Convert.ToInt32(this.cpChroms.dis.dskRC.Height));
                    Graphics g0 = Graphics.FromImage(bmp);
                    IntPtr hdc = g0.GetHdc();
                    System.Drawing.Imaging.Metafile meta = new System.Drawing.Imaging.Metafile(filepath, hdc, this.cpChroms.dis.dskRC, System.Drawing.Imaging.MetafileFrameUnit.Pixel);
                    Graphics g = Graphics.FromImage(meta);
                    // The chromatogram display draws itself into the metafile graphics exactly as
                    // it does on screen. Disposing g and meta next finishes and closes the file.
                    this.cpChroms.dis.Draw(g);
                    System.Drawing.Drawing2D.GraphicsState state = g.Save();
                    g.Dispose();
                    meta.Dispose();
                    // g0 is disposed only after the metafile, because the metafile was created
                    // against g0's HDC, which is released first.
                    g0.ReleaseHdc(hdc);
                    g0.Dispose();
                    Clipboard.Clear();
                    // The file written above is loaded back as a bitmap so that the clipboard
                    // holds a picture and not the metafile object; the clipboard gets a copy, so
                    // the file is released for the next export.
                    Image img;
                    // The fixed name Graph.wmf means each graph export replaces the previous one.
                    using (Image fimg = new Bitmap(filepath)) img = new Bitmap(fimg);
                    Clipboard.SetImage(img);
                    string finalpath = Path.GetDirectoryName(dirpath) + "\n" + "Graph.wmf";
                    if (changeFile != null) { changeFile(filepath, 4); }
                    DialogResult DR = MessageBox.Show(finalpath, myTxt.Chrom.FiExport, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, (sender as ToolStripMenuItem).Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (miClicked == miExpResultPath)
            {
                // Opens the folder dialog at the current result path and shows that path as its
                // description; the new choice is stored only on OK and is kept by SaveSys.
                fbdResultPath.SelectedPath = ResultPath;
                fbdResultPath.Description = ResultPath;
                if (fbdResultPath.ShowDialog() != DialogResult.OK) { return; }
                this.ResultPath = fbdResultPath.SelectedPath;
                this.SaveSys();
            }
            if (miClicked == miExpToResultTxt)
            {
                if (cpChroms.CurCDF == null) return;
                if (sfdResultTxt.ShowDialog() != DialogResult.OK) { return; }
                // Writes the current chromatogram's result text to the file chosen in the dialog,
                // using the overload that takes a file name.
                this.ToResultTxt(cpChroms.CurCDF, sfdResultTxt.FileName);
            }
            #endregion
            if (miClicked == miFiPrintSet)
            {
                // The print settings file name is passed by ref, so the dialog can replace it in
                // wInfo.
                g.dlgPrintSet.ShowDialog(ref wInfo.printSetFile, wInfo.printset);
            }
            if (miClicked == miFiExit) this.Close();
            if (btnClicked == btnPreview)
            {
                // Preview and Print pick the report for the selected main tab. Chromatograms go
                // through chromOutput unless combined results are checked, in which case the
                // result subtab is brought forward and the combined report's begin/page/end
                // handlers are used.
                if (tcMain.SelectedTab == tpChroms)
                {
                    if (!cbCombRlt.Checked) chromOutput(Loginer.name, user_sign_file, wInfo, true, cpChroms.dis.disLg, cpChroms.AllCDFs);
                    else
                    {
                        tcChrom.SelectedTab = tpResult;
                        g.Rpt.Preview(user_sign_file, wInfo.printset.prt_ps, combBeginPrint, combEndPrint, new PrintPageEventHandler(combPrintPage));
                    }
                }
                if (tcMain.SelectedTab == tpSummary)
                {
                    g.Rpt.Preview(user_sign_file, wInfo.printset.prt_ps, smyBeginPrint, smyEndPrint, new PrintPageEventHandler(smyPrintPage));
                }
                if (tcMain.SelectedTab == tpSST)
                {
                    g.Rpt.Preview(user_sign_file, wInfo.printset.prt_ps, sstBeginPrint, sstEndPrint, new PrintPageEventHandler(sstPrintPage));
                }
                if (tcMain.SelectedTab == tpSpectrum)
                {
                    g.Rpt.Preview(user_sign_file, wInfo.printset.prt_ps, specBeginPrint, specEndPrint, new PrintPageEventHandler(specPrintPage));
                }
            }
            if (btnClicked == btnPrint)
            {
                if (tcMain.SelectedTab == tpChroms)
                {
                    // Same dispatch as Preview; chromOutput gets false here in place of true, and
                    // the other tabs call Rpt.Print instead of Rpt.Preview.
                    if (!cbCombRlt.Checked) chromOutput(Loginer.name, user_sign_file, wInfo, false, this.cpChroms.dis.disLg, cpChroms.AllCDFs);
                    else
                    {
                        tcChrom.SelectedTab = tpResult;
                        g.Rpt.Print(user_sign_file, wInfo.printset.prt_ps, combBeginPrint, combEndPrint, new PrintPageEventHandler(combPrintPage));
                    }
                }
                if (tcMain.SelectedTab == tpSummary)
                {
                    g.Rpt.Print(user_sign_file, wInfo.printset.prt_ps, smyBeginPrint, smyEndPrint, new PrintPageEventHandler(smyPrintPage));
                }
                if (tcMain.SelectedTab == tpSST)
                {
                    g.Rpt.Print(user_sign_file, wInfo.printset.prt_ps, sstBeginPrint, sstEndPrint, new PrintPageEventHandler(sstPrintPage));
                }
                if (tcMain.SelectedTab == tpSpectrum)
                {
                    g.Rpt.Print(user_sign_file, wInfo.printset.prt_ps, specBeginPrint, specEndPrint, new PrintPageEventHandler(specPrintPage));
                }
            }
        }

        private void miView_Click(Object sender, EventArgs e)
        {
            if (sender == miVwTopMost)
            {
                miVwTopMost.Checked = !miVwTopMost.Checked;
                this.TopMost = miVwTopMost.Checked;
            }
            else if (sender == miVwOption || sender == btnOption)
            {
                // The options dialog is created on first use, with an icon made from the menu
                // image, and is reused afterwards; its language is refreshed before every showing.
                if (dlgOption == null)
                {
                    dlgOption = new optionDlg();
                    dlgOption.Icon = Icon.FromHandle((miVwOption.Image as Bitmap).GetHicon());
                }
                dlgOption.RefreshLanguage();
                dlgOption.ShowDialog(wInfo.option, this.WinRefresh);
            }
            else
            {
                // Any other sender is taken to be a submenu item under Language or Version.
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                int i;
                if (item.OwnerItem == miVwLanguage)
                {
                    // The items in a submenu act as a radio group: all are unchecked, then the
                    // clicked one is checked.
                    for (i = 0; i < miVwLanguage.DropDownItems.Count; i++) (miVwLanguage.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                    item.Checked = true;
                    // Unboxing needs the item's Tag to be a boxed byte; any other boxed type
                    // throws InvalidCastException.
                    g.Lang = (byte)item.Tag;
                    this.RefreshLanguage();
                }
                if (item.OwnerItem == miVwVersion)
                {
                    for (i = 0; i < miVwVersion.DropDownItems.Count; i++) (miVwVersion.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                    item.Checked = true;
                    // Here the Tag must be a boxed uint. g.chk is reset before RefreshVersion
                    // applies the new version.
                    g.Version = (uint)item.Tag;
                    g.chk = false;
                    this.RefreshVersion();
                }
            }
        }

        private void miHelp_Click(Object sender, EventArgs e)
        {
            if (sender == miHpHelp)
            {
                g.ShowHelp("Help_Chrom");
            }
        }

        private void tsMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only btnCalcuStyle is handled on the main toolbar; ApplyPeakCalcu is passed to the
            // dialog as a callback.
            if (e.ClickedItem == btnCalcuStyle) dlgWidthCalcu.ShowDialog(ApplyPeakCalcu);
        }

        private void tcMain_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Preview and Print captions end with the selected tab's text, so they name what will
            // be output; saving is enabled only on the chromatogram tab.
            btnPreview.Text = myTxt.Chrom.Preview + tcMain.SelectedTab.Text;
            btnPrint.Text = myTxt.Chrom.Print + tcMain.SelectedTab.Text;
            miFiSave.Enabled = miFiSaveAs.Enabled = btnSave.Enabled = (tcMain.SelectedTab == tpChroms);
            // Depends on the chromatogram subtab (tcChrom), not on the main tab.
            this.cbCombRlt.Visible = (tcChrom.SelectedTab == tpResult);
            if (tcMain.SelectedTab == tpChroms)
            {
                MyCDF cdf = cpChroms.CurCDF;
                // The title shows the current chromatogram's report name, or nothing after the
                // prefix when none is loaded.
                string reportName = (cdf != null) ? cdf.ReportName : "";
                this.Text = myTxt.Chrom.Chromm + reportName;
            }
            else if (tcMain.SelectedTab == tpSST)
            {
                this.Text = myTxt.Chrom.SstFile + sstCmpds.file;
            }
            else this.Text = tcMain.SelectedTab.Text;
            this.WinRefresh();
        }

        private void cmsColumnSet_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            // Finds the grid that opened the context menu through the menu's SourceControl.
            ContextMenuStrip cms = item.Owner as ContextMenuStrip;
            myGridView gv = cms.SourceControl as myGridView;
            // The action is chosen by comparing the item text with the current language's strings,
            // so the texts must match the captions set on the menu. The UI layout is saved after
            // either action.
            if (item.Text == myTxt.Chrom.ColumnSet) this.dlgGvColumn.ShowDialog(gv, true);
            if (item.Text == myTxt.Chrom.DefaultClmSet) gv.ApplyCI(gv.DefaultCI);
            this.SaveUI();
        }

        private void tbChmFromTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the range in the same way as a double-click; the null arguments are
            // not used by the handler.
            if (e.KeyCode == Keys.Return) this.tbChmFromTo_DoubleClick(null, null);
        }
        private void tbChmFromTo_DoubleClick(Object sender, EventArgs e)
        {
            prinolio.display.DisLg rect = new prinolio.display.DisLg();
            try
            {
                // All four bounds are parsed before anything is appended, so text that cannot be
                // parsed as a number in the current culture shows the error and leaves the zoom
                // chain unchanged.
                rect.xFrom = float.Parse(this.tbTimeFrom.Text);
                rect.xTo = float.Parse(this.tbTimeTo.Text);
                rect.yFrom = float.Parse(this.tbSignalFrom.Text);
                rect.yTo = float.Parse(this.tbSignalTo.Text);
                // Appends the range as a new entry in the zoom history, which Back and Next then
                // step through.
                this.cpChroms.dis.disChain.Append(rect);
                this.WinRefresh();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void tsGraph_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            prinolio.display.DisChain chain = this.cpChroms.dis.disChain;
            ToolStripItem item = e.ClickedItem;
            if (item == this.btnBack)
            {
                // Back and Next move the chain's current index, and both buttons are re-enabled
                // from the new position so neither can step past the ends.
                if (!chain.HasPrev) return;
                chain.No--;
                this.btnBack.Enabled = chain.HasPrev;
                this.btnNext.Enabled = chain.HasNext;
            }
            else if (item == this.btnNext)
            {
                if (!chain.HasNext) return;
                chain.No++;
                this.btnBack.Enabled = chain.HasPrev;
                this.btnNext.Enabled = chain.HasNext;
            }
            else if (item == this.lbAuxStyle)
            {
                // SetAuxStyle(true) changes the display's auxiliary style and returns its label;
                // the new style is copied into wInfo.
                this.lbAuxStyle.Text = this.cpChroms.dis.SetAuxStyle(true);
                this.wInfo.auxStyle = this.cpChroms.dis.auxStyle;
            }
            else if (item == this.btnChmInfo)
            {
                this.btnChmInfo.Checked = !this.btnChmInfo.Checked;
                // The info panel and its splitter are shown or hidden together. The method returns
                // before the Invalidate at the end because WinRefresh has already run.
                this.tcChrom.Visible = this.splitter1.Visible = this.btnChmInfo.Checked;
                this.WinRefresh();
                return;
            }
            else if (item == this.btnWS)
            {
                // pk_show cycles 0, 1, 2, 0, and the same value indexes bmpWS, so bmpWS needs at
                // least three images; nd_show and bmpND below work the same way.
                this.cpChroms.dis.pk_show++;
                if (this.cpChroms.dis.pk_show >= 3) this.cpChroms.dis.pk_show = 0;
                this.btnWS.Image = this.bmpWS[this.cpChroms.dis.pk_show];
            }
            else if (item == this.btnND)
            {
                this.cpChroms.dis.nd_show++;
                if (this.cpChroms.dis.nd_show >= 3) this.cpChroms.dis.nd_show = 0;
                this.btnND.Image = this.bmpND[this.cpChroms.dis.nd_show];
            }
            this.cpChroms.Invalidate();
        }

        private void cpChroms_MouseClick(object sender, MouseEventArgs e)
        {
            // After the click has picked a peak, Back/Next are synced with the zoom chain's
            // current position.
            this.SelectPeak(true);
            prinolio.display.DisChain chain = this.cpChroms.dis.disChain;
            this.btnBack.Enabled = chain.HasPrev;
            this.btnNext.Enabled = chain.HasNext;
        }
    }
}
