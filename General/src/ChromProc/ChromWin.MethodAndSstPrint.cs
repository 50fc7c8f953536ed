/*
 * Copies a chromatography method's settings between this form's controls and a ChromMethod object,
 * in either direction, and prints a per-compound suitability report. With read set to true,
 * Ref_Method fills the integration grids and the calibration, response and column-performance
 * controls from the method; with read set to false, it commits grid edits and writes the controls
 * back. Printing is driven by PrintDocument events. sstBeginPrint builds the print-only grid gvsst
 * and resets the counters i1, i2 and i3. sstPrintPage then walks compounds, sections and rows,
 * ending the page whenever an Rpt call returns false and resuming from those counters on the next
 * call.
 */
using System;
using System.Windows.Forms;
using prinolio;
using prinolio.analysis;
using System.Drawing.Printing;
using prinolio.print;
using static prinolio.g;
using System.Drawing;

namespace General.ChromProc {
    /// <summary>
    /// 处理 GC/HPLC 的信息主窗体类
    /// </summary>
    public partial class ChromWin : Form {

        /// <summary>
        /// Returns false only when one of the three integration grids refuses to cancel or commit
        /// its pending edit, and in that case nothing is copied in either direction.
        /// </summary>
        private bool Ref_Method(bool read, ChromMethod method)
        {
            Integral ig = method.integral;
            // Both directions use row 0 of gvItgGlobal as the single row of global integration
            // parameters.
            DataGridViewCellCollection gc = gvItgGlobal.Rows[0].Cells;
            int ic;
            if (read)
            {
                // Pending edits are discarded before values are loaded. If any grid refuses, the
                // method returns before any control is changed.
                if (false == gvItgGlobal.CancelEdit() ||
                    false == gvItgTimePP.CancelEdit() ||
                    false == gvItgManuls.CancelEdit()) return false;
                gc[cgblWidth.Name].Value = ig.WidthT;
                gc[cgblSlope.Name].Value = ig.Slope;
                gc[cgblSampleAmount.Name].Value = ig.SampleAmount;
                gc[cgblMinHeight.Name].Value = ig.MinHeight;
                gc[cgblMinArea.Name].Value = ig.MinArea;
                gc[cgblLockTime.Name].Value = ig.LockTime;
                gc[cgblAutoWidthT.Name].Value = ig.AutoWidthT;
                // Drift is boxed as a float so that the save branch's (float) unboxing of this
                // cell succeeds.
                gc[cgblDrift.Name].Value = (float)ig.Drift;
                gc[cgblShoulder.Name].Value = ig.Shoulder;
                gc[cgblNegtive.Name].Value = ig.DtcNegtive;

                gvItgGlobal.ClearSelection();
                gvItgTimePP.Rows.Clear();
                // Adds one grid row per timed parameter, with a 1-based header: the third entry,
                // ic = 2, gets header "3".
                for (ic = 0; ic < ig.pps.Length; ic++)
                {
                    ProgPara pp = ig.pps[ic];
                    int ir = gvItgTimePP.Rows.Add();
                    DataGridViewCellCollection pc = gvItgTimePP.Rows[ir].Cells;
                    gvItgTimePP.Rows[ir].HeaderCell.Value = (ir + 1).ToString();
                    pc[ctppTimeA.Name].Value = pp.TimeA;
                    pc[ctppTimeB.Name].Value = pp.TimeB;
                    pc[ctppWidth.Name].Value = pp.WidthT;
                    pc[ctppSlope.Name].Value = pp.Slope;
                    pc[ctppDrift.Name].Value = pp.Drift;
                    pc[ctppMinHeight.Name].Value = pp.MinHeight;
                    pc[ctppMinArea.Name].Value = pp.MinArea;
                    pc[ctppShoulder.Name].Value = pp.Shoulder;
                    pc[ctppNegtive.Name].Value = pp.DtcNegtive;
                    pc[ctppLock.Name].Value = pp.Lock;
                    pc[ctppTail.Name].Value = pp.Tail;
                    pc[ctppHold.Name].Value = pp.Hold;
                }
                gvItgTimePP.ClearSelection();

                gvItgManuls.Rows.Clear();
                // Append_Manu also stores each command's style enum in the style cell's Tag, which
                // the save branch reads back.
                for (ic = 0; ic < ig.mcs.Length; ic++) Append_Manu(ig.mcs[ic]);
                gvItgManuls.ClearSelection();
                gvItgGlobal.CurrentCell = gvItgTimePP.CurrentCell = gvItgManuls.CurrentCell = null;

                tbCalibFile.Tag = method.calibFile0;
                tbCalibFile.Text = method.calibName;
                lbCalibFile2.Text = method.calibPath;
                // Setting SelectedIndex to the value it already holds raises no
                // SelectedIndexChanged event, so the handler is called directly to refresh the
                // controls that depend on it.
                cbCalcu.SelectedIndex = (int)method.caliStyle;
                cbCalcu_SelectedIndexChanged(null, null);

                // manuAmounts holds semicolon-separated name:amount pairs, such as "A:1.5;B:2;".
                // Empty items, items without a colon and items that start with a colon are
                // skipped. Each amount is written into every gvIstdManu row whose name matches
                // exactly, and names with no matching row are ignored.
                string[] sr, sr1 = method.manuAmounts.Split(';');
                for (ic = 0; ic < sr1.Length; ic++)
                {
                    if (string.IsNullOrEmpty(sr1[ic]) || sr1[ic].IndexOf(':') <= 0) continue;
                    sr = sr1[ic].Split(':');
                    if (sr.Length != 2) continue;
                    for (int ix = 0; ix < gvIstdManu.RowCount; ix++)
                    {
                        DataGridViewCellCollection dgc = gvIstdManu.Rows[ix].Cells;
                        if ((string)dgc[cimName.Name].Value == sr[0]) dgc[cimAmount.Name].Value = float.Parse(sr[1]);
                    }
                }
                
                cbrsHideInternal.Checked = method.rsHideInternal;
                // rsShowPeak values 0, 1 and 2 select the matching radio button; any other value
                // leaves all three unchecked.
                rbrsDtecPeak.Checked = method.rsShowPeak == 0;
                rbrsIdentPeak.Checked = method.rsShowPeak == 1;
                rbrsCalibPeak.Checked = method.rsShowPeak == 2;
                cbupRespStyle.SelectedIndex = (int)method.upRespStyle;
                tbupFactor.Text = method.upFactor.ToString();
                // The assignment both sets the checkbox and tests it. When the scale factor is
                // off, both text boxes are blanked.
                if (cbUseScaleF.Checked = method.useScaleF)
                {
                    tbsfScaleF.Text = method.sfScaleF.ToString();
                    tbsfUnit.Text = method.sfUnit;
                }
                else tbsfScaleF.Text = tbsfUnit.Text = "";

                tbpfmClmUT.Text = method.pfmClmUT.ToString();
                tbpfmClmLength.Text = method.pfmClmLength.ToString();
            }
            else
            {
                // Commits pending edits first so the cell values read below include what the user
                // just typed; if a grid rejects its edit, nothing is saved.
                if (false == gvItgGlobal.EndEdit() ||
                    false == gvItgTimePP.EndEdit() ||
                    false == gvItgManuls.EndEdit()) return false;
                // Any exception raised while clearing the current cells is ignored, and the save
                // carries on.
                try
                {
                    gvItgGlobal.CurrentCell = gvItgTimePP.CurrentCell = gvItgManuls.CurrentCell = null;
                }
                catch { }

                // These unboxing casts need each global cell to hold a boxed float or bool of
                // exactly that type, as the load branch writes them.
                ig.WidthT = (float)gc[cgblWidth.Name].Value;
                ig.Slope = (float)gc[cgblSlope.Name].Value;
                ig.SampleAmount = (float)gc[cgblSampleAmount.Name].Value;
                ig.MinHeight = (float)gc[cgblMinHeight.Name].Value;
                ig.MinArea = (float)gc[cgblMinArea.Name].Value;
                ig.LockTime = (float)gc[cgblLockTime.Name].Value;
                ig.AutoWidthT = (float)gc[cgblAutoWidthT.Name].Value;
                ig.Drift = (float)gc[cgblDrift.Name].Value;
                ig.Shoulder = (bool)gc[cgblShoulder.Name].Value;
                ig.DtcNegtive = (bool)gc[cgblNegtive.Name].Value;
                // The timed-parameter array is rebuilt from scratch, emptied and then refilled in
                // grid order.
                Array.Resize(ref ig.pps, 0);
                for (ic = 0; ic < gvItgTimePP.RowCount; ic++)
                {
                    ProgPara pp = new ProgPara();
                    DataGridViewRow dgr = gvItgTimePP.Rows[ic];
                    DataGridViewCellCollection pc = dgr.Cells;
                    DataGridViewCellStyle dcs = dgr.DefaultCellStyle;
                    // Each row is first reset to black. A row whose cells fail to convert turns
                    // red and is left out of pps, while the valid rows are still saved, so the red
                    // rows show which entries were dropped.
                    dcs.ForeColor = dcs.SelectionForeColor = Color.Black;
                    try
                    {                            
                        pp.TimeA = (float)pc[ctppTimeA.Name].Value;
                        pp.TimeB = (float)pc[ctppTimeB.Name].Value;
                        pp.WidthT = (float)pc[ctppWidth.Name].Value;
                        pp.Slope = (float)pc[ctppSlope.Name].Value;
                        pp.Drift = (float)pc[ctppDrift.Name].Value;
                        pp.MinHeight = (float)pc[ctppMinHeight.Name].Value;
                        pp.MinArea = (float)pc[ctppMinArea.Name].Value;
                        pp.Shoulder = (bool)pc[ctppShoulder.Name].Value;
                        pp.DtcNegtive = (bool)pc[ctppNegtive.Name].Value;
                        // Lock, Tail and Hold treat an empty cell as false, while the other
                        // columns must hold values for the row to be kept.
                        object ot = pc[ctppLock.Name].Value;
                        pp.Lock = ot != null && (bool)ot;
                        ot = pc[ctppTail.Name].Value;
                        pp.Tail = ot != null && (bool)ot;
                        ot = pc[ctppHold.Name].Value;
                        pp.Hold = ot != null && (bool)ot;
                    }
                    catch
                    {
                        dcs.ForeColor = dcs.SelectionForeColor = Color.Red;
                        continue;
                    }
                    g.Append(ref ig.pps, pp);
                }

                // Manual commands are rebuilt the same way, but a row that fails to convert is
                // skipped without any colour mark.
                Array.Resize(ref ig.mcs, 0);
                for(ic = 0; ic < gvItgManuls.RowCount; ic++)
                {
                    try
                    {
                        DataGridViewCellCollection dgc = gvItgManuls.Rows[ic].Cells;
                        ManualStyle ms = (ManualStyle)dgc[cmulStyle.Name].Tag;
                        float tb1 = (float)dgc[cmulTime1.Name].Value;
                        object vp = dgc[cmulTime2.Name].Value;
                        // An empty second time becomes NaN, which Append_Manu turns back into an
                        // empty cell on the next load.
                        float tb2 = vp == null ? float.NaN : (float)vp;
                        ManuCommand mc = new ManuCommand(ms, tb1, tb2);
                        mc.result = (string)dgc[cmulResult.Name].Value;
                        g.Append(ref ig.mcs, mc);
                    }
                    catch { }
                }

                method.calibFile0 = tbCalibFile.Tag as string;
                method.calibName = tbCalibFile.Text;
                method.calibPath = lbCalibFile2.Text;
                method.caliStyle = (CaliStyle)cbCalcu.SelectedIndex;
                // Rebuilds manuAmounts in the format parsed by the load branch, leaving out rows
                // with no amount or an amount of 0 or less. For example, rows A = 1.5 and B = 0
                // give "A:1.5;".
                string os = "";
                for(int ix = 0; ix < gvIstdManu.RowCount; ix++)
                {
                    DataGridViewCellCollection dgc = gvIstdManu.Rows[ix].Cells;
                    string so = (string)dgc[cimName.Name].Value;
                    object vp = dgc[cimAmount.Name].Value;
                    if (vp == null || (float)vp <= 0) continue;
                    os += so + ":" + vp + ";";
                }
                method.manuAmounts = os;

                method.rsHideInternal = cbrsHideInternal.Checked;                
                // Neither of the first two buttons being checked stores 2.
                method.rsShowPeak = rbrsDtecPeak.Checked ? 0 : rbrsIdentPeak.Checked ? 1 : 2;
                method.upRespStyle = (RespStyle)cbupRespStyle.SelectedIndex;
                // Numeric text boxes use TryParse. Blank or unparsable text keeps the method's
                // previous value instead of failing the save, and the scale factor is parsed even
                // when cbUseScaleF is unchecked.
                float fr; if (float.TryParse(tbupFactor.Text.Trim(), out fr)) method.upFactor = fr;
                method.useScaleF = cbUseScaleF.Checked;
                if (float.TryParse(tbsfScaleF.Text.Trim(), out fr)) method.sfScaleF = fr;
                method.sfUnit = tbsfUnit.Text;

                if (float.TryParse(tbpfmClmUT.Text.Trim(), out fr)) method.pfmClmUT = fr;
                int ie;if (int.TryParse(tbpfmClmLength.Text.Trim(), out ie)) method.pfmClmLength = ie;
            }
            return true;
        }

