/*
 * Edits a chromatography calibration: compounds are created from peaks of standard runs shown in
 * cpChroms, each compound collects response and amount pairs per level, and calib.CalculateFunc
 * refits the curves after each data change. Each handler changes the single Calib held in calib
 * and then calls WinRefresh, which rebuilds the title, one bottom tab per compound and whichever
 * view is showing. That view is either the compound grid on tab 0 or the level grid and curve
 * panel of one compound. Printing runs BeginPrint once and then PrintPage for each page, and the
 * two share cursor fields so a section cut by a page break resumes on the next page. Per-user
 * language, window bounds, dialog folders and grid layout are loaded after Show and saved when the
 * window is closed. Files are opened and saved through local dialogs when prinolio.g.TEST_MAIN is
 * set, and through the host's events otherwise.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;      //打印设置类
using System.Windows.Forms;

using prinolio;
using prinolio.display;
using prinolio.language;

namespace General.Calibrate
{
   /// <summary>
   /// Holds one Calib in calib. Every handler changes that object and then calls CalculateFunc,
   /// WinRefresh or both, so the grids, the tabs and the curve panel match the data again.
   /// </summary>
   public class CalibWin : Form
   {
      /// <summary>
      /// Used only for printing. BeginPrint gives it the window's options and the printed graph
      /// size, and LinkFunc binds it to one compound before that compound's residual text or graph
      /// is produced. The on-screen curve is drawn by fpCmpd instead.
      /// </summary>
      private FuncDis fd = new FuncDis(null);
      /// <summary>
      /// Index into items of the section PrintPage is working on. It is kept between pages and
      /// advanced only once a whole section has finished.
      /// </summary>
      private int item;
      /// <summary>
      /// Index into subs of the part of the current compound being printed, kept between pages so a
      /// compound split over pages resumes at the right part.
      /// </summary>
      private int sub;
      /// <summary>
      /// Start empty, so a PrintPage call made before BeginPrint finds no sections and prints only
      /// the signature and system line.
      /// </summary>
      private string[] items = new string[0];
      private string[] subs = new string[0];
      /// <summary>
      /// Row cursor of the compound table, then reused as the compound cursor of the "compound"
      /// section.
      /// </summary>
      private int i1;
      /// <summary>
      /// Step or row cursor inside the current part: a header step, a level row or an attribute
      /// line.
      /// </summary>
      private int i2;
      /// <summary>
      /// Left x of the table returned by the last header call. Rows use it so they line up under
      /// the header, and the closing rule is indented from it.
      /// </summary>
      private float lfBegin;
      /// <summary>
      /// Printable column entries returned by the last header call. An entry whose clm is null
      /// stands for the row-number column.
      /// </summary>
      private gvColumnItem[] prt_cis;
      /// <summary>
      /// Builds the report plan before printing starts. items lists the top-level sections and subs
      /// lists the per-compound parts, both taken from the print settings. The "compound" section
      /// is added only when at least one per-compound part is enabled.
      /// </summary>
      private void BeginPrint(object sender, PrintEventArgs e)
      {
         // The printed graph shares the window's option object, so display options chosen on
         // screen also apply on paper.
         fd.opt = wInfo.option;
         // The graph size comes from the page settings, not from the on-screen panel, so printed
         // curves have a fixed size.
         fd.dskRC.Width = wInfo.printset.prt_ps.graphSize.Width;
         fd.dskRC.Height = wInfo.printset.prt_ps.graphSize.Height;
         items = new string[0];
         // Appended before "compound" so the compound table, when enabled, always comes before the
         // per-compound details.
         if (wInfo.printset.prt_cmpdList) g.Append(ref items, "cmpdList");
         subs = new string[0];
         // The order of these Appends fixes the order of parts within each compound: levels,
         // attributes, equation, then graph.
         if (wInfo.printset.prt_caliLevel) g.Append(ref subs, "caliLevel");
         if (wInfo.printset.prt_attribute) g.Append(ref subs, "attribute");//曲线属性
         if (wInfo.printset.prt_equation) g.Append(ref subs, "equation");
         if (wInfo.printset.prt_graph) g.Append(ref subs, "graph");
         if (subs.Length != 0)
         {
            // Appends a placeholder to grow the array by one, then shifts every entry right so
            // "header" can take slot 0. Each compound's section therefore always opens with its
            // header.
            g.Append(ref subs, "xxx"); for (int i = subs.Length - 1; i > 0; i--) subs[i] = subs[i - 1];
            // Example: with levels and graph enabled, subs is {caliLevel, graph}, then {caliLevel,
            // graph, xxx} after the Append, then {header, caliLevel, graph} after the shift and
            // this assignment.
            subs[0] = "header";
            // With only cmpdList and graph enabled, items ends as {cmpdList, compound}. With no
            // per-compound part enabled, no compound section is printed.
            g.Append(ref items, "compound");
         }
         // item, sub, i1 and i2 are resume cursors that PrintPage keeps between pages. They must
         // start at zero for every preview or print run.
         item = sub = i2 = i1 = i2 = 0;
      }
      /// <summary>
      /// Per-column widths and alignments that Rpt.conv derives from prt_cis, in the same order as
      /// prt_cis. They are reused for every row until the next header.
      /// </summary>
      private float[] widths;
      private StringAlignment[] aligns;
      /// <summary>
      /// Prints one page as a resumable state machine. When a draw call reports the page is full,
      /// the method sets HasMorePages and returns without advancing the cursor. The next call then
      /// retries that same row or line on the new page. Rows already printed are never repeated.
      /// </summary>
      private void PrintPage(object sender, PrintPageEventArgs e)
      {
         // This local g hides the helper class g inside the method, which is why every report call
         // here is written out as prinolio.g.
         Graphics g = e.Graphics;
         prinolio.print.pageset iset = wInfo.printset.prt_ps;
         // The compound count is read once per page. Both table loops and the compound loop run
         // against it.
         int l = calib.cmpds.Length;
         // The title is set only on the first page.
         if (prinolio.g.Rpt.pgnum == 1) prinolio.g.Rpt.title(wInfo.printset.prt_title);
         // Drawn on every page before any content, using the signature image set in Show and the
         // current time.
         prinolio.g.Rpt.DrawSign(e.Graphics, prinolio.g.Rpt.SignRight, null, user_sign_file, DateTime.Now);

         string sc, sv;
         Compound compound;
         float offset;

         // The system-info line appears only on page 1 and only when the page settings ask for it.
         if (prinolio.g.Rpt.pgnum == 1 && iset.sysInfo)
         {
            sc = ((prinolio.language.lt_prinolio)myTxt.Calib).SysInfo;
            // Example of the result: a machine named LAB1 with user op gives "LAB1 (<OS version
            // string>): op".
            sv = Environment.MachineName + " (" + Environment.OSVersion.VersionString + "): " + Environment.UserName;
            // Rpt.str returns false when the line does not fit. Setting HasMorePages and returning
            // ends this page and asks the print framework for another.
            if (!prinolio.g.Rpt.str(sc, sv)) { e.HasMorePages = true; return; }
         }
         // Each pass handles one whole section. item++ at the bottom of the loop is reached only
         // when that section has finished without a page break.
         while (item < items.Length)
         {
            switch (items[item])
            {
               case "cmpdList":
                  // With no compounds, the table is skipped entirely, including its header and
                  // closing rule.
                  if (l == 0) break;
                  for (; i1 < l; i1++)
                  {
                     // A column header is printed before the first row, and again whenever curY is
                     // back near the top margin. That second case means a page break just
                     // happened. If the grid has no printable columns, the row loop stops.
                     if (i1 == 0 || prinolio.g.Rpt.curY <= e.MarginBounds.Top + 2 + 3)
                     {
                        // If even the header does not fit, the page ends with i1 unchanged. On the
                        // next page curY is back at the top, so the header is drawn again before
                        // the same row.
                        if (!prinolio.g.Rpt.gvHeader_jump0(true, gvCmpds, out lfBegin, out prt_cis)) { e.HasMorePages = true; return; }
                        // This break leaves the row loop, not the switch, so the closing rule is
                        // still drawn and i1 is still reset below.
                        if (prt_cis.Length == 0) break;
                        // Column widths and alignments are recomputed after each header, because
                        // the header call can replace prt_cis.
                        prinolio.g.Rpt.conv(prt_cis, out widths, out aligns);
                     }
                     compound = calib.cmpds[i1];
                     // One cell text per printable column. Columns not matched below stay null.
                     string[] ss = new string[prt_cis.Length];
                     for (int i = 0; i < ss.Length; i++)
                     {
                        DataGridViewColumn clm = prt_cis[i].clm;
                        sc = null;
                        // The grid's default format is "0.000" from the designer, so a retention
                        // time of 1.23456 prints as "1.235" unless the column entry sets its own
                        // format.
                        string format = gvCmpds.DefaultCellStyle.Format;
                        if (!string.IsNullOrEmpty(prt_cis[i].format)) format = prt_cis[i].format;
                        // A column entry with no grid column is the row-number column, which
                        // prints 1-based (i1 + 1).
                        if (clm == null)
                           sc = (i1 + 1).ToString();
                        else if (clm == clmUse)
                           sc = compound.info.used ? "√" : null;
                        else if (clm == clmCmpdName)
                           sc = compound.info.name;
                        else if (clm == clmPeakRT)
                           sc = compound.info.pkRT.ToString(format);
                        else if (clm == clmLeftWidth)
                           sc = compound.info.winLeft.ToString(format);
                        else if (clm == clmRightWidth)
                           sc = compound.info.winRight.ToString(format);
                        else if (clm == clmInternal)
                        {
                           Compound istd = compound.info.istd;
                           // With no internal standard set, the cell stays null, which is what the
                           // screen grid shows as an empty name.
                           sc = istd != null ? istd.info.name : null;
                        }
                        else if (clm == clmRespStyle)
                           sc = compound.info.respStyle.ToString();
                        else if (clm == clmAmtStyle)
                           sc = compound.info.amountStyle.ToString();
                        else if (clm == clmFreeFactor)
                           sc = compound.info.cusFactors;

                        ss[i] = sc;
                     }
                     // lfBegin, widths and aligns come from the last header, so each row lines up
                     // under the header printed on the same page.
                     if (!prinolio.g.Rpt.str(lfBegin, widths, aligns, ss,
                        iset.valueFont, Color.Black)) { e.HasMorePages = true; return; }
                  }
                  // The closing rule is indented by the same distance as the table's left edge.
                  offset = lfBegin - prinolio.g.Rpt.left;
                  // curY is passed by reference so the call can move the print cursor below the
                  // rule.
                  prinolio.g.Rpt.line(2, ref prinolio.g.Rpt.curY, true, offset, offset);
                  // i1 is reset here because the "compound" section reuses it as its own compound
                  // index.
                  i1 = 0;
                  break;
               case "compound":
                  // i1 is not reset on entry. After a page break it resumes at the compound that
                  // was cut off.
                  for (; i1 < l; i1++)
                  {
                     // Re-read on every page because the compound variable does not survive
                     // between PrintPage calls.
                     compound = calib.cmpds[i1];
                     // For each compound, every enabled part in subs is printed in order. sub is
                     // reset only after all parts are done, so a page break inside a compound
                     // resumes within that compound.
                     while (sub < subs.Length)
                     {
                        // Each case either finishes its part and breaks so that sub advances, or
                        // returns with sub and i2 unchanged so the part resumes on the next page.
                        switch (subs[sub])
                        {
                           case "header":
                              // The header has two steps: step 0 prints an empty line as a spacer,
                              // and step 1 prints the compound name. i2 counts which step is next,
                              // so a break between them skips nothing.
                              while (i2 < 2)
                              {
                                 switch (i2)
                                 {
                                    case 0:
                                       if (!prinolio.g.Rpt.str()) { e.HasMorePages = true; return; }
                                       break;
                                    case 1:
                                       if (!prinolio.g.Rpt.str(myTxt.Calib.Compoundm + compound.info.name)) { e.HasMorePages = true; return; }
                                       break;
                                 }
                                 // Reached only after a step has printed, so a step that did not
                                 // fit is tried again first on the next page.
                                 i2++;
                              }
                              // Reset so the next part of this compound starts at its own first
                              // step or row.
                              i2 = 0;
                              break;
                           case "caliLevel":
                              // A compound with no levels prints no level table, not even its
                              // header.
                              int k = compound.levels.Count;
                              if (k == 0)
                                 break;
                              // i2 serves here as the level row index, starting at 0 unless a page
                              // break interrupted the table.
                              for (; i2 < k; i2++)
                              {
                                 // Same rule as the compound table: a header before the first
                                 // level and again at the top of each new page.
                                 if (i2 == 0 || prinolio.g.Rpt.curY <= e.MarginBounds.Top + 2 + 3)
                                 {
                                    if (!prinolio.g.Rpt.gvHeader_jump0(true, gvCaliLevels, out lfBegin, out prt_cis)) { e.HasMorePages = true; return; }
                                    // Leaves the row loop. The closing rule is still drawn and i2
                                    // is reset below.
                                    if (prt_cis.Length == 0) break;
                                    prinolio.g.Rpt.conv(prt_cis, out widths, out aligns);
                                 }
                                 // levels holds Level objects. The as cast gives null for any
                                 // other item.
                                 Level level = compound.levels[i2] as Level;
                                 string[] ss = new string[prt_cis.Length];
                                 for (int i = 0; i < ss.Length; i++)
                                 {
                                    DataGridViewColumn clm = prt_cis[i].clm;
                                    sc = null;
                                    // The number format comes from gvCmpds, not from gvCaliLevels,
                                    // unless the column entry has its own format.
                                    string format = gvCmpds.DefaultCellStyle.Format;
                                    if (!string.IsNullOrEmpty(prt_cis[i].format)) format = prt_cis[i].format;
                                    // The row-number column prints 1-based: the third level prints
                                    // "3".
                                    if (clm == null)
                                       sc = (i2 + 1).ToString();
                                    else if (clm == cmResponse)
                                       sc = level.Response.ToString(format);
                                    else if (clm == cmAmount)
                                       sc = level.Amount.ToString(format);
                                    else if (clm == cmCalcu)
                                       sc = (calib.show_internal ? level.iCalcu : level.calcu).ToString(format);
                                    else if (clm == cmDepart)
                                       sc = (calib.show_internal ? level.iDepart : level.depart).ToString(format);
                                    else if (clm == cmRecNum)
                                       sc = level.SecsNum.ToString();
                                    else if (clm == cmUse)
                                       sc = level.used ? "√" : null;

                                    ss[i] = sc;
                                 }
                                 // Same row drawing as the compound table, using this table's own
                                 // header geometry.
                                 if (!prinolio.g.Rpt.str(lfBegin, widths, aligns, ss,
                                    iset.valueFont, Color.Black)) { e.HasMorePages = true; return; }
                              }
                              offset = lfBegin - prinolio.g.Rpt.left;
                              prinolio.g.Rpt.line(2, ref prinolio.g.Rpt.curY, true, offset, offset);
                              // Reset so the next compound's level table starts at row 0.
                              i2 = 0;
                              break;
                           case "attribute":
                              // f1 is the internal-standard curve or the external curve, depending
                              // on the view mode. All seven attribute lines are read from it.
                              prinolio.calcu.func f1 = calib.show_internal ? compound.iFunc : compound.eFunc;
                              // Steps 0 to 6 are printed in order. i2 advances only after a step
                              // has printed or has been skipped.
                              while (i2 < 7)
                              {
                                 switch (i2)
                                 {
                                    case 0:
                                       // The internal-standard line prints only in internal mode
                                       // for a compound that has an internal standard. Otherwise
                                       // step 0 prints nothing.
                                       if (calib.show_internal && compound.info.istd != null)
                                          if (!prinolio.g.Rpt.str(lbInternal.Text, compound.info.istd.info.name)) { e.HasMorePages = true; return; }
                                       break;
                                    case 1:
                                       // The caption comes from the on-screen label, so the
                                       // printout uses the current UI language.
                                       if (!prinolio.g.Rpt.str(lbRespStyle.Text, compound.info.respStyle.ToString())) { e.HasMorePages = true; return; }
                                       break;
                                    case 2:
                                       if (!prinolio.g.Rpt.str(lbAmtStyle.Text, compound.info.amountStyle.ToString())) { e.HasMorePages = true; return; }
                                       break;
                                    case 3:
                                       // Curve fit and origin handling are read from f1, so in
                                       // internal view they describe the internal-standard curve.
                                       if (!prinolio.g.Rpt.str(lbCurveStyle.Text, f1.curveFit.ToString())) { e.HasMorePages = true; return; }
                                       break;
                                    case 4:
                                       if (!prinolio.g.Rpt.str(lbOriginStyle.Text, f1.original.ToString())) { e.HasMorePages = true; return; }
                                       break;
                                    case 5:
                                       if (!prinolio.g.Rpt.str(lbCorrCoef.Text, f1.GetCorrFactorTxt())) { e.HasMorePages = true; return; }
                                       break;
                                    case 6:
                                       // LinkFunc takes the unit by reference and may change it,
                                       // so the residual text must use sc after that call.
                                       sc = RetRespUnit(compound);
                                       // fd is bound here, which also leaves it set to this
                                       // compound if the graph part follows.
                                       fd.LinkFunc(compound, calib.show_internal, tbAmtUnit.Text, ref sc);
                                       if (!prinolio.g.Rpt.str(lbRemnant.Text, f1.GetResiduumTxt(sc))) { e.HasMorePages = true; return; }
                                       break;
                                 }
                                 i2++;
                              }
                              i2 = 0;
                              break;
                           case "equation":
                              // The equation is one line, so a page break simply prints it again
                              // on the next page.
                              f1 = calib.show_internal ? compound.iFunc : compound.eFunc;
                              if (!prinolio.g.Rpt.str(myTxt.Calib.Equation, f1.GetEquationStr())) { e.HasMorePages = true; return; }
                              break;
                           case "graph":
                              f1 = calib.show_internal ? compound.iFunc : compound.eFunc;
                              // LinkFunc is called here to set up fd for this compound before the
                              // graph is drawn.
                              sc = RetRespUnit(compound);
                              fd.LinkFunc(compound, calib.show_internal, tbAmtUnit.Text, ref sc);
                              // Rpt.graph returns false when the graph does not fit the remaining
                              // space.
                              if (!prinolio.g.Rpt.graph(false, fd)) { e.HasMorePages = true; return; }
                              break;
                        }
                        // Reached only after a part has finished, so a part that did not fit is
                        // never skipped.
                        sub++;
                     }
                     // Reset before the next compound so it starts with its header again.
                     sub = 0;
                  }
                  break;
            }
            // Only reached after the whole section finished, and the next section starts with its
            // cursors already reset.
            item++;
         }
      }
      /// <summary>
      /// Passed as the end handler to both Preview and Print. It does nothing.
      /// </summary>
      private void EndPrint(object sender, PrintEventArgs e)
      {
      }

      private void cpChroms_OnCdfChanged(object current)
      {
         // The chromatogram panel is redrawn when its current run changes.
         cpChroms.Invalidate();
      }

      /// <summary>
      /// Created in code rather than by the designer, and added to tsMain by Add_nudLevel.
      /// </summary>
      NumericUpDown nudLevel;
      /// <summary>
      /// Adds the level selector to the tool strip. Its range is 1 to 20, which matches the 20
      /// fixed rows of gvCaliLevels.
      /// </summary>
      private void Add_nudLevel()
      {
         this.nudLevel = new NumericUpDown();
         nudLevel.Minimum = 1;
         nudLevel.Maximum = 20;
         // NumericUpDown is not a ToolStripItem, so it is wrapped in a ToolStripControlHost before
         // it goes on the tool strip.
         ToolStripControlHost tsLevel = new ToolStripControlHost(nudLevel);
         tsLevel.AutoSize = false;
         // AutoSize is turned off so that the fixed width of 50 takes effect.
         tsLevel.Width = 50;
         tsMain.Items.Add(tsLevel);
         nudLevel.ValueChanged += new System.EventHandler(this.nudLevel_ValueChanged);
      }
      /// <summary>
      /// Backing field of L. It starts at 0, meaning level 1, until the selector raises its first
      /// change.
      /// </summary>
      private int k;
      private int L { get { return k; } set { k = value; } }
      /// <summary>
      /// Also called directly with null arguments from Show and RefreshLanguage, to rebuild the
      /// level column names after the user or language changes.
      /// </summary>
      private void nudLevel_ValueChanged(object sender, EventArgs e)
      {
         // L is the zero-based level index: selector value 3 gives L = 2.
         L = (int)nudLevel.Value - 1;
         // The "\0" inside these column names marks them as level columns.
         // gvCmpds_ColumnWidthChanged looks for that marker when deciding whether to repaint the
         // headers.
         clmResponse.Name = myTxt.Calib.CalibLevel + nudLevel.Value + "\0Response";
         // Example: with CalibLevel text "Level" and value 3, the name becomes "Level3", a "\0"
         // character, then "Amount".
         clmAmount.Name = myTxt.Calib.CalibLevel + nudLevel.Value + "\0Amount";
         clmRecNum.Name = myTxt.Calib.CalibLevel + nudLevel.Value + "\0RecNum";
         // Row index -1 means the header cell, so the headers redraw with the new level number.
         gvCmpds.InvalidateCell(clmResponse.Index, -1);
         gvCmpds.InvalidateCell(clmAmount.Index, -1);
         gvCmpds.InvalidateCell(clmRecNum.Index, -1);
         // WinRefresh refills the Response, Amount and RecNum cells from level L of each compound.
         WinRefresh();
      }

      /// <summary>
      /// Gives read-only columns a grey foreground (0x54 on each channel), including when selected.
      /// </summary>
      private void SetReadOnlyColor(params myGridView[] gvs)
      {
         int k = 0x54;
         Color back = Color.FromArgb(k, k, k);
         // Every column of every grid passed in is checked. Only columns already read-only at this
         // point get the grey colour.
         for (int i = 0; i < gvs.Length; i++)
            for (int j = 0; j < gvs[i].ColumnCount; j++)
               if (gvs[i].Columns[j].ReadOnly)
               {
                  DataGridViewCellStyle cs;
                  cs = gvs[i].Columns[j].DefaultCellStyle;
                  cs.ForeColor = cs.SelectionForeColor = back;
               }
         // clmInternal is made read-only after the colouring loop, so it keeps the normal colour.
         // Its value is changed only through the double-click dialog.
         clmInternal.ReadOnly = true;
      }
      /// <summary>
      /// Returns the compounds of the selected rows, in the grid's selection order. The result is
      /// empty when nothing is selected.
      /// </summary>
      private Compound[] CurSelectedCmpds
      {
         get
         {
            // Built by appending in selection order. A row whose Tag is not a Compound adds a null
            // entry.
            Compound[] cmpds = new Compound[0];
            for (int i = 0; i < gvCmpds.SelectedRows.Count; i++)
               g.Append(ref cmpds, gvCmpds.SelectedRows[i].Tag as Compound);
            return cmpds;
         }
      }

      /// <summary>
      /// The current calibration. New and Open replace the whole object rather than clearing it, so
      /// nothing from the old one remains.
      /// </summary>
      Calib calib = new Calib();
      /// <summary>
      /// The first chromatogram added sets the calibration's signal unit. Every later one must
      /// match it, ignoring case and surrounding spaces. On a mismatch an error is shown and false
      /// is returned, so nothing is added.
      /// </summary>
      private bool CheckUnit(MyCDF cdf, string title)
      {
         // Example: a calibration with unit "mV" accepts a run reporting " MV ", because both
         // sides are trimmed and lowercased before comparing.
         if (string.IsNullOrEmpty(calib.sigUnit)) calib.sigUnit = cdf.detector_unit;
         else if (cdf.detector_unit.Trim().ToLower() != calib.sigUnit.Trim().ToLower())
         {
            string msg = myTxt.Calib.OriSigUnit + calib.sigUnit;
            // The message lists the calibration's unit first and then the unit of the rejected
            // run.
            msg += "\n" + ((prinolio.language.lt_prinolio)myTxt.Calib).CurChrom + ": " + cdf.detector_unit;
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
         }
         return true;
      }
      /// <summary>
      /// Opens a calibration file handed over by the host. Only ".cal" is handled; any other
      /// extension, or a missing file, does nothing.
      /// </summary>
      public void LinkOpen(prinolio.cdf.ChromFile file)
      {
         if (!System.IO.File.Exists(file.rFullPath)) return;
         // The extension is lowercased, so ".CAL" and ".Cal" also match.
         string ext = System.IO.Path.GetExtension(file.rFullPath).ToLower();
         Calib calib;
         switch (ext)
         {
            case ".cal":
               // The file is read into a new object first. If loading fails, the current
               // calibration stays untouched.
               calib = new Calib(); calib.CF = file;
               // Load is given calib.Read as a delegate and the dialog title for its messages. It
               // returns false when reading fails, which leaves this window unchanged.
               if (!prinolio.g.Load(calib.Read, file.rFullPath,
                  myTxt.Calib.ofdCalibTitle)) return;
               calib.full_name = file.rFullPath;
               // The curves are fitted right after loading, before anything is shown.
               calib.CalculateFunc();
               this.calib = calib;
               // Setting the text raises tbAmtUnit_TextChanged when the value differs, which
               // rebuilds the amount headers and refreshes the window.
               tbAmtUnit.Text = this.calib.amtUnit;
               tcCmpds.SelectedIndex = 0;
               // Selecting tab 0 and calling the handler directly rebuilds the grid, even when the
               // tab index did not change.
               tcCmpds_SelectedIndexChanged(null, null);
               // Reports the opened file to the host with code 1. Code 1 is also used for each
               // standard run opened through the host.
               if (OnChangeFile != null) OnChangeFile(calib.full_name, 1);
               break;
         }
      }

      #region 事件
      /// <summary>
      /// Raised to the host outside TEST_MAIN to show its own open dialog. It returns the chosen
      /// files.
      /// </summary>
      public event prinolio.cdf.ShowOpenDialog OnShowOpenDialog;
      public event prinolio.cdf.ShowSaveDialog OnShowSaveDialog;
      /// <summary>
      /// Raised after files are opened or saved, with the path and a code: 1 for open, 2 for save,
      /// 3 for save-as in this file.
      /// </summary>
      public event prinolio.cdf.ChangeFile OnChangeFile;
      #endregion

      /// <summary>
      /// The dialogs are created once and kept, so their InitialDirectory survives between uses and
      /// can be saved by SaveUI.
      /// </summary>
      OpenFileDialog ofdCalib = new OpenFileDialog(), ofdStand = new OpenFileDialog();
      SaveFileDialog sfdCalib = new SaveFileDialog();
      GvClmDlg dlgGvColumn = new GvClmDlg();
      CusListDlg dlgCusList = new CusListDlg();
      SetInternalDlg dlgSetInternal = new SetInternalDlg();
      /// <summary>
      /// Created on first use in miView_Click.
      /// </summary>
      optionDlg dlgOption;
      /// <summary>
      /// The order matters. InitializeComponent must create the controls, and Add_nudLevel must run
      /// before the final tcCmpds_SelectedIndexChanged call, because that call sets
      /// nudLevel.Enabled.
      /// </summary>
      public CalibWin()
      {
         InitializeComponent();
         Add_nudLevel();
         // Both views fill their parent. tcCmpds_Resize then fits pnlCmpd over the tab area.
         tcCmpds.Dock = fpCmpd.Dock = DockStyle.Fill;
         // Called after InitializeComponent, because it reads the ReadOnly flags set by the
         // designer.
         SetReadOnlyColor(gvCmpds, gvCaliLevels);
         // OnDropDownClosed is an event of myGridView. It is wired here rather than in the
         // designer.
         gvCmpds.OnDropDownClosed += new System.EventHandler(this.gvCmpds_OnDropDownClosed);

         #region 初始化按钮图片
         // The window icon is built from the bitmap's icon handle.
         this.Icon = Icon.FromHandle(prinolio.images.CalButtons.Icon.GetHicon());
         miFiNew.Image = prinolio.images.CalMenu.New;
         miFiOpen.Image = prinolio.images.CalMenu.Open;
         miFiSave.Image = prinolio.images.CalMenu.Save;
         miFiOpenStand.Image = prinolio.images.CalMenu.OpenStand;
         miFiCloseStand.Image = prinolio.images.CalMenu.CloseStand;
         miFiPreview.Image = prinolio.images.CalMenu.Preview;
         miFiPrint.Image = prinolio.images.CalMenu.Print;
         miCbAddAllCmpds.Image = prinolio.images.CalMenu.AddAllCmpds;
         miCbAddCmpdsLevel.Image = prinolio.images.CalMenu.AddCmpdsLevel;
         miCbAddCmpdLevel.Image = prinolio.images.CalMenu.AddCmpdLevel;
         miCbCusCalcu.Image = prinolio.images.CalMenu.CusCalcu;
         miVwOption.Image = prinolio.images.CalMenu.Option;

         btnNew.Image = prinolio.images.CalShortcut.New;
         btnOpen.Image = prinolio.images.CalShortcut.Open;
         btnSave.Image = prinolio.images.CalShortcut.Save;
         btnOpenStand.Image = prinolio.images.CalShortcut.OpenStand;
         btnCloseStand.Image = prinolio.images.CalShortcut.CloseStand;
         btnAddAllCmpds.Image = prinolio.images.CalShortcut.AddAllCmpds;
         btnAddSelCmpd.Image = prinolio.images.CalShortcut.AddSelCmpd;
         btnAddCmpdsLevel.Image = prinolio.images.CalShortcut.AddCmpdsLevel;
         btnAddCmpdLevel.Image = prinolio.images.CalShortcut.AddCmpdLevel;
         btnCusCalcu.Image = prinolio.images.CalShortcut.CusCalcu;

         // Every plain button on the tool strip is switched to image above text. Labels, the text
         // box and the hosted level selector are skipped.
         for (int i = 0; i < tsMain.Items.Count; i++)
         {
            ToolStripButton tsb = tsMain.Items[i] as ToolStripButton;
            if (tsb == null) continue;
            tsb.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsb.TextImageRelation = TextImageRelation.ImageAboveText;
         }
         #endregion

         #region 初始化ComboBox
         //曲线拟合和面积方式
         clmRespStyle.Items.Clear();
         // The item order Area, LnArea, SqrtArea, Height must match the rs array in
         // gvCmpds_OnDropDownClosed, which maps an item index back to a style.
         clmRespStyle.Items.Add(General.ChromProc.ChromWin.RespStyleStr(RespStyle.Area));
         clmRespStyle.Items.Add(General.ChromProc.ChromWin.RespStyleStr(RespStyle.LnArea));
         clmRespStyle.Items.Add(General.ChromProc.ChromWin.RespStyleStr(RespStyle.SqrtArea));
         clmRespStyle.Items.Add(General.ChromProc.ChromWin.RespStyleStr(RespStyle.Height));
         // The order Origin, LnAmount must match the ams array in gvCmpds_OnDropDownClosed.
         clmAmtStyle.Items.Clear();
         clmAmtStyle.Items.Add(amountStyleStr(AmountStyle.Origin));
         clmAmtStyle.Items.Add(amountStyleStr(AmountStyle.LnAmount));
         // The combo entries follow enum order. WinRefresh and
         // cbFuncStyle_SelectionChangeCommitted rely on each item index being equal to the enum
         // value.
         prinolio.calcu.CurveFit[] curves = (prinolio.calcu.CurveFit[])Enum.GetValues(typeof(prinolio.calcu.CurveFit));
         for (int i = 0; i < curves.Length; i++) cbCurveStyle.Items.Add(CurveFitStr(curves[i]));
         prinolio.calcu.Original[] originals = (prinolio.calcu.Original[])Enum.GetValues(typeof(prinolio.calcu.Original));
         for (int i = 0; i < originals.Length; i++) cbOriginStyle.Items.Add(OriginalStr(originals[i]));
         #endregion

         // Twenty fixed rows, one for each selectable level.
         gvCaliLevels.RowCount = 20;
         // Stored as byte so miView_Click can cast each Tag straight into prinolio.g.Lang.
         miLgChinese.Tag = (byte)Languages.Chinese;
         miLgEnglish.Tag = (byte)Languages.English;
         miLgJapan.Tag = (byte)Languages.Japan;
         sfdCalib.Filter =
         ofdCalib.Filter = @"(*.CAL)|*.CAL";
         ofdStand.Filter = @"(*.CDF)|*.CDF|(*.DAT)|*.DAT";
         // Several standard runs can be chosen at once. Each one is loaded on its own in
         // miFile_Click.
         ofdStand.Multiselect = true;
         // The current directory is only a starting value. LoadUI replaces it with the saved
         // folders when the user's layout file loads.
         ofdStand.InitialDirectory =
         sfdCalib.InitialDirectory =
         ofdCalib.InitialDirectory = Environment.CurrentDirectory;

         // Both panels share one option object with the print graph, so a change in the options
         // dialog reaches all of them.
         cpChroms.dis.opt = fpCmpd.dis.opt = wInfo.option;
         cpChroms.OnCdfChanged += new SelectionChanged(cpChroms_OnCdfChanged);

         // With float as the value type, parsed input is stored as float, which the (float) casts
         // in gvCmpds_CellEndEdit expect.
         clmLeftWidth.ValueType =
         clmRightWidth.ValueType =
         clmAmount.ValueType = typeof(float);
         // Sets up the tab-dependent controls and fills the grid from the empty calibration.
         tcCmpds_SelectedIndexChanged(null, null);
      }
      private void CalibWin_Load(object sender, EventArgs e)
      {
         // The language menu and its separator show only when prinolio.g.TEST_SHOW_LANGUAGE is
         // set. The language can still be set by ViewLanguageMenu or LoadUI.
         toolStripSeparator7.Visible = miVwLanguage.Visible = prinolio.g.TEST_SHOW_LANGUAGE;
      }
      private void CalibWin_Shown(object sender, EventArgs e)
      {
      }

      #region 初始化权限，设置显示语言，加载选项
      /// <summary>
      /// Static, so the logged-in user and signature are shared by every instance of the window.
      /// </summary>
      public static prinolio.cdf.UserSign Loginer = new prinolio.cdf.UserSign();
      /// <summary>
      /// Signature image drawn on each printed page and passed to Preview and Print. It is null
      /// when the user has no signature.
      /// </summary>
      public static Image user_sign_file;

      /// <summary>
      /// Holds print settings, options and saved window layout. LoadUI fills it from the user's
      /// file and SaveUI writes it back.
      /// </summary>
      win_info wInfo = new win_info();
      /// <summary>
      /// Sets the logged-in user and shows the window. A null signature counts as empty. A
      /// non-empty signature is cloned and decoded as an image, and Image.FromStream throws if the
      /// bytes are not an image.
      /// </summary>
      public void Show(string user, string role, byte[] sign)
      {
         // The user name is also the layout file name used by LoadUI and SaveUI.
         tslbUser.Text = Loginer.name = user;
         Loginer.role = role;
         if (sign == null) sign = new byte[0];
         if (sign.Length == 0)
         {
            Loginer.sign = new byte[0];
            CalibWin.user_sign_file = null;
         }
         else
         {
            // The bytes are cloned, so later changes to the caller's array do not affect the
            // stored signature.
            Loginer.sign = (byte[])sign.Clone();
            CalibWin.user_sign_file = Image.FromStream(new MemoryStream(sign));
         }
         // Example: with a header height of 40, combH = round(18.0) = 18.
         gvCmpds.gccInfo.combH = Convert.ToInt32(gvCmpds.ColumnHeadersHeight * 0.45f);
         // Builds the level column names for the current selector value before the window first
         // shows.
         nudLevel_ValueChanged(null, null);
         //以防证主窗口显示剧烈变化而无法复原
         gvCmpds.DefaultCI = gvCmpds.RetCurrentCI(false);
         base.Show();
         // Runs after base.Show, so the saved bounds and language are applied to a window that
         // already exists.
         LoadUI();
      }
      #endregion
      protected override void OnClosing(CancelEventArgs e)
      {
         // Cancel stays true even after OK, so the window is only hidden and its state is kept for
         // the next Show.
         e.Cancel = true;
         if (DialogResult.OK != MessageBox.Show(myTxt.Prinolio.ConfirmExit,
            myTxt.Calib.Express, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) return;
         this.Visible = false;
         base.OnClosing(e);
         // The layout is saved after the window is hidden. RestoreBounds still gives normal-state
         // bounds if it was maximized.
         SaveUI();
      }

      private void CalibWin_KeyDown(object sender, KeyEventArgs e)
      {
         // KeyPreview is set in the designer, so Escape reaches the form even while a child
         // control has focus. It then goes through the exit confirmation in OnClosing.
         if (e.KeyCode == Keys.Escape) this.Close();
      }

      /// <summary>
      /// Clicking the chromatogram selects every grid row whose compound matches a selected peak by
      /// retention time.
      /// </summary>
      private void cpChroms_MouseClick(object sender, MouseEventArgs e)
      {
         MyCDF d = cpChroms.CurCDF;
         if (d == null) return;

         // Clearing first means only rows that match a selected peak end up selected.
         gvCmpds.ClearSelection();
         for (int i = 0; i < d.analyse.mpeaks.Count; i++)
         {
            Peak peak = d.analyse.mpeaks[i] as Peak;
            if (!peak.selected) continue;
            // Retention time, the peak's X value, is the only key that links a peak to a compound.
            Compound compound = calib.FindCompound(peak.pkv.X, true);
            if (compound == null) continue;
            for (int j = 0; j < gvCmpds.RowCount; j++)
               if (gvCmpds.Rows[j].Tag == compound) gvCmpds.Rows[j].Selected = true;
         }
      }

      /// <summary>
      /// Any language code not listed leaves the menu and language unchanged.
      /// </summary>
      public void ViewLanguageMenu(byte lang)
      {
         // Each case reuses the menu click path, so the check marks, prinolio.g.Lang and all texts
         // are updated together.
         switch (lang)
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
      public void RefreshLanguage()
      {
         // The dialogs are refreshed first so they show the new language the next time they open.
         dlgGvColumn.RefreshLanguage();
         dlgCusList.RefreshLanguage();
         dlgSetInternal.RefreshLanguage();
         #region 刷新MenuStrip
         miFile.Text = myTxt.Calib.File; miFiNew.Text = btnNew.Text = myTxt.Calib.FiNew; miFiOpen.Text = btnOpen.Text = myTxt.Calib.FiOpen;
         miFiSave.Text = btnSave.Text = myTxt.Calib.FiSave; miFiSaveAs.Text = myTxt.Calib.FiSaveAs;
         miFiOpenStand.Text = btnOpenStand.Text = myTxt.Calib.FiOpenStand; miFiCloseStand.Text = btnCloseStand.Text = myTxt.Calib.FiCloseStand;
         miFiPreview.Text = myTxt.Calib.FiPreview; miFiPrint.Text = myTxt.Calib.FiPrint;
         miFiPrintSet.Text = myTxt.Calib.FiPrintSet; miFiExit.Text = myTxt.Calib.FiExit;

         miCalib.Text = myTxt.Calib.Calib; lbAddCmpd.Text = myTxt.Calib.CbAddCmpd;
         miCbAddAllCmpds.Text = btnAddAllCmpds.Text = myTxt.Calib.CbAddAllCmpds; miCbAddSelCmpd.Text = btnAddSelCmpd.Text = myTxt.Calib.CbAddSelCmpd;
         lbAddCaliLevel.Text = myTxt.Calib.CbAddLevel;
         miCbAddCmpdsLevel.Text = btnAddCmpdsLevel.Text = myTxt.Calib.CbAddCmpdsLevel; miCbAddCmpdLevel.Text = btnAddCmpdLevel.Text = myTxt.Calib.CbAddCmpdLevel;
         miCbCusCalcu.Text = btnCusCalcu.Text = myTxt.Calib.CbCusCalcu;
         miView.Text = myTxt.Calib.View; miVwTopMost.Text = myTxt.Calib.VwTopMost;
         miVwLanguage.Text = myTxt.Calib.VwLanguage; miVwOption.Text = myTxt.Calib.VwOption;
         miHelp.Text = miHpHelp.Text = ((prinolio.language.lt_prinolio)myTxt.Calib).Help;
         #endregion
         lbAmtUnit.Text = myTxt.Calib.AmtUnit; lbCalibLevel.Text = myTxt.Calib.CalibLevel;
         ofdCalib.Title = myTxt.Calib.ofdCalibTitle; sfdCalib.Title = myTxt.Calib.sfdCalibTitle; ofdStand.Title = myTxt.Calib.ofdStandTitle;
         #region gvCmpds标题
         tpCmpds.Text = myTxt.Calib.CmpdsList;
         clmUse.HeaderText = cmUse.HeaderText = myTxt.Calib.Use;
         clmCmpdName.HeaderText = myTxt.Calib.CmpdName;
         clmPeakRT.HeaderText = myTxt.Calib.PeakRT;
         clmLeftWidth.HeaderText = myTxt.Calib.LeftWidth;
         clmRightWidth.HeaderText = myTxt.Calib.RightWidth;
         clmInternal.HeaderText = myTxt.Calib.Internal;
         clmRespStyle.HeaderText = myTxt.Calib.Resp_Style;
         clmAmtStyle.HeaderText = myTxt.Calib.Amt_Style;
         clmFreeFactor.HeaderText = myTxt.Calib.FreeFactor;
         clmResponse.HeaderText = cmResponse.HeaderText = myTxt.Calib.Response;
         // Rebuilds the amount headers, which combine the translated word with the unit text box.
         tbAmtUnit_TextChanged(null, null);
         clmRecNum.HeaderText = cmRecNum.HeaderText = myTxt.Calib.RecNum;
         miColumnSet.Text = myTxt.Calib.ColumnSet;
         miDefaultClmSet.Text = myTxt.Calib.DefaultClmSet;
         miClearLevel.Text = myTxt.Calib.ClearLevel;
         miDeleteLevel.Text = myTxt.Calib.DeleteLevel;
         miDeleteAllLevels.Text = myTxt.Calib.DeleteAllLevels;
         miDeleteCmpd.Text = myTxt.Calib.DeleteCmpd;
         #endregion
         #region gvAli标题
         cmCalcu.HeaderText = myTxt.Calib.cmCalcu; cmDepart.HeaderText = myTxt.Calib.cmDepart;
         #endregion
         #region 主窗口Label
         lbInternal.Text = myTxt.Calib.Internal;
         lbRespStyle.Text = myTxt.Calib.RespStyle;
         lbAmtStyle.Text = myTxt.Calib.AmtStyle;
         lbCurveStyle.Text = myTxt.Calib.CurveStyle; lbOriginStyle.Text = myTxt.Calib.OriginStyle;
         lbCorrCoef.Text = myTxt.Calib.CorrCoef; lbRemnant.Text = myTxt.Calib.Remnant;
         tslbExpress.Text = myTxt.Calib.Express;
         // Rebuilds the level column names, since they start with the translated CalibLevel text.
         nudLevel_ValueChanged(null, null);
         #endregion
      }
      string CurveFitStr(prinolio.calcu.CurveFit curve)
      {
         // Any value without a case returns "?", so a new enum member shows "?" in the curve combo
         // until a case is added.
         switch (curve)
         {
            case prinolio.calcu.CurveFit.Free: return myTxt.Prinolio.Free;
            case prinolio.calcu.CurveFit.PtToPt: return myTxt.Prinolio.PtToPt;
            case prinolio.calcu.CurveFit.Linear: return myTxt.Prinolio.Linear;
            case prinolio.calcu.CurveFit.Quadratic: return myTxt.Prinolio.Quadratic;
            case prinolio.calcu.CurveFit.Cubic: return myTxt.Prinolio.Cubic;
         }
         return "?";
      }
      string OriginalStr(prinolio.calcu.Original original)
      {
         switch (original)
         {
            case prinolio.calcu.Original.Ignore: return myTxt.Prinolio.Ignore;
            case prinolio.calcu.Original.Pass: return myTxt.Prinolio.Pass;
            case prinolio.calcu.Original.With: return myTxt.Prinolio.With;
         }
         return "?";
      }
      private void miFile_Click(object sender, EventArgs e)
      {
         #region 新建
         // The grid is cleared before the calibration is replaced, then the view is rebuilt from
         // the new empty one.
         if (sender == miFiNew || sender == btnNew)
         {
            gvCmpds.Rows.Clear();
            calib = new Calib();
            tbAmtUnit.Text = calib.amtUnit;
            tcCmpds_SelectedIndexChanged(null, null);
         }
         #endregion
         #region 打开
         if (sender == miFiOpen || sender == btnOpen)
         {
            if (prinolio.g.TEST_MAIN)
            {
               if (DialogResult.OK != ofdCalib.ShowDialog()) return;
               // The next dialog opens in the folder of the file just chosen.
               ofdCalib.InitialDirectory = System.IO.Path.GetDirectoryName(ofdCalib.FileName);

               // This local hides the field. The field is replaced only after loading and fitting
               // both succeed.
               Calib calib = new Calib();
               if (!prinolio.g.Load(calib.Read, ofdCalib.FileName, ofdCalib.Title)) return;
               calib.full_name = ofdCalib.FileName;
               calib.CalculateFunc();
               this.calib = calib;
               tbAmtUnit.Text = this.calib.amtUnit;
               tcCmpds.SelectedIndex = 0;
               tcCmpds_SelectedIndexChanged(null, null);
            }
            else
            {
               // Outside TEST_MAIN the host must have subscribed OnShowOpenDialog, because it is
               // called without a null check.
               prinolio.cdf.ChromFile[] files = OnShowOpenDialog(Loginer.name, 4, null);
               // Only the first returned file is opened.
               if (files.Length == 0) return;
               LinkOpen(files[0]);
            }
         }
         #endregion
         #region 保存
         if (sender == miFiSave || sender == btnSave)
         {
            // Clearing the current cell ends any edit in progress, so the edited value is stored
            // before writing.
            gvCmpds.CurrentCell = null;
            calib.amtUnit = tbAmtUnit.Text;
            // A calibration that has never been saved goes through Save As.
            if (string.IsNullOrEmpty(calib.full_name)) miFile_Click(miFiSaveAs, null);
            else if (prinolio.g.Save(new WriteB(calib.Write), calib.full_name))
               if (OnChangeFile != null) OnChangeFile(calib.full_name, 2);
         }
         // Also reached from Save when the calibration has no file name yet.
         if (sender == miFiSaveAs)
         {
            if (prinolio.g.TEST_MAIN)
            {
               if (DialogResult.OK != sfdCalib.ShowDialog()) return;
               // The next save dialog starts in the folder just used.
               sfdCalib.InitialDirectory = System.IO.Path.GetDirectoryName(sfdCalib.FileName);
               calib.amtUnit = tbAmtUnit.Text;
               // The unit is copied into the calibration first so it is saved with the file. On
               // failure full_name and the title stay as they were.
               if (!prinolio.g.Save(new WriteB(calib.Write), sfdCalib.FileName)) return;
               calib.full_name = sfdCalib.FileName;
               this.Text = myTxt.Calib.Calibm + calib.full_name;
            }
            else
            {
               // The host dialog gets the current file reference and returns null when cancelled.
               prinolio.cdf.ChromFile file = OnShowSaveDialog(true, 4, calib.CF);
               if (file == null) return;
               this.calib.CF = file; calib.amtUnit = tbAmtUnit.Text;
               if (!prinolio.g.Save(new WriteB(calib.Write), file.rFullPath)) return;
               calib.full_name = file.rFullPath;
               if (OnChangeFile != null) OnChangeFile(calib.full_name, 3);
               // The title uses the project and logical path of the host file reference.
               this.Text = myTxt.Calib.Calibm + calib.CF.Proj + calib.CF.lFullPath;
            }
         }
         #endregion
         #region 导入标准曲线
         if (sender == miFiOpenStand || sender == btnOpenStand)
         {
            if (prinolio.g.TEST_MAIN)
            {
               if (DialogResult.OK != ofdStand.ShowDialog()) return;
               ofdStand.InitialDirectory = System.IO.Path.GetDirectoryName(ofdStand.FileName);
               string[] fullnames = ofdStand.FileNames;
               for (int i = 0; i < fullnames.Length; i++)
               {
                  MyCDF cdf = new MyCDF();
                  // The Load call goes through the aia type. A run that fails to load is skipped
                  // and the rest are still tried.
                  if (!((prinolio.cdf.aia)cdf).Load(fullnames[i], true)) continue;
                  bool exist = false;
                  // Chromatograms already in the panel, matched by full path, are skipped.
                  for (int j = 0; j < cpChroms.ListCount; j++)
                     if (cdf.fullname == cpChroms.RetCDF(j).fullname) { exist = true; break; }
                  if (exist) continue;
                  // The chromatogram is added to the panel by the callback once its method has
                  // been applied, not on this line.
                  cdf.ApplyChromMethod(new ApplyMethodFinishHandler(cpChroms.AppendCDF));
               }
            }
            else
            {
               // Runs are requested from the host with code 0, while calibration files use 4.
               prinolio.cdf.ChromFile[] files = OnShowOpenDialog(Loginer.name, 0, null);
               for (int i = 0; i < files.Length; i++)
               {
                  MyCDF cdf = new MyCDF();
                  if (!((prinolio.cdf.aia)cdf).Load(files[i].rFullPath, true)) continue;
                  bool exist = false;
                  for (int j = 0; j < cpChroms.ListCount; j++)
                     if (cdf.fullname == cpChroms.RetCDF(j).fullname) { exist = true; break; }
                  if (exist) continue;
                  // The host file reference is attached before the method is applied, so the
                  // callback adds a run that already carries it.
                  cdf.CF = files[i];
                  cdf.ApplyChromMethod(new ApplyMethodFinishHandler(cpChroms.AppendCDF));
                  if (OnChangeFile != null) OnChangeFile(files[i].rFullPath, 1);
               }
            }
         }
         #endregion
         #region 关闭标准曲线
         if (sender == miFiCloseStand || sender == btnCloseStand)
         {
            // Removes every run from the panel. Compounds and levels already taken from them stay
            // in calib.
            cpChroms.ClearItems();
            cpChroms.Invalidate();
         }
         #endregion
         #region 预览
         // Preview and Print pass the same three handlers, so BeginPrint resets the cursors and
         // the plan for each run.
         if (sender == miFiPreview) prinolio.g.Rpt.Preview(user_sign_file
            , wInfo.printset.prt_ps
            , BeginPrint, EndPrint, PrintPage);
         #endregion
         #region 打印
         if (sender == miFiPrint) prinolio.g.Rpt.Print(user_sign_file
            , wInfo.printset.prt_ps
            , BeginPrint, EndPrint, PrintPage);
         #endregion
         #region 打印设置
         if (sender == miFiPrintSet)
         {
            // The settings file path is passed by reference, so the dialog can switch to another
            // settings file.
            prinolio.g.dlgPrintSet.ShowDialog(ref wInfo.printSetFile, wInfo.printset);
         }
         #endregion
         //退出
         if (sender == miFiExit) Close();
      }
      private void miCalib_Click(object sender, EventArgs e)
      {
         //添加物质
         MyCDF cdf = cpChroms.CurCDF;
         #region 添加当前通道所有峰
         if (sender == miCbAddAllCmpds || sender == btnAddAllCmpds)
         {
            // Every peak is offered to AddCompound.
            if (cdf == null || !CheckUnit(cdf, myTxt.Calib.CbAddAllCmpds)) return;
            for (int i = 0; i < cdf.analyse.mpeaks.Count; i++)
            {
               Peak pk = cdf.analyse.mpeaks[i] as Peak;
               // Each peak is offered by its retention time. Whether a new compound results is
               // decided inside AddCompound.
               calib.AddCompound(pk.pkv.X);
            }
            WinRefresh();
         }
         #endregion
         #region 添加当前通道所有选中的峰
         if (sender == miCbAddSelCmpd || sender == btnAddSelCmpd)
         {
            // The unit check uses the add-all caption as its message title.
            if (cdf == null || !CheckUnit(cdf, myTxt.Calib.CbAddAllCmpds)) return;
            for (int i = 0; i < cdf.analyse.mpeaks.Count; i++)
            {
               Peak pk = cdf.analyse.mpeaks[i] as Peak;
               if (pk.selected) calib.AddCompound(pk.pkv.X);
            }
            WinRefresh();
         }
         #endregion
         #region 为所有物质添加当前浓度
         if (sender == miCbAddCmpdsLevel || sender == btnAddCmpdsLevel)
         {
            // Every peak of the run is offered, selected or not.
            if (cdf == null || !CheckUnit(cdf, lbAddCaliLevel.Text)) return;
            for (int i = 0; i < cdf.analyse.mpeaks.Count; i++)
            {
               Peak pk = cdf.analyse.mpeaks[i] as Peak;
               Compound compound = calib.FindCompound(pk.pkv.X, true);
               if (compound == null) continue;
               // Each peak's area and height go into level L of the compound matched by retention
               // time. RecaliMode.Average is passed, which suggests repeated adds combine into an
               // average; the shown code does not confirm this. Peaks with no matching compound
               // are skipped.
               compound.Add_LvAH(L, pk.area, pk.height, RecaliMode.Average);
            }
            WinRefresh();
         }
         #endregion
         #region 为当前选中的峰已添加浓度
         if (sender == miCbAddCmpdLevel || sender == btnAddCmpdLevel)
         {
            if (cdf == null || !CheckUnit(cdf, lbAddCaliLevel.Text)) return;
            // s counts selected peaks and s1 counts those matched to a compound. They decide which
            // message, if any, is shown.
            int s = 0; int s1 = 0;//选中的峰的数量
            for (int i = 0; i < cdf.analyse.mpeaks.Count; i++)
            {
               Peak pk = cdf.analyse.mpeaks[i] as Peak;
               if (!pk.selected) continue; s++;
               Compound compound = calib.FindCompound(pk.pkv.X, true);
               if (compound == null) continue;
               compound.Add_LvAH(L, pk.area, pk.height, RecaliMode.Average); s1++;
            }
            if (s == 0) { MessageBox.Show(myTxt.Calib.GraphSlectPeak, myTxt.Calib.CbAddLevel, MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            // Example: three selected peaks with no compound near any of them give s = 3 and s1 =
            // 0, so this message is shown and the window is not refreshed.
            if (s1 == 0) { MessageBox.Show(myTxt.Calib.CanntLocateCmpd, myTxt.Calib.CbAddLevel, MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            WinRefresh();
         }
         #endregion
         #region 自定义公式
         if (sender == miCbCusCalcu || sender == btnCusCalcu)
         {
            // Collects distinct, non-empty compound names for the custom calculation dialog.
            string[] iName = new string[0];
            for (int i = 0; i < gvCmpds.RowCount; i++)
            {
               // Names are read from the grid cells, so a row with an empty or repeated name adds
               // nothing.
               string name = gvCmpds.Rows[i].Cells[clmCmpdName.Name].Value as string;
               if (string.IsNullOrEmpty(name) || Array.IndexOf<string>(iName, name) >= 0) continue;
               g.Append(ref iName, name);
            }
            // cus_calcus is passed by reference, so the dialog can replace the calibration's list.
            dlgCusList.ShowDialog(iName, ref calib.cus_calcus);
         }
         #endregion
      }
      //显示选项
      private void miView_Click(object sender, EventArgs e)
      {
         if (sender == miVwTopMost)
         {
            miVwTopMost.Checked = !miVwTopMost.Checked;
            // The menu check state and the window's TopMost flag are kept equal.
            TopMost = miVwTopMost.Checked;

         }
         else if (sender == miVwOption)
         {
            // The options dialog is created on first use and then reused. Its icon comes from the
            // menu image, which must be a Bitmap.
            if (dlgOption == null)
            {
               dlgOption = new optionDlg();
               // The cast needs the menu image to be a Bitmap to build the icon.
               dlgOption.Icon = Icon.FromHandle((miVwOption.Image as Bitmap).GetHicon());
            }
            dlgOption.RefreshLanguage();
            // WinRefresh is handed to the dialog so changed options can be redrawn.
            dlgOption.ShowDialog(wInfo.option, WinRefresh);
         }
         else if (sender == lbIntOrExt)
         {
            // This switches every view between internal-standard and external curves, and printing
            // too, since both read calib.show_internal.
            calib.show_internal = !calib.show_internal;
            WinRefresh();
         }
         else
         {
            // Any other sender is assumed to be a menu item. Only language sub-items do anything
            // here.
            ToolStripMenuItem mi = sender as ToolStripMenuItem;
            if (mi.OwnerItem == miVwLanguage)//设置语言
            {
               // All language items are unchecked and only the chosen one is checked, so exactly
               // one stays checked.
               for (int i = 0; i < miVwLanguage.DropDownItems.Count; i++) (miVwLanguage.DropDownItems[i] as ToolStripMenuItem).Checked = false;
               mi.Checked = true;
               // The menu item's Tag holds the language code assigned in the constructor.
               prinolio.g.Lang = (byte)mi.Tag;
               RefreshLanguage();
            }
         }
      }
      private void miHelp_Click(object sender, EventArgs e)
      {
         if (sender == miHpHelp)//help
         {
            // Opens the help topic "Help_Calib".
            prinolio.g.ShowHelp("Help_Calib");
         }
      }

      private void tbAmtUnit_TextChanged(object sender, EventArgs e)
      {
         // Example: translated word "Amount" and unit "mg" give the header "Amount:mg" in both
         // grids.
         clmAmount.HeaderText = cmAmount.HeaderText = ((prinolio.language.lt_prinolio)myTxt.Calib).Amount + ":" + tbAmtUnit.Text;
         WinRefresh();
      }
      private void cmsCmpds_Click(object sender, EventArgs e)
      {
         // If the column dialog is cancelled, the grid is not refreshed.
         if (sender == miColumnSet) { if (DialogResult.OK != dlgGvColumn.ShowDialog(gvCmpds, false)) return; }
         // Restores the layout captured in Show.
         if (sender == miDefaultClmSet) gvCmpds.ApplyCI(gvCmpds.DefaultCI);
         if (sender == miClearLevel)
         {
            // MaunalLevel takes the level index and a flag: true clears the level, false deletes
            // it. Index -1 applies to all levels. The curves are recomputed after each change.
            calib.MaunalLevel(L, true, CurSelectedCmpds);
            calib.CalculateFunc();
         }
         if (sender == miDeleteLevel)
         {
            calib.MaunalLevel(L, false, CurSelectedCmpds);
            calib.CalculateFunc();
         }
         if (sender == miDeleteAllLevels)
         {
            calib.MaunalLevel(-1, false, CurSelectedCmpds);
            // -1 with false removes every level of each selected compound.
            calib.CalculateFunc();
         }
         // Only calib.cmpds changes inside the loop. The grid rows stay until WinRefresh rebuilds
         // them, so SelectedRows does not shift while it is read.
         if (sender == miDeleteCmpd)
            for (int i = 0; i < gvCmpds.SelectedRows.Count; i++)
               g.Remove(ref calib.cmpds, gvCmpds.SelectedRows[i].Tag as Compound);
         // Runs for every menu item except a cancelled column dialog, so tabs and grid match the
         // changed data.
         WinRefresh();
      }

      private void gvCmpds_SelectionChanged(object sender, EventArgs e)
      {
         // Only mouse-driven selection changes, when the grid has captured the mouse, are mirrored
         // onto the peaks. Selection changes from code, such as rebuilding rows, are ignored.
         if (!gvCmpds.Capture) return;
         MyCDF cdf = cpChroms.CurCDF;
         if (cdf == null) return;

         // The selected compounds are copied into an array before any peak is changed.
         Compound[] cmpds = new Compound[gvCmpds.SelectedRows.Count];
         for (int i = 0; i < cmpds.Length; i++) cmpds[i] = gvCmpds.SelectedRows[i].Tag as Compound;

         for (int i = 0; i < cdf.analyse.mpeaks.Count; i++)
         {
            Peak peak = cdf.analyse.mpeaks[i] as Peak;
            Compound compound = calib.FindCompound(peak.pkv.X, true);
            // A peak is selected exactly when its matched compound is among the selected rows.
            // Peaks with no match end up unselected.
            peak.selected = Array.IndexOf<Compound>(cmpds, compound) >= 0;
         }
         // Redraws the run so the new peak selection is visible.
         cpChroms.Invalidate();
      }
      /// <summary>
      /// Writes an edited cell back to the compound's data, then refits the curves. A cast that
      /// fails on an unexpected value type is caught and reported in a message box.
      /// </summary>
      private void gvCmpds_CellEndEdit(object sender, DataGridViewCellEventArgs e)
      {
         // The compound is taken from the row's Tag, set when WinRefresh built the row.
         Compound compound = gvCmpds.Rows[e.RowIndex].Tag as Compound;
         CmpdInfo cinfo = compound.info;
         int clmIndex = e.ColumnIndex;
         // No current cell means no value to store. WinRefresh, for example, clears the current
         // cell before rebuilding.
         if (gvCmpds.CurrentCell == null) return;
         object value = gvCmpds.CurrentCell.Value;

         try
         {
            // Check-box cells hold a bool. A null value makes the cast throw, and the catch below
            // reports it.
            if (clmIndex == clmUse.Index) cinfo.used = (bool)value;
            else if (clmIndex == clmCmpdName.Index)
            {
               // A cleared name cell is stored as an empty string rather than null.
               string name = value != null ? (string)value : "";
               cinfo.name = name;
               // Compound tab pages start at index 1, because tab 0 is the main list.
               tcCmpds.TabPages[1 + e.RowIndex].Text = name;
               //如果是内标物质，要将浓缩表中所有相应的物质更新
               for (int i = 0; i < gvCmpds.RowCount; i++)
               {
                  Compound c1 = gvCmpds.Rows[i].Tag as Compound;
                  // Every compound that uses the renamed compound as its internal standard gets
                  // its internal-standard cell updated to the new name.
                  if (c1.info.istd == compound)
                     gvCmpds.Rows[i].Cells[clmInternal.Name].Value = name;
               }
            }
            else if (clmIndex == clmLeftWidth.Index) cinfo.winLeft = (float)value; //%
            else if (clmIndex == clmRightWidth.Index) cinfo.winRight = (float)value; //%
            else if (clmIndex == clmFreeFactor.Index) cinfo.cusFactors = (string)value;
            else if (clmIndex == clmAmount.Index)
            {
               // An amount is stored only if the compound already has level L. For other rows the
               // edit is ignored.
               if (L < compound.levels.Count)
                  (compound.levels[L] as Level).SetAmount((float)value);
            }
            // Refits after every handled edit so curves and calculated values follow the new data.
            calib.CalculateFunc();
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, tpCmpds.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      /// <summary>
      /// Maps the combo box text back to a style value. The text is matched against the column's
      /// drop-down items or these literal texts; any other text leaves the style as it was.
      /// </summary>
      private void gvCmpds_OnDropDownClosed(object sender, EventArgs e)
      {
         // The row and column come from the grid's current cell, since the event only carries the
         // combo box as sender.
         Compound compound = gvCmpds.CurrentRow.Tag as Compound;
         CmpdInfo cinfo = compound.info;
         int clmIndex = gvCmpds.CurrentCell.ColumnIndex;
         // The text is read before any change, and it is the text shown in the closed combo box.
         string value = (sender as ComboBox).Text;

         try
         {
            if (clmIndex == clmRespStyle.Index)
            {
               int ri = clmRespStyle.Items.IndexOf(value);
               RespStyle[] rs = { RespStyle.Area, RespStyle.LnArea, RespStyle.SqrtArea, RespStyle.Height };
               // An index outside the array, such as -1 for text not in the list, leaves the style
               // as it was.
               if (ri >= 0 && ri < rs.Length) cinfo.respStyle = rs[ri];
               // Run after the index mapping, so a match on one of these literal texts has the
               // final say.
               switch ((string)value)
               {
                  case "面积": cinfo.respStyle = RespStyle.Area; break;
                  case "Ln面积": cinfo.respStyle = RespStyle.LnArea; break;
                  case "√面积": cinfo.respStyle = RespStyle.SqrtArea; break;
                  case "高度": cinfo.respStyle = RespStyle.Height; break;
               }
            }
            else if (clmIndex == clmAmtStyle.Index)
            {
               int ai = clmAmtStyle.Items.IndexOf(value);
               AmountStyle[] ams = { AmountStyle.Origin, AmountStyle.LnAmount };
               if (ai >= 0 && ai < ams.Length) cinfo.amountStyle = ams[ai];
               switch ((string)value)
               {
                  case "(原值)": cinfo.amountStyle = AmountStyle.Origin; break;
                  case "Ln数量": cinfo.amountStyle = AmountStyle.LnAmount; break;
               }
            }
            // The response style changes how the response is computed, so the curves are refitted
            // before the cells are refreshed.
            calib.CalculateFunc();
            DataGridViewCellCollection cells = gvCmpds.CurrentRow.Cells;
            // After the refit, the current level's cells are refreshed, or cleared if the compound
            // has no level L.
            if (L < compound.levels.Count)
            {
               Level level = compound.levels[L] as Level;
               cells[clmResponse.Name].Value = level.Response;
               cells[clmAmount.Name].Value = level.amount;
               cells[clmRecNum.Name].Value = level.SecsNum;
            }
            else
            {
               cells[clmResponse.Name].Value = null;
               cells[clmAmount.Name].Value = null;
               cells[clmRecNum.Name].Value = null;
            }
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, tpCmpds.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      private void gvCmpds_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
      {
         // A check-box click commits at once, so the value is stored without leaving the cell.
         if (e.ColumnIndex == clmUse.Index) gvCmpds.EndEdit();
         // Clicking a row header moves the current cell to the retention-time column of that row.
         if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex == -1 && gvCmpds.CurrentRow != null)
            gvCmpds.CurrentCell = gvCmpds.CurrentRow.Cells[clmPeakRT.Name];
      }
      private void gvCmpds_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         if (e.RowIndex < 0) return;
         DataGridViewRow row = gvCmpds.Rows[e.RowIndex];
         Compound compound = row.Tag as Compound;
         if (compound == null) return;
      }
      private void gvCmpds_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         if (e.RowIndex < 0) return;
         DataGridViewRow row = gvCmpds.Rows[e.RowIndex];
         Compound compound = row.Tag as Compound;
         CmpdInfo cinfo = compound.info;
         if (e.ColumnIndex == clmInternal.Index)
         {
            // The dialog gets the row index as the compound's position in calib.cmpds, which
            // assumes rows are in the same order as the compounds.
            if (DialogResult.OK == dlgSetInternal.ShowDialog(calib.cmpds, e.RowIndex))
            {
               // Read back from the compound, since the dialog stores the choice there.
               Compound istd = compound.info.istd;
               row.Cells[clmInternal.Name].Value = istd != null ? istd.info.name : "";
            }
            calib.CalculateFunc();
         }
      }

      private void tcCmpds_Resize(object sender, EventArgs e)
      {
         pnlCmpd.Location = tcCmpds.Location;
         pnlCmpd.Width = tcCmpds.Width;
         // The panel covers the tab control except for the bottom tab strip. Example: a height of
         // 433 with tabs 23 high gives 433 - 23 - 4 = 406.
         pnlCmpd.Height = tcCmpds.Height - tcCmpds.ItemSize.Height - 4;
      }
      private void tcCmpds_SelectedIndexChanged(object sender, EventArgs e)
      {
         // The main tab shows the tab control. Compound tabs bring pnlCmpd to the front over the
         // same area.
         if (tcCmpds.SelectedTab == tpCmpds) tcCmpds.BringToFront(); else pnlCmpd.BringToFront();
         // Adding compounds or levels and loading standard runs are allowed only on the main tab.
         miCalib.Enabled = nudLevel.Enabled =
         btnAddCmpdLevel.Enabled = btnAddCmpdsLevel.Enabled =
         btnAddSelCmpd.Enabled = btnAddAllCmpds.Enabled =
            btnCloseStand.Enabled = btnOpenStand.Enabled =
            (tcCmpds.SelectedTab == tpCmpds);
         // The internal or external switch shows only on compound tabs, where the curves are
         // visible.
         lbIntOrExt.Visible = tcCmpds.SelectedIndex != 0;

         // Refreshes the view that just became active.
         WinRefresh();
      }
      /// <summary>
      /// Rebuilds the title, the tab pages and whichever view is active from calib. Call it after
      /// any change to the data.
      /// </summary>
      private void WinRefresh()
      {
         // Example: with no host file reference, the title is just the Calibm text. An opened host
         // file adds its project and logical path.
         this.Text = myTxt.Calib.Calibm + (calib.CF != null ? calib.CF.Proj + calib.CF.lFullPath : "");
         lbIntOrExt.Text = calib.show_internal ? myTxt.Calib.Internal : myTxt.Calib.External;
         #region 内标物质标签栏字符设置
         // The internal-standard caption and value show only in internal view.
         lbInternal.Visible
           = lbInternalV.Visible = calib.show_internal;
         #endregion
         #region 处理底部标签页
         // Keeps exactly one tab page per compound plus the main tab. Extra pages are removed from
         // index 1, and missing pages are added at the end.
         while (tcCmpds.TabPages.Count > 1 + calib.cmpds.Length)
            tcCmpds.TabPages.RemoveAt(1);
         while (tcCmpds.TabPages.Count < 1 + calib.cmpds.Length)
            tcCmpds.TabPages.Add("");
         // Each compound tab's text is written only when it differs from the compound's name.
         for (int i = 0; i < calib.cmpds.Length; i++)
            if (tcCmpds.TabPages[1 + i].Text != calib.cmpds[i].info.name)
               tcCmpds.TabPages[1 + i].Text = calib.cmpds[i].info.name;
         #endregion
         if (tcCmpds.SelectedTab == tpCmpds)
         {
            #region 将数据连接到gvCmpds
            // Redraws the run panel along with the grid, since peak selection can depend on the
            // compounds.
            cpChroms.Invalidate();
            // The pending edit is cancelled and the current cell is cleared before the rows are
            // rebuilt. Otherwise the edited value could be written to a row that no longer exists.
            gvCmpds.CancelEdit();
            gvCmpds.CurrentCell = null;
            gvCmpds.Rows.Clear();
            for (int i = 0; i < calib.cmpds.Length; i++)
            {
               Compound compound = calib.cmpds[i];
               // AddNewRow takes the compound, and later handlers read it back from the row's Tag.
               DataGridViewCellCollection cells = gvCmpds.AddNewRow(compound).Cells;
               cells[clmUse.Name].Value = compound.info.used;
               cells[clmCmpdName.Name].Value = compound.info.name;
               cells[clmPeakRT.Name].Value = compound.info.pkRT;
               cells[clmLeftWidth.Name].Value = compound.info.winLeft;
               cells[clmRightWidth.Name].Value = compound.info.winRight;
               Compound istd = compound.info.istd;
               cells[clmInternal.Name].Value = istd != null ? istd.info.name : "";
               cells[clmRespStyle.Name].Value = respStyleStr(compound.info.respStyle);
               cells[clmAmtStyle.Name].Value = amountStyleStr(compound.info.amountStyle);
               cells[clmFreeFactor.Name].Value = compound.info.cusFactors;
               // Example: with the selector at 3, L is 2. A compound holding two levels has
               // indexes 0 and 1 only, so its level cells are left empty.
               if (L < compound.levels.Count)
               {
                  Level level = compound.levels[L] as Level;
                  cells[clmResponse.Name].Value = level.Response;
                  cells[clmAmount.Name].Value = level.amount;
                  cells[clmRecNum.Name].Value = level.SecsNum;
               }
               else
               {
                  cells[clmResponse.Name].Value = null;
                  cells[clmAmount.Name].Value = null;
                  cells[clmRecNum.Name].Value = null;
               }
            }
            // Cleared again after the rebuild, so no cell starts in edit mode. The grid enters
            // edit mode on entry.
            gvCmpds.CurrentCell = null;
            #endregion
         }
         else
         {
            #region 将数据连接到gvCaliLevels
            // Cancels any pending edit of the fixed rows before their values are overwritten.
            gvCaliLevels.CancelEdit();
            // The selected tab index minus 1 is the compound index, since tab 0 is the main list.
            Compound compound = calib.cmpds[tcCmpds.SelectedIndex - 1];
            // Covers all 20 fixed rows, so a compound with fewer levels leaves the rest blank.
            for (int i = 0; i < gvCaliLevels.RowCount; i++)
            {
               DataGridViewRow row = gvCaliLevels.Rows[i];
               DataGridViewCellCollection cells = row.Cells;
               // Rows past the compound's level count are blanked, and their Tag is set to null so
               // the Use click handler skips them.
               if (i < compound.levels.Count)
               {
                  Level level = compound.levels[i] as Level;
                  row.Tag = level;
                  cells[cmResponse.Name].Value = level.Response;
                  cells[cmAmount.Name].Value = level.Amount;
                  cells[cmCalcu.Name].Value = calib.show_internal ? level.iCalcu : level.calcu;
                  cells[cmDepart.Name].Value = calib.show_internal ? level.iDepart : level.depart;
                  cells[cmRecNum.Name].Value = level.SecsNum;
                  // The Use check-box cell is read back in gvCaliLevels_CellMouseUp.
                  cells[cmUse.Name].Value = level.used;
               }
               else
               {
                  row.Tag = null;
                  cells[cmResponse.Name].Value = null;
                  cells[cmAmount.Name].Value = null;
                  cells[cmCalcu.Name].Value = null;
                  cells[cmDepart.Name].Value = null;
                  cells[cmRecNum.Name].Value = null;
                  cells[cmUse.Name].Value = false;
               }
            }
            CmpdInfo info = compound.info;
            // The internal-standard value is blanked in external view, matching the hidden
            // caption.
            lbInternalV.Text = calib.show_internal ? info.IstdName : "";
            lbRespStyleV.Text = respStyleStr(info.respStyle);
            lbAmtStyleV.Text = amountStyleStr(info.amountStyle);
            prinolio.calcu.func f1 = calib.show_internal ? compound.iFunc : compound.eFunc;
            // The combo index is the enum value itself; see the constructor.
            cbCurveStyle.SelectedIndex = (int)f1.curveFit;
            cbOriginStyle.SelectedIndex = (int)f1.original;
            lbFunc.Text = f1.GetEquationStr();
            lbCorrCoefV.Text = f1.GetCorrFactorTxt();
            string respUnit = RetRespUnit(compound);
            // respUnit is passed by reference and may be changed by the panel. The residual text
            // below uses the value after that call.
            fpCmpd.LinkFunc(compound, calib.show_internal, tbAmtUnit.Text, ref respUnit);
            lbRemnantV.Text = f1.GetResiduumTxt(respUnit);
            fpCmpd.Invalidate();
            #endregion
         }
      }
      string respStyleStr(RespStyle style)
      {
         switch (style)
         {
            // Ln and square-root styles prefix the translated area word, and any other value gives
            // "?".
            case RespStyle.Area: return myTxt.Prinolio.pkArea;
            case RespStyle.Height: return myTxt.Prinolio.pkHeight;
            case RespStyle.LnArea: return "Ln" + myTxt.Prinolio.pkArea;
            case RespStyle.SqrtArea: return "√" + myTxt.Prinolio.pkArea;
         }
         return "?";
      }
      string amountStyleStr(AmountStyle style)
      {
         switch (style)
         {
            case AmountStyle.Origin: return myTxt.Prinolio.Origin;
            // Example: with the translated word "Amount", LnAmount shows "LnAmount".
            case AmountStyle.LnAmount: return "Ln" + myTxt.Prinolio.Amount;
         }
         return "?";
      }
      /// <summary>
      /// Builds the response unit for labels. Area adds ".s" to a converted unit: "mV" gives
      /// "uV.s", any other unit gives "uAU.s", and "?" gives "?.s". Height keeps the signal unit.
      /// Ln and square-root responses have no unit and show "-".
      /// </summary>
      string RetRespUnit(Compound compound)
      {
         // Starts as the calibration's signal unit, set by CheckUnit from the first accepted run.
         string respUnit = calib.sigUnit;
         switch (compound.info.respStyle)
         {
            case RespStyle.Area:
               // The unit is trimmed and lowercased first, so " MV " gives "uV.s" just like "mV".
               respUnit = (respUnit == "?" ? "?" : respUnit.ToLower().Trim() == "mv" ? "uV" : "uAU") + ".s";
               break;
            // Height responses are in the detector unit, so the signal unit is returned unchanged.
            case RespStyle.Height: break;
            case RespStyle.LnArea:
            case RespStyle.SqrtArea: respUnit = "-"; break;
         }
         return respUnit;
      }

      private void gvCaliLevels_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
      {
         // EndEdit runs first, so the check-box value is committed before it is read.
         if (e.ColumnIndex == cmUse.Index && e.RowIndex >= 0)
            if (gvCaliLevels.EndEdit())
            {
               DataGridViewRow row = gvCaliLevels.Rows[e.RowIndex];
               Level level = row.Tag as Level;
               // The Tag is null on blank rows past the level count, so clicking them stores
               // nothing. The curves are still refitted and the view refreshed.
               if (level != null) level.used = (bool)row.Cells[cmUse.Name].Value;
               calib.CalculateFunc();
               WinRefresh();
            }
      }

      private void gvCmpds_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
      {
         // Only the level columns, whose names contain "\0", trigger a repaint of the three level
         // headers.
         if (!e.Column.Name.Contains("\0")) return;
         // The three level headers are repainted together, since their text depends on the level
         // number.
         gvCmpds.InvalidateCell(clmResponse.HeaderCell);
         gvCmpds.InvalidateCell(clmAmount.HeaderCell);
         gvCmpds.InvalidateCell(clmRecNum.HeaderCell);
      }

      private void cbFuncStyle_SelectionChangeCommitted(object sender, EventArgs e)
      {
         // The selected tab index minus 1 is the compound index, because tab 0 is the main list.
         Compound compound = calib.cmpds[tcCmpds.SelectedIndex - 1];
         prinolio.calcu.func func = calib.show_internal ? compound.iFunc : compound.eFunc;
         // Both combo boxes are read together, so changing either one stores both selections.
         func.curveFit = (prinolio.calcu.CurveFit)cbCurveStyle.SelectedIndex;
         func.original = (prinolio.calcu.Original)cbOriginStyle.SelectedIndex;
         // The refit uses the new fit and origin settings, then WinRefresh shows the new equation
         // and coefficients.
         calib.CalculateFunc();
         WinRefresh();
      }

      private void cmsCmpds_Opening(object sender, CancelEventArgs e)
      {
         // Opening the context menu while a cell is being edited moves to the next visible cell in
         // the row. This commits the edit before any menu action reads the data.
         if (gvCmpds.CurrentCell != null && gvCmpds.CurrentCell.IsInEditMode)
         {
            // The search runs to the right only. With no visible cell to the right, the current
            // cell and its edit stay as they are.
            for (int i = gvCmpds.CurrentCell.ColumnIndex + 1; i < gvCmpds.ColumnCount; i++)
               if (gvCmpds.CurrentRow.Cells[i].Visible)
               {
                  gvCmpds.CurrentCell = gvCmpds.CurrentRow.Cells[i];
                  break;
               }
         }
      }
      #region 用户界面设置
      /// <summary>
      /// Loads the per-user layout from Config/&lt;user&gt;.ui2. If the file cannot be loaded,
      /// Chinese is used and the window keeps its current size and folders.
      /// </summary>
      void LoadUI()
      {
         const string suffix = ".ui2";
         // Example: user name "lab" gives the file Config/lab.ui2 under the application's start
         // folder.
         string fn = Loginer.name + suffix;
         if (!prinolio.g.Load(wInfo.Read
            , Application.StartupPath + "/Config/" + fn, fn))
         {
            // The fallback also runs the language refresh, so texts are set even without a saved
            // layout.
            miView_Click(miLgChinese, null);
            return;
         }

         // Any saved code other than Chinese or English selects the Japanese menu item.
         ToolStripMenuItem mi
            = wInfo.language == (byte)Languages.Chinese ? miLgChinese : wInfo.language == (byte)Languages.English ? miLgEnglish : miLgJapan;
         miView_Click(mi, null);

         // The window state is set to Normal first, so the saved position and size apply to the
         // restored window.
         WindowState = FormWindowState.Normal;
         this.Left = wInfo.left;
         this.Top = wInfo.top;
         this.Width = wInfo.width;
         this.Height = wInfo.height;

         // These folders replace the start values set in the constructor, so the dialogs open
         // where the user last was.
         ofdCalib.InitialDirectory = wInfo.calib_ofd_ini;
         sfdCalib.InitialDirectory = wInfo.calib_sfd_ini;
         ofdStand.InitialDirectory = wInfo.stand_ofd_ini;
         // The saved column layout is applied after DefaultCI was captured in Show.
         gvCmpds.ApplyCI(wInfo.cisCmpds);
      }
      /// <summary>
      /// Saves the language, bounds, dialog folders and column layout to Config/&lt;user&gt;.ui2.
      /// The file name must match the one LoadUI reads.
      /// </summary>
      void SaveUI()
      {
         // Saves the language currently active rather than the one loaded at start.
         wInfo.language = prinolio.g.Lang;
         #region 保存位置用的UI5 界面大小
         // In normal state the live bounds are the ones to keep.
         if (WindowState == FormWindowState.Normal)
         {
            wInfo.left = this.Left;
            wInfo.top = this.Top;
            wInfo.width = this.Width;
            wInfo.height = this.Height;
         }
         else
         {
            // When maximized or minimized, RestoreBounds gives the normal-state bounds to save, so
            // the next start does not save the maximized size.
            wInfo.left = RestoreBounds.Left;
            wInfo.top = RestoreBounds.Top;
            wInfo.width = RestoreBounds.Width;
            wInfo.height = RestoreBounds.Height;
         }
         #endregion
         // The folders stored here are those the dialogs were last moved to in miFile_Click.
         wInfo.calib_ofd_ini = ofdCalib.InitialDirectory;
         wInfo.calib_sfd_ini = sfdCalib.InitialDirectory;
         wInfo.stand_ofd_ini = ofdStand.InitialDirectory;
         // The grid's current column layout is saved, to be applied again by LoadUI.
         wInfo.cisCmpds = gvCmpds.RetCurrentCI(false);
         //保存用户样式
         prinolio.g.Save(new WriteB(wInfo.Write), Application.StartupPath + "/Config/" + Loginer.name + ".ui2");
      }
      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Container for designer components such as the context menu, disposed together in Dispose.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         // Disposes the designer components only on an explicit dispose, not from a finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Several settings here are relied on in code: the default cell format "0.000" is used by
      /// printing, the read-only flags set here drive SetReadOnlyColor, the 40-pixel header height
      /// feeds combH in Show, the bottom tabs' ItemSize height is used by tcCmpds_Resize,
      /// KeyPreview lets Escape reach the form, and clmAmtStyle and clmFreeFactor start hidden. The
      /// gvCmpds column order also sets what the column dialog shows by default.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
         this.msMain = new MenuStrip();
         this.miFile = new ToolStripMenuItem();
         this.miFiNew = new ToolStripMenuItem();
         this.miFiOpen = new ToolStripMenuItem();
         this.miFiSave = new ToolStripMenuItem();
         this.miFiSaveAs = new ToolStripMenuItem();
         this.toolStripSeparator4 = new ToolStripSeparator();
         this.miFiOpenStand = new ToolStripMenuItem();
         this.miFiCloseStand = new ToolStripMenuItem();
         this.toolStripSeparator5 = new ToolStripSeparator();
         this.miFiPreview = new ToolStripMenuItem();
         this.miFiPrint = new ToolStripMenuItem();
         this.miFiPrintSet = new ToolStripMenuItem();
         this.toolStripSeparator6 = new ToolStripSeparator();
         this.miFiExit = new ToolStripMenuItem();
         this.miCalib = new ToolStripMenuItem();
         this.miCbAddAllCmpds = new ToolStripMenuItem();
         this.miCbAddSelCmpd = new ToolStripMenuItem();
         this.toolStripSeparator11 = new ToolStripSeparator();
         this.miCbAddCmpdsLevel = new ToolStripMenuItem();
         this.miCbAddCmpdLevel = new ToolStripMenuItem();
         this.toolStripSeparator10 = new ToolStripSeparator();
         this.miCbCusCalcu = new ToolStripMenuItem();
         this.miView = new ToolStripMenuItem();
         this.miVwTopMost = new ToolStripMenuItem();
         this.toolStripSeparator7 = new ToolStripSeparator();
         this.miVwLanguage = new ToolStripMenuItem();
         this.miLgChinese = new ToolStripMenuItem();
         this.miLgEnglish = new ToolStripMenuItem();
         this.miLgJapan = new ToolStripMenuItem();
         this.toolStripSeparator8 = new ToolStripSeparator();
         this.miVwOption = new ToolStripMenuItem();
         this.miHelp = new ToolStripMenuItem();
         this.miHpHelp = new ToolStripMenuItem();
         this.tsMain = new ToolStrip();
         this.btnNew = new ToolStripButton();
         this.btnOpen = new ToolStripButton();
         this.btnSave = new ToolStripButton();
         this.toolStripSeparator1 = new ToolStripSeparator();
         this.btnOpenStand = new ToolStripButton();
         this.btnCloseStand = new ToolStripButton();
         this.toolStripSeparator2 = new ToolStripSeparator();
         this.lbAddCmpd = new ToolStripLabel();
         this.btnAddAllCmpds = new ToolStripButton();
         this.btnAddSelCmpd = new ToolStripButton();
         this.toolStripSeparator12 = new ToolStripSeparator();
         this.lbAddCaliLevel = new ToolStripLabel();
         this.btnAddCmpdsLevel = new ToolStripButton();
         this.btnAddCmpdLevel = new ToolStripButton();
         this.lbAmtUnit = new ToolStripLabel();
         this.tbAmtUnit = new ToolStripTextBox();
         this.lbCalibLevel = new ToolStripLabel();
         this.btnCusCalcu = new ToolStripButton();
         this.lbIntOrExt = new ToolStripLabel();
         this.statusStrip1 = new StatusStrip();
         this.tslbUser = new ToolStripStatusLabel();
         this.tslbExpress = new ToolStripStatusLabel();
         this.tcCmpds = new TabControl();
         this.tpCmpds = new TabPage();
         this.cmsCmpds = new ContextMenuStrip(this.components);
         this.miColumnSet = new ToolStripMenuItem();
         this.miDefaultClmSet = new ToolStripMenuItem();
         this.toolStripSeparator3 = new ToolStripSeparator();
         this.miClearLevel = new ToolStripMenuItem();
         this.miDeleteLevel = new ToolStripMenuItem();
         this.miDeleteAllLevels = new ToolStripMenuItem();
         this.toolStripSeparator9 = new ToolStripSeparator();
         this.miDeleteCmpd = new ToolStripMenuItem();
         this.splitter1 = new Splitter();
         this.pnlCmpd = new Panel();
         this.panel1 = new Panel();
         this.lbRemnantV = new Label();
         this.lbCorrCoefV = new Label();
         this.lbRemnant = new Label();
         this.lbCorrCoef = new Label();
         this.cbOriginStyle = new ComboBox();
         this.cbCurveStyle = new ComboBox();
         this.lbAmtStyleV = new Label();
         this.lbRespStyleV = new Label();
         this.lbInternalV = new Label();
         this.lbFunc = new Label();
         this.lbOriginStyle = new Label();
         this.lbAmtStyle = new Label();
         this.lbCurveStyle = new Label();
         this.lbRespStyle = new Label();
         this.lbInternal = new Label();
         this.gvCmpds = new myGridView();
         this.cpChroms = new CdfPanel();
         this.fpCmpd = new FuncPanel();
         this.gvCaliLevels = new myGridView();
         this.cmResponse = new DataGridViewTextBoxColumn();
         this.cmAmount = new DataGridViewTextBoxColumn();
         this.cmCalcu = new DataGridViewTextBoxColumn();
         this.cmDepart = new DataGridViewTextBoxColumn();
         this.cmRecNum = new DataGridViewTextBoxColumn();
         this.cmUse = new DataGridViewCheckBoxColumn();
         this.clmUse = new DataGridViewCheckBoxColumn();
         this.clmCmpdName = new DataGridViewTextBoxColumn();
         this.clmPeakRT = new DataGridViewTextBoxColumn();
         this.clmLeftWidth = new DataGridViewTextBoxColumn();
         this.clmRightWidth = new DataGridViewTextBoxColumn();
         this.clmInternal = new DataGridViewTextBoxColumn();
         this.clmRespStyle = new DataGridViewComboBoxColumn();
         this.clmAmtStyle = new DataGridViewComboBoxColumn();
         this.clmFreeFactor = new DataGridViewTextBoxColumn();
         this.clmResponse = new DataGridViewTextBoxColumn();
         this.clmAmount = new DataGridViewTextBoxColumn();
         this.clmRecNum = new DataGridViewTextBoxColumn();
         this.msMain.SuspendLayout();
         this.tsMain.SuspendLayout();
         this.statusStrip1.SuspendLayout();
         this.tcCmpds.SuspendLayout();
         this.tpCmpds.SuspendLayout();
         this.cmsCmpds.SuspendLayout();
         this.pnlCmpd.SuspendLayout();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gvCmpds)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gvCaliLevels)).BeginInit();
         this.SuspendLayout();
         // 
         // msMain
         // 
         this.msMain.Items.AddRange(new ToolStripItem[] {
            this.miFile,
            this.miCalib,
            this.miView,
            this.miHelp});
         this.msMain.Location = new Point(0, 0);
         this.msMain.Name = "msMain";
         this.msMain.Padding = new Padding(7, 2, 0, 2);
         this.msMain.Size = new Size(940, 25);
         this.msMain.TabIndex = 0;
         this.msMain.Text = "menuStrip1";
         // 
         // miFile
         // 
         this.miFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.miFiNew,
            this.miFiOpen,
            this.miFiSave,
            this.miFiSaveAs,
            this.toolStripSeparator4,
            this.miFiOpenStand,
            this.miFiCloseStand,
            this.toolStripSeparator5,
            this.miFiPreview,
            this.miFiPrint,
            this.miFiPrintSet,
            this.toolStripSeparator6,
            this.miFiExit});
         this.miFile.Name = "miFile";
         this.miFile.Size = new Size(39, 21);
         this.miFile.Text = "File";
         // 
         // miFiNew
         // 
         this.miFiNew.Name = "miFiNew";
         this.miFiNew.Size = new Size(141, 22);
         this.miFiNew.Text = "New";
         this.miFiNew.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiOpen
         // 
         this.miFiOpen.Name = "miFiOpen";
         this.miFiOpen.Size = new Size(141, 22);
         this.miFiOpen.Text = "Open";
         this.miFiOpen.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiSave
         // 
         this.miFiSave.Name = "miFiSave";
         this.miFiSave.Size = new Size(141, 22);
         this.miFiSave.Text = "Save";
         this.miFiSave.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiSaveAs
         // 
         this.miFiSaveAs.Name = "miFiSaveAs";
         this.miFiSaveAs.Size = new Size(141, 22);
         this.miFiSaveAs.Text = "SaveAs";
         this.miFiSaveAs.Click += new System.EventHandler(this.miFile_Click);
         // 
         // toolStripSeparator4
         // 
         this.toolStripSeparator4.Name = "toolStripSeparator4";
         this.toolStripSeparator4.Size = new Size(138, 6);
         // 
         // miFiOpenStand
         // 
         this.miFiOpenStand.Name = "miFiOpenStand";
         this.miFiOpenStand.Size = new Size(141, 22);
         this.miFiOpenStand.Text = "OpenStand";
         this.miFiOpenStand.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiCloseStand
         // 
         this.miFiCloseStand.Name = "miFiCloseStand";
         this.miFiCloseStand.Size = new Size(141, 22);
         this.miFiCloseStand.Text = "CloseStand";
         this.miFiCloseStand.Click += new System.EventHandler(this.miFile_Click);
         // 
         // toolStripSeparator5
         // 
         this.toolStripSeparator5.Name = "toolStripSeparator5";
         this.toolStripSeparator5.Size = new Size(138, 6);
         // 
         // miFiPreview
         // 
         this.miFiPreview.Name = "miFiPreview";
         this.miFiPreview.Size = new Size(141, 22);
         this.miFiPreview.Text = "Preview";
         this.miFiPreview.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiPrint
         // 
         this.miFiPrint.Name = "miFiPrint";
         this.miFiPrint.Size = new Size(141, 22);
         this.miFiPrint.Text = "Print";
         this.miFiPrint.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miFiPrintSet
         // 
         this.miFiPrintSet.Name = "miFiPrintSet";
         this.miFiPrintSet.Size = new Size(141, 22);
         this.miFiPrintSet.Text = "PrintSet";
         this.miFiPrintSet.Click += new System.EventHandler(this.miFile_Click);
         // 
         // toolStripSeparator6
         // 
         this.toolStripSeparator6.Name = "toolStripSeparator6";
         this.toolStripSeparator6.Size = new Size(138, 6);
         // 
         // miFiExit
         // 
         this.miFiExit.Name = "miFiExit";
         this.miFiExit.Size = new Size(141, 22);
         this.miFiExit.Text = "Exit";
         this.miFiExit.Click += new System.EventHandler(this.miFile_Click);
         // 
         // miCalib
         // 
         this.miCalib.DropDownItems.AddRange(new ToolStripItem[] {
            this.miCbAddAllCmpds,
            this.miCbAddSelCmpd,
            this.toolStripSeparator11,
            this.miCbAddCmpdsLevel,
            this.miCbAddCmpdLevel,
            this.toolStripSeparator10,
            this.miCbCusCalcu});
         this.miCalib.Name = "miCalib";
         this.miCalib.Size = new Size(49, 21);
         this.miCalib.Text = "Calib";
         // 
         // miCbAddAllCmpds
         // 
         this.miCbAddAllCmpds.Name = "miCbAddAllCmpds";
         this.miCbAddAllCmpds.Size = new Size(170, 22);
         this.miCbAddAllCmpds.Text = "AddAllCmpds";
         this.miCbAddAllCmpds.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // miCbAddSelCmpd
         // 
         this.miCbAddSelCmpd.Name = "miCbAddSelCmpd";
         this.miCbAddSelCmpd.Size = new Size(170, 22);
         this.miCbAddSelCmpd.Text = "AddSelCmpd";
         this.miCbAddSelCmpd.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // toolStripSeparator11
         // 
         this.toolStripSeparator11.Name = "toolStripSeparator11";
         this.toolStripSeparator11.Size = new Size(167, 6);
         // 
         // miCbAddCmpdsLevel
         // 
         this.miCbAddCmpdsLevel.Name = "miCbAddCmpdsLevel";
         this.miCbAddCmpdsLevel.Size = new Size(170, 22);
         this.miCbAddCmpdsLevel.Text = "AddCmpdsLevel";
         this.miCbAddCmpdsLevel.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // miCbAddCmpdLevel
         // 
         this.miCbAddCmpdLevel.Name = "miCbAddCmpdLevel";
         this.miCbAddCmpdLevel.Size = new Size(170, 22);
         this.miCbAddCmpdLevel.Text = "AddCmpdLevel";
         this.miCbAddCmpdLevel.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // toolStripSeparator10
         // 
         this.toolStripSeparator10.Name = "toolStripSeparator10";
         this.toolStripSeparator10.Size = new Size(167, 6);
         // 
         // miCbCusCalcu
         // 
         this.miCbCusCalcu.Name = "miCbCusCalcu";
         this.miCbCusCalcu.Size = new Size(170, 22);
         this.miCbCusCalcu.Text = "CusCalcu";
         this.miCbCusCalcu.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // miView
         // 
         this.miView.DropDownItems.AddRange(new ToolStripItem[] {
            this.miVwTopMost,
            this.toolStripSeparator7,
            this.miVwLanguage,
            this.toolStripSeparator8,
            this.miVwOption});
         this.miView.Name = "miView";
         this.miView.Size = new Size(47, 21);
         this.miView.Text = "View";
         // 
         // miVwTopMost
         // 
         this.miVwTopMost.Name = "miVwTopMost";
         this.miVwTopMost.Size = new Size(133, 22);
         this.miVwTopMost.Text = "TopMost";
         this.miVwTopMost.Click += new System.EventHandler(this.miView_Click);
         // 
         // toolStripSeparator7
         // 
         this.toolStripSeparator7.Name = "toolStripSeparator7";
         this.toolStripSeparator7.Size = new Size(130, 6);
         // 
         // miVwLanguage
         // 
         this.miVwLanguage.DropDownItems.AddRange(new ToolStripItem[] {
            this.miLgChinese,
            this.miLgEnglish,
            this.miLgJapan});
         this.miVwLanguage.Name = "miVwLanguage";
         this.miVwLanguage.Size = new Size(133, 22);
         this.miVwLanguage.Text = "Language";
         // 
         // miLgChinese
         // 
         this.miLgChinese.Name = "miLgChinese";
         this.miLgChinese.Size = new Size(117, 22);
         this.miLgChinese.Text = "中文";
         this.miLgChinese.Click += new System.EventHandler(this.miView_Click);
         // 
         // miLgEnglish
         // 
         this.miLgEnglish.Name = "miLgEnglish";
         this.miLgEnglish.Size = new Size(117, 22);
         this.miLgEnglish.Text = "English";
         this.miLgEnglish.Click += new System.EventHandler(this.miView_Click);
         // 
         // miLgJapan
         // 
         this.miLgJapan.Name = "miLgJapan";
         this.miLgJapan.Size = new Size(117, 22);
         this.miLgJapan.Text = "Japan";
         this.miLgJapan.Click += new System.EventHandler(this.miView_Click);
         // 
         // toolStripSeparator8
         // 
         this.toolStripSeparator8.Name = "toolStripSeparator8";
         this.toolStripSeparator8.Size = new Size(130, 6);
         // 
         // miVwOption
         // 
         this.miVwOption.Name = "miVwOption";
         this.miVwOption.Size = new Size(133, 22);
         this.miVwOption.Text = "Option";
         this.miVwOption.Click += new System.EventHandler(this.miView_Click);
         // 
         // miHelp
         // 
         this.miHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.miHpHelp});
         this.miHelp.Name = "miHelp";
         this.miHelp.Size = new Size(47, 21);
         this.miHelp.Text = "Help";
         // 
         // miHpHelp
         // 
         this.miHpHelp.Name = "miHpHelp";
         this.miHpHelp.ShortcutKeys = Keys.F1;
         this.miHpHelp.Size = new Size(124, 22);
         this.miHpHelp.Text = "Help";
         this.miHpHelp.Click += new System.EventHandler(this.miHelp_Click);
         // 
         // tsMain
         // 
         this.tsMain.ImageScalingSize = new Size(32, 32);
         this.tsMain.Items.AddRange(new ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave,
            this.toolStripSeparator1,
            this.btnOpenStand,
            this.btnCloseStand,
            this.toolStripSeparator2,
            this.lbAddCmpd,
            this.btnAddAllCmpds,
            this.btnAddSelCmpd,
            this.toolStripSeparator12,
            this.lbAddCaliLevel,
            this.btnAddCmpdsLevel,
            this.btnAddCmpdLevel,
            this.lbAmtUnit,
            this.tbAmtUnit,
            this.lbCalibLevel,
            this.btnCusCalcu,
            this.lbIntOrExt});
         this.tsMain.Location = new Point(0, 25);
         this.tsMain.Name = "tsMain";
         this.tsMain.ShowItemToolTips = false;
         this.tsMain.Size = new Size(940, 39);
         this.tsMain.TabIndex = 1;
         this.tsMain.Text = "toolStrip1";
         // 
         // btnNew
         // 
         this.btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnNew.ImageTransparentColor = Color.Magenta;
         this.btnNew.Name = "btnNew";
         this.btnNew.Size = new Size(36, 36);
         this.btnNew.Text = "toolStripButton1";
         this.btnNew.Click += new System.EventHandler(this.miFile_Click);
         // 
         // btnOpen
         // 
         this.btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnOpen.ImageTransparentColor = Color.Magenta;
         this.btnOpen.Name = "btnOpen";
         this.btnOpen.Size = new Size(36, 36);
         this.btnOpen.Text = "toolStripButton2";
         this.btnOpen.Click += new System.EventHandler(this.miFile_Click);
         // 
         // btnSave
         // 
         this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnSave.ImageTransparentColor = Color.Magenta;
         this.btnSave.Name = "btnSave";
         this.btnSave.Size = new Size(36, 36);
         this.btnSave.Text = "toolStripButton3";
         this.btnSave.Click += new System.EventHandler(this.miFile_Click);
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         this.toolStripSeparator1.Size = new Size(6, 39);
         // 
         // btnOpenStand
         // 
         this.btnOpenStand.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnOpenStand.ImageTransparentColor = Color.Magenta;
         this.btnOpenStand.Name = "btnOpenStand";
         this.btnOpenStand.Size = new Size(36, 36);
         this.btnOpenStand.Text = "toolStripButton4";
         this.btnOpenStand.Click += new System.EventHandler(this.miFile_Click);
         // 
         // btnCloseStand
         // 
         this.btnCloseStand.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnCloseStand.ImageTransparentColor = Color.Magenta;
         this.btnCloseStand.Name = "btnCloseStand";
         this.btnCloseStand.Size = new Size(36, 36);
         this.btnCloseStand.Text = "toolStripButton5";
         this.btnCloseStand.Click += new System.EventHandler(this.miFile_Click);
         // 
         // toolStripSeparator2
         // 
         this.toolStripSeparator2.Name = "toolStripSeparator2";
         this.toolStripSeparator2.Size = new Size(6, 39);
         // 
         // lbAddCmpd
         // 
         this.lbAddCmpd.Name = "lbAddCmpd";
         this.lbAddCmpd.Size = new Size(67, 36);
         this.lbAddCmpd.Text = "AddCmpd";
         // 
         // btnAddAllCmpds
         // 
         this.btnAddAllCmpds.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnAddAllCmpds.ImageTransparentColor = Color.Magenta;
         this.btnAddAllCmpds.Name = "btnAddAllCmpds";
         this.btnAddAllCmpds.Size = new Size(36, 36);
         this.btnAddAllCmpds.Text = "toolStripButton6";
         this.btnAddAllCmpds.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // btnAddSelCmpd
         // 
         this.btnAddSelCmpd.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnAddSelCmpd.ImageTransparentColor = Color.Magenta;
         this.btnAddSelCmpd.Name = "btnAddSelCmpd";
         this.btnAddSelCmpd.Size = new Size(36, 36);
         this.btnAddSelCmpd.Text = "toolStripButton1";
         this.btnAddSelCmpd.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // toolStripSeparator12
         // 
         this.toolStripSeparator12.Name = "toolStripSeparator12";
         this.toolStripSeparator12.Size = new Size(6, 39);
         // 
         // lbAddCaliLevel
         // 
         this.lbAddCaliLevel.Name = "lbAddCaliLevel";
         this.lbAddCaliLevel.Size = new Size(82, 36);
         this.lbAddCaliLevel.Text = "AddCaliLevel";
         // 
         // btnAddCmpdsLevel
         // 
         this.btnAddCmpdsLevel.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnAddCmpdsLevel.ImageTransparentColor = Color.Magenta;
         this.btnAddCmpdsLevel.Name = "btnAddCmpdsLevel";
         this.btnAddCmpdsLevel.Size = new Size(36, 36);
         this.btnAddCmpdsLevel.Text = "toolStripButton7";
         this.btnAddCmpdsLevel.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // btnAddCmpdLevel
         // 
         this.btnAddCmpdLevel.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnAddCmpdLevel.ImageTransparentColor = Color.Magenta;
         this.btnAddCmpdLevel.Name = "btnAddCmpdLevel";
         this.btnAddCmpdLevel.Size = new Size(36, 36);
         this.btnAddCmpdLevel.Text = "toolStripButton8";
         this.btnAddCmpdLevel.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // lbAmtUnit
         // 
         this.lbAmtUnit.Margin = new Padding(10, 1, 0, 2);
         this.lbAmtUnit.Name = "lbAmtUnit";
         this.lbAmtUnit.Size = new Size(54, 36);
         this.lbAmtUnit.Text = "AmtUnit";
         // 
         // tbAmtUnit
         // 
         this.tbAmtUnit.Name = "tbAmtUnit";
         this.tbAmtUnit.Size = new Size(46, 39);
         this.tbAmtUnit.Text = "unit";
         this.tbAmtUnit.TextChanged += new System.EventHandler(this.tbAmtUnit_TextChanged);
         // 
         // lbCalibLevel
         // 
         this.lbCalibLevel.Margin = new Padding(10, 1, 0, 2);
         this.lbCalibLevel.Name = "lbCalibLevel";
         this.lbCalibLevel.Size = new Size(66, 36);
         this.lbCalibLevel.Text = "CalibLevel";
         // 
         // btnCusCalcu
         // 
         this.btnCusCalcu.Alignment = ToolStripItemAlignment.Right;
         this.btnCusCalcu.DisplayStyle = ToolStripItemDisplayStyle.Image;
         this.btnCusCalcu.ImageTransparentColor = Color.Magenta;
         this.btnCusCalcu.Name = "btnCusCalcu";
         this.btnCusCalcu.Size = new Size(36, 36);
         this.btnCusCalcu.Text = "toolStripButton1";
         this.btnCusCalcu.Click += new System.EventHandler(this.miCalib_Click);
         // 
         // lbIntOrExt
         // 
         this.lbIntOrExt.Alignment = ToolStripItemAlignment.Right;
         this.lbIntOrExt.ForeColor = Color.Blue;
         this.lbIntOrExt.Margin = new Padding(0, 1, 4, 2);
         this.lbIntOrExt.Name = "lbIntOrExt";
         this.lbIntOrExt.Size = new Size(55, 36);
         this.lbIntOrExt.Text = "IntOrExt";
         this.lbIntOrExt.Click += new System.EventHandler(this.miView_Click);
         // 
         // statusStrip1
         // 
         this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tslbUser,
            this.tslbExpress});
         this.statusStrip1.Location = new Point(0, 554);
         this.statusStrip1.Name = "statusStrip1";
         this.statusStrip1.Padding = new Padding(1, 0, 16, 0);
         this.statusStrip1.Size = new Size(940, 22);
         this.statusStrip1.TabIndex = 2;
         this.statusStrip1.Text = "statusStrip1";
         // 
         // tslbUser
         // 
         this.tslbUser.Name = "tslbUser";
         this.tslbUser.Size = new Size(35, 17);
         this.tslbUser.Text = "User";
         // 
         // tslbExpress
         // 
         this.tslbExpress.AutoSize = false;
         this.tslbExpress.Name = "tslbExpress";
         this.tslbExpress.Size = new Size(200, 17);
         this.tslbExpress.Text = "Express";
         // 
         // tcCmpds
         // 
         this.tcCmpds.Alignment = TabAlignment.Bottom;
         this.tcCmpds.Controls.Add(this.tpCmpds);
         this.tcCmpds.ItemSize = new Size(48, 23);
         this.tcCmpds.Location = new Point(14, 104);
         this.tcCmpds.Name = "tcCmpds";
         this.tcCmpds.SelectedIndex = 0;
         this.tcCmpds.Size = new Size(264, 433);
         this.tcCmpds.TabIndex = 3;
         this.tcCmpds.Resize += new System.EventHandler(this.tcCmpds_Resize);
         this.tcCmpds.SelectedIndexChanged += new System.EventHandler(this.tcCmpds_SelectedIndexChanged);
         // 
         // tpCmpds
         // 
         this.tpCmpds.Controls.Add(this.gvCmpds);
         this.tpCmpds.Controls.Add(this.splitter1);
         this.tpCmpds.Controls.Add(this.cpChroms);
         this.tpCmpds.Location = new Point(4, 4);
         this.tpCmpds.Name = "tpCmpds";
         this.tpCmpds.Size = new Size(256, 402);
         this.tpCmpds.TabIndex = 0;
         this.tpCmpds.Text = "Main";
         this.tpCmpds.UseVisualStyleBackColor = true;
         // 
         // cmsCmpds
         // 
         this.cmsCmpds.Items.AddRange(new ToolStripItem[] {
            this.miColumnSet,
            this.miDefaultClmSet,
            this.toolStripSeparator3,
            this.miClearLevel,
            this.miDeleteLevel,
            this.miDeleteAllLevels,
            this.toolStripSeparator9,
            this.miDeleteCmpd});
         this.cmsCmpds.Name = "cmsCmpds";
         this.cmsCmpds.Size = new Size(163, 148);
         this.cmsCmpds.Opening += new CancelEventHandler(this.cmsCmpds_Opening);
         // 
         // miColumnSet
         // 
         this.miColumnSet.Name = "miColumnSet";
         this.miColumnSet.Size = new Size(162, 22);
         this.miColumnSet.Text = "ColumnSet";
         this.miColumnSet.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // miDefaultClmSet
         // 
         this.miDefaultClmSet.Name = "miDefaultClmSet";
         this.miDefaultClmSet.Size = new Size(162, 22);
         this.miDefaultClmSet.Text = "DefaultClmSet";
         this.miDefaultClmSet.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // toolStripSeparator3
         // 
         this.toolStripSeparator3.Name = "toolStripSeparator3";
         this.toolStripSeparator3.Size = new Size(159, 6);
         // 
         // miClearLevel
         // 
         this.miClearLevel.Name = "miClearLevel";
         this.miClearLevel.Size = new Size(162, 22);
         this.miClearLevel.Text = "ClearLevel";
         this.miClearLevel.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // miDeleteLevel
         // 
         this.miDeleteLevel.Name = "miDeleteLevel";
         this.miDeleteLevel.Size = new Size(162, 22);
         this.miDeleteLevel.Text = "DeleteLevel";
         this.miDeleteLevel.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // miDeleteAllLevels
         // 
         this.miDeleteAllLevels.Name = "miDeleteAllLevels";
         this.miDeleteAllLevels.Size = new Size(162, 22);
         this.miDeleteAllLevels.Text = "DeleteAllLevels";
         this.miDeleteAllLevels.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // toolStripSeparator9
         // 
         this.toolStripSeparator9.Name = "toolStripSeparator9";
         this.toolStripSeparator9.Size = new Size(159, 6);
         // 
         // miDeleteCmpd
         // 
         this.miDeleteCmpd.Name = "miDeleteCmpd";
         this.miDeleteCmpd.Size = new Size(162, 22);
         this.miDeleteCmpd.Text = "DeleteCmpd";
         this.miDeleteCmpd.Click += new System.EventHandler(this.cmsCmpds_Click);
         // 
         // splitter1
         // 
         this.splitter1.BackColor = SystemColors.GradientActiveCaption;
         this.splitter1.Dock = DockStyle.Top;
         this.splitter1.Location = new Point(0, 295);
         this.splitter1.Name = "splitter1";
         this.splitter1.Size = new Size(256, 3);
         this.splitter1.TabIndex = 1;
         this.splitter1.TabStop = false;
         // 
         // pnlCmpd
         // 
         this.pnlCmpd.Controls.Add(this.fpCmpd);
         this.pnlCmpd.Controls.Add(this.panel1);
         this.pnlCmpd.Location = new Point(328, 92);
         this.pnlCmpd.Name = "pnlCmpd";
         this.pnlCmpd.Size = new Size(721, 484);
         this.pnlCmpd.TabIndex = 4;
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.lbRemnantV);
         this.panel1.Controls.Add(this.lbCorrCoefV);
         this.panel1.Controls.Add(this.lbRemnant);
         this.panel1.Controls.Add(this.lbCorrCoef);
         this.panel1.Controls.Add(this.cbOriginStyle);
         this.panel1.Controls.Add(this.cbCurveStyle);
         this.panel1.Controls.Add(this.lbAmtStyleV);
         this.panel1.Controls.Add(this.lbRespStyleV);
         this.panel1.Controls.Add(this.lbInternalV);
         this.panel1.Controls.Add(this.lbFunc);
         this.panel1.Controls.Add(this.lbOriginStyle);
         this.panel1.Controls.Add(this.lbAmtStyle);
         this.panel1.Controls.Add(this.lbCurveStyle);
         this.panel1.Controls.Add(this.lbRespStyle);
         this.panel1.Controls.Add(this.lbInternal);
         this.panel1.Controls.Add(this.gvCaliLevels);
         this.panel1.Dock = DockStyle.Left;
         this.panel1.Location = new Point(0, 0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new Size(406, 484);
         this.panel1.TabIndex = 0;
         // 
         // lbRemnantV
         // 
         this.lbRemnantV.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.lbRemnantV.AutoSize = true;
         this.lbRemnantV.Location = new Point(108, 465);
         this.lbRemnantV.Name = "lbRemnantV";
         this.lbRemnantV.Size = new Size(64, 14);
         this.lbRemnantV.TabIndex = 14;
         this.lbRemnantV.Text = "RemnantV";
         // 
         // lbCorrCoefV
         // 
         this.lbCorrCoefV.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.lbCorrCoefV.AutoSize = true;
         this.lbCorrCoefV.Location = new Point(108, 445);
         this.lbCorrCoefV.Name = "lbCorrCoefV";
         this.lbCorrCoefV.Size = new Size(62, 14);
         this.lbCorrCoefV.TabIndex = 15;
         this.lbCorrCoefV.Text = "CorrCoefV";
         // 
         // lbRemnant
         // 
         this.lbRemnant.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.lbRemnant.AutoSize = true;
         this.lbRemnant.Location = new Point(6, 465);
         this.lbRemnant.Name = "lbRemnant";
         this.lbRemnant.Size = new Size(56, 14);
         this.lbRemnant.TabIndex = 12;
         this.lbRemnant.Text = "Remnant";
         // 
         // lbCorrCoef
         // 
         this.lbCorrCoef.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.lbCorrCoef.AutoSize = true;
         this.lbCorrCoef.Location = new Point(6, 445);
         this.lbCorrCoef.Name = "lbCorrCoef";
         this.lbCorrCoef.Size = new Size(54, 14);
         this.lbCorrCoef.TabIndex = 13;
         this.lbCorrCoef.Text = "CorrCoef";
         // 
         // cbOriginStyle
         // 
         this.cbOriginStyle.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbOriginStyle.FormattingEnabled = true;
         this.cbOriginStyle.Location = new Point(111, 381);
         this.cbOriginStyle.Name = "cbOriginStyle";
         this.cbOriginStyle.Size = new Size(94, 22);
         this.cbOriginStyle.TabIndex = 10;
         this.cbOriginStyle.SelectionChangeCommitted += new System.EventHandler(this.cbFuncStyle_SelectionChangeCommitted);
         // 
         // cbCurveStyle
         // 
         this.cbCurveStyle.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbCurveStyle.FormattingEnabled = true;
         this.cbCurveStyle.Location = new Point(111, 356);
         this.cbCurveStyle.Name = "cbCurveStyle";
         this.cbCurveStyle.Size = new Size(94, 22);
         this.cbCurveStyle.TabIndex = 11;
         this.cbCurveStyle.SelectionChangeCommitted += new System.EventHandler(this.cbFuncStyle_SelectionChangeCommitted);
         // 
         // lbAmtStyleV
         // 
         this.lbAmtStyleV.AutoSize = true;
         this.lbAmtStyleV.Location = new Point(108, 337);
         this.lbAmtStyleV.Name = "lbAmtStyleV";
         this.lbAmtStyleV.Size = new Size(65, 14);
         this.lbAmtStyleV.TabIndex = 8;
         this.lbAmtStyleV.Text = "AmtStyleV";
         // 
         // lbRespStyleV
         // 
         this.lbRespStyleV.AutoSize = true;
         this.lbRespStyleV.Location = new Point(108, 318);
         this.lbRespStyleV.Name = "lbRespStyleV";
         this.lbRespStyleV.Size = new Size(68, 14);
         this.lbRespStyleV.TabIndex = 8;
         this.lbRespStyleV.Text = "RespStyleV";
         // 
         // lbInternalV
         // 
         this.lbInternalV.AutoSize = true;
         this.lbInternalV.Location = new Point(108, 300);
         this.lbInternalV.Name = "lbInternalV";
         this.lbInternalV.Size = new Size(57, 14);
         this.lbInternalV.TabIndex = 9;
         this.lbInternalV.Text = "InternalV";
         // 
         // lbFunc
         // 
         this.lbFunc.AutoSize = true;
         this.lbFunc.Location = new Point(6, 409);
         this.lbFunc.Name = "lbFunc";
         this.lbFunc.Size = new Size(33, 14);
         this.lbFunc.TabIndex = 7;
         this.lbFunc.Text = "Func";
         // 
         // lbOriginStyle
         // 
         this.lbOriginStyle.AutoSize = true;
         this.lbOriginStyle.Location = new Point(6, 384);
         this.lbOriginStyle.Name = "lbOriginStyle";
         this.lbOriginStyle.Size = new Size(65, 14);
         this.lbOriginStyle.TabIndex = 3;
         this.lbOriginStyle.Text = "OriginStyle";
         // 
         // lbAmtStyle
         // 
         this.lbAmtStyle.AutoSize = true;
         this.lbAmtStyle.Location = new Point(6, 337);
         this.lbAmtStyle.Name = "lbAmtStyle";
         this.lbAmtStyle.Size = new Size(57, 14);
         this.lbAmtStyle.TabIndex = 5;
         this.lbAmtStyle.Text = "AmtStyle";
         // 
         // lbCurveStyle
         // 
         this.lbCurveStyle.AutoSize = true;
         this.lbCurveStyle.Location = new Point(6, 361);
         this.lbCurveStyle.Name = "lbCurveStyle";
         this.lbCurveStyle.Size = new Size(65, 14);
         this.lbCurveStyle.TabIndex = 6;
         this.lbCurveStyle.Text = "CurveStyle";
         // 
         // lbRespStyle
         // 
         this.lbRespStyle.AutoSize = true;
         this.lbRespStyle.Location = new Point(6, 318);
         this.lbRespStyle.Name = "lbRespStyle";
         this.lbRespStyle.Size = new Size(60, 14);
         this.lbRespStyle.TabIndex = 5;
         this.lbRespStyle.Text = "RespStyle";
         // 
         // lbInternal
         // 
         this.lbInternal.AutoSize = true;
         this.lbInternal.Location = new Point(6, 300);
         this.lbInternal.Name = "lbInternal";
         this.lbInternal.Size = new Size(49, 14);
         this.lbInternal.TabIndex = 4;
         this.lbInternal.Text = "Internal";
         // 
         // gvCmpds
         // 
         this.gvCmpds.AllowUserToAddRows = false;
         this.gvCmpds.AllowUserToDeleteRows = false;
         this.gvCmpds.AllowUserToResizeRows = false;
         this.gvCmpds.BackgroundColor = Color.AliceBlue;
         this.gvCmpds.BorderStyle = BorderStyle.None;
         dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle1.BackColor = SystemColors.Control;
         dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
         dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
         dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
         dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
         this.gvCmpds.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
         this.gvCmpds.ColumnHeadersHeight = 40;
         this.gvCmpds.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
         this.gvCmpds.Columns.AddRange(new DataGridViewColumn[] {
            this.clmUse,
            this.clmCmpdName,
            this.clmPeakRT,
            this.clmLeftWidth,
            this.clmRightWidth,
            this.clmInternal,
            this.clmRespStyle,
            this.clmAmtStyle,
            this.clmFreeFactor,
            this.clmResponse,
            this.clmAmount,
            this.clmRecNum});
         this.gvCmpds.ContextMenuStrip = this.cmsCmpds;
         dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle2.BackColor = SystemColors.Window;
         dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
         dataGridViewCellStyle2.Format = "0.000";
         dataGridViewCellStyle2.SelectionBackColor = Color.PaleTurquoise;
         dataGridViewCellStyle2.SelectionForeColor = Color.Black;
         dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
         this.gvCmpds.DefaultCellStyle = dataGridViewCellStyle2;
         this.gvCmpds.DefaultCI = null;
         this.gvCmpds.Dock = DockStyle.Fill;
         this.gvCmpds.EditMode = DataGridViewEditMode.EditOnEnter;
         this.gvCmpds.Location = new Point(0, 298);
         this.gvCmpds.Margin = new Padding(0);
         this.gvCmpds.Name = "gvCmpds";
         dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle3.BackColor = SystemColors.Control;
         dataGridViewCellStyle3.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
         dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
         dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
         dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
         this.gvCmpds.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
         this.gvCmpds.RowHeadersWidth = 35;
         this.gvCmpds.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.gvCmpds.RowTemplate.Height = 18;
         this.gvCmpds.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         this.gvCmpds.ShowCellToolTips = false;
         this.gvCmpds.Size = new Size(256, 104);
         this.gvCmpds.TabIndex = 2;
         this.gvCmpds.CellMouseUp += new DataGridViewCellMouseEventHandler(this.gvCmpds_CellMouseUp);
         this.gvCmpds.CellMouseClick += new DataGridViewCellMouseEventHandler(this.gvCmpds_CellMouseClick);
         this.gvCmpds.CellEndEdit += new DataGridViewCellEventHandler(this.gvCmpds_CellEndEdit);
         this.gvCmpds.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gvCmpds_CellMouseDoubleClick);
         this.gvCmpds.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.gvCmpds_ColumnWidthChanged);
         this.gvCmpds.SelectionChanged += new System.EventHandler(this.gvCmpds_SelectionChanged);
         // 
         // cpChroms
         // 
         this.cpChroms.BackColor = Color.Gainsboro;
         this.cpChroms.Dock = DockStyle.Top;
         this.cpChroms.Location = new Point(0, 0);
         this.cpChroms.Name = "cpChroms";
         this.cpChroms.Size = new Size(256, 295);
         this.cpChroms.TabIndex = 0;
         this.cpChroms.MouseClick += new MouseEventHandler(this.cpChroms_MouseClick);
         // 
         // fpCmpd
         // 
         this.fpCmpd.Location = new Point(430, 14);
         this.fpCmpd.Name = "fpCmpd";
         this.fpCmpd.Size = new Size(200, 100);
         this.fpCmpd.TabIndex = 1;
         // 
         // gvCaliLevels
         // 
         this.gvCaliLevels.AllowUserToAddRows = false;
         this.gvCaliLevels.AllowUserToDeleteRows = false;
         this.gvCaliLevels.AllowUserToResizeRows = false;
         this.gvCaliLevels.BackgroundColor = Color.AliceBlue;
         this.gvCaliLevels.BorderStyle = BorderStyle.None;
         dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle4.BackColor = SystemColors.Control;
         dataGridViewCellStyle4.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
         dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
         dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
         dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
         this.gvCaliLevels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
         this.gvCaliLevels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gvCaliLevels.Columns.AddRange(new DataGridViewColumn[] {
            this.cmResponse,
            this.cmAmount,
            this.cmCalcu,
            this.cmDepart,
            this.cmRecNum,
            this.cmUse});
         dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle5.BackColor = SystemColors.Window;
         dataGridViewCellStyle5.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
         dataGridViewCellStyle5.Format = "0.000";
         dataGridViewCellStyle5.SelectionBackColor = Color.PaleTurquoise;
         dataGridViewCellStyle5.SelectionForeColor = Color.Black;
         dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
         this.gvCaliLevels.DefaultCellStyle = dataGridViewCellStyle5;
         this.gvCaliLevels.DefaultCI = null;
         this.gvCaliLevels.Dock = DockStyle.Top;
         this.gvCaliLevels.EditMode = DataGridViewEditMode.EditOnEnter;
         this.gvCaliLevels.Location = new Point(0, 0);
         this.gvCaliLevels.Margin = new Padding(0);
         this.gvCaliLevels.Name = "gvCaliLevels";
         dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle6.BackColor = SystemColors.Control;
         dataGridViewCellStyle6.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
         dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
         dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
         dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
         this.gvCaliLevels.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
         this.gvCaliLevels.RowHeadersWidth = 25;
         this.gvCaliLevels.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.gvCaliLevels.RowTemplate.Height = 18;
         this.gvCaliLevels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         this.gvCaliLevels.ShowCellToolTips = false;
         this.gvCaliLevels.Size = new Size(406, 296);
         this.gvCaliLevels.TabIndex = 0;
         this.gvCaliLevels.CellMouseUp += new DataGridViewCellMouseEventHandler(this.gvCaliLevels_CellMouseUp);
         // 
         // cmResponse
         // 
         dataGridViewCellStyle7.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle7.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.cmResponse.DefaultCellStyle = dataGridViewCellStyle7;
         this.cmResponse.HeaderText = "Response";
         this.cmResponse.Name = "cmResponse";
         this.cmResponse.ReadOnly = true;
         this.cmResponse.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.cmResponse.Width = 70;
         // 
         // cmAmount
         // 
         dataGridViewCellStyle8.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle8.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.cmAmount.DefaultCellStyle = dataGridViewCellStyle8;
         this.cmAmount.HeaderText = "Amount";
         this.cmAmount.Name = "cmAmount";
         this.cmAmount.ReadOnly = true;
         this.cmAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.cmAmount.Width = 70;
         // 
         // cmCalcu
         // 
         dataGridViewCellStyle9.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle9.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.cmCalcu.DefaultCellStyle = dataGridViewCellStyle9;
         this.cmCalcu.HeaderText = "Calcu";
         this.cmCalcu.Name = "cmCalcu";
         this.cmCalcu.ReadOnly = true;
         this.cmCalcu.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.cmCalcu.Width = 70;
         // 
         // cmDepart
         // 
         dataGridViewCellStyle10.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle10.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.cmDepart.DefaultCellStyle = dataGridViewCellStyle10;
         this.cmDepart.HeaderText = "Depart";
         this.cmDepart.Name = "cmDepart";
         this.cmDepart.ReadOnly = true;
         this.cmDepart.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.cmDepart.Width = 70;
         // 
         // cmRecNum
         // 
         dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle11.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle11.Format = "0";
         dataGridViewCellStyle11.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.cmRecNum.DefaultCellStyle = dataGridViewCellStyle11;
         this.cmRecNum.HeaderText = "RecNum";
         this.cmRecNum.Name = "cmRecNum";
         this.cmRecNum.ReadOnly = true;
         this.cmRecNum.Resizable = DataGridViewTriState.False;
         this.cmRecNum.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.cmRecNum.Width = 40;
         // 
         // cmUse
         // 
         this.cmUse.HeaderText = "Use";
         this.cmUse.Name = "cmUse";
         this.cmUse.Resizable = DataGridViewTriState.False;
         this.cmUse.Width = 40;
         // 
         // clmUse
         // 
         this.clmUse.HeaderText = "Use";
         this.clmUse.Name = "clmUse";
         this.clmUse.Width = 40;
         // 
         // clmCmpdName
         // 
         dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
         this.clmCmpdName.DefaultCellStyle = dataGridViewCellStyle12;
         this.clmCmpdName.HeaderText = "CmpdName";
         this.clmCmpdName.Name = "clmCmpdName";
         this.clmCmpdName.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmCmpdName.Width = 120;
         // 
         // clmPeakRT
         // 
         dataGridViewCellStyle13.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle13.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.clmPeakRT.DefaultCellStyle = dataGridViewCellStyle13;
         this.clmPeakRT.HeaderText = "PeakRT";
         this.clmPeakRT.Name = "clmPeakRT";
         this.clmPeakRT.ReadOnly = true;
         this.clmPeakRT.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmPeakRT.Width = 70;
         // 
         // clmLeftWidth
         // 
         this.clmLeftWidth.HeaderText = "LeftWidth";
         this.clmLeftWidth.Name = "clmLeftWidth";
         this.clmLeftWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmLeftWidth.Width = 70;
         // 
         // clmRightWidth
         // 
         this.clmRightWidth.HeaderText = "RightWidth";
         this.clmRightWidth.Name = "clmRightWidth";
         this.clmRightWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmRightWidth.Width = 70;
         // 
         // clmInternal
         // 
         dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
         this.clmInternal.DefaultCellStyle = dataGridViewCellStyle14;
         this.clmInternal.HeaderText = "Internal";
         this.clmInternal.Name = "clmInternal";
         this.clmInternal.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmInternal.Width = 70;
         // 
         // clmRespStyle
         // 
         this.clmRespStyle.HeaderText = "RespStyle";
         this.clmRespStyle.Name = "clmRespStyle";
         this.clmRespStyle.Width = 70;
         // 
         // clmAmtStyle
         // 
         this.clmAmtStyle.HeaderText = "AmtStyle";
         this.clmAmtStyle.Name = "clmAmtStyle";
         this.clmAmtStyle.Visible = false;
         this.clmAmtStyle.Width = 70;
         // 
         // clmFreeFactor
         // 
         this.clmFreeFactor.HeaderText = "FreeFactor";
         this.clmFreeFactor.Name = "clmFreeFactor";
         this.clmFreeFactor.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmFreeFactor.Visible = false;
         this.clmFreeFactor.Width = 70;
         // 
         // clmResponse
         // 
         dataGridViewCellStyle15.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle15.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.clmResponse.DefaultCellStyle = dataGridViewCellStyle15;
         this.clmResponse.HeaderText = "Response";
         this.clmResponse.Name = "clmResponse";
         this.clmResponse.ReadOnly = true;
         this.clmResponse.Resizable = DataGridViewTriState.True;
         this.clmResponse.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmResponse.Width = 70;
         // 
         // clmAmount
         // 
         this.clmAmount.HeaderText = "Amount";
         this.clmAmount.Name = "clmAmount";
         this.clmAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmAmount.Width = 80;
         // 
         // clmRecNum
         // 
         dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle16.ForeColor = SystemColors.InactiveCaptionText;
         dataGridViewCellStyle16.Format = "0";
         dataGridViewCellStyle16.SelectionForeColor = SystemColors.InactiveCaptionText;
         this.clmRecNum.DefaultCellStyle = dataGridViewCellStyle16;
         this.clmRecNum.HeaderText = "RecNum";
         this.clmRecNum.Name = "clmRecNum";
         this.clmRecNum.ReadOnly = true;
         this.clmRecNum.SortMode = DataGridViewColumnSortMode.NotSortable;
         this.clmRecNum.Width = 50;
         // 
         // CalibWin
         // 
         this.AutoScaleDimensions = new SizeF(7F, 14F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(940, 576);
         this.Controls.Add(this.tcCmpds);
         this.Controls.Add(this.statusStrip1);
         this.Controls.Add(this.pnlCmpd);
         this.Controls.Add(this.tsMain);
         this.Controls.Add(this.msMain);
         this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.KeyPreview = true;
         this.MainMenuStrip = this.msMain;
         this.Name = "CalibWin";
         this.Text = "CalibWin";
         this.Load += new System.EventHandler(this.CalibWin_Load);
         this.Shown += new System.EventHandler(this.CalibWin_Shown);
         this.KeyDown += new KeyEventHandler(this.CalibWin_KeyDown);
         this.msMain.ResumeLayout(false);
         this.msMain.PerformLayout();
         this.tsMain.ResumeLayout(false);
         this.tsMain.PerformLayout();
         this.statusStrip1.ResumeLayout(false);
         this.statusStrip1.PerformLayout();
         this.tcCmpds.ResumeLayout(false);
         this.tpCmpds.ResumeLayout(false);
         this.cmsCmpds.ResumeLayout(false);
         this.pnlCmpd.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gvCmpds)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gvCaliLevels)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private MenuStrip msMain;
      private ToolStripMenuItem miFile;
      private ToolStripMenuItem miFiNew;
      private ToolStripMenuItem miFiOpen;
      private ToolStripMenuItem miFiSave;
      private ToolStripMenuItem miFiSaveAs;
      private ToolStripMenuItem miFiOpenStand;
      private ToolStripMenuItem miCalib;
      private ToolStripMenuItem miView;
      private ToolStripMenuItem miHelp;
      private ToolStrip tsMain;
      private ToolStripButton btnNew;
      private ToolStripButton btnOpen;
      private ToolStripButton btnSave;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripButton btnOpenStand;
      private ToolStripButton btnCloseStand;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripButton btnAddAllCmpds;
      private ToolStripButton btnAddCmpdsLevel;
      private ToolStripButton btnAddCmpdLevel;
      private ToolStripLabel lbAmtUnit;
      private ToolStripMenuItem miHpHelp;
      private ToolStripSeparator toolStripSeparator4;
      private ToolStripMenuItem miFiCloseStand;
      private ToolStripSeparator toolStripSeparator5;
      private ToolStripMenuItem miFiPreview;
      private ToolStripMenuItem miFiPrint;
      private ToolStripSeparator toolStripSeparator6;
      private ToolStripMenuItem miFiExit;
      private ToolStripMenuItem miVwTopMost;
      private ToolStripSeparator toolStripSeparator7;
      private ToolStripMenuItem miVwOption;
      private ToolStripMenuItem miVwLanguage;
      private ToolStripMenuItem miLgChinese;
      private ToolStripMenuItem miLgEnglish;
      private ToolStripSeparator toolStripSeparator8;
      private ToolStripMenuItem miCbAddAllCmpds;
      private ToolStripMenuItem miCbAddCmpdsLevel;
      private ToolStripMenuItem miCbAddCmpdLevel;
      private ToolStripTextBox tbAmtUnit;
      private ToolStripLabel lbCalibLevel;
      private StatusStrip statusStrip1;
      private ToolStripStatusLabel tslbExpress;
      /// <summary>
      /// Tab 0 is tpCmpds. One more page per compound is added or removed at run time by
      /// WinRefresh.
      /// </summary>
      private TabControl tcCmpds;
      private TabPage tpCmpds;
      private Splitter splitter1;
      /// <summary>
      /// Shows the loaded standard runs. Its current run is the source of peaks for every add
      /// action.
      /// </summary>
      private CdfPanel cpChroms;
      /// <summary>
      /// The main compound grid. Each row's Tag holds its Compound, and the three level columns
      /// show level L.
      /// </summary>
      private myGridView gvCmpds;
      private ContextMenuStrip cmsCmpds;
      private ToolStripMenuItem miColumnSet;
      private ToolStripMenuItem miDefaultClmSet;
      private ToolStripSeparator toolStripSeparator3;
      private ToolStripMenuItem miClearLevel;
      private ToolStripMenuItem miDeleteAllLevels;
      private ToolStripSeparator toolStripSeparator9;
      private ToolStripMenuItem miDeleteCmpd;
      private ToolStripButton btnCusCalcu;
      private ToolStripSeparator toolStripSeparator10;
      private ToolStripMenuItem miCbCusCalcu;
      private ToolStripSeparator toolStripSeparator11;
      private ToolStripSeparator toolStripSeparator12;
      /// <summary>
      /// Laid over tcCmpds by tcCmpds_Resize and brought to the front on compound tabs.
      /// </summary>
      private Panel pnlCmpd;
      private Panel panel1;
      /// <summary>
      /// Has 20 fixed rows, set in the constructor. Rows past a compound's level count are blank
      /// with a null Tag.
      /// </summary>
      private myGridView gvCaliLevels;
      private Label lbRemnantV;
      private Label lbCorrCoefV;
      private Label lbRemnant;
      private Label lbCorrCoef;
      private ComboBox cbOriginStyle;
      private ComboBox cbCurveStyle;
      private Label lbRespStyleV;
      private Label lbInternalV;
      private Label lbFunc;
      private Label lbOriginStyle;
      private Label lbCurveStyle;
      private Label lbRespStyle;
      private Label lbInternal;
      private Label lbAmtStyleV;
      private Label lbAmtStyle;
      /// <summary>
      /// Clicking it toggles between internal and external views through miView_Click.
      /// </summary>
      private ToolStripLabel lbIntOrExt;
      private DataGridViewTextBoxColumn cmResponse;
      private DataGridViewTextBoxColumn cmAmount;
      private DataGridViewTextBoxColumn cmCalcu;
      private DataGridViewTextBoxColumn cmDepart;
      private DataGridViewTextBoxColumn cmRecNum;
      private DataGridViewCheckBoxColumn cmUse;
      /// <summary>
      /// On-screen curve panel, bound to the selected compound by LinkFunc in WinRefresh.
      /// </summary>
      private FuncPanel fpCmpd;
      private ToolStripMenuItem miFiPrintSet;
      private ToolStripMenuItem miDeleteLevel;
      private ToolStripLabel lbAddCaliLevel;
      private ToolStripMenuItem miLgJapan;
      private ToolStripStatusLabel tslbUser;
      private ToolStripMenuItem miCbAddSelCmpd;
      private ToolStripButton btnAddSelCmpd;
      private ToolStripLabel lbAddCmpd;
      private DataGridViewCheckBoxColumn clmUse;
      private DataGridViewTextBoxColumn clmCmpdName;
      private DataGridViewTextBoxColumn clmPeakRT;
      private DataGridViewTextBoxColumn clmLeftWidth;
      private DataGridViewTextBoxColumn clmRightWidth;
      private DataGridViewTextBoxColumn clmInternal;
      private DataGridViewComboBoxColumn clmRespStyle;
      private DataGridViewComboBoxColumn clmAmtStyle;
      private DataGridViewTextBoxColumn clmFreeFactor;
      /// <summary>
      /// Its Name is rebuilt with the level number and a "\0" marker in nudLevel_ValueChanged, as
      /// are the names of clmAmount and clmRecNum.
      /// </summary>
      private DataGridViewTextBoxColumn clmResponse;
      /// <summary>
      /// The only editable level column. Edits are stored into level L by gvCmpds_CellEndEdit, and
      /// only when that level exists.
      /// </summary>
      private DataGridViewTextBoxColumn clmAmount;
      private DataGridViewTextBoxColumn clmRecNum;
      #endregion
   }
}
