/*
 * Handles the chromatogram window's integration-method, manual-integration, calibration, summary,
 * system-suitability and spectrum controls. Most edits end by calling btnMethods_Click with
 * btnMtdApply as sender. That branch copies the controls into the shared method through
 * Ref_Method(false, ...) and reapplies it to the current chromatogram; the Default and Import
 * branches finish on the same path. The suitability handlers keep sstCmpds and the selected
 * sstCmpd in step with their two grids: after each change they recalculate and copy used/vr back
 * into the matching list row. Result text export builds a per-day folder under ResultPath from the
 * injection time stamp, and LoadSys/SaveSys keep ResultPath as the first line of sys_file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using prinolio;
using prinolio.cdf;
using prinolio.display;
using prinolio.analysis;
using System.IO;

namespace General.ChromProc {
    public partial class ChromWin : Form {

        public static bool HasSpectrum = true;
        /// <summary>
        /// Identity of the logged-in user. Its name is passed to the open dialogs, and it supplies
        /// the name, role and sign bytes for manager signing.
        /// </summary>
        public static UserSign Loginer = new UserSign();

        /// <summary>
        /// Seeds a new time-program row from row 0 of the global grid. The A and B times always
        /// start at 0. If the global grid has no rows, the numbers fall back to 0 and the flags to
        /// false.
        /// </summary>
        private void gvItgTimePP_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            DataGridViewCellCollection c0 = gvItgGlobal.RowCount == 0 ? null : gvItgGlobal.Rows[0].Cells;
            DataGridViewCellCollection c = gvItgTimePP.Rows[e.RowIndex].Cells;
            c[ctppTimeA.Name].Value = 0.0f;
            c[ctppTimeB.Name].Value = 0.0f;
            c[ctppWidth.Name].Value = c0 == null ? 0.0f : c0[cgblWidth.Name].Value;
            c[ctppSlope.Name].Value = c0 == null ? 0.0f : c0[cgblSlope.Name].Value;
            c[ctppMinHeight.Name].Value = c0 == null ? 0.0f : c0[cgblMinHeight.Name].Value ;
            c[ctppMinArea.Name].Value = c0 == null ? 0.0f : c0[cgblMinArea.Name].Value;
            c[ctppDrift.Name].Value = c0 == null ? 0 : c0[cgblDrift.Name].Value;
            c[ctppShoulder.Name].Value = c0 == null ? false : c0[cgblShoulder.Name].Value;
            c[ctppNegtive.Name].Value = c0 == null ? false : c0[cgblNegtive.Name].Value;
            // Mono opens the editor (EditOnEnter) before this handler runs, still empty: it is closed
            // uncommitted, and opens again on the values set here (or loaded after) when entered.
            gvItgTimePP.CancelEdit();
        }

        /// <summary>
        /// Moving focus onto the Apply button first takes the grid out of edit mode, so the typed
        /// value is already in its cell when Apply reads the grids.
        /// </summary>
        private void gvItgGlobal_OnEnterEndEdit() {
            btnMtdApply.Focus();
            btnMethods_Click(btnMtdApply, null);
        }
        private void gvMethod_UserAddedRemovedRow(object sender, DataGridViewRowEventArgs e) {
            btnMethods_Click(btnMtdApply, null);
        }

        /// <summary>
        /// Makes the manual toolbar act like a radio group. Clicking the checked button unchecks
        /// it. Clicking another button unchecks the one held in lstManualChecked and checks the new
        /// one. Manual mode starts only when the clicked button ends up checked, using the style
        /// stored in its Tag and ExitManual as the callback. The group-name box is hidden on every
        /// click, even when no chromatograms are loaded.
        /// </summary>
        private void tsManual_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            lbGrpName.Visible = tbGrpName.Visible = false;
            if (cpChroms.ListCount == 0) return;
            ToolStripButton tb = e.ClickedItem as ToolStripButton;
            if (tb == null) return ;
            if (tb.Checked == true) tb.Checked = false ;
            else {
                if (lstManualChecked != null) lstManualChecked.Checked = false ;
                lstManualChecked = tb;
                lstManualChecked.Checked = true ;
            }
            if (tb.Checked) cpChroms.BeginManual((ManualStyle)tb.Tag, ExitManual);
        }
        private void gvItgManuls_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            btnMethods_Click(btnMtdApply, null);
        }

        /// <summary>
        /// Completes the ManuCommand parked in tbGrpName.Tag. Only Enter with non-blank trimmed
        /// text does this; blank text leaves the box open and nothing is appended.
        /// </summary>
        private void tbGrpName_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Return) return;
            string s = tbGrpName.Text.Trim();
            if (string.IsNullOrEmpty(s)) return ;
            ManuCommand command = tbGrpName.Tag as ManuCommand;
            command.result = s;
            Append_Manu(command);
            lbGrpName.Visible = tbGrpName.Visible = false;
            btnMethods_Click(btnMtdApply, null);
        }
        /// <summary>
        /// Only the Delete item acts: the selected manual rows are removed, then the method is
        /// reapplied so the removed manual events take effect.
        /// </summary>
        private void cmsManual_Click(object sender, EventArgs e) {
            if (sender == mimulDelete) {
                DataGridViewSelectedRowCollection rows = gvItgManuls.SelectedRows;
                for (int i = 0; i < rows.Count; i++) 
                    gvItgManuls.Rows.Remove(rows[i]);
                gvItgManuls.ClearSelection();
                btnMethods_Click(btnMtdApply, null);
            }
        }

        private void tbCalibFile_MouseMove(object sender, MouseEventArgs e) {
            lbCalibFile2.Visible = true;
        }
        private void tbCalibFile_MouseLeave(object sender, EventArgs e) {
            lbCalibFile2.Visible = false;
        }
        /// <summary>
        /// Picks the calibration file. tbCalibFile.Tag keeps the full path that is later checked
        /// with File.Exists, Text shows the bare name, and lbCalibFile2 shows the folder. In the
        /// TEST_MAIN branch the local dialog opens in the current file's folder, or in the startup
        /// folder when that file does not exist. Cancelling either dialog returns before the ISTD
        /// grid refresh and the reapply.
        /// </summary>
        private void tbCalibFile_Click(object sender, EventArgs e) {
            if (g.TEST_MAIN) {
                string cal_file = tbCalibFile.Tag as string ;
                string dir = File.Exists(cal_file) ? Path.GetDirectoryName(cal_file) : Application.StartupPath;
                ofdCal.InitialDirectory = dir;
                if (ofdCal.ShowDialog() != DialogResult.OK) return;
                ofdCal.InitialDirectory = Path.GetDirectoryName(cal_file = ofdCal.FileName);
                tbCalibFile.Tag = cal_file;
                tbCalibFile.Text = Path.GetFileNameWithoutExtension(cal_file);
                lbCalibFile2.Text = ofdCal.InitialDirectory;
            } else {
                ChromFile[] files = showOpenDialog.Invoke(Loginer.name, 4, lbCalibFile2.Text);
                if (files.Length == 0) return;
                tbCalibFile.Tag = files[0].rFullPath;
                tbCalibFile.Text = g.ExtractName(files[0].lFullPath);
                lbCalibFile2.Text = g.ExtractPath(files[0].lFullPath);
            }
            cbCalcu_SelectedIndexChanged(null, null);
            btnMethods_Click(btnMtdApply, null);
        }
        private void btnClearCalibFile_Click(object sender, EventArgs e) {
            // Setting all three to the empty string also empties the ISTD grid in the next call,
            // because File.Exists fails on an empty path.
            tbCalibFile.Tag = tbCalibFile.Text = lbCalibFile2.Text = "";
            cbCalcu_SelectedIndexChanged(null, null);
            btnMethods_Click(btnMtdApply, null);
        }
        /// <summary>
        /// The internal-standard grid is shown only for calculation index 1. It is then rebuilt
        /// with one row per calibration compound flagged IsOtherISTD. The grid is cleared first, so
        /// a missing or unloadable file leaves it empty.
        /// </summary>
        private void cbCalcu_SelectedIndexChanged(object sender, EventArgs e) {
            bool vi = cbCalcu.SelectedIndex == 1;
            gvIstdManu.Visible = vi;
            if (!vi) return;
            gvIstdManu.Rows.Clear();
            string cal_file = tbCalibFile.Tag as string ;
            if (!File.Exists(cal_file)) return ;
            Calib calib = new Calib();
            if( !g.Load(new ReadB (calib.Read) , cal_file)) return;
            for (int i = 0; i < calib.cmpds.Length; i++) {
                if (calib.cmpds[i].IsOtherISTD) {
                    DataGridViewCellCollection c = gvIstdManu.AddNewRow(null).Cells;
                    c[cimName.Name].Value = calib.cmpds[i].info.name;
                }
            }
        }
        /// <summary>
        /// SelectionChangeCommitted fires only on a user's choice, so the SelectedIndex set by the
        /// Default branch does not reapply through here.
        /// </summary>
        private void cbCalcu_SelectionChangeCommitted(object sender, EventArgs e) {
            btnMethods_Click(btnMtdApply, null);
        }

        private void tbMethod_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) btnMethods_Click(btnMtdApply, null);
        }

        private void cbUseScaleF_CheckedChanged(object sender, EventArgs e) {
            gbUseScaleF.Enabled = cbUseScaleF.Checked;
        }

        /// <summary>
        /// Dispatches on sender. The branches are separate ifs, and several of them end by calling
        /// this method again with btnMtdApply.
        /// </summary>
        private void btnMethods_Click(object sender, EventArgs e) {
            // Default writes fixed global values into row 0. It clears the time program, manual
            // events, calibration file, scale factor and column settings, then applies.
            if (sender == btnMtdDefault) {
                DataGridViewCellCollection c = gvItgGlobal.Rows[0].Cells;
                c[cgblWidth.Name].Value = 5.0f;
                c[cgblSlope.Name].Value = 10.0f;
                c[cgblSampleAmount.Name].Value = 100.0f;
                c[cgblMinHeight.Name].Value = 0.1f;
                c[cgblMinArea.Name].Value = 1000.0f;
                c[cgblLockTime.Name].Value = 0.1f;
                c[cgblAutoWidthT.Name].Value = 0.0f;
                c[cgblDrift.Name].Value = 0.0f;
                c[cgblShoulder.Name].Value = false;
                c[cgblNegtive.Name].Value = false;
                gvItgTimePP.Rows.Clear();
                gvItgManuls.Rows.Clear();
                tbCalibFile.Tag = tbCalibFile.Text = "";
                cbCalcu.SelectedIndex = 0;
                cbrsHideInternal.Checked = false;
                rbrsDtecPeak.Checked = true ;
                cbupRespStyle.SelectedIndex = 0;
                tbupFactor.Text = "0";
                cbUseScaleF.Checked = false;
                tbsfScaleF.Text = tbsfUnit.Text = "";
                tbpfmClmUT.Text = "1";
                tbpfmClmLength.Text = "250";
                btnMethods_Click(btnMtdApply, null);
            }
            // Import loads into the shared method object, pushes it into the controls with
            // Ref_Method(true, ...), then applies. Outside TEST_MAIN, the chosen ChromFile is kept
            // in method.CF so that Export offers it again.
            if (sender == btnMtdImport) {
                if (g.TEST_MAIN) {
                    if (ofdMtd.ShowDialog() != DialogResult.OK) return;
                    ofdMtd.InitialDirectory = Path.GetDirectoryName(ofdMtd.FileName);
                    if (!g.Load(new ReadB(method.Read), ofdMtd.FileName, ofdMtd.Title)) return;
                } else {
                    ChromFile[] files = showOpenDialog.Invoke(Loginer.name, 1, null);
                    if (files.Length == 0) return;
                    if (!g.Load(new ReadB(method.Read), files[0].rFullPath)) return;
                    method.CF = files[0];
                }
                Ref_Method(true, method);
                btnMethods_Click(btnMtdApply, null);
            }
            // Export first collects the controls into the method and saves only if that succeeds.
            // After a successful write, method.CF and the changeFile listener are updated; a
            // cancelled dialog or a failed save leaves both unchanged.
            if (sender == btnMtdExport) {
                if (Ref_Method(false, method)) {
                    ChromFile file = showSaveDialog.Invoke(true, 1, method.CF);
                    if (file == null) return;
                    if (g.Save(new WriteB(method.Write), file.rFullPath)) {
                        method.CF = file;
                        file.HintSaveFinish();
                        if (changeFile != null) changeFile(file.rFullPath, 4);
                    }
                }
            }
            // Apply needs a current chromatogram. The method is copied into that chromatogram's
            // own method through From before it is reapplied, and OnApplyMethodFinish is passed as
            // the finish callback.
            if (sender == btnMtdApply) {
                MyCDF cdf = cpChroms.CurCDF;
                if (cdf == null) return;
                if (!Ref_Method(false, method)) return;
                cdf.method.From(method);
                cdf.ApplyChromMethod(OnApplyMethodFinish);
            }
            // Applies to every loaded chromatogram whose OpenRight is 0, the current one included
            // when its OpenRight is 0. Each one also takes the current chromatogram's manual
            // names. Every CDF returned by RetCDF is disposed by the using block at the end of its
            // pass.
            if (sender == btnMtdApplyOther) {
                MyCDF cdf_cur = cpChroms.CurCDF;
                if (cdf_cur == null) return;
                if (!Ref_Method(false, method)) return;
                for (int i = 0; i < cpChroms.ListCount; i++) {
                    using (MyCDF cdf = cpChroms.RetCDF(i)) {
                        if (cdf.OpenRight == 0) {
                            cdf.method.From(method);
                            cdf.zalsanor_manual_names = cdf_cur.zalsanor_manual_names;
                            cdf.ApplyChromMethod(OnApplyMethodAllFinish);
                        }
                    }
                }
            }
            // Re-signs every existing signature whose name matches the login name, or adds one new
            // signature if none matches. The sign bytes are cloned so that stored signatures do
            // not share the array held by Loginer.
            if (sender == btnManagerSign) {
                MyCDF cdf = cpChroms.CurCDF;
                if (cdf == null) return;
                bool user_reged = false;
                foreach (UserSign item in cdf.UserSigns) {
                    UserSign signer = item;
                    if (signer.name == Loginer.name) {
                        signer.role = Loginer.role;
                        signer.sign = (byte[])Loginer.sign.Clone();
                        signer.date = DateTime.Now;
                        user_reged = true;
                    }
                }
                if (!user_reged) {
                    UserSign signer = new UserSign();
                    signer.name = Loginer.name;
                    signer.role = Loginer.role;
                    signer.sign = (byte[])Loginer.sign.Clone();
                    signer.date = DateTime.Now;
                    cdf.UserSigns.Add(signer);
                }
            }
        }

        private void cbCombRlt_Click(object sender, EventArgs e) {
            WinRefresh();
        }
        /// <summary>
        /// The Capture check limits this to selection changes that come from the mouse on the grid,
        /// not from refreshes that set the selection in code.
        /// </summary>
        private void gvResult_SelectionChanged(object sender, EventArgs e) {
            if (!gvResult.Capture) return ;
            SelectPeak(false);
        }
        /// <summary>
        /// Records the edited name as a manual-name entry keyed by the peak's X value. For example,
        /// X 3.25 named "A" gives "3.25:A", and clearing the name gives "3.25". Nothing is recorded
        /// in the combined-results view or when the row has no Peak tag.
        /// </summary>
        private void gvResult_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (cpChroms.ListCount == 0 || cbCombRlt.Checked) return;
            if (gvResult.CurrentCell == null) return;
            Peak peak = gvResult.Rows[e.RowIndex].Tag as Peak ;
            if (peak == null) return;
            string new_m = peak.pkv.X.ToString();
            string name = gvResult.CurrentCell.Value==null?"":(gvResult.CurrentCell.Value as string).Trim();
            if (!string.IsNullOrEmpty(name)) new_m += ":"+name;
            cpChroms.CurCDF.AddManualName(new_m);
            peak.name = name;
        }

        /// <summary>
        /// Repaints the header cells from index DefaultCI.Length onward so that they redraw at the
        /// new width.
        /// </summary>
        private void gvSummary_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            myGridView gv = sender as myGridView ;
            for (int i = gv.DefaultCI.Length;
                i < gv.ColumnCount; i++)gv.InvalidateCell(gv.Columns[i].HeaderCell);
        }

        /// <summary>
        /// If a column dialog is cancelled, the method returns without refreshing. Default resets
        /// the summary to 5 columns and replaces the result column set with a clone of
        /// dftSmyResults. The compound/result ordering items are kept mutually exclusive.
        /// </summary>
        private void cmsSummary_Click(object sender, EventArgs e) {
            if( sender == mismyComColumnSet)
                if (dlgGvColumn.ShowDialog(gvSummary, true) != DialogResult.OK) return;
            if (sender == mismyRltColumnSet)
                if (dlgGvColumn.ShowDialog(cisSmyResults, gvResult, gvPerform) != DialogResult.OK) return;
            if( sender == mismyDefaultClmSet ) {
                gvSummary.ColumnCount = 5;
                gvSummary.ApplyCI(gvSummary.DefaultCI);
                cisSmyResults = CloneFrom(dftSmyResults);
            }
            if (sender == mismyCmpdResult || sender == mismyResultCmpd) {
                mismyCmpdResult.Checked = mismyResultCmpd.Checked = false;
                (sender as ToolStripMenuItem).Checked = true;
            }
            WinRefresh();
        }



        private void gvSstCmpd_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            int row = e.RowIndex;
            // In the result column, rows 0 to 5 are drawn without a right border.
            if (e.ColumnIndex == cstRlt.Index && 0 <= row && row <= 5)
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;

        }
        /// <summary>
        /// The New and Open branches are separate ifs. After them, any sender other than Save or
        /// Save As falls into the final else, so New and Open also end in WinRefresh.
        /// </summary>
        private void cmsSstCmpds_Click(object sender, EventArgs e) {
            gvSstCmpd.CurrentCell = null;
            if (sender == mistNew) {
                // A new set gets its own clone of the default result columns, so editing them does
                // not change dftSstResults.
                sstCmpds = new SstCmpds();
                sstCmpds.cisSstResults = CloneFrom(dftSstResults);
                this.Text = myTxt.Chrom.SstFile + sstCmpds.file;
            }
            if (sender == mistOpen) {
                if (g.TEST_MAIN) {
                    if (ofdSST.ShowDialog() != DialogResult.OK) return;
                    ofdSST.InitialDirectory = Path.GetDirectoryName(ofdSST.FileName);
                    if (!g.Load(new ReadB(sstCmpds.Read), ofdSST.FileName, ofdSST.Title)) return;
                    sstCmpds.file = ofdSST.FileName;
                } else {
                    ChromFile[] files = showOpenDialog.Invoke(Loginer.name, 2, null);
                    if (files.Length == 0) return;
                    if (!g.Load(new ReadB(sstCmpds.Read), files[0].rFullPath)) return;
                    sstCmpds.CF = files[0];
                    sstCmpds.file = files[0].lFullPath;
                    if (changeFile != null) changeFile(sstCmpds.file, 1);
                }
                this.Text = myTxt.Chrom.SstFile + sstCmpds.file;
            }
            if (sender == mistSave) {
                // Both grids must commit their edits, or nothing is saved. A set that has never
                // been saved (file null) is routed to Save As.
                if (!gvSstCmpds.EndEdit() || !gvSstCmpd.EndEdit()) return;
                if (sstCmpds.file == null) cmsSstCmpds_Click(mistSaveAs, null);
                else {
                    if (g.TEST_MAIN) {
                        g.Save(new WriteB(sstCmpds.Write), sstCmpds.file);
                    } else {
                        ChromFile file = showSaveDialog.Invoke(false, 2, sstCmpds.CF);
                        if (file == null) return;
                        if (g.Save(new WriteB(sstCmpds.Write), file.rFullPath)) {
                            sstCmpds.CF = file;
                            file.HintSaveFinish();
                            if (changeFile != null) changeFile(file.rFullPath, 2);
                        }
                    }
                }
            } else if (sender == mistSaveAs) {
                if (!gvSstCmpds.EndEdit() || !gvSstCmpd.EndEdit()) return;
                ChromFile file = showSaveDialog.Invoke(true, 2, sstCmpds.CF);
                if (file == null) return;
                if (g.Save(new WriteB(sstCmpds.Write), file.rFullPath)) {
                    sstCmpds.CF = file;
                    sstCmpds.file = file.lFullPath;
                    file.HintSaveFinish();
                    if (changeFile != null) changeFile(file.rFullPath, 3);
                }
                this.Text = myTxt.Chrom.SstFile + sstCmpds.file;
            } else {
                // Rebuilds the compound list from scratch. Each named result peak of each loaded
                // chromatogram is added with its name and X as retention time; unnamed peaks are
                // skipped.
                if (sender == mistUpdateCmpds) {
                    Array.Resize(ref sstCmpds.compounds, 0);
                    for (int i = 0; i < cpChroms.ListCount; i++) {
                        MyCDF cdf = cpChroms.RetCDF(i);
                        for (int j = 0; j < cdf.RltPeaks.Length; j++) {
                            Peak peak = cdf.RltPeaks[j];
                            if (string.IsNullOrEmpty(peak.name)) continue;
                            CmpdInfo item = new CmpdInfo();
                            item.name = peak.name;
                            item.pkRT = peak.pkv.X;
                            sstCmpds.AppendCompound(item);
                        }
                    }
                }
                WinRefresh();
            }
        }


        private void cmsSstCmpd_Click(object sender, EventArgs e) {
            if (sender == mistColumnSet)
                if (dlgGvColumn.ShowDialog(sstCmpds.cisSstResults, gvResult, gvPerform) != DialogResult.OK) return;
            // Empties the selected compound's result limits and resets result to 0. It does
            // nothing when no compound is selected.
            if (sender == mistClearRPs) {
                if (sstCmpd == null) return;
                Array.Resize(ref sstCmpd.results, 0);
                sstCmpd.result = 0;
            }
            WinRefresh();
        }
        /// <summary>
        /// Runs only on a mouse-driven selection. Releasing capture afterwards stops later
        /// code-driven selection changes from re-entering here.
        /// </summary>
        private void gvSstCmpds_SelectionChanged(object sender, EventArgs e) {
            if (!gvSstCmpds.Capture) return;
            ShowSstCmpd();
            gvSstCmpds.Capture = false;
        }
        /// <summary>
        /// Runs only for the Use column on a data row with a compound selected. EndEdit commits the
        /// check box so that CurrentCell.Value holds the new state. The compound is then
        /// recalculated and its vr copied into each list row tagged with it.
        /// </summary>
        private void gvSstCmpds_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            if (sstCmpd == null || e.RowIndex < 0 || e.ColumnIndex != cscUse.Index) return ;
            gvSstCmpds.EndEdit();
            sstCmpd.used = (bool)gvSstCmpds.CurrentCell.Value;
            sstCmpd.Calculate(sstCmpds.cisSstResults, cpChroms);
            ShowSstCmpd();
            for (int i = 0; i < gvSstCmpds.RowCount; i++) {
                if (gvSstCmpds.Rows[i].Tag == sstCmpd) {
                    DataGridViewCellCollection c = gvSstCmpds.Rows[i].Cells;
                    c[cscRlt.Name].Value = sstCmpd.vr;
                }
            }
        }
        /// <summary>
        /// The column name identifies the result. Rows 0, 1 and 2 hold the upper limit, lower limit
        /// and RSD% limit, and any non-float cell becomes NaN. A valid new result is appended and
        /// an existing one that becomes invalid is removed; a new invalid one is never stored.
        /// </summary>
        private void gvSstCmpd_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (sstCmpd == null) return;
            string name = gvSstCmpd.Columns[e.ColumnIndex].Name;
            SstResult result = sstCmpd.RetResult(name);
            bool em = true;
            if (result == null) {
                result = new SstResult();
                result.name = name;
                em = false;
            }
            object o1 = gvSstCmpd.Rows[0].Cells[e.ColumnIndex].Value;
            object o2 = gvSstCmpd.Rows[1].Cells[e.ColumnIndex].Value;
            object o3 = gvSstCmpd.Rows[2].Cells[e.ColumnIndex].Value;
            if (o1 is float) result.upperL = (float)o1; else result.upperL = float.NaN;
            if (o2 is float) result.lowerL = (float)o2; else result.lowerL = float.NaN;
            if (o3 is float) result.rsdperL = (float)o3; else result.rsdperL = float.NaN;
            if (result.IsValid && !em) g.Append(ref sstCmpd.results, result);
            if (!result.IsValid && em) g.Remove(ref sstCmpd.results, result);
            sstCmpd.Calculate(sstCmpds.cisSstResults, cpChroms);
            ShowSstCmpd();
            for (int i = 0; i < gvSstCmpds.RowCount; i++) {
                if (gvSstCmpds.Rows[i].Tag == sstCmpd) {
                    DataGridViewCellCollection c = gvSstCmpds.Rows[i].Cells;
                    c[cscUse.Name].Value = sstCmpd.used;
                    c[cscRlt.Name].Value = sstCmpd.vr;
                }
            }
        }

        private void tbSpecFromTo_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                tbSpecFromTo_DoubleClick(null, null);
        }
        /// <summary>
        /// All four boxes are parsed before anything is appended. One bad number shows the
        /// exception message and leaves the zoom chain unchanged.
        /// </summary>
        private void tbSpecFromTo_DoubleClick(object sender, EventArgs e) {
            DisLg dis = new DisLg() ;
            try {
                dis.xFrom = float.Parse(tbWaveFrom.Text);
                dis.xTo = float.Parse(tbWaveTo.Text);
                dis.yFrom = float.Parse(tbSglFrom.Text);
                dis.yTo = float.Parse(tbSglTo.Text);
                cpSpectrum.dis.disChain.Append(dis);
                WinRefresh();
            }catch(Exception err) {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Steps through the zoom history chain and re-enables the arrows from HasPrev/HasNext. At
        /// either end the step is ignored.
        /// </summary>
        private void btnSpecBackNext_Click(object sender, EventArgs e) {
            DisChain chain = cpSpectrum.dis.disChain ;
            if (sender == btnspecBack) {
                if (!chain.HasPrev) return;
                chain.No = chain.No - 1;
                btnspecBack.Enabled = chain.HasPrev;
                btnspecNext.Enabled = chain.HasNext;
            } else if (sender == btnspecNext)  {
                if (!chain.HasNext) return;
                chain.No = chain.No + 1;
                btnspecBack.Enabled = chain.HasPrev;
                btnspecNext.Enabled = chain.HasNext;
            }
            cpSpectrum.Invalidate();
        }
        /// <summary>
        /// A click on the spectrum can change the zoom chain, so the arrow states are read again.
        /// </summary>
        private void cpSpectrum_Click(object sender, EventArgs e) {
            DisChain chain = cpSpectrum.dis.disChain;
            btnspecBack.Enabled = chain.HasPrev;
            btnspecNext.Enabled = chain.HasNext;
        }
        private void btnSpec_Click(object sender, EventArgs e) {
            if (sender == btnCloseAllSpec) {
                cpSpectrum.ClearItems();
                WinRefresh();
            }
        }

        /// <summary>
        /// The header text is cut at its first line break for the message; a header "W\nunit" is
        /// shown as "W". Only width, slope, minimum height and minimum area are range-checked.
        /// </summary>
        private void gvItgGlobal_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            object value = gvItgGlobal.CurrentCell.EditedFormattedValue;
            string col_name = gvItgGlobal.Columns[e.ColumnIndex].HeaderText;
            int lidx = col_name.IndexOf('\n');
            if (lidx >= 0) col_name = col_name.Substring(0, lidx);
            if (e.ColumnIndex == cgblWidth.Index) 
                e.Cancel = cancel(value, 0, 200, col_name);
            if (e.ColumnIndex == cgblSlope.Index)
                e.Cancel = cancel(value, 0, 1000, col_name);
            if (e.ColumnIndex == cgblMinHeight.Index) 
                e.Cancel = cancel(value, 0, 10000, col_name);
            if (e.ColumnIndex == cgblMinArea.Index)
                e.Cancel = cancel(value, 0, 1000000, col_name);
        }
        /// <summary>
        /// Rejects text that is not a float or lies outside the inclusive range [min, max]. It also
        /// cancels the edit and shows the allowed range. For example, a slope of 1500 exceeds 1000
        /// and is rejected, while 1000 is accepted.
        /// </summary>
        bool cancel(object v, float min, float max, string content) {
            float f;
            if (!float.TryParse(v as string, out f) || f < min || max < f) {
                gvItgGlobal.CancelEdit ();
                MessageBox.Show(content +"范围:["+min+" - "+max+"]", "全局参数");
                return true;
            } else return false;
        }
        private void btnAppendR_Click(object sender, EventArgs e) {
            // Adding a row raises RowsAdded, which fills the row with the global defaults.
            gvItgTimePP.Rows.Add();
        }
        private void btnDeleteR_Click(object sender, EventArgs e) {
            // The selection is copied into an array first because removing rows changes
            // SelectedRows while it is being walked.
            DataGridViewRow[] rows = new DataGridViewRow[gvItgTimePP.SelectedRows.Count];
            for (int i = 0; i < rows.Length; i++) rows[i] = gvItgTimePP.SelectedRows[i];
            for (int i = 0; i < rows.Length; i++) gvItgTimePP.Rows.Remove(rows[i]);
        }

        public void ToResultTxt(MyCDF cdf) { ToResultTxt(cdf, false); }
        /// <summary>
        /// Nothing is written when the chromatogram has no ChromFile. The folder is ResultPath plus
        /// a yyyy-MM-dd style name cut from the first 8 characters of the time stamp ("12345678..."
        /// gives "1234-56-78"). The file takes the chromatogram's name with a .TXT extension and is
        /// created along with its folder if needed.
        /// </summary>
        private void ToResultTxt(MyCDF cdf, bool over_write) {
            if (cdf == null || cdf.CF == null) return;
            string time = cdf.injection_date_time_stamp;
            string dir = time.Substring(0, 4);
            dir += "-" + time.Substring(4, 2);
            dir += "-" + time.Substring(6, 2);
            string path = Path.Combine(ResultPath, dir);
            string name = Path.GetFileNameWithoutExtension(cdf.CF.lFullPath);
            string file = Path.Combine(path, name + ".TXT");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            ToResultTxt(cdf, file);
        }
        /// <summary>
        /// Overwrites the file with the sample id, the first 14 characters of the time stamp, the
        /// peak count, and one "n.name: amount" line per result peak. The numbers use the same
        /// format as the amount column.
        /// </summary>
        private void ToResultTxt(MyCDF cdf, string file) {
            if (cdf == null) return;
            string numGridL = crltAmount.DefaultCellStyle.Format;
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.Default)) {
                sw.WriteLine("瓶号: " + cdf.sample_id_comments);
                sw.WriteLine("时间: " + cdf.injection_date_time_stamp.Substring(0, 14));
                sw.WriteLine("组分数: " + cdf.RltPeaks.Length);
                for (int i = 0; i < cdf.RltPeaks.Length; i++) {
                    Peak peak = cdf.RltPeaks[i];
                    string v = (i + 1) + "." + peak.name + ": ";
                    v += peak.amount.ToString(numGridL);
                    sw.WriteLine(v);
                }
            }
        }

        /// <summary>
        /// sys_file holds only ResultPath on its first line. The result-text save dialog's start
        /// folder is kept in sync with it.
        /// </summary>
        private void SaveSys() {
            using (StreamWriter sw = new StreamWriter(sys_file, false, Encoding.Default)) {
                sw.WriteLine(ResultPath);
            }
            sfdResultTxt.InitialDirectory = ResultPath;
        }
        private void LoadSys() {
            // If the file is missing, the current ResultPath and the dialog folder are left as
            // they are.
            if (!File.Exists(sys_file)) return;
            using (StreamReader sw = new StreamReader(sys_file, Encoding.Default)) {
                ResultPath = sw.ReadLine();
            }
            sfdResultTxt.InitialDirectory = ResultPath;
        }
    }
}
