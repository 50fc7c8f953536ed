/*
 * Extends DataGridView with row numbers in the row headers and custom painting for combo-box
 * cells, image cells, row headers and grouped column headers. It can also save and restore the
 * column layout. The row add and remove overrides all feed Gv_InitRowIndex, while OnCellPainting
 * draws grouped headers from column names that contain a '\0' separator, with sizes and formats
 * taken from gccInfo. RetCurrentCI captures the columns in display order, folding each group into
 * one "{name}" item, and ApplyCI takes such an array back, so the two work as a pair. DragGridView
 * adds reordering of the selected rows by dragging them within the same grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace prinolio {

public class myGridView : System.Windows.Forms.DataGridView
{
    // grid row index
    protected override void OnUserAddedRow(DataGridViewRowEventArgs e) {
        // Every header is cleared first so that Gv_InitRowIndex renumbers the whole grid; for
        // example, after the user deletes row 2 of four, the rows read 1, 2, 3 rather than 1, 3,
        // 4.
        for (int i = 0; i < RowCount; i++) Rows[i].HeaderCell.Value = null;
        base.OnUserAddedRow(e);
        Gv_InitRowIndex(this);
    }

    protected override void OnUserDeletedRow(DataGridViewRowEventArgs e) {
        for (int i = 0; i < RowCount; i++) Rows[i].HeaderCell.Value = null;
        base.OnUserDeletedRow(e);
        Gv_InitRowIndex(this);
    }

    protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e) {
        // Unlike the user paths, no headers are cleared here, so only rows whose header is still
        // null get a number.
        base.OnRowsAdded(e);
        Gv_InitRowIndex(this);
    }

    protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e) {
        base.OnRowsRemoved(e);
        Gv_InitRowIndex(this);
    }

    /// <summary>
    /// Numbers rows from 1 in display order, but only where the header is still null. Headers set
    /// elsewhere are kept, and numbers already set are not renumbered. The number is stored as
    /// text, the only value type Mono's row header cell accepts.
    /// </summary>
    private static void Gv_InitRowIndex(params DataGridView[] gv) {
        for (int j = 0; j < gv.Length; j++) {
            for (int i = 0; i < gv[j].RowCount; i++)
                if (gv[j].Rows[i].HeaderCell.Value == null) gv[j].Rows[i].HeaderCell.Value = (i + 1).ToString();
        }
    }

    protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
    {
        // base is not called, so neither the DataError event nor the default error dialog occurs;
        // the exception text is shown only while a cell is current.
        if (CurrentCell != null) MessageBox.Show(e.Exception.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public myGridView()
    {
        DoubleBuffered = true;
        AllowUserToAddRows = AllowUserToDeleteRows = false;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        BackgroundColor = Color.AliceBlue;
        BorderStyle = BorderStyle.None;
        SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        ShowCellToolTips = false;
        EditMode = DataGridViewEditMode.EditOnEnter;
        Margin = new Padding(0);
        AllowUserToResizeRows = false;

        DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        // Numeric cells show three decimals by default; ApplyCI can replace this per column.
        DefaultCellStyle.Format = "0.000";
        DefaultCellStyle.SelectionBackColor = Color.PaleTurquoise;
        DefaultCellStyle.SelectionForeColor = Color.Black;
        // sf1 draws the text of unselected combo-box cells left-aligned and vertically centred.
        sf1.Alignment = StringAlignment.Near;
        sf1.LineAlignment = StringAlignment.Center;
    }

    /// <summary>
    /// sf0 is shared and rewritten for every row-header paint; sb is one brush whose colour is
    /// switched between fill and text.
    /// </summary>
    protected StringFormat sf0 = new StringFormat();
    protected StringFormat sf1 = new StringFormat();
    private SolidBrush sb = new SolidBrush(Color.Red);

    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
    {
        int rowIndex = e.RowIndex;
        int columnIndex = e.ColumnIndex;
        Boolean isSelected = (e.State & DataGridViewElementStates.Selected) != 0;
        Graphics g = e.Graphics;

        // paint combocolumn
        if (columnIndex >= 0 && Columns[columnIndex] is DataGridViewComboBoxColumn && rowIndex >= 0)
        {
            // 內容
            e.PaintBackground(e.ClipBounds, isSelected);
            // Unselected combo cells are redrawn by hand as a background-coloured fill plus plain
            // text, so the drop-down button is painted only on selected rows.
            if (isSelected) e.PaintContent(e.ClipBounds);
            else {
                sb.Color = BackgroundColor; Rectangle r = e.CellBounds; r.Inflate(-1, -1);
                g.FillRectangle(sb, r);
                sb.Color = this.ForeColor;
                if (e.Value != null)
                    g.DrawString(e.Value.ToString(), Font, sb, e.CellBounds, sf1);

            }
            e.Handled = true;
            return;
        }
        else base.OnCellPainting(e);

        // paint imagecolumn
        if (columnIndex >= 0 && Columns[columnIndex] is DataGridViewImageColumn) {
            e.PaintBackground(e.ClipBounds, isSelected);
            if (e.Value != null) e.PaintContent(e.ClipBounds);
            // Handled is set but there is no return, so an image column's header cell can still
            // reach the grouped-header branch below.
            e.Handled = true;
        }

        // combine column
        if (columnIndex >= 0 && e.RowIndex == -1 && Columns[columnIndex].Name.Contains("\0")) {
            // The right border is dropped so that neighbouring columns of the same group read as
            // one wide header.
            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            e.PaintBackground(e.ClipBounds, false);

            // 相同名稱column組成一個大column，左右邊找到相同的
            string[] names = Columns[columnIndex].Name.Split('\0'); string name = names[0];
            int left = e.CellBounds.Left;
            // Walks left through adjacent column indexes while they carry the same group name,
            // widening the band; the walk uses collection order, not DisplayIndex.
            while (--columnIndex >= 0) {
                if (!(columnIndex >= 0 && Columns[columnIndex].Name.Contains("\0") && Columns[columnIndex].Name.Split('\0')[0] == name))
                    break;
                left -= Columns[columnIndex].Width;
            }
            int right = e.CellBounds.Right;
            columnIndex = e.ColumnIndex;
            while (++columnIndex >= 0) {
                if (!(columnIndex < ColumnCount && Columns[columnIndex].Name.Contains("\0") && Columns[columnIndex].Name.Split('\0')[0] == name))
                    break;
                right += Columns[columnIndex].Width;
            }

            Rectangle rect = e.CellBounds;
            // The top band, combH high, spans the whole group; in general mode it shows the group
            // name, otherwise the cell's own value.
            rect.X = left; rect.Width = right - left; rect.Height = gccInfo.combH;
            g.DrawLine(Pens.Gray, rect.Left, rect.Top, rect.Left, e.CellBounds.Bottom);
            string text = (gccInfo.general) ? name : (string)e.Value;
            rect.Y += 1;
            g.DrawString(text,
                Font, Brushes.Black, rect, gccInfo.sfComb);

            // The lower part starts at combH + 1 and is bounded by this column alone, under a line
            // that splits it from the group band.
            rect = e.CellBounds; rect.Y = gccInfo.combH + 1; rect.Height -= gccInfo.combH;
            g.DrawLine(Pens.Gray, rect.Left, rect.Top, rect.Right, rect.Top);
            text = (gccInfo.general) ? (string)e.Value : names[1];
            g.DrawString(text, Font, Brushes.Black, rect, gccInfo.sfComb);

            e.Handled = true;
            return;
        }

        // 文字的列
        if (columnIndex == -1 && e.RowIndex >= 0) {
            // Maps the cell's alignment to sf0 so the drawn header text matches the style's
            // alignment; no other alignment value changes sf0.
            switch (e.CellStyle.Alignment) {
                case DataGridViewContentAlignment.TopLeft: sf0.Alignment = StringAlignment.Near; sf0.LineAlignment = StringAlignment.Near; break;
                case DataGridViewContentAlignment.TopCenter: sf0.Alignment = StringAlignment.Center; sf0.LineAlignment = StringAlignment.Near; break;
                case DataGridViewContentAlignment.TopRight: sf0.Alignment = StringAlignment.Far; sf0.LineAlignment = StringAlignment.Near; break;
                case DataGridViewContentAlignment.MiddleLeft: sf0.Alignment = StringAlignment.Near; sf0.LineAlignment = StringAlignment.Center; break;
                case DataGridViewContentAlignment.MiddleCenter: sf0.Alignment = StringAlignment.Center; sf0.LineAlignment = StringAlignment.Center; break;
                case DataGridViewContentAlignment.MiddleRight: sf0.Alignment = StringAlignment.Far; sf0.LineAlignment = StringAlignment.Center; break;
                case DataGridViewContentAlignment.BottomLeft: sf0.Alignment = StringAlignment.Near; sf0.LineAlignment = StringAlignment.Far; break;
                case DataGridViewContentAlignment.BottomCenter: sf0.Alignment = StringAlignment.Center; sf0.LineAlignment = StringAlignment.Far; break;
                case DataGridViewContentAlignment.BottomRight: sf0.Alignment = StringAlignment.Far; sf0.LineAlignment = StringAlignment.Far; break;
            }

            e.PaintBackground(e.ClipBounds, isSelected);
            // A row header with no value is shown as "?".
            string text = (e.Value != null) ? e.Value.ToString() : "?";
            e.Graphics.DrawString(text, Font, Brushes.Black, e.CellBounds, sf0);
            e.Handled = true;
            return;
        }
    }

    protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
    {
        base.OnEditingControlShowing(e);
        DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
        // Editing controls are reused between cells, so Tag marks a control that already has its
        // handler, keeping each handler attached once.
        if (tb != null && tb.Tag == null) {
            tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            tb.Tag = new Object();
        }
        DataGridViewComboBoxEditingControl cb = e.Control as DataGridViewComboBoxEditingControl;
        if (cb != null && cb.Tag == null) {
            cb.DropDownClosed += new EventHandler(cb_DropDownClosed);
            cb.Tag = new Object();
        }
    }

    // 修改 dgv tb 輸入全型數字時，變成半型數字
    private static void tb_KeyPress(Object sender, KeyPressEventArgs e)
    {
        // U+FF10 to U+FF19 are the full-width digits; subtracting 0xFEE0 maps each to its ASCII
        // digit, e.g. 0xFF13 becomes 0x33, '3'.
        if (e.KeyChar >= 0xff10 && e.KeyChar <= 0xff19) {
            e.KeyChar -= Convert.ToChar(0xff10 - 0x30);
        }
    }

    public event EventHandler OnDropDownClosed;
    private void cb_DropDownClosed(Object sender, EventArgs e)
    {
        // Forwards with the combo editing control as sender, so subscribers can read its
        // selection.
        if (OnDropDownClosed != null) OnDropDownClosed(sender, e);
    }

    // 再加上delete，因為edit完要修改成default，而default裡，只有delete會有反應
    public void VirtualDeleteKey() {
        g.PostMessage(Handle, 0x100, (IntPtr)0x2E, IntPtr.Zero);
        g.PostMessage(Handle, 0x101, (IntPtr)0x2E, IntPtr.Zero);
    }

    public event GeneralHandler OnEnterEndEdit;
    protected override bool ProcessDialogKey(Keys keyData)
    {
        // With a subscriber, Enter is consumed and the grid does not apply its own Enter handling;
        // without one, default handling stays.
        if (keyData == System.Windows.Forms.Keys.Return && OnEnterEndEdit != null) {
            OnEnterEndEdit();
            return true;
        } else return base.ProcessDialogKey(keyData);
    }

    public DataGridViewColumn RetColumn(int display) {
        // Linear search by display position; returns null when no column has that DisplayIndex.
        for (int i = 0; i < Columns.Count; i++)
            if (Columns[i].DisplayIndex == display) return Columns[i];
        return null;
    }

    private gvColumnItem[] defaultCI;
    public gvColumnItem[] DefaultCI { get { return defaultCI; } set { defaultCI = value; } }

    /// <summary>
    /// Builds the layout in display order, i from 0 upward; RetColumn must find a column at every
    /// position from 0 to Count - 1 for clm to be non-null.
    /// </summary>
    public gvColumnItem[] RetCurrentCI(Boolean jump0) {
        int cnt = 0;
        gvColumnItem[] ret = new gvColumnItem[Columns.Count];
        for (int i = 0; i < ret.Length; i++) {
            DataGridViewColumn clm = RetColumn(i);
            string name = clm.Name;
            if (clm.Name.Contains("\0")) {
                // jump0 leaves grouped columns out entirely instead of folding them.
                if (jump0) continue;

                string prefix = clm.Name.Split('\0')[0];
                int colon = prefix.IndexOf(':');
                // The group key is cut at the first ':', so "Temp:C\0Max" and "Temp:C\0Min" both
                // fold into one item named "{Temp}".
                if (colon >= 0) prefix = prefix.Remove(colon);
                prefix = "{" + prefix + "}";
                Boolean br = false;
                for (int j = 0; j < cnt; j++) if (ret[j].clm_name == prefix) { br = true; break; }
                // Only the first column of a group that appears in display order makes an item, so
                // the group's visibility, format and width come from that column.
                if (br) continue;

                name = prefix;
            }
            gvColumnItem item = new gvColumnItem();
            item.clm = clm;
            item.visible = clm.Visible;
            item.clm_name = name;
            item.format = clm.DefaultCellStyle.Format;
            item.width = clm.Width;
            ret[cnt++] = item;
        }
        // Trims the unused slots left by skipped or folded columns.
        Array.Resize<gvColumnItem>(ref ret, cnt);

        return ret;
    }

    /// <summary>
    /// Each item's array position is its target DisplayIndex; jumped shifts later items past the
    /// extra columns of the groups already placed.
    /// </summary>
    public void ApplyCI(gvColumnItem[] cis)
    {
        int jumped = 0;
        for (int i = 0; i < cis.Length; i++) {
            gvColumnItem ci = cis[i];
            if (ci.clm_name.StartsWith("{")) {
                string clmName = ci.clm_name.Substring(1, ci.clm_name.Length - 2);
                for (int j = 0; j < ColumnCount; j++) {
                    // Every grouped column whose name starts with the key gets the group's
                    // visibility and the next free display slot.
                    if (Columns[j].Name.Contains("\0") && Columns[j].Name.StartsWith(clmName)) {
                        Columns[j].Visible = ci.visible;
                        Columns[j].DisplayIndex = i + jumped++;

                        // Columns whose format is "0" keep it; other grouped columns take the
                        // saved format.
                        if (Columns[j].DefaultCellStyle.Format != "0") Columns[j].DefaultCellStyle.Format = ci.format;
                    }
                }
                // The group item itself used one slot, so one is taken back. For example, with
                // items [A, {T}, B] where T has two columns, A gets 0, T's columns get 1 and 2,
                // and B gets 3. If no column matches, jumped goes down by one and the next item
                // takes this slot.
                jumped--;
            } else {
                DataGridViewColumn clm = Columns[ci.clm_name];
                if (clm == null) continue;
                clm.Visible = ci.visible;
                clm.DisplayIndex = i + jumped;
                clm.DefaultCellStyle.Format = ci.format;
            }
        }
    }    

    public gvCombineColumnInfo gccInfo = new gvCombineColumnInfo();

    public DataGridViewRow AddNewRow(object tag, bool selected) {
        // Rows.Add() returns the new index, and OnRowsAdded has numbered the row's header by the
        // time the row is fetched.
        var r = Rows.Add(); DataGridViewRow row = Rows[r];
        row.Tag = tag; row.Selected = selected;
        return row;
    }

    public DataGridViewRow AddNewRow(object tag) {
        var r = Rows.Add(); DataGridViewRow row = Rows[r];
        row.Tag = tag;
        return row;
    }
}

class DragGridView : myGridView {

    /// <summary>
    /// draging records that the press landed on a row that was already selected, so a drag can
    /// start without changing the selection.
    /// </summary>
    Boolean draging = false;
    DataGridViewSelectedRowCollection srows = null;

    public DragGridView() {
        AllowDrop = true;
    }

    protected override void OnMouseDown(MouseEventArgs e) {
        DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);

        int rowIndex = hit.RowIndex;
        // Pressing on a selected row holds back the base handler so a multi-row selection survives
        // until the drag starts.
        if (0 <= rowIndex && rowIndex < RowCount) draging = Rows[rowIndex].Selected;
        else draging = false;

        // A press on a header or on empty space clears the selection.
        if (rowIndex < 0) ClearSelection();

        if (!draging) base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e) {
        // The held-back press is replayed before the release, so a click on a selected row that
        // does not drag still behaves as a normal click.
        if (draging) base.OnMouseDown(e);
        base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e) {
        base.OnMouseMove(e);
        if (!draging) return;
        if (e.Button == MouseButtons.Left) {
            // DoDragDrop 會產生 mouse move 沒有 button 的事件
            if (srows == null) {
                DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
                srows = null;
                if (hit.RowIndex >= 0)
                    if (this.SelectedRows.Count > 0)
                        srows = SelectedRows;
            }

            if (srows != null) {
                // Passes the live SelectedRows collection as the drag data; OnDragDrop checks it
                // against srows.
                DoDragDrop(srows, DragDropEffects.Move);
                // OnDragDrop has run by the time DoDragDrop returns, so the collection is released
                // whether the rows moved or not; the next drag takes the rows selected then.
                srows = null;
            }
        }
    }

    protected override void OnDragOver(DragEventArgs drgevent) {
        base.OnDragOver(drgevent);

        Type type = typeof(DataGridViewSelectedRowCollection);
        // Only data of the selected-row collection type is accepted; anything else shows no drop
        // effect.
        if (!drgevent.Data.GetDataPresent(type))
            drgevent.Effect = DragDropEffects.None;
        else {
            drgevent.Effect = DragDropEffects.Move;
        }
    }

    protected override void OnDragDrop(DragEventArgs drgevent) {
        base.OnDragDrop(drgevent);

        Type type = typeof(DataGridViewSelectedRowCollection);
        if (!drgevent.Data.GetDataPresent(type)) return;

        object data = drgevent.Data.GetData(type);
        if (data == null) return;

        DataGridViewSelectedRowCollection seleRows = data as DataGridViewSelectedRowCollection;
        // srows is set only while this grid is dragging, so drops that did not start in this grid
        // are ignored, as are drops where the row counts differ.
        if (seleRows.Count == 0 || srows == null || seleRows.Count != srows.Count) return;

        DataGridViewRow[] rows = new DataGridViewRow[seleRows.Count];
        for (int i = 0; i < seleRows.Count; i++) rows[i] = seleRows[i];

        if (ic == null) ic = new IndexComparer();
        // Sorting by current index keeps the moved rows in their original relative order.
        Array.Sort(rows, ic);

        // Drop coordinates arrive in screen coordinates and are converted before the hit test.
        Point p = PointToClient(new Point(drgevent.X, drgevent.Y));
        DataGridView.HitTestInfo hit = HitTest(p.X, p.Y);
        int rowIndex = hit.RowIndex;

        // drop outside of valid rows; send rows to the end
        if (rowIndex < 0) {
            foreach (DataGridViewRow row in rows) {
                // Each row is removed and re-added in sorted order, so the block lands at the end
                // with its order kept.
                Rows.Remove(row);
                Rows.Add(row);
            }
        } else {
            // site the selected rows before the row we are paste on
            // if we want to end the row, we have to use out of range condition
            if (Rows[rowIndex].Selected) return;

            // The target row is held as an object because removing the dragged rows shifts
            // indexes. For example, rows 0 to 5 with rows 1 and 2 dropped on row 4: the target
            // moves to index 2, and the result is 0, 3, 1, 2, 4, 5.
            DataGridViewRow tRow = Rows[rowIndex];
            foreach (DataGridViewRow row in rows) Rows.Remove(row);
            rowIndex = tRow.Index;
            for (int i = 0; i < rows.Length; i++) Rows.Insert(rowIndex + i, rows[i]);
        }

        ClearSelection();
        // The moved rows are reselected so they can be dragged again straight away.
        foreach (DataGridViewRow row in rows) row.Selected = true;
    }

    /// <summary>
    /// Created on the first drop and reused after that.
    /// </summary>
    IndexComparer ic;
    public class IndexComparer : IComparer<DataGridViewRow> {
        #region IComparer implementation

        public int Compare(DataGridViewRow row1, DataGridViewRow row2) {
            // Orders rows by their current Index in the grid.
            return row1.Index.CompareTo(row2.Index);
        }

        #endregion
    }

}


}
