/*
 * Builds and fills the chromatogram window's result grid, per-compound summary grid and combined
 * printout, and saves or restores the window's layout settings. ShowResult lists the current
 * chromatogram's peaks and groups, or in combined mode those of every loaded chromatogram with
 * percentages recomputed over the whole set, and adds a totals row. SummaryInit builds the
 * catalogue of result and performance columns the summary can show. ShowSummary then lays out
 * summary columns through set_smy_columns, fills one row per chromatogram via pk_result, and
 * appends average, SD and RSD rows. The print handlers page through gvResult row by row, and
 * LoadUI and SaveUI move settings between the form and wInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using prinolio.cdf;
using prinolio.display;
using prinolio.analysis;

namespace General.ChromProc
{
  public partial class ChromWin : Form
  {
    #region  Peak Styles 2015-04-19
    /// <summary>
    /// Joins the style labels that apply to a peak, in the fixed order single, shoulder, extend,
    /// lapped. A peak that is both shoulder and lapped yields the two labels separated by a comma,
    /// and a peak with no flags yields an empty string.
    /// </summary>
    public static string rltps( Peak peak )
    {
      string r = ( peak.BsSingle || peak.Single ) ? prinolio.myTxt.Chrom.rltpsSingle : "";
      r = JoinLabels( r, peak.Shoulder ? prinolio.myTxt.Chrom.rltpsShoulder : "" );
      r = JoinLabels( r, peak.Extend ? prinolio.myTxt.Chrom.rltpsExtend : "" );
      r = JoinLabels( r, peak.Lapped  ? prinolio.myTxt.Chrom.rltpsLapped : "" ); 
      return r;
    }
    /// <summary>
    /// A comma is inserted only when both parts are non-empty, so empty labels never leave stray
    /// commas: ("A","") gives "A" and ("A","B") gives "A,B".
    /// </summary>
    private static string JoinLabels( string str1, string str2 )
    {
      bool Is1 = string.IsNullOrEmpty( str1 ), Is2 = string.IsNullOrEmpty( str2 );
      if ( !Is1 && !Is2 ) return str1 + "," + str2;
      return str1 + str2;
    }
    /// <summary>
    /// Rebuilds gvResult from scratch: peak rows first, then group rows, then one totals row. The
    /// totals loop relies on this order, because it reads only the first rlts.Length rows as peak
    /// rows.
    /// </summary>
    private void ShowResult( )
    {
      MyCDF cdf = cpChroms.CurCDF;
      gvResult.Rows.Clear( );
      // With no current chromatogram, the grid stays empty and the amount header shows the
      // placeholder unit "-".
      if ( cdf == null )
      {
        lbNoiseDrift.Text = "";
        crltAmount.HeaderText = prinolio.myTxt.Chrom.rltAmount+ "\n[-]";
        return;
      }
      lbNoiseDrift.Text = cdf.sNoiseDrift;
      Peak[ ] rlts = cdf.RltPeaks;
      prinolio.analysis.Group[ ] groups = cdf.analyse.groups;

      // In combined mode the amount unit is the first non-empty unit found, starting from the
      // current chromatogram; any differing non-empty unit turns it into "?" and stops the scan.
      bool s = cbCombRlt.Checked;
      string amt_unit = cdf.AmountUnit;
      int i;
      MyCDF cdf1;
      if ( s )
      {
        for ( i = 0; i < cpChroms.ListCount; i++ )
        {
          cdf1 = cpChroms.RetCDF(i) ;
          if ( string.IsNullOrEmpty(amt_unit) ) amt_unit = cdf1.AmountUnit;
          else if ( !string.IsNullOrEmpty(cdf1.AmountUnit) && amt_unit != cdf1.AmountUnit ) { amt_unit = "?" ; break;}
        }
      }
      crltAmount.HeaderText = prinolio.myTxt.Chrom.rltAmount + "\n[" + amt_unit + "]";

      // Combined mode gathers peaks and groups from every loaded chromatogram into one list, in
      // list order, and recomputes the percentage columns over that whole list.
      if ( s )
      {
        int peaklen = 0, grouplen = 0 ;
        for ( i = 0; i < cpChroms.ListCount; i++ )
        {
          cdf1 = cpChroms.RetCDF(i );
          peaklen += cdf1.RltPeaks.Length;
          grouplen += cdf1.analyse.groups.Length;
        }
        // The arrays are first resized to the combined counts; the second pass then overwrites
        // every slot, so the current chromatogram's entries copied by Resize do not survive in
        // place.
        System.Array.Resize<Peak>( ref rlts, peaklen );
        System.Array.Resize<prinolio.analysis.Group>( ref groups, grouplen );
        // Both counters are reused as write positions into the resized arrays.
        peaklen = grouplen = 0;
        for ( i = 0; i < cpChroms.ListCount; i++ )
        {
          cdf1 = cpChroms.RetCDF(i) ;
          Peak[ ] xrlts = cdf1.RltPeaks;
          int k;
          for ( k = 0; k < xrlts.Length; k++ )
          {
            // The source name is stamped onto each peak so that the compound name column can be
            // prefixed with it; peaks use the file name when a file is attached, while groups
            // below always use cdf1.name.
            xrlts[ k ].cdf_name = cdf1.CF != null ? prinolio.g.ExtractName(cdf1.CF.lFullPath) : cdf1.name;
            rlts[ peaklen++ ] = xrlts[ k ];
          }
          prinolio.analysis.Group[ ] grs = cdf1.analyse.groups;
          for ( k = 0; k < grs.Length; k++ )
          {
            grs[ k ].cdf_name = cdf1.name ;
            groups[ grouplen++ ] = grs[ k ];
          }
        }
        // Sums use absolute values, so negative peaks add to the totals rather than cancelling.
        float pkheight = 0f, pkarea = 0f, pkamount = 0f;
        for ( int k = 0; k < rlts.Length; k++ )
        {
          Peak rlt = rlts[k];
          pkheight += System.Math.Abs(rlt.height);
          pkarea += System.Math.Abs(rlt.area);
          pkamount += System.Math.Abs(rlt.amount);
        }
        // Combined percentage = |value| * 100 / combined total; for example, heights 30 and 10
        // give 75% and 25%. The amount percentage uses the signed amount over the absolute total.
        for ( int k = 0; k < rlts.Length; k++ )
        {
          Peak rlt = rlts[k];
          rlt.cHeightPer = System.Math.Abs(rlt.height) * 100f / pkheight;
          rlt.cAreaPer = System.Math.Abs(rlt.area) * 100f / pkarea;
          rlt.cAmountPer = rlt.amount * 100f / pkamount;
        }
        // Groups are recalculated against the combined peak list so that their combined figures
        // match the merged peaks.
        for ( i = 0; i < groups.Length; i++ ) groups[ i ].Calculate( rlts );
      }
      // In each row, the percentage columns show the combined figures in combined mode and the
      // per-chromatogram figures otherwise.
      for ( i = 0; i < rlts.Length; i++ )
      {
        Peak rlt = rlts[ i ];
        DataGridViewRow dgvr = gvResult.AddNewRow( rlt, rlt.selected );
        dgvr.Tag = rlt;
        DataGridViewCellCollection cells = dgvr.Cells;
        // Peaks flagged IsOtherISTD are shaded grey, and the shading stays the same when the row
        // is selected.
        if ( rlt.IsOtherISTD )
        {
          DataGridViewCellStyle dcs = dgvr.DefaultCellStyle;
          dcs.BackColor = dcs.SelectionBackColor = System.Drawing.Color.LightGray;
        }
        // The 1-based row position is stored in a separate index for each mode, so a combined
        // listing does not overwrite the single-chromatogram index.
        if ( s ) rlt.cindex = i + 1; else rlt.rindex = i + 1;
        // Names are read-only in combined mode, because the shown name carries the source-name
        // prefix.
        cells[ crltCmpdName.Name ].Value = (s ? rlt.cdf_name+"." : null) + rlt.name;
        cells[ crltCmpdName.Name ].ReadOnly = s;
        cells[ crltPeakStyle.Name ].Value = rltps( rlt );
        prinolio.g.gvCell( cells, crltRetainT.Name, rlt.pkv.X );
        prinolio.g.gvCell( cells, crltWidth.Name, rlt.width );
        prinolio.g.gvCell( cells, crltHalfW.Name, rlt.halfw );
        prinolio.g.gvCell( cells, crltHeight.Name, rlt.height );
        prinolio.g.gvCell( cells, crltHeightPer.Name, s ? rlt.cHeightPer : rlt.heightPer );
        prinolio.g.gvCell( cells, crltArea.Name, rlt.area );
        prinolio.g.gvCell( cells, crltAreaPer.Name, s ? rlt.cAreaPer : rlt.areaPer );
        prinolio.g.gvCell( cells, crltAmount.Name, rlt.amount );
        prinolio.g.gvCell( cells, crltAmountPer.Name, s ? rlt.cAmountPer : rlt.amountPer );
        prinolio.g.gvCell( cells, crltS_N.Name, rlt.s_n );
        // A custom value is written only when the column at that position still has the same
        // header and formula as the peak's calculation; otherwise the cell stays empty.
        CusCalcu[ ] cuss = rlt.customs;
        for ( int k = 0; k < cuss.Length; k++ )
        {
          CusCalcu cc = cuss[ k ];
          DataGridViewColumn col = gvResult.Columns[ cus_name + k ];
          if ( cc.header == col.HeaderText && col.Tag != null && cc.formula == ( col.Tag as CusCalcu ).formula )
            prinolio.g.gvCell( cells, ( cus_name + k ), cc.value );
        }
      }
      // Group rows are unselected, have blank header cells and read-only names; they show only the
      // height, area and amount figures with their percentages.
      for ( i = 0; i < groups.Length; i++ )
      {
        prinolio.analysis.Group group = groups[ i ];
        DataGridViewRow dgvr = gvResult.AddNewRow( group );
        dgvr.Selected = false;
        dgvr.HeaderCell.Value = "";
        DataGridViewCellCollection cells = dgvr.Cells;
        cells[ crltCmpdName.Name ].Value = (s? group.cdf_name + ".": null) + group.RetName( rlts ,s);
        cells[ crltCmpdName.Name ].ReadOnly = true;
        prinolio.g.gvCell( cells, crltHeight.Name, group.height );
        prinolio.g.gvCell( cells, crltHeightPer.Name, s ? group.cHeightPer : group.heightPer );
        prinolio.g.gvCell( cells, crltArea.Name, group.area );
        prinolio.g.gvCell( cells, crltAreaPer.Name, s ? group.cAreaPer : group.areaPer );
        prinolio.g.gvCell( cells, crltAmount.Name, group.amount );
        prinolio.g.gvCell( cells, crltAmountPer.Name, s ? group.cAmountPer : group.amountPer );
      }
      // Appends the totals row after all peak and group rows.
      int n = gvResult.Rows.Add( );
      DataGridViewRow row = gvResult.Rows[ n ];
			DataGridViewCellCollection cs = row.Cells;
			row.HeaderCell.Value = "";
      cs[crltCmpdName.Name].Value = prinolio.myTxt.Chrom.Total;
			cs[crltCmpdName.Name].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			cs[ crltCmpdName.Name ].ReadOnly = true;
      for ( int k = 0; k < gvResult.ColumnCount; k++ )
      {
        DataGridViewColumn col = gvResult.Columns[ k ];
        // Retention time, width, half width, S/N and hidden columns get no total.
        if ( !col.Visible || col == crltRetainT || col==crltWidth || col==crltHalfW || col == crltS_N ) continue;
        float sum = 0;
        // Only peak rows (0 to rlts.Length-1) are summed, so group rows never count twice;
        // non-float, NaN and infinite cells are skipped.
        for ( int j = 0; j < rlts.Length; j++ )
        {
          object o = gvResult.Rows[ j ].Cells[ col.Index ].Value;
          if ( !( o is System.Single ) ) continue;
          float v = (float)o;
          if ( System.Single.IsNaN( v ) || System.Single.IsInfinity( v ) ) continue;
          sum += v;
        }
        // A zero sum leaves the total cell blank rather than showing 0.
        if ( sum != 0 ) cs[ col.Index ].Value = sum;
      }
		  gvResult.CurrentCell=null;
    }
    #endregion

    /// <summary>
    /// Sets up the summary grid's five base columns, with only the first visible, and builds the
    /// default catalogue of optional result columns.
    /// </summary>
    private void SummaryInit( )
    {
      prinolio.myGridView smygv = gvSummary;
      smygv.ColumnCount = 5;
      for(int k=0;k<gvSummary.ColumnCount;k++)
      {
        DataGridViewColumn col = gvSummary.Columns[k];
        col.DisplayIndex = k;
        col.Visible = false ;
      }
      smygv.Columns[0].Visible = true ;

      smygv.DefaultCI = smygv.RetCurrentCI( true );
      // One catalogue entry for each result column from index 2 on and each performance column
      // from index 3 on, hence the combined count minus 5.
      dftSmyResults = new prinolio.gvColumnItem[ gvResult.ColumnCount + gvPerform.ColumnCount - 5 ];
      int length = 0 ;
      for ( int k = 2; k < gvResult.ColumnCount;length++, k++ )
      {
        dftSmyResults[ length ] = new prinolio.gvColumnItem( );
        prinolio.gvColumnItem gv = dftSmyResults[ length ];
        DataGridViewColumn col = gvResult.Columns[ k ];
        gv.clm = col;
        gv.clm_name = col.Name;
        gv.format = col.DefaultCellStyle.Format;
        gv.visible = false;
      }
      for ( int k = 3; k < gvPerform.ColumnCount;length++, k++ )
      {
        dftSmyResults[ length ] = new prinolio.gvColumnItem( );
        prinolio.gvColumnItem gv = dftSmyResults[ length ];
        DataGridViewColumn col = gvPerform.Columns[ k ];
        gv.clm = col;
        gv.clm_name = col.Name;
        gv.format = col.DefaultCellStyle.Format;
        gv.visible = false ;
      }

      // Entries 0 and 3 are visible by default; all others start hidden.
      dftSmyResults[ 0 ].visible = dftSmyResults[ 3 ].visible = true;
      // The working set is a separate copy, so edits to cisSmyResults leave the defaults in
      // dftSmyResults unchanged.
      cisSmyResults = CloneFrom( dftSmyResults );
    }
    /// <summary>
    /// Each item is rebuilt through the gvColumnItem copy constructor, giving a new array with new
    /// items.
    /// </summary>
    private prinolio.gvColumnItem[] CloneFrom(prinolio.gvColumnItem[] gvcis )
    {
      prinolio.gvColumnItem[] clone = new prinolio.gvColumnItem[gvcis.Length];
      for(int k=0;k<clone.Length;k++)clone[k]= new prinolio.gvColumnItem(gvcis[k]) ;
      return clone ;
    }
    /// <summary>
    /// Rebuilds the summary grid: collects compound names, lays out the columns, fills one row per
    /// chromatogram, and appends the statistics rows.
    /// </summary>
    private void ShowSummary( )
    {
      // Names are collected across all chromatograms; empty names are skipped and only the first
      // occurrence of each name is kept, with that peak's pkRT.
      CmpdName[] cmpds = new CmpdName[0];
      for ( int k = 0; k < cpChroms.ListCount; k++ )
      {
        MyCDF cdf = cpChroms.RetCDF( k ) ;
        for ( int no = 0; no < cdf.RltPeaks.Length; no++ )
        {
          Peak rlt = cdf.RltPeaks[ no ];
          if ( string.IsNullOrEmpty( rlt.name ) ) continue;
          bool find = false;
          for (int j = 0; j < cmpds.Length; j++ ) if ( cmpds[ j ].name == rlt.name ) { find = true; break; }
          if ( find ) continue;
          prinolio.g.Append( ref cmpds, new CmpdName( rlt.name, rlt.pkRT ) );
        }
      }
      Array.Sort( cmpds );
      smyCmpds = new string[ cmpds.Length ];
      for ( int k = 0; k < cmpds.Length; k++ ) smyCmpds[ k ] = cmpds[ k ].name;
      // With no named peaks, three placeholder compounds are used so that the column layout still
      // has entries.
      if ( smyCmpds.Length == 0 ) smyCmpds = new string[3]{ prinolio.myTxt.Calib.Compound + "1", prinolio.myTxt.Calib.Compound + "2", prinolio.myTxt.Calib.Compound + "3" };
      bool cmpd_result = mismyCmpdResult.Checked;
      // Columns must be laid out before the rows are added, because each row is filled by looking
      // up the column names.
      set_smy_columns( cmpd_result, smyCmpds, cisSmyResults );
      gvSummary.Rows.Clear( );
      for ( int k = 0; k < cpChroms.ListCount; k++ )
      {
        MyCDF cdf = cpChroms.RetCDF(k ) ;
        DataGridViewCellCollection cells = gvSummary.AddNewRow( cdf, false ).Cells ;
        cells[ csmyChmName.Name ].Value = cdf.CF != null ? prinolio.g.ExtractName(cdf.CF.lFullPath) : cdf.name;
        cells[ csmyInjAmount.Name ].Value = cdf.sample_injection_volume;
        cells[ csmySampleID.Name ].Value = cdf.sample_id_comments;
        cells[csmyNoise.Name].Value = cdf.Noise;
		cells[csmyDrift.Name].Value = cdf.Drift;
        // Only the optional columns added by set_smy_columns are filled here; the base columns
        // were set above.
        for ( int nCol = gvSummary.DefaultCI.Length; nCol < gvSummary.ColumnCount; nCol++ )
        {
          DataGridViewColumn col = gvSummary.Columns[nCol] ;
          string result_name = col.Name;//(1) cmpd\0gs (2)  hetp \0compound1
          string[] rn =result_name.Split('\0');
          // The name's part order depends on the layout mode, so the two parts are swapped to
          // recover the compound and the result.
          string cmpd_name = cmpd_result? rn[ 0 ] : rn[ 1 ], rlt_name = cmpd_result? rn[ 1 ] : rn[ 0 ];
          Peak rlt = cdf.RetPeak( cmpd_name );
          // A chromatogram without that compound leaves the cell empty.
          if ( rlt == null ) continue;
          float v = pk_result( rlt, rlt_name, col.HeaderText );
          // pk_result returns NaN for unknown result names, and such cells are cleared instead of
          // showing NaN.
          if ( System.Single.IsNaN( v ) ) cells[ result_name ].Value = null;
          else cells[ result_name ].Value = v;
        }// columns
      }

      // The three statistics rows are the last three rows; the loops below exclude them by
      // stopping at RowCount - 3.
      DataGridViewCellCollection ave = gvSummary.AddNewRow( null, false ).Cells, standev = gvSummary.AddNewRow( null, false ).Cells, rsd = gvSummary.AddNewRow( null, false ).Cells;
      string colname = csmyChmName.Name;
      ave[ colname ].Value = prinolio.myTxt.Chrom.Average;
      ave[ colname ].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      standev[ colname ].Value = prinolio.myTxt.Chrom.SD;
      standev[ colname ].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      rsd[ colname ].Value = prinolio.myTxt.Chrom.RSD;
      rsd[ colname ].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      for(int k=1;k<=3;k++)gvSummary.Rows[gvSummary.RowCount - k].HeaderCell.Value ="";
      // For each column: mean, sample SD (divisor n-1) and RSD = SD*100/mean over the float cells
      // of the chromatogram rows. Values 2 and 4 give a mean of 3, an SD of sqrt(2/1) ≈ 1.414 and
      // an RSD of ≈ 47.1%.
      for ( int col = 0; col < gvSummary.ColumnCount; col++ )
      {
        float smy_total = 0f;
        int effect = 0 ;
        for ( int row = 0; row < ( gvSummary.RowCount - 3 ); row++ )
        {
          object o = gvSummary.Rows[ row ].Cells[ col ].Value;
          if ( !( o is float ) || float.IsNaN( (float)o ) ) continue;
          smy_total += (float)o;
          effect++ ;
        }
        // Fewer than two values leave all three statistics blank, which also keeps the n-1 divisor
        // from reaching zero.
        if(effect<2) continue;
        float x =  smy_total/effect;
        if ( float.IsNaN( x ) ) continue;
        ave[ col ].Value = x;
        smy_total = 0f;
        for ( int row = 0; row < ( gvSummary.RowCount - 3 ); row++ )
        {
          object o = gvSummary.Rows[ row ].Cells[ col ].Value;
          if ( o is float&& !float.IsNaN((float)o))
          {
            float v = (float)o - x;
            smy_total += v * v;
          }
        }
        float retv = System.Convert.ToSingle( System.Math.Sqrt( smy_total /(effect-1) ) );
        if ( float.IsNaN( retv ) ) continue;
        standev[ col ].Value = retv;
        // RSD is left blank when the mean is zero.
        if ( x != 0.0f ) rsd[ col ].Value = retv * 100f / x;
      }

    }// func
    /// <summary>
    /// Rebuilds the optional summary columns. Each column is named from its two parts joined with a
    /// NUL character, compound first when cmpd_result is set and result first otherwise, which is
    /// the order ShowSummary splits on.
    /// </summary>
    private void set_smy_columns( bool cmpd_result, string[ ] cmpds, prinolio.gvColumnItem[] results )
    {
      prinolio.myGridView gv = gvSummary;
      // Setting ColumnCount to 5 drops every optional column from the previous layout before new
      // ones are added.
      gv.ColumnCount = 5;
      // Compound-first mode groups columns by compound, with each visible result under it; the
      // other mode groups by result, with every compound under it.
      if ( cmpd_result )
      {
        for ( int k = 0; k < cmpds.Length; k++ )
        {
          for ( int j = 0; j < results.Length; j++ )
          {
            prinolio.gvColumnItem r = results[ j ];
            if ( !r.visible ) continue ; 
            r.LinkColumn( gvResult, gvPerform );
            int idx = gv.Columns.Add( cmpds[ k ] + "\0" + r.clm_name, r.clm.HeaderText);
            DataGridViewColumn col = gv.Columns[ idx ];
            col.Width = r.clm.Width;
            col.DefaultCellStyle = r.clm.DefaultCellStyle;
          }
        }
        gv.gccInfo.combH = System.Convert.ToInt32(gv.ColumnHeadersHeight*0.35f);
      }
      else
      {
        for ( int k = 0; k < results.Length; k++ )
        {
          for ( int j = 0; j < cmpds.Length; j++ )
          {
            prinolio.gvColumnItem r = results[ k ];
            if ( !r.visible ) continue;
            r.LinkColumn( gvResult, gvPerform );
            int idx = gv.Columns.Add( r.clm_name + "\0" + cmpds[ j ], r.clm.HeaderText );
            DataGridViewColumn col = gv.Columns[ idx ];
            col.Width = r.clm.Width;
            col.DefaultCellStyle = r.clm.DefaultCellStyle;
          }
        }   
        gv.gccInfo.combH = System.Convert.ToInt32(gv.ColumnHeadersHeight*0.62f);
      }
      // The combined-header height and the general flag are set here to match the chosen grouping.
      gv.gccInfo.general = cmpd_result ;
      // The detector unit comes from the first chromatogram; any case-insensitive mismatch turns
      // it into "?". With no chromatograms, the headers carry no unit.
      string detector_unit = null;
      for ( int k = 0; k < cpChroms.ListCount; k++ )
      {
        MyCDF cdf = cpChroms.RetCDF( k ) ;
        if ( detector_unit == null ) detector_unit = cdf.detector_unit;
        else if ( cdf.detector_unit.ToLower( ) !=detector_unit.ToLower( ) ) { detector_unit = "?"; break; }
      }
      string noise = null;
      if ( detector_unit != null ) noise = "\n[" + detector_unit + "]";
      csmyNoise.HeaderText = prinolio.myTxt.Prinolio.Noise + noise;
      // Drift uses the same unit per hour.
      if ( detector_unit != null ) noise = "\n[" + detector_unit + "/hr]";
      csmyDrift.HeaderText = prinolio.myTxt.Prinolio.Drift + noise;
    }
    /// <summary>
    /// Maps a grid column name to the matching value of one peak; the four custom columns are
    /// looked up by header text, and unknown names give NaN.
    /// </summary>
    public float pk_result( Peak peak, string result, string cus_header )
    {
      if ( result == crltRetainT.Name ) return peak.pkv.X;
      if ( result == crltWidth.Name ) return peak.width;
      if ( result == crltHalfW.Name ) return peak.halfw;
      if ( result == crltArea.Name ) return peak.area;
      // These are per-chromatogram percentages, not the combined ones computed in ShowResult.
      if ( result == crltAreaPer.Name ) return peak.areaPer;
      if ( result == crltHeight.Name ) return peak.height;
      if ( result == crltHeightPer.Name ) return peak.heightPer;
      if ( result == crltS_N.Name ) return peak.s_n;
      if ( result == crltAmount.Name ) return peak.amount;
      if ( result == crltAmountPer.Name ) return peak.amountPer;
      if ( result == crltCustom0.Name || result == crltCustom1.Name || result == crltCustom2.Name || result == crltCustom3.Name )
        return peak.RetCustom( cus_header );

      if ( result == cpfmTail.Name ) return peak.SymmTail;
      if ( result == cpfmCapacity.Name ) return peak.Capacity;
      if ( result == cpfmEfficiency.Name ) return peak.Efficiency;
      if ( result == cpfmEffRelative.Name ) return peak.EffRelative;
      if ( result == cpfmHETP.Name ) return peak.HETP;
      if ( result == cpfmResolution.Name ) return peak.Resolution;
      return float.NaN;
    }

    #region SomePages
    /// <summary>
    /// Prepares the combined printout and cancels it when the result grid has no rows.
    /// </summary>
    private void combBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      cd.opt = wInfo.option;
      cd.dskRC.Width = wInfo.printset.prt_ps.graphSize.Width;
      cd.dskRC.Height = wInfo.printset.prt_ps.graphSize.Height;
      cd.auxStyle = cpChroms.dis.auxStyle;
      e.Cancel = gvResult.RowCount == 0;
      // Resetting i1 makes each print job start from the first result row.
      i1= 0;
    }
    /// <summary>
    /// Prints the combined report. The first page carries the title, the list of chromatograms,
    /// optional system information and an optional overlay graph; the result rows follow. Whenever
    /// an output call reports that the page is full, the handler sets HasMorePages and returns, and
    /// i1 keeps the row at which the next page resumes.
    /// </summary>
    private void combPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        System.Drawing.Graphics g = e.Graphics;
        prinolio.print.pageset ps = wInfo.printset.prt_ps;
        if (prinolio.g.Rpt.pgnum == 1)
        {
            prinolio.g.Rpt.title(wInfo.printset.prt_combTitle);
            prinolio.g.Rpt.str(new string[]{prinolio.cdf.mycdf.ChromStr});
            for (int k = 0; k < cpChroms.ListCount; k++)
            {
                prinolio.g.Rpt.str(new string[] { cpChroms.RetCDF(k).ReportName });
            }
            if (ps.sysInfo)
            {
                string TotalStr = ((prinolio.language.lt_prinolio)prinolio.myTxt.Chrom).SysInfo;
                string UserInfoStr = System.Environment.MachineName + " (" + System.Environment.OSVersion.VersionString + "): " + System.Environment.UserName;
                if (!prinolio.g.Rpt.str(new string[] { TotalStr, UserInfoStr })) { e.HasMorePages = true; return; }
            }
            if (wInfo.printset.prt_combGraph)
            {
                cd.ClearItems();
                for (int k = 0; k < cpChroms.ListCount; k++)
                    cd.AppendCDF( cpChroms.RetCDF(k) );
                cd.disChain.Append( cpChroms.dis.disLg);
                prinolio.g.Rpt.graph(true, cd);
            }
        }
        for (; i1 < gvResult.RowCount; i1++)
        {
            // The column header is printed before the first row and again at the top of each new
            // page, which also refreshes the widths and alignments.
            if (i1 == 0 || prinolio.g.Rpt.curY <= e.MarginBounds.Top + 2 + 3)
            {
                if (!prinolio.g.Rpt.gvHeader_jump0(true, gvResult, out lfBegin, out prt_cis)) { e.HasMorePages = true; return; }
                prinolio.g.Rpt.conv(prt_cis, out widths, out aligns);
            }
            DataGridViewRow dgvr = gvResult.Rows[i1];
            DataGridViewCellCollection cells = dgvr.Cells;
            string[] values1 = new string[prt_cis.Length];
            for (int k = 0; k < values1.Length; k++)
            {
                DataGridViewColumn clm = prt_cis[k].clm;
                // Items with no column print the row header text; column items print the formatted
                // cell text with the cell's own alignment.
                if (clm == null) // Head Or Null
                {
                    object c = dgvr.HeaderCell.Value;
                    if (c != null) values1[k] = c.ToString();
                }
                else   // String 
                {
                    values1[k] = (string)cells[clm.Index].FormattedValue;
                    aligns[k] = prinolio.g.Rpt.conv(cells[clm.Index].InheritedStyle.Alignment);
                }
            }
            if (!prinolio.g.Rpt.str(lfBegin, widths, aligns, values1, ps.valueFont, Color.Black)) { e.HasMorePages = true; return; }
        }
        // After the last row, a closing rule is drawn, and i1 is reset so that a later print
        // starts from the top.
        float th = lfBegin - prinolio.g.Rpt.left;
        prinolio.g.Rpt.line(2, ref prinolio.g.Rpt.curY, true, new float[] { th, th });
        i1 = 0;
    }
    private void combEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      
    }
    #endregion

    /// <summary>
    /// Restores the window from the user's settings file named after Loginer.name.
    /// </summary>
    private void LoadUI( )
    {
      cpChroms.dis.auxStyle = 0 ;
      string uiFile = Loginer.name + ".ui1";
      // If the settings cannot be loaded, the Chinese menu is applied, the summary defaults are
      // built, and a new settings file is written straight away.
      if ( !prinolio.g.Load( new prinolio.ReadB( wInfo.Read ), System.Windows.Forms.Application.StartupPath + "/Config/" + uiFile, uiFile ) )
      {
				miView_Click( miLgChinese, null );
        SummaryInit( );
        SaveUI( );
        return;
      }
      // Language 0 selects Chinese, 1 selects English, and any other value selects Japanese.
      ToolStripMenuItem tsmi = wInfo.language == 0 ? miLgChinese : wInfo.language == 1 ? miLgEnglish : miLgJapan;
			miView_Click( tsmi, null );
      this.WindowState = FormWindowState.Normal;
      this.Left = wInfo.left;
      this.Top = wInfo.top;
      this.Width = wInfo.width;
      this.Height = wInfo.height;
			miFiOverlay.Checked = btnOverlay.Checked = wInfo.overlap ;
      peak.WidthStyle = wInfo.width_style;
      peak.Width0 = wInfo.width_height0;
      peak.Width1 = wInfo.width_height1;
      Peak.EfficiencyStyle = wInfo.efficiency_style ;
      Peak.ResolutionStyle = wInfo.resolution_style ;
      fbChromInit(wInfo.fbVisible);
      fbChrom.Width = wInfo.fbWidth;
      fbChrom.tvFileSys.Height = wInfo.fbTvHeight;
      fbChrom.Restore( wInfo.fbPath );
      tcChrom.Height = wInfo.tcChromHeight ;
      cpChroms.dis.auxStyle = wInfo.auxStyle ;
      lbAuxStyle.Text = cpChroms.dis.SetAuxStyle(false);
      tcSpectrum.Height = wInfo.tcSpectrumHeight ;
      nudSpecSensor.Value = (decimal)wInfo.spec_sensor ;
			ofdChrom.InitialDirectory = wInfo.chrom_ofd_ini;
			sfdChrom.InitialDirectory = wInfo.chrom_sfd_ini;
			ofdMtd.InitialDirectory = wInfo.itg_ofd_ini;
			sfdMtd.InitialDirectory = wInfo.itg_sfd_ini;
      ofdSST.InitialDirectory = wInfo.sst_ofd_ini;
      sfdSST.InitialDirectory = wInfo.sst_sfd_ini;
      ofdSpec.InitialDirectory = wInfo.spec_ofd_ini;
      gvResult.ApplyCI( wInfo.cisResult );
      gvPerform.ApplyCI( wInfo.cisPerform );
      gvSummary.ApplyCI( wInfo.cisSmyCommon );
      // On this path the summary column set comes from the saved settings instead of SummaryInit.
      cisSmyResults = wInfo.cisSmyResult ;
      mismyCmpdResult.Checked = wInfo.smyCmpdResult;
      mismyResultCmpd.Checked = !wInfo.smyCmpdResult;
    }
    /// <summary>
    /// Copies the window layout, peak calculation styles, dialog folders and grid column settings
    /// into wInfo, then writes them to the user's settings file.
    /// </summary>
    private void SaveUI(  )
    {
			wInfo.language=prinolio.g.Lang ;
      // When the window is minimized or maximized, RestoreBounds is saved, so the stored size is
      // always the normal-window size.
      if ( WindowState == FormWindowState.Normal )
      {
        wInfo.left = this.Left;
        wInfo.top = this.Top;
        wInfo.width = this.Width;
        wInfo.height = this.Height;
      }
      else
      {
        wInfo.left = this.RestoreBounds.Left;
        wInfo.top = this.RestoreBounds.Top;
        wInfo.width = this.RestoreBounds.Width;
        wInfo.height = this.RestoreBounds.Height;
      }
      wInfo.width_style = prinolio.analysis.peak.WidthStyle;
      wInfo.width_height0 = prinolio.analysis.peak.Width0;
      wInfo.width_height1 = prinolio.analysis.peak.Width1;
      wInfo.efficiency_style = Peak.EfficiencyStyle;
      wInfo.resolution_style = Peak.ResolutionStyle;
			wInfo.overlap = miFiOverlay.Checked ;
			wInfo.fbVisible = miFiChmBrowser.Checked;
			wInfo.fbWidth = fbChrom.Width;
			wInfo.fbTvHeight = fbChrom.tvFileSys.Height;
			wInfo.fbPath = fbChrom.lbPath.Text;
			wInfo.tcChromHeight = tcChrom.Height;
      wInfo.auxStyle = cpChroms.dis.auxStyle  ;
      wInfo.tcSpectrumHeight = tcSpectrum.Height;
			wInfo.spec_sensor=(int)nudSpecSensor.Value;
			wInfo.chrom_ofd_ini = ofdChrom.InitialDirectory;
			wInfo.chrom_sfd_ini = sfdChrom.InitialDirectory;
			wInfo.itg_ofd_ini = ofdMtd.InitialDirectory;
			wInfo.itg_sfd_ini = sfdMtd.InitialDirectory;
			wInfo.sst_ofd_ini = ofdSST.InitialDirectory;
			wInfo.sst_sfd_ini = sfdSST.InitialDirectory;
			wInfo.spec_ofd_ini = ofdSpec.InitialDirectory;

			wInfo.cisItgGlobal = gvItgGlobal.RetCurrentCI(true);
      wInfo.cisItgTimePP = gvItgTimePP.RetCurrentCI(true);
			wInfo.cisItgManuals = gvItgManuls.RetCurrentCI(true);
			wInfo.cisResult = gvResult.RetCurrentCI(true);
      wInfo.cisPerform = gvPerform.RetCurrentCI(true);
			wInfo.cisSmyCommon = gvSummary.RetCurrentCI(true);
      wInfo.cisSmyResult = cisSmyResults ;
			wInfo.smyCmpdResult = mismyCmpdResult.Checked;
      // Writes to the same path that LoadUI reads.
      prinolio.g.Save(new prinolio.WriteB(wInfo.Write), System.Windows.Forms.Application.StartupPath + "/Config/" + Loginer.name + ".ui1");
    }
  }
}