        /// <summary>
        /// Shows the style's display text from the tsManual1 items, keeps the enum itself in the
        /// cell's Tag for saving, and shows a NaN second time as an empty cell.
        /// </summary>
        private void Append_Manu(ManuCommand command)
        {
            int id = gvItgManuls.Rows.Add();
            DataGridViewCellCollection dgc = gvItgManuls.Rows[id].Cells;
            dgc[cmulStyle.Name].Value = ManualStyleText(tsManual1.Items, command.style);
            dgc[cmulStyle.Name].Tag = command.style;
            dgc[cmulTime1.Name].Value = command.time1;
            if (float.IsNaN(command.time2)) dgc[cmulTime2.Name].Value = null; else dgc[cmulTime2.Name].Value = command.time2;
            dgc[cmulResult.Name].Value = command.result;
        }

        #region Printing Header
        /// <summary>
        /// Builds gvsst as a print copy. It clones every column of gvSstCmpd, copies the name cell
        /// of the first six rows with blank headers, and adds one read-only row per loaded
        /// chromatogram numbered from 1, so three chromatograms give nine rows.
        /// </summary>
        private void sstBeginPrint(object sender, PrintEventArgs e)
        {
            gvsst.RowHeadersWidth = gvSstCmpd.RowHeadersWidth;
            gvsst.Columns.Clear();
            for (int ix = 0; ix < gvSstCmpd.ColumnCount; ix++) gvsst.Columns.Add((DataGridViewColumn)gvSstCmpd.Columns[ix].Clone());
            gvsst.RowCount = 6 + cpChroms.ListCount;
            for(int ix = 0; ix < 6; ix++)
            {
                gvsst.Rows[ix].HeaderCell.Value = "";
                gvsst.Rows[ix].Cells[cstChromName.Name].Value = gvSstCmpd.Rows[ix].Cells[cstChromName.Name].Value;
            }
            MyCDF cdf; DataGridViewRow dgr; DataGridViewCell dgc;
            for (int ix = 0; ix < cpChroms.ListCount; ix++)
            {
                cdf = cpChroms.RetCDF(ix);
                dgr = gvsst.Rows[6 + ix];
                dgc = dgr.Cells[cstChromName.Name];
                dgr.ReadOnly = true;
                dgr.HeaderCell.Value = (ix + 1).ToString();
                dgc.Value = cdf.name;
                dgc.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            // Printing is cancelled when there are no compounds. The counters start at zero so the
            // first page begins with the first compound.
            e.Cancel = sstCmpds.compounds.Length == 0;
            i3 = i2 = i1 = 0;
        }
        #endregion

        /// <summary>
        /// Runs once per page. i1 indexes the compound, i2 the section (0 for the heading, 1 for
        /// the table) and i3 the table row, so a page that fills up mid-table resumes at the same
        /// row on the next call.
        /// </summary>
        private void sstPrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            pageset ps = wInfo.printset.prt_ps;
            // The report header is printed only on page 1, and only the system-information line is
            // checked for fit.
            if (Rpt.pgnum == 1)
            {//首页
                Rpt.title(wInfo.printset.prt_sstTitle);
                Rpt.str(prinolio.cdf.mycdf.ChromStr);
                for (int ix = 0; ix < cpChroms.ListCount; ix++) Rpt.str(cpChroms.RetCDF(ix).ReportName);
                if (ps.sysInfo)
                {
                    string ss = myTxt.Chrom.SysInfo;
                    // Produces text such as machine name, then the OS version in parentheses, then
                    // a colon and the user name.
                    string sv=System.Environment.MachineName+" ("+System.Environment.OSVersion.VersionString+"): "+System.Environment.UserName;
                    if (false == Rpt.str(ss, sv)) { e.HasMorePages = true; return; }
                }
            }

            for (; i1 < sstCmpds.compounds.Length; i1++)
            {
                SstCmpd sst = sstCmpds.compounds[i1];
                // Runs again for the same compound whenever printing resumes partway through it.
                ShowSstCmpd(sst,gvsst);
                // i2 runs from 0 to 3, but only cases 0 and 1 print anything.
                for(;i2<4;i2++)
                {
                    switch (i2)
                    {
                        case 0://组分
                            // The closing bracket is part of the number format, so a retention
                            // time of 2.5 prints as "[2.500min]". The right-hand text is sst.vr
                            // only when sst.used is set.
                            string s1=myTxt.Chrom.Compound; string vs = s1; s1 = vs + ": " + sst.name + " [" + sst.retainT.ToString("0.000min]");
                            string s2 = sst.used ? (string)sst.vr : "";
                            if (false == Rpt.str(s1, s2)) { e.HasMorePages = true; return; }
                            break;
                        case 1://指标表格                        
                            for (; i3 < gvsst.RowCount; i3++)
                            {
                                // The column header is printed before row 0 and again whenever the
                                // cursor sits within 5 units of the top margin, which marks the
                                // start of a new page. It also supplies lfBegin, prt_cis, widths
                                // and aligns for the rows that follow.
                                if (i3 == 0 || Rpt.curY <= e.MarginBounds.Top + 2 + 3)
                                {//页面上边界  或 每一页的第一行
                                    if (false == Rpt.gvHeader_smy(gvSstCmpd, out lfBegin, out prt_cis)) { e.HasMorePages = true; return; }
                                    Rpt.conv(prt_cis, out widths, out aligns);//要求指向 gvSstCmpd 以提高速度
                                }
                                DataGridViewRow dgr = gvsst.Rows[i3];
                                DataGridViewCellCollection dgc = dgr.Cells;
                                string[] srs = new string[prt_cis.Length];
                                Color[] dfcs = new Color[prt_cis.Length];
                                for (int ix = 0; ix < srs.Length; ix++)
                                {
                                    DataGridViewColumn dgx = prt_cis[ix].clm;
                                    // A column entry of null stands for the row-header column,
                                    // which prints the row number in black.
                                    if (dgx == null)
                                    {
                                        object ob=dgr.HeaderCell.Value;
                                        if (ob != null) srs[ix] = ob.ToString();
                                        dfcs[ix] = Color.Black;
                                    }
                                    else
                                    {
                                        srs[ix] = (string)dgc[dgx.Index].FormattedValue;
                                        // Each cell's inherited alignment and colour replace the
                                        // header defaults, so styles set on gvsst, such as
                                        // MiddleLeft for chromatogram names, carry into the print.
                                        aligns[ix] = Rpt.conv(dgc[dgx.Index].InheritedStyle.Alignment);
                                        dfcs[ix] = dgc[dgx.Index].InheritedStyle.ForeColor;
                                    }
                                }
                                if (false == Rpt.str(lfBegin, widths, aligns, srs, dfcs, ps.valueFont)) { e.HasMorePages = true; return; }
                            }
                            // After the last row a closing line is drawn, and i3 returns to 0 so
                            // the next compound's table starts again with its header.
                            float lfEnd = lfBegin - Rpt.left;
                            Rpt.line(2,ref Rpt.curY,true,lfEnd,lfEnd);
                            i3 = 0;
                            break;
                    }
                }
                i2 = 0;
            }
            // Reaching this point means every compound was printed. The counter is reset, and
            // HasMorePages stays false, which ends the job.
            i1 = 0;
        }
        private void sstEndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// CaliStyle.ISTD gets its own label, and every other value falls back to the ESTD label.
        /// </summary>
        public static string CaliStyleStr(CaliStyle cs)
        {
            switch (cs)
            {
                case CaliStyle.ISTD: return myTxt.Prinolio.ISTD;
                default: return myTxt.Prinolio.ESTD;
            }
        }
        /// <summary>
        /// Height, LnArea and SqrtArea get their own labels, with the last two prefixed "Ln" and
        /// "√". Any other value, including plain area, gets the area label.
        /// </summary>
        public static string RespStyleStr(RespStyle rs)
        {
            switch (rs)
            {
                case RespStyle.Height: return myTxt.Prinolio.pkHeight;
                case RespStyle.LnArea: return "Ln" + myTxt.Prinolio.pkArea;
                case RespStyle.SqrtArea: return "√" + myTxt.Prinolio.pkArea;
                default: return myTxt.Prinolio.pkArea;
            }
        }
    }
}
