/*
 * Handles the view side of the chromatogram window: two print jobs (a summary table for all loaded
 * chromatograms, and the loaded spectra), the attribute grids, spectrum sensitivity, result column
 * resets, interface texts, and opening chromatogram files from the file browser. Each print job
 * follows the PrintDocument event order. The Begin handler sets up a shared display object (cd or
 * wd) from the print settings, resets the field i1 and cancels when nothing is loaded. The
 * PrintPage handler writes through Rpt, sets HasMorePages when an Rpt call returns false, and
 * resumes from i1 on the next page. Both jobs use i1 as their resume cursor, so each Begin handler
 * has to run before its pages. Opening a file loads a MyCDF, turns away a file already in
 * cpChroms, and passes the result on through the method-application callback.
 */
namespace General.ChromProc
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using System.Drawing;
    using System.IO;
    using prinolio;
    using prinolio.cdf;
    using prinolio.display;
    using prinolio.print;
    using prinolio.language;
    using static prinolio.g;

    public partial class ChromWin : Form
    {
        #region Summary
        /// <summary>
        /// Copies the window options, graph size and the on-screen auxiliary style onto cd, so the
        /// printed summary graph matches the page settings and the screen.
        /// </summary>
        private void smyBeginPrint(object sender, PrintEventArgs e) {
            ((frameDis)cd).opt = wInfo.option;
            ((frameDis)cd).dskRC.Width = wInfo.printset.prt_ps.graphSize.Width;
            ((frameDis)cd).dskRC.Height = wInfo.printset.prt_ps.graphSize.Height;
            ((frameDis)cd).auxStyle = ((frameDis)cpChroms.dis).auxStyle;
            // Cancelling here stops the job before any page is requested when no chromatogram is
            // loaded.
            e.Cancel = cpChroms.ListCount < 1;
            // i1 is the index of the next summary row to print. PrintPage keeps it across pages,
            // so it has to start at zero for each new job.
            i1 = 0;
        }   
        private void smyPrintPage(object sender, PrintPageEventArgs e) {
            Graphics g = e.Graphics;
            pageset ps = wInfo.printset.prt_ps;

            // The title block, the list of report names, the optional system line and the combined
            // graph go only on the first page. Later pages continue the table.
            if (Rpt.pgnum == 1) {
                Rpt.title(wInfo.printset.prt_smyTitle);
                Rpt.str(mycdf.ChromStr);

                for (int h = 0; h < cpChroms.ListCount; h++)
                    Rpt.str(cpChroms.RetCDF(h).ReportName);

                if (ps.sysInfo) {
                    string left = myTxt.Chrom.SysInfo;
                    // Gives a line such as "HOST (Microsoft Windows NT ...): user" from the
                    // machine name, the OS version string and the user name.
                    string right = Environment.MachineName + " (" + Environment.OSVersion.VersionString + "): " + Environment.UserName;

                    // A false return means the line did not fit on the page. Jumping to footer
                    // asks for another page and leaves the table for later.
                    if (!Rpt.str(left, right))
                        goto footer;
                }

                if (wInfo.printset.prt_smyGraph) {
                    // cd is refilled with every loaded chromatogram, and the legend chain of the
                    // screen display is added, so one overlaid graph stands for all of them.
                    cd.ClearItems();
                    for (int h = 0; h < cpChroms.ListCount; h++)
                        cd.AppendCDF(cpChroms.RetCDF(h) as mycdf);
                    ((frameDis)cd).disChain.Append(((frameDis)cpChroms.dis).disLg);

                    Rpt.graph(true, (frameDis)cd);
                }
            }

            // The loop starts from i1 and not from zero. After a page break it picks up at the
            // first row that was not printed.
            for (; i1 < gvSummary.RowCount; i1++) {
                // A column header is printed before the first row and again whenever the cursor is
                // at the top margin, which is the case after a page break. For example, with
                // MarginBounds.Top = 100 the header is repeated while curY <= 105.
                if (i1 == 0 || Rpt.curY <= e.MarginBounds.Top + 2 + 3) {
                    // gvHeader_smy fills lfBegin (the table's left edge) and prt_cis (the printed
                    // columns). Rpt.conv then turns prt_cis into the widths and aligns arrays used
                    // for every row below.
                    if (!Rpt.gvHeader_smy(gvSummary, out lfBegin, out prt_cis))
                        goto footer;
                    
                    Rpt.conv(prt_cis, out widths, out aligns);
                }

                DataGridViewRow myDgvr = gvSummary.Rows[i1];
                DataGridViewCellCollection cells = myDgvr.Cells;
                // There is one cell per printed column. A cell that gets no value stays null.
                string[] row = new string[prt_cis.Length];
                
                for (int h = 0; h < row.Length; h++) {
                    DataGridViewColumn clm = prt_cis[h].clm;
                    
                    if (clm == null) {  //status's row header
                        // The row header value is used only when present. A null header leaves the
                        // cell empty.
                        object val = myDgvr.HeaderCell.Value;
                        
                        if (val != null)
                            row[h] = val.ToString();
                    }
                    else {
                        // FormattedValue gives the text as the grid shows it. The cell's inherited
                        // alignment replaces the column default, so per-cell styles carry over to
                        // the page.
                        row[h] = cells[clm.Index].FormattedValue as string;
                        aligns[h] = Rpt.conv(cells[clm.Index].InheritedStyle.Alignment);
                    }
                }

                // When the row does not fit, i1 is not advanced. The same row is printed first on
                // the next page.
                if (!Rpt.str(lfBegin, widths, aligns, row, ps.valueFont, Color.Black))
                    goto footer;
            }

            // The table's offset from the report's left edge is passed to Rpt.line for the closing
            // rule under the last row.
            float f = lfBegin - Rpt.left;
            Rpt.line(2, ref Rpt.curY, true, f, f);
            // i1 is reset after the last row so that a later job or preview starts from the top.
            i1 = 0;
            return;
        footer:
            e.HasMorePages = true;
        }
        private void smyEndPrint(object sender, PrintEventArgs e) { }        
        #endregion

        #region Attributes
        /// <summary>
        /// Fills a two-column grid from the attribute strings of cdf. A null cdf leaves the grid
        /// empty. Each kept string is cut after its first '.' and split on ':'. The first part
        /// becomes the item. The value is the second part with everything up to and including its
        /// first '|' removed. For example "a.Name:t|abc" gives the item "Name" and the value "abc".
        /// When there is no '|', IndexOf returns -1, so Remove(0, 0) keeps the value whole.
        /// </summary>
        private void show_attributes(myGridView gv, mycdf cdf) {
            gv.Rows.Clear();

            if (cdf == null)
                return;

            for(int i = 0; i < cdf.ssGAttr.Length; i++) {
                string para = cdf.ssGAttr[i];

                int n = para.IndexOf('.');
                // Strings with no '.' are skipped.
                if (n < 0)
                    continue;

                // Attributes containing "zalsanor_" are kept out of the grid.
                if (para.Contains("zalsanor_"))
                    continue;

                para = para.Remove(0, n + 1);			
                string[] sss = para.Split(':');
                string value = sss[1];
                value = value.Remove(0, value.IndexOf('|') + 1);

                DataGridViewCellCollection items = gv.AddNewRow(null, false).Cells;
                items[0].Value = sss[0];
                items[1].Value = value;
            }
        }
        #endregion

        #region Spectrum
        /// <summary>
        /// myws is passed to show_attributes as a mycdf. A null spectrum only clears the grid.
        /// Otherwise its absorbances are rebuilt with the current sensitivity from nudSpecSensor.
        /// </summary>
        private void SelectSpectrum(object current) {
            myws ws = current as myws;
            show_attributes(gvSpecAttrib, ws);

            if(ws != null)
                ws.CreateAbsorbs(false, (int)nudSpecSensor.Value);
        }
        /// <summary>
        /// With no current spectrum there is nothing to rebuild. Otherwise every loaded spectrum is
        /// recomputed with the new sensitivity, not just the current one, and the panel is
        /// repainted once.
        /// </summary>
        private void nudSpecSensor_ValueChanged(object sender, EventArgs e) {
            myws m = cpSpectrum.CurSpec;

            if(m == null)
                return;

            for(int i = 0; i < cpSpectrum.ListCount; i++)
                cpSpectrum.RetWS(i).CreateAbsorbs(false, (int)nudSpecSensor.Value);

            cpSpectrum.Invalidate();
        }
        /// <summary>
        /// Repaints the spectrum panel and refreshes the attribute grid for the current spectrum. A
        /// null current spectrum clears the grid.
        /// </summary>
        public void ShowSpectrum() {
            cpSpectrum.Invalidate();
            show_attributes(gvSpecAttrib, cpSpectrum.CurSpec);
        }


        /// <summary>
        /// Sets up wd like cd in the summary job. i2 is reset as well but is not used by the
        /// spectrum page handler.
        /// </summary>
        private void specBeginPrint(object sender, PrintEventArgs e) {
            ((frameDis)wd).opt = wInfo.option;
            ((frameDis)wd).dskRC.Width = wInfo.printset.prt_ps.graphSize.Width;
            ((frameDis)wd).dskRC.Height = wInfo.printset.prt_ps.graphSize.Height;
            e.Cancel = cpSpectrum.ListCount < 1;
            i1 = i2 = 0;
        }
        private void specPrintPage(object sender, PrintPageEventArgs e) {
            Graphics g = e.Graphics;
            pageset ps = wInfo.printset.prt_ps;

            // The first page alone carries the title, the spectrum heading and the report name of
            // each loaded spectrum.
            if (Rpt.pgnum == 1) {
                Rpt.title(wInfo.printset.prt_specTitle);
                Rpt.str(mycdf.SpecStr);

                for (int h = 0; h < cpSpectrum.ListCount; h++)
                    Rpt.str(((mycdf)cpSpectrum.RetWS(h)).ReportName);

                if (ps.sysInfo) {
                    string left = myTxt.Chrom.SysInfo;
                    string right = Environment.MachineName + " (" + Environment.OSVersion.VersionString + "): " + Environment.UserName;

                    if (!Rpt.str(left, right))
                        goto footer;
                }
            }

            // When prt_specGraph is 0, all spectra are drawn in one overlaid graph that keeps the
            // on-screen current index and legend. The job then ends on this page, because
            // HasMorePages is never set on this path.
            if (wInfo.printset.prt_specGraph == 0)
            {
                wd.ClearItems();
                for (int h = 0; h < cpSpectrum.ListCount; h++) {
                    wd.AppendCDF(cpSpectrum.RetWS(h) as mycdf);
                }
                ((listDis)wd).CurIndex = ((listDis)cpSpectrum.dis).CurIndex;
                ((frameDis)wd).disChain.Append(((frameDis)cpSpectrum.dis).disLg);
                Rpt.graph(true, (frameDis)wd);
                return;
            }


            // Any other setting prints one graph per spectrum, starting from i1. If Rpt.graph
            // returns false, the same spectrum is drawn again on the next page.
            for (; i1 < cpSpectrum.ListCount; i1++) {
                wd.ClearItems();
                wd.AppendCDF(cpSpectrum.RetWS(i1) as mycdf);
                if (!Rpt.graph(false, (frameDis)wd))
                    goto footer;
            }
            i1 = 0;
            return;
        footer:
            e.HasMorePages = true;
        }
        private void specEndPrint(object sender, PrintEventArgs e) { }       
        #endregion

        #region Version
        /// <summary>
        /// Resets the result grid to its natural column order with every column hidden, then shows
        /// only the seven chosen columns. The column layouts of gvResult and gvPerform are saved as
        /// their defaults only after this, so the default columns are exactly these seven. The
        /// summary and SST grids are rebuilt last.
        /// </summary>
        public void RefreshVersion() {
            for (int i = 0; i < gvResult.ColumnCount; i++) {
                DataGridViewColumn clm = gvResult.Columns[i];
                clm.DisplayIndex = i;
                clm.Visible = false;
            }

            crltCmpdName.Visible = crltRetainT.Visible = crltWidth.Visible = crltArea.Visible = 
                crltAreaPer.Visible = crltHeight.Visible = crltCustom0.Visible = true;

            gvResult.DefaultCI = gvResult.RetCurrentCI(true);
            gvPerform.DefaultCI = gvPerform.RetCurrentCI(true);
            SummaryInit(); 
            SstInit();
        }
        #endregion

        #region Language
        /// <summary>
        /// Selects the language by running the same click handler as the matching menu item. A byte
        /// that matches none of the three cases does nothing.
        /// </summary>
        public void ViewLanguageMenu(byte lang)
        {
            switch(lang)
            {
                case (byte)Languages.Chinese:
                    miView_Click(miLgChinese, null);
                    break;
                case (byte)Languages.English:
                    miView_Click(miLgEnglish, null);
                    break;
                case (byte)Languages.Japan:
                    miView_Click(miLgJapan, null);
                    break;
            }
        }
        /// <summary>
        /// Pushes the current myTxt strings into menus, buttons, tab pages, column headers and
        /// dialog titles. Where two controls share one label they are set in one statement.
        /// </summary>
        public void RefreshLanguage() {
            fbChrom.RefreshLanguage();
            dlgGvColumn.RefreshLanguage();

            #region miFile
            miFile.Text = myTxt.Chrom.File;
            btnOverlay.Text = miFiOverlay.Text = myTxt.Chrom.FiOverlay;
            btnChmBrowser.Text = miFiChmBrowser.Text = myTxt.Chrom.FiChmBrowser;
            btnCloseAll.Text = miFiCloseAll.Text = myTxt.Chrom.FiCloseAll;
            btnOpenCDF.Text = miFiOpen.Text = myTxt.Chrom.FiOpen;
            miFiOpenCDF.Text = myTxt.Chrom.Chromatograph + "(*.CDF)";
            miFiOpenDAT.Text = myTxt.Chrom.Chromatograph + "(*.DAT)";
            miFiOpenWS.Text = myTxt.Chrom.Spectrum + "(*.WS)";
            btnSave.Text = miFiSave.Text = myTxt.Chrom.FiSave;
            miFiSaveAs.Text = myTxt.Chrom.FiSaveAs;
            miFiPrintSet.Text = myTxt.Chrom.FiPrintSet;
            miFiExport.Text = myTxt.Chrom.FiExport;
            miExpSignalText.Text = myTxt.Chrom.ExpSignalText;
            miExpFinger.Text = myTxt.Chrom.ExpFinger;
            miExpGraph.Text = myTxt.Chrom.ExpGraph;
            miExpResultPath.Text = myTxt.Chrom.ExpResultPath;
            miExpToResultTxt.Text = myTxt.Chrom.ExpToResultTxt;
            miFiExit.Text = myTxt.Chrom.FiExit;
            #endregion

            #region miView
            miView.Text = myTxt.Chrom.View;
            miVwTopMost.Text = myTxt.Chrom.VwTopMost;
            miVwLanguage.Text = myTxt.Chrom.VwLanguage;
            miVwVersion.Text = myTxt.Chrom.VwVersion;
            miVerGeneral.Text = myTxt.Chrom.VerGeneral;
            miVerTVOC.Text = myTxt.Chrom.VerTVOC;
            btnOption.Text = miVwOption.Text = myTxt.Chrom.VwOption;
            #endregion

            #region miHelp
            miHelp.Text = miHpHelp.Text = myTxt.Chrom.Help;
            #endregion

            #region Toolbar
            btnCalcuStyle.Text = myTxt.Chrom.CalcuStyle;
            btnOpenWS.Text = myTxt.Chrom.OpenSpec;            
            #endregion

            #region Chroms
            miColumnSet.Text = myTxt.Chrom.ColumnSet;
            miDefaultClmSet.Text = myTxt.Chrom.DefaultClmSet;
            tpChroms.Text = myTxt.Chrom.Chroms;
            lbTimeFrom.Text = myTxt.Chrom.TimeFrom;
            lbTimeTo.Text = myTxt.Chrom.TimeTo;
            lbWaveFrom.Text = myTxt.Chrom.WaveFrom;
            lbWaveTo.Text = myTxt.Chrom.WaveTo;
            lbSglFrom.Text = lbSignalFrom.Text = myTxt.Chrom.SignalFrom;
            lbSglTo.Text = lbSignalTo.Text = myTxt.Chrom.SignalTo;
            #endregion

            #region Spectrum
            btnspecBack.Text = btnBack.Text = myTxt.Chrom.Back;
            btnspecNext.Text = btnNext.Text = myTxt.Chrom.Next;
            btnWS.Text = myTxt.Chrom.WS;
            btnND.Text = myTxt.Chrom.ND;
            #endregion

            #region About
            // SetAuxStyle(false) is used here for the label text it returns.
            lbAuxStyle.Text = ((frameDis)cpChroms.dis).SetAuxStyle(false);
            btnChmInfo.Text = myTxt.Chrom.ChmInfo;
            #endregion

            #region Method
            tpMethod.Text = myTxt.Chrom.Method;
            tpItgGlobal.Text = myTxt.Chrom.ItgGlobal;
            tpItgManual.Text = myTxt.Chrom.ItgManual;
            btnManagerSign.Text = myTxt.Chrom.ManagerSign;
            cgblWidth.HeaderText = myTxt.Chrom.PeakWidth;
            cgblSampleAmount.HeaderText = myTxt.Chrom.SampleAmount;
            cgblLockTime.HeaderText = myTxt.Chrom.LockTime;
            cgblAutoWidthT.HeaderText = myTxt.Chrom.AutoWidthT;
            cmulTime1.HeaderText = ctppTimeA.HeaderText = myTxt.Chrom.TimeA;
            cmulTime2.HeaderText = ctppTimeB.HeaderText = myTxt.Chrom.TimeB;
            ctppWidth.HeaderText = myTxt.Chrom.PeakWidth;
            ctppLock.HeaderText = myTxt.Chrom.Lock;
            ctppHold.HeaderText = myTxt.Chrom.Hold;
            ctppTail.HeaderText = myTxt.Chrom.Tail;
            cmulStyle.HeaderText = myTxt.Chrom.mulStyle;
            cmulResult.HeaderText = myTxt.Chrom.mulResult;
            mimulDelete.Text = myTxt.Chrom.mulDelete;
            btnMuAddPosi.Text = myTxt.Chrom.MuAddPosi;
            btnMuAddNeg.Text = myTxt.Chrom.MuAddNeg;
            btnMuDel.Text = myTxt.Chrom.MuDel;
            btnMuSplit.Text = myTxt.Chrom.MuSplit;
            btnMuMoveV.Text = myTxt.Chrom.MuMoveV;
            btnMuSinglePeak.Text = myTxt.Chrom.MuSinglePeak;
            btnMuHoldBase.Text = myTxt.Chrom.MuHoldBase;
            btnMuTgntHead.Text = myTxt.Chrom.MuTgntHead;
            btnMuTgntTail.Text = myTxt.Chrom.MuTgntTail;
            btnMuForwH.Text = myTxt.Chrom.MuForwH;
            btnMuBackH.Text = myTxt.Chrom.MuBackH;
            btnMuNoise.Text = myTxt.Chrom.Noise;
            btnMuDrift.Text = myTxt.Chrom.Drift;
            btnMuGroup.Text = myTxt.Chrom.MuGroup;
            lbGrpName.Text = myTxt.Chrom.GrpName;
            #endregion

            #region ResultSets
            tpResultSets.Text = myTxt.Chrom.ResultSets;
            lbCalibFile.Text = myTxt.Chrom.CalibFile;
            lbCalcu.Text = myTxt.Chrom.Calcu;
            cimName.HeaderText = myTxt.Chrom.cimName;
            cimAmount.HeaderText = myTxt.Chrom.cimAmount;
            gbRltStyle.Text = myTxt.Chrom.RltStyle;
            cbrsHideInternal.Text = myTxt.Chrom.rsHideInternal;
            rbrsDtecPeak.Text = myTxt.Chrom.rsDtecPeak;
            rbrsIdentPeak.Text = myTxt.Chrom.rsIdentPeak;
            rbrsCalibPeak.Text = myTxt.Chrom.rsCalibPeak;
            gbUnidentPeak.Text = myTxt.Chrom.UnidentPeak;
            lbupRespStyle.Text = myTxt.Chrom.upRespStyle;
            lbupFactor.Text = myTxt.Chrom.upFactor;
            cbUseScaleF.Text = myTxt.Chrom.UseScaleF;
            lbsfScaleF.Text = myTxt.Chrom.sfScaleF;
            lbsfUnit.Text = myTxt.Chrom.sfUnit;
            lbpfmClmUT.Text = myTxt.Chrom.pfmClmUT;
            lbpfmClmLength.Text = myTxt.Chrom.pfmClmLength;
            gbpfmClmCalcu.Text = myTxt.Chrom.pfmClmCalcu;
            rbpfmStatistical.Text = myTxt.Chrom.pfmStatistical;
            rbpfmFrom50per.Text = myTxt.Chrom.pfmFrom50per;
            #endregion

            #region MethodFile
            gbCurrent.Text = myTxt.Chrom.CurChmMethod;
            btnMtdDefault.Text = myTxt.Chrom.MtdDefault;
            btnMtdImport.Text = myTxt.Chrom.MtdImport;
            btnMtdExport.Text = myTxt.Chrom.MtdExport;
            btnMtdApply.Text = myTxt.Chrom.MtdApply;
            btnMtdApplyOther.Text = myTxt.Chrom.MtdApplyOther;
            #endregion

            #region Dialog
            ofdChrom.Title = myTxt.Chrom.ofdChromTitle;
            sfdChrom.Title = myTxt.Chrom.sfdChromTitle;
            sfdMtd.Title = ofdMtd.Title = myTxt.Chrom.ofdMtdTitle;
            ofdCal.Title = myTxt.Chrom.ofdCalTitle;
            ofdSpec.Title = myTxt.Chrom.ofdSpecTitle;
            #endregion

            #region Result
            tpResult.Text = myTxt.Chrom.Result;
            cbCombRlt.Text = myTxt.Chrom.CombRlt;
            crltCmpdName.HeaderText = myTxt.Chrom.rltCmpdName;
            crltPeakStyle.HeaderText = myTxt.Chrom.rltPeakStyle;
            crltRetainT.HeaderText = myTxt.Chrom.rltRetainT;
            crltWidth.HeaderText = myTxt.Chrom.PeakWidth;
            crltHalfW.HeaderText = myTxt.Chrom.rltHalfW;          
            crltAreaPer.HeaderText = myTxt.Chrom.rltAreaPer;
            crltHeightPer.HeaderText = myTxt.Chrom.rltHeightPer;
            crltS_N.HeaderText = myTxt.Chrom.rltS_N;
            crltAmount.HeaderText = myTxt.Chrom.rltAmount;
            crltAmountPer.HeaderText = myTxt.Chrom.rltAmountPer;
            #endregion

            #region Performance
            tpPerformance.Text = gbPerformance.Text = myTxt.Chrom.Performance;
            cpfmCmpdName.HeaderText = myTxt.Chrom.pfmCmpdName;
            cpfmRetainT.HeaderText = myTxt.Chrom.pfmRetainT;
            cpfmHalfW.HeaderText = myTxt.Chrom.pfmHalfW;
            cpfmTail.HeaderText = myTxt.Chrom.pfmTail;
            cpfmCapacity.HeaderText = myTxt.Chrom.pfmCapacity;
            cpfmEfficiency.HeaderText = myTxt.Chrom.pfmEfficiency;
            cpfmEffRelative.HeaderText = myTxt.Chrom.pfmEffRelative;
            cpfmHETP.HeaderText = myTxt.Chrom.pfmHETP;
            cpfmResolution.HeaderText = myTxt.Chrom.pfmResolution;
            #endregion

            #region Information
            tpInformation.Text = myTxt.Chrom.Information;
            tpAttribute.Text = myTxt.Chrom.Attribute;
            clmCdfAttrItem.HeaderText = clmSpecAttrItem.HeaderText = myTxt.Chrom.attItem;
            clmCdfAttrValue.HeaderText = clmSpecAttrVlaue.HeaderText = myTxt.Chrom.attValue;
            tpInsConfig.Text = myTxt.Chrom.InsConfig;
            #endregion

            #region Summary
            tpSummary.Text = myTxt.Chrom.Summary;
            mismyComColumnSet.Text = myTxt.Chrom.smyCommon + myTxt.Chrom.ColumnSet;
            mismyRltColumnSet.Text = myTxt.Chrom.smyResult + myTxt.Chrom.ColumnSet;
            mismyDefaultClmSet.Text = myTxt.Chrom.DefaultClmSet;
            mismyCmpdResult.Text = myTxt.Chrom.smyCmpdResult;
            mismyResultCmpd.Text = myTxt.Chrom.smyResultCmpd;
            csmyChmName.HeaderText = myTxt.Chrom.smyChmName;
            csmyInjAmount.HeaderText = myTxt.Chrom.smyInjAmount;
            csmySampleID.HeaderText = myTxt.Chrom.smySampleID;
            #endregion

            #region SST
            tpSST.Text = myTxt.Chrom.SST;
            cscUse.HeaderText = myTxt.Chrom.scUse;
            cscRlt.HeaderText = myTxt.Chrom.scRlt;
            cscCmpdName.HeaderText = myTxt.Chrom.scCmpdName;
            cscRetainT.HeaderText = myTxt.Chrom.scRetainT;
            cstRlt.HeaderText = myTxt.Chrom.stRlt;
            cstChromName.HeaderText = myTxt.Chrom.stChromName;
            mistNew.Text = myTxt.Chrom.stNew;
            mistOpen.Text = myTxt.Chrom.stOpen;
            mistSave.Text = myTxt.Chrom.stSave;
            mistSaveAs.Text = myTxt.Chrom.stSaveAs;
            mistUpdateCmpds.Text = myTxt.Chrom.stUpdateCmpds;
            mistColumnSet.Text = myTxt.Chrom.ColumnSet;
            mistClearRPs.Text = myTxt.Chrom.stClearRPs;
            // The SST grid needs at least six rows. Rows 0, 1, 3 and 5 get fixed labels in the
            // chrom-name column, and rows 2 and 4 are not touched here.
            gvSstCmpd.Rows[0].Cells[cstChromName.Name].Value = myTxt.Chrom.UpperLimit;
            gvSstCmpd.Rows[1].Cells[cstChromName.Name].Value = myTxt.Chrom.LowerLimit;
            gvSstCmpd.Rows[3].Cells[cstChromName.Name].Value = myTxt.Chrom.Average;
            gvSstCmpd.Rows[5].Cells[cstChromName.Name].Value = myTxt.Chrom.ParaResult;
            ofdSST.Title = myTxt.Chrom.ofdSstTitle;
            #endregion

            #region Spectrum
            tpSpectrum.Text = myTxt.Chrom.Spectrum;
            btnCloseAllSpec.Text = myTxt.Chrom.CloseAllSpec;
            lbspecSensor.Text = myTxt.Chrom.Sensitive;
            tpSpecAttrib.Text = myTxt.Chrom.SpecAttrib;
            tpSpecInsConfig.Text = myTxt.Chrom.SpecInsConfig;
            #endregion

            #region Print
            // The preview and print buttons name the selected tab, so the text changes with the
            // tab as well as with the language.
            btnPreview.Text = myTxt.Chrom.Preview + tcMain.SelectedTab.Text;
            btnPrint.Text = myTxt.Chrom.Print + tcMain.SelectedTab.Text;
            tslbExplain.Text = myTxt.Chrom.Express;
            #endregion

            // Selecting the current chromatogram again refreshes the views that depend on it, so
            // they show the new texts.
            SelectChrom(cpChroms.CurCDF);
        }
        #endregion

        #region Area Calculation
        /// <summary>
        /// Recomputes width and performance values for every peak of every loaded chromatogram,
        /// then refreshes the window once after all of them.
        /// </summary>
        private void ApplyPeakCalcu() {
            for (int h = 0; h < cpChroms.ListCount; h++) {
                MyCDF itemCdf = cpChroms.RetCDF(h) as MyCDF;
                for (int p = 0; p < itemCdf.analyse.mpeaks.Count; p++) {
                    Peak item = itemCdf.analyse.mpeaks[p] as Peak;
                    item.WidthAndPerform();
                }
            }
            WinRefresh();
        }
        #endregion

        #region Open Chrom from FileBrowser
        /// <summary>
        /// Builds one file browser entry. When the load fails, " ?" is added to the name and the
        /// other fields keep their defaults. Otherwise the entry gets the path, access right,
        /// analyst, injection time and run length. For example, a length of 30 with unit "min"
        /// gives "30 [min]".
        /// </summary>
        private FileItem tvFileSys_OnRefFileItem(FileInfo fi) {
            FileItem rltTmp = new FileItem(fi.Name);
            MyCDF cdfD = new MyCDF();
            // The listing needs only the attributes and the run length, which keeps browsing many
            // files quick.
            cdfD.only_manual_names = true;
            if (!cdfD.Load(fi.FullName, true)) {
                rltTmp.name += " ?";
            }
            else {
                rltTmp.fullname = fi.FullName;
                rltTmp.openRight = cdfD.OpenRight;
                rltTmp.analyst = cdfD.operator_name;
                rltTmp.injTime = cdfD.injection_date_time_stamp;
                rltTmp.timeLen = cdfD.actual_run_time_length.ToString() + " [" + cdfD.retention_unit + "]";
            }
            return rltTmp;
        }
        /// <summary>
        /// Returns null when the load fails or when a chromatogram with the same full name is
        /// already in cpChroms. The duplicate check is made only after the full load.
        /// </summary>
        private MyCDF open(string file, ApplyMethodFinishHandler onApplyMethodFinish)
        {
            MyCDF cdfD = new MyCDF();
            if (!cdfD.Load(file, false))
                return null;

            // Check opened?
            bool dupOpen = false;
            for (int h = 0; h < cpChroms.ListCount; h++)
                if (cdfD.fullname == cpChroms.RetCDF(h).fullname)
                {
                    dupOpen = true;
                    break;
                }

            // Apply method and create ic image.
            if (!dupOpen)
            {
                // open never adds to cpChroms itself. The callback is passed to ApplyChromMethod,
                // and with a null callback the method is not applied at all.
                if (onApplyMethodFinish != null)
                    cdfD.ApplyChromMethod(onApplyMethodFinish);

                // The IC image is built only when a parser exists and no image is present yet. Its
                // tables are copied from the parser at the same time.
                if (cdfD.IcParser != null && cdfD.IcImage == null)
                {
                    cdfD.IcImage = CreateIC(cdfD.IcParser, cdfD.zalsanor_ic_info, true);
                    cdfD.icTables = cdfD.IcParser.icTables;
                }

                // The changeFile subscribers, if there are any, are told about the file with the
                // value 1, and only for a file that is not a duplicate.
                if (changeFile != null)
                    changeFile(file, 1);
            }
            else
                return null;

            return cdfD;
        }
        /// <summary>
        /// Unless overlay is checked, the list is cleared first, so the file replaces what was
        /// shown. After clearing, the duplicate check finds nothing and the same file can be opened
        /// again. The return value of open is not used.
        /// </summary>
        private void fbChrom_OnDbClickRow(string file) {
            if (!miFiOverlay.Checked)
                cpChroms.ClearItems();

            open(file, cpChroms.AppendCDF);
        }
        #endregion

        #region Button of Print        
        /// <summary>
        /// Builds one text field. There is an optional leading tab, then a sign column ('-' or a
        /// space), then the magnitude padded on the right to w characters, then a trailing space.
        /// For example (true, -1.5f, 5) gives "\t-1.5   ". NaN becomes a blank magnitude, so
        /// (false, NaN, 3) gives five spaces. PadRight never truncates, so a longer number makes
        /// the field wider than w + 2.
        /// </summary>
        private string FixedWidthField(bool tab, float value, int w) {
            string left = tab ? "\t" : "";
            string strval = " ";
            if (!float.IsNaN(value))
                strval = value.ToString();

            // Positive values get a space in place of the minus sign, so positive and negative
            // numbers line up in columns.
            string sign = strval.StartsWith("-") ? "-" : " ";
            if (strval.StartsWith("-"))
                strval = strval.Remove(0, 1);

            if (w > 0)
                strval = strval.PadRight(w, ' ');

            return left + sign + strval + " ";
        }
        #endregion

        #region Misc
        /// <summary>
        /// Keeps the menu check, the toolbar check, the splitter and the browser panel in step with
        /// a single flag.
        /// </summary>
        private void fbChromInit(bool visible) {
            miFiChmBrowser.Checked = btnChmBrowser.Checked = spltChrom.Visible = fbChrom.Visible = visible;
        }                
        #endregion
    }
}
